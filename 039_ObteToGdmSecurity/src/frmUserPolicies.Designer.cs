namespace ObteTo.Gdm.Security
{
    internal partial class frmUserPolicies
    {
        private System.ComponentModel.IContainer components = null;

        internal AxXtremeCommandBars.AxCommandBars CmdBar1;
        internal AxXtremeReportControl.AxReportControl rptItems;
        private System.Windows.Forms.Panel pnlClient;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUserPolicies));
            this.CmdBar1 = new AxXtremeCommandBars.AxCommandBars();
            this.rptItems = new AxXtremeReportControl.AxReportControl();
            this.pnlClient = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rptItems)).BeginInit();
            this.pnlClient.SuspendLayout();
            this.SuspendLayout();
            // 
            // CmdBar1
            // 
            this.CmdBar1.Enabled = true;
            this.CmdBar1.Location = new System.Drawing.Point(12, 12);
            this.CmdBar1.Name = "CmdBar1";
            this.CmdBar1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("CmdBar1.OcxState")));
            this.CmdBar1.Size = new System.Drawing.Size(24, 24);
            this.CmdBar1.TabIndex = 1;
            this.CmdBar1.Execute += new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEventHandler(this.CmdBar1_Execute);
            this.CmdBar1.ResizeClient += new AxXtremeCommandBars._DCommandBarsEvents_ResizeClientEventHandler(this.CmdBar1_ResizeClient);
            this.CmdBar1.ControlNotify += new AxXtremeCommandBars._DCommandBarsEvents_ControlNotifyEventHandler(this.CmdBar1_ControlNotify);
            // 
            // rptItems
            // 
            this.rptItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rptItems.Location = new System.Drawing.Point(0, 0);
            this.rptItems.Name = "rptItems";
            this.rptItems.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("rptItems.OcxState")));
            this.rptItems.Size = new System.Drawing.Size(569, 234);
            this.rptItems.TabIndex = 2;
            this.rptItems.KeyDownEvent += new AxXtremeReportControl._DReportControlEvents_KeyDownEventHandler(this.rptItems_KeyDownEvent);
            this.rptItems.KeyUpEvent += new AxXtremeReportControl._DReportControlEvents_KeyUpEventHandler(this.rptItems_KeyUpEvent);
            this.rptItems.MouseUpEvent += new AxXtremeReportControl._DReportControlEvents_MouseUpEventHandler(this.rptItems_MouseUpEvent);
            this.rptItems.DrawItem += new AxXtremeReportControl._DReportControlEvents_DrawItemEventHandler(this.rptItems_DrawItem);
            // 
            // pnlClient
            // 
            this.pnlClient.Controls.Add(this.rptItems);
            this.pnlClient.Location = new System.Drawing.Point(12, 42);
            this.pnlClient.Name = "pnlClient";
            this.pnlClient.Size = new System.Drawing.Size(569, 234);
            this.pnlClient.TabIndex = 3;
            // 
            // frmUserPolicies
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.CmdBar1);
            this.Controls.Add(this.pnlClient);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUserPolicies";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "My Policies";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmUserPolicies_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmUserPolicies_FormClosed);
            this.Load += new System.EventHandler(this.frmUserPolicies_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmUserPolicies_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rptItems)).EndInit();
            this.pnlClient.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
