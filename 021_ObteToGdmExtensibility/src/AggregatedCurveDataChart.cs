using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ObteTo.DataLibrary;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Types;
using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;
using Ixbetia.WinACL;
using XtremeCommandBars;
using XtremeDockingPane;

namespace ObteTo.Gdm.Extensibility
{
   /// <summary>
   /// Defines a control for displaying aggregated curve data in a datachart.
   /// </summary>
   /// <remarks>
   /// The <see cref="AggregatedCurveDataChart" /> supports the display of <see cref="AggregatedCurveData">Aggregated Supply Curve</see> data.
   /// </remarks>
   public partial class AggregatedCurveDataChart : UserControl, IAppExt, IApp, IGdmAPI, IGdmBaseAPI, IDataChartExt, IDataChart, IPersistence, IMsgProcessor, ISubscriber, ICmdHandler
   {
      #region Command Ids

      /// <summary>
      /// The ids of the chart's own menu commands. Those the IDE menus also have take the IDE's
      /// ids (CmdIds); the chart-only ones take ids from 84100 on.
      /// </summary>
      private static class IdeCmds
      {
         public const int AreaAreaOverlapped = 84100;
         public const int AreaAreaStacked = 84101;
         public const int AreaAreaStacked100 = 84102;
         public const int AreaFillCommand = 84103;
         public const int AreaPoints = 84104;
         public const int AreaSeriesAbove = 84105;
         public const int AreaSeriesBelow = 84106;
         public const int AreaSeriesGtLt = 84107;
         public const int BarSeriesOverlapped = 84108;
         public const int BarSeriesSide = 84109;
         public const int BarSeriesStacked = 84110;
         public const int BarSeriesStacked100 = 84111;
         public const int ChartBackFore = 84112;
         public const int ChartColorEachPoint = 84113;
         public const int ChartGradient = 84114;
         public const int ChartPalette = CmdIds.ChartPalette;
         public const int ChartPalettedColors = 84115;
         public const int ChartRandomColors = 84116;
         public const int ChartShowSelector = 84117;
         public const int ChartTheme = CmdIds.ChartTheme;
         public const int ColorSelector = CmdIds.ColorPicker;
         public const int CopyModelUri = CmdIds.CopyUri;
         public const int EditClear = CmdIds.Delete;
         public const int EditCopy = CmdIds.Copy;
         public const int EditCut = CmdIds.Cut;
         public const int EditPaste = CmdIds.Paste;
         public const int EditProperties = CmdIds.Properties;
         public const int EditUndo = CmdIds.Undo;
         public const int ExcelExport = CmdIds.Excel;
         public const int ExportCopyPicture = CmdIds.ChartToPicture;
         public const int FileClose = CmdIds.Close;
         public const int FileExit = CmdIds.Exit;
         public const int FileNew = CmdIds.New;
         public const int FileOpen = CmdIds.Open;
         public const int FilePrint = 84118;
         public const int GridBottom = CmdIds.DockBottom;
         public const int GridCopyClipboard = CmdIds.CopyTable;
         public const int GridDeleteData = CmdIds.DeleteAll;
         public const int GridLeft = CmdIds.DockLeft;
         public const int GridLeftBottom = 84119;
         public const int GridRight = CmdIds.DockRight;
         public const int GridRightBottom = 84120;
         public const int GridSelectAll = CmdIds.SelectAll;
         public const int GridTop = CmdIds.DockTop;
         public const int LineSeriesLine = 84121;
         public const int LineSeriesOverlapped = 84122;
         public const int LineSeriesStacked = 84123;
         public const int LineSeriesStacked100 = 84124;
         public const int LineSeriesStackedSide = 84125;
         public const int LineSeriesStairs = 84126;
         public const int PasteModelUri = CmdIds.PasteUri;
         public const int PatternsCommand = 84127;
         public const int PieSeriesCircleContinue = 84128;
         public const int PieSeriesCircleSingle = 84129;
         public const int PieSeriesEllipse = 84130;
         public const int PieSeriesPie = 84131;
         public const int Print = CmdIds.Print;
         public const int PrintPreview = CmdIds.Preview;
         public const int ViewBackColor = 84132;
         public const int ViewCommand = CmdIds.Chart;
         public const int ViewGrid = CmdIds.Grid;
         public const int ViewLabels = CmdIds.Labels;
         public const int ViewLegends = CmdIds.Legends;
         public const int ViewMinMax = 84133;
         public const int ViewRotate = CmdIds.FreeRotate;
         public const int ViewSettings = CmdIds.ChartSettings;
         public const int ViewView3D = CmdIds.View3D;
         public const int ZoomMinus = CmdIds.ZoomOut;
         public const int ZoomPlus = CmdIds.ZoomIn;
         public const int ZoomUndo = CmdIds.Zoom100Percent;
      }

      #endregion

      #region Declarations

      private IdeAppExt _IdeApp;
      private bool _Initialized;

      private readonly DataGridViewColumnCollection _ColumnList;
      private readonly SeriesCollection _SeriesList;

      private ChartClickedPart _ChartHitInfo;
      private Point _ChartHitPoint;
      private Rotate _RotateTool;
      private NearestPoint _SeriesPointTool;

      private DataGridView.HitTestInfo _GridHitInfo = DataGridView.HitTestInfo.Nowhere;

      private ContextToolTip _GridToolTip;
      private ContextToolTip _ChartToolTip;
      private Point _ChartTipHit;

      private DateTime _ViewIndex;

      private bool _Closing;
      private DataChartViewMode _HitOrigin;

      private bool _Abort;

      private DataChartViewMode _ViewMode;
      private ChartTheme _ChartTheme;
      private DataChartOption _Options = DataChartOption.TextAxis;
      private DataGridPlacement _GridPlacement = DataGridPlacement.Bottom;
      private ChartPalette _ChartPalette = ChartPalette.Default;

      private string _DateFormat;
      private string _TimeFormat;
      private string _IndexFormat;

      private readonly DataGridViewCellStyle _IndexCellStyle = new();
      private readonly DataGridViewCellStyle _ValueCellStyle = new();
      private readonly DataGridViewCellStyle _LockedCellStyle = new();
      private readonly DataGridViewCellStyle _EditedCellStyle = new();

      private readonly List<ReadOnlySubscription> _Subscriptions = [];

      private bool? _SupportsLiveUpdates = false;

      private ModelUri _Uri;
      private AggregatedCurveData _SelAggCurve;
      private SortedList<string, AggregatedCurveData> _AggCurves;

      #endregion Declarations

      #region Events

      private List<OnSkippedUrisEventHandler> _OnSkippedUris;
      private List<EventHandler> _RangeChanged;
      private List<IdeCmdExecuteEventHandler> _CmdExecute;
      private List<IdeCmdUpdateEventHandler> _CmdUpdate;
      private List<ExceptionEventHandler> _OnException;

      /// <summary>
      /// Occurs when model URIs were skipped while adding models to this <see cref="AggregatedCurveDataChart" />.
      /// </summary>
      public event OnSkippedUrisEventHandler OnSkippedUris
      {
         // Handlers are kept in a list, so adding the same handler twice makes it run twice.
         // Remove takes out only one occurrence.
         add { (_OnSkippedUris ??= new List<OnSkippedUrisEventHandler>()).Add(value); }
         remove { _OnSkippedUris?.Remove(value); }
      }

      /// <summary>
      /// Raises the <see cref="OnSkippedUris" /> event for this <see cref="AggregatedCurveDataChart" />.
      /// </summary>
      /// <param name="sender">An object specifying the sender of the event.</param>
      /// <param name="e">A <see cref="SkippedUrisEventArgs" /> that contains the event data.</param>
      protected internal void RaiseOnSkippedUris(object sender, SkippedUrisEventArgs e)
      {
         // Handlers run in the order they were added. A null entry is skipped.
         _OnSkippedUris?.ForEach((handler) => handler?.Invoke(sender, e));
      }

      /// <summary>
      /// Occurs when the range of this <see cref="AggregatedCurveDataChart" /> has changed.
      /// </summary>
      public event EventHandler RangeChanged
      {
         add { (_RangeChanged ??= new List<EventHandler>()).Add(value); }
         remove { _RangeChanged?.Remove(value); }
      }

      /// <summary>
      /// Raises the <see cref="RangeChanged" /> event for this <see cref="AggregatedCurveDataChart" />.
      /// </summary>
      /// <param name="sender">An object specifying the sender of the event.</param>
      /// <param name="e">A <see cref="EventArgs" /> that contains the event data.</param>
      protected internal void RaiseRangeChanged(object sender, EventArgs e)
      {
         _RangeChanged?.ForEach((handler) => handler?.Invoke(sender, e));
      }

      /// <summary>
      /// Occurs when a command is executed for this <see cref="AggregatedCurveDataChart" />.
      /// </summary>
      [CLSCompliant(false)]
      public event IdeCmdExecuteEventHandler CmdExecute
      {
         add { (_CmdExecute ??= new List<IdeCmdExecuteEventHandler>()).Add(value); }
         remove { _CmdExecute?.Remove(value); }
      }

      /// <summary>
      /// Raises the <see cref="CmdExecute" /> event for this <see cref="AggregatedCurveDataChart" />.
      /// </summary>
      /// <param name="sender">An object specifying the sender of the event.</param>
      /// <param name="e">A <see cref="IdeCmdExecuteEventArgs" /> that contains the event data.</param>
      [CLSCompliant(false)]
      protected internal void RaiseCmdExecute(object sender, IdeCmdExecuteEventArgs e)
      {
         _CmdExecute?.ForEach(e, (handler) => handler?.Invoke(sender, e));
      }

      /// <summary>
      /// Occurs when a command is updated for this <see cref="AggregatedCurveDataChart" />.
      /// </summary>
      [CLSCompliant(false)]
      public event IdeCmdUpdateEventHandler CmdUpdate
      {
         add { (_CmdUpdate ??= new List<IdeCmdUpdateEventHandler>()).Add(value); }
         remove { _CmdUpdate?.Remove(value); }
      }

      /// <summary>
      /// Raises the <see cref="CmdUpdate" /> event for this <see cref="AggregatedCurveDataChart" />.
      /// </summary>
      /// <param name="sender">An object specifying the sender of the event.</param>
      /// <param name="e">A <see cref="IdeCmdUpdateEventArgs" /> that contains the event data.</param>
      [CLSCompliant(false)]
      protected internal void RaiseCmdUpdate(object sender, IdeCmdUpdateEventArgs e)
      {
         _CmdUpdate?.ForEach(e, (handler) => handler?.Invoke(sender, e));
      }

      /// <summary>
      /// Occurs when an exception is raised by this <see cref="AggregatedCurveDataChart" />.
      /// </summary>
      public event ExceptionEventHandler OnException
      {
         add { (_OnException ??= new List<ExceptionEventHandler>()).Add(value); }
         remove { _OnException?.Remove(value); }
      }

      /// <summary>
      /// Raises the <see cref="OnException" /> event for this <see cref="AggregatedCurveDataChart" />.
      /// </summary>
      /// <param name="sender">An object specifying the sender of the event.</param>
      /// <param name="e">A <see cref="ExceptionEventArgs" /> that contains the event data.</param>
      protected internal void RaiseOnException(object sender, ExceptionEventArgs e)
      {
         _OnException?.ForEach((handler) => handler?.Invoke(sender, e));
      }

      #endregion Events

      #region Commands

      /// <summary>
      /// Executes the specified menu command.
      /// </summary>
      /// <param name="e">A CommandExecuteEventArgs.</param>
      [CLSCompliant(false)]
      public void ExecCommand(IdeCmdExecuteEventArgs e)
      {
         // External handlers see the command first. If one of them sets Handled, the built-in
         // handling is skipped.
         RaiseCmdExecute(this, e);

         if (e.Handled)
            return;

         switch (e.CmdId)
         {
            case IdeCmds.ViewCommand:
               // The chart toggle switches between Both and grid-only. From any single-pane mode
               // it returns to Both.
               ViewMode = (_ViewMode == DataChartViewMode.Both ? DataChartViewMode.Grid : DataChartViewMode.Both);
               e.Handled = true;
               break;

            case IdeCmds.ViewGrid:
               // The grid toggle switches between Both and chart-only. From any single-pane mode
               // it returns to Both.
               ViewMode = (_ViewMode == DataChartViewMode.Both ? DataChartViewMode.Chart : DataChartViewMode.Both);
               e.Handled = true;
               break;

            case IdeCmds.ViewSettings:
               ShowChartSettings();
               e.Handled = true;
               break;

            case IdeCmds.EditProperties:
               ShowProperties();
               e.Handled = true;
               break;

            case IdeCmds.ExcelExport:
               Export();
               e.Handled = true;
               break;

            case IdeCmds.PrintPreview:
               PrintPreview();
               e.Handled = true;
               break;

            case IdeCmds.Print:
               Print();
               e.Handled = true;
               break;

            case IdeCmds.EditCut:
            case IdeCmds.EditCopy:
            case IdeCmds.EditPaste:
            case IdeCmds.EditClear:
            case IdeCmds.EditUndo:
               // While a cell is being edited, edit commands go to the editor. Otherwise only copy
               // and paste act on the grid. All five commands are marked handled either way.
               if (DataGrid.IsCurrentCellInEditMode)
                  GdmGlobals.ProcessEditCmd(e.CmdId);

               else if (e.CmdId == IdeCmds.EditCopy)
                  DataGrid.CopyToClipboard();

               else if (e.CmdId == IdeCmds.EditPaste)
                  DataGrid.PasteFromClipboard();

               e.Handled = true;
               break;

            case IdeCmds.GridCopyClipboard:
               Dialogs.ShowCopyToClipboard(DataGrid);
               e.Handled = true;
               break;

            case IdeCmds.GridSelectAll:
               DataGrid.SelectAll();
               e.Handled = true;
               break;

            case IdeCmds.GridDeleteData:
               ClearAll();
               e.Handled = true;
               break;

            case IdeCmds.CopyModelUri:
               CopyUris();
               e.Handled = true;
               break;

            case IdeCmds.PasteModelUri:
               PasteUris();
               e.Handled = true;
               break;

            case IdeCmds.ExportCopyPicture:
               DataChart.Export.
                  Image.
                  PNG.
                  CopyToClipboard();

               e.Handled = true;
               break;

            case IdeCmds.ViewLegends:
               ShowLegends = !ShowLegends;
               e.Handled = true;
               break;

            case IdeCmds.ViewLabels:
               ShowLabels = !ShowLabels;
               e.Handled = true;
               break;

            case IdeCmds.ViewRotate:
               AllowRotate = !AllowRotate;
               e.Handled = true;
               break;

            case IdeCmds.ViewView3D:
               View3D = !View3D;
               e.Handled = true;
               break;

            case IdeCmds.ZoomUndo:
               // Clearing the history before Undo resets the chart to its unzoomed view in one
               // step, instead of stepping back through each zoom.
               DataChart.Zoom.HistorySteps.Clear();
               DataChart.Zoom.Undo();

               e.Handled = true;
               break;

            case IdeCmds.ZoomPlus:
               DataChart.Zoom.ZoomPercent(110D);
               e.Handled = true;
               break;

            case IdeCmds.ZoomMinus:
               DataChart.Zoom.ZoomPercent(90D);
               e.Handled = true;
               break;

            case IdeCmds.GridLeft:
               GridPlacement = DataGridPlacement.Left;
               e.Handled = true;
               break;

            case IdeCmds.GridRight:
               GridPlacement = DataGridPlacement.Right;
               e.Handled = true;
               break;

            case IdeCmds.GridTop:
               GridPlacement = DataGridPlacement.Top;
               e.Handled = true;
               break;

            case IdeCmds.GridBottom:
               GridPlacement = DataGridPlacement.Bottom;
               e.Handled = true;
               break;

            case IdeCmds.ChartBackFore:
               SetColumnColor(IdeCmds.ChartBackFore);
               e.Handled = true;
               break;

            case IdeCmds.ColorSelector:
               // The colour comes from the selector control that raised the command. Without such
               // a control, the command is still marked handled but changes nothing.
               if (e.Control is not null && e.Control.IsType<CommandBarControlColorSelector>())
                  SetColumnColor(IdeCmds.ColorSelector, Convert.ToInt32(e.Control.AsType<CommandBarControlColorSelector>().Color));

               e.Handled = true;
               break;

            default:
               if (DataCharts.IsChartThemeCmdId(e.CmdId))
               {
                  ChartTheme = DataCharts.GetChartThemeFromCmdId(e.CmdId);
                  e.Handled = true;
               }

               else if (DataCharts.IsChartPaletteCmdId(e.CmdId))
               {
                  ChartPalette = DataCharts.GetChartPaletteFromCmdId(e.CmdId);
                  e.Handled = true;
               }

               break;
         }
      }

      /// <summary>
      /// Executes the specified menu command.
      /// </summary>
      /// <param name="e">A CommandExecuteEventArgs</param>
      [CLSCompliant(false)]
      public void ExecCommand(IdeMenuCmdEventArgs e)
      {
         ExecCommand(new IdeCmdExecuteEventArgs(e));
      }

      /// <summary>
      /// Executes the specified task command.
      /// </summary>
      /// <param name="e">A CommandExecuteEventArgs</param>
      [CLSCompliant(false)]
      public void ExecCommand(IdeTaskCmdEventArgs e)
      {
         ExecCommand(new IdeCmdExecuteEventArgs(e));
      }

      /// <summary>
      /// Updates the specified menu command.
      /// </summary>
      /// <param name="e">A CommandUpdateEventArgs.</param>
      [CLSCompliant(false)]
      public void UpdateCommand(IdeCmdUpdateEventArgs e)
      {
         // External handlers may decide the command state first. Once one sets Handled, the
         // defaults below are not applied.
         RaiseCmdUpdate(this, e);

         if (e.Handled)
            return;

         switch (e.CmdId)
         {
            case IdeCmds.ExportCopyPicture:
               // Copying the picture needs a visible chart and at least one series.
               e.Enabled = (_ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart) && _SeriesList.Count > 0;
               e.Handled = true;
               break;

            case IdeCmds.ViewCommand:
               e.Checked = (_ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart);
               e.Enabled = true;
               e.Handled = true;
               break;

            case IdeCmds.ViewGrid:
               e.Checked = (_ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Grid);
               e.Enabled = true;
               e.Handled = true;
               break;

            case IdeCmds.ViewSettings:
               e.Enabled = (_ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart);
               e.Handled = true;
               break;

            case IdeCmds.FileNew:
            case IdeCmds.FilePrint:
            case IdeCmds.FileClose:
            case IdeCmds.FileExit:
               e.Enabled = false;
               e.Handled = true;
               break;

            case IdeCmds.FileOpen:
               e.Checked = true;
               e.Enabled = false;
               e.Handled = true;
               break;

            case IdeCmds.PasteModelUri:
               e.Enabled = ClipboardManager.ContainsUris(UriBase.IsModelOrAliasUri);
               e.Handled = true;
               break;

            case IdeCmds.ExcelExport:
            case IdeCmds.EditPaste:
            case IdeCmds.EditCopy:
            case IdeCmds.EditClear:
            case IdeCmds.GridCopyClipboard:
            case IdeCmds.CopyModelUri:
               // More than one column means there are data columns besides the fixed Index column.
               e.Enabled = (_ColumnList.Count > 1);
               e.Handled = true;
               break;

            case IdeCmds.GridDeleteData:
               e.Enabled = (_Uri is not null);
               e.Handled = true;
               break;

            case IdeCmds.EditProperties:
               e.Enabled = (_SelAggCurve is not null);
               e.Handled = true;
               break;

            case IdeCmds.PrintPreview:
            case IdeCmds.Print:
               e.Enabled = (_SeriesList.Count > 0);
               e.Handled = true;
               break;

            case IdeCmds.ViewView3D:
               e.Checked = View3D;
               e.Enabled = (_ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart);
               e.Handled = true;
               break;

            case IdeCmds.ViewRotate:
               e.Checked = AllowRotate;
               e.Enabled = (_ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart);
               e.Handled = true;
               break;

            case IdeCmds.ViewLabels:
               e.Checked = ShowLabels;
               e.Enabled = (_ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart);
               e.Handled = true;
               break;

            case IdeCmds.ViewLegends:
               e.Checked = ShowLegends;
               e.Enabled = (_ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart);
               e.Handled = true;
               break;

            case IdeCmds.ZoomUndo:
            case IdeCmds.ZoomPlus:
            case IdeCmds.ZoomMinus:
               e.Enabled = (_ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart) && _SeriesList.Count > 0;
               e.Handled = true;
               break;

            case IdeCmds.EditCut:
            case IdeCmds.EditUndo:
            case IdeCmds.GridRightBottom:
            case IdeCmds.GridLeftBottom:
               e.Enabled = false;
               e.Handled = true;
               break;

            case IdeCmds.GridLeft:
               e.Checked = (_GridPlacement == DataGridPlacement.Left);
               e.Enabled = (_ViewMode == DataChartViewMode.Both);
               e.Handled = true;
               break;

            case IdeCmds.GridRight:
               e.Checked = (_GridPlacement == DataGridPlacement.Right);
               e.Enabled = (_ViewMode == DataChartViewMode.Both);
               e.Handled = true;
               break;

            case IdeCmds.GridTop:
               e.Checked = (_GridPlacement == DataGridPlacement.Top);
               e.Enabled = (_ViewMode == DataChartViewMode.Both);
               e.Handled = true;
               break;

            case IdeCmds.GridBottom:
               e.Checked = (_GridPlacement == DataGridPlacement.Bottom);
               e.Enabled = (_ViewMode == DataChartViewMode.Both);
               e.Handled = true;
               break;

            // Chart style commands that do not apply to these curves are shown unchecked and
            // disabled.
            case IdeCmds.PatternsCommand:
            case IdeCmds.ViewMinMax:
            case IdeCmds.AreaFillCommand:
            case IdeCmds.AreaPoints:
            case IdeCmds.AreaSeriesGtLt:
            case IdeCmds.AreaAreaOverlapped:
            case IdeCmds.AreaAreaStacked:
            case IdeCmds.AreaAreaStacked100:
            case IdeCmds.AreaSeriesAbove:
            case IdeCmds.AreaSeriesBelow:
            case IdeCmds.ChartShowSelector:
            case IdeCmds.BarSeriesStacked:
            case IdeCmds.BarSeriesStacked100:
            case IdeCmds.BarSeriesOverlapped:
            case IdeCmds.BarSeriesSide:
            case IdeCmds.ChartRandomColors:
            case IdeCmds.ChartColorEachPoint:
            case IdeCmds.ChartGradient:
            case IdeCmds.ChartPalettedColors:
            case IdeCmds.PieSeriesCircleContinue:
            case IdeCmds.PieSeriesCircleSingle:
            case IdeCmds.PieSeriesPie:
            case IdeCmds.PieSeriesEllipse:
            case IdeCmds.LineSeriesLine:
            case IdeCmds.LineSeriesStairs:
            case IdeCmds.LineSeriesStackedSide:
            case IdeCmds.LineSeriesStacked:
            case IdeCmds.LineSeriesOverlapped:
            case IdeCmds.LineSeriesStacked100:
               e.Checked = false;
               e.Enabled = false;
               e.Handled = true;
               break;

            default:
               if (DataCharts.IsChartThemeCmdId(e.CmdId))
               {
                  e.Checked = (ChartTheme == DataCharts.GetChartThemeFromCmdId(e.CmdId));
                  e.Handled = true;
               }

               else if (DataCharts.IsChartPaletteCmdId(e.CmdId))
               {
                  e.Checked = (ChartPalette == DataCharts.GetChartPaletteFromCmdId(e.CmdId));
                  e.Handled = true;
               }

               break;
         }
      }

      private void ShowChartMenu()
      {
         if (!Initialized || DisableMenu)
            return;

         var menu = Dialogs.CmdPopup;
         menu.Clear();

         // The menu is rebuilt each time. The shared popup is cleared before use and again after,
         // so no items carry over to other users of it.
         menu.AddEx(XTPControlType.xtpControlButton, IdeCmds.ViewSettings, "&Settings...");

         DataCharts.AddChartThemes(menu.AddEx(XTPControlType.xtpControlButtonPopup, IdeCmds.ChartTheme, "&Theme"), this);
         DataCharts.AddChartPalettes(menu.AddEx(XTPControlType.xtpControlButtonPopup, IdeCmds.ChartPalette, "&Palette"), this);

         Dialogs.CreateColorSelector(menu.AddEx(XTPControlType.xtpControlButtonPopup, IdeCmds.ViewBackColor, "&Color", CommandBarControlOption.IconAndCaption | CommandBarControlOption.Caption), _ChartHitInfo.Part == ChartClickedPartStyle.Series);

         // -------------------------------------------
         var view = menu.AddEx(XTPControlType.xtpControlButtonPopup, 0, "&View");

         if (!DisableView)
         {
            view.AddEx(XTPControlType.xtpControlButton, IdeCmds.ViewCommand, "&Chart", CommandBarControlOption.Caption);
            DataCharts.AddGridPlacements(view.AddEx(XTPControlType.xtpControlSplitButtonPopup, IdeCmds.ViewGrid, "&Grid", CommandBarControlOption.Caption), this);
         }

         if (_ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart)
         {
            view.AddEx(XTPControlType.xtpControlButton, IdeCmds.ViewLegends, "&Legends", (CommandBarControlOption.BeginGroup | CommandBarControlOption.Caption));
            view.AddEx(XTPControlType.xtpControlButton, IdeCmds.ViewLabels, "&Labels", CommandBarControlOption.Caption);
            view.AddEx(XTPControlType.xtpControlButton, IdeCmds.ViewView3D, "&3D View", (CommandBarControlOption.BeginGroup | CommandBarControlOption.Caption));
            view.AddEx(XTPControlType.xtpControlButton, IdeCmds.ViewRotate, "&Free Rotate", CommandBarControlOption.Caption);
         }
         // -------------------------------------------

         menu.AddEx(XTPControlType.xtpControlButton, IdeCmds.CopyModelUri, "Copy Uri", CommandBarControlOption.BeginGroup);
         menu.AddEx(XTPControlType.xtpControlButton, IdeCmds.PasteModelUri, "Paste Uri");
         menu.AddEx(XTPControlType.xtpControlButton, IdeCmds.ExportCopyPicture, "Copy as &Picture", CommandBarControlOption.BeginGroup);
         menu.AddEx(XTPControlType.xtpControlButton, IdeCmds.ExcelExport, "&Export to Excel");

         // In report mode the chart menu has no Remove All item. The grid menu still has it.
         if (!ReportMode)
            menu.AddEx(XTPControlType.xtpControlButton, IdeCmds.GridDeleteData, "Remove All", CommandBarControlOption.BeginGroup);

         menu.AddEx(XTPControlType.xtpControlButton, IdeCmds.EditProperties, "&Properties", CommandBarControlOption.BeginGroup);
         IdeMenus.UpdateActions(menu.Controls, UpdateCommand);

         menu.ShowPopup(
            (control) => ExecCommand(new IdeCmdExecuteEventArgs(control)),
            (control) => UpdateCommand(new IdeCmdUpdateEventArgs(control)));

         menu.Clear();

         // The hit point and hit info are cleared after the popup, so a later ShowChartSettings
         // without a click uses an empty location.
         _ChartHitPoint = Point.Empty;
         _ChartHitInfo = new ChartClickedPart();
      }

      private void ShowGridMenu()
      {
         if (!Initialized || DisableMenu)
            return;

         var menu = Dialogs.CmdPopup;
         menu.Clear();

         if (!DisableView)
         {
            var view = menu.AddEx(XTPControlType.xtpControlButtonPopup, 0, "&View");
            view.AddEx(XTPControlType.xtpControlButton, IdeCmds.ViewCommand, "&Chart", CommandBarControlOption.Caption);
            DataCharts.AddGridPlacements(view.AddEx(XTPControlType.xtpControlSplitButtonPopup, IdeCmds.ViewGrid, "&Grid", CommandBarControlOption.Caption), this);
         }

         menu.AddEx(XTPControlType.xtpControlButton, IdeCmds.CopyModelUri, "Copy Uri", CommandBarControlOption.BeginGroup);
         menu.AddEx(XTPControlType.xtpControlButton, IdeCmds.PasteModelUri, "Paste Uri");

         menu.AddEx(XTPControlType.xtpControlButton, IdeCmds.GridCopyClipboard, "Copy Table", CommandBarControlOption.BeginGroup);
         menu.AddEx(XTPControlType.xtpControlButton, IdeCmds.ExcelExport, "&Export to Excel");

         menu.AddEx(XTPControlType.xtpControlButton, IdeCmds.GridDeleteData, "Remove All", CommandBarControlOption.BeginGroup);
         menu.AddEx(XTPControlType.xtpControlButton, IdeCmds.EditProperties, "&Properties", CommandBarControlOption.BeginGroup);

         IdeMenus.UpdateActions(menu.Controls, UpdateCommand);

         menu.ShowPopup(
            (control) => ExecCommand(new IdeCmdExecuteEventArgs(control)),
            (control) => UpdateCommand(new IdeCmdUpdateEventArgs(control)));

         menu.Clear();
      }

      #endregion Commands

      #region Properties

      /// <summary>
      /// Gets the <see cref="ObteTo.Gdm.Base.BaseTypeAttribute" />'s for this <see cref="AggregatedCurveDataChart" />.
      /// </summary>
      [Browsable(false)]
      public BaseTypeAttribute BaseTypeAttributes
      {
         get { return BaseTypeAttribute.AggregatedCurve; }
      }

      /// <summary>
      /// Gets the <see cref="ObteTo.Gdm.Extensibility.DataChartAttribute" />'s for this <see cref="AggregatedCurveDataChart" />.
      /// </summary>
      [Browsable(false)]
      public DataChartAttribute DataChartAttributes
      {
         get { return DataChartAttribute.None; }
      }

      /// <summary>
      /// Gets or sets a flag indicating whether or not the contents of this <see cref="AggregatedCurveDataChart" />, has been updated.
      /// </summary>
      [Browsable(false)]
      public bool Changed
      {
         // This view cannot edit data, so it never reports changes.
         get { return false; }
         protected internal set { }
      }

      /// <summary>
      /// Gets the number of series in this <see cref="AggregatedCurveDataChart" />.
      /// </summary>
      [Browsable(false)]
      public int SeriesCount
      {
         get { return _SeriesList.Count; }
      }

      /// <summary>
      /// Gets the number of columns in this <see cref="AggregatedCurveDataChart" />.
      /// </summary>
      [Browsable(false)]
      public int ColumnCount
      {
         get { return _ColumnList.Count; }
      }

      /// <summary>
      /// Gets the display name for this <see cref="AggregatedCurveDataChart" />.
      /// </summary>
      [Browsable(false)]
      public string DisplayName
      {
         get { return "Aggregated Curves"; }
      }

      /// <summary>
      /// A value indicating if changes are restricted for this <see cref="AggregatedCurveDataChart" />.
      /// </summary>
      [DefaultValue(false)]
      public bool Restricted
      {
         get { return _Options.HasFlag(DataChartOption.Restricted); }
         set { _Options = (value ? _Options | DataChartOption.Restricted : _Options & ~DataChartOption.Restricted); }
      }

      /// <summary>
      /// A value indicating if live updates are applied to this <see cref="AggregatedCurveDataChart" />.
      /// </summary>
      bool IDataChart.LiveUpdates
      {
         get { return LiveUpdates; }
         set { LiveUpdates = value; }
      }

      /// <summary>
      /// A value indicating if live updates are applied to this <see cref="AggregatedCurveDataChart" />.
      /// </summary>
      [DefaultValue(false)]
      private bool LiveUpdates
      {
         get { return _Options.HasFlag(DataChartOption.LiveUpdates); }
         set { _Options = (value ? _Options | DataChartOption.LiveUpdates : _Options & ~DataChartOption.LiveUpdates); }
      }

      /// <summary>
      /// A value indicating if the ability to prompt, contextually, the available commands based on the current selection, should be disabled for this <see cref="AggregatedCurveDataChart" />.
      /// </summary>
      [DefaultValue(false)]
      public bool DisableMenu
      {
         get { return _Options.HasFlag(DataChartOption.DisableMenu); }
         set { _Options = (value ? _Options | DataChartOption.DisableMenu : _Options & ~DataChartOption.DisableMenu); }
      }

      /// <summary>
      /// A value indicating if the ability to switch between data grid and data chart views should be disabled for this <see cref="AggregatedCurveDataChart" />.
      /// </summary>
      [DefaultValue(false)]
      public bool DisableView
      {
         get { return _Options.HasFlag(DataChartOption.DisableView); }
         set { _Options = (value ? _Options | DataChartOption.DisableView : _Options & ~DataChartOption.DisableView); }
      }

      /// <summary>
      /// A value indicating if if the contents of this <see cref="AggregatedCurveDataChart" />, should be displayed for printing or reporting.
      /// </summary>
      /// <remarks>
      /// When true, the <see cref="PreviewMode" /> property will also be set to <c>true</c>.
      /// </remarks>
      [DefaultValue(false)]
      public bool ReportMode
      {
         get { return _Options.HasFlag(DataChartOption.ReportMode); }
         set
         {
            if (value == ReportMode)
               return;

            _Options = (value ? _Options | DataChartOption.ReportMode : _Options & ~DataChartOption.ReportMode);

            // Turning ReportMode on also turns PreviewMode on, which in turn sets ReadOnly.
            // Turning it off leaves both of them as they are.
            if (value)
               PreviewMode = true;
         }
      }

      /// <summary>
      /// A value indicating if the contents of this <see cref="AggregatedCurveDataChart" />, should be displayed for printing or reporting a print preview view.
      /// </summary>
      /// <remarks>
      /// When true, the <see cref="ReadOnly" /> property will also be set to <c>true</c>.
      /// </remarks>
      [DefaultValue(false)]
      public bool PreviewMode
      {
         get { return _Options.HasFlag(DataChartOption.PreviewMode); }
         set
         {
            if (value == PreviewMode)
               return;

            _Options = (value ? _Options | DataChartOption.PreviewMode : _Options & ~DataChartOption.PreviewMode);

            // Turning PreviewMode on also sets ReadOnly. Turning it off does not clear ReadOnly.
            if (value)
               ReadOnly = true;
         }
      }

      /// <summary>
      /// A value specifying the quality of rendering for this <see cref="AggregatedCurveDataChart" />.
      /// </summary>
      [DefaultValue(DataChartRenderingMode.HighQuality)]
      public DataChartRenderingMode RenderingMode
      {
         get { return (DataChartRenderingMode)DataChart.Graphics3D.SmoothingMode; }
         set
         {
            if (value == RenderingMode)
               return;

            DataChart.Graphics3D.SmoothingMode = (SmoothingMode)value;
            DataChart.Aspect.SmoothingMode = (SmoothingMode)value;
         }
      }

      /// <summary>
      /// A value indicating if series data points for this <see cref="AggregatedCurveDataChart" />, can be manually dragged to new location.
      /// </summary>
      bool IDataChart.AllowDragPoint
      {
         get { return AllowDragPoint; }
         set { AllowDragPoint = value; }
      }

      /// <summary>
      /// A value indicating if series data points for this <see cref="AggregatedCurveDataChart" />, can be manually dragged to new location.
      /// </summary>
      [DefaultValue(true)]
      private bool AllowDragPoint
      {
         get { return _Options.HasFlag(DataChartOption.DragPoint); }
         set { _Options = (value ? _Options | DataChartOption.DragPoint : _Options & ~DataChartOption.DragPoint); }
      }

      /// <summary>
      /// A value indicating if series labels for this <see cref="AggregatedCurveDataChart" />, should be visible.
      /// </summary>
      [DefaultValue(false)]
      public bool ShowLabels
      {
         get { return _Options.HasFlag(DataChartOption.Labels); }
         set
         {
            if (value == ShowLabels)
               return;

            _Options = (value ? _Options | DataChartOption.Labels : _Options & ~DataChartOption.Labels);
            ToggleLabels();
         }
      }

      /// <summary>
      /// A value indicating if legends for this <see cref="AggregatedCurveDataChart" />, should be visible.
      /// </summary>
      [DefaultValue(false)]
      public bool ShowLegends
      {
         get { return _Options.HasFlag(DataChartOption.Legends); }
         set
         {
            if (value == ShowLegends)
               return;

            _Options = (value ? _Options | DataChartOption.Legends : _Options & ~DataChartOption.Legends);
            ToggleLegends();
         }
      }

      /// <summary>
      /// A value indicating if free rotate for this <see cref="AggregatedCurveDataChart" />, should be allowed.
      /// </summary>
      [DefaultValue(false)]
      public bool AllowRotate
      {
         get { return _Options.HasFlag(DataChartOption.Rotate); }
         set
         {
            if (value == AllowRotate)
               return;

            _Options = (value ? _Options | DataChartOption.Rotate : _Options & ~DataChartOption.Rotate);
            ToggleRotate();
         }
      }

      /// <summary>
      /// A value indicating if the 3D display for this <see cref="AggregatedCurveDataChart" />, is select.
      /// </summary>
      [DefaultValue(false)]
      public bool View3D
      {
         get { return _Options.HasFlag(DataChartOption.View3D); }
         set
         {
            if (value == View3D)
               return;

            _Options = (value ? _Options | DataChartOption.View3D : _Options & ~DataChartOption.View3D);
            ToggleView3D();
         }
      }

      /// <summary>
      /// A value specifying the visible elements for the internal <see cref="DataChart" /> for this <see cref="AggregatedCurveDataChart" />.
      /// </summary>
      [DefaultValue(ChartTheme.Default)]
      public ChartTheme ChartTheme
      {
         get { return _ChartTheme; }
         set
         {
            // A theme value that is not valid falls back to Default before it is compared, so it
            // never reaches SetChartTheme.
            if (!DataCharts.IsChartThemeValid(value))
               value = ChartTheme.Default;

            if (value == ChartTheme)
               return;

            _ChartTheme = value;
            SetChartTheme();
         }
      }

      /// <summary>
      /// A value specifying the palette for the internal <see cref="DataChart" /> for this <see cref="AggregatedCurveDataChart" />.
      /// </summary>
      [DefaultValue(ChartPalette.Default)]
      public ChartPalette ChartPalette
      {
         get { return _ChartPalette; }
         set
         {
            if (!DataCharts.IsChartPaletteValid(value))
               value = ChartPalette.Default;

            if (value == ChartPalette)
               return;

            _ChartPalette = value;
            SetChartPalette();
         }
      }

      /// <summary>
      /// Gets the <see cref="ChartType" /> of the series for this <see cref="AggregatedCurveDataChart" /> control.
      /// </summary>
      [Browsable(false)]
      public ChartType SeriesType
      {
         get
         {
            var series = _ChartHitInfo.ASeries;
            // With no series under the last click, this returns -1 cast to ChartType.
            return (series is null ? (ChartType)(-1) : series.GetChartType());
         }
      }

      /// <summary>
      /// A value specifying the surface chart type for this <see cref="AggregatedCurveDataChart" />.
      /// </summary>
      [DefaultValue(ChartType.FastLine)]
      ChartType IDataChart.SurfaceType
      {
         // The chart type is fixed to FastLine. Setting it has no effect.
         get { return ChartType.FastLine; }
         set { }
      }

      /// <summary>
      /// Gets the standard chart series type for this <see cref="AggregatedCurveDataChart" />.
      /// </summary>
      [DefaultValue(ChartType.FastLine)]
      ChartType IDataChart.ChartType
      {
         get { return ChartType.FastLine; }
         set { }
      }

      /// <summary>
      /// A value indicating if this <see cref="AggregatedCurveDataChart" /> control should show the section corresponding to the <see cref="DataChart" /> with statuses panel.
      /// </summary>
      bool IDataChart.ShowStatuses
      {
         get { return ShowStatuses; }
         set { ShowStatuses = value; }
      }

      /// <summary>
      /// A value indicating if this <see cref="AggregatedCurveDataChart" /> control should show the section corresponding to the <see cref="DataChart" /> with statuses panel.
      /// </summary>
      [DefaultValue(false)]
      private bool ShowStatuses
      {
         get { return _Options.HasFlag(DataChartOption.Statuses); }
         set { _Options = (value ? _Options | DataChartOption.Statuses : _Options & ~DataChartOption.Statuses); }
      }

      /// <summary>
      /// A value indicating if this <see cref="AggregatedCurveDataChart" /> control should show the section corresponding to the <see cref="DataChart" /> with “action icons” panel.
      /// </summary>
      bool IDataChart.ShowActions
      {
         get { return ShowActions; }
         set { ShowActions = value; }
      }

      /// <summary>
      /// A value indicating if this <see cref="AggregatedCurveDataChart" /> control should show the section corresponding to the <see cref="DataChart" /> with “action icons” panel.
      /// </summary>
      [DefaultValue(false)]
      private bool ShowActions
      {
         get { return _Options.HasFlag(DataChartOption.Actions); }
         set { _Options = (value ? _Options | DataChartOption.Actions : _Options & ~DataChartOption.Actions); }
      }

      /// <summary>
      /// A value indicating if scrolling back and forward through the series range history of zoom views for this <see cref="AggregatedCurveDataChart" />, should be allowed in the data chart.
      /// </summary>
      [DefaultValue(false)]
      public bool ZoomHistory
      {
         get { return _Options.HasFlag(DataChartOption.ZoomHistory); }
         set
         {
            if (value == ZoomHistory)
               return;

            _Options = (value ? _Options | DataChartOption.ZoomHistory : _Options & ~DataChartOption.ZoomHistory);
            DataChart.Zoom.History = value;
         }
      }

      /// <summary>
      /// A value indicating if scrolling back and forward through the series range in a animated fashion for this <see cref="AggregatedCurveDataChart" />, should be allowed in the data chart.
      /// </summary>
      [DefaultValue(false)]
      public bool ZoomAnimation
      {
         get { return _Options.HasFlag(DataChartOption.ZoomAnimation); }
         set
         {
            if (value == ZoomAnimation)
               return;

            _Options = (value ? _Options | DataChartOption.ZoomAnimation : _Options & ~DataChartOption.ZoomAnimation);
            DataChart.Zoom.Animated = value;
         }
      }

      /// <summary>
      /// A value indicating if text for the header <see cref="DataChart" /> element should be visible in the data chart for this <see cref="AggregatedCurveDataChart" />.
      /// </summary>
      [DefaultValue(false)]
      public bool ShowHeader
      {
         get { return _Options.HasFlag(DataChartOption.Header); }
         set
         {
            if (value == ShowHeader)
               return;

            _Options = (value ? _Options | DataChartOption.Header : _Options & ~DataChartOption.Header);
            DataChart.Header.Visible = value;
         }
      }

      /// <summary>
      /// A value indicating if text for the footer <see cref="DataChart" /> element should be visible in the data chart for this <see cref="AggregatedCurveDataChart" />.
      /// </summary>
      [DefaultValue(false)]
      public bool ShowFooter
      {
         get { return _Options.HasFlag(DataChartOption.Footer); }
         set
         {
            if (value == ShowFooter)
               return;

            _Options = (value ? _Options | DataChartOption.Footer : _Options & ~DataChartOption.Footer);
            DataChart.Footer.Visible = value;
         }
      }

      /// <summary>
      /// A value indicating if this <see cref="AggregatedCurveDataChart" /> control should use text values for the x-axis labels.
      /// </summary>
      bool IDataChart.UseTextAxis
      {
         get { return UseTextAxis; }
         set { UseTextAxis = value; }
      }

      /// <summary>
      /// A value indicating if this <see cref="AggregatedCurveDataChart" /> control should use text values for the x-axis labels.
      /// </summary>
      [DefaultValue(true)]
      private bool UseTextAxis
      {
         get { return _Options.HasFlag(DataChartOption.TextAxis); }
         set { _Options = (value ? _Options | DataChartOption.TextAxis : _Options & ~DataChartOption.TextAxis); }
      }

      /// <summary>
      /// A value indicating if general settings cannot be changed for this <see cref="AggregatedCurveDataChart" />.
      /// </summary>
      [DefaultValue(false)]
      public bool ReadOnly
      {
         get { return _Options.HasFlag(DataChartOption.ReadOnly); }
         set { _Options = (value ? _Options | DataChartOption.ReadOnly : _Options & ~DataChartOption.ReadOnly); }
      }

      /// <summary>
      /// A value specifying the options for this <see cref="AggregatedCurveDataChart" />.
      /// </summary>
      [Browsable(false)]
      public DataChartOption Options
      {
         get { return _Options; }
         set
         {
            // Comparing the whole flag set first skips every per-flag setter when nothing changed.
            if (value == _Options)
               return;

            // The order matters because the flags feed into each other. ReportMode set to true
            // forces PreviewMode, and PreviewMode set to true forces ReadOnly, so clearing
            // ReadOnly first cannot undo a ReadOnly that a later mode requires. Flags not listed
            // here, such as LiveDataUpdates, DragPoint, UseTextAxis, DisableMenu, DisableView and
            // ShowStatuses, keep their current values.
            ReadOnly = value.HasFlag(DataChartOption.ReadOnly);
            PreviewMode = value.HasFlag(DataChartOption.PreviewMode);
            ReportMode = value.HasFlag(DataChartOption.ReportMode);
            Restricted = value.HasFlag(DataChartOption.Restricted);

            ShowFooter = value.HasFlag(DataChartOption.Footer);
            ShowHeader = value.HasFlag(DataChartOption.Header);
            ShowLabels = value.HasFlag(DataChartOption.Labels);
            ShowLegends = value.HasFlag(DataChartOption.Legends);

            AllowRotate = value.HasFlag(DataChartOption.Rotate);
            View3D = value.HasFlag(DataChartOption.View3D);

            ZoomAnimation = value.HasFlag(DataChartOption.ZoomAnimation);
            ZoomHistory = value.HasFlag(DataChartOption.ZoomHistory);
         }
      }

      /// <summary>
      /// A value specifying view mode for this <see cref="AggregatedCurveDataChart" />.
      /// </summary>
      [DefaultValue(DataChartViewMode.Both)]
      public DataChartViewMode ViewMode
      {
         get { return _ViewMode; }
         set
         {
            if (value == ViewMode)
               return;

            // The helper decides from the old and new modes whether the chart needs redrawing.
            // This is needed because RedrawChart leaves the series empty while the chart is
            // hidden.
            var hitOrigin = DataChartExtensions.Redraw(_ViewMode, value);

            _ViewMode = value;

            ToggleViewMode(hitOrigin == DataChartViewMode.Chart);
         }
      }

      /// <summary>
      /// A value specifying the position of the grid for this <see cref="AggregatedCurveDataChart" />.
      /// </summary>
      [DefaultValue(DataGridPlacement.Bottom)]
      public DataGridPlacement GridPlacement
      {
         get { return _GridPlacement; }
         set
         {
            // Only the four placements 0 to 3 are accepted. Any other value becomes Bottom.
            if (!Convert.ToInt32(value).IsBetween(0, 3))
               value = DataGridPlacement.Bottom;

            if (value == GridPlacement)
               return;

            _GridPlacement = value;
            // A new grid placement changes only the docking, not the data, so nothing is redrawn.
            ToggleViewMode(false);
         }
      }

      private string DateTimeFormat
      {
         // A single space joins the date and time formats. With the defaults this gives
         // "dd/MM/yyyy HH:mm:ss".
         get { return (_DateFormat + Strings.Space(1) + _TimeFormat); }
      }

      /// <summary>
      /// A value specifying the default date time format for this <see cref="AggregatedCurveDataChart" />.
      /// </summary>
      [DefaultValue("dd/MM/yyyy")]
      public string DateFormat
      {
         get { return _DateFormat; }
         set
         {
            // A blank or whitespace-only format falls back to the default.
            if (string.IsNullOrEmpty(Strings.Trim(value)))
               value = "dd/MM/yyyy";

            _DateFormat = value;
         }
      }

      /// <summary>
      /// A value specifying the default time format for this <see cref="AggregatedCurveDataChart" />.
      /// </summary>
      [DefaultValue("HH:mm:ss")]
      public string TimeFormat
      {
         get { return _TimeFormat; }
         set
         {
            if (string.IsNullOrEmpty(Strings.Trim(value)))
               value = "HH:mm:ss";

            _TimeFormat = value;
         }
      }

      /// <summary>
      /// Gets the grid style for except modified cells in this <see cref="AggregatedCurveDataChart" />.
      /// </summary>
      public DataGridViewCellStyle LockedCellStyle
      {
         get { return _LockedCellStyle; }
      }

      /// <summary>
      /// Gets the grid style for modified cells in this <see cref="AggregatedCurveDataChart" />.
      /// </summary>
      public DataGridViewCellStyle EditedCellStyle
      {
         get { return _EditedCellStyle; }
      }

      /// <summary>
      /// Gets the grid style for data cells in this <see cref="AggregatedCurveDataChart" />.
      /// </summary>
      public DataGridViewCellStyle ValueCellStyle
      {
         get { return _ValueCellStyle; }
      }

      /// <summary>
      /// Gets the grid style for index cells in this <see cref="AggregatedCurveDataChart" />.
      /// </summary>
      public DataGridViewCellStyle IndexCellStyle
      {
         get { return _IndexCellStyle; }
      }

      #endregion Properties

      #region Application Members

      /// <summary>
      /// Gets the application services used by this <see cref="AggregatedCurveDataChart" />.
      /// </summary>
      protected IdeAppExt IdeApp
      {
         get { return _IdeApp; }
      }

      /// <summary>
      /// Gets the permission of the current user for the specified URI.
      /// </summary>
      /// <param name="uri">The URI to query.</param>
      /// <returns>The <see cref="Permission" /> for the URI.</returns>
      protected Permission GetPermission(string uri)
      {
         return PolicyControl.GetPermission(uri);
      }

      ServerUri IGdmBaseAPI.ServerUri
      {
         get { return ServerUri; }
      }

      protected ServerUri ServerUri
      {
         get { return _IdeApp.ServerUri; }
      }

      System.Version IGdmBaseAPI.VersionInfo
      {
         get { return VersionInfo; }
      }

      protected System.Version VersionInfo
      {
         get { return _IdeApp.VersionInfo; }
      }

      GdmActions IGdmAPI.API
      {
         get { return API; }
      }

      GdmBaseActions IGdmBaseAPI.API
      {
         get { return API; }
      }

      protected GdmActions API
      {
         get { return _IdeApp.API; }
      }

      ToolsManager IAppExt.Tools
      {
         get { return Tools; }
      }

      protected ToolsManager Tools
      {
         get { return _IdeApp.Tools; }
      }

      TransformManager IAppExt.Transforms
      {
         get { return Transforms; }
      }

      protected TransformManager Transforms
      {
         get { return _IdeApp.Transforms; }
      }

      SecurityManager IAppExt.Security
      {
         get { return Security; }
      }

      protected SecurityManager Security
      {
         get { return _IdeApp.Security; }
      }

      ReadOnlyPropertyItems IGdmBaseAPI.ServerInfo
      {
         get { return ServerInfo; }
      }

      protected ReadOnlyPropertyItems ServerInfo
      {
         get { return API.ServerInfo; }
      }

      LicenseControl IGdmBaseAPI.LicenseControl
      {
         get { return LicenseControl; }
      }

      protected LicenseControl LicenseControl
      {
         get { return API.LicenseControl; }
      }

      FeatureControl IGdmBaseAPI.FeatureControl
      {
         get { return FeatureControl; }
      }

      protected FeatureControl FeatureControl
      {
         get { return API.FeatureControl; }
      }

      PolicyControl IGdmBaseAPI.PolicyControl
      {
         get { return PolicyControl; }
      }

      protected PolicyControl PolicyControl
      {
         get { return API.PolicyControl; }
      }

      bool IAppExt.Connected
      {
         get { return Connected; }
      }

      protected bool Connected
      {
         get { return _Initialized; }
      }

      IManagedDataActions IAppExt.ManagedAPI
      {
         get { return ManagedAPI; }
      }

      protected IManagedDataActions ManagedAPI
      {
         get { return _IdeApp.ManagedAPI; }
      }

      DataManager IAppExt.Data
      {
         get { return Data; }
      }

      protected DataManager Data
      {
         get { return _IdeApp.Data; }
      }

      TypesManager IAppExt.Types
      {
         get { return Types; }
      }

      protected TypesManager Types
      {
         get { return _IdeApp.Types; }
      }

      CommonDialogs IApp.Dialogs
      {
         get { return Dialogs; }
      }

      DialogsManager IAppExt.Dialogs
      {
         get { return Dialogs; }
      }

      protected DialogsManager Dialogs
      {
         get { return _IdeApp.Dialogs; }
      }

      /// <summary>
      /// A value indicating if this <see cref="AggregatedCurveDataChart" /> has been initialized.
      /// </summary>
      [Browsable(false)]
      public bool Initialized
      {
         get { return _Initialized; }
      }

      /// <summary>
      /// Initializes this <see cref="AggregatedCurveDataChart" /> by connecting to the specified server.
      /// </summary>
      /// <param name="serverUri">The URI of the server to connect to.</param>
      public void Initialize(ServerUri serverUri)
      {
         // Initialization runs once. Later calls, and calls with a null argument, are ignored.
         if (_Initialized || serverUri is null)
            return;

         var ideApp = new IdeAppImpl();
         ideApp.Initialize(new GdmActions());
         ideApp.Connect(serverUri);

         Initialize(ideApp);
      }

      /// <summary>
      /// Initializes this <see cref="AggregatedCurveDataChart" /> using the specified actions.
      /// </summary>
      /// <param name="gdmActions">The actions used to access the server.</param>
      public void Initialize(GdmActions gdmActions)
      {
         if (_Initialized || gdmActions is null)
            return;

         var ideApp = new IdeAppImpl();
         ideApp.Initialize(gdmActions);

         Initialize(ideApp);
      }

      /// <summary>
      /// Initializes this <see cref="AggregatedCurveDataChart" /> using the specified application services.
      /// </summary>
      /// <param name="ideApp">The application services.</param>
      public void Initialize(IdeAppExt ideApp)
      {
         if (_Initialized || ideApp is null)
            return;

         // The flag is set before the settings are applied. Code reached from InitializeSettings
         // therefore already sees the control as initialized.
         _IdeApp = ideApp;
         _Initialized = true;

         // The closing handler is attached only when the control already has a parent form. A
         // control initialized before it is placed on a form does not unsubscribe on close.
         if (ParentForm is not null)
            ParentForm.FormClosing += ParentForm_Closing;

         InitializeSettings(true);
      }

      private void AggregatedCurveDataChart_Load(object sender, EventArgs e)
      {
         if (_Closing)
            return;

         SuspendLayout();
         SetViewMode();
         ResumeLayout();
      }

      private void InitializeControls()
      {
         SuspendLayout();

         pnlBase.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
         pnlBase.Location = new Point(0, 0);
         pnlBase.Size = ClientSize;

         blHours.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         blHours.SelectionMode = SelectionMode.One;

         blParts.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         blParts.SelectionMode = SelectionMode.MultiExtended;

         DataCharts.InitializeChart(DataChart);
         DataCharts.SetChartDefaults(DataChart);
         DataChart.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

         DataCharts.SetGridDefaults(DataGrid);
         DataGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
         DataGrid.ReadOnly = true;

         // The docking host is attached to pnlBase's window handle, so it lays out the chart and
         // grid panels inside pnlBase.
         DkPane1.AttachToWindow(pnlBase.Handle.ToInt32());
         DkPane1.Options.DefaultPaneOptions = PaneOptions.PaneNoCaption;
         DkPane1.Options.HideClient = true;
         DkPane1.PaintManager.SplitterColor = Convert.ToUInt32(ColorTranslator.ToWin32(SystemColors.Control));

         // Both panes are created and then closed at once. SetViewMode shows and docks them later,
         // in the Load handler, according to the view mode and grid placement.
         var chartPane = DkPane1.CreatePane(IdeCmds.ViewCommand, Width / 2, Height / 2, DockingDirection.DockTopOf, null);
         chartPane.Title = "Chart";
         chartPane.MinTrackSize.SetSize(120, 120);
         chartPane.Handle = pnlChart.Handle.ToInt32();
         chartPane.Close();

         var gridPane = DkPane1.CreatePane(IdeCmds.ViewGrid, Width / 2, Height / 2, DockingDirection.DockBottomOf, null);
         gridPane.Title = "Data";
         gridPane.MinTrackSize.SetSize(147, 147);
         gridPane.Handle = pnlGrid.Handle.ToInt32();
         gridPane.Close();

         SetChartTheme();
         ResetStyles();
         SetAggCurveMode();
         ClearRange();
         InitializeToolTips(true);

         ResumeLayout();
      }

      private void ParentForm_Closing(object sender, FormClosingEventArgs e)
      {
         // The closing flag stops the Load handler from laying out a control that is being closed.
         _Closing = true;
         UnsubscribeAll();

         if (ParentForm is not null)
            ParentForm.FormClosing -= ParentForm_Closing;
      }

      #endregion Application Members

      #region Procedures

      /// <summary>
      /// Reset the formatting of grid cells to the current display settings.
      /// </summary>
      public void ResetGridStyles()
      {
         _IndexCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
         _IndexCellStyle.ForeColor = ControlPaint.LightLight(SystemColors.WindowText);

         _ValueCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
         _ValueCellStyle.ForeColor = SystemColors.WindowText;

         _LockedCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
         _LockedCellStyle.ForeColor = ControlPaint.LightLight(SystemColors.WindowText);

         _EditedCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
         _EditedCellStyle.ForeColor = Color.DodgerBlue;
      }

      /// <summary>
      /// Reset all style properties to the current display settings.
      /// </summary>
      public void ResetStyles()
      {
         _DateFormat = "dd/MM/yyyy";
         _TimeFormat = "HH:mm:ss";

         ResetGridStyles();
      }

      /// <summary>
      /// Clears the entire contents of this <see cref="AggregatedCurveDataChart" />.
      /// </summary>
      public void Clear()
      {
         _GridHitInfo = DataGridView.HitTestInfo.Nowhere;
         _ChartHitInfo = new ChartClickedPart();

         ClearChart();
         ClearGrid();

         ResetToolTips();
      }

      #region Chart Procedures

      private void DataChart_MouseUp(object sender, MouseEventArgs e)
      {
         _ChartHitPoint = e.Location;
         _ChartHitInfo = DataChartExtensions.HitTest(DataChart, e.Location);
         _HitOrigin = DataChartViewMode.Chart;

         // Shift with a left click jumps the grid to the row behind the clicked point. Shift with
         // a right click shows no menu.
         if (e.Button == MouseButtons.Left && GdmGlobals.IsShiftPressed && _SeriesList.Count > 0)
         {
            ScrollToView();
            return;
         }

         if (e.Button == MouseButtons.Right && !GdmGlobals.IsShiftPressed)
            ShowChartMenu();
      }

      private void ScrollToView()
      {
         // Only a real data point can be traced back to a row. A smoothed Custom series has
         // interpolated points that match no row, so the method returns without scrolling.
         if (_ChartHitInfo.Part != ChartClickedPartStyle.Series || _ChartHitInfo.PointIndex < 0 || (_ChartHitInfo.ASeries is Custom custom && custom.Smoothed))
            return;

         var side = AggregatedCurveSideKind.Sale;
         var type = AggregatedCurveOrderType.Limit;

         double volume = _ChartHitInfo.ASeries[_ChartHitInfo.PointIndex].X;
         double price = _ChartHitInfo.ASeries[_ChartHitInfo.PointIndex].Y;

         // Turns the series index back into side and type, the reverse of the mapping in
         // RedrawChart. Index 0 keeps the defaults Sale and Limit. An index outside 0 to 5,
         // including -1 for a series not in the list, also falls back to Sale Limit.
         switch (FindSeriesIndex(_ChartHitInfo.ASeries))
         {
            case 1:
               type = AggregatedCurveOrderType.Block;
               break;

            case 2:
               type = AggregatedCurveOrderType.CrossBorderFlow;
               break;

            case 3:
               side = AggregatedCurveSideKind.Purchase;
               break;

            case 4:
               side = AggregatedCurveSideKind.Purchase;
               type = AggregatedCurveOrderType.Block;
               break;

            case 5:
               side = AggregatedCurveSideKind.Purchase;
               type = AggregatedCurveOrderType.CrossBorderFlow;
               break;
         }

         int row = -1;

         // Finds the first grid row whose side, type, volume and price equal the clicked point. It
         // uses exact double equality because the chart points were added straight from these
         // vectors. If no row matches, row stays -1 and the grid does not scroll.
         for (int i = 0; i < _SelAggCurve.Size; i++)
         {
            if (Convert.ToInt32(_SelAggCurve.Side[i]) == (int)side &&
               Convert.ToInt32(_SelAggCurve.Type[i]) == (int)type &&
               _SelAggCurve.Volume[i] == volume &&
               _SelAggCurve.Price[i] == price)
            {
               row = i;
               break;
            }
         }

         ScrollToView(row);
      }

      private void DataChart_MouseDown(object sender, MouseEventArgs e)
      {
         _ChartHitPoint = e.Location;
         _ChartHitInfo = DataChartExtensions.HitTest(DataChart, e.Location);
         _HitOrigin = DataChartViewMode.Chart;
      }

      private void DataChart_MouseMove(object sender, MouseEventArgs e)
      {
         // Nothing is recomputed while the mouse stays on the same pixel or while the chart has no
         // series.
         if (_ChartTipHit.Equals(e.Location) || _SeriesList.Count == 0)
            return;

         var hit = DataChartExtensions.HitTest(DataChart, e.Location);

         if (hit.Part != ChartClickedPartStyle.Series || hit.ASeries is null)
         {
            DataChart_MouseLeave(DataChart, EventArgs.Empty);
            return;
         }

         // The nearest point marker is rebound and recoloured only when the pointer moves to
         // another series.
         if (_SeriesPointTool.Series is null || !_SeriesPointTool.Series.Equals(hit.ASeries))
         {
            _SeriesPointTool.Pen.Color = hit.ASeries.Color;
            _SeriesPointTool.Brush.Color = hit.ASeries.Color;
            _SeriesPointTool.Series = hit.ASeries;
            _SeriesPointTool.Active = true;
         }

         _SeriesPointTool.Point = hit.PointIndex;

         // A tooltip that is already visible is hidden on the next move, so each tip shows only
         // until the pointer moves again.
         if (_ChartToolTip.IsVisible)
         {
            DataChart_MouseLeave(DataChart, EventArgs.Empty);
            return;
         }

         _ChartTipHit = e.Location;
         _ChartToolTip.Active = true;
         _ChartToolTip.ToolTipTitle = hit.ASeries.Title;

         var text = new StringBuilder(512);

         // This assumes a model is loaded. With series present, _Uri is set.
         text.AppendLine("Uri: " + _Uri.GetUri(false));
         text.AppendLine(string.Format("Type: {0}", BaseType.AggregatedCurve));

         // The row index and value are shown only for real points. A smoothed series has no
         // matching row.
         if (hit.PointIndex > -1 && !(hit.ASeries is Custom custom && custom.Smoothed))
         {
            text.AppendLine("\r\nIndex: " + _ViewIndex.ToString(_IndexFormat));
            text.AppendLine(string.Format("Value: {0}", hit.ASeries[hit.PointIndex].Y));
         }

         _ChartToolTip.ToolTipText = text.ToString();
      }

      private void DataChart_MouseLeave(object sender, EventArgs e)
      {
         ResetToolTips(DataChartToolTipType.Chart);
         ResetSeriesPointTool();

         _ChartTipHit = Point.Empty;
      }

      private void DataChart_MouseWheel(object sender, MouseEventArgs e)
      {
         if (_SeriesList.Count == 0)
            return;

         // The wheel zooms only when the pointer is within the chart's area. Up zooms by 110
         // percent, down by 90 percent.
         if (e.X >= DataChart.Location.X && e.X <= DataChart.Size.Width &&
            e.Y >= DataChart.Location.Y && e.Y <= DataChart.Size.Height)
            DataChart.Zoom.ZoomPercent(e.Delta > 0 ? 110D : 90D);
      }

      private void DataChart_MouseDoubleClick(object sender, MouseEventArgs e)
      {
         ShowChartSettings(e.Location);
      }

      private int FindSeriesIndex(Series series)
      {
         return _SeriesList.IndexOf(series);
      }

      private Series GetHitSeries()
      {
         return (_ChartHitInfo.Part == ChartClickedPartStyle.Series ? _ChartHitInfo.ASeries : null);
      }

      private void InitializeSeriesPointTool()
      {
         if (_SeriesPointTool is not null)
            return;

         _SeriesPointTool = new NearestPoint
         {
            DrawLine = false,
            Brush = { Visible = true },
            Pen = { Width = 1, Style = DashStyle.Solid },
            Direction = NearestPointDirection.Vertical,
            Style = NearestPointStyles.Circle,
            Size = 3,
            Active = false,
         };

         DataChart.Tools.Add(_SeriesPointTool);
      }

      private void ResetSeriesPointTool()
      {
         if (_SeriesPointTool is null)
            return;

         _SeriesPointTool.Active = false;
         _SeriesPointTool.Series = null;
         _SeriesPointTool.Point = 0;
      }

      #endregion Chart Procedures

      /// <summary>
      /// Clear the chart <see cref="DataChart" /> control.
      /// </summary>
      private void ClearChart()
      {
         ResetSeriesPointTool();

         DataChart.Series.RemoveAllSeries();
         DataChart.Series.Clear(true);

         // Undo after clearing the history resets the zoom, so a new curve does not inherit the
         // previous zoom.
         DataChart.Zoom.HistorySteps.Clear();
         DataChart.Zoom.Undo();

         _ChartHitPoint = Point.Empty;
         _ChartHitInfo = new ChartClickedPart();
      }

      #region Grid Procedures

      private void DataGrid_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
      {
         string title = null;
         string tooltip = null;

         // Hovering the Index header shows the date and hour. Hovering a data column header shows
         // that column's tooltip. Data cells show no tooltip.
         if (e.RowIndex == -1 && e.ColumnIndex == 0)
         {
            title = "Range Details";
            tooltip = GetRangeToolTipText();
         }

         else if (e.RowIndex == -1 && e.ColumnIndex > 0)
         {
            var ci = (ColumnInfo)_ColumnList[e.ColumnIndex];

            title = "Aggregated Curve Details";
            tooltip = ci.ToolTipText;
         }

         if (tooltip == null)
            return;

         _GridToolTip.Active = true;
         _GridToolTip.ToolTipTitle = title;
         _GridToolTip.ToolTipText = tooltip;
      }

      private void DataGrid_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
      {
         ResetToolTips(DataChartToolTipType.Grid);
      }

      private void DataGrid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
      {
         // Every row in column 0 shows the same timestamp, the selected date and hour, because the
         // grid displays one hour at a time.
         if (e.ColumnIndex == 0)
         {
            e.Value = _ViewIndex.ToString(_IndexFormat);
            return;
         }

         var ci = (ColumnInfo)_ColumnList[e.ColumnIndex];

         // Columns 1 and 4 are shown as integers and columns 2 and 3 as raw values. This depends
         // on the order in which the data columns were added. Any other column index keeps the
         // value the grid supplied.
         e.Value = e.ColumnIndex switch
         {
            1 => Convert.ToInt32(ci.GetValue(e.RowIndex)),
            2 => ci.GetValue(e.RowIndex),
            3 => ci.GetValue(e.RowIndex),
            4 => Convert.ToInt32(ci.GetValue(e.RowIndex)),
            _ => e.Value,
         };
      }

      private void DataGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
      {
         DataChartExtensions.SetCellFormat(e);
      }

      private void DataGrid_MouseUp(object sender, MouseEventArgs e)
      {
         _GridHitInfo = DataGrid.HitTest(e.X, e.Y);
         _HitOrigin = DataChartViewMode.Grid;

         if (e.Button == MouseButtons.Right)
            ShowGridMenu();
      }

      private void DataGrid_KeyUp(object sender, KeyEventArgs e)
      {
         if (e.KeyCode == Keys.Apps)
            DataGrid.SimulateMenuEvent(e, DataGrid_MouseUp);
      }

      private void DataGrid_KeyDown(object sender, KeyEventArgs e)
      {
         // Ctrl+V and Ctrl+C go through the command handler, so external CmdExecute handlers can
         // take them over.
         if (e.Control && e.KeyCode == Keys.V)
            ExecCommand(new IdeCmdExecuteEventArgs(IdeCmds.EditPaste));

         if (e.Control && e.KeyCode == Keys.C)
            ExecCommand(new IdeCmdExecuteEventArgs(IdeCmds.EditCopy));
      }

      private void ScrollToView(int row)
      {
         // Rows outside the grid, including -1 for a point that was not found, are ignored.
         if (!row.IsBetween(0, DataGrid.RowCount - 1))
            return;

         DataGrid.EnsureRowVisible(row);
         DataGrid.CurrentCell = DataGrid[0, row];
      }

      private void ClearGrid()
      {
         // VirtualMode is switched off while rows and columns are removed and back on afterwards,
         // so no CellValueNeeded calls come in for columns being removed. Column 0, the frozen
         // Index column, is always kept.
         DataGrid.VirtualMode = false;

         DataGrid.RowCount = 0;

         // This loop assumes the Index column exists. With zero columns the count would never
         // equal 1.
         while (DataGrid.Columns.Count != 1)
            DataGrid.Columns.RemoveAt(1);

         DataGrid.VirtualMode = true;
      }

      #endregion Grid Procedures

      /// <summary>
      /// Clears all contents for this <see cref="AggregatedCurveDataChart" />.
      /// </summary>
      public void ClearAll()
      {
         Clear();
         ClearRange();
         _Uri = null;
         _SelAggCurve = null;
         _AggCurves = null;
         _ViewIndex = default;
      }

      private void ResetToolTips(DataChartToolTipType type = DataChartToolTipType.Data)
      {
         if (type.HasFlag(DataChartToolTipType.Grid) && _GridToolTip is not null)
         {
            _GridToolTip.Hide();
            _GridToolTip.Active = false;
            _GridToolTip.ToolTipTitle = null;
            _GridToolTip.ToolTipText = null;
         }

         if (!type.HasFlag(DataChartToolTipType.Chart) || _ChartToolTip is null)
            return;

         _ChartToolTip.Hide();
         _ChartToolTip.Active = false;
         _ChartToolTip.ToolTipTitle = null;
         _ChartToolTip.ToolTipText = null;
      }

      /// <summary>
      /// Prints the current <see cref="DataChart" />.
      /// </summary>
      public void Print()
      {
         DataChart.Printer.Print();
      }

      /// <summary>
      /// Displays a preview of the current <see cref="DataChart" />.
      /// </summary>
      public void PrintPreview()
      {
         DataChart.Printer.Preview();
      }

      /// <summary>
      /// Displays the chart settings at the last clicked position for this control.
      /// </summary>
      public void ShowChartSettings()
      {
         ShowChartSettings(_ChartHitPoint);
         _ChartHitPoint = Point.Empty;
      }

      /// <summary>
      /// Displays the chart settings at the points specified in pixels for this control.
      /// </summary>
      /// <param name="location">The point in pixels at which to show the control settings dialog using <see cref="Dialogs">shared client-side dialogs</see>.</param>
      private void ShowChartSettings(Point location)
      {
         DataCharts.ShowSettings(DataChart, location,
            (s, e) =>
            {
               // Only settings confirmed with OK are handled. For View3D, legend and title
               // visibility, the option flags are updated to match what the dialog changed on the
               // chart.
               if (e.Action != DialogAction.OK || e.WParam is not ChartSettingEventArgs ce)
                  return;

               if (ce.Type == typeof(Aspect) && string.Compare(ce.Name, "View3D", StringComparison.OrdinalIgnoreCase) == 0)
               {
                  // The flag is set directly instead of through View3D, because the chart already
                  // shows the new state and ToggleView3D must not run again.
                  this._Options = (DataChart.Aspect.View3D ? this._Options | DataChartOption.View3D : this._Options & ~DataChartOption.View3D);
                  return;
               }

               if (ce.Type == typeof(Steema.TeeChart.Legend) && string.Compare(ce.Name, "Visible", StringComparison.OrdinalIgnoreCase) == 0)
               {
                  this._Options = (DataChart.Legend.Visible ? this._Options | DataChartOption.Legends : this._Options & ~DataChartOption.Legends);
                  return;
               }

               if (typeof(Steema.TeeChart.Title).IsAssignableFrom(ce.Type) &&  string.Compare(ce.Name, "Visible", StringComparison.OrdinalIgnoreCase) == 0)
               {
                  this._Options = (DataChart.Header.Visible ? this._Options | DataChartOption.Header : this._Options & ~DataChartOption.Header);
                  this._Options = (DataChart.Footer.Visible ? this._Options | DataChartOption.Footer : this._Options & ~DataChartOption.Footer);
                  return;
               }

               // The part bands and the grid use the series colours, so a colour change in the
               // dialog repaints the grid.
               if (typeof(Series).IsAssignableFrom(ce.Type) && string.Compare(ce.Name, "Color", StringComparison.OrdinalIgnoreCase) == 0)
                  this.DataGrid.Invalidate();
            },
            ParentForm);
      }

      /// <summary>
      /// Updates the settings_display for this <see cref="AggregatedCurveDataChart" />.
      /// </summary>
      public void UpdateSettings()
      {
         InitializeSettings(false);

         blHours.Redraw();
         DataGrid.Refresh();
      }

      private void InitializeSettings(bool initial)
      {
         SettingsManager.ApplyTheme(this);
         // Tooltips are balloons only when the setting DataChartToolTipStyle is 1. Any other
         // value, including the default 0, gives plain tooltips.
         InitializeToolTips(SettingsManager.GetValueAsInteger("DataChartToolTipStyle", 0) == 1);

         DataChartsExt.ApplySettings(this, initial);
      }

      private void InitializeToolTips(bool balloon)
      {
         _GridToolTip = new ContextToolTip
         {
            IsBalloon = balloon,
            StripAmpersands = false,
            MaxWidth = 700,
            Active = false,
         };
         _GridToolTip.Initialize(DataGrid.Handle);

         _ChartToolTip = new ContextToolTip
         {
            IsBalloon = balloon,
            StripAmpersands = false,
            MaxWidth = 700,
            Active = false,
         };
         _ChartToolTip.Initialize(DataChart.Handle);
      }

      protected override bool ProcessKeyPreview(ref Message m)
      {
         // Only key-down messages (WM_KEYDOWN, WM_SYSKEYDOWN) are checked for F9. All other
         // messages go to the base handler unchanged.
         if (((int)m.Msg).EqualsNone(0x100, 0x104))
            return base.ProcessKeyPreview(ref m);

         var e = new KeyEventArgs((Keys)(int)m.WParam | ModifierKeys);
         // Only F9 with no modifier toggles the chart full screen. The key is then consumed.
         if (e.Modifiers != Keys.None || e.KeyCode != Keys.F9)
            return base.ProcessKeyPreview(ref m);

         DataChart.ToggleFullScreen();
         return true;
      }

      #endregion Procedures

      #region Constructors

      /// <summary>
      /// Initializes a new instance of the <see cref="AggregatedCurveDataChart" /> class.
      /// </summary>
      public AggregatedCurveDataChart()
      {
         InitializeComponent();
         InitializeControls();

         _ColumnList = DataGrid.Columns;
         _SeriesList = DataChart.Series;
      }

      /// <summary>
      /// Displays the specified model URI reference using the current settings.
      /// </summary>
      /// <param name="uri">The serialized URI string for the model.</param>
      /// <remarks>
      /// The URI fragment part can be modified before and after the model was added to specify additional operations to perform on the model, such as aliases and basis.
      /// </remarks>
      public bool AddModel(string uri)
      {
         return AddModel(uri, true);
      }

      /// <summary>
      /// Displays the specified model URI reference using the current settings.
      /// </summary>
      /// <param name="uri">The serialized URI string for the model.</param>
      /// <remarks>
      /// The URI fragment part can be modified before and after the model was added to specify additional operations to perform on the model, such as aliases and basis.
      /// </remarks>
      public bool AddModel(ModelUri uri)
      {
         return AddModel(uri, true);
      }

      /// <summary>
      /// Displays the specified model URI reference using the current settings.
      /// </summary>
      /// <param name="uri">The serialized URI string for the model.</param>
      /// <param name="validate">A <see cref="bool" /> value specifying if the <b>uri</b> should be validated by the AddModel method; otherwise, the supplied <paramref name="uri" /> will be assumed to be correct and will not be validated.</param>
      /// <remarks>
      /// The URI fragment part can be modified before and after the model was added to specify additional operations to perform on the model, such as aliases and basis.
      /// </remarks>
      public bool AddModel(string uri, bool validate)
      {
         return AddModel(new ModelUri(uri), validate);
      }

      /// <summary>
      /// Displays the specified model URI reference using the current settings.
      /// </summary>
      /// <param name="uri">The serialized URI string for the model.</param>
      /// <param name="validate">A <see cref="bool" /> value specifying if the <b>uri</b> should be validated by the AddModel method; otherwise, the supplied <paramref name="uri" /> will be assumed to be correct and will not be validated.</param>
      /// <remarks>
      /// The URI fragment part can be modified before and after the model was added to specify additional operations to perform on the model, such as aliases and basis.
      /// </remarks>
      public bool AddModel(ModelUri uri, bool validate)
      {
         return AddModels([uri.GetUri()], validate);
      }

      /// <summary>
      /// Displays the specified model URI references using the current settings.
      /// </summary>
      /// <param name="uris">The <see cref="IEnumerable{T}" /> of serialized URI strings for the models.</param> 
      /// <remarks>
      /// The URI fragment part can be modified before and after the model was added to specify additional operations to perform on the models, such as aliases and basis.
      /// </remarks>
      public bool AddModels(IEnumerable<string> uris)
      {
         return AddModels(uris, true);
      }

      /// <summary>
      /// Displays the specified model URI references using the current settings.
      /// </summary>
      /// <param name="uris">The <see cref="IEnumerable{T}" /> of serialized URI strings for the models.</param>
      /// <param name="validate">A <see cref="bool" /> value specifying if the <b>uris</b> should be validated by the AddModels method; otherwise, the supplied <paramref name="uris" /> will be assumed to be correct and will not be validated.</param>
      /// <remarks>
      /// The URI fragment part can be modified before and after the model was added to specify additional operations to perform on the models, such as aliases and basis.
      /// </remarks>
      public bool AddModels(IEnumerable<string> uris, bool validate)
      {
         return AddModels(new StringCollection(uris), validate);
      }

      private bool AddModels(StringCollection uris, bool validate)
      {
         var skipped = new List<KeyValuePair<SkippedReason, string>>();
         bool refresh = false;

         using (new WaitCursor())
         {
            uris = new StringCollection(ModelUri.GetValidUris(uris));
            uris.RemoveDuplicates();

            if (uris.Count > 0)
            {
               for (int i = 0; i < uris.Count; i++)
               {
                  // Permission is checked here only for model URIs. Alias URIs pass this step and
                  // are checked again after validation has resolved them.
                  if (UriBase.IsModelUri(uris[i]) && !PolicyControl.CanRead(ModelUri.GetModelUri(uris[i])))
                  {
                     skipped.Add(SkippedUrisEventArgs.NewKeyValue(SkippedReason.NoPermission, uris[i]));

                     // Removing at i and stepping back keeps the loop on the next element after
                     // the removal.
                     uris.RemoveAt(i);
                     i--;
                  }
               }

            }

            // Check for non-curve uris.
            string hour = (uris.Count > 0 ? new ModelUri(uris[0]).Hour : "00");

            if (validate && uris.Count > 0)
            {
               // The hour is read from the first URI before validation, because the validated URIs
               // have their parameters cleared.
               hour = new ModelUri(uris[0]).Hour;

               // Servers at version 4.4.4 or later validate against metadata. Older servers use
               // the default criteria.
               var values = new StringCollection(ModelUri.GetValidUris(API.ValidateUris(uris,
               VersionInfo.IsGreaterThanEqualTo("4.4.4") ? ValidationCriteriaOption.ModelUris : ValidationCriteriaOption.None)));

               uris.Clear();

               foreach (string uri in values)
               {
                  int baseType = UriBase.GetParameterAsInteger(uri, "BaseType");
                  var modelUri = new ModelUri(uri);
                  // Parameters are cleared so that the same model validated with different
                  // parameters collapses into one entry when duplicates are removed.
                  modelUri.ClearParameters();

                  if (((BaseType)baseType).IsAggregatedCurve())
                     uris.Add(modelUri.Uri);
                  else
                     skipped.Add(SkippedUrisEventArgs.NewKeyValue(SkippedReason.BaseType, uri));
               }

               uris.RemoveDuplicates();

               if (uris.Count > 0)
               {
                  for (int i = 0; i < uris.Count; i++)
                  {
                     if (!PolicyControl.CanRead(ModelUri.GetModelUri(uris[i])))
                     {
                        skipped.Add(SkippedUrisEventArgs.NewKeyValue(SkippedReason.NoPermission, uris[i]));

                        uris.RemoveAt(i);
                        i--;
                     }
                  }

               }
            }

            // Display first valid uri in list.
            if (uris.Count > 0)
            {
               // Ensure first hour is set, unless null then default to 00.
               var modelUri = new ModelUri(uris[0])
               {
                  Hour = hour
               };

               if (string.IsNullOrEmpty(modelUri.Hour))
                  modelUri.Hour = "00";

               // Redraw only if new uri.
               if (_Uri == null || (_Uri != null && !((UriBase)_Uri).Equals(modelUri.GetUri())))
               {
                  _SelAggCurve = API.GetAggregatedCurveData(modelUri.GetUri());
                  if (_SelAggCurve is not null)
                  {
                     _Uri = new ModelUri(_SelAggCurve.ModelUri);

                     if (string.IsNullOrEmpty(_Uri.Hour))
                        _Uri.Hour = modelUri.Hour;

                     // A new model starts a fresh per-hour cache, seeded with the hour just
                     // loaded. Capacity 24 is one slot per hour, though suffixed hours can add
                     // more entries.
                     _AggCurves = new SortedList<string, AggregatedCurveData>(24)
                     {
                        { _Uri.Hour, _SelAggCurve }
                     };

                     RedrawDataChart(_Uri);
                     refresh = true;
                  }

                  // Check for exceptions.
                  if (API.HasException)
                     RaiseOnException(this, API.Exception);
               }
            }

            // The skipped event is always raised, even when nothing was skipped. It carries
            // whether the view was refreshed.
            RaiseOnSkippedUris(this, new SkippedUrisEventArgs(skipped, true, refresh));
         }

         return refresh;
      }

      /// <summary>
      /// Displays specified aggregated curve data using the current settings.
      /// </summary>
      /// <param name="aggregatedCurveData">The aggregated curve data to display.</param>
      /// <returns>A bool specifying if the data chart has been refreshed.</returns>
      public bool AddModel(AggregatedCurveData aggregatedCurveData)
      {
         // A curve object is reloaded through its model URI, so the shown data always comes from
         // the server.
         return aggregatedCurveData is not null && AddModel(aggregatedCurveData.ModelUri);
      }

      /// <summary>
      /// Displays one specified NormeZa using the current settings.
      /// </summary>
      /// <param name="normeZa">The normeZa containing the aggregated curve model.</param>
      /// <returns>A bool specifying if the data chart has been refreshed.</returns>
      public bool AddModel(NormeZa normeZa)
      {
         return normeZa is not null && AddModels([normeZa]);
      }

      /// <summary>
      /// Displays multiple NormeZa using the current settings.
      /// </summary>
      /// <param name="normeZas">The <see cref="IEnumerable{T}" /> of <see cref="NormeZa" /> containing the aggregated curve models.</param>
      /// <returns>A bool specifying if the dataview has been refreshed.</returns>
      public bool AddModels(IEnumerable<NormeZa> normeZas)
      {
         return AddModels(new NormeZas(normeZas));
      }

      private bool AddModels(NormeZas normeZas)
      {
         // Only the first aggregated curve without an exception is loaded. FirstOrDefault stops
         // the lazy Select after one AddModel call and returns false if there is none.
         return (normeZas is not null &&
            normeZas.HasValidAggregatedCurves() &&
            normeZas.Where((gd) => gd.BaseType == BaseType.AggregatedCurve && !gd.HasException).Select((gd) => AddModel(gd.AggregatedCurveData)).FirstOrDefault());
      }

      /// <summary>
      /// Gets the <see cref="NormeZa">normeZa's</see> for this <see cref="AggregatedCurveDataChart" />.
      /// </summary>
      /// <returns></returns>
      public IEnumerable<NormeZa> GetNormeZas()
      {
         // A clone is returned, so callers cannot change the curve on display.
         if (_SelAggCurve is not null)
            yield return new NormeZa(_SelAggCurve.Clone());
      }

      /// <summary>
      /// Returns the <see cref="NormeZa">normeZa's</see> in this <see cref="AggregatedCurveDataChart" /> which have the specified <see cref="BaseType" />
      /// value provided.
      /// </summary>
      /// <param name="baseType">The <see cref="BaseType" /> to filter the <see cref="NormeZa">normeZa's</see> on.</param>
      /// <returns>An <see cref="IEnumerable{T}" /> of <see cref="NormeZa">normeZas</see> enumerated.</returns>
      public IEnumerable<NormeZa> GetNormeZas(BaseType baseType)
      {
         return GetNormeZas().GetNormeZas(baseType);
      }

      /// <summary>
      /// Returns the <see cref="NormeZa">normeZa's</see> in this <see cref="AggregatedCurveDataChart" /> which match the specified <see cref="BaseTypeAttribute"/>
      /// values provided.
      /// </summary>
      /// <param name="attributes">The <see cref="BaseTypeAttribute">BaseTypeAttribute's</see> to filter the <see cref="NormeZa">normeZa's</see> on.</param>
      /// <returns>An <see cref="IEnumerable{T}" /> of <see cref="NormeZa">normeZas</see> enumerated.</returns>
      public IEnumerable<NormeZa> GetNormeZas(BaseTypeAttribute attributes)
      {
         return GetNormeZas().GetNormeZas(attributes);
      }

      #endregion Constructors

      #region Fields

      #region Controls

      internal AxXtremeDockingPane.AxDockingPane DkPane1;
      internal System.Windows.Forms.Panel pnlBase;
      internal Controls.ThemedPanel pnlChart;
      internal TChart DataChart;
      internal System.Windows.Forms.Panel pnlGrid;
      internal Controls.BandList blHours;
      internal Controls.BandList blParts;
      internal DataGridView DataGrid;
      private IContainer components;

      #endregion Controls

      #endregion Fields

      #region Form Procedures

      private void InitializeComponent()
      {
         var resources = new System.ComponentModel.ComponentResourceManager(typeof(AggregatedCurveDataChart));

         blHours = new Controls.BandList();
         DkPane1 = new AxXtremeDockingPane.AxDockingPane();
         pnlGrid = new System.Windows.Forms.Panel();
         blParts = new Controls.BandList();
         DataGrid = new DataGridView();
         DataChart = new TChart();
         pnlChart = new Controls.ThemedPanel();
         pnlBase = new System.Windows.Forms.Panel();

         ((System.ComponentModel.ISupportInitialize)DkPane1).BeginInit();
         pnlGrid.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)DataGrid).BeginInit();
         pnlChart.SuspendLayout();
         pnlBase.SuspendLayout();
         SuspendLayout();

         blHours.AutoFill = true;
         blHours.BorderColor = SystemColors.ControlDark;
         blHours.EndColor = SystemColors.ControlLight;
         blHours.HighlightColor = Color.GreenYellow;
         blHours.Location = new Point(3, 3);
         blHours.Margin = new Padding(2, 3, 2, 3);
         blHours.Name = "blHours";
         blHours.NoItemsText = null;
         blHours.SelectedColor = Color.GreenYellow;
         blHours.SelectionMode = SelectionMode.One;
         blHours.Size = new Size(456, 15);
         blHours.SpecialColor = Color.LightSkyBlue;
         blHours.StartColor = SystemColors.ControlLightLight;
         blHours.TabIndex = 0;
         blHours.BandRightClick += new Controls.BandList.BandEventHandler(this.blHours_BandRightClick);
         blHours.BandClick += new Controls.BandList.BandEventHandler(this.blHours_BandClick);
         // 
         // DkPane1
         // 
         DkPane1.Enabled = true;
         DkPane1.Location = new Point(3, 3);
         DkPane1.Name = "DkPane1";
         DkPane1.OcxState = (System.Windows.Forms.AxHost.State)resources.GetObject("DkPane1.OcxState");
         DkPane1.Size = new Size(24, 24);
         DkPane1.TabIndex = 0;
         // 
         // pnlGrid
         // 
         pnlGrid.AllowDrop = true;
         pnlGrid.Controls.Add(this.blParts);
         pnlGrid.Controls.Add(this.blHours);
         pnlGrid.Controls.Add(this.DataGrid);
         pnlGrid.Location = new Point(34, 136);
         pnlGrid.Name = "pnlGrid";
         pnlGrid.Size = new Size(463, 264);
         pnlGrid.TabIndex = 3;
         pnlGrid.Visible = false;
         pnlGrid.DragDrop += new DragEventHandler(this.pnlGrid_DragDrop);
         pnlGrid.DragOver += new DragEventHandler(this.pnlGrid_DragOver);
         pnlGrid.Resize += new EventHandler(this.pnlGrid_Resize);

         blParts.AutoFill = true;
         blParts.BorderColor = SystemColors.ControlDark;
         blParts.EndColor = SystemColors.ControlLight;
         blParts.HighlightColor = Color.GreenYellow;
         blParts.Location = new Point(3, 22);
         blParts.Margin = new Padding(2, 3, 2, 3);
         blParts.Name = "blParts";
         blParts.NoItemsText = null;
         blParts.SelectedColor = Color.GreenYellow;
         blParts.SelectionMode = SelectionMode.One;
         blParts.Size = new Size(456, 15);
         blParts.SpecialColor = Color.LightSkyBlue;
         blParts.StartColor = SystemColors.ControlLightLight;
         blParts.TabIndex = 1;
         blParts.BandRightClick += new Controls.BandList.BandEventHandler(blHours_BandRightClick);
         blParts.BandClick += new Controls.BandList.BandEventHandler(blHours_BandClick);
         // 
         // DataGrid
         // 
         DataGrid.BackgroundColor = SystemColors.Window;
         DataGrid.BorderStyle = BorderStyle.Fixed3D;
         DataGrid.Location = new Point(3, 43);
         DataGrid.Name = "DataGrid";
         DataGrid.Size = new Size(456, 218);
         DataGrid.TabIndex = 2;
         DataGrid.VirtualMode = true;
         DataGrid.CellFormatting += new DataGridViewCellFormattingEventHandler(DataGrid_CellFormatting);
         DataGrid.CellMouseEnter += new DataGridViewCellEventHandler(DataGrid_CellMouseEnter);
         DataGrid.CellMouseLeave += new DataGridViewCellEventHandler(DataGrid_CellMouseLeave);
         DataGrid.CellValueNeeded += new DataGridViewCellValueEventHandler(DataGrid_CellValueNeeded);
         DataGrid.KeyDown += new KeyEventHandler(DataGrid_KeyDown);
         DataGrid.KeyUp += new KeyEventHandler(DataGrid_KeyUp);
         DataGrid.MouseUp += new MouseEventHandler(this.DataGrid_MouseUp);
         // 
         // DataChart
         // 
         DataChart.Location = new Point(3, 3);
         DataChart.Name = "DataChart";
         DataChart.Size = new Size(456, 118);
         DataChart.TabIndex = 0;
         DataChart.MouseDoubleClick += new MouseEventHandler(this.DataChart_MouseDoubleClick);
         DataChart.MouseDown += new MouseEventHandler(this.DataChart_MouseDown);
         DataChart.MouseLeave += new EventHandler(this.DataChart_MouseLeave);
         DataChart.MouseMove += new MouseEventHandler(this.DataChart_MouseMove);
         DataChart.MouseUp += new MouseEventHandler(this.DataChart_MouseUp);
         DataChart.MouseWheel += new MouseEventHandler(this.DataChart_MouseWheel);
         // 
         // pnlChart
         // 
         pnlChart.AllowDrop = true;
         pnlChart.Controls.Add(this.DataChart);
         pnlChart.Location = new Point(34, 6);
         pnlChart.Name = "pnlChart";
         pnlChart.Padding = new Padding(1);
         pnlChart.Size = new Size(463, 124);
         pnlChart.TabIndex = 2;
         pnlChart.DragDrop += new DragEventHandler(pnlGrid_DragDrop);
         pnlChart.DragOver += new DragEventHandler(pnlGrid_DragOver);
         pnlChart.Resize += new EventHandler(pnlChart_Resize);
         // 
         // pnlBase
         // 
         pnlBase.Controls.Add(this.DkPane1);
         pnlBase.Location = new Point(1, 1);
         pnlBase.Name = "pnlBase";
         pnlBase.Size = new Size(30, 30);
         pnlBase.TabIndex = 1;
         // 
         // AggregatedCurveDataChart
         // 
         AutoScaleDimensions = new SizeF(6F, 13F);
         AutoScaleMode = AutoScaleMode.Font;
         Controls.Add(this.pnlGrid);
         Controls.Add(this.pnlChart);
         Controls.Add(this.pnlBase);
         Name = "AggregatedCurveDataChart";
         Size = new Size(500, 400);
         Load += new EventHandler(this.AggregatedCurveDataChart_Load);
         Resize += new EventHandler(this.AggregatedCurveDataChart_Resize);

         ((System.ComponentModel.ISupportInitialize)DkPane1).EndInit();
         pnlGrid.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)DataGrid).EndInit();
         pnlChart.ResumeLayout(false);
         pnlBase.ResumeLayout(false);
         ResumeLayout(false);
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         try
         {
            // Only the designer container is disposed here. The base class disposes the child
            // controls.
            if (disposing)
            {
               if (components is not null)
                  components.Dispose();
            }
         }

         finally
         {
            base.Dispose(disposing);
         }
      }

      private void ShowProperties()
      {
         if (_Uri is not null && _SelAggCurve is not null)
            Tools.ShowProperties(_SelAggCurve.Properties);
      }

      private void Export()
      {
         if (_Uri is not null && _SelAggCurve is not null)
         {
            Transforms.ShowExportToFile(new ReportTask(_SelAggCurve,
               ReportFormat.Excel), FileSaveOption.Silent);
         }
      }

      private void PasteUris()
      {
         // Only model and alias URIs on the clipboard are pasted.
         if (ClipboardManager.ContainsUris(UriBase.IsModelOrAliasUri))
            AddModels(ClipboardManager.GetUris(UriBase.IsModelOrAliasUri));
      }

      private void CopyUris()
      {
         if (_Uri is not null)
            ClipboardManager.SetUri(_Uri.GetUri());
      }

      private void SetColumnColor(int cmdId, int color = 0, Controls.BandList.BandInfo band = null)
      {
         // With a band, the series is the one named by the band's Tag. Without one, it is the
         // series under the last chart click. If neither gives a series, nothing changes.
         var series = (band is not null ? _SeriesList[Convert.ToInt32(band.Tag)] : GetHitSeries());
         if (series is null)
            return;

         if (cmdId == IdeCmds.ChartBackFore)
         {
            if (Dialogs.ShowSelectColor() != DialogResult.OK)
               return;

            series.Color = Dialogs.Color;

            // The matching part band is recoloured with the series. From a chart click, the band
            // is found at the series index + 1, because band 0 is All.
            if (band is not null)
               band.Color = series.Color;
            else
               blParts[FindSeriesIndex(series) + 1].Color = series.Color;
         }

         else if (cmdId == IdeCmds.ColorSelector)
         {
            series.Color = ColorTranslator.FromWin32(color);

            if (band is not null)
               band.Color = series.Color;
            else
               blParts[FindSeriesIndex(series) + 1].Color = series.Color;
         }
      }

      private void SetChartTheme()
      {
         // Applying a theme also replaces the palette with the theme's own palette. A palette that
         // was set earlier is lost when the theme changes.
         DataCharts.SetChartTheme(DataChart, _ChartTheme);
         _ChartPalette = DataCharts.GetPalette(_ChartTheme);

         DataGrid.Refresh();
      }

      private void SetChartPalette()
      {
         DataCharts.SetChartPalette(DataChart, _ChartPalette);

         DataGrid.Refresh();
      }

      private void ToggleLabels()
      {
         bool value = ShowLabels;

         foreach (Series series in _SeriesList)
            series.Marks.Visible = value;
      }

      private void ToggleLegends()
      {
         DataChart.Legend.Visible = ShowLegends;
      }

      /// <summary>
      /// The current URI is added again without validation. It is redrawn only if it differs from
      /// what is shown.
      /// </summary>
      private void ToggleMissing()
      {
         if (_Uri is not null)
            AddModel(_Uri, false);
      }

      private void ToggleRotate()
      {
         if (AllowRotate && _RotateTool is null)
         {
            // Free rotation needs 3D. The flag is set directly, without going through View3D, so
            // ToggleView3D does not run here and the chart's 3D view is switched on with it.
            _Options |= DataChartOption.View3D;
            DataChart.Aspect.View3D = true;

            _RotateTool = new Rotate();
            DataChart.Tools.Add(_RotateTool);
         }
         else if (!AllowRotate && _RotateTool is not null)
         {
            DataChart.Tools.Remove(_RotateTool);
            _RotateTool.Dispose();
            _RotateTool = null;

            // When rotation is switched off, the zoom history is cleared and undone, and the
            // rotation is reset to 345. This returns the chart to its normal 3D orientation.
            DataChart.Zoom.HistorySteps.Clear();
            DataChart.Zoom.Undo();

            DataChart.Aspect.Rotation = 345;
         }
      }

      private void ToggleView3D()
      {
         // Leaving 3D also switches free rotation off, because rotation needs the 3D view.
         if (!View3D)
            AllowRotate = false;

         DataChart.Aspect.View3D = View3D;
      }

      #endregion Form Procedures

      #region MessageEvents

      internal void ProcessMessage(Object sender, IdeMsgEventArgs e)
      {
         switch (e.Msg)
         {
            case IdeMsg.Notification:
               OnNotification((NotificationEventArgs)e.WParam);
               break;
         }
      }

      /// <summary>
      /// Forwards IDE messages to the interested component.
      /// </summary>
      /// <param name="e">An IdeMsgEventArgs that contains the event data.</param>
      protected internal virtual void OnNotification(NotificationEventArgs e)
      {
      }

      #endregion MessageEvents

      #region ProcessEvents

      void IMsgProcessor.ProcessMessage(Object sender, IdeMsgEventArgs e)
      {
         ProcessMessage(sender, e);
      }

      #endregion ProcessEvents

      #region Subscriptions

      bool ISubscriber.IsSubscribed(string uri)
      {
         return IsSubscribed(uri);
      }

      /// <summary>
      /// Indicates if the subscriber has subscribed to the specified model.
      /// </summary>
      /// <param name="uri">The URI for the model to query.</param>
      /// <returns><b>true</b> if the subscriber is subscribed; otherwise <b>false</b>.</returns>
      protected internal bool IsSubscribed(string uri)
      {
         return Subscriptions.IsSubscribed(_Subscriptions, uri);
      }

      bool ISubscriber.IsSubscribed(Subscription subscription)
      {
         return IsSubscribed(subscription);
      }

      /// <summary>
      /// Indicates if the subscriber has subscribed to the specified subscription.
      /// </summary>
      /// <param name="subscription">The subscription to query for.</param>
      /// <returns><b>true</b> if the subscriber is subscribed; otherwise <b>false</b>.</returns>
      protected internal bool IsSubscribed(Subscription subscription)
      {
         return Subscriptions.IsSubscribed(_Subscriptions, subscription);
      }

      bool ISubscriber.IsSubscribed(ReadOnlySubscription subscription)
      {
         return IsSubscribed(subscription);
      }

      /// <summary>
      /// Indicates if the subscriber has subscribed to the specified subscription.
      /// </summary>
      /// <param name="subscription">The subscription to query for.</param>
      /// <returns><b>true</b> if the subscriber is subscribed; otherwise <b>false</b>.</returns>
      protected internal bool IsSubscribed(ReadOnlySubscription subscription)
      {
         return Subscriptions.IsSubscribed(_Subscriptions, subscription);
      }

      bool ISubscriber.IsSubscribed(ReadOnlyNotification notification)
      {
         return IsSubscribed(notification);
      }

      /// <summary>
      /// Indicates if the subscriber has subscribed to the specified notification.
      /// </summary>
      /// <param name="notification">The notification to query for.</param>
      /// <returns><b>true</b> if the subscriber is subscribed; otherwise <b>false</b>.</returns>
      protected bool IsSubscribed(ReadOnlyNotification notification)
      {
         return Subscriptions.IsSubscribed(_Subscriptions, notification);
      }

      ReadOnlySubscription[] ISubscriber.GetSubscriptions()
      {
         return GetSubscriptions();
      }

      /// <summary>
      /// Gets an array of subscribed subscriptions.
      /// </summary>
      /// <returns>An array of subcribed subscriptions.</returns>
      protected internal ReadOnlySubscription[] GetSubscriptions()
      {
         return _Subscriptions.ToArray();
      }

      bool ISubscriber.HasSubscribed
      {
         get { return HasSubscribed; }
      }

      /// <summary>
      /// A value indicating if the subscriber has a subscription.
      /// </summary>
      protected internal bool HasSubscribed
      {
         get { return _Subscriptions.Count > 0; }
      }

      bool ISubscriber.Subscribe(string uri)
      {
         return Subscribe(uri);
      }

      /// <summary>
      /// Subscribes to the specified model.
      /// </summary>
      /// <param name="uri">The URI for the model to subscribe to.</param>
      /// <returns><b>true</b> if the subscription succeeds; otherwise <b>false</b>.</returns>
      protected internal bool Subscribe(string uri)
      {
         return Subscribe([uri]);
      }

      bool ISubscriber.Subscribe(string[] uris)
      {
         return Subscribe(uris);
      }

      /// <summary>
      /// Subscribes to the specified models.
      /// </summary>
      /// <param name="uris">The URI's of models to subscribe to.</param>
      /// <returns><b>true</b> if the subscription succeeds; otherwise <b>false</b>.</returns>
      protected internal bool Subscribe(string[] uris)
      {
         return Subscribe(Subscriptions.GetSubscriptions(uris));
      }

      bool ISubscriber.Subscribe(Subscription subscription)
      {
         return Subscribe(subscription);
      }

      /// <summary>
      /// Subscribes to the specified subscription.
      /// </summary>
      /// <param name="subscription">The subscription to subscribe to.</param>
      /// <returns><b>true</b> if the subscription succeeds; otherwise <b>false</b>.</returns>
      protected internal bool Subscribe(Subscription subscription)
      {
         return Subscribe([subscription]);
      }

      bool ISubscriber.Subscribe(Subscription[] subscriptions)
      {
         return Subscribe(subscriptions);
      }

      /// <summary>
      /// Subscribes to the specified subscription's.
      /// </summary>
      /// <param name="subscriptions">The subscription's to subscribe to.</param>
      /// <returns><b>true</b> if the subscription succeeds; otherwise <b>false</b>.</returns>
      protected internal bool Subscribe(Subscription[] subscriptions)
      {
         // _SupportsLiveUpdates starts as false and nothing in this class changes it, so Subscribe
         // returns false here.
         if (!SupportsLiveUpdates)
            return false;

         bool first = (_Subscriptions.Count == 0);

         var updated = Subscriptions.Subscribe(_Subscriptions, subscriptions);
         if (updated is null)
            return false;

         // The parent form registers this subscriber only once, on the first subscription. Later
         // calls only send the subscribe message. ParentForm must implement ISubscriberExt.
         if (first)
            ((ISubscriberExt)ParentForm).Subscribe(this);

         ((ISubscriberExt)ParentForm).SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.Subscribed, updated));
         return true;
      }

      bool ISubscriber.Unsubscribe(string uri)
      {
         return Unsubscribe(uri);
      }

      /// <summary>
      /// Unsubscribes to the specified model.
      /// </summary>
      /// <param name="uri">The URI for the model to unsubscribe.</param>
      /// <returns><b>true</b> if the unsubscription succeeds; otherwise <b>false</b>.</returns>
      protected internal bool Unsubscribe(string uri)
      {
         return Unsubscribe([uri]);
      }

      bool ISubscriber.Unsubscribe(string[] uris)
      {
         return Unsubscribe(uris);
      }

      /// <summary>
      /// Unsubscribes to the specified models.
      /// </summary>
      /// <param name="uris">The URI's of models to unsubscribe.</param>
      /// <returns><b>true</b> if the unsubscription succeeds; otherwise <b>false</b>.</returns>
      protected internal bool Unsubscribe(string[] uris)
      {
         return Unsubscribe(Subscriptions.GetSubscriptions(uris));
      }

      bool ISubscriber.Unsubscribe(Subscription subscription)
      {
         return Unsubscribe(subscription);
      }

      /// <summary>
      /// Unsubscribes to the specified subscription.
      /// </summary>
      /// <param name="subscription">The subscription to unsubscribe.</param>
      /// <returns><b>true</b> if the unsubscription succeeds; otherwise <b>false</b>.</returns>
      protected internal bool Unsubscribe(Subscription subscription)
      {
         return Unsubscribe([subscription]);
      }

      bool ISubscriber.Unsubscribe(Subscription[] subscriptions)
      {
         return Unsubscribe(subscriptions);
      }

      /// <summary>
      /// Unsubscribes to the specified subscription's.
      /// </summary>
      /// <param name="subscriptions">The subscription's to unsubscribe.</param>
      /// <returns><b>true</b> if the unsubscription succeeds; otherwise <b>false</b>.</returns>
      protected internal bool Unsubscribe(Subscription[] subscriptions)
      {
         if (!HasSubscribed || !SupportsLiveUpdates)
            return false;

         var updated = Subscriptions.Unsubscribe(_Subscriptions, subscriptions);
         if (updated is null)
            return false;

         // The subscriber is unregistered from the parent form when its last subscription is
         // removed.
         if (_Subscriptions.Count == 0)
            ((ISubscriberExt)ParentForm).Unsubscribe(this);

         ((ISubscriberExt)ParentForm).SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.Unsubscribed, updated));

         return true;
      }

      bool ISubscriber.UnsubscribeAll()
      {
         return UnsubscribeAll();
      }

      /// <summary>
      /// Unsubscribes to all the subscription's for this subscriber.
      /// </summary>
      /// <returns><b>true</b> if the unsubscription succeeds; otherwise <b>false</b>.</returns>
      protected internal bool UnsubscribeAll()
      {
         if (!HasSubscribed || !SupportsLiveUpdates)
            return false;

         var updated = Subscriptions.UnsubscribeAll(_Subscriptions);
         if (updated is null)
            return false;

         ((ISubscriberExt)ParentForm).Unsubscribe(this);
         ((ISubscriberExt)ParentForm).SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.Unsubscribed, updated));

         return true;
      }

      /// <summary>
      /// A value indicating if live updates are supported by this <see cref="AggregatedCurveDataChart" />.
      /// </summary>
      protected internal bool SupportsLiveUpdates
      {
         // A null value is treated as false and stored.
         get { return _SupportsLiveUpdates ??= false; }
      }

      #endregion Subscriptions

      #region IPersistence Members

      bool IPersistence.Persistable
      {
         get { return Persistable; }
      }

      [Browsable(false)]
      protected virtual bool Persistable
      {
         get { return true; }
      }

      object IPersistence.GetPersistenceData()
      {
         return GetPersistenceData();
      }

      protected virtual object GetPersistenceData()
      {
         var cache = new StoreData
         {
            Name = GetType().Name
         };

         //Data Chart Options.
         cache.Properties.Add(new PropertyItem("Options", BaseType.Numeric, Convert.ToInt32(_Options)));
         cache.Properties.Add(new PropertyItem("ChartTheme", BaseType.Numeric, Convert.ToInt32(_ChartTheme)));
         cache.Properties.Add(new PropertyItem("ChartPalette", BaseType.Numeric, Convert.ToInt32(_ChartPalette)));

         cache.Properties.Add(new PropertyItem("ViewMode", BaseType.Numeric, Convert.ToInt32(_ViewMode)));
         cache.Properties.Add(new PropertyItem("GridPlacement", BaseType.Numeric, Convert.ToInt32(_GridPlacement)));

         // Without a model, only the display options are saved.
         if (_Uri is null)
            return cache;

         //Data Values
         cache.Properties.Add(new PropertyItem("BaseType", BaseType.Numeric, Convert.ToInt32(BaseType.AggregatedCurve)));
         cache.Properties.Add(new PropertyItem("ModelUri", BaseType.String, _Uri.GetUri()));

         //Series list.
         var nSeriesList = new NodeItem("SeriesList", null);

         foreach (Series series in _SeriesList)
         {
            var nSeries = new NodeItem(series.Title, null);

            // Colours are saved as ARGB integers and read back with Color.FromArgb.
            nSeries.ChildItems.Add(new NodeItem("Color", BaseType.Numeric, series.Color.ToArgb()));

            nSeriesList.ChildItems.Add(nSeries);
         }

         cache.Nodes.Add(nSeriesList);

         //Column list.
         var nColumnList = new NodeItem("ColumnList", null);

         // Column 0 is the fixed Index column, so it is not saved.
         for (int i = 1; i < _ColumnList.Count; i++)
         {
            var column = (ColumnInfo)_ColumnList[i];
            var nColumn = new NodeItem(column.Name, null);

            nColumn.ChildItems.Add(new NodeItem("DisplayIndex", BaseType.Numeric, column.DisplayIndex));
            nColumn.ChildItems.Add(new NodeItem("Width", BaseType.Numeric, column.Width));

            nColumnList.ChildItems.Add(nColumn);
         }

         cache.Nodes.Add(nColumnList);

         return cache;
      }

      void IPersistence.SetPersistenceData(object data)
      {
         SetPersistenceData(data);
      }

      protected virtual void SetPersistenceData(object data)
      {
         if (data is not StoreData cache)
            return;

         // Existing data is cleared before restoring, so a failed load leaves an empty view
         // instead of stale data.
         ClearAll();

         // Options.
         if (cache.Properties.Contains("Options"))
            Options = (DataChartOption)cache.Properties.GetValueAsInteger("Options");

         // The theme is restored before the palette on purpose. Setting the theme overwrites
         // _ChartPalette, so the reverse order would lose the saved palette.
         if (cache.Properties.Contains("ChartTheme"))
            ChartTheme = (ChartTheme)cache.Properties.GetValueAsInteger("ChartTheme");

         if (cache.Properties.Contains("ChartPalette"))
            ChartPalette = (ChartPalette)cache.Properties.GetValueAsInteger("ChartPalette");

         if (cache.Properties.Contains("ViewMode"))
            ViewMode = (DataChartViewMode)cache.Properties.GetValueAsInteger("ViewMode");

         if (cache.Properties.Contains("GridPlacement"))
            GridPlacement = (DataGridPlacement)cache.Properties.GetValueAsInteger("GridPlacement");

         // Allow the view to settle before loading and applying series styles and in particular grid settings.
         Application.DoEvents();

         var bt = cache.Properties.GetValueAsInteger("BaseType");
         // Series and column settings are applied only after the saved model has loaded and its
         // series and columns exist.
         if (bt == Convert.ToInt32(BaseType.AggregatedCurve) && cache.Properties.Contains("ModelUri") && AddModel(cache.Properties.GetValue("ModelUri", true)))
         {
            // Series list.
            var nSeriesList = cache.Nodes["SeriesList"];

            // Saved series colours are applied by position, and only when the saved count equals
            // the current series count. A layout from a chart with a different number of series is
            // ignored.
            if (nSeriesList is not null && nSeriesList.ChildItems.Count == _SeriesList.Count)
            {
               for (int i = 0; i < nSeriesList.ChildItems.Count; i++)
               {
                  var nSeries = nSeriesList.ChildItems[i];

                  foreach (var nItem in nSeries.ChildItems)
                  {
                     if (string.Compare(nItem.Name, "Color", StringComparison.OrdinalIgnoreCase) == 0)
                        _SeriesList[i].Color = Color.FromArgb(nItem.ValueAsInteger);
                  }
               }
            }

            // Column list.
            nSeriesList = cache.Nodes["ColumnList"];

            // Column settings skip the Index column, so saved item i belongs to column i + 1. They
            // are applied only when the counts match.
            if (nSeriesList is not null && nSeriesList.ChildItems.Count == _ColumnList.Count - 1)
            {
               for (int i = 0; i < nSeriesList.ChildItems.Count; i++)
               {
                  var nColumn = nSeriesList.ChildItems[i];

                  foreach (var nItem in nColumn.ChildItems)
                  {
                     if (string.Compare(nItem.Name, "DisplayIndex", StringComparison.OrdinalIgnoreCase) == 0)
                     {
                        // A display index outside 0 to ColumnCount - 1 is ignored, because the
                        // grid would reject it.
                        if (nItem.ValueAsInteger.IsBetween(0, _ColumnList.Count - 1))
                           _ColumnList[i + 1].DisplayIndex = nItem.ValueAsInteger;
                     }

                     else if (string.Compare(nItem.Name, "Width", StringComparison.OrdinalIgnoreCase) == 0)
                        _ColumnList[i + 1].Width = nItem.ValueAsInteger;
                  }
               }
            }
         }
      }

      #endregion IPersistence Members

      #region Private Methods

      #region BandList Methods

      private void blHours_BandClick(object sender, Controls.BandList.BandEventArgs e)
      {
         if (sender.Equals(blHours))
         {
            // Clicking the hour already shown does nothing. A click on another hour loads that
            // hour through the per-hour cache.
            if (_Uri.Hour == e.Band.Key)
               return;

            var uri = _Uri.Clone();
            uri.Hour = e.Band.Key;

            RedrawDataChart(uri);
         }

         else if (sender.Equals(blParts))
         {
            // The All band has Tag -1. Clicking it selects or clears every band at once. Every
            // other band's Tag is its series index.
            if (Convert.ToInt32(e.Band.Tag) == -1)
            {
               if (e.Band.Selected)
                  blParts.SelectAll();
               else
                  blParts.DeselectAll();

               ArrangeView();
            }

            else
            {
               // The All band follows the individual bands. It becomes selected only when all the
               // other bands are selected and it was not selected already. With six part bands,
               // that means SelectedCount is 6 while band 0 is off.
               blParts[0].Selected = (blParts.SelectedCount == blParts.Count - 1 && !blParts[0].Selected);

               ArrangeView();
            }
         }
      }

      private void blHours_BandRightClick(object sender, Controls.BandList.BandEventArgs e)
      {
         // Right clicks on the hour list have no menu.
         if (sender.Equals(blHours))
            return;

         if (sender.Equals(blParts))
         {
            var menu = Dialogs.CmdPopup;
            menu.Clear();

            // -------------------------------------------
            Dialogs.CreateColorSelector(menu.AddEx(XTPControlType.xtpControlButtonPopup, IdeCmds.ViewBackColor, "&Color"), Convert.ToInt32(e.Band.Tag) > -1);

            // Commands 1426 and 1427 are local to this popup and are handled in the switch below.
            menu.AddEx(XTPControlType.xtpControlButton, 1426, "Select Sales", CommandBarControlOption.BeginGroup);
            menu.AddEx(XTPControlType.xtpControlButton, 1427, "Select Purchases");
            menu.AddEx(XTPControlType.xtpControlButton, IdeCmds.GridSelectAll, "Select &All", CommandBarControlOption.BeginGroup);

            // The popup returns the chosen command id instead of raising events. 0 means the menu
            // was closed without a choice.
            int nId = menu.ShowPopup(XTPTrackPopupFlags.TPM_RETURNCMD, Type.Missing, Type.Missing);

            if (nId != 0)
            {
               var control = menu.Controls.Find(Type.Missing, nId, Type.Missing, true);
               switch (control.Id)
               {
                  // Bands 1 to 3 are the sale series and 4 to 6 the purchase series. All is
                  // cleared because only some parts are selected.
                  case 1426: // Select Sales.
                     blParts[1].Selected = true;
                     blParts[2].Selected = true;
                     blParts[3].Selected = true;
                     blParts[4].Selected = false;
                     blParts[5].Selected = false;
                     blParts[6].Selected = false;
                     blParts[0].Selected = false;

                     ArrangeView();
                     break;

                  case 1427: // Select Purchases.
                     blParts[1].Selected = false;
                     blParts[2].Selected = false;
                     blParts[3].Selected = false;
                     blParts[4].Selected = true;
                     blParts[5].Selected = true;
                     blParts[6].Selected = true;
                     blParts[0].Selected = false;

                     ArrangeView();
                     break;

                  case IdeCmds.GridSelectAll:
                     blParts.SelectAll();
                     ArrangeView();
                     break;

                  case IdeCmds.ChartBackFore:
                     SetColumnColor(IdeCmds.ChartBackFore, 0, e.Band);
                     break;

                  case IdeCmds.ColorSelector:
                     SetColumnColor(IdeCmds.ColorSelector, Convert.ToInt32(control.AsType<CommandBarControlColorSelector>().Color), e.Band);
                     break;
               }
            }

            menu.Clear();
         }
      }

      #endregion BandList Methods

      #region Range Methods

      private void SetRange()
      {
         using (new WaitCursor())
         {
            SuspendLayout();

            // Prep all views and chart.
            ClearChart();
            ClearGrid();
            blHours.Clear();

            // The list of available hours comes from the comma separated fragment of the curve's
            // RangeUri property.
            var range = Strings.Split(UriBase.GetFragment(_SelAggCurve.Properties.GetValue("RangeUri", true), 0), ",", StringSplitOptions.None);

            // Builds one band per hour from 00 to 23. An hour listed in the range with an A or B
            // suffix gets its own band for each suffix. The plain hour is added as a placeholder
            // only when none of its forms is listed. Example: for the range "00,02A,02B", the
            // bands are 00, 01, 02A, 02B, 03 and onward, with no band for plain 02.
            for (int i = 0; i < 24; i++)
            {
               string hour = i.ToString("00");
               int cnt = blHours.Count;

               if (Array.FindIndex(range, r => string.Equals(r, hour, StringComparison.OrdinalIgnoreCase)) > -1)
                  blHours.Add(hour, hour);

               if (Array.FindIndex(range, r => string.Equals(r, hour + "A", StringComparison.OrdinalIgnoreCase)) > -1)
                  blHours.Add(hour + "A", hour + "A");

               if (Array.FindIndex(range, r => string.Equals(r, hour + "B", StringComparison.OrdinalIgnoreCase)) > -1)
                  blHours.Add(hour + "B", hour + "B");

               if (blHours.Count == cnt)
                  blHours.Add(hour, hour);
            }

            // Bands that are not named in the range stay visible but disabled. This keeps the
            // strip at a full day of hours.
            foreach (Controls.BandList.BandInfo band in blHours)
               band.Enabled = (Array.FindIndex(range, r => string.Equals(r, band.Key, StringComparison.OrdinalIgnoreCase)) > -1);

            var hourBand = blHours.FindByKey(_Uri.Hour);

            if (hourBand is not null)
            {
               hourBand.Selected = true;
               hourBand.EnsureVisible();
            }

            blHours.Enabled = true;

            // A newly loaded curve shows all six parts.
            blParts.SelectAll();
            blParts.Visible = true;

            ResumeLayout();
            RecalcLayout();
         }
      }

      private void ClearRange()
      {
         SuspendLayout();

         ResetHours();
         blHours.Enabled = false;

         blParts.Visible = false;

         RecalcLayout();

         ResumeLayout();
      }

      private void ResetHours()
      {
         blHours.Clear();

         // Without a range, a plain list of the 24 hours 00 to 23 is shown.
         for (int i = 0; i <= 23; i++)
         {
            string hour = i.ToString("00");

            blHours.Add(hour, hour);
         }
      }

      private string GetRangeToolTipText()
      {
         if (_Uri is null)
            return null;

         var text = new StringBuilder(256);

         text.AppendLine("Date " + _Uri.Version);
         text.Append("Hour " + _Uri.Hour);

         return text.ToString();
      }

      #endregion Range Methods

      #region Redraw Methods

      /// <summary>
      /// Aborts the redraw of the <see cref="AggregatedCurveDataChart" />.
      /// </summary>
      public void Abort()
      {
         // The abort flag is set, and pending messages are processed so that a running redraw can
         // see it.
         _Abort = true;
         Application.DoEvents();
      }

      private void RedrawDataChart(ModelUri uri)
      {
         using (new WaitCursor())
         {
            // Clear all views.
            DataChart.Zoom.HistorySteps.Clear();
            DataChart.Zoom.Undo();

            DataGrid.RowCount = 0;

            foreach (Series series in _SeriesList)
               series.Clear();

            //Redraw DataChart
            if (String.IsNullOrEmpty(uri.Hour))
               uri.Hour = "00";

            _Uri = uri.Clone();
            var date = CoreGlobals.ParseDateTime(_Uri.CurveDate);

            // The view index is the curve date at the selected hour. ParseInteger takes the hour
            // text, for example "05" gives 05:00. How a suffixed hour such as "02A" parses depends
            // on ParseInteger.
            _ViewIndex = new DateTime(date.Year, date.Month, date.Day, CoreGlobals.ParseInteger(_Uri.Hour), 0, 0);

            // Curves are cached per hour for the current model. A hour that was fetched earlier is
            // reused without calling the server. A null result is cached too, so that hour is not
            // requested again.
            if (_AggCurves.ContainsKey(_Uri.Hour))
            {
               _SelAggCurve = _AggCurves[_Uri.Hour];
            }

            else
            {
               _SelAggCurve = API.GetAggregatedCurveData(_Uri.GetUri());
               _AggCurves.Add(_Uri.Hour, _SelAggCurve);
            }

            if (_SelAggCurve is not null)
            {
               ((ColumnInfo)_ColumnList["Side"]).SetData(_SelAggCurve.Side);
               ((ColumnInfo)_ColumnList["Volume"]).SetData(_SelAggCurve.Volume);
               ((ColumnInfo)_ColumnList["Price"]).SetData(_SelAggCurve.Price);
               ((ColumnInfo)_ColumnList["Type"]).SetData(_SelAggCurve.Type);

               // The row count is set after the column data. In virtual mode the grid then asks
               // for cell values only within the size of the new curve.
               DataGrid.RowCount = _SelAggCurve.Size;

               RedrawChart();
            }
         }
      }

      private void RedrawChart()
      {
         if (_SelAggCurve is null)
            return;

         var row = 0;
         var rowCount = _SelAggCurve.Size;

         using (new WaitCursor())
         {
            // Repainting is suspended and each series is wrapped in BeginUpdate and EndUpdate, so
            // the chart redraws once after all rows are added.
            DataChart.AutoRepaint = false;
            foreach (Series series in _SeriesList)
            {
               series.BeginUpdate();
               series.Clear();
            }

            // In grid-only mode the series are cleared but not filled. ToggleViewMode redraws them
            // when the chart becomes visible again.
            if (_ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart)
            {
               while (row < rowCount)
               {
                  var side = (AggregatedCurveSideKind)Convert.ToInt32(_SelAggCurve.Side[row]);
                  var type = (AggregatedCurveOrderType)Convert.ToInt32(_SelAggCurve.Type[row]);

                  // Maps each row to one of the six series by side and order type. The order must
                  // match the blParts bands (Tag 0 to 5) and the switch in ScrollToView: 0 Sale
                  // Limit, 1 Sale Block, 2 Sale Cross-Border, 3 Purchase Limit, 4 Purchase Block,
                  // 5 Purchase Cross-Border. A row with any other side or type is not plotted, but
                  // it still counts in the row index.
                  var series = side switch
                  {
                     AggregatedCurveSideKind.Sale => type switch
                     {
                        AggregatedCurveOrderType.Limit => _SeriesList[0],
                        AggregatedCurveOrderType.Block => _SeriesList[1],
                        AggregatedCurveOrderType.CrossBorderFlow => _SeriesList[2],
                        _ => null,
                     },
                     AggregatedCurveSideKind.Purchase => type switch
                     {
                        AggregatedCurveOrderType.Limit => _SeriesList[3],
                        AggregatedCurveOrderType.Block => _SeriesList[4],
                        AggregatedCurveOrderType.CrossBorderFlow => _SeriesList[5],
                        _ => null,
                     },
                     _ => null,
                  };

                  if (series is not null)
                  {
                     double volume = _SelAggCurve.Volume[row];
                     double price = _SelAggCurve.Price[row];

                     // A volume that is not finite is plotted at 0, so the row still produces a
                     // point.
                     if (double.IsNaN(volume) || double.IsInfinity(volume))
                        volume = 0;

                     // A price that is not finite is added as a null, transparent point. This
                     // leaves a gap in the line instead of dropping the row.
                     if (!(double.IsNaN(price) || double.IsInfinity(price)))
                        series.Add(volume, price);

                     else
                        series.Add(volume, null, Color.Transparent);
                  }

                  row++;
               }
            }

            foreach (Series series in _SeriesList)
               series.EndUpdate();

            DataChart.AutoRepaint = true;
            DataChart.Refresh();
         }
      }

      private void ArrangeView()
      {
         // Band i drives series i - 1, because band 0 is All and has no series. This relies on
         // blParts having exactly one more band than _SeriesList.
         for (int i = 1; i < blParts.Count; i++)
            _SeriesList[i - 1].Visible = blParts[i].Selected;
      }

      private void ToggleViewMode(bool redraw)
      {
         SuspendLayout();
         SetViewMode();
         ResumeLayout();

         // The chart is redrawn only when the new view makes it visible. Layout changes alone do
         // not reload the data.
         if (redraw) RedrawChart();
      }

      private void SetAggCurveMode()
      {
         blParts.Clear();
         // The first band stands for all parts and is tagged -1. The others carry the index of the
         // series they control.
         blParts.Add("ALL", "All", BandList.BandState.Selected).Tag = -1;
         blParts.Add("SL", "Sale Limit", ControlPaint.Light(Color.IndianRed)).Tag = 0;
         blParts.Add("SB", "Sale Block", ControlPaint.Light(Color.MediumSlateBlue)).Tag = 1;
         blParts.Add("SCB", "Sale Cross-Border", ControlPaint.Light(Color.Violet)).Tag = 2;
         blParts.Add("PL", "Purchase Limit", ControlPaint.Light(Color.CornflowerBlue)).Tag = 3;
         blParts.Add("PB", "Purchase Block", ControlPaint.Light(Color.Turquoise)).Tag = 4;
         blParts.Add("PCB", "Purchase Cross-Border", ControlPaint.Light(Color.OliveDrab)).Tag = 5;

         // The grid is reset to the frozen Index column alone. Data columns are added after it, so
         // data always starts at column 1.
         DataGrid.Columns.Clear();

         var column = new DataGridViewColumn
         {
            Name = "Index",
            HeaderText = "Index",
            Frozen = true,
            ReadOnly = true,
            CellTemplate = new DataGridViewTextBoxCell(),
            DefaultCellStyle = _IndexCellStyle,
            Width = 136
         };
         DataGrid.Columns.Add(column);
      }

      private void SetViewMode()
      {
         if (_ViewMode == DataChartViewMode.Both)
         {
            // Both
            DkPane1.ShowPane(IdeCmds.ViewCommand);
            DkPane1.ShowPane(IdeCmds.ViewGrid);

            switch (_GridPlacement)
            {
               case DataGridPlacement.Left:
                  // For left and right grid placement the bands go on the user control itself,
                  // above both panes. For top placement they sit on the chart panel, and for
                  // bottom placement on the grid panel.
                  RepositionBands(this);
                  DkPane1.DockPane(IdeCmds.ViewCommand, pnlBase.Width / 2, pnlBase.Height, DockingDirection.DockRightOf);
                  DkPane1.DockPane(IdeCmds.ViewGrid, pnlBase.Width / 2, pnlBase.Height, DockingDirection.DockLeftOf);
                  break;

               case DataGridPlacement.Right:
                  RepositionBands(this);
                  DkPane1.DockPane(IdeCmds.ViewCommand, pnlBase.Width / 2, pnlBase.Height, DockingDirection.DockLeftOf);
                  DkPane1.DockPane(IdeCmds.ViewGrid, pnlBase.Width / 2, pnlBase.Height, DockingDirection.DockRightOf);
                  break;

               case DataGridPlacement.Top:
                  RepositionBands(pnlChart);
                  DkPane1.DockPane(IdeCmds.ViewCommand, pnlBase.Width, pnlBase.Height / 2, DockingDirection.DockBottomOf);
                  DkPane1.DockPane(IdeCmds.ViewGrid, pnlBase.Width, pnlBase.Height / 2, DockingDirection.DockTopOf);
                  break;

               case DataGridPlacement.Bottom:
                  RepositionBands(pnlGrid);
                  DkPane1.DockPane(IdeCmds.ViewCommand, pnlBase.Width, pnlBase.Height / 2, DockingDirection.DockTopOf);
                  DkPane1.DockPane(IdeCmds.ViewGrid, pnlBase.Width, pnlBase.Height / 2, DockingDirection.DockBottomOf);
                  break;
            }
         }

         else if (_ViewMode == DataChartViewMode.Chart)
         {
            RepositionBands(pnlChart);

            DkPane1.ShowPane(IdeCmds.ViewCommand);
            DkPane1.ClosePane(IdeCmds.ViewGrid);
         }

         else
         {
            RepositionBands(pnlGrid);

            DkPane1.ShowPane(IdeCmds.ViewGrid);
            DkPane1.ClosePane(IdeCmds.ViewCommand);
         }

         RecalcLayout();
      }

      private void RepositionBands(Control parent)
      {
         // The bands are moved only when they are not already in this parent. Adding the same
         // controls again would reorder their z-order for no reason.
         if (parent.Controls.Contains(blHours))
            return; // Already exists in parent, no need to move.

         parent.Controls.Add(blHours);
         parent.Controls.Add(blParts);

         blHours.BringToFront();
         blParts.BringToFront();
      }

      /// <summary>
      /// Recalculates the layout of all the internal controls.
      /// </summary>
      public void RecalcLayout()
      {
         SuspendLayout();
         AggregatedCurveDataChart_Resize(this, EventArgs.Empty);
         pnlChart_Resize(pnlChart, EventArgs.Empty);
         pnlGrid_Resize(pnlGrid, EventArgs.Empty);
         ResumeLayout();
      }

      private void pnlChart_Resize(object sender, EventArgs e)
      {
         // The band lists live in only one parent at a time. Only that parent reserves space for
         // them.
         int bandArea = (pnlChart.Controls.Contains(blHours) ? SetBandListView(pnlChart.Width) : 0);

         // The chart is inset by one pixel on each side, which matches the panel's one pixel
         // Padding.
         DataChart.SetBounds(1, bandArea + 1, pnlChart.Width - 2, pnlChart.Height - bandArea - 2);
      }

      private void pnlGrid_Resize(object sender, EventArgs e)
      {
         int kpiArea = (pnlGrid.Controls.Contains(blHours) ? SetBandListView(pnlGrid.Width) : 0);

         // The grid starts one pixel above the band area and is one pixel taller. This matches the
         // one pixel overlap used in SetBandListView.
         DataGrid.SetBounds(0, kpiArea - 1, pnlGrid.Width, pnlGrid.Height - kpiArea + 1);
      }

      private void AggregatedCurveDataChart_Resize(object sender, EventArgs e)
      {
         int bandArea = (Controls.Contains(blHours) ? SetBandListView(this.Width) : 0);

         pnlBase.SetBounds(0, bandArea, Width, Height - bandArea);
      }

      private int SetBandListView(int panelWidth)
      {
         var bandArea = 0;

         // Each band list is 15 pixels high, but the offset advances by only 14. Each band
         // therefore overlaps the next element by one pixel. With both lists shown the band area
         // is 28 pixels, and with none it is 0.
         if (blHours.Shown)
         {
            blHours.SetBounds(0, bandArea, panelWidth, 15);
            bandArea += 14;
         }

         if (!blParts.Shown)
            return bandArea;

         blParts.SetBounds(0, bandArea, panelWidth, 15);
         bandArea += 14;

         return bandArea;
      }

      #endregion Redraw Methods

      #region Drag and Drop

      private void pnlGrid_DragDrop(object sender, DragEventArgs e)
      {
         var drag = new IdeDragNodeEventArgs(e);
         // Dropped URIs go through the same validation and permission checks as pasted ones.
         if (drag.HasDragUris)
            AddModels(drag.DragUris);
      }

      private void pnlGrid_DragOver(object sender, DragEventArgs e)
      {
         if (!PreviewMode)
         {
            var drag = new IdeDragNodeEventArgs(e);

            // Drops are accepted only when they carry URIs and the control is not in preview mode.
            e.Effect = (drag.HasDragUris ? e.AllowedEffect : DragDropEffects.None);
         }
         else
         {
            e.Effect = DragDropEffects.None;
         }
      }

      #endregion Drag and Drop

      #endregion Private Methods

      #region Private Classes

      private class ColumnInfo : DataChartsExt.ColumnBaseExt
      {
         private NumericVector _NumericVector;
         private string _ToolTipText;
         private readonly int _Size;

         public override object GetValue(int index)
         {
            return _NumericVector[index];
         }

         public override bool IsMissing(int index)
         {
            return _NumericVector[index].IsMissing();
         }

         public NumericVector NumericVector
         {
            get { return _NumericVector; }
         }

         public override int Size
         {
            get { return _Size; }
         }

         public void SetData(NumericVector data)
         {
            _NumericVector = data;
         }

         public string ToolTipText
         {
            get { return _ToolTipText; }
         }

         private void InitToolTipText(ModelUri uri)
         {
            var text = new StringBuilder(256);

            text.AppendLine("Uri: " + uri.GetUri(false));
            text.AppendLine(string.Format("Type: {0}", BaseType.AggregatedCurve));
            text.AppendLine("Column: " + HeaderText);

            _ToolTipText = text.ToString();
         }

         public ColumnInfo(ModelUri uri, string name, NumericVector data) :
             base(BaseType.NumericVector, data, null)
         {
            // Data columns default to 120 pixels wide. Saved widths override this when a layout is
            // restored.
            Width = 120;
            _NumericVector = data;
            // The size is taken from the first data vector and is not updated by SetData.
            _Size = _NumericVector.Size;
            Name = name;
            HeaderText = name;

            InitToolTipText(uri);
         }
      }

      #endregion Private Classes
   }
}
