/*
 * Builds the grid and chart views of a curve data control for five curve view kinds. DrawDataChart
 * is the entry point: it saves the current column colours and widths, clears the grid, chart and
 * cached curve data, and chooses which curves and series to show. It then gathers a sorted date
 * index and the tenor lists, rebuilds the tenor-category band list, and hands off to one draw
 * method per view kind. Each draw method recreates the grid columns, restores saved colour and
 * width by model URI or tenor name, and fills chart series. Series are filled with repainting off,
 * between BeginUpdate and EndUpdate, and the chart is refreshed at the end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;

using ObteTo.DataLibrary;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Types;

namespace ObteTo.Gdm.Extensibility
{
	public partial class CurveDataChart : UserControl, IDataChartExt
    {
		#region Private Methods

        /// <summary>
        /// Rebuilds the whole view for the given kind. The kind may be replaced by Dates when the
        /// data holds series but no valid curves. The fields set here (_ViewKind, _CurveDatas,
        /// _Indexes, _Tenors, _Absolutes or _Relatives, and the band list) are what the Draw*View
        /// methods read, so they must be set before the final dispatch.
        /// </summary>
        private void DrawDataChart(CurveViewKind kind)
        {
            using (new WaitCursor())
            {
                // Column state must be read before ClearGrid removes the columns; the draw methods
                // use it to restore each surviving column's colour and width.
                var stateInfos = DataCharts.GetColumnStateInfos(_ColumnList);     // save prior column state
                // A set, so a date shared by several series or curves gives a single grid row.
                var dates = new HashSet<DateTime>();

                InitializeSeriesPointTool();
                ClearGrid();
                ClearChart();
                _DataContext.Clear();
                _CurveDatas.Clear();

                // Compares against _ViewKind before it is overwritten below: leaving a history
                // (surface) view for a flat view turns 3D and rotation back off.
                if (kind == CurveViewKind.Dates || kind == CurveViewKind.Tenors || kind == CurveViewKind.DatePoints)
                {
                    if (_ViewKind == CurveViewKind.TenorHistory || _ViewKind == CurveViewKind.DateHistory)
                    {
                        View3D = false;
                        AllowRotate = false;
                    }
                }

                // Once the control is initialized, absolute and relative tenors are used only when
                // VersionInfo reports at least the version given here; otherwise the original
                // tenors are forced.
                if (Initialized && !VersionInfo.IsGreaterThanEqualTo("4.4.4"))
                {
                    _TenorKind = TenorViewKind.Original;
                }

                // With only numeric or price series and no usable curves, just the date view can
                // show anything, so the requested kind is overridden.
                if (!_ViewDatas.HasValidCurves() && _ViewDatas.HasValidSeries())
                {
                    kind = CurveViewKind.Dates;
                }

                _ViewKind = kind;
                // Cleared on every draw; only the two history views set SurfaceMode below.
                _Attributes = DataChartAttribute.None;

                switch (_ViewKind)
                {
                    case CurveViewKind.Dates:
                    case CurveViewKind.Tenors:
                        foreach (var gd in _ViewDatas)
                        {
                            switch (gd.BaseType)
                            {
                                case BaseType.CurveNumericSeries:
                                case BaseType.CurvePriceSeries:
                                    // Series contribute their own index dates; curve dates are
                                    // merged in after the switch.
                                    foreach (var idx in ((SeriesBase)gd.NumericSeries).GetIndexes()) dates.Add(idx);
                                    break;
                            }
                        }

                        _CurveDatas = new CurveDatas(_ViewDatas.GetCurveDatas());
               
                        switch (_TenorKind)
                        {
                            case TenorViewKind.Absolutes:
                                // Each curve without absolutes raises its own exception event, and
                                // any single one makes the whole view fall back to original
                                // tenors.
                                foreach (var cd in _CurveDatas.Where(cd => !cd.HasAbsolutes))
                                {
                                    RaiseOnException(this, new Base.ExceptionEventArgs(cd.ModelUri + " does not contain absolutes"));
                                    _TenorKind = TenorViewKind.Original;
                                }
                                break;

                            case TenorViewKind.Relatives:
                                foreach (var cd in _CurveDatas.Where(cd => !cd.HasRelatives))
                                {
                                    RaiseOnException(this, new Base.ExceptionEventArgs(cd.ModelUri + " does not contain relatives"));
                                    _TenorKind = TenorViewKind.Original;
                                }
                                break;
                        }
                        break;

                    case CurveViewKind.DatePoints:
                    case CurveViewKind.TenorHistory:
                    case CurveViewKind.DateHistory:
                        // Holds on-dates already taken, so each curve date adds at most one curve
                        // to _CurveDatas.
                        var onDates = new HashSet<DateTime>();

                        foreach (var uri in _ViewDatas.GetUris(BaseType.Curve))
                        {
                            var model = new ModelUri(uri);
                            // First pass: only curves of the default curve version claim their
                            // on-date, so they win over other versions with the same date.
                            if (string.Compare(model.CurveVersion, TypesManager.DefaultCurveVersionName, StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                if (onDates.Add(model.OnDate))
                                {
                                    _CurveDatas.Add(_ViewDatas.Find(uri).CurveData);
                                }
                            }
                        }

                        // Second pass: a curve of any version fills an on-date the first pass left
                        // empty. Example: a default curve and an alternate curve both on date D
                        // plus an alternate on date E give two curves, the default one for D and
                        // the alternate one for E.
                        foreach(var gd in _ViewDatas.Where(gd => gd.BaseType == BaseType.Curve))
                        {
                            var model = new ModelUri(gd.ModelUri);
                            if (onDates.Add(model.OnDate))
                            {
                                _CurveDatas.Add(gd.CurveData);
                            }
                        }

                        if (_ViewKind == CurveViewKind.TenorHistory || _ViewKind == CurveViewKind.DateHistory)
                        {
                            _Attributes = DataChartAttribute.SurfaceMode;
                        }
                        break;
                }

                // Index dates are the union of series dates and curve dates, sorted ascending. If
                // any index carries a time of day, per IsIntraday, labels use DateTimeFormat;
                // otherwise DateFormat.
                dates.AddRange(_CurveDatas.GetDates());
                _Indexes = dates.ToArray();
                Array.Sort(_Indexes);
                _IndexFormat = _Indexes.IsIntraday() ? DateTimeFormat : DateFormat;
                _ViewTenors.Clear();
                // Standard tenors are always loaded; the absolute or relative list is refreshed
                // only for the tenor kind in use, after any fallback above.
                _Tenors = _CurveDatas.GetTenors(TenorType.Standard, _TenorSortOrder);

                switch (_TenorKind)
                {
                    case TenorViewKind.Absolutes:
                        _Absolutes = _CurveDatas.GetTenors(TenorType.Absolute, _TenorSortOrder);
                        break;

                    case TenorViewKind.Relatives:
                        _Relatives = _CurveDatas.GetTenors(TenorType.Relative, _TenorSortOrder);
                        break;
                }

                // The tenor-category band list applies only to views whose columns or points are
                // tenors, and only when there are tenors.
                if (_Tenors.Length != 0 && (_ViewKind == CurveViewKind.Tenors || _ViewKind == CurveViewKind.DatePoints || _ViewKind == CurveViewKind.TenorHistory))
				{
                    var tenorCategories = BaseGlobals.GetTenorCategories(GetTenors());
                    // Selected ids are captured before Clear so the user's category choice
                    // survives a redraw.
                    var selections = blTenors.SelectedIds;
                    blTenors.Clear();
                    // Composite is always the first band and starts selected; it acts as the "all
                    // categories" choice.
                    blTenors.Add((int)TenorCategory.Composite, TenorCategory.Composite.ToString(), BandList.BandState.Selected);
                    if (tenorCategories != TenorCategory.None)
                    {
                        // Adds one band per category flag present in the tenors, skipping None and
                        // Composite. Example: tenors spanning two categories give three bands:
                        // Composite and those two.
                        foreach (var ev in Enum.GetValues(typeof(TenorCategory)).Cast<TenorCategory>().Where(ev => ev.EqualsNone(TenorCategory.None, TenorCategory.Composite) && tenorCategories.HasFlag(ev)))
                        {
                            blTenors.Add((int)ev, ev.ToString());
                        }
                        //Reselect ids from prior draw
                        blTenors.SetSelectedByIds(selections, true);
                        // If no prior selection matched, or Composite (band 0) is selected, every
                        // band is selected so all tenors show.
                        if (blTenors.SelectedCount == 0 || blTenors[0].Selected) blTenors.SelectAll();
                        ShowTenors();
                    }
                    else
                    {
                        HideTenors();
                    }
				}
                else
                {
					blTenors.Clear();
                    HideTenors();
                }

                // The chosen view's draw method gets the saved column state to restore colours and
                // widths.
                switch (_ViewKind)
                {
                    case CurveViewKind.Dates:
                        DrawDateView(stateInfos);
                        break;

                    case CurveViewKind.Tenors:
                        DrawTenorView(stateInfos);
                        break;

                    case CurveViewKind.DatePoints:
                        DrawDatePointView(stateInfos);
                        break;

                    case CurveViewKind.TenorHistory:
                        DrawTenorHistoryView(stateInfos);
                        break;

                    case CurveViewKind.DateHistory:
                        DrawDateHistoryView(stateInfos);
                        break;
                }

                ShowCurrencyAndUnits(_ViewKind);
            }
        }

        /// <summary>
        /// Date view: one grid row per index date and one column and chart series per curve or
        /// numeric/price series. Previously shown data is re-added first in its saved order, then
        /// new data is appended.
        /// </summary>
        private void DrawDateView(OrderedDictionary stateInfos)
        {
            using (new WaitCursor())
            {
                var indexColumn = DataGrid.Columns[0];
                indexColumn.Name = "Index";
                indexColumn.HeaderText = "Index";

                // Iterating the ordered saved state keeps the prior column order; entries whose
                // data is gone are skipped.
                foreach (DictionaryEntry item in stateInfos)
                {
                    var gd = _ViewDatas.Find(item.Key.ToString());
                    if (gd != null)
                    {
                        var stateInfo = (DataCharts.ColumnStateInfo)item.Value;
                        ColumnInfo info = null;
                        switch (gd.BaseType)
                        {
                            case BaseType.Curve:
                                // Each column gets a new chart series of the current ChartType,
                                // added to _SeriesList.
                                info = new ColumnInfo(this, gd.CurveData, series: DataCharts.AddNewChart(_SeriesList, ChartType, _Options));
                                break;

                            case BaseType.CurveNumericSeries:
                            case BaseType.CurvePriceSeries:
                                info = new ColumnInfo(this, gd.NumericSeries, series: DataCharts.AddNewChart(_SeriesList, ChartType, _Options));
                                break;
                        }
                        if (info != null)
                        {
                            if (ReportMode || PreviewMode) info.ReadOnly = true;
                            info.DefaultCellStyle = info.ReadOnly ? LockedCellStyle : ValueCellStyle;
                            info.FillWeight = 1f;
                            info.Series.Color = stateInfo.Color;
                            info.Width = stateInfo.Width;
                            _ColumnList.Add(info);
                        }
                    }
                }

                // Data not in the saved state gets default colour and width, after the restored
                // columns.
                foreach (var gd in _ViewDatas.Where(gd => !stateInfos.Contains(gd.ModelUri)))
                {
                    ColumnInfo info = null;
                    switch (gd.BaseType)
                    {
                        case BaseType.Curve:
                            info = new ColumnInfo(this, gd.CurveData, series: DataCharts.AddNewChart(_SeriesList, ChartType, _Options));
                            break;

                        case BaseType.CurveNumericSeries:
                        case BaseType.CurvePriceSeries:
                            info = new ColumnInfo(this, gd.NumericSeries, series: DataCharts.AddNewChart(_SeriesList, ChartType, _Options));
                            break;
                    }
                    if (info != null)
                    {
                        if (ReportMode || PreviewMode) info.ReadOnly = true;
                        info.DefaultCellStyle = info.ReadOnly ? LockedCellStyle : ValueCellStyle;
                        info.FillWeight = 1f;
                        _ColumnList.Add(info);
                    }
                }

                // Row count equals the number of index dates.
                DataGrid.RowCount = _Indexes.Length;
                DataChart.AutoRepaint = false;

                // Every series is emptied inside BeginUpdate so the refill does not redraw point
                // by point.
                for (var ib = 0; ib < _SeriesList.Count; ib++)
                {
                    _SeriesList[ib].BeginUpdate();
                    _SeriesList[ib].Clear();
                }

                // Grid-only mode leaves the series empty; only Chart or Both fills them.
                if (_ViewMode == DataChartViewMode.Chart || _ViewMode == DataChartViewMode.Both)
                {
                    // display formatted value of date unless well defined
                    if (UseTextAxis)
                    {
                        // Text axis: each point is labelled with its formatted index date rather
                        // than positioned by date.
                        for (var ib = 0; ib < _SeriesList.Count; ib++)
                        {
                            var column = FindColumn(_SeriesList[ib]);
                            for (var i = 0; i < _Indexes.Length; i++)
                            {
                                var value = column.GetValue(_Indexes[i]);
                                // Any non-finite value (NaN or either infinity) still adds a
                                // point, with a null value and a transparent colour, so every
                                // series keeps one point per index date.
                                if (!double.IsNegativeInfinity(value))
                                {
                                    if (!double.IsNaN(value) && !double.IsInfinity(value))
                                        _SeriesList[ib].Add(value, _Indexes[i].ToString(_IndexFormat));
                                    else
                                        _SeriesList[ib].Add(null, _Indexes[i].ToString(_IndexFormat), Color.Transparent);
                                }
                                else
                                    _SeriesList[ib].Add(null, _Indexes[i].ToString(_IndexFormat), Color.Transparent);
                            }
                        }
                    }
                    else
                    {
                        // Date axis: points are placed at the index DateTime itself.
                        for (var ib = 0; ib < _SeriesList.Count; ib++)
                        {
                            var column = FindColumn(_SeriesList[ib]);
                            for (var i = 0; i < _Indexes.Length; i++)
                            {
                                var value = column.GetValue(_Indexes[i]);
                                if (!double.IsNegativeInfinity(value))
                                {
                                    if (!double.IsNaN(value) && !double.IsInfinity(value))
                                        _SeriesList[ib].Add(_Indexes[i], value);
                                    else
                                        _SeriesList[ib].Add(_Indexes[i], null, Color.Transparent);
                                }
                                else
                                    _SeriesList[ib].Add(_Indexes[i], null, Color.Transparent);
                            }
                        }
                    }
                }

                // EndUpdate on each series, then repainting is restored and the chart refreshed
                // once.
                for (var ib = 0; ib < _SeriesList.Count; ib++)
                {
                    _SeriesList[ib].EndUpdate();
                }

                DataChart.AutoRepaint = true;
                DataChart.Refresh();
            }
        }

        /// <summary>
        /// Tenor view: one column and series per curve, with tenors as rows; RedrawTenorView fills
        /// the rows and the points.
        /// </summary>
        private void DrawTenorView(OrderedDictionary stateInfos)
        {
            using (new WaitCursor())
            {
                var column = DataGrid.Columns[0];
                column.Name = "Tenor";
                column.HeaderText = "Tenor";

                foreach (DictionaryEntry item in stateInfos)
                {
                    // Saved keys are looked up among the chosen curves only; a key whose curve is
                    // no longer present is dropped.
                    var cd = _CurveDatas.Find(item.Key.ToString());
                    if (cd != null)
                    {
                        var info = new ColumnInfo(this, cd, series: DataCharts.AddNewChart(_SeriesList, ChartType, _Options));
                        var stateInfo = (DataCharts.ColumnStateInfo)item.Value;
                        if (ReportMode || PreviewMode) info.ReadOnly = true;
                        info.DefaultCellStyle = info.ReadOnly ? LockedCellStyle : ValueCellStyle;
                        info.FillWeight = 1f;
                        info.Series.Color = stateInfo.Color;
                        info.Width = stateInfo.Width;
                        _ColumnList.Add(info);
                    }
                }

                // Curves without saved state are appended with default colour and width.
                foreach (var cd in _CurveDatas.Where(cd => !stateInfos.Contains(cd.ModelUri)))
                {
                    var info = new ColumnInfo(this, cd, series: DataCharts.AddNewChart(_SeriesList, ChartType, _Options));
                    if (ReportMode || PreviewMode) info.ReadOnly = true;
                    info.DefaultCellStyle = info.ReadOnly ? LockedCellStyle : ValueCellStyle;
                    info.FillWeight = 1f;
                    _ColumnList.Add(info);
                }

                RedrawTenorView();
            }
        }

        /// <summary>
        /// Refills the tenor view from the current tenor list without recreating columns.
        /// </summary>
        private void RedrawTenorView()
        {
            using (new WaitCursor())
            {
                DataChart.AutoRepaint = false;
                // Clearing the zoom history and then undoing resets the chart to its unzoomed
                // extent before new points are added.
                DataChart.Zoom.HistorySteps.Clear();
                DataChart.Zoom.Undo();
                // Rows go to zero before ArrangeIndexes runs and are then sized from _ViewTenors.
                DataGrid.RowCount = 0;
                ArrangeIndexes();
                DataGrid.RowCount = _ViewTenors.Count;
                for (var iss = 0; iss < _SeriesList.Count; iss++)
                {
                    _SeriesList[iss].BeginUpdate();
                    _SeriesList[iss].Clear();
                }

                if (_ViewMode == DataChartViewMode.Chart || _ViewMode == DataChartViewMode.Both)
                {
                    for (var iss = 0; iss < _SeriesList.Count; iss++)
                    {
                        var column = FindColumn(_SeriesList[iss]);
                        for (var isp = 0; isp < _ViewTenors.Count; isp++)
                        {
                            // Each series reads its column's value at the tenor for row isp, and
                            // the tenor string is the point label, so point isp matches grid row
                            // isp.
                            var value = column.GetValue(GetTenor(isp));
                            var tenor = GetTenor(isp);
                            if (!double.IsNegativeInfinity(value))
                            {
                                if (!double.IsNaN(value) && !double.IsInfinity(value))
                                    _SeriesList[iss].Add(value, tenor);
                                else
                                    _SeriesList[iss].Add(null, tenor, Color.Transparent);
                            }
                            else
                                _SeriesList[iss].Add(null, tenor, Color.Transparent);
                        }
                    }
                }

                for (var iss = 0; iss < _SeriesList.Count; iss++)
                {
                    _SeriesList[iss].EndUpdate();
                }

                DataChart.AutoRepaint = true;
                DataChart.Refresh();
            }
        }

        /// <summary>
        /// Date-point view: one grid row per curve and one column and series per tenor. Each series
        /// is plotted against curve on-dates.
        /// </summary>
        private void DrawDatePointView(OrderedDictionary stateInfos)
        {
            using (new WaitCursor())
            {
                var ctgy = GetSelTenorCategories();
                // series values are specified by OnDate values rather than Index values
                ArrangeIndexes();

                var column = DataGrid.Columns[0];
                column.Name = "Curve";
                column.HeaderText = "Curve";

                // One data context per curve, in _CurveDatas order; row i and _DataContext[i]
                // refer to the same curve.
                foreach (var cd in _CurveDatas)
                {
                    _DataContext.Add(new CurveDataContext(this, cd));
                }

                foreach (var tenor in GetTenors())
                {
                    // series values are specified by OnDate values rather than Index values
                    var info = new ColumnInfo(this, _DataContext, DataCharts.AddNewChart(_SeriesList, ChartType, _Options), tenor, tenor);
                    // if series point picking previously used, series list might exist in a different order and count then columns
                    var stateInfo = stateInfos[info.Name] as DataCharts.ColumnStateInfo;
                    // Report and preview modes make every column read-only and so give it the
                    // locked cell style.
                    if (ReportMode || PreviewMode) info.ReadOnly = true;
                    info.DefaultCellStyle = info.ReadOnly ? LockedCellStyle : ValueCellStyle;
                    info.FillWeight = 1f;

                    if (stateInfo != null)
                    {
                        info.Series.Color = stateInfo.Color;
                        info.Width = stateInfo.Width;
                    }

                    // A tenor column and its series are visible only if the tenor's category is
                    // among the selected bands.
                    info.Visible = ctgy.HasFlag(BaseGlobals.GetTenorCategory(tenor));
                    info.Series.Visible = info.Visible;
                    _ColumnList.Add(info);
                }

                // Row count equals the number of curves.
                DataGrid.RowCount = _CurveDatas.Count;
                DataChart.AutoRepaint = false;

                for (var iss = 0; iss < _SeriesList.Count; iss++)
                {
                    _SeriesList[iss].BeginUpdate();
                    _SeriesList[iss].Clear();
                }

                // In Both mode the chart is filled only for two or more curves; a single curve
                // leaves the series empty, while Chart mode always fills.
                if (_ViewMode == DataChartViewMode.Chart || (_ViewMode == DataChartViewMode.Both && _CurveDatas.Count > 1))
                {
                    for (var i = 0; i < _CurveDatas.Count; i++)
                    {
                        var data = _DataContext[i];

                        for (var iss = 0; iss < _SeriesList.Count; iss++)
                        {
                            var iserie = _SeriesList[iss];
                            // Series iss reads tenor iss, matching the order in which the loop
                            // above created one series per tenor.
                            var value = data.GetValue(GetTenors()[iss]);

                            // On-dates earlier than the OLE Automation zero date are raised to
                            // that date before plotting.
                            var date = data.OnDate >= DateTime.FromOADate(0) ? data.OnDate : DateTime.FromOADate(0);

                            if (!double.IsNegativeInfinity(value))
                            {
                                if (!double.IsNaN(value) && !double.IsInfinity(value))
                                    iserie.Add(date, value);
                                else
                                    iserie.Add(date, null, Color.Transparent);
                            }
                            else
                                iserie.Add(date, null, Color.Transparent);
                        }
                    }
                }

                for (var iss = 0; iss < _SeriesList.Count; iss++)
                {
                    _SeriesList[iss].EndUpdate();
                }

                DataChart.AutoRepaint = true;
                DataChart.Refresh();
            }
        }

        /// <summary>
        /// Reapplies the category selection to an existing date-point view: ArrangeIndexes returns
        /// the selected categories, and each tenor column and its series are shown or hidden to
        /// match.
        /// </summary>
        private void ToggleDatePointView()
        {
            using (new WaitCursor())
            {
                var categories = ArrangeIndexes();

                // Starts at 1, so the first entry in _ColumnList is left unchanged.
                for (var i = 1; i < _ColumnList.Count; i++)
                {
                    var column = (ColumnInfo)_ColumnList[i];
                    column.Visible = categories.HasFlag(BaseGlobals.GetTenorCategory(column.Name));
                    column.Series.Visible = column.Visible;
                }
            }
        }

        /// <summary>
        /// Same as the date-point toggle but changes only column visibility, since the history view
        /// plots one surface series rather than a series per tenor column.
        /// </summary>
        private void ToggleTenorHistoryView()
        {
            using (new WaitCursor())
            {
                var categories = ArrangeIndexes();

                for (var i = 1; i < _ColumnList.Count; i++)
                {
                    var column = (ColumnInfo)_ColumnList[i];
                    column.Visible = categories.HasFlag(BaseGlobals.GetTenorCategory(column.Name));
                }
            }
        }

        /// <summary>
        /// Tenor-history view: grid of curves by tenors like the date-point view, but the chart is
        /// a single surface series with curve date on the bottom axis and tenors on the depth axis.
        /// </summary>
        private void DrawTenorHistoryView(OrderedDictionary stateInfos)
        {
            using (new WaitCursor())
            {
                var ctgy = GetSelTenorCategories();
                var column = DataGrid.Columns[0];
                column.Name = "Curve";
                column.HeaderText = "Curve";

                foreach (var cd in _CurveDatas)
                {
                    _DataContext.Add(new CurveDataContext(this, cd));
                }

                foreach (var tenor in GetTenors())
                {
                    // Columns get no series of their own; saved state restores width only, as
                    // there is no per-column colour to restore.
                    var info = new ColumnInfo(this, _DataContext, null, tenor, tenor);
                    var stateInfo = stateInfos[info.Name] as DataCharts.ColumnStateInfo;
                    if (ReportMode || PreviewMode) info.ReadOnly = true;
                    info.DefaultCellStyle = info.ReadOnly ? LockedCellStyle : ValueCellStyle;
                    // Column visibility follows the selected tenor categories, as in the
                    // date-point view.
                    info.Visible = ctgy.HasFlag(BaseGlobals.GetTenorCategory(tenor));
                    info.FillWeight = 1f;

                    if (stateInfo != null)
                    {
                        info.Width = stateInfo.Width;
                    }

                    _ColumnList.Add(info);
                }

                DataGrid.RowCount = _CurveDatas.Count;
                // The one surface series uses _SurfaceType rather than ChartType;
                // RedrawTenorHistoryChart fills it from the data prepared above.
                Series addedSeries = DataCharts.AddNewChart(_SeriesList, _SurfaceType, _Options);
                addedSeries.Title = "Tenor History";
                DataChart.Axes.Bottom.Title.Text = "Curve Date";
                DataChart.Axes.Depth.Title.Text = "Tenors";
                RedrawTenorHistoryChart();
            }
        }

        #endregion Private Methods
    }
}
