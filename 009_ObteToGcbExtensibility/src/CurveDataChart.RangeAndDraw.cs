/*
 * Builds and redraws this chart control's single-series views, drives its range filters and
 * restores saved state. DrawDataChart picks a tenor view or a time-series view from the first
 * curve in _ViewCurves, and DrawShapeDataChart and DrawContractDataChart fetch shape or contract
 * data through GcbAPI. Each Draw method clears the grid and chart, fills the shared fields
 * _Indexes, _Values, _CurveTenors or _ContractValues, recreates _SeriesList[0], then calls a
 * Redraw method. Band clicks and date changes update _RangeInfo or the tenor selection and call
 * only the Redraw method that matches _ViewKind. The Redraw methods assume a Draw method has
 * already created the series.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using static ObteTo.Gdm.Controls.BandList;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gcb.API;

namespace ObteTo.Gcb.Extensibility
{
	public partial class CurveDataChart : UserControl, IDataChartExt
	{
		protected virtual void SetPersistenceData(Object data)
		{
			StoreData store = data as StoreData;
			if (store == null) return;			
			
			// Everything is cleared before the stored properties are applied, so values from a
			// previous state don't mix with the restored ones.
			ClearAll();

			if (store.Properties.Contains("Options"))
				Options = (DataChartOption)store.Properties.GetValueAsInteger("Options");

			if (store.Properties.Contains("ChartType"))
				ChartType = (ChartType)store.Properties.GetValueAsInteger("ChartType");

			if (store.Properties.Contains("SurfaceType"))
				ChartType = (ChartType)store.Properties.GetValueAsInteger("SurfaceType");

			if (store.Properties.Contains("ChartTheme"))
				ChartTheme = (ChartTheme)store.Properties.GetValueAsInteger("ChartTheme");

			if (store.Properties.Contains("ChartPalette"))
				ChartPalette = (ChartPalette)store.Properties.GetValueAsInteger("ChartPalette");

			if (store.Properties.Contains("ViewMode"))
				ViewMode = (DataChartViewMode)store.Properties.GetValueAsInteger("ViewMode");

			if (store.Properties.Contains("GridPlacement"))
				GridPlacement = (DataGridPlacement)store.Properties.GetValueAsInteger("GridPlacement");

			// If the stored curves can't be added, restoring stops here, and selected dates and
			// column layouts are not applied.
			if (!AddCurves(store.Uris)) return;
			
			if (this.Behavior != DataChartBehavior.None)
			{
				DateCollection dates = store.GetSerialized("SelectedOnDates", typeof(DateCollection)) as DateCollection;
				if (dates != null) DatePkr.SelectedValues = dates.ToArray();			
			}

			NodeItems stateNodes = store.GetSerialized("StateInfos", typeof(NodeItems)) as NodeItems;
			if (stateNodes == null) return;

			// Each column is matched by its Name to a stored node, and columns without a node keep
			// their current settings.
			foreach (DataGridViewColumn column in _ColumnList)
			{
				NodeItem node = stateNodes.Find(column.Name);
				if (node == null) continue;

				if (column is DataCharts.ColumnBase)
				{
					DataCharts.ColumnBase columnBase = (DataCharts.ColumnBase)column;
					if (columnBase.HasChart)
					{
						columnBase.Series.Color = Color.FromArgb(node.ChildItems.GetValueAsInteger("Color"));
						columnBase.SetChartType((ChartType)node.ChildItems.GetValueAsInteger("Type"), this._Options);
						DataCharts.SetSettings(columnBase.Series, node.ChildItems.Find("Settings")?.ChildItems);
					}
				}

				column.Width = node.ChildItems.GetValueAsInteger("Width");
				column.Visible = node.ChildItems.GetValueAsBoolean("Visible");
				// A stored DisplayIndex is applied only when IsBetween accepts it against 1 and
				// Count - 1, so other values leave the column where it is.
				if (CoreExtensions.IsBetween(node.ChildItems.GetValueAsInteger("DisplayIndex"), 1, _ColumnList.Count - 1))
					column.DisplayIndex = node.ChildItems.GetValueAsInteger("DisplayIndex");
			}
		}

		/// <summary>
		/// Fills _ViewTenors with positions into _Tenors, not tenor values. A tenor is kept when
		/// its category flag is contained in the OR of the selected tenor bands.
		/// </summary>
		private TenorCategory ArrangeTenors()
		{
			var categ = this.GetSelTenorCategories();
			this._ViewTenors = new List<int>(_Tenors.Length);
			for (int i = 0; i < _Tenors.Length; i++)
			{
				if (categ.HasFlag(BaseGlobals.GetTenorCategory(_Tenors[i])))
					_ViewTenors.Add(i);
			}

			return categ;
		}

		public bool SelectRange(String range)
		{
			return this.SelectRange(new RangeUri(Strings.Trim(range), RangeKind.Curve));
		}

		/// <summary>
		/// Only Curve-kind ranges are accepted, and their series indexes are passed on with the
		/// time part reset.
		/// </summary>
		public bool SelectRange(RangeUri range)
		{
			return range != null && range.Kind == RangeKind.Curve && this.SelectRange(range.GetSeriesIndexes().ResetTime().ToArray());
		}

		public bool SelectRange(DateTime[] onDates)
		{
			return this.SelectRange(new HashSet<DateTime>(onDates));
		}
		
		/// <summary>
		/// Drops dates that the picker doesn't offer, then merges the rest into the current
		/// selection. The caller's set is changed in place.
		/// </summary>
		public bool SelectRange(HashSet<DateTime> onDates)
		{
			//On dates
			if (onDates == null || onDates.Count == 0) return false;
			//Only existing dates
			HashSet<DateTime> values = new HashSet<DateTime>(DatePkr.Values);
			//No exist curves
			for (int i = 0; i < onDates.Count; i++)
			{
				// After a removal the loop steps back one, so the element that now sits at that
				// position is checked as well.
				if (!values.Contains(onDates.ElementAtOrDefault(i)))
				{ 
					onDates.Remove(onDates.ElementAtOrDefault(i));
					i--;
				}
			}
			//No selected curves
			if (onDates.Count == 0) return false;
			//Union
			values = new HashSet<DateTime>(DatePkr.SelectedValues);
			// The non-short-circuit | makes every date go through Add. The result is true if any
			// date was new: with {d1} selected and {d1, d2} given, Add(d1) returns false and
			// Add(d2) returns true, so the selection becomes {d1, d2}.
			var result = onDates.Aggregate(false, (added, date) => values.Add(date) | added);
			if (result) DatePkr.SelectedValues = values.ToArray();
			return result;
		}

		private TenorCategory GetSelTenorCategories()
		{
			// ORs the selected band ids together as flags, so selected ids 1 and 4 give the
			// category value 5.
			return blTenors.SelectedIds.Aggregate<int, TenorCategory>(TenorCategory.None, (current, sc) => current | (TenorCategory) sc);
		}			

		private void blTimeZones_BandClick(object sender, BandEventArgs e)
		{
			// Recomputes the indexes in the clicked band's time zone. Only min(lengths) entries
			// are copied into the existing _Indexes array, so its length still matches _Values.
			if (_ContractDataSeries == null && _CurveSeries == null) return;
			using (var wc = new WaitCursor())
			{
				DateTime[] indexes = new DateTime[0];
				if (_CurveSeries != null) indexes = _CurveSeries.GetIndexes(e.Band.Key);
				else if (_ContractDataSeries != null) indexes = _ContractDataSeries.GetIndexes(e.Band.Key);

				for (int i = 0; i < _Indexes.Length && i < indexes.Length; i++)
					_Indexes[i] = indexes[i];
				RedrawShapeView();
			}
		}

		private void blProfiles_BandClick(object sender, BandEventArgs e)
		{
			// The click loads nothing while _ByCode is set.
			if (!_ByCode) LoadContractData(e.Band.Key, DatePkr.SelectedValue);
		}

		private void blTenors_BandClick(object sender, BandEventArgs e)
		{
			// The band with the All id selects or deselects every band.
			if (e.Band.Id == (int)TenorCategory.All)
			{
				if (e.Band.Selected) blTenors.SelectAll();
				else blTenors.DeselectAll();
			}
			else
			{				
				// The All band at index 0 is selected only when every other band is selected and
				// All was not. With 4 bands and the 3 others selected, SelectedCount 3 equals
				// Count - 1, so All is set. If All is selected and one other band is cleared, the
				// count is still 3, but All was selected, so it is cleared.
				blTenors[0].Selected = blTenors.SelectedCount == blTenors.Count - 1 && !blTenors[0].Selected;
			}
			// Only the view that matches _ViewKind is redrawn. Curves are redrawn only if some are
			// cached.
			if (_ViewKind == ViewKind.Products) RedrawContractTenorView();
			else if (_ViewKind == ViewKind.Shapes) RedrawShapeView();
			else if (_CachedUris.Count > 0) this.RedrawTenorView();
		}

		private void DatePkr_SelectionChanged(object sender, EventArgs e)
		{
			if (_ByCode) return;
			if (_ViewKind == ViewKind.Products) this.DrawContractDataChart();
			else if (_ViewKind == ViewKind.Shapes) this.DrawShapeDataChart();
			else if (_CachedUris.Count > 0) this.LoadCurves();
		}

		private void blYears_BandClick(object sender, BandEventArgs e)
		{
			if (sender.Equals(blYears))
			{
				// Tag -1 marks the All band that SetRange adds first.
				if (Convert.ToInt32(e.Band.Tag) == -1)
				{
					if (e.Band.Selected)
					{
						blYears.SelectAll();
						_RangeInfo.SetAllYears(true);
					}
					else
					{
						blYears.DeselectAll();
						_RangeInfo.SetAllYears(false);
					}

					this.RedrawShapeView();
					return;
				}

				// Starts at 1 to skip the All band and copies each year band's selection into
				// _RangeInfo.
				for (int i = 1; i < blYears.Count; i++)
				{
					var ba = blYears[i];
					_RangeInfo.SetYear(Convert.ToInt32(ba.Tag), ba.Selected);
				}

				blYears[0].Selected = blYears.SelectedCount == blYears.Count - 1 && !blYears[0].Selected;
				this.RedrawShapeView();
			}

			else if (sender.Equals(blMonths))
			{
				if (Convert.ToInt32(e.Band.Tag) == -1)
				{
					if (e.Band.Selected)
					{
						blMonths.SelectAll();
						_RangeInfo.SetAllMonths(true);
					}
					else
					{
						blMonths.DeselectAll();
						_RangeInfo.SetAllMonths(false);
					}

					this.RedrawShapeView();
					return;
				}

				for (int i = 1; i < blMonths.Count; i++)
				{
					var ba = blMonths[i];
					_RangeInfo.SetMonth(Convert.ToInt32(ba.Tag), ba.Selected);
				}

				blMonths[0].Selected = blMonths.SelectedCount == blMonths.Count - 1 && !blMonths[0].Selected;
				this.RedrawShapeView();
			}
		}
		
		private void ClearRange()
		{
			this.SuspendLayout();
			DatePkr.ClearRange();			
			blProfiles.Clear();
			
			blTenors.Clear();
			// After Clear, the tenor list holds only a selected, read-only All band. Its id is the
			// TenorCategory.All value and its position is 0.
			blTenors.Add(blTenors.Count, ((int)TenorCategory.All).ToString(), TenorCategory.All.ToString(), BandState.Selected | BandState.Readonly);

			blTimeZones.DeselectAll();
			// The time-zone selection is reset to UTC only, and the zone, year and month lists are
			// hidden until a series view shows them again.
			blTimeZones.SetSelectedByKey("UTC", true);
			blTimeZones.Visible = false;

			blYears.Clear();
			blYears.Visible = false;

			blMonths.Clear();
			blMonths.Visible = false;

			if (this.Behavior != global::ObteTo.Gdm.Extensibility.DataChartBehavior.None)
			{
				HideProfiles();
				HideTenors();
				HideTimeZones();
			}

			this.ResumeLayout();
			RecalcLayout();
		}		

		private void ArrangeIndexes()
		{
			using (new WaitCursor())
			{
				// Resets the grid rows before _ViewIndexes is rebuilt. The caller sets the new row
				// count.
				DataGrid.RowCount = 0;

				this._ViewIndexes = new List<int>(_Indexes.Length);
				// When _RangeInfo passes every index, every position is listed without a per-index
				// check.
				if (_RangeInfo.TrueForAll())
				{
					for (int i = 0; i < this._Indexes.Length; i++)
						_ViewIndexes.Add(i);
					return;
				}

				for (int i = 0; i < this._Indexes.Length; i++)
				{
					if (_RangeInfo.IsIndexSet(_Indexes[i])) _ViewIndexes.Add(i);
				}
			}
		}

		private void SetRange(RangeUri range)
		{
			using (new WaitCursor())
			{
				DateTime startDate = range.FromDate;
				DateTime endDate = range.ToDate;
				FrequencyMethod method = range.FrequencyMethod;

				// _RangeInfo is replaced before the bands are rebuilt, and both start fully
				// selected, so the next ArrangeIndexes shows every point.
				_RangeInfo = new DataCharts.SeriesRangeInfo(range);

				blYears.Clear();
				blYears.Add("ALL", "All", BandState.Readonly).Tag = -1;
				// One band per calendar year from the start year to the end year inclusive, so a
				// span from year Y to year Y + 2 gives three bands.
				for (int year = startDate.Year; year <= endDate.Year; year++)
				{
					blYears.Add(year.ToString(), year.ToString()).Tag = year;
				}
				_RangeInfo.SetAllYears(true);				
				blYears.SelectAll();
				blYears.Visible = true;

				// The month bands are listed for every frequency (013 FrequencyMethod has no dated kind).
				{
					blMonths.Clear();
					blMonths.Add("ALL", "All", BandState.Readonly).Tag = -1;
					// When the range crosses a calendar year all twelve months are listed.
					// Otherwise only the months between the two dates are listed, and the loop
					// runs from the lower month number to the higher one.
					if (DateAndTime.DateDiff(DateInterval.Year, startDate, endDate, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1) > 0)
					{
						for (int month = 1; month <= 12; month++)
						{
							blMonths.Add(month.ToString(), DateAndTime.MonthName(month, true)).Tag = month;
						}
					}
					else
					{
						if (endDate.Month >= startDate.Month)
						{
							for (int month = startDate.Month; month <= endDate.Month; month++)
							{
								blMonths.Add(month.ToString(), DateAndTime.MonthName(month, true)).Tag = month;
							}
						}
						else
						{
							for (int month = endDate.Month; month <= startDate.Month; month++)
							{
								blMonths.Add(month.ToString(), DateAndTime.MonthName(month, true)).Tag = month;
							}
						}
					}
					_RangeInfo.SetAllMonths(true);
					blMonths.SelectAll();
					blMonths.Visible = true;
				}

				this.ResumeLayout();
				RecalcLayout();
			}
		}
		
		public void Abort()
		{
			// Sets the _Abort flag and lets Application.DoEvents process the pending window
			// messages.
			this._Abort = true;
			Application.DoEvents();
		}

		/// <summary>
		/// Draws only the first curve in _ViewCurves. A forward curve with tenors takes the tenor
		/// view, and values in a curve series take the time-series view. If _ViewCurves is empty,
		/// the data fields are reset and _ViewKind becomes Curves.
		/// </summary>
		private void DrawDataChart()
		{			
			HideProfiles();
			InitializeSeriesPointTool();
			ClearGrid();
			ClearChart();

			if (_ViewCurves.Count > 0)
			{
				if (_ViewCurves[0].HasForwardCurve && _ViewCurves[0].ForwardCurve.HasTenors)
				{
					this._Indexes = new DateTime[0];
					this._Values = new Double[0];
					this._CurveSeries = null;
					this._IndexFormat = this.DateFormat;
					this._CurveTenors = _ViewCurves[0].ForwardCurve.Tenors;
					this.InitializeTenors(_CurveTenors.Select(p => p.Tenor).ToArray());
					this._SeriesList.Clear();
					var serie1 = DataCharts.AddNewChart(_SeriesList, this.ChartType, this._Options);
					serie1.Title = _ViewCurves[0].Uri;					
					RedrawTenorView();
					ShowCurrencyAndUnits(_ViewCurves[0]);
					return;
				}

				if (_ViewCurves[0].HasCurveSeries && _ViewCurves[0].CurveSeries.HasValues)
				{
					this._CurveTenors = null;
					this._IndexFormat = this.DateTimeFormat;
					this._CurveSeries = _ViewCurves[0].CurveSeries;
					this._Values = _CurveSeries.Values;
					String timeZone = String.IsNullOrWhiteSpace(_CurveSeries.TimeZone) ? "UTC" : _CurveSeries.TimeZone;
					blTimeZones.DeselectAll();
					blTimeZones.SetSelectedByKey(timeZone, true);
					// The indexes use the selected zone when exactly one is selected, and UTC
					// otherwise.
					this._Indexes = _CurveSeries.GetIndexes(blTimeZones.SelectedCount == 1 ? blTimeZones.SelectedKeys[0] : "UTC");
					// SetRange must run before RedrawShapeView, because ArrangeIndexes filters
					// with the new _RangeInfo.
					SetRange(new RangeUri(_CurveSeries.GetRangeUri()));
					this._SeriesList.Clear();
					var serie = DataCharts.AddNewChart(_SeriesList, this.ChartType, this._Options);
					serie.Title = _ViewCurves[0].Uri;
					RedrawShapeView();
					ShowCurrencyAndUnits(_ViewCurves[0]);
					return;
				}
			}
			else
			{
				this._CurveTenors = null;
				this._CurveSeries = null;
				this._Indexes = new DateTime[0];
				this._Values = new Double[0];

				_ViewKind = ViewKind.Curves;
			}
		}

		private void ShowCurrencyAndUnits(Curve curve)
		{
			if (!String.IsNullOrEmpty(curve.Currency) && !String.IsNullOrEmpty(curve.Units))
				this.DataChart.Axes.Left.Title.Text = curve.Currency + "/" + curve.Units;
			else if (!String.IsNullOrEmpty(curve.Currency))
				this.DataChart.Axes.Left.Title.Text = curve.Currency;
			else if (!String.IsNullOrEmpty(curve.Units))
				this.DataChart.Axes.Left.Title.Text = curve.Units;
		}

		private void RedrawTenorView()
		{
			using (new WaitCursor())
			{
				// Repaint is paused while the series is rebuilt. Clearing the zoom history and
				// calling Undo leaves the chart unzoomed.
				DataChart.AutoRepaint = false;
				DataChart.Zoom.HistorySteps.Clear();
				DataChart.Zoom.Undo();

				DataGrid.RowCount = 0;
				ArrangeTenors();
				ShowCurveColumns();

				DataGrid.RowCount = this._ViewTenors.Count;
				Series series = this._SeriesList[0];
				series.BeginUpdate();
				series.Clear();
				// The grid row count is set whatever the mode, but points are added only when the
				// mode shows a chart.
				if (_ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart)
				{
					for (int i = 0; i < this._ViewTenors.Count; i++)
					{
						String tenor = _CurveTenors[_ViewTenors[i]].Tenor;
						Double value = _CurveTenors[_ViewTenors[i]].Value;

						// NaN and both infinities become null points with a transparent colour.
						// The tenor label stays, so every tenor keeps its place on the axis.
						if (!Double.IsNegativeInfinity(value))
						{
							if (!Double.IsNaN(value) && !Double.IsInfinity(value))
								series.Add(value, tenor);
							else series.Add(null, tenor, Color.Transparent);
						}
						else
						{
							series.Add(null, tenor, Color.Transparent);
						}
					}
				}
				series.EndUpdate();

				DataChart.AutoRepaint = true;
				DataChart.Refresh();
			}
		}

		/// <summary>
		/// Returns false when the shape fetch gives no series or no values, and the chart and grid
		/// are then left cleared.
		/// </summary>
		private Boolean DrawShapeDataChart(DateTime ondate = new DateTime())
		{
			using (new WaitCursor())
			{
				ShowShapeColumns();
				InitializeSeriesPointTool();
				ClearGrid();
				ClearChart();
				HideProfiles();

				// A missing date falls back to the date picker's selected value.
				ondate = ondate.IsMissing() ? DatePkr.SelectedValue : ondate;

				// The shape URI keeps fragments 0 and 2 of _ShapeInfo.Uri, with the date in
				// dd-MM-yyyy form placed between them.
				String uri = UriBase.GetUri("shape", UriBase.GetFragment(_ShapeInfo.Uri, 0),
											ondate.ToString("dd-MM-yyyy"),
											UriBase.GetFragment(_ShapeInfo.Uri, 2));
				_ContractDataSeries = GcbAPI.GetShape(uri)?.Series;
				if (_ContractDataSeries == null || _ContractDataSeries.HasValues == false) return false;

				this._IndexFormat = this.DateTimeFormat;
				this._Values = _ContractDataSeries.Values;
				String timeZone = String.IsNullOrWhiteSpace(_ContractDataSeries.TimeZone) ? "UTC" : _ContractDataSeries.TimeZone;
				blTimeZones.DeselectAll();
				blTimeZones.SetSelectedByKey(timeZone, true);
				this._Indexes = _ContractDataSeries.GetIndexes(blTimeZones.SelectedCount == 1 ? blTimeZones.SelectedKeys[0] : "UTC");
				//Before clear
				SetRange(new RangeUri(_ContractDataSeries.GetRangeUri()));
				this._SeriesList.Clear();
				var serie = DataCharts.AddNewChart(_SeriesList, this.ChartType, this._Options);
				serie.Title = UriBase.GetFragment(_ShapeInfo.Uri, 0);
				RedrawShapeView();
				return true;
			}
		}

		/// <summary>
		/// Draws the points of _Indexes and _Values at the positions in _ViewIndexes. Each label is
		/// the index formatted with _IndexFormat, and invalid values become transparent null
		/// points.
		/// </summary>
		private void RedrawShapeView()
		{
			using (new WaitCursor())
			{
				DataChart.AutoRepaint = false;
				DataChart.Zoom.HistorySteps.Clear();
				DataChart.Zoom.Undo();

				DataGrid.RowCount = 0;
				this.ArrangeIndexes();
				ShowShapeColumns();

				DataGrid.RowCount = this._ViewIndexes.Count;
				Series series = this._SeriesList[0];
				series.BeginUpdate();
				series.Clear();
				if(_ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart)
				{
					for (int i = 0; i < this._ViewIndexes.Count; i++)
					{
						DateTime index = _Indexes[_ViewIndexes[i]];
						Double value = _Values[_ViewIndexes[i]];

						if (!Double.IsNegativeInfinity(value))
						{
							if (!Double.IsNaN(value) && !Double.IsInfinity(value))
								series.Add(value, index.ToString(_IndexFormat));
							else series.Add(null, index.ToString(_IndexFormat), Color.Transparent);
						}
						else
						{
							series.Add(null, index.ToString(_IndexFormat), Color.Transparent);
						}
					}
				}
				series.EndUpdate();

				DataChart.AutoRepaint = true;
				DataChart.Refresh();
			}
		}		
		
		/// <summary>
		/// Returns false when no date is available or the contract data fetch returns null.
		/// </summary>
		private Boolean DrawContractDataChart(DateTime ondate = new DateTime())
		{
			using (new WaitCursor())
			{
				this.ShowContractColumns();
				this.InitializeSeriesPointTool();
				this.ClearGrid();
				this.ClearChart();

				ondate = ondate.IsMissing() ? DatePkr.SelectedValue : ondate;
				if (ondate.IsMissing()) return false;
				
				var contractData = GcbAPI.GetContractData(_ContractData.ToString(), _ContractData.Profile, ondate.ToString("dd-MM-yyyy"));
				if (contractData == null) return false;
				// The fetched data replaces _ContractData, so the next fetch is keyed by its
				// ToString and Profile.
				_ContractData = contractData;
				_ContractValues = _ContractData.Values;
				// The period codes become the tenor bands that ArrangeTenors filters.
				this.InitializeTenors(_ContractValues.Select(p => p.PeriodCode).ToArray());
				this._IndexFormat = this.DateFormat;
				this._SeriesList.Clear();
				var serie = DataCharts.AddNewChart(_SeriesList, this.ChartType, this._Options);
				serie.Title = _ContractData.Code;
				RedrawContractTenorView();
			}
			return true;
		}

		private void RedrawContractTenorView()
		{
			using (new WaitCursor())
			{
				DataChart.AutoRepaint = false;
				DataChart.Zoom.HistorySteps.Clear();
				DataChart.Zoom.Undo();

				DataGrid.RowCount = 0;
				ArrangeTenors();
				ShowContractColumns();				

				DataGrid.RowCount = this._ViewTenors.Count;
				Series series = this._SeriesList[0];
				series.BeginUpdate();
				series.Clear();
				if (_ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart)
				{
					// The loop is bounded by both counts, so no more points are drawn than there
					// are contract values or visible tenors.
					for (int i = 0; i < this._ContractValues.Count && i < this._ViewTenors.Count; i++)
					{
						String tenor = _ContractValues[_ViewTenors[i]].PeriodCode;
						Double value = _ContractValues[_ViewTenors[i]].Value;

						if (!Double.IsNegativeInfinity(value))
						{
							if (!Double.IsNaN(value) && !Double.IsInfinity(value))
								series.Add(value, tenor);
							else series.Add(null, tenor, Color.Transparent);
						}
						else
						{
							series.Add(null, tenor, Color.Transparent);
						}
					}
				}
				series.EndUpdate();

				DataChart.AutoRepaint = true;
				DataChart.Refresh();
			}
		}
	}
}
