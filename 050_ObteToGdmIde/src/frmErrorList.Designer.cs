using System.Windows.Forms;

namespace ObteTo.Gdm.Ide
{
	
	
	internal class frmErrorList : Form
	{
		private System.ComponentModel.IContainer components;

        internal Gdm.Controls.ErrorListView ErrorListView1;
        public void Select()
        {
            ErrorListView1.Select();
        }

        public override bool Focused => ErrorListView1.Focused;

        private void frmErrorList_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.C)
            {
                ErrorListView1.CopyToClipboard();
            }
            else if (e.Control && e.KeyCode == Keys.A)
            {
                ErrorListView1.SelectAll();
            }
        }

        public frmErrorList()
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
            ErrorListView1 = new Gdm.Controls.ErrorListView();
            SuspendLayout();
            // 
            // ErrorListView1
            // 
            ErrorListView1.Dock = System.Windows.Forms.DockStyle.Fill;
            ErrorListView1.EnableCategories = true;
            ErrorListView1.EnableFilters = true;
            ErrorListView1.Location = new System.Drawing.Point(0, 0);
            ErrorListView1.Name = "ErrorListView1";
            ErrorListView1.ShowClearAll = true;
            ErrorListView1.ShowCopy = true;
            ErrorListView1.ShowLineInfo = true;
            ErrorListView1.Size = new System.Drawing.Size(604, 156);
            ErrorListView1.TabIndex = 0;
            // 
            // frmErrorList
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(604, 156);
            Controls.Add(ErrorListView1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            KeyPreview = true;
            Name = "frmErrorList";
            Text = "ErrorList";
            KeyUp += new System.Windows.Forms.KeyEventHandler(frmErrorList_KeyUp);
            ResumeLayout(false);
        }
    }
}
