/*
 * Fills chart series from the grid's view indexes, edits data statuses of the selected grid cells,
 * and arranges the chart and grid panes for the current view mode. ChangeStatus turns a numeric
 * status code into a call to one of four state changers. Each changer checks the selection and the
 * policy rules, writes the new state through the ColumnInfo of each column, updates Changed and
 * may redraw the chart. They share one mapping: a grid row plus _ZoomOffset indexes _ViewIndexes,
 * which gives the data row, and a grid column indexes _ColumnList. Layout changes go through
 * SetViewMode and end in RecalcLayout.
 */
using AxXtremeDockingPane;
using ObteTo;

using ObteTo.DataLibrary;
using ObteTo.Gdm;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.UI;

using Ixbetia.WinACL;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using XtremeDockingPane;

namespace ObteTo.Gdm.Extensibility
{
    public partial class StructureDataChart : UserControl, IAppExt, IApp, IGdmAPI, IGdmBaseAPI, IDataChartExt, IDataChart, IPersistence, IMsgProcessor, ISubscriber, ICmdHandler
    {
        /// <summary>
        /// Draws the chart.
        /// </summary>
        /// <param name="list">A list of DataSeries.</param>
        private void DrawChart(List<DataCharts.ChartValues<double>> list)
        {
            // The wait cursor is disposed when the using block ends, so it is restored even if
            // filling the series throws.
            using (new WaitCursor())
            {
                // The series point tool is initialized again on every redraw, before any series is
                // touched.
                InitializeSeriesPointTool();
                // Repainting is turned off while points are added, so the chart is drawn once at
                // the end instead of once per point.
                DataChart.AutoRepaint = false;
                // Every series is cleared, even when the view mode hides the chart, so a grid-only
                // view leaves all series empty.
                for (int j = 0; j < list.Count; j++)
                {
                    list[j].Series.BeginUpdate();
                    list[j].Series.Clear();
                }
                // Points are added only when the chart pane is visible; the Grid mode skips
                // straight to EndUpdate.
                if (_ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart)
                {
                    // There are four ways to fill the series. A text axis uses formatted index
                    // strings as category labels, and a value axis uses the raw date or row index
                    // as X. Within each, a DateTime index type takes _DateIndexes and any other
                    // type takes _RowIndexes.
                    if (UseTextAxis)
                    {
                        if (_IndexType == BaseType.DateTime)
                        {
                            // The outer loop runs over view positions and the inner loop over
                            // series. With _ViewIndexes = [3, 5] and two series, the order of
                            // calls is series 0 at 3, series 1 at 3, series 0 at 5, series 1 at 5.
                            for (int i = 0; i < _ViewIndexes.Count; i++)
                            {
                                for (int j = 0; j < list.Count; j++)
                                {
                                    // _ViewIndexes[i] gives the data index, and it is used both to
                                    // read the value and to look up the label, so each point is
                                    // paired with its own index.
                                    double val = list[j].GetValue(_ViewIndexes[i]);
                                    // NaN and infinite values cannot be plotted, so they get a
                                    // null point instead.
                                    if (!double.IsNaN(val) && !double.IsInfinity(val))
                                    {
                                        list[j].Series.Add(val, _DateIndexes[_ViewIndexes[i]].ToString(_IndexFormat));
                                    }
                                    else
                                    {
                                        // The null point with a transparent color keeps the label
                                        // slot on the axis, so later points stay in line with
                                        // their indexes and a gap shows instead.
                                        list[j].Series.Add(null, _DateIndexes[_ViewIndexes[i]].ToString(_IndexFormat), Color.Transparent);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // An empty _RowIndexes array leaves every series empty instead of
                            // indexing past its end.
                            if (_RowIndexes.Length > 0)
                            {
                                for (int i = 0; i < _ViewIndexes.Count; i++)
                                {
                                    for (int j = 0; j < list.Count; j++)
                                    {
                                        double val2 = list[j].GetValue(_ViewIndexes[i]);
                                        if (!double.IsNaN(val2) && !double.IsInfinity(val2))
                                        {
                                            // Row index labels are formatted with the same
                                            // _IndexFormat as the date labels.
                                            list[j].Series.Add(val2, _RowIndexes[_ViewIndexes[i]].ToString(_IndexFormat));
                                        }
                                        else
                                        {
                                            list[j].Series.Add(null, _RowIndexes[_ViewIndexes[i]].ToString(_IndexFormat), Color.Transparent);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (_IndexType == BaseType.DateTime)
                    {
                        for (int i = 0; i < _ViewIndexes.Count; i++)
                        {
                            for (int j = 0; j < list.Count; j++)
                            {
                                double val3 = list[j].GetValue(_ViewIndexes[i]);
                                if (!double.IsNaN(val3) && !double.IsInfinity(val3))
                                {
                                    // In value-axis mode the DateTime itself is the X value, so
                                    // points are placed by time rather than spaced evenly.
                                    list[j].Series.Add(_DateIndexes[_ViewIndexes[i]], val3);
                                }
                                else
                                {
                                    // An invalid value is kept as a transparent null point at its
                                    // date, which leaves a gap in the line.
                                    list[j].Series.Add(_DateIndexes[_ViewIndexes[i]], null, Color.Transparent);
                                }
                            }
                        }
                    }
                    else if (_RowIndexes.Length > 0)
                    {
                        // With no row indexes, the numeric-index branch adds nothing, just like
                        // the text-axis branch.
                        for (int i = 0; i < _ViewIndexes.Count; i++)
                        {
                            for (int j = 0; j < list.Count; j++)
                            {
                                double val4 = list[j].GetValue(_ViewIndexes[i]);
                                if (!double.IsNaN(val4) && !double.IsInfinity(val4))
                                {
                                    list[j].Series.Add(_RowIndexes[_ViewIndexes[i]], val4);
                                }
                                else
                                {
                                    list[j].Series.Add(_RowIndexes[_ViewIndexes[i]], null, Color.Transparent);
                                }
                            }
                        }
                    }
                }
                // EndUpdate is called for every series whose BeginUpdate was called above,
                // including the series left empty.
                for (int j = 0; j < list.Count; j++)
                {
                    list[j].Series.EndUpdate();
                }
                // Repainting is turned back on and the whole chart is refreshed once, after all
                // series are filled.
                DataChart.AutoRepaint = true;
                DataChart.Refresh();
            }
        }

        /// <summary>
        /// Initializes tooltip text.
        /// </summary>
        private void InitToolTipText()
        {
            // Builds the tooltip shown for the chart from the series' model URI, description and
            // base type and from the current range, one line each. The result is stored in
            // _ToolTipText.
            ModelUri uri = new ModelUri(_StructuredSeries.ModelUri);
            StringBuilder text = new StringBuilder();
            // GetUri is called with false here, while the range line below calls GetUri with no
            // argument.
            text.AppendLine("Uri: " + uri.GetUri(false));
            text.AppendLine("Description: " + _StructuredSeries.ModelDescription);
            text.AppendLine($"Type: {_StructuredSeries.BaseType}");
            text.AppendLine("Range: " + _Range.GetUri());
            _ToolTipText = text.ToString();
        }

        /// <summary>
        /// Changes status of <see cref="T:DataGridViewCell"/>.
        /// </summary>
        /// <param name="status">Value of status to be changed.</param>
        /// <param name="state">Current state of the status.</param>
        private void ChangeStatus(int status, bool state)
        {
            // Sends a status code to the state changer for its group. Codes 2, 4, 8, 16 and 32 set
            // the check state, and 128, 256 and 512 set the action state. 2048 sets the delivery
            // state and 64 sets the lock. Any other code does nothing.
            switch (status)
            {
                case 2:
                    ChangeCheckState(DataCheckState.Valid);
                    break;
                case 8:
                    ChangeCheckState(DataCheckState.Ignored);
                    break;
                case 4:
                    ChangeCheckState(DataCheckState.Failed);
                    break;
                case 32:
                    ChangeCheckState(DataCheckState.Plausible);
                    break;
                case 16:
                    ChangeCheckState(DataCheckState.Unchecked);
                    break;
                case 128:
                    ChangeActionState(DataActionState.Approved);
                    break;
                case 256:
                    ChangeActionState(DataActionState.Rejected);
                    break;
                case 512:
                    ChangeActionState(DataActionState.Unapproved);
                    break;
                // For 2048 the state flag picks the delivery state: false gives Unavailable and
                // true gives None.
                case 2048:
                    if (state == false)
                    {
                        ChangeDeliveryState(DataDeliveryState.Unavailable);
                    }
                    else
                    {
                        ChangeDeliveryState(DataDeliveryState.None);
                    }
                    break;
                // The flag is inverted before it is passed on, so code 64 with state true calls
                // ChangeLockState(false).
                case 64:
                    ChangeLockState(!state);
                    break;
            }
        }

        /// <summary>
        /// Changes the <see cref="T:DataCheckState"/> of the selected cells.
        /// </summary>
        /// <param name="state">Value of state to be changed.</param>
        private void ChangeCheckState(DataCheckState state)
        {
            // Nothing happens when statuses are hidden or no cell is selected; no error dialog is
            // shown in that case.
            if (!_Statuses.ShowStatuses || DataGrid.SelectedCells.Count == 0)
            {
                return;
            }
            // Looks for a blocking cell. A cell blocks the change when its column has statuses,
            // HasStatusChanged is false for its data row, and the policy does not allow deleting
            // its current check state. One blocking cell stops the whole change and shows the
            // error dialog instead.
            if (!DataGrid.SelectedCells.Cast<DataGridViewCell>().Where((DataGridViewCell cell) => cell.ColumnIndex > -1).Select((DataGridViewCell cell) => new
            {
                cell = cell,
                info = (ColumnInfo)_ColumnList[cell.ColumnIndex]
            }).Where(b => b.info.HasStatuses && !b.info.HasStatusChanged(_ViewIndexes[b.cell.RowIndex + _ZoomOffset]) && !PolicyControl.CanDeleteDataCheckState(b.info.GetCheckState(_ViewIndexes[b.cell.RowIndex + _ZoomOffset])))
                .Select(b => b.cell)
                .Any())
            {
                bool changed = false;
                // Cells with a negative column index, such as row header cells, are left out,
                // because they have no entry in _ColumnList.
                foreach (DataGridViewCell cell in DataGrid.SelectedCells.Cast<DataGridViewCell>().Where((DataGridViewCell cell) => cell.ColumnIndex > -1))
                {
                    ColumnInfo info = (ColumnInfo)_ColumnList[cell.ColumnIndex];
                    if (info.HasStatuses)
                    {
                        // SetCheckState gets both the data row from _ViewIndexes and the grid row,
                        // so the ColumnInfo can update its stored data and the visible row.
                        info.SetCheckState(_ViewIndexes[cell.RowIndex + _ZoomOffset], cell.RowIndex, state);
                        changed = true;
                    }
                }
                // If no selected column has statuses, nothing was written, so Changed and the
                // chart are left as they were.
                if (!changed)
                {
                    return;
                }
                // Changed is worked out again by HasChanged instead of being set to true.
                Changed = HasChanged();
                // The chart is redrawn only when the first band in blStatuses is not selected.
                if (!blStatuses[0].Selected)
                {
                    DrawDataChart();
                }
            }
            else
            {
                // One error string is loaded when several cells are selected and another when only
                // one is.
                ErrorDialog.Show(GenericError.Unknown, ResModule.LoadResString((DataGrid.SelectedCells.Count > 1) ? 229 : 228));
            }
        }

        /// <summary>
        /// Changes the <see cref="T:DataActionState"/> of the selected cells.
        /// </summary>
        /// <param name="state">Value of state to be changed.</param>
        private void ChangeActionState(DataActionState state)
        {
            if (!_Statuses.ShowStatuses || DataGrid.SelectedCells.Count == 0)
            {
                return;
            }
            // This is the same blocking test as for check states, but it asks the policy about the
            // cell's current action state.
            if (!DataGrid.SelectedCells.Cast<DataGridViewCell>().Where((DataGridViewCell cell) => cell.ColumnIndex > -1).Select((DataGridViewCell cell) => new
            {
                cell = cell,
                info = (ColumnInfo)_ColumnList[cell.ColumnIndex]
            }).Where(b => b.info.HasStatuses && !b.info.HasStatusChanged(_ViewIndexes[b.cell.RowIndex + _ZoomOffset]) && !PolicyControl.CanDeleteDataActionState(b.info.GetActionState(_ViewIndexes[b.cell.RowIndex + _ZoomOffset])))
                .Select(b => b.cell)
                .Any())
            {
                bool changed = false;
                foreach (DataGridViewCell cell in DataGrid.SelectedCells.Cast<DataGridViewCell>().Where((DataGridViewCell cell) => cell.ColumnIndex > -1))
                {
                    ColumnInfo info = (ColumnInfo)_ColumnList[cell.ColumnIndex];
                    if (info.HasStatuses)
                    {
                        // Every selected cell whose column has statuses gets the new action state.
                        // Unlike the delivery changer, it does not matter whether the value is
                        // missing.
                        info.SetActionState(_ViewIndexes[cell.RowIndex + _ZoomOffset], cell.RowIndex, state);
                        changed = true;
                    }
                }
                if (!changed)
                {
                    return;
                }
                Changed = HasChanged();
                if (!blStatuses[0].Selected)
                {
                    DrawDataChart();
                }
            }
            else
            {
                ErrorDialog.Show(GenericError.Unknown, ResModule.LoadResString((DataGrid.SelectedCells.Count > 1) ? 229 : 228));
            }
        }

        /// <summary>
        /// Changes the <see cref="T:DataDeliveryState"/> of the selected cells.
        /// </summary>
        /// <param name="state">Value of state to be changed.</param>
        private void ChangeDeliveryState(DataDeliveryState state)
        {
            if (!_Statuses.ShowStatuses || DataGrid.SelectedCells.Count == 0)
            {
                return;
            }
            // This is the same blocking test, based on whether the policy allows deleting the
            // cell's current delivery state.
            if (!DataGrid.SelectedCells.Cast<DataGridViewCell>().Where((DataGridViewCell cell) => cell.ColumnIndex > -1).Select((DataGridViewCell cell) => new
            {
                cell = cell,
                info = (ColumnInfo)_ColumnList[cell.ColumnIndex]
            }).Where(b => b.info.HasStatuses && !b.info.HasStatusChanged(_ViewIndexes[b.cell.RowIndex + _ZoomOffset]) && !PolicyControl.CanDeleteDataDeliveryState(b.info.GetDeliveryState(_ViewIndexes[b.cell.RowIndex + _ZoomOffset])))
                .Select(b => b.cell)
                .Any())
            {
                bool changed = false;
                foreach (DataGridViewCell cell in DataGrid.SelectedCells.Cast<DataGridViewCell>().Where((DataGridViewCell cell) => cell.ColumnIndex > -1))
                {
                    ColumnInfo info = (ColumnInfo)_ColumnList[cell.ColumnIndex];
                    // The delivery state is written only to cells whose value IsMissing reports as
                    // missing. A selection with no missing cells sets nothing and returns early
                    // below.
                    if (info.HasStatuses && info.IsMissing(_ViewIndexes[cell.RowIndex + _ZoomOffset]))
                    {
                        info.SetDeliveryState(_ViewIndexes[cell.RowIndex + _ZoomOffset], cell.RowIndex, state);
                        changed = true;
                    }
                }
                if (!changed)
                {
                    return;
                }
                Changed = HasChanged();
                if (!blStatuses[0].Selected)
                {
                    DrawDataChart();
                }
            }
            else
            {
                ErrorDialog.Show(GenericError.Unknown, ResModule.LoadResString((DataGrid.SelectedCells.Count > 1) ? 229 : 228));
            }
        }

        /// <summary>
        /// Changes the locked state of the selected cells.
        /// </summary>
        /// <param name="state">Value of state to be changed.</param>
        private void ChangeLockState(bool state)
        {
            if (!_Statuses.ShowStatuses || DataGrid.SelectedCells.Count == 0)
            {
                return;
            }
            // Only cells that are locked now can block. The policy check is the same for every
            // cell, because it asks about DataStatus.Locked rather than the cell's own state. So
            // unlocked cells can always be changed, and an unchanged locked cell blocks the whole
            // selection when the policy forbids removing the lock.
            if (!DataGrid.SelectedCells.Cast<DataGridViewCell>().Where((DataGridViewCell cell) => cell.ColumnIndex > -1).Select((DataGridViewCell cell) => new
            {
                cell = cell,
                info = (ColumnInfo)_ColumnList[cell.ColumnIndex]
            }).Where(b => b.info.HasStatuses && !b.info.HasStatusChanged(_ViewIndexes[b.cell.RowIndex + _ZoomOffset]) && b.info.GetLockedState(_ViewIndexes[b.cell.RowIndex + _ZoomOffset]) && !PolicyControl.CanDeleteDataStatus(DataStatus.Locked))
                .Select(b => b.cell)
                .Any())
            {
                bool changed = false;
                foreach (DataGridViewCell cell in DataGrid.SelectedCells.Cast<DataGridViewCell>().Where((DataGridViewCell cell) => cell.ColumnIndex > -1))
                {
                    ColumnInfo info = (ColumnInfo)_ColumnList[cell.ColumnIndex];
                    if (info.HasStatuses)
                    {
                        // The lock flag is written to every selected cell with statuses, whether
                        // that locks or unlocks it.
                        info.SetLockedState(_ViewIndexes[cell.RowIndex + _ZoomOffset], cell.RowIndex, state);
                        changed = true;
                    }
                }
                if (!changed)
                {
                    return;
                }
                Changed = HasChanged();
                if (!blStatuses[0].Selected)
                {
                    DrawDataChart();
                }
            }
            else
            {
                ErrorDialog.Show(GenericError.Unknown, ResModule.LoadResString((DataGrid.SelectedCells.Count > 1) ? 229 : 228));
            }
        }

        /// <summary>
        /// Queries for checked statuses values.
        /// </summary>
        /// <param name="checkState">Current check state.</param>
        /// <param name="actionState">Current action state.</param>
        /// <param name="deliveryState">Current delivery state.</param>
        /// <param name="lockState">Current lock state.</param>
        /// <param name="missingState">Current missing state.</param>
        private void QuerySelStatuses(out DataCheckState checkState, out DataActionState actionState, out DataDeliveryState deliveryState, out bool lockState, out TriState missingState)
        {
            // Gathers the distinct values of each status type across the selected cells, so the
            // caller can tell whether all cells agree or the selection is mixed.
            HashSet<DataCheckState> checks = new HashSet<DataCheckState>();
            HashSet<DataActionState> actions = new HashSet<DataActionState>();
            HashSet<DataDeliveryState> deliveries = new HashSet<DataDeliveryState>();
            HashSet<TriState> missing = new HashSet<TriState>();
            HashSet<bool> locked = new HashSet<bool>();
            foreach (DataGridViewCell cell in DataGrid.SelectedCells.Cast<DataGridViewCell>().Where((DataGridViewCell cell) => cell.ColumnIndex > -1))
            {
                ColumnInfo info = (ColumnInfo)_ColumnList[cell.ColumnIndex];
                // Columns without statuses add nothing, so a selection made only of such cells
                // leaves every set empty.
                if (!info.HasStatuses)
                {
                    continue;
                }
                int row = _ViewIndexes[cell.RowIndex + _ZoomOffset];
                checks.Add(info.GetCheckState(row));
                actions.Add(info.GetActionState(row));
                deliveries.Add(info.GetDeliveryState(row));
                locked.Add(info.GetLockedState(row));
                missing.Add(info.IsMissing(row) ? TriState.True : TriState.False);
                // The loop stops early once every set has two or more values. After that the
                // result is "mixed" for every output and cannot change, which saves reading the
                // rest of a large selection.
                if (checks.Count > 1 && actions.Count > 1 && deliveries.Count > 1 && missing.Count > 1 && locked.Count > 1)
                {
                    break;
                }
            }
            // Exactly one distinct value is returned as it is. An empty or mixed set turns into
            // the enum value for -1. For example, two cells that are Valid and Failed give
            // Convert(-1).
            checkState = ((checks.Count == 1) ? checks.ElementAtOrDefault(0) : Enum<DataCheckState>.Convert(-1));
            actionState = ((actions.Count == 1) ? actions.ElementAtOrDefault(0) : Enum<DataActionState>.Convert(-1));
            deliveryState = ((deliveries.Count == 1) ? deliveries.ElementAtOrDefault(0) : Enum<DataDeliveryState>.Convert(-1));
            // Mixed or empty missing flags come back as TriState.Default.
            missingState = ((missing.Count == 1) ? missing.ElementAtOrDefault(0) : TriState.Default);
            // lockState is true only when every cell that was read is locked. A mixed or empty
            // selection gives false.
            lockState = locked.Count == 1 && locked.ElementAtOrDefault(0);
        }

        /// <summary>
        /// Indicates whether user can change <see cref="T:DataStatus"/>.
        /// </summary>
        /// <returns>TRUE if user changes</returns>
        private bool CanChangeStatuses()
        {
            // Tells whether status commands should be enabled, without checking the policy rules
            // the changers use.
            if (!_Statuses.ShowStatuses || DataGrid.SelectedCells.Count == 0)
            {
                return false;
            }
            // Returns true as soon as one selected cell belongs to a column that has statuses and
            // is not ReadOnly.
            return DataGrid.SelectedCells.Cast<DataGridViewCell>().Where((DataGridViewCell cell) => cell.ColumnIndex > -1).Select((DataGridViewCell cell) => (ColumnInfo)_ColumnList[cell.ColumnIndex])
                .Where((ColumnInfo info) => info.HasStatuses && !info.ReadOnly).Any();
        }

        /// <summary>
        /// Recalcs Statuses formatting.
        /// </summary>
        private void RecalcStatuses()
        {
            if (_Statuses.ShowStatuses)
            {
                // With statuses shown, a 34-pixel left padding leaves room in the index cell for
                // the status marks. MiddleCenter and BottomLeft alignments also get a taller
                // 30-pixel row and a 7-pixel bottom padding; other alignments keep 22 pixels.
                switch (DataCharts.StatusesInfo.Alignment)
                {
                    case DataGridViewContentAlignment.MiddleCenter:
                    case DataGridViewContentAlignment.BottomLeft:
                        DataGrid.RowTemplate.Height = 30;
                        IndexCellStyle.Padding = new Padding(34, 0, 8, 7);
                        break;
                    default:
                        DataGrid.RowTemplate.Height = 22;
                        IndexCellStyle.Padding = new Padding(34, 0, 8, 0);
                        break;
                }
            }
            else
            {
                // With statuses hidden, the row goes back to 22 pixels and the index cell loses
                // all padding.
                DataGrid.RowTemplate.Height = 22;
                IndexCellStyle.Padding = new Padding(0, 0, 0, 0);
            }
            // With an empty view there are no rows to rebuild, so only the template and the style
            // change.
            if (_ViewIndexes.Count <= 0)
            {
                return;
            }
            // Setting RowCount to zero and back rebuilds the rows, so the new RowTemplate height
            // is used for the visible rows. HighlightRange(0) runs in between, while the grid has
            // no rows.
            DataGrid.RowCount = 0;
            HighlightRange(0);
            DataGrid.RowCount = _ViewIndexes.Count;
        }

        /// <summary>
        /// Initializes Statuses & Actions bands.
        /// </summary>
        private void InitializeStatuses()
        {
            // _Statuses is initialized before the bands are colored, so blStatuses is expected to
            // be filled by then.
            _Statuses.Initialize(this);
            if (blStatuses.Count > 0)
            {
                // Each band is found by the name of a check state enum value. A missing key is
                // skipped, so only the bands that exist get the configured colors.
                BandList.BandInfo uncheckedBand = blStatuses.FindByKey(DataCheckState.Unchecked.ToString());
                if (uncheckedBand != null)
                {
                    uncheckedBand.Color = DataCharts.StatusesInfo.UncheckedColor;
                }
                // The one variable is reused for every band lookup, even though it is named for
                // the first one.
                uncheckedBand = blStatuses.FindByKey(DataCheckState.Plausible.ToString());
                if (uncheckedBand != null)
                {
                    uncheckedBand.Color = DataCharts.StatusesInfo.PlausibleColor;
                }
                uncheckedBand = blStatuses.FindByKey(DataCheckState.Valid.ToString());
                if (uncheckedBand != null)
                {
                    uncheckedBand.Color = DataCharts.StatusesInfo.ValidColor;
                }
                uncheckedBand = blStatuses.FindByKey(DataCheckState.Ignored.ToString());
                if (uncheckedBand != null)
                {
                    uncheckedBand.Color = DataCharts.StatusesInfo.IgnoredColor;
                }
                uncheckedBand = blStatuses.FindByKey(DataCheckState.Failed.ToString());
                if (uncheckedBand != null)
                {
                    uncheckedBand.Color = DataCharts.StatusesInfo.FailedColor;
                }
            }
            // The grid formatting is recalculated after the colors are set, whether or not any
            // band was found.
            RecalcStatuses();
        }

        /// <summary>
        /// Toggles "Extended Range" option.
        /// </summary>
        private void ToggleExRange()
        {
            // blParts is shown or hidden only when it has more than one band. The layout is
            // recalculated in every case.
            if (blParts.Count > 1)
            {
                blParts.Visible = ExtendedRange;
            }
            RecalcLayout();
        }

        /// <summary>
        /// Toggles "Show Actions" option.
        /// </summary>
        private void ToggleActions()
        {
            // The actions band follows the ShowActions setting, and the layout is recalculated to
            // make room for it or take that room back.
            blActions.Visible = ShowActions;
            RecalcLayout();
        }

        /// <summary>
        /// Toggles ViewMode.
        /// </summary>
        private void ToggleViewMode()
        {
            // The pane changes are made with layout suspended, so the control lays out once
            // afterwards. The chart is redrawn only after layout resumes.
            SuspendLayout();
            SetViewMode();
            ResumeLayout();
            RedrawChart();
        }

        /// <summary>
        /// Sets view mode to both | chart | grid.
        /// </summary>
        private void SetViewMode()
        {
            // These constants are the IDs of the chart and grid panes in DkPane1.
            const int chartPane = 1410;
            const int gridPane = 1411;
            switch (_ViewMode)
            {
                // In Both mode each pane gets half of pnlBase along the split direction. For a
                // 800x600 pnlBase with the grid on top, each pane is 800x300. Integer division
                // drops the odd pixel, so a height of 601 gives 300.
                case DataChartViewMode.Both:
                    DkPane1.ShowPane(chartPane);
                    DkPane1.ShowPane(gridPane);
                    switch (_GridPlacement)
                    {
                        case DataGridPlacement.Top:
                            // The bands are moved to pnlChart for Top, to the control itself for
                            // Left and Right, and to pnlGrid for Bottom, before the panes are
                            // docked.
                            RepositionBands(pnlChart);
                            DkPane1.DockPane(chartPane, pnlBase.Width, pnlBase.Height / 2, DockingDirection.DockBottomOf);
                            DkPane1.DockPane(gridPane, pnlBase.Width, pnlBase.Height / 2, DockingDirection.DockTopOf);
                            break;
                        case DataGridPlacement.Left:
                            RepositionBands(this);
                            DkPane1.DockPane(chartPane, pnlBase.Width / 2, pnlBase.Height, DockingDirection.DockRightOf);
                            DkPane1.DockPane(gridPane, pnlBase.Width / 2, pnlBase.Height, DockingDirection.DockLeftOf);
                            break;
                        case DataGridPlacement.Right:
                            RepositionBands(this);
                            DkPane1.DockPane(chartPane, pnlBase.Width / 2, pnlBase.Height, DockingDirection.DockLeftOf);
                            DkPane1.DockPane(gridPane, pnlBase.Width / 2, pnlBase.Height, DockingDirection.DockRightOf);
                            break;
                        case DataGridPlacement.Bottom:
                            RepositionBands(pnlGrid);
                            DkPane1.DockPane(chartPane, pnlBase.Width, pnlBase.Height / 2, DockingDirection.DockTopOf);
                            DkPane1.DockPane(gridPane, pnlBase.Width, pnlBase.Height / 2, DockingDirection.DockBottomOf);
                            break;
                    }
                    break;
                // In Chart mode the bands go to the chart panel and the grid pane is closed.
                case DataChartViewMode.Chart:
                    RepositionBands(pnlChart);
                    DkPane1.ShowPane(chartPane);
                    DkPane1.ClosePane(gridPane);
                    break;
                // Any mode other than Both or Chart is treated as grid only: the chart pane is
                // closed and the bands move to the grid panel.
                default:
                    RepositionBands(pnlGrid);
                    DkPane1.ShowPane(gridPane);
                    DkPane1.ClosePane(chartPane);
                    break;
            }
            // The layout is recalculated after docking in every mode.
            RecalcLayout();
        }
    }
}
