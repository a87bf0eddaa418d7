namespace ObteTo.Gdm.Dialogs
{
    internal partial class frmEnumerations
    {
        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.Panel pnlCmds;
        internal System.Windows.Forms.ToolStrip tsCmds;
        internal System.Windows.Forms.ToolStripSeparator tsbSep1;
        internal System.Windows.Forms.ToolStripSeparator tsbSep2;
        internal System.Windows.Forms.ToolStripSeparator tsbSep3;
        internal System.Windows.Forms.ToolStripSeparator tsbsep4;
        internal System.Windows.Forms.TextBox txtEnum;
        internal System.Windows.Forms.ListBox lstEnums;
        internal System.Windows.Forms.ToolStripButton tsbNew;
        internal System.Windows.Forms.ToolStripButton tsbInsertAbove;
        internal System.Windows.Forms.ToolStripButton tsbInsertBelow;
        internal System.Windows.Forms.ToolStripButton tsbReplace;
        internal System.Windows.Forms.ToolStripButton tsbDelete;
        internal System.Windows.Forms.ToolStripButton tsbMoveUp;
        internal System.Windows.Forms.ToolStripButton tsbMoveDown;
        internal System.Windows.Forms.ToolStripButton tsbSortAsc;
        internal System.Windows.Forms.Button btnOK;
        internal System.Windows.Forms.Button btnCancel;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEnumerations));
            this.txtEnum = new System.Windows.Forms.TextBox();
            this.lstEnums = new System.Windows.Forms.ListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlCmds = new System.Windows.Forms.Panel();
            this.tsCmds = new System.Windows.Forms.ToolStrip();
            this.tsbNew = new System.Windows.Forms.ToolStripButton();
            this.tsbSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbInsertAbove = new System.Windows.Forms.ToolStripButton();
            this.tsbInsertBelow = new System.Windows.Forms.ToolStripButton();
            this.tsbSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbReplace = new System.Windows.Forms.ToolStripButton();
            this.tsbDelete = new System.Windows.Forms.ToolStripButton();
            this.tsbSep3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbMoveUp = new System.Windows.Forms.ToolStripButton();
            this.tsbMoveDown = new System.Windows.Forms.ToolStripButton();
            this.tsbsep4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbSortAsc = new System.Windows.Forms.ToolStripButton();
            this.pnlCmds.SuspendLayout();
            this.tsCmds.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtEnum
            // 
            this.txtEnum.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtEnum.Location = new System.Drawing.Point(8, 8);
            this.txtEnum.Name = "txtEnum";
            this.txtEnum.Size = new System.Drawing.Size(300, 20);
            this.txtEnum.TabIndex = 0;
            this.txtEnum.GotFocus += new System.EventHandler(this.txtEnu_GotFocus);
            this.txtEnum.LostFocus += new System.EventHandler(this.txtEnu_LostFocus);
            // 
            // lstEnums
            // 
            this.lstEnums.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lstEnums.FormattingEnabled = true;
            this.lstEnums.Location = new System.Drawing.Point(8, 56);
            this.lstEnums.Name = "lstEnums";
            this.lstEnums.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstEnums.Size = new System.Drawing.Size(300, 199);
            this.lstEnums.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(142, 261);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(228, 261);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // pnlCmds
            // 
            this.pnlCmds.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.pnlCmds.Controls.Add(this.tsCmds);
            this.pnlCmds.Location = new System.Drawing.Point(99, 30);
            this.pnlCmds.Name = "pnlCmds";
            this.pnlCmds.Size = new System.Drawing.Size(210, 24);
            this.pnlCmds.TabIndex = 8;
            // 
            // tsCmds
            // 
            this.tsCmds.BackColor = System.Drawing.Color.Transparent;
            this.tsCmds.Dock = System.Windows.Forms.DockStyle.None;
            this.tsCmds.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsCmds.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsbNew, this.tsbSep1, this.tsbInsertAbove, this.tsbInsertBelow, this.tsbSep2, this.tsbReplace, this.tsbDelete, this.tsbSep3, this.tsbMoveUp, this.tsbMoveDown, this.tsbsep4, this.tsbSortAsc });
            this.tsCmds.Location = new System.Drawing.Point(0, 0);
            this.tsCmds.Name = "tsCmds";
            this.tsCmds.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tsCmds.Size = new System.Drawing.Size(211, 25);
            this.tsCmds.TabIndex = 0;
            this.tsCmds.Text = "ToolStrip1";
            // 
            // tsbNew
            // 
            this.tsbNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbNew.Image = (System.Drawing.Image)resources.GetObject("tsbNew.Image");
            this.tsbNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbNew.Name = "tsbNew";
            this.tsbNew.Size = new System.Drawing.Size(23, 22);
            this.tsbNew.Text = "ToolStripButton1";
            this.tsbNew.Click += new System.EventHandler(this.tsbNew_Click);
            // 
            // tsbSep1
            // 
            this.tsbSep1.Name = "tsbSep1";
            this.tsbSep1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbInsertAbove
            // 
            this.tsbInsertAbove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbInsertAbove.Image = (System.Drawing.Image)resources.GetObject("tsbInsertAbove.Image");
            this.tsbInsertAbove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbInsertAbove.Name = "tsbInsertAbove";
            this.tsbInsertAbove.Size = new System.Drawing.Size(23, 22);
            this.tsbInsertAbove.Click += new System.EventHandler(this.tsbNew_Click);
            // 
            // tsbInsertBelow
            // 
            this.tsbInsertBelow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbInsertBelow.Image = (System.Drawing.Image)resources.GetObject("tsbInsertBelow.Image");
            this.tsbInsertBelow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbInsertBelow.Name = "tsbInsertBelow";
            this.tsbInsertBelow.Size = new System.Drawing.Size(23, 22);
            this.tsbInsertBelow.Text = "ToolStripButton3";
            this.tsbInsertBelow.Click += new System.EventHandler(this.tsbNew_Click);
            // 
            // tsbSep2
            // 
            this.tsbSep2.Name = "tsbSep2";
            this.tsbSep2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbReplace
            // 
            this.tsbReplace.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbReplace.Image = (System.Drawing.Image)resources.GetObject("tsbReplace.Image");
            this.tsbReplace.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbReplace.Name = "tsbReplace";
            this.tsbReplace.Size = new System.Drawing.Size(23, 22);
            this.tsbReplace.Text = "ToolStripButton1";
            this.tsbReplace.Click += new System.EventHandler(this.tsbNew_Click);
            // 
            // tsbDelete
            // 
            this.tsbDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDelete.Image = (System.Drawing.Image)resources.GetObject("tsbDelete.Image");
            this.tsbDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDelete.Name = "tsbDelete";
            this.tsbDelete.Size = new System.Drawing.Size(23, 22);
            this.tsbDelete.Text = "ToolStripButton1";
            this.tsbDelete.Click += new System.EventHandler(this.tsbNew_Click);
            // 
            // tsbSep3
            // 
            this.tsbSep3.Name = "tsbSep3";
            this.tsbSep3.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbMoveUp
            // 
            this.tsbMoveUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbMoveUp.Image = (System.Drawing.Image)resources.GetObject("tsbMoveUp.Image");
            this.tsbMoveUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbMoveUp.Name = "tsbMoveUp";
            this.tsbMoveUp.Size = new System.Drawing.Size(23, 22);
            this.tsbMoveUp.Text = "ToolStripButton1";
            this.tsbMoveUp.Click += new System.EventHandler(this.tsbNew_Click);
            // 
            // tsbMoveDown
            // 
            this.tsbMoveDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbMoveDown.Image = (System.Drawing.Image)resources.GetObject("tsbMoveDown.Image");
            this.tsbMoveDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbMoveDown.Name = "tsbMoveDown";
            this.tsbMoveDown.Size = new System.Drawing.Size(23, 22);
            this.tsbMoveDown.Text = "ToolStripButton1";
            this.tsbMoveDown.Click += new System.EventHandler(this.tsbNew_Click);
            // 
            // tsbsep4
            // 
            this.tsbsep4.Name = "tsbsep4";
            this.tsbsep4.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbSortAsc
            // 
            this.tsbSortAsc.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSortAsc.Image = (System.Drawing.Image)resources.GetObject("tsbSortAsc.Image");
            this.tsbSortAsc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSortAsc.Name = "tsbSortAsc";
            this.tsbSortAsc.Size = new System.Drawing.Size(23, 22);
            this.tsbSortAsc.Text = "ToolStripButton1";
            this.tsbSortAsc.Click += new System.EventHandler(this.tsbNew_Click);
            // 
            // frmEnumerations
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(316, 292);
            this.Controls.Add(this.pnlCmds);
            this.Controls.Add(this.lstEnums);
            this.Controls.Add(this.txtEnum);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(332, 330);
            this.Name = "frmEnumerations";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Enumerations";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEnumerations_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmEnumerations_FormClosed);
            this.Load += new System.EventHandler(this.frmEnumerations_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmEnumerations_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmEnumerations_KeyUp);
            this.pnlCmds.ResumeLayout(false);
            this.pnlCmds.PerformLayout();
            this.tsCmds.ResumeLayout(false);
            this.tsCmds.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
