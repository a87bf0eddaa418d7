/*
 * Declares the tab's six data charts and builds its designer controls, a base panel holding a
 * docking control, and attaches the form's IDE, load and shown event handlers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GDM = ObteTo.Gdm;

namespace ObteTo.Gdm.Ide
{
    partial class frmDataChartTab
    {
        private GDM.Extensibility.SeriesDataChart SeriesDataChart1;
        private GDM.Extensibility.VectorDataChart VectorDataChart1;
        private GDM.Extensibility.CurveDataChart CurveDataChart1;
        private GDM.Extensibility.MatrixDataChart MatrixDataChart1;
        private GDM.Extensibility.StructureDataChart StructureDataChart1;
        private GDM.Extensibility.AggregatedCurveDataChart AggregatedCurveDataChart1;

        private System.ComponentModel.IContainer components = null;

        internal System.Windows.Forms.Panel pnlBase;
        internal AxXtremeDockingPane.AxDockingPane DkPane1;

        /// <summary>
        /// Creates the panel and docking control with layout suspended, restoring the docking
        /// control's saved OcxState from resources between BeginInit and EndInit.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDataChartTab));
            this.pnlBase = new System.Windows.Forms.Panel();
            this.DkPane1 = new AxXtremeDockingPane.AxDockingPane();
            this.pnlBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DkPane1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBase
            // 
            this.pnlBase.Controls.Add(this.DkPane1);
            this.pnlBase.Location = new System.Drawing.Point(12, 12);
            this.pnlBase.Name = "pnlBase";
            this.pnlBase.Size = new System.Drawing.Size(39, 39);
            this.pnlBase.TabIndex = 0;
            // 
            // DkPane1
            // 
            this.DkPane1.Enabled = true;
            this.DkPane1.Location = new System.Drawing.Point(4, 3);
            this.DkPane1.Name = "DkPane1";
            this.DkPane1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("DkPane1.OcxState")));
            this.DkPane1.Size = new System.Drawing.Size(24, 24);
            this.DkPane1.TabIndex = 0;
            this.DkPane1.AttachPaneEvent += new AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEventHandler(this.DkPane1_AttachPaneEvent);
            // 
            // frmDataChartTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 762);
            this.Controls.Add(this.pnlBase);
            this.DoubleBuffered = true;
            this.Name = "frmDataChartTab";
            this.Text = "DataChart";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.IdeTab += new ObteTo.Gdm.Extensibility.IdeMenuTabEventHandler(this.frmDataChartTab_IdeTab);
            this.IdeCmdUpdate += new ObteTo.Gdm.Extensibility.IdeCmdUpdateEventHandler(this.frmDataChartTab_IdeCmdUpdate);
            this.IdeCmdExecute += new ObteTo.Gdm.Extensibility.IdeCmdExecuteEventHandler(this.frmDataChartTab_IdeCmdExecute);
            this.IdeSettingsChanged += new ObteTo.Gdm.Settings.OnSettingPageEventHandler(this.frmDataChartTab_IdeSettingsChanged);
            this.IdeInitiate += new System.EventHandler(this.frmDataChartTab_IdeInitiate);
            this.IdeChildActivate += new System.EventHandler(this.frmDataChartTab_IdeChildActivate);
            this.Load += new System.EventHandler(this.frmDataChartTab_Load);
            this.Shown += new System.EventHandler(this.frmExplorer_Shown);
            this.pnlBase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DkPane1)).EndInit();
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // Components are disposed only when disposing; base.Dispose sits in finally so it
                // runs even if that throws.
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
    }
}
