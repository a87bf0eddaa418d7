using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using Steema.TeeChart;
using Steema.TeeChart.Styles;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ObteTo.Gdm.Extensibility
{
    public partial class StructureDataChart : UserControl, IAppExt, IApp, IGdmAPI, IGdmBaseAPI, IDataChartExt, IDataChart, IPersistence, IMsgProcessor, ISubscriber, ICmdHandler
    {
        #region Grid Cell Events Management

        /// <summary>
        /// Supplies the value of a virtual grid cell from the underlying column data.
        /// </summary>
        private void DataGrid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            var col = _ColumnList[e.ColumnIndex] as ColumnInfo;
            // Read-only columns keep whatever style they already have; only editable columns
            // switch between the edited and the plain value style.
            if (!col.ReadOnly)
            {
                // Grid rows are positions in the visible window; adding the zoom offset and
                // mapping through the view indexes gives the row of the underlying data, so
                // sorting and zooming never change which value a row shows.
                if (col.HasValueChanged(_ViewIndexes[e.RowIndex + _ZoomOffset])
                    || col.HasStatusChanged(_ViewIndexes[e.RowIndex + _ZoomOffset]))
                {
                    // The style is compared before it is assigned because setting a cell style
                    // makes the grid repaint, and this handler runs for every visible cell.
                    if (!DataGrid[e.ColumnIndex, e.RowIndex].Style.Equals(_EditedCellStyle))
                        DataGrid[e.ColumnIndex, e.RowIndex].Style = _EditedCellStyle;
                }
                else if (!DataGrid[e.ColumnIndex, e.RowIndex].Style.Equals(_ValueCellStyle))
                {
                    DataGrid[e.ColumnIndex, e.RowIndex].Style = _ValueCellStyle;
                }
            }

            switch (col.BaseType)
            {
                case BaseType.DateTime:
                    var val = (DateTime)col.GetValue(_ViewIndexes[e.RowIndex + _ZoomOffset]);
                    // Missing dates show as an empty cell instead of a formatted placeholder date.
                    e.Value = val.IsMissing() ? null : val.ToString(_DateTimeFormat);
                    break;

                case BaseType.Numeric:
                    var flt = (double)col.GetValue(_ViewIndexes[e.RowIndex + _ZoomOffset]);
                    if (!flt.IsMissing())
                    {
                        // The raw object from GetValue is passed on, not the unboxed double, so
                        // the grid's own numeric formatting applies.
                        e.Value = col.GetValue(_ViewIndexes[e.RowIndex + _ZoomOffset]);
                    }
                    else
                    {
                        // A missing value that is NaN is still passed through as NaN, so the cell
                        // formatting can show it; any other missing marker becomes an empty cell.
                        if (double.IsNaN(flt))
                            e.Value = double.NaN;
                        else e.Value = null;
                    }
                    break;

                default:
                    e.Value = col.GetValue(_ViewIndexes[e.RowIndex + _ZoomOffset]);
                    break;
            }
        }

        /// <summary>
        /// Paints the contents of a <see cref='DataGridViewCell' />.
        /// </summary>
        private void DataGrid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1 && e.ColumnIndex > -1)
            {
                var col = _ColumnList[e.ColumnIndex] as ColumnInfo;
                col.DrawHeaderCell(e);
            }
            else if (e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                var col = _ColumnList[e.ColumnIndex] as ColumnInfo;
                // special index color
                if (e.ColumnIndex == 0 && _IndexType == BaseType.DateTime)
                {
                    // Date-indexed grids paint column 0 through the index painter; every other
                    // cell, and column 0 of a non-date index, goes through the data-cell painter.
                    PerformIndexCellPaintAction(e, _ViewIndexes[e.RowIndex + _ZoomOffset]);
                }
                else
                {
                    PerformDataCellPaintAction(col, e, _ViewIndexes[e.RowIndex + _ZoomOffset]);
                }

                // Cells without live indexes or statuses end here and keep the default paint; the
                // status and live-index overlays below run only when the column carries that data.
                if (!col.HasLiveIndexes && !col.HasStatuses)
                    return;

                // Background, then overlays, then content, so the live-index and status marks sit
                // between the cell fill and the text and are not painted over by either.
                e.PaintBackground(e.ClipBounds, true);
                if (col.HasLiveIndexes && col.IsLiveIndex(_ViewIndexes[e.RowIndex + _ZoomOffset]))
                {
                    _Statuses.DrawLiveIndex(e);
                }
                if (col.HasStatuses) _Statuses.DrawStatuses(col.Statuses[_ViewIndexes[e.RowIndex + _ZoomOffset]], e);
                e.PaintContent(e.ClipBounds);
                // Handled stops the grid from painting the cell again on top of the custom
                // background, overlays and content.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Evaluates the status of the underlying data in the cell that's about to be modified.
        /// </summary>
        private void DataGrid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (_Statuses.ShowStatuses && e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                // Editing is checked against lock state only while statuses are shown; with
                // statuses hidden every editable cell opens for editing.
                e.Cancel = !CanChangeValue(e.ColumnIndex, _ViewIndexes[e.RowIndex + _ZoomOffset]);
            }
        }

        /// <summary>
        /// Sorts the index column when its header is clicked.
        /// </summary>
        private void DataGrid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only a left click on the index column sorts; clicks on any other header are ignored.
            if (e.Button != MouseButtons.Left || e.ColumnIndex != 0)
                return;

            var col = _ColumnList[e.ColumnIndex] as ColumnInfo;
            // Each click flips the order, starting ascending when no order has been set yet, and
            // the glyph follows the new order.
            _SortOrder = _SortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
            col.HeaderCell.SortGlyphDirection = _SortOrder;

            // An index column named STRIKE is sorted by its own routine and skips the general
            // index sort.
            if (col.Name == "STRIKE")
            {
                SortOptionStrikes(col);
                return;
            }

            SortIndexes();
        }

        /// <summary>
        /// Applies the cell formatting of the data grid.
        /// </summary>
        private void DataGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataChartExtensions.SetCellFormat(e);
        }

        #endregion

        #region Grid Member handling Functions

        /// <summary>
        /// Gets the attributes of the underlying data based on the specified column index.
        /// </summary>
        private DataChartAttribute GetColAttributes(int colIndex)
        {
            if (colIndex > -1 && colIndex < _ColumnList.Count)
                return (_ColumnList[colIndex] as ColumnInfo).Attributes;

            return default;
        }

        /// <summary>
        /// Gets the attributes of the underlying data based on the specified series.
        /// </summary>
        private DataChartAttribute GetColAttributes(Series series)
        {
            return GetColAttributes(FindColumnIndex(series));
        }

        /// <summary>
        /// Gets the column associated with the specific column index from the positive index range 0 - Count.
        /// </summary>
        /// <param name="colIndex">The positive index value within the range of the column list.</param>
        /// <returns>The column at the specified index.</returns>
        private ColumnInfo GetDataColumn(int colIndex)
        {
            if (colIndex > -1 && colIndex < _ColumnList.Count)
            {
                return _ColumnList[colIndex] as ColumnInfo;
            }
            return null;
        }

        /// <summary>
        /// Gets the column associated with the specified series.
        /// </summary>
        /// <param name="series">The series to retrieve the column for.</param>
        /// <returns>The column matching the series.</returns>
        private ColumnInfo GetDataColumn(Series series)
        {
            return GetDataColumn(FindColumnIndex(series));
        }

        /// <summary>
        /// Determines whether the selected cell's value can be modified.
        /// </summary>
        /// <returns><see langword="true"/> if the selected cell's value can be modified; otherwise <see langword="false"/>.</returns>
        private bool CanChangeValue(int colIndex, int index)
        {
            // The column index is not range-checked here, so callers must pass an index inside the
            // column list.
            var col = _ColumnList[colIndex] as ColumnInfo;
            if (col is null || col.ReadOnly)
            {
                return false;
            }

            if (!col.HasStatuses)
                return true;

            // A cell whose status was changed in this session and was unlocked before that change
            // can still be edited, even if it is locked now, so the user can undo their own lock.
            if (col.HasStatusChanged(index) && !col.GetOldLockedState(index))
                return true;

            // Otherwise the current lock state decides: a locked cell cannot be edited.
            return !col.GetLockedState(index); // we cannot change the value when the data is totally locked
        }

        /// <summary>
        /// Determines whether changes misght have been performed within the data series.
        /// </summary>
        private bool CanRevertChanges()
        {
            bool canRevert = false;
            // A header hit (row -1) asks whether the whole column changed; a cell hit asks about
            // the selected cells; any other hit asks about the whole chart.
            if (_GridHitInfo.RowIndex == -1 && _GridHitInfo.ColumnIndex > -1)
            {
                var col = _ColumnList[_GridHitInfo.ColumnIndex] as ColumnInfo;
                if (!(col is null) && col.Changed)
                {
                    canRevert = true;
                }
            }
            else if (_GridHitInfo.Type == DataGridViewHitTestType.Cell)
            {
                if (DataGrid.SelectedCells.Count == 0)
                    return false;

                // The index column (column 0) is skipped, so only data cells count; one changed
                // value or status in the selection is enough to allow a revert.
                if (DataGrid.SelectedCells
                    .Cast<DataGridViewCell>()
                    .Where(cell => cell.ColumnIndex > 0)
                    .Select(cell => new { cell, info = _ColumnList[cell.ColumnIndex] as ColumnInfo })
                    .Select(b => new { b, ps = _ViewIndexes[b.cell.RowIndex + _ZoomOffset] })
                    .Where(b => b.b.info.HasValueChanged(b.ps) || b.b.info.HasStatusChanged(b.ps))
                    .Select(b => b.b.info)
                    .Any()) canRevert = true;
            }
            else
            {
                canRevert = Changed;
            }
            return canRevert;
        }

        /// <summary>
        /// Determines whether the selected cell has changed from its original value.
        /// </summary>
        /// <returns><see langword="true"/> if the cell has changed; otherwise <see langword="false"/>.</returns>
        private bool HasCellChanged(int rowIndex, int colIndex)
        {
            // Negative column indexes come from header-row or outside-grid hits and count as
            // unchanged.
            if (colIndex <= -1)
                return false;

            var col = _ColumnList[colIndex] as ColumnInfo;
            // Row -1 is the header row, so the question is about the whole column.
            if (rowIndex == -1)
                return col.Changed;

            var idx = _ViewIndexes[rowIndex + _ZoomOffset];
            return col.HasValueChanged(idx) || col.HasStatusChanged(idx);
        }

        /// <summary>
        /// Determines whether changes has been introduced within the chart.
        /// </summary>
        /// <returns>True if there are modifications within the <see cref='StructureDataChart'/> instance, false otherwise.</returns>
        private bool HasChanged()
        {
            // Stops at the first changed column; an empty column list reports no change.
            int curCol = 0;
            bool changed = false;

            while (curCol < _ColumnList.Count)
            {
                if ((_ColumnList[curCol] as ColumnInfo).Changed)
                {
                    changed = true;
                    break;
                }
                curCol++;
            }

            return changed;
        }

        #endregion

        #region Serie and Grid information functions

        /// <summary>
        /// Retrieves the column within the current list that matches the specified series instance.
        /// </summary>
        /// <param name="series">The series to retrieve the column info for.</param>
        /// <returns>The <see cref='ColumnInfo'/> instance obtained from the column array.</returns>
        private ColumnInfo FindColumn(Series series)
        {
            int colIndex = FindColumnIndex(series);
            ColumnInfo col = null;
            if (colIndex > -1)
            {
                col = _ColumnList[colIndex] as ColumnInfo;
            }
            return col;
        }

        /// <summary>
        /// Retrieves the index of the column that holds the specified series.
        /// </summary>
        /// <param name='series'>The series instance for which the function needs information to retrieve the column index.</param>
        /// <returns>The column index for the given series if found; otherwise returns 0.</returns>
        private int FindColumnIndex(Series series)
        {
            // A null series or one with no chart column gives 0, the same as a match on the first
            // column, so callers cannot tell a miss from column 0.
            if (series is null)
                return default;

            for (int i = 0; i < _ColumnList.Count; i++)
            {
                var col = _ColumnList[i] as ColumnInfo;
                // Columns without a chart have no series to compare and are skipped.
                if (col.HasChart && col.Series.Equals(series))
                {
                    return i;
                }
            }

            return default;
        }

        /// <summary>
        /// Gets the hit test column from a chart or grid hit.
        /// </summary>
        /// <returns>The column index that was part of a right-click hit</returns>
        private int GetHitColIndex()
        {
            // Grid hits return the hit column directly, which is -1 for row headers and empty grid
            // space; chart hits resolve through the clicked series, and anything else gives 0.
            if (_HitOrigin == DataChartViewMode.Grid)
            {
                if (!(_GridHitInfo is null))
                    return _GridHitInfo.ColumnIndex;
            }
            else if (_ChartHitInfo.Part == ChartClickedPartStyle.Series)
            {
                return FindColumnIndex(_ChartHitInfo.ASeries);
            }
            return default;
        }

        /// <summary>
        /// Retrieves the hit column from a chart or grid hit.
        /// </summary>
        /// <returns>The <see cref='ColumnInfo'/> retrieved from internal column array.</returns>
        private ColumnInfo GetHitColumn()
        {
            int colIndex = GetHitColIndex();
            // The range check turns -1 and other out-of-range indexes into null instead of
            // throwing.
            if (colIndex > -1 && colIndex < _ColumnList.Count)
            {
                return _ColumnList[colIndex] as ColumnInfo;
            }
            return null;
        }

        /// <summary>
        /// Retrieves the first selected column.
        /// </summary>
        /// <returns>The selected <see cref='ColumnInfo'/> instance from the appropriate columns list.</returns>
        private ColumnInfo GetSelColumn()
        {
            // Returns the first selected column in column order, or null when none is selected.
            for (int curCol = 0; curCol < _ColumnList.Count; curCol++)
            {
                if (_ColumnList[curCol].Selected)
                    return _ColumnList[curCol] as ColumnInfo;
            }
            return null;
        }

        #endregion

        #region Grid Design Functions

        #region Clear Function(s)

        /// <summary>
        /// Clears the data grid of values.
        /// </summary>
        private void ClearGrid()
        {
            // Virtual mode is switched off while rows and columns are cleared and switched back on
            // afterwards, so the clear does not go through the virtual-mode path.
            DataGrid.VirtualMode = false;
            DataGrid.RowCount = 0;
            DataGrid.ColumnCount = 0;
            DataGrid.VirtualMode = true;
            // The last chart hit belongs to columns that no longer exist, so it is dropped with
            // the grid.
            _ChartHitInfo = default;
        }

        #endregion

        #endregion

        #region Grid Member Functions

        /// <summary>
        /// Displays a context menu at the hit test point on the gridview object.
        /// </summary>
        private void DataGrid_MouseUp(object sender, MouseEventArgs e)
        {
            // The hit is stored on every mouse-up, not only right clicks, because menu state and
            // revert checks read the last grid hit later.
            _GridHitInfo = DataGrid.HitTest(e.X, e.Y);
            _HitOrigin = DataChartViewMode.Grid;

            if (e.Button == MouseButtons.Right)
                ShowGridMenu();
        }

        #endregion

        #region Keyboard Event Handling

        /// <summary>
        /// Opens the context menu on the currently selected row/column.
        /// </summary>
        private void DataGrid_KeyUp(object sender, KeyEventArgs e)
        {
            // The context-menu key is turned into a simulated mouse-up so it opens the same grid
            // menu as a right click.
            if (e.KeyCode == Keys.Apps)
                DataGrid.SimulateMenuEvent(e, DataGrid_MouseUp);
        }

        /// <summary>
        /// Executes the paste and copy commands for the matching keyboard shortcuts.
        /// </summary>
        private void DataGrid_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+V and Ctrl+C send command ids 755 and 754 through the same path as the menu
            // commands.
            if (e.Control && e.KeyCode == Keys.V)
            {
                ExecCommand(new IdeCmdExecuteEventArgs(755));
            }
            if (e.Control && e.KeyCode == Keys.C)
            {
                ExecCommand(new IdeCmdExecuteEventArgs(754));
            }
        }

        #endregion

        #region Grid Scroll Handling

        /// <summary>
        /// Highlights the range from the first displayed row when the grid is scrolled vertically.
        /// </summary>
        private void DataGrid_Scroll(object sender, ScrollEventArgs e)
        {
            // Horizontal scrolling leaves the highlighted range as it is; only vertical scrolling
            // moves it to the first visible row.
            if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)
                HighlightRange(DataGrid.FirstDisplayedScrollingRowIndex);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Determines the <see cref='BaseTypeAttribute'/> value(s) of the current charting object.
        /// </summary>
        [Browsable(false)]
        public BaseTypeAttribute BaseTypeAttributes => BaseTypeAttribute.Structure;

        /// <summary>
        /// Determines the <see cref='DataChartAttribute'/> value(s) of the current charting object.
        /// </summary>
        [Browsable(false)]
        public DataChartAttribute DataChartAttributes => default;

        /// <summary>
        /// Gets or sets a flag to reflect whether changes in the chart have been performed.
        /// </summary>
        [Browsable(false)]
        public bool Changed
        {
            get => _Changed;
            protected internal set => _Changed = value;
        }

        /// <summary>
        /// Gets the number of series (serie) objects contained in the current instance.
        /// </summary>
        [Browsable(false)]
        public int SeriesCount => _SeriesList.Count;

        /// <summary>
        /// Gets the Gdm <see cref='Structure'/> column count.
        /// </summary>
        [Browsable(false)]
        public int ColumnCount => _ColumnList.Count;

        /// <summary>
        /// Gets a data chart object description from the underlying system.
        /// </summary>
        [Browsable(false)]
        public string DisplayName => "Structures";

        /// <summary>
        /// Returns a value informing whether the object is in "Restricted" or primitive mode.
        /// </summary>
        [DefaultValue(false)]
        public bool Restricted
        {
            get => _Options.HasFlag(DataChartOption.Restricted);
            // Restricted, DisableMenu, DisableView and ReadOnly only set or clear their flag and
            // run no refresh.
            set => _Options = value ? _Options | DataChartOption.Restricted : _Options & ~DataChartOption.Restricted;
        }

        /// <summary>
        /// Returns a value indicating whether the chart is updated live as the underlying data is changed.
        /// </summary>
        [DefaultValue(false)]
        public bool LiveUpdates
        {
            get => _Options.HasFlag(DataChartOption.LiveUpdates);
            set
            {
                // The early return keeps ToggleLiveUpdates from running when the value does not
                // change.
                if (value == LiveUpdates)
                    return;

                _Options = value ? _Options | DataChartOption.LiveUpdates : _Options & ~DataChartOption.LiveUpdates;
                ToggleLiveUpdates();
            }
        }

        /// <summary>
        /// Returns a value informing whether the current state of the object allows the menu commands to be interacted with.
        /// </summary>
        [DefaultValue(false)]
        public bool DisableMenu
        {
            get => _Options.HasFlag(DataChartOption.DisableMenu);
            set => _Options = value ? _Options | DataChartOption.DisableMenu : _Options & ~DataChartOption.DisableMenu;
        }

        /// <summary>
        /// Returns a value informing whether the chart panel within the current instance is accessible or not.
        /// </summary>
        [DefaultValue(false)]
        public bool DisableView
        {
            get => _Options.HasFlag(DataChartOption.DisableView);
            set => _Options = value ? _Options | DataChartOption.DisableView : _Options & ~DataChartOption.DisableView;
        }

        /// <summary>
        /// Determines whether the current object shows its controls or not.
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
                // Report mode turns on preview mode, and preview mode turns on read-only;
                // switching either off leaves the other flags as they are.
                if (value) PreviewMode = true;
            }
        }

        /// <summary>
        /// Determines whether the current in the object is in preview mode.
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
                if (value) ReadOnly = true;
            }
        }

        /// <summary>
        /// Returns a value informing the object renderin mode in which the object should present its data.
        /// </summary>
        [DefaultValue(DataChartRenderingMode.HighQuality)]
        public DataChartRenderingMode RenderingMode
        {
            // The getter reads only the 3D graphics smoothing mode; the setter writes both it and
            // the aspect smoothing mode so the two stay in step.
            get => (DataChartRenderingMode)DataChart.Graphics3D.SmoothingMode;
            set
            {
                if (value == RenderingMode)
                    return;

                DataChart.Graphics3D.SmoothingMode = (System.Drawing.Drawing2D.SmoothingMode)value;
                DataChart.Aspect.SmoothingMode = (System.Drawing.Drawing2D.SmoothingMode)value;
            }
        }

        /// <summary>
        /// Determines the chart type of the underlying chart.
        /// </summary>
        [Browsable(false)]
        public ChartType SeriesType
        {
            get
            {
                Series series = _ChartHitInfo.ASeries;
                // With no series hit on the chart this returns -1 cast to ChartType, which is not
                // a chart type.
                return series is null ? (ChartType)(-1) : series.GetChartType();
            }
        }

        /// <summary>
        /// Gets or sets the type of chart.
        /// </summary>
        [DefaultValue(ChartType.FastLine)]
        ChartType IDataChart.SurfaceType { get => ChartType; set => ChartType = value; }

        /// <summary>
        /// Gets or sets the type of chart.
        /// </summary>
        [DefaultValue(ChartType.FastLine)]
        public ChartType ChartType
        {
            get => _ChartType;
            set
            {
                // Any type that is not 2D falls back to the default before the comparison, so a 3D
                // value sets the default type.
                if (!value.Is2D())
                    value = default;
                if (value == ChartType)
                    return;

                _ChartType = value;
                SetChartType();
            }
        }

        /// <summary>
        /// Gets or sets the chart theme.
        /// </summary>
        [DefaultValue(ChartTheme.Default)]
        public ChartTheme ChartTheme
        {
            get => _ChartTheme;
            set
            {
                // An invalid theme falls back to the default theme.
                if (!DataCharts.IsChartThemeValid(value))
                    value = default;
                if (value == ChartTheme)
                    return;

                _ChartTheme = value;
                SetChartTheme();
            }
        }

        /// <summary>
        /// Gets or sets the chart palette.
        /// </summary>
        [DefaultValue(ChartPalette.Default)]
        public ChartPalette ChartPalette
        {
            get => _ChartPalette;
            set
            {
                // An invalid palette falls back to the ObteTo palette, not to Default.
                if (!DataCharts.IsChartPaletteValid(value))
                    value = ChartPalette.Default;
                if (value == ChartPalette)
                    return;

                _ChartPalette = value;
                SetChartPalette();
            }
        }

        /// <summary>
        /// Returns a value indicating whether data statuses have precedence over plottable values.
        /// </summary>
        [DefaultValue(false)]
        public bool ShowStatuses
        {
            get => _Options.HasFlag(DataChartOption.Statuses);
            set
            {
                if (value == ShowStatuses)
                    return;

                _Options = value ? _Options | DataChartOption.Statuses : _Options & ~DataChartOption.Statuses;
                ToggleStatuses();
            }
        }

        /// <summary>
        /// Determines whether series labels should be visible.
        /// </summary>
        [DefaultValue(false)]
        public bool ShowLabels
        {
            get => _Options.HasFlag(DataChartOption.Labels);
            set
            {
                if (value == ShowLabels)
                    return;

                _Options = value ? _Options | DataChartOption.Labels : _Options & ~DataChartOption.Labels;
                ToggleLabels();
            }
        }

        /// <summary>
        /// Determines whether series legends should be visible.
        /// </summary>
        [DefaultValue(false)]
        public bool ShowLegends
        {
            get => _Options.HasFlag(DataChartOption.Legends);
            set
            {
                if (value == ShowLegends)
                    return;

                _Options = value ? _Options | DataChartOption.Legends : _Options & ~DataChartOption.Legends;
                ToggleLegends();
            }
        }

        /// <summary>
        /// Determines whether charted points are draggable.
        /// </summary>
        [DefaultValue(true)]
        public bool AllowDragPoint
        {
            get => _Options.HasFlag(DataChartOption.DragPoint);
            set
            {
                // Unlike the other options there is no equality check, so ToggleDragPoint runs on
                // every assignment.
                _Options = value ? _Options | DataChartOption.DragPoint : _Options & ~DataChartOption.DragPoint;
                ToggleDragPoint();
            }
        }

        /// <summary>
        /// Determines whether the chart is able to be rotated via the left mouse button.
        /// </summary>
        [DefaultValue(false)]
        public bool AllowRotate
        {
            get => _Options.HasFlag(DataChartOption.Rotate);
            set
            {
                if (value == AllowRotate)
                    return;

                _Options = value ? _Options | DataChartOption.Rotate : _Options & ~DataChartOption.Rotate;
                ToggleRotate();
            }
        }

        /// <summary>
        /// Determines whether the chart is in 3 dimensional form.
        /// </summary>
        [DefaultValue(false)]
        public bool View3D
        {
            get => _Options.HasFlag(DataChartOption.View3D);
            set
            {
                if (value == View3D)
                    return;

                _Options = value ? _Options | DataChartOption.View3D : _Options & ~DataChartOption.View3D;
                ToggleView3D();
            }
        }

        /// <summary>
        /// Determines whether the chart supports zoom animation.
        /// </summary>
        [DefaultValue(false)]
        public bool ZoomAnimation
        {
            get => _Options.HasFlag(DataChartOption.ZoomAnimation);
            set
            {
                if (value == ZoomAnimation)
                    return;

                _Options = value ? _Options | DataChartOption.ZoomAnimation : _Options & ~DataChartOption.ZoomAnimation;
                DataChart.Zoom.Animated = value;
            }
        }

        /// <summary>
        /// Determines whether the chart supports zoom history.
        /// </summary>
        [DefaultValue(false)]
        public bool ZoomHistory
        {
            get => _Options.HasFlag(DataChartOption.ZoomHistory);
            set
            {
                if (value == ZoomHistory)
                    return;

                _Options = value ? _Options | DataChartOption.ZoomHistory : _Options & ~DataChartOption.ZoomHistory;
                DataChart.Zoom.History = value;
            }
        }

        /// <summary>
        /// Determines whether the chart header is displayed.
        /// </summary>
        [DefaultValue(false)]
        public bool ShowHeader
        {
            get => _Options.HasFlag(DataChartOption.Header);
            set
            {
                if (value == ShowHeader)
                    return;

                _Options = value ? _Options | DataChartOption.Header : _Options & ~DataChartOption.Header;
                DataChart.Header.Visible = value;
            }
        }

        /// <summary>
        /// Determines whether the chart footer is displayed.
        /// </summary>
        [DefaultValue(false)]
        public bool ShowFooter
        {
            get => _Options.HasFlag(DataChartOption.Footer);
            set
            {
                if (value == ShowFooter)
                    return;

                _Options = value ? _Options | DataChartOption.Footer : _Options & ~DataChartOption.Footer;
                DataChart.Footer.Visible = value;
            }
        }

        /// <summary>
        /// Determines whether the chart utilzies the extended range setting to overcome missing values in
        /// representing the real plotted value.
        /// </summary>
        [DefaultValue(false)]
        public bool ExtendedRange
        {
            get => _Options.HasFlag(DataChartOption.ExtendedRange);
            set
            {
                if (value == ExtendedRange)
                    return;

                _Options = value ? _Options | DataChartOption.ExtendedRange : _Options & ~DataChartOption.ExtendedRange;
                ToggleExRange();
            }
        }

        /// <summary>
        /// Determines whether chart actions are used when invalidating the chart.
        /// </summary>
        [DefaultValue(false)]
        public bool ShowActions
        {
            get => _Options.HasFlag(DataChartOption.Actions);
            set
            {
                if (value == ShowActions)
                    return;

                _Options = value ? _Options | DataChartOption.Actions : _Options & ~DataChartOption.Actions;
                ToggleActions();
            }
        }

        /// <summary>
        /// Determines whether non-plottable types utilize textual representation, versus discrete plotting.
        /// </summary>
        [DefaultValue(true)]
        public bool UseTextAxis
        {
            get => _Options.HasFlag(DataChartOption.TextAxis);
            set
            {
                if (value == UseTextAxis)
                    return;

                _Options = value ? _Options | DataChartOption.TextAxis : _Options & ~DataChartOption.TextAxis;
                RedrawChart();
            }
        }

        /// <summary>
        /// Returns a value informing whether updating the source is enabled or not. Readonly(true) means to disable value updating.
        /// </summary>
        [DefaultValue(false)]
        public bool ReadOnly
        {
            get => _Options.HasFlag(DataChartOption.ReadOnly);
            set => _Options = value ? _Options | DataChartOption.ReadOnly : _Options & ~DataChartOption.ReadOnly;
        }

        /// <summary>
        /// Gets or sets the option flags of the chart.
        /// </summary>
        [Browsable(false)]
        public DataChartOption Options
        {
            get => _Options;
            set
            {
                if (value == _Options)
                    return;

                // Each flag goes through its own property so that its refresh runs. The order
                // matters: report mode can set preview mode and preview mode can set read-only,
                // and these run after ReadOnly and PreviewMode, so a value with ReportMode set
                // ends with both flags on even if the value leaves them clear.
                ReadOnly = value.HasFlag(DataChartOption.ReadOnly);
                PreviewMode = value.HasFlag(DataChartOption.PreviewMode);
                ReportMode = value.HasFlag(DataChartOption.ReportMode);
                Restricted = value.HasFlag(DataChartOption.Restricted);
                ExtendedRange = value.HasFlag(DataChartOption.ExtendedRange);
                AllowDragPoint = value.HasFlag(DataChartOption.DragPoint);
                ShowFooter = value.HasFlag(DataChartOption.Footer);
                ShowHeader = value.HasFlag(DataChartOption.Header);
                ShowLabels = value.HasFlag(DataChartOption.Labels);
                ShowLegends = value.HasFlag(DataChartOption.Legends);
                ShowStatuses = value.HasFlag(DataChartOption.Statuses);
                AllowRotate = value.HasFlag(DataChartOption.Rotate);
                View3D = value.HasFlag(DataChartOption.View3D);
                UseTextAxis = value.HasFlag(DataChartOption.TextAxis);
                ShowActions = value.HasFlag(DataChartOption.Actions);
                LiveUpdates = value.HasFlag(DataChartOption.LiveUpdates);
                ZoomAnimation = value.HasFlag(DataChartOption.ZoomAnimation);
                ZoomHistory = value.HasFlag(DataChartOption.ZoomHistory);
            }
        }

        /// <summary>
        /// The Chart, Grid, or Both mode to curently be displayed within the DataChart Instance.
        /// </summary>
        [DefaultValue(DataChartViewMode.Both)]
        public DataChartViewMode ViewMode
        {
            get => _ViewMode;
            set
            {
                if (value == ViewMode)
                    return;

                _ViewMode = value;
                ToggleViewMode();
            }
        }

        /// <summary>
        /// Determines how the chart/grid objects will be displayed within the DataChart instance.
        /// Defaults to DataGridPlacement.Bottom.
        /// </summary>
        [DefaultValue(DataGridPlacement.Bottom)]
        public DataGridPlacement GridPlacement
        {
            get => _GridPlacement;
            set
            {
                // Placements outside 0 to 3 fall back to Bottom before the comparison.
                if (!Convert.ToInt32(value).IsBetween(0d, 3d))
                    value = DataGridPlacement.Bottom;
                if (value == GridPlacement)
                    return;

                _GridPlacement = value;
                ToggleViewMode();
            }
        }

        /// <summary>
        /// Gets the complete DateTime format string to display with the DataGrid.
        /// </summary>
        private string DateTimeFormat => _DateFormat + Strings.Space(1) + _TimeFormat;

        /// <summary>
        /// Determines the Date format to be used within the control.
        /// </summary>
        [DefaultValue("dd/MM/yyyy")]
        public string DateFormat
        {
            get => _DateFormat;
            set
            {
                // Null, empty and whitespace-only formats fall back to the default date format.
                if (string.IsNullOrEmpty(Strings.Trim(value)))
                    value = "dd/MM/yyyy";
                _DateFormat = value;
            }
        }

        /// <summary>
        /// Determines the Time format to be used within the control.
        /// </summary>
        [DefaultValue("HH:mm:ss")]
        public string TimeFormat
        {
            get => _TimeFormat;
            set
            {
                // Null, empty and whitespace-only formats fall back to the default time format.
                if (string.IsNullOrEmpty(Strings.Trim(value)))
                    value = "HH:mm:ss";
                _TimeFormat = value;
            }
        }

        /// <summary>
        /// Determines the <see cref='DataGridViewCellStyle'/> of an index cell displayed within the <see cref='DataGridView'/> object.
        /// </summary>
        public DataGridViewCellStyle IndexCellStyle => _IndexCellStyle;

        /// <summary>
        /// Determines the <see cref='DataGridViewCellStyle'/> of a value cell displayed within the <see cref='DataGridView'/> object.
        /// </summary>
        public DataGridViewCellStyle ValueCellStyle => _ValueCellStyle;

        /// <summary>
        /// Determines the <see cref='DataGridViewCellStyle'/> of a locked cell displayed within the <see cref='DataGridView'/> object.
        /// </summary>
        public DataGridViewCellStyle LockedCellStyle => _LockedCellStyle;

        /// <summary>
        /// Determines the <see cref='DataGridViewCellStyle'/> of an edited value cell displayed within the <see cref='DataGridView'/> object.
        /// </summary>
        public DataGridViewCellStyle EditedCellStyle => _EditedCellStyle;

        #endregion

        #region Reset Functions

        /// <summary>
        /// Resets the <see cref='DataGridView'/> display styles to its initial values.
        /// </summary>
        public void ResetGridStyles()
        {
            // The existing style objects are changed in place rather than replaced, so cells that
            // already point at them pick up the reset values.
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
        /// Resets textual display styles (format) to its initial values.
        /// </summary>
        public void ResetStyles()
        {
            _DateFormat = "dd/MM/yyyy";
            _TimeFormat = "HH:mm:ss";
            ResetGridStyles();
        }

        /// <summary>
        /// Clears all values and resets the chart to its initial state.
        /// </summary>
        public void Clear()
        {
            // The grid and chart are cleared before the zoom offset and index arrays are reset,
            // and the arrays are replaced with empty ones rather than null, so later index lookups
            // work on empty data instead of failing.
            ClearChart();
            ClearGrid();
            ClearRange();
            ResetActions();
            ResetToolTips();
            _ZoomOffset = 0;
            _Changed = false;
            _DateIndexes = new DateTime[0];
            _RowIndexes = new int[0];
            _ViewIndexes = new List<int>();
        }

        /// <summary>
        /// Clears all values associated with the <see cref='Structure'/> and resets the chart its initial state.
        /// </summary>
        public void ClearAll()
        {
            Clear();
            _Uri = default;
            _SelUri = default;
            _StructuredSeries = default;
            _ToolTipText = default;
            _Definition = default;
            _Range = default;
            _DatesInfo?.Reset();
            _RowsInfo?.Reset();
            _IndexType = BaseType.Numeric;
            // All statuses are enabled again and the status list is fully selected, so the status
            // filter goes back to showing everything.
            _Statuses.SetAllStatuses(true);
            blStatuses.SelectAll();
        }

        /// <summary>
        /// Clears mouse tooltips for specified areas (i.e. - chart or grid).
        /// </summary>
        private void ResetToolTips(DataChartToolTipType type = DataChartToolTipType.All)
        {
            // Each tooltip is reset only when its flag is set in the type and it exists; the
            // default type decides which of the two are reset.
            if (type.HasFlag(DataChartToolTipType.Grid) && !(_GridToolTip is null))
            {
                _GridToolTip.Hide();
                _GridToolTip.Active = false;
                _GridToolTip.ToolTipTitle = default;
                _GridToolTip.ToolTipText = default;
            }

            if (!type.HasFlag(DataChartToolTipType.Chart) || _ChartToolTip is null)
                return;

            _ChartToolTip.Hide();
            _ChartToolTip.Active = false;
            _ChartToolTip.ToolTipTitle = default;
            _ChartToolTip.ToolTipText = default;
        }

        #endregion
    }
}
