/*
 * Hosts a curve data view that pairs a TeeChart chart with a grid of tenors, and turns IDE
 * commands into actions on both. ExecCommand is the one dispatch point. Menu and task commands are
 * first wrapped into execute arguments, and every command is offered to outside subscribers before
 * any built-in handling. Commands nobody claims are mapped to view mode, chart or surface type,
 * zoom, grid placement, clipboard, colour, theme and palette changes. Some commands form
 * contiguous ranges of ids (column visibility, themes, palettes), and these are decoded by their
 * offset from the first id in the range.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using ObteTo.Gcb.API;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Base.API;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using static ObteTo.Gdm.Extensibility.DataCharts;
using ObteTo.Gdm.Resources;
using Steema.TeeChart;
using Steema.TeeChart.Styles;
using Ixbetia.WinACL;

namespace ObteTo.Gcb.Extensibility
{
    public partial class CurveDataChart : UserControl, IAppExt, IApp, IGcbAPI, ObteTo.Gdm.API.IGdmBaseAPI,
        IDataChartExt, IDataChart, ObteTo.Gdm.Base.IPersistence, IMsgProcessor, ObteTo.Gdm.API.ISubscriber, ICmdHandler
    {

	#region Member Variables

        private IdeAppExt _IdeApp;
		private bool _Initialized;
		/// <summary>
		/// The grid's column set. ExecCommand looks columns up by name taken from a command's
		/// Parameter, and uses Count to size the range of column-visibility command ids.
		/// </summary>
		private readonly DataGridViewColumnCollection _ColumnList;
		private readonly SeriesCollection _SeriesList;
		
		private DataChartViewMode _HitOrigin;
		private readonly DataChartsExt.StatusesInfoExt _Statuses;
		private CurveTenors _CurveTenors;
		private CurveSeries _CurveSeries;
		private ProductInfo _Product;
		private ContractData _ContractData;
		private ContractDataSeries _ContractDataSeries;
		private SeriesRangeInfo _RangeInfo;
		private ShapeInfo _ShapeInfo;
		private PeriodCodeValues _ContractValues;
		private ChartClickedPart _ChartHitInfo;
		private Point _ChartHitPoint;
		private Steema.TeeChart.Tools.NearestPoint _SeriesPointTool;
		private Steema.TeeChart.Tools.Rotate _RotateTool;
		private ContextToolTip _GridToolTip;
		private ContextToolTip _ChartToolTip;
		private Point _ChartTipHit;
		private bool _IsBusy;
		private bool _ByCode;
		private bool _Closing;
		private bool _Abort;
		private ViewKind _ViewKind;
		private DataChartAttribute _Attributes;
		/// <summary>
		/// Current layout of chart and grid. The view toggles in ExecCommand read this field to
		/// pick the next mode, then assign it through the ViewMode property.
		/// </summary>
		private DataChartViewMode _ViewMode;
		private ChartType _ChartType;
		private ChartTheme _ChartTheme;
		private bool _Changed;
		private string _IndexFormat;
		private string _DateTimeFormat;
		private string _DateFormat;
		private string _TimeFormat;
		private List<OnSkippedUrisEventHandler> e_OnSkippedUris;
		private List<EventHandler> e_RangeChanged;
		private List<IdeCmdExecuteEventHandler> e_CmdExecute;
		private List<IdeCmdUpdateEventHandler> e_CmdUpdate;
		private List<ExceptionEventHandler> e_OnException;
		private IContainer components;
		internal AxXtremeDockingPane.AxDockingPane DkPane1;
		internal System.Windows.Forms.Panel pnlBase;
		internal ThemedPanel pnlChart;
		/// <summary>
		/// The TeeChart control whose Zoom history, zoom percent and PNG clipboard export are
		/// driven directly by the chart commands.
		/// </summary>
		internal TChart DataChart;
		internal System.Windows.Forms.Panel pnlGrid;
		/// <summary>
		/// The grid that receives clipboard, select-all and in-cell edit commands. Its rows are
		/// rebuilt when the Status column is toggled.
		/// </summary>
		internal DataGridView DataGrid;
		internal OnDatePicker DatePkr;
		internal BandList blTenors;
		internal BandList blTimeZones;
		internal BandList blMonths;
		internal BandList blYears;
		internal BandList blProfiles;
		private bool? _SupportsLiveUpdates;

		#endregion

        #region ICmdHandler Implementation

        /// <summary>
        /// Central command dispatcher. Subscribers get the command first, and a handled flag from
        /// them ends processing. Otherwise the command id selects one built-in action, which sets
        /// e.Handled. An id that matches no case and no id range leaves Handled unchanged, so the
        /// caller can tell the command was not processed here.
        /// </summary>
        [CLSCompliant(false)]
        public void ExecCommand(
            ObteTo.Gdm.Extensibility.IdeCmdExecuteEventArgs e)
        {
            // Subscribers run before the switch, so any of them can override a built-in command by
            // setting Handled.
            RaiseCmdExecute(this, e);
            if (e.Handled) { return; }

            switch (e.CmdId)
            {
                case CurveChartCmdIds.ViewChartGrid:

                    // Two-state toggle: Chart becomes Both, and any other mode (Both or
                    // ChartSurface) goes back to Chart. For example, in ChartSurface this command
                    // gives Chart rather than Both.
                    ViewMode = (_ViewMode == DataChartViewMode.Chart) ?
                        DataChartViewMode.Both :
                        DataChartViewMode.Chart;
                    e.Handled = true;
                    break;

                case CurveChartCmdIds.ViewChartSurface:

                    // Same pattern with the surface view: Chart becomes ChartSurface, and Both or
                    // ChartSurface fall back to Chart.
                    ViewMode = (_ViewMode == DataChartViewMode.Chart) ?
                        DataChartViewMode.ChartSurface :
                        DataChartViewMode.Chart;
                    e.Handled = true;
                    break;

                case CurveChartCmdIds.EditChartSettings:

                    ShowChartSettings();
                    e.Handled = true;
                    break;

                case CurveChartCmdIds.ViewContractConversions:

                    ShowConversions();
                    e.Handled = true;
                    break;

                case StdIds.EditProperties:

                    ShowProperties();
                    e.Handled = true;
                    break;

                case StdIds.ViewProcessLog:

                    ShowProcessLog();
                    e.Handled = true;
                    break;

                case StdIds.FileRefresh:

                    RefreshData();
                    e.Handled = true;
                    break;

                case StdIds.FileExport:

                    Export();
                    e.Handled = true;
                    break;

                case StdIds.PrintPreview:

                    PrintPreview();
                    e.Handled = true;
                    break;

                case StdIds.Print:

                    Print();
                    e.Handled = true;
                    break;

                case StdIds.EditUndo:
                case StdIds.EditRedo:
                case StdIds.EditCopy:
                case StdIds.EditPaste:
                case StdIds.EditCut:

                    // While a cell editor is open, all five edit commands go to the shared edit
                    // handler so they act on the editor's text instead of the grid.
                    if (DataGrid.IsCurrentCellInEditMode)
                    {
                        GdmGlobals.ProcessEditCmd(e.CmdId);
                    }
                    else
                    {
                        // Outside edit mode only Copy and Paste act on the grid. Undo, Redo and
                        // Cut do nothing here.
                        switch (e.CmdId)
                        {
                            case StdIds.EditCopy:

                                DataGrid.CopyToClipboard();
                                break;

                            case StdIds.EditPaste:

                                DataGrid.PasteFromClipboard();
                                break;
                        }
                    }

                    // Reported as handled even when no grid action ran, for example Cut outside
                    // edit mode.
                    e.Handled = true;
                    break;

                case StdIds.CopyToClipboard:

                    // Opens the copy dialog for the grid, unlike EditCopy above, which copies
                    // straight to the clipboard.
                    Dialogs.ShowCopyToClipboard(DataGrid);
                    e.Handled = true;
                    break;

                case StdIds.SelectAll:

                    DataGrid.SelectAll();
                    e.Handled = true;
                    break;

                case StdIds.FileSave:

                    Save();
                    e.Handled = true;
                    break;

                case StdIds.ClearAll:

                    ClearAll();
                    e.Handled = true;
                    break;

                case StdIds.CopyUris:

                    CopyUris();
                    e.Handled = true;
                    break;

                case StdIds.PasteUris:

                    PasteUris();
                    e.Handled = true;
                    break;

                case CurveChartCmdIds.ToggleStatusColumn:

                    // Each toggle reads the current property value and assigns its negation back
                    // through the same property.
                    ShowActions = !ShowActions;
                    e.Handled = true;
                    break;

                case CurveChartCmdIds.ToggleStatuses:

                    ShowStatuses = !ShowStatuses;
                    e.Handled = true;
                    break;

                case CurveChartCmdIds.ToggleLiveUpdates:

                    LiveUpdates = !LiveUpdates;
                    e.Handled = true;
                    break;

                case CurveChartCmdIds.ToggleShowTenorSources:

                    ShowTenorSources = !ShowTenorSources;
                    e.Handled = true;
                    break;

                case CurveChartCmdIds.ToggleShowUnseenTenors:

                    ShowUnseenTenors = !ShowUnseenTenors;
                    e.Handled = true;
                    break;

                case CurveChartCmdIds.SetChartDot:

                    // Plain chart types go through SetChartType, while surface types further down
                    // are set through the SurfaceType property.
                    SetChartType(ChartType.Dot);
                    e.Handled = true;
                    break;

                case CurveChartCmdIds.SetChartLine:

                    SetChartType(ChartType.Line);
                    e.Handled = true;
                    break;

                case CurveChartCmdIds.SetChartArea:

                    SetChartType(ChartType.Area);
                    e.Handled = true;
                    break;

                case CurveChartCmdIds.SetChartBar:

                    SetChartType(ChartType.Bar);
                    e.Handled = true;
                    break;

                case CurveChartCmdIds.SetChartBox:

                    SetChartType(ChartType.Box);
                    e.Handled = true;
                    break;

                case CurveChartCmdIds.SetChartPie:

                    SetChartType(ChartType.Pie);
                    e.Handled = true;
                    break;

                case CurveChartCmdIds.SetChartDoughnut:

                    SetChartType(ChartType.Donut);
                    e.Handled = true;
                    break;
                
                case CurveChartCmdIds.SetChartMarksman:

                    SetChartType(ChartType.Marksman);
                    e.Handled = true;
                    break;
                
                case CurveChartCmdIds.SetChartFunnel:

                    SetChartType(ChartType.Funnel);
                    e.Handled = true;
                    break;
                
                case CurveChartCmdIds.SetChartPyramid:

                    SetChartType(ChartType.Pyramid);
                    e.Handled = true;
                    break;
                
                case CurveChartCmdIds.SetChartBubble:

                    SetChartType(ChartType.Bubble);
                    e.Handled = true;
                    break;
                
                case CurveChartCmdIds.SetChartPoint:

                    SetChartType(ChartType.Points);
                    e.Handled = true;
                    break;
                    
                case CurveChartCmdIds.SetChartRoulette:

                    SetChartType(ChartType.Roulette);
                    e.Handled = true;
                    break;
                    
                case CurveChartCmdIds.SetChartTagCloud:

                    SetChartType(ChartType.TagCloud);
                    e.Handled = true;
                    break;
                    
                case CurveChartCmdIds.SetChartTermometer:

                    // The thermometer command selects ChartType.Circular.
                    SetChartType(ChartType.Circular);
                    e.Handled = true;
                    break;

                case CurveChartCmdIds.SetChartLinearGauge:

                    SetChartType(ChartType.LinearGauge);
                    e.Handled = true;
                    break;

                case CurveChartCmdIds.SetChartNumericGauge:

                    SetChartType(ChartType.NumericGauge);
                    e.Handled = true;
                    break;
                 
                case CurveChartCmdIds.SetSurfaceLine:

                    SurfaceType = ChartType.SurfaceLine;
                    e.Handled = true;
                    break;

                case CurveChartCmdIds.SetSurfacePoint:

                    SurfaceType = ChartType.SurfacePoint;
                    e.Handled = true;
                    break;

                case CurveChartCmdIds.SetSurfaceTriangle:

                    SurfaceType = ChartType.SurfaceTriangle;
                    e.Handled = true;
                    break;

                case CurveChartCmdIds.SetSurfaceArrow:

                    SurfaceType = ChartType.SurfaceArrow;
                    e.Handled = true;
                    break;

                case CurveChartCmdIds.SetSurfacePolygon:

                    SurfaceType = ChartType.SurfacePolygon;
                    e.Handled = true;
                    break;

                case CurveChartCmdIds.SetSurfaceStar:

                    SurfaceType = ChartType.SurfaceStar;
                    e.Handled = true;
                    break;

                case CurveChartCmdIds.SetSurfaceUnion:

                    SurfaceType = ChartType.SurfaceUnion;
                    e.Handled = true;
                    break;

                case CurveChartCmdIds.SetSurfaceContour:

                    SurfaceType = ChartType.SurfaceContour;
                    e.Handled = true;
                    break;

                case CurveChartCmdIds.SetSurfaceVector:

                    SurfaceType = ChartType.SurfaceVector;
                    e.Handled = true;
                    break;

                case CurveChartCmdIds.SetSurfaceCube:

                    SurfaceType = ChartType.SurfaceCube;
                    e.Handled = true;
                    break;

                case CurveChartCmdIds.SetSurfaceGrid:

                    SurfaceType = ChartType.SurfaceGrid;
                    e.Handled = true;
                    break;

                case CurveChartCmdIds.CopyChartToClipboard:

                    // Copies the chart as a PNG image, not the grid's data.
                    DataChart.Export.Image.PNG.CopyToClipboard();
                    e.Handled = true;
                    break;

                case CurveChartCmdIds.ShowChartLegend:

                    ShowLegends = !ShowLegends;
                    e.Handled = true;
                    break;

                case CurveChartCmdIds.ShowChartLabels:

                    ShowLabels = !ShowLabels;
                    e.Handled = true;
                    break;

                case CurveChartCmdIds.AllowChartRotate:

                    AllowRotate = !AllowRotate;
                    e.Handled = true;
                    break;

                case CurveChartCmdIds.ChartToggle3D:

                    View3D = !View3D;
                    e.Handled = true;
                    break;

                case CurveChartCmdIds.UndoChartChanges:

                    // Recorded zoom steps are discarded first, then Undo is called on the emptied
                    // history.
                    DataChart.Zoom.HistorySteps.Clear();
                    DataChart.Zoom.Undo();
                    e.Handled = true;
                    break;

                case CurveChartCmdIds.ChartZoomOut:

                    // Zoom out passes 110 percent and zoom in passes 90 percent.
                    DataChart.Zoom.ZoomPercent(110);
                    e.Handled = true;
                    break;

                case CurveChartCmdIds.ChartZoomIn:

                    DataChart.Zoom.ZoomPercent(90);
                    e.Handled = true;
                    break;

                case CurveChartCmdIds.DataGridVisible:

                    // The DataGridVisible command sets placement to None; it does not flip between
                    // shown and hidden.
                    GridPlacement = DataGridPlacement.None;
                    e.Handled = true;
                    break;

                case CurveChartCmdIds.DataGridLeft:

                    GridPlacement = DataGridPlacement.Left;
                    e.Handled = true;
                    break;

                case CurveChartCmdIds.DataGridRight:

                    GridPlacement = DataGridPlacement.Right;
                    e.Handled = true;
                    break;

                case CurveChartCmdIds.DataGridBottom:

                    GridPlacement = DataGridPlacement.Bottom;
                    e.Handled = true;
                    break;

                case CurveChartCmdIds.RestoreOriginalChartColors:

                    // Uses the same SetSeriesColor call as the colour picker below, passing this
                    // command's id and a colour of 0.
                    SetSeriesColor(CurveChartCmdIds.RestoreOriginalChartColors, 0);
                    e.Handled = true;
                    break;

                case CmdIds.ColorSelectorControl:

                    // Only a colour selector control supplies a colour. A null or different
                    // control changes nothing, yet the command still counts as handled.
                    if (e.Control != null &&
                        e.Control.IsType<XtremeCommandBars.CommandBarControlColorSelector>())
                    {
                        // The selector's Color value is converted to an int before being passed on
                        // with the selector's command id.
                        SetSeriesColor(CmdIds.ColorSelectorControl, Convert.ToInt32(e.Control.AsType<XtremeCommandBars.CommandBarControlColorSelector>().Color));
                    }
                    e.Handled = true;
                    break;

                default:

                    // Column-visibility ids are contiguous, one per column. With 6 columns they
                    // run from DataGridFieldVisibilityStart to DataGridFieldVisibilityStart + 5.
                    // Adding or removing columns shifts the end of the range.
                    if (e.CmdId.IsBetween(
                        CurveChartCmdIds.DataGridFieldVisibilityStart,
                        (CurveChartCmdIds.DataGridFieldVisibilityStart +
                        (_ColumnList.Count - 1))))
                    {
                        // The column is found by the name in the control's Parameter, not by the
                        // id's offset, so the two must stay consistent.
                        _ColumnList[e.Control.Parameter].Visible = !
                          _ColumnList[e.Control.Parameter].Visible;

                        // The Status column changes the row height, so the rows are rebuilt below.
                        if (string.CompareOrdinal(e.Control.Parameter, "Status") == 0)
                        {
                            // Setting RowCount to 0 drops the existing rows, because RowTemplate
                            // only affects rows created afterwards. Without this step, old rows
                            // would keep their previous height.
                            DataGrid.RowCount = 0;
                            // Rows are 28 pixels tall with the Status column shown and 22 pixels
                            // without it.
                            DataGrid.RowTemplate.Height = _ColumnList["Status"].Visible ? 28 : 22;
                            // Recreates one virtual row per tenor in _ViewTenors, now using the
                            // new template height.
                            DataGrid.RowCount = _ViewTenors.Count;
                        }

                        e.Handled = true;
                    }
                    else
                        if (e.CmdId.IsBetween(
                        CurveChartCmdIds.ChartThemeMetro,
                        CurveChartCmdIds.ChartThemeICE))
                    {
                        // The theme is the control id's offset from ChartThemeMetro. For example,
                        // ChartThemeMetro + 3 gives theme value 3. The ChartTheme enum must list
                        // themes in the same order as these ids, starting at 0.
                        ChartTheme = (ChartTheme)(Math.Abs(e.Control.Id - CurveChartCmdIds.ChartThemeMetro));
                        e.Handled = true;
                    }
                    else
                        if (e.CmdId.IsBetween(
                        CurveChartCmdIds.ChartColorPaletteiPad,
                        CurveChartCmdIds.ChartColorPalettePepper))
                    {
                        // Same offset rule for palettes: ChartColorPaletteiPad maps to palette
                        // value 0, and each following id maps to the next enum value.
                        ChartPalette = (ChartPalette)(Math.Abs(e.Control.Id - CurveChartCmdIds.ChartColorPaletteiPad));
                        e.Handled = true;
                    }

                    // Ids outside every case and range fall through with Handled unchanged.
                    break;
            }
        }
        /// <summary>
        /// Menu commands are wrapped in execute arguments so they go through the same subscriber
        /// check and switch as direct commands.
        /// </summary>
        [CLSCompliant(false)]
        public void ExecCommand(ObteTo.Gdm.Extensibility.IdeMenuCmdEventArgs e)
        { ExecCommand(new ObteTo.Gdm.Extensibility.IdeCmdExecuteEventArgs(e)); }
        /// <summary>
        /// Task commands are wrapped the same way, so all three entry points share one dispatch
        /// path.
        /// </summary>
        [CLSCompliant(false)]
        public void ExecCommand(ObteTo.Gdm.Extensibility.IdeTaskCmdEventArgs e)
        { ExecCommand(new ObteTo.Gdm.Extensibility.IdeCmdExecuteEventArgs(e)); }

        #endregion
    }
}
