/*
 * Lays out a fixed dialog in code and exposes what was entered through read-only properties: the
 * trimmed product and profile text, the two dates as yyyy-MM-dd strings and the chosen data kind.
 * OK is handled in code instead of through a DialogResult on the button, so the form stays open
 * until the product, the profile and the order of the dates pass validation.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObteTo.Gcb.ExcelAddIn
{
	/// <summary>
	/// Read Contracts (GcbOfficeManager.ReadContracts): the product and profile whose contract data
	/// is read, the on-date span and whether the combined contract table ("ContractData") or the
	/// contract data series is wanted. OK needs a product and a profile; the values are read back
	/// through the properties.
	/// </summary>
	internal class frmReadContract : Form
	{
		internal readonly TextBox txtProduct;
		internal readonly TextBox txtProfile;
		internal readonly DateTimePicker dtpStart;
		internal readonly DateTimePicker dtpEnd;
		internal readonly ComboBox cmbProfileType;

		/// <summary>
		/// Trimmed, so input made only of spaces counts as empty in the OK check.
		/// </summary>
		public string Product => txtProduct.Text.Trim();
		public string Profile => txtProfile.Text.Trim();
		/// <summary>
		/// Only the date part is written; the time of day held by the picker is dropped.
		/// </summary>
		public string StartOndate => dtpStart.Value.ToString("yyyy-MM-dd");
		public string EndOndate => dtpEnd.Value.ToString("yyyy-MM-dd");
		/// <summary>
		/// The drop-down list style allows only the two listed entries, so this is "ContractData"
		/// or "ContractDataSeries".
		/// </summary>
		public string ProfileType => Convert.ToString(cmbProfileType.SelectedItem);

		public frmReadContract(GcbOfficeManager manager)
		{
			Text = "Read Contracts";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(320, 200);

			txtProduct = new TextBox { Location = new Point(100, 12), Size = new Size(208, 20) };
			txtProfile = new TextBox { Location = new Point(100, 40), Size = new Size(208, 20) };
			// The span defaults to one month before today through today.
			dtpStart = new DateTimePicker { Location = new Point(100, 68), Size = new Size(208, 20), Format = DateTimePickerFormat.Short, Value = DateTime.Today.AddMonths(-1) };
			dtpEnd = new DateTimePicker { Location = new Point(100, 96), Size = new Size(208, 20), Format = DateTimePickerFormat.Short, Value = DateTime.Today };
			cmbProfileType = new ComboBox { Location = new Point(100, 124), Size = new Size(208, 21), DropDownStyle = ComboBoxStyle.DropDownList };
			cmbProfileType.Items.AddRange(new object[] { "ContractData", "ContractDataSeries" });
			cmbProfileType.SelectedIndex = 0;
			// Unlike Cancel, OK has no DialogResult, so clicking it or pressing Enter runs
			// btnOK_Click instead of closing the form at once.
			var btnOK = new Button { Text = "OK", Location = new Point(152, 165), Size = new Size(75, 23) };
			var btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(233, 165), Size = new Size(75, 23) };
			Controls.AddRange(new Control[] {
				new Label { Text = "Product:", Location = new Point(12, 15), Size = new Size(85, 20) }, txtProduct,
				new Label { Text = "Profile:", Location = new Point(12, 43), Size = new Size(85, 20) }, txtProfile,
				new Label { Text = "Start ondate:", Location = new Point(12, 71), Size = new Size(85, 20) }, dtpStart,
				new Label { Text = "End ondate:", Location = new Point(12, 99), Size = new Size(85, 20) }, dtpEnd,
				new Label { Text = "Data:", Location = new Point(12, 127), Size = new Size(85, 20) }, cmbProfileType,
				btnOK, btnCancel });
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			btnOK.Click += btnOK_Click;
		}

		internal void btnOK_Click(object sender, EventArgs e)
		{
			if (Product.Length == 0 || Profile.Length == 0)
			{
				// Shows a warning and returns without setting DialogResult, so the dialog stays
				// open for the user to correct the input.
				Ixbetia.WinACL.TaskDialog.Show("Enter a product and a profile.", Ixbetia.WinACL.TaskDialogIcon.Warning);
				return;
			}
			// Compares dates only, so a start and end on the same day are accepted.
			if (dtpEnd.Value.Date < dtpStart.Value.Date)
			{
				Ixbetia.WinACL.TaskDialog.Show("The end ondate comes before the start ondate.", Ixbetia.WinACL.TaskDialogIcon.Warning);
				return;
			}
			// Setting OK before closing is what tells the caller of the modal dialog that the
			// values may be read.
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
