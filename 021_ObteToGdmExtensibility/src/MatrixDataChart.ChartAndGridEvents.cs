using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ObteTo.DataLibrary;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.UI;
using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;
using Ixbetia.WinACL;
using XtremeCommandBars;
using Point = System.Drawing.Point;

namespace ObteTo.Gdm.Extensibility
{
  /// <summary>
  /// Extension of <see cref="MatrixData"/>
  /// </summary>
  public partial class MatrixDataChart : UserControl, IDataChartExt
  {
    #region properties

    /// <summary>
    /// Gets base type attributes
    /// </summary>
    [Browsable(false)]
    public BaseTypeAttribute BaseTypeAttributes => BaseTypeAttribute.Matrix;

    /// <summary>
    /// Gets data chart attributes
    /// </summary>
    [Browsable(false)]
    public DataChartAttribute DataChartAttributes => _Attributes;

    /// <summary>
    /// Gets if data has been changed
    /// </summary>
    [Browsable(false)]
    public bool Changed
    {
      // Changed is true when the matrix values report changes or the local _Changed flag is set,
      // whichever holds.
      get => HasChanged() || _Changed;
      // Assignments are ignored, so Changed can only be read from the data and the _Changed field.
      protected internal set { }
    }

    /// <summary>
    /// Gets number of series
    /// </summary>
    [Browsable(false)]
    public int SeriesCount => _SeriesList.Count;

    /// <summary>
    /// Gets number of columns
    /// </summary>
    [Browsable(false)]
    public int ColumnCount => _ColumnList.Count;

    /// <summary>
    /// Gets display name
    /// </summary>
    [Browsable(false)]
    public string DisplayName => "Matrices";

    /// <summary>
    /// Gets or sets restricted option
    /// </summary>
    [DefaultValue(false)]
    public bool Restricted
    {
      get => _Options.HasFlag(DataChartOption.Restricted);
      set => _Options = value ? _Options | DataChartOption.Restricted : _Options & ~DataChartOption.Restricted;
    }

    /// <summary>
    /// Gets or sets live updates option
    /// </summary>
    [DefaultValue(false)]
    public bool LiveUpdates
    {
      get => _Options.HasFlag(DataChartOption.LiveUpdates);
      set
      {
        // Setting the current value is ignored, so ToggleLiveUpdates runs only on a real change
        // and only after the flag is updated.
        if (value == LiveUpdates)
          return;
        _Options = value ? _Options | DataChartOption.LiveUpdates : _Options & ~DataChartOption.LiveUpdates;
        ToggleLiveUpdates();
      }
    }

    /// <summary>
    /// Gets or sets disable menu option
    /// </summary>
    [DefaultValue(false)]
    public bool DisableMenu
    {
      get => _Options.HasFlag(DataChartOption.DisableMenu);
      set => _Options = value ? _Options | DataChartOption.DisableMenu : _Options & ~DataChartOption.DisableMenu;
    }

    /// <summary>
    /// Gets or sets disable view option
    /// </summary>
    [DefaultValue(false)]
    public bool DisableView
    {
      get => _Options.HasFlag(DataChartOption.DisableView);
      set => _Options = value ? _Options | DataChartOption.DisableView : _Options & ~DataChartOption.DisableView;
    }

    /// <summary>
    /// Gets or sets report mode option
    /// </summary>
    [DefaultValue(false)]
    public bool ReportMode
    {
      get => _Options.HasFlag(DataChartOption.ReportMode);
      set
      {
        if (value == ReportMode)
          return;
        _Options = value ? _Options | DataChartOption.ReportMode : _Options & ~DataChartOption.ReportMode;
        // Report mode turns on preview mode, and preview mode turns on ReadOnly. Clearing report
        // or preview mode does not undo these.
        if (value)
          PreviewMode = true;
      }
    }

    /// <summary>
    /// Gets or sets preview mode option
    /// </summary>
    [DefaultValue(false)]
    public bool PreviewMode
    {
      get => _Options.HasFlag(DataChartOption.PreviewMode);
      set
      {
        if (value == PreviewMode)
          return;
        _Options = value ? _Options | DataChartOption.PreviewMode : _Options & ~DataChartOption.PreviewMode;
        if (value)
          ReadOnly = true;
      }
    }

    #endregion

    #region event handlers

    #region chart

    /// <summary>
    /// Mouse up event handler to chart
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void DataChart_MouseUp(object sender, MouseEventArgs e)
    {
      // The hit point and hit info are stored before the menu opens, so menu commands can act on
      // the clicked part.
      _ChartHitPoint = e.Location;
      _ChartHitInfo = DataChart.HitTest(e.Location);
      _HitOrigin = DataChartViewMode.Chart;
      // Shift with a left click on a chart that has series does nothing here and skips the menu
      // check.
      if ((e.Button == MouseButtons.Left) && GdmGlobals.IsShiftPressed && _SeriesList.Count > 0)
        return;
      // Shift with a right click does not open the menu.
      if ((e.Button == MouseButtons.Right) && !GdmGlobals.IsShiftPressed)
        ShowChartMenu();
    }

    /// <summary>
    /// Mouse down event handler to chart
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void DataChart_MouseDown(object sender, MouseEventArgs e)
    {
      _ChartHitPoint = e.Location;
      _ChartHitInfo = DataChart.HitTest(e.Location);
      _HitOrigin = DataChartViewMode.Chart;
    }

    /// <summary>
    /// Mouse move event handler to chart
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void DataChart_MouseMove(object sender, MouseEventArgs e)
    {
      //// Check if mouse is at current tooltip location
      if (_ChartTipHit.Equals(e.Location) || _SeriesList.Count == 0)
        return;

      //// Check if mouse has hits a series
      ChartClickedPart hitInfo = DataChart.HitTest(e.Location);
      // The highlight and tooltip only follow a hit on a series; any other part clears them
      // through the leave handler.
      if (hitInfo.Part == ChartClickedPartStyle.Series && hitInfo.ASeries != null)
      {
        //// Check if new series point tool needs to be initialized
        if (_SeriesPointTool.Series == null || !_SeriesPointTool.Series.Equals(hitInfo.ASeries))
        {
          // The tool is set up again only when the hovered series changes, taking that series'
          // colour.
          _SeriesPointTool.Pen.Color = hitInfo.ASeries.Color;
          _SeriesPointTool.Brush.Color = hitInfo.ASeries.Color;
          _SeriesPointTool.Series = hitInfo.ASeries;
          _SeriesPointTool.Active = true;
        }

        //// Assign series point tool point
        _SeriesPointTool.Point = hitInfo.PointIndex;

        //// Check if series tool tip needs to be activated
        if (!_ChartToolTip.IsVisible)
        {
          // Storing the location lets MouseMove return early while the pointer stays on the same
          // spot.
          _ChartTipHit = e.Location;
          _ChartToolTip.Active = true;
          _ChartToolTip.ToolTipTitle = "Model Details";
          string toolTipText = GetToolTipText();
          // PointIndex is -1 when the hit is on no single point, so no value is added.
          if (hitInfo.PointIndex > -1)
          {
            // Smoothed Custom series show no point value.
            if (!(hitInfo.ASeries is Custom) || !((Custom) hitInfo.ASeries).Smoothed)
              toolTipText += $"\r\nValue: {hitInfo.ASeries[hitInfo.PointIndex].Y}";
          }
          _ChartToolTip.ToolTipText = toolTipText;
        }
        else
          DataChart_MouseLeave(DataChart, EventArgs.Empty);
      }
      else
        DataChart_MouseLeave(DataChart, EventArgs.Empty);
    }

    /// <summary>
    /// Mouse leave event handler to chart
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void DataChart_MouseLeave(object sender, EventArgs e)
    {
      //// Reset tool tips
      ResetToolTips(DataChartToolTipType.Chart);

      //// Reset series point tool
      ResetSeriesPointTool();

      //// Reset tool tip hit
      _ChartTipHit = Point.Empty;
    }

    /// <summary>
    /// Mouse scroll event handler to chart
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void DataChart_MouseWheel(object sender, MouseEventArgs e)
    {
      // Zoom applies only when series exist and the pointer lies within the chart bounds.
      if (_SeriesList.Count <= 0 || e.X < DataChart.Location.X || e.X > DataChart.Size.Width || e.Y < DataChart.Location.Y || e.Y > DataChart.Size.Height)
        return;
      // Each wheel notch zooms in to 110% or out to 90%.
      DataChart.Zoom.ZoomPercent(e.Delta > 0 ? 110 : 90);
    }

    /// <summary>
    /// Mouse double click event handler to chart
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void DataChart_MouseDoubleClick(object sender, MouseEventArgs e)
    {
      ShowChartSettings(e.Location);
    }

    /// <summary>
    /// Get axis label event handler to chart
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void DataChart_GetAxisLabel(object sender, GetAxisLabelEventArgs e)
    {
      if (sender.Equals(DataChart.Axes.Bottom))
      {
        //// Get label value
        double labelValue = Microsoft.VisualBasic.Conversion.Val(e.LabelText);
        // ReSharper disable once InconsistentNaming
        int intValue = Convert.ToInt32(labelValue);
        // Axis ticks are 1-based matrix positions, so zero, negative and fractional ticks keep
        // their numeric label.
        if (intValue <= 0 || intValue != labelValue)
          return;

        //// Convert to 0-based axis based on matrix format
        intValue = Math.Abs(intValue - 1);
        // Ticks beyond the last column keep their numeric text rather than indexing past
        // ColumnNames.
        if (intValue.IsBetween(0, _MatrixData.ColumnCount - 1))
          e.LabelText = _MatrixData.ColumnNames[intValue];
      }
      else if (sender.Equals(DataChart.Axes.Depth))
      {
        //// Get label value
        double labelValue = Microsoft.VisualBasic.Conversion.Val(e.LabelText);
        // ReSharper disable once InconsistentNaming
        int intValue = Convert.ToInt32(labelValue);
        // This applies the same 1-based rule as the bottom axis, here for rows on the depth axis.
        if (intValue <= 0 || intValue != labelValue)
          return;

        //// Convert to 0-based axis based on matrix format
        intValue = Math.Abs(intValue - 1);
        // Ticks beyond the last row keep their numeric text. For example, tick 1 maps to
        // RowNames[0].
        if (intValue.IsBetween(0, _MatrixData.RowCount - 1))
          e.LabelText = _MatrixData.RowNames[intValue];
      }
    }

    #endregion

    #region grid

    /// <summary>
    /// Mouse up event handler to grid
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void DataGrid_MouseUp(object sender, MouseEventArgs e)
    {
      // Save information about grid hit
      _GridHitInfo = DataGrid.HitTest(e.X, e.Y);
      _HitOrigin = DataChartViewMode.Grid;

      // Check if right mouse button was pressed
      if (e.Button == MouseButtons.Right)
        ShowGridMenu();
    }

    /// <summary>
    /// Key up event handler to grid
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void DataGrid_KeyUp(object sender, KeyEventArgs e)
    {
      // The Apps key opens the grid menu as a right click would.
      if (e.KeyCode == Keys.Apps)
        DataGrid.SimulateMenuEvent(e, DataGrid_MouseUp);
    }

    /// <summary>
    /// Cell mouse hit event handler to grid
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void DataGrid_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
    {
      // The header cell of the parameter column (row -1, column 0) shows the model details.
      if (e.RowIndex == -1 && e.ColumnIndex == 0)
      {
        _GridToolTip.Active = true;
        _GridToolTip.ToolTipTitle = "Model Details";
        _GridToolTip.ToolTipText = GetToolTipText();
      }
      else if (e.RowIndex > -1 && e.ColumnIndex > 0 && _MatrixData.Values.HasChanged(_MatrixData.IndexOf(e.ColumnIndex - 1, e.RowIndex)))
      {
        _GridToolTip.Active = true;
        _GridToolTip.ToolTipTitle = null;
        // The original value is looked up with the same column - 1 mapping used for reading
        // values.
        double value = _MatrixData.Values.OldValue(_MatrixData.IndexOf(e.ColumnIndex - 1, e.RowIndex));
        // A missing original value is shown as NaN.
        _GridToolTip.ToolTipText = !value.IsMissing() ? "Original value: " + value : "Original value: " + double.NaN;
      }
    }

    /// <summary>
    /// Cell mouse leave event handler to grid
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void DataGrid_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
    {
      ResetToolTips(DataChartToolTipType.Grid);
    }

    /// <summary>
    /// Cell paint event handler to grid
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void DataGrid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
    {
      //// Check if there is any live indexes
      if (e.RowIndex < 0 || e.ColumnIndex < 1 || _LiveIndexes.Count == 0)
        return;

      //// Get value index
      int columnIndex = _MatrixData.IndexOf(e.ColumnIndex - 1, e.RowIndex);

      //// Check if cell has live item
      if (!_LiveIndexes.Contains(columnIndex))
        return;

      //// Paint cell background
      e.PaintBackground(e.ClipBounds, true);

      //// Draw value status
      _Statuses.DrawLiveIndex(e);

      //// Paint content
      e.PaintContent(e.ClipBounds);

      //// Handled!
      e.Handled = true;
    }

    /// <summary>
    /// Cell formatting event handler to grid
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void DataGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
      e.SetCellFormat();
    }

    /// <summary>
    /// Cell retrive event handler to grid
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void DataGrid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
    {
      if (e.RowIndex < 0)
        return;

      if (e.ColumnIndex == 0) // Parameter
      {
        e.Value = _MatrixData.RowNames[e.RowIndex];
        return;
      }

      // Grid column 0 holds row names, so matrix column = grid column - 1. For example, grid
      // column 3 reads matrix column 2.
      if (e.ColumnIndex <= 0) return;

      int index = _MatrixData.IndexOf(e.ColumnIndex - 1, e.RowIndex);
      // Edited and plain styles are swapped only when the grid is editable. The Equals check
      // avoids reassigning a style on every value request.
      if (!ReadOnly)
        if (_MatrixData.Values.HasChanged(index))
        {
          if (!DataGrid[e.ColumnIndex, e.RowIndex].Style.Equals(_EditedCellStyle))
            DataGrid[e.ColumnIndex, e.RowIndex].Style = _EditedCellStyle;
        }
        else
        {
          if (!DataGrid[e.ColumnIndex, e.RowIndex].Style.Equals(_ValueCellStyle))
            DataGrid[e.ColumnIndex, e.RowIndex].Style = _ValueCellStyle;
        }
      // The value is assigned after the style so the cell shows the current matrix value whether
      // or not it was edited.
      e.Value = _MatrixData.Values[index];
    }

    /// <summary>
    /// Cell parsing event handler to grid
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void DataGrid_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
    {
      try
      {
        // Any input that cannot convert becomes NaN instead of an exception, so a bad entry clears
        // the cell rather than raising DataError.
        e.Value = Convert.ToDouble(e.Value);
      }
      catch
      {
        e.Value = double.NaN;
      }

      // This marks the value as already parsed, so the grid does not apply its own parsing to the
      // double.
      e.ParsingApplied = true;
    }

    /// <summary>
    /// Cell push event handler to grid
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void DataGrid_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
    {
      // Update data
      int index = _MatrixData.IndexOf(e.ColumnIndex - 1, e.RowIndex);
      // The cast holds because CellParsing always stores a double in e.Value.
      double value = (double)e.Value;
      // The matrix is written before the chart, so it is updated even when no series exists.
      _MatrixData[index] = value;
      // Only the first series mirrors the matrix, point for point by the same flat index.
      if (_SeriesList.Count < 1)
        return;

      // Update chart
      Series series = _SeriesList[0];
      // double.Equals treats NaN as equal to NaN, unlike ==, so a NaN entry becomes a null chart
      // point.
      if (!value.Equals(double.NaN))
        series[index].Y = value;
      else
        series.SetNull(index);
    }

    /// <summary>
    /// Data error event handler to grid
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void DataGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
    {
      // Cancelling the edit puts back the cell's previous value instead of showing the grid's
      // error dialog.
      DataGrid.CancelEdit();
    }

    /// <summary>
    /// Key down event handler to grid
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void DataGrid_KeyDown(object sender, KeyEventArgs e)
    {
      // Check what operation is requested
      switch (e.KeyCode)
      {
        // Ctrl+V and Ctrl+C go through the same commands as the menu entries.
        case Keys.V when e.Control:
          ExecCommand(new IdeCmdExecuteEventArgs(CmdIds.Paste));
          break;

        case Keys.C when e.Control:
          ExecCommand(new IdeCmdExecuteEventArgs(CmdIds.Copy));
          break;
      }
    }

    #endregion

    #endregion

    #region utilities

    #region grid

    /// <summary>
    /// Scrolls view to a specific location
    /// </summary>
    private void ScrollToView(int row)
    {
      //// Check if index is valid
      if (!row.IsBetween(0, DataGrid.RowCount - 1))
        return;

      //// Set selected cell
      DataGrid.EnsureRowVisible(row);
      // Selecting column 0, the row name, moves the current cell onto the requested row.
      DataGrid.CurrentCell = DataGrid[0, row];
    }

    /// <summary>
    /// Checks if grid changes can be reverted
    /// </summary>
    /// <returns></returns>
    private bool CanRevertChanges()
    {
      //// Check if there is any selected cells
      if (_GridHitInfo.Type == DataGridViewHitTestType.Cell)
      {
        //// Check if there is any selected cells
        if (DataGrid.SelectedCells.Count == 0)
          return false;

        //// Check if selected cells has modified data
        return DataGrid.SelectedCells.Cast<DataGridViewCell>().Where(cell => cell.ColumnIndex > 0).Any(cell => _MatrixData.Values.HasChanged(_MatrixData.IndexOf(cell.ColumnIndex - 1, cell.RowIndex)));
      }

      //// Check if data has changed
      return Changed;
    }

    /// <summary>
    /// Checks if data has been changed
    /// </summary>
    private bool HasChanged()
    {
      // This returns false when there is no matrix or it holds no values.
      return _MatrixData != null && _MatrixData.HasValues && _MatrixData.Values.Changed;
    }

    /// <summary>
    /// Clears grid
    /// </summary>
    private void ClearGrid()
    {
      // Virtual mode is turned off while the counts are zeroed and turned back on, so later values
      // come again through CellValueNeeded.
      DataGrid.VirtualMode = false;
      DataGrid.RowCount = 0;
      DataGrid.ColumnCount = 0;
      DataGrid.VirtualMode = true;
      // The stored hit is reset so menus do not act on cells that no longer exist.
      _GridHitInfo = DataGridView.HitTestInfo.Nowhere;
    }

    #endregion

    #region series

    /// <summary>
    /// Gets series index within series list
    /// </summary>
    /// <param name="series"></param>
    private int FindSeriesIndex(Series series)
    {
      // This returns -1 when the series is not in the list.
      return _SeriesList.IndexOf(series);
    }

    /// <summary>
    /// Gets hit series
    /// </summary>
    private Series GetHitSeries()
    {
      // This returns null unless the last chart hit was on a series.
      return _ChartHitInfo.Part != ChartClickedPartStyle.Series ? null : _ChartHitInfo.ASeries;
    }

    #endregion

    #region chart

    /// <summary>
    /// Initializes series tool
    /// </summary>
    private void InitializeSeriesPointTool()
    {
      // The tool is created and added to the chart only once, so later calls do nothing.
      if (_SeriesPointTool != null)
        return;
      _SeriesPointTool = new NearestPoint
                         {
                           DrawLine = false,
                           Brush = {Visible = true},
                           Pen =
                           {
                             Width = 1,
                             Style = System.Drawing.Drawing2D.DashStyle.Solid
                           },
                           Direction = NearestPointDirection.Both,
                           Style = NearestPointStyles.Circle,
                           Size = 3,
                           Active = false
                         };
      DataChart.Tools.Add(_SeriesPointTool);
    }

    /// <summary>
    /// Resets series point tool
    /// </summary>
    private void ResetSeriesPointTool()
    {
      if (_SeriesPointTool == null)
        return;
      // This deactivates the tool and detaches it from its series, so no stale highlight remains.
      _SeriesPointTool.Active = false;
      _SeriesPointTool.Series = null;
      _SeriesPointTool.Point = 0;
    }

    /// <summary>
    /// Clears chart
    /// </summary>
    private void ClearChart()
    {
      //// Deactivate tool
      ResetSeriesPointTool();

      //// Clear axes
      DataChart.Axes.Bottom.Title.Text = string.Empty;
      DataChart.Axes.Bottom.Labels.Items.Clear();
      DataChart.Axes.Depth.Title.Text = string.Empty;
      DataChart.Axes.Depth.Labels.Items.Clear();

      //// Clear chart
      DataChart.Series.RemoveAllSeries();
      // The series collection is cleared after the series are removed.
      DataChart.Series.Clear(true);
      // Zoom history is cleared before Undo, so Undo goes back to the unzoomed view instead of an
      // earlier step.
      DataChart.Zoom.HistorySteps.Clear();
      DataChart.Zoom.Undo();

      //// Reset hit
      _ChartHitPoint = Point.Empty;
      // A new hit resets the stored chart hit, so GetHitSeries returns null until the next click.
      _ChartHitInfo = new ChartClickedPart();
    }

    #endregion

    #region menu

    /// <summary>
    /// Shows chart menu
    /// </summary>
    private void ShowChartMenu()
    {
      //// Check if menu is available
      if (!Initialized || DisableMenu)
        return;

      //// Prepare popup menu
      var commandBar = ((ObteTo.Gdm.Dialogs.CommonDialogs) Dialogs).CmdPopup;
      // The popup is shared, so entries left from an earlier menu are cleared first.
      commandBar.Clear();

      //// Settings
      commandBar.AddEx(XTPControlType.xtpControlButton, CmdIds.ChartSettings, "&Settings...");

      //// Charts
      DataCharts.AddChartTypes(commandBar.AddEx(XTPControlType.xtpControlButtonPopup, CmdIds.ChartType, "&Type"), this);
      DataCharts.AddChartThemes(commandBar.AddEx(XTPControlType.xtpControlButtonPopup, CmdIds.ChartTheme, "&Theme"), this);
      DataCharts.AddChartPalettes(commandBar.AddEx(XTPControlType.xtpControlButtonPopup, CmdIds.ChartPalette, "&Palette"), this);

      //// Panels
      var viewMenu = commandBar.AddEx(XTPControlType.xtpControlButtonPopup, 0, "&View");
      {
        if (!DisableView)
        {
          viewMenu.AddEx(XTPControlType.xtpControlButton, CmdIds.Chart, "&Chart", CommandBarControlOption.Toggleable);
          DataCharts.AddGridPlacements(viewMenu.AddEx(XTPControlType.xtpControlSplitButtonPopup, CmdIds.Grid, "&Grid", CommandBarControlOption.Toggleable), this);
        }
        // Legend, label and 3D entries appear only when the chart or analyzer view is active.
        if (_ViewMode == DataChartViewMode.Chart || _ViewMode == DataChartViewMode.Both)
        {
          viewMenu.AddEx(XTPControlType.xtpControlButton, CmdIds.Legends, "&Legends", CommandBarControlOption.BeginGroup | CommandBarControlOption.Toggleable);
          viewMenu.AddEx(XTPControlType.xtpControlButton, CmdIds.Labels, "&Labels", CommandBarControlOption.Toggleable);
          viewMenu.AddEx(XTPControlType.xtpControlButton, CmdIds.View3D, "&3D View", CommandBarControlOption.BeginGroup | CommandBarControlOption.Toggleable);
          viewMenu.AddEx(XTPControlType.xtpControlButton, CmdIds.FreeRotate, "&Free Rotate", CommandBarControlOption.Toggleable);
        }

        viewMenu.AddEx(XTPControlType.xtpControlButton, CmdIds.Actions, "&Actions", CommandBarControlOption.BeginGroup | CommandBarControlOption.Toggleable);
        viewMenu.AddEx(XTPControlType.xtpControlButton, CmdIds.Statuses, "&Statuses", CommandBarControlOption.Toggleable);

        if (SupportsLiveUpdates)
          viewMenu.AddEx(XTPControlType.xtpControlButton, CmdIds.LiveDataUpdates, "&Live Updates", CommandBarControlOption.Toggleable);
      }
      // The Uri copy and paste entries are hidden in preview mode.
      if (!PreviewMode)
      {
        commandBar.AddEx(XTPControlType.xtpControlButton, CmdIds.CopyUri, "Copy Uri", CommandBarControlOption.BeginGroup);
        commandBar.AddEx(XTPControlType.xtpControlButton, CmdIds.PasteUri, "Paste Uri");
      }
      commandBar.AddEx(XTPControlType.xtpControlButton, CmdIds.ChartToPicture, "Copy as &Picture", CommandBarControlOption.BeginGroup);
      commandBar.AddEx(XTPControlType.xtpControlButton, CmdIds.ExportToExcel, "&Export to Excel");
      if (!PreviewMode)
      {
        // Revert is enabled only when Changed is true.
        commandBar.AddEx(XTPControlType.xtpControlButton, CmdIds.Revert, "Re&vert", CommandBarControlOption.BeginGroup).Enabled = Changed;
        if (!ReportMode)
          commandBar.AddEx(XTPControlType.xtpControlButton, CmdIds.Refresh, "&Refresh");
        commandBar.AddEx(XTPControlType.xtpControlButton, CmdIds.Save, "Save", CommandBarControlOption.BeginGroup);
        if (!ReportMode)
          commandBar.AddEx(XTPControlType.xtpControlButton, CmdIds.DeleteAll, "Remove All", CommandBarControlOption.BeginGroup);
      }
      else if (!ReportMode)
        commandBar.AddEx(XTPControlType.xtpControlButton, CmdIds.DeleteAll, "Remove All", CommandBarControlOption.BeginGroup);
      commandBar.AddEx(XTPControlType.xtpControlButton, CmdIds.Properties, "&Properties", CommandBarControlOption.BeginGroup);

      //// Check if any updates are required
      IdeMenus.UpdateActions(commandBar.Controls, UpdateCommand);

      //// Show commandBar popup menu
      commandBar.ShowPopup(c => ExecCommand(new IdeCmdExecuteEventArgs(c)), c => UpdateCommand(new IdeCmdUpdateEventArgs(c)));

      //// Clean up
      commandBar.Clear();
      // The hit state is cleared after the popup closes, so later commands do not use a stale hit.
      _ChartHitPoint = Point.Empty;
      _ChartHitInfo = new ChartClickedPart();
    }

    /// <summary>
    /// Shows grid menu
    /// </summary>
    private void ShowGridMenu()
    {
      //// Check if menu is available
      if (!Initialized || DisableMenu)
        return;

      //// Check if any of selected cells has any changes
      bool canRevert = CanRevertChanges();

      //// Prepare popup menu
      var commandBar = ((ObteTo.Gdm.Dialogs.CommonDialogs) Dialogs).CmdPopup;
      // The same shared popup is cleared before it is rebuilt for the grid.
      commandBar.Clear();

      //// Panels
      var viewMenu = commandBar.AddEx(XTPControlType.xtpControlButtonPopup, 0, "&View");
      {
        if (!DisableView)
        {
          viewMenu.AddEx(XTPControlType.xtpControlButton, CmdIds.Chart, "&Chart", CommandBarControlOption.Toggleable);
          DataCharts.AddGridPlacements(viewMenu.AddEx(XTPControlType.xtpControlSplitButtonPopup, CmdIds.Grid, "&Grid", CommandBarControlOption.Toggleable), this);
        }

        viewMenu.AddEx(XTPControlType.xtpControlButton, CmdIds.Actions, "&Actions", CommandBarControlOption.BeginGroup | CommandBarControlOption.Toggleable);
        viewMenu.AddEx(XTPControlType.xtpControlButton, CmdIds.Statuses, "&Statuses", CommandBarControlOption.Toggleable);

        if (SupportsLiveUpdates)
          viewMenu.AddEx(XTPControlType.xtpControlButton, CmdIds.LiveDataUpdates, "&Live Updates", CommandBarControlOption.Toggleable);
      }
      // Copy Uri and Copy Table are enabled only when there is more than one column.
      commandBar.AddEx(XTPControlType.xtpControlButton, CmdIds.CopyUri, "Copy Uri", CommandBarControlOption.BeginGroup).Enabled = _ColumnList.Count > 1;
      commandBar.AddEx(XTPControlType.xtpControlButton, CmdIds.PasteUri, "Paste Uri").Enabled = ClipboardManager.ContainsUris(UriBase.IsModelOrAliasUri);
      commandBar.AddEx(XTPControlType.xtpControlButton, CmdIds.CopyTable, "Copy Table", CommandBarControlOption.BeginGroup).Enabled = _ColumnList.Count > 1;
      // Export needs matrix data to be present.
      commandBar.AddEx(XTPControlType.xtpControlButton, CmdIds.ExportToExcel, "&Export to Excel").Enabled = _MatrixData != null;
      if (!PreviewMode)
      {
        // Revert follows the selection when a cell was hit; otherwise it follows Changed as a
        // whole.
        commandBar.AddEx(XTPControlType.xtpControlButton, CmdIds.Revert, "Re&vert", CommandBarControlOption.BeginGroup).Enabled = canRevert;
        if (!ReportMode)
          commandBar.AddEx(XTPControlType.xtpControlButton, CmdIds.Refresh, "&Refresh");
        commandBar.AddEx(XTPControlType.xtpControlButton, CmdIds.Save, "Save", CommandBarControlOption.BeginGroup);
        if (!ReportMode)
          commandBar.AddEx(XTPControlType.xtpControlButton, CmdIds.DeleteAll, "Remove All", CommandBarControlOption.BeginGroup);
      }
      else if (!ReportMode)
        commandBar.AddEx(XTPControlType.xtpControlButton, CmdIds.DeleteAll, "Remove All", CommandBarControlOption.BeginGroup);
      commandBar.AddEx(XTPControlType.xtpControlButton, CmdIds.Properties, "&Properties", CommandBarControlOption.BeginGroup);

      //// Check if any updates are required
      IdeMenus.UpdateActions(commandBar.Controls, UpdateCommand);

      //// Show commandBar popup menu
      commandBar.ShowPopup(c => ExecCommand(new IdeCmdExecuteEventArgs(c)), c => UpdateCommand(new IdeCmdUpdateEventArgs(c)));

      //// Clean up
      commandBar.Clear();
    }

    #endregion

    #endregion
  }
}
