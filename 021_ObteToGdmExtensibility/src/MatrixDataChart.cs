/*
 * Dispatches host IDE commands to a control that shows matrix data in a grid and a TeeChart chart,
 * and reports each command's checked and enabled state back to the host. ExecCommand and
 * UpdateCommand both raise an event first so outside handlers can claim a command, and the
 * control's own switch runs only if none of them sets Handled. Execution changes the view mode,
 * chart or surface type, zoom, grid docking, theme or palette, or starts edit, print, export and
 * save actions. UpdateCommand derives its state from the same fields, chiefly _ViewMode,
 * _SeriesList, _ColumnList and the attribute flags. The CS1591 warning about missing XML docs is
 * turned off for the file and turned back on after it.
 */
#pragma warning disable CS1591

namespace ObteTo.Gdm.Extensibility
{
  #region Using Directives ...
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;
  using Steema.TeeChart;
  using Steema.TeeChart.Styles;
  using Steema.TeeChart.Tools;
  using Ixbetia;
  using Ixbetia.WinACL;
  using ObteTo.DataLibrary;
  using ObteTo.Gdm.API;
  using ObteTo.Gdm.Base;
  using ObteTo.Gdm.Controls;
  using ObteTo.Gdm.Dialogs;
  using Panel = System.Windows.Forms.Panel;
  #endregion

  #region MatrixDataChart ...
  /// <summary>Provides a UI for viewing and editing matrix data as a table or chart.</summary>
  public partial class MatrixDataChart :
    UserControl, IAppExt, IApp, IGdmAPI, IGdmBaseAPI, IDataChartExt, IDataChart, IPersistence, IMsgProcessor, ISubscriber, ICmdHandler {

    #region Member Variables ...

    private IdeAppExt _IdeApp;
    private bool _Initialized;
    /// <summary>
    /// Grid columns. UpdateCommand enables copy, cut, paste, copy URI, copy table and Excel export
    /// only when this holds two or more entries.
    /// </summary>
    private readonly DataGridViewColumnCollection _ColumnList;
    /// <summary>
    /// Chart series. While this collection is empty, UpdateCommand disables print, preview, copy to
    /// picture and all three zoom commands.
    /// </summary>
    private readonly SeriesCollection _SeriesList;
    /// <summary>
    /// Part of the chart under the last click. While its ASeries is set, UpdateCommand leaves the
    /// Checked value of the surface chart commands as it was passed in.
    /// </summary>
    private ChartClickedPart _ChartHitInfo;
    private Rotate _RotateTool;
    private NearestPoint _SeriesPointTool;
    private ContextToolTip _GridToolTip;
    private ContextToolTip _ChartToolTip;
    private Point _ChartHitPoint;
    private Point _ChartTipHit;
    private bool _IsBusy;
    private bool _ByCode;
    private bool _Closing;
    private DataChartViewMode _HitOrigin;
    private bool _Abort;
    /// <summary>
    /// Current grid and chart layout. Most chart-related commands are enabled only when this is
    /// Both or Chart, and the docking commands only when it is Both.
    /// </summary>
    private DataChartViewMode _ViewMode;
    private MatrixViewKind _ViewKind;
    private ChartType _ChartType;
    private ChartTheme _ChartTheme;
    private bool _SuppressRestrictions;
    private bool _Changed;
    private string _DateTimeFormat;
    private string _DateFormat;
    private string _TimeFormat;
    private MatrixData _MatrixData;
    private List<OnSkippedUrisEventHandler> e_OnSkippedUris;
    private List<EventHandler> e_RangeChanged;
    private List<IdeCmdExecuteEventHandler> e_CmdExecute;
    private List<IdeCmdUpdateEventHandler> e_CmdUpdate;
    private List<ExceptionEventHandler> e_OnException;
    private IContainer components;
    internal AxXtremeDockingPane.AxDockingPane DkPane1;
    internal Panel pnlBase;
    internal ThemedPanel pnlChart;
    internal TChart DataChart;
    internal Panel pnlGrid;
    internal OnDatePicker DatePkr;
    internal DataGridView DataGrid;
    internal BandList blSlices;
    internal BandList blStatuses;
    internal BandList blActions;
    /// <summary>
    /// Nullable backing field. UpdateCommand reads the SupportsLiveUpdates property rather than
    /// this field.
    /// </summary>
    private bool? _SupportsLiveUpdates;
    private readonly DataChartsExt.StatusesInfoExt _Statuses;

    #endregion

    #region Public Commands ...
    /// <summary>
    /// Excluded from CLS compliance checks, like the other command entry points below.
    /// </summary>
    [CLSCompliant(false)]
    public void ExecCommand(IdeCmdExecuteEventArgs e) {

      // Outside handlers see the command first. If any of them sets Handled, all of the built-in
      // handling below is skipped, so a subscriber can replace the behaviour of any command.
      RaiseCmdExecute(this, e);
      if (e.Handled)
        return;

      switch (e.CmdId) {
      case CmdIds.Chart:
        // Toggles the chart: from Both it drops to the grid alone, and from Grid or Chart it
        // returns to Both. So when only the chart is showing, this command adds the grid back
        // rather than hiding the chart.
        ViewMode = (_ViewMode == DataChartViewMode.Both) ? DataChartViewMode.Grid : DataChartViewMode.Both;
        e.Handled = true;
        break;
      case CmdIds.Grid:
        // Mirror of the Chart case: Both becomes Chart only, and any other mode becomes Both.
        ViewMode = (_ViewMode == DataChartViewMode.Both) ? DataChartViewMode.Chart : DataChartViewMode.Both;
        e.Handled = true;
        break;
      case CmdIds.ChartSettings:
        ShowChartSettings();
        e.Handled = true;
        break;
      case CmdIds.Properties:
        ShowProperties();
        e.Handled = true;
        break;
      case CmdIds.Refresh:
        RefreshData();
        e.Handled = true;
        break;
      case CmdIds.Revert:
        Revert();
        e.Handled = true;
        break;
      case CmdIds.ExportToExcel:
        Export();
        e.Handled = true;
        break;
      case CmdIds.Preview:
        PrintPreview();
        e.Handled = true;
        break;
      case CmdIds.Print:
        Print();
        e.Handled = true;
        break;
      case CmdIds.Undo:
      case CmdIds.Copy:
      case CmdIds.Cut:
      case CmdIds.Paste:
      case CmdIds.Clear:
        // While a cell editor is open, the command goes to the editor text through ProcessEditCmd.
        // Outside edit mode only Copy and Paste act, on the grid selection. Undo, Cut and Clear
        // then do nothing but are still marked handled, so the host does not process them either.
        if (DataGrid.IsCurrentCellInEditMode)
          ObteTo.Gdm.GdmGlobals.ProcessEditCmd(e.CmdId);
        else if (e.CmdId == CmdIds.Copy)
          ObteTo.Gdm.GdmExtensions.CopyToClipboard(DataGrid);
        else if (e.CmdId == CmdIds.Paste)
          ObteTo.Gdm.GdmExtensions.PasteFromClipboard(DataGrid);
        e.Handled = true;
        break;
      case CmdIds.CopyTable:
        // The grid is passed with null as the second argument to the copy dialog.
        Dialogs.ShowCopyToClipboard(DataGrid, null);
        e.Handled = true;
        break;
      case CmdIds.SelectAll:
        DataGrid.SelectAll();
        e.Handled = true;
        break;
      case CmdIds.Save:
        Save();
        e.Handled = true;
        break;
      case CmdIds.DeleteAll:
        ClearAll();
        e.Handled = true;
        break;
      case CmdIds.CopyUri:
        CopyUris();
        e.Handled = true;
        break;
      case CmdIds.PasteUri:
        PasteUris();
        e.Handled = true;
        break;
      case CmdIds.Actions:
        ShowActions = !ShowActions;
        e.Handled = true;
        break;
      case CmdIds.Statuses:
        ShowStatuses = !ShowStatuses;
        e.Handled = true;
        break;
      case CmdIds.LiveDataUpdates:
        LiveUpdates = !LiveUpdates;
        e.Handled = true;
        break;
      case CmdIds.BarChart:
        // Basic chart kinds set ChartType, while the surface-style kinds further down set
        // SurfaceType. The two are separate properties, and UpdateCommand checks the surface
        // commands against _SurfaceType only.
        ChartType = ChartType.Bar;
        e.Handled = true;
        break;
      case CmdIds.VerticalBarChart:
        ChartType = ChartType.VerticalBar;
        e.Handled = true;
        break;
      case CmdIds.PieChart:
        ChartType = ChartType.Pie;
        e.Handled = true;
        break;
      case CmdIds.DonutChart:
        ChartType = ChartType.Donut;
        e.Handled = true;
        break;
      case CmdIds.SurfaceChart:
        this.SurfaceType = ChartType.Surface;
        e.Handled = true;
        break;
      case CmdIds.PyramidChart:
        ChartType = ChartType.Pyramid;
        e.Handled = true;
        break;
      case CmdIds.LineChart:
        ChartType = ChartType.Line;
        e.Handled = true;
        break;
      case CmdIds.HorizontalBarChart:
        ChartType = ChartType.HorizontalBar;
        e.Handled = true;
        break;
      case CmdIds.StackedColumnChart:
        ChartType = ChartType.StackedBar;
        e.Handled = true;
        break;
      case CmdIds.StackedAreaChart:
        ChartType = ChartType.StackedArea;
        e.Handled = true;
        break;
      case CmdIds.AreaChart:
        ChartType = ChartType.Area;
        e.Handled = true;
        break;
      case CmdIds.PolarChart:
        ChartType = ChartType.Polar;
        e.Handled = true;
        break;
      case CmdIds.CylinderChart:
        ChartType = ChartType.Cylinder;
        e.Handled = true;
        break;
      case CmdIds.PolarLineChart:
        ChartType = ChartType.PolarLine;
        e.Handled = true;
        break;
      case CmdIds.PolarBarChart:
        ChartType = ChartType.PolarBar;
        e.Handled = true;
        break;
      case CmdIds.PolarPieChart:
        ChartType = ChartType.PolarPie;
        e.Handled = true;
        break;
      case CmdIds.PolarColumnChart:
        ChartType = ChartType.PolarColumn;
        e.Handled = true;
        break;
      case CmdIds.TowerChart:
        this.SurfaceType = ChartType.Tower;
        e.Handled = true;
        break;
      case CmdIds.FunnelChart:
        this.SurfaceType = ChartType.Funnel;
        e.Handled = true;
        break;
      case CmdIds.RibbonChart:
        this.SurfaceType = ChartType.Ribbon;
        e.Handled = true;
        break;
      case CmdIds.PressChart:
        this.SurfaceType = ChartType.Press;
        e.Handled = true;
        break;
      case CmdIds.WaterfallChart:
        this.SurfaceType = ChartType.WaterFall;
        e.Handled = true;
        break;
      case CmdIds.PlanarChart:
        this.SurfaceType = ChartType.Planar;
        e.Handled = true;
        break;
      case CmdIds.MeterChart:
        this.SurfaceType = ChartType.Gauge;
        e.Handled = true;
        break;
      case CmdIds.ContourChart:
        this.SurfaceType = ChartType.Contour;
        e.Handled = true;
        break;
      case CmdIds.ColorGridChart:
        this.SurfaceType = ChartType.ColorGrid;
        e.Handled = true;
        break;
      case CmdIds.PolarStackChart:
        this.SurfaceType = ChartType.PolarStack;
        e.Handled = true;
        break;
      case CmdIds.SurfaceTapeChart:
        this.SurfaceType = ChartType.SurfaceTape;
        e.Handled = true;
        break;
      case CmdIds.ChartToPicture:
        // Renders the chart as a PNG and puts it on the clipboard. UpdateCommand enables this only
        // when the chart is visible and has at least one series.
        DataChart.Export.Image.PNG.CopyToClipboard();
        e.Handled = true;
        break;
      case CmdIds.Legends:
        ShowLegends = !ShowLegends;
        e.Handled = true;
        break;
      case CmdIds.Labels:
        ShowLabels = !ShowLabels;
        e.Handled = true;
        break;
      case CmdIds.FreeRotate:
        AllowRotate = !AllowRotate;
        e.Handled = true;
        break;
      case CmdIds.View3D:
        View3D = !View3D;
        e.Handled = true;
        break;
      case CmdIds.Zoom100Percent:
        // The recorded zoom steps are cleared and Undo is then called. This pair is what the
        // Zoom100Percent command uses to return to full view.
        DataChart.Zoom.HistorySteps.Clear();
        DataChart.Zoom.Undo();
        e.Handled = true;
        break;
      case CmdIds.ZoomIn:
        // Zoom in passes 110 and zoom out passes 90 to ZoomPercent. These are not reciprocal
        // factors (1.1 × 0.9 = 0.99), so one step in followed by one step out need not restore the
        // exact earlier range.
        DataChart.Zoom.ZoomPercent(110);
        e.Handled = true;
        break;
      case CmdIds.ZoomOut:
        DataChart.Zoom.ZoomPercent(90);
        e.Handled = true;
        break;
      case CmdIds.DockTop:
        // Grid docking. UpdateCommand enables these only in Both mode, where the grid and the
        // chart share the control.
        GridPlacement = DataGridPlacement.Top;
        e.Handled = true;
        break;
      case CmdIds.DockBottom:
        GridPlacement = DataGridPlacement.Bottom;
        e.Handled = true;
        break;
      case CmdIds.DockLeft:
        GridPlacement = DataGridPlacement.Left;
        e.Handled = true;
        break;
      case CmdIds.DockRight:
        GridPlacement = DataGridPlacement.Right;
        e.Handled = true;
        break;
      default:
        // Theme and palette commands form ranges of ids rather than single cases, so they are
        // matched here. ChartTheme.Default and ChartPalette.Default are the fallbacks handed to the
        // lookup. An id that falls in neither range is left unhandled, so a caller can tell that
        // the control did not process it.
        if (DataCharts.IsChartThemeCmdId(e.CmdId)) {
          ChartTheme = DataCharts.GetChartThemeFromCmdId(e.CmdId, ChartTheme.Default);
          e.Handled = true;
        } else if (DataCharts.IsChartPaletteCmdId(e.CmdId)) {
          // Palette ids are tested only after theme ids, so an id that fell in both ranges would
          // be handled as a theme.
          ChartPalette = DataCharts.GetChartPaletteFromCmdId(e.CmdId, ChartPalette.Default);
          e.Handled = true;
        }
        break;
      }
      return;
    }

    [CLSCompliant(false)]
    public void ExecCommand(IdeMenuCmdEventArgs e) {
      // Menu commands are wrapped in the execute argument type so they go through the same
      // subscriber event and dispatch as every other command.
      ExecCommand(new IdeCmdExecuteEventArgs(e));
    }

    [CLSCompliant(false)]
    public void ExecCommand(IdeTaskCmdEventArgs e) {
      // Task commands are wrapped the same way as menu commands.
      ExecCommand(new IdeCmdExecuteEventArgs(e));
    }

    [CLSCompliant(false)]
    public void UpdateCommand(IdeCmdUpdateEventArgs e) {

      // As in ExecCommand, subscribers set the state first, and a Handled result skips the
      // built-in state logic.
      RaiseCmdUpdate(this, e);
      if (e.Handled)
        return;

      switch (e.CmdId) {
      case CmdIds.Chart:
        // Checked shows visibility, with Both and Chart both counting as the chart being shown.
        // The command itself is always enabled so that a hidden chart can be brought back.
        e.Checked = ((_ViewMode == DataChartViewMode.Both) || (_ViewMode == DataChartViewMode.Chart));
        e.Enabled = true;
        e.Handled = true;
        break;
      case CmdIds.Grid:
        e.Checked = ((_ViewMode == DataChartViewMode.Both) || (_ViewMode == DataChartViewMode.Grid));
        e.Enabled = true;
        e.Handled = true;
        break;
      case CmdIds.ChartSettings:
        e.Enabled = ((_ViewMode == DataChartViewMode.Both) || (_ViewMode == DataChartViewMode.Chart));
        e.Handled = true;
        break;
      // These document-level commands are always disabled for this control.
      case CmdIds.DocLabels:
      case CmdIds.DocLegend:
      case CmdIds.ViewProperty:
      case CmdIds.NoConnections:
        e.Enabled = false;
        e.Handled = true;
        break;
      case CmdIds.PasteUri:
        // Paste URI is enabled only when the clipboard holds URIs that pass the
        // UriBase.IsModelOrAliasUri predicate.
        e.Enabled = ObteTo.Gdm.ClipboardManager.ContainsUris(ObteTo.Gdm.Base.UriBase.IsModelOrAliasUri);
        e.Handled = true;
        break;
      case CmdIds.Refresh:
        e.Enabled = _MatrixData != null;
        e.Handled = true;
        break;
      case CmdIds.DeleteAll:
        // Delete All needs either at least one item in _MatrixDatas or at least one entry in
        // _OnDates. If both are empty or _MatrixDatas is null with no dates, the command is
        // disabled.
        e.Enabled = ((_MatrixDatas != null && _MatrixDatas.Count > 0) || _OnDates.Count > 0);
        e.Handled = true;
        break;
      case CmdIds.Properties:
        e.Enabled = _MatrixData != null;
        e.Handled = true;
        break;
      case CmdIds.Save:
        // Save is enabled only while Changed is true.
        e.Enabled = Changed;
        e.Handled = true;
        break;
      case CmdIds.Preview:
      case CmdIds.Print:
        e.Enabled = _SeriesList.Count > 0;
        e.Handled = true;
        break;
      case CmdIds.ChartToPicture:
        e.Enabled = ((_ViewMode == DataChartViewMode.Both) || (_ViewMode == DataChartViewMode.Chart)) && (_SeriesList.Count > 0);
        e.Handled = true;
        break;
      case CmdIds.ExportToExcel:
      case CmdIds.CopyUri:
      case CmdIds.CopyTable:
      case CmdIds.Cut:
      case CmdIds.Copy:
      case CmdIds.Paste:
        // These need more than one grid column, so with zero or one column they are disabled.
        e.Enabled = _ColumnList.Count > 1;
        e.Handled = true;
        break;
      case CmdIds.Rotate:
        e.Enabled = (_ViewMode == DataChartViewMode.Both) || (_ViewMode == DataChartViewMode.Chart);
        e.Handled = true;
        break;
      case CmdIds.SurfaceChart:
        // Checked is refreshed only when the last chart click hit no series. Otherwise the
        // incoming value is kept, and Enabled is still recomputed.
        if (_ChartHitInfo.ASeries == null)
          e.Checked = (_SurfaceType == ChartType.Surface);
        e.Enabled = _Attributes.HasFlag(DataChartAttribute.SurfaceMode) && ((_ViewMode == DataChartViewMode.Both) || (_ViewMode == DataChartViewMode.Chart));
        e.Handled = true;
        break;
      case CmdIds.WaterfallChart:
        if (_ChartHitInfo.ASeries == null)
          e.Checked = (_SurfaceType == ChartType.WaterFall);
        // Waterfall, like Tower, Funnel and Ribbon, also needs neither MeterStyle nor PolarStyle
        // to be set in _Attributes. The other surface kinds need only the SurfaceMode flag and a
        // visible chart. Example: with SurfaceMode and PolarStyle set and the chart visible,
        // Contour is enabled but Waterfall is not.
        e.Enabled = _Attributes.HasFlag(DataChartAttribute.SurfaceMode) && ((_Attributes & (DataChartAttribute.MeterStyle | DataChartAttribute.PolarStyle)) == 0) && ((_ViewMode == DataChartViewMode.Both) || (_ViewMode == DataChartViewMode.Chart));
        e.Handled = true;
        break;
      case CmdIds.ContourChart:
        if (_ChartHitInfo.ASeries == null)
          e.Checked = (_SurfaceType == ChartType.Contour);
        e.Enabled = _Attributes.HasFlag(DataChartAttribute.SurfaceMode) && ((_ViewMode == DataChartViewMode.Both) || (_ViewMode == DataChartViewMode.Chart));
        e.Handled = true;
        break;
      case CmdIds.TowerChart:
        if (_ChartHitInfo.ASeries == null)
          e.Checked = (_SurfaceType == ChartType.Tower);
        e.Enabled = _Attributes.HasFlag(DataChartAttribute.SurfaceMode) && ((_Attributes & (DataChartAttribute.MeterStyle | DataChartAttribute.PolarStyle)) == 0) && ((_ViewMode == DataChartViewMode.Both) || (_ViewMode == DataChartViewMode.Chart));
        e.Handled = true;
        break;
      case CmdIds.ColorGridChart:
        if (_ChartHitInfo.ASeries == null)
          e.Checked = (_SurfaceType == ChartType.ColorGrid);
        e.Enabled = _Attributes.HasFlag(DataChartAttribute.SurfaceMode) && ((_ViewMode == DataChartViewMode.Both) || (_ViewMode == DataChartViewMode.Chart));
        e.Handled = true;
        break;
      case CmdIds.MeterChart:
        if (_ChartHitInfo.ASeries == null)
          e.Checked = (_SurfaceType == ChartType.Gauge);
        e.Enabled = _Attributes.HasFlag(DataChartAttribute.SurfaceMode) && ((_ViewMode == DataChartViewMode.Both) || (_ViewMode == DataChartViewMode.Chart));
        e.Handled = true;
        break;
      case CmdIds.FunnelChart:
        if (_ChartHitInfo.ASeries == null)
          e.Checked = (_SurfaceType == ChartType.Funnel);
        e.Enabled = _Attributes.HasFlag(DataChartAttribute.SurfaceMode) && ((_Attributes & (DataChartAttribute.MeterStyle | DataChartAttribute.PolarStyle)) == 0) && ((_ViewMode == DataChartViewMode.Both) || (_ViewMode == DataChartViewMode.Chart));
        e.Handled = true;
        break;
      case CmdIds.PolarStackChart:
        if (_ChartHitInfo.ASeries == null)
          e.Checked = (_SurfaceType == ChartType.PolarStack);
        e.Enabled = _Attributes.HasFlag(DataChartAttribute.SurfaceMode) && ((_ViewMode == DataChartViewMode.Both) || (_ViewMode == DataChartViewMode.Chart));
        e.Handled = true;
        break;
      case CmdIds.PressChart:
        if (_ChartHitInfo.ASeries == null)
          e.Checked = (_SurfaceType == ChartType.Press);
        e.Enabled = _Attributes.HasFlag(DataChartAttribute.SurfaceMode) && ((_ViewMode == DataChartViewMode.Both) || (_ViewMode == DataChartViewMode.Chart));
        e.Handled = true;
        break;
      case CmdIds.SurfaceTapeChart:
        if (_ChartHitInfo.ASeries == null)
          e.Checked = (_SurfaceType == ChartType.SurfaceTape);
        e.Enabled = _Attributes.HasFlag(DataChartAttribute.SurfaceMode) && ((_ViewMode == DataChartViewMode.Both) || (_ViewMode == DataChartViewMode.Chart));
        e.Handled = true;
        break;
      case CmdIds.PlanarChart:
        if (_ChartHitInfo.ASeries == null)
          e.Checked = (_SurfaceType == ChartType.Planar);
        e.Enabled = _Attributes.HasFlag(DataChartAttribute.SurfaceMode) && ((_ViewMode == DataChartViewMode.Both) || (_ViewMode == DataChartViewMode.Chart));
        e.Handled = true;
        break;
      case CmdIds.RibbonChart:
        if (_ChartHitInfo.ASeries == null)
          e.Checked = (_SurfaceType == ChartType.Ribbon);
        e.Enabled = _Attributes.HasFlag(DataChartAttribute.SurfaceMode) && ((_Attributes & (DataChartAttribute.MeterStyle | DataChartAttribute.PolarStyle)) == 0) && ((_ViewMode == DataChartViewMode.Both) || (_ViewMode == DataChartViewMode.Chart));
        e.Handled = true;
        break;
      case CmdIds.View3D:
        e.Checked = View3D;
        e.Enabled = (_ViewMode == DataChartViewMode.Both) || (_ViewMode == DataChartViewMode.Chart);
        e.Handled = true;
        break;
      case CmdIds.FreeRotate:
        e.Checked = AllowRotate;
        e.Enabled = (_ViewMode == DataChartViewMode.Both) || (_ViewMode == DataChartViewMode.Chart);
        e.Handled = true;
        break;
      case CmdIds.Labels:
        e.Checked = ShowLabels;
        e.Enabled = (_ViewMode == DataChartViewMode.Both) || (_ViewMode == DataChartViewMode.Chart);
        e.Handled = true;
        break;
      case CmdIds.Legends:
        e.Checked = ShowLegends;
        e.Enabled = (_ViewMode == DataChartViewMode.Both) || (_ViewMode == DataChartViewMode.Chart);
        e.Handled = true;
        break;
      case CmdIds.ZoomIn:
      case CmdIds.ZoomOut:
      case CmdIds.Zoom100Percent:
        e.Enabled = ((_ViewMode == DataChartViewMode.Both) || (_ViewMode == DataChartViewMode.Chart)) && (_SeriesList.Count > 0);
        e.Handled = true;
        break;
      case CmdIds.Undo:
      case CmdIds.Clear:
      case CmdIds.BoxChart:
      case CmdIds.HistogramChart:
        e.Enabled = false;
        e.Handled = true;
        break;
      case CmdIds.DockTop:
        // Only the placement that matches _GridPlacement shows as checked.
        e.Checked = _GridPlacement == DataGridPlacement.Top;
        e.Enabled = _ViewMode == DataChartViewMode.Both;
        e.Handled = true;
        break;
      case CmdIds.DockBottom:
        e.Checked = _GridPlacement == DataGridPlacement.Bottom;
        e.Enabled = _ViewMode == DataChartViewMode.Both;
        e.Handled = true;
        break;
      case CmdIds.DockLeft:
        e.Checked = _GridPlacement == DataGridPlacement.Left;
        e.Enabled = _ViewMode == DataChartViewMode.Both;
        e.Handled = true;
        break;
      case CmdIds.DockRight:
        e.Checked = _GridPlacement == DataGridPlacement.Right;
        e.Enabled = _ViewMode == DataChartViewMode.Both;
        e.Handled = true;
        break;
      case CmdIds.Actions:
        e.Checked = ShowActions;
        e.Enabled = true;
        e.Handled = true;
        break;
      case CmdIds.Statuses:
        // Statuses is always reported as unchecked and disabled here. ExecCommand still toggles
        // ShowStatuses if the command reaches it directly.
        e.Checked = false;
        e.Enabled = false;
        e.Handled = true;
        break;
      case CmdIds.LiveDataUpdates:
        // Checked requires Enabled, so when live updates are not supported the entry never shows
        // as checked, even if LiveUpdates is true.
        e.Enabled = SupportsLiveUpdates;
        e.Checked = (LiveUpdates && e.Enabled);
        e.Handled = true;
        break;
      case CmdIds.BarChart:
      case CmdIds.VerticalBarChart:
      case CmdIds.PieChart:
      case CmdIds.DonutChart:
      case CmdIds.PyramidChart:
      case CmdIds.LineChart:
      case CmdIds.HorizontalBarChart:
      case CmdIds.StackedColumnChart:
      case CmdIds.StackedAreaChart:
        // The basic chart kinds are reported as disabled and unchecked, although ExecCommand still
        // applies them if it is called with them. Area, Polar, Cylinder and the polar line, bar,
        // pie and column kinds have no case here. They fall through to default and stay unhandled
        // unless a theme or palette range claims the id.
        e.Checked = false;
        e.Enabled = false;
        e.Handled = true;
        break;
      default:
        if (DataCharts.IsChartThemeCmdId(e.CmdId)) {
          // A theme-range entry is checked when its id maps to the current ChartTheme. The palette
          // branch does the same for ChartPalette, so the entry matching the current selection
          // shows as checked.
          e.Checked = ChartTheme == DataCharts.GetChartThemeFromCmdId(e.CmdId, ChartTheme.Default);
          e.Handled = true;
        } else if (DataCharts.IsChartPaletteCmdId(e.CmdId)) {
          e.Checked = ChartPalette == DataCharts.GetChartPaletteFromCmdId(e.CmdId, ChartPalette.Default);
          e.Handled = true;
        }
        break;
      }
      return;
    }
    #endregion

    #region Static Members ...
    /// <summary>
    /// Static, so a single action script manager is shared by every instance of this control.
    /// </summary>
    private static ActionScriptManager _ActionScripts;
    #endregion
  }
  #endregion
}
#pragma warning restore CS1591
