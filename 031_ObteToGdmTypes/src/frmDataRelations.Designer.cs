namespace ObteTo.Gdm.Types
{
    partial class frmDataRelations
    {
        private System.ComponentModel.IContainer components;

        internal System.Windows.Forms.Panel pnlClient;
        internal System.Windows.Forms.Label lblSource;
        internal System.Windows.Forms.Panel pnlCmds;
        internal System.Windows.Forms.ToolStrip tsCmds;
        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator1;
        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator2;
        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator3;
        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator4;
        internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem1;
        internal System.Windows.Forms.ToolStripLabel tlblGap;
        internal System.Windows.Forms.TextBox txtFilter;
        internal System.Windows.Forms.ToolStripButton tbSelRules;
        internal System.Windows.Forms.ToolStripButton tbCheckAll;
        internal System.Windows.Forms.ToolStripButton tbUncheckAll;
        internal System.Windows.Forms.ToolStripSplitButton tbView;
        internal System.Windows.Forms.ToolStripMenuItem tbViewChecked;
        internal System.Windows.Forms.ToolStripMenuItem tbViewUnchecked;
        internal System.Windows.Forms.ToolStripMenuItem tbViewAll;
        internal System.Windows.Forms.ComboBox cmbOutputFile;
        internal AxXtremeReportControl.AxReportControl rptItems;
        internal System.Windows.Forms.ToolStripButton tbCopyFrom;
        internal System.Windows.Forms.PictureBox pbClearFilter;
        internal System.Windows.Forms.Button btnOK;
        internal System.Windows.Forms.Button btnCancel;

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDataRelations));
            this.cmbOutputFile = new System.Windows.Forms.ComboBox();
            this.lblSource = new System.Windows.Forms.Label();
            this.rptItems = new AxXtremeReportControl.AxReportControl();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.pnlClient = new System.Windows.Forms.Panel();
            this.pbClearFilter = new System.Windows.Forms.PictureBox();
            this.txtFilter = new System.Windows.Forms.TextBox();
            this.pnlCmds = new System.Windows.Forms.Panel();
            this.tsCmds = new System.Windows.Forms.ToolStrip();
            this.tbCopyFrom = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tbSelRules = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tbCheckAll = new System.Windows.Forms.ToolStripButton();
            this.tbUncheckAll = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tbView = new System.Windows.Forms.ToolStripSplitButton();
            this.tbViewChecked = new System.Windows.Forms.ToolStripMenuItem();
            this.tbViewUnchecked = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.tbViewAll = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tlblGap = new System.Windows.Forms.ToolStripLabel();
            ((System.ComponentModel.ISupportInitialize)(this.rptItems)).BeginInit();
            this.pnlClient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbClearFilter)).BeginInit();
            this.pnlCmds.SuspendLayout();
            this.tsCmds.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbOutputFile
            // 
            this.cmbOutputFile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cmbOutputFile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOutputFile.FormattingEnabled = true;
            this.cmbOutputFile.Location = new System.Drawing.Point(120, 5);
            this.cmbOutputFile.Name = "cmbOutputFile";
            this.cmbOutputFile.Size = new System.Drawing.Size(356, 21);
            this.cmbOutputFile.TabIndex = 5;
            this.cmbOutputFile.SelectedIndexChanged += new System.EventHandler(this.cmbOutputFile_SelectedIndexChanged);
            // 
            // lblSource
            // 
            this.lblSource.AutoSize = true;
            this.lblSource.Location = new System.Drawing.Point(5, 8);
            this.lblSource.Name = "lblSource";
            this.lblSource.Size = new System.Drawing.Size(82, 13);
            this.lblSource.TabIndex = 6;
            this.lblSource.Text = "Data output file:";
            // 
            // rptItems
            // 
            this.rptItems.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.rptItems.Location = new System.Drawing.Point(8, 24);
            this.rptItems.MinimumSize = new System.Drawing.Size(150, 50);
            this.rptItems.Name = "rptItems";
            this.rptItems.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("rptItems.OcxState")));
            this.rptItems.Size = new System.Drawing.Size(468, 200);
            this.rptItems.TabIndex = 10;
            this.rptItems.KeyDownEvent += new AxXtremeReportControl._DReportControlEvents_KeyDownEventHandler(this.rptItems_KeyDownEvent);
            this.rptItems.KeyUpEvent += new AxXtremeReportControl._DReportControlEvents_KeyUpEventHandler(this.rptItems_KeyUpEvent);
            this.rptItems.MouseDownEvent += new AxXtremeReportControl._DReportControlEvents_MouseDownEventHandler(this.rptItems_MouseDownEvent);
            this.rptItems.DrawItem += new AxXtremeReportControl._DReportControlEvents_DrawItemEventHandler(this.rptItems_DrawItem);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(396, 260);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(310, 260);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 11;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pnlClient
            // 
            this.pnlClient.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pnlClient.Controls.Add(this.rptItems);
            this.pnlClient.Controls.Add(this.pbClearFilter);
            this.pnlClient.Controls.Add(this.txtFilter);
            this.pnlClient.Controls.Add(this.pnlCmds);
            this.pnlClient.Location = new System.Drawing.Point(0, 30);
            this.pnlClient.Name = "pnlClient";
            this.pnlClient.Size = new System.Drawing.Size(484, 230);
            this.pnlClient.TabIndex = 14;
            // 
            // pbClearFilter
            // 
            this.pbClearFilter.BackColor = System.Drawing.SystemColors.Window;
            this.pbClearFilter.Location = new System.Drawing.Point(456, 3);
            this.pbClearFilter.Name = "pbClearFilter";
            this.pbClearFilter.Size = new System.Drawing.Size(16, 16);
            this.pbClearFilter.TabIndex = 19;
            this.pbClearFilter.TabStop = false;
            this.pbClearFilter.Visible = false;
            this.pbClearFilter.Click += new System.EventHandler(this.pbClearFilter_Click);
            this.pbClearFilter.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbClearFilter_MouseDown);
            this.pbClearFilter.MouseEnter += new System.EventHandler(this.pbClearFilter_MouseEnter);
            this.pbClearFilter.MouseLeave += new System.EventHandler(this.pbClearFilter_MouseLeave);
            this.pbClearFilter.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbClearFilter_MouseLeave);
            // 
            // txtFilter
            // 
            this.txtFilter.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtFilter.Location = new System.Drawing.Point(158, 1);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(318, 20);
            this.txtFilter.TabIndex = 11;
            this.txtFilter.TextChanged += new System.EventHandler(this.txtFilter_TextChanged);
            // 
            // pnlCmds
            // 
            this.pnlCmds.Controls.Add(this.tsCmds);
            this.pnlCmds.Location = new System.Drawing.Point(8, 0);
            this.pnlCmds.Name = "pnlCmds";
            this.pnlCmds.Size = new System.Drawing.Size(150, 24);
            this.pnlCmds.TabIndex = 13;
            // 
            // tsCmds
            // 
            this.tsCmds.BackColor = System.Drawing.Color.Transparent;
            this.tsCmds.Dock = System.Windows.Forms.DockStyle.None;
            this.tsCmds.GripMargin = new System.Windows.Forms.Padding(0);
            this.tsCmds.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsCmds.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.tbCopyFrom,
                this.ToolStripSeparator3,
                this.tbSelRules,
                this.ToolStripSeparator1,
                this.tbCheckAll,
                this.tbUncheckAll,
                this.ToolStripSeparator2,
                this.tbView,
                this.ToolStripSeparator4,
                this.tlblGap});
            this.tsCmds.Location = new System.Drawing.Point(0, 0);
            this.tsCmds.Name = "tsCmds";
            this.tsCmds.Padding = new System.Windows.Forms.Padding(0);
            this.tsCmds.Size = new System.Drawing.Size(157, 25);
            this.tsCmds.TabIndex = 12;
            this.tsCmds.Text = "ToolStrip1";
            // 
            // tbCopyFrom
            // 
            this.tbCopyFrom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbCopyFrom.Image = ((System.Drawing.Image)(resources.GetObject("tbCopyFrom.Image")));
            this.tbCopyFrom.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbCopyFrom.Name = "tbCopyFrom";
            this.tbCopyFrom.Size = new System.Drawing.Size(23, 22);
            this.tbCopyFrom.Text = "Copy From";
            this.tbCopyFrom.Click += new System.EventHandler(this.tbSelRules_Click);
            // 
            // ToolStripSeparator3
            // 
            this.ToolStripSeparator3.Name = "ToolStripSeparator3";
            this.ToolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tbSelRules
            // 
            this.tbSelRules.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbSelRules.Image = ((System.Drawing.Image)(resources.GetObject("tbSelRules.Image")));
            this.tbSelRules.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbSelRules.Name = "tbSelRules";
            this.tbSelRules.Size = new System.Drawing.Size(23, 22);
            this.tbSelRules.Text = "Selection Rules";
            this.tbSelRules.Click += new System.EventHandler(this.tbSelRules_Click);
            // 
            // ToolStripSeparator1
            // 
            this.ToolStripSeparator1.Name = "ToolStripSeparator1";
            this.ToolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tbCheckAll
            // 
            this.tbCheckAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbCheckAll.Image = ((System.Drawing.Image)(resources.GetObject("tbCheckAll.Image")));
            this.tbCheckAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbCheckAll.Name = "tbCheckAll";
            this.tbCheckAll.Size = new System.Drawing.Size(23, 22);
            this.tbCheckAll.Text = "Check All";
            this.tbCheckAll.Click += new System.EventHandler(this.tbSelRules_Click);
            // 
            // tbUncheckAll
            // 
            this.tbUncheckAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbUncheckAll.Image = ((System.Drawing.Image)(resources.GetObject("tbUncheckAll.Image")));
            this.tbUncheckAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbUncheckAll.Name = "tbUncheckAll";
            this.tbUncheckAll.Size = new System.Drawing.Size(23, 22);
            this.tbUncheckAll.Text = "Uncheck All";
            this.tbUncheckAll.Click += new System.EventHandler(this.tbSelRules_Click);
            // 
            // ToolStripSeparator2
            // 
            this.ToolStripSeparator2.Name = "ToolStripSeparator2";
            this.ToolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tbView
            // 
            this.tbView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.tbViewChecked,
                this.tbViewUnchecked,
                this.ToolStripMenuItem1,
                this.tbViewAll});
            this.tbView.Image = ((System.Drawing.Image)(resources.GetObject("tbView.Image")));
            this.tbView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbView.Name = "tbView";
            this.tbView.Size = new System.Drawing.Size(32, 22);
            this.tbView.Text = "Toggle view";
            this.tbView.ButtonClick += new System.EventHandler(this.tbSelRules_Click);
            // 
            // tbViewChecked
            // 
            this.tbViewChecked.Name = "tbViewChecked";
            this.tbViewChecked.Size = new System.Drawing.Size(165, 22);
            this.tbViewChecked.Text = "Show &Checked";
            this.tbViewChecked.Click += new System.EventHandler(this.tbSelRules_Click);
            // 
            // tbViewUnchecked
            // 
            this.tbViewUnchecked.Name = "tbViewUnchecked";
            this.tbViewUnchecked.Size = new System.Drawing.Size(165, 22);
            this.tbViewUnchecked.Text = "Show &Unchecked";
            this.tbViewUnchecked.Click += new System.EventHandler(this.tbSelRules_Click);
            // 
            // ToolStripMenuItem1
            // 
            this.ToolStripMenuItem1.Name = "ToolStripMenuItem1";
            this.ToolStripMenuItem1.Size = new System.Drawing.Size(162, 6);
            // 
            // tbViewAll
            // 
            this.tbViewAll.Checked = true;
            this.tbViewAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tbViewAll.Name = "tbViewAll";
            this.tbViewAll.Size = new System.Drawing.Size(165, 22);
            this.tbViewAll.Text = "Show &All";
            this.tbViewAll.Click += new System.EventHandler(this.tbSelRules_Click);
            // 
            // ToolStripSeparator4
            // 
            this.ToolStripSeparator4.Name = "ToolStripSeparator4";
            this.ToolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // tlblGap
            // 
            this.tlblGap.AutoSize = false;
            this.tlblGap.Name = "tlblGap";
            this.tlblGap.Size = new System.Drawing.Size(7, 22);
            // 
            // frmDataRelations
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(484, 292);
            this.Controls.Add(this.lblSource);
            this.Controls.Add(this.pnlClient);
            this.Controls.Add(this.cmbOutputFile);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDataRelations";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Subscriptions - {0}";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDataRelations_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmDataRelations_FormClosed);
            this.Load += new System.EventHandler(this.frmDataRelations_Load);
            this.Shown += new System.EventHandler(this.frmDataRelations_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.rptItems)).EndInit();
            this.pnlClient.ResumeLayout(false);
            this.pnlClient.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbClearFilter)).EndInit();
            this.pnlCmds.ResumeLayout(false);
            this.pnlCmds.PerformLayout();
            this.tsCmds.ResumeLayout(false);
            this.tsCmds.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
