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
  #endregion

  #region MatrixDataChart ...
  /// <summary>Provides a UI for viewing and editing matrix data as a table or chart.</summary>
  public partial class MatrixDataChart :
    UserControl, IAppExt, IApp, IGdmAPI, IGdmBaseAPI, IDataChartExt, IDataChart, ObteTo.Gdm.IPersistence, IMsgProcessor, ISubscriber, ICmdHandler {

    #region Member Variables ...

    private IdeAppExt _IdeApp;
    private bool _Initialized;
    private readonly DataGridViewColumnCollection _ColumnList;
    private readonly SeriesCollection _SeriesList;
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
    private List<ObteTo.Gdm.OnSkippedUrisEventHandler> e_OnSkippedUris;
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
    private bool? _SupportsLiveUpdates;
    private readonly DataChartsExt.StatusesInfoExt _Statuses;

    #endregion

    #region Public Commands ...
    /// <summary>
    /// Runs a command against this control. Subscribers get the first chance through
    /// RaiseCmdExecute; if any of them sets Handled, the built-in handling below is skipped
    /// entirely.
    /// </summary>
    [CLSCompliant(false)]
    public void ExecCommand(IdeCmdExecuteEventArgs e) {

      RaiseCmdExecute(this, e);
      if (e.Handled)
        return;

      switch (e.CmdId) {
      case IdeCmd.ViewChart:
        // The two view commands act as toggles against ShowBoth. When both panes show, ViewChart
        // hides the chart and leaves the grid. From any other mode it brings both panes back
        // rather than showing only the chart.
        ViewMode = (_ViewMode == DataChartViewMode.ShowBoth) ? DataChartViewMode.ShowDataGrid : DataChartViewMode.ShowBoth;
        e.Handled = true;
        break;
      case IdeCmd.ViewDataGrid:
        // This mirrors ViewChart. When both panes show it hides the grid; from any other mode it
        // restores both.
        ViewMode = (_ViewMode == DataChartViewMode.ShowBoth) ? DataChartViewMode.ShowChart : DataChartViewMode.ShowBoth;
        e.Handled = true;
        break;
      case IdeCmd.ViewConfigure:
        ShowChartSettings();
        e.Handled = true;
        break;
      case IdeCmd.Properties:
        ShowProperties();
        e.Handled = true;
        break;
      case IdeCmd.Refresh:
        RefreshData();
        e.Handled = true;
        break;
      case IdeCmd.Revert:
        Revert();
        e.Handled = true;
        break;
      case IdeCmd.Export:
        Export();
        e.Handled = true;
        break;
      case IdeCmd.PrintPreview:
        PrintPreview();
        e.Handled = true;
        break;
      case IdeCmd.Print:
        Print();
        e.Handled = true;
        break;
      case IdeCmd.EditUndo:
      case IdeCmd.EditCopy:
      case IdeCmd.EditCut:
      case IdeCmd.EditPaste:
      case IdeCmd.EditClear:
        // While a cell editor is active, all five edit commands go to the global edit handler so
        // that they act on the editor text. Outside edit mode only Copy and Paste act on the grid
        // selection. Undo, Cut and Clear do nothing, yet are still marked handled.
        if (DataGrid.IsCurrentCellInEditMode)
          ObteTo.Gdm.GdmGlobals.ProcessEditCmd(e.CmdId);
        else if (e.CmdId == IdeCmd.EditCopy)
          ObteTo.Gdm.GdmExtensions.CopyToClipboard(DataGrid);
        else if (e.CmdId == IdeCmd.EditPaste)
          ObteTo.Gdm.GdmExtensions.PasteFromClipboard(DataGrid);
        e.Handled = true;
        break;
      case IdeCmd.CopyToClipboard:
        Dialogs.ShowCopyToClipboard(DataGrid, null);
        e.Handled = true;
        break;
      case IdeCmd.SelectAll:
        DataGrid.SelectAll();
        e.Handled = true;
        break;
      case IdeCmd.Save:
        Save();
        e.Handled = true;
        break;
      case IdeCmd.ClearData:
        ClearAll();
        e.Handled = true;
        break;
      case IdeCmd.ModelUriCopy:
        CopyUris();
        e.Handled = true;
        break;
      case IdeCmd.ModelUriPaste:
        PasteUris();
        e.Handled = true;
        break;
      case IdeCmd.ViewActions:
        ShowActions = !ShowActions;
        e.Handled = true;
        break;
      case IdeCmd.ViewStatuses:
        ShowStatuses = !ShowStatuses;
        e.Handled = true;
        break;
      case IdeCmd.LiveUpdates:
        LiveUpdates = !LiveUpdates;
        e.Handled = true;
        break;
      case IdeCmd.ChartBar:
        ChartType = ChartType.Bar;
        e.Handled = true;
        break;
      case IdeCmd.ChartColumn:
        ChartType = ChartType.Column;
        e.Handled = true;
        break;
      case IdeCmd.ChartPie:
        ChartType = ChartType.Pie;
        e.Handled = true;
        break;
      case IdeCmd.ChartDoughnut:
        ChartType = ChartType.Doughnut;
        e.Handled = true;
        break;
      case IdeCmd.ChartSurface:
        // Surface-style commands set SurfaceType rather than ChartType. UpdateCommand checks these
        // commands against _SurfaceType.
        this.SurfaceType = ChartType.Surface;
        e.Handled = true;
        break;
      case IdeCmd.ChartPyramid:
        ChartType = ChartType.Pyramid;
        e.Handled = true;
        break;
      case IdeCmd.ChartLinePoint:
        ChartType = ChartType.Line_Point;
        e.Handled = true;
        break;
      case IdeCmd.ChartStackedBar:
        ChartType = ChartType.Stacked_Bar;
        e.Handled = true;
        break;
      case IdeCmd.ChartStackedColumn:
        ChartType = ChartType.Stacked_Column;
        e.Handled = true;
        break;
      case IdeCmd.ChartStackedArea:
        ChartType = ChartType.Stacked_Area;
        e.Handled = true;
        break;
      case IdeCmd.ChartArea:
        ChartType = ChartType.Area;
        e.Handled = true;
        break;
      case IdeCmd.ChartCone:
        ChartType = ChartType.Cone;
        e.Handled = true;
        break;
      case IdeCmd.ChartCylinder:
        ChartType = ChartType.Cylinder;
        e.Handled = true;
        break;
      case IdeCmd.ChartPolarLine:
        ChartType = ChartType.Polar_Line;
        e.Handled = true;
        break;
      case IdeCmd.ChartPolarBar:
        ChartType = ChartType.Polar_Bar;
        e.Handled = true;
        break;
      case IdeCmd.ChartPolarPie:
        ChartType = ChartType.Polar_Pie;
        e.Handled = true;
        break;
      case IdeCmd.ChartPolarColumn:
        ChartType = ChartType.Polar_Column;
        e.Handled = true;
        break;
      case IdeCmd.ChartTower:
        this.SurfaceType = ChartType.Tower;
        e.Handled = true;
        break;
      case IdeCmd.ChartFunnel:
        this.SurfaceType = ChartType.Funnel;
        e.Handled = true;
        break;
      case IdeCmd.ChartRibbon:
        this.SurfaceType = ChartType.Ribbon;
        e.Handled = true;
        break;
      case IdeCmd.ChartPress:
        this.SurfaceType = ChartType.Press;
        e.Handled = true;
        break;
      case IdeCmd.ChartWaterfall:
        this.SurfaceType = ChartType.Waterfall;
        e.Handled = true;
        break;
      case IdeCmd.ChartPlanar:
        this.SurfaceType = ChartType.Planar;
        e.Handled = true;
        break;
      case IdeCmd.ChartMeter:
        // The Meter command maps to the Gauge chart type, not to a type named Meter.
        this.SurfaceType = ChartType.Gauge;
        e.Handled = true;
        break;
      case IdeCmd.ChartContour:
        this.SurfaceType = ChartType.Contour;
        e.Handled = true;
        break;
      case IdeCmd.ChartColorGrid:
        this.SurfaceType = ChartType.ColorGrid;
        e.Handled = true;
        break;
      case IdeCmd.ChartPolarStack:
        this.SurfaceType = ChartType.Polar_Stack;
        e.Handled = true;
        break;
      case IdeCmd.ChartSurfaceTape:
        this.SurfaceType = ChartType.SurfaceTape;
        e.Handled = true;
        break;
      case IdeCmd.Copy3DImage:
        DataChart.Export.Image.PNG.CopyToClipboard();
        e.Handled = true;
        break;
      case IdeCmd.ViewLegends:
        ShowLegends = !ShowLegends;
        e.Handled = true;
        break;
      case IdeCmd.ViewLabels:
        ShowLabels = !ShowLabels;
        e.Handled = true;
        break;
      case IdeCmd.AllowRotate:
        AllowRotate = !AllowRotate;
        e.Handled = true;
        break;
      case IdeCmd.View3D:
        View3D = !View3D;
        e.Handled = true;
        break;
      case IdeCmd.ZoomUndo:
        // The zoom history is cleared before Undo is called. Undo therefore returns straight to
        // the unzoomed view instead of stepping back one zoom level.
        DataChart.Zoom.HistorySteps.Clear();
        DataChart.Zoom.Undo();
        e.Handled = true;
        break;
      case IdeCmd.ZoomIn:
        // Each ZoomIn or ZoomOut call scales from the current zoom. For example, 110 applied twice
        // gives about 121%, and 90 applied twice gives 81%.
        DataChart.Zoom.ZoomPercent(110);
        e.Handled = true;
        break;
      case IdeCmd.ZoomOut:
        DataChart.Zoom.ZoomPercent(90);
        e.Handled = true;
        break;
      case IdeCmd.DataGridPlacementTop:
        GridPlacement = DataGridPlacement.Top;
        e.Handled = true;
        break;
      case IdeCmd.DataGridPlacementBottom:
        GridPlacement = DataGridPlacement.Bottom;
        e.Handled = true;
        break;
      case IdeCmd.DataGridPlacementLeft:
        GridPlacement = DataGridPlacement.Left;
        e.Handled = true;
        break;
      case IdeCmd.DataGridPlacementRight:
        GridPlacement = DataGridPlacement.Right;
        e.Handled = true;
        break;
      default:
        // Theme and palette commands form ranges of ids rather than single cases, so they are
        // matched here. ChartTheme.Aspect and ChartPalette.Default are the fallbacks handed to the
        // lookup. An id that falls in neither range is left unhandled, so a caller can tell that
        // the control did not process it.
        if (DataCharts.IsChartThemeCmdId(e.CmdId)) {
          ChartTheme = DataCharts.GetChartThemeFromCmdId(e.CmdId, ChartTheme.Aspect);
          e.Handled = true;
        } else if (DataCharts.IsChartPaletteCmdId(e.CmdId)) {
          ChartPalette = DataCharts.GetChartPaletteFromCmdId(e.CmdId, ChartPalette.Default);
          e.Handled = true;
        }
        break;
      }
      return;
    }

    /// <summary>
    /// This overload wraps menu command args so that menu commands follow the same path, including
    /// subscriber pre-handling.
    /// </summary>
    [CLSCompliant(false)]
    public void ExecCommand(IdeMenuCmdEventArgs e) {
      ExecCommand(new IdeCmdExecuteEventArgs(e));
    }

    /// <summary>
    /// This overload wraps task command args so that task commands follow the same path, including
    /// subscriber pre-handling.
    /// </summary>
    [CLSCompliant(false)]
    public void ExecCommand(IdeTaskCmdEventArgs e) {
      ExecCommand(new IdeCmdExecuteEventArgs(e));
    }

    /// <summary>
    /// Sets the checked and enabled state for a command. As in ExecCommand, subscribers run first
    /// and can override the state by setting Handled. Commands not listed here and not theme or
    /// palette ids are left unhandled.
    /// </summary>
    [CLSCompliant(false)]
    public void UpdateCommand(IdeCmdUpdateEventArgs e) {

      RaiseCmdUpdate(this, e);
      if (e.Handled)
        return;

      switch (e.CmdId) {
      case IdeCmd.ViewChart:
        // The box is checked whenever the chart is visible, whether alone or with the grid.
        // ExecCommand toggles this state.
        e.Checked = ((_ViewMode == DataChartViewMode.ShowBoth) || (_ViewMode == DataChartViewMode.ShowChart));
        e.Enabled = true;
        e.Handled = true;
        break;
      case IdeCmd.ViewDataGrid:
        e.Checked = ((_ViewMode == DataChartViewMode.ShowBoth) || (_ViewMode == DataChartViewMode.ShowDataGrid));
        e.Enabled = true;
        e.Handled = true;
        break;
      case IdeCmd.ViewConfigure:
        e.Enabled = ((_ViewMode == DataChartViewMode.ShowBoth) || (_ViewMode == DataChartViewMode.ShowChart));
        e.Handled = true;
        break;
      // These commands are always disabled in this control but are still marked handled, so that
      // no other handler enables them.
      case IdeCmd.ViewDocLabels:
      case IdeCmd.ViewDocLegend:
      case IdeCmd.ViewProperty:
      case IdeCmd.NoConnections:
        e.Enabled = false;
        e.Handled = true;
        break;
      case IdeCmd.ModelUriPaste:
        e.Enabled = ObteTo.Gdm.ClipboardManager.ContainsUris(ObteTo.Gdm.Base.UriBase.IsModelOrAliasUri);
        e.Handled = true;
        break;
      case IdeCmd.Refresh:
        e.Enabled = _MatrixData != null;
        e.Handled = true;
        break;
      case IdeCmd.ClearData:
        // _MatrixDatas may be null, so it is tested before Count. _OnDates is used without a null
        // check, so it must never be null when this runs.
        e.Enabled = ((_MatrixDatas != null && _MatrixDatas.Count > 0) || _OnDates.Count > 0);
        e.Handled = true;
        break;
      case IdeCmd.Properties:
        e.Enabled = _MatrixData != null;
        e.Handled = true;
        break;
      case IdeCmd.Save:
        e.Enabled = Changed;
        e.Handled = true;
        break;
      case IdeCmd.PrintPreview:
      case IdeCmd.Print:
        // Printing needs at least one chart series. In ChartOnly or DataGridOnly mode this test
        // looks at series only, not at the view mode.
        e.Enabled = _SeriesList.Count > 0;
        e.Handled = true;
        break;
      case IdeCmd.Copy3DImage:
        e.Enabled = ((_ViewMode == DataChartViewMode.ShowBoth) || (_ViewMode == DataChartViewMode.ShowChart)) && (_SeriesList.Count > 0);
        e.Handled = true;
        break;
      case IdeCmd.Export:
      case IdeCmd.ModelUriCopy:
      case IdeCmd.CopyToClipboard:
      case IdeCmd.EditCut:
      case IdeCmd.EditCopy:
      case IdeCmd.EditPaste:
        // The test requires more than one grid column. With a single column, or none, these data
        // commands stay disabled.
        e.Enabled = _ColumnList.Count > 1;
        e.Handled = true;
        break;
      case IdeCmd.ViewRotate:
        e.Enabled = (_ViewMode == DataChartViewMode.ShowBoth) || (_ViewMode == DataChartViewMode.ShowChart);
        e.Handled = true;
        break;
      case IdeCmd.ChartSurface:
        // The checked state is set only when no series was hit in the chart. Otherwise e.Checked
        // keeps whatever value it came in with, so a context menu opened over a series does not
        // show the global surface type.
        if (_ChartHitInfo.ASeries == null)
          e.Checked = (_SurfaceType == ChartType.Surface);
        e.Enabled = _Attributes.HasFlag(DataChartAttribute.Matrix) && ((_ViewMode == DataChartViewMode.ShowBoth) || (_ViewMode == DataChartViewMode.ShowChart));
        e.Handled = true;
        break;
      case IdeCmd.ChartWaterfall:
        if (_ChartHitInfo.ASeries == null)
          e.Checked = (_SurfaceType == ChartType.Waterfall);
        // Waterfall, Tower, Funnel and Ribbon also need the Matrix attribute and must not have
        // MeterStyle or PolarStyle set. The other surface types need only Matrix and a visible
        // chart.
        e.Enabled = _Attributes.HasFlag(DataChartAttribute.Matrix) && ((_Attributes & (DataChartAttribute.MeterStyle | DataChartAttribute.PolarStyle)) == 0) && ((_ViewMode == DataChartViewMode.ShowBoth) || (_ViewMode == DataChartViewMode.ShowChart));
        e.Handled = true;
        break;
      case IdeCmd.ChartContour:
        if (_ChartHitInfo.ASeries == null)
          e.Checked = (_SurfaceType == ChartType.Contour);
        e.Enabled = _Attributes.HasFlag(DataChartAttribute.Matrix) && ((_ViewMode == DataChartViewMode.ShowBoth) || (_ViewMode == DataChartViewMode.ShowChart));
        e.Handled = true;
        break;
      case IdeCmd.ChartTower:
        if (_ChartHitInfo.ASeries == null)
          e.Checked = (_SurfaceType == ChartType.Tower);
        e.Enabled = _Attributes.HasFlag(DataChartAttribute.Matrix) && ((_Attributes & (DataChartAttribute.MeterStyle | DataChartAttribute.PolarStyle)) == 0) && ((_ViewMode == DataChartViewMode.ShowBoth) || (_ViewMode == DataChartViewMode.ShowChart));
        e.Handled = true;
        break;
      case IdeCmd.ChartColorGrid:
        if (_ChartHitInfo.ASeries == null)
          e.Checked = (_SurfaceType == ChartType.ColorGrid);
        e.Enabled = _Attributes.HasFlag(DataChartAttribute.Matrix) && ((_ViewMode == DataChartViewMode.ShowBoth) || (_ViewMode == DataChartViewMode.ShowChart));
        e.Handled = true;
        break;
      case IdeCmd.ChartMeter:
        if (_ChartHitInfo.ASeries == null)
          e.Checked = (_SurfaceType == ChartType.Gauge);
        e.Enabled = _Attributes.HasFlag(DataChartAttribute.Matrix) && ((_ViewMode == DataChartViewMode.ShowBoth) || (_ViewMode == DataChartViewMode.ShowChart));
        e.Handled = true;
        break;
      case IdeCmd.ChartFunnel:
        if (_ChartHitInfo.ASeries == null)
          e.Checked = (_SurfaceType == ChartType.Funnel);
        e.Enabled = _Attributes.HasFlag(DataChartAttribute.Matrix) && ((_Attributes & (DataChartAttribute.MeterStyle | DataChartAttribute.PolarStyle)) == 0) && ((_ViewMode == DataChartViewMode.ShowBoth) || (_ViewMode == DataChartViewMode.ShowChart));
        e.Handled = true;
        break;
      case IdeCmd.ChartPolarStack:
        if (_ChartHitInfo.ASeries == null)
          e.Checked = (_SurfaceType == ChartType.Polar_Stack);
        e.Enabled = _Attributes.HasFlag(DataChartAttribute.Matrix) && ((_ViewMode == DataChartViewMode.ShowBoth) || (_ViewMode == DataChartViewMode.ShowChart));
        e.Handled = true;
        break;
      case IdeCmd.ChartPress:
        if (_ChartHitInfo.ASeries == null)
          e.Checked = (_SurfaceType == ChartType.Press);
        e.Enabled = _Attributes.HasFlag(DataChartAttribute.Matrix) && ((_ViewMode == DataChartViewMode.ShowBoth) || (_ViewMode == DataChartViewMode.ShowChart));
        e.Handled = true;
        break;
      case IdeCmd.ChartSurfaceTape:
        if (_ChartHitInfo.ASeries == null)
          e.Checked = (_SurfaceType == ChartType.SurfaceTape);
        e.Enabled = _Attributes.HasFlag(DataChartAttribute.Matrix) && ((_ViewMode == DataChartViewMode.ShowBoth) || (_ViewMode == DataChartViewMode.ShowChart));
        e.Handled = true;
        break;
      case IdeCmd.ChartPlanar:
        if (_ChartHitInfo.ASeries == null)
          e.Checked = (_SurfaceType == ChartType.Planar);
        e.Enabled = _Attributes.HasFlag(DataChartAttribute.Matrix) && ((_ViewMode == DataChartViewMode.ShowBoth) || (_ViewMode == DataChartViewMode.ShowChart));
        e.Handled = true;
        break;
      case IdeCmd.ChartRibbon:
        if (_ChartHitInfo.ASeries == null)
          e.Checked = (_SurfaceType == ChartType.Ribbon);
        e.Enabled = _Attributes.HasFlag(DataChartAttribute.Matrix) && ((_Attributes & (DataChartAttribute.MeterStyle | DataChartAttribute.PolarStyle)) == 0) && ((_ViewMode == DataChartViewMode.ShowBoth) || (_ViewMode == DataChartViewMode.ShowChart));
        e.Handled = true;
        break;
      case IdeCmd.View3D:
        e.Checked = View3D;
        e.Enabled = (_ViewMode == DataChartViewMode.ShowBoth) || (_ViewMode == DataChartViewMode.ShowChart);
        e.Handled = true;
        break;
      case IdeCmd.AllowRotate:
        e.Checked = AllowRotate;
        e.Enabled = (_ViewMode == DataChartViewMode.ShowBoth) || (_ViewMode == DataChartViewMode.ShowChart);
        e.Handled = true;
        break;
      case IdeCmd.ViewLabels:
        e.Checked = ShowLabels;
        e.Enabled = (_ViewMode == DataChartViewMode.ShowBoth) || (_ViewMode == DataChartViewMode.ShowChart);
        e.Handled = true;
        break;
      case IdeCmd.ViewLegends:
        e.Checked = ShowLegends;
        e.Enabled = (_ViewMode == DataChartViewMode.ShowBoth) || (_ViewMode == DataChartViewMode.ShowChart);
        e.Handled = true;
        break;
      case IdeCmd.ZoomIn:
      case IdeCmd.ZoomOut:
      case IdeCmd.ZoomUndo:
        e.Enabled = ((_ViewMode == DataChartViewMode.ShowBoth) || (_ViewMode == DataChartViewMode.ShowChart)) && (_SeriesList.Count > 0);
        e.Handled = true;
        break;
      case IdeCmd.EditUndo:
      case IdeCmd.EditClear:
      case IdeCmd.ChartBox:
      case IdeCmd.ChartHistogram:
        e.Enabled = false;
        e.Handled = true;
        break;
      case IdeCmd.DataGridPlacementTop:
        e.Checked = _GridPlacement == DataGridPlacement.Top;
        // Grid placement matters only when both panes share the control, so the placement commands
        // are enabled only in ShowBoth.
        e.Enabled = _ViewMode == DataChartViewMode.ShowBoth;
        e.Handled = true;
        break;
      case IdeCmd.DataGridPlacementBottom:
        e.Checked = _GridPlacement == DataGridPlacement.Bottom;
        e.Enabled = _ViewMode == DataChartViewMode.ShowBoth;
        e.Handled = true;
        break;
      case IdeCmd.DataGridPlacementLeft:
        e.Checked = _GridPlacement == DataGridPlacement.Left;
        e.Enabled = _ViewMode == DataChartViewMode.ShowBoth;
        e.Handled = true;
        break;
      case IdeCmd.DataGridPlacementRight:
        e.Checked = _GridPlacement == DataGridPlacement.Right;
        e.Enabled = _ViewMode == DataChartViewMode.ShowBoth;
        e.Handled = true;
        break;
      case IdeCmd.ViewActions:
        e.Checked = ShowActions;
        e.Enabled = true;
        e.Handled = true;
        break;
      case IdeCmd.ViewStatuses:
        // The statuses command is always shown unchecked and disabled, even though ExecCommand
        // would still toggle ShowStatuses if the command were invoked directly.
        e.Checked = false;
        e.Enabled = false;
        e.Handled = true;
        break;
      case IdeCmd.LiveUpdates:
        e.Enabled = SupportsLiveUpdates;
        // LiveUpdates is shown as checked only while the control supports live updates. A stored
        // true value is hidden when support is absent.
        e.Checked = (LiveUpdates && e.Enabled);
        e.Handled = true;
        break;
      case IdeCmd.ChartBar:
      case IdeCmd.ChartColumn:
      case IdeCmd.ChartPie:
      case IdeCmd.ChartDoughnut:
      case IdeCmd.ChartPyramid:
      case IdeCmd.ChartLinePoint:
      case IdeCmd.ChartStackedBar:
      case IdeCmd.ChartStackedColumn:
      case IdeCmd.ChartStackedArea:
        // Plain series chart types are always disabled here, even though ExecCommand still applies
        // them when they are invoked directly. ChartArea, Cone, Cylinder and the polar series
        // types have no case, so their state is left to other handlers.
        e.Checked = false;
        e.Enabled = false;
        e.Handled = true;
        break;
      default:
        if (DataCharts.IsChartThemeCmdId(e.CmdId)) {
          // The theme or palette that matches the current one is shown checked, so that the
          // command range behaves like a radio group.
          e.Checked = ChartTheme == DataCharts.GetChartThemeFromCmdId(e.CmdId, ChartTheme.Aspect);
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
    private static ActionScriptManager _ActionScripts;
    #endregion
  }
  #endregion
}
#pragma warning restore CS1591
