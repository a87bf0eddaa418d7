/*
 * Draws the chart series, edits the statuses of the selected grid cells, loads statuses from the
 * API and toggles parts of the layout for the VectorDataChart control. A grid row always reaches
 * its data position through _ViewIndexes at the row index plus _ZoomOffset, so the chart, the
 * status edits and the status queries all read the same data points. Status edits enter through
 * ChangeStatus, which passes a numeric code to one of four Change methods. Each of these first
 * checks policy for the whole selection, then writes the new state, updates Changed and may redraw
 * the chart. _Statuses.ShowStatuses gates every status operation and also sets the grid's row
 * height and cell padding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using Ixbetia.WinACL;
using System.Windows.Forms;
using Steema.TeeChart;
using Steema.TeeChart.Styles;

using ObteTo.DataLibrary;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.WebSockets;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Tools;
using ObteTo.Gdm.Transforms;

namespace ObteTo.Gdm.Extensibility
{
    public partial class VectorDataChart : UserControl, IAppExt
    {
        #region [ Drawing ]

        /// <summary>
        /// Refills every series in list from the data positions in _ViewIndexes. Only the Both and
        /// Chart view modes add points; any other mode leaves the series cleared but still ends
        /// their updates and refreshes the chart.
        /// </summary>
        private void DrawChart(List<DataCharts.ChartValues<double>> list)
        {
            // The wait cursor lasts until the using block ends, including the final Refresh.
            using (new WaitCursor())
            {
                InitializeSeriesPointTool();

                // Repainting stays off while the series are rebuilt and is turned back on before
                // the single Refresh at the end.
                DataChart.AutoRepaint = false;

                foreach (DataCharts.ChartValues<double> t in list)
                {
                    // BeginUpdate is paired with the EndUpdate loop below; each series is emptied
                    // before points are added, so a redraw never appends to old points.
                    t.Series.BeginUpdate();
                    t.Series.Clear();
                }
                switch (_ViewMode)
                {
                    case DataChartViewMode.Both:
                    case DataChartViewMode.Chart:
                        // With a text axis, each point is labelled with its _Indexes value as a
                        // string. Otherwise that value is the X coordinate.
                        if (UseTextAxis)
                        {
                            // The outer loop runs over data positions and the inner loop over
                            // series, so each series gets one point per position in the same
                            // order.
                            for (int i = 0; i < _ViewIndexes.Count; i++)
                            {
                                foreach (DataCharts.ChartValues<double> t in list)
                                {
                                    double v = t.GetValue(_ViewIndexes[i]);
                                    if (!Double.IsNaN(v) && !Double.IsInfinity(v))
                                    {
                                        t.Series.Add(v, _Indexes[_ViewIndexes[i]].ToString());
                                    }
                                    else
                                    {
                                        // NaN or infinite values still add a transparent null
                                        // point, so every series keeps one point per position and
                                        // the labels stay aligned.
                                        t.Series.Add(null, _Indexes[_ViewIndexes[i]].ToString(), Color.Transparent);
                                    }
                                }
                            }
                        }
                        else
                        {
                            for (int i = 0; i < _ViewIndexes.Count; i++)
                            {
                                foreach (DataCharts.ChartValues<double> t in list)
                                {
                                    double v = t.GetValue(_ViewIndexes[i]);
                                    if (!Double.IsNaN(v) && !Double.IsInfinity(v))
                                        t.Series.Add(_Indexes[_ViewIndexes[i]], v);
                                    else
                                    {
                                        // Here the gap is a transparent NaN point at the same X
                                        // value.
                                        t.Series.Add(_Indexes[_ViewIndexes[i]], double.NaN, Color.Transparent);
                                    }
                                }
                            }
                        }
                        break;
                }
                foreach (DataCharts.ChartValues<double> t in list)
                {
                    t.Series.EndUpdate();
                }

                DataChart.AutoRepaint = true;

                DataChart.Refresh();
            }
        }

        /// <summary>
        /// Maps a status code to a check, action, delivery or lock change. Unlisted codes do
        /// nothing. state is used only by the delivery and lock codes.
        /// </summary>
        private void ChangeStatus(Int32 status, Boolean state)
        {
            switch (status)
            {
                case 0x00000002: ChangeCheckState(DataCheckState.Valid); break;
                case 0x00000008: ChangeCheckState(DataCheckState.Ignored); break;
                case 0x00000004: ChangeCheckState(DataCheckState.Failed); break;
                case 0x00000020: ChangeCheckState(DataCheckState.Plausible); break;
                case 0x00000010: ChangeCheckState(DataCheckState.Unchecked); break;
                case 0x00000080: ChangeActionState(DataActionState.Approved); break;
                case 0x00000100: ChangeActionState(DataActionState.Rejected); break;
                case 0x00000200: ChangeActionState(DataActionState.Unapproved); break;
                // state false sets Unavailable and true sets None.
                case 0x00000800: ChangeDeliveryState(!state ? DataDeliveryState.Unavailable : DataDeliveryState.None); break;
                // The lock flag is the inverse of state.
                case 0x00000040: ChangeLockState(!state); break;
            }
        }

        /// <summary>
        /// Sets one check state on every selected status cell outside column 0. The change is all
        /// or nothing against policy: if any cell's status has not yet been changed and policy
        /// forbids deleting its current state, an error is shown and no cell is modified.
        /// </summary>
        private void ChangeCheckState(DataCheckState state)
        {
            if (!_Statuses.ShowStatuses || DataGrid.SelectedCells.Count == 0)
                return;

            // The grid row becomes a data position through _ViewIndexes; for example, row 3 with
            // _ZoomOffset 10 reads _ViewIndexes[13].
            if (DataGrid.SelectedCells.Cast<DataGridViewCell>().Where(cell => cell.ColumnIndex > 0)
                .Select(cell => new { cell, info = (ColumnInfo)_ColumnList[cell.ColumnIndex] })
                .Where(b => b.info.HasStatuses && !b.info.HasStatusChanged(_ViewIndexes[b.cell.RowIndex + _ZoomOffset])
                  && !PolicyControl.CanDeleteDataCheckState(b.info.GetCheckState(_ViewIndexes[b.cell.RowIndex + _ZoomOffset])))
                .Select(b => b.cell).Any())
            {
                // Resource string 229 is shown when more than one cell is selected and 228
                // otherwise.
                ErrorDialog.Show(GenericError.Unknown,
                    DataGrid.SelectedCells.Count > 1 ? ResModule.LoadResString(229) : ResModule.LoadResString(228));
                return;
            }

            // Set only when at least one cell was written, so Changed and the redraw are skipped
            // when no selected column has statuses.
            bool drawOnBlur = false;
            foreach (DataGridViewCell cell in DataGrid.SelectedCells.Cast<DataGridViewCell>().Where(cell => cell.ColumnIndex > 0))
            {
                ColumnInfo info = (ColumnInfo)_ColumnList[cell.ColumnIndex];
                if (!info.HasStatuses)
                    continue;

                // The data position and the grid row are both passed to SetCheckState.
                info.SetCheckState(_ViewIndexes[cell.RowIndex + _ZoomOffset], cell.RowIndex, state);
                drawOnBlur = true;
            }
            if (!drawOnBlur)
                return;

            // Changed is recomputed from the data instead of being set to true.
            Changed = HasChanged();
            // The chart is redrawn only when the first band in blStatuses is not selected.
            if (blStatuses[0].Selected == false)
                DrawDataChart();
        }

        /// <summary>
        /// Same all-or-nothing flow as ChangeCheckState, with policy checked against each cell's
        /// current action state.
        /// </summary>
        private void ChangeActionState(DataActionState state)
        {
            if (!_Statuses.ShowStatuses || DataGrid.SelectedCells.Count == 0)
                return;

            if (DataGrid.SelectedCells.Cast<DataGridViewCell>().Where(cell => cell.ColumnIndex > 0)
                .Select(cell => new { cell, info = (ColumnInfo)_ColumnList[cell.ColumnIndex] })
                .Where(b => b.info.HasStatuses && !b.info.HasStatusChanged(_ViewIndexes[b.cell.RowIndex + _ZoomOffset])
                  && !PolicyControl.CanDeleteDataActionState(b.info.GetActionState(_ViewIndexes[b.cell.RowIndex + _ZoomOffset])))
                .Select(b => b.cell).Any())
            {
                ErrorDialog.Show(GenericError.Unknown,
                    DataGrid.SelectedCells.Count > 1 ? ResModule.LoadResString(229) : ResModule.LoadResString(228));
                return;
            }

            bool drawOnBlur = false;
            foreach (DataGridViewCell cell in DataGrid.SelectedCells.Cast<DataGridViewCell>().Where(cell => cell.ColumnIndex > 0))
            {
                ColumnInfo info = (ColumnInfo)_ColumnList[cell.ColumnIndex];
                if (!info.HasStatuses)
                    continue;

                info.SetActionState(_ViewIndexes[cell.RowIndex + _ZoomOffset], cell.RowIndex, state);
                drawOnBlur = true;
            }
            if (!drawOnBlur)
                return;

            Changed = HasChanged();
            if (blStatuses[0].Selected == false)
                DrawDataChart();
        }

        /// <summary>
        /// Same flow as ChangeCheckState, with policy checked against the delivery state. Only
        /// cells whose value is missing get the new delivery state.
        /// </summary>
        private void ChangeDeliveryState(DataDeliveryState state)
        {
            if (!_Statuses.ShowStatuses || DataGrid.SelectedCells.Count == 0)
                return;

            if (DataGrid.SelectedCells.Cast<DataGridViewCell>().Where(cell => cell.ColumnIndex > 0)
                .Select(cell => new { cell, info = (ColumnInfo)_ColumnList[cell.ColumnIndex] })
                .Where(b => b.info.HasStatuses && !b.info.HasStatusChanged(_ViewIndexes[b.cell.RowIndex + _ZoomOffset])
                  && !PolicyControl.CanDeleteDataDeliveryState(b.info.GetDeliveryState(_ViewIndexes[b.cell.RowIndex + _ZoomOffset])))
                .Select(b => b.cell).Any())
            {
                ErrorDialog.Show(GenericError.Unknown,
                    DataGrid.SelectedCells.Count > 1 ? ResModule.LoadResString(229) : ResModule.LoadResString(228));
                return;
            }

            bool drawOnBlur = false;
            foreach (DataGridViewCell cell in DataGrid.SelectedCells.Cast<DataGridViewCell>().Where(cell => cell.ColumnIndex > 0))
            {
                var info = (ColumnInfo)_ColumnList[cell.ColumnIndex];
                // Cells with a value are skipped, so a selection with no missing values changes
                // nothing and does not redraw.
                if (!info.HasStatuses || !info.IsMissing(_ViewIndexes[cell.RowIndex + _ZoomOffset]))
                    continue;

                info.SetDeliveryState(_ViewIndexes[cell.RowIndex + _ZoomOffset], cell.RowIndex, state);
                drawOnBlur = true;
            }
            if (!drawOnBlur)
                return;

            Changed = HasChanged();
            if (blStatuses[0].Selected == false)
                DrawDataChart();
        }

        /// <summary>
        /// Same flow for the lock flag. A cell blocks the change only if it is currently locked,
        /// its status has not yet been changed, and policy forbids removing the Locked status.
        /// </summary>
        private void ChangeLockState(bool state)
        {
            if (!_Statuses.ShowStatuses || DataGrid.SelectedCells.Count == 0)
                return;

            if (DataGrid.SelectedCells.Cast<DataGridViewCell>().Where(cell => cell.ColumnIndex > 0)
                .Select(cell => new { cell, info = (ColumnInfo)_ColumnList[cell.ColumnIndex] })
                .Where(b => b.info.HasStatuses && !b.info.HasStatusChanged(_ViewIndexes[b.cell.RowIndex + _ZoomOffset])
                    && b.info.GetLockedState(_ViewIndexes[b.cell.RowIndex + _ZoomOffset])
                    && !PolicyControl.CanDeleteDataStatus(DataStatus.Locked))
                .Select(b => b.cell).Any())
            {
                ErrorDialog.Show(GenericError.Unknown,
                    DataGrid.SelectedCells.Count > 1 ? ResModule.LoadResString(229) : ResModule.LoadResString(228));
                return;
            }

            bool drawOnBlur = false;
            foreach (DataGridViewCell cell in DataGrid.SelectedCells.Cast<DataGridViewCell>().Where(cell => cell.ColumnIndex > 0))
            {
                ColumnInfo info = (ColumnInfo)_ColumnList[cell.ColumnIndex];
                if (!info.HasStatuses)
                    continue;

                info.SetLockedState(_ViewIndexes[cell.RowIndex + _ZoomOffset], cell.RowIndex, state);
                drawOnBlur = true;
            }
            if (!drawOnBlur)
                return;

            Changed = HasChanged();
            if (blStatuses[0].Selected == false)
                DrawDataChart();
        }

        /// <summary>
        /// Summarizes the statuses of the selected status cells: each output is the shared value
        /// when all cells agree, or a mixed marker otherwise. Enum outputs use the value converted
        /// from -1, missingState uses TriState.Default, and lockState falls back to false. With no
        /// qualifying cells, every set stays empty and every output takes its mixed value.
        /// </summary>
        private void QuerySelStatuses(out DataCheckState checkState, out DataActionState actionState,
            out DataDeliveryState deliveryState, out bool lockState, out TriState missingState)
        {
            var checkStates = new HashSet<DataCheckState>();
            var actionStates = new HashSet<DataActionState>();
            var deliveryStates = new HashSet<DataDeliveryState>();
            var missingStates = new HashSet<TriState>();
            var lockedStates = new HashSet<bool>();

            // Each set collects distinct values, so its count tells whether the selection agrees
            // on that status.
            foreach (DataGridViewCell cell in DataGrid.SelectedCells.Cast<DataGridViewCell>().Where(cell => cell.ColumnIndex > 0))
            {
                var info = (ColumnInfo)_ColumnList[cell.ColumnIndex];
                if (!info.HasStatuses)
                    continue;

                Int32 i = _ViewIndexes[cell.RowIndex + _ZoomOffset];
                checkStates.Add(info.GetCheckState(i));
                actionStates.Add(info.GetActionState(i));
                deliveryStates.Add(info.GetDeliveryState(i));
                lockedStates.Add(info.GetLockedState(i));
                missingStates.Add(info.IsMissing(i) ? TriState.True : TriState.False);
                // Once every set holds more than one value, all outputs are already mixed and
                // further cells cannot change them. The loop stops early.
                if (checkStates.Count > 1 && actionStates.Count > 1 && deliveryStates.Count > 1 &&
                    missingStates.Count > 1 && lockedStates.Count > 1)
                    break;
            }

            // With exactly one element, ElementAtOrDefault(0) returns it.
            checkState = checkStates.Count == 1 ? checkStates.ElementAtOrDefault(0) : Enum<DataCheckState>.Convert(-1);
            actionState = actionStates.Count == 1 ? actionStates.ElementAtOrDefault(0) : Enum<DataActionState>.Convert(-1);
            deliveryState = deliveryStates.Count == 1 ? deliveryStates.ElementAtOrDefault(0) : Enum<DataDeliveryState>.Convert(-1);
            missingState = missingStates.Count == 1 ? missingStates.ElementAtOrDefault(0) : TriState.Default;
            lockState = lockedStates.Count == 1 ? lockedStates.ElementAtOrDefault(0) : false;
        }

        /// <summary>
        /// True when statuses are shown and at least one selected cell outside column 0 belongs to
        /// a column that has statuses and is not read-only.
        /// </summary>
        private bool CanChangeStatuses()
        {
            if (!_Statuses.ShowStatuses || DataGrid.SelectedCells.Count == 0)
                return false;

            return DataGrid.SelectedCells.Cast<DataGridViewCell>().Where(cell => cell.ColumnIndex > 0)
                .Select(cell => (ColumnInfo)_ColumnList[cell.ColumnIndex]).Any(info => info.HasStatuses && !info.ReadOnly);
        }

        /// <summary>
        /// Sets the row height and cell padding for the status layout, then rebuilds the grid rows.
        /// With statuses shown, MiddleCenter and BottomLeft alignments use 30-pixel rows and 7
        /// pixels of bottom padding. Other alignments use 22-pixel rows. Value, locked and edited
        /// cells keep 34 pixels of left padding whenever statuses are shown.
        /// </summary>
        private void RecalcStatuses()
        {
            if (_Statuses.ShowStatuses)
            {
                switch (DataCharts.StatusesInfo.Alignment)
                {
                    case DataGridViewContentAlignment.MiddleCenter:
                    case DataGridViewContentAlignment.BottomLeft:
                        DataGrid.RowTemplate.Height = 30;
                        IndexCellStyle.Padding = new Padding(0, 0, 0, 7);
                        ValueCellStyle.Padding = new Padding(34, 0, 8, 7);
                        LockedCellStyle.Padding = new Padding(34, 0, 8, 7);
                        EditedCellStyle.Padding = new Padding(34, 0, 8, 7);
                        break;
                    default:
                        DataGrid.RowTemplate.Height = 22;
                        IndexCellStyle.Padding = new Padding(0, 0, 0, 0);
                        ValueCellStyle.Padding = new Padding(34, 0, 8, 0);
                        LockedCellStyle.Padding = new Padding(34, 0, 8, 0);
                        EditedCellStyle.Padding = new Padding(34, 0, 8, 0);
                        break;
                }
            }
            else
            {
                DataGrid.RowTemplate.Height = 22;
                IndexCellStyle.Padding = new Padding(0, 0, 0, 0);
                ValueCellStyle.Padding = new Padding(0, 0, 0, 0);
                LockedCellStyle.Padding = new Padding(0, 0, 0, 0);
                EditedCellStyle.Padding = new Padding(0, 0, 0, 0);
            }
            // RowTemplate only affects rows created later, so the row count is dropped to zero and
            // restored to recreate every row with the new height. HighlightRange(0) runs while the
            // grid is empty.
            if (_ViewIndexes.Count > 0)
            {
                DataGrid.RowCount = 0;
                HighlightRange(0);
                DataGrid.RowCount = _ViewIndexes.Count;
            }
        }

        /// <summary>
        /// Initializes _Statuses with this control, colours the status bands found by their
        /// check-state name, and then applies the row layout. Bands that are missing are skipped.
        /// </summary>
        private void InitializeStatuses()
        {
            _Statuses.Initialize(this);
            if (blStatuses.Count > 0)
            {
                BandList.BandInfo bi = blStatuses.FindByKey(DataCheckState.Unchecked.ToString());
                if (bi != null)
                    bi.Color = DataCharts.StatusesInfo.UncheckedColor;
                bi = blStatuses.FindByKey(DataCheckState.Plausible.ToString());
                if (bi != null)
                    bi.Color = DataCharts.StatusesInfo.PlausibleColor;
                bi = blStatuses.FindByKey(DataCheckState.Valid.ToString());
                if (bi != null)
                    bi.Color = DataCharts.StatusesInfo.ValidColor;
                bi = blStatuses.FindByKey(DataCheckState.Ignored.ToString());
                if (bi != null)
                    bi.Color = DataCharts.StatusesInfo.IgnoredColor;
                bi = blStatuses.FindByKey(DataCheckState.Valid.ToString());
                if (bi != null)
                    bi.Color = DataCharts.StatusesInfo.FailedColor;
            }
            RecalcStatuses();
        }

        /// <summary>
        /// Reloads statuses for every data column when statuses are shown, or clears them
        /// otherwise. With at most one column there is nothing to do, because column 0 is never a
        /// data column.
        /// </summary>
        private void RedrawStatuses()
        {
            if (_ColumnList == null || _ColumnList.Count <= 1)
                return;

            // Pending window messages are processed before the wait cursor and the API call.
            Application.DoEvents();
            using (new WaitCursor())
            {
                if (_Statuses.ShowStatuses)
                {
                    var models = new StringCollection();
                    // Accettiamo solamente modelli normali o formule
                    // I modelli di tipo calcolo non riescono a restituire le source
                    var infos = new SortedList<String, List<ColumnInfo>>();
                    for (Int32 i = 1; i < _ColumnList.Count; i++)
                    {
                        var info = (ColumnInfo)_ColumnList[i];
                        // Formula columns qualify only when their formula is a formula URI; all
                        // other result types qualify.
                        if (info.ResultType == DataResultType.Formula && UriBase.IsFormulaUri(info.Formula) ||
                            info.ResultType != DataResultType.Formula)
                        {
                            var uri = new ModelUri(info.Uri);
                            // Columns that share a model URI are grouped under one key, so the
                            // model is requested once and every such column gets its statuses.
                            if (!infos.ContainsKey(uri.GetUri()))
                            {
                                models.Add(uri.GetUri());
                                infos.Add(uri.GetUri(), new List<ColumnInfo>());
                            }
                            infos[uri.GetUri()].Add(info);
                        }
                    }
                    if (infos.Count > 0)
                    {
                        // Status and SeriesInfo are added to each model URI with the ShowStatuses
                        // value, which is true in this branch.
                        models = new StringCollection(UriBase.SetParameters(models,
                            new[] { "Status", "SeriesInfo" }, new object[] { _Statuses.ShowStatuses, _Statuses.ShowStatuses }));
                        // A single API request covers all distinct models over _Range.
                        NormeZa[] datas = API.GetNormeZas(models, _Range).GetSeries().ToArray();
                        if (datas.Length > 0)
                        {
                            foreach (NormeZa data in datas)
                            {
                                // The added parameters are stripped from the returned ModelUri so
                                // that it matches the grouping keys in infos.
                                data.Properties.SetValue("ModelUri", UriBase.RemoveParameters(data.ModelUri, new[] { "Status", "SeriesInfo" }));
                                // Series without statuses, or whose URI matches no group, are
                                // ignored.
                                if (data.HasStatuses && infos.ContainsKey(data.ModelUri))
                                {
                                    foreach (ColumnInfo target in infos[data.ModelUri])
                                        target.SetStatuses(data.Statuses, data.StatusInfos);
                                }
                            }
                        }
                        else if (API.HasException)
                            RaiseOnException(this, API.Exception);
                    }
                }
                else
                {
                    // Statuses are cleared from every data column that has them, starting at
                    // column 1.
                    for (Int32 i = 1; i < _ColumnList.Count; i++)
                    {
                        var info = (ColumnInfo)_ColumnList[i];
                        if (info.HasStatuses)
                            info.ClearStatuses();
                    }
                }

                // The grid is refreshed in both branches so that cells show the new or cleared
                // statuses.
                DataGrid.Refresh();
            }
        }

        /// <summary>
        /// blParts visibility follows ExtendedRange only when it has more than one part; otherwise
        /// its visibility is left unchanged. The layout is recalculated either way.
        /// </summary>
        private void ToggleExRange()
        {
            if (blParts.Count > 1)
                blParts.Visible = ExtendedRange;
            RecalcLayout();
        }

        /// <summary>
        /// The actions band follows ShowActions, and the layout is recalculated after the change.
        /// </summary>
        private void ToggleActions()
        {
            blActions.Visible = ShowActions;
            RecalcLayout();
        }

        #endregion

        #region [ Viewer ]

        /// <summary>
        /// SetViewMode runs between SuspendLayout and ResumeLayout, so its control changes are laid
        /// out once. The chart is redrawn only when redraw is true.
        /// </summary>
        private void ToggleViewMode(bool redraw)
        {
            SuspendLayout();

            SetViewMode();

            ResumeLayout();

            if (redraw)
                RedrawChart();
        }

        #endregion
    }
}
