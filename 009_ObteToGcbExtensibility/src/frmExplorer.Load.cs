/*
 * Builds and tears down an explorer window made of two docking managers. The constructor creates
 * the browser helper and hooks its events before the form loads. The Load handler registers
 * actions, anchors the child controls, sets up the curves and versions reports, creates the
 * docking panes and subscribes to Manager events. The AttachPane handlers then place a panel or
 * the chart into each pane by its id. FormClosing undoes this in reverse: it unhooks events,
 * cancels background work and saves the browser, versions report and pane state that Load and
 * InitializeControls restore or create.
 */
using ObteTo.Gcb.API;
using System;
using System.Windows.Forms;
using ObteTo.Gdm;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using System.Drawing;
using ObteTo.Gdm.Core;
using XtremeDockingPane;
using XtremeReportControl;
using ObteTo.Gdm.Editors;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.UI;

namespace ObteTo.Gcb.Extensibility
{
    partial class frmExplorer : IdeFormExt
    {
        private void frmExplorer_Load(object sender, EventArgs e)
        {
            // Layout is suspended while sizes and anchors are set so the form lays out once, at
            // ResumeLayout, instead of after every change.
            SuspendLayout();
            SettingsManager.ApplyTheme(this);

            this.Icon = GlobalResources.LoadGlbResIcon(832);
            // The form takes the host's client size before the child panels are sized from it
            // below.
            this.Size = IdeCom.ClientSize;
            
            if (AppInfo.IsGcbRT)
            {
                this.Text = "Explorer";
            }

            // Two batches of numeric action ids are registered with AddActions, the second in a
            // separate call.
            AddActions(new int[] {
                 506, 505, 512, 1625, 
                 539, 950, 753, 754, 755, 751, 752, 758, 759, 952, 760, 762,
                 961, 956, 958, 954, 955, 959, 960, 500, 503, 510, 1512,
                  969, 523, 112001, 112009, 837, 112014, 112017, 112015, 112016, 1910, 112018,
                  1777, 1893, 1894, 1895, 1798, 1827, 112019, 112006, 112010, 977, 112004, 112011, 112024, 112022, 112023, 112026
            });
             
            AddActions(new int[] 
            { 1404, 1410, 1411, 1400, 558, 766, 938, 1417, 1414, 1415, 1439, 1463, 1464, 1465, 
                              1418, 1215, 1452, 1413, 1438, 1412, 921,
                              1421, 1429, 1423, 1424, 1420, 1432, 1476, 1473, 1436, 1425, 1422, 1430, 
                              1431, 1433, 1455, 1457, 1456, 1454, 1007, 1008, 1009, 1010, 1434, 1437,
                              1435, 1477, 1475, 1478,1474,1479,1902});

            //Layout Pane
            pnlBase.Location = new Point(0, 0);
            pnlBase.Size = ClientSize;
            pnlBase.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;

            cbCurves.Location = new Point(0, 0);
            cbCurves.Size = new Size(pnlBrowser.Width, 26);
            cbCurves.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            // The header strip is 26 high but the curves panel starts at y 25, so the two overlap
            // by one pixel; with a 400-pixel browser panel the curves panel is 375 high and ends
            // exactly at the bottom.
            pnlCurves.Location = new Point(0, 25);
            pnlCurves.Size = new Size(pnlBrowser.Width, pnlBrowser.Height - 25);
            pnlCurves.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;

            FiltersView1.Location = new Point(0, 0);
            FiltersView1.Size = pnlFltBase.ClientSize;
            FiltersView1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;

            rptCurves.Location = new Point(0, 0);
            rptCurves.Size = pnlRptBase.ClientSize;
            rptCurves.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;

            rptCurves.PreviewMode = true;
            rptCurves.EnableMarkup = true;
            rptCurves.ToolTipContext.Style = XTPToolTipStyle.xtpToolTipStandard;
            // Custom drawing is turned on before each row is painted.
            rptCurves.SetCustomDraw(XTPReportCustomDraw.xtpCustomBeforeDrawRow);
            rptCurves.Icons = ResourceManager.ReportIcons;
            rptCurves.PaintManager.TreeIndent = 10;
            // The preview text is indented and slightly offset from the row text, and drawn in a
            // smaller 8-point font on the next line.
            rptCurves.PaintManager.SetPreviewIndent(20, -3, +9, +1);
            rptCurves.PaintManager.PreviewTextFont.Size = 8;

            blProfiles.Location = new Point(0, 0);
            blProfiles.Size = new Size(pnlProfiles.Width, 15);
            blProfiles.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // The band list starts with one selected placeholder entry (id -1) prompting the user
            // to pick curves.
            blProfiles.Add(-1, " Select curves above", BandList.BandState.Selected);

            // The date picker sits at y 14, one pixel over the 15-high band list above it.
            DatePkr.Location = new Point(0, 14);
            DatePkr.Size = new Size(pnlProfiles.Width, DatePkr.Height);
            DatePkr.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            rptVersions.Location = new Point(0, 0);
            rptVersions.Size = pnlVersions.ClientSize;
            rptVersions.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            rptVersions.AllowEdit = false;
            rptVersions.MultipleSelection = true;

            //Icons & Preview
            rptVersions.Icons = ResourceManager.ReportIcons;
            rptVersions.PaintManager.HorizontalGridStyle = XTPReportGridStyle.xtpGridNoLines;
            // Columns are added by id 0 to 6; only the Name column is groupable, and the Modified
            // Reason column is the only text column that cannot be moved.
            rptVersions.Columns.Add(0, "Icon", 1700, "Icon", ReportColumnOption.Sortable | ReportColumnOption.Removable);
            rptVersions.Columns.Add(1, "Name", 100, ReportColumnOption.Groupable | ReportColumnOption.Sortable | ReportColumnOption.Removable | ReportColumnOption.Movable | ReportColumnOption.Width);
            rptVersions.Columns.Add(2, "Modified By", 100, ReportColumnOption.Sortable | ReportColumnOption.Removable | ReportColumnOption.Movable | ReportColumnOption.Width);
            rptVersions.Columns.Add(3, "Modified Date", 100, ReportColumnOption.Sortable | ReportColumnOption.Removable | ReportColumnOption.Movable | ReportColumnOption.Width);
            rptVersions.Columns.Add(4, "Modified Reason", 100, ReportColumnOption.Sortable | ReportColumnOption.Removable | ReportColumnOption.Width);
            rptVersions.Columns.Add(5, "Build Status", 100, ReportColumnOption.Sortable | ReportColumnOption.Removable | ReportColumnOption.Movable | ReportColumnOption.Width);
            rptVersions.Columns.Add(6, "Quality Status", 100, ReportColumnOption.Sortable | ReportColumnOption.Removable | ReportColumnOption.Movable | ReportColumnOption.Width);
            // Versions sort by the Name column (id 1) by default.
            rptVersions.SortOrder.Add(rptVersions.Columns[1]);


            //Pane Layout
            DkPane1.Options.DefaultPaneOptions = PaneOptions.PaneNoCloseable | PaneOptions.PaneNoFloatable | PaneOptions.PaneNoCaption;
            // Both managers hide the client area, so the docked panes fill the form.
            DkPane1.Options.HideClient = true;
            DkPane1.CreatePane(451, "Browser", 150, 520, DockingDirection.DockTopOf).SetMinSize(300, 188);
            // Each new pane is docked below an earlier one, looked up with get_Panes; pane 453 is
            // given a minimum height equal to its created height of 122.
            Pane p2 = DkPane1.CreatePane(453, 300, 122, DockingDirection.DockBottomOf, DkPane1.get_Panes(1));
            p2.Title = "Versions"; p2.Options = PaneOptions.PaneNoCaption;
            // The Versions pane is selected and then closed, so it is created but not shown when
            // the form opens.
            p2.MinTrackSize.Height = 122; p2.Select(); p2.Close();

            Pane p3 = DkPane1.CreatePane(455, 230, 300, DockingDirection.DockBottomOf, DkPane1.get_Panes(2));
            p3.Title = "DataChart"; p3.Options = PaneOptions.PaneNoCaption;
            // The DataChart pane is created the same way and also starts closed.
            p3.MinTrackSize.Height = 230; p3.Select(); p3.Close();

            DkPane2.Options.SyncActiveFloatingFrames = true;
            DkPane2.Options.DefaultPaneOptions = PaneOptions.PaneNoCloseable | PaneOptions.PaneNoFloatable | PaneOptions.PaneNoCaption;
            DkPane2.Options.HideClient = true;
            DkPane2.Options.UseSplitterTracker = false;
            DkPane2.PaintManager.HighlightActiveCaption = false;
            // The Filters pane is as tall as the filters view's minimum height, and that height is
            // also set as its limit so it cannot be resized smaller.
            Pane p0 = DkPane2.CreatePane(452, "Filters", FiltersView1.MinimumSize.Height, FiltersView1.MinimumSize.Height, DockingDirection.DockTopOf);
            p0.SetHeightLimit(FiltersView1.MinimumSize.Height);
            p0.Select(); p0.Close();

            // The second manager also uses id 451, which is matched in DkPane2_AttachPaneEvent to
            // the curves report panel, not to the browser panel used by DkPane1.
            DkPane2.CreatePane(451, "Curves", 100, 140, DockingDirection.DockBottomOf, DkPane2.get_Panes(1)).Select();
            Pane p4 = DkPane2.CreatePane(454, "Profiles", 100, 57, DockingDirection.DockBottomOf, DkPane2.get_Panes(2));
            // Minimum and maximum are both 57, which pins the Profiles pane to the height it is
            // created with.
            p4.SetHeightLimit(57, 57);
            p4.Select(); p4.Close();

            // The stored integer is cast straight to FiltersViewMode; when no setting exists the
            // default 0 is used.
            FiltersView1.ViewMode = (FiltersViewMode)SettingsManager.GetValueAsInteger("DefaultFiltersView", 0);
            FiltersView1.AllowViews = true;
            
            CurveDataChart1.Initialize(IdeApp);
            CurveDataChart1.Behavior = DataChartBehavior.None;

            // Saved layout is restored only after all columns exist, so it has columns to apply
            // to; FormClosing saves it back.
            SettingsManager.RestoreState(rptVersions);

            ResumeLayout();
            // Reading Handle here forces the window handle to exist, and its text form identifies
            // this form's view context.
            _DocViewInfo = new DocViewContext(DocView, Handle.ToString());

            Manager.OnProductFilters += new ExecutionEventHandler(Manager_OnProductFilters);
            Manager.OnCurveDefinition += new ExecutionEventHandler(Manager_OnCurveDefinition);
            Manager.OnShapeDefinition += new ExecutionEventHandler(Manager_OnShapeDefinition);
            Manager.OnRulePackage += new ExecutionEventHandler(Manager_OnRulePackage);
            Manager.OnScript += new ExecutionEventHandler(Manager_OnScript);
            rptCurves.Select();
        }

        /// <summary>
        /// The docking control asks for a window for each pane; the panel whose handle is returned
        /// becomes the pane's content.
        /// </summary>
        private void DkPane1_AttachPaneEvent(object sender, AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEvent e)
        {
            switch (e.item.Id)
            {
                case 451: e.item.Handle = pnlBrowser.Handle.ToInt32(); break;
                case 453: e.item.Handle = pnlVersions.Handle.ToInt32(); break;
                case 455: e.item.Handle = CurveDataChart1.Handle.ToInt32(); break;
                default: e.item.Handle = e.item.Handle; break;
            }
        }

        private void DkPane1_Action(object sender, AxXtremeDockingPane._DDockingPaneEvents_ActionEvent e)
        {
            if ((e.action == DockingPaneAction.PaneActionActivated) && (e.pane != null))
            {
                // When the Browser pane becomes active while Folders holds focus, focus moves to
                // the curves report.
                if ((e.pane.Id == 451) && (Folders.Focused)) rptCurves.Focus();
            }
        }
       

        private void DkPane2_AttachPaneEvent(object sender, AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEvent e)
        {
            switch (e.item.Id)
            {
                case 452: e.item.Handle = pnlFltBase.Handle.ToInt32(); break;
                case 451: e.item.Handle = pnlRptBase.Handle.ToInt32(); break;
                case 454: e.item.Handle = pnlProfiles.Handle.ToInt32(); break;
                default: e.item.Handle = e.item.Handle; break;
            }
        }
       
   
        /// <summary>
        /// Runs from the constructor, before Load, so the browser helper and its event wiring exist
        /// before the form is shown; it drives the curves report in folder mode and starts at page
        /// 0 with the default page size.
        /// </summary>
        private void InitializeControls()
        {
            //Initialize Ide Browser handler
            _IdeBrowser = new IdeBrowserExt(rptCurves, IdeViewMode.Folders);
            _IdeBrowser.Initialize(IdeCom, IdeApp);
            _IdeBrowser.SetPageInfo(GlobalSettings.DefaultPageSize, 0);

            FiltersView1.Initialize(Dialogs,ServerStore);
           
            _IdeBrowser.OnSearchResult += new SearchResultEventHandler(IdeBrowser_OnSearchResult);
            _IdeBrowser.OnFetchComplete += new EventHandler(IdeBrowser_OnFetchComplete);
            _IdeBrowser.OnPopulate += new EventHandler(IdeBrowser_OnPopulate);
            _IdeBrowser.OnRestoreState += new EventHandler(IdeBrowser_OnRestoreState);
            _IdeBrowser.OnStatusChanged += new EventHandler(IdeBrowser_OnStatusChanged);
        }


        private void frmExplorer_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Removing a newly created delegate works because delegates for the same method on the
            // same instance compare equal; unhooking first stops Manager events from reaching a
            // closing form.
            Manager.OnCurveDefinition -= new ExecutionEventHandler(Manager_OnCurveDefinition);
            Manager.OnShapeDefinition -= new ExecutionEventHandler(Manager_OnShapeDefinition);
            Manager.OnRulePackage -= new ExecutionEventHandler(Manager_OnRulePackage);
            Manager.OnScript -= new ExecutionEventHandler(Manager_OnScript);
            Manager.OnProductFilters -= new ExecutionEventHandler(Manager_OnProductFilters);

            // The delay timer is stopped and both background workers are cancelled before the view
            // context is cleared and browser state is saved.
            StopDelayTimer();

            CancelDocWorker();
            CancelCurveWorker();

            _DocViewInfo.Clear();

            if (_IdeBrowser != null)
            {
                _IdeBrowser.OnRestoreState -= new EventHandler(IdeBrowser_OnRestoreState);
                _IdeBrowser.OnPopulate -= new EventHandler(IdeBrowser_OnPopulate);
                _IdeBrowser.OnFetchComplete -= new EventHandler(IdeBrowser_OnFetchComplete);
                _IdeBrowser.OnSearchResult -= new SearchResultEventHandler(IdeBrowser_OnSearchResult);
                _IdeBrowser.OnStatusChanged -= new EventHandler(IdeBrowser_OnStatusChanged);

                // The browser is aborted before its state is saved.
                _IdeBrowser.Abort();
                _IdeBrowser.SaveState();
            }

            SettingsManager.SaveState(rptVersions);
            // Settings for the versions report are saved along with the pane layout.
            SaveViewPanesState();
        }

        public frmExplorer()
        {
            // Designer controls must exist before InitializeControls wraps rptCurves and
            // initializes FiltersView1.
            InitializeComponent();
            InitializeControls();
        }
    }
}
