namespace ObteTo.Gcb.Extensibility
{
    partial class frmValidations
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmValidations));
            this.rptCurves = new AxXtremeReportControl.AxReportControl();
            this.dgvParams = new System.Windows.Forms.DataGridView();
            this.CmdBar1 = new AxXtremeCommandBars.AxCommandBars();
            this.pbStatus = new System.Windows.Forms.ProgressBar();
            this.DkPane1 = new AxXtremeDockingPane.AxDockingPane();
            this.pnlCurves = new System.Windows.Forms.Panel();
            this.lblParams = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.rptCurves)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvParams)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DkPane1)).BeginInit();
            this.pnlCurves.SuspendLayout();
            this.SuspendLayout();
            // 
            // rptCurves
            // 
            this.rptCurves.Location = new System.Drawing.Point(4, 3);
            this.rptCurves.Name = "rptCurves";
            this.rptCurves.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("rptCurves.OcxState")));
            this.rptCurves.Size = new System.Drawing.Size(572, 111);
            this.rptCurves.TabIndex = 0;
            this.rptCurves.TabStop = false;
            this.rptCurves.SelectionChanged += new System.EventHandler(this.rptCurves_SelectionChanged);
            this.rptCurves.ValueChanged += new AxXtremeReportControl._DReportControlEvents_ValueChangedEventHandler(this.rptCurves_ValueChanged);
            // 
            // dgvParams
            // 
            this.dgvParams.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvParams.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvParams.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvParams.Location = new System.Drawing.Point(8, 165);
            this.dgvParams.Name = "dgvParams";
            this.dgvParams.Size = new System.Drawing.Size(581, 200);
            this.dgvParams.TabIndex = 5;
            this.dgvParams.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvParams_CellValueChanged);
            this.dgvParams.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvParams_UserDeletedRow);
            this.dgvParams.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dgvParams_UserDeletingRow);
            this.dgvParams.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvParams_KeyDown);
            // 
            // CmdBar1
            // 
            this.CmdBar1.Enabled = true;
            this.CmdBar1.Location = new System.Drawing.Point(8, 12);
            this.CmdBar1.Name = "CmdBar1";
            this.CmdBar1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("CmdBar1.OcxState")));
            this.CmdBar1.Size = new System.Drawing.Size(24, 24);
            this.CmdBar1.TabIndex = 0;
            this.CmdBar1.Execute += new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEventHandler(this.CmdBar1_Execute);
            this.CmdBar1.UpdateEvent += new AxXtremeCommandBars._DCommandBarsEvents_UpdateEventHandler(this.CmdBar1_UpdateEvent);
            // 
            // pbStatus
            // 
            this.pbStatus.Location = new System.Drawing.Point(74, 12);
            this.pbStatus.Name = "pbStatus";
            this.pbStatus.Size = new System.Drawing.Size(100, 14);
            this.pbStatus.TabIndex = 2;
            this.pbStatus.Visible = false;
            // 
            // DkPane1
            // 
            this.DkPane1.Enabled = true;
            this.DkPane1.Location = new System.Drawing.Point(38, 12);
            this.DkPane1.Name = "DkPane1";
            this.DkPane1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("DkPane1.OcxState")));
            this.DkPane1.Size = new System.Drawing.Size(24, 24);
            this.DkPane1.TabIndex = 1;
            this.DkPane1.AttachPaneEvent += new AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEventHandler(this.DkPane1_AttachPaneEvent);
            // 
            // pnlCurves
            // 
            this.pnlCurves.Controls.Add(this.rptCurves);
            this.pnlCurves.Location = new System.Drawing.Point(8, 42);
            this.pnlCurves.Name = "pnlCurves";
            this.pnlCurves.Size = new System.Drawing.Size(581, 117);
            this.pnlCurves.TabIndex = 3;
            // 
            // lblParams
            // 
            this.lblParams.AutoEllipsis = true;
            this.lblParams.BackColor = System.Drawing.Color.Transparent;
            this.lblParams.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblParams.Location = new System.Drawing.Point(180, 13);
            this.lblParams.Name = "lblParams";
            this.lblParams.Size = new System.Drawing.Size(200, 16);
            this.lblParams.TabIndex = 6;
            this.lblParams.Text = "There are no parameters to configure";
            this.lblParams.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // frmValidations
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(734, 561);
            this.Controls.Add(this.lblParams);
            this.Controls.Add(this.pnlCurves);
            this.Controls.Add(this.CmdBar1);
            this.Controls.Add(this.pbStatus);
            this.Controls.Add(this.DkPane1);
            this.Controls.Add(this.dgvParams);
            this.Name = "frmValidations";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Validation Configuration";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmValidations_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmValidations_FormClosed);
            this.Load += new System.EventHandler(this.frmValidations_Load);
            this.Shown += new System.EventHandler(this.frmValidations_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.rptCurves)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvParams)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DkPane1)).EndInit();
            this.pnlCurves.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        internal AxXtremeReportControl.AxReportControl rptCurves;
        private System.Windows.Forms.DataGridView dgvParams;
        private AxXtremeCommandBars.AxCommandBars CmdBar1;
        private System.Windows.Forms.ProgressBar pbStatus;
        private AxXtremeDockingPane.AxDockingPane DkPane1;
        private System.Windows.Forms.Panel pnlCurves;
        private System.Windows.Forms.Label lblParams;
    }
}
