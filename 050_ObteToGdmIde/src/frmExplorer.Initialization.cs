/*
 * Builds the explorer form and the wiring between its parts. InitializeComponent lays out the
 * panels, the rptModels report grid, the filter view and two docking-pane hosts.
 * InitializeControls then creates six data charts and the browser and model helpers, and
 * subscribes to their events. When a docking pane is attached, the AttachPaneEvent handlers look
 * up the pane id and give the pane the window handle of the matching panel or chart. The
 * constructor must call InitializeComponent before InitializeControls, because InitializeControls
 * uses rptModels and FiltersView1, which InitializeComponent creates.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Deployment.Application;

using Microsoft.Win32;
using ObteTo.Gdm.Resources;

using ObteTo.DataLibrary;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.WebSockets;

using XtremeReportControl;
using XtremeDockingPane;
using SearchOption = ObteTo.Gdm.Extensibility.SearchOption;
using Integration = AxXtremeDockingPane;
using ReportControl = AxXtremeReportControl;

namespace ObteTo.Gdm.Ide
{
    internal partial class frmExplorer : IdeFormExt, IBrowserCtlExt, IWorkspaceCtlExt, IPersistenceStore, IPersistence, IDataChartCtlExt
    {
        /// <summary>
        /// Field initializers run before the constructor body, so IdeBrowserExt is built with
        /// ViewByTypes unless this value changes first.
        /// </summary>
        private IdeViewMode _ViewMode = IdeViewMode.ViewByTypes;
        private IdeViewMode _AllowedViews = IdeViewMode.ViewByTypes;

        #region "Initialization"

        /// <summary>
        /// Gives each pane DkPane1 attaches the window it should host, looked up by pane id. The
        /// pane's Handle property takes an int, so each control's IntPtr handle goes through
        /// ToInt32.
        /// </summary>
        private void DkPane1_AttachPaneEvent(object sender, Integration._DDockingPaneEvents_AttachPaneEvent e)
        {
            if (e.item.Id == (int)fpPanes.UxrBrowser)
            {
                // pnlBrowser holds the caption bar, the filter and report panels, and pnlModels,
                // which carries the nested DkPane2.
                e.item.Handle = pnlBrowser.Handle.ToInt32();
            }
            else if (e.item.Id == (int)fpPanes.UxrSeriesDataChart)
            {
                e.item.Handle = SeriesDataChart1.Handle.ToInt32();
            }
            else if (e.item.Id == (int)fpPanes.UxrVectorDataChart)
            {
                e.item.Handle = VectorDataChart1.Handle.ToInt32();
            }
            else if (e.item.Id == (int)fpPanes.UxrCurveDataChart)
            {
                e.item.Handle = CurveDataChart1.Handle.ToInt32();
            }
            else if (e.item.Id == (int)fpPanes.UxrAggregatedCurveDataChart)
            {
                e.item.Handle = AggregatedCurveDataChart1.Handle.ToInt32();
            }
            else if (e.item.Id == (int)fpPanes.UxrMatrixDataChart)
            {
                e.item.Handle = MatrixDataChart1.Handle.ToInt32();
            }
            else if (e.item.Id == (int)fpPanes.UxrStructureDataChart)
            {
                e.item.Handle = StructureDataChart1.Handle.ToInt32();
            }
            else
            {
                // Assigning the handle to itself leaves it unchanged, so pane ids not listed here
                // keep whatever handle the pane already has.
                e.item.Handle = e.item.Handle;
            }
        }
        /// <summary>
        /// Reacts only to pane activation. When the browser pane becomes active while the Folders
        /// control has focus, focus moves to the rptModels grid.
        /// </summary>
        private void DkPane1_Action(object sender, AxXtremeDockingPane._DDockingPaneEvents_ActionEvent e)
        {
            IPane pane;

            if (e.action != DockingPaneAction.PaneActionActivated)
            {
                return;
            }
            // The as cast yields null for a pane that is not an IPane, and such panes are ignored.
            pane = e.pane as IPane;
            if (pane == null)
            {
                return;
            }

            if (pane.Id == (int)fpPanes.UxrBrowser)
            {
                if (this.Folders.Focused)
                {
                    rptModels.Focus();
                }
            }
        }

        /// <summary>
        /// The nested DkPane2 reuses the UxrBrowser id but hosts pnlRptBase, the report grid. Its
        /// filters pane hosts pnlFltBase, which contains FiltersView1.
        /// </summary>
        private void DkPane2_AttachPaneEvent(object sender, Integration._DDockingPaneEvents_AttachPaneEvent e)
        {
            if (e.item.Id == (int)fpPanes.UxrBrowser)
            {
                e.item.Handle = pnlRptBase.Handle.ToInt32();
            }
            else if (e.item.Id == (int)fpPanes.UxrViewFilters)
            {
                e.item.Handle = pnlFltBase.Handle.ToInt32();
            }
            else 
            {
                e.item.Handle = e.item.Handle;
            }
        }


        /// <summary>
        /// Creates the charts in code rather than in the designer. Layout is suspended around all
        /// six so that adding them causes a single layout pass at ResumeLayout. All six charts
        /// share the same two handlers, DataChart_OnException and DataChart_SkippedUris.
        /// </summary>
        private void InitializeControls()
        {
            this.SuspendLayout();

            // 
            // SeriesDataChart1
            // 
            this.SeriesDataChart1 = new SeriesDataChart();
            this.SeriesDataChart1.Name = "SeriesDataChart1";
            this.SeriesDataChart1.Location = new Point(50, 233);
            this.SeriesDataChart1.Size = new Size(388, 189);
            this.SeriesDataChart1.TabIndex = 2;
            this.Controls.Add(this.SeriesDataChart1);
            this.SeriesDataChart1.OnException += new ExceptionEventHandler(this.DataChart_OnException);
            this.SeriesDataChart1.OnSkippedUris += new OnSkippedUrisEventHandler(this.DataChart_SkippedUris);
            // The handlers are attached before Initialize, so any OnException or OnSkippedUris
            // that Initialize raises is already routed to this form.
            this.SeriesDataChart1.Initialize(this.IdeApp);

            // 
            // VectorDataChart1
            // 
            this.VectorDataChart1 = new VectorDataChart();
            this.VectorDataChart1.Name = "VectorDataChart1";
            this.VectorDataChart1.Location = new Point(444, 233);
            this.VectorDataChart1.Size = new Size(377, 189);
            this.VectorDataChart1.TabIndex = 3;
            this.Controls.Add(this.VectorDataChart1);
            this.VectorDataChart1.OnException += new ExceptionEventHandler(this.DataChart_OnException);
            this.VectorDataChart1.OnSkippedUris += new OnSkippedUrisEventHandler(this.DataChart_SkippedUris);
            this.VectorDataChart1.Initialize(this.IdeApp);

            // 
            // CurveDataChart1
            // 
            this.CurveDataChart1 = new CurveDataChart();
            this.CurveDataChart1.Name = "CurveDataChart1";
            this.CurveDataChart1.Location = new Point(50, 428);
            this.CurveDataChart1.Size = new Size(388, 189);
            this.CurveDataChart1.TabIndex = 4;
            this.Controls.Add(this.CurveDataChart1);
            this.CurveDataChart1.OnException += new ExceptionEventHandler(this.DataChart_OnException);
            this.CurveDataChart1.OnSkippedUris += new OnSkippedUrisEventHandler(this.DataChart_SkippedUris);
            this.CurveDataChart1.Initialize(this.IdeApp);

            // 
            // MatrixDataChart1
            // 
            this.MatrixDataChart1 = new MatrixDataChart();
            this.MatrixDataChart1.Name = "MatrixDataChart1";
            this.MatrixDataChart1.Location = new Point(29, 334);
            this.MatrixDataChart1.Size = new Size(388, 189);
            this.MatrixDataChart1.TabIndex = 6;
            this.Controls.Add(this.MatrixDataChart1);
            this.MatrixDataChart1.OnException += new ExceptionEventHandler(this.DataChart_OnException);
            this.MatrixDataChart1.OnSkippedUris += new OnSkippedUrisEventHandler(this.DataChart_SkippedUris);
            this.MatrixDataChart1.Initialize(this.IdeApp);

            // 
            // StructureDataChart1
            // 
            this.StructureDataChart1 = new StructureDataChart();
            this.StructureDataChart1.Name = "StructureDataChart1";
            this.StructureDataChart1.Location = new Point(470, 334);
            this.StructureDataChart1.Size = new Size(388, 189);
            this.StructureDataChart1.TabIndex = 7;
            this.Controls.Add(this.StructureDataChart1);
            this.StructureDataChart1.OnException += new ExceptionEventHandler(this.DataChart_OnException);
            this.StructureDataChart1.OnSkippedUris += new OnSkippedUrisEventHandler(this.DataChart_SkippedUris);
            this.StructureDataChart1.Initialize(this.IdeApp);

            // 
            // AggregatedCurveDataChart1
            // 
            this.AggregatedCurveDataChart1 = new AggregatedCurveDataChart();
            this.AggregatedCurveDataChart1.Name = "AggregatedCurveDataChart1";
            this.AggregatedCurveDataChart1.Location = new Point(444, 428);
            this.AggregatedCurveDataChart1.Size = new Size(377, 189);
            this.AggregatedCurveDataChart1.TabIndex = 5;
            this.Controls.Add(this.AggregatedCurveDataChart1);
            this.AggregatedCurveDataChart1.OnException += new ExceptionEventHandler(this.DataChart_OnException);
            this.AggregatedCurveDataChart1.OnSkippedUris += new OnSkippedUrisEventHandler(this.DataChart_SkippedUris);
            this.AggregatedCurveDataChart1.Initialize(this.IdeApp);

            this.ResumeLayout();

            // Kept in a field so that Plugins_OnChanged can be subscribed at the end of this
            // method.
            _Plugins = MyApp.IdeManager.Plugins;

            // The browser helper wraps rptModels with the current _ViewMode. SetPageInfo then
            // starts it with GlobalSettings.DefaultPageSize and 0.
            _IdeBrowser = new IdeBrowserExt(this.rptModels, _ViewMode);
            _IdeBrowser.Initialize(this.IdeCom, this.IdeApp);
            _IdeBrowser.SetPageInfo(GlobalSettings.DefaultPageSize, 0);

            this.FiltersView1.Initialize(this.IdeApp);

            // ModelManager receives both this form and _IdeBrowser, so the browser has to be built
            // first. Its Initialize is reached through the IHandler interface.
            _ModelMngr = new ModelManager(this, _IdeBrowser);
            ((IHandler)_ModelMngr).Initialize(this.IdeCom, this.IdeApp);

            // The default search is by subject, uses the ShIdeFindSubj menu id and the Expression
            // option.
            _SearchInfo = new SearchBarInfo(SearchKind.SearchBySubject, (int)fpMenus.ShIdeFindSubj, SearchOption.Expression);

            // These handlers are attached after Initialize and SetPageInfo, so they do not receive
            // events raised during those two calls.
            _IdeBrowser.OnSearchResult += this.IdeBrowser_OnSearchResult;
            _IdeBrowser.OnFetchComplete += this.IdeBrowser_OnFetchComplete;
            _IdeBrowser.OnPopulate += this.IdeBrowser_OnPopulate;
            _IdeBrowser.OnRestoreState += this.IdeBrowser_OnRestoreState;
            _IdeBrowser.OnStatusChanged += this.IdeBrowser_OnStatusChanged;

            this.Data.OnFormula += Data_OnFormula;

            _Plugins.OnChanged += Plugins_OnChanged;
        }

        /// <summary>
        /// The calls run in a fixed order: designer controls first, then the controls that depend
        /// on them, then the view mode information.
        /// </summary>
        public frmExplorer()
        {
            InitializeComponent();
            InitializeControls();

            // Created last, after every control exists.
            _ViewInfo = new ViewModeInfo();
            _ViewInfo.Initialize();
        }

        #endregion

        #region "Windows Form Designer generated code"

        /// <summary>
        /// Builds the control tree. pnlBase holds DkPane1. pnlBrowser holds pnlFltBase with
        /// FiltersView1, the cbModels caption bar, pnlRptBase with rptModels, and pnlModels with
        /// DkPane2. Each ActiveX control loads its OcxState from the form resources between
        /// BeginInit and EndInit. FiltersView1.StatusChanged shares IdeBrowser_OnStatusChanged with
        /// the browser helper.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExplorer));
            this.pnlBrowser = new System.Windows.Forms.Panel();
            this.pnlFltBase = new System.Windows.Forms.Panel();
            this.FiltersView1 = new FiltersViewExt();
            this.cbModels = new ObteTo.Gdm.Controls.CaptionBar();
            this.pnlRptBase = new System.Windows.Forms.Panel();
            this.rptModels = new ReportControl.AxReportControl();
            this.pnlModels = new System.Windows.Forms.Panel();
            this.DkPane2 = new Integration.AxDockingPane();
            this.pnlBase = new System.Windows.Forms.Panel();
            this.DkPane1 = new Integration.AxDockingPane();
            this.pnlBrowser.SuspendLayout();
            this.pnlFltBase.SuspendLayout();
            this.pnlRptBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rptModels)).BeginInit();
            this.pnlModels.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DkPane2)).BeginInit();
            this.pnlBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DkPane1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBrowser
            // 
            this.pnlBrowser.Controls.Add(this.pnlFltBase);
            this.pnlBrowser.Controls.Add(this.cbModels);
            this.pnlBrowser.Controls.Add(this.pnlRptBase);
            this.pnlBrowser.Controls.Add(this.pnlModels);
            this.pnlBrowser.Location = new System.Drawing.Point(53, 8);
            this.pnlBrowser.Name = "pnlBrowser";
            this.pnlBrowser.Size = new System.Drawing.Size(768, 240);
            this.pnlBrowser.TabIndex = 1;
            // 
            // pnlFltBase
            // 
            this.pnlFltBase.Controls.Add(this.FiltersView1);
            this.pnlFltBase.Location = new System.Drawing.Point(48, 36);
            this.pnlFltBase.Name = "pnlFltBase";
            this.pnlFltBase.Size = new System.Drawing.Size(717, 48);
            this.pnlFltBase.TabIndex = 2;
            // 
            // FiltersView1
            // 
            this.FiltersView1.AllowViews = true;
            this.FiltersView1.Location = new System.Drawing.Point(3, 4);
            this.FiltersView1.MenuButtonForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.FiltersView1.MenuButtonHoverColor = System.Drawing.SystemColors.ControlText;
            this.FiltersView1.Name = "FiltersView1";
            this.FiltersView1.Size = new System.Drawing.Size(711, 40);
            this.FiltersView1.TabIndex = 0;
            this.FiltersView1.TabStop = false;
            this.FiltersView1.SelectionChanged += new System.EventHandler(this.FiltersView1_SelectionChanged);
            this.FiltersView1.TogglePane += new System.EventHandler(this.FiltersView1_TogglePane);
            this.FiltersView1.ViewChanging += new System.EventHandler(this.FiltersView1_ViewChanging);
            this.FiltersView1.ViewChanged += new System.EventHandler(this.FiltersView1_ViewChanged);
            this.FiltersView1.StatusChanged += new System.EventHandler(this.IdeBrowser_OnStatusChanged);
            // 
            // cbModels
            // 
            this.cbModels.BottomBorderColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.cbModels.EndColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.cbModels.Image = null;
            this.cbModels.InfoText = null;
            this.cbModels.InfoTextVisible = true;
            this.cbModels.Location = new System.Drawing.Point(3, 4);
            this.cbModels.Name = "cbModels";
            this.cbModels.Size = new System.Drawing.Size(762, 26);
            this.cbModels.StartColor = System.Drawing.Color.White;
            this.cbModels.TabIndex = 0;
            this.cbModels.TopBorderColor = System.Drawing.Color.White;
            // 
            // pnlRptBase
            // 
            this.pnlRptBase.Controls.Add(this.rptModels);
            this.pnlRptBase.Location = new System.Drawing.Point(48, 94);
            this.pnlRptBase.Name = "pnlRptBase";
            this.pnlRptBase.Size = new System.Drawing.Size(717, 135);
            this.pnlRptBase.TabIndex = 3;
            // 
            // rptModels
            // 
            this.rptModels.Location = new System.Drawing.Point(3, 4);
            this.rptModels.Name = "rptModels";
            this.rptModels.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("rptModels.OcxState")));
            this.rptModels.Size = new System.Drawing.Size(711, 128);
            this.rptModels.TabIndex = 0;
            this.rptModels.TabStop = false;
            this.rptModels.RowDblClick += new ReportControl._DReportControlEvents_RowDblClickEventHandler(this.rptModels_RowDblClick);
            this.rptModels.SelectionChanged += new System.EventHandler(this.rptModels_SelectionChanged);
            this.rptModels.KeyDownEvent += new ReportControl._DReportControlEvents_KeyDownEventHandler(this.rptModels_KeyDownEvent);
            this.rptModels.KeyUpEvent += new ReportControl._DReportControlEvents_KeyUpEventHandler(this.rptModels_KeyUpEvent);
            this.rptModels.SortOrderChanged += new System.EventHandler(this.rptModels_SortOrderChanged);
            this.rptModels.ValueChanged += new ReportControl._DReportControlEvents_ValueChangedEventHandler(this.rptModels_ValueChanged);
            this.rptModels.InplaceButtonDown += new ReportControl._DReportControlEvents_InplaceButtonDownEventHandler(this.rptModels_InplaceButtonDown);
            this.rptModels.MouseMoveEvent += new ReportControl._DReportControlEvents_MouseMoveEventHandler(this.rptModels_MouseMoveEvent);
            this.rptModels.MouseDownEvent += new ReportControl._DReportControlEvents_MouseDownEventHandler(this.rptModels_MouseDownEvent);
            this.rptModels.MouseUpEvent += new ReportControl._DReportControlEvents_MouseUpEventHandler(this.rptModels_MouseUpEvent);
            this.rptModels.DrawItem += new ReportControl._DReportControlEvents_DrawItemEventHandler(this.rptModels_DrawItem);
            this.rptModels.RowExpanded += new ReportControl._DReportControlEvents_RowExpandedEventHandler(this.rptModels_RowExpanded);
            this.rptModels.RequestEdit += new ReportControl._DReportControlEvents_RequestEditEventHandler(this.rptModels_RequestEdit);
            this.rptModels.ValueChanging += new ReportControl._DReportControlEvents_ValueChangingEventHandler(this.rptModels_ValueChanging);
            this.rptModels.DrawPreviewItem += new ReportControl._DReportControlEvents_DrawPreviewItemEventHandler(this.rptModels_DrawPreviewItem);
            this.rptModels.GetToolTipInfo += new ReportControl._DReportControlEvents_GetToolTipInfoEventHandler(this.rptModels_GetToolTipInfo);
            // 
            // pnlModels
            // 
            this.pnlModels.AllowDrop = true;
            this.pnlModels.Controls.Add(this.DkPane2);
            this.pnlModels.Location = new System.Drawing.Point(3, 36);
            this.pnlModels.Name = "pnlModels";
            this.pnlModels.Size = new System.Drawing.Size(39, 39);
            this.pnlModels.TabIndex = 1;
            // 
            // DkPane2
            // 
            this.DkPane2.Enabled = true;
            this.DkPane2.Location = new System.Drawing.Point(4, 3);
            this.DkPane2.Name = "DkPane2";
            this.DkPane2.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("DkPane2.OcxState")));
            this.DkPane2.Size = new System.Drawing.Size(24, 24);
            this.DkPane2.TabIndex = 0;
            this.DkPane2.AttachPaneEvent += new Integration._DDockingPaneEvents_AttachPaneEventHandler(this.DkPane2_AttachPaneEvent);
            // 
            // pnlBase
            // 
            this.pnlBase.AllowDrop = true;
            this.pnlBase.Controls.Add(this.DkPane1);
            this.pnlBase.Location = new System.Drawing.Point(8, 8);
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
            this.DkPane1.AttachPaneEvent += new Integration._DDockingPaneEvents_AttachPaneEventHandler(this.DkPane1_AttachPaneEvent);
            this.DkPane1.Action += new Integration._DDockingPaneEvents_ActionEventHandler(this.DkPane1_Action);
            // 
            // frmExplorer
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 762);
            this.Controls.Add(this.pnlBase);
            this.Controls.Add(this.pnlBrowser);
            this.DoubleBuffered = true;
            this.Name = "frmExplorer";
            this.Text = "Explorer";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.IdeFolderClick += new IdeFolderNodeClickEventHandler(this.frmExplorer_IdeFolderClick);
            this.IdeFolderAfterSelect += new IdeFolderAfterSelectEventHandler(this.frmExplorer_IdeFolderAfterSelect);
            this.IdeFolderBeforeSelect += new IdeFolderBeforeSelectEventHandler(this.frmExplorer_IdeFolderBeforeSelect);
            this.IdePaneAction += new IdePaneActionEventHandler(this.frmExplorer_IdePaneAction);
            this.IdeMenuNotify += new IdeMenuNotifyEventHandler(this.frmExplorer_IdeMenuNotify);
            this.IdeCmdUpdate += new IdeCmdUpdateEventHandler(this.frmExplorer_IdeCmdUpdate);
            this.IdeCmdExecute += new IdeCmdExecuteEventHandler(this.frmExplorer_IdeCmdExecute);
            this.IdeImported += new ExecutionEventHandler(this.frmExplorer_IdeImported);
            this.IdeItemExecution += new ExecutionEventHandler(this.frmExplorer_IdeItemExecution);
            this.IdeSettingsChanged += new OnSettingPageEventHandler(this.frmExplorer_IdeSettingsChanged);
            this.IdeInitiate += new System.EventHandler(this.frmExplorer_IdeInitiate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmExplorer_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmExplorer_FormClosed);
            this.Load += new System.EventHandler(this.frmExplorer_Load);
            this.Shown += new System.EventHandler(this.frmExplorer_Shown);
            this.pnlBrowser.ResumeLayout(false);
            this.pnlFltBase.ResumeLayout(false);
            this.pnlRptBase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rptModels)).EndInit();
            this.pnlModels.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DkPane2)).EndInit();
            this.pnlBase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DkPane1)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The finally block makes base.Dispose run even if disposing the components container
        /// throws.
        /// </summary>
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

        #endregion
    }
}
