/*
 * Edits or adds a licence of a data content in a dialog built in code, and saves it through the
 * TypesManager passed in. Load themes the form and lists every DataLicenseType in the type box.
 * For an existing licence it copies the stored values into the controls, clamped to their ranges.
 * When the supplier's Uri may not be updated, it disables every control except the labels and
 * Cancel. Each control's change event enables OK unless the dialog is read-only. OK checks the
 * dates, builds a clone or a new licence from the controls, and has the manager save and select
 * it.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ixbetia.WinACL;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Settings;

namespace ObteTo.Gdm.Types
{
	/// <summary>
	/// Add/edit dialog of a licence of a data content (TypesManager.ShowEditDataLicense): type,
	/// quantity, cost and currency, period, reference, contract and details; a new licence is
	/// created under the given content (CreateDataLicense), an existing one updated
	/// (UpdateDataLicense); the saved licence becomes SelDataLicense. Read-only when the supplier
	/// may not be updated.
	/// </summary>
	internal class frmDataLicense : Form
	{
		private readonly TypesManager _MngRef;
		private readonly DataSupplier _Supplier;
		private readonly DataContent _Content;
		private readonly DataLicense _SelItem;
		private readonly bool _ReadOnly;

		private ComboBox cmbType;
		private NumericUpDown udQuantity;
		private NumericUpDown udCost;
		private TextBox txtCurrency;
		private DateTimePicker dtStart;
		private DateTimePicker dtEnd;
		private TextBox txtReference;
		private TextBox txtContract;
		private TextBox txtDetails;
		private Button btnOK;
		private Button btnCancel;

		public frmDataLicense(TypesManager manager, DataSupplier supplier, DataContent content, DataLicense selItem)
		{
			InitializeComponent();
			_MngRef = manager;
			_Supplier = supplier;
			_Content = content;
			_SelItem = selItem;
			// Fixed at construction. With no supplier the dialog is never read-only.
			_ReadOnly = _Supplier is object && !_MngRef.PolicyControl.CanUpdate(_Supplier.Uri);
		}

		private bool IsEdit => _SelItem is object && _SelItem.Id > 0;

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Only calendar dates are compared, so a start and end on the same day is accepted.
			if (dtEnd.Value.Date < dtStart.Value.Date)
			{
				TaskDialog.Show("The end of the licence is before its start.", TaskDialogIcon.Information, TaskDialogButton.OK, null, null);
				dtEnd.Select();
				return;
			}
			if (_ReadOnly)
			{
				ErrorDialog.Show(GenericError.UpdateDenied, _Supplier.Uri);
				return;
			}

			// A new licence takes the content's Id, else the given licence's ContentId, else 0.
			// Editing a clone leaves _SelItem unchanged if saving fails.
			var license = IsEdit ? _SelItem.Clone() : new DataLicense() { ContentId = _Content?.Id ?? _SelItem?.ContentId ?? 0 };
			license.Type = (DataLicenseType)cmbType.SelectedItem;
			license.Quantity = (int)udQuantity.Value;
			license.Cost = (double)udCost.Value;
			license.Currency = Strings.Trim(txtCurrency.Text);
			license.StartTime = dtStart.Value.Date;
			license.EndTime = dtEnd.Value.Date;
			license.Reference = Strings.Trim(txtReference.Text);
			license.Contract = Strings.Trim(txtContract.Text);
			license.Details = Strings.Trim(txtDetails.Text);

			var content = _Content ?? _MngRef.DataSuppliers.FindContent(license.ContentId);
			if (!(IsEdit ? _MngRef.UpdateDataLicense(content, ref license) : _MngRef.CreateDataLicense(content, ref license)))
				return;
			_MngRef.SelDataLicense = license;

			DialogResult = DialogResult.OK;
			Close();
		}

		private void Field_Changed(object sender, EventArgs e)
		{
			btnOK.Enabled = !_ReadOnly;
		}

		private void frmDataLicense_Load(object sender, EventArgs e)
		{
			SuspendLayout();
			SettingsManager.ApplyTheme(this);
			foreach (var type in Enum.GetValues(typeof(DataLicenseType)).Cast<DataLicenseType>())
				cmbType.Items.Add(type);
			ResumeLayout();

			if (IsEdit)
			{
				cmbType.SelectedItem = _SelItem.Type;
				// Clamped to the spin box's range of 0 to 1,000,000, because setting
				// NumericUpDown.Value outside Minimum to Maximum throws. For example, a stored
				// quantity of 2,500,000 shows as 1,000,000.
				udQuantity.Value = Math.Max(udQuantity.Minimum, Math.Min(udQuantity.Maximum, _SelItem.Quantity));
				udCost.Value = (decimal)Math.Max((double)udCost.Minimum, Math.Min((double)udCost.Maximum, _SelItem.Cost));
				txtCurrency.Text = _SelItem.Currency;
				// Minimum or maximum dates are not loaded, so the picker keeps its current value.
				if (!_SelItem.StartTime.IsMinOrMax()) dtStart.Value = _SelItem.StartTime;
				if (!_SelItem.EndTime.IsMinOrMax()) dtEnd.Value = _SelItem.EndTime;
				txtReference.Text = _SelItem.Reference;
				txtContract.Text = _SelItem.Contract;
				txtDetails.Text = _SelItem.Details;
				if (_ReadOnly)
				{
					Text = ResModule.LoadResString(145, Text);
					foreach (Control c in Controls)
						if (!(c is Label) && c != btnCancel) c.Enabled = false;
				}
			}
			else
			{
				cmbType.SelectedItem = DataLicenseType.NotApplicable;
			}
			// Filling the fields raised their change events; OK stays off until the user edits one.
			btnOK.Enabled = false;
		}

		private void InitializeComponent()
		{
			Label L(string text, int y) => new Label { Text = text, Location = new Point(12, y + 3), AutoSize = true };
			cmbType = new ComboBox { Location = new Point(110, 12), Size = new Size(200, 21), DropDownStyle = ComboBoxStyle.DropDownList, TabIndex = 0 };
			udQuantity = new NumericUpDown { Location = new Point(110, 39), Size = new Size(80, 20), Maximum = 1000000, TabIndex = 1 };
			udCost = new NumericUpDown { Location = new Point(110, 66), Size = new Size(120, 20), Maximum = 1000000000, DecimalPlaces = 2, TabIndex = 2 };
			txtCurrency = new TextBox { Location = new Point(236, 66), Size = new Size(74, 20), MaxLength = 3, CharacterCasing = CharacterCasing.Upper, TabIndex = 3 };
			dtStart = new DateTimePicker { Location = new Point(110, 93), Size = new Size(120, 20), Format = DateTimePickerFormat.Short, TabIndex = 4 };
			dtEnd = new DateTimePicker { Location = new Point(110, 120), Size = new Size(120, 20), Format = DateTimePickerFormat.Short, TabIndex = 5 };
			txtReference = new TextBox { Location = new Point(110, 147), Size = new Size(260, 20), MaxLength = 100, TabIndex = 6 };
			txtContract = new TextBox { Location = new Point(110, 174), Size = new Size(260, 20), MaxLength = 100, TabIndex = 7 };
			txtDetails = new TextBox { Location = new Point(110, 201), Size = new Size(260, 60), Multiline = true, MaxLength = 255, TabIndex = 8 };
			btnOK = new Button { Text = "OK", Location = new Point(214, 275), Size = new Size(75, 23), TabIndex = 9 };
			btnCancel = new Button { Text = "Cancel", Location = new Point(295, 275), Size = new Size(75, 23), TabIndex = 10, DialogResult = DialogResult.Cancel };

			cmbType.SelectedIndexChanged += Field_Changed;
			udQuantity.ValueChanged += Field_Changed;
			udCost.ValueChanged += Field_Changed;
			txtCurrency.TextChanged += Field_Changed;
			dtStart.ValueChanged += Field_Changed;
			dtEnd.ValueChanged += Field_Changed;
			txtReference.TextChanged += Field_Changed;
			txtContract.TextChanged += Field_Changed;
			txtDetails.TextChanged += Field_Changed;
			btnOK.Click += btnOK_Click;

			SuspendLayout();
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			ClientSize = new Size(382, 310);
			Controls.AddRange(new Control[] {
				L("&Type:", 12), cmbType, L("&Quantity:", 39), udQuantity, L("C&ost:", 66), udCost, txtCurrency,
				L("&Start:", 93), dtStart, L("&End:", 120), dtEnd, L("&Reference:", 147), txtReference,
				L("&Contract:", 174), txtContract, L("&Details:", 201), txtDetails, btnOK, btnCancel });
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Data License";
			Load += frmDataLicense_Load;
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
