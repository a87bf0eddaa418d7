using ObteTo.Gdm.Core;
using ObteTo.Gdm.Editors;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Security;
using System.Windows.Forms;

using System.ComponentModel;

using XtremeDockingPane;
using XtremeCommandBars;
using ObteTo.Gdm.Types;

namespace ObteTo.Gdm.Ide
{
	internal class frmFindReplace : Form
	{
		private System.ComponentModel.IContainer components;
		
		internal ObteTo.Gdm.Extensibility.QuickFindReplace QuickFindReplace1;
        public void FindNext()
        {
            QuickFindReplace1.FindNext();
        }

        public override bool Focused => QuickFindReplace1.ContainsFocus;

        public frmFindReplace()
		{
			InitializeComponent();
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
        }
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
			this.QuickFindReplace1 = new ObteTo.Gdm.Extensibility.QuickFindReplace();
			this.SuspendLayout();
			// 
			// QuickFindReplace1
			// 
			this.QuickFindReplace1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.QuickFindReplace1.Location = new System.Drawing.Point(0, 0);
			this.QuickFindReplace1.Name = "QuickFindReplace1";
			this.QuickFindReplace1.Padding = new System.Windows.Forms.Padding(2);
			this.QuickFindReplace1.Size = new System.Drawing.Size(273, 314);
			this.QuickFindReplace1.TabIndex = 3;
			// 
			// frmFindReplace
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(273, 314);
			this.Controls.Add(this.QuickFindReplace1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "frmFindReplace";
			this.Text = "frmFindReplace";
			this.ResumeLayout(false);
		}
	}
}
