/*
 * Hosts six data charts (series, vectors, curves, aggregated curves, matrices and structures) as
 * panes of one docking control in an IDE tab, and routes model URIs and IDE commands to them. The
 * constructor creates the charts; Load then builds and arranges the panes from the tab info, and
 * the attach event gives each pane its chart's window handle. When the form is shown, the stored
 * URIs are split by base type, each group goes to its chart, and the pane of the first accepting
 * type is selected. Command, settings, exception and skipped-URI events are forwarded between the
 * IDE and the charts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Extensibility;
using GDM = ObteTo.Gdm;

using XtremeCommandBars;
using XtremeDockingPane;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.API;

namespace ObteTo.Gdm.Ide
{
    internal partial class frmDataChartTab : IdeFormExt, IDataChartCtlExt
    {
        /// <summary>
        /// Set once in the constructor; supplies the tab name, pane layout, range URIs and the URIs
        /// loaded when the form is first shown.
        /// </summary>
        private readonly DataChartTabInfo _TabInfo;

        /// <summary>
        /// Hides the base property and casts it to the implementation that provides ShowSkippedUris
        /// and ShowExceptions, which the chart event handlers call.
        /// </summary>
        public new IdeErrorListImpl ErrorList { get { return (IdeErrorListImpl)base.ErrorList; } }
        public DataChartTabInfo TabInfo { get { return _TabInfo; } }

        public frmDataChartTab(DataChartTabInfo tabInfo)
        {
            InitializeComponent();
            // InitializeComponent builds the panel and docking control, then InitializeControls
            // creates the six charts; both run before _TabInfo is assigned, so neither may read
            // it, and the charts exist before Load and the pane attach event use them.
            InitializeControls();

            _TabInfo = tabInfo;
        }

        #region IDataChartCtlExt Implementation

        public bool AddToChart(string uri)
        {
            // Only a single model URI is passed on, through the overload that validates and
            // activates; any other string returns false without touching the charts.
            return UriBase.IsModelUri(uri) ? AddToChart(new string[] { uri }) : false;
        }

        public bool AddToChart(IEnumerable<string> uris)
        {
            return AddToChart(uris, true, true);
        }

        public bool AddToChart(IEnumerable<string> uris, bool validate, bool activate)
        {
            BaseTypeAttribute retval = BaseTypeAttribute.None;
            WaitCursor.Show();

            if (validate)
            {
                // Keeps only URIs that pass validation; when VersionInfo reports at least 4.4.4 no
                // extra criteria are used, otherwise curve and matrix inputs are also checked.
                uris = ObteTo.Gdm.API.ModelUri.GetValidUris(API.ValidateUris(uris, VersionInfo.IsGreaterThanEqualTo("4.4.4") ? ValidationCriteriaOption.None : (ValidationCriteriaOption.CurveInputs | ValidationCriteriaOption.MatrixInputs)));
            }

            // Materialized once so each ModelUri helper below picks its own subset from the same
            // array instead of enumerating the input again.
            var uriArray = uris.ToArray();
            // Each base type goes to its own chart, and a flag is set only when that chart reports
            // success, so retval names every type that accepted URIs. For example, if the series
            // and matrix charts both accept theirs, retval becomes Series | Matrix and the method
            // returns true.
            if (AddToChart(ObteTo.Gdm.API.ModelUri.GetSeriesUris(uriArray), BaseTypeAttribute.Series))
            {
                retval |= BaseTypeAttribute.Series;
            }


            if (AddToChart(ObteTo.Gdm.API.ModelUri.GetVectorUris(uriArray), BaseTypeAttribute.Vector))
            {
                retval |= BaseTypeAttribute.Vector;
            }

            if (AddToChart(ObteTo.Gdm.API.ModelUri.GetAggregatedCurveUris(uriArray), BaseTypeAttribute.AggregatedCurve))
            {
                retval |= BaseTypeAttribute.AggregatedCurve;
            }

            // Curves are picked out with the generic helper and BaseType.Curve rather than a
            // dedicated getter.
            if (AddToChart(ObteTo.Gdm.API.ModelUri.GetModelUris(uriArray, BaseType.Curve), BaseTypeAttribute.Curve))
            {
                retval |= BaseTypeAttribute.Curve;
            }

            if (AddToChart(ObteTo.Gdm.API.ModelUri.GetMatrixUris(uriArray), BaseTypeAttribute.Matrix))
            {
                retval |= BaseTypeAttribute.Matrix;
            }

            if (AddToChart(ObteTo.Gdm.API.ModelUri.GetStructureUris(uriArray), BaseTypeAttribute.Structure))
            {
                retval |= BaseTypeAttribute.Structure;
            }

            if (activate)
            {
                // Only one pane is brought forward, and ActivateChartTab tests Curve before
                // AggregatedCurve, unlike the adding order above; with Series | Matrix the series
                // pane is selected.
                ActivateChartTab(retval);
            }

            // True when at least one chart accepted URIs; false also when validation left nothing.
            return retval != 0;
        }

        /// <summary>
        /// Routes the whole collection to the one chart for baseType; an empty collection or a base
        /// type without a chart returns false before any chart is called.
        /// </summary>
        public bool AddToChart(IEnumerable<string> uris, BaseType baseType)
        {
            var uriArray = uris.AsArray();
            if (uriArray.Length == 0)
            {
                return false;
            }

            switch (baseType)
            {
                case BaseType.NumericSeries:
                    // The chart's AddModels result becomes this method's result.
                    return SeriesDataChart1.AddModels(uriArray);

                case BaseType.NumericVector:
                    return VectorDataChart1.AddModels(uriArray);

                case BaseType.AggregatedCurve:
                    return AggregatedCurveDataChart1.AddModels(uriArray);

                case BaseType.Curve:
                    return CurveDataChart1.AddModels(uriArray);

                case BaseType.Matrix:
                    return MatrixDataChart1.AddModels(uriArray);

                case BaseType.Structure:
                    return StructureDataChart1.AddModels(uriArray);

                default:
                    return false;
            }
        }

        /// <summary>
        /// Only the first set flag, tested in the order series, vector, aggregated curve, curve,
        /// matrix, structure, receives the URIs, and that chart's result is returned; for Vector |
        /// Matrix only the vector chart is called. An empty collection or no recognized flag
        /// returns false.
        /// </summary>
        public bool AddToChart(IEnumerable<string> uris, BaseTypeAttribute attributes)
        {
            var uriArray = uris.AsArray();
            if (uriArray.Length == 0)
            {
                return false;
            }

            if (attributes.HasFlag(BaseTypeAttribute.Series))
            {
                return SeriesDataChart1.AddModels(uriArray);
            }

            if (attributes.HasFlag(BaseTypeAttribute.Vector))
            {
                return VectorDataChart1.AddModels(uriArray);
            }

            if (attributes.HasFlag(BaseTypeAttribute.AggregatedCurve))
            {
                return AggregatedCurveDataChart1.AddModels(uriArray);
            }

            if (attributes.HasFlag(BaseTypeAttribute.Curve))
            {
                return CurveDataChart1.AddModels(uriArray);
            }

            if (attributes.HasFlag(BaseTypeAttribute.Matrix))
            {
                return MatrixDataChart1.AddModels(uriArray);
            }

            if (attributes.HasFlag(BaseTypeAttribute.Structure))
            {
                return StructureDataChart1.AddModels(uriArray);
            }

            return false;
        }

        /// <summary>
        /// Selects the pane for the first flag found, in the order series, vector, curve,
        /// aggregated curve, matrix, structure, then recalculates that chart's layout; with no flag
        /// set nothing changes.
        /// </summary>
        private void ActivateChartTab(BaseTypeAttribute type)
        {
            if (type.HasFlag(BaseTypeAttribute.Series))
            {
                DkPane1.SelectPane(453);
                SeriesDataChart1.RecalcLayout();
            }
            else if (type.HasFlag(BaseTypeAttribute.Vector))
            {
                DkPane1.SelectPane(454);
                VectorDataChart1.RecalcLayout();
            }
            else if (type.HasFlag(BaseTypeAttribute.Curve))
            {
                DkPane1.SelectPane(455);
                CurveDataChart1.RecalcLayout();
            }
            else if (type.HasFlag(BaseTypeAttribute.AggregatedCurve))
            {
                DkPane1.SelectPane(456);
                AggregatedCurveDataChart1.RecalcLayout();
            }
            else if (type.HasFlag(BaseTypeAttribute.Matrix))
            {
                DkPane1.SelectPane(457);
                MatrixDataChart1.RecalcLayout();
            }
            else if (type.HasFlag(BaseTypeAttribute.Structure))
            {
                DkPane1.SelectPane(458);
                StructureDataChart1.RecalcLayout();
            }
        }

        /// <summary>
        /// Handles the skipped uris event.
        /// </summary>
        private void DataChart_SkippedUris(object sender, SkippedUrisEventArgs e)
        {
            // URIs skipped for having no valid data are sent back through the add-all overload
            // without validation, and their pane is activated only when the event was not already
            // handled.
            AddToChart(new StringCollection(e.GetUris(SkippedReason.NoValidDataFound)), false, !e.Handled);
            // The skip is reported under this tab's text and the display name of the chart that
            // raised the event.
            ErrorList.ShowSkippedUris(Text, ((IDataChart)sender).DisplayName, e);
        }

        /// <summary>
        /// Handles the exception event.
        /// </summary>
        private void DataChart_OnException(object sender, ExceptionEventArgs e)
        {
            // Shared by all six charts; the sender is cast to IDataChart so the exceptions are
            // labelled with that chart's display name.
            ErrorList.ShowExceptions(Text, ((IDataChart)sender).DisplayName, e);
        }

        #endregion IDataChartCtlExt Implementation

        #region Ide Event Handlers

        private void frmDataChartTab_IdeTab(object sender, IdeMenuTabEventArgs e)
        {
            // Acts only on a right-click on this tab while it is the active one.
            if (IsActiveTab() && e.Action == IdeMenuTabAction.RightClick)
            {
                var menu = Menus.ContextMenu;
                // The shared IDE context menu is cleared so only the Rename entry appears.
                menu.Clear();
                menu.AddEx(XTPControlType.xtpControlButton, 763, "Rename");

                // TPM_RETURNCMD makes ShowPopup return the chosen command id instead of
                // dispatching it, so the rename runs only when that id equals the one given to the
                // Rename button.
                if (menu.ShowPopup(XTPTrackPopupFlags.TPM_RETURNCMD) == 763)
                {
                    MyApp.IdeWindows.RenameTab(this);
                }
            }
        }

        /// <summary>
        /// Handles the ide settings changed event.
        /// </summary>
        private void frmDataChartTab_IdeSettingsChanged(object sender, SettingEventArgs e)
        {
            // Layout is suspended so the several chart updates lay out once at ResumeLayout; a key
            // not listed below leaves every chart untouched.
            SuspendLayout();
            switch (e.Key)
            {
                case "Settings.VisualThemes":
                    // A theme change is applied to the docking control too, then every chart
                    // refreshes its settings.
                    SettingsManager.ApplyTheme(DkPane1);
                    SeriesDataChart1.UpdateSettings();
                    VectorDataChart1.UpdateSettings();
                    CurveDataChart1.UpdateSettings();
                    AggregatedCurveDataChart1.UpdateSettings();
                    MatrixDataChart1.UpdateSettings();
                    StructureDataChart1.UpdateSettings();
                    break;

                // Settings shared by all chart kinds refresh every chart; each per-type key below
                // refreshes only its matching chart.
                case "Settings.ChartViewer":
                case "Settings.ChartViewer.DataChart":
                case "Settings.ChartViewer.DataGrid":
                case "Settings.ChartViewer.RangeScale":
                case "Settings.Formatting":
                case "Settings.ChartViewer.Statuses":
                    SeriesDataChart1.UpdateSettings();
                    VectorDataChart1.UpdateSettings();
                    CurveDataChart1.UpdateSettings();
                    AggregatedCurveDataChart1.UpdateSettings();
                    MatrixDataChart1.UpdateSettings();
                    StructureDataChart1.UpdateSettings();
                    break;

                case "Settings.ChartViewer.Series":
                    SeriesDataChart1.UpdateSettings();
                    break;

                case "Settings.ChartViewer.Curves":
                    CurveDataChart1.UpdateSettings();
                    break;

                case "Settings.ChartViewer.AggCurves":
                    AggregatedCurveDataChart1.UpdateSettings();
                    break;

                case "Settings.ChartViewer.Matrices":
                    MatrixDataChart1.UpdateSettings();
                    break;

                case "Settings.ChartViewer.Structures":
                    StructureDataChart1.UpdateSettings();
                    break;

                case "Settings.ChartViewer.Vectors":
                    VectorDataChart1.UpdateSettings();
                    break;
            }
            ResumeLayout();
        }

        /// <summary>
        /// Handles the IDE command execute event.
        /// </summary>
        private void frmDataChartTab_IdeCmdExecute(object sender, IdeCmdExecuteEventArgs e)
        {
            switch (e.CmdId)
            {
                // These chart commands go to the chart whose pane is active in the docking
                // control; with no active pane, or an id that is none of the six chart panes,
                // nothing runs and Handled is left unchanged.
                case CmdIds.Preview:
                case CmdIds.Print:
                case CmdIds.ExportToExcel:
                case CmdIds.Undo:
                case CmdIds.Redo:
                case CmdIds.Cut:
                case CmdIds.Copy:
                case CmdIds.Paste:
                case CmdIds.SelectAll:
                case CmdIds.CopyTable:
                case CmdIds.Refresh:
                case CmdIds.Functions:
                case CmdIds.Convert:
                case CmdIds.LiveDataUpdates:
                case CmdIds.DockLeft:
                case CmdIds.DockTop:
                case CmdIds.DockRight:
                case CmdIds.DockBottom:
                case CmdIds.Actions:
                case CmdIds.ChartType:
                case CmdIds.Range:
                case CmdIds.Chart:
                case CmdIds.Grid:
                case CmdIds.FreeRotate:
                case CmdIds.Legends:
                case CmdIds.ZoomIn:
                case CmdIds.ZoomOut:
                case CmdIds.ChartToPicture:
                case CmdIds.View3D:
                case CmdIds.AreaChart:
                case CmdIds.FastLineChart:
                case CmdIds.PieChart:
                case CmdIds.VerticalBarChart:
                case CmdIds.HorizontalBarChart:
                case CmdIds.DonutChart:
                case CmdIds.LineChart:
                case CmdIds.BubbleChart:
                case CmdIds.RadarChart:
                case CmdIds.ScatterChart:
                case CmdIds.SurfaceChart:
                case CmdIds.BarChart:
                case CmdIds.HistogramChart:
                case CmdIds.PyramidChart:
                case CmdIds.BezierChart:
                case CmdIds.Labels:
                case CmdIds.Zoom100Percent:
                case CmdIds.CorrectionReport:
                case CmdIds.Statuses:
                case CmdIds.VectorChart:
                case CmdIds.TriSurfaceChart:
                case CmdIds.PointsChart:
                case CmdIds.IsoSurfaceChart:
                case CmdIds.HighLowChart:
                case CmdIds.ContourChart:
                case CmdIds.TowerChart:
                case CmdIds.CandleChart:
                case CmdIds.SmithChart:
                case CmdIds.ArrowChart:
                case CmdIds.GanttChart:
                case CmdIds.VolumeChart:
                case CmdIds.PolarChart:
                case CmdIds.ChartSettings:

                    if (DkPane1.ActivePane != null)
                    {
                        switch (DkPane1.ActivePane.Id)
                        {
                            case PaneId.SeriesDataChart:
                                SeriesDataChart1.ExecCommand(e);
                                e.Handled = true;
                                break;
                            case PaneId.VectorDataChart:
                                VectorDataChart1.ExecCommand(e);
                                e.Handled = true;
                                break;
                            case PaneId.CurveDataChart:
                                CurveDataChart1.ExecCommand(e);
                                e.Handled = true;
                                break;
                            case PaneId.AggregatedCurveDataChart:
                                AggregatedCurveDataChart1.ExecCommand(e);
                                e.Handled = true;
                                break;
                            case PaneId.MatrixDataChart:
                                MatrixDataChart1.ExecCommand(e);
                                e.Handled = true;
                                break;
                            case PaneId.StructureDataChart:
                                StructureDataChart1.ExecCommand(e);
                                e.Handled = true;
                                break;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Handles the IDE command update event.
        /// </summary>
        private void frmDataChartTab_IdeCmdUpdate(object sender, IdeCmdUpdateEventArgs e)
        {
            // Editing commands are reported enabled and handled whichever pane is active.
            switch (e.CmdId)
            {
                case CmdIds.Undo:
                case CmdIds.Redo:
                case CmdIds.Cut:
                case CmdIds.Copy:
                case CmdIds.Paste:
                case CmdIds.SelectAll:
                    e.Enabled = true;
                    e.Handled = true;
                    break;
                case CmdIds.Preview:
                case CmdIds.Print:
                case CmdIds.ExportToExcel:
                case CmdIds.CopyTable:
                case CmdIds.Refresh:
                case CmdIds.Functions:
                case CmdIds.Convert:
                case CmdIds.LiveDataUpdates:
                case CmdIds.DockLeft:
                case CmdIds.DockTop:
                case CmdIds.DockRight:
                case CmdIds.DockBottom:
                case CmdIds.Actions:
                case CmdIds.ChartType:
                case CmdIds.Range:
                case CmdIds.Chart:
                case CmdIds.Grid:
                case CmdIds.FreeRotate:
                case CmdIds.Legends:
                case CmdIds.ZoomIn:
                case CmdIds.ZoomOut:
                case CmdIds.ChartToPicture:
                case CmdIds.View3D:
                case CmdIds.AreaChart:
                case CmdIds.FastLineChart:
                case CmdIds.PieChart:
                case CmdIds.VerticalBarChart:
                case CmdIds.HorizontalBarChart:
                case CmdIds.DonutChart:
                case CmdIds.LineChart:
                case CmdIds.BubbleChart:
                case CmdIds.RadarChart:
                case CmdIds.ScatterChart:
                case CmdIds.SurfaceChart:
                case CmdIds.BarChart:
                case CmdIds.HistogramChart:
                case CmdIds.PyramidChart:
                case CmdIds.BezierChart:
                case CmdIds.Labels:
                case CmdIds.Zoom100Percent:
                case CmdIds.CorrectionReport:
                case CmdIds.Statuses:
                case CmdIds.VectorChart:
                case CmdIds.TriSurfaceChart:
                case CmdIds.PointsChart:
                case CmdIds.IsoSurfaceChart:
                case CmdIds.HighLowChart:
                case CmdIds.ContourChart:
                case CmdIds.TowerChart:
                case CmdIds.CandleChart:
                case CmdIds.SmithChart:
                case CmdIds.ArrowChart:
                case CmdIds.GanttChart:
                case CmdIds.VolumeChart:
                case CmdIds.PolarChart:
                case CmdIds.ChartSettings:
                    // Chart commands take their state from the active pane's chart; with no active
                    // pane, or one that is not a chart pane, they are disabled and marked handled.
                    if (DkPane1.ActivePane != null)
                    {
                        switch (DkPane1.ActivePane.Id)
                        {
                            case PaneId.SeriesDataChart:
                                SeriesDataChart1.UpdateCommand(e);
                                e.Handled = true;
                                break;
                            case PaneId.VectorDataChart:
                                VectorDataChart1.UpdateCommand(e);
                                e.Handled = true;
                                break;
                            case PaneId.CurveDataChart:
                                CurveDataChart1.UpdateCommand(e);
                                e.Handled = true;
                                break;
                            case PaneId.AggregatedCurveDataChart:
                                AggregatedCurveDataChart1.UpdateCommand(e);
                                e.Handled = true;
                                break;
                            case PaneId.MatrixDataChart:
                                MatrixDataChart1.UpdateCommand(e);
                                e.Handled = true;
                                break;
                            case PaneId.StructureDataChart:
                                StructureDataChart1.UpdateCommand(e);
                                e.Handled = true;
                                break;
                            default:
                                e.Enabled = false;
                                e.Handled = true;
                                break;
                        }
                    }
                    else
                    {
                        e.Enabled = false;
                        e.Handled = true;
                    }
                    break;
            }
        }

        private void frmDataChartTab_IdeInitiate(object sender, EventArgs e)
        {
            // Highlights the ribbon tab with this id in yellow for this form type when the tab
            // starts.
            Menus.HighlightTab(1410, XTPRibbonTabContextColor.xtpRibbonTabContextColorYellow, typeof(frmDataChartTab));
        }

        /// <summary>
        /// Handles the ide child activate event.
        /// </summary>
        private void frmDataChartTab_IdeChildActivate(object sender, EventArgs e)
        {
            // Removes the highlight set in IdeInitiate once this tab is no longer the active one.
            if (!IsActiveTab())
            {
                Menus.UnhighlightTab(1410, typeof(frmDataChartTab));
            }
        }

        #endregion Ide Event Handlers

        private void frmExplorer_Shown(object sender, EventArgs e)
        {
            // Each chart recalculates its layout now the form is visible, and DoEvents runs the
            // queued window messages before the stored URIs are loaded.
            SeriesDataChart1.RecalcLayout();
            VectorDataChart1.RecalcLayout();
            CurveDataChart1.RecalcLayout();
            AggregatedCurveDataChart1.RecalcLayout();
            MatrixDataChart1.RecalcLayout();
            StructureDataChart1.RecalcLayout();
            Application.DoEvents();

            // Add uris to chart
            if (_TabInfo.HasUris)
            {
                // Uses the collection overload, so these URIs are validated and the pane of the
                // first accepting type is activated.
                AddToChart(_TabInfo.Uris);
            }
        }

        private void frmDataChartTab_Load(object sender, System.EventArgs e)
        {
            // Sizing, pane creation and arrangement below run with layout suspended and lay out
            // once at ResumeLayout.
            SuspendLayout();
            SettingsManager.ApplyTheme(this);
            Text = _TabInfo.Name;
            Icon = GlobalResources.LoadGlbResIcon(2018);
            // The form takes the IDE's client size, and the base panel fills the client area,
            // anchored on all sides so it follows later resizes.
            Size = MyApp.IdeCom.ClientSize;

            pnlBase.Location = new Point(0, 0);
            pnlBase.Size = ClientSize;
            pnlBase.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            // Panes cannot be closed or floated and show no caption, and HideClient hides the
            // docking control's client area.
            DkPane1.Options.DefaultPaneOptions = PaneOptions.PaneNoCloseable | PaneOptions.PaneNoFloatable | PaneOptions.PaneNoCaption;
            DkPane1.Options.HideClient = true;
            DkPane1.Options.UseSplitterTracker = false;
            // The panes are created as a chain: the first docks at the top and each later one
            // docks below a pane fetched by index through get_Panes, all with a minimum size of
            // 300 by 123.
            DkPane1.CreatePane(PaneId.SeriesDataChart, "Series", 100, 140, DockingDirection.DockTopOf).SetMinSize(300, 123);
            DkPane1.CreatePane(PaneId.VectorDataChart, "Vectors", 100, 140, DockingDirection.DockBottomOf, DkPane1.get_Panes(1)).SetMinSize(300, 123);
            DkPane1.CreatePane(PaneId.CurveDataChart, "Curves", 150, 140, DockingDirection.DockBottomOf, DkPane1.get_Panes(2)).SetMinSize(300, 123);
            DkPane1.CreatePane(PaneId.AggregatedCurveDataChart, "Aggregated Curves", 150, 140, DockingDirection.DockBottomOf, DkPane1.get_Panes(3)).SetMinSize(300, 123);
            DkPane1.CreatePane(PaneId.MatrixDataChart, "Matrices", 150, 140, DockingDirection.DockBottomOf, DkPane1.get_Panes(4)).SetMinSize(300, 123);
            DkPane1.CreatePane(PaneId.StructureDataChart, "Structures", 150, 140, DockingDirection.DockBottomOf, DkPane1.get_Panes(4)).SetMinSize(300, 123);
            // A single tab is drawn only when the docking control holds more than one pane.
            DkPane1.PaintManager.DrawSingleTab = DkPane1.PanesCount > 1;

            // The stored layout chooses how the chained panes are regrouped with DockPane and
            // ArrangePanes; a layout with no case here keeps the chain as created.
            switch (_TabInfo.Layout)
            {
                case PaneTabLayout.Type1:
                    DkPane1.DockPane(455, DockingDirection.DockBottomOf, 453);
                    DkPane1.ArrangePanes(new Int32[] { 453, 454, 456, 457, 458 }, PaneTabLayout.Type4);
                    DkPane1.DockPane(455, DockingDirection.DockBottomOf, 453);
                    break;

                case PaneTabLayout.Type2:
                    DkPane1.DockPane(454, DockingDirection.DockRightOf, 453);
                    DkPane1.DockPane(455, DockingDirection.DockBottomOf);
                    DkPane1.ArrangePanes(new Int32[] { 455, 456, 457, 458 }, PaneTabLayout.Type7);
                    break;

                case PaneTabLayout.Type3:
                    DkPane1.ArrangePanes(new Int32[] { 453, 454, 455, 456, 457, 458 }, PaneTabLayout.Type3);
                    break;

                case PaneTabLayout.Type4:
                    DkPane1.ArrangePanes(new Int32[] { 453, 454, 455, 456, 457, 458 }, PaneTabLayout.Type4);
                    break;

                case PaneTabLayout.Type5:
                    DkPane1.DockPane(455, DockingDirection.DockRightOf, 453);
                    DkPane1.ArrangePanes(new Int32[] { 453, 454 }, PaneTabLayout.Type4);
                    DkPane1.ArrangePanes(new Int32[] { 455, 456, 457, 458 }, PaneTabLayout.Type4);
                    break;

                case PaneTabLayout.Type6:
                    DkPane1.DockPane(455, DockingDirection.DockRightOf, 453);
                    DkPane1.DockPane(454, DockingDirection.DockBottomOf, 453);
                    DkPane1.ArrangePanes(new Int32[] { 455, 456, 457, 458 }, PaneTabLayout.Type3);
                    break;

                case PaneTabLayout.Type7:
                    DkPane1.ArrangePanes(new Int32[] { 453, 454, 455, 456, 457, 458 }, PaneTabLayout.Type7);
                    break;
            }

            DkPane1.SelectPanes(new Int32[] { 458, 457, 456, 455, 454, 453 });

            // Only the series and vector charts get a range, each built from the tab info's stored
            // range URI with its matching kind.
            SeriesDataChart1.SetRange(new RangeUri(_TabInfo.SeriesRangeUri, RangeKind.Series));
            VectorDataChart1.SetRange(new RangeUri(_TabInfo.VectorRangeUri, RangeKind.Vector));
            ResumeLayout();

            AddActions(new Int32[]
            {
                751, 752, 753, 754, 755, 506, 505, 1007, 1008, 1009, 1010, 1410, 1411, 1400, 558, 766,
                1444, 760, 1404, 1417, 1414, 1415, 1439, 1215, 938, 1418, 1452, 1413, 1438, 1412, 1463,
                1464, 1465, 1421, 1429, 1423, 1424, 1420, 1432, 1473, 1476, 1436, 1425, 1422, 1430, 1431,
                1433, 1455, 1457, 1456, 1454, 1434, 1437, 1435, 1477, 1475, 1478, 1474, 1479
            });
        }

        /// <summary>
        /// Raised when the docking control attaches a pane; the pane's Handle is set to the window
        /// handle of the chart whose pane id matches, so the pane hosts that chart's window, while
        /// any other id keeps the pane's own handle.
        /// </summary>
        private void DkPane1_AttachPaneEvent(object sender, AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEvent e)
        {
            var pane = e.item;
            switch (e.item.Id)
            {
                case PaneId.SeriesDataChart:
                    // Reading Handle creates the chart's window if it does not exist yet.
                    pane.Handle = SeriesDataChart1.Handle.ToInt32();
                    break;

                case PaneId.VectorDataChart:
                    pane.Handle = VectorDataChart1.Handle.ToInt32();
                    break;

                case PaneId.CurveDataChart:
                    pane.Handle = CurveDataChart1.Handle.ToInt32();
                    break;

                case PaneId.AggregatedCurveDataChart:
                    pane.Handle = AggregatedCurveDataChart1.Handle.ToInt32();
                    break;

                case PaneId.MatrixDataChart:
                    pane.Handle = MatrixDataChart1.Handle.ToInt32();
                    break;

                case PaneId.StructureDataChart:
                    pane.Handle = StructureDataChart1.Handle.ToInt32();
                    break;

                default:
                    pane.Handle = e.item.Handle;
                    break;
            }
        }

        private void InitializeControls()
        {
            // Each chart is created, added to the form's Controls, subscribed to the shared
            // exception and skipped-URI handlers, then given IdeApp through Initialize.
            SuspendLayout();
            //
            // SeriesDataChart1
            //
            SeriesDataChart1 = new GDM.Extensibility.SeriesDataChart()
            {
                Name = "SeriesDataChart1",
                Location = new Point(57, 12),
                Size = new Size(375, 188),
                TabIndex = 1,
            };
            // Added to Controls before Initialize, so the chart already has this form as its
            // parent when it initializes.
            Controls.Add(this.SeriesDataChart1);
            SeriesDataChart1.OnException += DataChart_OnException;
            SeriesDataChart1.OnSkippedUris += DataChart_SkippedUris;
            SeriesDataChart1.Initialize(IdeApp);
            //
            // VectorDataChart1
            //
            VectorDataChart1 = new GDM.Extensibility.VectorDataChart()
            {
                Name = "VectorDataChart1",
                Location = new Point(438, 12),
                Size = new Size(375, 188),
                TabIndex = 2,
            };
            Controls.Add(this.VectorDataChart1);
            VectorDataChart1.OnException += DataChart_OnException;
            VectorDataChart1.OnSkippedUris += DataChart_SkippedUris;
            VectorDataChart1.Initialize(IdeApp);
            //
            // CurveDataChart1
            //
            CurveDataChart1 = new GDM.Extensibility.CurveDataChart()
            {
                Name = "CurveDataChart1",
                Location = new Point(57, 206),
                Size = new Size(375, 188),
                TabIndex = 3,
            };
            Controls.Add(this.CurveDataChart1);
            CurveDataChart1.OnException += DataChart_OnException;
            CurveDataChart1.OnSkippedUris += DataChart_SkippedUris;
            CurveDataChart1.Initialize(IdeApp);
            //
            // MatrixDataChart1
            //
            MatrixDataChart1 = new GDM.Extensibility.MatrixDataChart()
            {
                Name = "MatrixDataChart1",
                Location = new Point(59, 407),
                Size = new Size(373, 223),
                TabIndex = 9,
            };
            Controls.Add(this.MatrixDataChart1);
            MatrixDataChart1.OnException += DataChart_OnException;
            MatrixDataChart1.OnSkippedUris += DataChart_SkippedUris;
            MatrixDataChart1.Initialize(IdeApp);
            //
            // StructureDataChart1
            //
            StructureDataChart1 = new GDM.Extensibility.StructureDataChart()
            {
                Name = "StructureDataChart1",
                Location = new Point(438, 407),
                Size = new Size(375, 223),
                TabIndex = 10,
            };
            Controls.Add(this.StructureDataChart1);
            StructureDataChart1.OnException += DataChart_OnException;
            StructureDataChart1.OnSkippedUris += DataChart_SkippedUris;
            StructureDataChart1.Initialize(IdeApp);
            //
            // AggregatedCurveDataChart1
            //
            AggregatedCurveDataChart1 = new GDM.Extensibility.AggregatedCurveDataChart()
            {
                Name = "AggregatedCurveDataChart1",
                Location = new Point(438, 205),
                Size = new Size(375, 189),
                TabIndex = 8,
            };
            Controls.Add(this.AggregatedCurveDataChart1);
            AggregatedCurveDataChart1.OnException += DataChart_OnException;
            AggregatedCurveDataChart1.OnSkippedUris += DataChart_SkippedUris;
            AggregatedCurveDataChart1.Initialize(IdeApp);

            ResumeLayout();
        }
    }
}
