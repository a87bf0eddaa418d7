/*
 * Builds a modal date-range dialog in code and, on OK, writes the choice back into the manager
 * that opened it. The constructor parses the incoming range uri only to preset the two pickers,
 * and the all-dates checkbox disables them while it is checked. The OK handler checks the span,
 * puts the picked dates into the incoming uri and stores it with the overwrite choice. Cancel
 * leaves the manager unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.ExcelAddIn
{
	/// <summary>
	/// Date range of a series save (OfficeManager.ShowCalendar, called by the vertical save of
	/// DataHandler): either the dates the sheet gives (offered when it has any) or a from/to span
	/// on the given range uri, and whether existing values may be overwritten. OK puts the range
	/// into the manager's SelDataOptions.Range and the choice into SelOverWrite.
	/// </summary>
	internal class frmCalendar : Form
	{
		readonly OfficeManager _Manager;
		/// <summary>
		/// Kept so OK can pass it on unchanged when all dates are checked, or else start from it
		/// and replace only its from and to dates.
		/// </summary>
		readonly string _RangeUri;
		internal readonly CheckBox chkAllDates;
		internal readonly DateTimePicker dtpFrom;
		internal readonly DateTimePicker dtpTo;
		internal readonly CheckBox chkOverWrite;
		internal readonly Button btnOK;

		public frmCalendar(OfficeManager manager, bool allDates, string rangeUri)
		{
			_Manager = manager;
			_RangeUri = rangeUri;

			Text = "Save Range";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(300, 160);

			var range = new RangeUri();
			// A missing or unparsable uri leaves both pickers at today's date.
			if (!string.IsNullOrEmpty(rangeUri) && RangeUri.IsRangeUri(rangeUri))
				range.SetUri(rangeUri);

			// When the sheet has no dates, this box is disabled and unchecked, so the user must
			// give a from/to span.
			chkAllDates = new CheckBox { Text = "Dates given in the sheet", Location = new Point(12, 12), Size = new Size(270, 20), Enabled = allDates, Checked = allDates };
			dtpFrom = new DateTimePicker { Location = new Point(60, 40), Size = new Size(220, 20), Format = DateTimePickerFormat.Short };
			dtpTo = new DateTimePicker { Location = new Point(60, 68), Size = new Size(220, 20), Format = DateTimePickerFormat.Short };
			if (range.HasFromDate) dtpFrom.Value = range.FromDate;
			if (range.HasToDate) dtpTo.Value = range.ToDate;
			chkOverWrite = new CheckBox { Text = "Overwrite existing values", Location = new Point(12, 96), Size = new Size(270, 20), Checked = manager.SelOverWrite };
			btnOK = new Button { Text = "OK", Location = new Point(124, 126), Size = new Size(75, 23) };
			var btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(205, 126), Size = new Size(75, 23) };
			Controls.AddRange(new Control[] {
				chkAllDates, new Label { Text = "From:", Location = new Point(12, 43), Size = new Size(45, 20) }, dtpFrom,
				new Label { Text = "To:", Location = new Point(12, 71), Size = new Size(45, 20) }, dtpTo, chkOverWrite, btnOK, btnCancel });
			AcceptButton = btnOK;
			CancelButton = btnCancel;

			chkAllDates.CheckedChanged += (s, e) => dtpFrom.Enabled = dtpTo.Enabled = !chkAllDates.Checked;
			// Sets the starting state, because the handler above runs only on later changes.
			dtpFrom.Enabled = dtpTo.Enabled = !chkAllDates.Checked;
			btnOK.Click += btnOK_Click;
		}

		internal void btnOK_Click(object sender, EventArgs e)
		{
			// Only the dates are compared, so a one-day span with the same from and to date
			// passes.
			if (!chkAllDates.Checked && dtpTo.Value.Date < dtpFrom.Value.Date)
			{
				Ixbetia.WinACL.TaskDialog.Show("The end date comes before the start date.", Ixbetia.WinACL.TaskDialogIcon.Warning);
				return;
			}

			// With all dates checked, the incoming uri is stored as it is, even when null or
			// empty.
			string range = _RangeUri;
			if (!chkAllDates.Checked)
			{
				var uri = new RangeUri();
				if (!string.IsNullOrEmpty(_RangeUri) && RangeUri.IsRangeUri(_RangeUri))
					uri.SetUri(_RangeUri);
				uri.FromDate = dtpFrom.Value.Date;
				uri.ToDate = dtpTo.Value.Date;
				range = uri.GetUri();
			}

			if (_Manager.SelDataOptions == null)
				_Manager.SelDataOptions = new SelectDataOptions();
			_Manager.SelDataOptions.Range = range;
			_Manager.SelOverWrite = chkOverWrite.Checked;
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
