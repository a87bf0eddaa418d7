/*
 * Saves and restores the chart's settings and series columns, builds the filtered list of rows
 * shown, rebuilds the date filter band lists when the range changes, and loads model series as
 * columns. Column 0 of _ColumnList is the index column, and series columns follow from position 1,
 * so every loop over series starts at 1. SetRange caches the shown uris, rebuilds the year, month,
 * weekday, day and hour band lists, fills _Indexes and calls DrawDataChart. The AddModels family
 * filters, validates and de-duplicates uris, then loads them either through DrawDataChart (first
 * series) or through LoadModels and AddDataChart. Restoring runs in a fixed order: clear,
 * properties, range, models, then per-column settings.
 */
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ObteTo.Gdm.Extensibility
{
  public partial class SeriesDataChart : UserControl, IAppExt, IApp, IGdmAPI, IGdmBaseAPI, IDataChartExt, IDataChart, IPersistence, IMsgProcessor, ISubscriber, ICmdHandler
  {
    #region Implementation

    #region IPersistence

    /// <summary>
    /// Enum values are stored as integers and the range as its uri string. Each series column
    /// becomes a node named by its uri, whose children hold types, ARGB color, display index,
    /// width, chart type and a nested "Settings" node.
    /// </summary>
    protected virtual object GetPersistenceData()
    {
      StoreData persistData = new StoreData
      {
        Name = GetType().Name,

        Properties =
        {
          new PropertyItem("Options", BaseType.Numeric, Convert.ToInt32(_Options)),
          new PropertyItem("ChartType", BaseType.Numeric, Convert.ToInt32(_ChartType)),
          new PropertyItem("ChartTheme", BaseType.Numeric, Convert.ToInt32(_ChartTheme)),
          new PropertyItem("ChartPalette", BaseType.Numeric, Convert.ToInt32(_ChartPalette)),
          new PropertyItem("ViewMode", BaseType.Numeric, Convert.ToInt32(_ViewMode)),
          new PropertyItem("GridPlacement", BaseType.Numeric, Convert.ToInt32(_GridPlacement)),
          new PropertyItem("RangeUri", BaseType.String, _Range.GetUri())
        }
      };

      for (int i = 1; i < _ColumnList.Count; i++) //skip index column
      {
        ColumnInfo info = (ColumnInfo)_ColumnList[i];

        if (info.IsClientFormula)
          continue; //Client formulas will be persist when we persist model uris.

        NodeItem node = new NodeItem(info.Uri, null);

        node.ChildItems.Add(new NodeItem("BaseType", BaseType.Numeric, Convert.ToInt32(info.BaseType)));
        node.ChildItems.Add(new NodeItem("ResultType", BaseType.Numeric, Convert.ToInt32(info.ResultType)));
        // ToArgb packs alpha and RGB into one int, which SetPersistenceData turns back with
        // Color.FromArgb.
        node.ChildItems.Add(new NodeItem("Color", BaseType.Numeric, info.Color.ToArgb()));
        node.ChildItems.Add(new NodeItem("DisplayIndex", BaseType.Numeric, info.DisplayIndex));
        node.ChildItems.Add(new NodeItem("Width", BaseType.Numeric, info.Width));
        node.ChildItems.Add(new NodeItem("Type", BaseType.Numeric, Convert.ToInt32(info.ChartType)));
        node.ChildItems.Add(new NodeItem("Settings") { ChildItems = DataCharts.GetSettings(info.Series) });

        persistData.Nodes.Add(node);
      }

      return persistData;
    }

    /// <summary>
    /// The explicit interface member forwards to the protected virtual method, so a subclass
    /// override also runs when called through IPersistence.
    /// </summary>
    void IPersistence.SetPersistenceData(object data)
    {
      SetPersistenceData(data);
    }

    /// <summary>
    /// Anything other than StoreData is ignored. Each property is optional: a missing key leaves
    /// the value ClearAll set. Options is applied before the columns are read, because SetChartType
    /// below takes _Options.
    /// </summary>
    protected virtual void SetPersistenceData(object data)
    {
      if (!(data is StoreData persistData))
        return;

      // Clears first so a restore replaces the current columns instead of merging with them.
      ClearAll();

      if (persistData.Properties.Contains("Options"))
      {
        Options = (DataChartOption)persistData.Properties.GetValueAsInteger("Options");
      }

      if (persistData.Properties.Contains("ChartType"))
      {
        ChartType = (ChartType)persistData.Properties.GetValueAsInteger("ChartType");
      }

      if (persistData.Properties.Contains("ChartTheme"))
      {
        ChartTheme = (ChartTheme)persistData.Properties.GetValueAsInteger("ChartTheme");
      }

      if (persistData.Properties.Contains("ChartPalette"))
      {
        ChartPalette = (ChartPalette)persistData.Properties.GetValueAsInteger("ChartPalette");
      }

      if (persistData.Properties.Contains("ViewMode"))
      {
        ViewMode = (DataChartViewMode)persistData.Properties.GetValueAsInteger("ViewMode");
      }

      if (persistData.Properties.Contains("GridPlacement"))
      {
        GridPlacement = (DataGridPlacement)persistData.Properties.GetValueAsInteger("GridPlacement");
      }

      //Range property, If not set, last stored range well be used.
      if (persistData.Properties.Contains("RangeUri"))
      {
        // The range is applied before the models are added, so the saved series load over the
        // restored range.
        SetRange(persistData.Properties.GetValue("RangeUri", true));
      }

      // Node names are the column uris written by GetPersistenceData.
      StringCollection names = new StringCollection(persistData.Nodes.GetNames());

      if (names.Count == 0)
        return;

      // The one-argument overload runs with validation on. If no series column exists afterwards,
      // the per-column settings are skipped.
      if (!AddModels(names))
        return;

      // Only nodes that have children and match a loaded column are applied, so uris that failed
      // to load are passed over.
      foreach (NodeItem node in persistData.Nodes.Where(ch => ch.HasChildren && _ColumnList.Contains(ch.Name)))
      {
        ColumnInfo info = (ColumnInfo)_ColumnList[node.Name];

        // Color, chart type and series settings apply only to columns that have a chart; width and
        // display index apply to every matched column.
        if (info.HasChart)
        {
          info.Color = Color.FromArgb(node.ChildItems.GetValueAsInteger("Color"));

          info.SetChartType((ChartType)node.ChildItems.GetValueAsInteger("Type"), _Options);

          // A missing "Settings" node passes null to SetSettings through the null-conditional.
          DataCharts.SetSettings(info.Series, node.ChildItems.Find("Settings")?.ChildItems);
        }

        info.Width = node.ChildItems.GetValueAsInteger("Width");

        // A stored display index is used only when IsBetween accepts it against 1 and Count − 1,
        // so slot 0 of the index column is not claimed.
        if (node.ChildItems.GetValueAsInteger("DisplayIndex").IsBetween(1, _ColumnList.Count - 1))
        {
          info.DisplayIndex = node.ChildItems.GetValueAsInteger("DisplayIndex");
        }
      }
    }

    #endregion

    #region Member Functions

    #region Indexes

    /// <summary>
    /// Rebuilds _ViewIndexes as positions into _Indexes, not index values. The status filter
    /// applies only when statuses are shown, at least one series column has statuses, and not every
    /// status is selected. The date filter applies only when _RangeInfo does not accept everything.
    /// For example, 5 indexes where the date filter keeps positions 1, 3 and 4 give [1, 3, 4], or
    /// [4, 3, 1] when descending.
    /// </summary>
    private void ArrangeIndexes()
    {
      using (new WaitCursor())
      {
        // suspend updating screen
        PerformBeginUpdate();

        // clear any existing data
        DataGrid.RowCount = 0;
        // The zoom offset is reset because the row list it points into is being replaced.
        _ZoomOffset = 0;

        _ViewIndexes = new List<int>(_Indexes.Length);

        if (_Indexes.Length > 0)
        {
          List<ColumnInfo> list = new List<ColumnInfo>(_ColumnList.Count);

          // Collects the series columns that carry statuses. The list stays empty when statuses
          // are hidden, which sends the code to the date-only branch.
          if (_Statuses.ShowStatuses && _ColumnList.Count > 1)
          {
            for (int i = 1; i < _ColumnList.Count; i++) // first column is the index column
            {
              ColumnInfo info = (ColumnInfo)_ColumnList[i];

              if (info.HasStatuses)
              {
                list.Add(info);
              }
            }
          }

          if (list.Count > 0 && _Statuses.ShowStatuses && !_Statuses.TrueForAll())
          {
            if (_RangeInfo.TrueForAll()) // assign only status
            {
              for (int i = 0; i < _Indexes.Length; i++)
              {
                // PerformDataRowIndexAction is last in each && chain, so it is called only for
                // rows that passed the filters, and it can still veto a row.
                if (IsStatusSet(list, i) && PerformDataRowIndexAction(i))
                {
                  _ViewIndexes.Add(i);
                }
              }
            }
            else // assign both date and status
            {
              for (int i = 0; i < _Indexes.Length; i++)
              {
                if (_RangeInfo.IsIndexSet(_Indexes[i]) && IsStatusSet(list, i) && PerformDataRowIndexAction(i))
                {
                  _ViewIndexes.Add(i);
                }
              }
            }
          }
          else
          {
            if (_RangeInfo.TrueForAll()) // just add all
            {
              for (int i = 0; i < _Indexes.Length; i++)
              {
                if (PerformDataRowIndexAction(i))
                {
                  _ViewIndexes.Add(i);
                }
              }
            }
            else // assign only dates
            {
              for (int i = 0; i < _Indexes.Length; i++)
              {
                if (_RangeInfo.IsIndexSet(_Indexes[i]) && PerformDataRowIndexAction(i))
                {
                  _ViewIndexes.Add(i);
                }
              }
            }
          }

          if (_SortOrder == SortOrder.Descending)
          {
            _ViewIndexes.Reverse();
          }
        }

        // resume updating screen
        PerformEndUpdate();
      }
    }

    /// <summary>
    /// A row passes when any status column has a selected status at that row position, so the
    /// columns are combined with OR.
    /// </summary>
    private bool IsStatusSet(IEnumerable<ColumnInfo> list, int index)
    {
      return list.Any(info => _Statuses.IsStatusSet(info.Statuses[index]));
    }

    /// <summary>
    /// Flips the current order by reversing the list instead of rebuilding it. This relies on
    /// _ViewIndexes already being sorted one way. An empty list returns without refreshing.
    /// </summary>
    private void SortIndexes()
    {
      if (_ViewIndexes.Count == 0)
        return;

      using (new WaitCursor())
      {
        _ViewIndexes.Reverse();
        DataGrid.Update();
        DataGrid.Refresh();

        RedrawChart();
      }
    }

    #endregion

    #region Range

    /// <summary>
    /// Parses the string into a RangeUri and applies it through the overload below.
    /// </summary>
    public void SetRange(string rangeUri)
    {
      SetRange(new RangeUri(rangeUri));
    }

    public void SetRange(RangeUri rangeUri)
    {
      _Range = rangeUri;
      SetRange();
    }

    /// <summary>
    /// Uris are cached first, so the series shown survive the clearing below and can be reloaded.
    /// Only a series range that is closed, non-default and non-relative gets band lists and
    /// indexes; any other range clears the view and reloads the cached model uris without
    /// validation.
    /// </summary>
    private void SetRange()
    {
      using (new WaitCursor())
      {
        CacheUris();

        if (_Range.Kind == RangeKind.Series && !_Range.IsOpenEnded && !_Range.IsDefault && !_Range.IsRelative)
        {
          int index;

          DateTime fromDate = _Range.FromDate;
          DateTime toDate = _Range.ToDate;

          FrequencyMethod frequencyMethod = _Range.FrequencyMethod;

          SuspendLayout();

          ClearChart();
          ClearGrid(true);

          _RangeInfo = new DataCharts.SeriesRangeInfo(_Range);

          // A sparse range has no cached _Indexes (see below); a collection range does.
          _IndexType = _Range.IsSparse ? BaseTypeAttribute.Sparse : BaseTypeAttribute.Collection;

          // BandList: Years
          {
            blYears.Clear();

            // "ALL" for doesn't allow to select certain year. 
            // "ALL" is used to allow to select "All" year automatically, once
            // range is open for time caching linit. 
            blYears.Add("ALL", "All", BandList.BandState.Selected).Tag = -1;

            // One band per calendar year between the range ends. For example, 2020 to 2022 gives
            // "All", 2020, 2021 and 2022.
            for (index = fromDate.Year; index <= toDate.Year; index++)
            {
              blYears.Add(index.ToString(), index.ToString()).Tag = index;
            }

            //Time Caching limit is open, always dispaly ending range.
            if (_Range.IsIntraday && _IndexType != BaseTypeAttribute.Sparse)
            {
              // For an intraday, non-sparse range, only the last year's band and filter are turned
              // on. The "All" band is marked only when every other band is selected and "All"
              // itself was not.
              _RangeInfo.SetAllYears(false);
              _RangeInfo.SetYear(Convert.ToInt32(blYears[blYears.Count - 1].Tag), true);

              blYears[blYears.Count - 1].Selected = true;
              blYears[0].Selected = blYears.SelectedCount == blYears.Count - 1 && !blYears[0].Selected;
            }
            else
            {
              _RangeInfo.SetAllYears(true);
              blYears.SelectAll();
            }
          }

          // BandList: Months
          if (frequencyMethod == FrequencyMethod.Annually)
          {
            blMonths.Clear();
            blMonths.Visible = false;

            blWeekdays.Clear();
            blWeekdays.Visible = false;

            blDays.Clear();
            blDays.Visible = false;

            blHours.Clear();
            blHours.Visible = false;
          }
          else
          {
            blMonths.Clear();
            blMonths.Add("ALL", "All", BandList.BandState.Selected).Tag = -1;

            if (frequencyMethod == FrequencyMethod.Quarterly)
            {
              int day = 1;

              // The loop steps 1, 4, 7, 10 while day counts 1 to 4, giving four bands keyed
              // "1".."4" and labelled Q01..Q04.
              for (index = 1; index <= 12; index += 3)
              {
                blMonths.Add(day.ToString(), "Q0" + day).Tag = day;
                day++;
              }

              _RangeInfo.SetAllQuarters(true);
              blMonths.SelectAll();
            }
            else
            {
              // DateDiff counts calendar-year boundaries crossed, so 31 Dec to 1 Jan already gives
              // 1 and lists all 12 months. Within one year, only the months between the two ends
              // are listed, in ascending order whichever end is earlier.
              if (DateAndTime.DateDiff(DateInterval.Year, fromDate, toDate) > 0)
              {
                for (index = 1; index <= 12; index++)
                {
                  blMonths.Add(index.ToString(), DateAndTime.MonthName(index, true)).Tag = index;
                }
              }
              else
              {
                if (toDate.Month >= fromDate.Month)
                {
                  for (index = fromDate.Month; index <= toDate.Month; index++)
                  {
                    blMonths.Add(index.ToString(), DateAndTime.MonthName(index, true)).Tag = index;
                  }
                }
                else
                {
                  for (index = toDate.Month; index <= fromDate.Month; index++)
                  {
                    blMonths.Add(index.ToString(), DateAndTime.MonthName(index, true)).Tag = index;
                  }
                }
              }

              // Time Caching limit is opened, number of month is unpredictable,
              // always select only ending month.
              if (_Range.IsIntraday && _IndexType != BaseTypeAttribute.Sparse)
              {
                _RangeInfo.SetAllMonths(false);
                _RangeInfo.SetMonth(toDate.Month, true);

                // Only the band for the range's ending month is selected, matching the filter set
                // just above.
                blMonths.SetSelectedByKey(toDate.Month.ToString(), true);
                blMonths[0].Selected = blMonths.SelectedCount == blMonths.Count - 1 && !blMonths[0].Selected;
              }
              else
              {
                _RangeInfo.SetAllMonths(true);
                blMonths.SelectAll();
              }
            }

            blMonths.Visible = true;

            // BandList: Weekdays
            if (frequencyMethod == FrequencyMethod.Weekly || frequencyMethod == FrequencyMethod.Quarterly)
            {
              blWeekdays.Clear();
              blWeekdays.Visible = false;

              blDays.Clear();
              blDays.Visible = false;

              blHours.Clear();
              blHours.Visible = false;
            }
            else
            {
              blWeekdays.Clear();
              blWeekdays.Add("ALL", "All", BandList.BandState.Selected).Tag = -1;

              if (frequencyMethod == FrequencyMethod.Daily)
              {
                // Daily data gets week bands W01..W04. After the loop, index is 5, so the extra
                // "BOM" band has key "5" and tag 5.
                for (index = 1; index <= 4; index++)
                {
                  blWeekdays.Add(index.ToString(), "W0" + index).Tag = index;
                }

                blWeekdays.Add(index.ToString(), "BOM").Tag = index;
              }
              else if (frequencyMethod == FrequencyMethod.Business)//Working Days
              {
                foreach (DayOfWeek day in _Range.GetWorkingDays())
                {
                  // The key and tag are the DayOfWeek number (Sunday = 0). WeekdayName counts from
                  // 1 with Sunday first, hence the + 1.
                  blWeekdays.Add(Convert.ToInt32(day).ToString(), DateAndTime.WeekdayName((int)day + 1, true, FirstDayOfWeek.Sunday)).Tag = Convert.ToInt32(day);
                }
              }
              else
              {
                for (index = 0; index <= 6; index++)
                {
                  blWeekdays.Add(index.ToString(), DateAndTime.WeekdayName(index + 1, true, FirstDayOfWeek.Sunday)).Tag = index;
                }
              }

              blWeekdays.SelectAll();
              // Weekday bands are all selected but are shown only when ExtendedRange is on.
              blWeekdays.Visible = ExtendedRange;

              // BandList: Days
              if (frequencyMethod == FrequencyMethod.Business || frequencyMethod == FrequencyMethod.Daily)
              {
                blDays.Clear();
                blDays.Visible = false;

                blHours.Clear();
                blHours.Visible = false;
              }
              else
              {
                blDays.Clear();
                blDays.Add("ALL", "All", BandList.BandState.Selected).Tag = -1;

                // Same rule as the months: a range crossing a month boundary lists days 01..31;
                // otherwise only the days between the ends are listed.
                if (DateAndTime.DateDiff(DateInterval.Month, fromDate, toDate) > 0)
                {
                  for (index = 1; index <= 31; index++)
                  {
                    blDays.Add(index.ToString(), index.ToString("00")).Tag = index;
                  }
                }
                else
                {
                  if (toDate.Day >= fromDate.Day)
                  {
                    for (index = fromDate.Day; index <= toDate.Day; index++)
                    {
                      blDays.Add(index.ToString(), index.ToString("00")).Tag = index;
                    }
                  }
                  else
                  {
                    for (index = toDate.Day; index <= fromDate.Day; index++)
                    {
                      blDays.Add(index.ToString(), index.ToString("00")).Tag = index;
                    }
                  }
                }

                blDays.SelectAll();
                blDays.Visible = ExtendedRange;

                // BandList: Hours
                if (!_Range.IsIntraday)
                {
                  blHours.Clear();
                  blHours.Visible = false;
                }
                else
                {
                  blHours.Clear();
                  blHours.Add("ALL", "All", BandList.BandState.Selected).Tag = -1;

                  if (DateAndTime.DateDiff(DateInterval.Day, fromDate, toDate) > 0)
                  {
                    for (index = 0; index <= 23; index++)
                    {
                      blHours.Add(index.ToString(), index.ToString("00")).Tag = index;
                    }
                  }
                  else
                  {
                    if (toDate.Hour >= fromDate.Hour)
                    {
                      for (index = fromDate.Hour; index <= toDate.Hour; index++)
                      {
                        blHours.Add(index.ToString(), index.ToString("00")).Tag = index;
                      }
                    }
                    else
                    {
                      for (index = toDate.Hour; index <= fromDate.Hour; index++)
                      {
                        blHours.Add(index.ToString(), index.ToString("00")).Tag = index;
                      }
                    }
                  }

                  blHours.SelectAll();
                  blHours.Visible = ExtendedRange;
                }
              }
            }
          }

          if (_Range.IsIntraday || _Range.IsIntradayOffset)
          {
            _IndexFormat = DateTimeFormat;

            // For intraday range, fixed width for index column for easy read.
            _ColumnList[0].Width = 136;
          }
          else
          {
            _IndexFormat = DateFormat;
          }

          ResumeLayout();

          RecalcLayout();

          //Cache indexes for discrete series.
          if (_IndexType == BaseTypeAttribute.Collection)
          {
            // For collection ranges, _Indexes comes from the range's own indexes when it has them,
            // otherwise from the rollover indexes the API returns for the range.
            _Indexes = _Range.HasIndexes ? _Range.GetSeriesIndexes() : API.GetRolloverIndexes(_Range).ToArray();
          }

          DrawDataChart();
        }
        else
        {
          // Non-series or open ranges reach here. The uris cached above are reloaded with
          // validation off, and only those that are model uris.
          Clear();
          if (_Uris.Count > 0)
          {
            AddModels(_Uris.Where(UriBase.IsModelUri), false);
          }
        }

        // The tooltip text is reset on both paths, since it described the previous range.
        _RangeToolTipText = null;
      }
    }

    public bool SelectRange(RangeUri range)
    {
      return SelectRange(range.FromDate, range.ToDate);
    }

    public bool SelectRange(RangeUri range, DateTimePart parts)
    {
      return SelectRange(range.FromDate, range.ToDate, parts);
    }

    public bool SelectRange(DateTime fromDate, DateTime toDate)
    {
      // With no parts given, matching goes down to the minute.
      return SelectRange(fromDate, toDate, DateTimePart.YearMonthDayHourMinute);
    }

    #endregion

    #endregion

    #endregion

    #region Models

    /// <summary>
    /// The string overloads validate by default and wrap a single uri in an array for AddModels.
    /// </summary>
    public bool AddModel(string uri)
    {
      return AddModels(new[] { uri }, true);
    }

    public bool AddModel(string uri, bool validate)
    {
      return AddModels(new[] { uri }, validate);
    }

    public bool AddModel(ModelUri uri)
    {
      return AddModel(uri, true);
    }

    public bool AddModel(ModelUri uri, bool validate)
    {
      return AddModels(new[] { uri.GetUri() }, validate);
    }

    public bool AddModel(ObteTo.DataLibrary.NormeZa normeZa)
    {
      // A null series returns false without touching the columns.
      return normeZa != null && AddModels(new[] { normeZa });
    }

    /// <summary>
    /// Adds series data given by the caller as columns; as for loaded models, only data over
    /// the current indexes is taken.
    /// </summary>
    public bool AddModels(IEnumerable<ObteTo.DataLibrary.NormeZa> normeZas)
    {
      if (normeZas == null) return false;
      var count = _ColumnList.Count;
      using (new WaitCursor())
        AddDataChart(new ObteTo.DataLibrary.NormeZas(normeZas));
      // Success is measured by the column count growing, so data that adds no column returns
      // false.
      return _ColumnList.Count > count;
    }

    /// <summary>Gets the data of the series shown, column by column.</summary>
    public IEnumerable<ObteTo.DataLibrary.NormeZa> GetNormeZas()
    {
      // A lazy iterator that starts at 1 to skip the index column, so it reflects the columns
      // present when it is enumerated, not when it is called.
      for (var c = 1; c < _ColumnList.Count; c++)
        yield return ((ColumnInfo)_ColumnList[c]).GetNormeZa();
    }

    public IEnumerable<ObteTo.DataLibrary.NormeZa> GetNormeZas(BaseType baseType)
    {
      return ObteTo.DataLibrary.DataExtensions.GetNormeZas(GetNormeZas(), baseType);
    }

    public IEnumerable<ObteTo.DataLibrary.NormeZa> GetNormeZas(BaseTypeAttribute attributes)
    {
      return ObteTo.DataLibrary.DataExtensions.GetNormeZas(GetNormeZas(), attributes);
    }

    public bool AddModels(IEnumerable<string> uris)
    {
      return AddModels(uris, true);
    }

    public bool AddModels(IEnumerable<string> uris, bool validate)
    {
      return AddModels(new StringCollection(uris), validate);
    }

    /// <summary>
    /// Uris pass through several filters in order: well-formed model uris once each, read policy,
    /// optional API validation, then columns already shown. Rejects are collected and reported in
    /// one SkippedUris event after the wait cursor ends. The result is true whenever any series
    /// column exists afterwards, not only when a new one was added.
    /// </summary>
    private bool AddModels(StringCollection uris, bool validate)
    {
      var failed = new List<KeyValuePair<SkippedReason, string>>();
      var loaded = false;

      using (new WaitCursor())
      {
        // Well-formed model uris only, each once.
        uris = new StringCollection(ModelUri.GetValidUris(uris));
        uris.RemoveDuplicates();

        for (var i = 0; i < uris.Count; i++)
        {
          if (UriBase.IsModelUri(uris[i]) && !PolicyControl.CanRead(ModelUri.GetModelUri(uris[i])))
          {
            failed.Add(SkippedUrisEventArgs.NewKeyValue(SkippedReason.ModelReadAccess, uris[i]));
            // Decrementing i after RemoveAt makes the loop look again at the element that moved
            // into this slot.
            uris.RemoveAt(i--);
          }
        }

        if (validate && uris.Count > 0)
        {
          // Validated uris are rebuilt without parameters and de-duplicated again, since two uris
          // that differ only in parameters become equal.
          var valid = new StringCollection(ModelUri.GetValidUris(API.ValidateUris(uris, ValidationCriteriaOption.None)));
          uris.Clear();
          foreach (var uri in valid)
          {
            var modelUri = new ModelUri(uri);
            modelUri.ClearParameters();
            uris.Add(modelUri.Uri);
          }
          uris.RemoveDuplicates();
        }

        // A series shown already is not added twice.
        for (var i = 0; i < uris.Count; i++)
        {
          if (IsUriLoaded(uris[i]))
          {
            failed.Add(SkippedUrisEventArgs.NewKeyValue(SkippedReason.DuplicateModel, uris[i]));
            uris.RemoveAt(i--);
          }
        }

        if (uris.Count > 0)
        {
          // With only the index column present, nothing has fixed the indexes yet, so the uris are
          // added to the cache and the whole chart is drawn. Otherwise the new series are loaded
          // over the current range and appended as columns.
          if (_ColumnList.Count <= 1)
          {
            // The first series set the indexes: DrawDataChart loads the cached uris over the range.
            _Uris.AddRange(uris);
            _Uris.RemoveDuplicates();
            DrawDataChart();
          }
          else
          {
            var normeZas = LoadModels(uris, _Range.GetUri());
            _Uris.AddRange(uris);
            _Uris.RemoveDuplicates();
            AddDataChart(normeZas);
          }
          loaded = _ColumnList.Count > 1;
        }
      }

      if (failed.Count > 0)
        RaiseOnSkippedUris(this, new SkippedUrisEventArgs(failed, true, loaded));

      return loaded;
    }

    /// <summary>
    /// Adds the series a client formula gives over the current range.
    /// </summary>
    public void AddFormula(string formula)
    {
      if (string.IsNullOrEmpty(formula)) return;

      using (new WaitCursor())
      {
        // The uri comes from a hash of the formula text with dashes removed, so the same formula
        // text gives the same uri and is not added twice.
        string uri = ModelUri.GetUri("{FORMULA}", Ixbetia.WinAGL.WinGlobals.ComputeHashToStr(formula).Replace("-", string.Empty));
        if (IsUriLoaded(uri)) return;

        var normeZa = API.GetNormeZaForFormula(formula, _Range.GetUri());
        // A null result shows a dialog only when the API holds an exception; otherwise the call
        // returns without notice.
        if (normeZa == null)
        {
          if (API.HasException)
            Ixbetia.WinACL.TaskDialog.Show("Formula Execution", ResModule.LoadResString(216), API.Exception);
          return;
        }

        // The uri and formula text are stored on the series so the column can be found by uri and
        // the formula kept with it.
        normeZa.Properties.SetValue("ModelUri", uri);
        normeZa.Properties.SetValue("Source", formula);
        var normeZas = new ObteTo.DataLibrary.NormeZas();
        normeZas.Add(normeZa);
        AddDataChart(normeZas);
      }
    }

    private ObteTo.DataLibrary.NormeZas LoadModels(StringCollection uris, string range)
    {
      return API.GetNormeZas(uris, range);
    }

    /// <summary>
    /// Keeps the uris of the series shown (the columns after the index column are named by
    /// them), so a new range or a reload can fetch them again.
    /// </summary>
    private StringCollection CacheUris()
    {
      // The cache is rebuilt only when series columns exist, so an empty grid keeps the uris
      // cached earlier. A copy is returned, so callers cannot change _Uris through it.
      if (_ColumnList.Count > 1)
      {
        _Uris.Clear();
        for (var c = 1; c < _ColumnList.Count; c++)
          _Uris.Add(_ColumnList[c].Name);
      }
      return new StringCollection(_Uris);
    }

    public bool IsUriLoaded(string uri)
    {
      // Matching is an exact lookup on column names. AddModels strips parameters first only when
      // validation is on.
      return _ColumnList.Contains(uri);
    }

    #endregion
  }
}
