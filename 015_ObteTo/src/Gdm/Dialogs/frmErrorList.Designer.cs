namespace ObteTo.Gdm.Dialogs
{
    internal partial class frmErrorList
    {
        private System.ComponentModel.IContainer components;
        internal ObteTo.Gdm.Controls.ErrorListView ErrorListView1;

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
            this.ErrorListView1 = new ObteTo.Gdm.Controls.ErrorListView();
            this.SuspendLayout();
            // 
            // ErrorListView1
            // 
            this.ErrorListView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ErrorListView1.EnableFilters = true;
            this.ErrorListView1.Location = new System.Drawing.Point(0, 0);
            this.ErrorListView1.Name = "ErrorListView1";
            this.ErrorListView1.ShowCopy = true;
            this.ErrorListView1.Size = new System.Drawing.Size(814, 462);
            this.ErrorListView1.TabIndex = 0;
            // 
            // frmErrorList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(814, 462);
            this.Controls.Add(this.ErrorListView1);
            this.MinimizeBox = false;
            this.Name = "frmErrorList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Error List Viewer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmErrorList_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmErrorList_FormClosed);
            this.Load += new System.EventHandler(this.frmErrorList_Load);
            this.Shown += new System.EventHandler(this.frmErrorList_Shown);
            this.ResumeLayout(false);
        }
    }
}
