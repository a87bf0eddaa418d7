/*
 * Edits one company record in a fixed modal dialog. On load, the fields are filled from the
 * record, the city, county and country combo lists are filled from those values across the
 * manager's companies, the code box is locked, and OK starts disabled. On OK, code and name must
 * be non-empty, and a name already used by another company needs confirmation. Any save is refused
 * when the policy denies updating the record's Uri. Edits go onto a clone, which the manager's
 * callback may cancel or handle itself; otherwise the manager saves it and makes it the selected
 * company.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Core;
using Ixbetia.WinACL;

namespace ObteTo.Gdm.Security
{
	/// <summary>
	/// Must be built through the constructor with a manager and an item, because the constructor at
	/// once reads the item's Uri and asks the manager for a callback.
	/// </summary>
	internal class frmCompany : Form
	{
		/// <summary>
		/// Supplies the company list, the combo-list helper, the policy check and the save; its
		/// SelCompany is set only after a successful save here.
		/// </summary>
		private readonly SecurityManager _MngRef;

		/// <summary>
		/// Taken once at construction and may be null; when null, OK goes straight to the manager's
		/// save.
		/// </summary>
		private readonly DialogActionEventHandler _Callback;

		/// <summary>
		/// The record as passed in; this form only reads it, and edits are written onto the result
		/// of its Clone() in btnOK_Click.
		/// </summary>
		private readonly CompanyInfo _SelItem;

		/// <summary>
		/// True when the policy denies updating the record's Uri; decided once, so a policy change
		/// while the dialog is open is not seen.
		/// </summary>
		private readonly bool _ReadOnly;

		private IContainer components;

		private GroupBox groupBox1;
		private Label label2;
		private Label label1;
		internal Label lblCompanyInfo;
		internal PictureBox pbCompany;
		private TextBox txtCode;
		private TextBox txtName;
		private TextBox txtAddress3;
		private TextBox txtAddress2;
		private TextBox txtAddress1;
		private Label label3;
		private Label label7;
		private Label label6;
		private Label label5;
		private Label label4;
		private TextBox txtPostcode;
		private ComboBox cmbCountry;
		private ComboBox cmbCounty;
		private ComboBox cmbCity;
		private Button btnOK;
		private Button btnCancel;

		/// <summary>
		/// Runs validate, confirm duplicate, check permission, build clone, offer to callback,
		/// save; each step can return and leave the dialog open.
		/// </summary>
		private void btnOK_Click (Object sender, EventArgs e)
		{
			// The code box is read-only after load, so the code is only checked for emptiness here
			// and is never written onto the clone.
			String code = Strings.Trim (txtCode.Text);
			String name = Strings.Trim (txtName.Text);

			// Both are required; a name of "   " trims to empty, shows the information message and
			// keeps the dialog open.
			if (String.IsNullOrEmpty (code) || String.IsNullOrEmpty (name))
			{
				TaskDialog.Show (ResModule.LoadResString(100),
				                 TaskDialogIcon.Information, TaskDialogButton.OK);
				return;
			}

			// Excluding the record's own Id means saving without renaming finds no match; a real
			// duplicate is allowed if the user answers Yes.
			if (_MngRef.Companies.Find (name, FindByMethod.Name, excludeId: _SelItem.Id) != null)
			{
				if (TaskDialog.Show (ResModule.LoadResString(194, name),
				                     TaskDialogIcon.Application, TaskDialogButton.Yes | TaskDialogButton.No)
				    == TaskDialogButton.No)
				{
					// Highlights the whole name and focuses it, so the user can retype at once
					// after answering No.
					txtName.SelectAll();
					txtName.Select();
					return;
				}
			}

			// Comes after validation and the duplicate question, so a read-only user sees those
			// messages before the denial.
			if (_ReadOnly)
			{
				ErrorDialog.Show(GenericError.UpdateDenied, _SelItem.Uri);
				return;
			}

			// Fields not assigned below, including the code and Id, keep the values the clone
			// carries.
			CompanyInfo info = _SelItem.Clone();

			info.Name     = name;
			info.Address1 = txtAddress1.Text.Trim();
			info.Address2 = txtAddress2.Text.Trim();
			info.Address3 = txtAddress3.Text.Trim();
			info.Postcode = txtPostcode.Text.Trim();
			// Uses the combo text rather than the selected item, so a typed value not in the list
			// is kept.
			info.City     = cmbCity.Text.Trim();
			info.County   = cmbCounty.Text.Trim();
			info.Country  = cmbCountry.Text.Trim();

			if (_Callback != null)
			{
				// The callback receives the edited clone before anything is saved and signals back
				// through Cancel and Handled.
				DialogActionEventArgs e2 = new DialogActionEventArgs (DialogAction.UpdatePerformed, info);
				_Callback.Invoke(this, e2);

				// Cancel leaves the dialog open with nothing saved, like a failed save.
				if (e2.Cancel)
					return;

				// Handled means the callback took over the save; the dialog closes, and neither
				// UpdateCompany nor SelCompany is touched.
				if (e2.Handled)
				{
					DialogResult = DialogResult.None;
					this.Close();
					return;
				}
			}

			// Passed by ref so the manager can hand back a different instance; that returned
			// instance becomes SelCompany. On false the dialog stays open.
			if (!_MngRef.UpdateCompany (ref info))
				return;

			_MngRef.SelCompany = info;
			DialogResult       = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Attached again on every focus gain; the allowed-character pattern and the casing come
		/// from this call and the global setting.
		/// </summary>
		private void txtCode_GotFocus (Object sender, EventArgs e)
		{
			txtCode.AttachFilter (EditFilterType.Custom, "[A-Z][a-z][0-9]_-.", GlobalSettings.CodeCharacterCasing);
		}

		/// <summary>
		/// Shared by every edit field, so any change enables OK; a shown record cannot be saved
		/// until something changes.
		/// </summary>
		private void txtCode_TextChanged (Object sender, EventArgs e)
		{
			btnOK.Enabled = true;
		}

		/// <summary>
		/// The order matters: loading the values fires TextChanged and enables OK, so OK is
		/// disabled only at the very end.
		/// </summary>
		private void frmCompany_Load (Object sender, EventArgs e)
		{
			// Theme, image, info text and required-field marks are applied within one suspended
			// layout pass.
			SuspendLayout();

			SettingsManager.ApplyTheme(this);

			pbCompany.Image = GlobalResources.LoadGlbResImage (1641, ImageSize.Large);

			lblCompanyInfo.Text = ResModule.LoadResString(191);

			GlobalResources.AddFieldReqIcon (new Control[] { txtCode, txtName }, false);

			ResumeLayout();

			// Each list holds that property's values taken from the manager's companies, offering
			// entries already in use.
			_MngRef.Dialogs.PopulateList (cmbCity,    _MngRef.Companies.QuickList(p => p.City),    PopulateOption.None);
			_MngRef.Dialogs.PopulateList (cmbCounty,  _MngRef.Companies.QuickList(p => p.County),  PopulateOption.None);
			_MngRef.Dialogs.PopulateList (cmbCountry, _MngRef.Companies.QuickList(p => p.Country), PopulateOption.None);

			// Each assignment raises TextChanged on its control.
			txtCode.Text      = _SelItem.Code;
			txtName.Text      = _SelItem.Name;
			txtAddress1.Text  = _SelItem.Address1;
			txtAddress2.Text  = _SelItem.Address2;
			txtAddress3.Text  = _SelItem.Address3;
			txtPostcode.Text  = _SelItem.Postcode;
			cmbCity.Text      = _SelItem.City;
			cmbCounty.Text    = _SelItem.County;
			cmbCountry.Text   = _SelItem.Country;

			// The code identifies the record and is not editable in this dialog.
			txtCode.ReadOnly  = true;

			if (_ReadOnly)
			{
				// Resource 167 is formatted with the current title, marking the dialog as
				// read-only.
				Text = ResModule.LoadResString(167, Text);
				// Text boxes stay readable and selectable; the combo boxes are disabled outright.
				new TextBox[] { txtAddress1, txtAddress2, txtAddress3, txtName, txtPostcode }.SetReadOnlyState(true);
				new Control[] { cmbCity, cmbCountry, cmbCounty }.SetEnabledState(false);
			}

			// Gives the code box first focus, which also fires txtCode_GotFocus.
			txtCode.Select();
			// Undoes the enable caused by the value assignments above.
			btnOK.Enabled = false;
		}

		/// <summary>
		/// Brings the owner window back to the front after the dialog closes, whatever the result.
		/// </summary>
		private void frmCompany_FormClosed (Object sender, FormClosedEventArgs e)
		{
			if (this.Owner != null) this.Owner.Activate();
		}

		/// <summary>
		/// InitializeComponent runs first so the controls exist; a null manager or selItem fails
		/// here when they are first used.
		/// </summary>
		public frmCompany (SecurityManager manager, CompanyInfo selItem)
		{
			InitializeComponent();

			_MngRef   = manager;
			_Callback = manager.AcquireCallback();
			_SelItem  = selItem;
			// Stored inverted: _ReadOnly is true when CanUpdate returns false.
			_ReadOnly = !_MngRef.PolicyControl.CanUpdate (_SelItem.Uri);
		}

		/// <summary>
		/// Disposes the designer container only on explicit disposal, then defers to the base form.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout; the TabIndex values give the keyboard order code, name, address 1–3,
		/// postcode, city, county, country.
		/// </summary>
		private void InitializeComponent ()
		{
			this.groupBox1      = new GroupBox();
			this.label7         = new Label();
			this.label6         = new Label();
			this.label5         = new Label();
			this.label4         = new Label();
			this.txtPostcode    = new TextBox();
			this.cmbCountry     = new ComboBox();
			this.cmbCounty      = new ComboBox();
			this.cmbCity        = new ComboBox();
			this.txtAddress3    = new TextBox();
			this.txtAddress2    = new TextBox();
			this.txtAddress1    = new TextBox();
			this.label3         = new Label();
			this.txtName        = new TextBox();
			this.txtCode        = new TextBox();
			this.lblCompanyInfo = new Label();
			this.pbCompany      = new PictureBox();
			this.label2         = new Label();
			this.label1         = new Label();
			this.btnOK          = new Button();
			this.btnCancel      = new Button();
			this.groupBox1.SuspendLayout();
			((ISupportInitialize)(this.pbCompany)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.txtPostcode);
			this.groupBox1.Controls.Add(this.cmbCountry);
			this.groupBox1.Controls.Add(this.cmbCounty);
			this.groupBox1.Controls.Add(this.cmbCity);
			this.groupBox1.Controls.Add(this.txtAddress3);
			this.groupBox1.Controls.Add(this.txtAddress2);
			this.groupBox1.Controls.Add(this.txtAddress1);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.txtName);
			this.groupBox1.Controls.Add(this.txtCode);
			this.groupBox1.Controls.Add(this.lblCompanyInfo);
			this.groupBox1.Controls.Add(this.pbCompany);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new Point(8, 8);
			this.groupBox1.Name     = "groupBox1";
			this.groupBox1.Size     = new Size(398, 296);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop  = false;
			this.groupBox1.Text     = "Details";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new Point(9, 263);
			this.label7.Name     = "label7";
			this.label7.Size     = new Size(46, 13);
			this.label7.TabIndex = 15;
			this.label7.Text     = "Co&untry:";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new Point(9, 238);
			this.label6.Name     = "label6";
			this.label6.Size     = new Size(43, 13);
			this.label6.TabIndex = 13;
			this.label6.Text     = "C&ounty:";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new Point(9, 213);
			this.label5.Name     = "label5";
			this.label5.Size     = new Size(27, 13);
			this.label5.TabIndex = 11;
			this.label5.Text     = "C&ity:";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new Point(9, 182);
			this.label4.Name     = "label4";
			this.label4.Size     = new Size(55, 13);
			this.label4.TabIndex = 9;
			this.label4.Text     = "&Postcode:";
			// 
			// txtPostcode
			// 
			this.txtPostcode.Location  = new Point(79, 179);
			// Postcodes are capped at 8 characters, while the address lines allow 200 and the
			// combos 100.
			this.txtPostcode.MaxLength = 8;
			this.txtPostcode.Name      = "txtPostcode";
			this.txtPostcode.Size      = new Size(300, 20);
			this.txtPostcode.TabIndex  = 10;
			// Every editable field uses this same handler, so a change in any of them enables OK.
			this.txtPostcode.TextChanged += new EventHandler(this.txtCode_TextChanged);
			// 
			// cmbCountry
			// 
			this.cmbCountry.FormattingEnabled = true;
			this.cmbCountry.Location          = new Point(79, 260);
			this.cmbCountry.MaxLength         = 100;
			this.cmbCountry.Name              = "cmbCountry";
			this.cmbCountry.Size              = new Size(300, 21);
			this.cmbCountry.TabIndex          = 16;
			this.cmbCountry.TextChanged += new EventHandler(this.txtCode_TextChanged);
			// 
			// cmbCounty
			// 
			this.cmbCounty.FormattingEnabled = true;
			this.cmbCounty.Location          = new Point(79, 235);
			this.cmbCounty.MaxLength         = 100;
			this.cmbCounty.Name              = "cmbCounty";
			this.cmbCounty.Size              = new Size(300, 21);
			this.cmbCounty.TabIndex          = 14;
			this.cmbCounty.TextChanged += new EventHandler(this.txtCode_TextChanged);
			// 
			// cmbCity
			// 
			this.cmbCity.FormattingEnabled = true;
			this.cmbCity.Location          = new Point(79, 210);
			this.cmbCity.MaxLength         = 100;
			this.cmbCity.Name              = "cmbCity";
			this.cmbCity.Size              = new Size(300, 21);
			this.cmbCity.TabIndex          = 12;
			this.cmbCity.TextChanged += new EventHandler(this.txtCode_TextChanged);
			// 
			// txtAddress3
			// 
			this.txtAddress3.Location  = new Point(79, 153);
			this.txtAddress3.MaxLength = 200;
			this.txtAddress3.Name      = "txtAddress3";
			this.txtAddress3.Size      = new Size(300, 20);
			this.txtAddress3.TabIndex  = 8;
			this.txtAddress3.TextChanged += new EventHandler(this.txtCode_TextChanged);
			// 
			// txtAddress2
			// 
			this.txtAddress2.Location  = new Point(79, 130);
			this.txtAddress2.MaxLength = 200;
			this.txtAddress2.Name      = "txtAddress2";
			this.txtAddress2.Size      = new Size(300, 20);
			this.txtAddress2.TabIndex  = 7;
			this.txtAddress2.TextChanged += new EventHandler(this.txtCode_TextChanged);
			// 
			// txtAddress1
			// 
			this.txtAddress1.Location  = new Point(79, 107);
			this.txtAddress1.MaxLength = 200;
			this.txtAddress1.Name      = "txtAddress1";
			this.txtAddress1.Size      = new Size(300, 20);
			this.txtAddress1.TabIndex  = 6;
			this.txtAddress1.TextChanged += new EventHandler(this.txtCode_TextChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new Point(9, 110);
			this.label3.Name     = "label3";
			this.label3.Size     = new Size(48, 13);
			this.label3.TabIndex = 5;
			this.label3.Text     = "&Address:";
			// 
			// txtName
			// 
			this.txtName.Location  = new Point(79, 77);
			this.txtName.MaxLength = 200;
			this.txtName.Name      = "txtName";
			this.txtName.Size      = new Size(300, 20);
			this.txtName.TabIndex  = 4;
			this.txtName.TextChanged += new EventHandler(this.txtCode_TextChanged);
			// 
			// txtCode
			// 
			this.txtCode.Location  = new Point(79, 51);
			this.txtCode.MaxLength = 100;
			this.txtCode.Name      = "txtCode";
			this.txtCode.Size      = new Size(300, 20);
			this.txtCode.TabIndex  = 2;
			this.txtCode.TextChanged += new EventHandler(this.txtCode_TextChanged);
			// Only the code box gets the input filter, through its focus event.
			this.txtCode.GotFocus    += new EventHandler(this.txtCode_GotFocus);
			// 
			// lblCompanyInfo
			// 
			this.lblCompanyInfo.Location = new Point(76, 16);
			this.lblCompanyInfo.Name     = "lblCompanyInfo";
			this.lblCompanyInfo.Size     = new Size(303, 32);
			this.lblCompanyInfo.TabIndex = 0;
			this.lblCompanyInfo.Text     = "info...";
			// 
			// pbCompany
			// 
			this.pbCompany.Location = new Point(12, 16);
			this.pbCompany.Name     = "pbCompany";
			this.pbCompany.Size     = new Size(32, 32);
			this.pbCompany.TabIndex = 22;
			this.pbCompany.TabStop  = false;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new Point(9, 82);
			this.label2.Name     = "label2";
			this.label2.Size     = new Size(38, 13);
			this.label2.TabIndex = 3;
			this.label2.Text     = "&Name:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new Point(9, 54);
			this.label1.Name     = "label1";
			this.label1.Size     = new Size(35, 13);
			this.label1.TabIndex = 1;
			this.label1.Text     = "&Code:";
			// 
			// btnOK
			// 
			this.btnOK.Location                = new Point(240, 310);
			this.btnOK.Name                    = "btnOK";
			this.btnOK.Size                    = new Size(80, 24);
			this.btnOK.TabIndex                = 1;
			this.btnOK.Text                    = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult            = DialogResult.Cancel;
			this.btnCancel.Location                = new Point(326, 310);
			this.btnCancel.Name                    = "btnCancel";
			this.btnCancel.Size                    = new Size(80, 24);
			this.btnCancel.TabIndex                = 2;
			this.btnCancel.Text                    = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// frmCompany
			// 
			this.AcceptButton        = this.btnOK;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode       = AutoScaleMode.Font;
			this.CancelButton        = this.btnCancel;
			this.ClientSize          = new Size(414, 341);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle     = FormBorderStyle.FixedDialog;
			this.MaximizeBox         = false;
			this.MinimizeBox         = false;
			this.Name                = "frmCompany";
			this.ShowIcon            = false;
			this.StartPosition       = FormStartPosition.CenterParent;
			this.Text                = "Company";
			// Closing by any route, including Cancel, reactivates the owner.
			this.FormClosed += new FormClosedEventHandler(this.frmCompany_FormClosed);
			// Load runs after construction, so _SelItem and _ReadOnly are already set when the
			// fields are filled.
			this.Load       += new EventHandler(this.frmCompany_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((ISupportInitialize)(this.pbCompany)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
