/*
 * Edits or adds a contact of a data supplier in a dialog built in code, and saves it through the
 * TypesManager passed in. The constructor decides once whether the supplier's Uri may be updated.
 * Load fills the text boxes from the selected contact and locks them when the dialog is read-only.
 * Any text change enables OK unless the dialog is read-only. OK copies the trimmed fields into a
 * clone or a new contact, which the manager saves and then selects.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ixbetia.WinACL;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Settings;

namespace ObteTo.Gdm.Types
{
	/// <summary>
	/// Add/edit dialog of a contact of a data supplier (TypesManager.ShowEditDataContact): names,
	/// company, department, job function, e-mail, telephones and details; a new contact is created
	/// under the supplier (CreateDataContact), an existing one updated (UpdateDataContact); the
	/// saved contact becomes SelDataContact. A first or last name is required; read-only when the
	/// supplier may not be updated.
	/// </summary>
	internal class frmDataContact : Form
	{
		private readonly TypesManager _MngRef;
		private readonly DataSupplier _Supplier;
		private readonly DataContact _SelItem;
		private readonly bool _ReadOnly;

		private TextBox txtFirstName;
		private TextBox txtLastName;
		private TextBox txtCompany;
		private TextBox txtDepartment;
		private TextBox txtJobFunction;
		private TextBox txtEmail;
		private TextBox txtTelephone;
		private TextBox txtMobile;
		private TextBox txtDetails;
		private Button btnOK;
		private Button btnCancel;

		public frmDataContact(TypesManager manager, DataSupplier supplier, DataContact selItem)
		{
			InitializeComponent();
			_MngRef = manager;
			_Supplier = supplier;
			_SelItem = selItem;
			// Computed once. Without a supplier there is no Uri to check, so the dialog is never
			// read-only.
			_ReadOnly = _Supplier is object && !_MngRef.PolicyControl.CanUpdate(_Supplier.Uri);
		}

		/// <summary>
		/// A contact with an Id of zero or less counts as new, so a prefilled but unsaved contact
		/// still takes the create path.
		/// </summary>
		private bool IsEdit => _SelItem is object && _SelItem.Id > 0;

		private void btnOK_Click(object sender, EventArgs e)
		{
			string first = Strings.Trim(txtFirstName.Text), last = Strings.Trim(txtLastName.Text);
			if (string.IsNullOrEmpty(first) && string.IsNullOrEmpty(last))
			{
				TaskDialog.Show(ResModule.LoadResString(100), TaskDialogIcon.Information, TaskDialogButton.OK, null, null);
				txtFirstName.Select();
				return;
			}
			if (_ReadOnly)
			{
				ErrorDialog.Show(GenericError.UpdateDenied, _Supplier.Uri);
				return;
			}

			// Edits work on a clone, so _SelItem is left unchanged if saving fails. A new contact
			// takes the supplier's Id, else the given contact's SupplierId, else 0.
			var contact = IsEdit ? _SelItem.Clone() : new DataContact() { SupplierId = _Supplier?.Id ?? _SelItem?.SupplierId ?? 0 };
			contact.FirstName = first;
			contact.LastName = last;
			contact.Company = Strings.Trim(txtCompany.Text);
			contact.Department = Strings.Trim(txtDepartment.Text);
			contact.JobFunction = Strings.Trim(txtJobFunction.Text);
			contact.Email = Strings.Trim(txtEmail.Text);
			contact.Telephone = Strings.Trim(txtTelephone.Text);
			contact.Mobile = Strings.Trim(txtMobile.Text);
			contact.Details = Strings.Trim(txtDetails.Text);

			var supplier = _Supplier ?? _MngRef.DataSuppliers.Find(contact.SupplierId);
			// On failure the dialog stays open with the values the user entered.
			if (!(IsEdit ? _MngRef.UpdateDataContact(supplier, ref contact) : _MngRef.CreateDataContact(supplier, ref contact)))
				return;
			_MngRef.SelDataContact = contact;

			DialogResult = DialogResult.OK;
			Close();
		}

		private void Field_Changed(object sender, EventArgs e)
		{
			btnOK.Enabled = !_ReadOnly;
		}

		private void frmDataContact_Load(object sender, EventArgs e)
		{
			SuspendLayout();
			SettingsManager.ApplyTheme(this);
			ResumeLayout();

			if (_SelItem is object)
			{
				txtFirstName.Text = _SelItem.FirstName;
				txtLastName.Text = _SelItem.LastName;
				txtCompany.Text = _SelItem.Company;
				txtDepartment.Text = _SelItem.Department;
				txtJobFunction.Text = _SelItem.JobFunction;
				txtEmail.Text = _SelItem.Email;
				txtTelephone.Text = _SelItem.Telephone;
				txtMobile.Text = _SelItem.Mobile;
				txtDetails.Text = _SelItem.Details;
				if (_ReadOnly)
				{
					Text = ResModule.LoadResString(145, Text);
					foreach (Control c in Controls)
						if (c is TextBox t) t.ReadOnly = true;
				}
			}
			txtFirstName.Select();
			// Filling the fields raised TextChanged; OK stays off until the user edits one.
			btnOK.Enabled = false;
		}

		/// <summary>
		/// Rows are 27 pixels apart starting at y=12, so row n sits at 12 + 27n; details is row 8,
		/// at 228. Labels sit 3 pixels lower so they line up with the text.
		/// </summary>
		private void InitializeComponent()
		{
			Label L(string text, int y) => new Label { Text = text, Location = new Point(12, y + 3), AutoSize = true };
			TextBox T(int y, int tab) { var t = new TextBox { Location = new Point(110, y), Size = new Size(260, 20), MaxLength = 100, TabIndex = tab }; t.TextChanged += Field_Changed; return t; }
			txtFirstName = T(12, 0);
			txtLastName = T(39, 1);
			txtCompany = T(66, 2);
			txtDepartment = T(93, 3);
			txtJobFunction = T(120, 4);
			txtEmail = T(147, 5);
			txtTelephone = T(174, 6);
			txtMobile = T(201, 7);
			txtDetails = T(228, 8);
			txtDetails.Multiline = true;
			txtDetails.Size = new Size(260, 60);
			txtDetails.MaxLength = 255;
			btnOK = new Button { Text = "OK", Location = new Point(214, 302), Size = new Size(75, 23), TabIndex = 9 };
			btnCancel = new Button { Text = "Cancel", Location = new Point(295, 302), Size = new Size(75, 23), TabIndex = 10, DialogResult = DialogResult.Cancel };
			btnOK.Click += btnOK_Click;

			SuspendLayout();
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			ClientSize = new Size(382, 337);
			Controls.AddRange(new Control[] {
				L("&First name:", 12), txtFirstName, L("&Last name:", 39), txtLastName, L("C&ompany:", 66), txtCompany,
				L("De&partment:", 93), txtDepartment, L("&Job function:", 120), txtJobFunction, L("&E-mail:", 147), txtEmail,
				L("&Telephone:", 174), txtTelephone, L("&Mobile:", 201), txtMobile, L("&Details:", 228), txtDetails, btnOK, btnCancel });
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Data Contact";
			Load += frmDataContact_Load;
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
