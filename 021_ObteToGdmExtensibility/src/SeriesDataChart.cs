/*
 * Hosts series data in a user control that shows a TeeChart chart and a DataGridView grid, alone
 * or side by side, and answers the IDE's command routing for them. ExecCommand runs an incoming
 * command and UpdateCommand sets its menu or toolbar state; each first passes the event to foreign
 * listeners and stops if one of them marks it handled. Otherwise a switch on the command id calls
 * the matching action, dialog, property toggle, chart type, zoom step, grid dock or color change,
 * and marks the event handled. The two methods share state: _ViewMode, the chart-hit record, the
 * current range and index kind, and the grid column and chart series collections aliased in the
 * constructor. Menu and task command events are wrapped and go through the same ExecCommand path.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Tools;

using Steema.TeeChart;
using Steema.TeeChart.Export;
using Steema.TeeChart.Functions;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;

using WinAcl = Ixbetia.WinACL;

using XtremeCommandBars;
using XtremeDockingPane;

#endregion Using Directives

namespace ObteTo.Gdm.Extensibility
{
    /// <summary>
    /// General Series DataChart
    /// </summary>
    public partial class SeriesDataChart: UserControl, IAppExt, IApp, IGdmAPI, IGdmBaseAPI, IDataChartExt, IDataChart, IPersistence, IMsgProcessor, ISubscriber, ICmdHandler
    {
        #region Private Members

        /// <summary>
        /// Reference to the Ide Application (for access to common Ide objects)
        /// </summary>
        private IdeAppExt _IdeApp;
        private bool _Initialized = false;
        private bool _HasTimeZone = false;
        /// <summary>
        /// Alias of DataGrid.Columns, set in the constructor. UpdateCommand treats a count above
        /// one as the grid holding data. With one column or none, export, copy, paste, clear, cell
        /// editing, URI copy, refresh and the correction report are disabled.
        /// </summary>
        private readonly DataGridViewColumnCollection _ColumnList;
        /// <summary>
        /// Alias of DataChart.Series, set in the constructor. An empty collection disables image
        /// copy, print, preview and all three zoom commands in UpdateCommand.
        /// </summary>
        private readonly SeriesCollection _SeriesList;

        //ChartHit Support
        private DataChartViewMode _HitOrigin;
        /// <summary>
        /// Last chart hit. While its ASeries is non-null, UpdateCommand does not set Checked on the
        /// chart-type commands and leaves whatever state the update event already carried, instead
        /// of matching it to the chart-wide _ChartType.
        /// </summary>
        private ChartClickedPart _ChartHitInfo;
        private Point _ChartHitPoint;

        //Rotate tool
        private Rotate _RotateTool = null;
        //DragPoint tool
        private DragPoint _DragPointTool = null;
        //NearestPoint tool
        private NearestPoint _SeriesPointTool = null;

        //Tooltips
        private WinAcl.ContextToolTip _GridToolTip;
        private WinAcl.ContextToolTip _ChartToolTip;
        private Point _ChartTipHit;
        private int _ZoomOffset = 0;
        private bool _IsBusy = false;
        private bool _Closing = false;
        private bool _Abort = false;

        private RescaleMethod _Rescale;
        /// <summary>
        /// Drives most Enabled states in UpdateCommand. Chart-related commands need Chart or Both,
        /// and grid docking needs Both. ExecCommand switches it through the ViewMode property.
        /// </summary>
        private DataChartViewMode _ViewMode;
        /// <summary>
        /// Chart-wide type that the chart-type commands compare against for their check mark when
        /// no series is hit.
        /// </summary>
        private ChartType _ChartType;
        private ChartTheme _ChartTheme;
        private bool _Changed;

        //Formats
        private string _IndexFormat;
        private string _DateTimeFormat;
        private string _DateFormat;
        private string _TimeFormat;

        //Event listeners
        private List<OnSkippedUrisEventHandler> e_OnSkippedUris;
        private List<EventHandler> e_RangeChanged;
        private List<IdeCmdExecuteEventHandler> e_CmdExecute;
        private List<IdeCmdUpdateEventHandler> e_CmdUpdate;
        private List<ExceptionEventHandler> e_OnException;

        /// <summary>
        /// Static, so one manager is shared by every SeriesDataChart instance in the application
        /// domain rather than held per control.
        /// </summary>
        private static ActionScriptManager _ActionScripts;

        /// <summary>
        /// Nullable, so "not set" is a separate state from false.
        /// </summary>
        private bool? _SupportsLiveUpdates;
        private DataCharts.SeriesRangeInfo _RangeInfo;
        private string _RangeToolTipText;
        /// <summary>
        /// Built in the constructor with this control passed in. UpdateCommand reads its
        /// ShowStatuses flag for the Statuses check mark.
        /// </summary>
        private readonly DataChartsExt.StatusesInfoExt _Statuses;

        //Range, indexes and rows shown
        private RangeUri _Range;
        private RangeUri _DefaultRange;
        /// <summary>
        /// Starts as an empty array and an empty list rather than null, so code that reads lengths
        /// or counts before any data is loaded sees zero.
        /// </summary>
        private DateTime[] _Indexes = new DateTime[0];
        private List<int> _ViewIndexes = new List<int>();
        // The index kind: Series for dated indexes, Sparse or Collection (indexes taken from a
        // fixed range) once a range is set.
        private BaseTypeAttribute _IndexType;
        /// <summary>
        /// Readonly, so the collection instance stays the same for the control's lifetime; only its
        /// contents change.
        /// </summary>
        private readonly StringCollection _Uris = new StringCollection();
        private DataLibrary.DataConversionMethod _Conversion;

        //Grid support
        private DataGridView.HitTestInfo _GridHitInfo = DataGridView.HitTestInfo.Nowhere;
        /// <summary>
        /// Initial grid sort direction before any user sort.
        /// </summary>
        private SortOrder _SortOrder = SortOrder.Ascending;
        /// <summary>
        /// Four cell styles, created once with the control and never replaced, since the fields are
        /// readonly.
        /// </summary>
        private readonly DataGridViewCellStyle _IndexCellStyle = new DataGridViewCellStyle();
        private readonly DataGridViewCellStyle _ValueCellStyle = new DataGridViewCellStyle();
        private readonly DataGridViewCellStyle _LockedCellStyle = new DataGridViewCellStyle();
        private readonly DataGridViewCellStyle _EditedCellStyle = new DataGridViewCellStyle();

        private DataChartOption _Options = DataChartOption.None;
        private DataGridPlacement _GridPlacement = DataGridPlacement.Bottom;
        /// <summary>
        /// Starts at Default, while the palette commands fall back to Solid when an id gives no
        /// palette.
        /// </summary>
        private ChartPalette _ChartPalette = ChartPalette.Default;
        /// <summary>
        /// Readonly list, so subscriptions are added to and removed from this one instance.
        /// </summary>
        private readonly List<ReadOnlySubscription> _Subscriptions = new List<ReadOnlySubscription>();

        #endregion Private Members

        #region Designer Members

        private IContainer components;
        /// <summary>
        /// Designer-created controls. They are null until InitializeComponent runs in the
        /// constructor.
        /// </summary>
        internal AxXtremeDockingPane.AxDockingPane DkPane1;
        internal System.Windows.Forms.Panel pnlBase;
        internal ThemedPanel pnlChart;
        internal System.Windows.Forms.Panel pnlGrid;
        internal TChart DataChart;
        internal BandList blYears;
        internal BandList blMonths;
        internal BandList blWeekdays;
        internal BandList blDays;
        internal BandList blHours;
        internal BandList blStatuses;
        internal BandList blActions;
        internal DataGridView DataGrid;

        #endregion Designer Members

        /// <summary>
        /// Creates the designer controls and then captures the grid column collection, the chart
        /// series collection and the statuses helper that the command handlers read.
        /// </summary>
        public SeriesDataChart()
        {
            // Must come first because InitializeComponent creates DataGrid and DataChart. Reading
            // Columns or Series before it runs would dereference null. The readonly aliases can
            // only be assigned here.
            InitializeComponent();

            _ColumnList = DataGrid.Columns;
            _SeriesList = DataChart.Series;
            // Receives this control during construction, so it must not rely on state that is set
            // up later.
            _Statuses = new DataChartsExt.StatusesInfoExt(this);
        }

        #region Other Definitions

        /// <summary>
        /// Runs a command. CLSCompliant(false) marks the signature as using a non-CLS-compliant
        /// type. Foreign listeners get the event first. Then one case per command id performs the
        /// action and sets Handled, so the caller can tell the command was consumed.
        /// </summary>
        [CLSCompliant(false)]
        public void ExecCommand(IdeCmdExecuteEventArgs e)
        {
            //Process Foreign Event Listeners first
            RaiseCmdExecute(this, e);
            // A listener that sets Handled overrides the built-in behavior for that id entirely,
            // because nothing below runs.
            if (e.Handled) return; //Event was handled by a foreign listener

            switch (e.CmdId)
            {
                #region  View Modes

                case CmdIds.Grid:
                {
                    // Toggles the grid while keeping the chart. From Both it goes to Chart only.
                    // From Chart it goes back to Both. From Grid only it also goes to Both, not to
                    // a blank view, so at least one of the two views stays shown.
                    ViewMode = (_ViewMode == DataChartViewMode.Both)
                        ? DataChartViewMode.Chart
                        : DataChartViewMode.Both;

                    e.Handled = true;

                    break;
                }

                case CmdIds.Chart:
                {
                    // Mirror of the Grid case. From Both the chart is hidden, giving Grid only.
                    // From any single view the result is Both.
                    ViewMode = (_ViewMode == DataChartViewMode.Both)
                        ? DataChartViewMode.Grid
                        : DataChartViewMode.Both;
                    
                    e.Handled = true;

                    break;
                }

                #endregion View Modes

                #region DataChart

                case CmdIds.ChartSettings:
                {
                    ShowChartSettings();
                    e.Handled = true;

                    break;
                }

                #endregion DataChart

                #region Dialogs

                // The dialog commands delegate to their own methods and only mark the event
                // handled; any cancel or validation logic lives in those methods.
                case CmdIds.Range:
                {
                    SelectRange();
                    e.Handled = true;

                    break;
                }

                case CmdIds.Convert:
                {
                    ShowConversions();
                    e.Handled = true;

                    break;
                }

                case CmdIds.Formula:
                {
                    ExecuteFormula();
                    e.Handled = true;

                    break;
                }

                case CmdIds.Properties:
                {
                    ShowProperties();
                    e.Handled = true;

                    break;
                }

                #endregion Dialogs

                #region Actions

                case CmdIds.Refresh:
                {
                    RefreshData();
                    e.Handled = true;

                    break;
                }

                case CmdIds.Revert:
                {
                    Revert();
                    e.Handled = true;

                    break;
                }

                case CmdIds.ExportToExcel:
                {
                    Export();
                    e.Handled = true;

                    break;
                }

                case CmdIds.Preview:
                {
                    PrintPreview();
                    e.Handled = true;

                    break;
                }

                case CmdIds.Print:
                {
                    Print();
                    e.Handled = true;

                    break;
                }

                #endregion Actions

                #region Clipboard

                // These five ids share one case. While a cell editor is open, all of them go to
                // GdmGlobals.ProcessEditCmd. With no editor open, only Copy and Paste act on the
                // grid itself.
                case CmdIds.Cut:
                case CmdIds.Copy:
                case CmdIds.Paste:
                case CmdIds.Clear:
                case CmdIds.SelectAll:
                {
                    // Checked first so that copy and paste inside a cell being edited act on the
                    // editor's text rather than replacing the grid selection.
                    if (DataGrid.IsCurrentCellInEditMode)
                    {
                        GdmGlobals.ProcessEditCmd(e.CmdId);
                    }
                    else
                    {
                        switch (e.CmdId)
                        {
                            case CmdIds.Copy:
                            {
                                DataGrid.CopyToClipboard();
                                break;
                            }

                            case CmdIds.Paste:
                            {
                                DataGrid.PasteFromClipboard();
                                break;
                            }
                        }
                    }

                    // Set for all five ids whichever branch ran, so none of them is reported back
                    // as unhandled.
                    e.Handled = true;

                    break;
                }

                case CmdIds.EditCells:
                {
                    // EditCells opens the copy-to-clipboard dialog for the grid, with null as the
                    // second argument.
                    Dialogs.ShowCopyToClipboard(DataGrid, null);
                    e.Handled = true;

                    break;
                }

                // SelectCells selects every grid cell directly. SelectAll, by contrast, goes
                // through the edit-mode path above.
                case CmdIds.SelectCells:
                {
                    DataGrid.SelectAll();
                    e.Handled = true;

                    break;
                }

                #endregion Clipboard

                #region Saving
            
                case CmdIds.CorrectionReport:
                {
                    ShowCorrections();
                    e.Handled = true;

                    break;
                }

                case CmdIds.Save:
                {
                    Save();
                    e.Handled = true;

                    break;
                }

                // Model and NewModel share one save path. SaveAs receives the command id to tell
                // them apart.
                case CmdIds.Model:
                case CmdIds.NewModel:
                {
                    SaveAs(e.CmdId);
                    e.Handled = true;

                    break;
                }

                #endregion Saving

                #region Ranges

                // Delete and DeleteAll go to separate methods. UpdateCommand enables DeleteAll
                // only for a fixed range.
                case CmdIds.Delete:
                {
                    Remove();
                    e.Handled = true;

                    break;
                }

                case CmdIds.DeleteAll:
                {
                    ClearAll();
                    e.Handled = true;

                    break;
                }

                case CmdIds.CopyUri:
                {
                    CopyUris();
                    e.Handled = true;

                    break;
                }

                case CmdIds.PasteUri:
                {
                    PasteUris();
                    e.Handled = true;

                    break;
                }

                #endregion Ranges

                #region Checked Commands

                // Each checked command inverts its property. UpdateCommand reads the same property
                // back for the check mark, so one execute flips the checked state shown on the
                // next update.
                case CmdIds.ExtendedRange:
                {
                    ExtendedRange = !ExtendedRange;
                    e.Handled = true;

                    break;
                }

                case CmdIds.Actions:
                {
                    ShowActions = !ShowActions;
                    e.Handled = true;

                    break;
                }

                case CmdIds.Statuses:
                {
                    ShowStatuses = !ShowStatuses;
                    e.Handled = true;

                    break;
                }

                case CmdIds.LiveDataUpdates:
                {
                    LiveUpdates = !LiveUpdates;
                    e.Handled = true;

                    break;
                }

                #endregion Checked Commands

                #region ChartType Cmds

                // Each chart-type command passes its matching ChartType to SetChartType.
                // UpdateCommand checks the command whose ChartType equals _ChartType.
                case CmdIds.LineChart:
                {
                    SetChartType(ChartType.Line);
                    e.Handled = true;

                    break;
                }

                case CmdIds.BarChart:
                {
                    SetChartType(ChartType.Bar);
                    e.Handled = true;

                    break;
                }

                case CmdIds.AreaChart:
                {
                    SetChartType(ChartType.Area);
                    e.Handled = true;

                    break;
                }

                case CmdIds.HistogramChart:
                {
                    SetChartType(ChartType.Histogram);
                    e.Handled = true;

                    break;
                }

                case CmdIds.StepChart:
                {
                    SetChartType(ChartType.Step);
                    e.Handled = true;

                    break;
                }

                case CmdIds.HighLowSeriesChart:
                {
                    SetChartType(ChartType.HighLow);
                    e.Handled = true;

                    break;
                }

                case CmdIds.ErrorBarChart:
                {
                    SetChartType(ChartType.ErrorBar);
                    e.Handled = true;

                    break;
                }

                case CmdIds.ErrorRangeChart:
                {
                    SetChartType(ChartType.ErrorRange);
                    e.Handled = true;

                    break;
                }

                case CmdIds.ErrorShapeChart:
                {
                    SetChartType(ChartType.ErrorShape);
                    e.Handled = true;

                    break;
                }

                case CmdIds.TickBirdChart:
                {
                    SetChartType(ChartType.TickBird);
                    e.Handled = true;

                    break;
                }

                case CmdIds.IndexChart:
                {
                    SetChartType(ChartType.Index);
                    e.Handled = true;

                    break;
                }

                case CmdIds.RigByTideChart:
                {
                    SetChartType(ChartType.RigByTide);
                    e.Handled = true;

                    break;
                }

                case CmdIds.PointChart:
                {
                    SetChartType(ChartType.Points);
                    e.Handled = true;

                    break;
                }

                case CmdIds.RoseChart:
                {
                    SetChartType(ChartType.Rose);
                    e.Handled = true;

                    break;
                }

                case CmdIds.WindRoseChart:
                {
                    SetChartType(ChartType.WindRose);
                    e.Handled = true;

                    break;
                }

                case CmdIds.PieChart:
                {
                    SetChartType(ChartType.Pie);
                    e.Handled = true;

                    break;
                }

                case CmdIds.AreaTableChart:
                {
                    SetChartType(ChartType.AreaTable);
                    e.Handled = true;

                    break;
                }

                #endregion ChartType Cmds

                #region Image Actions

                // Despite the id name, this copies the chart as a PNG image to the clipboard, not
                // the grid table. UpdateCommand enables it only when the chart is visible and has
                // at least one series.
                case CmdIds.CopyTable:
                {
                    DataChart.Export.Image.PNG.CopyToClipboard();

                    e.Handled = true;

                    break;
                }

                #endregion Image Actions

                #region Checked Commands

                // Display toggles for legends, labels, free rotation and 3D. UpdateCommand enables
                // their check marks only while the chart is visible.
                case CmdIds.Legends:
                {
                    ShowLegends = !ShowLegends;
                    e.Handled = true;

                    break;
                }

                case CmdIds.Labels:
                {
                    ShowLabels = !ShowLabels;
                    e.Handled = true;

                    break;
                }

                case CmdIds.FreeRotate:
                {
                    AllowRotate = !AllowRotate;
                    e.Handled = true;

                    break;
                }

                case CmdIds.View3D:
                {
                    View3D = !View3D;
                    e.Handled = true;

                    break;
                }
                #endregion Checked Commands

                #region Zooming

                case CmdIds.Zoom100Percent:
                {
                    // Clears the recorded zoom steps before calling Undo, so Undo has no earlier
                    // zoom level left to step back to and resets the view instead of going back
                    // one level.
                    DataChart.Zoom.HistorySteps.Clear();
                    DataChart.Zoom.Undo();
                    e.Handled = true;

                    break;
                }

                case CmdIds.ZoomIn:
                {
                    // ZoomPercent(110.0) zooms in by a tenth and ZoomPercent(90.0) zooms out by a
                    // tenth. Each press compounds: two ZoomIn presses give about 121 percent of
                    // the starting scale.
                    DataChart.Zoom.ZoomPercent(110.0);
                    e.Handled = true;

                    break;
                }

                case CmdIds.ZoomOut:
                {
                    DataChart.Zoom.ZoomPercent(90.0);
                    e.Handled = true;

                    break;
                }

                #endregion Zooming

                #region Grid Placement

                // Grid docking sets GridPlacement. UpdateCommand enables these commands only in
                // Both view, since placement only matters when grid and chart share the panel.
                case CmdIds.DockLeft:
                {
                    GridPlacement = DataGridPlacement.Left;
                    e.Handled = true;

                    break;
                }

                case CmdIds.DockTop:
                {
                    GridPlacement = DataGridPlacement.Top;
                    e.Handled = true;

                    break;
                }

                case CmdIds.DockRight:
                {
                    GridPlacement = DataGridPlacement.Right;
                    e.Handled = true;

                    break;
                }

                case CmdIds.DockBottom:
                {
                    GridPlacement = DataGridPlacement.Bottom;
                    e.Handled = true;

                    break;
                }

                #endregion Grid Placement

                #region Color Commands

                //ColorSelector Buttons
                case CmdIds.ColorPicker:
                {
                    // The picker button passes 0 as the color. SetColumnColor gets the command id
                    // so it can tell this source from the selector control.
                    SetColumnColor(CmdIds.ColorPicker, 0);
                    e.Handled = true;

                    break;
                }

                case CmdIds.ColorSelectorControl:
                {
                    // Only a CommandBarControlColorSelector carries a color. Its Color is
                    // converted to an int and passed on. With any other control nothing is
                    // changed, but the command is still marked handled.
                    if (e.Control != null && (e.Control is CommandBarControlColorSelector))
                    {
                        SetColumnColor(CmdIds.ColorSelectorControl, Convert.ToInt32((e.Control as CommandBarControlColorSelector).Color));
                    }

                    e.Handled = true;

                    break;
                }

                #endregion Color Commands

                default:
                {
                    // Ids with no explicit case are tried as a data status, then a chart theme,
                    // then a chart palette. The first matching family wins.
                    if (DataCharts.IsDataStatusCmdId(e.CmdId))
                    {
                        // The control's Parameter text is converted to a number and cast to int as
                        // the status value, and its Checked state says whether the status is set
                        // or cleared. For example, a parameter of "4" on a checked control calls
                        // ChangeStatus(4, true).
                        ChangeStatus((int)Conversion.Val(e.Control.Parameter), e.Control.Checked);
                        e.Handled = true;
                    }
                    
                    else if (DataCharts.IsChartThemeCmdId(e.CmdId))
                    {
                        // The theme comes from the command id, with default(ChartTheme) as the
                        // fallback. UpdateCommand uses the same mapping, so the check mark lands
                        // on the theme just applied.
                        ChartTheme = DataCharts.GetChartThemeFromCmdId(e.CmdId, default(ChartTheme));
                        e.Handled = true;
                    }

                    else if (DataCharts.IsChartPaletteCmdId(e.CmdId))
                    {
                        // Solid is the fallback palette here. UpdateCommand passes the same
                        // fallback, so execute and update agree on which command is checked.
                        ChartPalette = DataCharts.GetChartPaletteFromCmdId(e.CmdId, ChartPalette.Solid);
                        e.Handled = true;
                    }

                    // An id that matches none of the three families leaves Handled false.
                    break;
                }
            }
        }

        /// <summary>
        /// Wraps a menu command event in an IdeCmdExecuteEventArgs so it goes through the same
        /// listener and switch logic as any other command.
        /// </summary>
        [CLSCompliant(false)]
        public void ExecCommand(IdeMenuCmdEventArgs e)
        {
            ExecCommand(new IdeCmdExecuteEventArgs(e));
        }

        /// <summary>
        /// Same wrapping for task commands. Both overloads converge on the main ExecCommand.
        /// </summary>
        [CLSCompliant(false)]
        public void ExecCommand(IdeTaskCmdEventArgs e)
        {
            ExecCommand(new IdeCmdExecuteEventArgs(e));
        }

        /// <summary>
        /// Sets Enabled and Checked for a command before the IDE shows it. Foreign listeners get
        /// the event first. Each case derives state from the view mode, the series and column
        /// counts, the range, the index kind or a property, then sets Handled.
        /// </summary>
        [CLSCompliant(false)]
        public void UpdateCommand(IdeCmdUpdateEventArgs e)
        {
            //Process Foreign Event Listeners first
            RaiseCmdUpdate(this, e);
            // A listener that handles the update fully decides the command's state; the defaults
            // below are skipped.
            if (e.Handled) return; //Event was handled by a foreign listener

            switch (e.CmdId)
            {
                #region  Dialogs

                case CmdIds.CopyTable:
                {
                    // Image copy needs a visible chart and at least one series. In Grid-only view,
                    // or with no series, it is disabled.
                    e.Enabled = ((_ViewMode == DataChartViewMode.Chart) ||
                                 (_ViewMode == DataChartViewMode.Both))
                                 && (_SeriesList.Count > 0);

                    e.Handled = true;

                    break;
                }

                case CmdIds.Grid:
                {
                    // Grid and Chart are always enabled. Each is checked when its view is visible,
                    // so both show checked in Both view.
                    e.Checked = ((_ViewMode == DataChartViewMode.Grid) ||
                                 (_ViewMode == DataChartViewMode.Both));

                    e.Enabled = true;

                    e.Handled = true;

                    break;
                }

                case CmdIds.Chart:
                {
                    e.Checked = ((_ViewMode == DataChartViewMode.Chart) ||
                                 (_ViewMode == DataChartViewMode.Both));

                    e.Enabled = true;

                    e.Handled = true;

                    break;
                }

                case CmdIds.ExtendedRange:
                {
                    e.Checked = ExtendedRange;

                    e.Handled = true;

                    break;
                }

                case CmdIds.Range:
                {
                    e.Enabled = true;

                    e.Handled = true;

                    break;
                }

                #endregion Dialogs

                #region Clipboard

                case CmdIds.PasteUri:
                {
                    // Enabled only while the clipboard holds URIs that pass
                    // UriBase.IsModelOrAliasUri, so pasting anything else is never offered.
                    e.Enabled = ClipboardManager.ContainsUris(UriBase.IsModelOrAliasUri);

                    e.Handled = true;

                    break;
                }

                case CmdIds.Cut:
                case CmdIds.SelectAll:
                case CmdIds.Comment:
                case CmdIds.Uncomment:
                {
                    // Always disabled for this control, whatever the grid or chart state.
                    e.Enabled = false;
                    e.Handled = true;

                    break;
                }

                #endregion Clipboard

                #region Ranges

                case CmdIds.DeleteAll:
                {
                    // Enabled only for a fixed range: not the default, not open-ended and not
                    // relative. For example, a relative range that moves with time disables
                    // DeleteAll.
                    e.Enabled = (!_Range.IsDefault &&
                                !_Range.IsOpenEnded &&
                                !_Range.IsRelative);

                    e.Handled = true;

                    break;
                }

                #endregion Ranges

                #region Saving

                case CmdIds.CorrectionReport:
                {
                    // Needs dated indexes (Series, not Sparse or Collection) and at least two grid
                    // columns.
                    e.Enabled = ((_IndexType == BaseTypeAttribute.Series) &&
                                 (_ColumnList.Count > 1));

                    e.Handled = true;

                    break;
                }

                #endregion Saving

                #region Grid

                case CmdIds.ExportToExcel:
                case CmdIds.Copy:
                case CmdIds.Paste:
                case CmdIds.Clear:
                case CmdIds.EditCells:
                case CmdIds.CopyUri:
                case CmdIds.Refresh:
                {
                    // All these grid commands share one rule: at least two columns must be
                    // present.
                    e.Enabled = (_ColumnList.Count > 1);

                    e.Handled = true;

                    break;
                }

                case CmdIds.Preview:
                case CmdIds.Print:
                {
                    // Print and preview depend on the chart series count, not on the view mode, so
                    // they stay enabled in Grid-only view when series exist.
                    e.Enabled = (_SeriesList.Count > 0);

                    e.Handled = true;

                    break;
                }

                case CmdIds.LiveDataUpdates:
                {
                    e.Enabled = SupportsLiveUpdates;
                    // Checked also requires Enabled. If LiveUpdates is true but
                    // SupportsLiveUpdates is false, the command shows as both disabled and
                    // unchecked.
                    e.Checked = LiveUpdates && e.Enabled;
                    e.Handled = true;

                    break;
                }

                #endregion Grid

                #region Checked Commands

                case CmdIds.Actions:
                {
                    e.Checked = ShowActions;
                    e.Enabled = true;
                    e.Handled = true;

                    break;
                }

                case CmdIds.Statuses:
                {
                    e.Checked = _Statuses.ShowStatuses;
                    e.Enabled = true;
                    e.Handled = true;

                    break;
                }

                #endregion Checked Commands

                #region Chart Type

                case CmdIds.LineChart:
                {
                    // Same pattern for every supported chart type: the check mark follows
                    // _ChartType only when no series is hit, and the command is enabled whenever
                    // the chart is visible.
                    if (_ChartHitInfo.ASeries == null)
                    {
                        e.Checked = (_ChartType == ChartType.Line);
                    }

                    e.Enabled = ((_ViewMode == DataChartViewMode.Chart) ||
                                 (_ViewMode == DataChartViewMode.Both));

                    e.Handled = true;

                    break;
                }

                case CmdIds.BarChart:
                {
                    if (_ChartHitInfo.ASeries == null)
                    {
                        e.Checked = (_ChartType == ChartType.Bar);
                    }

                    e.Enabled = ((_ViewMode == DataChartViewMode.Chart) ||
                                 (_ViewMode == DataChartViewMode.Both));

                    e.Handled = true;

                    break;
                }

                case CmdIds.AreaChart:
                {
                    if (_ChartHitInfo.ASeries == null)
                    {
                        e.Checked = (_ChartType == ChartType.Area);
                    }

                    e.Enabled = ((_ViewMode == DataChartViewMode.Chart) ||
                                 (_ViewMode == DataChartViewMode.Both));

                    e.Handled = true;

                    break;
                }

                case CmdIds.HistogramChart:
                {
                    if (_ChartHitInfo.ASeries == null)
                    {
                        e.Checked = (_ChartType == ChartType.Histogram);
                    }

                    e.Enabled = ((_ViewMode == DataChartViewMode.Chart) ||
                                 (_ViewMode == DataChartViewMode.Both));

                    e.Handled = true;

                    break;
                }

                case CmdIds.StepChart:
                {
                    if (_ChartHitInfo.ASeries == null)
                    {
                        e.Checked = (_ChartType == ChartType.Step);
                    }

                    e.Enabled = ((_ViewMode == DataChartViewMode.Chart) ||
                                 (_ViewMode == DataChartViewMode.Both));

                    e.Handled = true;

                    break;
                }

                // HighLowSeriesChart maps to the supported ChartType.HighLow. The separate
                // HighLowChart id appears in the unsupported list below.
                case CmdIds.HighLowSeriesChart:
                {
                    if (_ChartHitInfo.ASeries == null)
                    {
                        e.Checked = (_ChartType == ChartType.HighLow);
                    }

                    e.Enabled = ((_ViewMode == DataChartViewMode.Chart) ||
                                 (_ViewMode == DataChartViewMode.Both));

                    e.Handled = true;

                    break;
                }

                case CmdIds.PointChart:
                {
                    if (_ChartHitInfo.ASeries == null)
                    {
                        e.Checked = (_ChartType == ChartType.Points);
                    }

                    e.Enabled = ((_ViewMode == DataChartViewMode.Chart) ||
                                 (_ViewMode == DataChartViewMode.Both));

                    e.Handled = true;

                    break;
                }

                case CmdIds.ErrorBarChart:
                {
                    if (_ChartHitInfo.ASeries == null)
                    {
                        e.Checked = (_ChartType == ChartType.ErrorBar);
                    }

                    e.Enabled = ((_ViewMode == DataChartViewMode.Chart) ||
                                 (_ViewMode == DataChartViewMode.Both));

                    e.Handled = true;

                    break;
                }

                case CmdIds.ErrorRangeChart:
                {
                    if (_ChartHitInfo.ASeries == null)
                    {
                        e.Checked = (_ChartType == ChartType.ErrorRange);
                    }

                    e.Enabled = ((_ViewMode == DataChartViewMode.Chart) ||
                                 (_ViewMode == DataChartViewMode.Both));

                    e.Handled = true;

                    break;
                }

                case CmdIds.ErrorShapeChart:
                {
                    if (_ChartHitInfo.ASeries == null)
                    {
                        e.Checked = (_ChartType == ChartType.ErrorShape);
                    }

                    e.Enabled = ((_ViewMode == DataChartViewMode.Chart) ||
                                 (_ViewMode == DataChartViewMode.Both));

                    e.Handled = true;

                    break;
                }

                case CmdIds.TickBirdChart:
                {
                    if (_ChartHitInfo.ASeries == null)
                    {
                        e.Checked = (_ChartType == ChartType.TickBird);
                    }

                    e.Enabled = ((_ViewMode == DataChartViewMode.Chart) ||
                                 (_ViewMode == DataChartViewMode.Both));

                    e.Handled = true;

                    break;
                }

                case CmdIds.IndexChart:
                {
                    if (_ChartHitInfo.ASeries == null)
                    {
                        e.Checked = (_ChartType == ChartType.Index);
                    }

                    e.Enabled = ((_ViewMode == DataChartViewMode.Chart) ||
                                 (_ViewMode == DataChartViewMode.Both));

                    e.Handled = true;

                    break;
                }

                case CmdIds.RigByTideChart:
                {
                    if (_ChartHitInfo.ASeries == null)
                    {
                        e.Checked = (_ChartType == ChartType.RigByTide);
                    }

                    e.Enabled = ((_ViewMode == DataChartViewMode.Chart) ||
                                 (_ViewMode == DataChartViewMode.Both));

                    e.Handled = true;

                    break;
                }

                case CmdIds.RoseChart:
                {
                    if (_ChartHitInfo.ASeries == null)
                    {
                        e.Checked = (_ChartType == ChartType.Rose);
                    }

                    e.Enabled = ((_ViewMode == DataChartViewMode.Chart) ||
                                 (_ViewMode == DataChartViewMode.Both));

                    e.Handled = true;

                    break;
                }

                case CmdIds.WindRoseChart:
                {
                    if (_ChartHitInfo.ASeries == null)
                    {
                        e.Checked = (_ChartType == ChartType.WindRose);
                    }

                    e.Enabled = ((_ViewMode == DataChartViewMode.Chart) ||
                                 (_ViewMode == DataChartViewMode.Both));

                    e.Handled = true;

                    break;
                }

                case CmdIds.PieChart:
                {
                    if (_ChartHitInfo.ASeries == null)
                    {
                        e.Checked = (_ChartType == ChartType.Pie);
                    }

                    e.Enabled = ((_ViewMode == DataChartViewMode.Chart) ||
                                 (_ViewMode == DataChartViewMode.Both));

                    e.Handled = true;

                    break;
                }

                case CmdIds.AreaTableChart:
                {
                    if (_ChartHitInfo.ASeries == null)
                    {
                        e.Checked = (_ChartType == ChartType.AreaTable);
                    }

                    e.Enabled = ((_ViewMode == DataChartViewMode.Chart) ||
                                 (_ViewMode == DataChartViewMode.Both));

                    e.Handled = true;

                    break;
                }

                #endregion Chart Type

                #region Checked Commands

                case CmdIds.View3D:
                {
                    // Each checked display command reflects its property and is enabled only while
                    // the chart is visible.
                    e.Checked = View3D;
                    e.Enabled = ((_ViewMode == DataChartViewMode.Chart) ||
                                 (_ViewMode == DataChartViewMode.Both));

                    e.Handled = true;

                    break;
                }

                case CmdIds.FreeRotate:
                {
                    e.Checked = AllowRotate;
                    e.Enabled = ((_ViewMode == DataChartViewMode.Chart) ||
                                 (_ViewMode == DataChartViewMode.Both));

                    e.Handled = true;

                    break;
                }

                case CmdIds.Labels:
                {
                    e.Checked = ShowLabels;
                    e.Enabled = ((_ViewMode == DataChartViewMode.Chart) ||
                                 (_ViewMode == DataChartViewMode.Both));

                    e.Handled = true;

                    break;
                }

                case CmdIds.Legends:
                {
                    e.Checked = ShowLegends;
                    e.Enabled = ((_ViewMode == DataChartViewMode.Chart) ||
                                 (_ViewMode == DataChartViewMode.Both));

                    e.Handled = true;

                    break;
                }

                case CmdIds.ChartSettings:
                {
                    e.Enabled = ((_ViewMode == DataChartViewMode.Chart) ||
                                 (_ViewMode == DataChartViewMode.Both));

                    e.Handled = true;

                    break;
                }

                // The ChartType id itself is enabled on the same chart-visible rule as the
                // individual chart types.
                case CmdIds.ChartType:
                {
                    e.Enabled = ((_ViewMode == DataChartViewMode.Chart) ||
                                 (_ViewMode == DataChartViewMode.Both));

                    e.Handled = true;

                    break;
                }

                #endregion Checked Commands

                #region Zooming

                case CmdIds.ZoomIn:
                case CmdIds.ZoomOut:
                case CmdIds.Zoom100Percent:
                {
                    // Zoom needs a visible chart and at least one series, matching the image copy
                    // rule.
                    e.Enabled = ((_ViewMode == DataChartViewMode.Chart) ||
                                 (_ViewMode == DataChartViewMode.Both)) &&
                                (_SeriesList.Count > 0);

                    e.Handled = true;

                    break;
                }

                #endregion Zooming

                #region Unsupported Commands

                // These chart kinds are shown unchecked and disabled. Note that PointsChart and
                // HighLowChart here differ from the supported PointChart and HighLowSeriesChart
                // ids.
                case CmdIds.BubbleChart:
                case CmdIds.SurfaceChart:
                case CmdIds.VectorChart:
                case CmdIds.TriSurfaceChart:
                case CmdIds.PointsChart:
                case CmdIds.IsoSurfaceChart:
                case CmdIds.HighLowChart:
                case CmdIds.ContourChart:
                case CmdIds.TowerChart:
                case CmdIds.CandleChart:
                case CmdIds.GanttChart:
                {
                    e.Checked = false;
                    e.Enabled = false;
                    e.Handled = true;

                    break;
                }

                #endregion Unsupported Commands

                #region Grid Placement

                case CmdIds.DockLeft:
                {
                    e.Checked = (_GridPlacement == DataGridPlacement.Left);
                    // Checked marks the current grid placement. Enabled only in Both view, the
                    // same condition under which ExecCommand's docking has a visible effect.
                    e.Enabled = (_ViewMode == DataChartViewMode.Both);
                    e.Handled = true;

                    break;
                }

                case CmdIds.DockTop:
                {
                    e.Checked = (_GridPlacement == DataGridPlacement.Top);
                    e.Enabled = (_ViewMode == DataChartViewMode.Both);
                    e.Handled = true;

                    break;
                }

                case CmdIds.DockRight:
                {
                    e.Checked = (_GridPlacement == DataGridPlacement.Right);
                    e.Enabled = (_ViewMode == DataChartViewMode.Both);
                    e.Handled = true;

                    break;
                }

                case CmdIds.DockBottom:
                {
                    e.Checked = (_GridPlacement == DataGridPlacement.Bottom);
                    e.Enabled = (_ViewMode == DataChartViewMode.Both);
                    e.Handled = true;

                    break;
                }

                #endregion Grid Placement

                default:
                {
                    if (DataCharts.IsChartThemeCmdId(e.CmdId))
                    {
                        // Checks the theme command whose mapped theme equals the current
                        // ChartTheme, using the same default fallback as ExecCommand.
                        e.Checked = ((ChartTheme == DataCharts.GetChartThemeFromCmdId(e.CmdId, default(ChartTheme))) ? true : false);
                        e.Handled = true;
                    }

                    else if (DataCharts.IsChartPaletteCmdId(e.CmdId))
                    {
                        // Same comparison for palettes, with the Solid fallback matching
                        // ExecCommand.
                        e.Checked = ((ChartPalette == DataCharts.GetChartPaletteFromCmdId(e.CmdId, ChartPalette.Solid)) ? true : false);
                        e.Handled = true;
                    }

                    // Ids not recognized here keep Handled false, leaving their state to whatever
                    // the caller does with unhandled updates.
                    break;
                }
            }
        }

        #endregion
    }
}
