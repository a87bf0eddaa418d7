using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;

namespace ObteTo.Gdm.ExcelAddIn
{
	/// <summary>
	/// Create Model (OfficeManager.ShowCreateModel): shows the template block the range is in and,
	/// on OK, builds the models from it (InternalDataHandler.ConstructModels reads the template
	/// uri, the property names and values of the block and creates the models on the server).
	/// </summary>
	internal class frmSaveModel : System.Windows.Forms.Form
	{
		readonly OfficeManager _Manager;
		readonly Range _Range;

		public frmSaveModel(OfficeManager manager, Range range)
		{
			_Manager = manager;
			_Range = range;

			Text = "Create Model";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(360, 100);

			var lblInfo = new System.Windows.Forms.Label
			{
				AutoSize = false,
				Location = new Point(12, 12),
				Size = new Size(336, 45),
				Text = "Create the models of the template block at " + (range == null ? string.Empty : Convert.ToString(range.Value2)) + "?"
			};
			var btnOK = new System.Windows.Forms.Button { Text = "OK", Location = new Point(192, 65), Size = new Size(75, 23) };
			var btnCancel = new System.Windows.Forms.Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(273, 65), Size = new Size(75, 23) };
			Controls.AddRange(new Control[] { lblInfo, btnOK, btnCancel });
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			btnOK.Click += (s, e) =>
			{
				InternalDataHandler.ConstructModels(_Range);
				DialogResult = DialogResult.OK;
				Close();
			};
		}
	}
}
