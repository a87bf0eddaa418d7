/*
 * A WinForms user control that shows series data as a TeeChart chart beside or above a
 * DataGridView and maps IDE command ids to actions on both. ExecCommand carries out a command, and
 * UpdateCommand reports whether a menu or toolbar entry is enabled or checked. Each of them first
 * raises an event so an outside handler can claim the command. Only when no handler sets Handled
 * does the built-in switch run. Most entries depend on the shared view mode: chart commands act
 * only while the chart pane is shown, and grid placement applies only when both panes are shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Eventing.Reader;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq.Expressions;
using ObteTo.DataLibrary;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.OpenID;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Tools;
using ObteTo.Gdm.WebSockets;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;
using Ixbetia.WinACL;
using Themes = Steema.TeeChart.Themes;
using XtremeCommandBars;
using XtremeDockingPane;
using XtremeReportControl;
using System.Windows.Forms;
using ObteTo.Gdm.Core;
using Steema.TeeChart;

namespace ObteTo.Gdm.Extensibility;
 
public partial class VectorDataChart : UserControl, IDataChartExt, IMsgProcessor, IAppExt, IApp, ObteTo.Gdm.API.IGdmAPI, ObteTo.Gdm.API.IGdmBaseAPI, IDataChart, IPersistence, ObteTo.Gdm.API.ISubscriber, ICmdHandler
{
    #region Private Fields
           
    private IdeAppExt _IdeApp;
    private bool _Initialized;
    /// <summary>
    /// The grid's live column collection, stored once by the constructor; its Count changes as
    /// columns are added, and UpdateCommand needs it above one before enabling the copy, export and
    /// refresh commands.
    /// </summary>
    private readonly DataGridViewColumnCollection _ColumnList;
    /// <summary>
    /// The chart's live series collection, stored once by the constructor; an empty collection
    /// disables print, preview, zoom and image copy in UpdateCommand.
    /// </summary>
    private readonly SeriesCollection _SeriesList;
    private DataChartViewMode _HitOrigin;
    /// <summary>
    /// UpdateCommand reads ASeries from this: while it holds a series, the chart-type entries get
    /// no Checked value from _ChartType.
    /// </summary>
    private ChartClickedPart _ChartHitInfo;
    private Rotate _RotateTool;
    private DragPoint _DragPointTool;
    private NearestPoint _SeriesPointTool;
    private ContextToolTip _GridToolTip;
    private ContextToolTip _ChartToolTip;
    private Point _ChartHitPoint;
    private Point _ChartTipHit;
    private int _ZoomOffset;
    private bool _IsBusy;
    private bool _Closing;
    private bool _Abort;
    private RescaleMethod _Rescale;
    /// <summary>
    /// Starts with chart and grid both visible; the Grid and Chart commands switch between this
    /// mode and a single-pane mode.
    /// </summary>
    private DataChartViewMode _ViewMode = DataChartViewMode.Both;
    /// <summary>
    /// The chart type that the chart-type menu entries are compared with when no series is under
    /// the last chart hit.
    /// </summary>
    private ChartType _ChartType = ChartType.Line;
    private ChartTheme _ChartTheme = ChartTheme.Default;
    private bool _Changed;
    private string _DateTimeFormat;
    private string _DateFormat;
    private string _TimeFormat;
    /// <summary>
    /// Handler lists for the control's events, held as plain lists of delegates rather than as
    /// multicast delegate fields.
    /// </summary>
    private List<OnSkippedUrisEventHandler> e_OnSkippedUris;
    private List<EventHandler> e_RangeChanged;
    private List<IdeCmdExecuteEventHandler> e_CmdExecute;
    private List<IdeCmdUpdateEventHandler> e_CmdUpdate;
    private List<ExceptionEventHandler> e_OnException;
    private IContainer components;
    /// <summary>
    /// Designer-created child controls, assigned by InitializeComponent.
    /// </summary>
    internal AxXtremeDockingPane.AxDockingPane DkPane1;
    internal System.Windows.Forms.Panel pnlBase;
    internal ThemedPanel pnlChart;
    internal Steema.TeeChart.TChart DataChart;
    internal System.Windows.Forms.Panel pnlGrid;
    internal BandList blBlocks;
    internal BandList blChunks;
    internal BandList blParts;
    internal BandList blStatuses;
    internal BandList blActions;
    internal DataGridView DataGrid;
    /// <summary>
    /// Nullable, so it can hold a third state, null, besides true and false until a value is
    /// stored.
    /// </summary>
    private bool? _SupportsLiveUpdates;
    private DataCharts.VectorRangeInfo _RangeInfo;
    private string _RangeToolTipText;
    private readonly DataChartsExt.StatusesInfoExt _Statuses;
    private RangeUri _Range;
    /// <summary>
    /// Starts as an empty array rather than null, so Length can be read before any data has been
    /// loaded.
    /// </summary>
    private int[] _Indexes = new int[0];
    private List<int> _ViewIndexes = new List<int>();
    /// <summary>
    /// Readonly reference: the collection's contents can change but the field always points to the
    /// same instance.
    /// </summary>
    private readonly StringCollection _Uris = new StringCollection();
    /// <summary>
    /// Nowhere is the starting value, meaning no grid hit has been recorded yet.
    /// </summary>
    private DataGridView.HitTestInfo _GridHitInfo = DataGridView.HitTestInfo.Nowhere;
    private SortOrder _SortOrder = SortOrder.Ascending;
    private DataChartOption _Options = DataChartOption.None;
    private DataGridPlacement _GridPlacement = DataGridPlacement.Bottom;
    private ChartPalette _ChartPalette = ChartPalette.Default;
    /// <summary>
    /// A single list instance for the control's lifetime; subscriptions are added to and removed
    /// from it, never replaced.
    /// </summary>
    private readonly List<ObteTo.Gdm.API.ReadOnlySubscription> _Subscriptions = new List<ObteTo.Gdm.API.ReadOnlySubscription>();
    private RangeUri _DefaultRange;
    private bool _HasTimeZone;
    private DataLibrary.DataConversionMethod _Conversion;
    /// <summary>
    /// Four cell styles created once per control and reused for index, value, locked and edited
    /// cells instead of being allocated per cell.
    /// </summary>
    private readonly DataGridViewCellStyle _IndexCellStyle = new DataGridViewCellStyle();
    private readonly DataGridViewCellStyle _ValueCellStyle = new DataGridViewCellStyle();
    private readonly DataGridViewCellStyle _LockedCellStyle = new DataGridViewCellStyle();
    private readonly DataGridViewCellStyle _EditedCellStyle = new DataGridViewCellStyle();
    #endregion

    /// <summary>
    /// The controls are created inside InitializeComponent, so the fields after it can only read
    /// DataGrid.Columns and DataChart.Series once it has run; reading them earlier would
    /// dereference null.
    /// </summary>
    public VectorDataChart()
    {
        InitializeComponent();

        _ColumnList = DataGrid.Columns;
        _SeriesList = DataChart.Series;
        // The status helper receives this control, so it is built last, once the grid and chart
        // exist.
        _Statuses = new DataChartsExt.StatusesInfoExt(this);
    }

    #region Command Execution

    /// <summary>
    /// Static, so every VectorDataChart instance shares one ActionScriptManager, created once when
    /// the type is first initialized.
    /// </summary>
    static ActionScriptManager _ActionScripts = new ActionScriptManager();

    /// <summary>
    /// Dispatches one command. Outside handlers run first, then a switch maps known ids to view,
    /// dialog, data, chart-type, zoom, docking and colour actions, and the default branch tests id
    /// families for status, theme and palette. Every matched case sets Handled.
    /// </summary>
    [CLSCompliant(false)]
    public void ExecCommand(IdeCmdExecuteEventArgs e)
    {
        // Subscribers see the command before the built-in behaviour; if any of them sets Handled
        // the switch below is skipped entirely.
        RaiseCmdExecute(this, e);
        if (e.Handled) return;

        switch(e.CmdId)
        {
            // Toggle trace: in Both the command switches to Grid only; from Grid or from Chart it
            // returns to Both, so pressing Grid while in Chart mode gives Both, not Grid.
            case CmdIds.Grid: // toggle
                this.ViewMode = (_ViewMode == DataChartViewMode.Both) ? DataChartViewMode.Grid
                                                                               : DataChartViewMode.Both;
                e.Handled = true;
                break;

            // Same toggle shape as Grid: Both becomes Chart only, and any other mode returns to
            // Both.
            case CmdIds.Chart: // toggle
                this.ViewMode = (_ViewMode == DataChartViewMode.Both) ? DataChartViewMode.Chart
                                                                               : DataChartViewMode.Both;
                e.Handled = true;
                break;

            case CmdIds.Properties:
                this.ShowChartSettings();
                e.Handled = true;
                break;

            case CmdIds.Range:
                this.SelectRange();
                e.Handled = true;
                break;

            case CmdIds.Convert: 
                this.ShowConversions();
                e.Handled = true;
                break;

            case CmdIds.Formula:
                this.ExecuteFormula();
                e.Handled = true;
                break;

            case CmdIds.ChartSettings:
                this.ShowProperties(); 
                e.Handled = true;
                break;

            case CmdIds.Refresh:
                this.RefreshData(); 
                e.Handled = true;
                break;

            case CmdIds.Revert: 
                this.Revert(); 
                e.Handled = true;
                break;

            case CmdIds.ExportToExcel:
                this.Export(); 
                e.Handled = true;
                break;

            case CmdIds.Preview: 
                this.PrintPreview(); 
                e.Handled = true;
                break;

            case CmdIds.Print: 
                this.Print(); 
                e.Handled = true;
                break;

            // Edit commands go to the in-place cell editor while a cell is being edited, and
            // otherwise act on the grid as a whole.
            case CmdIds.Cut:
            case CmdIds.Undo:
            case CmdIds.Redo:
            case CmdIds.Copy:
            case CmdIds.Paste:
                if (this.DataGrid.IsCurrentCellInEditMode)
                {
                    GdmGlobals.ProcessEditCmd(e.CmdId);
                }
                else
                {
                    // Only Copy and Paste have a grid-level action; Cut, Undo and Redo do nothing
                    // here outside edit mode but are still marked handled below, so no later
                    // handler receives them.
                    switch (e.CmdId)
                    {
                        case CmdIds.Copy:
                            this.DataGrid.CopyToClipboard();
                            break;
                        case CmdIds.Paste:
                            this.DataGrid.PasteFromClipboard();
                            break;
                    }
                }
                e.Handled = true;
                break;


            case CmdIds.SaveToFile:
                Dialogs.ShowCopyToClipboard(DataGrid, null); 
                e.Handled = true;
                break;
            case CmdIds.SelectAll:
                this.DataGrid.SelectAll(); 
                e.Handled = true;
                break;
                
            case CmdIds.CorrectionReport:
                this.ShowCorrections(); 
                e.Handled = true;
                break;

            case CmdIds.Save:
                this.Save();
                e.Handled = true;
                break;

            // Both ids go to one method, which receives the id so it can tell the two apart.
            case CmdIds.Model:
            case CmdIds.NewModel:
                this.SaveAs(e.CmdId);
                e.Handled = true;
                break;

            case CmdIds.Delete:
                this.Remove();
                e.Handled = true;
                break;

            case CmdIds.DeleteAll:
                this.ClearAll();
                e.Handled = true;
                break;

            case CmdIds.CopyUri:
                this.CopyUris();
                e.Handled = true;
                break;

            case CmdIds.PasteUri:
                this.PasteUris();
                e.Handled = true;
                break;

            // Toggle commands flip the current property value; each property's setter applies the
            // change, and UpdateCommand reads the same property back for its check mark.
            case CmdIds.ExtendedRange:
                this.ExtendedRange = !this.ExtendedRange;
                e.Handled = true;
                break;

            case CmdIds.Actions:
                this.ShowActions = !this.ShowActions;
                e.Handled = true;
                break;

            case CmdIds.Statuses:
                this.ShowStatuses = !this.ShowStatuses;
                e.Handled = true;
                break;

            case CmdIds.LiveDataUpdates:
                this.LiveUpdates = !this.LiveUpdates;
                e.Handled = true;
                break;

            // Each chart-type command maps to exactly one ChartType value. UpdateCommand repeats
            // the same mapping for the check marks, so a new chart type needs a case in both
            // switches.
            case CmdIds.PointsChart:
                this.SetChartType(ChartType.Points);
                e.Handled = true;
                break;

            case CmdIds.LineChart:
                this.SetChartType(ChartType.Line);
                e.Handled = true;
                break;

            case CmdIds.FastLineChart:
                this.SetChartType(ChartType.FastLine);
                e.Handled = true;
                break;

            case CmdIds.SmoothLineChart:
                this.SetChartType(ChartType.SmoothLine);
                e.Handled = true;
                break;

            case CmdIds.LineScatterChart:
                this.SetChartType(ChartType.LineScatter);
                e.Handled = true;
                break;



            case CmdIds.AreaChart:
                this.SetChartType(ChartType.Area);
                e.Handled = true;
                break;

            case CmdIds.StackedAreaChart:
                this.SetChartType(ChartType.StackedArea);
                e.Handled = true;
                break;


            case CmdIds.CandleChart:
                this.SetChartType(ChartType.Candle);
                e.Handled = true;
                break;

            case CmdIds.HighLowChart:
                this.SetChartType(ChartType.HighLow);
                e.Handled = true;
                break;

            case CmdIds.GanttChart:
                this.SetChartType(ChartType.Gantt);
                e.Handled = true;
                break;

            case CmdIds.PieTrendChart:
                this.SetChartType(ChartType.PieTrend);
                e.Handled = true;
                break;

            case CmdIds.ErrorBarChart:
                this.SetChartType(ChartType.ErrorBar);
                e.Handled = true;
                break;

            case CmdIds.ProportionalChart:
                this.SetChartType(ChartType.SimpleProportional);
                e.Handled = true;
                break;

            case CmdIds.FlowChart:
                this.SetChartType(ChartType.Flow);
                e.Handled = true;
                break;





            case CmdIds.ArrowChart:
                this.SetChartType(ChartType.Arrow);
                e.Handled = true;
                break;

            case CmdIds.BubbleChart:
                this.SetChartType(ChartType.Bubble);
                e.Handled = true;
                break;

            case CmdIds.VectorChart:
                this.SetChartType(ChartType.Vector);
                e.Handled = true;
                break;

            case CmdIds.CopyTable:
                // Copies the chart rendered as a PNG image to the clipboard, not the grid's
                // contents.
                DataChart.Export.Image.PNG.CopyToClipboard();
                e.Handled = true;
                break;

            case CmdIds.Legends:
                this.ShowLegends = !this.ShowLegends;
                e.Handled = true;
                break;

            case CmdIds.Labels:
                this.ShowLabels = !this.ShowLabels;
                e.Handled = true;
                break;

            case CmdIds.FreeRotate:
                this.AllowRotate = !this.AllowRotate;
                e.Handled = true;
                break;

            case CmdIds.View3D:
                this.View3D = !this.View3D;
                e.Handled = true;
                break;

            case CmdIds.Zoom100Percent:
                // The recorded zoom steps are cleared first, so the following Undo has no
                // intermediate step to return to and resets the chart's zoom.
                this.DataChart.Zoom.HistorySteps.Clear();
                this.DataChart.Zoom.Undo();
                e.Handled = true;
                break;

            case CmdIds.ZoomIn:
                // ZoomPercent is relative to the current zoom: 110 zooms in by a tenth, and the 90
                // used for ZoomOut zooms out.
                this.DataChart.Zoom.ZoomPercent(110);
                e.Handled = true;
                break;

            case CmdIds.ZoomOut:
                this.DataChart.Zoom.ZoomPercent(90);
                e.Handled = true;
                break;

            // Grid placement is set from the command; UpdateCommand enables these entries only
            // while both panes are shown, since placement positions the grid relative to the
            // chart.
            case CmdIds.DockLeft:
                this.GridPlacement = DataGridPlacement.Left;
                e.Handled = true;
                break;

            case CmdIds.DockRight:
                this.GridPlacement = DataGridPlacement.Right;
                e.Handled = true;
                break;

            case CmdIds.DockTop:
                this.GridPlacement = DataGridPlacement.Top;
                e.Handled = true;
                break;

            case CmdIds.DockBottom:
                this.GridPlacement = DataGridPlacement.Bottom;
                e.Handled = true;
                break;

            case CmdIds.ColorPicker:
                // The plain picker passes 0 as the colour, and the command id tells SetColumnColor
                // which of the two sources called it.
                this.SetColumnColor(CmdIds.ColorPicker, 0);
                e.Handled = true;
                break;

            case CmdIds.ColorSelectorControl:
                // The control is null-checked and type-checked before the cast. If either check
                // fails no colour is applied, yet the command is still marked handled.
                if ((e.Control != null) && e.Control.IsType<CommandBarControlColorSelector>())
                {
                    // The selector's Color is converted to an int before it reaches
                    // SetColumnColor.
                    this.SetColumnColor(CmdIds.ColorSelectorControl, Convert.ToInt32(e.Control.AsType<CommandBarControlColorSelector>().Color));
                }
                e.Handled = true;
                break;

            // Ids outside the fixed cases are tested in order as a data status, a chart theme and
            // a chart palette; the first family that matches wins. An id matching none leaves
            // Handled false, so the caller can route it elsewhere.
            default:
                
                // Data status 
                if (DataCharts.IsDataStatusCmdId(e.CmdId))
                {
                    // The control's Parameter is turned into the numeric status, and its Checked
                    // state says whether that status is switched on or off.
                    this.ChangeStatus((int)Conversion.Val(e.Control.Parameter), e.Control.Checked);
                    e.Handled = true;
                }

                // Chart Theme
                else if (DataCharts.IsChartThemeCmdId(e.CmdId))
                {
                    // ChartTheme.Default is passed as the fallback for GetChartThemeFromCmdId; the
                    // palette branch below passes ChartPalette.Default the same way.
                    this.ChartTheme = DataCharts.GetChartThemeFromCmdId(e.CmdId, ChartTheme.Default);
                    e.Handled = true;
                }

                // Chart Palette
                else if (DataCharts.IsChartPaletteCmdId(e.CmdId))
                {
                    this.ChartPalette = DataCharts.GetChartPaletteFromCmdId(e.CmdId, ChartPalette.Default);
                    e.Handled = true;
                }
                break;
        }
    }
        
    /// <summary>
    /// Menu command arguments are wrapped in IdeCmdExecuteEventArgs, so menu commands pass through
    /// the same handler event and switch as every other command.
    /// </summary>
    [CLSCompliant(false)]
    public void ExecCommand(IdeMenuCmdEventArgs e)
    {
        this.ExecCommand(new IdeCmdExecuteEventArgs(e));
    }

    /// <summary>
    /// Task commands are wrapped the same way and share the single dispatch path.
    /// </summary>
    [CLSCompliant(false)]
    public void ExecCommand(IdeTaskCmdEventArgs e)
    {
        this.ExecCommand(new IdeCmdExecuteEventArgs(e));
    }

    /// <summary>
    /// Sets Enabled and Checked for one command id without running it. As in ExecCommand, outside
    /// handlers run first and can claim the id; ids this switch does not recognise keep whatever
    /// state the caller gave them.
    /// </summary>
    [CLSCompliant(false)]
    public void UpdateCommand(IdeCmdUpdateEventArgs e)
    {
        RaiseCmdUpdate(this, e);
        if (e.Handled) return;
            
        switch (e.CmdId)
        {
            case CmdIds.CopyTable:
                // Copying the chart image needs the chart pane visible and at least one series to
                // render.
                e.Enabled = ((_ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart) && 
                             (_SeriesList.Count > 0));
                e.Handled = true;
                break;

            // Checked is true in Both and Chart modes and false only in Grid mode; the Chart entry
            // below is the mirror case, false only in Chart mode.
            case CmdIds.Grid:
                e.Checked = (_ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart);
                e.Enabled = true;
                e.Handled = true;
                break;

            case CmdIds.Chart:
                e.Checked = (_ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Grid);
                e.Enabled = true;
                e.Handled = true;
                break;

            case CmdIds.Properties:
                e.Enabled = (_ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart);
                e.Handled = true;
                break;

            case CmdIds.ExtendedRange:
                e.Checked = this.ExtendedRange;
                e.Handled = true;
                break;

            case CmdIds.PasteUri:
                // Enabled only when the clipboard holds URIs accepted by the
                // UriBase.IsModelOrAliasUri filter.
                e.Enabled = ClipboardManager.ContainsUris(UriBase.IsModelOrAliasUri);
                e.Handled = true;
                break;

            case CmdIds.DeleteAll:
                // Deleting everything is allowed only for a fixed range: a default, open-ended or
                // relative range each disables the command.
                e.Enabled = (!_Range.IsDefault && !_Range.IsOpenEnded && !_Range.IsRelative);
                e.Handled = true;
                break;

            case CmdIds.Copy:
            case CmdIds.Cut:
            case CmdIds.Paste:
            case CmdIds.SaveToFile:
            case CmdIds.CopyUri:
            case CmdIds.Refresh:
            case CmdIds.CorrectionReport:
            case CmdIds.ExportToExcel:
                // These data commands need more than one grid column; with zero or one column they
                // stay disabled.
                e.Enabled = (_ColumnList.Count > 1);
                e.Handled = true;
                break;

            case CmdIds.Preview:
            case CmdIds.Print:
                // Printing and preview render the chart, so at least one series is required even
                // when the chart pane is hidden.
                e.Enabled = (_SeriesList.Count > 0);
                e.Handled = true;
                break;

            case CmdIds.ChartType:
                e.Enabled = (_ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart);
                e.Handled = true;
                break;

            case CmdIds.PointsChart:
                // The check mark follows _ChartType only when the last chart hit found no series;
                // when a series was hit, Checked is left as it arrived. Enabled always depends on
                // the chart pane being visible.
                if (_ChartHitInfo.ASeries == null) e.Checked = (_ChartType == ChartType.Points);
                e.Enabled = (_ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart);
                e.Handled = true;
                break;

            case CmdIds.LineChart:
                if (_ChartHitInfo.ASeries == null) e.Checked = (_ChartType == ChartType.Line);
                e.Enabled = (_ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart);
                e.Handled = true;
                break;

            case CmdIds.FastLineChart:
                if (_ChartHitInfo.ASeries == null) e.Checked = (_ChartType == ChartType.FastLine);
                e.Enabled = (_ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart);
                e.Handled = true;
                break;

            case CmdIds.SmoothLineChart:
                if (_ChartHitInfo.ASeries == null) e.Checked = (_ChartType == ChartType.SmoothLine);
                e.Enabled = (_ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart);
                e.Handled = true;
                break;

            case CmdIds.LineScatterChart:
                if (_ChartHitInfo.ASeries == null) e.Checked = (_ChartType == ChartType.LineScatter);
                e.Enabled = (_ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart);
                e.Handled = true;
                break;



            case CmdIds.AreaChart:
                if (_ChartHitInfo.ASeries == null) e.Checked = (_ChartType == ChartType.Area);
                e.Enabled = (_ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart);
                e.Handled = true;
                break;

            case CmdIds.StackedAreaChart:
                if (_ChartHitInfo.ASeries == null) e.Checked = (_ChartType == ChartType.StackedArea);
                e.Enabled = (_ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart);
                e.Handled = true;
                break;


            case CmdIds.CandleChart:
                if (_ChartHitInfo.ASeries == null) e.Checked = (_ChartType == ChartType.Candle);
                e.Enabled = (_ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart);
                e.Handled = true;
                break;

            case CmdIds.HighLowChart:
                if (_ChartHitInfo.ASeries == null) e.Checked = (_ChartType == ChartType.HighLow);
                e.Enabled = (_ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart);
                break;

            case CmdIds.GanttChart:
                if (_ChartHitInfo.ASeries == null) e.Checked = (_ChartType == ChartType.Gantt);
                e.Enabled = (_ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart);
                e.Handled = true;
                break;

            case CmdIds.PieTrendChart:
                if (_ChartHitInfo.ASeries == null) e.Checked = (_ChartType == ChartType.PieTrend);
                e.Enabled = (_ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart);
                e.Handled = true;
                break;

            case CmdIds.ErrorBarChart:
                if (_ChartHitInfo.ASeries == null) e.Checked = (_ChartType == ChartType.ErrorBar);
                e.Enabled = (_ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart);
                e.Handled = true;
                break;

            case CmdIds.ProportionalChart:
                if (_ChartHitInfo.ASeries == null) e.Checked = (_ChartType == ChartType.SimpleProportional);
                e.Enabled = (_ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart);
                e.Handled = true;
                break;

            case CmdIds.FlowChart:
                if (_ChartHitInfo.ASeries == null) e.Checked = (_ChartType == ChartType.Flow);
                e.Enabled = (_ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart);
                e.Handled = true;
                break;





            case CmdIds.ArrowChart:
                if (_ChartHitInfo.ASeries == null) e.Checked = (_ChartType == ChartType.Arrow);
                e.Enabled = (_ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart);
                e.Handled = true;
                break;

            case CmdIds.BubbleChart:
                if (_ChartHitInfo.ASeries == null) e.Checked = (_ChartType == ChartType.Bubble);
                e.Enabled = (_ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart);
                e.Handled = true;
                break;

            case CmdIds.VectorChart:
                if (_ChartHitInfo.ASeries == null) e.Checked = (_ChartType == ChartType.Vector);
                e.Enabled = (_ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart);
                e.Handled = true;
                break;

            // The View3D, rotate, label and legend toggles show their current property value as
            // the check mark, and are enabled only while the chart pane is shown.
            case CmdIds.View3D:
                e.Checked = this.View3D;
                e.Enabled = (_ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart);
                e.Handled = true;
                break;

            case CmdIds.FreeRotate:
                e.Checked = this.AllowRotate;
                e.Enabled = (_ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart);
                e.Handled = true;
                break;

            case CmdIds.Labels:
                e.Checked = this.ShowLabels;
                e.Enabled = (_ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart);
                e.Handled = true;
                break;

            case CmdIds.Legends:
                e.Checked = this.ShowLegends;
                e.Enabled = (_ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart);
                e.Handled = true;
                break;

            case CmdIds.ZoomIn:
            case CmdIds.ZoomOut:
            case CmdIds.Zoom100Percent:
                // Zoom needs the chart pane visible and at least one series, the same rule as
                // CopyTable.
                e.Enabled = ((_ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart) && 
                             (_SeriesList.Count > 0));
                e.Handled = true;
                break;
                    
            // Each dock entry is checked when it matches the current placement, so exactly one of
            // the four shows a check mark; all four are enabled only when both panes are shown.
            case CmdIds.DockLeft:
                e.Checked = (_GridPlacement == DataGridPlacement.Left);
                e.Enabled = (_ViewMode == DataChartViewMode.Both);
                e.Handled = true;
                break;

            case CmdIds.DockRight:
                e.Checked = (_GridPlacement == DataGridPlacement.Right);
                e.Enabled = (_ViewMode == DataChartViewMode.Both);
                e.Handled = true;
                break;

            case CmdIds.DockTop:
                e.Checked = (_GridPlacement == DataGridPlacement.Top);
                e.Enabled = (_ViewMode == DataChartViewMode.Both);
                e.Handled = true;
                break;

            case CmdIds.DockBottom:
                e.Checked = (_GridPlacement == DataGridPlacement.Bottom);
                e.Enabled = (_ViewMode == DataChartViewMode.Both);
                e.Handled = true;
                break;

            case CmdIds.Actions: 
                e.Checked = this.ShowActions;
                e.Enabled = true; 
                e.Handled = true;
                break;

            case CmdIds.Statuses:
                // Reads the flag from the status helper object, whereas the Actions entry above
                // reads the control's own property.
                e.Checked = _Statuses.ShowStatuses;
                e.Enabled = true;
                e.Handled = true;
                break;

            case CmdIds.LiveDataUpdates:
                // Checked is tied to Enabled, so the entry never shows a check mark when live
                // updates are not supported, even if LiveUpdates is true.
                e.Enabled = SupportsLiveUpdates;
                e.Checked = LiveUpdates && e.Enabled; 
                e.Handled = true;
                break;

            case CmdIds.Range:
                e.Enabled = true;
                e.Handled = true;
                break;

            // These ids are reported disabled at all times, which also greys out Undo and Redo,
            // whose execute cases do nothing outside cell editing.
            case CmdIds.Undo:
            case CmdIds.Redo:
            case CmdIds.Find:
            case CmdIds.Replace:
                e.Enabled = false;
                e.Handled = true;
                break;

            // A fixed set of ids this control does not offer, reported as unchecked and disabled
            // and marked handled so no other handler enables them.
            case CmdIds.IvpChart:
            case CmdIds.IvnpChart:
            case CmdIds.Black:
            case CmdIds.White:
            case CmdIds.Red:
            case CmdIds.Green:
            case CmdIds.UnitProperties:
            case CmdIds.MoveUp:
            case CmdIds.MoveDown:
            case CmdIds.Output:
            case CmdIds.VectorBarChart:
                e.Checked = false;
                e.Enabled = false;
                e.Handled = true;
                break;


            // Theme and palette entries show a check mark when the id maps to the current theme or
            // palette, using the same Default fallbacks as ExecCommand; other unmatched ids are
            // left unhandled.
            default:
                if (DataCharts.IsChartThemeCmdId(e.CmdId))
                {
                    e.Checked = (this.ChartTheme == DataCharts.GetChartThemeFromCmdId(e.CmdId, ChartTheme.Default));
                    e.Handled = true;
                }

                else if (DataCharts.IsChartPaletteCmdId(e.CmdId))
                {
                    e.Checked = (this.ChartPalette == DataCharts.GetChartPaletteFromCmdId(e.CmdId, ChartPalette.Default));
                    e.Handled = true;
                }
                break;
        }
    }

    #endregion
}
