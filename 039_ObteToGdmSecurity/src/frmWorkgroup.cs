/*
 * Runs a modal dialog that creates a workgroup, edits one, or shows it read-only, along with the
 * policy groups mapped to it. On load the dialog fills a report grid with one row per policy
 * group. Each row's Tag holds its PolicyGroup, and column 1 holds a check icon that mouse clicks,
 * the Space key and the Copy From button toggle. OK trims and validates the inputs, gathers the
 * checked rows' groups, checks permissions and gives the manager's callback a chance to cancel or
 * take over. It then calls CreateWorkgroup or UpdateWorkgroup and stores the result as the
 * manager's SelWorkgroup. Form and column layout are restored on load and saved on closing, under
 * keys taken from the manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Data;
using Ixbetia.WinACL;
using XtremeReportControl;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Transforms;

namespace ObteTo.Gdm.Security
{
	internal class frmWorkgroup : Form
	{
		/// <summary>
		/// Shared manager for this dialog: it supplies lookups, permission checks, saving, the
		/// callback and the state keys.
		/// </summary>
		readonly SecurityManager _MngRef;
		readonly DialogActionEventHandler _Callback;
		readonly string _CompanyCode;
		/// <summary>
		/// Null means create mode; otherwise this is the workgroup being edited or viewed.
		/// </summary>
		readonly Workgroup _SelItem;
		/// <summary>
		/// Fixed once in the constructor; it makes the load show only mapped groups with gray
		/// checks, and makes both toggle handlers ignore input.
		/// </summary>
		readonly bool _ReadOnly;

		private System.ComponentModel.IContainer components;
		internal System.Windows.Forms.GroupBox gbDetails;
		internal System.Windows.Forms.GroupBox gbItems;
		internal System.Windows.Forms.PictureBox pbWorkgroup;
		internal System.Windows.Forms.PictureBox pbPolicyGrps;
		internal System.Windows.Forms.Label lblWorkgroup;
		internal System.Windows.Forms.Label lblPolicyGrps;
		internal System.Windows.Forms.Label lblCopy;
		internal System.Windows.Forms.Label Label2;
		internal System.Windows.Forms.Label Label3;
		internal System.Windows.Forms.TextBox txtName;
		internal System.Windows.Forms.TextBox txtDescription;
		internal AxXtremeReportControl.AxReportControl rptItems;
		internal System.Windows.Forms.Button btnCopy;
		internal System.Windows.Forms.Button btnOK;
		internal System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ComboBox cmbCompany;
		private System.Windows.Forms.Label lblCompany;

		#region Control Events

		void btnOK_Click(object sender, EventArgs e)
		{
			string name = Strings.Trim(txtName.Text);
			string description = Strings.Trim(txtDescription.Text);
			// The company code comes from the combo selection when multi-tenant, and otherwise
			// from the current policy control's company.
			string uri = ServerGlobals.IsMultiTenant ? _MngRef.Companies.GetCode(cmbCompany.GetSelData<int>()) : _MngRef.PolicyControl.CompanyCode;

            // A name is always required; in multi-tenant mode the selected company must also
            // resolve to a non-empty code.
            if (String.IsNullOrEmpty(name) || (ServerGlobals.IsMultiTenant && String.IsNullOrEmpty(uri)))
			{
                TaskDialog.Show(ResModule.LoadResString(100), Ixbetia.WinACL.TaskDialogIcon.Information);
				return;
			}

            // Edits go to the object returned by Clone or to a new Workgroup; _SelItem is still
            // read below for its Id and its user list.
            Workgroup wg = (_SelItem != null) ? _SelItem.Clone(true) : new Workgroup();
			
			wg.Name = name;
			wg.CompanyCode = uri;
			wg.Description = description;

			#region Create Workgroup

			if (_SelItem == null)
			{
				// For a new workgroup, a name equal to the admin group's name, ignoring case, is
				// rejected before any duplicate lookup.
				if (String.Compare(wg.Name, _MngRef.PolicyControl.AdminGroup, StringComparison.OrdinalIgnoreCase) == 0)
				{
                    TaskDialog.Show(ResModule.LoadResString(200, _MngRef.PolicyControl.AdminGroup), Ixbetia.WinACL.TaskDialogIcon.Warning);
					txtName.SelectAll();
					txtName.Select();
					return;
				}

				// wg.Uri is read only after Name and CompanyCode have been set above, so the
				// duplicate lookup sees the new values.
				if (_MngRef.Workgroups.Find(wg.Uri, FindByMethod.Uri) != null)
				{
					TaskDialog.Show(ResModule.LoadResString(ServerGlobals.IsMultiTenant ? 198 : 119, name), Ixbetia.WinACL.TaskDialogIcon.Information);
					txtName.SelectAll();
					txtName.Select();
					return;
				}

				//
				// Add policy groups.
				//
				wg.PolicyGroups.AddRange(rptItems.Records
					.Cast<ReportRecord>()
					.Where((rc) => rc[1].Icon == CmdIds.Checked)
					.Select((rc) => (PolicyGroup)(rc.Tag)));

				// An empty mapping is allowed only if the user answers Yes; No returns focus to
				// the grid and keeps the dialog open.
				if (wg.PolicyGroups.Count == 0)
				{
                    if (TaskDialog.Show(ResModule.LoadResString(120, "create"), Ixbetia.WinACL.TaskDialogIcon.Question, Ixbetia.WinACL.TaskDialogButton.Yes | Ixbetia.WinACL.TaskDialogButton.No) == Ixbetia.WinACL.TaskDialogButton.No)
					{
						rptItems.Select();
						return;
					}
				}

				// Permission is checked before the callback runs, so a callback never sees a
				// create that would be denied.
				if (_MngRef.PolicyControl.CanCreate(wg.Uri))
				{
					if (_Callback != null)
					{
                        DialogActionEventArgs e1 = new DialogActionEventArgs(Ixbetia.WinACL.DialogAction.Added, wg);
						_Callback(this, e1);

						// Cancel from the callback keeps the dialog open. Handled closes it with
						// DialogResult.None and skips CreateWorkgroup and the SelWorkgroup update.
						if (e1.Cancel)
							return;
						
						if (e1.Handled)
						{
							DialogResult = DialogResult.None;
							Close();
							return;
						}
					}

					// On failure the dialog stays open for correction; on success the wg passed by
					// ref becomes the manager's selection.
					if (!_MngRef.CreateWorkgroup(ref wg))
						return;

					_MngRef.SelWorkgroup = wg;
					DialogResult = DialogResult.OK;
					Close();
				}
				else
				{
                    ErrorDialog.Show(GenericError.AccessDenied, ResModule.LoadResString(142, wg.Name), Ixbetia.WinACL.TaskDialogIcon.None);
					txtName.SelectAll();
					txtName.Select();
				}

				// Create mode always ends here, so the update section below runs only when
				// _SelItem is set.
				return;
			}

			#endregion

			#region Update Workgroup

			// Passing _SelItem.Id leaves the edited workgroup itself out of the duplicate lookup.
			if (_MngRef.Workgroups.Find(wg.Uri, FindByMethod.Uri, _SelItem.Id) != null)
			{
                TaskDialog.Show(ResModule.LoadResString(ServerGlobals.IsMultiTenant ? 198 : 119, name), Ixbetia.WinACL.TaskDialogIcon.Information);
				txtName.SelectAll();
				txtName.Select();
				return;
			}

			//
			// Update policy groups.
			//
			wg.PolicyGroups.Clear();
			// The list was just cleared, so it ends up holding only the checked rows and unchecked
			// groups drop out.
			wg.PolicyGroups.AddRange(rptItems.Records
				.Cast<ReportRecord>()
				.Where((rc) => rc[1].Icon == CmdIds.Checked)
				.Select((rc) => (PolicyGroup)rc.Tag));

			if (wg.PolicyGroups.Count == 0)
			{
                if (TaskDialog.Show(ResModule.LoadResString(120, "update"), Ixbetia.WinACL.TaskDialogIcon.Question, Ixbetia.WinACL.TaskDialogButton.Yes | Ixbetia.WinACL.TaskDialogButton.No) == Ixbetia.WinACL.TaskDialogButton.No)
				{
					rptItems.Select();
					return;
				}
			}

			// The update is refused with message 128 when the current user belongs to the
			// workgroup being edited.
			if (_SelItem.FindUser(_MngRef.PolicyControl.UserId) == null)
			{
				if (_MngRef.PolicyControl.CanUpdate(wg.Uri))
				{
					if (_Callback != null)
					{
                        DialogActionEventArgs e1 = new DialogActionEventArgs(Ixbetia.WinACL.DialogAction.Update, wg);
						_Callback(this, e1);

						if (e1.Cancel)
							return;

						if (e1.Handled)
						{
							DialogResult = DialogResult.None;
							Close();
							return;
						}
					}

					if (!_MngRef.UpdateWorkgroup(ref wg))
						return;

					_MngRef.SelWorkgroup = wg;
					DialogResult = DialogResult.OK;
					Close();
				}
				else
				{
                    ErrorDialog.Show(GenericError.AccessDenied, ResModule.LoadResString(143, wg.Name), Ixbetia.WinACL.TaskDialogIcon.None);
					txtName.SelectAll();
					txtName.Select();
				}
			}
			else
			{
                TaskDialog.Show(ResModule.LoadResString(128), Ixbetia.WinACL.TaskDialogIcon.Error);
			}

			#endregion
		}

		/// <summary>
		/// Merges another workgroup's mapping into the grid and never clears a check. For example,
		/// rows A (checked), B and C with a source holding A and B: only B is checked and chg
		/// becomes true. OK is then enabled or disabled according to chg.
		/// </summary>
		void btnCopy_Click(object sender, EventArgs e)
		{
            if (_MngRef.ShowSelectWorkgroup(SelectOption.ForCopyFrom) != DialogResult.OK)
				return;

            Workgroup wg = _MngRef.SelWorkgroup;
			bool chg = false;

            foreach (ReportRecord rec in rptItems.Records.Cast<ReportRecord>().Where((rc) => rc[1].Icon == CmdIds.Unchecked && wg.PolicyGroups.Contains(((PolicyGroup)(rc.Tag)).Id)))
            {
                rec[1].Icon = CmdIds.Checked;
                chg = true;
            }

            rptItems.Populate();
			btnOK.Enabled = chg;
		}

		/// <summary>
		/// A mouse-up on the grid header, with any button, opens the column chooser.
		/// </summary>
		void rptItems_MouseUpEvent(object sender, AxXtremeReportControl._DReportControlEvents_MouseUpEvent e)
		{
            if (rptItems.HitTest(e.x, e.y).GetLocation() == XTPReportHitTestInfoCode.xtpHitTestHeader)
                _MngRef.Dialogs.ShowSelectColumns(rptItems);
		}

        void rptItems_MouseDownEvent(object sender, AxXtremeReportControl._DReportControlEvents_MouseDownEvent e)
        {
            ReportHitTestInfo info = rptItems.HitTest(e.x, e.y);

            // A toggle needs an editable dialog, the left button, and a hit on an item in column 1
            // of the report area whose icon is Checked or Unchecked. This excludes the gray icons
            // used in read-only mode.
            if (_ReadOnly || e.GetMouseButtons() != MouseButtons.Left || info.GetLocation() != XTPReportHitTestInfoCode.xtpHitTestReportArea || !info.IsColumn(1) || !info.HasItem() || info.Item.Icon.EqualsNone(CmdIds.Checked, CmdIds.Unchecked))
                return;

            // The new state is the opposite of the clicked item's state. With Shift held, every
            // selected row gets that state, so a mixed selection becomes uniform.
            int icCheck = (info.Item.Icon == CmdIds.Checked) ? CmdIds.Unchecked : CmdIds.Checked;

            // Change the corresponding state of the check image.
            if (GdmGlobals.IsShiftPressed && rptItems.SelectedRows.Count > 0)
                rptItems.SelectedRows.SetCheckIcon(1, icCheck);
            else
                info.Item.Icon = icCheck;

            btnOK.Enabled = true;
        }

        /// <summary>
        /// Cancelling the selection change on a Shift-click in column 1 keeps the current
        /// selection, so the mouse-down handler can apply the check state to all of it.
        /// </summary>
        void rptItems_SelectionChanging(object sender, AxXtremeReportControl._DReportControlEvents_SelectionChangingEvent e)
        {
            if (rptItems.HitTest().IsColumn(1) && GdmGlobals.IsShiftPressed)
                e.cancel = true;
        }

        /// <summary>
        /// Ctrl+C and Ctrl+V run the copy and select extensions first. Then Space toggles the
        /// focused row's check, under the same read-only and icon rules as the mouse path.
        /// </summary>
        void rptItems_KeyUpEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyUpEvent e)
        {
            if (e.IsCtrlPressed())
            {
                if (e.GetKeyCode() == Keys.C)
                    rptItems.CopySelUris(TriState.Default);
                else if (e.GetKeyCode() == Keys.V)
                    rptItems.SelectUris();
            }

            if (_ReadOnly || rptItems.FocusedRow == null || e.GetKeyCode() != Keys.Space)
                return;

            ReportRecordItem rItem = (rptItems.FocusedRow.Record)[1];

			if (!rItem.Icon.EqualsAny(CmdIds.Checked, CmdIds.Unchecked))
				return;

			rItem.Icon = (rItem.Icon == CmdIds.Checked) ? CmdIds.Unchecked : CmdIds.Checked;
			// Unlike the mouse-down path, this path repopulates the grid after changing the icon.
			rptItems.Populate();
			btnOK.Enabled = true;
		}

        void rptItems_KeyDownEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyDownEvent e)
		{
            rptItems.SelectRow(e.GetKeyData());
		}

		/// <summary>
		/// Also wired to the description box and the company combo, so any edit enables OK.
		/// </summary>
		void txtName_TextChanged(object sender, EventArgs e)
		{
			btnOK.Enabled = true;
		}

		/// <summary>
		/// Applies the theme and texts, then sets up the company row, restores the form state, and
		/// builds and fills the grid. OK is disabled last.
		/// </summary>
		void frmWorkgroup_Load(object sender, EventArgs e)
		{
			SuspendLayout();

			SettingsManager.ApplyTheme(this);

            pbWorkgroup.Image = GlobalResources.LoadGlbResImage(CmdIds.Workgroup, ImageSize.Large);
            pbPolicyGrps.Image = GlobalResources.LoadGlbResImage(CmdIds.PolicyGroup, ImageSize.Large);

			lblWorkgroup.Text = ResModule.LoadResString(116);
			lblPolicyGrps.Text = ResModule.LoadResString(117);
			lblCopy.Text = ResModule.LoadResString(118);

            GlobalResources.AddFieldReqIcon(new Control[] { txtName, rptItems });

			ResumeLayout();
            
			if (ServerGlobals.IsMultiTenant)
			{
                GlobalResources.AddFieldReqIcon(new Control[] { cmbCompany });

				_MngRef.PopulateSecurityList(cmbCompany, SecurityType.Companies, PopulateOption.None);
                cmbCompany.SelectByData(_MngRef.Companies.GetId(_CompanyCode));
				// The combo stays enabled only when the given company could not be preselected
				// (SelectedIndex -1), so a known company stays fixed.
				cmbCompany.Enabled = (cmbCompany.SelectedIndex == -1);
			}
			else
			{
				#region No Multi-tenancy

				SuspendLayout();

				lblCompany.Visible = false;
				cmbCompany.Visible = false;

				// Without multi-tenancy the company row is hidden and the form shrinks by 24
				// pixels. With these temporary anchors the details box loses the height and the
				// items box moves up. The designer anchors are restored afterwards.
				this.gbDetails.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
				this.gbItems.Anchor = (AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Right);

				// The minimum height is lowered first so that the Height change below is not held
				// back by the 514-pixel minimum.
				MinimumSize = new System.Drawing.Size(this.MinimumSize.Width, this.MinimumSize.Height - 24);

				Height -= 24;

				ResumeLayout();

				this.gbDetails.Anchor = (AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right);
				this.gbItems.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);

				#endregion
			}

			//
			// Restore form state.
			//
			SettingsManager.RestoreState(this.GetStateKey(_MngRef.GetCtlStateKey()), this);

			rptItems.Icons = ResourceManager.ReportIcons;

			// Columns are rebuilt on every load. Index 1 is the check column that every handler
			// and btnOK_Click read.
			rptItems.Columns.DeleteAll();
			rptItems.Columns.Add(0, "Icon", CmdIds.Icon, String.Empty, ReportColumnOption.AlignCenter);
			rptItems.Columns.Add(1, "Check/Uncheck", CmdIds.CheckIcon, String.Empty, ReportColumnOption.AlignCenter);
			rptItems.Columns.Add(2, "Id", 30, ReportColumnOption.Resizable | ReportColumnOption.Dragable | ReportColumnOption.Dragable | ReportColumnOption.Removable | ReportColumnOption.AlignLeft);
			rptItems.Columns.Add(3, "Name", 100, ReportColumnOption.Resizable | ReportColumnOption.Dragable | ReportColumnOption.Removable | ReportColumnOption.Sortable);
			rptItems.Columns.Add(4, "Company", 100, ReportColumnOption.Resizable | ReportColumnOption.Groupable | ReportColumnOption.Dragable | ReportColumnOption.Dragable | ReportColumnOption.Removable);
			rptItems.Columns.Add(5, "Permissions", 100, ReportColumnOption.Resizable | ReportColumnOption.Groupable | ReportColumnOption.Dragable | ReportColumnOption.Dragable | ReportColumnOption.Removable | ReportColumnOption.Sortable);
			rptItems.Columns.Add(6, "Description", 100, ReportColumnOption.Resizable | ReportColumnOption.Dragable | ReportColumnOption.Dragable | ReportColumnOption.Removable | ReportColumnOption.Sortable);

			rptItems.Populate();

			//
			// Restore columns state.
			//
			SettingsManager.RestoreState(rptItems.GetStateKey(_MngRef.GetCtlStateKey()), rptItems);
			
			if (_SelItem != null)
			{
				if (_ReadOnly)
				{
                    // Read-only mode lists only groups already mapped, sorted by name, with
                    // CheckGray icons that no toggle handler accepts.
                    foreach (PolicyGroup pg in _MngRef.PolicyGroups.Where((pg) => _SelItem.PolicyGroups.Contains(pg.Id)).OrderBy((pg) => pg.Name))
					{
						ReportRecord rec = rptItems.Records.Add();

						rec.AddItem(String.Empty).Icon = CmdIds.PolicyGroup;
						rec.AddItem(String.Empty).Icon = CmdIds.CheckGray;
						rec.AddItem(pg.Id);
						rec.AddItem(Strings.Trim(pg.Name));
                        rec.AddItem(Strings.Trim(_MngRef.Companies.GetName(pg.CompanyCode, ResModule.GetCompanyName(_MngRef.Users, pg.CompanyCode))));
						rec.AddItem(pg.Permission.GetPermissionText());
						rec.AddItem(Strings.Trim(pg.Description));

						if (pg.IsSystem)
						{
							rec.SetGrayed(true);
							rec.SetBold(true);
						}
						
						rec.Tag = pg;
					}
				}
				else
				{
					// Editable mode lists the groups the manager offers for this workgroup; a row
					// is checked when its Id is already in the mapping.
					foreach (PolicyGroup pg in _MngRef.GetPolicyGroups(_SelItem).OrderBy((pg) => pg.Name))
					{
						ReportRecord rec = rptItems.Records.Add();

						rec.AddItem(String.Empty).Icon = CmdIds.PolicyGroup;
						rec.AddItem(String.Empty).Icon = _SelItem.PolicyGroups.Contains(pg.Id) ? CmdIds.Checked : CmdIds.Unchecked;
						rec.AddItem(pg.Id);
						rec.AddItem(Strings.Trim(pg.Name));
                        rec.AddItem(Strings.Trim(_MngRef.Companies.GetName(pg.CompanyCode, ResModule.GetCompanyName(_MngRef.Users, pg.CompanyCode))));
						rec.AddItem(pg.Permission.GetPermissionText());
                        rec.AddItem(Strings.Trim(pg.Description));

						if (pg.IsSystem)
						{
							rec.SetGrayed(true);
							rec.SetBold(true);
						}

						rec.Tag = pg;
					}
				}

				txtName.Text = _SelItem.Name;

				// The name cannot change when editing, which keeps the update lookup tied to the
				// existing name.
				txtName.ReadOnly = true;
				txtDescription.Text = _SelItem.Description;

				if (ServerGlobals.IsMultiTenant)
				{
                    cmbCompany.SelectByData(_MngRef.Companies.GetId(_SelItem.CompanyCode));
					cmbCompany.Enabled = false;
				}

                if (_ReadOnly)
                {
                    Text = ResModule.LoadResString(167, Text);
                    
                    new TextBoxBase[] { txtDescription }.SetReadOnlyState(true);
                    new Control[] { cmbCompany, btnCopy }.SetEnabledState(false);
                }
			}
			else
			{
				// A temporary Workgroup carries only _CompanyCode, so the candidate groups are
				// those the manager offers for that company.
				IEnumerable<PolicyGroup> coll = _MngRef.GetPolicyGroups(new Workgroup() {CompanyCode = _CompanyCode});

                foreach (PolicyGroup pg in coll.OrderBy((pg) => pg.Name))
				{
					ReportRecord rec = rptItems.Records.Add();

					rec.AddItem(String.Empty).Icon = CmdIds.PolicyGroup;
					rec.AddItem(String.Empty).Icon = CmdIds.Unchecked;
					rec.AddItem(pg.Id);
					rec.AddItem(Strings.Trim(pg.Name));
                    rec.AddItem(Strings.Trim(_MngRef.Companies.GetName(pg.CompanyCode, ResModule.GetCompanyName(_MngRef.Users, pg.CompanyCode))));
					rec.AddItem(pg.Permission.GetPermissionText());
					rec.AddItem(Strings.Trim(pg.Description));

					if (pg.IsSystem)
					{
						rec.SetGrayed(true);
						rec.SetBold(true);
					}

					rec.Tag = pg;
				}
			}

			rptItems.Populate();

			txtName.Select();
			// Setting txtName.Text above fired TextChanged, which enabled OK, so OK is disabled
			// again here after every control has been filled.
			btnOK.Enabled = false;
		}

		/// <summary>
		/// Saves under the same keys that the load used for its restores, column state first and
		/// form state second.
		/// </summary>
		void frmWorkgroup_FormClosing(object sender, FormClosingEventArgs e)
		{
			//
			// Save columns state.
			//
            SettingsManager.SaveState(rptItems.GetStateKey(_MngRef.GetCtlStateKey()), rptItems);

			//
			// Save form state.
			//
			SettingsManager.SaveState(this.GetStateKey(_MngRef.GetCtlStateKey()), this);
		}

		void frmWorkgroup_HelpRequested(object sender, HelpEventArgs e)
		{
			HelpManager.ShowHelp("idh_workgroups");
		}
		
		/// <summary>
		/// Returns activation to the owner window, if there is one, after the dialog closes.
		/// </summary>
		void frmWorkgroup_FormClosed(object sender, FormClosedEventArgs e)
		{
            if (Owner != null)
                Owner.Activate();
		}

		#endregion

		#region Constructors

        public frmWorkgroup(SecurityManager manager, Workgroup selItem, string companyCode)
		{
			InitializeComponent();
			
			_MngRef = manager;
			_Callback = manager.AcquireCallback();
            _SelItem = selItem;
            _CompanyCode = String.IsNullOrEmpty(companyCode) ? _MngRef.PolicyControl.CompanyCode : companyCode;
            // A system workgroup is read-only without multi-tenancy, or when it belongs to the
            // current company. Any workgroup is read-only when the user cannot update its Uri.
            // Example: a multi-tenant system workgroup of another company that the user can update
            // stays editable.
            _ReadOnly = (_SelItem != null) && (((_SelItem.IsSystem && (!ServerGlobals.IsMultiTenant || String.Compare(_MngRef.PolicyControl.CompanyCode, _SelItem.CompanyCode, StringComparison.OrdinalIgnoreCase) == 0))) || !_MngRef.PolicyControl.CanUpdate(_SelItem.Uri));
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Disposes the designer container, if any, and always calls the base Dispose, even if that
		/// throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components != null)
					components.Dispose();
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// Designer layout. The name box, description box and company combo share one change
		/// handler, and OK starts disabled.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWorkgroup));
			this.gbDetails = new System.Windows.Forms.GroupBox();
			this.cmbCompany = new System.Windows.Forms.ComboBox();
			this.lblCompany = new System.Windows.Forms.Label();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.txtName = new System.Windows.Forms.TextBox();
			this.Label3 = new System.Windows.Forms.Label();
			this.Label2 = new System.Windows.Forms.Label();
			this.lblWorkgroup = new System.Windows.Forms.Label();
			this.pbWorkgroup = new System.Windows.Forms.PictureBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.gbItems = new System.Windows.Forms.GroupBox();
			this.rptItems = new AxXtremeReportControl.AxReportControl();
			this.btnCopy = new System.Windows.Forms.Button();
			this.lblPolicyGrps = new System.Windows.Forms.Label();
			this.pbPolicyGrps = new System.Windows.Forms.PictureBox();
			this.lblCopy = new System.Windows.Forms.Label();
			this.gbDetails.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbWorkgroup)).BeginInit();
			this.gbItems.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rptItems)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbPolicyGrps)).BeginInit();
			this.SuspendLayout();
			//
			// gbDetails
			//
			this.gbDetails.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.gbDetails.Controls.Add(this.cmbCompany);
			this.gbDetails.Controls.Add(this.lblCompany);
			this.gbDetails.Controls.Add(this.txtDescription);
			this.gbDetails.Controls.Add(this.txtName);
			this.gbDetails.Controls.Add(this.Label3);
			this.gbDetails.Controls.Add(this.Label2);
			this.gbDetails.Controls.Add(this.lblWorkgroup);
			this.gbDetails.Controls.Add(this.pbWorkgroup);
			this.gbDetails.Location = new System.Drawing.Point(8, 8);
			this.gbDetails.Name = "gbDetails";
			this.gbDetails.Size = new System.Drawing.Size(408, 161);
			this.gbDetails.TabIndex = 0;
			this.gbDetails.TabStop = false;
			this.gbDetails.Text = "Workgroup details";
			//
			// cmbCompany
			//
			this.cmbCompany.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.cmbCompany.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbCompany.FormattingEnabled = true;
			this.cmbCompany.Location = new System.Drawing.Point(86, 77);
			this.cmbCompany.Name = "cmbCompany";
			this.cmbCompany.Size = new System.Drawing.Size(306, 21);
			this.cmbCompany.TabIndex = 4;
			this.cmbCompany.SelectedIndexChanged += new EventHandler(this.txtName_TextChanged);
			//
			// lblCompany
			//
			this.lblCompany.AutoSize = true;
			this.lblCompany.Location = new System.Drawing.Point(9, 80);
			this.lblCompany.Name = "lblCompany";
			this.lblCompany.Size = new System.Drawing.Size(54, 13);
			this.lblCompany.TabIndex = 3;
			this.lblCompany.Text = "&Company:";
			//
			// txtDescription
			//
			this.txtDescription.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.txtDescription.Location = new System.Drawing.Point(86, 102);
			this.txtDescription.MaxLength = 255;
			this.txtDescription.Multiline = true;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(306, 45);
			this.txtDescription.TabIndex = 6;
			this.txtDescription.TextChanged += new EventHandler(this.txtName_TextChanged);
			//
			// txtName
			//
			this.txtName.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.txtName.Location = new System.Drawing.Point(86, 51);
			this.txtName.MaxLength = 100;
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(306, 20);
			this.txtName.TabIndex = 2;
			this.txtName.TextChanged += new EventHandler(this.txtName_TextChanged);
			//
			// Label3
			//
			this.Label3.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.Label3.AutoSize = true;
			this.Label3.Location = new System.Drawing.Point(9, 105);
			this.Label3.Name = "Label3";
			this.Label3.Size = new System.Drawing.Size(63, 13);
			this.Label3.TabIndex = 5;
			this.Label3.Text = "&Description:";
			//
			// Label2
			//
			this.Label2.AutoSize = true;
			this.Label2.Location = new System.Drawing.Point(9, 54);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(38, 13);
			this.Label2.TabIndex = 1;
			this.Label2.Text = "&Name:";
			//
			// lblWorkgroup
			//
			this.lblWorkgroup.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.lblWorkgroup.Location = new System.Drawing.Point(83, 16);
			this.lblWorkgroup.Name = "lblWorkgroup";
			this.lblWorkgroup.Size = new System.Drawing.Size(309, 32);
			this.lblWorkgroup.TabIndex = 0;
			this.lblWorkgroup.Text = "info...";
			//
			// pbWorkgroup
			//
			this.pbWorkgroup.Location = new System.Drawing.Point(12, 16);
			this.pbWorkgroup.Name = "pbWorkgroup";
			this.pbWorkgroup.Size = new System.Drawing.Size(32, 32);
			this.pbWorkgroup.TabIndex = 20;
			this.pbWorkgroup.TabStop = false;
			//
			// btnCancel
			//
			this.btnCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(336, 444);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			//
			// btnOK
			//
			this.btnOK.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.btnOK.Enabled = false;
			this.btnOK.Location = new System.Drawing.Point(250, 444);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			//
			// gbItems
			//
			this.gbItems.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.gbItems.Controls.Add(this.rptItems);
			this.gbItems.Controls.Add(this.btnCopy);
			this.gbItems.Controls.Add(this.lblPolicyGrps);
			this.gbItems.Controls.Add(this.pbPolicyGrps);
			this.gbItems.Controls.Add(this.lblCopy);
			this.gbItems.Location = new System.Drawing.Point(8, 175);
			this.gbItems.Name = "gbItems";
			this.gbItems.Size = new System.Drawing.Size(408, 263);
			this.gbItems.TabIndex = 1;
			this.gbItems.TabStop = false;
			this.gbItems.Text = "Policy group mapping";
			//
			// rptItems
			//
			this.rptItems.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.rptItems.Location = new System.Drawing.Point(12, 54);
			this.rptItems.Name = "rptItems";
			this.rptItems.OcxState = ((AxHost.State)(resources.GetObject("rptItems.OcxState")));
			this.rptItems.Size = new System.Drawing.Size(380, 160);
			this.rptItems.TabIndex = 1;
			this.rptItems.SelectionChanging += new AxXtremeReportControl._DReportControlEvents_SelectionChangingEventHandler(this.rptItems_SelectionChanging);
			this.rptItems.KeyDownEvent += new AxXtremeReportControl._DReportControlEvents_KeyDownEventHandler(this.rptItems_KeyDownEvent);
			this.rptItems.KeyUpEvent += new AxXtremeReportControl._DReportControlEvents_KeyUpEventHandler(this.rptItems_KeyUpEvent);
			this.rptItems.MouseDownEvent += new AxXtremeReportControl._DReportControlEvents_MouseDownEventHandler(this.rptItems_MouseDownEvent);
			this.rptItems.MouseUpEvent += new AxXtremeReportControl._DReportControlEvents_MouseUpEventHandler(this.rptItems_MouseUpEvent);
			//
			// btnCopy
			//
			this.btnCopy.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.btnCopy.Location = new System.Drawing.Point(298, 221);
			this.btnCopy.Name = "btnCopy";
			this.btnCopy.Size = new System.Drawing.Size(94, 24);
			this.btnCopy.TabIndex = 3;
			this.btnCopy.Text = "Copy From...";
			this.btnCopy.UseVisualStyleBackColor = true;
			this.btnCopy.Click += new EventHandler(this.btnCopy_Click);
			//
			// lblPolicyGrps
			//
			this.lblPolicyGrps.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.lblPolicyGrps.Location = new System.Drawing.Point(83, 16);
			this.lblPolicyGrps.Name = "lblPolicyGrps";
			this.lblPolicyGrps.Size = new System.Drawing.Size(309, 32);
			this.lblPolicyGrps.TabIndex = 0;
			this.lblPolicyGrps.Text = "info...";
			//
			// pbPolicyGrps
			//
			this.pbPolicyGrps.Location = new System.Drawing.Point(12, 16);
			this.pbPolicyGrps.Name = "pbPolicyGrps";
			this.pbPolicyGrps.Size = new System.Drawing.Size(32, 32);
			this.pbPolicyGrps.TabIndex = 20;
			this.pbPolicyGrps.TabStop = false;
			//
			// lblCopy
			//
			this.lblCopy.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.lblCopy.Location = new System.Drawing.Point(9, 221);
			this.lblCopy.Name = "lblCopy";
			this.lblCopy.Size = new System.Drawing.Size(283, 28);
			this.lblCopy.TabIndex = 2;
			this.lblCopy.Text = "info...";
			//
			// frmWorkgroup
			//
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(424, 475);
			this.Controls.Add(this.gbItems);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.gbDetails);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(440, 514);
			this.Name = "frmWorkgroup";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Workgroup";
			this.FormClosing += new FormClosingEventHandler(this.frmWorkgroup_FormClosing);
			this.FormClosed += new FormClosedEventHandler(this.frmWorkgroup_FormClosed);
			this.Load += new EventHandler(this.frmWorkgroup_Load);
			this.HelpRequested += new HelpEventHandler(this.frmWorkgroup_HelpRequested);
			this.gbDetails.ResumeLayout(false);
			this.gbDetails.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbWorkgroup)).EndInit();
			this.gbItems.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.rptItems)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbPolicyGrps)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
