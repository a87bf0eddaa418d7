using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace ObteTo.Gdm.ExcelAddIn
{
	/// <summary>
	/// About box of the Excel add-in (OfficeManager.ShowAbout): product, version and copyright of this
	/// assembly and the server the add-in is connected to, closed with OK.
	/// </summary>
	internal class frmAbout : Form
	{
		public frmAbout(OfficeManager manager)
		{
			Assembly asm = typeof(frmAbout).Assembly;
			string product = asm.GetCustomAttribute<AssemblyProductAttribute>()?.Product ?? asm.GetName().Name;
			string copyright = asm.GetCustomAttribute<AssemblyCopyrightAttribute>()?.Copyright ?? string.Empty;
			string server = manager != null && manager.Connected ? manager.ServerUri?.Name : null;

			Text = "About " + product;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(360, 130);

			Label lblInfo = new()
			{
				AutoSize = false,
				Location = new Point(12, 12),
				Size = new Size(336, 70),
				Text = product + Environment.NewLine + "Version " + asm.GetName().Version + Environment.NewLine + copyright
					+ (string.IsNullOrEmpty(server) ? string.Empty : Environment.NewLine + "Server: " + server)
			};
			Button btnOK = new()
			{
				Text = "OK",
				DialogResult = DialogResult.OK,
				Location = new Point(273, 95),
				Size = new Size(75, 23)
			};
			Controls.Add(lblInfo);
			Controls.Add(btnOK);
			AcceptButton = btnOK;
			CancelButton = btnOK;
		}
	}
}
