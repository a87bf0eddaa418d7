namespace ObteTo.Gdm.Dialogs
{
  partial class frmVersioning
  {
    private System.ComponentModel.IContainer components = null;

    #region Windows Form Designer generated code
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVersioning));
      this.rptVersions = new AxXtremeReportControl.AxReportControl();
      this.CmdBar1 = new AxXtremeCommandBars.AxCommandBars();
      ((System.ComponentModel.ISupportInitialize)(this.rptVersions)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).BeginInit();
      this.SuspendLayout();
      //
      // rptVersions
      //
      this.rptVersions.Location = new System.Drawing.Point(12, 39);
      this.rptVersions.Name = "rptVersions";
      this.rptVersions.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("rptVersions.OcxState")));
      this.rptVersions.Size = new System.Drawing.Size(413, 226);
      this.rptVersions.TabIndex = 1;
      this.rptVersions.SelectionChanged += new System.EventHandler(this.rptVersions_SelectionChanged);
      this.rptVersions.MouseUpEvent += new AxXtremeReportControl._DReportControlEvents_MouseUpEventHandler(this.rptVersions_MouseUpEvent);
      this.rptVersions.DrawItem += new AxXtremeReportControl._DReportControlEvents_DrawItemEventHandler(this.rptVersions_DrawItem);
      //
      // CmdBar1
      //
      this.CmdBar1.Enabled = true;
      this.CmdBar1.Location = new System.Drawing.Point(12, 9);
      this.CmdBar1.Name = "CmdBar1";
      this.CmdBar1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("CmdBar1.OcxState")));
      this.CmdBar1.Size = new System.Drawing.Size(24, 24);
      this.CmdBar1.TabIndex = 0;
      this.CmdBar1.Execute += new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEventHandler(this.CmdBar1_Execute);
      this.CmdBar1.UpdateEvent += new AxXtremeCommandBars._DCommandBarsEvents_UpdateEventHandler(this.CmdBar1_UpdateEvent);
      this.CmdBar1.ResizeEvent += new System.EventHandler(this.CmdBar1_ResizeEvent);
      this.CmdBar1.ControlNotify += new AxXtremeCommandBars._DCommandBarsEvents_ControlNotifyEventHandler(this.CmdBar1_ControlNotify);
      //
      // frmVersioning
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(734, 411);
      this.Controls.Add(this.rptVersions);
      this.Controls.Add(this.CmdBar1);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmVersioning";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Previous Versions";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmVersioning_FormClosing);
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmVersioning_FormClosed);
      this.Load += new System.EventHandler(this.frmVersioning_Load);
      this.Shown += new System.EventHandler(this.frmVersioning_Shown);
      ((System.ComponentModel.ISupportInitialize)(this.rptVersions)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).EndInit();
      this.ResumeLayout(false);
    }
    #endregion

    internal AxXtremeReportControl.AxReportControl rptVersions;
    internal AxXtremeCommandBars.AxCommandBars CmdBar1;
  }
}
