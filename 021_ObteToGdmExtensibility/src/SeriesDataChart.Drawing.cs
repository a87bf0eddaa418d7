/*
 * Drives the right-click menu shared by the band lists (years, months, weekdays, days, hours,
 * statuses), which filter the time points shown, and then redraws the chart and grid from the
 * result. Each menu choice updates the band's visual selection and `_RangeInfo` (or `_Statuses`)
 * together, then calls `DrawDataChart`. `DrawDataChart` rebuilds `_ViewIndexes`. It then either
 * redraws the columns already in `_ColumnList` or loads models and appends new columns through
 * `AddDataChart`. Both paths end in `DrawChart`, which refills the series points. Grid rows map to
 * data indexes through `_ViewIndexes[row + _ZoomOffset]`, and column 0 of `_ColumnList` is never
 * treated as a data column.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ObteTo.Gdm.Resources;

namespace ObteTo.Gdm.Extensibility {
    public partial class SeriesDataChart : System.Windows.Forms.UserControl, IAppExt, IApp, ObteTo.Gdm.API.IGdmAPI, ObteTo.Gdm.API.IGdmBaseAPI, IDataChartExt, IDataChart, ObteTo.Gdm.Base.IPersistence, IMsgProcessor, ObteTo.Gdm.API.ISubscriber, ICmdHandler {
        /// <summary>
        /// One handler serves every band list; `sender` is compared against each list to decide
        /// which menu items to offer and which list and range filter a choice applies to.
        /// </summary>
        private void blYears_BandRightClick(object sender, ObteTo.Gdm.Controls.BandList.BandEventArgs e) {
            // No menu is shown before initialization or while the range is still the default one.
            if (!Initialized || _Range.IsDefault) {
                return;
            }
            int bandCount = ((ObteTo.Gdm.Controls.BandList)sender).Count;
            bool canSelectAlternate = true;
            // Months under quarterly frequency, weekdays and statuses get no odd/even items, only
            // Select All.
            if (sender.Equals(blMonths) && _Range.FrequencyMethod == ObteTo.Gdm.Base.FrequencyMethod.Quarterly) {
                canSelectAlternate = false;
            } else if (sender.Equals(blWeekdays) || sender.Equals(blStatuses)) {
                canSelectAlternate = false;
            }
            global::XtremeCommandBars.CommandBar
            cmdPopup = Dialogs.CmdPopup;
            // The popup object is shared through `Dialogs.CmdPopup`, so it is emptied before
            // building and again after use.
            cmdPopup.Clear();
            cmdPopup.AddEx(global::XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Range, "&Range Picker");
            if (canSelectAlternate) {
                // The seasons submenu appears only for the months list when it has more than 12
                // bands. Each season item carries Category "4021", which is turned back into the
                // `countryId` argument of `SetSeasons` when the item is chosen.
                if (sender.Equals(blMonths) && bandCount > 12) {
                    global::XtremeCommandBars.CommandBarControl
                    commandBar = cmdPopup.AddEx(global::XtremeCommandBars.XTPControlType.xtpControlButtonPopup, 4021, "&Seasons", global::ObteTo.Gdm.CommandBarControlOption.BeginGroup);
                    commandBar.AddEx(global::XtremeCommandBars.XTPControlType.xtpControlButtonPopup, 4021, "United &Kingdom")
                    .AddEx(global::XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Spring, "&Spring").Category = "4021";
                    commandBar.AddEx(global::XtremeCommandBars.XTPControlType.xtpControlButtonPopup, 4021, "United &Kingdom")
                    .AddEx(global::XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Summer, "Su&mmer").Category = "4021";
                    commandBar.AddEx(global::XtremeCommandBars.XTPControlType.xtpControlButtonPopup, 4021, "United &Kingdom")
                    .AddEx(global::XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Autumn, "&Autumn").Category = "4021";
                    commandBar.AddEx(global::XtremeCommandBars.XTPControlType.xtpControlButtonPopup, 4021, "United &Kingdom")
                    .AddEx(global::XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Winter, "&Winter").Category = "4021";
                    cmdPopup.AddEx(global::XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.SelectOdd, "Select &Odd").Enabled = true;
                } else {
                    // With no seasons submenu, Select Odd starts the group itself and, like Select
                    // Even and Select All, is enabled only when there are more than 2 bands (3
                    // bands enables them, 2 does not).
                    cmdPopup.AddEx(global::XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.SelectOdd, "Select &Odd",
                    global::ObteTo.Gdm.CommandBarControlOption.BeginGroup).Enabled = bandCount > 2;
                }
                cmdPopup.AddEx(global::XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.SelectEven, "Select &Even").Enabled = bandCount > 2;
                cmdPopup.AddEx(global::XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.SelectAll, "Select &All").Enabled = bandCount > 2;
            } else {
                cmdPopup.AddEx(global::XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.SelectAll, "Select &All",
                global::ObteTo.Gdm.CommandBarControlOption.BeginGroup).Enabled = bandCount > 2;
            }
            // The check mark mirrors the current `ExtendedRange`; choosing this item falls through
            // to the default branch and `ExecCommand`.
            cmdPopup.AddEx(global::XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.ExtendedRange, "Extended Range",
            global::ObteTo.Gdm.CommandBarControlOption.BeginGroup).Checked = ExtendedRange;
            // With the return-command flag, `ShowPopup` returns the chosen control id instead of
            // dispatching it; 0 means the menu was dismissed.
            int commandId = cmdPopup.ShowPopup(global::XtremeCommandBars.XTPTrackPopupFlags.xtpTrackPopupReturnCmd,
            Type.Missing, Type.Missing);
            if (commandId != 0) {
                global::XtremeCommandBars.CommandBarControl
                item = cmdPopup.Controls.Find(Missing.Value, commandId, Missing.Value, true);
                switch (item.Id) {
                case CmdIds.Spring:
                case CmdIds.Summer:
                case CmdIds.Autumn:
                case CmdIds.Winter:
                    // `Val` turns the Category text back into a number, so "4021" becomes
                    // `countryId` 4021.
                    SetSeasons(Convert.ToInt32(ObteTo.Gdm.Core.Conversion.Val(item.Category)), item.Id);
                    break;
                case CmdIds.SelectOdd:
                {
                    // Band 0 is always deselected and left out of the loop, which starts at 1.
                    // Parity comes from each band's Tag value, not its position: a year band
                    // tagged 2023 is selected and 2024 is cleared. Band and `_RangeInfo` are
                    // updated in the same step so the visible selection and the filter stay in
                    // agreement.
                    int index = 1;
                    if (sender.Equals(blYears)) {
                        blYears[0].Selected = false;
                        for (; index < blYears.Count; index++) {
                            ObteTo.Gdm.Controls.BandList.BandInfo
                            bandInfo = blYears[index];
                            int year = Convert.ToInt32(bandInfo.Tag);
                            if (year % 2 != 0) {
                                bandInfo.Selected = true;
                                _RangeInfo.SetYear(year, true);
                            } else {
                                bandInfo.Selected = false;
                                _RangeInfo.SetYear(year, false);
                            }
                        }
                    } else if (sender.Equals(blMonths)) {
                        blMonths[0].Selected = false;
                        for (; index < blMonths.Count; index++) {
                            ObteTo.Gdm.Controls.BandList.BandInfo
                            bandInfo2 = blMonths[index];
                            int month = Convert.ToInt32(bandInfo2.Tag);
                            if (month % 2 != 0) {
                                bandInfo2.Selected = true;
                                _RangeInfo.SetMonth(month, true);
                            } else {
                                bandInfo2.Selected = false;
                                _RangeInfo.SetMonth(month, false);
                            }
                        }
                    } else if (sender.Equals(blDays)) {
                        blDays[0].Selected = false;
                        for (; index < blDays.Count; index++) {
                            ObteTo.Gdm.Controls.BandList.BandInfo
                            bandInfo3 = blDays[index];
                            int day = Convert.ToInt32(bandInfo3.Tag);
                            if (day % 2 != 0) {
                                bandInfo3.Selected = true;
                                _RangeInfo.SetDay(day, true);
                            } else {
                                bandInfo3.Selected = false;
                                _RangeInfo.SetDay(day, false);
                            }
                        }
                    } else if (sender.Equals(blHours)) {
                        blHours[0].Selected = false;
                        for (; index < blHours.Count; index++) {
                            ObteTo.Gdm.Controls.BandList.BandInfo
                            bandInfo4 = blHours[index];
                            int hour = Convert.ToInt32(bandInfo4.Tag);
                            if (hour % 2 != 0) {
                                bandInfo4.Selected = true;
                                _RangeInfo.SetHour(hour, true);
                            } else {
                                bandInfo4.Selected = false;
                                _RangeInfo.SetHour(hour, false);
                            }
                        }
                    }
                    // Redraws after the selection changes so `_ViewIndexes` is rebuilt from the
                    // new filter.
                    DrawDataChart();
                    break;
                }
                case CmdIds.SelectEven: {
                    // Same walk as Select Odd with the test reversed: even tags are selected, odd
                    // ones cleared, and band 0 is deselected and skipped.
                    int index = 1;
                    if (sender.Equals(blYears)) {
                        blYears[0].Selected = false;
                        for (; index < blYears.Count; index++) {
                            ObteTo.Gdm.Controls.BandList.BandInfo
                            bandInfo = blYears[index];
                            int year = Convert.ToInt32(bandInfo.Tag);
                            if (year % 2 == 0) {
                                bandInfo.Selected = true;
                                _RangeInfo.SetYear(year, true);
                            } else {
                                bandInfo.Selected = false;
                                _RangeInfo.SetYear(year, false);
                            }
                        }
                    } else if (sender.Equals(blMonths)) {
                        blMonths[0].Selected = false;
                        for (; index < blMonths.Count; index++) {
                            ObteTo.Gdm.Controls.BandList.BandInfo
                            bandInfo2 = blMonths[index];
                            int month = Convert.ToInt32(bandInfo2.Tag);
                            if (month % 2 == 0) {
                                bandInfo2.Selected = true;
                                _RangeInfo.SetMonth(month, true);
                            } else {
                                bandInfo2.Selected = false;
                                _RangeInfo.SetMonth(month, false);
                            }
                        }
                    } else if (sender.Equals(blDays)) {
                        blDays[0].Selected = false;
                        for (; index < blDays.Count; index++) {
                            ObteTo.Gdm.Controls.BandList.BandInfo
                            bandInfo3 = blDays[index];
                            int day = Convert.ToInt32(bandInfo3.Tag);
                            if (day % 2 == 0) {
                                bandInfo3.Selected = true;
                                _RangeInfo.SetDay(day, true);
                            } else {
                                bandInfo3.Selected = false;
                                _RangeInfo.SetDay(day, false);
                            }
                        }
                    } else if (sender.Equals(blHours)) {
                        blHours[0].Selected = false;
                        for (; index < blHours.Count; index++) {
                            ObteTo.Gdm.Controls.BandList.BandInfo
                            bandInfo4 = blHours[index];
                            int hour = Convert.ToInt32(bandInfo4.Tag);
                            if (hour % 2 == 0) {
                                bandInfo4.Selected = true;
                                _RangeInfo.SetHour(hour, true);
                            } else {
                                bandInfo4.Selected = false;
                                _RangeInfo.SetHour(hour, false);
                            }
                        }
                    }
                    DrawDataChart();
                    break;
                }
                case CmdIds.SelectAll:
                    // Select All selects every band in the list and marks the whole dimension in
                    // the range filter.
                    if (sender.Equals(blYears)) {
                        blYears.SelectAll();
                        _RangeInfo.SetAllYears(true);
                    } else if (sender.Equals(blMonths)) {
                        blMonths.SelectAll();
                        _RangeInfo.SetAllMonths(true);
                    } else if (sender.Equals(blWeekdays)) {
                        blWeekdays.SelectAll();
                        // Under weekly frequency the weekdays list stands for weeks, so the week
                        // filter is set instead of the weekday filter. Both take the right-clicked
                        // band's selected state, as does the days list, while years, months and
                        // hours pass true.
                        if (_Range.FrequencyMethod == ObteTo.Gdm.Base.FrequencyMethod.Weekly) {
                            _RangeInfo.SetAllWeeks(e.Band.Selected);
                        } else
                        {
                            _RangeInfo.SetAllWeekdays(e.Band.Selected);
                        }
                    } else if (sender.Equals(blDays)) {
                        blDays.SelectAll();
                        _RangeInfo.SetAllDays(e.Band.Selected);
                    } else if (sender.Equals(blHours)) {
                        blHours.SelectAll();
                        _RangeInfo.SetAllHours(true);
                    } else if (sender.Equals(blStatuses)) {
                        blStatuses.SelectAll();
                        // Statuses are filtered through `_Statuses`, not `_RangeInfo`.
                        _Statuses.SetAllStatuses(true);
                    }
                    DrawDataChart();
                    break;
                default:
                    // Every other id, such as Range Picker and Extended Range, goes to the general
                    // command handler.
                    ExecCommand(new IdeCmdExecuteEventArgs(item));
                    break;
                }
            }
            cmdPopup.Clear();
        }
        /// <summary>
        /// Acts only when `countryId` is 4021. It clears every month, then selects three months in
        /// both the filter and the band list, whose keys are month numbers as text. `SetMonths(3,
        /// 5, true)` pairs with keys "3", "4" and "5", so both ends of the range are included.
        /// </summary>
        private void SetSeasons(int countryId, int seasonId) {
            if (countryId == 4021) {
                _RangeInfo.SetAllMonths(false);
                blMonths.DeselectAll();
                switch (seasonId) {
                case CmdIds.Spring:
                    _RangeInfo.SetMonths(3, 5, true);
                    blMonths.SetSelectedByKey("3", true);
                    blMonths.SetSelectedByKey("4", true);
                    blMonths.SetSelectedByKey("5", true);
                    break;
                case CmdIds.Summer:
                    _RangeInfo.SetMonths(6, 8, true);
                    blMonths.SetSelectedByKey("6", true);
                    blMonths.SetSelectedByKey("7", true);
                    blMonths.SetSelectedByKey("8", true);
                    break;
                case CmdIds.Autumn:
                    _RangeInfo.SetMonths(9, 11, true);
                    blMonths.SetSelectedByKey("9", true);
                    blMonths.SetSelectedByKey("10", true);
                    blMonths.SetSelectedByKey("11", true);
                    break;
                case CmdIds.Winter:
                    // Winter crosses the year end, so it is set as months 1 to 2 plus month 12
                    // separately.
                    _RangeInfo.SetMonths(1, 2, true);
                    _RangeInfo.SetMonth(12, true);
                    blMonths.SetSelectedByKey("12", true);
                    blMonths.SetSelectedByKey("1", true);
                    blMonths.SetSelectedByKey("2", true);
                    break;
                }
                DrawDataChart();
            }
        }
        /// <summary>
        /// Sets `_Abort` and then lets queued window messages run on this thread through
        /// `DoEvents`.
        /// </summary>
        public void Abort() {
            _Abort = true;
            Application.DoEvents();
        }
        /// <summary>
        /// Rebuilds the view from the current filters under a wait cursor.
        /// </summary>
        private void DrawDataChart() {
            using (new ObteTo.Gdm.WaitCursor()) {
                // Clears the zoom history and calls `Undo`, and drops the grid rows before
                // `ArrangeIndexes` replaces `_ViewIndexes`. Grid rows read through `_ViewIndexes`,
                // so they are restored only once the new list has at least one entry.
                DataChart.Zoom.HistorySteps.Clear();
                DataChart.Zoom.Undo();
                DataGrid.RowCount = 0;
                ArrangeIndexes();
                if (_ViewIndexes.Count > 0) {
                    HighlightRange(0);
                    DataGrid.RowCount = _ViewIndexes.Count;
                }
                // Once `AddDataChart` has appended data columns, `_ColumnList` has more than one
                // entry and later calls only redraw those columns instead of reloading models.
                if (_ColumnList.Count > 1) {
                    RedrawChart();
                    return;
                }
                // Otherwise only the model URIs among `_Uris` are loaded for the original range
                // URI. If nothing loads, the chart is left empty.
                if (_Uris.Count > 0 && !_Range.IsDefault) {
                    var normeZas = LoadModels(new ObteTo.Gdm.Base.StringCollection(
                        _Uris.Where(ObteTo.Gdm.Base.UriBase.IsModelUri)), _Range.GetOriginalUri());
                    if (((System.Collections.ObjectModel.Collection<
                        ObteTo.DataLibrary.NormeZa>)
                    normeZas).Count < 1) {
                        return;
                    }
                    // The first loaded model's range, taken as a series range, becomes the
                    // candidate range; a High scale method set on the current range is carried
                    // over to it.
                    ObteTo.Gdm.Base.RangeUri
                    rangeUri = new ObteTo.Gdm.Base.RangeUri(((System.Collections.ObjectModel.Collection<
                        ObteTo.DataLibrary.NormeZa>)
                    normeZas)[0].
                        RangeUri, ObteTo.Gdm.Base.RangeKind.Series);
                    if (_Range.ScaleMethod == ObteTo.Gdm.Base.ScaleMethod.High) {
                        rangeUri.ScaleMethod = ObteTo.Gdm.Base.ScaleMethod.High;
                    }
                    // `SetRange` is applied when the frequency, the start date or the end date of
                    // the current range matches the candidate's.
                    if (_Range.FrequencyMethod == rangeUri.FrequencyMethod ||
                    _Range.FromDate == rangeUri.FromDate || _Range.ToDate == rangeUri.ToDate) {
                        SetRange(rangeUri);
                    }
                    AddDataChart(normeZas);
                }
            }
        }
        /// <summary>
        /// Rebuilds chart input from the columns already in `_ColumnList`, skipping column 0. Only
        /// numeric and sparse numeric columns produce values; the other types have no chart series.
        /// Existing series objects are reused, so no new charts are created here.
        /// </summary>
        private void RedrawChart() {
            if (_ColumnList.Count <= 1) {
                return;
            }
            var list = new System.Collections.Generic.List<DataCharts.ChartValues<double>>(_ColumnList.Count - 2);
            for (int i = 1; i < _ColumnList.Count; i++) {
                ColumnInfo columnInfo = (ColumnInfo)_ColumnList[i];
                switch (columnInfo.BaseType) {
                case ObteTo.Gdm.Base.BaseType.Numeric:
                    list.Add(new DataCharts.ChartValues<double>(columnInfo.NumericSeries.Data,
                    columnInfo.Statuses?.Data, columnInfo.StatusInfos?.Data, columnInfo.Series));
                    break;
                case ObteTo.Gdm.Base.BaseType.SparseNumericSeries:
                    list.Add(new DataCharts.ChartValues<double>(columnInfo.NumericSeries.Data,
                    columnInfo.Statuses?.Data, columnInfo.StatusInfos?.Data, columnInfo.Series));
                    break;
                }
            }
            if (list.Count > 0) {
                DrawChart(list);
            }
        }
        /// <summary>
        /// Turns loaded models into grid columns and chart series. A model is accepted only when
        /// its `Size` equals `_Indexes.Length`, one value per index. For example, with 365 indexes,
        /// a model of size 364 is skipped and listed as "364 - name". Numeric and sparse numeric
        /// models get a new chart series from `DataCharts.AddNewChart` and join the draw list.
        /// Other types become grid-only columns with a null series. Skipped models are reported
        /// together through `RaiseOnException` after all others are added.
        /// </summary>
        private void AddDataChart(ObteTo.DataLibrary.NormeZas normeZas) {
            if (((System.Collections.ObjectModel.Collection<
                ObteTo.DataLibrary.NormeZa>)
            normeZas).Count == 0) {
                return;
            }
            System.Collections.Generic.List<DataCharts.ChartValues<double>>
            list = new System.Collections.Generic.List<DataCharts.ChartValues<double>>((
            (System.Collections.ObjectModel.Collection<ObteTo.DataLibrary.NormeZa>)
            normeZas).Count);
            int skippedCount = 0;
            StringBuilder stringBuilder = new StringBuilder(1024);
            bool hasStatuses = false;
            foreach (ObteTo.DataLibrary.NormeZa item in (System.Collections.ObjectModel.Collection<
                ObteTo.DataLibrary.NormeZa>)
            normeZas) {
                if (item.Size == _Indexes.Length) {
                    ColumnInfo columnInfo = null;
                    switch (item.BaseType) {
                    case ObteTo.Gdm.Base.BaseType.Numeric:
                        columnInfo = new ColumnInfo(item.NumericSeries, item.Statuses, item.StatusInfos,
                        DataCharts.AddNewChart(_SeriesList, ChartType, _Options));
                        list.Add(new DataCharts.ChartValues<double>(item.NumericSeries.Data,
                        item.Statuses?.Data, item.StatusInfos?.Data, columnInfo.Series));
                        break;
                    case ObteTo.Gdm.Base.BaseType.String:
                        columnInfo = new ColumnInfo(item.StringSeries, item.Statuses, item.StatusInfos, null);
                        break;
                    case ObteTo.Gdm.Base.BaseType.DateTime:
                        columnInfo = new ColumnInfo(item.DateSeries, item.Statuses, item.StatusInfos, null);
                        break;
                    case ObteTo.Gdm.Base.BaseType.Boolean:
                        columnInfo = new ColumnInfo(item.BooleanSeries, item.Statuses, item.StatusInfos, null);
                        break;
                    case ObteTo.Gdm.Base.BaseType.SparseNumericSeries:
                    {
                        ObteTo.DataLibrary.NumericSeries
                        sparseNumericSeries = item.SparseNumericSeries;
                        columnInfo = new ColumnInfo(sparseNumericSeries, item.Statuses, item.StatusInfos,
                            DataCharts.AddNewChart(
                            _SeriesList, ChartType,
                            _Options));
                        list.Add(new DataCharts.ChartValues<double>(
                        sparseNumericSeries.Data, item.Statuses?.Data, item.StatusInfos?.Data,
                        columnInfo.Series));
                        break;
                    }
                    case ObteTo.Gdm.Base.BaseType.SparseStringSeries: {
                        ObteTo.DataLibrary.StringSeries
                        sparseStringSeries = item.SparseStringSeries;
                        columnInfo = new ColumnInfo(sparseStringSeries, item.Statuses, item.StatusInfos, null);
                        break;
                    }
                    case ObteTo.Gdm.Base.BaseType.SparseDateSeries: {
                        ObteTo.DataLibrary.DateSeries
                        sparseDateSeries = item.SparseDateSeries;
                        columnInfo = new ColumnInfo(sparseDateSeries, item.Statuses, item.StatusInfos, null);
                        break;
                    }
                    case ObteTo.Gdm.Base.BaseType.SparseBooleanSeries: {
                        ObteTo.DataLibrary.BooleanSeries
                        sparseBooleanSeries = item.SparseBooleanSeries;
                        columnInfo = new ColumnInfo(sparseBooleanSeries, item.Statuses, item.StatusInfos, null);
                        break;
                    }
                    }
                    if (columnInfo != null) {
                        // Read-only columns use the locked cell style; editable ones use the value
                        // style.
                        columnInfo.DefaultCellStyle = columnInfo.ReadOnly ? LockedCellStyle : ValueCellStyle;
                        columnInfo.FillWeight = 1f;
                        _ColumnList.Add(columnInfo);
                    }
                    // Latches to true once any accepted model has statuses, so
                    // `ResynchronizeStatuses` runs once after the loop rather than per model.
                    if (!hasStatuses) {
                        hasStatuses = item.HasStatuses;
                    }
                } else {
                    stringBuilder.AppendLine($"{item.Size} - {item.DisplayName}");
                    skippedCount++;
                }
            }
            if (list.Count > 0) {
                DrawChart(list);
            }
            if (hasStatuses) {
                ResynchronizeStatuses();
            }
            if (skippedCount > 0) {
                RaiseOnException(this,
                new ObteTo.Gdm.Base.ExceptionEventArgs(new Exception(
                ResModule.LoadResString(215, _Indexes.Length, _Range.GetUri(),
                stringBuilder.ToString()))));
            }
        }
        /// <summary>
        /// Refills every series from scratch for the current `_ViewIndexes`. Repainting is switched
        /// off and each series is put in update mode first, so points are added in one batch and
        /// shown by a single refresh.
        /// </summary>
        private void DrawChart(System.Collections.Generic.List<DataCharts.ChartValues<double>>
        list) {
            using (new ObteTo.Gdm.WaitCursor()) {
                InitializeSeriesPointTool();
                DataChart.AutoRepaint = false;
                for (int i = 0; i < list.Count; i++) {
                    list[i].Series.BeginUpdate();
                    list[i].Series.Clear();
                }
                // Points are added only when the view mode is Chart or Both; otherwise the series
                // are left cleared.
                if (_ViewMode == DataChartViewMode.Chart || _ViewMode == DataChartViewMode.Both) {
                    if (UseTextAxis) {
                        // The outer loop walks view indexes and the inner loop walks series, so
                        // each series receives its points in index order. On a text axis the label
                        // is the index date formatted with `_IndexFormat`.
                        for (int j = 0; j < _ViewIndexes.Count; j++) {
                            for (int i = 0; i < list.Count; i++) {
                                double value = list[i].GetValue(_ViewIndexes[j]);
                                if (!double.IsNaN(value) && !double.IsInfinity(value)) {
                                    list[i].Series.Add(value, _Indexes[_ViewIndexes[j]].ToString(_IndexFormat));
                                } else {
                                    // A NaN or infinite value is still added, as a null point with
                                    // transparent colour, so the label position is kept and the
                                    // line shows a gap there.
                                    list[i].Series.Add((double?)null,
                            _Indexes[_ViewIndexes[j]].ToString(_IndexFormat), Color.Transparent);
                                }
                            }
                        }
                    } else {
                        DateTime[] indexes;
                        for (int k = 0; k < _ViewIndexes.Count; k++) {
                            for (int i = 0; i < list.Count; i++) {
                                double value2 = list[i].GetValue(_ViewIndexes[k]);
                                if (!double.IsNaN(value2) && !double.IsInfinity(value2)) {
                                    indexes = _Indexes;
                                    list[i].Series.Add(indexes[_ViewIndexes[k]], value2);
                                } else {
                                    indexes = _Indexes;
                                    // With a date axis, the index date itself is the x value;
                                    // invalid values again become transparent null points at that
                                    // date.
                                    list[i].Series.Add(indexes[_ViewIndexes[k]], (double?)null, Color.Transparent);
                                }
                            }
                        }
                    }
                }
                // Update mode is ended for every series even when the view mode skipped adding
                // points, balancing the earlier `BeginUpdate` calls.
                for (int i = 0; i < list.Count; i++) {
                    list[i].Series.EndUpdate();
                }
                DataChart.AutoRepaint = true;
                DataChart.Refresh();
            }
        }
        /// <summary>
        /// Maps a status flag value to a change. 2-32 set a check state, 128-512 set an action
        /// state, 2048 sets delivery (None when state is true, Unavailable when false) and 64 sets
        /// the lock to the opposite of state. Other values do nothing.
        /// </summary>
        private void ChangeStatus(int status, bool state) {
            switch (status) {
            // For the check-state and action-state values, `state` is not read; the same target
            // state is applied either way.
            case 2:
                ChangeCheckState(ObteTo.DataLibrary.DataCheckState.Valid);
                break;
            case 8:
                ChangeCheckState(ObteTo.DataLibrary.DataCheckState.Ignored);
                break;
            case 4:
                ChangeCheckState(ObteTo.DataLibrary.DataCheckState.Failed);
                break;
            case 32:
                ChangeCheckState(ObteTo.DataLibrary.DataCheckState.Plausible);
                break;
            case 16:
                ChangeCheckState(ObteTo.DataLibrary.DataCheckState.Unchecked);
                break;
            case 128:
                ChangeActionState(ObteTo.DataLibrary.DataActionState.Approved);
                break;
            case 256:
                ChangeActionState(ObteTo.DataLibrary.DataActionState.Rejected);
                break;
            case 512:
                ChangeActionState(ObteTo.DataLibrary.DataActionState.Unapproved);
                break;
            case 2048:
                ChangeDeliveryState(state ? ObteTo.DataLibrary.DataDeliveryState.None
                : ObteTo.DataLibrary.DataDeliveryState.Unavailable);
                break;
            case 64:
                ChangeLockState(!state);
                break;
            }
        }
        /// <summary>
        /// Applies a check state to the selected grid cells, skipping column 0, and does nothing
        /// when statuses are hidden or nothing is selected. The update is all or nothing. If any
        /// selected cell in a column with statuses has an unchanged status whose current check
        /// state the policy does not allow to be removed, an error is shown and no cell is changed.
        /// Cells whose status has already changed are exempt from that test. A row maps to its data
        /// index through `_ViewIndexes[RowIndex + _ZoomOffset]`; row 3 with an offset of 10 uses
        /// `_ViewIndexes[13]`.
        /// </summary>
        private void ChangeCheckState(ObteTo.DataLibrary.DataCheckState state) {
            if (!_Statuses.ShowStatuses || DataGrid.SelectedCells.Count == 0) {
                return;
            }
            if (DataGrid.SelectedCells.Cast<DataGridViewCell>().Where(
            (cell) => cell.ColumnIndex > 0).Select((cell) => new { cell, info =
            (ColumnInfo)_ColumnList[cell.ColumnIndex] }).Where((b) => b.info.HasStatuses &&
            !b.info.HasStatusChanged(_ViewIndexes[b.cell.RowIndex + _ZoomOffset]) &&
            !ObteTo.Gdm.API.Extensions.CanDeleteDataCheckState(PolicyControl, b.info.GetCheckState(
            _ViewIndexes[b.cell.RowIndex + _ZoomOffset]))).Select((b) => b.cell).Any()) {
                // Resource 229 is used when more than one cell is selected, 228 for a single cell.
                ObteTo.Gdm.ErrorDialog.Show(ObteTo.Gdm.GenericError.UpdateDenied,
                ResModule.LoadResString((DataGrid.SelectedCells.Count > 1) ? 229 : 228));
                return;
            }
            bool changed = false;
            // Second pass: every selected data cell whose column has statuses gets the new state;
            // cells in columns without statuses are passed over silently.
            foreach (DataGridViewCell item in DataGrid.SelectedCells.Cast<DataGridViewCell>().Where(
            (cell) => cell.ColumnIndex > 0)) {
                ColumnInfo columnInfo = (ColumnInfo)_ColumnList[item.ColumnIndex];
                if (columnInfo.HasStatuses) {
                    columnInfo.SetCheckState(_ViewIndexes[item.RowIndex + _ZoomOffset], item.RowIndex, state);
                    changed = true;
                }
            }
            // `Changed` is recomputed from `HasChanged()` rather than set to true. The chart is
            // rebuilt only when the first status band is not selected.
            if (changed) {
                Changed = HasChanged();
                if (!blStatuses[0].Selected) {
                    DrawDataChart();
                }
            }
        }
    }
}
