namespace ObteTo.Gdm.Types
{
    partial class frmNotifications
    {
        private System.ComponentModel.IContainer components;

        internal System.Windows.Forms.Panel pnlAlerts;
        internal System.Windows.Forms.Panel pnlEvents;
        internal System.Windows.Forms.Panel pnlPolicies;
        internal AxXtremeCommandBars.AxCommandBars CmdBar1;
        internal AxXtremeDockingPane.AxDockingPane DkPane1;
        internal AxXtremeReportControl.AxReportControl rptAlerts;
        internal AxXtremeReportControl.AxReportControl rptEvents;
        internal AxXtremeReportControl.AxReportControl rptPolicies;
        internal System.Windows.Forms.Panel pnlUsers;
        internal AxXtremeReportControl.AxReportControl rptUsers;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNotifications));
            this.pnlEvents = new System.Windows.Forms.Panel();
            this.rptEvents = new AxXtremeReportControl.AxReportControl();
            this.rptPolicies = new AxXtremeReportControl.AxReportControl();
            this.rptAlerts = new AxXtremeReportControl.AxReportControl();
            this.CmdBar1 = new AxXtremeCommandBars.AxCommandBars();
            this.DkPane1 = new AxXtremeDockingPane.AxDockingPane();
            this.pnlAlerts = new System.Windows.Forms.Panel();
            this.pnlPolicies = new System.Windows.Forms.Panel();
            this.pnlUsers = new System.Windows.Forms.Panel();
            this.rptUsers = new AxXtremeReportControl.AxReportControl();
            this.pnlEvents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rptEvents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rptPolicies)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rptAlerts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DkPane1)).BeginInit();
            this.pnlAlerts.SuspendLayout();
            this.pnlPolicies.SuspendLayout();
            this.pnlUsers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rptUsers)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlEvents
            // 
            this.pnlEvents.Controls.Add(this.rptEvents);
            this.pnlEvents.Location = new System.Drawing.Point(4, 178);
            this.pnlEvents.Name = "pnlEvents";
            this.pnlEvents.Size = new System.Drawing.Size(333, 140);
            this.pnlEvents.TabIndex = 0;
            // 
            // rptEvents
            // 
            this.rptEvents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rptEvents.Location = new System.Drawing.Point(0, 0);
            this.rptEvents.Name = "rptEvents";
            this.rptEvents.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("rptEvents.OcxState")));
            this.rptEvents.Size = new System.Drawing.Size(333, 140);
            this.rptEvents.TabIndex = 0;
            this.rptEvents.KeyDownEvent += new AxXtremeReportControl._DReportControlEvents_KeyDownEventHandler(this.rptEvents_KeyDownEvent);
            this.rptEvents.MouseUpEvent += new AxXtremeReportControl._DReportControlEvents_MouseUpEventHandler(this.rptEvents_MouseUpEvent);
            // 
            // rptPolicies
            // 
            this.rptPolicies.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rptPolicies.Location = new System.Drawing.Point(0, 0);
            this.rptPolicies.Name = "rptPolicies";
            this.rptPolicies.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("rptPolicies.OcxState")));
            this.rptPolicies.Size = new System.Drawing.Size(249, 140);
            this.rptPolicies.TabIndex = 0;
            this.rptPolicies.KeyDownEvent += new AxXtremeReportControl._DReportControlEvents_KeyDownEventHandler(this.rptPolicies_KeyDownEvent);
            this.rptPolicies.MouseUpEvent += new AxXtremeReportControl._DReportControlEvents_MouseUpEventHandler(this.rptPolicies_MouseUpEvent);
            // 
            // rptAlerts
            // 
            this.rptAlerts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rptAlerts.Location = new System.Drawing.Point(0, 0);
            this.rptAlerts.Name = "rptAlerts";
            this.rptAlerts.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("rptAlerts.OcxState")));
            this.rptAlerts.Size = new System.Drawing.Size(588, 138);
            this.rptAlerts.TabIndex = 0;
            this.rptAlerts.RowDblClick += new AxXtremeReportControl._DReportControlEvents_RowDblClickEventHandler(this.rptAlerts_RowDblClick);
            this.rptAlerts.SelectionChanged += new System.EventHandler(this.rptAlerts_SelectionChanged);
            this.rptAlerts.KeyDownEvent += new AxXtremeReportControl._DReportControlEvents_KeyDownEventHandler(this.rptAlerts_KeyDownEvent);
            this.rptAlerts.KeyUpEvent += new AxXtremeReportControl._DReportControlEvents_KeyUpEventHandler(this.rptAlerts_KeyUpEvent);
            this.rptAlerts.MouseUpEvent += new AxXtremeReportControl._DReportControlEvents_MouseUpEventHandler(this.rptAlerts_MouseUpEvent);
            this.rptAlerts.DrawItem += new AxXtremeReportControl._DReportControlEvents_DrawItemEventHandler(this.rptAlerts_DrawItem);
            this.rptAlerts.DrawPreviewItem += new AxXtremeReportControl._DReportControlEvents_DrawPreviewItemEventHandler(this.rptAlerts_DrawPreviewItem);
            this.rptAlerts.MeasurePreviewItem += new AxXtremeReportControl._DReportControlEvents_MeasurePreviewItemEventHandler(this.rptAlerts_MeasurePreviewItem);
            // 
            // CmdBar1
            // 
            this.CmdBar1.Enabled = true;
            this.CmdBar1.Location = new System.Drawing.Point(4, 4);
            this.CmdBar1.Name = "CmdBar1";
            this.CmdBar1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("CmdBar1.OcxState")));
            this.CmdBar1.Size = new System.Drawing.Size(24, 24);
            this.CmdBar1.TabIndex = 0;
            this.CmdBar1.Execute += new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEventHandler(this.CmdBar1_Execute);
            this.CmdBar1.UpdateEvent += new AxXtremeCommandBars._DCommandBarsEvents_UpdateEventHandler(this.CmdBar1_UpdateEvent);
            this.CmdBar1.ControlNotify += new AxXtremeCommandBars._DCommandBarsEvents_ControlNotifyEventHandler(this.CmdBar1_ControlNotify);
            // 
            // DkPane1
            // 
            this.DkPane1.Enabled = true;
            this.DkPane1.Location = new System.Drawing.Point(34, 4);
            this.DkPane1.Name = "DkPane1";
            this.DkPane1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("DkPane1.OcxState")));
            this.DkPane1.Size = new System.Drawing.Size(24, 24);
            this.DkPane1.TabIndex = 1;
            this.DkPane1.AttachPaneEvent += new AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEventHandler(this.DkPane1_AttachPaneEvent);
            this.DkPane1.PanePopupMenu += new AxXtremeDockingPane._DDockingPaneEvents_PanePopupMenuEventHandler(this.DkPane1_PanePopupMenu);
            // 
            // pnlAlerts
            // 
            this.pnlAlerts.Controls.Add(this.rptAlerts);
            this.pnlAlerts.Location = new System.Drawing.Point(4, 34);
            this.pnlAlerts.Name = "pnlAlerts";
            this.pnlAlerts.Size = new System.Drawing.Size(588, 138);
            this.pnlAlerts.TabIndex = 12;
            // 
            // pnlPolicies
            // 
            this.pnlPolicies.Controls.Add(this.rptPolicies);
            this.pnlPolicies.Location = new System.Drawing.Point(343, 178);
            this.pnlPolicies.Name = "pnlPolicies";
            this.pnlPolicies.Size = new System.Drawing.Size(249, 140);
            this.pnlPolicies.TabIndex = 13;
            // 
            // pnlUsers
            // 
            this.pnlUsers.Controls.Add(this.rptUsers);
            this.pnlUsers.Location = new System.Drawing.Point(4, 324);
            this.pnlUsers.Name = "pnlUsers";
            this.pnlUsers.Size = new System.Drawing.Size(249, 140);
            this.pnlUsers.TabIndex = 14;
            // 
            // rptUsers
            // 
            this.rptUsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rptUsers.Location = new System.Drawing.Point(0, 0);
            this.rptUsers.Name = "rptUsers";
            this.rptUsers.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("rptUsers.OcxState")));
            this.rptUsers.Size = new System.Drawing.Size(249, 140);
            this.rptUsers.TabIndex = 0;
            this.rptUsers.MouseUpEvent += new AxXtremeReportControl._DReportControlEvents_MouseUpEventHandler(this.rptUsers_MouseUpEvent);
            // 
            // frmNotifications
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(834, 628);
            this.Controls.Add(this.pnlUsers);
            this.Controls.Add(this.pnlPolicies);
            this.Controls.Add(this.pnlEvents);
            this.Controls.Add(this.pnlAlerts);
            this.Controls.Add(this.CmdBar1);
            this.Controls.Add(this.DkPane1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNotifications";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Notifications";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmNotifications_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmNotifications_FormClosed);
            this.Load += new System.EventHandler(this.frmNotifications_Load);
            this.pnlEvents.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rptEvents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rptPolicies)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rptAlerts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DkPane1)).EndInit();
            this.pnlAlerts.ResumeLayout(false);
            this.pnlPolicies.ResumeLayout(false);
            this.pnlUsers.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rptUsers)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
