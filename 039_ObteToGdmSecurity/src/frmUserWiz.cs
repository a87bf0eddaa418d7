/*
 * A three-page wizard form that collects login details, personal details and workgroup memberships
 * for a new user, then asks the SecurityManager passed to the constructor to create that user.
 * _Step (0, 1 or 2) picks which of three stacked panels is visible. btnNext_Click validates the
 * current page with IsLoginSet, IsUserSet or IsWorkgroupsSet before it advances, while
 * btnBack_Click steps back without validating. On the last page SaveUser builds a User from the
 * controls, offers it to an optional callback, then creates it and maps the workgroup rows marked
 * with icon 1702. LoadWorkgroups fills the workgroup list on load and, on multi-tenant servers,
 * again whenever the company changes.
 */
using System;
using System.Linq;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Controls;
using Ixbetia.WinACL;
using AxXtremeReportControl;
using XtremeReportControl;
using ObteTo.Gdm.Core;
using System.Collections.Generic;
using ObteTo.Gdm.Resources;
using System.Windows.Forms;

namespace ObteTo.Gdm.Security
{

	
	/// <summary>
	/// Its own state is only the three readonly fields set in the constructor plus _Step. Every
	/// user value is read from the controls when it is needed, so validation and saving see the
	/// same current text.
	/// </summary>
	internal class frmUserWiz : System.Windows.Forms.Form
	{

		/// <summary>
		/// Supplies the user, company and workgroup lists, the policy checks and the create and map
		/// calls. It also receives the created user and the OK result, because SaveUser sets those
		/// on the manager instead of returning them.
		/// </summary>
		private readonly SecurityManager _MngRef;
		/// <summary>
		/// Obtained once from the manager in the constructor. When it is null, SaveUser skips the
		/// callback and creates the user directly.
		/// </summary>
		private readonly DialogActionEventHandler _Callback;
		/// <summary>
		/// Holds the caller's company code or, when that was null or empty, the policy's own code.
		/// It is used only to preselect the company combo on multi-tenant servers.
		/// </summary>
		private readonly string _CompanyCode;
		/// <summary>
		/// Current page index: 0 is login, 1 is user details, 2 is workgroups. Only the Next and
		/// Back handlers change it, and SetPageInfo reads it to fill the banner.
		/// </summary>
		private int _Step;
		
		/// <summary>
		/// Runs only from the Finish step, after all three pages have validated. Text fields are
		/// stored trimmed. The company code comes from the selected company on multi-tenant servers
		/// and from the policy otherwise.
		/// </summary>
		private void SaveUser()
		{
			// IpAddress is passed as the default value here, as in IsLoginSet and
			// cmbLoginType_SelectedIndexChanged, so all three read the same method from the combo.
			AuthenticationMethod AuthMethod = (AuthenticationMethod) cmbLoginType.GetSelData(AuthenticationMethod.IpAddress);
			string UserCompanyCode = ServerGlobals.IsMultiTenant ? _MngRef.Companies.GetCode(cmbCompany.GetSelData(0), string.Empty) : _MngRef.PolicyControl.CompanyCode;

			var U = new User ()
			                    {
			                        AuthenticationMethod = AuthMethod,
			                        Username = Strings.Trim(txtLoginName.Text),
			                        FirstName = Strings.Trim(txtFirstName.Text),
			                        LastName = Strings.Trim(txtLastName.Text),
			                        CompanyCode = UserCompanyCode,
			                        Company = Strings.Trim(cmbCompany.Text),
			                        Department = Strings.Trim(txtDepartment.Text),
			                        JobFunction = Strings.Trim(txtJob.Text),
			                        ManagerName = Strings.Trim(txtManager.Text),
			                        Telephone = Strings.Trim(txtPhone.Text),
			                        Mobile = Strings.Trim(txtMobile.Text),
			                        Email = Strings.Trim(txtEmail.Text),
			                        AuditDisabled = chkDisableAudit.Checked
			                    };

			// Only IpAddress and Veldelia set a password. For Windows no case matches, so Password
			// and OptionFlags stay as the initializer left them.
			switch(AuthMethod)
			{
				case  AuthenticationMethod.IpAddress:

					// A Obteto login gets the lower-cased, trimmed login name as its password.
					// For example, " JSmith " becomes "jsmith". The password boxes are cleared and
					// disabled for this login type.
					U.Password = Strings.LCase(Strings.Trim(this.txtLoginName.Text));
					break;

				
				case  AuthenticationMethod.Veldelia:

					// Stores the untrimmed text, which is the same string IsLoginSet compared
					// ordinally against the retype box.
					U.Password = txtNewPwd.Text;

					if(chkChangePwd.Checked)
					{
						// change password
						U.OptionFlags |= LoginOption.ChangePasswordAtNextLogon;
					}

					break;
			}
						
			// callback
			if(_Callback != null)
			{
				// Cancel keeps the wizard open on the last page with nothing saved. Handled closes
				// the form without calling CreateUser and without setting the manager's SelUser or
				// DialogResult.
				var Args = new DialogActionEventArgs(DialogAction.OnCreateUser, U);
				_Callback(this, Args);

				if(Args.Cancel)
				{
					return;
				}
				else if(Args.Handled)
				{
					this.DialogResult = DialogResult.None;
					Close();
					return;
				} // if (Args.Cancel) ...


			} // if(_Callback != null) ...


			// Save workgroups
            var IDList = new Int32Collection(this.rptItems.Records.Cast<ReportRecord>().
                Where(rc => ((IReportRecordItem)rc[1]).Icon == 1702).
                Select(rc => (int)((Workgroup)rc.Tag).Id));

            // Workgroup IDs are collected before creation from rows whose column 1 carries icon
            // 1702, using the Workgroup that LoadWorkgroups stored in each row's Tag. U is passed
            // by ref, so the manager may replace it, and the resulting object is the one that gets
            // mapped and published. A false result leaves the form open with no mapping done.
            if (!_MngRef.CreateUser(ref U))
			{
				return;
			}

            // Mapping is skipped when no row is marked. The second argument is always an empty
            // collection.
            if (IDList.Count > 0)
				_MngRef.MapWorkgroups(IDList, new Int32Collection(), U);

            // The result is handed back through the manager, not through the form's own
            // DialogResult.
            _MngRef.SelUser = U;
            _MngRef.DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Each step advances only when its validator returns true. The validators show their own
		/// messages and move focus, so a false result simply leaves the current page in place.
		/// </summary>
		private void btnNext_Click(object sender, EventArgs e)
		{
			switch(_Step)
			{
				case 0:

					if(IsLoginSet())
					{
						pnlUserPage.Visible = true;
						pnlLoginPage.Visible = false;
						
						// move focus
						this.txtFirstName.Select();
						
						// _Step must change before SetPageInfo runs, because the banner text is
						// chosen from it.
						_Step = 1;
						SetPageInfo();

						btnBack.Enabled = true;
					}

					break;
				
				case 1:

					if(IsUserSet())
					{
						pnlWorkgroupsPage.Visible = true;
						pnlUserPage.Visible = false;

						_Step = 2;
						SetPageInfo();

						this.rptItems.Select();
						// From here a third click runs the save path.
						this.btnNext.Text = "&Finish";
					}

					break;
				
				case 2:

					// SaveUser can leave the form open when the callback cancels or creation
					// fails, so Finish can be pressed again.
					if(IsWorkgroupsSet())
					{
						SaveUser();
					}

					break;
			}

		}
		
		/// <summary>
		/// Steps back one page without validating, and entered values stay in the controls. Step 0
		/// has no case, which matches Back being disabled on that page.
		/// </summary>
		private void btnBack_Click(object sender, EventArgs e)
		{
			switch(_Step)
			{
				case 1:

					pnlLoginPage.Visible = true;
					pnlUserPage.Visible = false;

					_Step = 0;
					SetPageInfo();

					// move focus
					this.txtLoginName.Select();
					// The first page has nothing before it, so Back is disabled again.
					this.btnBack.Enabled = false;

					break;
				
				case 2:

					pnlUserPage.Visible = true;
					pnlWorkgroupsPage.Visible = false;

					_Step = 1;
					SetPageInfo();

					// move focus
					this.txtFirstName.Select();
					// Restores the label that step 2 changed to Finish.
					this.btnNext.Text = "&Next >";
	
					break;
			}
		}

		/// <summary>
		/// Passes at once when at least one row has icon 1702 in column 1. With no row marked it
		/// asks a Yes/No question: No returns focus to the list, and Yes lets the user be created
		/// with no workgroups.
		/// </summary>
		private bool IsWorkgroupsSet()
		{
			if(this.rptItems.Records.Cast<ReportRecord>().Count(rc => ((IReportRecordItem)rc[1]).Icon == 1702) > 0) return true;
			
			if(TaskDialog.Show(ResModule.LoadResString(113, "create"), TaskDialogIcon.Confirmation, TaskDialogButton.YesNo) == TaskDialogButton.No)
			{
				this.rptItems.Select();
				return false;
			}
			
			return true;
			
		}

		/// <summary>
		/// First and last name must be non-empty after trimming. On multi-tenant servers the
		/// selected company must also resolve to a code. One shared message covers all three
		/// failures, and unlike IsLoginSet this method moves focus nowhere.
		/// </summary>
		private bool IsUserSet()
		{
			// validate data
			string FName = Strings.Trim(this.txtFirstName.Text);
			string LName = Strings.Trim(this.txtLastName.Text);
			string UserCompanyCode = ServerGlobals.IsMultiTenant ? _MngRef.Companies.GetCode(this.cmbCompany.GetSelData(0), null) : null;
			
			if(string.IsNullOrEmpty(FName) || string.IsNullOrEmpty(LName) || (ServerGlobals.IsMultiTenant && string.IsNullOrEmpty(UserCompanyCode)))
			{
				TaskDialog.Show(ResModule.LoadResString(100));
				return false;
			}
			
			return true;

		}

		/// <summary>
		/// Checks run in order and stop at the first failure. They require a non-empty trimmed
		/// login name, no existing user with that name, and policy permission for the new user's
		/// Uri. Veldelia logins then also need a valid password. IpAddress and Windows logins pass
		/// once the first three checks pass.
		/// </summary>
		private bool IsLoginSet()
		{
            AuthenticationMethod AuthMethod = (AuthenticationMethod)cmbLoginType.GetSelData(AuthenticationMethod.IpAddress);
			string LoginName = Strings.Trim(txtLoginName.Text);
            string UserCompanyCode = ServerGlobals.IsMultiTenant ? _MngRef.Companies.GetCode(cmbCompany.GetSelData(0), string.Empty) : _MngRef.PolicyControl.CompanyCode;
			string NewPwd = txtNewPwd.Text, RetypePwd = txtRetypePwd.Text;

			if(string.IsNullOrEmpty(LoginName))
			{
				TaskDialog.Show(ResModule.LoadResString(100));
				this.txtLoginName.Select();
				return false;
			} ;
			
			if(_MngRef.Users.Find(LoginName) != null)
			{
				TaskDialog.Show(ResModule.LoadResString(107, LoginName));
				this.txtLoginName.SelectAll();
				this.txtLoginName.Select();
				return false;
			} ;
			
			// A temporary User holding only the name and company code exists just to produce the
			// Uri for the policy check.
			if(!_MngRef.PolicyControl.CanCreate(new User { Username = LoginName, CompanyCode = UserCompanyCode }.Uri))
			{
				ErrorDialog.Show(GenericError.CreateDenied, ResModule.LoadResString(144, LoginName));
				this.txtLoginName.SelectAll();
				this.txtLoginName.Select();
				return false;
			} ;
			
			switch(AuthMethod)
			{
				case  AuthenticationMethod.IpAddress:
					break;
				
				case  AuthenticationMethod.Veldelia:

					// check whether passwords have been set
					if(string.IsNullOrWhiteSpace(NewPwd))
					{
						TaskDialog.Show(ResModule.LoadResString(112));
						this.txtNewPwd.Select();
						return false;
					}
					else if(Strings.Len(NewPwd) < this._MngRef.PolicyControl.MinPwdLen)
					{
						// Length is checked before strength. For example, with MinPwdLen 8 a
						// 6-character password stops here. The value 50 passed to the message
						// equals the MaxLength of both password boxes.
						TaskDialog.Show(ResModule.LoadResString(105, _MngRef.PolicyControl.MinPwdLen, _MngRef.PolicyControl.MinPwdLen, 50));
						this.txtNewPwd.Select();
						return false;
					}
					else
					{
						PasswordStrength Strength = this.GetPwdStrength();

						// A policy value of 0 turns the strength rule off. Otherwise the computed
						// strength must reach the policy level, compared as PasswordStrength
						// values.
						if(this._MngRef.PolicyControl.PwdStrength > 0 && Strength < (PasswordStrength)this._MngRef.PolicyControl.PwdStrength)
						{

							// Strength is overwritten with the required level only so the message
							// can name it.
							Strength = (PasswordStrength)this._MngRef.PolicyControl.PwdStrength;
							TaskDialog.Show(ResModule.LoadResString(210, Strength == PasswordStrength.VeryStrong ? "must be Strong" : string.Format("should be at least {0}", Strength)));
							this.txtNewPwd.Select();
							return false;

						} // if(this._MngRef.PolicyControl.PwdStrength > 0 && Strength < this._MngRef.PolicyControl.PwdStrength) ...

					} // if(string.IsNullOrWhiteSpace(NewPwd)) ...
			
					// The retype match is checked ordinally, so case and every character count. It
					// is reached only after emptiness, length and strength have all passed.
					if(string.CompareOrdinal(NewPwd, RetypePwd) != 0)
					{
						TaskDialog.Show(ResModule.LoadResString(104));
						this.txtRetypePwd.Select();
						return false;
					}

					break;

			}

			return true;

		}

		/// <summary>
		/// Rates the password against the trimmed login, first and last names and the policy
		/// minimum length, reading the controls at call time. The strength bar and IsLoginSet share
		/// this method, so both use the same rating.
		/// </summary>
		private PasswordStrength GetPwdStrength()
		{
			return PasswordInfo.GetStrength(this.txtNewPwd.Text,
                Strings.Trim(this.txtLoginName.Text), Strings.Trim(this.txtFirstName.Text), Strings.Trim(this.txtLastName.Text),
                _MngRef.PolicyControl.MinPwdLen);
		}
		
		/// <summary>
		/// A left click in the report area on column 1 toggles that cell's icon between 1702 and
		/// 1703. Other clicks, and cells whose icon is neither value, are ignored.
		/// </summary>
		private void rptItems_MouseDownEvent(Object sender, AxXtremeReportControl._DReportControlEvents_MouseDownEvent e)
		{
            var HitTest = rptItems.HitTest(e.x, e.y);

            if (e.GetMouseButtons() != MouseButtons.Left || HitTest.GetLocation() != XtremeReportControl.XTPReportHitTestInfoCode.xtpHitTestReportArea ||
                !HitTest.IsColumn(1) || !HitTest.HasItem() || HitTest.Item.Icon.EqualsNone(1702, 1703)) return;
			
			// toggle icon
            var NewIcon = HitTest.Item.Icon == 1702 ? 1703 : 1702;

            // With Shift held, every selected row receives the icon computed from the clicked
            // cell, so a mixed selection becomes uniform.
            if (GdmGlobals.IsShiftPressed && rptItems.SelectedRows.Count > 0) rptItems.SelectedRows.SetCheckIcon(1, NewIcon);
            else HitTest.Item.Icon = NewIcon;
		}
		
		/// <summary>
		/// Shift-clicks on column 1 cancel the selection change, so the existing selection survives
		/// for the group toggle in the mouse-down handler.
		/// </summary>
		private void rptItems_SelectionChanging(Object sender, AxXtremeReportControl._DReportControlEvents_SelectionChangingEvent e)
		{
			if(rptItems.HitTest().IsColumn(1) && GdmGlobals.IsShiftPressed)
			{
				e.cancel = true;
			}
		}

		/// <summary>
		/// Space flips only the focused row's icon between 1702 and 1703. Populate is then called
		/// so the change is redrawn.
		/// </summary>
		private void rptItems_KeyUpEvent(Object sender, AxXtremeReportControl._DReportControlEvents_KeyUpEvent e)
		{
            if (rptItems.FocusedRow == null || e.GetKeyCode() != Keys.Space) return;

            var RecordItem = rptItems.FocusedRow.Record[1];

            if (RecordItem.Icon.EqualsAny(1702, 1703))
			{
				RecordItem.Icon = RecordItem.Icon == 1703 ? 1702 : 1703;
                rptItems.Populate();
			};
		}

		private void rptItems_KeyDownEvent(Object sender, AxXtremeReportControl._DReportControlEvents_KeyDownEvent e)
		{
            // Hands the key data to the report's SelectRow.
            this.rptItems.SelectRow(e.GetKeyData());
		}

		private void txtNewPwd_TextChanged(System.Object sender, System.EventArgs e)
		{
			// Refreshes the bar on every edit of the password text.
			this.psbStrength.SetStrength(this.GetPwdStrength());
		}
		
		/// <summary>
		/// Shared by both password boxes, as wired in InitializeComponent. It selects the existing
		/// text and attaches a custom character filter.
		/// </summary>
		private void txtNewPwd_GotFocus(Object sender, EventArgs e)
		{
			((TextBox) sender).SelectAll();
			
			// attach filter
			GdmGlobals.EditFilter.Attach((TextBox) sender, EditFilterType.Custom,
                "[A-Z][a-z][0-9] `~!@#$%^*()_+-={}|[]\\:\";'<>?,./");
		}

		/// <summary>
		/// Only Veldelia enables the password boxes, the strength link and the change-password box.
		/// Windows is handled the same as IpAddress, so switching back to Veldelia always starts
		/// with empty boxes.
		/// </summary>
		private void cmbLoginType_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			
			if((AuthenticationMethod) this.cmbLoginType.GetSelData(AuthenticationMethod.IpAddress) == AuthenticationMethod.Veldelia)
			{
				this.txtNewPwd.Enabled = true;
				this.lnkPwdStrength.Enabled = true;
				this.txtRetypePwd.Enabled = true;
				this.chkChangePwd.Enabled = true;
			}
			else
			{
				this.txtNewPwd.Text = string.Empty;
				this.txtRetypePwd.Text = string.Empty;
				this.txtNewPwd.Enabled = false;
				this.lnkPwdStrength.Enabled = false;
				this.txtRetypePwd.Enabled = false;
				this.chkChangePwd.Enabled = false;
			}
		}

		private void cmbCompany_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			// Outside multi-tenant mode the workgroup list does not depend on the company, so it
			// is not reloaded.
			if(ServerGlobals.IsMultiTenant) LoadWorkgroups();
		}
		
		private void lnkPwdStrength_LinkClicked(System.Object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			HelpManager.ShowHelp("idh_strong_passwords");
		}
		
		/// <summary>
		/// Rebuilds the list from scratch, so any marks made before a reload are lost. It adds one
		/// row per workgroup returned for a User holding only the company code, which is null
		/// outside multi-tenant mode. Each row has six items matching the six columns created in
		/// the Load handler. Column 1 starts at icon 1703, so no workgroup starts marked.
		/// </summary>
		private void LoadWorkgroups()
		{
            string CompanyCode = null;

            if (ServerGlobals.IsMultiTenant)
            {
                CompanyCode = _MngRef.Companies.GetCode(cmbCompany.GetSelData(0), null);
            }
			
			// load workgroups
			this.rptItems.Records.DeleteAll();
            foreach (var W in _MngRef.GetWorkgroups(new User { CompanyCode = CompanyCode }))
			{
				var Record = this.rptItems.Records.Add();
				Record.AddItem(string.Empty).Icon = 1609;
				Record.AddItem(string.Empty).Icon = 1703;
				Record.AddItem(W.Id);
				Record.AddItem(Strings.Trim(W.Name));
				// Falls back to a resource-based name when the company list has no name for the
				// code.
				Record.AddItem(Strings.Trim(_MngRef.Companies.GetName(W.CompanyCode, ResModule.GetCompanyName(_MngRef.Users, W.CompanyCode))));
				Record.AddItem(Strings.Trim(W.Description));
				
				if(W.IsSystem)
				{
					// System workgroups are shown grayed and bold, but they can still be toggled.
					Record.SetGrayed(true);
					Record.SetBold(true);
				}

                Record.Tag = ((Workgroup)W);  // tag object
			} ;
			
			// refresh treelist
			rptItems.Populate();

		}

		/// <summary>
		/// Banner title and text follow _Step, and any other value leaves the labels unchanged.
		/// </summary>
		private void SetPageInfo()
		{
			
			switch(_Step)
			{
				case 0:
					this.lblPageTitle.Text = "Login Details (Step 1 of 3)";
					this.lblPageText.Text = ResModule.LoadResString(109);
					break;
				
				case 1:
                    this.lblPageTitle.Text = "User Details (Step 2 of 3)";
					this.lblPageText.Text = ResModule.LoadResString(110);
					break;
				
				case 2:
					this.lblPageTitle.Text = "Workgroup Mapping (Step 3 of 3)";
					this.lblPageText.Text = ResModule.LoadResString(111);
					break;
			}
		}

		
		/// <summary>
		/// Order matters here. Login types are added before the server-mode pruning, and the report
		/// columns must exist before LoadWorkgroups adds six-item records. The report's saved
		/// layout is restored only after its columns have been created.
		/// </summary>
		private void frmUserWiz_Load(System.Object sender, System.EventArgs e)
		{
			this.SuspendLayout();
			
			// apply settings
			SettingsManager.ApplyTheme(this);
			SettingsManager.RestoreState(this);

			// load page icon
			this.pbUser.Image = GlobalResources.LoadGlbResImage(2020, ImageSize.Large);
			
			// populate login types
			cmbLoginType.Items.Add(new ItemData(AuthenticationMethod.IpAddress.GetDescription(), AuthenticationMethod.IpAddress));
			cmbLoginType.Items.Add(new ItemData(AuthenticationMethod.Veldelia.GetDescription(), AuthenticationMethod.Veldelia));
			cmbLoginType.Items.Add(new ItemData(AuthenticationMethod.Windows.GetDescription(), AuthenticationMethod.Windows));
			// The directory login has no 014 AuthenticationMethod (the base refused it): not offered.
			
			// Tenant and multi-tenant servers do not offer the Obteto login type. GdmLogin is
			// selected before Obteto is removed, so the combo never ends up with no selection.
			if (ServerGlobals.IsMultiTenant || ServerGlobals.IsTenant)
			{
				// multi-tenancy
				cmbLoginType.SelectByData(AuthenticationMethod.Veldelia);
				cmbLoginType.RemoveByData(AuthenticationMethod.IpAddress);

				if(ServerGlobals.IsMultiTenant)
				{
					// assign red colour to required field indicator
					GlobalResources.AddFieldReqIcon(new Control[]{this.cmbCompany}, false);

					this.cmbCompany.DropDownStyle = ComboBoxStyle.DropDownList;
					this.cmbCompany.MaxLength = 32767;
					_MngRef.PopulateSecurityList(this.cmbCompany, SecurityType.Companies, PopulateOption.None);
					// The combo stays enabled only when _CompanyCode matched no listed company, so
					// SelectedIndex is -1. Otherwise the preselected company is locked.
					this.cmbCompany.SelectByData(_MngRef.Companies.GetId(_CompanyCode));
					this.cmbCompany.Enabled = cmbCompany.SelectedIndex == -1;
				}
				else
				{
					// tenant
					this.lblCompany.Visible = false;
					// The company row is hidden, and the twelve controls below it move up by 26 to
					// close the gap.
					this.cmbCompany.Visible = false;
					
					// re-position controls
					new Control[]{this.lblDepartment, this.txtDepartment, this.lblJob, this.txtJob,
                        this.lblManager, this.txtManager, this.lblPhone, this.txtPhone, this.lblMobile, this.txtMobile, this.lblEmail, this.txtEmail}.Move(26, DirectionMethod.Up);
				}
			}
			else
			{
				cmbLoginType.SelectByData(AuthenticationMethod.IpAddress);
				// Outside multi-tenant mode the company is free text of up to 75 characters, with
				// suggestions taken from existing users' companies.
				this.cmbCompany.MaxLength = 75;

				_MngRef.Dialogs.PopulateList(
                    cmbCompany, _MngRef.Users.QuickList(p => p.Company));
			}
			
			// assign red colour to required field indicator
			ObteTo.Gdm.Resources.GlobalResources.AddFieldReqIcon(new Control[]{this.cmbLoginType, 
            this.txtLoginName, this.txtNewPwd, this.txtRetypePwd, this.txtFirstName, this.txtLastName}, false);

			// create workgroups report
            rptItems.Icons = ResourceManager.ReportIcons;
            // Column order must match the item order in LoadWorkgroups. Columns 0 and 1 are icon
            // columns, and column 1 is the one every handler and SaveUser test for icons 1702 and
            // 1703.
            rptItems.Columns.DeleteAll();
            rptItems.Columns.Add(0, "Icon", 1700, string.Empty, ReportColumnOption.None);
            rptItems.Columns.Add(1, "Check/Uncheck", 1701, string.Empty, ReportColumnOption.None);
            rptItems.Columns.Add(2, "Id", 0x1E, ReportColumnOption.AlignRight | ReportColumnOption.Dragable | ReportColumnOption.Sortable | ReportColumnOption.Visible);
            rptItems.Columns.Add(3, "Name", 0x64, ReportColumnOption.Visible | ReportColumnOption.AllowRemove | ReportColumnOption.Dragable | ReportColumnOption.Sortable);
            rptItems.Columns.Add(4, "Company", 0x64, ReportColumnOption.Visible | ReportColumnOption.Dragable | ReportColumnOption.Sortable | ReportColumnOption.Groupable);
            rptItems.Columns.Add(5, "Description", 0x64, ReportColumnOption.AlignLeft | ReportColumnOption.AllowRemove | ReportColumnOption.Visible | ReportColumnOption.Sortable);
            rptItems.Populate();

			// Restores the report's saved layout, the counterpart of SaveState in FormClosing.
			SettingsManager.RestoreState(this.rptItems);

			this.ResumeLayout();

			// update banner info
			SetPageInfo();

			// add autocomplete source
            this.txtDepartment.AutoCompleteCustomSource.AddRange(_MngRef.Users.QuickList(p => p.Department).ToArray());
            this.txtJob.AutoCompleteCustomSource.AddRange(_MngRef.Users.QuickList(p => p.JobFunction).ToArray());
            this.txtManager.AutoCompleteCustomSource.AddRange(_MngRef.Users.QuickList(p => p.ManagerName).ToArray());

			// load workgroups
			LoadWorkgroups();

			// Starts input on the first control of the login page.
			cmbLoginType.Select();
		}
		
		/// <summary>
		/// Saves the report and form layout on every close, whether the user was created or
		/// cancelled.
		/// </summary>
		private void frmUserWiz_FormClosing(Object sender, FormClosingEventArgs e)
		{
			
			// save settings
			SettingsManager.SaveState(this.rptItems);
			SettingsManager.SaveState(this);

		}
		
		private void frmUserWiz_HelpRequested(Object sender, HelpEventArgs hlpevent)
		{
			HelpManager.ShowHelp("idh_users");
		}
		
		private void frmUserWiz_FormClosed(Object sender, FormClosedEventArgs e)
		{
            // Reactivates the owner window if one is set.
            Owner?.Activate();
		}

		/// <summary>
		/// The callback and the effective company code are fixed here. Load reads them later, so
		/// they cannot change while the wizard is open.
		/// </summary>
		public frmUserWiz(SecurityManager manager, string companyCode)
		{

			// This call is required by the Windows Form Designer.
			InitializeComponent();
			
			// Add any initialization after the InitializeComponent() call
			_MngRef = manager;
			_Callback = manager.AcquireCallback();
			
			// override company code
			_CompanyCode = string.IsNullOrEmpty(companyCode) ? _MngRef.PolicyControl.CompanyCode : companyCode;

		}

		/// <summary>
		/// Disposes designer components when disposing, and always calls the base class even if
		/// that throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if(disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// All three page panels share location (0,60) and size 504x259, with only the login panel
		/// visible at start, so switching pages is just a matter of visibility. Both password boxes
		/// start disabled and share the GotFocus handler, but only txtNewPwd feeds the strength
		/// bar. btnCancel is the form's CancelButton and returns DialogResult.Cancel.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUserWiz));
			this.pnlBanner = new System.Windows.Forms.Panel();
			this.lblPageText = new System.Windows.Forms.Label();
			this.lblPageTitle = new System.Windows.Forms.Label();
			this.pbUser = new System.Windows.Forms.PictureBox();
			this.Separator1 = new Ixbetia.WinACL.Separator();
			this.pnlLoginPage = new System.Windows.Forms.Panel();
			this.chkDisableAudit = new System.Windows.Forms.CheckBox();
			this.chkChangePwd = new System.Windows.Forms.CheckBox();
			this.lnkPwdStrength = new System.Windows.Forms.LinkLabel();
			this.psbStrength = new ObteTo.Gdm.Controls.PasswordStrengthBar();
			this.lblPwdStrength = new System.Windows.Forms.Label();
			this.txtRetypePwd = new System.Windows.Forms.TextBox();
			this.txtNewPwd = new System.Windows.Forms.TextBox();
			this.lblRetypePwd = new System.Windows.Forms.Label();
			this.lblNewPwd = new System.Windows.Forms.Label();
			this.cmbLoginType = new System.Windows.Forms.ComboBox();
			this.txtLoginName = new System.Windows.Forms.TextBox();
			this.lblLoginType = new System.Windows.Forms.Label();
			this.Label2 = new System.Windows.Forms.Label();
			this.pnlUserPage = new System.Windows.Forms.Panel();
			this.cmbCompany = new System.Windows.Forms.ComboBox();
			this.txtMobile = new System.Windows.Forms.TextBox();
			this.txtPhone = new System.Windows.Forms.TextBox();
			this.lblMobile = new System.Windows.Forms.Label();
			this.lblPhone = new System.Windows.Forms.Label();
			this.txtManager = new System.Windows.Forms.TextBox();
			this.txtJob = new System.Windows.Forms.TextBox();
			this.lblManager = new System.Windows.Forms.Label();
			this.lblJob = new System.Windows.Forms.Label();
			this.txtEmail = new System.Windows.Forms.TextBox();
			this.txtDepartment = new System.Windows.Forms.TextBox();
			this.txtLastName = new System.Windows.Forms.TextBox();
			this.txtFirstName = new System.Windows.Forms.TextBox();
			this.lblEmail = new System.Windows.Forms.Label();
			this.lblDepartment = new System.Windows.Forms.Label();
			this.lblCompany = new System.Windows.Forms.Label();
			this.Label5 = new System.Windows.Forms.Label();
			this.Label4 = new System.Windows.Forms.Label();
			this.pnlWorkgroupsPage = new System.Windows.Forms.Panel();
			this.rptItems = new AxXtremeReportControl.AxReportControl();
			this.Label1 = new System.Windows.Forms.Label();
			this.Separator2 = new Ixbetia.WinACL.Separator();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.btnBack = new System.Windows.Forms.Button();
			this.pnlBanner.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbUser)).BeginInit();
			this.pnlLoginPage.SuspendLayout();
			this.pnlUserPage.SuspendLayout();
			this.pnlWorkgroupsPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rptItems)).BeginInit();
			this.SuspendLayout();
			//
			// pnlBanner
			//
			this.pnlBanner.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.pnlBanner.BackColor = System.Drawing.Color.White;
			this.pnlBanner.Controls.Add(this.lblPageText);
			this.pnlBanner.Controls.Add(this.lblPageTitle);
			this.pnlBanner.Controls.Add(this.pbUser);
			this.pnlBanner.Controls.Add(this.Separator1);
			this.pnlBanner.Location = new System.Drawing.Point(0, 0);
			this.pnlBanner.Name = "pnlBanner";
			this.pnlBanner.Size = new System.Drawing.Size(504, 60);
			this.pnlBanner.TabIndex = 0;
			//
			// lblPageText
			//
			this.lblPageText.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lblPageText.Location = new System.Drawing.Point(8, 21);
			this.lblPageText.Name = "lblPageText";
			this.lblPageText.Size = new System.Drawing.Size(420, 32);
			this.lblPageText.TabIndex = 1;
			this.lblPageText.Text = "Description";
			//
			// lblPageTitle
			//
			this.lblPageTitle.AutoSize = true;
			this.lblPageTitle.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
			this.lblPageTitle.Location = new System.Drawing.Point(8, 8);
			this.lblPageTitle.Name = "lblPageTitle";
			this.lblPageTitle.Size = new System.Drawing.Size(29, 13);
			this.lblPageTitle.TabIndex = 0;
			this.lblPageTitle.Text = "Title";
			//
			// pbUser
			//
			this.pbUser.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.pbUser.Location = new System.Drawing.Point(448, 6);
			this.pbUser.Name = "pbUser";
			this.pbUser.Size = new System.Drawing.Size(48, 48);
			this.pbUser.TabIndex = 21;
			this.pbUser.TabStop = false;
			//
			// Separator1
			//
			this.Separator1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.Separator1.Enabled = false;
			this.Separator1.Location = new System.Drawing.Point(0, 58);
			this.Separator1.Name = "Separator1";
			this.Separator1.Size = new System.Drawing.Size(505, 2);
			this.Separator1.TabIndex = 7;
			this.Separator1.TabStop = false;
			//
			// pnlLoginPage
			//
			this.pnlLoginPage.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.pnlLoginPage.Controls.Add(this.chkDisableAudit);
			this.pnlLoginPage.Controls.Add(this.chkChangePwd);
			this.pnlLoginPage.Controls.Add(this.lnkPwdStrength);
			this.pnlLoginPage.Controls.Add(this.psbStrength);
			this.pnlLoginPage.Controls.Add(this.lblPwdStrength);
			this.pnlLoginPage.Controls.Add(this.txtRetypePwd);
			this.pnlLoginPage.Controls.Add(this.txtNewPwd);
			this.pnlLoginPage.Controls.Add(this.lblRetypePwd);
			this.pnlLoginPage.Controls.Add(this.lblNewPwd);
			this.pnlLoginPage.Controls.Add(this.cmbLoginType);
			this.pnlLoginPage.Controls.Add(this.txtLoginName);
			this.pnlLoginPage.Controls.Add(this.lblLoginType);
			this.pnlLoginPage.Controls.Add(this.Label2);
			this.pnlLoginPage.Location = new System.Drawing.Point(0, 60);
			this.pnlLoginPage.Name = "pnlLoginPage";
			this.pnlLoginPage.Size = new System.Drawing.Size(504, 259);
			this.pnlLoginPage.TabIndex = 0;
			//
			// chkDisableAudit
			//
			this.chkDisableAudit.AutoSize = true;
			this.chkDisableAudit.Location = new System.Drawing.Point(124, 195);
			this.chkDisableAudit.Name = "chkDisableAudit";
			this.chkDisableAudit.Size = new System.Drawing.Size(101, 17);
			this.chkDisableAudit.TabIndex = 12;
			this.chkDisableAudit.Text = "Disable auditing";
			this.chkDisableAudit.UseVisualStyleBackColor = true;
			//
			// chkChangePwd
			//
			this.chkChangePwd.AutoSize = true;
			this.chkChangePwd.Checked = true;
			this.chkChangePwd.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkChangePwd.Enabled = false;
			this.chkChangePwd.Location = new System.Drawing.Point(124, 172);
			this.chkChangePwd.Name = "chkChangePwd";
			this.chkChangePwd.Size = new System.Drawing.Size(224, 17);
			this.chkChangePwd.TabIndex = 11;
			this.chkChangePwd.Text = "User must change password at next logon";
			this.chkChangePwd.UseVisualStyleBackColor = true;
			//
			// lnkPwdStrength
			//
			this.lnkPwdStrength.ActiveLinkColor = System.Drawing.Color.FromArgb(0, 0, 192);
			this.lnkPwdStrength.AutoSize = true;
			this.lnkPwdStrength.DisabledLinkColor = System.Drawing.SystemColors.GrayText;
			this.lnkPwdStrength.Enabled = false;
			this.lnkPwdStrength.LinkColor = System.Drawing.Color.FromArgb(0, 0, 192);
			this.lnkPwdStrength.Location = new System.Drawing.Point(121, 122);
			this.lnkPwdStrength.Name = "lnkPwdStrength";
			this.lnkPwdStrength.Size = new System.Drawing.Size(176, 13);
			this.lnkPwdStrength.TabIndex = 8;
			this.lnkPwdStrength.TabStop = true;
			this.lnkPwdStrength.Text = "How does password strength work?";
			this.lnkPwdStrength.VisitedLinkColor = System.Drawing.Color.FromArgb(0, 0, 192);
			this.lnkPwdStrength.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPwdStrength_LinkClicked);
			//
			// psbStrength
			//
			this.psbStrength.ActiveTextColor = System.Drawing.SystemColors.WindowText;
			this.psbStrength.BackColor = System.Drawing.SystemColors.Control;
			this.psbStrength.CausesValidation = false;
			this.psbStrength.ForeColor = System.Drawing.SystemColors.GrayText;
			this.psbStrength.InactiveTextColor = System.Drawing.SystemColors.GrayText;
			this.psbStrength.Location = new System.Drawing.Point(124, 99);
			this.psbStrength.MediumBackColor = System.Drawing.Color.Gold;
			this.psbStrength.MinimumSize = new System.Drawing.Size(140, 20);
			this.psbStrength.Name = "psbStrength";
			this.psbStrength.Size = new System.Drawing.Size(270, 20);
			this.psbStrength.StrongBackColor = System.Drawing.Color.GreenYellow;
			this.psbStrength.TabIndex = 7;
			this.psbStrength.WeakBackColor = System.Drawing.Color.LightSalmon;
			//
			// lblPwdStrength
			//
			this.lblPwdStrength.AutoSize = true;
			this.lblPwdStrength.Location = new System.Drawing.Point(8, 102);
			this.lblPwdStrength.Name = "lblPwdStrength";
			this.lblPwdStrength.Size = new System.Drawing.Size(97, 13);
			this.lblPwdStrength.TabIndex = 6;
			this.lblPwdStrength.Text = "Password strength:";
			//
			// txtRetypePwd
			//
			this.txtRetypePwd.Enabled = false;
			this.txtRetypePwd.Location = new System.Drawing.Point(124, 146);
			this.txtRetypePwd.MaxLength = 50;
			this.txtRetypePwd.Name = "txtRetypePwd";
			this.txtRetypePwd.Size = new System.Drawing.Size(270, 20);
			this.txtRetypePwd.TabIndex = 10;
			this.txtRetypePwd.UseSystemPasswordChar = true;
			this.txtRetypePwd.GotFocus += new System.EventHandler(this.txtNewPwd_GotFocus);
			//
			// txtNewPwd
			//
			this.txtNewPwd.Enabled = false;
			this.txtNewPwd.Location = new System.Drawing.Point(124, 73);
			this.txtNewPwd.MaxLength = 50;
			this.txtNewPwd.Name = "txtNewPwd";
			this.txtNewPwd.Size = new System.Drawing.Size(270, 20);
			this.txtNewPwd.TabIndex = 5;
			this.txtNewPwd.UseSystemPasswordChar = true;
			this.txtNewPwd.TextChanged += new System.EventHandler(this.txtNewPwd_TextChanged);
			this.txtNewPwd.GotFocus += new System.EventHandler(this.txtNewPwd_GotFocus);
			//
			// lblRetypePwd
			//
			this.lblRetypePwd.AutoSize = true;
			this.lblRetypePwd.Location = new System.Drawing.Point(8, 149);
			this.lblRetypePwd.Name = "lblRetypePwd";
			this.lblRetypePwd.Size = new System.Drawing.Size(92, 13);
			this.lblRetypePwd.TabIndex = 9;
			this.lblRetypePwd.Text = "&Retype password:";
			//
			// lblNewPwd
			//
			this.lblNewPwd.AutoSize = true;
			this.lblNewPwd.Location = new System.Drawing.Point(8, 76);
			this.lblNewPwd.Name = "lblNewPwd";
			this.lblNewPwd.Size = new System.Drawing.Size(56, 13);
			this.lblNewPwd.TabIndex = 4;
			this.lblNewPwd.Text = "&Password:";
			//
			// cmbLoginType
			//
			this.cmbLoginType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbLoginType.FormattingEnabled = true;
			this.cmbLoginType.IntegralHeight = false;
			this.cmbLoginType.Location = new System.Drawing.Point(124, 12);
			this.cmbLoginType.Name = "cmbLoginType";
			this.cmbLoginType.Size = new System.Drawing.Size(270, 21);
			this.cmbLoginType.TabIndex = 1;
			this.cmbLoginType.SelectedIndexChanged += new System.EventHandler(this.cmbLoginType_SelectedIndexChanged);
			//
			// txtLoginName
			//
			this.txtLoginName.Location = new System.Drawing.Point(124, 38);
			this.txtLoginName.MaxLength = 50;
			this.txtLoginName.Name = "txtLoginName";
			this.txtLoginName.Size = new System.Drawing.Size(270, 20);
			this.txtLoginName.TabIndex = 3;
			//
			// lblLoginType
			//
			this.lblLoginType.AutoSize = true;
			this.lblLoginType.Location = new System.Drawing.Point(8, 15);
			this.lblLoginType.Name = "lblLoginType";
			this.lblLoginType.Size = new System.Drawing.Size(59, 13);
			this.lblLoginType.TabIndex = 0;
			this.lblLoginType.Text = "Login &type:";
			//
			// Label2
			//
			this.Label2.AutoSize = true;
			this.Label2.Location = new System.Drawing.Point(8, 41);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(65, 13);
			this.Label2.TabIndex = 2;
			this.Label2.Text = "Login &name:";
			//
			// pnlUserPage
			//
			this.pnlUserPage.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.pnlUserPage.Controls.Add(this.cmbCompany);
			this.pnlUserPage.Controls.Add(this.txtMobile);
			this.pnlUserPage.Controls.Add(this.txtPhone);
			this.pnlUserPage.Controls.Add(this.lblMobile);
			this.pnlUserPage.Controls.Add(this.lblPhone);
			this.pnlUserPage.Controls.Add(this.txtManager);
			this.pnlUserPage.Controls.Add(this.txtJob);
			this.pnlUserPage.Controls.Add(this.lblManager);
			this.pnlUserPage.Controls.Add(this.lblJob);
			this.pnlUserPage.Controls.Add(this.txtEmail);
			this.pnlUserPage.Controls.Add(this.txtDepartment);
			this.pnlUserPage.Controls.Add(this.txtLastName);
			this.pnlUserPage.Controls.Add(this.txtFirstName);
			this.pnlUserPage.Controls.Add(this.lblEmail);
			this.pnlUserPage.Controls.Add(this.lblDepartment);
			this.pnlUserPage.Controls.Add(this.lblCompany);
			this.pnlUserPage.Controls.Add(this.Label5);
			this.pnlUserPage.Controls.Add(this.Label4);
			this.pnlUserPage.Location = new System.Drawing.Point(0, 60);
			this.pnlUserPage.Name = "pnlUserPage";
			this.pnlUserPage.Size = new System.Drawing.Size(504, 259);
			this.pnlUserPage.TabIndex = 0;
			this.pnlUserPage.Visible = false;
			//
			// cmbCompany
			//
			this.cmbCompany.FormattingEnabled = true;
			this.cmbCompany.Location = new System.Drawing.Point(124, 72);
			this.cmbCompany.Name = "cmbCompany";
			this.cmbCompany.Size = new System.Drawing.Size(276, 21);
			this.cmbCompany.TabIndex = 5;
			this.cmbCompany.SelectedIndexChanged += new System.EventHandler(this.cmbCompany_SelectedIndexChanged);
			//
			// txtMobile
			//
			this.txtMobile.Location = new System.Drawing.Point(290, 183);
			this.txtMobile.MaxLength = 50;
			this.txtMobile.Name = "txtMobile";
			this.txtMobile.Size = new System.Drawing.Size(110, 20);
			this.txtMobile.TabIndex = 15;
			//
			// txtPhone
			//
			this.txtPhone.Location = new System.Drawing.Point(124, 183);
			this.txtPhone.MaxLength = 50;
			this.txtPhone.Name = "txtPhone";
			this.txtPhone.Size = new System.Drawing.Size(110, 20);
			this.txtPhone.TabIndex = 13;
			//
			// lblMobile
			//
			this.lblMobile.AutoSize = true;
			this.lblMobile.Location = new System.Drawing.Point(240, 186);
			this.lblMobile.Name = "lblMobile";
			this.lblMobile.Size = new System.Drawing.Size(41, 13);
			this.lblMobile.TabIndex = 14;
			this.lblMobile.Text = "Mo&bile:";
			//
			// lblPhone
			//
			this.lblPhone.AutoSize = true;
			this.lblPhone.Location = new System.Drawing.Point(8, 186);
			this.lblPhone.Name = "lblPhone";
			this.lblPhone.Size = new System.Drawing.Size(96, 13);
			this.lblPhone.TabIndex = 12;
			this.lblPhone.Text = "&Telephone (direct):";
			//
			// txtManager
			//
			this.txtManager.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
			this.txtManager.Location = new System.Drawing.Point(124, 149);
			this.txtManager.MaxLength = 100;
			this.txtManager.Name = "txtManager";
			this.txtManager.Size = new System.Drawing.Size(276, 20);
			this.txtManager.TabIndex = 11;
			//
			// txtJob
			//
			this.txtJob.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
			this.txtJob.Location = new System.Drawing.Point(124, 124);
			this.txtJob.MaxLength = 100;
			this.txtJob.Name = "txtJob";
			this.txtJob.Size = new System.Drawing.Size(276, 20);
			this.txtJob.TabIndex = 9;
			//
			// lblManager
			//
			this.lblManager.AutoSize = true;
			this.lblManager.Location = new System.Drawing.Point(8, 152);
			this.lblManager.Name = "lblManager";
			this.lblManager.Size = new System.Drawing.Size(81, 13);
			this.lblManager.TabIndex = 10;
			this.lblManager.Text = "&Manager name:";
			//
			// lblJob
			//
			this.lblJob.AutoSize = true;
			this.lblJob.Location = new System.Drawing.Point(8, 127);
			this.lblJob.Name = "lblJob";
			this.lblJob.Size = new System.Drawing.Size(68, 13);
			this.lblJob.TabIndex = 8;
			this.lblJob.Text = "&Job function:";
			//
			// txtEmail
			//
			this.txtEmail.Location = new System.Drawing.Point(124, 209);
			this.txtEmail.MaxLength = 50;
			this.txtEmail.Name = "txtEmail";
			this.txtEmail.Size = new System.Drawing.Size(276, 20);
			this.txtEmail.TabIndex = 17;
			//
			// txtDepartment
			//
			this.txtDepartment.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
			this.txtDepartment.Location = new System.Drawing.Point(124, 98);
			this.txtDepartment.MaxLength = 50;
			this.txtDepartment.Name = "txtDepartment";
			this.txtDepartment.Size = new System.Drawing.Size(276, 20);
			this.txtDepartment.TabIndex = 7;
			//
			// txtLastName
			//
			this.txtLastName.Location = new System.Drawing.Point(124, 38);
			this.txtLastName.MaxLength = 30;
			this.txtLastName.Name = "txtLastName";
			this.txtLastName.Size = new System.Drawing.Size(276, 20);
			this.txtLastName.TabIndex = 3;
			//
			// txtFirstName
			//
			this.txtFirstName.Location = new System.Drawing.Point(124, 12);
			this.txtFirstName.MaxLength = 30;
			this.txtFirstName.Name = "txtFirstName";
			this.txtFirstName.Size = new System.Drawing.Size(276, 20);
			this.txtFirstName.TabIndex = 1;
			//
			// lblEmail
			//
			this.lblEmail.AutoSize = true;
			this.lblEmail.Location = new System.Drawing.Point(8, 212);
			this.lblEmail.Name = "lblEmail";
			this.lblEmail.Size = new System.Drawing.Size(35, 13);
			this.lblEmail.TabIndex = 16;
			this.lblEmail.Text = "&Email:";
			//
			// lblDepartment
			//
			this.lblDepartment.AutoSize = true;
			this.lblDepartment.Location = new System.Drawing.Point(8, 101);
			this.lblDepartment.Name = "lblDepartment";
			this.lblDepartment.Size = new System.Drawing.Size(65, 13);
			this.lblDepartment.TabIndex = 6;
			this.lblDepartment.Text = "&Department:";
			//
			// lblCompany
			//
			this.lblCompany.AutoSize = true;
			this.lblCompany.Location = new System.Drawing.Point(8, 75);
			this.lblCompany.Name = "lblCompany";
			this.lblCompany.Size = new System.Drawing.Size(54, 13);
			this.lblCompany.TabIndex = 4;
			this.lblCompany.Text = "&Company:";
			//
			// Label5
			//
			this.Label5.AutoSize = true;
			this.Label5.Location = new System.Drawing.Point(8, 41);
			this.Label5.Name = "Label5";
			this.Label5.Size = new System.Drawing.Size(59, 13);
			this.Label5.TabIndex = 2;
			this.Label5.Text = "&Last name:";
			//
			// Label4
			//
			this.Label4.AutoSize = true;
			this.Label4.Location = new System.Drawing.Point(8, 15);
			this.Label4.Name = "Label4";
			this.Label4.Size = new System.Drawing.Size(58, 13);
			this.Label4.TabIndex = 0;
			this.Label4.Text = "&First name:";
			//
			// pnlWorkgroupsPage
			//
			this.pnlWorkgroupsPage.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.pnlWorkgroupsPage.Controls.Add(this.rptItems);
			this.pnlWorkgroupsPage.Controls.Add(this.Label1);
			this.pnlWorkgroupsPage.Location = new System.Drawing.Point(0, 60);
			this.pnlWorkgroupsPage.Name = "pnlWorkgroupsPage";
			this.pnlWorkgroupsPage.Size = new System.Drawing.Size(504, 259);
			this.pnlWorkgroupsPage.TabIndex = 0;
			this.pnlWorkgroupsPage.Visible = false;
			//
			// rptItems
			//
			this.rptItems.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.rptItems.Location = new System.Drawing.Point(11, 31);
			this.rptItems.Name = "rptItems";
			this.rptItems.OcxState = (System.Windows.Forms.AxHost.State)resources.GetObject("rptItems.OcxState");
			this.rptItems.Size = new System.Drawing.Size(481, 218);
			this.rptItems.TabIndex = 0;
			this.rptItems.KeyDownEvent += new AxXtremeReportControl._DReportControlEvents_KeyDownEventHandler(this.rptItems_KeyDownEvent);
			this.rptItems.KeyUpEvent += new AxXtremeReportControl._DReportControlEvents_KeyUpEventHandler(this.rptItems_KeyUpEvent);
			this.rptItems.MouseDownEvent += new AxXtremeReportControl._DReportControlEvents_MouseDownEventHandler(this.rptItems_MouseDownEvent);
			this.rptItems.SelectionChanging += new AxXtremeReportControl._DReportControlEvents_SelectionChangingEventHandler(this.rptItems_SelectionChanging);
			//
			// Label1
			//
			this.Label1.AutoSize = true;
			this.Label1.Location = new System.Drawing.Point(8, 15);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(68, 13);
			this.Label1.TabIndex = 0;
			this.Label1.Text = "&Workgroups:";
			//
			// Separator2
			//
			this.Separator2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.Separator2.Enabled = false;
			this.Separator2.Location = new System.Drawing.Point(0, 321);
			this.Separator2.Name = "Separator2";
			this.Separator2.Size = new System.Drawing.Size(505, 2);
			this.Separator2.TabIndex = 8;
			this.Separator2.TabStop = false;
			//
			// btnCancel
			//
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(416, 329);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			//
			// btnNext
			//
			this.btnNext.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnNext.Location = new System.Drawing.Point(330, 329);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(80, 24);
			this.btnNext.TabIndex = 3;
			this.btnNext.Text = "&Next >";
			this.btnNext.UseVisualStyleBackColor = true;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			//
			// btnBack
			//
			this.btnBack.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnBack.Enabled = false;
			this.btnBack.Location = new System.Drawing.Point(249, 329);
			this.btnBack.Name = "btnBack";
			this.btnBack.Size = new System.Drawing.Size(80, 24);
			this.btnBack.TabIndex = 2;
			this.btnBack.Text = "< &Back";
			this.btnBack.UseVisualStyleBackColor = true;
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			//
			// frmUserWiz
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(504, 362);
			this.Controls.Add(this.btnBack);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnNext);
			this.Controls.Add(this.Separator2);
			this.Controls.Add(this.pnlBanner);
			this.Controls.Add(this.pnlLoginPage);
			this.Controls.Add(this.pnlUserPage);
			this.Controls.Add(this.pnlWorkgroupsPage);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(520, 401);
			this.Name = "frmUserWiz";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "New User Wizard";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmUserWiz_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmUserWiz_FormClosed);
			this.Load += new System.EventHandler(this.frmUserWiz_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmUserWiz_HelpRequested);
			this.pnlBanner.ResumeLayout(false);
			this.pnlBanner.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbUser)).EndInit();
			this.pnlLoginPage.ResumeLayout(false);
			this.pnlLoginPage.PerformLayout();
			this.pnlUserPage.ResumeLayout(false);
			this.pnlUserPage.PerformLayout();
			this.pnlWorkgroupsPage.ResumeLayout(false);
			this.pnlWorkgroupsPage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.rptItems)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Designer-created controls. cmbCompany is private, while the rest are internal.
		/// </summary>
		private System.ComponentModel.IContainer components;
		internal System.Windows.Forms.Panel pnlBanner;
		internal System.Windows.Forms.PictureBox pbUser;
		internal System.Windows.Forms.Panel pnlLoginPage;
		internal System.Windows.Forms.Panel pnlUserPage;
		internal System.Windows.Forms.Panel pnlWorkgroupsPage;
		internal ObteTo.Gdm.Controls.PasswordStrengthBar psbStrength;
		internal Ixbetia.WinACL.Separator Separator1;
		internal Ixbetia.WinACL.Separator Separator2;
		internal System.Windows.Forms.Label lblPageText;
		internal System.Windows.Forms.Label lblPageTitle;
		internal System.Windows.Forms.Label Label1;
		internal System.Windows.Forms.Label Label2;
		internal System.Windows.Forms.Label lblLoginType;
		internal System.Windows.Forms.Label Label4;
		internal System.Windows.Forms.Label Label5;
		internal System.Windows.Forms.Label lblCompany;
		internal System.Windows.Forms.Label lblNewPwd;
		internal System.Windows.Forms.Label lblDepartment;
		internal System.Windows.Forms.Label lblEmail;
		internal System.Windows.Forms.Label lblPwdStrength;
		internal System.Windows.Forms.Label lblRetypePwd;
		internal System.Windows.Forms.Label lblJob;
		internal System.Windows.Forms.Label lblManager;
		internal System.Windows.Forms.Label lblMobile;
		internal System.Windows.Forms.Label lblPhone;
		internal System.Windows.Forms.ComboBox cmbLoginType;
		internal System.Windows.Forms.TextBox txtLoginName;
		internal System.Windows.Forms.TextBox txtNewPwd;
		internal System.Windows.Forms.LinkLabel lnkPwdStrength;
		internal System.Windows.Forms.TextBox txtRetypePwd;
		internal System.Windows.Forms.CheckBox chkChangePwd;
		internal System.Windows.Forms.CheckBox chkDisableAudit;
		internal System.Windows.Forms.TextBox txtFirstName;
		internal System.Windows.Forms.TextBox txtLastName;
		internal System.Windows.Forms.TextBox txtDepartment;
		internal System.Windows.Forms.TextBox txtJob;
		internal System.Windows.Forms.TextBox txtManager;
		internal System.Windows.Forms.TextBox txtPhone;
		internal System.Windows.Forms.TextBox txtMobile;
		internal System.Windows.Forms.TextBox txtEmail;
		internal AxXtremeReportControl.AxReportControl rptItems;
		internal System.Windows.Forms.Button btnNext;
		internal System.Windows.Forms.Button btnBack;
		internal System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ComboBox cmbCompany;

	}
}
