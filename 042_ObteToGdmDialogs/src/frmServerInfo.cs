/*
 * Shows a ReadOnlyPropertyItems collection as rows in a read-only grid dialog. The constructor
 * builds the controls and stores the items. The Load handler applies the theme and sets the grid's
 * behaviour, then binds the items' DataTable and shows only the second and fourth columns. The
 * single OK button is both accept and cancel button, so Enter and Escape both close the dialog
 * with DialogResult.OK. On close, the owner window, if there is one, is activated again.
 */
using System;
using System.Windows.Forms;
using ObteTo.Gdm.Base;
using System.Drawing;
using ObteTo.Gdm.Settings;

namespace ObteTo.Gdm.Dialogs
{
	internal class frmServerInfo : System.Windows.Forms.Form
	{
		private readonly ReadOnlyPropertyItems _ServerInfo;

		internal System.Windows.Forms.DataGridView DataGrid;
		internal System.Windows.Forms.Button btnOK;
		private System.ComponentModel.IContainer components;

		private void frmServerInfo_Load(object sender, EventArgs e)
		{
			SuspendLayout();

			SettingsManager.ApplyTheme(this);

			DataGrid.AllowDrop = false;
			DataGrid.AllowUserToAddRows = false;
			DataGrid.AllowUserToDeleteRows = false;
			DataGrid.AllowUserToOrderColumns = true;
			DataGrid.AllowUserToResizeColumns = true;
			DataGrid.AllowUserToResizeRows = false;
			DataGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
			DataGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
			DataGrid.BorderStyle = BorderStyle.Fixed3D;
			DataGrid.CellBorderStyle = DataGridViewCellBorderStyle.Single;
			DataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			DataGrid.GridColor = ControlPaint.LightLight(SystemColors.GrayText);
			DataGrid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			DataGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

			ResumeLayout();

			// Column settings must follow binding, since the columns only exist once DataSource is
			// set; the indexes need a table with at least four columns.
			DataGrid.DataSource = _ServerInfo.ToDataTable();
			DataGrid.Columns[0].Visible = false;
			// The second column sizes to its content, and the fourth takes the remaining width.
			DataGrid.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			DataGrid.Columns[2].Visible = false;
			DataGrid.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
		}

		private void frmServerInfo_FormClosed(object sender, FormClosedEventArgs e)
		{
			Owner?.Activate();
		}

		public frmServerInfo(ReadOnlyPropertyItems serverInfo)
		{
			InitializeComponent();

			_ServerInfo = serverInfo;
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					components?.Dispose();
				}
			}
			finally
			{
				// Runs in finally so base disposal still happens when disposing the components
				// throws.
				base.Dispose(disposing);
			}
		}

		private void InitializeComponent()
		{
			DataGrid = new DataGridView();
			btnOK = new Button();
			((System.ComponentModel.ISupportInitialize)(DataGrid)).BeginInit();
			SuspendLayout();
			DataGrid.BackgroundColor = SystemColors.Window;
			DataGrid.BorderStyle = BorderStyle.Fixed3D;
			DataGrid.Location = new Point(8, 8);
			DataGrid.Name = "DataGrid";
			DataGrid.ReadOnly = true;
			DataGrid.Size = new Size(518, 306);
			DataGrid.TabIndex = 0;
			btnOK.DialogResult = DialogResult.OK;
			btnOK.Location = new Point(446, 320);
			btnOK.Name = "btnOK";
			btnOK.Size = new Size(80, 24);
			btnOK.TabIndex = 1;
			btnOK.Text = "OK";
			btnOK.UseVisualStyleBackColor = true;
			AcceptButton = btnOK;
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = btnOK;
			ClientSize = new Size(534, 352);
			Controls.Add(btnOK);
			Controls.Add(DataGrid);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "frmServerInfo";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Server Info";
			FormClosed += new FormClosedEventHandler(frmServerInfo_FormClosed);
			Load += new EventHandler(frmServerInfo_Load);
			((System.ComponentModel.ISupportInitialize)(DataGrid)).EndInit();
			ResumeLayout(false);
		}
	}
}
