/*
 * Handles the mouse, keyboard, zoom and grid-cell events of a control that shows structured series
 * both as a chart and as a grid, and builds the context menus for both. Chart mouse events store a
 * hit test in _ChartHitInfo and _ChartHitPoint, which the chart menu, the key handlers and the
 * drag tool read later. Grid row r stands for data row _ViewIndexes[r + _ZoomOffset], and the zoom
 * handler sets the offset, so tooltips, drags and edits all go through the same mapping. Both
 * menus are filled on the shared popup bar Dialogs.CmdPopup, send their commands to ExecCommand
 * and UpdateCommand, and clear the bar afterwards.
 */
using System;
using Ixbetia.WinACL;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Drawing2D;


using XtremeCommandBars;
using XtremeDockingPane;
using XtremeTaskPanel;
using XtremeReportControl;
using XtremePropertyGrid;
using ObteTo.DataLibrary;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Security;
using Steema.TeeChart;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;
using Extensions = ObteTo.Gdm.API.Extensions;
using DataGridView = System.Windows.Forms.DataGridView;


namespace ObteTo.Gdm.Extensibility
{
   public partial class StructureDataChart : UserControl, IDataChartExt
   {
      #region Private Methods

      /// <summary>
      /// Builds and shows the chart's context menu. Its items depend on ReportMode, PreviewMode,
      /// DisableView, the current view mode and the last hit test. After the popup returns, the bar
      /// is cleared and the hit state is reset, so a later menu never sees a stale click.
      /// </summary>
      private void ShowChartMenu()
      {
         if (!Initialized || DisableMenu)
            return;

         // Every menu uses the same popup bar, so it is cleared before filling. Otherwise items
         // from the previous menu would stay on it.
         CommandBar menu = Dialogs.CmdPopup;

         menu.Clear();

         if (!ReportMode)
         {
            menu.AddEx(XTPControlType.xtpControlButton, CmdIds.Range, "&Range Picker...");

            // Columns is offered only for date-time based series, and it is enabled only once a
            // range has been picked.
            if (_StructuredSeries != null && _StructuredSeries.BaseType == BaseType.DateTime)
               menu.AddEx(XTPControlType.xtpControlButton, CmdIds.Columns, "Columns...").Enabled = _Range != null;
         }

         menu.AddEx(XTPControlType.xtpControlButton, CmdIds.ChartSettings, "&Settings...", CommandBarControlOption.BeginGroup);

         CommandBarControl mnuType = menu.AddEx(XTPControlType.xtpControlButtonPopup, CmdIds.ChartType, "&Type");

         DataCharts.AddChartTypes(mnuType, this);
         DataCharts.AddChartThemes(menu.AddEx(XTPControlType.xtpControlButtonPopup, CmdIds.ChartTheme, "&Theme"), this);
         DataCharts.AddChartPalettes(menu.AddEx(XTPControlType.xtpControlButtonPopup, CmdIds.ChartPalette, "&Palette"), this);

         // _ChartHitInfo comes from the MouseUp that opened the menu, so Color appears only when
         // the right click landed on a series.
         if (_ChartHitInfo.Part == ChartClickedPartStyle.Series)
            Dialogs.CreateColorSelector(menu.AddEx(XTPControlType.xtpControlButtonPopup, CmdIds.PenColor, "&Color"), CommandBarControlOption.Toggleable | CommandBarControlOption.None);

         CommandBarControl mnuView = menu.AddEx(XTPControlType.xtpControlButtonPopup, 0, "&View");

         if (!DisableView)
         {
            mnuView.AddEx(XTPControlType.xtpControlButton, CmdIds.Chart, "&Chart", CommandBarControlOption.Toggleable);

            DataCharts.AddGridPlacements(mnuView.AddEx(XTPControlType.xtpControlSplitButtonPopup, CmdIds.Grid, "&Grid", CommandBarControlOption.Toggleable), this);
         }

         // Legends, labels and the 3D options apply only while the chart is shown, either alone or
         // together with the grid.
         if (_ViewMode == DataChartViewMode.Chart || _ViewMode == DataChartViewMode.Both)
         {
            mnuView.AddEx(XTPControlType.xtpControlButton, CmdIds.Legends, "&Legends", CommandBarControlOption.BeginGroup | CommandBarControlOption.Toggleable);
            mnuView.AddEx(XTPControlType.xtpControlButton, CmdIds.Labels, "&Labels", CommandBarControlOption.Toggleable);

            mnuView.AddEx(XTPControlType.xtpControlButton, CmdIds.View3D, "&3D View", CommandBarControlOption.BeginGroup | CommandBarControlOption.Toggleable);
            mnuView.AddEx(XTPControlType.xtpControlButton, CmdIds.FreeRotate, "&Free Rotate", CommandBarControlOption.Toggleable);
         }

         mnuView.AddEx(XTPControlType.xtpControlButton, CmdIds.Actions, "&Actions", CommandBarControlOption.BeginGroup | CommandBarControlOption.Toggleable);
         mnuView.AddEx(XTPControlType.xtpControlButton, CmdIds.Statuses, "&Statuses", CommandBarControlOption.Toggleable);

         if (SupportsLiveUpdates)
            mnuView.AddEx(XTPControlType.xtpControlButton, CmdIds.LiveDataUpdates, "&Live Updates", CommandBarControlOption.Toggleable);

         mnuView.AddEx(XTPControlType.xtpControlButton, CmdIds.ExtendedRange, "&Extended Range", CommandBarControlOption.BeginGroup | CommandBarControlOption.Toggleable);

         if (!PreviewMode)
         {
            menu.AddEx(XTPControlType.xtpControlButton, CmdIds.CopyUri, "Copy Uri", CommandBarControlOption.BeginGroup);
            menu.AddEx(XTPControlType.xtpControlButton, CmdIds.PasteUri, "Paste Uri");
         }
         
         menu.AddEx(XTPControlType.xtpControlButton, CmdIds.ChartToPicture, "Copy as &Picture", CommandBarControlOption.BeginGroup);
         menu.AddEx(XTPControlType.xtpControlButton, CmdIds.ExportToExcel, "&Export to Excel");

         if (!PreviewMode)
         {
            // Revert is enabled from Changed, which DataGrid_CellValuePushed recomputes after each
            // edit.
            menu.AddEx(XTPControlType.xtpControlButton, CmdIds.Revert, "Re&vert", CommandBarControlOption.BeginGroup).Enabled = Changed;
            
            if (!ReportMode)
               menu.AddEx(XTPControlType.xtpControlButton, CmdIds.Refresh, "&Refresh");
           
            menu.AddEx(XTPControlType.xtpControlButton, CmdIds.Save, "Save", CommandBarControlOption.BeginGroup);
            
            if (!ReportMode)
               menu.AddEx(XTPControlType.xtpControlButton, CmdIds.DeleteAll, "Remove All").Enabled = _StructuredSeries != null;
         }
         else if (ReportMode)
            menu.AddEx(XTPControlType.xtpControlButton, CmdIds.DeleteAll, "Remove All", CommandBarControlOption.BeginGroup);

         menu.AddEx(XTPControlType.xtpControlButton, CmdIds.Properties, "&Properties", CommandBarControlOption.BeginGroup);
         
         // Sets the item states before the popup opens, so toggles and enabled flags match the
         // current state. The popup then sends the chosen item to ExecCommand and its update
         // queries to UpdateCommand.
         IdeMenus.UpdateActions(menu.Controls, UpdateCommand);
         menu.ShowPopup((c) =>
         {
            ExecCommand(new IdeCmdExecuteEventArgs(c));
         }, (c) =>
         {
            UpdateCommand(new IdeCmdUpdateEventArgs(c));
         });

         menu.Clear();
         _ChartHitPoint = Point.Empty;
         _ChartHitInfo = new ChartClickedPart();
      }

      /// <summary>
      /// Builds the grid's context menu from _GridHitInfo. That hit gives the column attributes,
      /// and the selection rules decide whether statuses can change and whether Revert is enabled.
      /// </summary>
      private void ShowGridMenu()
      {
         if (!Initialized || DisableMenu)
            return;

         DataChartAttribute attributes = GetColAttributes(_GridHitInfo.ColumnIndex);
         bool canChgStatus = CanChangeStatuses();
         bool canRevert = CanRevertChanges();

         CommandBar menu = Dialogs.CmdPopup;

         menu.Clear();

         if (!ReportMode)
         {
            menu.AddEx(XTPControlType.xtpControlButton, CmdIds.Range, "&Range Picker...");

            if (_StructuredSeries != null && _StructuredSeries.BaseType == BaseType.DateTime)
               menu.AddEx(XTPControlType.xtpControlButton, CmdIds.Columns, "Columns...").Enabled = _Range != null;
         }

         if (!PreviewMode)
         {
            CommandBarControl mnuStatus = menu.AddEx(XTPControlType.xtpControlButtonPopup, CmdIds.ChangeStatuses, "Change Status", CommandBarControlOption.BeginGroup);
            // The status submenu is enabled only when the selection allows status changes and the
            // policy permits updating data statuses. Only then are the statuses of the selection
            // queried to fill it.
            mnuStatus.Enabled = canChgStatus && PolicyControl.CanUpdateDataStatuses();
            
            if (mnuStatus.Enabled)
            {
               DataCheckState chkState;
               DataActionState actState;
               DataDeliveryState delState;
               bool extended;
               TriState extAll;
               
               QuerySelStatuses(out chkState, out actState, out delState, out extended, out extAll);
               DataChartsExt.AddDataStatusCmds(mnuStatus, PolicyControl, chkState, actState, delState, extended, extAll);
            }
         }

         // Row -1 is the column header, so Color is offered only when the header of a charted
         // column is clicked.
         if (_GridHitInfo.RowIndex == -1 && attributes.HasFlag(DataChartAttribute.HasChart))
            Dialogs.CreateColorSelector(menu.AddEx(XTPControlType.xtpControlButtonPopup, CmdIds.PenColor, "&Color", CommandBarControlOption.BeginGroup | CommandBarControlOption.Toggleable | CommandBarControlOption.None));

         CommandBarControl mnuView = menu.AddEx(XTPControlType.xtpControlButtonPopup, 0, "&View");
         // When the Color item is absent, View starts the new group itself, which keeps a
         // separator after the status items.
         mnuView.BeginGroup = _GridHitInfo.RowIndex != -1 ||
            !attributes.HasFlag(DataChartAttribute.HasChart);

         if (!DisableView)
         {
            mnuView.AddEx(XTPControlType.xtpControlButton, CmdIds.Chart, "&Chart", CommandBarControlOption.Toggleable);

            DataCharts.AddGridPlacements(mnuView.AddEx(XTPControlType.xtpControlSplitButtonPopup, CmdIds.Grid, "&Grid", CommandBarControlOption.Toggleable), this);
         }

         mnuView.AddEx(XTPControlType.xtpControlButton, CmdIds.Actions, "&Actions", CommandBarControlOption.BeginGroup | CommandBarControlOption.Toggleable);
         mnuView.AddEx(XTPControlType.xtpControlButton, CmdIds.Statuses, "&Statuses", CommandBarControlOption.Toggleable);

         if (SupportsLiveUpdates)
            mnuView.AddEx(XTPControlType.xtpControlButton, CmdIds.LiveDataUpdates, "&Live Updates", CommandBarControlOption.Toggleable);

         mnuView.AddEx(XTPControlType.xtpControlButton, CmdIds.ExtendedRange, "&Extended Range", CommandBarControlOption.BeginGroup | CommandBarControlOption.Toggleable);

         if (!PreviewMode)
         {
            menu.AddEx(XTPControlType.xtpControlButton, CmdIds.CopyUri, "Copy Uri", CommandBarControlOption.BeginGroup);
            menu.AddEx(XTPControlType.xtpControlButton, CmdIds.PasteUri, "Paste Uri");
         }

         menu.AddEx(XTPControlType.xtpControlButton, CmdIds.CopyTable, "Copy Table", CommandBarControlOption.BeginGroup);
         
         menu.AddEx(XTPControlType.xtpControlButton, CmdIds.ExportToExcel, "&Export to Excel");
         
         if (!PreviewMode)
         {
            menu.AddEx(XTPControlType.xtpControlButton, CmdIds.Revert, "Re&vert", CommandBarControlOption.BeginGroup).Enabled = canRevert;
            
            if (!ReportMode)
               menu.AddEx(XTPControlType.xtpControlButton, CmdIds.Refresh, "&Refresh");

            menu.AddEx(XTPControlType.xtpControlButton, CmdIds.Save, "Save", CommandBarControlOption.BeginGroup);
            
            if (!ReportMode)
               menu.AddEx(XTPControlType.xtpControlButton, CmdIds.DeleteAll, "Remove All");
         }
         else if (!ReportMode)
            menu.AddEx(XTPControlType.xtpControlButton, CmdIds.DeleteAll, "Remove All", CommandBarControlOption.BeginGroup);

         menu.AddEx(XTPControlType.xtpControlButton, CmdIds.Properties, "&Properties", CommandBarControlOption.BeginGroup);
         
         IdeMenus.UpdateActions(menu.Controls, UpdateCommand);
         menu.ShowPopup((c) =>
         {
            ExecCommand(new IdeCmdExecuteEventArgs(c));
         }, (c) =>
         {
            UpdateCommand(new IdeCmdUpdateEventArgs(c));
         });

         menu.Clear();
      }

      /// <summary>
      /// On mouse up, stores the hit test, marks the hit as coming from the chart and always
      /// disarms the drag tool. Shift with a left click on a data point moves the grid's current
      /// cell to that point. Its row is the point index minus _ZoomOffset, and its column is the
      /// series' column. A right click without Shift opens the chart menu.
      /// </summary>
      private void DataChart_MouseUp(object sender, MouseEventArgs e)
      {
         _ChartHitPoint = e.Location;
         _ChartHitInfo = DataChart.HitTest(e.Location);
         _HitOrigin = DataChartViewMode.Both;

         ResetDragPoint();

         if (e.Button == MouseButtons.Left && GdmGlobals.IsShiftPressed && _SeriesList.Count > 0)
         {
            // Nothing happens unless the click hits a series point that maps to a grid row. For
            // example, with offset 20 a click on point 15 gives row -5 and returns. Points of
            // smoothed Custom series are also skipped.
            if (_ChartHitInfo.Part != ChartClickedPartStyle.Series ||
                _ChartHitInfo.PointIndex <= -1 || _ChartHitInfo.PointIndex - _ZoomOffset <= -1 || _ChartHitInfo.ASeries is Custom custom && custom.Smoothed)
               return;

            // Scrolls the row into view before making it current, so the selected cell is visible.
            DataGrid.EnsureRowVisible(_ChartHitInfo.PointIndex - _ZoomOffset);
            DataGrid.CurrentCell = DataGrid[FindColumnIndex(_ChartHitInfo.ASeries), _ChartHitInfo.PointIndex - _ZoomOffset];
         }
         else if (e.Button == MouseButtons.Right && !GdmGlobals.IsShiftPressed)
            ShowChartMenu();
      }

      /// <summary>
      /// Keeps the grid in step with the chart zoom. Grid row r shows chart point r + _ZoomOffset,
      /// so after zooming to points 20..50 the offset becomes 20 and the grid gets 50 - 20 + 1 = 31
      /// rows. When the first visible point is 0, the full view is restored and every entry of
      /// _ViewIndexes gets a row again.
      /// </summary>
      private void DataChart_Zoomed(object sender, EventArgs e)
      {
         if (_SeriesList == null || _SeriesList.Count == 0)
            return;

         using (new WaitCursor())
         {
            // Redraws the chart before reading the first series' visible indexes, which set the
            // grid's row count.
            DataChart.Refresh();

            if (_SeriesList[0].FirstVisibleIndex > 0)
            {
               _ZoomOffset = _SeriesList[0].FirstVisibleIndex;

               int offset = _SeriesList[0].LastVisibleIndex - _ZoomOffset;
               // A negative span, meaning no visible points, leaves the grid with zero rows.
               DataGrid.RowCount = offset > -1 ? offset + 1 : 0;
            }
            else
            {
               _ZoomOffset = 0;
               DataGrid.RowCount = _ViewIndexes.Count;
            }

            DataGrid.Refresh();

            // After any zoom change, scrolls the grid back to its first row.
            ScrollToView(0);
         }
      }

      /// <summary>
      /// Ctrl+Shift while over a series point arms the drag tool. It is armed only if
      /// CanChangeValue allows editing that series' column at the row found through _ViewIndexes at
      /// the point index. Any other key combination disarms it.
      /// </summary>
      private void DataChart_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
      {
         if (_DragPointTool == null)
            return;

         if (e.Control && e.Shift && _ChartHitInfo.Part == ChartClickedPartStyle.Series &&
             _ChartHitInfo.ASeries != null && _ChartHitInfo.PointIndex > -1)
             _DragPointTool.Active = CanChangeValue(FindColumnIndex(_ChartHitInfo.ASeries), _ViewIndexes[_ChartHitInfo.PointIndex]);
         else
            ResetDragPoint();
      }

      private void DataChart_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
      {
         ResetDragPoint();
      }

      /// <summary>
      /// While a point is dragged, writes its new Y value, rounded to two decimals, into the grid
      /// cell of that series' column. For example, 3.14159 is written as 3.14. Points left of the
      /// zoom window, where index minus _ZoomOffset is negative, are ignored.
      /// </summary>
      private void DragPointTool_DragPoint(DragPoint sender, int index)
      {
         if (_ChartHitInfo.Part != ChartClickedPartStyle.Series ||
             _ChartHitInfo.ASeries == null || index - _ZoomOffset <= -1)
            return;

         ColumnInfo column = (ColumnInfo)_ColumnList[FindColumnIndex(_ChartHitInfo.ASeries)];
         DataGrid[column.Index, index - _ZoomOffset].Value = Math.Round(_ChartHitInfo.ASeries[index].Y, 2);
      }

      /// <summary>
      /// Records the hit on mouse down, so the key handlers and the drag tool know which point is
      /// under the cursor before the button is released.
      /// </summary>
      private void DataChart_MouseDown(object sender, MouseEventArgs e)
      {
         _ChartHitPoint = e.Location;
         _ChartHitInfo = DataChart.HitTest(e.Location);
         _HitOrigin = DataChartViewMode.Both;
      }

      /// <summary>
      /// Highlights the hovered series point with the nearest-point tool and shows a tooltip with
      /// the column details. The tooltip also gives the index and value of the underlying data row.
      /// The handler returns early while the mouse stays at the spot where the current tip was
      /// shown.
      /// </summary>
      private void DataChart_MouseMove(object sender, MouseEventArgs e)
      {
         if (_ChartTipHit.Equals(e.Location) || _SeriesList.Count <= -1)
            return;

         ChartClickedPart hitInfo = DataChart.HitTest(e.Location);

         if (hitInfo.Part == ChartClickedPartStyle.Series && hitInfo.ASeries != null)
         {
            ColumnInfo column = (ColumnInfo)_ColumnList[FindColumnIndex(hitInfo.ASeries)];
            
            // The tool is re-targeted, and painted in the series' colour, only when the hovered
            // series changes. Moving along one series updates only the point.
            if (_SeriesPointTool.Series == null || !_SeriesPointTool.Series.Equals(hitInfo.ASeries))
            {
               _SeriesPointTool.Pen.Color = hitInfo.ASeries.Color;
               _SeriesPointTool.Brush.Color = hitInfo.ASeries.Color;
               _SeriesPointTool.Series = hitInfo.ASeries;
               _SeriesPointTool.Active = true;
            }

            _SeriesPointTool.Point = hitInfo.PointIndex;

            // The text is built only while no tip is visible. If a tip is showing, the leave path
            // hides it and clears _ChartTipHit, so the next move builds a fresh tip for the new
            // point.
            if (!_ChartToolTip.IsVisible)
            {
               _ChartTipHit = e.Location;
               _ChartToolTip.Active = true;
               _ChartToolTip.ToolTipTitle = "Column Details";

               string toolTip = column.ToolTipText;
            
               if (hitInfo.PointIndex > -1 && 
                   !(hitInfo.ASeries is Custom custom && custom.Smoothed))
               {
                  // The index line shows the date or numeric index of the data row that
                  // _ViewIndexes maps the point to, with dates formatted by _IndexFormat.
                  if (_IndexType == BaseType.DateTime)
                     toolTip = toolTip + "\r\nIndex: " + _DateIndexes[_ViewIndexes[hitInfo.PointIndex]].ToString(_IndexFormat);
                  else if (_IndexType == BaseType.Numeric)
                     toolTip += $"\r\nIndex: {_RowIndexes[_ViewIndexes[hitInfo.PointIndex]]}";

                  switch (column.BaseType)
                  {                 
                     case BaseType.DateTime:
                        DateTime dte = ((DateTime)column.GetValue(_ViewIndexes[hitInfo.PointIndex]));
                        toolTip = toolTip + "\r\nValue: " + dte.ToString(_DateTimeFormat);
                        break;

                     case BaseType.Numeric:
                        double d = (double)column.GetValue(_ViewIndexes[hitInfo.PointIndex]);
                        
                        // Values flagged by IsMissing are shown as NaN when they are NaN and as an
                        // empty value otherwise.
                        if (!d.IsMissing())
                           toolTip += $"\r\nValue: {d}";
                        else if (double.IsNaN(d))
                           toolTip += $"\r\nValue: {double.NaN}";
                        else
                           toolTip = toolTip + "\r\nValue: " + string.Empty;

                        break;
                     
                     default:
                        toolTip += $"\r\nValue: {column.GetValue(_ViewIndexes[hitInfo.PointIndex])}";
                        break;
                  }
               }

               _ChartToolTip.ToolTipText = toolTip;
            }
            else
               DataChart_MouseLeave(DataChart, EventArgs.Empty);
         }
         else
            DataChart_MouseLeave(DataChart, EventArgs.Empty);
      }

      /// <summary>
      /// Hides the chart tooltip and detaches the nearest-point tool. Clearing _ChartTipHit lets
      /// the next mouse move show a tip again.
      /// </summary>
      private void DataChart_MouseLeave(object sender, EventArgs e)
      {
         ResetToolTips(DataChartToolTipType.Chart);

         ResetSeriesPointTool();

         _ChartTipHit = Point.Empty;
      }

      /// <summary>
      /// Zooms in to 110 percent on a forward wheel turn and out to 90 percent on a backward one.
      /// It acts only when series exist and the cursor falls within the chart's bounds.
      /// </summary>
      private void DataChart_MouseWheel(object sender, MouseEventArgs e)
      {
         if (_SeriesList.Count <= 0)
            return;

         if (e.X < DataChart.Location.X || e.X > DataChart.Size.Width ||
             e.Y < DataChart.Location.Y || e.Y > DataChart.Size.Height)
            return;

         DataChart.Zoom.ZoomPercent(e.Delta > 0 ? 110 : 90);
      }

      private void DataChart_MouseDoubleClick(object sender, MouseEventArgs e)
      {
         ShowChartSettings(e.Location);
      }

      /// <summary>
      /// Disarms the drag tool and restores the arrow cursor. It runs on mouse up, key up and any
      /// key down other than Ctrl+Shift over a point, so dragging works only while those keys are
      /// held.
      /// </summary>
      private void ResetDragPoint()
      {
         if (_DragPointTool == null)
            return;

         _DragPointTool.Active = false;
         DataChart.Cursor = Cursors.Arrow;
      }

      /// <summary>
      /// Creates the nearest-point tool once and adds it to the chart. It is a solid, filled circle
      /// of size 3 that stays inactive until a series point is hovered.
      /// </summary>
      private void InitializeSeriesPointTool()
      {
         if (_SeriesPointTool != null)
            return;

         _SeriesPointTool = new NearestPoint
         {
            DrawLine = false,
            Pen = { Width = 1, Style = DashStyle.Solid },
            Brush = { Visible = true },
            Direction = NearestPointDirection.Vertical,
            Style = NearestPointStyles.Circle,
            Size = 3,
            Active = false
         };

         DataChart.Tools.Add(_SeriesPointTool);
      }

      private void ResetSeriesPointTool()
      {
         if (_SeriesPointTool == null)
            return;

         _SeriesPointTool.Active = false;
         _SeriesPointTool.Series = null;
         _SeriesPointTool.Point = 0;
      }

      /// <summary>
      /// Removes all series, empties the zoom history and undoes the zoom. It also resets the point
      /// tool and the stored hit, so no handler acts on series that no longer exist.
      /// </summary>
      private void ClearChart()
      {
         ResetSeriesPointTool();

         DataChart.Series.RemoveAllSeries();
         DataChart.Series.Clear(true);

         DataChart.Zoom.HistorySteps.Clear();
         DataChart.Zoom.Undo();

         _ChartHitPoint = Point.Empty;
         _ChartHitInfo = new ChartClickedPart();
      }

      /// <summary>
      /// Fills the grid tooltip for the hovered cell. A header shows the column's tip, and column 0
      /// also appends _ToolTipText. A data cell past column 0 shows its original value and status
      /// when they changed, or the full text of a cut string. If nothing was appended, the tooltip
      /// is left as it is.
      /// </summary>
      private void DataGrid_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
      {
         string toolTipTitle = null;
         StringBuilder toolTipText = new StringBuilder(512);

         if (e.RowIndex == -1 && e.ColumnIndex > -1)
         {
            toolTipTitle = "Column Details";
            toolTipText.Append(((ColumnInfo)_ColumnList[e.ColumnIndex]).ToolTipText + (e.ColumnIndex == 0 ? "\r\n" + _ToolTipText : string.Empty));
         }
         else if (e.RowIndex > -1 && e.ColumnIndex > 0)
         {
            ColumnInfo column = (ColumnInfo)_ColumnList[e.ColumnIndex];
            
            // Grid rows map to data through the zoom offset. For example, with offset 20, grid row
            // 3 reads _ViewIndexes[23].
            if (column.HasValueChanged(_ViewIndexes[e.RowIndex + _ZoomOffset]))
            {
               switch (column.BaseType)
               {
                  case BaseType.DateTime:
                     toolTipText.AppendFormat("Original value: {0}", CoreGlobals.FormatDateTime(column.GetOldValue(_ViewIndexes[e.RowIndex + _ZoomOffset]), _DateTimeFormat));
                     break;

                  case BaseType.Numeric:
                     double vdbl = System.Convert.ToDouble(column.GetOldValue(_ViewIndexes[e.RowIndex + _ZoomOffset]));
                     // Original numeric values flagged as missing are shown as NaN.
                     toolTipText.AppendFormat("Original value: {0}", vdbl.IsMissing() ? double.NaN.ToString() : vdbl.ToString());
                     break;

                  default:
                     toolTipText.AppendFormat("Original value: {0}", column.GetOldValue(_ViewIndexes[e.RowIndex + _ZoomOffset]));
                     break;
               }

               if (column.HasStatusChanged(_ViewIndexes[e.RowIndex + _ZoomOffset]))
               {
                  // The leading line break puts the status lines under the original value, and
                  // AppendLine separates the original status from the current one.
                  toolTipText.AppendLine("\r\nOriginal status: " +
                                         DataStatuses.GetStatusText(column.GetOldStatus(_ViewIndexes[e.RowIndex + _ZoomOffset])));
                  toolTipText.AppendFormat("Current status: {0}",
                     DataStatuses.GetStatusText(column.Statuses[_ViewIndexes[e.RowIndex + _ZoomOffset]]));
               }
            }
            else if (column.HasStatusChanged(_ViewIndexes[e.RowIndex + _ZoomOffset]))
            {
               toolTipText.AppendLine("Original status: " + DataStatuses.GetStatusText(column.GetOldStatus(_ViewIndexes[e.RowIndex + _ZoomOffset])));
               toolTipText.AppendFormat("Current status: {0}", DataStatuses.GetStatusText(column.Statuses[_ViewIndexes[e.RowIndex + _ZoomOffset]]));
            }
            else if (column.BaseType == BaseType.String && column.IsValueCut(_ViewIndexes[e.RowIndex + _ZoomOffset]))
               toolTipText.Append(column.GetValue(_ViewIndexes[e.RowIndex + _ZoomOffset]));
         }

         if (toolTipText.Length <= 0)
            return;

         _GridToolTip.Active = true;
         _GridToolTip.ToolTipTitle = toolTipTitle;
         _GridToolTip.ToolTipText = toolTipText.ToString();
      }

      private void DataGrid_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
      {
         ResetToolTips(DataChartToolTipType.Grid);
      }

      /// <summary>
      /// Handling the event cancels the failed edit and returns the cell to its previous value,
      /// instead of letting the grid raise its default error dialog.
      /// </summary>
      private void DataGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
      {
         DataGrid.CancelEdit();
      }

      /// <summary>
      /// The column converts the typed text into its own value type before the value is pushed.
      /// </summary>
      private void DataGrid_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
      {
         ((ColumnInfo)_ColumnList[e.ColumnIndex]).ParseCellValue(e);
      }

      /// <summary>
      /// Stores the edited value in the column at the data row and at the offset grid row. It then
      /// recomputes Changed, which enables Revert in the chart menu.
      /// </summary>
      private void DataGrid_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
      {
         ((ColumnInfo)_ColumnList[e.ColumnIndex]).SetValue(_ViewIndexes[e.RowIndex + _ZoomOffset], e.RowIndex + _ZoomOffset, e.Value);
         Changed = HasChanged();
      }

      #endregion
   }
}
