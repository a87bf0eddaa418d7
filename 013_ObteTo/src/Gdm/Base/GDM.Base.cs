/*
 * Maps dates onto the regular index grid that a RangeUri's frequency defines, from secondly
 * through annual, and back again. Business days come from a seven-character weekday pattern and,
 * when present, the range's holiday rules. GetIndexOf, GetIndexes and GetIndexesSize turn a range
 * into positions, date lists and counts. The CalToDate and CalFromDate families move a range's
 * ends by whole periods, and the Align methods snap a date to the start or end of its period. For
 * sub-daily frequencies in a zone with daylight saving, the work is done in UTC so each step is
 * real elapsed time. The remaining members parse and format preset ranges, scale and frequency
 * names, and merge lists of range strings; a lazily built regex is the only shared state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Base
{
	/// <summary>
	/// Holds only static members and no instance state. ComVisible(false) keeps the type out of COM
	/// type libraries.
	/// </summary>
	[ComVisible(false)]
	public class SeriesIndexer
	{
		#region Static Members
		#region Static Index Methods
		/// <summary>
		/// Returns the zero-based position of index on the range's grid, counted from the
		/// from-date. Positions before the from-date are negative. int.MinValue means "no
		/// position": the range has no regular grid, the frequency is not handled, or a walked
		/// calendar never lands exactly on index.
		/// </summary>
		public static int GetIndexOf(RangeUri range, DateTime index)
		{
			// Default frequency and sparse ranges have no fixed spacing, and min/max sentinel
			// dates cannot be placed on a grid, so all of them yield int.MinValue.
			if (range.FrequencyMethod == FrequencyMethod.Default
				|| range.IsSparse
				|| index.IsMinOrMax())
			{
				return int.MinValue;
			}
			var date = range.GetFromDate();
			switch (range.FrequencyMethod)
			{
				case FrequencyMethod.Secondly:
				case FrequencyMethod.Minutely:
				case FrequencyMethod.Hourly:
					return CalTimeIndexOf(range, index);
				case FrequencyMethod.Daily:
					// With holidays, Interval is not used; each non-holiday day is one step.
					// Matching uses DateTime equality, so index must carry the same time of day as
					// the walked dates. If index falls on a holiday, the loop runs past it and the
					// method ends with int.MinValue.
					if (range.HasHolidayCalendar)
					{
						var holidayRules = range.GetHolidayRules();
						if (index >= date)
						{
							// Forward walk that counts non-holiday days up to index. Example:
							// from-date Monday, a holiday on Wednesday, index Thursday. Monday
							// gives 0, Tuesday 1, Wednesday is skipped, and Thursday gives 2.
							var value = -1;
							while (date <= index)
							{
								if (holidayRules.IsNotHoliday(date))
								{
									value++;
									if (date == index)
									{
										return value;
									}
								}
								if (date > index) break;
								date = date.AddDays(1);
							}
						}
						else
						{
							// Backward walk. A non-holiday from-date holds position 0, and each
							// earlier non-holiday day lowers the value by one before the step
							// back, so the nearest earlier non-holiday day is -1.
							var value = 0;
							while (index <= date)
							{
								if (holidayRules.IsNotHoliday(date))
								{
									if (date == index) return value;

									value--;
								}
								if (date < index) break;

								date = date.AddDays(-1);
							}
						}
					}
					else
					{
						// Plain day difference divided by Interval, truncated toward zero.
						// Example: index nine days after the from-date with Interval 3 gives 9 / 3
						// = 3. A date between grid points maps to the grid point before it.
						return Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Day, date, index)) / range.Interval;
					}
					break;
				// Business days are those whose pattern character is "T", further filtered by
				// holiday rules when the range has a calendar. Interval is not used here; every
				// qualifying day is one step, with the same exact-match and negative-position
				// rules as the daily holiday walk.
				case FrequencyMethod.Business:
					{
						var pattern = range.Pattern;
						if (index >= date)
						{
							var value = -1;
							if (range.HasHolidayCalendar)
							{
								var holidayRules = range.GetHolidayRules();
								while (date <= index)
								{
									if (IsWorkingDay(date, pattern)
										&& holidayRules.IsNotHoliday(date))
									{
										value++;
										if (date == index)
										{
											return value;
										}
									}
									if (date > index) break;
									date = date.AddDays(1);
								}
							}
							else
							{
								while (date <= index)
								{
									if (IsWorkingDay(date, pattern))
									{
										value++;
										if (date == index)
										{
											return value;
										}
									}
									if (date > index) break;
									date = date.AddDays(1);
								}
							}
						}
						else
						{
							// Backward business walk. A qualifying from-date is 0, and the value
							// drops by one at each earlier qualifying day.
							var value = 0;
							if (range.HasHolidayCalendar)
							{
								var holidayRules = range.GetHolidayRules();
								while (index <= date)
								{
									if (IsWorkingDay(date, pattern)
										&& holidayRules.IsNotHoliday(date))
									{
										if (date == index)
										{
											return value;
										}

										value--;
									}

									if (date < index) break;
									date = date.AddDays(-1);
								}
							}
							else
							{
								while (index <= date)
								{
									if (IsWorkingDay(date, pattern))
									{
										if (date == index)
										{
											return value;
										}

										value--;
									}
									if (date < index) break;
									date = date.AddDays(-1);
								}
							}
						}
					}
					break;
				// Weeks are Interval * 7 days. Example: Interval 2 and index 30 days after the
				// from-date gives 30 / 14 = 2.
				case FrequencyMethod.Weekly:
					return Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Day, date, index)) / (range.Interval * 7);
				case FrequencyMethod.Monthly:
					// Uses the month difference between the two dates, so the day within the month
					// does not move the result. Example: Interval 1 and index fourteen calendar
					// months later gives 14.
					return Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Month, date, index)) / range.Interval;
				case FrequencyMethod.Quarterly:
					// Quarters are Interval * 3 months. Example: a fourteen-month difference with
					// Interval 1 gives 14 / 3 = 4.
					return Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Month, date, index)) / (range.Interval * 3);
				case FrequencyMethod.Annually:
					// Years are Interval * 12 months, so a fourteen-month difference with Interval
					// 1 gives 1.
					return Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Month, date, index)) / (range.Interval * 12);
			}
			return int.MinValue;
		}

		/// <summary>
		/// Sub-daily position: the elapsed seconds, minutes or hours between the from-date and
		/// index, divided by Interval. Example: Minutely with Interval 15 and index 95 minutes
		/// later gives 95 / 15 = 6.
		/// </summary>
		private static int CalTimeIndexOf(RangeUri range, DateTime index)
		{
			var date = range.GetFromDate();
			// In a zone with daylight saving, both dates are converted to UTC first, so a clock
			// change adds or removes real units instead of counting wall-clock time.
			if (range.TimeZoneInfo.SupportsDaylightSavingTime)
			{
				if (range.TimeZoneInfo.IsLocalTimeZone())
				{
					switch (range.FrequencyMethod)
					{
						case FrequencyMethod.Secondly:
							return Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Second, date.ToUniversalTime(), index.ToUniversalTime())) / range.Interval;
						case FrequencyMethod.Minutely:
							return Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Minute, date.ToUniversalTime(), index.ToUniversalTime())) / range.Interval;
						case FrequencyMethod.Hourly:
							return Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Hour, date.ToUniversalTime(), index.ToUniversalTime())) / range.Interval;
					}
				}
				else
				{
					// For a zone other than the machine's, the range does the UTC conversions. Any
					// exception from them is swallowed, and the method then returns int.MinValue.
					try
					{
						date = range.GetUtcFromDate();
						index = range.ConvertTimeToUtc(index);
						switch (range.FrequencyMethod)
						{
							case FrequencyMethod.Secondly:
								return Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Second, date, index)) / range.Interval;
							case FrequencyMethod.Minutely:
								return Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Minute, date, index)) / range.Interval;
							case FrequencyMethod.Hourly:
								return Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Hour, date, index)) / range.Interval;
						}
					}
					catch
					{
					}
				}
			}
			else
			{
				// Without daylight saving, wall-clock and elapsed time agree, so the local values
				// are subtracted directly.
				switch (range.FrequencyMethod)
				{
					case FrequencyMethod.Secondly:
						return Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Second, date, index)) / range.Interval;
					case FrequencyMethod.Minutely:
						return Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Minute, date, index)) / range.Interval;
					case FrequencyMethod.Hourly:
						return Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Hour, date, index)) / range.Interval;
				}
			}
			return int.MinValue;
		}
		#endregion

		#region Static Indexes Methods
		/// <summary>
		/// Returns all indexes in the specified predefined range according to the frequency method
		/// This method does not used in live data. We need to grab dates from plot instead.
		/// </summary>
		public static DateTime[] GetIndexes(RangeUri range)
		{
			// Lists every grid date of the range, including both ends, after shifting each date by
			// the range's offset through AlignOffset. Default and sparse ranges give an empty
			// array.
			if (range.FrequencyMethod == FrequencyMethod.Default
				|| range.IsSparse)
			{
				return new DateTime[0];
			}
			var list = new List<DateTime>();
			var date = range.GetFromDate();
			var endDate = range.GetToDate();
			var count = range.Interval;
			switch (range.FrequencyMethod)
			{
				case FrequencyMethod.Secondly:
				case FrequencyMethod.Minutely:
				case FrequencyMethod.Hourly:
					return GetTimeIndexes(range);
				case FrequencyMethod.Business:
					{
						// The capacity is only a size hint. It is a day difference plus one, so it
						// must not come out negative: a to-date two or more days before the
						// from-date makes the List constructor throw.
						list = new List<DateTime>(Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Day, date, endDate)) + 1);
						var pattern = range.Pattern;
						if (range.HasHolidayCalendar)
						{
							var holidayRules = range.GetHolidayRules();
							while (date <= endDate)
							{
								// The offset is applied before the working-day and holiday tests,
								// so those tests judge the shifted date, not the raw calendar day.
								var index = AlignOffset(date, range);
								if (IsWorkingDay(index, pattern) && holidayRules.IsNotHoliday(index))
								{
									list.Add(index);
								}
								date = date.AddDays(1);
							}
						}
						else
						{
							while (date <= endDate)
							{
								var index = AlignOffset(date, range);
								if (IsWorkingDay(index, pattern))
								{
									list.Add(index);
								}
								date = date.AddDays(1);
							}
						}
					}
					break;
				case FrequencyMethod.Daily:
					list = new List<DateTime>(Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Day, date, endDate)) + 1);
					// With holidays, the walk moves one day at a time and keeps non-holiday days,
					// so Interval is not used. Without holidays, the step below is Interval days.
					if (range.HasHolidayCalendar)
					{
						var holidayRules = range.GetHolidayRules();
						while (date <= endDate)
						{
							var index = AlignOffset(date, range);
							if (holidayRules.IsNotHoliday(index))
							{
								list.Add(index);
							}
							date = date.AddDays(1);
						}
					}
					else
					{
						while (date <= endDate)
						{
							list.Add(AlignOffset(date, range));
							date = date.AddDays(count);
						}
					}
					break;
				case FrequencyMethod.Weekly:
					// The loop adds Interval * 7 days per step from the from-date, so the weekday
					// of the from-date is kept for every entry.
					list = new List<DateTime>(Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Weekday, date, endDate)) + 1);
					while (date <= endDate)
					{
						list.Add(AlignOffset(date, range));
						date = date.AddDays(count * 7);
					}
					break;
				case FrequencyMethod.Monthly:
					list = new List<DateTime>(Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Month, date, endDate)) + 1);
					while (date <= endDate)
					{
						list.Add(AlignOffset(date, range));
						// Each step adds months to the previous result. A day clamped by
						// AddMonths, such as the 31st becoming the 30th, therefore stays clamped
						// for all later entries.
						date = date.AddMonths(count);
					}
					break;
				case FrequencyMethod.Quarterly:
					list = new List<DateTime>(Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Quarter, date, endDate)) + 1);
					while (date <= endDate)
					{
						list.Add(AlignOffset(date, range));
						date = date.AddMonths(count * 3);
					}
					break;
				case FrequencyMethod.Annually:
					list = new List<DateTime>(Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Year, date, endDate)) + 1);
					while (date <= endDate)
					{
						list.Add(AlignOffset(date, range));
						date = date.AddYears(count);
					}
					break;
			}
			return list.ToArray();
		}

		/// <summary>
		/// Builds sub-daily grid dates by stepping Interval units, expressed in seconds, from the
		/// from-date to the to-date inclusive. AlignOffset is not applied on this path.
		/// </summary>
		private static DateTime[] GetTimeIndexes(RangeUri range)
		{
			var list = new List<DateTime>();
			var date = range.GetFromDate();
			var endDate = range.GetToDate();
			switch (range.FrequencyMethod)
			{
				case FrequencyMethod.Secondly:
					list = new List<DateTime>(Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Second, date, endDate)) + 1);
					break;
				case FrequencyMethod.Minutely:
					list = new List<DateTime>(Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Minute, date, endDate)) + 1);
					break;
				case FrequencyMethod.Hourly:
					list = new List<DateTime>(Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Hour, date, endDate)) + 1);
					break;
			}
			// CalSeconds turns Interval into a step length. Example: Minutely with Interval 15
			// gives 900 seconds.
			var seconds = CalSeconds(range);
			var timeZoneInfo = range.TimeZoneInfo;
			if (timeZoneInfo.SupportsDaylightSavingTime)
			{
				if (timeZoneInfo.IsLocalTimeZone())
				{
					var index = date;
					while (index <= endDate)
					{
						list.Add(index);
						// Steps in UTC and converts back. Across a daylight-saving change the
						// local values jump by an hour while the real spacing stays fixed.
						index = index.ToUniversalTime().AddSeconds(seconds).ToLocalTime();
					}
				}
				else
				{
					try
					{
						// For a foreign zone the walk runs over the UTC bounds. Each point is
						// converted into the zone and tagged with Local kind. If an exception
						// occurs, it is swallowed and the entries added before it are returned.
						date = range.GetUtcFromDate();
						endDate = range.GetUtcToDate();
						var index = date;
						while (index <= endDate)
						{
							list.Add(TimeZoneInfo.ConvertTime(index, timeZoneInfo).SetKind(DateTimeKind.Local));
							index = index.AddSeconds(seconds);
						}
					}
					catch
					{
					}
				}
			}
			else
			{
				// Without daylight saving, plain wall-clock addition gives evenly spaced entries.
				var index = date;
				while (index <= endDate)
				{
					list.Add(index);
					index = index.AddSeconds(seconds);
				}
			}
			return list.ToArray();
		}
		#endregion

		#region Static GetIndexSubset Methods
		/// <summary>
		/// Returns all indexes within the time series start and end dates
		/// </summary>
		public static DateTime[] GetIndexes(IEnumerable<DateTime> values, DateTime fromDate, DateTime toDate)
		{
			// Keeps the values within fromDate and toDate, both ends inclusive, in their original
			// order. A missing bound gives an empty result rather than an unbounded one.
			if (fromDate.IsMissing() || toDate.IsMissing())
			{
				return new DateTime[0];
			}
			return values.Where(dt => dt >= fromDate && dt <= toDate).ToArray();
		}
		#endregion

		#region Static GetPeriods Methods
		/// <summary>
		/// Gets the number of indexes containing in the specified range.
		/// <example>
		///     GetPeriods("1-1-2000 00:00:00/01-12-2000 23:59:59", "b1y")
		///     presetIndexs = 12, last dates is 1-12-2000 00:00:00.
		/// </example>
		/// </summary>
		public static int GetPeriods(RangeUri range, DateTime from, DateTime to)
		{
			// One second is taken off to before Merge builds the range, so the count runs up to
			// just before to. The estimate then comes from GetIndexesSize.
			return GetIndexesSize(range.Merge(from, DateAndTime.DateAdd(DateInterval.Second, -1, to)));
		}
		#endregion

		#region Static GetIndexesSize Methods
		/// <summary>
		/// Gets the estimated number of indexes containing in the specified range
		/// </summary>
		public static int GetIndexesSize(RangeUri range)
		{
			// Counts grid entries from the from-date to the to-date inclusive, hence the "+ 1" on
			// each ratio. Default and sparse ranges count 0.
			if (range.FrequencyMethod == FrequencyMethod.Default
				|| range.IsSparse)
			{
				return 0;
			}
			var value = 0;
			var date = range.GetFromDate();
			var endDate = range.GetToDate();
			switch (range.FrequencyMethod)
			{
				case FrequencyMethod.Secondly:
				case FrequencyMethod.Minutely:
				case FrequencyMethod.Hourly:
					value = CalTimeIndexesSize(range);
					break;
				case FrequencyMethod.Daily:
					if (range.HasHolidayCalendar)
					{
						// With a holiday calendar, each non-holiday day in the span counts once.
						var holidayRules = range.GetHolidayRules();
						while (date <= endDate)
						{
							if (holidayRules.IsNotHoliday(date))
							{
								value++;
							}
							date = date.AddDays(1);
						}
					}
					else
					{
						// Example: a twenty-day span with Interval 7 gives 20 / 7 + 1 = 3 entries,
						// at days 0, 7 and 14.
						value = Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Day, date, endDate)) / range.Interval + 1;
					}
					break;
				case FrequencyMethod.Business:
					{
						var pattern = range.Pattern;
						if (range.HasHolidayCalendar)
						{
							var holidayRules = range.GetHolidayRules();
							while (date <= endDate)
							{
								// Counts every day marked "T" in the pattern that is also not a
								// holiday, whatever Interval is.
								if (IsWorkingDay(date, pattern) && holidayRules.IsNotHoliday(date))
								{
									value++;
								}
								date = date.AddDays(1);
							}
						}
						else
						{
							while (date <= endDate)
							{
								if (IsWorkingDay(date, pattern))
								{
									value++;
								}
								date = date.AddDays(1);
							}
						}
					}
					break;
				case FrequencyMethod.Weekly:
					value = Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Day, date, endDate)) / (range.Interval * 7) + 1;
					break;
				case FrequencyMethod.Monthly:
					// Example: eleven months apart with Interval 1 gives 11 + 1 = 12 entries; with
					// Interval 3 it gives 11 / 3 + 1 = 4.
					value = Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Month, date, endDate)) / range.Interval + 1;
					break;
				case FrequencyMethod.Quarterly:
					value = Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Month, date, endDate)) / (range.Interval * 3) + 1;
					break;
				case FrequencyMethod.Annually:
					value = Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Month, date, endDate)) / (range.Interval * 12) + 1;
					break;
			}
			return value;
		}

		/// <summary>
		/// Sub-daily count, converted through UTC in daylight-saving zones as in CalTimeIndexOf. If
		/// the foreign-zone conversion throws, the count stays 0.
		/// </summary>
		private static int CalTimeIndexesSize(RangeUri range)
		{
			var date = range.GetFromDate();
			var endDate = range.GetToDate();
			var timeZoneInfo = range.TimeZoneInfo;
			var value = 0;
			if (timeZoneInfo.SupportsDaylightSavingTime)
			{
				if (timeZoneInfo.IsLocalTimeZone())
				{
					switch (range.FrequencyMethod)
					{
						case FrequencyMethod.Secondly:
							// Example: two local times 90 minutes apart in real time, Minutely
							// with Interval 30, gives 90 / 30 + 1 = 4 entries.
							value = Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Second, date.ToUniversalTime(), endDate.ToUniversalTime())) / range.Interval + 1;
							break;
						case FrequencyMethod.Minutely:
							value = Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Minute, date.ToUniversalTime(), endDate.ToUniversalTime())) / range.Interval + 1;
							break;
						case FrequencyMethod.Hourly:
							value = Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Hour, date.ToUniversalTime(), endDate.ToUniversalTime())) / range.Interval + 1;
							break;
					}
				}
				else
				{
					try
					{
						date = range.GetUtcFromDate();
						endDate = range.GetUtcToDate();
						switch (range.FrequencyMethod)
						{
							case FrequencyMethod.Secondly:
								value = Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Second, date, endDate)) / range.Interval + 1;
								break;
							case FrequencyMethod.Minutely:
								value = Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Minute, date, endDate)) / range.Interval + 1;
								break;
							case FrequencyMethod.Hourly:
								value = Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Hour, date, endDate)) / range.Interval + 1;
								break;
						}
					}
					catch
					{
					}
				}
			}
			else
			{
				switch (range.FrequencyMethod)
				{
					case FrequencyMethod.Secondly:
						value = Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Second, date, endDate)) / range.Interval + 1;
						break;
					case FrequencyMethod.Minutely:
						value = Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Minute, date, endDate)) / range.Interval + 1;
						break;
					case FrequencyMethod.Hourly:
						value = Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Hour, date, endDate)) / range.Interval + 1;
						break;
				}
			}
			return value;
		}
		#endregion

		#region Static Append(Prepend) Methods
		/// <summary>
		/// Appends the specified range to eual to a given number of intervals
		/// </summary>
		public static RangeUri Append(RangeUri range, int intervals)
		{
			// Works on a clone because CalToDate can write FrequencyMethod, FromDate and ToDate on
			// the range it is given; the caller's range stays unchanged.
			var result = (RangeUri)range.Clone();
			result.ToDate = CalToDate(result, intervals);
			return result;
		}

		/// <summary>
		/// Prepends the specified range to eual to a given number of intervals
		/// </summary>
		public static RangeUri Prepend(RangeUri range, int intervals)
		{
			// Same cloning reason as Append: CalFromDate may fill in or change the clone's dates
			// and frequency.
			var result = (RangeUri)range.Clone();
			result.FromDate = CalFromDate(result, intervals);
			return result;
		}

		public static int CalToDateDiff(RangeUri range, int intervals)
		{
			// Returns intervals when stepping the to-date forward would move it past the current
			// ToDate, and 0 otherwise. The range passed here is not cloned, so the mutations
			// described for CalToDate apply to it.
			if (CalToDate(range, intervals) > range.ToDate)
			{
				return intervals;
			}
			return 0;
		}

		public static int CalFromDateDiff(RangeUri range, int intervals)
		{
			// Mirror of CalToDateDiff for the from side. It reports intervals only when the
			// computed from-date lies before the current FromDate.
			if (CalFromDate(range, intervals) < range.FromDate)
			{
				return intervals;
			}
			return 0;
		}

		/// <summary>
		/// Calculates a new date changed the original date after appending or prepending
		/// </summary>
		public static DateTime CalRelativeDate(RangeUri range, DateTime value, int intervals)
		{
			// The sign of intervals chooses the direction: zero and positive counts go forward,
			// negative counts go back.
			if (intervals >= 0)
			{
				return CalToDate(range, value, intervals);
			}
			return CalFromDate(range, value, intervals);
		}

		/// <summary>
		/// Appends the specified value to eual to a given number of intervals
		/// </summary>
		public static DateTime CalToDate(RangeUri range, DateTime value, int intervals)
		{
			// A null range or one without indexes yields DateTime.MinValue as a "no result" value.
			if (range == null || !range.HasIndexes)
			{
				return DateTime.MinValue;
			}
			// Builds a temporary range that keeps the frequency, scale and time zone and ends at
			// value, so the step starts from value rather than from the original to-date.
			var range2 = new RangeUri(range.Frequency, range.Scale, DateTime.MinValue, value, range.TimeZone);
			return range2.CalToDate(intervals);
		}

		/// <summary>
		/// Appends the range indexes to eual to a given number of intervals
		/// </summary>
		public static DateTime CalToDate(RangeUri range, int intervals)
		{
			// Returns the to-date moved forward by |intervals| grid steps. A Default frequency is
			// first switched to Daily on the range itself.
			if (range.IsDefault)
			{
				range.FrequencyMethod = FrequencyMethod.Daily;
			}
			// For an open-ended range, a missing from-date is filled from today. A missing or
			// inverted to-date is collapsed onto the from-date, and that collapsed date counts as
			// the first index, so one interval is used up. Example: no to-date, 5 intervals, Daily
			// with Interval 1 gives a to-date 4 days after the from-date, which is 5 indexes in
			// all.
			if (range.RangeMethod == RangeMethod.OpenEnded)
			{
				if (!range.HasFromDate)
				{
					range.FromDate = range.GetFromDate(DateTime.Today);
				}
				if (!range.HasToDate || range.ToDate < range.FromDate)
				{
					range.ToDate = range.FromDate;
					// The decrement acts on the signed count before Math.Abs, so a negative count
					// grows in size: -3 becomes 4 steps.
					intervals--;
				}
			}
			// With no dates at all, a sparse range or a zero count, there is nothing to step, and
			// the current to-date is returned unchanged.
			if ((!range.HasFromDate && !range.HasToDate)
				|| range.IsSparse
				|| Math.Abs(intervals) < 1)
			{
				return range.GetToDate();
			}
			var date = range.GetToDate();
			// Math.Abs throws OverflowException for int.MinValue, so that count cannot be used.
			intervals = Math.Abs(intervals);
			switch (range.FrequencyMethod)
			{
				case FrequencyMethod.Secondly:
				case FrequencyMethod.Minutely:
				case FrequencyMethod.Hourly:
					date = CalToTime(range, intervals);
					break;
				case FrequencyMethod.Daily:
					if (range.HasHolidayCalendar)
					{
						var holidayRules = range.GetHolidayRules();
						// Each step moves one day and then skips further days while they are
						// holidays, so the result is always a non-holiday day. Interval is not
						// used on this path.
						for (var i = 0; i < intervals; i++)
						{
							date = date.AddDays(1);
							while (holidayRules.IsHoliday(date))
							{
								date = date.AddDays(1);
							}
						}
					}
					else
					{
						// Example: Interval 2 and 3 intervals gives a to-date 6 days later.
						date = DateAndTime.DateAdd(DateInterval.Day, intervals * range.Interval, date);
					}
					break;
				case FrequencyMethod.Business:
					{
						var pattern = range.Pattern;
						if (range.HasHolidayCalendar)
						{
							var holidayRules = range.GetHolidayRules();
							// Each step moves at least one day, then continues until it reaches a
							// "T" day that is not a holiday. The pattern must mark at least one
							// day with "T" (and not every such day may be a holiday), or the
							// search never ends. Example with a Monday-to-Friday pattern: a Friday
							// to-date plus 1 interval skips Saturday and Sunday and lands on
							// Monday.
							for (var i = 0; i < intervals; i++)
							{
								date = date.AddDays(1);
								while (!IsWorkingDay(date, pattern)
									|| holidayRules.IsHoliday(date))
								{
									date = date.AddDays(1);
								}
							}
						}
						else
						{
							for (var i = 0; i < intervals; i++)
							{
								date = date.AddDays(1);
								while (!IsWorkingDay(date, pattern))
								{
									date = date.AddDays(1);
								}
							}
						}
					}
					break;
				case FrequencyMethod.Weekly:
					// WeekOfYear steps are whole weeks, so the weekday is kept.
					date = DateAndTime.DateAdd(DateInterval.WeekOfYear, intervals * range.Interval, date);
					break;
				case FrequencyMethod.Monthly:
					date = DateAndTime.DateAdd(DateInterval.Month, intervals * range.Interval, date);
					break;
				case FrequencyMethod.Quarterly:
					date = DateAndTime.DateAdd(DateInterval.Quarter, intervals * range.Interval, date);
					break;
				case FrequencyMethod.Annually:
					date = DateAndTime.DateAdd(DateInterval.Year, intervals * range.Interval, date);
					break;
			}
			return date;
		}

		/// <summary>
		/// Prepends the value to eual to a given number of intervals
		/// </summary>
		public static DateTime CalFromDate(RangeUri range, DateTime value, int intervals)
		{
			if (range == null || !range.HasIndexes)
			{
				return DateTime.MinValue;
			}
			// Mirror of the value-based CalToDate. Here value becomes the from-date of the
			// temporary range, with the to-date at MinValue.
			var range2 = new RangeUri(range.Frequency, range.Scale, value, DateTime.MinValue, range.TimeZone);
			return range2.CalFromDate(intervals);
		}

		/// <summary>
		/// Prepends the range indexes to eual to a given number of intervals
		/// </summary>
		public static DateTime CalFromDate(RangeUri range, int intervals)
		{
			if (range.IsDefault)
			{
				range.FrequencyMethod = FrequencyMethod.Daily;
			}
			if (range.RangeMethod == RangeMethod.OpenEnded)
			{
				if (!range.HasFromDate)
				{
					range.FromDate = range.GetFromDate(DateTime.Today);
				}
				if (!range.HasToDate || range.ToDate < range.FromDate)
				{
					range.ToDate = range.FromDate;
				}
			}
			// Nothing to step: the current from-date is returned as is.
			if ((!range.HasFromDate && !range.HasToDate)
				|| range.IsSparse
				|| Math.Abs(intervals) < 1)
			{
				return range.GetFromDate();
			}
			var date = range.GetFromDate();
			intervals = Math.Abs(intervals);
			switch (range.FrequencyMethod)
			{
				case FrequencyMethod.Secondly:
				case FrequencyMethod.Minutely:
				case FrequencyMethod.Hourly:
					date = CalFromTime(range, intervals);
					break;
				case FrequencyMethod.Daily:
					if (range.HasHolidayCalendar)
					{
						var holidayRules = range.GetHolidayRules();
						for (var i = 0; i < intervals; i++)
						{
							date = date.AddDays(-1);
							while (holidayRules.IsHoliday(date))
							{
								date = date.AddDays(-1);
							}
						}
					}
					else
					{
						date = DateAndTime.DateAdd(DateInterval.Day, -(intervals * range.Interval), date);
					}
					break;
				case FrequencyMethod.Business:
					{
						var pattern = range.Pattern;
						if (range.HasHolidayCalendar)
						{
							var holidayRules = range.GetHolidayRules();
							for (var i = 0; i < intervals; i++)
							{
								// Backward business step. The same precondition holds: the pattern
								// needs at least one "T" day that is not always a holiday, or the
								// loop runs forever.
								date = date.AddDays(-1);
								while (!IsWorkingDay(date, pattern)
									|| holidayRules.IsHoliday(date))
								{
									date = date.AddDays(-1);
								}
							}
						}
						else
						{
							for (var i = 0; i < intervals; i++)
							{
								date = date.AddDays(-1);
								while (!IsWorkingDay(date, pattern))
								{
									date = date.AddDays(-1);
								}
							}
						}
					}
					break;
				case FrequencyMethod.Weekly:
					date = DateAndTime.DateAdd(DateInterval.WeekOfYear, -(intervals * range.Interval), date);
					break;
				case FrequencyMethod.Monthly:
					date = DateAndTime.DateAdd(DateInterval.Month, -(intervals * range.Interval), date);
					break;
				case FrequencyMethod.Quarterly:
					date = DateAndTime.DateAdd(DateInterval.Quarter, -(intervals * range.Interval), date);
					break;
				case FrequencyMethod.Annually:
					date = DateAndTime.DateAdd(DateInterval.Year, -(intervals * range.Interval), date);
					break;
			}
			return date;
		}

		/// <summary>
		/// Moves the to-date forward by seconds * intervals of real time, converting through UTC in
		/// daylight-saving zones. The product is int arithmetic and must fit in an int: at most
		/// about 596,523 hourly steps with Interval 1. A swallowed exception in the foreign-zone
		/// branch returns date as far as it had been converted.
		/// </summary>
		private static DateTime CalToTime(RangeUri range, int intervals)
		{
			var date = range.GetToDate();
			var seconds = CalSeconds(range);
			if (range.TimeZoneInfo.SupportsDaylightSavingTime)
			{
				if (range.TimeZoneInfo.IsLocalTimeZone())
				{
					date = date.ToUniversalTime().AddSeconds(seconds * intervals).ToLocalTime();
				}
				else
				{
					try
					{
						date = range.ConvertTimeToUtc(date);
						date = date.AddSeconds(seconds * intervals);
						date = range.ConvertTimeFromUtc(date);
					}
					catch
					{
					}
				}
			}
			else
			{
				date = date.AddSeconds(seconds * intervals);
			}
			return date;
		}

		private static DateTime CalFromTime(RangeUri range, int intervals)
		{
			var date = range.GetFromDate();
			// The step length is negated so the same addition moves the from-date backwards.
			var seconds = -CalSeconds(range);
			if (range.TimeZoneInfo.SupportsDaylightSavingTime)
			{
				if (range.TimeZoneInfo.IsLocalTimeZone())
				{
					date = date.ToUniversalTime().AddSeconds(seconds * intervals).ToLocalTime();
				}
				else
				{
					try
					{
						date = range.ConvertTimeToUtc(date);
						date = date.AddSeconds(seconds * intervals);
						date = range.ConvertTimeFromUtc(date);
					}
					catch
					{
					}
				}
			}
			else
			{
				date = date.AddSeconds(seconds * intervals);
			}
			return date;
		}
		#endregion

		#region static Align(Forward|Back) Methods

		/// <summary>
		/// Aligns the specified value offset based on the frequency method
		/// </summary>
		public static DateTime AlignForward(DateTime value, RangeUri range)
		{
			// Snaps value to the last second of the frequency period that contains it. Missing
			// dates and Default frequency only have their milliseconds cleared.
			if (value.IsMissing())
			{
				return value.ResetMillisecond();
			}
			switch (range.FrequencyMethod)
			{
				case FrequencyMethod.Secondly:
					return AlignSecondly(value, range, true);
				case FrequencyMethod.Minutely:
					return AlignMinutely(value, range, true);
				case FrequencyMethod.Hourly:
					return AlignHourly(value, range, true);
				case FrequencyMethod.Daily:
					return AlignDaily(value, range, true);
				case FrequencyMethod.Weekly:
					return AlignWeekly(value, range, true);
				case FrequencyMethod.Business:
					return AlignBusiness(value, range, true);
				case FrequencyMethod.Monthly:
					return AlignMonthly(value, range, true);
				case FrequencyMethod.Quarterly:
					return AlignQuarterly(value, range, true);
				case FrequencyMethod.Annually:
					return AlignAnnually(value, range, true);
				default:
					return value.ResetMillisecond();
			}
		}

		public static DateTime AlignBack(DateTime value, RangeUri range)
		{
			// Snaps value to the first second of its period, mirroring AlignForward.
			if (value.IsMissing())
			{
				return value.ResetMillisecond();
			}
			switch (range.FrequencyMethod)
			{
				case FrequencyMethod.Secondly:
					return AlignSecondly(value, range, false);
				case FrequencyMethod.Minutely:
					return AlignMinutely(value, range, false);
				case FrequencyMethod.Hourly:
					return AlignHourly(value, range, false);
				case FrequencyMethod.Daily:
					return AlignDaily(value, range, false);
				case FrequencyMethod.Weekly:
					return AlignWeekly(value, range, false);
				case FrequencyMethod.Business:
					return AlignBusiness(value, range, false);
				case FrequencyMethod.Monthly:
					return AlignMonthly(value, range, false);
				case FrequencyMethod.Quarterly:
					return AlignQuarterly(value, range, false);
				case FrequencyMethod.Annually:
					return AlignAnnually(value, range, false);
				default:
					return value.ResetMillisecond();
			}
		}

		private static DateTime AlignAnnually(DateTime value, RangeUri range, bool forward)
		{
			// Interval is not used for annual alignment. Forward ends at 31 December 23:59:59, and
			// back starts at 1 January 00:00:00 of the same year.
			return forward
				? new DateTime(value.Year, 12, DateTime.DaysInMonth(value.Year, 12), 23, 59, 59, value.Kind)
				: new DateTime(value.Year, 1, 1, 0, 0, 0, value.Kind);
		}

		private static DateTime AlignQuarterly(DateTime value, RangeUri range, bool forward)
		{
			// The quarter count since January is taken modulo Interval and subtracted as whole
			// quarters, together with the months already into the current quarter. Forward ends
			// on the last day of that quarter's third month.
			value = value.AddMonths(-(Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Quarter, new DateTime(value.Year, 1, 1), value) % range.Interval) * 3 + (value.Month - 1) % 3));
			// Example: an August value with Interval 1 is in quarter 2 counting from 0, and 2 % 1
			// = 0, plus (8 - 1) % 3 = 1 month, so it steps back to July; forward then adds 2
			// months and ends on 30 September. A November value with Interval 2 steps back 1 * 3 +
			// 1 = 4 months, to July.
			if (forward) value = value.AddMonths(2);
			return forward
				? new DateTime(value.Year, value.Month, DateTime.DaysInMonth(value.Year, value.Month), 23, 59, 59, value.Kind)
				: new DateTime(value.Year, value.Month, 1, 0, 0, 0, value.Kind);
		}

		private static DateTime AlignMonthly(DateTime value, RangeUri range, bool forward)
		{
			// Moves back by the months since January taken modulo Interval, so blocks of Interval
			// months start at January. Example: Interval 3 and a May value gives 4 % 3 = 1, so
			// April. Back is the 1st at 00:00:00; forward is the last day of April at 23:59:59.
			value = value.AddMonths(-Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Month, new DateTime(value.Year, 1, 1), value) % range.Interval));
			return forward
				? new DateTime(value.Year, value.Month, DateTime.DaysInMonth(value.Year, value.Month), 23, 59, 59, value.Kind)
				: new DateTime(value.Year, value.Month, 1, 0, 0, 0, value.Kind);
		}

		/// <summary>
		/// Forward moves back to the nearest "T" day that is not a holiday, on or before value, and
		/// ends it at 23:59:59. Back moves ahead to the nearest such day on or after value, at
		/// 00:00:00. Example with a Monday-to-Friday pattern: a Sunday goes forward to Friday
		/// 23:59:59 and back to Monday 00:00:00. The pattern must mark some usable day, or the
		/// loops do not end.
		/// </summary>
		private static DateTime AlignBusiness(DateTime value, RangeUri range, bool forward)
		{
			if (forward)
			{
				if (range.HasHolidayCalendar)
				{
					var holidayRules = range.GetHolidayRules();
					while (!IsWorkingDay(value, range.Pattern) || holidayRules.IsHoliday(value))
					{
						value = value.AddDays(-1);
						// This extra step only skips a holiday, which the loop test would reject
						// anyway. The while condition still rechecks both tests on the day it
						// lands on.
						if (holidayRules.IsHoliday(value)) value = value.AddDays(-1);
					}
				}
				else
				{
					while (!IsWorkingDay(value, range.Pattern))
						value = value.AddDays(-1);
				}
				return new DateTime(value.Year, value.Month, value.Day, 23, 59, 59, value.Kind);
			}
			if (range.HasHolidayCalendar)
			{
				var holidayRules = range.GetHolidayRules();
				while (!IsWorkingDay(value, range.Pattern) || holidayRules.IsHoliday(value))
				{
					value = value.AddDays(1);
					if (holidayRules.IsHoliday(value)) value = value.AddDays(1);
				}
			}
			else
			{
				while (!IsWorkingDay(value, range.Pattern))
					value = value.AddDays(1);
			}
			return new DateTime(value.Year, value.Month, value.Day, 0, 0, 0, value.Kind);
		}

		/// <summary>
		/// Interval picks the weekday that starts a week: 1 is Sunday through 7 is Saturday, and
		/// any other value falls back to Sunday. Example: Interval 2 with a Thursday afternoon
		/// value truncates to midnight and moves back to Monday; forward adds 6 days and ends on
		/// Sunday at 23:59:59.
		/// </summary>
		private static DateTime AlignWeekly(DateTime value, RangeUri range, bool forward)
		{
			var day = DayOfWeek.Sunday;
			const int offset = -1;
			if (Enum.IsDefined(typeof(DayOfWeek), range.Interval + offset))
			{
				day = (DayOfWeek)(range.Interval + offset);
			}
			value = new DateTime(value.Year, value.Month, value.Day, 0, 0, 0, value.Kind);
			if (value.DayOfWeek != day)
			{
				value = value.PreviousWeekday(day);
			}
			return forward ? value.AddDays(6).SetTime(23, 59, 59) : value;
		}

		/// <summary>
		/// Only holidays affect daily alignment; Interval is not used. Forward steps back past
		/// holidays and ends the day at 23:59:59, while back steps ahead past holidays and starts
		/// the day at 00:00:00.
		/// </summary>
		private static DateTime AlignDaily(DateTime value, RangeUri range, bool forward)
		{
			if (forward)
			{
				if (range.HasHolidayCalendar)
				{
					var holidayRules = range.GetHolidayRules();
					while (holidayRules.IsHoliday(value))
						value = value.AddDays(-1);
				}
				return new DateTime(value.Year, value.Month, value.Day, 23, 59, 59, value.Kind);
			}
			if (range.HasHolidayCalendar)
			{
				var holidayRules = range.GetHolidayRules();
				while (holidayRules.IsHoliday(value))
					value = value.AddDays(1);
			}
			return new DateTime(value.Year, value.Month, value.Day, 0, 0, 0, value.Kind);
		}

		private static DateTime AlignHourly(DateTime value, RangeUri range, bool forward)
		{
			// Hours since midnight taken modulo Interval mark blocks that start at midnight.
			// Example: Interval 6 at 14:37 gives 14 % 6 = 2, so 12:37, which becomes 12:00:00
			// going back and 12:59:59 going forward.
			value = value.AddHours(-(Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Hour, new DateTime(value.Year, value.Month, value.Day), value)) % range.Interval));
			return forward
				? new DateTime(value.Year, value.Month, value.Day, value.Hour, 59, 59, value.Kind)
				: new DateTime(value.Year, value.Month, value.Day, value.Hour, 0, 0, value.Kind);
		}

		private static DateTime AlignMinutely(DateTime value, RangeUri range, bool forward)
		{
			// Minutes since midnight taken modulo Interval. Example: Interval 15 at 10:52:40 gives
			// 652 % 15 = 7, so 10:45:40, which becomes 10:45:00 going back and 10:45:59 going
			// forward.
			value = value.AddMinutes(-(Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Minute, new DateTime(value.Year, value.Month, value.Day), value)) % range.Interval));
			return new DateTime(value.Year, value.Month, value.Day, value.Hour, value.Minute, forward ? 59 : 0, value.Kind);
		}

		private static DateTime AlignSecondly(DateTime value, RangeUri range, bool forward)
		{
			// Seconds since midnight taken modulo Interval. Example: Interval 10 at 00:00:27 gives
			// 27 % 10 = 7, so 00:00:20. Sub-second parts are kept.
			return value.AddSeconds(-(Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Second, new DateTime(value.Year, value.Month, value.Day), value)) % range.Interval));
		}

		private static DateTime AlignOffset(DateTime value, RangeUri range, bool forward = false)
		{
			// Shifts a grid date by the range's offset only for matching pairs. A Monthly offset
			// applies only to Annually frequency, and a Daily offset applies to Weekly, Daily and
			// Business frequencies. Sub-daily offsets always go through CalTimeOffset, and any
			// other pair returns value unchanged.
			switch (range.OffsetMethod)
			{
				case FrequencyMethod.Monthly:
					if (range.FrequencyMethod == FrequencyMethod.Annually)
					{
						return value.AddMonths(range.OffsetInterval);
					}
					break;
				case FrequencyMethod.Daily:
					if (range.FrequencyMethod == FrequencyMethod.Weekly
						|| range.FrequencyMethod == FrequencyMethod.Daily
						|| range.FrequencyMethod == FrequencyMethod.Business)
					{
						return value.AddDays(range.OffsetInterval);
					}
					break;
				case FrequencyMethod.Secondly:
				case FrequencyMethod.Minutely:
				case FrequencyMethod.Hourly:
					return CalTimeOffset(value, range);
			}
			return value;
		}

		private static DateTime CalTimeOffset(DateTime value, RangeUri range)
		{
			// For daylight-saving ranges the value is passed through UTC and back into the range's
			// zone before the offset is added.
			if (range.IsDaylight)
			{
				if (range.TimeZoneInfo.IsLocalTimeZone())
				{
					value = value.ToUniversalTime().ToLocalTime();
				}
				else
				{
					value = range.ConvertTime(range.ConvertTimeToUtc(value));
				}
			}
			// The offset is converted to seconds with the same table as Interval. Example: a
			// Minutely offset of 30 adds 1800 seconds.
			return value.AddSeconds(CalOffsetSeconds(range));
		}
		#endregion

		#region Static Working Days Methods
		/// <summary>
		/// Reads the pattern by DayOfWeek number, so Sunday (0) uses the first character. Each
		/// position holding "T" is a working day. Example: "FTTTTTF" yields Monday to Friday. A
		/// null or empty pattern yields nothing.
		/// </summary>
		public static IEnumerable<DayOfWeek> GetWorkingDays(string pattern)
		{
			if (string.IsNullOrEmpty(pattern))
			{
				yield break;
			}
			foreach (int dayOfWeek in Enum.GetValues(typeof(DayOfWeek)))
			{
				if (Strings.Mid(pattern, dayOfWeek + 1, 1) == "T")
				{
					yield return (DayOfWeek)dayOfWeek;
				}
			}
		}

		public static IEnumerable<string> GetWorkingDayNames(string pattern, bool abbreviate)
		{
			if (string.IsNullOrEmpty(pattern))
			{
				yield break;
			}
			foreach (int dayOfWeek in Enum.GetValues(typeof(DayOfWeek)))
			{
				if (Strings.Mid(pattern, dayOfWeek + 1, 1) == "T")
				{
					// WeekdayName is 1-based with Sunday first, matching the dayOfWeek + 1
					// position used to read the pattern.
					yield return DateAndTime.WeekdayName(dayOfWeek + 1, abbreviate, FirstDayOfWeek.Sunday);
				}
			}
		}

		/// <summary>
		/// Checks if the specified index is a business day.
		/// </summary>
		public static bool IsWorkingDay(DateTime value, string pattern)
		{
			// Same position rule as GetWorkingDays. Only an exact "T" marks a working day; any
			// other character makes it a non-working day.
			return Strings.Mid(pattern, (int)value.DayOfWeek + 1, 1) == "T";
		}

		/// <summary>
		/// Checks if the specified day of week is a working day
		/// </summary>
		public static bool IsWorkingDay(DayOfWeek weekday, string pattern)
		{
			return Strings.Mid(pattern, (int)weekday + 1, 1) == "T";
		}

		/// <summary>
		/// Checks if the index is non work day
		/// </summary>
		public static bool IsNotWorkingDay(DateTime value, string pattern)
		{
			return !IsWorkingDay(value, pattern);
		}
		#endregion

		/// <summary>
		/// Valids for series dataset only
		/// </summary>
		public static bool CanHandle(RangeUri range)
		{
			// Only Series ranges are tested; every other kind is accepted. A series is refused
			// when its frequency matches the server-frequency regex, when it is a rollover, when
			// it has a negative non-default offset, or when it is sparse.
			if (range.Kind == RangeKind.Series)
			{
				if (ServerFrequencyParser.Match(range.Frequency).Success
					|| range.IsRollover)
				{
					return false;
				}
				if (!range.IsDefaultOffset && range.OffsetInterval < 0)
				{
					return false;
				}
				if (range.IsSparse)
				{
					return false;
				}
			}
			return true;
		}

		public static bool HasTimePart(RangeUri range)
		{
			// True for series ranges whose frequency string matches the same server-frequency
			// regex that CanHandle refuses.
			return range.Kind == RangeKind.Series
				&& ServerFrequencyParser.Match(range.Frequency).Success;
		}

		/// <summary>
		/// Gets a predefined range by the enum based on the system clock
		/// </summary>
		public static string GetRange(RangeMethod method)
		{
			// Builds a "from/to" text range in dd-MM-yyyy HH:mm:ss form from the system clock for
			// each preset. Methods not listed return an empty string, which callers such as
			// GetRange(method, out, out) turn into null bounds.
			var result = string.Empty;
			switch (method)
			{
				case RangeMethod.ThisYear:
					result = "01-01-{0} 00:00:00/31-12-{0} 23:59:59";
					result = string.Format(result, DateTime.Today.Year);
					break;
				case RangeMethod.LastYear:
					result = "01-01-{0} 00:00:00/31-12-{0} 23:59:59";
					result = string.Format(result, DateTime.Today.Year - 1);
					break;
				case RangeMethod.ThisQuarter:
					// Gives the first month of the current quarter. Example: May gives 5 % 3 = 2,
					// so 5 - 2 + 1 = 4; June gives 6 % 3 = 0, which takes the 3 branch, so 6 - 3 +
					// 1 = 4. The end is one quarter later minus a day.
					var startDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month - (DateTime.Today.Month % 3 != 0 ? (DateTime.Today.Month % 3) : 3) + 1, 1);
					var endDate = DateAndTime.DateAdd(DateInterval.Quarter, 1, startDate).AddDays(-1);
					result = "01-{0:00}-{1} 00:00:00/{2:00}-{3:00}-{4} 23:59:59";
					result = string.Format(result, startDate.Month, startDate.Year, endDate.DaysInMonth(), endDate.Month, endDate.Year);
					break;
				case RangeMethod.LastQuarter:
					startDate = DateAndTime.DateAdd(DateInterval.Quarter, -1, new DateTime(DateTime.Today.Year, DateTime.Today.Month - (DateTime.Today.Month % 3 != 0 ? (DateTime.Today.Month % 3) : 3) + 1, 1));
					endDate = DateAndTime.DateAdd(DateInterval.Quarter, 1, startDate).AddDays(-1);
					result = "01-{0:00}-{1} 00:00:00/{2:00}-{3:00}-{4} 23:59:59";
					result = string.Format(result, startDate.Month, startDate.Year, endDate.DaysInMonth(), endDate.Month, endDate.Year);
					break;
				case RangeMethod.ThisMonth:
					result = "01-{0:00}-{1} 00:00:00/{2:00}-{0:00}-{1} 23:59:59";
					result = string.Format(result, DateTime.Today.Month, DateTime.Today.Year, DateTime.Today.DaysInMonth());
					break;
				case RangeMethod.LastMonth:
					startDate = DateTime.Today.AddMonths(-1);
					result = "01-{0:00}-{1} 00:00:00/{2:00}-{0:00}-{1} 23:59:59";
					result = string.Format(result, startDate.Month, startDate.Year, startDate.DaysInMonth());
					break;
				case RangeMethod.ThisWeek:
				case RangeMethod.LastWeek:
					int offset;
					// offset moves today back to Monday, so weeks run Monday to Sunday. Example:
					// on a Wednesday the offset is -2. ThisWeek spans Monday to Monday + 6, and
					// LastWeek spans 9 to 3 days before that Wednesday.
					switch (DateTime.Today.DayOfWeek)
					{
						case DayOfWeek.Monday: offset = 0; break;
						case DayOfWeek.Tuesday: offset = -1; break;
						case DayOfWeek.Wednesday: offset = -2; break;
						case DayOfWeek.Thursday: offset = -3; break;
						case DayOfWeek.Friday: offset = -4; break;
						case DayOfWeek.Saturday: offset = -5; break;
						case DayOfWeek.Sunday: offset = -6; break;
						default: offset = 0; break;
					}
					// Today carries no time of day, so both ends are written with hour 00.
					result = "{0:dd-MM-yyyy HH}:00:00/{1:dd-MM-yyyy HH}:00:00";
					result = method == RangeMethod.ThisWeek
						? string.Format(result, DateTime.Today.AddDays(offset), DateTime.Today.AddDays(offset + 6))
						: (method == RangeMethod.LastWeek
						? string.Format(result, DateTime.Today.AddDays(-7 + offset), DateTime.Today.AddDays(-1 + offset))
						: throw new ArgumentOutOfRangeException("method", method, null));
					break;
				case RangeMethod.Today:
					result = "{0:dd-MM-yyyy} 00:00:00/{0:dd-MM-yyyy} 23:59:59";
					result = string.Format(result, DateTime.Now);
					break;
				case RangeMethod.TillToday:
					result = "min/{0:dd-MM-yyyy} 23:59:59";
					result = string.Format(result, DateTime.Now);
					break;
				case RangeMethod.Yesterday:
					result = "{0:dd-MM-yyyy} 00:00:00/{0:dd-MM-yyyy} 23:59:59";
					result = string.Format(result, DateTime.Now.AddDays(-1));
					break;
				case RangeMethod.ThisHour:
					result = "{0:dd-MM-yyyy} {1:00}:00:00/{0:dd-MM-yyyy} {1:00}:59:59";
					result = string.Format(result, DateTime.Now, DateTime.Now.Hour);
					break;
				case RangeMethod.LastHour:
					startDate = DateAndTime.DateAdd(DateInterval.Hour, -1, DateTime.Now);
					result = "{0:dd-MM-yyyy} {1:00}:00:00/{0:dd-MM-yyyy} {1:00}:59:59";
					result = string.Format(result, startDate, startDate.Hour);
					break;
				case RangeMethod.This30Minutes:
					// The start is rounded down to a 30-minute boundary, and the end minute is 29
					// minutes later with :59 seconds. Example: at 10:47 this gives
					// 10:30:00/10:59:59.
					startDate = DateTime.Now.AddMinutes(-(DateTime.Now.Minute % 30));
					result = "{0:dd-MM-yyyy} {1:00}:{2:00}:00/{0:dd-MM-yyyy} {1:00}:{3:00}:59";
					result = string.Format(result, startDate, startDate.Hour, startDate.Minute, startDate.AddMinutes(29).Minute);
					break;
				case RangeMethod.Last30Minutes:
					// The clock is moved back 30 minutes before rounding down. Example: at 10:47
					// it becomes 10:17 and then 10:00, giving 10:00:00/10:29:59.
					startDate = DateTime.Now.AddMinutes(-30);
					startDate = startDate.AddMinutes(-(startDate.Minute % 30));
					result = "{0:dd-MM-yyyy} {1:00}:{2:00}:00/{0:dd-MM-yyyy} {1:00}:{3:00}:59";
					result = string.Format(result, startDate, startDate.Hour, startDate.Minute, startDate.AddMinutes(29).Minute);
					break;
				case RangeMethod.This15Minutes:
					startDate = DateTime.Now.AddMinutes(-(DateTime.Now.Minute % 15));
					result = "{0:dd-MM-yyyy} {1:00}:{2:00}:00/{0:dd-MM-yyyy} {1:00}:{3:00}:59";
					result = string.Format(result, startDate, startDate.Hour, startDate.Minute, startDate.AddMinutes(14).Minute);
					break;
				case RangeMethod.Last15Minutes:
					startDate = DateTime.Now.AddMinutes(-15);
					startDate = startDate.AddMinutes(-(startDate.Minute % 15));
					result = "{0:dd-MM-yyyy} {1:00}:{2:00}:00/{0:dd-MM-yyyy} {1:00}:{3:00}:59";
					result = string.Format(result, startDate, startDate.Hour, startDate.Minute, startDate.AddMinutes(14).Minute);
					break;
				case RangeMethod.This10Minutes:
					startDate = DateTime.Now.AddMinutes(-(DateTime.Now.Minute % 10));
					result = "{0:dd-MM-yyyy} {1:00}:{2:00}:00/{0:dd-MM-yyyy} {1:00}:{3:00}:59";
					result = string.Format(result, startDate, startDate.Hour, startDate.Minute, startDate.AddMinutes(9).Minute);
					break;
				case RangeMethod.Last10Minutes:
					startDate = DateTime.Now.AddMinutes(-10);
					startDate = startDate.AddMinutes(-(startDate.Minute % 10));
					result = "{0:dd-MM-yyyy} {1:00}:{2:00}:00/{0:dd-MM-yyyy} {1:00}:{3:00}:59";
					result = string.Format(result, startDate, startDate.Hour, startDate.Minute, startDate.AddMinutes(9).Minute);
					break;
				case RangeMethod.TillNow:
					// "min" leaves the start open, and the end is the current minute's last
					// second.
					result = "min/{0:dd-MM-yyyy HH:mm}:59";
					result = string.Format(result, DateTime.Now);
					break;
				case RangeMethod.Last72Hours:
					// Both ends are cut down to whole hours, so the end is the start of the
					// current hour.
					result = "{0:dd-MM-yyyy HH}:00:00/{1:dd-MM-yyyy HH}:00:00";
					result = string.Format(result, DateTime.Now.AddHours(-72), DateTime.Now);
					break;
				case RangeMethod.Last48Hours:
					result = "{0:dd-MM-yyyy HH}:00:00/{1:dd-MM-yyyy HH}:00:00";
					result = string.Format(result, DateTime.Now.AddHours(-48), DateTime.Now);
					break;
				case RangeMethod.Last24Hours:
					result = "{0:dd-MM-yyyy HH}:00:00/{1:dd-MM-yyyy HH}:00:00";
					result = string.Format(result, DateTime.Now.AddHours(-24), DateTime.Now);
					break;
			}
			return result;
		}
		#endregion

		#region Static Parse Methods
		public static DateTime ParseFromDate(RangeUri range, string value)
		{
			// These overloads use AppInfo.Culture unless a culture is given. The from and to
			// variants differ only in which half of a preset range they take.
			return ParseDate(range, value, AppInfo.Culture, true);
		}


		public static DateTime ParseFromDate(RangeUri range, string value, string cultureName)
		{
			return ParseDate(range, value, cultureName, true);
		}

		public static DateTime ParseToDate(RangeUri range, string value)
		{
			return ParseDate(range, value, AppInfo.Culture, false);
		}


		public static DateTime ParseToDate(RangeUri range, string value, string cultureName)
		{
			return ParseDate(range, value, cultureName, false);
		}

		internal static DateTime ParseDate(RangeUri range, string value)
		{
			return ParseDate(range, value, AppInfo.Culture, true);
		}

		internal static DateTime ParseDate(RangeUri range, string value, string cultureName)
		{
			return ParseDate(range, value, cultureName, true);
		}

		private static DateTime ParseDate(RangeUri range, string value, string cultureName, bool isFrom)
		{
			// Checks run in order. Any value starting with uppercase T, S or L goes to
			// RelativeRules, so preset names written that way, such as ThisYear or LastMonth, are
			// parsed as relative. Only other preset spellings reach the preset branch. The
			// TryParse result is not checked; d is returned as TryParse left it.
			if (IsRelative(value))
			{
				DateTime d;
				RelativeRules.TryParse(value, range, cultureName, out d);
				return d;
			}
			else if (IsPreset(value))
			{
				string from, to;
				GetRange(GetPreset(value), out from, out to);
				return CoreGlobals.ParseDateTime((isFrom ? from : to), cultureName);
			}
			return CoreGlobals.ParseDateTime(value, cultureName);
		}

		public static RangeMethod GetRange(string from, string to)
		{
			// Classification order: relative, then preset, then open-ended (a blank bound, a from
			// of "min" or a to of "max"), and otherwise custom. A from of "max" or a to of "min"
			// does not count as open-ended here.
			if (IsRelative(from) || IsRelative(to))
			{
				return RangeMethod.Relative;
			}
			if (IsPreset(from) || IsPreset(to))
			{
				return RangeMethod.Preset;
			}
			if (string.IsNullOrEmpty(Strings.Trim(from)) || string.IsNullOrEmpty(Strings.Trim(to)))
			{
				return RangeMethod.OpenEnded;
			}
			if (string.Compare(from, "min", StringComparison.OrdinalIgnoreCase) == 0
				|| string.Compare(to, "max", StringComparison.OrdinalIgnoreCase) == 0)
			{
				return RangeMethod.OpenEnded;
			}
			return RangeMethod.Custom;
		}

		public static bool IsOpenEnded(string value)
		{
			value = Strings.Trim(value);
			return string.IsNullOrEmpty(value)
				|| string.Compare(value, "min", StringComparison.OrdinalIgnoreCase) == 0
				|| string.Compare(value, "max", StringComparison.OrdinalIgnoreCase) == 0;
		}

		public static bool IsRelative(string value)
		{
			// The test is ordinal and case-sensitive, so lowercase words such as "today" are not
			// relative and fall through to the case-insensitive preset check.
			value = Strings.Trim(value);
			return value.StartsWith("T", StringComparison.Ordinal)
				|| value.StartsWith("S", StringComparison.Ordinal)
				|| value.StartsWith("L", StringComparison.Ordinal);
		}

		public static bool IsPreset(string value)
		{
			// Whitespace is stripped and case is ignored, so "this year" matches ThisYear.
			// OpenEnded is excluded, because GetPreset uses it to mean "no preset".
			value = Strings.Trim(value).StripWhitespace();
			RangeMethod method;
			return Enum<RangeMethod>.TryParse(value, true, out method) && method != RangeMethod.OpenEnded;
		}

		public static RangeMethod GetPreset(string value)
		{
			value = Strings.Trim(value).StripWhitespace();
			RangeMethod method;
			return Enum<RangeMethod>.TryParse(value, true, out method) ? method : RangeMethod.OpenEnded;
		}

		/// <summary>
		/// Gets the name of the RangeMethod
		/// </summary>
		///<param name="longName">returns broken or compact name?</param>
		public static string GetPreset(RangeMethod method, bool longName = false)
		{
			return !longName ? method.ToString() : method.ToString().AsBrokenWords();
		}

		/// <summary>
		/// Splits the preset text at "/" into its two bounds. An empty preset, or any failure while
		/// building or splitting it, sets both bounds to null.
		/// </summary>
		public static void GetRange(RangeMethod method, out string from, out string to)
		{
			try
			{
				var tmp = Strings.Trim(GetRange(method));
				if (!string.IsNullOrEmpty(tmp))
				{
					var dates = Strings.Split(tmp, "/", StringSplitOptions.None);
					from = dates[0];
					to = dates[1];
				}
				else
				{
					from = null;
					to = null;
				}
			}
			catch
			{
				from = null;
				to = null;
			}
		}

		/// <summary>
		/// Lowercase tokens accepted by GetScale(string); any method not listed, Default included,
		/// becomes "default".
		/// </summary>
		public static string GetScale(ScaleMethod method)
		{
			switch (method)
			{
				case ScaleMethod.Averaged:
					return "averaged";
				case ScaleMethod.Summed:
					return "summed";
				case ScaleMethod.Beginning:
					return "beginning";
				case ScaleMethod.End:
					return "end";
				case ScaleMethod.High:
					return "high";
				case ScaleMethod.Low:
					return "low";
				case ScaleMethod.Multiplied:
					return "multiplied";
				case ScaleMethod.MissingAmounted:
					return "missing_amounted";
				case ScaleMethod.NonMissingAmounted:
					return "non_missing_amounted";
				case ScaleMethod.And:
					return "and";
				case ScaleMethod.Or:
					return "or";
				case ScaleMethod.None:
					return "none";
			}
			return "default";
		}

		public static ScaleMethod GetScale(string scale)
		{
			if (string.IsNullOrEmpty(scale))
			{
				return ScaleMethod.Default;
			}
			// Each name is matched with InStr at position 1, so extra text after a name is
			// allowed. The first name that matches wins, and unknown text yields Default.
			if (Strings.InStr(scale, "default", true) == 1)
			{
				return ScaleMethod.Default;
			}
			if (Strings.InStr(scale, "averaged", true) == 1)
			{
				return ScaleMethod.Averaged;
			}
			if (Strings.InStr(scale, "summed", true) == 1)
			{
				return ScaleMethod.Summed;
			}
			if (Strings.InStr(scale, "beginning", true) == 1)
			{
				return ScaleMethod.Beginning;
			}
			if (Strings.InStr(scale, "end", true) == 1)
			{
				return ScaleMethod.End;
			}
			if (Strings.InStr(scale, "high", true) == 1)
			{
				return ScaleMethod.High;
			}
			if (Strings.InStr(scale, "low", true) == 1)
			{
				return ScaleMethod.Low;
			}
			if (Strings.InStr(scale, "multiplied", true) == 1)
			{
				return ScaleMethod.Multiplied;
			}
			// "missing_amounted" is tested before "non_missing_amounted", which is safe because
			// the latter does not start with "missing".
			if (Strings.InStr(scale, "missing_amounted", true) == 1)
			{
				return ScaleMethod.MissingAmounted;
			}
			if (Strings.InStr(scale, "non_missing_amounted", true) == 1)
			{
				return ScaleMethod.NonMissingAmounted;
			}
			if (Strings.InStr(scale, "and", true) == 1)
			{
				return ScaleMethod.And;
			}
			if (Strings.InStr(scale, "or", true) == 1)
			{
				return ScaleMethod.Or;
			}
			if (Strings.InStr(scale, "none", true) == 1)
			{
				return ScaleMethod.None;
			}
			return ScaleMethod.Default;
		}

		/// <summary>
		/// Gets the string representation for the specified frequency method enum
		/// </summary>
		public static string GetFrequency(FrequencyMethod method)
		{
			// Minutely5 through Minutely30 are written as "sm:" codes. Those codes parse back as
			// plain Minutely, not as their own members.
			switch (method)
			{
				case FrequencyMethod.Secondly:
					return "secondly";
				case FrequencyMethod.Minutely:
					return "minutely";
				case FrequencyMethod.Hourly:
					return "hourly";
				case FrequencyMethod.Daily:
					return "daily";
				case FrequencyMethod.Weekly:
					return "weekly";
				case FrequencyMethod.Business:
					return "business";
				case FrequencyMethod.Monthly:
					return "monthly";
				case FrequencyMethod.Quarterly:
					return "quarterly";
				case FrequencyMethod.Annually:
					return "annual";
				case FrequencyMethod.Minutely5:
					return "sm:5";
				case FrequencyMethod.Minutely10:
					return "sm:10";
				case FrequencyMethod.Minutely15:
					return "sm:15";
				case FrequencyMethod.Minutely30:
					return "sm:30";
			}
			return "default";
		}

		/// <summary>
		/// Gets the enum for the specified frequency name
		/// </summary>
		public static FrequencyMethod GetFrequency(string frequency)
		{
			// Full names are compared whole and codes by prefix, both ignoring case. Prefixes are
			// tested in order, so "s:" comes before "sm:" and "sh:", and those differ at their
			// second character.
			while (true)
			{
				if (string.IsNullOrEmpty(frequency))
				{
					return FrequencyMethod.Default;
				}
				if (string.Compare(frequency, "default", StringComparison.OrdinalIgnoreCase) == 0)
				{
					return FrequencyMethod.Default;
				}
				if (string.Compare(frequency, "secondly", StringComparison.OrdinalIgnoreCase) == 0
					|| Strings.InStr(frequency, "s:", true) == 1)
				{
					return FrequencyMethod.Secondly;
				}
				if (string.Compare(frequency, "minutely", StringComparison.OrdinalIgnoreCase) == 0
					|| Strings.InStr(frequency, "sm:", true) == 1)
				{
					return FrequencyMethod.Minutely;
				}
				if (string.Compare(frequency, "hourly", StringComparison.OrdinalIgnoreCase) == 0
					|| Strings.InStr(frequency, "sh:", true) == 1)
				{
					return FrequencyMethod.Hourly;
				}
				if (string.Compare(frequency, "daily", StringComparison.OrdinalIgnoreCase) == 0
					|| Strings.InStr(frequency, "d:", true) == 1)
				{
					return FrequencyMethod.Daily;
				}
				if (string.Compare(frequency, "weekly", StringComparison.OrdinalIgnoreCase) == 0
					|| Strings.InStr(frequency, "dw", true) == 1)
				{
					return FrequencyMethod.Weekly;
				}
				if (string.Compare(frequency, "business", StringComparison.OrdinalIgnoreCase) == 0
					|| Strings.InStr(frequency, "db:", true) == 1)
				{
					return FrequencyMethod.Business;
				}
				if (string.Compare(frequency, "monthly", StringComparison.OrdinalIgnoreCase) == 0
					|| Strings.InStr(frequency, "m:", true) == 1
					|| Strings.InStr(frequency, "mm:", true) == 1)
				{
					return FrequencyMethod.Monthly;
				}
				if (string.Compare(frequency, "quarterly", StringComparison.OrdinalIgnoreCase) == 0
					|| Strings.InStr(frequency, "mq:", true) == 1)
				{
					return FrequencyMethod.Quarterly;
				}
				if (string.Compare(frequency, "annual", StringComparison.OrdinalIgnoreCase) == 0
					|| Strings.InStr(frequency, "ma:", true) == 1)
				{
					return FrequencyMethod.Annually;
				}
				// A "q:" prefix is read as Secondly.
				if (Strings.InStr(frequency, "q:", true) == 1)
				{
					return FrequencyMethod.Secondly;
				}
				// "hourly" is matched earlier, so only other H-prefixed strings get here. A comma
				// list retries with its second element: "H,d:1" becomes Daily. An H-prefixed value
				// without a comma is Business. The element is not trimmed, so "H, d:1" with a
				// space matches none of the prefixes.
				if (frequency.StartsWith("H", StringComparison.OrdinalIgnoreCase))
				{
					var tmp = Strings.Split(frequency, ",", StringSplitOptions.None);
					if (tmp.Length > 1)
					{
						frequency = tmp[1];
						continue;
					}
					return FrequencyMethod.Business;
				}
				break;
			}
			// Reached only when no earlier test matched. For example, "SHPK" has no colon after
			// "SH", so it reaches this test and is read as Hourly.
			if (frequency.StartsWith("SHPK", StringComparison.OrdinalIgnoreCase))
			{
				return FrequencyMethod.Hourly;
			}
			if (frequency.StartsWith("SMPK", StringComparison.OrdinalIgnoreCase))
			{
				return FrequencyMethod.Minutely;
			}
			if (frequency.StartsWith("MS", StringComparison.OrdinalIgnoreCase))
			{
				return FrequencyMethod.Monthly;
			}
			return FrequencyMethod.Default;
		}
		#endregion

		#region Static GetSortedDictionary Methods
		/// <summary>
		/// Orders ranges from finest to coarsest frequency, with Business placed between Daily and
		/// Weekly. Ranges of any other frequency are dropped. If none of the ranges has a ranked
		/// frequency, the input is returned as given.
		/// </summary>
		internal static IEnumerable<RangeUri> SortByFrequency(IEnumerable<RangeUri> rangeList)
		{
			var ranges = rangeList.AsArray();
			var sortedDictionary = new SortedDictionary<int, SortedDictionary<int, RangeUri>>();
			foreach (var timeSeriesRange in ranges)
			{
				var rank = timeSeriesRange.FrequencyMethod == FrequencyMethod.Secondly
					? 0
					: (timeSeriesRange.FrequencyMethod == FrequencyMethod.Minutely
					? 1
					: (timeSeriesRange.FrequencyMethod == FrequencyMethod.Hourly
					? 2
					: (timeSeriesRange.FrequencyMethod == FrequencyMethod.Daily
					? 3
					: (timeSeriesRange.FrequencyMethod == FrequencyMethod.Business
					? 4
					: (timeSeriesRange.FrequencyMethod == FrequencyMethod.Weekly
					? 5
					: (timeSeriesRange.FrequencyMethod == FrequencyMethod.Monthly
					? 6
					: (timeSeriesRange.FrequencyMethod == FrequencyMethod.Quarterly
					? 7
					: (timeSeriesRange.FrequencyMethod == FrequencyMethod.Annually ? 8 : -1))))))));
				if (rank > -1)
				{
					if (!sortedDictionary.ContainsKey(rank))
					{
						sortedDictionary.Add(rank, new SortedDictionary<int, RangeUri>());
					}
					// Ranges with the same frequency and Interval share a key, so only the
					// first of such ranges is kept. Within one frequency, entries are ordered
					// by Interval.
					if (!sortedDictionary[rank].ContainsKey(timeSeriesRange.Interval))
					{
						sortedDictionary[rank].Add(timeSeriesRange.Interval, timeSeriesRange);
					}
				}
			}
			// No ranked range: the original array is returned unsorted and without duplicates
			// removed.
			if (sortedDictionary.Count == 0)
			{
				return ranges;
			}
			var list = new List<RangeUri>();
			foreach (var current in sortedDictionary)
			{
				list.AddRange(current.Value.Values);
			}
			return list.ToArray();
		}
		#endregion

		#region Static GetSeconds Methods
		private static int CalSeconds(RangeUri range)
		{
			return CalSeconds(range.FrequencyMethod, range.Interval);
		}

		private static int CalOffsetSeconds(RangeUri range)
		{
			return CalSeconds(range.OffsetMethod, range.OffsetInterval);
		}

		/// <summary>
		/// Converts a sub-daily frequency and count into seconds: Hourly with interval 2 gives
		/// 7200. Every other method gives 1.
		/// </summary>
		private static int CalSeconds(FrequencyMethod method, int interval)
		{
			switch (method)
			{
				case FrequencyMethod.Secondly:
					return interval;
				case FrequencyMethod.Minutely:
					return interval * 60;
				case FrequencyMethod.Hourly:
					return interval * 60 * 60;
			}
			return 1;
		}
		#endregion

		#region Static HandleRange Methods
		/// <summary>
		/// Resolves to one if the rescale method is One
		/// </summary>
		public static string GetRange(IEnumerable<string> rangeList, RescaleMethod rescale)
		{
			// Uses no base range, so the merge starts from RangeUri.GetDefault().
			return GetRange(rangeList, null, rescale);
		}

		/// <summary>
		/// Returns the resulting span of range1 and range2
		/// </summary>
		public static string GetRange(IEnumerable<string> rangeList, string range, RescaleMethod rescale)
		{
			// The base is range when it parses as a range URI, and the default range otherwise.
			// Strings in the list that are not range URIs are ignored.
			var result = new RangeUri(RangeUri.IsRangeUri(range) ? range : RangeUri.GetDefault());
			var strings = rangeList.Where(RangeUri.IsRangeUri).ToArray();
			RangeUri range2 = null;
			switch (rescale)
			{
				case RescaleMethod.First:
					// First and Last throw InvalidOperationException when no valid range string
					// remains.
					range2 = new RangeUri(strings.First());
					break;
				case RescaleMethod.Last:
					range2 = new RangeUri(strings.Last());
					break;
				case RescaleMethod.Min:
					// Min picks the range with the earliest FromDate. The first range is taken
					// even without a from-date, and a later one replaces it only if it has a
					// from-date earlier than the current pick's FromDate.
					foreach (var range3 in strings.Select(rx => new RangeUri(rx)))
					{
						if (range2 == null)
						{
							range2 = range3;
						}
						else if (range3.HasFromDate && range3.FromDate < range2.FromDate)
						{
							range2 = range3;
						}
					}
					break;
				case RescaleMethod.Max:
					foreach (var range3 in strings.Select(rx => new RangeUri(rx)))
					{
						if (range2 == null)
						{
							range2 = range3;
						}
						else if (range3.HasToDate && range3.ToDate > range2.ToDate)
						{
							range2 = range3;
						}
					}
					break;
				case RescaleMethod.MinMax:
					// MinMax spans the earliest from-date and the latest to-date of all ranges,
					// storing the original dates rather than the compared values. If no range has
					// dates, the bounds stay at MaxValue and MinValue when the new range is built.
					var minDate = DateTime.MaxValue;
					var maxDate = DateTime.MinValue;
					foreach (var range3 in strings.Select(rx => new RangeUri(rx)))
					{
						if (range2 == null)
						{
							range2 = range3;
						}
						if (range3.HasFromDate && range3.FromDate < minDate)
						{
							minDate = range3.OriginalFromDate;
						}
						if (range3.HasToDate && range3.ToDate > maxDate)
						{
							maxDate = range3.OriginalToDate;
						}
					}
					if (range2 != null)
					{
						range2 = new RangeUri(range2.Frequency, range2.Scale, minDate, maxDate);
					}
					break;
			}
			if (range2 != null)
			{
				// The base keeps its own frequency and scale unless they are Default. It keeps its
				// own from and to when it has a date or "min"/"max" there, and otherwise takes
				// range2's original text. Example: a default base with "min" and no to keeps "min"
				// and takes range2's to.
				result = new RangeUri(result.FrequencyMethod == FrequencyMethod.Default ? range2.Frequency : result.Frequency, result.ScaleMethod == ScaleMethod.Default ? range2.Scale : result.Scale, result.HasFromDate || string.Compare(result.From, "min", StringComparison.OrdinalIgnoreCase) == 0 ? result.OriginalFrom : range2.OriginalFrom, result.HasToDate || string.Compare(result.To, "max", StringComparison.OrdinalIgnoreCase) == 0 ? result.OriginalTo : range2.OriginalTo);
			}
			return result.GetOriginalUri();
		}
		#endregion

		/// <summary>
		/// Cache for the server-frequency regex, shared by CanHandle and HasTimePart.
		/// </summary>
		private static Regex _ServerFrequencyParser;
		private static Regex ServerFrequencyParser
		{
			get
			{
				// Built from the resource pattern on first use, case-insensitive and single-line,
				// then reused for every later call.
				return _ServerFrequencyParser ?? (_ServerFrequencyParser = new Regex(ResModule.LoadResString("REGEX_SERVERFREQUENCIES"),
					RegexOptions.IgnoreCase | RegexOptions.Singleline));
			}
		}
	}
}
