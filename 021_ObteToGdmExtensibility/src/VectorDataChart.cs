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
 
public partial class VectorDataChart : UserControl, IDataChartExt, IMsgProcessor, IAppExt, IApp, ObteTo.Gdm.API.IGdmAPI, ObteTo.Gdm.API.IGdmBaseAPI, IDataChart, ObteTo.Gdm.IPersistence, ObteTo.Gdm.API.ISubscriber, ICmdHandler
{
    #region Private Fields
           
    private IdeAppExt _IdeApp;
    private bool _Initialized;
    private readonly DataGridViewColumnCollection _ColumnList;
    private readonly SeriesCollection _SeriesList;
    private DataChartViewMode _HitOrigin;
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
    private RescaleMethod _Rescale = RescaleMethod.None;
    private DataChartViewMode _ViewMode = DataChartViewMode.ShowGridChart;
    private ChartType _ChartType = ChartType.Line;
    private ChartTheme _ChartTheme = ChartTheme.Default;
    private bool _Changed;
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
    internal Steema.TeeChart.TChart DataChart;
    internal System.Windows.Forms.Panel pnlGrid;
    internal BandList blBlocks;
    internal BandList blChunks;
    internal BandList blParts;
    internal BandList blStatuses;
    internal BandList blActions;
    internal DataGridView DataGrid;
    private bool? _SupportsLiveUpdates;
    private DataCharts.VectorRangeInfo _RangeInfo;
    private string _RangeToolTipText;
    private readonly DataChartsExt.StatusesInfoExt _Statuses;
    #endregion

    #region Command Execution

    /// <summary>
    /// A single action-script manager is shared by every instance of this control.
    /// </summary>
    static ActionScriptManager _ActionScripts = new ActionScriptManager();

    [CLSCompliant(false)]
    public void ExecCommand(IdeCmdExecuteEventArgs e)
    {
        // Listeners registered through the command-execute event run before this control's own
        // handling. If one of them sets Handled, the built-in switch below is skipped entirely.
        RaiseCmdExecute(this, e);
        if (e.Handled) return;

        switch(e.CmdId)
        {
            // Toggles between grid plus chart and grid only. From either single-view mode, the
            // command always returns to the combined view.
            case (uint)GdmCommand.DataChartGrid: // toggle
                this.ViewMode = (_ViewMode == DataChartViewMode.ShowGridChart) ? DataChartViewMode.GridOnly
                                                                               : DataChartViewMode.ShowGridChart;
                e.Handled = true;
                break;

            // Toggles between grid plus chart and chart only. From either single-view mode, the
            // command always returns to the combined view.
            case (uint)GdmCommand.DataChartChart: // toggle
                this.ViewMode = (_ViewMode == DataChartViewMode.ShowGridChart) ? DataChartViewMode.ChartOnly
                                                                               : DataChartViewMode.ShowGridChart;
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartProperties:
                this.ShowChartSettings();
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartSelectRange:
                this.SelectRange();
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartConversions: 
                this.ShowConversions();
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartFormula:
                this.ExecuteFormula();
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartOptions:
                this.ShowProperties(); 
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartRefresh:
                this.RefreshData(); 
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartRevert: 
                this.Revert(); 
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartExport:
                this.Export(); 
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartPrintPreview: 
                this.PrintPreview(); 
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartPrint: 
                this.Print(); 
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartCut:
            case (uint)GdmCommand.DataChartUndo:
            case (uint)GdmCommand.DataChartRedo:
            case (uint)GdmCommand.DataChartCopy:
            case (uint)GdmCommand.DataChartPaste:
                // While a cell editor is open, all five edit commands go to the global edit
                // handler so they act on the editor's text rather than on the grid. Outside edit
                // mode only Copy and Paste have a grid-level action. Cut, Undo and Redo are still
                // marked handled, so they do nothing and do not fall through to other handlers.
                if (this.DataGrid.IsCurrentCellInEditMode)
                {
                    GdmGlobals.ProcessEditCmd(e.CmdId);
                }
                else
                {
                    switch (e.CmdId)
                    {
                        case (uint) GdmCommand.DataChartCopy:
                            this.DataGrid.CopyToClipboard();
                            break;
                        case (uint) GdmCommand.DataChartPaste:
                            this.DataGrid.PasteFromClipboard();
                            break;
                    }
                }
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartSaveToFile:
                // The save-to-file command opens the copy dialog for the grid. It reuses that
                // dialog instead of a separate file writer.
                Dialogs.ShowCopyToClipboard(DataGrid, null); 
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartSelectAll:
                this.DataGrid.SelectAll(); 
                e.Handled = true;
                break;
                
            case (uint)GdmCommand.DataChartCheckData:
                this.ShowCorrections(); 
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartSave:
                this.Save();
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartSaveAs:
            case (uint)GdmCommand.DataChartSaveACopy:
                this.SaveAs(e.CmdId);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartRemove:
                this.Remove();
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartClearAll:
                this.ClearAll();
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartCopyUrisToClipboard:
                this.CopyUris();
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartPasteUrisFromClipboard:
                this.PasteUris();
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartToggleActionScript:
                // The action-script toggle flips the ExtendedRange property.
                this.ExtendedRange = !this.ExtendedRange;
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartToggleActions:
                this.ShowActions = !this.ShowActions;
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartToggleStatuses:
                this.ShowStatuses = !this.ShowStatuses;
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartToggleLiveUpdates:
                this.LiveUpdates = !this.LiveUpdates;
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartTypePoint:
                this.SetChartType(ChartType.Point);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartTypeLine:
                this.SetChartType(ChartType.Line);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartTypeFastLine:
                this.SetChartType(ChartType.FastLine);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartTypeSmoothLine:
                this.SetChartType(ChartType.SmoothLine);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartTypeLineScatter:
                this.SetChartType(ChartType.LineScatter);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartTypeArea:
                this.SetChartType(ChartType.Area);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartTypeStackedArea:
                this.SetChartType(ChartType.StackedArea);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartTypeCandle:
                this.SetChartType(ChartType.Candle);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartTypeHighLow:
                this.SetChartType(ChartType.HighLow);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartTypeGanttChart:
                this.SetChartType(ChartType.GanttChart);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartTypePieTrend:
                this.SetChartType(ChartType.PieTrend);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartTypeErrorBar:
                this.SetChartType(ChartType.ErrorBar);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartTypeProportional:
                this.SetChartType(ChartType.SimpleProportional);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartTypeFlow:
                this.SetChartType(ChartType.Flow);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartTypeArrow:
                this.SetChartType(ChartType.Arrow);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartTypeBubble:
                this.SetChartType(ChartType.Bubble);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartTypeVectorField:
                this.SetChartType(ChartType.VectorField);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartCopyToClipboard:
                // The chart is copied to the clipboard as a PNG image. This is separate from the
                // grid copy, which copies table data.
                DataChart.Export.Image.PNG.CopyToClipboard();
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartToggleLegend:
                this.ShowLegends = !this.ShowLegends;
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartToggleLabels:
                this.ShowLabels = !this.ShowLabels;
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartToggleRotate:
                this.AllowRotate = !this.AllowRotate;
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartToggleThreeD:
                this.View3D = !this.View3D;
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartUndoZoom:
                // Clearing the zoom history before calling Undo makes the undo step return to the
                // unzoomed axes, not just to the previous zoom level. This works as a full zoom
                // reset.
                this.DataChart.Zoom.HistorySteps.Clear();
                this.DataChart.Zoom.Undo();
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartZoomIn:
                // Zooming is relative to the current view. 110 enlarges it by about ten percent on
                // each command, and 90 in the next case shrinks it by the same step.
                this.DataChart.Zoom.ZoomPercent(110);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartZoomOut:
                this.DataChart.Zoom.ZoomPercent(90);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartTableLeft:
                this.GridPlacement = DataGridPlacement.Left;
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartTableRight:
                this.GridPlacement = DataGridPlacement.Right;
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartTableTop:
                this.GridPlacement = DataGridPlacement.Top;
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartTableBottom:
                this.GridPlacement = DataGridPlacement.Bottom;
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartColorAutoColor:
                // Auto-color sends the command id with a color value of 0. In this case the value
                // acts only as a placeholder, not as a chosen color.
                this.SetColumnColor((int) GdmCommand.DataChartColorAutoColor, 0);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartColorSelector:
                // The color comes from the selector control that raised the command. Without a
                // color selector, nothing is changed, but the command is still consumed.
                if ((e.Control != null) && e.Control.IsType<CommandBarControlColorSelector>())
                {
                    // The selector's color is passed on as a plain integer.
                    this.SetColumnColor((int) GdmCommand.DataChartColorSelector, Convert.ToInt32(e.Control.AsType<CommandBarControlColorSelector>().Color));
                }
                e.Handled = true;
                break;

            default:
                
                // Data status 
                if (DataCharts.IsDataStatusCmdId(e.CmdId))
                {
                    // The status to change is read from the control's Parameter text through
                    // Conversion.Val, and its new state is the control's Checked flag. This path
                    // reads e.Control without a null test, so it relies on status commands always
                    // arriving with their control.
                    this.ChangeStatus((int)Conversion.Val(e.Control.Parameter), e.Control.Checked);
                    e.Handled = true;
                }

                // Chart Theme
                else if (DataCharts.IsChartThemeCmdId(e.CmdId))
                {
                    // If the id cannot be mapped, the theme falls back to Default. The palette
                    // below falls back to Professional.
                    this.ChartTheme = DataCharts.GetChartThemeFromCmdId(e.CmdId, ChartTheme.Default);
                    e.Handled = true;
                }

                // Chart Palette
                else if (DataCharts.IsChartPaletteCmdId(e.CmdId))
                {
                    this.ChartPalette = DataCharts.GetChartPaletteFromCmdId(e.CmdId, ChartPalette.Professional);
                    e.Handled = true;
                }
                break;
        }
    }
        
    [CLSCompliant(false)]
    public void ExecCommand(IdeMenuCmdEventArgs e)
    {
        // Menu and task-panel commands are wrapped in the common execute arguments, so every entry
        // point goes through one dispatch path and one set of listeners.
        this.ExecCommand(new IdeCmdExecuteEventArgs(e));
    }

    [CLSCompliant(false)]
    public void ExecCommand(IdeTaskCmdEventArgs e)
    {
        this.ExecCommand(new IdeCmdExecuteEventArgs(e));
    }

    [CLSCompliant(false)]
    public void UpdateCommand(IdeCmdUpdateEventArgs e)
    {
        // Listeners get the first chance to set the command state. If one marks it handled, the
        // defaults below never overwrite its Enabled or Checked values.
        RaiseCmdUpdate(this, e);
        if (e.Handled) return;
            
        switch (e.CmdId)
        {
            case (uint)GdmCommand.DataChartCopyToClipboard:
                // Copying the chart image needs a visible chart and at least one series.
                e.Enabled = ((_ViewMode == DataChartViewMode.ShowGridChart || _ViewMode == DataChartViewMode.ChartOnly) && 
                             (_SeriesList.Count > 0));
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartGrid:
                e.Checked = (_ViewMode == DataChartViewMode.ShowGridChart || _ViewMode == DataChartViewMode.ChartOnly);
                e.Enabled = true;
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartChart:
                e.Checked = (_ViewMode == DataChartViewMode.ShowGridChart || _ViewMode == DataChartViewMode.GridOnly);
                e.Enabled = true;
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartProperties:
                e.Enabled = (_ViewMode == DataChartViewMode.ShowGridChart || _ViewMode == DataChartViewMode.ChartOnly);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartToggleActionScript:
                e.Checked = this.ExtendedRange;
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartPasteUrisFromClipboard:
                // Paste URIs is enabled only when the clipboard holds URIs that pass the
                // model-or-alias test.
                e.Enabled = ClipboardManager.ContainsUris(UriBase.IsModelOrAliasUri);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartClearAll:
                // Clear-all is offered only for a concrete range: not the default range, not
                // open-ended and not relative.
                e.Enabled = (!_Range.IsDefault && !_Range.IsOpenEnded && !_Range.IsRelative);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartCopy:
            case (uint)GdmCommand.DataChartCut:
            case (uint)GdmCommand.DataChartPaste:
            case (uint)GdmCommand.DataChartSaveToFile:
            case (uint)GdmCommand.DataChartCopyUrisToClipboard:
            case (uint)GdmCommand.DataChartRefresh:
            case (uint)GdmCommand.DataChartCheckData:
            case (uint)GdmCommand.DataChartExport:
                // Data commands need more than one column. The count of 1 here suggests one column
                // is always present and holds no series data, so the table counts as empty until a
                // second column exists.
                e.Enabled = (_ColumnList.Count > 1);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartPrintPreview:
            case (uint)GdmCommand.DataChartPrint:
                // Printing works on the chart, so it depends on the series count rather than the
                // column count.
                e.Enabled = (_SeriesList.Count > 0);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartType:
                e.Enabled = (_ViewMode == DataChartViewMode.ShowGridChart || _ViewMode == DataChartViewMode.ChartOnly);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartTypePoint:
                // When the last chart hit landed on a series, the type check mark is left alone.
                // In that case the menu describes the clicked series, not the chart-wide default
                // type.
                if (_ChartHitInfo.ASeries == null) e.Checked = (_ChartType == ChartType.Point);
                e.Enabled = (_ViewMode == DataChartViewMode.ShowGridChart || _ViewMode == DataChartViewMode.ChartOnly);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartTypeLine:
                if (_ChartHitInfo.ASeries == null) e.Checked = (_ChartType == ChartType.Line);
                e.Enabled = (_ViewMode == DataChartViewMode.ShowGridChart || _ViewMode == DataChartViewMode.ChartOnly);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartTypeFastLine:
                if (_ChartHitInfo.ASeries == null) e.Checked = (_ChartType == ChartType.FastLine);
                e.Enabled = (_ViewMode == DataChartViewMode.ShowGridChart || _ViewMode == DataChartViewMode.ChartOnly);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartTypeSmoothLine:
                if (_ChartHitInfo.ASeries == null) e.Checked = (_ChartType == ChartType.SmoothLine);
                e.Enabled = (_ViewMode == DataChartViewMode.ShowGridChart || _ViewMode == DataChartViewMode.ChartOnly);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartTypeLineScatter:
                if (_ChartHitInfo.ASeries == null) e.Checked = (_ChartType == ChartType.LineScatter);
                e.Enabled = (_ViewMode == DataChartViewMode.ShowGridChart || _ViewMode == DataChartViewMode.ChartOnly);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartTypeArea:
                if (_ChartHitInfo.ASeries == null) e.Checked = (_ChartType == ChartType.Area);
                e.Enabled = (_ViewMode == DataChartViewMode.ShowGridChart || _ViewMode == DataChartViewMode.ChartOnly);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartTypeStackedArea:
                if (_ChartHitInfo.ASeries == null) e.Checked = (_ChartType == ChartType.StackedArea);
                e.Enabled = (_ViewMode == DataChartViewMode.ShowGridChart || _ViewMode == DataChartViewMode.ChartOnly);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartTypeCandle:
                if (_ChartHitInfo.ASeries == null) e.Checked = (_ChartType == ChartType.Candle);
                e.Enabled = (_ViewMode == DataChartViewMode.ShowGridChart || _ViewMode == DataChartViewMode.ChartOnly);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartTypeHighLow:
                if (_ChartHitInfo.ASeries == null) e.Checked = (_ChartType == ChartType.HighLow);
                e.Enabled = (_ViewMode == DataChartViewMode.ShowGridChart || _ViewMode == DataChartViewMode.ChartOnly);
                break;

            case (uint)GdmCommand.DataChartTypeGanttChart:
                if (_ChartHitInfo.ASeries == null) e.Checked = (_ChartType == ChartType.GanttChart);
                e.Enabled = (_ViewMode == DataChartViewMode.ShowGridChart || _ViewMode == DataChartViewMode.ChartOnly);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartTypePieTrend:
                if (_ChartHitInfo.ASeries == null) e.Checked = (_ChartType == ChartType.PieTrend);
                e.Enabled = (_ViewMode == DataChartViewMode.ShowGridChart || _ViewMode == DataChartViewMode.ChartOnly);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartTypeErrorBar:
                if (_ChartHitInfo.ASeries == null) e.Checked = (_ChartType == ChartType.ErrorBar);
                e.Enabled = (_ViewMode == DataChartViewMode.ShowGridChart || _ViewMode == DataChartViewMode.ChartOnly);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartTypeProportional:
                if (_ChartHitInfo.ASeries == null) e.Checked = (_ChartType == ChartType.SimpleProportional);
                e.Enabled = (_ViewMode == DataChartViewMode.ShowGridChart || _ViewMode == DataChartViewMode.ChartOnly);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartTypeFlow:
                if (_ChartHitInfo.ASeries == null) e.Checked = (_ChartType == ChartType.Flow);
                e.Enabled = (_ViewMode == DataChartViewMode.ShowGridChart || _ViewMode == DataChartViewMode.ChartOnly);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartTypeArrow:
                if (_ChartHitInfo.ASeries == null) e.Checked = (_ChartType == ChartType.Arrow);
                e.Enabled = (_ViewMode == DataChartViewMode.ShowGridChart || _ViewMode == DataChartViewMode.ChartOnly);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartTypeBubble:
                if (_ChartHitInfo.ASeries == null) e.Checked = (_ChartType == ChartType.Bubble);
                e.Enabled = (_ViewMode == DataChartViewMode.ShowGridChart || _ViewMode == DataChartViewMode.ChartOnly);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartTypeVectorField:
                if (_ChartHitInfo.ASeries == null) e.Checked = (_ChartType == ChartType.VectorField);
                e.Enabled = (_ViewMode == DataChartViewMode.ShowGridChart || _ViewMode == DataChartViewMode.ChartOnly);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartToggleThreeD:
                e.Checked = this.View3D;
                e.Enabled = (_ViewMode == DataChartViewMode.ShowGridChart || _ViewMode == DataChartViewMode.ChartOnly);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartToggleRotate:
                e.Checked = this.AllowRotate;
                e.Enabled = (_ViewMode == DataChartViewMode.ShowGridChart || _ViewMode == DataChartViewMode.ChartOnly);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartToggleLabels:
                e.Checked = this.ShowLabels;
                e.Enabled = (_ViewMode == DataChartViewMode.ShowGridChart || _ViewMode == DataChartViewMode.ChartOnly);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartToggleLegend:
                e.Checked = this.ShowLegends;
                e.Enabled = (_ViewMode == DataChartViewMode.ShowGridChart || _ViewMode == DataChartViewMode.ChartOnly);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartZoomIn:
            case (uint)GdmCommand.DataChartZoomOut:
            case (uint)GdmCommand.DataChartUndoZoom:
                e.Enabled = ((_ViewMode == DataChartViewMode.ShowGridChart || _ViewMode == DataChartViewMode.ChartOnly) && 
                             (_SeriesList.Count > 0));
                e.Handled = true;
                break;
                    
            case (uint)GdmCommand.DataChartTableLeft:
                e.Checked = (_GridPlacement == DataGridPlacement.Left);
                // The table-placement commands are enabled only in the combined view. In a
                // single-view mode there is nothing to place the table against.
                e.Enabled = (_ViewMode == DataChartViewMode.ShowGridChart);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartTableRight:
                e.Checked = (_GridPlacement == DataGridPlacement.Right);
                e.Enabled = (_ViewMode == DataChartViewMode.ShowGridChart);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartTableTop:
                e.Checked = (_GridPlacement == DataGridPlacement.Top);
                e.Enabled = (_ViewMode == DataChartViewMode.ShowGridChart);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartTableBottom:
                e.Checked = (_GridPlacement == DataGridPlacement.Bottom);
                e.Enabled = (_ViewMode == DataChartViewMode.ShowGridChart);
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartToggleActions: 
                e.Checked = this.ShowActions;
                e.Enabled = true; 
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartToggleStatuses:
                // The check mark reads the statuses object directly. The execute path toggles the
                // ShowStatuses property.
                e.Checked = _Statuses.ShowStatuses;
                e.Enabled = true;
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartToggleLiveUpdates:
                // Enabled is set first because the check mark depends on it. Live updates are
                // never shown as checked when the data source cannot support them.
                e.Enabled = SupportsLiveUpdates;
                e.Checked = LiveUpdates && e.Enabled; 
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartSelectRange:
                e.Enabled = true;
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartUndo:
            case (uint)GdmCommand.DataChartRedo:
            case (uint)GdmCommand.DataChartFind:
            case (uint)GdmCommand.DataChartReplace:
                // These commands are always unavailable in this view.
                e.Enabled = false;
                e.Handled = true;
                break;

            case (uint)GdmCommand.DataChartTypeIvp:
            case (uint)GdmCommand.DataChartTypeIvnp:
            case (uint)GdmCommand.DataChartColorBlack:
            case (uint)GdmCommand.DataChartColorWhite:
            case (uint)GdmCommand.DataChartColorRed:
            case (uint)GdmCommand.DataChartColorGreen:
            case (uint)GdmCommand.DataChartUnitProperties:
            case (uint)GdmCommand.DataChartMoveUp:
            case (uint)GdmCommand.DataChartMoveDown:
            case (uint)GdmCommand.DataChartOutput:
            case (uint)GdmCommand.DataChartTypeVectorBar:
                // These commands are listed so they are both unchecked and disabled here. Marking
                // them handled keeps any other handler from enabling them.
                e.Checked = false;
                e.Enabled = false;
                e.Handled = true;
                break;

            default:
                if (DataCharts.IsChartThemeCmdId(e.CmdId))
                {
                    // Exactly one theme item is checked: the one whose id maps back to the current
                    // theme. An unmapped id falls back to Default, so it shows as checked while
                    // Default is active.
                    e.Checked = (this.ChartTheme == DataCharts.GetChartThemeFromCmdId(e.CmdId, ChartTheme.Default));
                    e.Handled = true;
                }

                else if (DataCharts.IsChartPaletteCmdId(e.CmdId))
                {
                    // Palette items follow the same rule, with Professional as the fallback.
                    e.Checked = (this.ChartPalette == DataCharts.GetChartPaletteFromCmdId(e.CmdId, ChartPalette.Professional));
                    e.Handled = true;
                }
                break;
        }
    }

    #endregion
}
