namespace ObteTo.Gcb.Extensibility
{
	partial class frmCurveHierarchy
	{
		private System.ComponentModel.IContainer components;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCurveHierarchy));
			this.CmdBar1 = new AxXtremeCommandBars.AxCommandBars();
			this.pnlBase = new System.Windows.Forms.Panel();
			this.rptCurves = new AxXtremeReportControl.AxReportControl();
			((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).BeginInit();
			this.pnlBase.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rptCurves)).BeginInit();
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
			this.CmdBar1.UpdateEvent += new AxXtremeCommandBars._DCommandBarsEvents_UpdateEventHandler(this.CmdBar1_UpdateEvent);
			this.CmdBar1.ResizeEvent += new System.EventHandler(this.CmdBar1_ResizeEvent);
			this.CmdBar1.ControlNotify += new AxXtremeCommandBars._DCommandBarsEvents_ControlNotifyEventHandler(this.CmdBar1_ControlNotify);
			// 
			// pnlBase
			// 
			this.pnlBase.Controls.Add(this.rptCurves);
			this.pnlBase.Location = new System.Drawing.Point(12, 42);
			this.pnlBase.Name = "pnlBase";
			this.pnlBase.Size = new System.Drawing.Size(557, 158);
			this.pnlBase.TabIndex = 2;
			// 
			// rptCurves
			// 
			this.rptCurves.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rptCurves.Location = new System.Drawing.Point(0, 0);
			this.rptCurves.Name = "rptCurves";
			this.rptCurves.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("rptCurves.OcxState")));
			this.rptCurves.Size = new System.Drawing.Size(557, 158);
			this.rptCurves.TabIndex = 1;
			this.rptCurves.KeyDownEvent += new AxXtremeReportControl._DReportControlEvents_KeyDownEventHandler(this.rptProducts_KeyDownEvent);
			this.rptCurves.KeyUpEvent += new AxXtremeReportControl._DReportControlEvents_KeyUpEventHandler(this.rptCurves_KeyUpEvent);
			this.rptCurves.MouseUpEvent += new AxXtremeReportControl._DReportControlEvents_MouseUpEventHandler(this.rptCurves_MouseUpEvent);
			this.rptCurves.DrawItem += new AxXtremeReportControl._DReportControlEvents_DrawItemEventHandler(this.rptCurves_DrawItem);
			// 
			// frmCurveHierarchy
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(971, 701);
			this.Controls.Add(this.pnlBase);
			this.Controls.Add(this.CmdBar1);
			this.Name = "frmCurveHierarchy";
			this.Text = "Curve Hierarchy";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCurveHierarchy_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmCurveHierarchy_FormClosed);
			this.Load += new System.EventHandler(this.frmCurveHierarchy_Load);
			this.Shown += new System.EventHandler(this.frmCurveHierarchy_Shown);
			((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).EndInit();
			this.pnlBase.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.rptCurves)).EndInit();
			this.ResumeLayout(false);
		}

		private AxXtremeCommandBars.AxCommandBars CmdBar1;
		private System.Windows.Forms.Panel pnlBase;
		internal AxXtremeReportControl.AxReportControl rptCurves;
	}
}
