using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using AxXtremeDockingPane;
using AxXtremeReportControl;

using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Dialogs;

namespace ObteTo.Gcb.Extensibility
{
    // The explorer's designer part (used by its Load, which lays out and docks these
    // controls, its attach handlers, which put the panels into the panes, and the handlers its
    // other parts declare): creates the controls and binds the handlers.
    partial class frmExplorer
    {
        private void InitializeComponent()
        {
            this.components = new Container();
            this.pnlBase = new Panel();
            this.pnlBrowser = new Panel();
            this.cbCurves = new CaptionBar();
            this.pnlCurves = new Panel();
            this.DkPane1 = new AxDockingPane();
            this.DkPane2 = new AxDockingPane();
            this.pnlRptBase = new Panel();
            this.rptCurves = new AxReportControl();
            this.pnlFltBase = new Panel();
            this.FiltersView1 = new FiltersView();
            this.pnlProfiles = new Panel();
            this.blProfiles = new BandList();
            this.DatePkr = new OnDatePicker();
            this.pnlVersions = new Panel();
            this.rptVersions = new AxReportControl();
            this.CurveDataChart1 = new CurveDataChart();

            ((ISupportInitialize)this.DkPane1).BeginInit();
            ((ISupportInitialize)this.DkPane2).BeginInit();
            ((ISupportInitialize)this.rptCurves).BeginInit();
            ((ISupportInitialize)this.rptVersions).BeginInit();
            this.SuspendLayout();

            // Browser pane (451 of DkPane1): the caption over the curve panes of DkPane2.
            this.cbCurves.Name = "cbCurves";
            this.cbCurves.Text = "Curves";
            this.pnlCurves.Name = "pnlCurves";
            this.pnlCurves.Controls.Add(this.DkPane2);
            this.pnlBrowser.Name = "pnlBrowser";
            this.pnlBrowser.Controls.Add(this.pnlCurves);
            this.pnlBrowser.Controls.Add(this.cbCurves);

            // Curve list (451 of DkPane2), filters (452) and profiles with their on-dates (454).
            this.rptCurves.Name = "rptCurves";
            this.rptCurves.SelectionChanged += this.rptCurves_SelectionChanged;
            this.rptCurves.MouseUpEvent += this.rptCurves_MouseUpEvent;
            this.rptCurves.MouseDownEvent += this.rptCurves_MouseDownEvent;
            this.rptCurves.MouseMoveEvent += this.rptCurves_MouseMoveEvent;
            this.rptCurves.RowDblClick += this.rptCurves_RowDblClick;
            this.rptCurves.ValueChanged += this.rptCurves_ValueChanged;
            this.rptCurves.ValueChanging += this.rptCurves_ValueChanging;
            this.rptCurves.InplaceButtonDown += this.rptCurves_InplaceButtonDown;
            this.rptCurves.RequestEdit += this.rptCurves_RequestEdit;
            this.rptCurves.KeyDownEvent += this.rptCurves_KeyDownEvent;
            this.rptCurves.KeyUpEvent += this.rptCurves_KeyUpEvent;
            this.rptCurves.RowExpanded += this.rptCurves_RowExpanded;
            this.rptCurves.SortOrderChanged += this.rptCurves_SortOrderChanged;
            this.rptCurves.GetToolTipInfo += this.rptCurves_GetToolTipInfo;
            this.rptCurves.DrawItem += this.rptCurves_DrawItem;
            this.rptCurves.DrawPreviewItem += this.rptCurves_DrawPreviewItem;
            this.pnlRptBase.Name = "pnlRptBase";
            this.pnlRptBase.Controls.Add(this.rptCurves);

            this.FiltersView1.Name = "FiltersView1";
            this.FiltersView1.SelectionChanged += this.FiltersView1_SelectionChanged;
            this.FiltersView1.TogglePane += this.FiltersView1_TogglePane;
            this.FiltersView1.ViewChanging += this.FiltersView1_ViewChanging;
            this.FiltersView1.ViewChanged += this.FiltersView1_ViewChanged;
            this.pnlFltBase.Name = "pnlFltBase";
            this.pnlFltBase.Controls.Add(this.FiltersView1);

            this.blProfiles.Name = "blProfiles";
            this.DatePkr.Name = "DatePkr";
            this.DatePkr.SelectionChanged += this.DatePkr_SelectionChanged;
            this.pnlProfiles.Name = "pnlProfiles";
            this.pnlProfiles.Controls.Add(this.DatePkr);
            this.pnlProfiles.Controls.Add(this.blProfiles);

            // Versions (453 of DkPane1) and the curve chart (455).
            this.rptVersions.Name = "rptVersions";
            this.rptVersions.SelectionChanged += this.rptVersions_SelectionChanged;
            this.pnlVersions.Name = "pnlVersions";
            this.pnlVersions.Controls.Add(this.rptVersions);
            this.CurveDataChart1.Name = "CurveDataChart1";

            this.DkPane1.Name = "DkPane1";
            this.DkPane1.AttachPaneEvent += this.DkPane1_AttachPaneEvent;
            this.DkPane1.Action += this.DkPane1_Action;
            this.DkPane2.Name = "DkPane2";
            this.DkPane2.AttachPaneEvent += this.DkPane2_AttachPaneEvent;

            this.pnlBase.Name = "pnlBase";
            this.pnlBase.Controls.Add(this.DkPane1);
            this.pnlBase.Controls.Add(this.pnlBrowser);
            this.pnlBase.Controls.Add(this.pnlFltBase);
            this.pnlBase.Controls.Add(this.pnlRptBase);
            this.pnlBase.Controls.Add(this.pnlProfiles);
            this.pnlBase.Controls.Add(this.pnlVersions);
            this.pnlBase.Controls.Add(this.CurveDataChart1);

            // Form
            this.ClientSize = new Size(800, 600);
            this.Controls.Add(this.pnlBase);
            this.Name = "frmExplorer";
            this.Text = "Curve Explorer";
            this.Load += this.frmExplorer_Load;
            this.Shown += this.frmExplorer_Shown;
            this.FormClosing += this.frmExplorer_FormClosing;
            this.IdeCmdExecute += this.frmExplorer_IdeCmdExecute;
            this.IdeFolderClick += this.frmExplorer_IdeFolderClick;
            this.IdeFolderAfterSelect += this.frmExplorer_IdeFolderAfterSelect;
            this.IdeSettingsChanged += this.frmExplorer_IdeSettingsChanged;
            this.IdeInitiate += this.frmExplorer_IdeInitiate;
            this.IdeInitialized += this.frmExplorer_IdeInitialized;
            this.IdeDisconnecting += this.frmExplorer_IdeDisconnecting;
            this.IdePaneAction += this.frmExplorer_IdePaneAction;

            ((ISupportInitialize)this.DkPane1).EndInit();
            ((ISupportInitialize)this.DkPane2).EndInit();
            ((ISupportInitialize)this.rptCurves).EndInit();
            ((ISupportInitialize)this.rptVersions).EndInit();
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
