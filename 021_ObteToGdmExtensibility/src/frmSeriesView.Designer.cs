namespace ObteTo.Gdm.Extensibility
{
    partial class frmSeriesView
    {
        private System.ComponentModel.IContainer components;
        internal AxXtremeCommandBars.AxCommandBars CmdBar1;
        internal SeriesDataChart SeriesDataChart1;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSeriesView));
            this.CmdBar1 = new AxXtremeCommandBars.AxCommandBars();
            this.SeriesDataChart1 = new SeriesDataChart();
            ((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).BeginInit();
            this.SuspendLayout();
            // 
            // CmdBar1
            // 
            this.CmdBar1.Enabled = true;
            this.CmdBar1.Location = new System.Drawing.Point(12, 12);
            this.CmdBar1.Name = "CmdBar1";
            this.CmdBar1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("CmdBar1.OcxState")));
            this.CmdBar1.Size = new System.Drawing.Size(24, 24);
            this.CmdBar1.TabIndex = 0;
            this.CmdBar1.Execute += new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEventHandler(this.CmdBar1_Execute);
            this.CmdBar1.UpdateEvent += new AxXtremeCommandBars._DCommandBarsEvents_UpdateEventHandler(this.CmdBar1_UpdateEvent);
            this.CmdBar1.ResizeEvent += new System.EventHandler(this.CmdBar1_ResizeEvent);
            // 
            // SeriesDataChart1
            // 
            this.SeriesDataChart1.AllowDragPoint = false;
            this.SeriesDataChart1.BackColor = System.Drawing.SystemColors.Control;
            this.SeriesDataChart1.Location = new System.Drawing.Point(12, 42);
            this.SeriesDataChart1.Name = "SeriesDataChart1";
            this.SeriesDataChart1.Options = DataChartOption.DragPoint;
            this.SeriesDataChart1.Size = new System.Drawing.Size(710, 436);
            this.SeriesDataChart1.TabIndex = 1;
            // 
            // frmSeriesView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(734, 512);
            this.Controls.Add(this.SeriesDataChart1);
            this.Controls.Add(this.CmdBar1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSeriesView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Series Viewer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSeriesView_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmSeriesView_FormClosed);
            this.Load += new System.EventHandler(this.frmSeriesView_Load);
            this.Shown += new System.EventHandler(this.frmSeriesView_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
