/*
 * Serves a virtual-mode DataGridView cell by cell from a list of column objects, where index 0 is
 * the row-label column and every later index is a data column. How a grid position maps to a data
 * key depends on _ViewKind: a date from _Indexes, a tenor, or a data-context row paired with a
 * header label or a date. The value, edit, begin-edit and paint handlers each repeat that mapping,
 * and pushed edits are written back to the column before Changed is recomputed. Mouse and key
 * handlers record the last grid hit and route shortcuts to commands. The helpers answer change,
 * revert and lookup questions against the same column list.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ObteTo.DataLibrary;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Resources;
using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using System.Linq;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Editors;
using ObteTo.Gdm.Tools;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.UI;

namespace ObteTo.Gdm.Extensibility
{
    public partial class CurveDataChart : UserControl, IDataChart
    {
        #region Properties

        /// <summary>
        /// Hidden from property grids; reports the fixed curve base-type attribute.
        /// </summary>
        [Browsable(false)]
        public BaseTypeAttribute BaseTypeAttributes
        {
            get { return BaseTypeAttribute.Curve; }
        }

        #endregion

        #region Grid Event Handlers

        /// <summary>
        /// Runs in virtual mode whenever the grid needs a cell's value. In Dates and Tenors views
        /// each row is one key, a date or a tenor. In the other three views each row is a
        /// data-context item and the key comes from the column. Missing values are shown three
        /// ways: real values as-is, NaN as NaN, and any other missing value as an empty cell.
        /// </summary>
        private void DataGrid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            switch (_ViewKind)
            {
                case CurveViewKind.Dates:
                    if (e.ColumnIndex == 0)
                    {
                        // The label column shows the row's date formatted with _IndexFormat.
                        e.Value = _Indexes[e.RowIndex].ToString(_IndexFormat);
                        return;
                    }

                    var indexAsCol = (ColumnInfo)_ColumnList[e.ColumnIndex];
                    var valueByIndex = indexAsCol.GetValue(_Indexes[e.RowIndex]);
                    //Handle Edited Cells
                    if (!indexAsCol.ReadOnly)
                    {
                        // Editable cells whose value or status differs from the loaded one get the
                        // edited style; otherwise they fall back to the plain value style.
                        if (indexAsCol.HasValueChanged(_Indexes[e.RowIndex]) ||
                            indexAsCol.HasStatusChanged(_Indexes[e.RowIndex]))
                        {
                            // Comparing first avoids reassigning the cell style on every value
                            // request.
                            if (!DataGrid[e.ColumnIndex, e.RowIndex].Style.Equals(_EditedCellStyle))
                                DataGrid[e.ColumnIndex, e.RowIndex].Style = _EditedCellStyle;
                        }
                        else if (!DataGrid[e.ColumnIndex, e.RowIndex].Style.Equals(_ValueCellStyle))
                            DataGrid[e.ColumnIndex, e.RowIndex].Style = _ValueCellStyle;
                    }
                    //Normal Processing
                    if (!valueByIndex.IsMissing())
                        e.Value = valueByIndex;
                    else if (double.IsNaN(valueByIndex))
                        e.Value = double.NaN;
                    else
                        e.Value = null;
                    return;

                case CurveViewKind.Tenors:
                    if (e.ColumnIndex == 0)
                    {
                        // In Tenors view the label column shows the tenor for this row, and the
                        // same tenor is the lookup key for the data columns.
                        e.Value = GetTenor(e.RowIndex);
                        return;
                    }

                    var tenorAsCol = (ColumnInfo)_ColumnList[e.ColumnIndex];
                    var valueByTenor = tenorAsCol.GetValue(GetTenor(e.RowIndex));
                    //Handle Edited Cells
                    if (!tenorAsCol.ReadOnly)
                    {
                        if (tenorAsCol.HasValueChanged(GetTenor(e.RowIndex)) ||
                            tenorAsCol.HasStatusChanged(GetTenor(e.RowIndex)))
                        {
                            if (!DataGrid[e.ColumnIndex, e.RowIndex].Style.Equals(_EditedCellStyle))
                                DataGrid[e.ColumnIndex, e.RowIndex].Style = _EditedCellStyle;
                        }
                        else if (!DataGrid[e.ColumnIndex, e.RowIndex].Style.Equals(_ValueCellStyle))
                            DataGrid[e.ColumnIndex, e.RowIndex].Style = _ValueCellStyle;
                    }
                    //Normal Processing
                    if (!valueByTenor.IsMissing())
                        e.Value = valueByTenor;
                    else if (double.IsNaN(valueByTenor))
                        e.Value = double.NaN;
                    else
                        e.Value = null;
                    return;

                // These three view kinds break out to the shared per-item code below; any other
                // kind returns and leaves the cell empty.
                case CurveViewKind.DatePoints:
                case CurveViewKind.TenorHistory:
                case CurveViewKind.DateHistory:
                    break;

                default:
                    return;
            }

            if (e.ColumnIndex == 0)
            {
                // Per-item views label each row with its data-context item's friendly name.
                e.Value = _DataContext[e.RowIndex].FriendlyName;
                return;
            }

            var col = (ColumnInfo)_ColumnList[e.ColumnIndex];
            // In DateHistory the columns are dates offset by the label column, so grid column 3
            // looks up _Indexes[2]. The other views use the column header text as the key. IndexOf
            // gives the point's position within that row's data.
            var rowIdx = _ViewKind == CurveViewKind.DateHistory
                ? col.IndexOf(e.RowIndex, _Indexes[e.ColumnIndex - 1])
                : col.IndexOf(e.RowIndex, col.HeaderText);
            // A row with no point for this key leaves the cell empty.
            if (rowIdx <= -1) return;

            var value = col.GetValue(e.RowIndex, rowIdx);
            //Handle Edited Cells
            if (!col.ReadOnly)
            {
                if (col.HasValueChanged(e.RowIndex, rowIdx) || col.HasStatusChanged(e.RowIndex, rowIdx))
                {
                    if (!DataGrid[e.ColumnIndex, e.RowIndex].Style.Equals(_EditedCellStyle))
                        DataGrid[e.ColumnIndex, e.RowIndex].Style = _EditedCellStyle;
                }
                else if (!DataGrid[e.ColumnIndex, e.RowIndex].Style.Equals(_ValueCellStyle))
                    DataGrid[e.ColumnIndex, e.RowIndex].Style = _ValueCellStyle;
            }

            //Normal Processing
            if (!value.IsMissing())
                e.Value = value;
            else if (double.IsNaN(value))
                e.Value = double.NaN;
            else
                e.Value = null;
        }

        private void DataGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Formatting is handed to the SetCellFormat extension on the event arguments.
            e.SetCellFormat();
        }

        /// <summary>
        /// Stores the hit and marks the grid as hit origin, so GetHitColIndex reads the grid hit
        /// rather than the chart hit; a right click then opens the grid menu.
        /// </summary>
        private void DataGrid_MouseUp(object sender, MouseEventArgs e)
        {
            var hit = DataGrid.HitTest(e.X, e.Y);
            _GridHitInfo = hit;
            _HitOrigin = DataChartViewMode.Grid;
            if (e.Button == MouseButtons.Right)
                ShowGridMenu();
        }

        /// <summary>
        /// Alt+F5 reloads only when more than one URI is cached.
        /// </summary>
        private void DataGrid_KeyUp(object sender, KeyEventArgs e)
        {
            //Test Combination
            if (_CachedUris.Count > 1 && e.Modifiers == Keys.Alt && e.KeyCode == Keys.F5)
                ReloadData();

            // Support keyboard triggered Context Menu.
            if (e.KeyCode == Keys.Apps)
            {
                // The Apps key replays the event as a mouse-up, so the keyboard context menu goes
                // through the same hit recording as a right click.
                DataGrid.SimulateMenuEvent(e, DataGrid_MouseUp);
            }
        }

        /// <summary>
        /// Ctrl+V and Ctrl+C are routed to the shared paste and copy commands; the two checks are
        /// independent.
        /// </summary>
        private void DataGrid_KeyDown(object sender, KeyEventArgs e)
        {
            //Paste
            if (e.Control && e.KeyCode == Keys.V)
                ExecCommand(new IdeCmdExecuteEventArgs(CmdIds.Paste));

            //Copy
            if (e.Control && e.KeyCode == Keys.C)
                ExecCommand(new IdeCmdExecuteEventArgs(CmdIds.Copy));
        }

        private void DataGrid_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Leaving a cell clears any tooltip the grid showed.
            ResetToolTips(DataChartToolTipType.Grid);
        }

        private void DataGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Handling DataError suppresses the grid's default error dialog, and cancelling the
            // edit discards the value that failed.
            DataGrid.CancelEdit();
        }

        private void DataGrid_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            // The owning column turns the typed text into the value later received by
            // CellValuePushed. That handler casts it to double, so parsing must leave a double in
            // e.Value.
            var col = (ColumnInfo)_ColumnList[e.ColumnIndex];
            col.ParseCellValue(e);
        }

        private void DataGrid_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            // Writes an edit back using the same key mapping as CellValueNeeded, with DateHistory
            // again offsetting the column by one into _Indexes.
            var col = (ColumnInfo)_ColumnList[e.ColumnIndex];
            switch (_ViewKind)
            {
                case CurveViewKind.Dates:
                    col.SetValue(_Indexes[e.RowIndex], (double)e.Value);
                    break;
                case CurveViewKind.Tenors:
                    col.SetValue(GetTenor(e.RowIndex), (double)e.Value);
                    break;
                case CurveViewKind.DatePoints:
                case CurveViewKind.TenorHistory:
                    col.SetValue(e.RowIndex, col.HeaderText, (double)e.Value);
                    break;
                case CurveViewKind.DateHistory:
                    col.SetValue(e.RowIndex, _Indexes[e.ColumnIndex - 1], (double)e.Value);
                    break;
            }
            // Recomputes the overall changed flag after every edit, across all columns or all
            // data-context items.
            Changed = HasChanged();
        }

        private void DataGrid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Ignores the header row and the label column.
            if (e.RowIndex <= -1 || e.ColumnIndex < 1)
                return;

            var c = (ColumnInfo)_ColumnList[e.ColumnIndex];
            switch (_ViewKind)
            {
                case CurveViewKind.Dates:
                    // A stored value of negative infinity blocks editing of that cell.
                    e.Cancel = (double.IsNegativeInfinity(c.GetValue(_Indexes[e.RowIndex])));
                    break;
                case CurveViewKind.Tenors:
                    e.Cancel = (double.IsNegativeInfinity(c.GetValue(GetTenor(e.RowIndex))));
                    break;
                case CurveViewKind.DatePoints:
                case CurveViewKind.TenorHistory:
                    // Per-item views also block editing when the row's data-context item is
                    // read-only.
                    e.Cancel = (_DataContext[e.RowIndex].ReadOnly ||
                                double.IsNegativeInfinity(c.GetValue(e.RowIndex, c.HeaderText)));
                    break;
                case CurveViewKind.DateHistory:
                    e.Cancel = (_DataContext[e.RowIndex].ReadOnly ||
                                double.IsNegativeInfinity(c.GetValue(e.RowIndex, _Indexes[e.ColumnIndex - 1])));
                    break;
            }
        }

        /// <summary>
        /// Paints three regions itself: data-column headers are drawn by their column, data cells
        /// by the layered steps below, and label cells by PerformIndexCellPaintAction. The top-left
        /// corner and the row headers keep default painting.
        /// </summary>
        private void DataGrid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1 && e.ColumnIndex > 0)
            {
                //Draw ColumnHeader cell
                ((ColumnInfo)_ColumnList[e.ColumnIndex]).DrawHeaderCell(e);
                // Header painting is left entirely to the column object.
                return;
            }

            if (e.RowIndex > -1 && e.ColumnIndex > 0)
            {
                //Draw Data cell
                var colInfo = (ColumnInfo)_ColumnList[e.ColumnIndex];

                // Paints in a fixed order: background, custom cell action, icons, then content
                // last so the text sits above the icons.
                e.PaintBackground(e.ClipBounds, true);
                PerformDataCellPaintAction(colInfo, e, e.RowIndex);

                //Draw cell Status Icons.
                if (colInfo.HasStatuses)
                {
                    // Status icons use the same key mapping as the value lookup; per-item rows
                    // with no point for this key get no icons.
                    switch (_ViewKind)
                    {
                        case CurveViewKind.Dates:
                            _Statuses.DrawStatuses(colInfo.GetStatus(_Indexes[e.RowIndex]), e);
                            if (colInfo.HasStatusInfos)
                                _Statuses.DrawStatusInfo(colInfo.GetStatusInfo(_Indexes[e.RowIndex]), e);
                            break;
                        case CurveViewKind.Tenors:
                            _Statuses.DrawStatuses(colInfo.GetStatus(GetTenor(e.RowIndex)), e);
                            if (colInfo.HasStatusInfos)
                                _Statuses.DrawStatusInfo(colInfo.GetStatusInfo(GetTenor(e.RowIndex)), e);
                            break;
                        case CurveViewKind.DatePoints:
                        case CurveViewKind.TenorHistory:
                        case CurveViewKind.DateHistory:
                            var rowIdx = _ViewKind == CurveViewKind.DateHistory
                                ? colInfo.IndexOf(e.RowIndex, _Indexes[e.ColumnIndex - 1])
                                : colInfo.IndexOf(e.RowIndex, colInfo.HeaderText);
                            if (rowIdx <= -1) break;
                            _Statuses.DrawStatuses(colInfo.GetStatus(e.RowIndex, rowIdx), e);
                            if (colInfo.HasStatusInfos)
                                _Statuses.DrawStatusInfo(colInfo.GetStatusInfo(e.RowIndex, rowIdx), e);
                            break;
                    }
                }

                else if (colInfo.BaseType == BaseType.Curve && ShowTenorSources)
                {
                    // Tenor-source markers are drawn only for curve columns without statuses, and
                    // only while ShowTenorSources is set.
                    switch (_ViewKind)
                    {
                        case CurveViewKind.Dates:
                            _Statuses.DrawTenorSource(colInfo.GetSource(_Indexes[e.RowIndex]), e);
                            break;
                        case CurveViewKind.Tenors:
                            _Statuses.DrawTenorSource(colInfo.GetSource(GetTenor(e.RowIndex)), e);
                            break;
                        case CurveViewKind.DatePoints:
                        case CurveViewKind.TenorHistory:
                        case CurveViewKind.DateHistory:
                            var rowIdx = _ViewKind == CurveViewKind.DateHistory
                                ? colInfo.IndexOf(e.RowIndex, _Indexes[e.ColumnIndex - 1])
                                : colInfo.IndexOf(e.RowIndex, colInfo.HeaderText);
                            if (rowIdx > -1)
                                _Statuses.DrawTenorSource(colInfo.GetSource(e.RowIndex, rowIdx), e);
                            break;
                    }
                }

                //Draw Unseen Tenor Icon if the tenors not seen before draw to show we added them for curve completion.
                if (_ViewKind == CurveViewKind.Tenors && colInfo.IsUnseenTenor(GetTenor(e.RowIndex)))
                    _Statuses.DrawUnseenTenor(e);

                e.PaintContent(e.ClipBounds);
                // Marks the cell handled so the grid does not paint over the custom drawing.
                e.Handled = true;
                return;
            }

            //Draw Index cell
            if (e.RowIndex > -1 && e.ColumnIndex == 0)
                PerformIndexCellPaintAction(e, e.RowIndex);
        }

        #endregion

        #region Helper Functions

        /// <summary>
        /// Returns true for a missing, read-only or status-less column. Otherwise it returns true
        /// when the status was edited from a previously unlocked state, or when the cell is
        /// unlocked now. A cell locked since load, or a per-item row with no point for the key,
        /// returns false.
        /// </summary>
        private bool CanChangeValue(int colIndex, int rowIndex)
        {
            var info = (ColumnInfo)_ColumnList[colIndex];
            //if no info, or readonly let box default.
            if(info == null || info.ReadOnly) return true;
            //if no statues let box default.
            if (!info.HasStatuses) return true;

            switch (_ViewKind)
            {
                case CurveViewKind.Dates:
                    if (info.HasStatusChanged(_Indexes.ElementAt(rowIndex)) &&
                        !info.GetOldLockedState(_Indexes[rowIndex])) return true;
                    if (!info.GetLockedState(_Indexes.ElementAt(rowIndex))) return true;
                    break;
                case CurveViewKind.Tenors:
                    if (info.HasStatusChanged(GetTenor(rowIndex)) &&
                        !info.GetOldLockedState(GetTenor(rowIndex))) return true;
                    if (!info.GetLockedState(GetTenor(rowIndex))) return true;
                    break;
                case CurveViewKind.DatePoints:
                case CurveViewKind.TenorHistory:
                    // Here the key is GetTenor(colIndex - 1), so column 2 uses tenor 1.
                    var ixp = info.IndexOf(rowIndex, GetTenor(colIndex - 1));
                    if (ixp <= -1) break;
                    if (info.HasStatusChanged(rowIndex, ixp) &&
                        !info.GetOldLockedState(rowIndex, ixp)) return true;
                    if (!info.GetLockedState(rowIndex, ixp)) return true;
                    break;
                case CurveViewKind.DateHistory:
                    var ix = info.IndexOf(rowIndex, _Indexes[colIndex - 1]);
                    if (ix <= -1) break;
                    if (info.HasStatusChanged(rowIndex, ix) &&
                        !info.GetOldLockedState(rowIndex, ix)) return true;
                    if (!info.GetLockedState(rowIndex, ix)) return true;
                    break;
            }
            return false;
        }

        /// <summary>
        /// The answer depends on where the last grid hit landed. A data-column header reports that
        /// column's Changed flag. A cell reports whether any selected data cell changed its value
        /// or status under the current view's key mapping. Anywhere else it reports the whole
        /// chart's Changed flag.
        /// </summary>
        private bool CanRevertChanges()
        {
            var retval = false;

            if (_GridHitInfo.RowIndex == -1 && _GridHitInfo.ColumnIndex > 0)
            {
                var info = _ColumnList[_GridHitInfo.ColumnIndex] as ColumnInfo;
                if (info != null && info.Changed) retval = true;
            }
            else if (_GridHitInfo.Type == DataGridViewHitTestType.Cell)
            {
                // With no selection there is nothing to revert.
                if (DataGrid.SelectedCells.Count == 0) return false;
                switch (_ViewKind)
                {
                    case CurveViewKind.Dates:
                        // In the Dates and DateHistory views the result stays false while
                        // ShowUnseenTenors is set.
                        if (!ShowUnseenTenors && DataGrid.SelectedCells.Cast<DataGridViewCell>().Where(cell => cell.ColumnIndex > 0)
                            .Select(cell => new {cell, info = _ColumnList[cell.ColumnIndex] as ColumnInfo})
                            .Where(b => b.info.HasValueChanged(_Indexes[b.cell.RowIndex]) || b.info.HasStatusChanged(_Indexes[b.cell.RowIndex]))
                            .Select(b => b.cell).Any())
                            retval = true;
                        break;
                    case CurveViewKind.Tenors:
                        if (DataGrid.SelectedCells.Cast<DataGridViewCell>().Where(cell => cell.ColumnIndex > 0)
                            .Select(cell => new {cell, info = _ColumnList[cell.ColumnIndex] as ColumnInfo})
                            .Where(b => b.info.HasValueChanged(GetTenor(b.cell.RowIndex)) || b.info.HasStatusChanged(GetTenor(b.cell.RowIndex)))
                            .Select(b => b.cell).Any())
                            retval = true;
                        break;
                    case CurveViewKind.DatePoints:
                    case CurveViewKind.TenorHistory:
                        if (DataGrid.SelectedCells.Cast<DataGridViewCell>().Where(cell => cell.ColumnIndex > 0)
                            .Select(cell => new{cell, info = _ColumnList[cell.ColumnIndex] as ColumnInfo})
                            .Select(b => new {b.cell, b.info, ps=b.info.IndexOf(b.cell.RowIndex, GetTenor(b.cell.ColumnIndex - 1))})
                            .Where(b => b.ps > -1 && (b.info.HasValueChanged(b.cell.RowIndex, b.ps) || b.info.HasStatusChanged(b.cell.RowIndex, b.ps)))
                            .Select(b => b.cell).Any()) retval = true;
                        break;
                    case CurveViewKind.DateHistory:
                        if (!ShowUnseenTenors && DataGrid.SelectedCells.Cast<DataGridViewCell>().Where(cell => cell.ColumnIndex > 0)
                            .Select(cell => new {cell, info = _ColumnList[cell.ColumnIndex] as ColumnInfo})
                            .Select(b => new { b.cell, b.info, ps = b.info.IndexOf(b.cell.RowIndex, _Indexes[b.cell.ColumnIndex - 1]) })
                            .Where(b => b.ps > -1 && (b.info.HasValueChanged(b.cell.RowIndex, b.ps) || b.info.HasStatusChanged(b.cell.RowIndex, b.ps)))
                            .Select(b => b.cell).Any())
                            retval = true;
                        break;
                }
            }
            else
                retval = Changed;
            return retval;
        }

        /// <summary>
        /// Checks whether the value or the status of a cell has changed.
        /// </summary>
        /// <param name="rowIndex">row to check</param>
        /// <param name="colIndex">col in the grid we are checking</param>
        /// <returns>True the cell was changed false it was not.</returns>
        private bool HasCellChanged(int rowIndex, int colIndex)
        {
            // The label column never counts as changed.
            if(colIndex < 1) return false;
            var info = (ColumnInfo)_ColumnList[colIndex];
            //if -1 we are on a header cell
            if (rowIndex == -1)
                return info.Changed;

            switch (_ViewKind)
            {
                case CurveViewKind.Dates:
                    return info.HasValueChanged(_Indexes.ElementAt(rowIndex)) ||
                           info.HasStatusChanged(_Indexes.ElementAt(rowIndex));
                case CurveViewKind.Tenors:
                    return info.HasValueChanged(GetTenor(rowIndex)) ||
                           info.HasStatusChanged(GetTenor(rowIndex));
                case CurveViewKind.DatePoints:
                case CurveViewKind.TenorHistory:
                    // Uses the same tenor-by-column key as CanChangeValue; a row without a point
                    // for that tenor counts as unchanged.
                    var ixp = info.IndexOf(rowIndex, GetTenor(colIndex - 1));
                    return ixp > -1 && (info.HasValueChanged(rowIndex, ixp) ||
                                        info.HasStatusChanged(rowIndex, ixp));
                case CurveViewKind.DateHistory:
                    var ix = info.IndexOf(rowIndex, _Indexes[colIndex - 1]);
                    if (ix > -1)
                        return info.HasValueChanged(rowIndex, ix) || info.HasStatusChanged(rowIndex, ix);
                    break;
            }
            return false;
        }

        /// <summary>
        /// Dates and Tenors views ask each data column for its Changed flag. Per-item views ask
        /// each data-context item instead. The loop stops at the first change, and any other view
        /// kind reports no change.
        /// </summary>
        private bool HasChanged()
        {
            var retVal = false;
            switch (_ViewKind)
            {
                case CurveViewKind.Dates:
                case CurveViewKind.Tenors:
                    for (var i = 1; i < _ColumnList.Count; ++i) //skip first column row labels
                        if (((ColumnInfo)_ColumnList[i]).Changed) { retVal = true; break; }
                    break;
                case CurveViewKind.DatePoints:
                case CurveViewKind.TenorHistory:
                case CurveViewKind.DateHistory:
                    for (var i = 0; i < _DataContext.Count; ++i)
                        if (_DataContext[i].Changed) { retVal = true; break; }
                    break;
            }
            return retVal;
        }

        private DataChartAttribute GetColAttributes(int colIndex)
        {
            // The label column and out-of-range indexes yield no attributes (0).
            return colIndex > 0 && colIndex < _ColumnList.Count ? ((ColumnInfo)_ColumnList[colIndex]).Attributes : 0;
        }

        private DataChartAttribute GetColAttributes(Series series)
        {
            // A series that matches no column resolves to index 0 and therefore to no attributes.
            return GetColAttributes(FindColumnIndex(series));
        }

        private ColumnInfo GetDataColumn(int colIndex)
        {
            // Returns null for the label column or an out-of-range index instead of throwing.
            return colIndex > 0 && colIndex < _ColumnList.Count ? (ColumnInfo)_ColumnList[colIndex] : null;
        }

        private ColumnInfo GetDataColumn(Series series)
        {
            return GetDataColumn(FindColumnIndex(series));
        }

        /// <summary>
        /// Compares URIs ordinally and ignoring case, returning the first data column that matches,
        /// or null.
        /// </summary>
        private ColumnInfo FindColumn(string uri)
        {
            for (var i = 1; i < _ColumnList.Count; ++i)
            {
                var column = (ColumnInfo)_ColumnList[i];
                if (string.Compare(column.Uri, uri, StringComparison.OrdinalIgnoreCase) == 0) return column;
            }
            return null;
        }

        private ColumnInfo FindColumn(Series series)
        {
            var column = FindColumnIndex(series);
            ColumnInfo retval = null;
            // Index 0 means not found, since the label column is never a match.
            if (column > 0) retval = _ColumnList[column] as ColumnInfo;
            return retval;
        }

        /// <summary>
        /// Only columns with a chart are compared, and the first whose series equals the argument
        /// wins. Zero serves as the not-found value because the label column can never own a
        /// series. A null series returns 0.
        /// </summary>
        private int FindColumnIndex(Series series)
        {
            if (series == null) return 0;
            for (var i = 1; i < _ColumnList.Count; ++i)
            {
                var column = (ColumnInfo)_ColumnList[i];
                if (column.HasChart && column.Series.Equals(series)) return i;
            }
            return 0;
        }

        /// <summary>
        /// For a grid hit this returns the stored column index, which can be -1 for the row-header
        /// area. A chart hit yields a column only when a series was clicked. All other cases return
        /// 0.
        /// </summary>
        private int GetHitColIndex()
        {
            if (_HitOrigin == DataChartViewMode.Grid)
            {
                if (_GridHitInfo != null)
                    return _GridHitInfo.ColumnIndex;
            }
            else
            {
                if (_ChartHitInfo.Part == ChartClickedPartStyle.Series)
                    return FindColumnIndex(_ChartHitInfo.ASeries);
            }
            return 0;
        }

        private ColumnInfo GetHitColumn()
        {
            var colIndex = GetHitColIndex();
            // The range check turns -1 and the label column into null.
            return colIndex > 0 && colIndex < _ColumnList.Count ? _ColumnList[colIndex] as ColumnInfo : null;
        }

        /// <summary>
        /// Returns the first selected data column in grid order, skipping the label column, or null
        /// when none is selected.
        /// </summary>
        private ColumnInfo GetSelColumn()
        {
            for (var i = 1; i < _ColumnList.Count; ++i)
            {
                if (_ColumnList[i].Selected)
                    return _ColumnList[i] as ColumnInfo;
            }
            return null;
        }

        private void ClearGrid()
        {
            // Virtual mode is turned off while rows and columns are cleared and turned back on
            // afterwards.
            DataGrid.VirtualMode = false;
            DataGrid.RowCount = 0;
            // Repeatedly removes index 1, keeping only the label column.
            while (DataGrid.Columns.Count > 1)
                DataGrid.Columns.RemoveAt(1);
            DataGrid.VirtualMode = true;
            // Resets the stored hit so later menu and revert checks do not index columns that were
            // just removed.
            _GridHitInfo = DataGridView.HitTestInfo.Nowhere;
        }

        #endregion
    }
}
