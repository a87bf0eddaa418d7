/*
 * Carries out the curve chart's commands (saving, removing, reverting, copying and pasting model
 * URIs), its display toggles (statuses, chart type, theme, labels, legends, 3D rotation) and the
 * subscription members it exposes through ISubscriber. Commands act on whatever the last grid or
 * chart click hit, as recorded in _HitOrigin, _GridHitInfo and _ChartHitInfo. Each command
 * branches on _ViewKind: in Dates and Tenors each curve is a column in _ColumnList, where column 0
 * holds no curve, while in the point and history views each curve is a row in _CurveDatas. After
 * data is saved, reverted or removed, Changed is recomputed with HasChanged and the grid or chart
 * is repainted. Removal clears URIs from the data stores and, outside Standard behavior, drops
 * from the date picker any on-date that no cached URI still uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Drawing;
using System.Drawing.Design;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Tools;
using ObteTo.Gdm.Editors;
using ObteTo.Gdm.API;

using ObteTo.DataLibrary;
using static ObteTo.Gdm.Extensibility.DataChartsExt;
using Ixbetia.WinACL;
using Steema.TeeChart;
using Steema.TeeChart.Tools;

namespace ObteTo.Gdm.Extensibility
{
    public partial class CurveDataChart : UserControl, IDataChartExt
    {
        #region Callback functions

        /// <summary>
        /// Saves every changed curve, asking for a save reason before each one and stopping at the
        /// first cancelled reason or failed save. It returns at once when Changed is not set.
        /// </summary>
        private void SaveAll()
        {
            if (!Changed)
                return;

            // One callback serves the whole loop, and comment is passed by ref, so the reason
            // typed for one item is handed to the next prompt.
            SaveDialogCallback callback = new SaveDialogCallback(IdeApp);
            // Holds the last answer from ShowSaveReason. A False answer ends the run.
            TriState all = TriState.Default;
            string comment = null;

            switch (_ViewKind)
            {
                case CurveViewKind.Dates:
                case CurveViewKind.Tenors:
                    List<ColumnInfo> columns = new List<ColumnInfo>();

                    // Starts at 1 because column 0 of _ColumnList is not a curve column. GetUris
                    // and RevertAll skip it the same way.
                    for (int i = 1; i < _ColumnList.Count; i++)
                    {
                        ColumnInfo column = (ColumnInfo)_ColumnList[i];

                        if (column.Changed)
                            columns.Add(column);
                    }

                    // The bulk confirmation is asked only when the per-save dialog setting is off
                    // and more than one item is pending, so a single item is saved without it.
                    // Answering No returns before any save, so Changed and the grid stay as they
                    // were.
                    if (!SettingsManager.GetValueAsBoolean("ShowSaveConfirmDialog") && columns.Count > 1)
                    {
                        if (TaskDialog.Show(ResModule.LoadResString(209), TaskDialogIcon.Question) == TaskDialogButton.No)
                            return;
                    }

                    // Each pass asks for a reason when needed, picks the dialog flags, then saves.
                    // Later items wait until the earlier save returns.
                    for (int i = 0; i < columns.Count; i++)
                    {
                        ColumnInfo column = columns[i];
                        MenuCmdFlag flags = MenuCmdFlag.UserClosable;

                        // Only value edits prompt for a reason. A column with only status changes
                        // is saved with whatever comment an earlier prompt left, or null.
                        if (column.ValuesChanged && all != TriState.False)
                        {
                            // The third argument tells the dialog whether more items follow. A
                            // False answer jumps to Finally, so items already saved are still
                            // reflected in Changed.
                            all = callback.ShowSaveReason(column.Uri, ref comment, i < columns.Count - 1, this);

                            if (all == TriState.False)
                                goto Finally;
                        }

                        // Every item except the last also gets UserForwardable. With three
                        // columns, for example, the first two are closable and forwardable and the
                        // third is only closable.
                        if (i < columns.Count - 1)
                            flags |= MenuCmdFlag.UserForwardable;

                        // A failed save ends the loop. Later items stay unsaved and still count as
                        // changed.
                        if (!callback.SaveData(column, comment, flags))
                            goto Finally;
                    }

                    break;

                case CurveViewKind.DatePoints:
                case CurveViewKind.TenorHistory:
                case CurveViewKind.DateHistory:
                    // Rows are collected only when their Values report a change, so every row here
                    // is a candidate for the reason prompt below.
                    List<CurveData> rows = new List<CurveData>();

                    for (int i = 0; i < _CurveDatas.Count; i++)
                    {
                        if (_CurveDatas[i].Values.Changed)
                            rows.Add(_CurveDatas[i]);
                    }

                    if (!SettingsManager.GetValueAsBoolean("ShowSaveConfirmDialog") && rows.Count > 1)
                    {
                        if (TaskDialog.Show(ResModule.LoadResString(209), TaskDialogIcon.Question) == TaskDialogButton.No)
                            return;
                    }

                    // Same save sequence as the column views, keyed on each row's ModelUri.
                    for (int i = 0; i < rows.Count; i++)
                    {
                        CurveData data = rows[i];
                        MenuCmdFlag flags = MenuCmdFlag.UserClosable;

                        // A False answer leaves the loop, so the reason dialog is shown before
                        // each row's save.
                        if (all != TriState.False)
                        {
                            all = callback.ShowSaveReason(data.ModelUri, ref comment, i < rows.Count - 1, this);

                            if (all == TriState.False)
                                goto Finally;
                        }

                        if (i < rows.Count - 1)
                            flags |= MenuCmdFlag.UserForwardable;

                        if (!callback.SaveData(data, comment, flags))
                            goto Finally;
                    }

                    break;
            }

        // Reached on normal completion, on cancel and on failure. Recomputing Changed from the
        // data keeps the flag right when only part of the list was saved.
        Finally:
            Changed = HasChanged();

            // Repaints the grid so it shows the new save state.
            DataGrid.Refresh();
        }

        /// <summary>
        /// Removes the curve under the last click. With Ctrl held, it removes every cached version
        /// of that curve at once. Otherwise it removes only the hit item, first offering to save
        /// its unsaved edits.
        /// </summary>
        private void Remove()
        {
            if (GdmGlobals.IsCtrlPressed)
            {
                int index;

                StringCollection uris = null;

                switch (_ViewKind)
                {
                    case CurveViewKind.Dates:
                    case CurveViewKind.Tenors:
                        // GetHitColumn returns the clicked column. Null means nothing removable
                        // was hit, and uris then stays null.
                        ColumnInfo column = GetHitColumn();

                        // Collects every cached URI that starts with the curve URI followed by a
                        // slash, which is each version stored under that curve.
                        if (column != null)
                            uris = new StringCollection(_CachedUris.StartingWith(s => s, $"{ModelUri.GetCurveUri(column.Uri)}/"));
                        break;

                    case CurveViewKind.DatePoints:
                    case CurveViewKind.TenorHistory:
                    case CurveViewKind.DateHistory:
                        index = -1;

                        // The row comes from the grid hit. In DatePoints it can also come from the
                        // clicked series, whose position in _SeriesList is used as the row index
                        // into _CurveDatas. Any other chart click leaves index at -1.
                        if (_HitOrigin == DataChartViewMode.Grid)
                        {
                            if (_GridHitInfo != null)
                                index = _GridHitInfo.RowIndex;
                        }
                        else if (_ViewKind == CurveViewKind.DatePoints && _ChartHitInfo.Part == ChartClickedPartStyle.Series)
                            index = _SeriesList.IndexOf(_ChartHitInfo.ASeries);

                        // Builds the version list from the row's ModelUri, the same way the column
                        // case builds it.
                        if (index > -1)
                            uris = new StringCollection(_CachedUris.StartingWith(s => s, $"{ModelUri.GetCurveUri(_CurveDatas[index].ModelUri)}/"));
                        break;
                }

                // Bulk removal needs at least two matching versions. With one or none it returns,
                // and a single item can still be removed without Ctrl.
                if (uris == null || uris.Count <= 1)
                    return; // Nothing to do...

                // Get all the aliases we want...
                foreach (NormeZa data in _NormeZas)
                {
                    // Where a loaded NormeZa resolves to one of the matched version URIs, that
                    // slot is swapped for the NormeZa's own ModelUri. Removal then finds the
                    // entries under the key they were stored with.
                    index = uris.IndexOf(ModelUri.GetCurveVersionUri(data.ModelUri));

                    if (index > -1)
                        uris[index] = data.ModelUri;
                }

                // In the column views, the matching columns and their chart series are dropped
                // here before the shared removal runs.
                if (_ViewKind == CurveViewKind.Dates || _ViewKind == CurveViewKind.Tenors)
                {
                    for (int i = 1; i < _ColumnList.Count; i++)
                    {
                        ColumnInfo column = (ColumnInfo)_ColumnList[i];

                        // Columns are matched on ModelUri, which after the alias swap above may be
                        // a NormeZa's own URI.
                        if (uris.Contains(column.ModelUri))
                        {
                            if (column.HasChart)
                                _SeriesList.Remove(column.Series);

                            _ColumnList.Remove(column);

                            // Steps back because Remove shifted the next column into slot i.
                            // Without this step, the column after each removed one would be
                            // skipped.
                            i--;
                        }
                    }
                }

                // Runs before Changed is recomputed and redraws only when statuses are shown and
                // _Statuses.TrueForAll returns false.
                ResynchronizeStatuses();

                Changed = HasChanged();

                // Takes the URIs out of the data stores, then either redraws or reloads.
                Remove(uris);
            }
            else
            {
                switch (_ViewKind)
                {
                    case CurveViewKind.Dates:
                    case CurveViewKind.Tenors:
                        ColumnInfo column = GetHitColumn();

                        if (column != null)
                        {
                            // Only a changed column prompts. Yes asks for a reason and saves. No,
                            // or a False answer to the reason dialog, removes the column and
                            // discards its edits.
                            if (column.Changed && TaskDialog.Show(ResModule.LoadResString(213, column.Uri), TaskDialogIcon.Question) == TaskDialogButton.Yes)
                            {
                                SaveDialogCallback callback = new SaveDialogCallback(IdeApp);
                                string comment = null;

                                if (callback.ShowSaveReason(column.Uri, ref comment, false, this) != TriState.False)
                                {
                                    // A failed save returns before anything is removed, so the
                                    // column and its edits stay in place.
                                    if (!callback.SaveData(column, comment, MenuCmdFlag.UserForward))
                                        return;
                                }
                            }

                            // The series and the column are removed before ResynchronizeStatuses
                            // and HasChanged run, so both see the reduced list.
                            if (column.HasChart)
                                _SeriesList.Remove(column.Series);

                            _ColumnList.Remove(column);


                            ResynchronizeStatuses();

                            Changed = HasChanged();

                            Remove(column.Uri);
                        }

                        break;

                    case CurveViewKind.DatePoints:
                    case CurveViewKind.TenorHistory:
                    case CurveViewKind.DateHistory:
                        int index = -1;

                        if (_HitOrigin == DataChartViewMode.Grid)
                        {
                            if (_GridHitInfo != null)
                                index = _GridHitInfo.RowIndex;
                        }
                        else if (_ViewKind == CurveViewKind.DatePoints && _ChartHitInfo.Part == ChartClickedPartStyle.Series)
                            index = _SeriesList.IndexOf(_ChartHitInfo.ASeries);

                        // Unlike the column views, no column or series is removed here. The row
                        // leaves through Remove, which takes it out of _CurveDatas.
                        if (index > -1)
                        {
                            CurveData data = _CurveDatas[index];

                            // Same save-before-remove rule as the column case: only Yes triggers a
                            // save, and a failed save cancels the removal.
                            if (data.Values.Changed && TaskDialog.Show(ResModule.LoadResString(213, data.ModelUri), TaskDialogIcon.Question) == TaskDialogButton.Yes)
                            {
                                SaveDialogCallback callback = new SaveDialogCallback(IdeApp);
                                string comment = null;

                                if (callback.ShowSaveReason(data.ModelUri, ref comment, false, this) != TriState.False)
                                {
                                    if (!callback.SaveData(data, comment, MenuCmdFlag.UserForward))
                                        return;
                                }
                            }

                            Remove(data.ModelUri);
                        }

                        break;
                }
            }
        }
        /// <summary>
        /// Wraps one URI in a one-element array for the collection overload.
        /// </summary>
        private void Remove(string uri) => Remove(new string[] { uri });
        /// <summary>
        /// Removes each URI from the curve, view and NormeZa stores. It then redraws or reloads,
        /// depending on what RemoveUris returns.
        /// </summary>
        private void Remove(IEnumerable<string> uris)
        {
            // Materialised once because the URIs are walked here and again inside RemoveUris.
            string[] files = uris.ToArray();

            foreach (string file in files)
            {
                _CurveDatas.Remove(file);
                _ViewDatas.Remove(file);
                _NormeZas.Remove(file);
            }

            // True means the chart is redrawn from what is left. False calls LoadModels instead.
            if (RemoveUris(files))
                DrawDataChart();
            else
                LoadModels();
        }
        /// <summary>
        /// Drops URIs from _CachedUris and _OriginalUris and reports whether a redraw is enough. In
        /// Standard behavior it always returns true. Otherwise it returns true only when an on-date
        /// was dropped and some picked date is still selected. With silent set, the picker is not
        /// updated and false is returned.
        /// </summary>
        private bool RemoveUris(IEnumerable<string> uris, bool silent = false)
        {
            bool drawChart = false;

            if (Behavior != DataChartBehavior.Standard)
            {
                // A copy of the picker's current selection. It is trimmed below as dates lose
                // their last URI, then written back at the end.
                List<DateTime> onDates = new List<DateTime>(DatePkr.SelectedValues);

                foreach (string uri in uris)
                {
                    // Parsed only to read the URI's OnDate.
                    ModelUri modelkey = new ModelUri(uri);

                    _CachedUris.Remove(uri);
                    _OriginalUris.Remove(uri);

                    // The pattern matches any cached model URI whose fourth path segment is this
                    // on-date in dd-MM-yyyy form. If none remain, the date leaves both the
                    // available range and the selection. For example, with two cached versions on
                    // the same date, removing one keeps the date and removing both drops it.
                    if (!_CachedUris.ContainsLike(s => s, $"model://*/*/*/{modelkey.OnDate:dd-MM-yyyy}/*"))
                    {
                        _OnDates.Remove(modelkey.OnDate);
                        onDates.Remove(modelkey.OnDate);

                        drawChart = true;
                    }
                }

                if (drawChart)
                {
                    // Reset so that true is returned only when the picker is updated and still has
                    // a selection.
                    drawChart = false;

                    if (!silent)
                    {
                        // Marks the picker changes below as made by code. The flag is cleared
                        // right after them.
                        _ByCode = true;

                        DatePkr.SetRange(_OnDates);

                        // If every selected date was removed, the selection is left as SetRange
                        // set it and false is returned, so Remove reloads models instead of
                        // redrawing.
                        if (onDates.Count > 0)
                        {
                            drawChart = true;

                            DatePkr.SelectedValues = onDates.ToArray();
                        }

                        _ByCode = false;
                    }
                }
            }
            else
            {
                // Standard behavior does not track on-dates, so only the URI stores change and a
                // redraw always follows.
                foreach (string uri in uris)
                {
                    _CachedUris.Remove(uri);
                    _OriginalUris.Remove(uri);
                }

                drawChart = true;
            }

            // A Standard chart with no series left is cleared completely. Otherwise only the range
            // tooltips are reset.
            if (Behavior == DataChartBehavior.Standard && _SeriesList.Count == 0)
                ClearAll();
            else
                ResetToolTips(DataChartToolTipType.Range);

            return drawChart;
        }

        /// <summary>
        /// Undoes edits for what was last clicked. A grid header or chart series reverts a whole
        /// column, grid cells revert the selected cells, and a click that hit no data column
        /// reverts everything after confirmation.
        /// </summary>
        private void Revert()
        {
            switch (_HitOrigin)
            {
                case DataChartViewMode.Grid:
                    // Column 0, or no grid hit at all, falls through to RevertAll.
                    if (_GridHitInfo != null && _GridHitInfo.ColumnIndex > 0)
                    {
                        // RowIndex -1 is a header click, which reverts the entire column.
                        if (_GridHitInfo.RowIndex == -1)
                        {
                            // In all cases timeseries will always be columns...
                            ColumnInfo column = GetDataColumn(_GridHitInfo.ColumnIndex);

                            // A null column skips the revert but still recomputes Changed at
                            // Finally.
                            if (column == null)
                                goto Finally;

                            switch (_ViewKind)
                            {
                                case CurveViewKind.Dates:
                                case CurveViewKind.Tenors:
                                    // Values and statuses are reverted separately, each only if
                                    // that part changed.
                                    if (column.ValuesChanged)
                                        column.RevertAllValues();

                                    if (column.StatusesChanged)
                                        column.RevertAllStatuses();
                                    break;

                                case CurveViewKind.DatePoints:
                                case CurveViewKind.TenorHistory:
                                    // Column.Index - 1 maps the grid column to its tenor, because
                                    // grid column 0 has none. For example, grid column 3 uses
                                    // GetTenors()[2].
                                    if (column.ValuesChanged)
                                        column.RevertAllValues(GetTenors()[column.Index - 1]);

                                    if (column.StatusesChanged)
                                        column.RevertAllStatuses(GetTenors()[column.Index - 1]);
                                    break;

                                case CurveViewKind.DateHistory:
                                    // DateHistory keys each column by _Indexes with the same
                                    // one-column offset.
                                    if (column.ValuesChanged)
                                        column.RevertAllValues(_Indexes[column.Index - 1]);

                                    if (column.StatusesChanged)
                                        column.RevertAllStatuses(_Indexes[column.Index - 1]);
                                    break;
                            }
                        }
                        else
                        {
                            switch (_ViewKind)
                            {
                                case CurveViewKind.Dates:
                                    // We can ONLY assume timeseries are columns and not rows...
                                    foreach (DataGridViewCell cell in DataGrid.SelectedCells)
                                    {
                                        ColumnInfo column = GetDataColumn(cell.ColumnIndex);

                                        if (column != null)
                                        {
                                            // In Dates, the row picks the key from _Indexes, and
                                            // the row index is passed as the position to restore.
                                            if (column.ValuesChanged)
                                                column.RevertValue(_Indexes[cell.RowIndex], cell.RowIndex);

                                            if (column.StatusesChanged)
                                                column.RevertStatus(_Indexes[cell.RowIndex], cell.RowIndex);
                                        }
                                    }

                                    break;

                                case CurveViewKind.Tenors:
                                    // We can ONLY assume tenors are rows and not columns...
                                    foreach (DataGridViewCell cell in DataGrid.SelectedCells)
                                    {
                                        ColumnInfo column = GetDataColumn(cell.ColumnIndex);

                                        if (column != null)
                                        {
                                            if (column.ValuesChanged)
                                                column.RevertValue(GetTenor(cell.RowIndex), cell.RowIndex);

                                            if (column.StatusesChanged)
                                                column.RevertStatus(GetTenor(cell.RowIndex), cell.RowIndex);
                                        }
                                    }

                                    break;

                                case CurveViewKind.DatePoints:
                                case CurveViewKind.TenorHistory:
                                    foreach (DataGridViewCell cell in DataGrid.SelectedCells)
                                    {
                                        ColumnInfo column = GetDataColumn(cell.ColumnIndex);

                                        if (column != null)
                                        {
                                            // In these views each data column is one tenor, so the
                                            // key comes from the cell's column, offset by one for
                                            // column 0.
                                            if (column.ValuesChanged)
                                                column.RevertValue(GetTenors()[cell.ColumnIndex - 1], cell.RowIndex);

                                            if (column.StatusesChanged)
                                                column.RevertStatus(GetTenors()[cell.ColumnIndex - 1], cell.RowIndex);
                                        }
                                    }

                                    break;

                                case CurveViewKind.DateHistory:
                                    // We can ONLY assume both timeseries and tenors are columns and not rows...
                                    foreach (DataGridViewCell cell in DataGrid.SelectedCells)
                                    {
                                        ColumnInfo column = GetDataColumn(cell.ColumnIndex);

                                        if (column != null)
                                        {
                                            // DateHistory takes the key from the cell's column in
                                            // _Indexes, also offset by one.
                                            if (column.ValuesChanged)
                                                column.RevertValue(_Indexes[cell.ColumnIndex - 1], cell.RowIndex);

                                            if (column.StatusesChanged)
                                                column.RevertStatus(_Indexes[cell.ColumnIndex - 1], cell.RowIndex);
                                        }
                                    }

                                    break;
                            }

                        }
                    }
                    else
                        RevertAll();

                // Every grid path ends here, so Changed reflects the reverted data.
                Finally:
                    Changed = HasChanged();

                    break;

                case DataChartViewMode.Chart:

                    // A series hit reverts that series' column. A click on anything else reverts
                    // all columns after confirmation.
                    if (_ChartHitInfo.ASeries != null)
                    {
                        ColumnInfo column = GetDataColumn(_ChartHitInfo.ASeries);

                        // A series with no matching column returns without touching Changed.
                        if (column == null)
                            return;

                        switch (_ViewKind)
                        {
                            case CurveViewKind.Dates:
                            case CurveViewKind.Tenors:
                                if (column.ValuesChanged)
                                    column.RevertAllValues();

                                if (column.StatusesChanged)
                                    column.RevertAllStatuses();
                                break;

                            case CurveViewKind.DatePoints:
                            case CurveViewKind.TenorHistory:
                                if (column.ValuesChanged)
                                    column.RevertAllValues(GetTenors()[column.Index - 1]);

                                if (column.StatusesChanged)
                                    column.RevertAllStatuses(GetTenors()[column.Index - 1]);
                                break;

                            case CurveViewKind.DateHistory:
                                if (column.ValuesChanged)
                                    column.RevertAllValues(_Indexes[column.Index - 1]);

                                if (column.StatusesChanged)
                                    column.RevertAllStatuses(_Indexes[column.Index - 1]);
                                break;
                        }

                        Changed = HasChanged();
                    }
                    else
                        RevertAll();

                    break;
            }
        }
        /// <summary>
        /// Reverts every changed column after a confirmation, and only when Changed is set. The key
        /// passed for each column follows the same view rules as Revert, using the loop index i - 1
        /// in place of Index - 1.
        /// </summary>
        private void RevertAll()
        {
            if (Changed && TaskDialog.Show(ResModule.LoadResString(208), TaskDialogIcon.Question) == TaskDialogButton.Yes)
            {
                // Declared outside the loops so that each view's loop starts at 1 and skips column
                // 0.
                int i = 1;

                switch (_ViewKind)
                {
                    case CurveViewKind.Dates:
                    case CurveViewKind.Tenors:
                        for (; i < _ColumnList.Count; i++)
                        {
                            ColumnInfo column = (ColumnInfo)_ColumnList[i];

                            if (column.ValuesChanged)
                                column.RevertAllValues();

                            if (column.StatusesChanged)
                                column.RevertAllStatuses();
                        }

                        break;

                    case CurveViewKind.DatePoints:
                    case CurveViewKind.TenorHistory:
                        for (; i < _ColumnList.Count; i++)
                        {
                            ColumnInfo column = (ColumnInfo)_ColumnList[i];

                            if (column.ValuesChanged)
                                column.RevertAllValues(GetTenors()[i - 1]);

                            if (column.StatusesChanged)
                                column.RevertAllStatuses(GetTenors()[i - 1]);
                        }

                        break;

                    case CurveViewKind.DateHistory:
                        for (; i < _ColumnList.Count; i++)
                        {
                            ColumnInfo column = (ColumnInfo)_ColumnList[i];

                            if (column.ValuesChanged)
                                column.RevertAllValues(_Indexes[i - 1]);

                            if (column.StatusesChanged)
                                column.RevertAllStatuses(_Indexes[i - 1]);
                        }

                        break;
                }

                Changed = HasChanged();
            }
        }

        /// <summary>
        /// Pastes only the clipboard URIs that UriBase.IsModelOrAliasUri accepts. Nothing happens
        /// when there are none.
        /// </summary>
        private void PasteUris()
        {
            if (ClipboardManager.ContainsUris(UriBase.IsModelOrAliasUri))
                AddModels(ClipboardManager.GetUris(UriBase.IsModelOrAliasUri));
        }

        /// <summary>
        /// Copies the clicked curve's URI, or every loaded URI when the click did not land on a
        /// single curve.
        /// </summary>
        private void CopyUris()
        {
            switch (_ViewKind)
            {
                case CurveViewKind.Dates:
                case CurveViewKind.Tenors:
                    if (_HitOrigin == DataChartViewMode.Grid)
                    {
                        // Column 0 or no grid hit copies all URIs, and so does a header click on
                        // column 0.
                        if (_GridHitInfo != null && _GridHitInfo.ColumnIndex > 0)
                        {
                            ColumnInfo column = GetDataColumn(_GridHitInfo.ColumnIndex);

                            if (column == null)
                                return;

                            // SetUri places one URI on the clipboard. The other branches pass the
                            // full list to SetUris.
                            ClipboardManager.SetUri(column.Uri);
                        }
                        else
                            ClipboardManager.SetUris(GetUris().ToArray());
                    }
                    else if (_HitOrigin == DataChartViewMode.Chart)
                    {
                        if (_ChartHitInfo.ASeries != null)
                        {
                            ColumnInfo column = GetDataColumn(_ChartHitInfo.ASeries);

                            if (column == null)
                                return;

                            ClipboardManager.SetUri(column.Uri);
                        }
                        else
                            ClipboardManager.SetUris(GetUris().ToArray());
                    }

                    break;

                case CurveViewKind.DatePoints:
                case CurveViewKind.TenorHistory:
                case CurveViewKind.DateHistory:
                    if (_HitOrigin == DataChartViewMode.Grid)
                    {
                        // A grid row maps directly to _CurveDatas. Chart clicks in these views
                        // always copy every URI.
                        if (_GridHitInfo != null && _GridHitInfo.RowIndex > -1)
                            ClipboardManager.SetUri(_CurveDatas[_GridHitInfo.RowIndex].ModelUri);
                        else
                            ClipboardManager.SetUris(GetUris().ToArray());
                    }
                    else if (_HitOrigin == DataChartViewMode.Chart)
                        ClipboardManager.SetUris(GetUris().ToArray());
                    break;
            }
        }

        /// <summary>
        /// Lists the URIs of the loaded curves: column URIs for the column views, _CurveDatas URIs
        /// for the row views, and an empty collection for any other view kind.
        /// </summary>
        private StringCollection GetUris()
        {
            StringCollection uris = new StringCollection();

            switch (_ViewKind)
            {
                case CurveViewKind.Dates:
                case CurveViewKind.Tenors:
                    // Skip index and dates...
                    for (int i = 1; i < _ColumnList.Count; i++)
                        uris.Add(((ColumnInfo)_ColumnList[i]).Uri);
                    break;

                case CurveViewKind.DatePoints:
                case CurveViewKind.TenorHistory:
                case CurveViewKind.DateHistory:
                    uris = new StringCollection(_CurveDatas.GetUris());
                    break;
            }

            return uris;
        }

        #endregion
        #region Utility methods

        /// <summary>
        /// Subscribes to or unsubscribes from NormeZa notification events to match LiveUpdates. It
        /// does nothing when live updates are unsupported.
        /// </summary>
        private void ToggleLiveUpdates()
        {
            if (!SupportsLiveUpdates)
                return;

            // The event segment is "live" when the API reports version 5.11 or later and "correct"
            // otherwise. The trailing * covers every event under that path.
            string uri = $"notificationevent://gdm/normeza/{(API.VersionInfo.IsGreaterThanEqualTo("5.11") ? "live" : "correct")}/*";

            if (LiveUpdates)
                Subscribe(uri);
            else
                Unsubscribe(uri);
        }

        /// <summary>
        /// Redraws the whole chart only when statuses are shown and _Statuses.TrueForAll returns
        /// false.
        /// </summary>
        private void ResynchronizeStatuses()
        {
            if (_Statuses.ShowStatuses && !_Statuses.TrueForAll())
                DrawDataChart();
        }

        /// <summary>
        /// Applies ShowStatuses to the status store and to the status control. It then recomputes
        /// the layout before statuses are recalculated and redrawn.
        /// </summary>
        private void ToggleStatuses()
        {
            bool chkstts = ShowStatuses;

            _Statuses.ShowStatuses = chkstts;
            blStatuses.Visible = chkstts;

            RecalcLayout();
            RecalcStatuses();
            RedrawStatuses();
        }

        /// <summary>
        /// Recolors the clicked column. ColorPicker opens a color dialog, and ColorSelectorControl
        /// converts the supplied color value. Any other cmdId only repaints the chart.
        /// </summary>
        private void SetColumnColor(int cmdId, int color)
        {
            ColumnInfo column = GetHitColumn();

            if (column == null)
                return;

            switch (cmdId)
            {
                case CmdIds.ColorPicker:
                    // Cancelling the dialog keeps the current color.
                    if (Dialogs.ShowSelectColor() == System.Windows.Forms.DialogResult.OK)
                        column.Color = Dialogs.Color;
                    break;

                case CmdIds.ColorSelectorControl:
                    // ColorTranslator.FromWin32 reads the int as a Win32 COLORREF, with red in the
                    // low byte.
                    column.Color = ColorTranslator.FromWin32(color);
                    break;
            }

            DataChart.Invalidate();
        }

        private void SetChartType(ChartType type)
        {
            // A series hit in the chart changes only that column. Any other click sets the default
            // type and applies it to all columns.
            if (_HitOrigin == DataChartViewMode.Chart && _ChartHitInfo.Part == Steema.TeeChart.ChartClickedPartStyle.Series && _ChartHitInfo.ASeries != null)
            {
                // GetDataColumn can return null when no column matches, and then nothing changes.
                GetDataColumn(_ChartHitInfo.ASeries)?.SetChartType(type, _Options);

                DataChart.Invalidate();
            }
            else
            {
                _ChartType = type;

                SetChartType();
            }

            // Reset data...
            _ChartHitPoint = Point.Empty;
            // Clears the stored hit so a later command does not act on this click again.
            _ChartHitInfo = new ChartClickedPart();
        }

        // Just a non-commanded overload...
        private void SetChartType()
        {
            // Static charts are rebuilt by DrawDataChart. Others update each column's series in
            // place, skipping column 0, and then repaint.
            if (_Attributes.HasFlag(DataChartAttribute.Static))
                DrawDataChart();
            else
            {
                for (int i = 1; i < _ColumnList.Count; i++)
                    ((ColumnInfo)_ColumnList[i]).SetChartType(_ChartType, _Options);

                DataChart.Invalidate();
            }
        }

        private void SetChartTheme()
        {
            // The palette is reloaded from the new theme, so a theme change replaces any palette
            // set earlier.
            DataCharts.SetChartTheme(DataChart, _ChartTheme);

            _ChartPalette = DataCharts.GetPalette(_ChartTheme);

            // Repaints the grid after the palette change.
            DataGrid.Refresh();
        }

        private void SetChartPalette()
        {
            DataCharts.SetChartPalette(DataChart, _ChartPalette);

            DataGrid.Refresh();
        }

        private void ToggleLabels()
        {
            var show = ShowLabels;

            // Applies the ShowLabels value to the marks of every series in _SeriesList.
            foreach (Steema.TeeChart.Styles.Series series in _SeriesList)
                series.Marks.Visible = show;
        }

        private void ToggleLegends()
        {
            DataChart.Legend.Visible = ShowLegends;
        }

        /// <summary>
        /// Adds or removes the Rotate tool to match AllowRotate. Nothing happens when the tool
        /// already matches.
        /// </summary>
        private void ToggleRotate()
        {
            if (AllowRotate && _RotateTool == null)
            {
                _Options |= DataChartOption.Rotate;

                _RotateTool = new Rotate();

                DataChart.Tools.Add(_RotateTool);
            }
            else if (!AllowRotate && _RotateTool != null)
            {
                DataChart.Tools.Remove(_RotateTool);

                _RotateTool.Dispose();
                _RotateTool = null;

                // Zoom history is cleared before Undo runs, and then the rotation is set to the
                // fixed value 345.
                DataChart.Zoom.HistorySteps.Clear();
                DataChart.Zoom.Undo();

                DataChart.Aspect.Rotation = 345;
            }
        }

        private void ToggleView3D()
        {
            // Turning 3D off also clears AllowRotate before the aspect changes. Turning it on
            // leaves AllowRotate as it is.
            if (!View3D)
                AllowRotate = false;

            DataChart.Aspect.View3D = View3D;
        }

        /// <summary>
        /// Event notifying a component of data events.
        /// </summary>
        /// <param name="e">Event for the notification.</param>
        protected internal virtual void OnNotification(NotificationEventArgs e)
        {
        }

        #endregion
        #region ISubscriber (Life Cycle)

        /// <summary>
        /// The explicit ISubscriber members below forward to protected internal counterparts backed
        /// by _Subscriptions, so derived code and the interface share one list.
        /// </summary>
        bool ISubscriber.IsSubscribed(string uri)
        {
            return IsSubscribed(uri);
        }
        /// <summary>
        /// Indicates if the component has subscribed to the specified model uri.
        /// </summary>
        /// <param name="uri">URI for the model or alias.</param>
        /// <returns>True if the component has subscribed to the specified item; otherwise False.</returns>
        protected internal bool IsSubscribed(string uri)
        {
            return Subscriptions.IsSubscribed(_Subscriptions, uri);
        }

        bool ISubscriber.IsSubscribed(Subscription subscription)
        {
            return IsSubscribed(subscription);
        }
        /// <summary>
        /// Indicates if the component has subscribed to the specified model uri.
        /// </summary>
        /// <param name="subscription">Subscription.</param>
        /// <returns>True if the component has subscribed to the specified item; otherwise False.</returns>
        protected internal bool IsSubscribed(Subscription subscription)
        {
            return Subscriptions.IsSubscribed(_Subscriptions, subscription);
        }

        bool ISubscriber.IsSubscribed(ReadOnlySubscription subscription)
        {
            return IsSubscribed(subscription);
        }
        /// <summary>
        /// Indicates if the component supports the specified Notification.
        /// </summary>
        /// <param name="subscription">Read Only Subscription URI.</param>
        /// <returns>True if the component has subscribed for the Notification Event; otherwise False.</returns>
        protected internal bool IsSubscribed(ReadOnlySubscription subscription)
        {
            return Subscriptions.IsSubscribed(_Subscriptions, subscription);
        }

        bool ISubscriber.IsSubscribed(ReadOnlyNotification notification)
        {
            return IsSubscribed(notification);
        }
        /// <summary>
        /// Indicates if the component supports the specified Notification.
        /// </summary>
        /// <param name="notification">Read Only Notification.</param>
        /// <returns>True if the component has subscribed for the Notification Event; otherwise False.</returns>
        protected bool IsSubscribed(ReadOnlyNotification notification)
        {
            return Subscriptions.IsSubscribed(_Subscriptions, notification);
        }

        ReadOnlySubscription[] ISubscriber.GetSubscriptions()
        {
            return GetSubscriptions();
        }
        /// <summary>
        /// Returns all the Subscriptions for the component.
        /// </summary>
        /// <returns>Collection of Subscriptions for the component.</returns>
        protected internal ReadOnlySubscription[] GetSubscriptions()
        {
            return _Subscriptions.ToArray();
        }
        bool ISubscriber.HasSubscribed
        {
            get { return HasSubscribed; }
        }
        /// <summary>
        /// Indicates if the component has any subscriptions.
        /// </summary>
        protected internal bool HasSubscribed
        {
            // True as soon as _Subscriptions holds any entry.
            get { return _Subscriptions.Count > 0; }
        }

        bool ISubscriber.Subscribe(string uri)
        {
            return Subscribe(uri);
        }
        /// <summary>
        /// Adds the specified model uri to the components Subscriptions.
        /// </summary>
        /// <param name="uri">URI for the model or alias.</param>
        /// <returns>True if the Subscription was successfully added; otherwise false.</returns>
        protected internal bool Subscribe(string uri)
        {
            // The string and single-subscription overloads wrap their argument in an array. String
            // URIs become subscriptions through Subscriptions.GetSubscriptions, and every path
            // ends at the Subscription[] overload.
            return Subscribe(new string[] { uri });
        }

        bool ISubscriber.Subscribe(string[] uris)
        {
            return Subscribe(uris);
        }
        /// <summary>
        /// Adds the specified model uri to the components Subscriptions.
        /// </summary>
        /// <param name="uris">Array of URIs for the models or aliases.</param>
        /// <returns>True if all the Subscriptions were successfully added; otherwise false.</returns>
        protected internal bool Subscribe(string[] uris)
        {
            return Subscribe(Subscriptions.GetSubscriptions(uris));
        }

        bool ISubscriber.Subscribe(Subscription subscription)
        {
            return Subscribe(subscription);
        }
        /// <summary>
        /// Adds the specified collection of Subscription to the component.
        /// </summary>
        /// <param name="subscription">Subscription.</param>
        /// <returns>True if the Subscription was successfully added; otherwise false.</returns>
        protected internal bool Subscribe(Subscription subscription)
        {
            return Subscribe(new Subscription[] { subscription });
        }

        bool ISubscriber.Subscribe(Subscription[] subscriptions)
        {
            // Forwards to the array overload that receives every other Subscribe call.
            return Subscribe(subscriptions);
        }

        #endregion
    }
}
