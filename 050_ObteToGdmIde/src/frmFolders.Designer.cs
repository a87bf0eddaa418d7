using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Types;
using System;
using System.Windows.Forms;

namespace ObteTo.Gdm.Ide
{
	
	
	internal class frmFolders : Form
	{
		private System.ComponentModel.IContainer components;
		
		internal TreeNavBar TreeNavBar1;
		internal TreeView TreeView1;
        private System.Drawing.Pen _BorderPen;

        public void Select()
        {
            TreeView1.Select();
        }

        public bool NavBarFocused => TreeNavBar1.Focused;

        public override bool Focused => TreeView1.Focused || TreeNavBar1.Focused;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            try
            {
                var r = ClientRectangle;

                r.Height -= 1;
                r.Width -= 1;

                e.Graphics.DrawRectangle(_BorderPen, r);
            }
            catch
            {
            }
        }

        private void frmFolders_SystemColorsChanged(object sender, EventArgs e)
        {
            _BorderPen = new System.Drawing.Pen(Ixbetia.WinAGL.WinGlobals.GetThemedBorderColor(Handle));
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            _BorderPen = new System.Drawing.Pen(Ixbetia.WinAGL.WinGlobals.GetThemedBorderColor(Handle));
        }

        public frmFolders()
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
            TreeNavBar1 = new TreeNavBar();
            TreeView1 = new TreeView();
            SuspendLayout();
            // 
            // TreeNavBar1
            // 
            TreeNavBar1.BackColor = System.Drawing.SystemColors.Window;
            TreeNavBar1.Dock = DockStyle.Top;
            TreeNavBar1.HelpText = null;
            TreeNavBar1.Location = new System.Drawing.Point(1, 1);
            TreeNavBar1.Name = "TreeNavBar1";
            TreeNavBar1.Padding = new Padding(1);
            TreeNavBar1.ShowSeparator = true;
            TreeNavBar1.Size = new System.Drawing.Size(248, 25);
            TreeNavBar1.TabIndex = 0;
            TreeNavBar1.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // TreeView1
            // 
            TreeView1.AllowDrop = true;
            TreeView1.BorderStyle = BorderStyle.None;
            TreeView1.Dock = DockStyle.Fill;
            TreeView1.HideSelection = false;
            TreeView1.Indent = 16;
            TreeView1.Location = new System.Drawing.Point(1, 26);
            TreeView1.Name = "TreeView1";
            TreeView1.ShowLines = false;
            TreeView1.ShowNodeToolTips = true;
            TreeView1.Size = new System.Drawing.Size(248, 473);
            TreeView1.TabIndex = 1;
            // 
            // frmFolders
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            ClientSize = new System.Drawing.Size(250, 500);
            Controls.Add(TreeView1);
            Controls.Add(TreeNavBar1);
            FormBorderStyle = FormBorderStyle.None;
            Name = "frmFolders";
            Padding = new Padding(1);
            Text = "Folders";
            SystemColorsChanged += new EventHandler(frmFolders_SystemColorsChanged);
            ResumeLayout(false);

        }
    }
}
