/*
 * Handles mouse, keyboard and zoom events for the series chart and builds the right-click menus
 * for both the chart and the grid. Mouse down and up run a chart hit test and store the result in
 * shared fields (_ChartHitInfo, _ChartHitPoint, _HitOrigin). ShowChartMenu, the key handlers and
 * the drag tool all read those fields. Zooming sets _ZoomOffset, so a chart point index maps to
 * grid row (point index − offset). Dragging a point is possible only while Ctrl+Shift is held over
 * an editable point. Mouse movement drives a nearest-point marker and a tooltip.
 */
using System;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;
using System.Data;

using Ixbetia.WinACL;
using Steema.TeeChart;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;

using XtremeCommandBars;
using static XtremeCommandBars.XTPControlType;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Dialogs;
using ObteTo.DataLibrary;
using ObteTo.Gdm.Controls;
using Ixbetia;

namespace ObteTo.Gdm.Extensibility
{
  public partial class SeriesDataChart : UserControl, IDataChartExt
  {
    #region Context Menu 

    /// <summary>
    /// Builds the chart popup from the hit recorded by the mouse handlers. The flags of the hit
    /// series decide which items appear and which are enabled. Commands run through the ExecCommand
    /// and UpdateCommand callbacks passed to ShowPopup.
    /// </summary>
    private void ShowChartMenu()
    {
      // Returning here leaves the hit info as the mouse handlers set it; it is not reset.
      if (!Initialized || DisableMenu) return;

      // ASeries is null when the click missed every series, and whatever flags GetColAttributes
      // returns for that case drive every enable state below.
      var attributes = GetColAttributes(_ChartHitInfo.ASeries);

      var popup = Dialogs.CmdPopup;
      // The popup is shared through Dialogs.CmdPopup, so it is cleared before use to drop items
      // left from an earlier menu.
      popup.Clear();

      if (!ReportMode)
        popup.AddEx(xtpControlButton, CmdIds.Range, "&Range Picker...");
       
      if (!PreviewMode)
      {
         // Both branches use the same Convert command id and differ only in label; the "Apply"
         // variant is disabled unless the series has the CanConvert flag.
         if (attributes.HasFlag(DataChartAttribute.Conversion))
           popup.AddEx(xtpControlButton, CmdIds.Convert, "Edit &Conversion...", CommandBarControlOption.BeginGroup);
         else
           popup.AddEx(xtpControlButton, CmdIds.Convert, "Apply &Conversion...", CommandBarControlOption.BeginGroup).Enabled = attributes.HasFlag(DataChartAttribute.CanConvert);

         // The formula item is added only when the series already carries the Formula flag.
         if (attributes.HasFlag(DataChartAttribute.Formula))
           popup.AddEx(xtpControlButton, 905, attributes.HasFlag(DataChartAttribute.Formula) ? "Edit &Formula..." : "Apply &Formula...");
      }

      popup.AddEx(xtpControlButton, CmdIds.ChartSettings, "&Settings...", CommandBarControlOption.BeginGroup);

      // The helpers receive this chart so the submenus can reflect its current type, theme and
      // palette.
      DataCharts.AddChartTypes(popup.AddEx(xtpControlButtonPopup, CmdIds.ChartType, "&Type"), this);
      DataCharts.AddChartThemes(popup.AddEx(xtpControlButtonPopup, CmdIds.ChartTheme, "&Theme"), this);
      DataCharts.AddChartPalettes(popup.AddEx(xtpControlButtonPopup, CmdIds.ChartPalette, "&Palette"), this);

      // The color picker is offered only when the right-click landed on a series.
      if (_ChartHitInfo.Part == ChartClickedPartStyle.Series)
        Dialogs.CreateColorSelector(popup.AddEx(xtpControlButtonPopup, CmdIds.PenColor, "&Color"), CommandBarControlOption.Toggleable | CommandBarControlOption.Toggleable);

      var viewMenu = popup.AddEx(xtpControlButtonPopup, 0, "&View");
      if (!DisableView)
      {
        viewMenu.AddEx(xtpControlButton, CmdIds.Chart, "&Chart", CommandBarControlOption.Toggleable);
        DataCharts.AddGridPlacements(viewMenu.AddEx(xtpControlSplitButtonPopup, CmdIds.Grid, "&Grid", CommandBarControlOption.Toggleable), this);
      }

      // Legends, labels and 3D options apply only when the chart pane is visible, either alone or
      // together with the grid.
      if (_ViewMode == DataChartViewMode.Chart || _ViewMode == DataChartViewMode.Both)
      {
        viewMenu.AddEx(xtpControlButton, CmdIds.Legends, "&Legends", CommandBarControlOption.BeginGroup | CommandBarControlOption.Toggleable);
        viewMenu.AddEx(xtpControlButton, CmdIds.Labels, "&Labels", CommandBarControlOption.Toggleable);
        viewMenu.AddEx(xtpControlButton, CmdIds.View3D, "&3D View", CommandBarControlOption.BeginGroup | CommandBarControlOption.Toggleable);
        viewMenu.AddEx(xtpControlButton, CmdIds.FreeRotate, "&Free Rotate", CommandBarControlOption.Toggleable);
      }

      viewMenu.AddEx(xtpControlButton, CmdIds.Actions, "&Actions", CommandBarControlOption.BeginGroup | CommandBarControlOption.Toggleable);
      viewMenu.AddEx(xtpControlButton, CmdIds.Statuses, "&Statuses", CommandBarControlOption.Toggleable);
      if (SupportsLiveUpdates)
        viewMenu.AddEx(xtpControlButton, CmdIds.LiveDataUpdates, "&Live Updates", CommandBarControlOption.Toggleable);
      viewMenu.AddEx(xtpControlButton, CmdIds.ExtendedRange, "&Extended Range", CommandBarControlOption.BeginGroup | CommandBarControlOption.Toggleable);

      if (!PreviewMode)
      {
        popup.AddEx(xtpControlButton, CmdIds.CopyUri, "Copy Uri", CommandBarControlOption.BeginGroup);
        popup.AddEx(xtpControlButton, CmdIds.PasteUri, "Paste Uri");
      }

      popup.AddEx(xtpControlButton, CmdIds.ChartToPicture, "Copy as &Picture", CommandBarControlOption.BeginGroup);
      popup.AddEx(xtpControlButton, CmdIds.ExportToExcel, "&Export to Excel");

      // In preview mode this block is skipped, and outside report mode only an always-enabled
      // Remove All is added instead.
      if (!PreviewMode)
      {
        popup.AddEx(xtpControlButton, CmdIds.CorrectionReport, "C&orrection Report");
        // With a series hit, Revert depends on that series' Changed flag; otherwise it uses the
        // whole control's Changed state. Save follows the same rule.
        popup.AddEx(xtpControlButton, CmdIds.Revert, "Re&vert", CommandBarControlOption.BeginGroup).Enabled = _ChartHitInfo.ASeries != null ? attributes.HasFlag(DataChartAttribute.Changed) : Changed;

        // Refresh needs at least one series, and a Static series cannot be refreshed.
        if (!ReportMode)
          popup.AddEx(xtpControlButton, CmdIds.Refresh, "&Refresh").Enabled = _SeriesList.Count > 0 && !attributes.HasFlag(DataChartAttribute.Static);

        popup.AddEx(xtpControlButton, CmdIds.Save, "Save", CommandBarControlOption.BeginGroup).Enabled = _ChartHitInfo.ASeries != null ? attributes.HasFlag(DataChartAttribute.Changed) : Changed;

        var saveMenu = popup.AddEx(xtpControlPopup, CmdIds.SaveAs, "Save To");
        // Save To needs a specific series under the cursor; a click on the background leaves it
        // disabled.
        saveMenu.Enabled = _ChartHitInfo.ASeries != null && !attributes.HasFlag(DataChartAttribute.Static);
        saveMenu.AddEx(xtpControlButton, CmdIds.NewModel, "&New Model...");
        saveMenu.AddEx(xtpControlButton, CmdIds.Model, "&Existing Model...");

        if (!ReportMode)
        {
          popup.AddEx(xtpControlButton, CmdIds.Delete, "Remove", CommandBarControlOption.BeginGroup).Enabled = _ChartHitInfo.Part == ChartClickedPartStyle.Series && !attributes.HasFlag(DataChartAttribute.Static);
          // Remove All is enabled only for an explicit fixed range, one that is not default,
          // open-ended or relative.
          popup.AddEx(xtpControlButton, CmdIds.DeleteAll, "Remove All").Enabled = !_Range.IsDefault && !_Range.IsOpenEnded && !_Range.IsRelative;
        }
      }
      else
        if (!ReportMode)
          popup.AddEx(xtpControlButton, CmdIds.DeleteAll, "Remove All", CommandBarControlOption.BeginGroup);

      popup.AddEx(xtpControlButton, CmdIds.Properties, "&Properties", CommandBarControlOption.BeginGroup).Enabled = _ChartHitInfo.Part == ChartClickedPartStyle.Series && !attributes.HasFlag(DataChartAttribute.Static);

      // Action states are set before the popup shows; the update callback keeps them current while
      // it is open.
      IdeMenus.UpdateActions(popup.Controls, UpdateCommand);
      popup.ShowPopup(c => ExecCommand(new IdeCmdExecuteEventArgs(c)), c => UpdateCommand(new IdeCmdUpdateEventArgs(c)));
      // Clearing the popup and the hit info afterwards keeps later commands from acting on a stale
      // series.
      popup.Clear();

      _ChartHitPoint = Point.Empty;
      _ChartHitInfo = new ChartClickedPart();
    }

    #endregion

    #region Grid Menu 

    /// <summary>
    /// Builds the grid popup along the same lines as the chart menu, driven by _GridHitInfo's
    /// column and row. It adds a Change Status submenu and Copy Table instead of Copy as Picture.
    /// The grid hit info is not reset afterwards.
    /// </summary>
    private void ShowGridMenu()
    {
      if (!Initialized || DisableMenu) return;

      var attributes = GetColAttributes(_GridHitInfo.ColumnIndex);
      // Both checks are computed before the shared popup is cleared and rebuilt.
      var changeStatus = CanChangeStatuses();
      var revertChanges = CanRevertChanges();

      var popup = Dialogs.CmdPopup;
      popup.Clear();

      if (!ReportMode)
        popup.AddEx(xtpControlButton, CmdIds.Range, "&Range Picker...");

      if (!PreviewMode)
      {
        if (attributes.HasFlag(DataChartAttribute.Conversion))
          popup.AddEx(xtpControlButton, CmdIds.Convert, "Edit &Conversion...", CommandBarControlOption.BeginGroup);
        else
          popup.AddEx(xtpControlButton, CmdIds.Convert, "Apply &Conversion...", CommandBarControlOption.BeginGroup).Enabled = attributes.HasFlag(DataChartAttribute.CanConvert);

        if (attributes.HasFlag(DataChartAttribute.Formula))
          popup.AddEx(xtpControlButton, 905, attributes.HasFlag(DataChartAttribute.Formula) ? "Edit &Formula..." : "Apply &Formula...");

        var statuses = popup.AddEx(xtpControlButtonPopup, CmdIds.ChangeStatuses, "Change Status", CommandBarControlOption.BeginGroup);
        // The assignment inside the condition sets Enabled. The submenu is filled only when the
        // selection allows status changes and the policy allows status updates.
        if (statuses.Enabled = changeStatus && PolicyControl.CanUpdateDataStatuses())
        {
          // The current states of the selected cells are gathered so the status commands can show
          // them.
          QuerySelStatuses(out var checkState, out var actionState, out var deliverState, out var decimals, out var percent);

          DataChartsExt.AddDataStatusCmds(statuses, PolicyControl, checkState, actionState, deliverState, decimals, percent);
        }
      }

      // Row −1 is the header row, so Color appears only when a charted column's header was
      // clicked.
      if (_GridHitInfo.RowIndex == -1 && attributes.HasFlag(DataChartAttribute.HasChart))
        Dialogs.CreateColorSelector(popup.AddEx(xtpControlButtonPopup, CmdIds.PenColor, "&Color"), CommandBarControlOption.Toggleable | CommandBarControlOption.Toggleable);

      var viewMenu = popup.AddEx(xtpControlButtonPopup, 0, "&View");
      // View begins a new group only when Color was not added just before it; otherwise the two
      // share a group.
      viewMenu.BeginGroup = _GridHitInfo.RowIndex != -1 || !attributes.HasFlag(DataChartAttribute.HasChart);

      if (!DisableView)
      {
        viewMenu.AddEx(xtpControlButton, CmdIds.Chart, "&Chart", CommandBarControlOption.Toggleable);
        DataCharts.AddGridPlacements(viewMenu.AddEx(xtpControlSplitButtonPopup, CmdIds.Grid, "&Grid", CommandBarControlOption.Toggleable), this);
      }

      viewMenu.AddEx(xtpControlButton, CmdIds.Actions, "&Actions", CommandBarControlOption.BeginGroup | CommandBarControlOption.Toggleable);
      viewMenu.AddEx(xtpControlButton, CmdIds.Statuses, "&Statuses", CommandBarControlOption.Toggleable);

      if (SupportsLiveUpdates)
        viewMenu.AddEx(xtpControlButton, CmdIds.LiveDataUpdates, "&Live Updates", CommandBarControlOption.Toggleable);

      viewMenu.AddEx(xtpControlButton, CmdIds.ExtendedRange, "&Extended Range", CommandBarControlOption.BeginGroup | CommandBarControlOption.Toggleable);

      if (!PreviewMode)
      {
        popup.AddEx(xtpControlButton, CmdIds.CopyUri, "Copy Uri", CommandBarControlOption.BeginGroup);
        popup.AddEx(xtpControlButton, CmdIds.PasteUri, "Paste Uri");
      }

      popup.AddEx(xtpControlButton, CmdIds.CopyTable, "Copy Table", CommandBarControlOption.BeginGroup);
      popup.AddEx(xtpControlButton, CmdIds.ExportToExcel, "&Export to Excel");

      if (!PreviewMode)
      {
        popup.AddEx(xtpControlButton, CmdIds.CorrectionReport, "C&orrection Report");
        popup.AddEx(xtpControlButton, CmdIds.Revert, "Re&vert", CommandBarControlOption.BeginGroup).Enabled = revertChanges;

        if (!ReportMode)
          popup.AddEx(xtpControlButton, CmdIds.Refresh, "&Refresh").Enabled = _ColumnList.Count > 1 && !attributes.HasFlag(DataChartAttribute.Static);

        popup.AddEx(xtpControlButton, CmdIds.Save, "Save", CommandBarControlOption.BeginGroup).Enabled = _GridHitInfo.ColumnIndex > 0 ? attributes.HasFlag(DataChartAttribute.Changed) : Changed;

        var saveMenu = popup.AddEx(xtpControlPopup, CmdIds.SaveAs, "Save To");
        saveMenu.Enabled = _GridHitInfo.ColumnIndex > 0 && !attributes.HasFlag(DataChartAttribute.Static);
        saveMenu.AddEx(xtpControlButton, CmdIds.NewModel, "&New Model...");
        saveMenu.AddEx(xtpControlButton, CmdIds.Model, "&Existing Model...");

        if (!ReportMode)
        {
          // Remove and Properties need a column that has data and is not Static.
          popup.AddEx(xtpControlButton, CmdIds.Delete, "Remove", CommandBarControlOption.BeginGroup).Enabled = attributes.HasFlag(DataChartAttribute.HasData) && !attributes.HasFlag(DataChartAttribute.Static);
          popup.AddEx(xtpControlButton, CmdIds.DeleteAll, "Remove All");
        }
      }
      else
        if (!ReportMode)
          popup.AddEx(xtpControlButton, CmdIds.DeleteAll, "Remove All", CommandBarControlOption.BeginGroup);

      popup.AddEx(xtpControlButton, CmdIds.Properties, "&Properties", CommandBarControlOption.BeginGroup).Enabled = attributes.HasFlag(DataChartAttribute.HasData) && !attributes.HasFlag(DataChartAttribute.Static);

      IdeMenus.UpdateActions(popup.Controls, UpdateCommand);
      popup.ShowPopup(c => ExecCommand(new IdeCmdExecuteEventArgs(c)), c => UpdateCommand(new IdeCmdUpdateEventArgs(c)));
      popup.Clear();
    }

    #endregion 

    #region Chart Methods 

    /// <summary>
    /// Records the hit for later use. Shift+left click on a series point selects the matching grid
    /// cell, and a right click without Shift opens the chart menu.
    /// </summary>
    private void DataChart_MouseUp(object sender, MouseEventArgs e)
    {
      _ChartHitPoint = e.Location;
      _ChartHitInfo = DataChart.HitTest(e.Location);

      _HitOrigin = DataChartViewMode.Chart;

      // Any mouse release ends point dragging, so the drag tool is off until Ctrl+Shift is pressed
      // again.
      ResetDragPoint();

      if (e.Button == MouseButtons.Left && GdmGlobals.IsShiftPressed && _SeriesList.Count > 0)
      {
        // Rejects clicks off a series, negative point indexes, points before the zoom offset (they
        // have no grid row) and smoothed Custom series.
        if (_ChartHitInfo.Part != ChartClickedPartStyle.Series || _ChartHitInfo.PointIndex <= -1 || _ChartHitInfo.PointIndex - _ZoomOffset <= -1 || _ChartHitInfo.ASeries is Custom && (_ChartHitInfo.ASeries as Custom).Smoothed)
          return;
       
        // The grid row is point index minus zoom offset: point 57 with offset 50 selects row 7.
        DataGrid.EnsureRowVisible(_ChartHitInfo.PointIndex - _ZoomOffset);
        DataGrid.CurrentCell = DataGrid[FindColumnIndex(_ChartHitInfo.ASeries), _ChartHitInfo.PointIndex - _ZoomOffset];
      }
      else if (e.Button == MouseButtons.Right && !GdmGlobals.IsShiftPressed)
        ShowChartMenu();
    }

    /// <summary>
    /// Keeps the grid rows in step with the chart's visible range after a zoom. The first series is
    /// the reference for every column.
    /// </summary>
    private void DataChart_Zoomed(object sender, EventArgs e)
    {
      if (_SeriesList == null || _SeriesList.Count == 0)
        return;

      using (new WaitCursor())
      {
        // Refreshing first lets the series' visible indexes reflect the new zoom before they are
        // read.
        DataChart.Refresh();

        // A first visible index of 0 is handled like no zoom: offset 0 and every view row shown.
        if (_SeriesList[0].FirstVisibleIndex > 0)
        {
          _ZoomOffset = _SeriesList[0].FirstVisibleIndex;
          // The count is last minus first plus one. For example, visible indexes 50..60
          // give 11 rows, so the last visible point has a grid row. A negative count is
          // clamped to zero rows.
          var rowCount = _SeriesList[0].LastVisibleIndex - _ZoomOffset + 1;

          DataGrid.RowCount = rowCount > -1 ? rowCount : 0;
        }
        else
        {
          _ZoomOffset = 0;
          DataGrid.RowCount = _ViewIndexes.Count;
        }

        DataGrid.Refresh();
        // After the row count changes, the grid scrolls back to its first row.
        ScrollToView(0);
      }
    }

    /// <summary>
    /// Holding Ctrl+Shift over a series point enables dragging only if that value may be changed;
    /// any other key state turns dragging off.
    /// </summary>
    private void DataChart_KeyDown(object sender, KeyEventArgs e)
    {
      if (_DragPointTool == null)
        return;

      if (e.Control && e.Shift && _ChartHitInfo.Part == ChartClickedPartStyle.Series && _ChartHitInfo.ASeries != null && _ChartHitInfo.PointIndex > -1)
      {
        var colIndex = FindColumnIndex(_ChartHitInfo.ASeries);
        // The chart point index is mapped through _ViewIndexes to the underlying data index that
        // CanChangeValue expects.
        _DragPointTool.Active = CanChangeValue(colIndex, _ViewIndexes[_ChartHitInfo.PointIndex]);
      }
      else
        ResetDragPoint();
    }

    /// <summary>
    /// Releasing any key turns dragging off. Alt+F5 reloads data when more than one column exists.
    /// </summary>
    private void DataChart_KeyUp(object sender, KeyEventArgs e)
    {
      ResetDragPoint();

      if (_ColumnList.Count > 1 && e.Modifiers == Keys.Alt && e.KeyCode == Keys.F5)
        ReloadData();
    }

    /// <summary>
    /// Writes the dragged point's new Y into the grid cell for that column. The row is index minus
    /// zoom offset, so the grid edit path handles the change.
    /// </summary>
    private void DragPointTool_DragPoint(DragPoint sender, int index)
    {
      if (_ChartHitInfo.Part != ChartClickedPartStyle.Series || _ChartHitInfo.ASeries == null || index - _ZoomOffset <= -1)
        return;

      var column = (ColumnInfo)_ColumnList[FindColumnIndex(_ChartHitInfo.ASeries)];

      // Read-only columns ignore the drag, and the value is rounded to two decimals, so 3.14159
      // becomes 3.14.
      if (!column.ReadOnly)
        DataGrid[column.Index, index - _ZoomOffset].Value = Math.Round(_ChartHitInfo.ASeries[index].Y, 2);
    }

    /// <summary>
    /// Records the hit on press as well as on release, so key handlers and the drag tool see the
    /// point under the cursor while the button is held.
    /// </summary>
    private void DataChart_MouseDown(object sender, MouseEventArgs e)
    {
      _ChartHitPoint = e.Location;
      _ChartHitInfo = DataChart.HitTest(e.Location);
      _HitOrigin = DataChartViewMode.Chart;
    }

    #endregion

    #region ToolTip Functions 

    /// <summary>
    /// Moves the nearest-point marker over the hovered series and shows a tooltip for it. If the
    /// tooltip is already visible, a move to a new location hides it and clears the marker, and the
    /// next move shows it again.
    /// </summary>
    private void DataChart_MouseMove(object sender, MouseEventArgs e)
    {
      // Repeated events at the stored tip location, or a chart with no series, change nothing.
      if (_ChartTipHit.Equals(e.Location) || _SeriesList.Count == 0)
        return;

      var hitInfo = DataChart.HitTest(e.Location);

      if (hitInfo.Part == ChartClickedPartStyle.Series && hitInfo.ASeries != null)
      {
        var atChartTipOwner = (ColumnInfo)_ColumnList[FindColumnIndex(hitInfo.ASeries)];

        // The marker is recolored and retargeted only when the hovered series changes, taking its
        // pen and brush color from that series.
        if (_SeriesPointTool.Series == null || !_SeriesPointTool.Series.Equals(hitInfo.ASeries))
        {
          _SeriesPointTool.Pen.Color = hitInfo.ASeries.Color;
          _SeriesPointTool.Brush.Color = hitInfo.ASeries.Color;
          _SeriesPointTool.Series = hitInfo.ASeries;
          _SeriesPointTool.Active = true;
        }

        _SeriesPointTool.Point = hitInfo.PointIndex;

        if (!_ChartToolTip.IsVisible)
        {
          _ChartTipHit = e.Location;
          _ChartToolTip.Active = true;
          _ChartToolTip.ToolTipTitle = "Series Details";

          string tipText = atChartTipOwner.ToolTipText;

          if (hitInfo.PointIndex > -1)
          {
            // Smoothed Custom series get no Index or Value lines. For other series the index text
            // comes from _Indexes through _ViewIndexes, formatted with _IndexFormat.
            if (!(hitInfo.ASeries is Custom) || !((hitInfo.ASeries as Custom).Smoothed))
              tipText += String.Format("\r\nIndex: {0}\r\nValue: {1}", _Indexes[_ViewIndexes[hitInfo.PointIndex]].ToString(_IndexFormat), atChartTipOwner.GetValue(_ViewIndexes[hitInfo.PointIndex]));
          }

          _ChartToolTip.ToolTipText = tipText;
        }
        else
          DataChart_MouseLeave(DataChart, EventArgs.Empty);
      }
      else
        DataChart_MouseLeave(DataChart, EventArgs.Empty);
    }

    /// <summary>
    /// Hides the chart tooltip and marker and clears the stored tip location, so the next move over
    /// a series shows the tooltip again.
    /// </summary>
    private void DataChart_MouseLeave(object sender, EventArgs e)
    {
      ResetToolTips(DataChartToolTipType.Chart);
      ResetSeriesPointTool();

      _ChartTipHit = Point.Empty;
    }

    private void DataChart_MouseWheel(object sender, MouseEventArgs e)
    {
      if (_SeriesList.Count > 0)
      {
        // The bounds test compares against the chart's location and size; wheel up zooms to 110
        // percent and wheel down to 90 percent.
        if (e.X >= DataChart.Location.X && e.X <= DataChart.Size.Width && e.Y >= DataChart.Location.Y && e.Y <= DataChart.Size.Height)
          DataChart.Zoom.ZoomPercent(e.Delta > 0 ? 110 : 90);
      }
    }

    private void DataChart_MouseDoubleClick(object sender, MouseEventArgs e)
    {
      ShowChartSettings(e.Location);
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Does nothing when no drag tool exists; otherwise it deactivates the tool and restores the
    /// arrow cursor.
    /// </summary>
    private void ResetDragPoint()
    {
      if (_DragPointTool == null)
        return;

      _DragPointTool.Active = false;
      DataChart.Cursor = Cursors.Arrow;
    }

    /// <summary>
    /// Creates the nearest-point marker only once and adds it to the chart's tools. It stays
    /// inactive until the mouse first hovers a series.
    /// </summary>
    private void InitializeSeriesPointTool()
    {
      if (_SeriesPointTool != null)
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

    #endregion
  }
}
