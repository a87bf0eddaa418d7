#pragma warning disable 108, 114, 472, 612, 649

using ActiproSoftware.SyntaxEditor;
using AxXtremeCommandBars;
using AxXtremeDockingPane;
using AxXtremeReportControl;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.UI;
using Microsoft.VisualBasic;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using XtremeCommandBars;
using XtremeDockingPane;

namespace ObteTo.Gdm.Ide
{
	internal partial class frmFormulaView : IdeFormExt 
    {
        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code 

        internal System.Windows.Forms.Panel pnlSeries;
        internal System.Windows.Forms.Panel pnlVectors;
        internal AxXtremeDockingPane.AxDockingPane DkPane2;
        internal AxXtremeDockingPane.AxDockingPane DkPane3;
        internal AxXtremeCommandBars.AxCommandBars CmdBar1;
        internal AxXtremeDockingPane.AxDockingPane DkPane1;
        private XtremeCommandBars.CommandBarControl _CmdRun;
        private XtremeCommandBars.CommandBar _CmdPopup;
        private XtremeCommandBars.StatusBar _StatusBar;
        private XtremeCommandBars.StatusBarPane _StatusMsg;
        private XtremeCommandBars.StatusBarPane _StatusLine;
        private XtremeCommandBars.StatusBarPane _StatusColumn;
        private XtremeCommandBars.StatusBarPane _StatusInsert;
        private XtremeCommandBars.StatusBarPane _StatusProgress;
        internal ObteTo.Gdm.Controls.ErrorListView ErrorListView1;
        private ObteTo.Gdm.Extensibility.CodeEditorExt SeriesEditor1;
        private ObteTo.Gdm.Extensibility.SeriesDataChart SeriesDataChart1;
        private ObteTo.Gdm.Extensibility.CodeEditorExt VectorEditor1;
        private ObteTo.Gdm.Extensibility.VectorDataChart VectorDataChart1;
        internal ObteTo.Gdm.Extensibility.QuickFindReplace QuickFindReplace1;

        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(frmFormulaView));
			this.CmdBar1 = new AxXtremeCommandBars.AxCommandBars();
			this.DkPane1 = new AxXtremeDockingPane.AxDockingPane();
			this.pnlVectors = new System.Windows.Forms.Panel();
			this.DkPane3 = new AxXtremeDockingPane.AxDockingPane();
			this.DkPane2 = new AxXtremeDockingPane.AxDockingPane();
			this.pnlSeries = new System.Windows.Forms.Panel();
			this.ErrorListView1 = new ObteTo.Gdm.Controls.ErrorListView();
			this.QuickFindReplace1 = new ObteTo.Gdm.Extensibility.QuickFindReplace();
			((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DkPane1)).BeginInit();
			this.pnlVectors.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.DkPane3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DkPane2)).BeginInit();
			this.pnlSeries.SuspendLayout();
			this.SuspendLayout();
			// 
			// CmdBar1
			// 
			this.CmdBar1.Enabled = true;
			this.CmdBar1.Location = new System.Drawing.Point(12, 3);
			this.CmdBar1.Name = "CmdBar1";
			this.CmdBar1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("CmdBar1.OcxState")));
			this.CmdBar1.Size = new System.Drawing.Size(24, 24);
			this.CmdBar1.TabIndex = 0;
			this.CmdBar1.Execute += new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEventHandler(this.CmdBar1_Execute);
			this.CmdBar1.UpdateEvent += new AxXtremeCommandBars._DCommandBarsEvents_UpdateEventHandler(this.CmdBar1_UpdateEvent);
			// 
			// DkPane1
			// 
			this.DkPane1.Enabled = true;
			this.DkPane1.Location = new System.Drawing.Point(42, 3);
			this.DkPane1.Name = "DkPane1";
			this.DkPane1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("DkPane1.OcxState")));
			this.DkPane1.Size = new System.Drawing.Size(24, 24);
			this.DkPane1.TabIndex = 1;
			this.DkPane1.Action += new AxXtremeDockingPane._DDockingPaneEvents_ActionEventHandler(this.DkPane1_Action);
			// 
			// pnlVectors
			// 
			this.pnlVectors.Controls.Add(this.DkPane3);
			this.pnlVectors.Location = new System.Drawing.Point(397, 33);
			this.pnlVectors.Name = "pnlVectors";
			this.pnlVectors.Size = new System.Drawing.Size(375, 482);
			this.pnlVectors.TabIndex = 3;
			this.pnlVectors.Visible = false;
			// 
			// DkPane3
			// 
			this.DkPane3.Enabled = true;
			this.DkPane3.Location = new System.Drawing.Point(3, 3);
			this.DkPane3.Name = "DkPane3";
			this.DkPane3.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("DkPane3.OcxState")));
			this.DkPane3.Size = new System.Drawing.Size(24, 24);
			this.DkPane3.TabIndex = 0;
			// 
			// DkPane2
			// 
			this.DkPane2.Enabled = true;
			this.DkPane2.Location = new System.Drawing.Point(3, 3);
			this.DkPane2.Name = "DkPane2";
			this.DkPane2.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("DkPane2.OcxState")));
			this.DkPane2.Size = new System.Drawing.Size(24, 24);
			this.DkPane2.TabIndex = 0;
			// 
			// pnlSeries
			// 
			this.pnlSeries.Controls.Add(this.DkPane2);
			this.pnlSeries.Location = new System.Drawing.Point(12, 33);
			this.pnlSeries.Name = "pnlSeries";
			this.pnlSeries.Size = new System.Drawing.Size(382, 482);
			this.pnlSeries.TabIndex = 2;
			// 
			// ErrorListView1
			// 
			this.ErrorListView1.Location = new System.Drawing.Point(12, 521);
			this.ErrorListView1.Name = "ErrorListView1";
			this.ErrorListView1.ShowClearAll = true;
			this.ErrorListView1.ShowCopy = true;
			this.ErrorListView1.ShowLineInfo = true;
            this.ErrorListView1.EnableFilters = true;
            this.ErrorListView1.Size = new System.Drawing.Size(700, 99);
			this.ErrorListView1.TabIndex = 7;
			this.ErrorListView1.ItemDoubleClick += new ObteTo.Gdm.Controls.ErrorListEventHandler(this.ErrorListView1_ItemDoubleClick);
			// 
			// QuickFindReplace1
			// 
			this.QuickFindReplace1.Location = new System.Drawing.Point(598, 339);
			this.QuickFindReplace1.Name = "QuickFindReplace1";
			this.QuickFindReplace1.Padding = new System.Windows.Forms.Padding(2);
			this.QuickFindReplace1.Size = new System.Drawing.Size(274, 311);
			this.QuickFindReplace1.TabIndex = 9;
			this.QuickFindReplace1.StatusChanged += new OnStatusEventHandler(this.QuickFindReplace1_StatusChanged);
			// 
			// frmFormulaView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(884, 662);
			this.Controls.Add(this.CmdBar1);
			this.Controls.Add(this.QuickFindReplace1);
			this.Controls.Add(this.ErrorListView1);
			this.Controls.Add(this.pnlSeries);
			this.Controls.Add(this.pnlVectors);
			this.Controls.Add(this.DkPane1);
			this.Name = "frmFormulaView";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Formula Viewer";
			this.IdeSettingsChanged += new ObteTo.Gdm.Settings.OnSettingPageEventHandler(this.frmFormulaView_IdeSettingsChanged);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmFormulaView_FormClosing);
			this.Load += new System.EventHandler(this.frmFormulaView_Load);
			this.Shown += new System.EventHandler(this.frmFormulaView_Shown);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmFormulaView_HelpRequested);
			((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DkPane1)).EndInit();
			this.pnlVectors.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.DkPane3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DkPane2)).EndInit();
			this.pnlSeries.ResumeLayout(false);
			this.ResumeLayout(false);

        }
        #endregion

        #region Dispose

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

        #endregion
    }
}
