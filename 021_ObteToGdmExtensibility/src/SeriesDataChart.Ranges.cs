/*
 * Keeps a chart's band lists (years, months or quarters, weeks or weekdays, days, hours and
 * statuses) in step with the selection state held in _RangeInfo and _Statuses, and moves the data
 * grid to the row for a chosen date. SelectRange narrows the bands from a date range, while
 * blYears_BandClick handles clicks on any band list; both write each change into _RangeInfo or
 * _Statuses and then call DrawDataChart. How many band levels take part depends on
 * _Range.FrequencyMethod: annual ranges use years only, and each finer frequency adds a level.
 * Position 0 in each list is the all band, which the code recomputes after every partial change.
 * Grid navigation goes through ScrollToView, which maps grid rows to dates through _ViewIndexes
 * and _Indexes, and ClearRange empties the lists down to a single prompt band.
 */
using Ixbetia.WinACL;

using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using ActiproSoftware.SyntaxEditor.WinForms;

using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.WebSockets;
using ObteTo.Gdm;
using DateTimePart = ObteTo.Gdm.Core.DateTimePart;

namespace ObteTo.Gdm.Extensibility
{
  public partial class SeriesDataChart : UserControl, IDataChartExt
  {
    #region Methods

    /// <summary>
    /// Selects the bands covering the given date range and scrolls the grid to its start.
    /// </summary>
    /// <param name="fromDate"></param>
    /// <param name="toDate"></param>
    /// <param name="parts"></param>
    /// <returns></returns>
    public bool SelectRange(DateTime fromDate, DateTime toDate, DateTimePart parts)
    {
      // Nothing is selected when there is no range, or when it is the default or an open-ended
      // one; the caller gets false.
      if ((_Range == null) || _Range.IsDefault || _Range.IsOpenEnded)
      {
        return false;
      }

      // The requested dates are replaced by their merge with _Range, and the result must still lie
      // inside _Range; otherwise false is returned before any band changes.
      var updatedRange = _Range.Merge(fromDate, toDate);

      fromDate = updatedRange.FromDate;
      toDate = updatedRange.ToDate;

      if ((fromDate < _Range.FromDate) || (toDate > _Range.ToDate))
      {
        return false;
      }

      // Set only when a week, weekday, day or hour level is narrowed; it turns ExtendedRange on
      // near the end and is never used to turn it off.
      var extendedRange = false;

      try
      {
        // Year bands are narrowed only when the caller asks for the Year part; otherwise every
        // year is selected, so a call without Year never filters by year.
        if (parts.HasFlag(DateTimePart.Year))
        {
          // Index 0 is skipped because it is the all band; each other band's Tag holds its year,
          // and the test is inclusive at both ends, e.g. 2019 to 2021 selects three bands.
          for (var i = 1; i < blYears.Count; i++)
          {
            var bi = blYears[i];
            var year = Convert.ToInt32(bi.Tag);

            bi.Selected = (year >= fromDate.Year) && (year <= toDate.Year);
            _RangeInfo.SetYear(year, bi.Selected);
          }

          // The all band ends up on only when SelectedCount equals Count - 1 while it was itself
          // off, i.e. every year band is selected; in any other case it is set off. The other
          // lists below use the same pattern.
          blYears[0].Selected = ((blYears.SelectedCount == (blYears.Count - 1)) && !blYears[0].Selected);
        }
        else
        {
          blYears.SelectAll();
          _RangeInfo.SetAllYears(true);
        }

        // Annual ranges stop here with only years set; each finer frequency below adds a level.
        if (_Range.FrequencyMethod != FrequencyMethod.Annually)
        {
          var cq = FrequencyMethod.Quarterly;

          if (_Range.FrequencyMethod == cq)
          {
            // Quarters are narrowed only for spans under 12 months by DateDiff; a longer span, or
            // no Quarter part, selects every quarter band. blMonths holds quarter bands for this
            // frequency.
            if (parts.HasFlag(DateTimePart.Quarter) && (Core.DateAndTime.DateDiff(DateInterval.Month, fromDate, toDate) < 12))
            {
              blMonths.DeselectAll();
              _RangeInfo.SetAllQuarters(false);

              // Only months 1, 4, 7 and 10 map to a quarter band (1 to 4). Other months in the
              // walk select nothing. When toDate's month is lower, the range crosses a year end
              // and the walk wraps from December to January.
              if (toDate.Month >= fromDate.Month)
              {
                for (var i = fromDate.Month; i <= toDate.Month; i++)
                {
                  switch (i)
                  {
                    case 1:
                      blMonths[1].Selected = true;
                      _RangeInfo.SetQuarter(1, true);
                      break;
                    case 4:
                      blMonths[2].Selected = true;
                      _RangeInfo.SetQuarter(2, true);
                      break;
                    case 7:
                      blMonths[3].Selected = true;
                      _RangeInfo.SetQuarter(3, true);
                      break;
                    case 10:
                      blMonths[4].Selected = true;
                      _RangeInfo.SetQuarter(4, true);
                      break;
                  }
                }
              }
              else
              {
                // Example: November to February gives a stop value of 3, so i runs 11, 12, 1, 2
                // and only quarter band 1 is selected. toDate.Month is below fromDate.Month here,
                // so it is at most 11 and the stop value is never 1.
                for (var i = fromDate.Month; i != (toDate.Month % 12) + 1; i = (i % 12) + 1)
                {
                  switch (i)
                  {
                    case 1:
                      blMonths[1].Selected = true;
                      _RangeInfo.SetQuarter(1, true);
                      break;
                    case 4:
                      blMonths[2].Selected = true;
                      _RangeInfo.SetQuarter(2, true);
                      break;
                    case 7:
                      blMonths[3].Selected = true;
                      _RangeInfo.SetQuarter(3, true);
                      break;
                    case 10:
                      blMonths[4].Selected = true;
                      _RangeInfo.SetQuarter(4, true);
                      break;
                  }
                }
              }

              blMonths[0].Selected = ((blMonths.SelectedCount == (blMonths.Count - 1)) && !blMonths[0].Selected);
            }
            else
            {
              blMonths.SelectAll();
              _RangeInfo.SetAllQuarters(true);
            }
          }
          else
          {
            var cm = FrequencyMethod.Monthly;
            
            // For monthly and finer ranges blMonths holds month bands keyed by month number,
            // narrowed only for spans under 12 months.
            if (parts.HasFlag(DateTimePart.Month) && (Core.DateAndTime.DateDiff(DateInterval.Month, fromDate, toDate) < 12))
            {
              blMonths.DeselectAll();
              _RangeInfo.SetAllMonths(false);

              // The walk starts at the first of fromDate's month and stops before toDate. Example:
              // March 15 to May 1 selects March and April; May 1 is not before toDate, so May
              // stays off.
              for (var date = new DateTime(fromDate.Year, fromDate.Month, 1); date < toDate; date = date.AddMonths(1))
              {
                blMonths.FindByKey(date.Month.ToString()).Selected = true;
                _RangeInfo.SetMonth(date.Month, true);
              }

              blMonths[0].Selected = ((blMonths.SelectedCount == (blMonths.Count - 1)) && !blMonths[0].Selected);
            }
            else
            {
              blMonths.SelectAll();
              _RangeInfo.SetAllMonths(true);
            }

            // Inside this branch the frequency is already not Quarterly, so this test lets through
            // every frequency except Monthly.
            if ((_Range.FrequencyMethod != cm) && (_Range.FrequencyMethod != cq))
            {
              if (_Range.FrequencyMethod == FrequencyMethod.Weekly)
              {
                // Weekly ranges reuse blWeekdays for week-of-month bands, addressed by position
                // equal to the week number; only spans under 4 weeks by DateDiff narrow them.
                if (parts.HasFlag(DateTimePart.WeekOfMonth) && (Core.DateAndTime.DateDiff(DateInterval.WeekOfYear, fromDate, toDate) < 4))
                {
                  blWeekdays.DeselectAll();
                  _RangeInfo.SetAllWeeks(false);

                  if (toDate.WeekOfMonth() >= fromDate.WeekOfMonth())
                  {
                    for (var i = fromDate.WeekOfMonth(); i <= toDate.WeekOfMonth(); i++)
                    {
                      blWeekdays[i].Selected = true;
                      _RangeInfo.SetWeek(i, true);
                    }
                  }
                  else
                  {
                    // When toDate falls in an earlier week of its month than fromDate, the loop
                    // selects from toDate's week up to fromDate's week. Example: fromDate in week
                    // 4 and toDate in week 1 of the next month selects weeks 1 to 4.
                    for (var i = toDate.WeekOfMonth(); i <= fromDate.WeekOfMonth(); i++)
                    {
                      blWeekdays[i].Selected = true;
                      _RangeInfo.SetWeek(i, true);
                    }
                  }

                  extendedRange = true;
                  blWeekdays[0].Selected = ((blWeekdays.SelectedCount == (blWeekdays.Count - 1)) && !blWeekdays[0].Selected);
                }
                else
                {
                  blWeekdays.SelectAll();
                  _RangeInfo.SetAllWeeks(true);
                }
              }
              else
              {
                var cd = FrequencyMethod.Business;
                
                // Business, daily and intraday frequencies use blWeekdays for days of the week,
                // narrowed only for spans under 7 days.
                if (parts.HasFlag(DateTimePart.DayOfWeek) && (Core.DateAndTime.DateDiff(DateInterval.Day, fromDate, toDate) < 7))
                {
                  blWeekdays.DeselectAll();
                  _RangeInfo.SetAllWeekdays(false);

                  // Business ranges select only days found in _Range.GetWorkingDays(), looking
                  // bands up by their DayOfWeek number as key; non-working days in the span stay
                  // off.
                  if (_Range.FrequencyMethod == cd)
                  {
                    var workingDays = _Range.GetWorkingDays();

                    // The walk starts at fromDate's own time of day and stops before toDate, so a
                    // span of exactly one day at the same clock time selects only fromDate's
                    // weekday.
                    for (var date = fromDate; date < toDate; date = date.AddDays(1.0))
                    {
                      if (workingDays.Contains(date.DayOfWeek))
                      {
                        blWeekdays.FindByKey(Convert.ToInt32(date.DayOfWeek).ToString()).Selected = true;
                        _RangeInfo.SetWeekday((int)date.DayOfWeek, true);
                      }
                    }
                  }
                  else
                  {
                    for (var date = fromDate; date < toDate; date = date.AddDays(1.0))
                    {
                      // Other frequencies address the band by position: the DayOfWeek value plus
                      // one, skipping the all band, so Sunday (0) is position 1 and Saturday (6)
                      // is position 7.
                      blWeekdays[(int)date.DayOfWeek + 1].Selected = true;
                      _RangeInfo.SetWeekday((int)date.DayOfWeek, true);
                    }
                  }

                  extendedRange = true;
                  blWeekdays[0].Selected = ((blWeekdays.SelectedCount == (blWeekdays.Count - 1)) && !blWeekdays[0].Selected);
                }
                else
                {
                  blWeekdays.SelectAll();
                  _RangeInfo.SetAllWeekdays(true);
                }
              }

              // Only Daily and intraday frequencies reach the day and hour levels; Weekly and
              // Business stop at the weekday level.
              if ((_Range.FrequencyMethod != FrequencyMethod.Weekly) && (_Range.FrequencyMethod != FrequencyMethod.Business))
              {
                // Day-of-month bands are keyed by day number and narrowed only for spans under 31
                // days.
                if (parts.HasFlag(DateTimePart.Day) && (Core.DateAndTime.DateDiff(DateInterval.Day, fromDate, toDate) < 31))
                {
                  blDays.DeselectAll();
                  _RangeInfo.SetAllDays(false);

                  // Starting at midnight lets a partial first day count. Example: June 29 18:00 to
                  // July 2 00:00 selects days 29, 30 and 1; July 2 00:00 is not before toDate.
                  for (var date = new DateTime(fromDate.Year, fromDate.Month, fromDate.Day, 0, 0, 0); date < toDate; date = date.AddDays(1.0))
                  {
                    blDays.FindByKey(date.Day.ToString()).Selected = true;
                    _RangeInfo.SetDay(date.Day, true);
                  }

                  extendedRange = true;
                  blDays[0].Selected = ((blDays.SelectedCount == (blDays.Count - 1)) && !blDays[0].Selected);
                }
                else
                {
                  blDays.SelectAll();
                  _RangeInfo.SetAllDays(true);
                }

                // Hour bands take part only for intraday ranges and are narrowed only for spans
                // under 24 hours.
                if (_Range.IsIntraday)
                {
                  if (parts.HasFlag(DateTimePart.Hours) && (Core.DateAndTime.DateDiff(DateInterval.Hour, fromDate, toDate) < 24))
                  {
                    // Example: 22:30 to 01:00 the next day selects hours 22, 23 and 0, since the
                    // walk starts at the top of fromDate's hour and stops before toDate.
                    blHours.DeselectAll();
                    _RangeInfo.SetAllHours(false);

                    // Hour band keys are the plain hour, as _RangeInfo takes it.
                    for (var date = new DateTime(fromDate.Year, fromDate.Month, fromDate.Day, fromDate.Hour, 0, 0); date < toDate; date = date.AddHours(1.0))
                    {
                      blHours.FindByKey(date.Hour.ToString()).Selected = true;
                      _RangeInfo.SetHour(date.Hour, true);
                    }

                    extendedRange = true;
                    blHours[0].Selected = ((blHours.SelectedCount == (blHours.Count - 1)) && !blHours[0].Selected);
                  }
                  else
                  {
                    blHours.SelectAll();
                    _RangeInfo.SetAllHours(true);
                  }
                }
              }
            }
          }
        }
      }
      
      catch (Exception e)
      {
        // A failure at any level is shown in a dialog and not rethrown; levels already set keep
        // their new selection, and the method still redraws, scrolls and returns true.
        TaskDialog.Show("Range Scale", ResModule.LoadResString(280), e);
      }

      DrawDataChart();

      // The parts passed grow with the frequency: annual searches by year only, while intraday and
      // any frequency not listed search down to the hour. xy is 0, so no week or weekday part is
      // ever asked for here.
      switch (_Range.FrequencyMethod)
      {
        case FrequencyMethod.Annually:
          ScrollToView(fromDate, 0, DateTimePart.Year);
          break;

        case FrequencyMethod.Quarterly:
        case FrequencyMethod.Monthly:
          ScrollToView(fromDate, 0, (DateTimePart.Year | DateTimePart.Month));
          break;

        case FrequencyMethod.Weekly:
        case FrequencyMethod.Daily:
        case FrequencyMethod.Business:
          ScrollToView(fromDate, 0, (DateTimePart.Year | DateTimePart.Month | DateTimePart.Day));
          break;

        default:
          ScrollToView(fromDate, 0, (DateTimePart.Year | DateTimePart.Month | DateTimePart.Day | DateTimePart.Hours));
          break;
      }

      // ExtendedRange is only ever set to true here, never cleared.
      if (extendedRange)
      {
        ExtendedRange = true;
      }

      // true means the range was accepted, not that every band level changed.
      return true;
    }

    /// <summary>
    /// Finds the grid row for a date part by part. The counter i is shared by all sections, so each
    /// part's search resumes at the row the previous part found: first the first row in the year,
    /// then from there the first row in the month, and so on. Week and weekday parts compare
    /// against xy rather than index. If a part finds nothing, i ends at the row count, later parts
    /// do no search, and row keeps the last match, or -1 when the first searched part fails, which
    /// the row overload ignores.
    /// </summary>
    private void ScrollToView(DateTime index, int xy, DateTimePart parts)
    {
      int i = 0;
      int row = -1;

      using (new WaitCursor())
      {
        #region Year

        if (parts.HasFlag(DateTimePart.Year))
        {
          var year = index.Year;

          for (; i < _ViewIndexes.Count; i++)
          {
            // _ViewIndexes maps each grid row to a position in _Indexes, which holds that row's
            // date.
            if (_Indexes[_ViewIndexes[i]].Year == year)
            {
              row = i;
              break;
            }
          }
        }

        #endregion Year

        #region Month

        if (parts.HasFlag(DateTimePart.Month))
        {
          var month = index.Month;

          for (; i < _ViewIndexes.Count; i++)
          {
            if (_Indexes[_ViewIndexes[i]].Month == month)
            {
              row = i;
              break;
            }
          }
        }

        #endregion Month

        #region Week

        if (parts.HasFlag(DateTimePart.WeekOfMonth))
        {
          var week = xy;

          for (; i < _ViewIndexes.Count; i++)
          {
            if (_Indexes[_ViewIndexes[i]].WeekOfMonth() == week)
            {
              row = i;
              break;
            }
          }
        }

        #endregion Week

        #region Weekday

        if (parts.HasFlag(DateTimePart.DayOfWeek))
        {
          var weekday = xy;

          for (; i < _ViewIndexes.Count; i++)
          {
            if ((int)_Indexes[_ViewIndexes[i]].DayOfWeek == weekday)
            {
              row = i;
              break;
            }
          }
        }

        #endregion Weekday

        #region Day

        if (parts.HasFlag(DateTimePart.Day))
        {
          var day = index.Day;

          for (; i < _ViewIndexes.Count; i++)
          {
            if (_Indexes[_ViewIndexes[i]].Day == day)
            {
              row = i;
              break;
            }
          }
        }

        #endregion Day

        #region Hour

        if (parts.HasFlag(DateTimePart.Hours))
        {
          var hour = index.Hour;

          for (; i < _ViewIndexes.Count; i++)
          {
            if (_Indexes[_ViewIndexes[i]].Hour == hour)
            {
              row = i;
              break;
            }
          }
        }

        #endregion Hour

        ScrollToView(row);
      }
    }

    /// <summary>
    /// Does nothing for a row outside 0 to RowCount - 1, which covers -1 from a failed search and
    /// any row when the grid is empty; otherwise scrolls the row into view and makes its first cell
    /// current.
    /// </summary>
    private void ScrollToView(int row)
    {
      if (row.IsBetween(0, (DataGrid.RowCount - 1)) == false)
      {
        return;
      }

      DataGrid.EnsureRowVisible(row);
      DataGrid.CurrentCell = DataGrid[0, row];
    }

    /// <summary>
    /// Maps a grid row to its date through _ViewIndexes and _Indexes, then highlights by date.
    /// </summary>
    private void HighlightRange(int index)
    {
      HighlightRange(_Indexes[_ViewIndexes[index]]);
    }

    /// <summary>
    /// Highlights, in each band list used by the frequency, the band whose key matches the date;
    /// the ?. calls skip any level where no band has that key.
    /// </summary>
    private void HighlightRange(DateTime index)
    {
      using (new WaitCursor())
      {
        blYears.FindByKey(index.Year.ToString())?.Highlight();

        if (_Range.FrequencyMethod != FrequencyMethod.Annually)
        {
          if (_Range.FrequencyMethod == FrequencyMethod.Quarterly)
          {
            // Quarter bands are looked up by the month integer-divided by 3, e.g. June gives key
            // "2" and December gives "4".
            blMonths.FindByKey((index.Month / 3).ToString())?.Highlight();
          }
          else
          {
            blMonths.FindByKey(index.Month.ToString())?.Highlight();
          }

          if ((_Range.FrequencyMethod != FrequencyMethod.Monthly) && (_Range.FrequencyMethod != FrequencyMethod.Quarterly))
          {
            // Weekly ranges key blWeekdays by week of month; other frequencies key it by DayOfWeek
            // number.
            if (_Range.FrequencyMethod == FrequencyMethod.Weekly)
            {
              blWeekdays.FindByKey(index.WeekOfMonth().ToString())?.Highlight();
            }
            else
            {
              blWeekdays.FindByKey(Convert.ToInt32(index.DayOfWeek).ToString())?.Highlight();
            }

            if ((_Range.FrequencyMethod != FrequencyMethod.Weekly) && (_Range.FrequencyMethod != FrequencyMethod.Business))
            {
              blDays.FindByKey(index.Day.ToString())?.Highlight();

              if (_Range.IsIntraday)
              {
                var bi = blHours.FindByKey(index.Hour.ToString());
                     
                bi?.Highlight();
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Builds the range tooltip. The fixed part is formatted once into _RangeToolTipText and reused
    /// by later calls; null comes back when nothing is cached and there is no non-default range.
    /// </summary>
    private string GetRangeToolTipText()
    {
      if ((_RangeToolTipText == null) && (_Range != null) && !_Range.IsDefault)
      {
        var sb = new StringBuilder(256);

        // All but the last fixed line end with AppendLine, so every optional line after it starts
        // with Environment.NewLine.
        sb.AppendLine($"Frequency: {_Range.FrequencyMethod}");
        sb.AppendLine($"Scale: {_Range.ScaleMethod}");
        sb.Append($"Range: {_Range.FromDate.ToString(_IndexFormat)} to {_Range.ToDate.ToString(_IndexFormat)}");

        if (_Range.HasParameter("Fill"))
        {
          sb.Append($"{Environment.NewLine}Fill method: {_Range.GetParameter("Fill")}");
        }

        sb.Append($"{Environment.NewLine}Total indexes: {_Indexes.Length}");

        // Business ranges list working days and holiday calendar; the time zone section is used
        // only when the frequency is not Business.
        if (_Range.FrequencyMethod == FrequencyMethod.Business)
        {
          sb.Append($"{Environment.NewLine}{Environment.NewLine}Working days: {Strings.Join(_Range.GetWorkingDayNames(true), ", ")}");

          if (_Range.HasHolidayCalendar)
          {
            sb.Append($"{Environment.NewLine}Holiday calendar: {_Range.HolidayCalendar.Name}");
            sb.Append($"{Environment.NewLine}Total holidays: {_Range.GetHolidays().Length}");
          }
          else
          {
            sb.Append($"{Environment.NewLine}Holiday calendar: None");
          }
        }
        else if (_Range.IsIntraday)
        {
          sb.Append($"{Environment.NewLine}{Environment.NewLine}Time zone: {_RangeInfo.TimeZone.DisplayName}");
          sb.Append($"{Environment.NewLine}Daylight: {(_Range.IsDaylight ? "On" : "Off")}");
        }

        _RangeToolTipText = sb.ToString();
      }

      // The daylight lines are added on every call and not cached, since they depend on the year
      // of the first row currently scrolled into view.
      try
      {
        if (_RangeInfo.HasTimeZone && _Range.IsIntraday)
        {
          if ((_ViewIndexes.Count > 0) && (_Indexes.Length > 0))
          {
            var index = _Indexes[_ViewIndexes[DataGrid.FirstDisplayedScrollingRowIndex]];
            var daylightInfo = _RangeInfo.TimeZoneInfo.GetDaylightChanges(index.Year);

            if (daylightInfo != null)
            {
              // Delta gets a "+" only when it is zero or positive; a negative TimeSpan prints its
              // own minus sign.
              return $"{_RangeToolTipText}\r\nStart: {daylightInfo.Start.ToString(_IndexFormat)}\r\nEnd: {daylightInfo.End.ToString(_IndexFormat)}\r\nDuration: {((daylightInfo.Delta.Ticks > -1L) ? "+" : "")}{daylightInfo.Delta.ToString()}";
            }
          }
        }
      }

      catch
      {
      }

      // Any failure while reading the daylight data is swallowed, leaving just the cached text.
      return _RangeToolTipText;
    }

    /// <summary>
    /// Hides and empties the four lower lists and reduces the year list to a single highlighted
    /// prompt band keyed "1404", which blYears_BandClick treats as a request to run the range
    /// command. Layout is suspended during the changes and recalculated once before resuming.
    /// </summary>
    private void ClearRange()
    {
      SuspendLayout();

      blHours.Visible = false;
      blHours.Clear();

      blDays.Visible = false;
      blDays.Clear();

      blMonths.Visible = false;
      blMonths.Clear();

      blWeekdays.Visible = false;
      blWeekdays.Clear();

      blYears.Clear();
      // The prompt band is disabled in ReportMode, so it cannot run the range command there.
      blYears.Add("1404", "Click here to select Range", BandList.BandState.Highlighted).Enabled = !ReportMode;

      RecalcLayout();

      ResumeLayout();
    }

    #endregion Methods

    #region Events

    #region BandList

    /// <summary>
    /// Shared click handler for every band list; sender tells which list. A plain click updates
    /// selection state and redraws; a Shift click on a selected band only scrolls the grid, and
    /// this handler then changes no selection state.
    /// </summary>
    private void blYears_BandClick(object sender, BandList.BandEventArgs e)
    {
      if (e.Modifiers.HasFlag(Keys.Shift) == false)
      {
        if (sender.Equals(blYears))
        {
          // The prompt band from ClearRange runs the range command instead of selecting anything.
          if (e.Band.Key == "1404")
          {
            ExecCommand(new IdeCmdExecuteEventArgs(CmdIds.Range));
          }
          else
          {
            // Tag -1 marks the all band: its new Selected state is applied to every band in the
            // list and to all years in _RangeInfo.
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

              DrawDataChart();
            }
            else
            {
              // For any other band the whole list is copied into _RangeInfo, not just the clicked
              // band, so afterwards _RangeInfo matches every band in the list.
              for (var i = 1; i < blYears.Count; i++)
              {
                var bi = blYears[i];
                _RangeInfo.SetYear(Convert.ToInt32(bi.Tag), bi.Selected);
              }

              // Recomputes the all band from the others, as in SelectRange.
              blYears[0].Selected = ((blYears.SelectedCount == (blYears.Count - 1)) && !blYears[0].Selected);
              DrawDataChart();
            }
          }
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

            DrawDataChart();
          }
          else
          {
            // The same list holds quarter bands for quarterly ranges, so tags go to SetQuarter;
            // otherwise they are month numbers for SetMonth.
            if (_Range.FrequencyMethod == FrequencyMethod.Quarterly)
            {
              for (var i = 1; i < blMonths.Count; i++)
              {
                var bi = blMonths[i];
                _RangeInfo.SetQuarter(Convert.ToInt32(bi.Tag), bi.Selected);
              }
            }
            else
            {
              for (var i = 1; i < blMonths.Count; i++)
              {
                var bi = blMonths[i];
                _RangeInfo.SetMonth(Convert.ToInt32(bi.Tag), bi.Selected);
              }
            }

            blMonths[0].Selected = ((blMonths.SelectedCount == (blMonths.Count - 1)) && !blMonths[0].Selected);
            DrawDataChart();
          }
        }
        else if (sender.Equals(blWeekdays))
        {
          if (Convert.ToInt32(e.Band.Tag) == -1)
          {
            if (e.Band.Selected)
            {
              blWeekdays.SelectAll();
            }
            else
            {
              blWeekdays.DeselectAll();
            }

            // blWeekdays holds weeks of month for Weekly ranges and days of the week otherwise, so
            // the all band updates the matching set in _RangeInfo.
            if (_Range.FrequencyMethod == FrequencyMethod.Weekly)
            {
              _RangeInfo.SetAllWeeks(e.Band.Selected);
            }
            else
            {
              _RangeInfo.SetAllWeekdays(e.Band.Selected);
            }

            DrawDataChart();
          }
          else
          {
            if (_Range.FrequencyMethod == FrequencyMethod.Weekly)
            {
              for (var i = 1; i < blWeekdays.Count; i++)
              {
                var bi = blWeekdays[i];
                _RangeInfo.SetWeek(Convert.ToInt32(bi.Tag), bi.Selected);
              }
            }
            else
            {
              for (var i = 1; i < blWeekdays.Count; i++)
              {
                var bi = blWeekdays[i];
                _RangeInfo.SetWeekday(Convert.ToInt32(bi.Tag), bi.Selected);
              }
            }

            blWeekdays[0].Selected = ((blWeekdays.SelectedCount == (blWeekdays.Count - 1)) && !blWeekdays[0].Selected);
            DrawDataChart();
          }
        }
        else if (sender.Equals(blDays))
        {
          if (Convert.ToInt32(e.Band.Tag) == -1)
          {
            if (e.Band.Selected)
            {
              blDays.SelectAll();
              _RangeInfo.SetAllDays(true);
            }
            else
            {
              blDays.DeselectAll();
              _RangeInfo.SetAllDays(false);
            }

            DrawDataChart();
          }
          else
          {
            for (var i = 1; i < blDays.Count; i++)
            {
              var bi = blDays[i];
              _RangeInfo.SetDay(Convert.ToInt32(bi.Tag), bi.Selected);
            }

            blDays[0].Selected = ((blDays.SelectedCount == (blDays.Count - 1)) && !blDays[0].Selected);
            DrawDataChart();
          }
        }
        else if (sender.Equals(blHours))
        {
          if (Convert.ToInt32(e.Band.Tag) == -1)
          {
            if (e.Band.Selected)
            {
              blHours.SelectAll();
              _RangeInfo.SetAllHours(true);
            }
            else
            {
              blHours.DeselectAll();
              _RangeInfo.SetAllHours(false);
            }

            DrawDataChart();
          }
          else
          {
            for (var i = 1; i < blHours.Count; i++)
            {
              var bi = blHours[i];
              _RangeInfo.SetHour(Convert.ToInt32(bi.Tag), bi.Selected);
            }

            blHours[0].Selected = ((blHours.SelectedCount == (blHours.Count - 1)) && !blHours[0].Selected);
            DrawDataChart();
          }
        }
        else if (sender.Equals(blStatuses))
        {
          // The status list marks its all band with tag -2 and keeps its state in _Statuses rather
          // than _RangeInfo.
          if (Convert.ToInt32(e.Band.Tag) == -2)
          {
            if (e.Band.Selected)
            {
              blStatuses.SelectAll();
              _Statuses.SetAllStatuses(true);
            }
            else
            {
              blStatuses.DeselectAll();
              _Statuses.SetAllStatuses(false);
            }

            DrawDataChart();
          }
          else
          {
            for (var i = 1; i < blStatuses.Count; i++)
            {
              var bi = blStatuses[i];
              _Statuses.SetStatus(Convert.ToInt32(bi.Tag), bi.Selected);
            }

            blStatuses[0].Selected = ((blStatuses.SelectedCount == (blStatuses.Count - 1)) && !blStatuses[0].Selected);
            DrawDataChart();
          }
        }
      }
      else
      {
        // Shift clicks are ignored on the status list, on the all band and on a band the click
        // left unselected.
        if (sender.Equals(blStatuses) == false)
        {
          if ((Convert.ToInt32(e.Band.Tag) > -1) && e.Band.Selected)
          {
            // Defaults for each part of the target date; each is replaced by the tag of the
            // highlighted band in its list, if any, and then by the clicked band's tag for its own
            // list.
            var year = 0;
            var month = 1;
            var weekday = 1;
            var day = 1;
            var hour = 0;
            var parts = (DateTimePart)0;

            var bi = blYears.HighlightedItem;

            if (bi != null)
            {
              year = Convert.ToInt32(bi.Tag);
            }

            bi = blMonths.HighlightedItem;

            if (bi != null)
            {
              month = Convert.ToInt32(bi.Tag);
            }

            bi = blWeekdays.HighlightedItem;

            if (bi != null)
            {
              weekday = Convert.ToInt32(bi.Tag);
            }

            bi = blDays.HighlightedItem;

            if (bi != null)
            {
              day = Convert.ToInt32(bi.Tag);
            }

            bi = blHours.HighlightedItem;

            if (bi != null)
            {
              hour = Convert.ToInt32(bi.Tag);
            }

            // parts names the levels ScrollToView searches, down to the clicked list's level.
            if (sender.Equals(blYears))
            {
              year = Convert.ToInt32(e.Band.Tag);
              parts = DateTimePart.Year;
            }
            else if (sender.Equals(blMonths))
            {
              month = Convert.ToInt32(e.Band.Tag);
              parts = (DateTimePart.Year | DateTimePart.Month);
            }
            else if (sender.Equals(blWeekdays))
            {
              weekday = Convert.ToInt32(e.Band.Tag);
              // For the weekday list, parts adds WeekOfMonth for Weekly ranges and DayOfWeek
              // otherwise; weekday reaches ScrollToView as xy because those parts compare against
              // xy, not the date.
              parts = (DateTimePart.Year | DateTimePart.Month);

              if (_Range.FrequencyMethod == FrequencyMethod.Weekly)
              {
                parts |= DateTimePart.WeekOfMonth;
              }
              else
              {
                parts |= DateTimePart.DayOfWeek;
              }
            }
            else if (sender.Equals(blDays))
            {
              day = Convert.ToInt32(e.Band.Tag);
              // Day and hour clicks also include DayOfWeek, so ScrollToView matches the weekday
              // passed as xy after the month and before the day.
              parts = (DateTimePart.Year | DateTimePart.Month | DateTimePart.DayOfWeek | DateTimePart.Day);
            }
            else if (sender.Equals(blHours))
            {
              hour = Convert.ToInt32(e.Band.Tag);
              parts = (DateTimePart.Year | DateTimePart.Month | DateTimePart.DayOfWeek | DateTimePart.Day | DateTimePart.Hours);
            }

            // The target date is built per frequency; a frequency not listed causes no scroll.
            switch (_Range.FrequencyMethod)
            {
              case FrequencyMethod.Annually:
                ScrollToView(new DateTime(year, 1, 1), 0, parts);
                break;

              case FrequencyMethod.Quarterly:
                // Quarter band tags are multiplied by 3 to get a month, e.g. tag 2 gives June 1.
                ScrollToView(new DateTime(year, month * 3, 1), 0, parts);
                break;

              case FrequencyMethod.Monthly:
                ScrollToView(new DateTime(year, month, 1), 0, parts);
                break;

              // Weekly and Business dates use the first of the month; the week or weekday is
              // matched through xy instead.
              case FrequencyMethod.Weekly:
              case FrequencyMethod.Business:
                ScrollToView(new DateTime(year, month, 1), weekday, parts);
                break;

              case FrequencyMethod.Daily:
                ScrollToView(new DateTime(year, month, day), weekday, parts);
                break;

              case FrequencyMethod.Hourly:
              case FrequencyMethod.Minutely:
              case FrequencyMethod.Secondly:
                ScrollToView(new DateTime(year, month, day, hour, 0, 0), weekday, parts);
                break;
            }
          }
        }
      }
    }

    #endregion BandList

    #endregion
  }
}
