/*
 * Routes IDE commands to a control that shows structured data as a chart, a grid, or both, and
 * reports each command's enabled and checked state. ExecCommand first raises CmdExecute so
 * subscribers can claim the command. If no subscriber does, a switch maps the command id to a
 * property toggle, a dialog, a chart type, a zoom step, a grid placement or a colour.
 * UpdateCommand follows the same pattern with CmdUpdate, deriving state mainly from _ViewMode,
 * _ChartHitInfo and the series and column counts. The menu and task overloads wrap their arguments
 * so every entry point shares one switch.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ObteTo.DataLibrary;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using Panel = System.Windows.Forms.Panel;
using ObteTo.Gdm.UI;
using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Export;
using Steema.TeeChart.Functions;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;
using Ixbetia.WinACL;
using XtremeCommandBars;
using static ObteTo.Gdm.Core.CoreExtensions;
#pragma warning disable 1591

namespace ObteTo.Gdm.Extensibility
{
public partial class StructureDataChart : UserControl, IAppExt, IApp, IGdmAPI, IGdmBaseAPI, IDataChartExt, IDataChart, IPersistence, IMsgProcessor, ISubscriber, ICmdHandler
{

  #region Private static fields

  /// <summary>
  /// Static, so one script manager is shared by every instance of the control.
  /// </summary>
  private static ActionScriptManager _ActionScripts;

  #endregion

  #region Private instance fields

	private IdeAppExt _IdeApp;
	private ModelUri _Uri;
	private ModelUri _SelUri;
  private StructureDefinition _Definition;
  private StructuredSeries _StructuredSeries;
	/// <summary>
	/// Read-only collection; its Count gates the export, clipboard and refresh commands in
	/// UpdateCommand.
	/// </summary>
	private readonly DataGridViewColumnCollection _ColumnList;
	/// <summary>
	/// Read-only collection; a Count of zero disables picture export, zoom, preview and print.
	/// </summary>
	private readonly SeriesCollection _SeriesList;
  private DataChartViewMode _HitOrigin;
  /// <summary>
  /// Only ASeries is read here: when it is null, UpdateCommand marks the chart-type command that
  /// matches _ChartType as checked.
  /// </summary>
  private ChartClickedPart _ChartHitInfo;
  private Rotate _RotateTool;
  private DragPoint _DragPointTool;
  private NearestPoint _SeriesPointTool;
	private Ixbetia.WinACL.ContextToolTip _GridToolTip;
	private Ixbetia.WinACL.ContextToolTip _ChartToolTip;
  private Point _ChartHitPoint;
  private Point _ChartTipHit;
  private int _ZoomOffset;
  private string _ToolTipText;
  /// <summary>
  /// Nullable, so a third "not yet set" state exists alongside true and false.
  /// </summary>
  private bool? _SupportsLiveUpdates;
  private DataCharts.SeriesRangeInfo _DatesInfo;
  private DataCharts.VectorRangeInfo _RowsInfo;
  /// <summary>
  /// A null range disables the Range command, because the Range branch of ExecCommand calls
  /// GetOriginalUri and Kind on it.
  /// </summary>
  private RangeUri _Range;
  /// <summary>
  /// Read-only; UpdateCommand reads ShowStatuses from it directly, not through the ShowStatuses
  /// property.
  /// </summary>
  private readonly DataChartsExt.StatusesInfoExt _Statuses;
  private bool _Initialized;
  private bool _IsBusy;
  private bool _Closing;
  private bool _Abort;
  /// <summary>
  /// Backing field of ViewMode; UpdateCommand reads it directly to decide which chart-only commands
  /// are enabled.
  /// </summary>
  private DataChartViewMode _ViewMode;
  /// <summary>
  /// Compared against each chart-type id in UpdateCommand to set the Checked mark.
  /// </summary>
  private ChartType _ChartType;
  private ChartTheme _ChartTheme;
  private bool _Changed;
  private string _IndexFormat;
  private string _DateTimeFormat;
  private string _DateFormat;
  private string _TimeFormat;

  /// <summary>
  /// Each event keeps its handlers in a list of the matching delegate type, not in a single
  /// multicast delegate field.
  /// </summary>
  private List<OnSkippedUrisEventHandler> e_OnSkippedUris;
  private List<EventHandler> e_RangeChanged;
  private List<IdeCmdExecuteEventHandler> e_CmdExecute;
  private List<IdeCmdUpdateEventHandler> e_CmdUpdate;
  private List<ExceptionEventHandler> e_OnException;

  #endregion

  #region Designer fields

  private IContainer components;
  internal AxXtremeDockingPane.AxDockingPane DkPane1;
  internal Panel pnlBase;
  internal ThemedPanel pnlChart;
  internal Panel pnlGrid;
  internal TChart DataChart;
  internal BandList blBlocks;
  internal BandList blChunks;
  internal BandList blParts;
  internal BandList blStatuses;
  internal BandList blActions;
  internal DataGridView DataGrid;

  #endregion

  #region Public instance callbacks

  /// <summary>
  /// Marked CLSCompliant(false) because its argument type comes from the IDE command bars. A
  /// command that reaches the switch and matches no case or default test leaves Handled false.
  /// </summary>
  [System.CLSCompliant(false)]
	public void ExecCommand(IdeCmdExecuteEventArgs e)
  {
    // Subscribers get the command first; if one sets Handled, none of the built-in handling below
    // runs.
    RaiseCmdExecute(this, e);

    if(e.Handled) return;

    switch(e.CmdId) {

      #region Standart DataChart commands

      case CmdIds.Chart: {
        // Both becomes Grid, which hides the chart; any other mode becomes Both. For example, Grid
        // becomes Both, and Chart also becomes Both because it is not Both.
        ViewMode = ViewMode == DataChartViewMode.Both ? DataChartViewMode.Grid : DataChartViewMode.Both;
        e.Handled = true;

        break;
      }

      case CmdIds.Grid: {
        // Mirror of the Chart toggle: Both becomes Chart, which hides the grid, and Grid or Chart
        // alone becomes Both.
        ViewMode = ViewMode == DataChartViewMode.Both ? DataChartViewMode.Chart : DataChartViewMode.Both;
        e.Handled = true;

        break;
      }

      case CmdIds.ChartSettings: {
        ShowChartSettings();
        e.Handled = true;

        break;
      }

      case CmdIds.Range: {
        // Skipped in report mode. The dialog is seeded with the range's original URI and kind;
        // only on OK is the structure reloaded with the new range, and RangeChanged is raised
        // after the reload.
        if(!ReportMode && Dialogs.ShowSelectRange(_Range.GetOriginalUri(), _Range.Kind, null) == DialogResult.OK) {
          LoadStructure(_Uri, Dialogs.SelRangeUri, true);
          RaiseRangeChanged(this, EventArgs.Empty);
        }

        // Set even when the dialog is cancelled or report mode blocks it, so callers treat the
        // command as consumed.
        e.Handled = true;

        break;
      }

      case CmdIds.Columns: {
        ShowColumns();
        e.Handled = true;

        break;
      }

      case CmdIds.Properties: {
        ShowProperties();
        e.Handled = true;

        break;
      }

      case CmdIds.Refresh: {
        RefreshData();
        e.Handled = true;

        break;
      }

      case CmdIds.Revert: {
        Revert();
        e.Handled = true;

        break;
      }

      case CmdIds.ExportToExcel: {
        Export();
        e.Handled = true;

        break;
      }

      case CmdIds.Preview: {
        PrintPreview();
        e.Handled = true;

        break;
      }

      case CmdIds.Print: {
        Print();
        e.Handled = true;

        break;
      }

      case CmdIds.Undo:
      case CmdIds.Redo:
      case CmdIds.Cut:
      case CmdIds.Copy:
      case CmdIds.Paste: {

        // While a grid cell is being edited, the edit command goes to the global edit processor so
        // it acts on the cell's text. Otherwise only Copy and Paste have a grid action; Undo, Redo
        // and Cut do nothing but are still marked handled.
        if(DataGrid.IsCurrentCellInEditMode) {
          ObteTo.Gdm.GdmGlobals.ProcessEditCmd(e.CmdId);
        } else {

          switch(e.CmdId) {
            case CmdIds.Copy: {
              DataGrid.CopyToClipboard();
              break;
            }

            case CmdIds.Paste: {
              DataGrid.PasteFromClipboard();
              break;
            }
          }

        }

        e.Handled = true;
        break;
      }

      case CmdIds.CopyTable: {
        // Opens the copy-to-clipboard dialog for the whole grid; Copy above copies only through
        // DataGrid.CopyToClipboard.
        Dialogs.ShowCopyToClipboard(DataGrid, null);
        e.Handled = true;

        break;
      }

      case CmdIds.SelectAll: {
        DataGrid.SelectAll();
        e.Handled = true;

        break;
      }

      case CmdIds.Save: {
        Save();
        e.Handled = true;

        break;
      }

      case CmdIds.DeleteAll: {
        ClearAll();
        e.Handled = true;

        break;
      }

      case CmdIds.CopyUri: {
        CopyUris();
        e.Handled = true;

        break;
      }

      case CmdIds.PasteUri: {
        PasteUris();
        e.Handled = true;

        break;
      }

      case CmdIds.ExtendedRange: {
        // This case and the toggles after it read the current property value and write its
        // inverse, so repeating a command flips the setting back.
        ExtendedRange = !ExtendedRange;
        e.Handled = true;

        break;
      }

      case CmdIds.Actions: {
        ShowActions = !ShowActions;
        e.Handled = true;

        break;
      }

      case CmdIds.Statuses: {
        ShowStatuses = !ShowStatuses;
        e.Handled = true;

        break;
      }

      case CmdIds.LiveDataUpdates: {
        LiveUpdates = !LiveUpdates;
        e.Handled = true;

        break;
      }

#endregion

      #region Chart types

      case CmdIds.StackedAreaChart: {
        SetChartType(ChartType.StackedArea);
        e.Handled = true;

        break;
      }

      case CmdIds.AreaChart: {
        SetChartType(ChartType.Area);
        e.Handled = true;

        break;
      }

      case CmdIds.AreaPercentChart: {
        SetChartType(ChartType.AreaPercent);
        e.Handled = true;

        break;
      }

      case CmdIds.BarBundleChart: {
        SetChartType(ChartType.BarBundle);
        e.Handled = true;

        break;
      }

      case CmdIds.StackedColumnChart: {
        SetChartType(ChartType.StackedBar);
        e.Handled = true;

        break;
      }

      case CmdIds.BarChart: {
        SetChartType(ChartType.Bar);
        e.Handled = true;

        break;
      }

      case CmdIds.BarJoinChart: {
        SetChartType(ChartType.BarJoin);
        e.Handled = true;

        break;
      }

      case CmdIds.CandleBarChart: {
        SetChartType(ChartType.CandleBar);

        e.Handled = true;

        break;
      }

      case CmdIds.CandleStickChart: {
        SetChartType(ChartType.Candle);
        e.Handled = true;

        break;
      }

      case CmdIds.CandleStickLineChart: {
        SetChartType(ChartType.CandleStickLine);
        e.Handled = true;

        break;
      }

      case CmdIds.HistogramChart: {
        SetChartType(ChartType.Histogram);
        e.Handled = true;

        break;
      }

      case CmdIds.HistogramPercentChart: {
        SetChartType(ChartType.HistogramPercent);
        e.Handled = true;

        break;
      }

      case CmdIds.HistogramLineChart: {
        SetChartType(ChartType.HistogramLine);
        e.Handled = true;

        break;
      }

      case CmdIds.LineStackedChart: {
        SetChartType(ChartType.LineStacked);
        e.Handled = true;

        break;
      }

      case CmdIds.LineChart: {
        SetChartType(ChartType.Line);
        e.Handled = true;

        break;
      }

      case CmdIds.PercentAreasChart: {
        SetChartType(ChartType.PercentAreas);
        e.Handled = true;

        break;
      }

      case CmdIds.PointChart: {
        SetChartType(ChartType.Points);
        e.Handled = true;

        break;
      }
      #endregion

      #region Export commands

      case CmdIds.ChartToPicture: {
        // Copies the chart to the clipboard as a PNG image, independent of the grid.
        DataChart.Export.Image.PNG.CopyToClipboard();
        e.Handled = true;

        break;
      }

      #endregion

      #region Chart appearance commands

      case CmdIds.Legends: {
        ShowLegends = !ShowLegends;
        e.Handled = true;

        break;
      }

      case CmdIds.Labels: {
        ShowLabels = !ShowLabels;
        e.Handled = true;

        break;
      }

      case CmdIds.FreeRotate: {
        AllowRotate = !AllowRotate;
        e.Handled = true;

        break;
      }

      case CmdIds.View3D: {
        View3D = !View3D;
        e.Handled = true;

        break;
      }

      case CmdIds.Zoom100Percent: {
        // The zoom history is cleared before Undo is called; this pair of calls implements the
        // 100% command.
        DataChart.Zoom.HistorySteps.Clear();
        DataChart.Zoom.Undo();
        e.Handled = true;

        break;
      }

      case CmdIds.ZoomIn: {
        // ZoomIn passes 110 and ZoomOut passes 90, so each step changes the zoom by ten percent in
        // opposite directions.
        DataChart.Zoom.ZoomPercent(110);
        e.Handled = true;
        break;
      }

      case CmdIds.ZoomOut: {
        DataChart.Zoom.ZoomPercent(90);
        e.Handled = true;

        break;
      }

#endregion

      #region DataGrid placement commands

      case CmdIds.HideGrid: {
        GridPlacement = DataGridPlacement.None;
        e.Handled = true;

        break;
      }

      case CmdIds.DockBottom: {
        GridPlacement = DataGridPlacement.Bottom;
        e.Handled = true;

        break;
      }

      case CmdIds.DockRight: {
        GridPlacement = DataGridPlacement.Right;
        e.Handled = true;

        break;
      }

      case CmdIds.FloatGrid: {
        GridPlacement = DataGridPlacement.Floated;
        e.Handled = true;

        break;
      }

#endregion

      #region Default color/colors

      case CmdIds.ColorPicker: {
        // The plain picker passes colour 0 together with its own command id; SetColumnColor
        // receives the id, so it can tell the two sources apart.
        SetColumnColor(CmdIds.ColorPicker, 0);

        e.Handled = true;

        break;
      }
      case CmdIds.ColorSelectorControl: {

        // The selected colour is applied only when the sending control is a colour selector. Any
        // other control still marks the command handled, but no colour is applied.
        if(e.Control != null && e.Control.IsType<CommandBarControlColorSelector>()) {
          SetColumnColor(CmdIds.ColorSelectorControl, Convert.ToInt32(e.Control.AsType<CommandBarControlColorSelector>().Color));
        }

        e.Handled = true;
        break;
      }

#endregion

      default: {

        #region Chart themes/palettes

        // The three tests run in order: status ids, then theme ids, then palette ids. An id
        // matching none of them stays unhandled.
        if(DataCharts.IsDataStatusCmdId(e.CmdId)) {
          // Conversion.Val reads the leading number from the control's Parameter, so "3" gives
          // status 3 and non-numeric text gives 0. The control's Checked state says whether that
          // status is switched on or off, and e.Control must not be null here.
          ChangeStatus((int)Conversion.Val(e.Control.Parameter), e.Control.Checked);
          e.Handled = true;
        } else if(DataCharts.IsChartThemeCmdId(e.CmdId)) {
          // An id the lookup cannot map yields ChartTheme.Default rather than failing.
          ChartTheme = DataCharts.GetChartThemeFromCmdId(e.CmdId, ChartTheme.Default);
          e.Handled = true;
        } else if(DataCharts.IsChartPaletteCmdId(e.CmdId)) {
          // An unmapped palette id likewise yields ChartPalette.Default.
          ChartPalette = DataCharts.GetChartPaletteFromCmdId(e.CmdId, ChartPalette.Default);
          e.Handled = true;
        }

        #endregion

        break;
      }
    }
  }

  [System.CLSCompliant(false)]
  public void ExecCommand(IdeMenuCmdEventArgs e)
  {
    // Menu arguments are wrapped so menu commands pass through the same CmdExecute subscribers and
    // the same switch as toolbar commands.
    ExecCommand(new IdeCmdExecuteEventArgs(e));
  }

  [System.CLSCompliant(false)]
  public void ExecCommand(IdeTaskCmdEventArgs e)
  {
    // Task-pane commands are wrapped the same way as menu commands.
    ExecCommand(new IdeCmdExecuteEventArgs(e));
  }

  [System.CLSCompliant(false)]
	public void UpdateCommand(IdeCmdUpdateEventArgs e)
  {
    // Subscribers may set the state themselves; when they mark it handled, the defaults below are
    // skipped.
    RaiseCmdUpdate(this, e);

    if(e.Handled) return;

    switch(e.CmdId) {

      #region Standart DataChart commands

      case CmdIds.ChartToPicture: {
        // Needs the chart to be visible (Both or Chart) and at least one series, since an empty
        // chart gives nothing to copy.
        e.Enabled = (_ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart) && _SeriesList.Count > 0;
        e.Handled = true;

        break;
      }
      case CmdIds.Chart: {
        // Checked shows whether the chart is visible. Enabled is always true so the toggle can
        // restore a hidden chart; ExecCommand always switches to Both when the mode is not Both.
        e.Checked = _ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart;
        e.Enabled = true;
        e.Handled = true;

        break;
      }

      case CmdIds.Grid: {
        e.Checked = _ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Grid;
        e.Enabled = true;
        e.Handled = true;

        break;
      }

      case CmdIds.ChartSettings: {
        // Chart settings only make sense while the chart is visible, so Grid-only mode disables
        // them.
        e.Enabled = _ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart;
        e.Handled = true;

        break;
      }

      case CmdIds.ExtendedRange: {
        e.Checked = ExtendedRange;
        e.Handled = true;

        break;
      }

      case CmdIds.PasteUri: {
        // Enabled only when the clipboard holds URIs that pass the model-or-alias test, which is
        // the same kind of URI that PasteUris consumes.
        e.Enabled = ClipboardManager.ContainsUris(UriBase.IsModelOrAliasUri);
        e.Handled = true;

        break;
      }

      case CmdIds.DeleteAll:
      case CmdIds.Properties: {
        // Both commands need a loaded structured series; DeleteAll maps to ClearAll in
        // ExecCommand.
        e.Enabled = _StructuredSeries != null;
        e.Handled = true;

        break;
      }

      case CmdIds.Save: {
        // Save is available only while Changed reports unsaved edits.
        e.Enabled = Changed;
        e.Handled = true;

        break;
      }

      case CmdIds.ExportToExcel:
      case CmdIds.Copy:
      case CmdIds.Cut:
      case CmdIds.Paste:
      case CmdIds.CopyTable:
      case CmdIds.CopyUri:
      case CmdIds.Refresh: {
        // These commands work on grid content, so they stay disabled until at least one column
        // exists.
        e.Enabled = _ColumnList.Count > 0;
        e.Handled = true;

        break;
      }

      case CmdIds.Preview:
      case CmdIds.Print: {
        // Preview and print need at least one series, so an empty chart disables them.
        e.Enabled = _SeriesList.Count > 0;
        e.Handled = true;
        break;
      }

      case CmdIds.ChartType: {
        e.Enabled = _ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart;
        e.Handled = true;

        break;
      }

#endregion

      #region Chart types

      case CmdIds.StackedAreaChart: {

        // The Checked mark is set only when the last chart hit found no series; when a series was
        // hit, Checked is left as the caller supplied it. The same rule applies to every
        // chart-type case below.
        if(_ChartHitInfo.ASeries == null) {
          e.Checked = _ChartType == ChartType.StackedArea;
        }

        // Chart-type commands are enabled only while the chart is shown; Grid-only mode disables
        // them all.
        e.Enabled = _ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart;
        e.Handled = true;

        break;
      }

      case CmdIds.AreaChart: {

        if(_ChartHitInfo.ASeries == null) {
          e.Checked = _ChartType == ChartType.Area;
        }

        e.Enabled = _ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart;
        e.Handled = true;

        break;
      }

      case CmdIds.AreaPercentChart: {

        if(_ChartHitInfo.ASeries == null) {
          e.Checked = _ChartType == ChartType.AreaPercent;
        }

        e.Enabled = _ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart;
        e.Handled = true;

        break;
      }

      case CmdIds.BarBundleChart: {

        if(_ChartHitInfo.ASeries == null) {
          e.Checked = _ChartType == ChartType.BarBundle;
        }

        e.Enabled = _ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart;
        e.Handled = true;

        break;
      }

      case CmdIds.StackedColumnChart: {

        if(_ChartHitInfo.ASeries == null) {
          e.Checked = _ChartType == ChartType.StackedBar;
        }

        e.Enabled = _ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart;
        e.Handled = true;

        break;
      }

      case CmdIds.BarChart: {

        if(_ChartHitInfo.ASeries == null) {
          e.Checked = _ChartType == ChartType.Bar;
        }

        e.Enabled = _ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart;
        e.Handled = true;

        break;
      }

      case CmdIds.BarJoinChart: {

        if(_ChartHitInfo.ASeries == null) {
          e.Checked = _ChartType == ChartType.BarJoin;
        }

        e.Enabled = _ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart;
        e.Handled = true;

        break;
      }

      // The candle cases map CandleStickChart to ChartType.Candle and CandleBarChart to
      // ChartType.CandleBar, matching the mapping used in ExecCommand.
      case CmdIds.CandleStickChart: {

        if(_ChartHitInfo.ASeries == null) {
          e.Checked = _ChartType == ChartType.Candle;
        }

        e.Enabled = _ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart;
        e.Handled = true;

        break;
      }

      case CmdIds.CandleBarChart: {

        if(_ChartHitInfo.ASeries == null) {
          e.Checked = _ChartType == ChartType.CandleBar;
        }

        e.Enabled = _ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart;
        e.Handled = true;

        break;
      }

      case CmdIds.CandleStickLineChart: {

        if(_ChartHitInfo.ASeries == null) {
          e.Checked = _ChartType == ChartType.CandleStickLine;
        }

        e.Enabled = _ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart;
        e.Handled = true;

        break;
      }

      case CmdIds.HistogramChart: {

        if(_ChartHitInfo.ASeries == null) {
          e.Checked = _ChartType == ChartType.Histogram;
        }

        e.Enabled = _ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart;
        e.Handled = true;

        break;
      }

      case CmdIds.HistogramPercentChart: {

        if(_ChartHitInfo.ASeries == null) {
          e.Checked = _ChartType == ChartType.HistogramPercent;
        }

        e.Enabled = _ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart;
        e.Handled = true;

        break;
      }

      case CmdIds.HistogramLineChart: {

        if(_ChartHitInfo.ASeries == null) {
          e.Checked = _ChartType == ChartType.HistogramLine;
        }

        e.Enabled = _ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart;
        e.Handled = true;

        break;
      }

      case CmdIds.LineStackedChart: {

        if(_ChartHitInfo.ASeries == null) {
          e.Checked = _ChartType == ChartType.LineStacked;
        }

        e.Enabled = _ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart;
        e.Handled = true;

        break;
      }

      case CmdIds.LineChart: {

        if(_ChartHitInfo.ASeries == null) {
          e.Checked = _ChartType == ChartType.Line;
        }

        e.Enabled = _ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart;
        e.Handled = true;

        break;
      }

      case CmdIds.PercentAreasChart: {

        if(_ChartHitInfo.ASeries == null) {
          e.Checked = _ChartType == ChartType.PercentAreas;
        }

        e.Enabled = _ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart;
        e.Handled = true;

        break;
      }

      case CmdIds.PointChart: {

        if(_ChartHitInfo.ASeries == null) {
          e.Checked = _ChartType == ChartType.Points;
        }

        e.Enabled = _ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart;
        e.Handled = true;

        break;
      }

#endregion

      #region Chart appearance commands

      // View3D and the three appearance commands after it show their current value, but only while
      // the chart is visible.
      case CmdIds.View3D: {
        e.Checked = View3D;
        e.Enabled = _ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart;
        e.Handled = true;

        break;
      }

      case CmdIds.FreeRotate: {
        e.Checked = AllowRotate;
        e.Enabled = _ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart;
        e.Handled = true;

        break;
      }

      case CmdIds.Labels: {
        e.Checked = ShowLabels;
        e.Enabled = _ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart;
        e.Handled = true;

        break;
      }

      case CmdIds.Legends: {
        e.Checked = ShowLegends;
        e.Enabled = _ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart;
        e.Handled = true;

        break;
      }

      case CmdIds.ZoomIn:
      case CmdIds.ZoomOut:
      case CmdIds.Zoom100Percent: {
        // Zoom needs a visible chart and at least one series. This case sets only Enabled and
        // leaves Handled as it was.
        e.Enabled = (_ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart) && _SeriesList.Count > 0;
        break;
      }

      case CmdIds.HideGrid: {
        // Placement checks read the _GridPlacement backing field. They are enabled only in Both
        // mode, because placing the grid relative to the chart matters only when both are shown.
        e.Checked = _GridPlacement == DataGridPlacement.None;
        e.Enabled = _ViewMode == DataChartViewMode.Both;
        e.Handled = true;

        break;
      }

      case CmdIds.DockRight: {
        e.Checked = _GridPlacement == DataGridPlacement.Right;
        e.Enabled = _ViewMode == DataChartViewMode.Both;
        e.Handled = true;

        break;
      }

      case CmdIds.DockBottom: {
        e.Checked = _GridPlacement == DataGridPlacement.Bottom;
        e.Enabled = _ViewMode == DataChartViewMode.Both;
        e.Handled = true;

        break;
      }

      case CmdIds.FloatGrid: {
        e.Checked = _GridPlacement == DataGridPlacement.Floated;
        e.Enabled = _ViewMode == DataChartViewMode.Both;
        e.Handled = true;

        break;
      }

#endregion

      case CmdIds.Actions: {
        e.Checked = ShowActions;
        e.Enabled = true;
        e.Handled = true;

        break;
      }

      case CmdIds.Statuses: {
        // The field's ShowStatuses value drives the check mark, while ExecCommand toggles it
        // through the ShowStatuses property.
        e.Checked = _Statuses.ShowStatuses;
        e.Enabled = true;
        e.Handled = true;

        break;
      }

      case CmdIds.LiveDataUpdates: {
        // Checked requires Enabled, so when live updates are not supported the box shows unchecked
        // even if LiveUpdates is true.
        e.Enabled = SupportsLiveUpdates;
        e.Checked = LiveUpdates && e.Enabled;
        e.Handled = true;

        break;
      }

      case CmdIds.Undo:
      case CmdIds.Redo:
      case CmdIds.Comment:
      case CmdIds.Uncomment: {
        // Always disabled here, whether or not a grid cell is in edit mode.
        e.Enabled = false;
        e.Handled = true;

        break;
      }

      case CmdIds.Range: {
        // Tied to the null check that the Range branch of ExecCommand depends on.
        e.Enabled = _Range != null;
        e.Handled = true;

        break;
      }

      #region Unsupported commands

      case CmdIds.Functions:
      case CmdIds.Convert:
      case CmdIds.BubbleChart:
      case CmdIds.SurfaceChart:
      case CmdIds.CorrectionReport:
      case CmdIds.VectorChart:
      case CmdIds.TriSurfaceChart:
      case CmdIds.PointsChart:
      case CmdIds.IsoSurfaceChart:
      case CmdIds.HighLowChart:
      case CmdIds.ContourChart:
      case CmdIds.TowerChart:
      case CmdIds.CandleChart:
      case CmdIds.GanttChart: {
        // These chart kinds have no handler in ExecCommand, so they are reported as both unchecked
        // and disabled.
        e.Checked = false;
        e.Enabled = false;
        e.Handled = true;

        break;
      }

#endregion

      default: {

      #region Chart themes/palettes

        if(DataCharts.IsChartThemeCmdId(e.CmdId)) {
          // The id is mapped with ChartTheme.Default as the fallback. So when the current theme is
          // Default, any theme id the lookup cannot map also shows as checked.
          e.Checked = ChartTheme == DataCharts.GetChartThemeFromCmdId(e.CmdId, ChartTheme.Default);
          e.Handled = true;
        } else if(DataCharts.IsChartPaletteCmdId(e.CmdId)) {
          // The same fallback rule applies to palettes: an unmapped palette id shows as checked
          // while ChartPalette is Default.
          e.Checked = ChartPalette == DataCharts.GetChartPaletteFromCmdId(e.CmdId, ChartPalette.Default);
          e.Handled = true;
        }

      #endregion

        // Ids that are neither theme nor palette ids stay unhandled, so the caller keeps its own
        // state for them.
        break;
      }
    }
  }

  #endregion

}
}
