namespace ObteTo.Gdm.Intelligence
{
    internal partial class frmSelectPkr
    {
        private System.ComponentModel.IContainer components;

        internal System.Windows.Forms.TreeView tvSelect;
        internal System.Windows.Forms.Label lblDesc;
        internal System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.Button btnOK;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tvSelect = new System.Windows.Forms.TreeView();
            this.lblDesc = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // tvSelect
            //
            this.tvSelect.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tvSelect.Indent = 16;
            this.tvSelect.Location = new System.Drawing.Point(11, 55);
            this.tvSelect.Name = "tvSelect";
            this.tvSelect.ShowLines = false;
            this.tvSelect.ShowNodeToolTips = true;
            this.tvSelect.ShowRootLines = false;
            this.tvSelect.Size = new System.Drawing.Size(300, 221);
            this.tvSelect.TabIndex = 1;
            this.tvSelect.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvSelect_AfterCheck);
            this.tvSelect.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvSelect_AfterSelect);
            this.tvSelect.DoubleClick += new System.EventHandler(this.tvSelect_DoubleClick);
            //
            // lblDesc
            //
            this.lblDesc.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblDesc.Location = new System.Drawing.Point(8, 9);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(303, 39);
            this.lblDesc.TabIndex = 0;
            this.lblDesc.Text = "desc...";
            //
            // btnCancel
            //
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(231, 283);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            //
            // btnOK
            //
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(147, 283);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            //
            // frmSelectPkr
            //
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(322, 316);
            this.Controls.Add(this.tvSelect);
            this.Controls.Add(this.lblDesc);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(338, 354);
            this.Name = "frmSelectPkr";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSelectPkr_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmSelectPkr_FormClosed);
            this.Load += new System.EventHandler(this.frmSelectPkr_Load);
            this.ResumeLayout(false);
        }
    }
}
