using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace ObteTo.Gdm.Extensibility
{
	partial class frmMetaEditor : Form
	{
		/// <summary>
		/// Destroys the child objects and object itself.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmMetaEditor));
			this.CmdBar1 = new AxXtremeCommandBars.AxCommandBars();
			this.DataGrid = new DataGridView();
			((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DataGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// CmdBar1
			// 
			this.CmdBar1.Enabled = true;
			this.CmdBar1.Location = new System.Drawing.Point(3, 2);
			this.CmdBar1.Name = "CmdBar1";
			this.CmdBar1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("CmdBar1.OcxState")));
			this.CmdBar1.Size = new System.Drawing.Size(24, 24);
			this.CmdBar1.TabIndex = 1;
			this.CmdBar1.Execute += new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEventHandler(this.CmdBar1_Execute);
			this.CmdBar1.UpdateEvent += new AxXtremeCommandBars._DCommandBarsEvents_UpdateEventHandler(this.CmdBar1_UpdateEvent);
			this.CmdBar1.ResizeClient += new AxXtremeCommandBars._DCommandBarsEvents_ResizeClientEventHandler(this.CmdBar1_ResizeClient);
			// 
			// DataGrid
			// 
			this.DataGrid.BackgroundColor = System.Drawing.SystemColors.Window;
			this.DataGrid.BorderStyle = BorderStyle.Fixed3D;
			this.DataGrid.Location = new System.Drawing.Point(12, 32);
			this.DataGrid.Name = "DataGrid";
			this.DataGrid.Size = new Size(760, 404);
			this.DataGrid.TabIndex = 6;
			this.DataGrid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGrid_CellValueChanged);
			this.DataGrid.ColumnAdded += new System.Windows.Forms.DataGridViewColumnEventHandler(this.DataGrid_ColumnAdded);
			this.DataGrid.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DataGrid_ColumnHeaderMouseClick);
			this.DataGrid.ColumnRemoved += new System.Windows.Forms.DataGridViewColumnEventHandler(this.DataGrid_ColumnAdded);
			this.DataGrid.RowHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DataGrid_RowHeaderMouseClick);
			this.DataGrid.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.DataGrid_RowsAdded);
			this.DataGrid.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.DataGrid_RowsRemoved);
			this.DataGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DataGrid_KeyDown);
			// 
			// frmMetaEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(784, 462);
			this.Controls.Add(this.DataGrid);
			this.Controls.Add(this.CmdBar1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmMetaEditor";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Metadata Editor";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMetaEditor_FormClosing);
			this.Load += new System.EventHandler(this.frmMetaEditor_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMetaEditor_FormClosed);
			this.Shown += new System.EventHandler(this.frmMetaEditor_Shown);
			((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DataGrid)).EndInit();
			this.ResumeLayout(false);

		}

		internal AxXtremeCommandBars.AxCommandBars CmdBar1;
		internal DataGridView DataGrid;

		/// <summary>
		/// Required by the Windows Form Designer
		/// </summary>
		private IContainer components;
	}
}
