/*
 * Parses and evaluates a seven-field cron rule: second, minute, hour, day, month, weekday and
 * year. Each field keeps a raw rule string and a CronPart, which caches flags and the sorted list
 * of values that field allows. Every setter ends in InitializeParts, which normalizes the strings
 * and rebuilds the parts before anything reads them. GetNextRuleDate walks a candidate date
 * forward field by field and restarts whenever a field rolls over. GetRuleDates, ToDataTable and
 * ToDataSet call it in a loop over a range. Text comes from GetSimpleDescription and the nested
 * CronDescriptor, and static helpers parse, repair, fill in and condense rule strings and value
 * lists.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Base
{
    /// <summary>
    /// COM sees this class only through the _CronRule interface, because no class interface is
    /// generated. Data-contract serialization carries RuleString, TimeZone and the Options integer;
    /// the per-field properties are left out.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(_CronRule)), Guid("DBE5FDAD-5FBA-4FCE-A1D2-82DDF4BAD397")]
    [Serializable(), DataContract()]
    public class CronRule : IEntity<CronRule>, IReadOnlyEntity<CronRule>, ICloneable<CronRule>, ICopyable<CronRule>, IReplicable, IDataView, _CronRule
    #region "Data Access"

    {

        /// <summary>
        /// With no range given, the span depends on the year field. An incremental or range year
        /// rule uses its first and last allowed years, so "2020-2022" covers all three years. Any
        /// other year rule covers only the current year.
        /// </summary>
        public DataTable ToDataTable()
        {
            if (YearPart.IsIncremental || YearPart.IsRange)
            {
                return ToDataTable(YearPart.FirstInterval, YearPart.LastInterval);
            }
            return ToDataTable(DateTime.Now.Year);
        }

        public DataTable ToDataTable(int year)
        {
            return ToDataTable(year, CronRuleOption.None);
        }

        public DataTable ToDataTable(int year, CronRuleOption options)
        {
            return ToDataTable(year, year, options);
        }

        public DataTable ToDataTable(int fromYear, int toYear)
        {
            return ToDataTable(fromYear, toYear, CronRuleOption.None);
        }

        public DataTable ToDataTable(int fromYear, int toYear, CronRuleOption options)
        {
            // The years become local DateTimes from 1 January 00:00:00 of fromYear to 31 December
            // 23:59:59 of toYear. A match at exactly the start instant is not returned, because
            // each search starts one second after the date it is given.
            return ToDataTable(new DateTime(fromYear, 1, 1, 0, 0, 0, DateTimeKind.Local), new DateTime(toYear, 12, 31, 23, 59, 59, DateTimeKind.Local), options);
        }

        public DataTable ToDataTable(DateTime from, DateTime to)
        {
            return ToDataTable(from, to, CronRuleOption.None);
        }

        public DataTable ToDataTable(DateTime from, DateTime to, CronRuleOption options)
        {
            // The result has one column, "RuleDate", typed as object, and one row per date from
            // GetRuleDates, in ascending order. MinimumCapacity only pre-sizes the table; it does
            // not limit how many rows it can hold.
            var dt = new DataTable { TableName = "CronRule", MinimumCapacity = 100 };
            var dates = GetRuleDates(from, to, options);
            dt.Columns.Add(new DataColumn("RuleDate", typeof(object)));
            foreach (DateTime d in dates)
            {
                DataRow dr = dt.NewRow();
                dr["RuleDate"] = (object)d;
                dt.Rows.Add(dr);
            }
            return dt;
        }

        public DataSet ToDataSet()
        {
            return ToDataSet(DateTime.Now.Year);
        }

        public DataSet ToDataSet(int year)
        {
            return ToDataSet(year, CronRuleOption.None);
        }

        public DataSet ToDataSet(int year, CronRuleOption options)
        {
            return ToDataSet(year, year, options);
        }

        public DataSet ToDataSet(int fromYear, int toYear)
        {
            return ToDataSet(fromYear, toYear, CronRuleOption.None);
        }

        public DataSet ToDataSet(int fromYear, int toYear, CronRuleOption options)
        {
            return ToDataSet(new DateTime(fromYear, 1, 1, 0, 0, 0, DateTimeKind.Local), new DateTime(toYear, 12, 31, 23, 59, 59, DateTimeKind.Local), options);
        }

        public DataSet ToDataSet(DateTime from, DateTime to)
        {
            return ToDataSet(from, to, CronRuleOption.None);
        }

        public DataSet ToDataSet(DateTime from, DateTime to, CronRuleOption options)
        {
            // Builds the same table as ToDataTable and wraps it in a DataSet through AsDataSet, so
            // both forms always list the same dates.
            return ToDataTable(from, to, options).AsDataSet();
        }


        public virtual string ToXml()
        {
            // The serialized text comes from BaseGlobals. Only RuleString, TimeZone and Options
            // are marked for serialization, so Tag is never written out.
            return global::ObteTo.Gdm.Base.BaseGlobals.ConvertToXml(this);
        }

        public virtual void FromXml(string xml)
        {
            // Deserializes into a temporary instance and then calls CopyFrom. CopyFrom takes only
            // RuleString, so this object's TimeZone, Options and Tag keep their current values.
            CopyFrom(global::ObteTo.Gdm.Base.BaseGlobals.ConvertFromXml<CronRule>(xml));
        }

        public virtual string ToJson()
        {
            return global::ObteTo.Gdm.Base.BaseGlobals.ConvertToJson(this);
        }

        public virtual void FromJson(string json)
        {
            // Same path as FromXml: only the rule text from the JSON is applied to this instance.
            CopyFrom(global::ObteTo.Gdm.Base.BaseGlobals.ConvertFromJson<CronRule>(json));
        }


        public CronRule Clone()
        {
            // The new instance starts from the parameterless constructor, so its Options is None
            // whatever this object's Options is. Only the rule text is carried over by CopyTo.
            var c = new CronRule();
            CopyTo(c);
            return c;
        }

        public virtual void CopyFrom(CronRule rule)
        {
            // Assigning RuleString runs SetRule, which resets every field and parses the text
            // again. A null argument throws NullReferenceException here.
            RuleString = rule.RuleString;
        }

        public virtual void CopyTo(CronRule rule)
        {
            // Copies by calling the target's own CopyFrom, so a subclass override of CopyFrom on
            // the target decides what gets copied.
            rule.CopyFrom(this);
        }

        #endregion
        #region "Properties"


        /// <summary>
        /// Each field has a pair of members: a raw rule string and a CronPart. The string setters
        /// go through SetRulePart, so a new value is validated, stored and followed by a rebuild of
        /// every part.
        /// </summary>
        private string _SecondRule;
        /// <summary>
        /// Left out of XML because the full rule is already serialized through RuleString; writing
        /// it here too would store each field twice.
        /// </summary>
        [XmlIgnore()]
        public string SecondRule
        {
            get { return _SecondRule; }
            set { SetRulePart(value, CronRulePart.Second); }
        }
        /// <summary>
        /// Read-only. InitializeParts creates the part the first time and later re-initializes the
        /// same object in place, so a reference taken from this property stays current after the
        /// rule changes.
        /// </summary>
        private CronPart _SecondPart;
        public CronPart SecondPart
        {
            get { return _SecondPart; }
        }
        private string _MinuteRule;
        [XmlIgnore()]
        public string MinuteRule
        {
            get { return _MinuteRule; }
            set { SetRulePart(value, CronRulePart.Minute); }
        }
        private CronPart _MinutePart;
        public CronPart MinutePart
        {
            get { return _MinutePart; }
        }

        private string _HourRule;
        [XmlIgnore()]
        public string HourRule
        {
            get { return _HourRule; }
            set { SetRulePart(value, CronRulePart.Hour); }
        }
        private CronPart _HourPart;
        public CronPart HourPart
        {
            get { return _HourPart; }
        }

        private string _DayRule;
        [XmlIgnore()]
        public string DayRule
        {
            get { return _DayRule; }
            set { SetRulePart(value, CronRulePart.Day); }
        }
        private CronPart _DayPart;
        public CronPart DayPart
        {
            get { return _DayPart; }
        }

        private string _MonthRule;
        [XmlIgnore()]
        public string MonthRule
        {
            get { return _MonthRule; }
            set { SetRulePart(value, CronRulePart.Month); }
        }
        private CronPart _MonthPart;
        public CronPart MonthPart
        {
            get { return _MonthPart; }
        }

        private string _WeekdayRule;
        [XmlIgnore()]
        public string WeekdayRule
        {
            get { return _WeekdayRule; }
            set { SetRulePart(value, CronRulePart.Weekday); }
        }
        private CronPart _WeekdayPart;
        public CronPart WeekdayPart
        {
            get { return _WeekdayPart; }
        }

        private string _YearRule;
        [XmlIgnore()]
        public string YearRule
        {
            get { return _YearRule; }
            set { SetRulePart(value, CronRulePart.Year); }
        }
        private CronPart _YearPart;
        public CronPart YearPart
        {
            get { return _YearPart; }
        }

        /// <summary>
        /// The getter joins the seven normalized field strings into one rule. The setter ignores
        /// SetRule's result: an unparseable rule leaves the defaults from Reset, so the getter then
        /// returns "0 0 0 * * ? *".
        /// </summary>
        [XmlElement(IsNullable = true), DataMember()]
        public string RuleString
        {
            get { return GetRule(); }
            set { SetRule(value); }
        }

        /// <summary>
        /// A time-zone identifier passed to ToTimeZone. It is applied only when HasTimeZone is true
        /// and the IgnoreTimeZone option is absent.
        /// </summary>
        private string _TimeZone;
        [XmlElement(IsNullable = true), DataMember()]
        public string TimeZone
        {
            get { return _TimeZone; }
            set { _TimeZone = value; }
        }

        /// <summary>
        /// Determines if the Cron rule has a TimeZone specified.
        /// </summary>
        [XmlIgnore()]
        public bool HasTimeZone
        {
            // A value made only of whitespace counts as no time zone.
            get { return !string.IsNullOrEmpty(_TimeZone) && Strings.Trim(_TimeZone).Length > 0; }
        }

        /// <summary>
        /// The integer form of Options that is used for XML and data-contract serialization.
        /// Setting it goes through Options, so all parts are rebuilt.
        /// </summary>
        [XmlElement("Options")]
        [DataMember(Name = "Options")]
        public int OptionsAsInt
        {
            get { return (int)Options; }
            set { Options = (CronRuleOption)value; }
        }

        /// <summary>
        /// Determines how parts of the Cron rule are interpreted.
        /// </summary>
        [XmlIgnore()]
        public CronRuleOption Options
        {
            // Setting Options rebuilds every part. The year field's minimum and maximum depend on
            // the QuartzSpecific flag, and range rules are condensed again with the new options.
            get { return _Options; }
            set
            {
                _Options = value;
                InitializeParts();
            }
        }
        private CronRuleOption _Options;

        /// <summary>
        /// Provides a get/set property for storing user-defined data.
        /// </summary>
        [XmlIgnore()]
        public object Tag
        {
            // Caller-owned data. It is not serialized and not copied by CopyFrom or Clone.
            get { return _Tag; }
            set { _Tag = value; }
        }
        private object _Tag;

        #endregion
        #region "Methods"

        /// <summary>
        /// Gets a collection of dates based the Cron rule.
        /// </summary>
        /// <param name="year">The year to calculate dates for.</param>
        public DateTime[] GetRuleDates(int year)
        {
            // Covers one whole calendar year.
            return GetRuleDates(year, CronRuleOption.None);
        }

        /// <summary>
        /// Gets a collection of dates based the Cron rule.
        /// </summary>
        /// <param name="year">The year to calculate dates for.</param>
        /// <param name="options">Options that determine how calculations are performed.</param>
        public DateTime[] GetRuleDates(int year, CronRuleOption options)
        {
            return GetRuleDates(year, year, options);
        }

        /// <summary>
        /// Gets a collection of dates based the Cron rule.
        /// </summary>
        /// <param name="fromYear">The yearb each the calculation begins.</param>
        /// <param name="toYear">The year each the calculation ends.</param>
        public DateTime[] GetRuleDates(int fromYear, int toYear)
        {
            return GetRuleDates(fromYear, toYear, CronRuleOption.None);
        }

        /// <summary>
        /// Gets a collection of dates based the Cron rule.
        /// </summary>
        /// <param name="fromYear">The yearb each the calculation begins.</param>
        /// <param name="toYear">The year each the calculation ends.</param>
        /// <param name="options">Options that determine how calculations are performed.</param>
        public DateTime[] GetRuleDates(int fromYear, int toYear, CronRuleOption options)
        {
            // Unlike the ToDataTable overloads, these bounds are created without a DateTimeKind,
            // so their Kind is Unspecified.
            return GetRuleDates(new DateTime(fromYear, 1, 1), new DateTime(toYear, 12, 31, 23, 59, 59), options);
        }

        /// <summary>
        /// Gets a collection of dates based the Cron rule.
        /// </summary>
        /// <param name="from">The date each the calculation begins.</param>
        /// <param name="to">The date each the calculation ends (inclusive).</param>
        public DateTime[] GetRuleDates(DateTime from, DateTime to)
        {
            return GetRuleDates(from, to, CronRuleOption.None);
        }

        /// <summary>
        /// Gets a collection of dates based the Cron rule.
        /// </summary>
        /// <param name="from">The date each the calculation begins.</param>
        /// <param name="to">The date each the calculation ends (inclusive).</param>
        /// <param name="options">Options that determine how calculations are performed.</param>
        public DateTime[] GetRuleDates(DateTime from, DateTime to, CronRuleOption options)
        {
            // Reset the date milli
            from = from.ResetMillisecond();
            // Both bounds are cut to whole seconds, the same precision GetNextRuleDate produces,
            // so the comparisons below are consistent.
            to = to.ResetMillisecond();

            // Convert those based on the timezone specified, unless iti is
            // null and we assume teh dates are already in the right timezone
            if (HasTimeZone && !options.HasFlag(CronRuleOption.IgnoreTimeZone))
            {
                // The options argument controls only this conversion. The search itself, inside
                // GetNextRuleDate, reads the instance Options.
                from = from.ToTimeZone(_TimeZone);
                to = to.ToTimeZone(_TimeZone);
            }

            // An empty range, where from equals to, or a reversed range gives an empty array
            // rather than an exception.
            if ((from >= to))
            {
                return new DateTime[0];
            }

            // The cursor starts at from. Because every search begins one second after the cursor,
            // from itself is never returned.
            DateTime date = from;

            // Create the initial capacity to the bare minimum
            // wouldbt want every occurences, unless you're demented
            // and want to crush your system...
            var result = new List<DateTime>(300);

            // The private overload is given a null time zone because the bounds were already
            // converted above.
            while (date < to)
            {
                // Store the date, perform test for infinite loops
                DateTime nextDate = date;

                // Get the the next valid date are the result and continue
                date = GetNextRuleDate(date, null);

                // If something went a little off course, stop
                if ((date <= nextDate) || (date > to) || date.IsMinOrMax())
                {
                    // Stops when there is no forward progress, when the date is past to, or when
                    // the search fails. DateTime.MinValue, returned on failure, is also no later
                    // than the previous date, so the first test catches it too.
                    break;
                }
                // Only dates after to end the loop, so an occurrence exactly at to is included.
                result.Add(date);
            }
            return result.ToArray();
        }

        /// <summary>
        /// Determines if the Cron rule has expired.
        /// </summary>
        public bool HasExpired()
        {
            // Tests against the current local time.
            return HasExpired(DateTime.Now);
        }

        /// <summary>
        /// Determines if the Cron rule has expired.
        /// </summary>
        /// <param name="value">The vale to test.</param>
        public bool HasExpired(DateTime value)
        {
            // Expired means the next occurrence comes back earlier than value. Without a time-zone
            // shift, the only such result is the DateTime.MinValue that GetNextRuleDate returns
            // when no sensible next date exists.
            return !(GetNextRuleDate(value) >= value);
        }

        /// <summary>
        /// Gets the occurence of the next date specified by the rule.
        /// </summary>
        /// <param name="value">The relative Date specified by the rule.</param>
        public DateTime GetNextRuleDate(DateTime value)
        {
            // Converts the value into this rule's own time zone when one is set.
            return GetNextRuleDate(value, _TimeZone);
        }

        /// <summary>
        /// Each SetRuleX step moves result forward to a value its field allows and returns a
        /// TriState. True means the field matched in place. Default means it rolled over and reset
        /// the lower fields, so the loop starts again from seconds. False means there is no usable
        /// date. The search ends only when the year step returns True. Example, rule "0 30 9 * * ?
        /// *" from 10:00:00: minute moves to 10:30, hour finds no hour of at least 10 and rolls to
        /// 09:00 the next day, minute moves to 09:30, and every field then returns True.
        /// </summary>
        private DateTime GetNextRuleDate(DateTime value, string timeZone)
        {
            // Add one second to the date, so if it is the same date that is passed
            // is is accepted as the occurence.
            value = value.AddSeconds(1d).ResetMillisecond();

            // Take a date as the argument that are performing
            // the test against...
            if (HasTimeZone && !Options.HasFlag(CronRuleOption.IgnoreTimeZone))
            {
                // The zone comes from the argument, not from _TimeZone. GetRuleDates passes null
                // here because it converts its bounds itself.
                value = value.ToTimeZone(timeZone);
            }

            // Hope we don't need this
            DateTime result = value;

            // Set once a date matching every part has been found
            bool retVal = false;

            while (!retVal)
            {
                // Safety measure
                if (result.IsMinOrMax())
                {
                    return DateTime.MinValue;
                }

                // Update the 'seconds' from the current value to
                // the next applicable one.
                var trueval = SetRuleSecond(ref result);
                // Seconds come first because every higher step resets lower fields. Checking from
                // the smallest unit upward means each restart re-validates everything below the
                // field that changed.
                if (trueval != TriState.Default)
                {
                    if (trueval == TriState.False)
                    {
                        // If false is returned, their is no
                        // SENSIBLE next date.
                        return DateTime.MinValue;
                    }

                    // Update the 'Minute' from the current value to
                    // the next applicable one.
                    trueval = SetRuleMinute(ref result);
                    if (trueval != TriState.Default)
                    {
                        if (trueval == TriState.False)
                        {
                            // If false is returned, their is no
                            // SENSIBLE next date.
                            return DateTime.MinValue;
                        }

                        // Update the 'Hour' from the current value to
                        // the next applicable one.
                        trueval = SetRuleHour(ref result);
                        if (trueval != TriState.Default)
                        {
                            if (trueval == TriState.False)
                            {
                                // If false is returned, their is no
                                // SENSIBLE next date.
                                return DateTime.MinValue;
                            }

                            // Standard "Day" or "Weekday"
                            if (_DayPart.IsSpecified)
                            {
                                // Update the 'Day' from the current value to
                                // the next applicable one.
                                trueval = SetRuleDay(ref result);
                                if (trueval == TriState.Default)
                                {
                                    // Day matches, but not month or year
                                    continue;
                                }
                                if (trueval == TriState.False)
                                {
                                    // If false is returned, their is no
                                    // SENSIBLE next date.
                                    return DateTime.MinValue;
                                }
                            }
                            else if (_WeekdayPart.IsSpecified)
                            {
                                // Update the 'Weekday' from the current value to
                                // the next applicable one.
                                trueval = SetRuleWeekday(ref result);
                                if (trueval == TriState.Default)
                                {
                                    // Weekday matches but not month or year
                                    continue;
                                }
                                if (trueval == TriState.False)
                                {
                                    // If false is returned, their is no
                                    // SENSIBLE next date.
                                    return DateTime.MinValue;
                                }
                            }

                            // Quick Safety Test
                            if (result.IsMinOrMax())
                            {
                                return DateTime.MinValue;
                            }

                            // Update the 'Month' from the current value to
                            // the next applicable one.
                            trueval = SetRuleMonth(ref result);
                            // Month is checked after the day or weekday step. A day roll-over can
                            // move into a new month, and a new month must be checked against the
                            // month field.
                            if (trueval != TriState.Default)
                            {
                                if (trueval == TriState.False)
                                {
                                    // If false is returned, their is no
                                    // SENSIBLE next date.
                                    return DateTime.MinValue;
                                }

                                // Update the 'Year' from the current value to
                                // the next applicable one.
                                trueval = SetRuleYear(ref result);
                                // Year is checked last, so reaching True here means every field
                                // agreed on the same candidate.
                                if (trueval != TriState.Default)
                                {
                                    if (trueval == TriState.False)
                                    {
                                        // If false is returned, their is no
                                        // SENSIBLE next date.
                                        return DateTime.MinValue;
                                    }

                                    // If we get here, we'll exit the loop...
                                    retVal = true;
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Determines if the specified Cron rule is a valid occurence.
        /// </summary>
        /// <param name="value">The date to validate the Cron rule against.</param>
        public bool IsApplicable(DateTime value)
        {
            // Reset the Millesecond from the specified date, we won't
            value = value.ResetMillisecond();

            // Safety measure before going down the road...
            if (value.IsMinOrMax())
            {
                // After this guard, the method steps back one second and asks for the next
                // occurrence. GetNextRuleDate starts one second later, so value itself is the
                // first candidate. Example: with a rule firing at 09:30:00, IsApplicable(09:30:00)
                // searches from 09:29:59 + 1s, gets 09:30:00 back, and returns true.
                return false;
            }

            // Get the next applicable date less one second
            DateTime nextDate = GetNextRuleDate(value.AddSeconds(-1d));

            // The values below are true if it a valid occurence
            return !nextDate.IsMinOrMax() && nextDate.Equals(value);
        }

        private TriState SetRuleYear(ref DateTime result)
        {
            // ITS A YEAR RULE!!!!
            int[] intervals = _YearPart.GetIntervals(result.Year);
            int firstInterval = result.Year;
            int lastInterval;

            if (intervals.Length > 0)
            {
                lastInterval = firstInterval;
                firstInterval = intervals.First();
            }
            else
            {
                // No allowed year remains, so no later date can ever match.
                return TriState.False;
            }

            // The first allowed year is later than the current one. For example, with allowed year
            // {2030} and a 2028 date, result moves to 1 January 2030 with ResetTime, and Default
            // makes the lower fields start again from there.
            if ((firstInterval != lastInterval))
            {
                result = result.SetDate(firstInterval, 1, 1).ResetTime();
                return TriState.Default;
            }
            result = result.SetYear(firstInterval);
            return TriState.True;
        }

        private TriState SetRuleMonth(ref DateTime result)
        {
            // ITS A MONTH RULE!!!!
            var intervals = _MonthPart.GetIntervals(result.Month);
            int firstInterval = result.Month;
            int year = result.Year;
            int lastInterval = -1;

            if (intervals.Length > 0)
            {
                lastInterval = firstInterval;
                firstInterval = intervals.First();
            }
            else
            {
                // No allowed month remains this year, so the first allowed month of next year is
                // used. For example, with months {3,9} and an October date, result moves to 1
                // March of the following year.
                firstInterval = _MonthPart.FirstInterval;
                year += 1;

                // Going past the largest year DateTime can hold means there is no sensible next
                // date.
                if (year > DateTime.MaxValue.Year)
                {
                    return TriState.False;
                }
            }

            // The -1 default guarantees a mismatch after a year wrap, so that case always returns
            // Default.
            if ((firstInterval != lastInterval))
            {
                result = result.SetDate(year, firstInterval, 1).ResetTime();
                return TriState.Default;
            }
            else
            {
                result = result.SetMonth(firstInterval);
                return TriState.True;
            }
        }

        /// <summary>
        /// Handles three weekday forms: "nL", the last weekday n of the month; "n#k", the k-th
        /// weekday n; and a plain list. Weekdays are numbered Sunday = 1 to Saturday = 7, from
        /// DayOfWeek + 1, which matches GetWeekdayIndex.
        /// </summary>
        private TriState SetRuleWeekday(ref DateTime result)
        {

            int firstInterval;
            int day = result.Day;
            int month = result.Month;

            // ITS A WEEKDAY RULE!!!!
            if (_WeekdayPart.Rule.EndsWith("L", StringComparison.Ordinal))
            {
                //day in month given weekday
                firstInterval = _WeekdayPart.FirstInterval == 0 ? 7 : _WeekdayPart.FirstInterval;
                //get the number of days in the specified month
                int daysInMonth = DateTime.DaysInMonth(result.Year, month);

                //get the offset to scale by
                int offset = ((int)(result.DayOfWeek)) + 1;
                // The days forward from today to the target weekday. For example, Monday (2) to
                // Friday (6) is 4, and Friday to Monday is 2 + (7 - 6) = 3.
                int weekSpan = 0;
                if ((offset < firstInterval))
                {
                    weekSpan = firstInterval - offset;
                }
                else if (offset > firstInterval)
                {
                    weekSpan = firstInterval + (7 - offset);
                }

                // past the maximum
                if (((day + weekSpan) > daysInMonth))
                {
                    // The target weekday no longer fits in this month, so the search restarts from
                    // the 1st of the next month.
                    result = result.SetDay(1).ResetTime().AddMonths(1);
                    return TriState.Default;
                }

                // move up a week until we get above the date
                while (((day + weekSpan + 7) <= daysInMonth))
                {
                    // Adds whole weeks while another week still fits. Example: on Monday the 10th
                    // of a 31-day month with rule "6L", weekSpan grows 4, 11, 18, and the date
                    // lands on the 28th.
                    weekSpan = weekSpan + 7;
                }

                // increment
                day = day + weekSpan;

                // A zero span means today is already the last such weekday, so the code falls
                // through and returns True.
                if (weekSpan > 0)
                {
                    result = result.ResetTime().SetDate(result.Year, month, day);
                    return TriState.Default;
                }
            }
            else if (_WeekdayPart.Rule.Contains("#"))
            {
                //day in month given weekday
                firstInterval = Math.Abs(_WeekdayPart.FirstInterval);

                //get the number of days in the specified month
                int daysInMonth = DateTime.DaysInMonth(result.Year, month);

                //get the offset to the first instance given
                int offset = ((int)(result.DayOfWeek)) + 1;
                int weekSpan = 0;
                if ((offset < firstInterval))
                {
                    weekSpan = firstInterval - offset;
                }
                else if (offset > firstInterval)
                {
                    weekSpan = firstInterval + (7 - offset);
                }

                // Records whether the date moved onto the weekday. A pure weekday move with no
                // week shift still has to return Default.
                bool weekdayInc = (weekSpan > 0);

                day = day + weekSpan;

                // weekOfMonth is the week of the month that day falls in, rounded up. For example, day 10
                // gives 2. With k = 3 the date moves one more week, to day 17.
                int weekOfMonth = (day / 7);
                if ((day % 7) > 0)
                {
                    weekOfMonth = weekOfMonth + 1;
                }
                // Moves by whole weeks to the k-th occurrence. A negative span means that
                // occurrence has already passed this month. Example, "3#2" on Monday the 10th: the
                // date moves to the 11th, which is week 2, the span is 0, and the next pass
                // returns True.
                weekSpan = ((_WeekdayPart.LastInterval - weekOfMonth) * 7);
                day = (day + weekSpan);

                // need to add this mainly for saturday... since it begins at one.
                // when past the max
                if ((weekSpan < 0) || (day > daysInMonth))
                {
                    result = result.SetDay(1).ResetTime().AddMonths(1);
                    return TriState.Default;
                }

                if (weekSpan > 0 || weekdayInc)
                {
                    result = result.ResetTime().SetDate(result.Year, month, day);
                    return TriState.Default;
                }
            }
            else
            {
                // Plain weekday list. It picks the first allowed weekday at or after today, or
                // wraps to the first allowed weekday of the next week.
                firstInterval = _WeekdayPart.FirstInterval;

                //get the number of days in the specified month
                int daysInMonth = DateTime.DaysInMonth(result.Year, month);

                //get the offset to the first instance given
                int offset = ((int)result.DayOfWeek) + 1;
                int weekSpan = 0;

                // Example: allowed {2,4} on a Thursday (5). No allowed weekday is at or after 5,
                // so the code keeps FirstInterval 2, and weekSpan becomes 2 + (7 - 5) = 4, the
                // next Monday.
                int[] intervals = _WeekdayPart.GetIntervals(offset);
                if (intervals.Length > 0)
                {
                    firstInterval = intervals.First();
                }

                if ((offset < firstInterval))
                {
                    weekSpan = firstInterval - offset;
                }
                if (offset > firstInterval)
                {
                    weekSpan = firstInterval + (7 - offset);
                }

                // need to add this mainly for saturday... since it begins at one.
                // when past the max
                if ((day + weekSpan) > daysInMonth)
                {
                    result = result.SetDay(1).ResetTime().AddMonths(1);
                    return TriState.Default;
                }

                if (weekSpan > 0)
                {
                    result = result.ResetTime().SetDate(result.Year, month, day + weekSpan);
                    return TriState.Default;
                }
            }
            // Reached only when no move was needed, so today already satisfies the weekday rule.
            result = result.SetDay(day);
            return TriState.True;
        }

        /// <summary>
        /// Handles four day forms: "L" for the last day, "LW" for the last weekday, "nW" for the
        /// weekday nearest day n, and a list of days. lastInterval stays -1, and month is compared
        /// with startMonth, so that any move to another day or month returns Default.
        /// </summary>
        private TriState SetRuleDay(ref DateTime result)
        {
            int[] intervals = _DayPart.GetIntervals(result.Day);
            int firstInterval = result.Day;
            int month = result.Month;
            int startMonth = month;
            int lastInterval = -1;

            // ITS A DAY RULE!!!!
            if (_DayPart.Rule.StartsWith("L", StringComparison.Ordinal))
            {

                // For LW, the nearest weekday to the month's last day comes from
                // NearestWeekdayOfMonth. If that date is already behind result, the search moves
                // to the next month.
                if (_DayPart.Rule.EndsWith("W", StringComparison.Ordinal))
                {
                    lastInterval = firstInterval;
                    firstInterval = DateTime.DaysInMonth(result.Year, month);

                    DateTime day = result.SetDate(result.Year, month, firstInterval).NearestWeekdayOfMonth();
                    if (day < result)
                    {
                        firstInterval = 1;
                        month += 1;
                    }
                    else
                    {
                        firstInterval = day.Day;
                    }
                }
                else
                {
                    // Plain "L" targets the last day of the current month. Being on that day
                    // already returns True.
                    lastInterval = firstInterval;
                    firstInterval = DateTime.DaysInMonth(result.Year, month);
                }
            }
            else if (_DayPart.Rule.EndsWith("W", StringComparison.Ordinal))
            {

                lastInterval = firstInterval;
                firstInterval = _DayPart.FirstInterval;

                // When day n does not exist in this month, firstInterval stays n and month is
                // unchanged. The block below then sees n exceeding the month length and moves to
                // the 1st of the next month.
                if (firstInterval <= DateTime.DaysInMonth(result.Year, month))
                {
                    DateTime day = result.SetDate(result.Year, month, firstInterval).NearestWeekdayOfMonth();
                    if (day < result)
                    {
                        firstInterval = _DayPart.FirstInterval;
                        month += 1;
                    }
                    else
                    {
                        firstInterval = day.Day;
                    }
                }

            }
            else if (intervals.Length > 0)
            {
                lastInterval = firstInterval;
                firstInterval = intervals.First();

                // If say Feb was selection and 30 was specified...
                // its automatically advances into the following month
                // given rule, a '28' wouldbt necessarily advance into 
                // march
                if ((firstInterval > DateTime.DaysInMonth(result.Year, month)))
                {
                    firstInterval = _DayPart.FirstInterval;
                    month += 1;
                }
            }
            else
            {
                // No allowed day remains this month, so the first allowed day of the next month is
                // used. For example, {15} from 20 January moves to 15 February.
                firstInterval = _DayPart.FirstInterval;
                month += 1;
            }

            if (firstInterval != lastInterval || month != startMonth)
            {
                // After December, the date goes to 1 January of the next year rather than to the
                // allowed day. The next pass of the search finds that day.
                if (month > 12)
                {
                    result = result.SetDate(result.Year + 1, 1, 1);
                }
                else if (firstInterval > DateTime.DaysInMonth(result.Year, month))
                {
                    // The chosen day does not exist in the target month either, so the search
                    // starts again from the 1st of the month after it.
                    month += 1;
                    result = (month > 12) ? result.SetDate(result.Year + 1, 1, 1) : result.SetDate(result.Year, month, 1);
                }
                else
                {
                    result = result.SetDate(result.Year, month, firstInterval);
                }

                result = result.ResetTime();
                return TriState.Default;
            }
            result = result.SetDay(firstInterval);
            return TriState.True;
        }

        /// <summary>
        /// Allowed hours from the current hour on. If none remain, the first allowed hour on the
        /// next day is used, and lastInterval -1 forces Default.
        /// </summary>
        private TriState SetRuleHour(ref DateTime result)
        {
            int[] intervals = _HourPart.GetIntervals(result.Hour);
            int firstInterval = result.Hour;
            int lastInterval = -1;

            // ITS A HOUR RULE!!!!
            if (intervals.Length > 0)
            {
                lastInterval = firstInterval;
                firstInterval = intervals.First();
            }
            else
            {
                firstInterval = _HourPart.FirstInterval;
                result = result.AddDays(1d);
            }

            if (firstInterval != lastInterval)
            {
                // Minutes and seconds are zeroed, so the lower fields are searched from the start
                // of the new hour.
                result = result.SetTime(firstInterval, 0, 0);
                if (result.Hour != firstInterval && firstInterval != 24)
                {
                    //-- Incase we are in transition we want to run at the first available hour
                    result = result.AddHours(1d);
                }
                return TriState.Default;
            }
            else
            {
                result = result.SetHour(firstInterval);
                return TriState.True;
            }
        }

        private TriState SetRuleMinute(ref DateTime result)
        {
            // ITS A MINUTE RULE!!!!
            int[] intervals = _MinutePart.GetIntervals(result.Minute);
            // Same scheme as the hour step, one level lower: if no allowed minute remains in this
            // hour, the search moves into the next hour.
            int firstInterval = result.Minute;
            int lastInterval = -1;

            if (intervals.Length > 0)
            {
                lastInterval = firstInterval;
                firstInterval = intervals.First();
            }
            else
            {
                //have to account for time shift here too, otherwise it
                //will fall into an infinite loop
                int hour = result.AddHours(1d).Hour;

                // Example: minutes {0,30} at 10:45. No allowed minute is 45 or later, so the time
                // moves to 11:45 and then, below, to 11:00:00 with Default.
                firstInterval = _MinutePart.FirstInterval;
                result = result.AddHours(1d);
                //-- Incase we are in transition we want to run at the first available hour
                if (result.Hour != hour && hour != 24)
                {
                    result = result.AddHours(1d);
                }
            }

            if (firstInterval != lastInterval)
            {
                // ResetSecond restarts the second search at zero within the new minute.
                result = result.SetMinute(firstInterval).ResetSecond();
                return TriState.Default;
            }
            else
            {
                result = result.SetMinute(firstInterval);
                return TriState.True;
            }
        }

        /// <summary>
        /// Returns True even when it moved into the next minute. The minute step runs next in the
        /// same pass and validates that carry anyway.
        /// </summary>
        private TriState SetRuleSecond(ref DateTime result)
        {
            // ITS A SECOND RULE!!!!
            int[] intervals = _SecondPart.GetIntervals(result.Second);
            int firstInterval;

            if (intervals.Length > 0)
            {
                firstInterval = intervals.First();
            }
            else
            {
                firstInterval = _SecondPart.FirstInterval;
                result = result.AddMinutes(1d);
            }

            result = result.SetSecond(firstInterval);
            return TriState.True;
        }

        #endregion
        #region "Overrides & Operators"

        /// <summary>
        /// Same text as ToString(format) with a format that is neither "T", "D" nor "S".
        /// </summary>
        public override string ToString()
        {
            return GetSimpleDescription();
        }

        public string ToString(CronRulePart part)
        {
            return GetSimpleDescription(part);
        }

        public string ToString(string format)
        {
            // "T" gives the trigger summary with the next run time, and "D" gives the full
            // CronDescriptor sentence, both case-insensitive. "S" gives the short text with
            // abbreviated names; anything else gives the unabbreviated short text.
            if (string.Compare(format, "T", StringComparison.OrdinalIgnoreCase) == 0)
            {
                return GetTriggerDescription();
            }

            if (string.Compare(format, "D", StringComparison.OrdinalIgnoreCase) == 0)
            {
                return new CronDescriptor(this).GetDescription();
            }

            return GetSimpleDescription(Strings.Trim(format).ToUpper().Equals("S"));
        }

        public string ToString(string format, CronRulePart part)
        {
            // With any format other than "D", the format is ignored and the short text for the
            // part is returned.
            if (string.Compare(format, "D", StringComparison.OrdinalIgnoreCase) == 0)
            {
                return new CronDescriptor(this).GetDescription(part);
            }
            return ToString(part);
        }

        #endregion
        #region "Interpretation"

        /// <summary>
        /// Builds the short sentence. Exceptions, such as a one-time rule whose values make no
        /// valid date, fall back to resource string 101.
        /// </summary>
        private string GetSimpleDescription(bool abbreviate = false)
        {
            try
            {
                var builder = new StringBuilder(512);

                if (!IsOneTime())
                {
                    if (HourPart.IsSpecified || MinutePart.IsSpecified || SecondPart.IsSpecified)
                    {
                        // When hour, minute and second each have one value, one clock time is
                        // written; seconds are shown only when they are not zero. The 1 January
                        // date only carries the time.
                        if (HourPart.IsSpecific && MinutePart.IsSpecific && SecondPart.IsSpecific)
                        {
                            var time = new DateTime(DateTime.Today.Year, 1, 1, HourPart.Value, MinutePart.Value, SecondPart.Value, DateTimeKind.Local);
                            builder.AppendFormat(time.Second == 0 ? "At {0:HH:mm tt}" : "At {0:HH:mm:ss tt}", time);
                        }
                        else
                        {
                            builder.Append(GetSimpleDescription(CronRulePart.Second));
                            builder.Append(", " + GetSimpleDescription(CronRulePart.Minute));
                            builder.Append(", " + GetSimpleDescription(CronRulePart.Hour));
                        }
                    }
                    else
                    {
                        // With hour, minute and second all "?", the time is given as midnight.
                        builder.Append("At 00:00 AM");
                    }

                    // Describes the weekday rule when it is specified, otherwise the day rule.
                    // This mirrors the search in GetNextRuleDate.
                    builder.Append(", " + GetSimpleDescription(WeekdayPart.IsSpecified ? CronRulePart.Weekday : CronRulePart.Day, abbreviate));

                    if (!MonthPart.IsAll)
                    {
                        builder.Append(", " + GetSimpleDescription(CronRulePart.Month, abbreviate));
                    }

                    if (!YearPart.IsAll)
                    {
                        builder.Append(", " + GetSimpleDescription(CronRulePart.Year));
                    }
                }
                else
                {
                    // A one-time rule, where no field has more than one value, is written as a
                    // full date. An unspecified year becomes the current year. Because Value is 0
                    // for an empty part, an empty month or day throws here and ends up in the
                    // catch.
                    var date = new DateTime(YearPart.IsSpecified ? YearPart.Value : DateTime.Now.Year, MonthPart.Value, DayPart.Value, HourPart.Value, MinutePart.Value, SecondPart.Value, DateTimeKind.Local);
                    builder.AppendFormat(date.Second == 0 ? "At {0:HH:mm tt 'on' dddd, MMMM dd, yyyy}" : "At {0:HH:mm:ss tt 'on' dddd, MMMM dd, yyyy}", date);
                }

                // Adds the final period and sentence case. An empty builder falls back to the raw
                // rule text.
                return builder.Length > 0 ? (builder.ToString() + ".").ToSentenceCase() : RuleString;
            }
            catch
            {
                return ResModule.LoadResString(101);
            }
        }

        private string GetTriggerDescription()
        {
            DateTime dt = DateTime.Now;
            var nextRun = GetNextRuleDate(dt);
            // This also covers the DateTime.MinValue that GetNextRuleDate returns when no next
            // date exists.
            if (nextRun < dt)
            {
                return "Schedule has expired";
            }

            var builder = new StringBuilder(512);

            // The checks run from the finest unit upward, and the first match wins; each Is...
            // method already excludes the finer categories before it.
            if (IsSecondly())
            {
                builder.Append("Scheduled secondly. ");
            }
            else if (IsMinutely())
            {
                builder.Append("Scheduled minutely. ");
            }
            else if (IsHourly())
            {
                builder.Append("Scheduled hourly. ");
            }
            else if (IsDaily())
            {
                builder.Append("Scheduled daily. ");
            }
            else if (IsWeekly())
            {
                builder.Append("Scheduled weekly. ");
            }
            else if (IsMonthly())
            {
                builder.Append("Scheduled monthly. ");
            }
            else if (IsYearly())
            {
                builder.Append("Scheduled yearly. ");
            }
            else if (IsOneTime())
            {
                builder.Append("Scheduled one time. ");
            }

            builder.AppendFormat("Next run at ");
            // Seconds are shown in the next-run time only for rules that fire more than once a
            // minute.
            builder.AppendFormat(IsSecondly() ? "{0:HH:mm:ss tt 'on' dddd, MMMM dd, yyyy}" : "{0:HH:mm tt 'on' dddd, MMMM dd, yyyy}", nextRun);

            return builder.ToString();
        }

        /// <summary>
        /// Returns a phrase for one field, or null when the part has no CronPart or none of its
        /// cases match. The branches are tested in order, so a rule that is both specific and a
        /// range is described as specific.
        /// </summary>
        private string GetSimpleDescription(CronRulePart part, bool abbreviate = false)
        {
            CronPart cp = GetCronPart(part);
            if (cp == null) return null;

            switch (cp.Part)
            {
                case CronRulePart.Second:
                case CronRulePart.Minute:
                case CronRulePart.Hour:
                    if (cp.IsAll) return "every " + cp.Part.ToString().ToLower();
                    if (cp.IsSpecific) return string.Format("at {0} {1}", cp.Value, cp.Part.ToString().ToLower());
                    // StepInterval is the gap between the first two allowed values. For example,
                    // minutes "0/15" give 0, 15, 30 and 45, so the phrase is "every 15 minutes".
                    if (cp.IsIncremental) return string.Format("every {0} {1}s", cp.StepInterval, cp.Part.ToString().ToLower());
                    if (cp.IsRange) return "at " + GetRangeText(cp.Rule, cp.Part, false) + " " + cp.Part.ToString().ToLower() + "s";
                    break;

                case CronRulePart.Day:
                    if (cp.IsAll || cp.IsUnspecified) return "every day";
                    if (cp.IsSpecific && cp.IsSpecial == false) return string.Format("on day {0} of the month", cp.Value);
                    if (cp.IsIncremental) return string.Format("every {0} days", cp.StepInterval);
                    if (cp.IsRange && cp.IsSpecial == false) return "on days " + GetRangeText(cp.Rule, cp.Part, false) + " of the month";
                    if (cp.IsSpecial)
                    {
                        // Every special day rule other than "L" and "LW" is treated as "nW", and
                        // FirstInterval supplies n.
                        if ((cp.Rule.Equals("L"))) return "on the last day of the month";
                        if (!cp.Rule.Equals("LW"))
                        {
                            return "on the nearest weekday to the " + cp.FirstInterval.ToSuffixedString() + " of the month";
                        }
                        return "on the last weekday of the month";
                    }
                    break;

                case CronRulePart.Weekday:
                    if (cp.IsAll || cp.IsUnspecified) return "every day";
                    if (cp.IsSpecific && cp.IsSpecial == false) return "on " + GetWeekdayDisplayName(cp.Value, abbreviate);
                    if (cp.IsIncremental) return string.Format("every {0} days of the week", cp.StepInterval);
                    if (cp.IsRange && cp.IsSpecial == false) return "on " + GetRangeText(cp.Rule, cp.Part, abbreviate);
                    if (cp.IsSpecial)
                    {
                        string rule = cp.Rule;
                        if (rule.Contains("#"))
                        {
                            // "n#k" reads k from after the '#' and the weekday n from before it,
                            // for example "on the 3rd <weekday> of the month".
                            return "on the " + CoreGlobals.ParseInteger(rule.Substring(rule.IndexOf("#", StringComparison.Ordinal) + 1)).ToSuffixedString() + " " + GetWeekdayDisplayName(CoreGlobals.ParseInteger(rule.Substring(0, rule.IndexOf("#", StringComparison.Ordinal))), abbreviate) + " of the month";
                        }
                        if (rule.Equals("L"))
                        {
                            // A bare "L" is shown as weekday 7, matching the search step, which
                            // treats its 0 as 7.
                            return "on the last " + GetWeekdayDisplayName(7, abbreviate) + " of the month";
                        }
                        if (rule.Contains("L"))
                        {
                            rule = rule.Replace("L", string.Empty);
                            return "on the last " + GetWeekdayDisplayName(CoreGlobals.ParseInteger(rule), abbreviate) + " of the month";
                        }
                    }
                    break;

                case CronRulePart.Month:
                    if (cp.IsAll) return "every month";
                    if (cp.IsSpecific) return "in " + GetMonthDisplayName(cp.Value, abbreviate);
                    if (cp.IsIncremental) return string.Format("every {0} months", cp.StepInterval);
                    if (cp.IsRange) return "in " + GetRangeText(cp.Rule, cp.Part, abbreviate);
                    break;

                case CronRulePart.Year:
                    if (cp.IsAll) return "every year";
                    if (cp.IsSpecific) return string.Format("in {0}", cp.Value);
                    if (cp.IsIncremental) return string.Format("every {0} years", cp.StepInterval);
                    if (cp.IsRange) return "in " + GetRangeText(cp.Rule, cp.Part, false);
                    break;

                default:
                    return cp.Rule;
            }

            return null;
        }

        private static string GetRangeText(string rule, CronRulePart part, bool abbreviate = false)
        {
            // Splits the rule on commas. For month and weekday rules, each number, name or "a-b"
            // pair becomes display names; for other parts the text is kept as it is.
            var elements = rule.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            StringBuilder builder = new StringBuilder(512);

            switch (part)
            {
                case CronRulePart.Month:
                    for (int i = 0; i < elements.Length; i++)
                    {
                        string element = elements[i];
                        if (Information.IsNumeric(element))
                        {
                            element = GetMonthDisplayName(CoreGlobals.ParseInteger(element), abbreviate);
                        }
                        else if (element.Contains("-"))
                        {
                            element = GetMonthDisplayName(element.Substring(0, element.IndexOf("-", StringComparison.Ordinal)), abbreviate) + "-" + GetMonthDisplayName(element.Substring(element.IndexOf("-", StringComparison.Ordinal) + 1), abbreviate);
                        }
                        else
                        {
                            element = GetMonthDisplayName(element, abbreviate);
                        }
                        elements[i] = element;
                    }
                    break;

                case CronRulePart.Weekday:
                    for (int i = 0; i < elements.Length; i++)
                    {
                        string element = elements[i];
                        if ((Information.IsNumeric(element)))
                        {
                            element = GetWeekdayDisplayName(CoreGlobals.ParseInteger(element), abbreviate);
                        }
                        else if (element.Contains("-"))
                        {
                            element = GetWeekdayDisplayName(element.Substring(0, element.IndexOf("-", StringComparison.Ordinal)), abbreviate) + "-" + GetWeekdayDisplayName(element.Substring(element.IndexOf("-", StringComparison.Ordinal) + 1), abbreviate);

                        }
                        else
                        {
                            element = GetWeekdayDisplayName(element, abbreviate);
                        }
                        elements[i] = element;
                    }
                    break;
            }

            // Joins the elements into "a, b and c". The element before last gets a trailing space
            // instead of a comma, and the last one gets an "and " prefix, so two elements give "a
            // and b".
            if (elements.Length == 1)
            {
                builder.Append(elements[0] ?? "");
            }
            else
            {
                for (int i = 0; i < elements.Length; i++)
                {
                    //-- First Element
                    if (i < elements.Length - 1)
                    {
                        //-- If the second to the last element, dont cap with a comma
                        builder.Append(i == elements.Length - 2 ? elements[i] + " " : elements[i] + ", ");
                    }
                    else
                    {
                        //-- Last Element
                        builder.Append("and " + elements[i]);
                    }
                }
            }
            return builder.ToString();
        }

        #endregion
        #region "Reflection"

        public bool IsAll(CronRulePart part)
        {
            var rule = GetRulePart(part);
            // Only the exact text "*" counts; a null rule gives false.
            return rule != null && rule.Equals("*");
        }

        public bool IsUnspecified(CronRulePart part)
        {
            var rule = GetRulePart(part);
            // Only the exact text "?" counts.
            return rule != null && rule.Equals("?");
        }

        public bool IsSpecific(CronRulePart part)
        {
            // "*" and "?" are never specific. Otherwise the upper-cased rule must match the
            // SpecificParser pattern, or GetIntervals must return exactly one value.
            if (IsAll(part) || IsUnspecified(part))
            {
                return false;
            }

            string rule = GetRulePart(part).ToUpper();
            return SpecificParser.Match(rule).Success || GetIntervals(part).Length == 1;
        }

        /// <summary>
        /// Features hash, lastday, nearest weekday...
        /// </summary>
        public bool IsSpecial(CronRulePart part)
        {
            // Reads the rule held by the CronPart, not the raw field. CronPart.Initialize stores
            // the new rule before calling this, and the method returns false while the part has
            // not been created yet. Day is special when it starts with L or ends with W; weekday
            // is special when it ends with L or contains '#'.
            switch (part)
            {
                case CronRulePart.Day:
                    if (_DayPart != null)
                    {
                        return _DayPart.Rule.StartsWith("L", StringComparison.Ordinal) || _DayPart.Rule.EndsWith("W", StringComparison.Ordinal);
                    }
                    break;

                case CronRulePart.Weekday:
                    if (_WeekdayPart != null)
                    {
                        return _WeekdayPart.Rule.EndsWith("L", StringComparison.Ordinal) || _WeekdayPart.Rule.Contains("#");
                    }
                    break;
            }
            return false;
        }

        public bool IsSpecified(CronRulePart part)
        {
            // "*" counts as specified; only "?" does not.
            return !IsUnspecified(part);
        }

        public bool IsIncremental(CronRulePart part)
        {
            var rule = GetRulePart(part);
            // Any '/' marks the rule as incremental, whatever comes before or after it.
            return rule != null && rule.IndexOf('/') > -1;
        }

        public bool IsRange(CronRulePart part)
        {
            var rule = GetRulePart(part);
            // Decided entirely by the RangeParser pattern.
            return rule != null && RangeParser.Match(rule).Success;
        }

        public bool IsSecondly()
        {
            // IsMultiple means the field allows more than one value. For example, seconds "0" do
            // not make a rule secondly, but "0/30" does.
            return SecondPart.IsMultiple;
        }

        public bool IsMinutely()
        {
            // Each frequency test excludes the finer ones through the previous method, so at most
            // one of secondly, minutely and hourly is true.
            return IsSecondly() == false && MinutePart.IsMultiple;
        }

        public bool IsHourly()
        {
            return IsMinutely() == false && HourPart.IsMultiple;
        }

        public bool IsIntraday()
        {
            return IsSecondly() || IsMinutely() || IsHourly();
        }

        public bool IsDaily()
        {
            // A day field of "*" allows 31 values, so most rules without a time repeat are daily.
            // Weekly is reached only when the day field is "?".
            return IsIntraday() == false && DayPart.IsSpecified && DayPart.IsMultiple;
        }

        public bool IsWeekly()
        {
            return IsDaily() == false && WeekdayPart.IsSpecified && WeekdayPart.IsMultiple;
        }

        public bool IsMonthly()
        {
            return IsDaily() == false && IsWeekly() == false && MonthPart.IsMultiple;
        }

        public bool IsYearly()
        {
            return IsMonthly() == false && YearPart.IsMultiple;
        }

        public bool IsOneTime()
        {
            // True only when no field allows more than one value, so DefaultRule, whose day is
            // "*", is not one-time.
            return SecondPart.IsMultiple == false && MinutePart.IsMultiple == false && HourPart.IsMultiple == false && DayPart.IsMultiple == false && WeekdayPart.IsMultiple == false && MonthPart.IsMultiple == false && YearPart.IsMultiple == false;
        }

        #endregion
        #region "Consolidation""

        /// <summary>
        /// Returns the intervals for the particular part.
        /// </summary>
        public int[] GetIntervals(CronRulePart part)
        {
            // Collects the values a field allows, with no duplicates, and returns them sorted. "*"
            // gives min through max, "?" gives none, "a/b" gives a, a+b and so on up to max, and
            // ranges or lists are expanded.
            var result = new HashSet<int>();

            try
            {
                int min = GetMinValue(part, _Options);
                // The year limits depend on the options: the current year to 100 years ahead with
                // QuartzSpecific, otherwise 1 to 9999. So "*" for years can expand to 9999 values.
                int max = GetMaxValue(part, _Options);

                if (IsAll(part))
                {
                    for (int i = GetMinValue(part, _Options); i < (max + 1); i++)
                    {
                        result.Add(i);
                    }
                }
                else if (IsUnspecified(part) == false)
                {
                    // check if incremental
                    if (IsIncremental(part))
                    {
                        string rule = GetRulePart(part);
                        int index = Convert.ToInt32(rule.Substring(0, rule.IndexOf("/", StringComparison.Ordinal)));
                        int inc = Convert.ToInt32(rule.Substring(rule.IndexOf("/", StringComparison.Ordinal) + 1));

                        // The start and the step must both lie within min and max, otherwise
                        // nothing is added. Example: hours "0/6" give 0, 6, 12, 18.
                        if (index.IsBetween(min, max) && inc.IsBetween(min, max))
                        {
                            while (index < (max + 1))
                            {
                                result.Add(index);
                                index += inc;
                            }
                        }
                    }
                    else if (IsRange(part))
                    {
                        // once again, will only be an value in the match collection
                        for (Match match = RangeParser.Match(GetRulePart(part)); match.Success; match = match.NextMatch())
                        {
                            if (match.Value.Contains("-"))
                            {
                                string rulePart0 = match.Value.Substring(0, match.Value.IndexOf("-", StringComparison.Ordinal));
                                string rulePart1 = match.Value.Substring(match.Value.IndexOf("-", StringComparison.Ordinal) + 1);
                                int indexLow = -1;
                                int indexHigh = -1;
                                if (Information.IsNumeric(rulePart0) && Information.IsNumeric(rulePart1))
                                {
                                    indexLow = Convert.ToInt32(rulePart0);
                                    indexHigh = Convert.ToInt32(rulePart1);
                                }
                                else
                                {
                                    switch (part)
                                    {
                                        case CronRulePart.Month:

                                            indexLow = GetMonthIndex(rulePart0);
                                            indexHigh = GetMonthIndex(rulePart1);
                                            break;
                                        case CronRulePart.Weekday:

                                            indexLow = GetWeekdayIndex(rulePart0);
                                            indexHigh = GetWeekdayIndex(rulePart1);
                                            break;
                                    }
                                }
                                // A pair whose ends did not resolve, or whose low end is above its
                                // high end, is ignored. A valid pair is clamped to min and max, so
                                // minutes "50-70" give 50 through 59.
                                if (indexLow > -1 && indexHigh > -1 && indexLow <= indexHigh)
                                {
                                    if (indexLow < min)
                                    {
                                        indexLow = min;
                                    }
                                    if (indexHigh > max)
                                    {
                                        indexHigh = max;
                                    }
                                    while (indexLow <= indexHigh)
                                    {
                                        result.Add(indexLow);
                                        indexLow += 1;
                                    }
                                }
                            }
                            else if ((part == CronRulePart.Weekday) && (match.Value.Contains("#")))
                            {
                                string rulePart0 = match.Value.Substring(0, match.Value.IndexOf("#", StringComparison.Ordinal));
                                string rulePart1 = match.Value.Substring(match.Value.IndexOf("#", StringComparison.Ordinal) + 1);
                                if (Information.IsNumeric(rulePart0) && Information.IsNumeric(rulePart1))
                                {
                                    // The negative weekday keeps it apart from the occurrence
                                    // number in the same sorted set. The weekday search reads them
                                    // back as FirstInterval and LastInterval.
                                    result.Add(-Convert.ToInt32(rulePart0));
                                    result.Add(Convert.ToInt32(rulePart1));
                                }
                            }
                            else
                            {
                                if (Information.IsNumeric(match.Value))
                                {
                                    int field2 = Convert.ToInt32(match.Value);
                                    // A single number outside the field's limits is replaced by
                                    // the minimum. For example, minute 75 becomes 0.
                                    if (field2.IsBetween(min, max) == false)
                                    {
                                        field2 = min;
                                    }
                                    result.Add(field2);
                                }
                                else
                                {
                                    // No we're in for a challenge...
                                    int field;
                                    switch (part)
                                    {
                                        case CronRulePart.Month:
                                            field = GetMonthIndex(match.Value);
                                            break;
                                        case CronRulePart.Weekday:
                                            field = GetWeekdayIndex(match.Value);
                                            break;
                                        default:
                                            field = -1;
                                            break;
                                    }
                                    if (field > -1)
                                    {
                                        result.Add(field);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any exception while parsing is swallowed, and the values collected so far are
                // returned.
                ;
            }

            // Sort
            var intervals = result.ToArray();
            Array.Sort(intervals);
            return intervals;
        }

        bool _CronRule.SetIntervals(ref int[] intervals, CronRulePart part)
        {
            // COM entry point; the ref array is passed through unchanged to the public overload.
            return SetIntervals(intervals, part);
        }

        /// <summary>
        /// Consolidates a list of intervals into a compacted rule.
        /// </summary>
        public bool SetIntervals(IEnumerable<int> intervals, CronRulePart part)
        {
            // Condenses the values into rule text with Consolidate, using this rule's options, and
            // stores it through SetRulePart; its success flag is returned.
            return SetRulePart(Consolidate(intervals.AsArray(), part, _Options), part);
        }

        public bool SetIncrement(int start, int step, CronRulePart part)
        {
            // For example, start 5 and step 10 give "5/10". Whether that text is accepted is up to
            // SetRulePart.
            return SetRulePart(string.Format("{0}/{1}", start, step), part);
        }

        #endregion
        #region "Parser"

        /// <summary>
        /// Gets the full Cron rule.
        /// </summary>
        public string GetRule()
        {
            // A null year field would leave a six-field rule, but InitializeParts replaces empty
            // fields with "*".
            return GetRule(_SecondRule, _MinuteRule, _HourRule, _DayRule, _MonthRule, _WeekdayRule, _YearRule);
        }

        /// <summary>
        /// Gets the portion of the rule for the specified part of the Cron rule.
        /// </summary>
        public string GetRulePart(CronRulePart part)
        {
            // Returns the raw stored string. Combined or unknown parts such as All give null.
            switch (part)
            {
                case CronRulePart.Second:
                    return _SecondRule;

                case CronRulePart.Minute:
                    return _MinuteRule;

                case CronRulePart.Hour:
                    return _HourRule;

                case CronRulePart.Day:
                    return _DayRule;

                case CronRulePart.Month:
                    return _MonthRule;

                case CronRulePart.Weekday:
                    return _WeekdayRule;

                case CronRulePart.Year:
                    return _YearRule;
            }
            return null;
        }

        /// <summary>
        /// Sets the portion of the rule for the specified part of the Cron rule, leaving other values intact.
        /// </summary>
        public bool SetRulePart(string rule, CronRulePart part)
        {
            // Setting the same text again, compared ordinally, returns true without rebuilding
            // anything.
            if ((string.CompareOrdinal(rule, GetRulePart(part)) == 0))
            {
                return true;
            }

            // The field is reset to its default first, so a value that fails to parse leaves the
            // default in place.
            Reset(part);

            try
            {
                // The new value, with its spaces removed, is checked inside a full rule whose
                // other fields are "*", and only this field's named group is kept. Unlike SetRule,
                // the value is not upper-cased.
                Match match = CronParser.Match(GetRule(Strings.Replace(rule, " ", "", 1, -1, false), part));
                if (match.Success)
                {
                    switch (part)
                    {
                        case CronRulePart.Second:

                            _SecondRule = match.Groups["second"].Value;
                            break;
                        case CronRulePart.Minute:

                            _MinuteRule = match.Groups["minute"].Value;
                            break;
                        case CronRulePart.Hour:

                            _HourRule = match.Groups["hour"].Value;
                            break;
                        case CronRulePart.Day:

                            _DayRule = match.Groups["day"].Value;
                            break;
                        case CronRulePart.Month:

                            _MonthRule = match.Groups["month"].Value;
                            break;
                        case CronRulePart.Weekday:

                            _WeekdayRule = match.Groups["weekday"].Value;
                            break;
                        case CronRulePart.Year:

                            _YearRule = match.Groups["year"].Value;
                            break;
                    }
                    InitializeParts();
                    return true;
                }
            }
            catch
            {
                Reset(part);
            }

            return false;
        }

        /// <summary>
        /// Sets the whole Cron rule, filling in missing parts with their defaults.
        /// </summary>
        public bool SetRule(string rule)
        {
            // Every field goes back to its default before parsing, so a failed parse leaves "0 0 0
            // * * ? *".
            Reset();
            try
            {

                // Missing trailing fields come from DefaultRule, so "0 30 9" is parsed as "0 30 9
                // * * ? *".
                Match match = CronParser.Match(Strings.UCase(AffixMissing(rule)));
                if (match.Success)
                {
                    _SecondRule = match.Groups["second"].Value;
                    _MinuteRule = match.Groups["minute"].Value;
                    _HourRule = match.Groups["hour"].Value;
                    _DayRule = match.Groups["day"].Value;
                    _MonthRule = match.Groups["month"].Value;
                    _WeekdayRule = match.Groups["weekday"].Value;
                    _YearRule = match.Groups["year"].Value;
                    InitializeParts();
                    return true;
                }
            }
            catch
            {
                Reset();
            }

            return false;
        }

        private CronPart GetCronPart(CronRulePart part)
        {
            switch (part)
            {
                case CronRulePart.Second:
                    return SecondPart;
                case CronRulePart.Minute:
                    return MinutePart;
                case CronRulePart.Hour:
                    return HourPart;
                case CronRulePart.Day:
                    return DayPart;
                case CronRulePart.Month:
                    return MonthPart;
                case CronRulePart.Weekday:
                    return WeekdayPart;
                case CronRulePart.Year:
                    return YearPart;
            }
            return null;
        }

        /// <summary>
        /// Normalizes the raw strings and then builds the parts, in that order, because
        /// CronPart.Initialize reads both the strings and GetIntervals. An empty field becomes "*".
        /// A leading "/" gets a start added: 0 for time fields, 1 for the others. Range rules are
        /// rewritten in condensed form.
        /// </summary>
        private void InitializeParts()
        {
            // Clean up common expressions
            if ((string.IsNullOrEmpty(_SecondRule) || _SecondRule.Length == 0))
            {
                _SecondRule = "*";
            }
            else if (_SecondRule.StartsWith("/", StringComparison.Ordinal))
            {
                // "/15" becomes "0/15", so the incremental parser always finds a numeric start.
                _SecondRule = "0" + _SecondRule;
            }
            else if (IsRange(CronRulePart.Second))
            {
                // Condensing turns an expanded list such as "1,2,3,5" into "1-3,5". The text the
                // getters return is therefore not always the text that was set.
                _SecondRule = Consolidate(GetIntervals(CronRulePart.Second), CronRulePart.Second, _Options);
            }

            if ((string.IsNullOrEmpty(_MinuteRule) || _MonthRule.Length == 0))
            {
                _MinuteRule = "*";
            }
            else if (_MinuteRule.StartsWith("/", StringComparison.Ordinal))
            {
                _MinuteRule = "0" + _MinuteRule;
            }
            else if (IsRange(CronRulePart.Minute))
            {
                _MinuteRule = Consolidate(GetIntervals(CronRulePart.Minute), CronRulePart.Minute, _Options);
            }

            if ((string.IsNullOrEmpty(_HourRule) || _HourRule.Length == 0))
            {
                _HourRule = "*";
            }
            else if (_HourRule.StartsWith("/", StringComparison.Ordinal))
            {
                _HourRule = "0" + _HourRule;
            }
            else if (IsRange(CronRulePart.Hour))
            {
                _HourRule = Consolidate(GetIntervals(CronRulePart.Hour), CronRulePart.Hour, _Options);
            }

            if ((string.IsNullOrEmpty(_DayRule) || _DayRule.Length == 0))
            {
                _DayRule = "*";
            }
            else if (_DayRule.StartsWith("/", StringComparison.Ordinal))
            {
                _DayRule = "1" + _DayRule;
            }
            else if ((IsRange(CronRulePart.Day) && IsSpecific(CronRulePart.Day) == false))
            {
                _DayRule = Consolidate(GetIntervals(CronRulePart.Day), CronRulePart.Day, _Options);
            }

            if ((string.IsNullOrEmpty(_MonthRule) || _MonthRule.Length == 0))
            {
                _MonthRule = "*";
            }
            else if (_MonthRule.StartsWith("/", StringComparison.Ordinal))
            {
                _MonthRule = "1" + _MonthRule;
            }
            else if (IsRange(CronRulePart.Month))
            {
                _MonthRule = Consolidate(GetIntervals(CronRulePart.Month), CronRulePart.Month, _Options);
            }

            if ((string.IsNullOrEmpty(_WeekdayRule) || _WeekdayRule.Length == 0))
            {
                _WeekdayRule = "*";
            }
            else if (_WeekdayRule.StartsWith("/", StringComparison.Ordinal))
            {
                _WeekdayRule = "1" + _WeekdayRule;
            }

            // When both day and weekday are constrained, day wins and weekday becomes "?". The
            // search and the descriptions depend on at most one of them being active.
            if (_DayRule.Equals("?") == false && _WeekdayRule.Equals("?") == false)
            {
                _WeekdayRule = "?";
            }
            else if (IsRange(CronRulePart.Weekday) && IsSpecific(CronRulePart.Weekday) == false)
            {
                _WeekdayRule = Consolidate(GetIntervals(CronRulePart.Weekday), CronRulePart.Weekday, _Options);
            }

            if ((string.IsNullOrEmpty(_YearRule) || _YearRule.Length == 0))
            {
                _YearRule = "*";
            }
            else if (_YearRule.StartsWith("/", StringComparison.Ordinal))
            {
                _YearRule = "1" + _YearRule;
            }
            else if (IsRange(CronRulePart.Year))
            {
                _YearRule = Consolidate(GetIntervals(CronRulePart.Year), CronRulePart.Year, _Options);
            }

            // Initialize the CronParts
            if (_SecondPart == null)
            {
                // Existing parts are re-initialized in place rather than replaced, so CronPart
                // references held by callers remain valid.
                _SecondPart = new CronPart(this, CronRulePart.Second);
            }
            else
            {
                _SecondPart.Initialize(this, CronRulePart.Second);
            }

            if (_MinutePart == null)
            {
                _MinutePart = new CronPart(this, CronRulePart.Minute);
            }
            else
            {
                _MinutePart.Initialize(this, CronRulePart.Minute);
            }

            if (_HourPart == null)
            {
                _HourPart = new CronPart(this, CronRulePart.Hour);
            }
            else
            {
                _HourPart.Initialize(this, CronRulePart.Hour);
            }

            if (_DayPart == null)
            {
                _DayPart = new CronPart(this, CronRulePart.Day);
            }
            else
            {
                _DayPart.Initialize(this, CronRulePart.Day);
            }

            if (_MonthPart == null)
            {
                _MonthPart = new CronPart(this, CronRulePart.Month);
            }
            else
            {
                _MonthPart.Initialize(this, CronRulePart.Month);
            }

            if (_WeekdayPart == null)
            {
                _WeekdayPart = new CronPart(this, CronRulePart.Weekday);
            }
            else
            {
                _WeekdayPart.Initialize(this, CronRulePart.Weekday);
            }

            if (_YearPart == null)
            {
                _YearPart = new CronPart(this, CronRulePart.Year);
            }
            else
            {
                _YearPart.Initialize(this, CronRulePart.Year);
            }
        }

        /// <summary>
        /// Determines if the rule is formatted correctly.
        /// </summary>
        public bool IsValid()
        {
            try
            {
                // Validates the normalized rule text, not the text originally supplied. Pattern
                // errors count as invalid.
                return CronParser.Match(RuleString).Success;
            }
            catch
            {
                return false;
            }
        }

        public void Reset()
        {
            // The defaults together equal DefaultRule: "0 0 0 * * ? *".
            Reset(CronRulePart.All);
        }

        private void Reset(CronRulePart part)
        {
            // Each field named in part is set to its default: 0 for second, minute and hour, "*"
            // for day, month and year, and "?" for weekday.
            if (part.HasFlag(CronRulePart.Second))
            {
                _SecondRule = "0";
            }

            if (part.HasFlag(CronRulePart.Minute))
            {
                _MinuteRule = "0";
            }

            if (part.HasFlag(CronRulePart.Hour))
            {
                _HourRule = "0";
            }

            if (part.HasFlag(CronRulePart.Day))
            {
                _DayRule = "*";
            }

            if (part.HasFlag(CronRulePart.Month))
            {
                _MonthRule = "*";
            }

            if (part.HasFlag(CronRulePart.Weekday))
            {
                _WeekdayRule = "?";
            }

            if (part.HasFlag(CronRulePart.Year))
            {
                _YearRule = "*";
            }
            // Even a partial reset rebuilds every part.
            InitializeParts();
        }

        /// <summary>
        /// Lower-case three-letter names. Position plus one gives the cron number, so jan is 1 and
        /// sun is 1.
        /// </summary>
        private static readonly string[] _MonthNames = { "jan", "feb", "mar", "apr", "may", "jun", "jul", "aug", "sep", "oct", "nov", "dec" };
        private static readonly string[] _WeekdayNames = { "sun", "mon", "tue", "wed", "thu", "fri", "sat" };

        public static int GetMonthIndex(string name)
        {
            int index = Array.IndexOf(_MonthNames, Strings.Trim(name).ToLower());
            // The name is trimmed and lower-cased before lookup; an unknown name returns -1.
            return (index > -1) ? index + 1 : index;
        }

        public static string GetMonthName(int index)
        {
            // The index is 1-based; 0 or a value past the end throws IndexOutOfRangeException.
            return _MonthNames[index - 1];
        }

        public static string GetMonthDisplayName(string name, bool abbreviate = false)
        {
            return GetMonthDisplayName(GetMonthIndex(name), abbreviate);
        }

        public static string GetMonthDisplayName(int index, bool abbreviate = false)
        {
            // The display name comes from the Visual Basic runtime and follows the current
            // culture.
            return DateAndTime.MonthName(index, abbreviate);
        }

        public static int GetWeekdayIndex(string name)
        {
            int index = Array.IndexOf(_WeekdayNames, Strings.Trim(name).ToLower());
            // Same lookup as GetMonthIndex, but over weekday names, with Sunday as 1.
            return (index > -1) ? index + 1 : index;
        }

        public static string GetWeekdayName(int index)
        {
            return _WeekdayNames[index - 1];
        }

        public static string GetWeekdayDisplayName(string name, bool abbreviate = false)
        {
            return GetWeekdayDisplayName(GetWeekdayIndex(name), abbreviate);
        }

        public static string GetWeekdayDisplayName(int index, bool abbreviate = false)
        {
            // The Visual Basic WeekdayName default counts from the system's first day of the week.
            return DateAndTime.WeekdayName(index, abbreviate);
        }

        #endregion
        #region "Convenience"

        private static Regex _SpecificParser;
        private static Regex SpecificParser
        {
            // The pattern is loaded from a resource and compiled on first use, then shared by all
            // instances.
            get { return _SpecificParser ?? (_SpecificParser = new Regex(ResModule.LoadResString("REGEX_CRON_SPECIFIC"), RegexOptions.IgnoreCase | RegexOptions.Singleline)); }
        }

        private static Regex _RangeParser;
        private static Regex RangeParser
        {
            get { return _RangeParser ?? (_RangeParser = new Regex(ResModule.LoadResString("REGEX_CRON_RANGE"), RegexOptions.IgnoreCase | RegexOptions.Singleline)); }
        }

        private static Regex _CronParser;
        private static Regex CronParser
        {
            get { return _CronParser ?? (_CronParser = new Regex(ResModule.LoadResString("REGEX_CRON"), RegexOptions.IgnoreCase | RegexOptions.Singleline)); }
        }

        /// <summary>
        /// Seven slots joined by spaces. Trimming afterwards removes the trailing space that a null
        /// year leaves, so GetRule("0","30","9") gives "0 30 9 * * *".
        /// </summary>
        private const string RULE_FORMAT = "{0} {1} {2} {3} {4} {5} {6}";

        public static string GetRule(string second, string minute, string hour)
        {
            return GetRule(second, minute, hour, "*", "*", "*");
        }

        public static string GetRule(string second, string minute, string hour, string day, string month, string weekday)
        {
            return GetRule(second, minute, hour, day, month, weekday, null);
        }

        public static string GetRule(string second, string minute, string hour, string day, string month, string weekday, string year)
        {
            return Strings.Trim(string.Format(RULE_FORMAT, second, minute, hour, day, month, weekday, year));
        }

        public static string GetRule(string rule, CronRulePart part)
        {
            // Places one field's text in a rule whose other fields are "*", so that a single field
            // can be checked against the full-rule pattern. The three time fields produce
            // six-field text, and the year produces seven.
            switch (part)
            {
                case CronRulePart.Second:
                    return GetRule(rule, "*", "*");
                case CronRulePart.Minute:
                    return GetRule("*", rule, "*");
                case CronRulePart.Hour:
                    return GetRule("*", "*", rule);
                case CronRulePart.Day:
                    return GetRule("*", "*", "*", rule, "*", "*");
                case CronRulePart.Month:
                    return GetRule("*", "*", "*", "*", rule, "*");
                case CronRulePart.Weekday:
                    return GetRule("*", "*", "*", "*", "*", rule);
                case CronRulePart.Year:
                    return GetRule("*", "*", "*", "*", "*", "*", rule);
                default:
                    return rule;
            }
        }

        public static int GetMinValue(CronRulePart part)
        {
            // The single-argument overloads assume QuartzSpecific, so year limits are relative to
            // today.
            return GetMinValue(part, CronRuleOption.QuartzSpecific);
        }

        public static int GetMinValue(CronRulePart part, CronRuleOption options)
        {
            switch (part)
            {
                case CronRulePart.Second:
                    return 0;
                case CronRulePart.Minute:
                    return 0;
                case CronRulePart.Hour:
                    return 0;
                case CronRulePart.Day:
                    return 1;
                case CronRulePart.Month:
                    return 1;
                case CronRulePart.Weekday:
                    return 1;
                case CronRulePart.Year:
                    // QuartzSpecific limits years to the current year and after; without it, the
                    // smallest year DateTime supports is used.
                    return options.HasFlag(CronRuleOption.QuartzSpecific) ? DateTime.Today.Year : DateTime.MinValue.Year;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Supply default maximum values when building new rule is helpfull.
        /// </summary>
        /// <param name="part">The part of the CRON.</param>
        /// <returns>The maximum range for the given part.</returns>
        public static int GetMaxValue(CronRulePart part)
        {
            return GetMaxValue(part, CronRuleOption.QuartzSpecific);
        }

        public static int GetMaxValue(CronRulePart part, CronRuleOption options)
        {
            switch (part)
            {
                case CronRulePart.Second:
                    return 59;
                case CronRulePart.Minute:
                    return 59;
                case CronRulePart.Hour:
                    return 23;
                case CronRulePart.Day:
                    return 31;
                case CronRulePart.Month:
                    return 12;
                case CronRulePart.Weekday:
                    return 7;
                case CronRulePart.Year:
                    // QuartzSpecific allows years up to 100 years ahead; without it, up to the
                    // largest year DateTime supports.
                    return options.HasFlag(CronRuleOption.QuartzSpecific) ? DateTime.Today.Year + 100 : DateTime.MaxValue.Year;
                default:
                    return 0;
            }
        }

        public static bool CanNormalize(string rule)
        {
            // True when the text parses but round-trips to different text, ignoring case. For
            // example, "0 30 9" gives "0 30 9 * * ? *", so it can be normalized.
            return CanParse(rule) && string.Compare(new CronRule(rule).RuleString, rule, StringComparison.OrdinalIgnoreCase) != 0;
        }

        public static bool CanParse(string rule)
        {
            try
            {
                // Exceptions, such as the one Regex.Match throws on null input, are reported as
                // false.
                return CronParser.Match( rule ).Success;
            }
            catch
            {
                return false;
            }
        }

        public static bool CanParse(string rule, CronRulePart part)
        {
            try
            {
                return CronParser.Match(GetRule(rule, part)).Success;
            }
            catch
            {
                return false;
            }
        }

        public static CronRulePart GetParserStatus(string rule)
        {
            try
            {
                // Fully Matched Rule.               
                if (CronParser.Match(rule).Success)
                {
                    // A full match reports every field as parseable; otherwise each field is
                    // tested on its own.
                    return CronRulePart.All;
                }

                // Right off the bat...
                CronRulePart result = CronRulePart.None;

                // If no match teach parser individual for each component
                // and to see which in serially resolvable...
                var parts = rule.Split(' ');
                // Fewer than five space-separated fields cannot be judged field by field.
                if (parts.Length < 5)
                {
                    return result;
                }

                if (CanParse(parts[0], CronRulePart.Second))
                {
                    result |= CronRulePart.Second;
                }

                if (CanParse(parts[1], CronRulePart.Minute))
                {
                    result |= CronRulePart.Minute;
                }

                if (CanParse(parts[2], CronRulePart.Hour))
                {
                    result |= CronRulePart.Hour;
                }

                if (CanParse(parts[3], CronRulePart.Day))
                {
                    result |= CronRulePart.Day;
                }

                if (CanParse(parts[4], CronRulePart.Month))
                {
                    result |= CronRulePart.Month;
                }

                if (CanParse(parts[5], CronRulePart.Weekday))
                {
                    result |= CronRulePart.Weekday;
                }

                if (parts.Length == 7)
                {
                    if (CanParse(parts[6], CronRulePart.Year))
                    {
                        result |= CronRulePart.Year;
                    }
                }
                else
                {
                    // A rule with no seventh field has no year to fault, so Year is reported as
                    // resolvable.
                    result |= CronRulePart.Year;
                }

                return result;
            }
            catch
            {
                return CronRulePart.None;
            }
        }

        public static int[] GetIntervals(string rule, CronRulePart part)
        {
            return GetIntervals(rule, part, CronRuleOption.None);
        }

        public static int[] GetIntervals(string rule, CronRulePart part, CronRuleOption options)
        {
            // Fields that fail to parse give an empty array. Otherwise a temporary rule is built
            // around the field and its intervals are read back.
            return CanParse(rule, part) == false ? new int[0] : new CronRule(GetRule(rule, part), options).GetIntervals(part);
        }

        public static string Consolidate(string rule)
        {
            // Returns the normalized text of a whole rule, with missing fields filled in and
            // ranges condensed.
            return new CronRule(rule).RuleString;
        }

        public static string Consolidate(string rule, CronRulePart part)
        {
            return Consolidate(rule, part, CronRuleOption.None);
        }

        public static string Consolidate(string rule, CronRulePart part, CronRuleOption options)
        {
            // Condenses one field by passing it through a temporary rule, whose InitializeParts
            // rewrites it.
            return new CronRule(GetRule(rule, part), options).GetRulePart(part);
        }

        public static string Consolidate(int[] values, CronRulePart part)
        {
            return Consolidate(values, part, CronRuleOption.None);
        }

        /// <summary>
        /// Take an array of ints and condense it to a range using comma's (,) and dash (-).
        /// Example: (1,2,3,6,7,11,16) returns "1-3,6,7,11,16"
        /// </summary>
        /// <param name="values">An array of values to format.</param>
        /// <returns>A string where the values are condensed to a range.</returns>
        public static string Consolidate(int[] values, CronRulePart part, CronRuleOption options)
        {
            // if no items
            if (values == null || values.Length == 0)
            {
                return Consolidate(values);
            }

            // Values outside the field's limits are dropped. Then an evenly spaced series that
            // reaches the top of the range becomes "start/step". Otherwise runs are condensed, a
            // full range becomes "*", and month or weekday numbers are replaced by names.
            var min = GetMinValue(part, options);
            var max = GetMaxValue(part, options);

            if (min >= max)
            {
                return Consolidate(values);
            }

            // window values to scope of the part given
            values = values.Where((v) => v.IsBetween(min, max)).ToArray();

            if ((values.Length > 1) && (min < max) )
            {

                // determine if we are dealing with an incremental
                var step = 0;

                // get the starting point and increment
                var i = 0;
                // The step test reads the values in the order given. A gap of 1 anywhere, or two
                // different gaps, rules out the step form.
                for (; i < values.Length - 1; i++)
                {
                    var diff = values[i + 1] - values[i];

                    if (diff == 1)
                    {
                        step = -1;
                        break;
                    }
                    else if (step == 0)
                    {
                        step = diff;
                    }
                    else if (step != diff)
                    {
                        // mismatch break
                        step = -1;
                        break;
                    }
                }





                // if we exited do the above because thaere was a mismatch, we arent going to have                
                // enough to work with, skip, default to usual consolidation below
                // 5,10,15,20,25,30,35,40,45,50,55,60
                // we dont want to lose the last increment
                if ((step > 1) && ((values[values.Length - 1] + step) > max) && ( (values[0] + (step * 2)) <= max))
                {
                    return string.Format("{0}/{1}", values[0], step);
                }
            }

            var retBuilder = new StringBuilder( Consolidate( values ) );

            // A run covering the whole range is shown as "*". For example, hours 0 through 23
            // condense to "0-23" and become "*".
            if ( retBuilder.ToString().Equals( "*" ) || retBuilder.ToString().Equals( string.Format( "{0}-{1}" , min , max ) ) )
            {
                return "*";
            }

            if ( retBuilder.ToString().IndexOf( '/' ) != -1 )
            {
                return retBuilder.ToString();
            }

            if ( part == CronRulePart.Month )
            {
                // Replaces numbers from 12 downward, so that "12", "11" and "10" become names
                // before "1" and "2" could match inside them.
                for ( int i = max ; i >= min ; i-- )
                {
                    var name = new DateTime( DateTime.Now.Year , i , 1 ).ToString( "MMM" , CoreGlobals.DefaultCulture ).ToUpper();
                    retBuilder.Replace( i.ToString() , name );
                }
            }
            else if ( part == CronRulePart.Weekday )
            {
                for ( int i = min ; i <= max ; i++ )
                {
                    // Maps 1 through 7 to the DayOfWeek names Sunday through Saturday, cut to
                    // three upper-case letters. For example, {2,3,4,6} becomes "MON-WED,FRI".
                    var name =( ( DayOfWeek )( i - 1 ) ).ToString().Substring( 0 , 3 ).ToUpper();
                    retBuilder.Replace( i.ToString() , name );
                }
            }
            return retBuilder.ToString();
        }
        public static string Consolidate(int[] values)
        {
            if (values == null || values.Length == 0)
            {
                return "*";
            }

            // Works on a sorted copy, so the caller's array keeps its order.
            var list = new List<int>( values );
            var sequence = new List<int>( values.Length );
            var retBuilder = new StringBuilder();

            list.Sort();

            foreach (int i in list)
            {
                // if first time
                if (sequence.Count == 0)
                {
                    sequence.Add(i);
                }
                // or if no space between values
                else if ((sequence.Last() + 1) == i)
                {
                    sequence.Add(i);
                }
                // or, if there was a space, close out the old sequence, and start a new
                else
                {
                    // A gap closes the current run and starts a new run with this value.
                    retBuilder.Append( MakeRange( sequence ) );
                    sequence.Clear();
                    sequence.Add(i);
                }
            }
            if (sequence.Count > 0)
            {
                retBuilder.Append( MakeRange( sequence ) );
            }

            // if nothing, put back base value, otherwise drop last item which will always be a trailing comma per above.
            if ( retBuilder.Length == 0 )
            {
                return "*";
            }
            else
            {
                retBuilder.Remove( retBuilder.Length - 1 , 1 );
            }
            return retBuilder.ToString();
        }

        private static string MakeRange(List<int> sequence)
        {
            if (sequence.Count == 1)
            {
                // Each piece ends with a comma: a single value gives "a,", two values give "a,b,"
                // and three or more give "a-b,". So {5,6} becomes "5,6" and {4,5,6} becomes "4-6".
                return string.Format("{0},", sequence.First());
            }
            return string.Format(sequence.Count == 2 ? "{0},{1}," : "{0}-{1},", sequence.First(), sequence.Last());
        }

        public static string Repair(string rule)
        {
            // Null or empty input returns DefaultRule directly.
            if (string.IsNullOrEmpty(rule))
            {
                return CronRule.DefaultRule;
            }

            // Missing fields are filled first, so indexes 0 to 6 all exist. Each field that fails
            // its own parse is then replaced by its Reset default.
            string[] parts = AffixMissing(rule).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            if (CanParse(parts[0], CronRulePart.Second) == false)
            {
                parts[0] = "0";
            }

            if (CanParse(parts[1], CronRulePart.Minute) == false)
            {
                parts[1] = "0";
            }

            if (CanParse(parts[2], CronRulePart.Hour) == false)
            {
                parts[2] = "0";
            }

            if (CanParse(parts[3], CronRulePart.Day) == false)
            {
                parts[3] = "*";
            }

            if (CanParse(parts[4], CronRulePart.Month) == false)
            {
                parts[4] = "*";
            }

            if (CanParse(parts[5], CronRulePart.Weekday) == false)
            {
                parts[5] = "?";
            }

            if (CanParse(parts[6], CronRulePart.Year) == false)
            {
                parts[6] = "*";
            }

            // The repaired fields still go through a new rule, so the result is also normalized.
            return new CronRule(Strings.Join(parts, " ")).RuleString;
        }

        public static string AffixMissing(string rule)
        {
            // Check for missing parts
            string[] parts = Strings.Trim(rule).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if ((parts.Length == 0))
            {
                return DefaultRule;
            }

            string[] defaults = DefaultRule.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            Array.Copy(parts, defaults, parts.Length > defaults.Length ? defaults.Length : parts.Length);
            return Strings.Join(defaults, " ");
        }

        public static string DefaultRule
        {
            // Fires at second 0, minute 0, hour 0 on every day of every month and year, with
            // weekday unspecified.
            get { return "0 0 0 * * ? *"; }
        }

        public static string AllowedCharacters
        {
            // The characters this rule syntax uses: letters for names, digits, space and the
            // symbols , - * / ? #.
            get { return "ABCDEFGHIJLMNOPRSTUVWYabcdefghijlmnoprstuvwy 0123456789,-*/?#"; }
        }

        public static RangeUri GetSamplingRange(string rule)
        {
            return GetSamplingRange(new CronRule(rule));
        }

        public static RangeUri GetSamplingRange(CronRule rule)
        {
            // The window starts from the current time with ResetSecond applied.
            DateTime year = DateTime.Now.ResetSecond();

            //--if the schedule isnt available, return the max I can calculate
            if (rule == null)
            {
                return new RangeUri(FrequencyMethod.Daily, ScaleMethod.Default, year.FirstHourOfDay(), year.AddYears(1).LastHourOfDay());
            }
            else if (rule.IsSecondly())
            {
                // The window shrinks as frequency rises: 5 hours for secondly rules, 1 day for
                // minutely, 1 month for hourly, and otherwise a year from the first hour of today.
                // A null rule also gets the one-year window.
                return new RangeUri(FrequencyMethod.Daily, ScaleMethod.Default, year, year.AddHours(5));
            }
            else if (rule.IsMinutely())
            {
                return new RangeUri(FrequencyMethod.Daily, ScaleMethod.Default, year, year.AddDays(1));
            }
            else if (rule.IsHourly())
            {
                return new RangeUri(FrequencyMethod.Daily, ScaleMethod.Default, year, year.AddMonths(1));
            }
            return new RangeUri(FrequencyMethod.Daily, ScaleMethod.Default, year.FirstHourOfDay(), year.AddYears(1).LastHourOfDay());
        }

        #endregion
        /// <summary>
        /// The cast selects the (string, CronRuleOption) overload. A null rule resets to
        /// DefaultRule.
        /// </summary>
        public CronRule() : this((string)null, CronRuleOption.None)
        {
        }

        public CronRule(CronRuleOption options) : this(null, options)
        {
        }

        public CronRule(string rule)
        {
            // Options keeps its default of None.
            SetRule(rule);
        }

        public CronRule(string rule, CronRuleOption options)
        {
            // The field is set directly, before SetRule, so SetRule's own rebuild already uses
            // these options and no extra rebuild runs against the empty strings.
            _Options = options;
            SetRule(rule);
        }

        public CronRule(string second, string minute, string hour) : this(second, minute, hour, CronRuleOption.None)
        {
        }

        public CronRule(string second, string minute, string hour, CronRuleOption options)
        {
            _Options = options;
            // A three-field rule gets "*" for day, month and weekday, with no year, and SetRule
            // then fills the year from DefaultRule.
            SetRule(GetRule(second, minute, hour));
        }

        public CronRule(string second, string minute, string hour, string day, string month, string weekday) : this(second, minute, hour, day, month, weekday, CronRuleOption.None)
        {
        }

        public CronRule(string second, string minute, string hour, string day, string month, string weekday, CronRuleOption options)
        {
            _Options = options;
            SetRule(GetRule(second, minute, hour, day, month, weekday));
        }

        public CronRule(string second, string minute, string hour, string day, string month, string weekday, string year) : this(second, minute, hour, day, month, weekday, year, CronRuleOption.None)
        {
        }

        public CronRule(string second, string minute, string hour, string day, string month, string weekday, string year, CronRuleOption options)
        {
            _Options = options;
            SetRule(GetRule(second, minute, hour, day, month, weekday, year));
        }

        /// <summary>
        /// Builds a longer description from copies of the rule's field strings. Its Initialize
        /// rewrites those copies into the forms that GetRuleDescription expects.
        /// </summary>
        private class CronDescriptor
        {
            private readonly CronRule _Cron;
            private string _SecondRule;
            private string _MinuteRule;
            private string _HourRule;
            private string _DayRule;
            private string _MonthRule;
            private string _WeekdayRule;
            private string _YearRule;

            /// <summary>
            /// Date and Time combine several fields. Any exception during formatting is returned as
            /// the message text instead of being thrown.
            /// </summary>
            public string GetDescription(CronRulePart part)
            {
                try
                {
                    switch (part)
                    {
                        case CronRulePart.Second:
                            return GetSecondDescription().ToSentenceCase();
                        case CronRulePart.Minute:
                            return GetMinuteDescription().ToSentenceCase();
                        case CronRulePart.Hour:
                            return GetHourDescription().ToSentenceCase();
                        case CronRulePart.Day:
                            return GetDayDescription().ToSentenceCase();
                        case CronRulePart.Weekday:
                            return GetWeekdayDescription().ToSentenceCase();
                        case CronRulePart.Month:
                            return GetMonthDescription().ToSentenceCase();
                        case CronRulePart.Year:
                            return GetYearDescription().ToSentenceCase();
                        case CronRulePart.Date:
                            return GetDateDescription().ToSentenceCase();
                        case CronRulePart.Time:
                            return GetTimeDescription().ToSentenceCase();
                        default:
                            return ToString();
                    }
                }
                catch (Exception exception)
                {
                    return exception.Message;
                }
            }

            public string GetDescription()
            {
                try
                {
                    // Time, then day or weekday (day unless its copy is "*"), then month and year,
                    // joined into one sentence. Empty month and year texts leave nothing behind.
                    return (GetTimeDescription() + ((_DayRule.Equals("*") == false) ? GetDayDescription() : GetWeekdayDescription()) + GetMonthDescription() + GetYearDescription() + ".").ToSentenceCase();
                }
                catch
                {
                    return ResModule.LoadResString(101);
                }
            }

            private string GetDateDescription()
            {
                var time = ((_DayRule.Equals("*") == false) ? GetDayDescription() : GetWeekdayDescription()) + GetMonthDescription() + GetYearDescription();

                if (time.StartsWith(", ", StringComparison.Ordinal))
                {
                    // The day and weekday texts start with ", ", which is dropped when the date
                    // description stands alone.
                    time = time.Substring(2);
                }

                return time.ToSentenceCase();
            }

            private string GetTimeDescription()
            {
                var splitChars = new[] { '/', '-', ',', '*' };
                var description = new StringBuilder(512);

                // Four shapes are handled. If hour, minute and second are all plain numbers, one
                // clock time is written. A single minute range within a plain hour gives "every
                // minute between". An hour list with a plain minute gives a list of times.
                // Anything else joins the separate second, minute and hour phrases.
                if ((_MinuteRule.IndexOfAny(splitChars) == -1) && (_HourRule.IndexOfAny(splitChars) == -1) && (_SecondRule.IndexOfAny(splitChars) == -1))
                {
                    description.Append("At " + FormatTime(_HourRule, _MinuteRule, _SecondRule));
                }
                else
                    if ((_MinuteRule.Contains("-") && _MinuteRule.Contains( "," ) == false) && (_HourRule.IndexOfAny(splitChars) == -1))
                    {
                        string[] minuteSplit = _MinuteRule.Split('-');
                        description.Append("Every minute between " + FormatTime(_HourRule, minuteSplit[0]) + " and " + FormatTime(_HourRule, minuteSplit[1]));
                    }
                    else
                        if ((_HourRule.Contains(",") && (_MinuteRule.IndexOfAny(splitChars) == -1)))
                        {
                            string[] hourSplit = _HourRule.Split(',');
                            description.Append("At");
                            for (int i = 0; i < hourSplit.Length; i++)
                            {
                                if (hourSplit[i].Contains("-"))
                                {
                                    string[] hourSplit2 = hourSplit[i].Split('-');
                                    // Only the first element of the list gets "every hour" before
                                    // a range.
                                    description.Append(" " + ((i == 0) ? "every hour" : string.Empty) + " between " + FormatTime(hourSplit2[0], _MinuteRule) + " and " + FormatTime(hourSplit2[1], _MinuteRule));
                                }
                                else
                                {
                                    description.Append(" " + FormatTime(hourSplit[i], _MinuteRule));
                                }
                                // Commas go between the earlier items and " and" before the last,
                                // for example "At 09:00 AM, 12:00 PM and 06:00 PM".
                                if (i < (hourSplit.Length - 2))
                                {
                                    description.Append(",");
                                }
                                if (i == (hourSplit.Length - 2))
                                {
                                    description.Append(" and");
                                }
                            }
                        }
                        else
                        {
                            description.Append(GetSecondDescription());
                            
                            // An empty seconds phrase, from a rule of "0", adds no leading comma.
                            if (description.Length > 0)
                            {
                                description.Append(", ");
                            }
                            description.Append(GetMinuteDescription());

                            if (description.Length > 0)
                            {
                                description.Append(", ");
                            }
                            description.Append(GetHourDescription());
                        }
                return description.ToString();
            }

            private string GetSecondDescription()
            {
                return GetRuleDescription(_SecondRule, "every second", (s => s.PadLeft(2, '0')), (s => "every " + s + " seconds"), (s => "seconds {0} through {1} past the minute"), (s => "at {0} seconds past the minute"));
            }

            private string GetMinuteDescription()
            {
                // Minute 0 gives an empty format, so a rule on the hour adds no minute text.
                return GetRuleDescription(_MinuteRule, "every minute", (s => s.PadLeft(2, '0')), (s => "every " + s.PadLeft(2, '0') + " minutes"), (s => "minutes {0} through {1} past the hour"), (s => ((s == "0") ? string.Empty : "at {0} minutes past the hour")));
            }

            private string GetHourDescription()
            {
                // A single hour is shown as a clock time with zero minutes, for example "at 09:00
                // AM".
                return GetRuleDescription(_HourRule, "every hour", (s => CronDescriptor.FormatTime(s, (0).ToString())), (s => "every " + s.PadLeft(2, '0') + " hours"), (s => "between {0} and {1}"), (s => "at {0}"));
            }

            private string GetDayDescription()
            {
                // "?" is treated as "*" before matching.
                string rule = _DayRule.Replace("?", "*");

                switch (rule)
                {
                    case "L":
                        {
                            return ", on the last day of the month";
                        }
                    case "WL":
                    case "LW":
                        {
                            return ", on the last weekday of the month";
                        }
                }

                // A W next to a digit becomes a nearest-weekday phrase, and 1 is worded as "first
                // weekday".
                Match match = System.Text.RegularExpressions.Regex.Match(rule, @"(\dW)|(W\d)");
                if (match.Success)
                {
                    int nearestDay = CoreGlobals.ParseInteger(match.Value.Replace("W", string.Empty));
                    string str = (nearestDay == 1) ? "first weekday" : $"weekday nearest day {nearestDay}";
                    return ", on the " + str + " of the month";
                }
                else
                {
                    return GetRuleDescription(rule, ", every day", (s => s), (s => (s == "1") ? ", every day" : ", every {0} days"), (s => ", between day {0} and {1} of the month"), (s => ", on day {0} of the month"));
                }
            }

            private string GetWeekdayDescription()
            {
                // The single-item formatter maps one weekday token to a name, with Sunday as 1.
                // For "n#k" it takes the weekday before the '#', a bare L gives 7, and "nL" drops
                // the L. A plain number is the DayOfWeek index left by Initialize plus one.
                return GetRuleDescription(_WeekdayRule, ", every day", delegate (string s) {
                    string weekday = s;
                    if (s.Contains("#"))
                    {
                        weekday = s.Remove(s.IndexOf("#", StringComparison.Ordinal));
                    }
                    else if (s.Equals("L"))
                    {
                        weekday = "7";
                    }
                    else if (s.Contains("L"))
                    {
                        weekday = weekday.Replace("L", string.Empty);
                    }
                    else
                    {
                        weekday = (Convert.ToInt32(weekday) + 1).ToString();
                    }
                    return DateAndTime.WeekdayName(Convert.ToInt32(weekday), false, FirstDayOfWeek.Sunday);
                }, s => ", every " + s + " days of the week", (s => ", {0} through {1}"), delegate (string s) {
                    string format;
                    if (s.Contains("#"))
                    {
                        format = ", on the " + s.Substring(s.IndexOf("#", StringComparison.Ordinal) + 1).ToInteger().ToSuffixedString() + " {0} of the month";
                    }
                    else if (s.Contains("L"))
                    {
                        format = ", on the last {0} of the month";
                    }
                    else
                    {
                        format = ", only on {0}";
                    }
                    return format;
                });
            }

            private string GetMonthDescription()
            {
                return GetRuleDescription(_MonthRule, string.Empty, delegate (string s) {
                    // The month number becomes a full month name in the current culture. The year
                    // only carries the month.
                    var time = new DateTime(DateTime.Now.Year, Convert.ToInt32(s), 1);
                    return time.ToString("MMMM");
                }, s => ", every " + s + " months", (s => ", {0} through {1}"), (s => ", only in {0}"));
            }

            private string GetYearDescription()
            {
                return GetRuleDescription(_YearRule, string.Empty, (s => new DateTime(Convert.ToInt32(s), 1, 1).ToString("yyyy")), s => ", every " + s + " years", (s => ", {0} through {1}"), (s => ", only in {0}"));
            }

            /// <summary>
            /// Each field supplies callbacks. One formats a single value; the others return format
            /// strings for a step, a between, or a plain or list rule. An empty rule gives an empty
            /// string, and "*" gives fullDescription.
            /// </summary>
            private static string GetRuleDescription(string rule, string fullDescription, Func<string, string> singleItemDescription, Func<string, string> intervalDescriptionFormat, Func<string, string> betweenDescriptionFormat, Func<string, string> descriptionFormat)
            {
                string description = null;
                if (string.IsNullOrEmpty(rule))
                {
                    description = string.Empty;
                }
                else if (rule == "*")
                {
                    description = fullDescription;
                }
                else if (rule.IndexOfAny(new[] { '/', '-', ',' }) == -1)
                {
                    description = string.Format(descriptionFormat(rule), singleItemDescription(rule));
                }
                else if (rule.Contains("/"))
                {
                    string[] splitRule = rule.Split(new[] { '/' });
                    description = string.Format(intervalDescriptionFormat(splitRule[1]), singleItemDescription(splitRule[1]));
                    if (splitRule[0].Contains("-"))
                    {
                        string inner = splitRule[0];
                        string[] betweenSplit = inner.Split(new[] { '-' });
                        description = description + ", " + string.Format(betweenDescriptionFormat(inner), singleItemDescription(betweenSplit[0]), singleItemDescription(betweenSplit[1]));
                    }
                }
                else if ((rule.Contains("-") && rule.Contains( "," ) == false))
                {
                    string[] betweenSplit = rule.Split(new[] { '-' });
                    description = string.Format(betweenDescriptionFormat(rule), singleItemDescription(betweenSplit[0]), singleItemDescription(betweenSplit[1]));
                }
                else if (rule.Contains(","))
                {
                    string[] list = rule.Split(new[] { ',' });
                    string listDescription = string.Empty;
                    // Lists of three or more get commas and a final ", and"; two items get only "
                    // and". For example, minutes "5,10,20" give "05, 10, and 20". An item inside
                    // the list that is itself a range is written as "x through y".
                    for (int i = 0; i < list.Length; i++)
                    {
                        if ((i > 0) && (list.Length > 2))
                        {
                            listDescription += ",";
                            if (i < (list.Length - 1))
                            {
                                listDescription += " ";
                            }
                        }
                        if ((i > 0) && (list.Length > 1))
                        {
                            if ((i == (list.Length - 1)) || (list.Length == 2))
                            {
                                listDescription += " and ";
                            }
                        }
                        if (list[i].Contains("-"))
                        {
                            string[] subList = list[i].Split('-');
                            listDescription = listDescription + singleItemDescription(subList[0]) + " through " + singleItemDescription(subList[1]);
                        }
                        else
                        {
                            listDescription += singleItemDescription(list[i]);
                        }
                    }
                    description = string.Format(descriptionFormat(rule), listDescription);
                }
                return description;
            }

            private static string FormatTime(string hourRule, string minuteRule)
            {
                return FormatTime(hourRule, minuteRule, string.Empty);
            }

            private static string FormatTime(string hourRule, string minuteRule, string secondRule)
            {
                // Converts to a 12-hour clock. Hour 0 stays "00 AM", 12 is "12 PM" and 14 is "02
                // PM". Non-numeric input throws from Convert.ToInt32.
                int hour = Convert.ToInt32(hourRule);
                string minute = Convert.ToInt32(minuteRule).ToString();
                string prefix = hour >= 12 ? "PM" : "AM";
                string second = string.Empty;

                if (hour > 12)
                {
                    hour -= 12;
                }

                // Seconds are shown only when a second rule is passed; the two-argument overload
                // passes an empty string.
                if (string.IsNullOrEmpty(secondRule) == false)
                {
                    second = ":" + Convert.ToInt32(secondRule).ToString().PadLeft(2, '0');
                }

                return (hour.ToString().PadLeft(2, '0') + ":" + minute.PadLeft(2, '0') + second + " " + prefix);
            }

            private void Initialize()
            {
                // This will desern the regex abstraction.
                _SecondRule = _Cron.SecondRule.Replace("0/", "*/");
                if (_SecondRule.Equals("*/1"))
                {
                    _SecondRule = "*";
                }
                // A seconds rule of exactly "0" is emptied, so plain times leave out the seconds.
                if (_SecondRule.Equals("0"))
                {
                    _SecondRule = string.Empty;
                }

                _MinuteRule = _Cron.MinuteRule.Replace("0/", "*/");
                if (_MinuteRule.Equals("*/1"))
                {
                    _MinuteRule = "*";
                }

                _HourRule = _Cron.HourRule.Replace("0/", "*/");
                if (_HourRule.Equals("*/1"))
                {
                    _HourRule = "*";
                }

                _DayRule = _Cron.DayRule.Replace("?", "*");
                _DayRule = _DayRule.Replace("0/", "*/");
                if (_DayRule.Equals("*/1"))
                {
                    _DayRule = "*";
                }

                _WeekdayRule = _Cron.WeekdayRule.ToUpper().Replace("?", "*");
                _WeekdayRule = _WeekdayRule.Replace("0/", "*/");
                if (_WeekdayRule.Equals("*/1"))
                {
                    _WeekdayRule = "*";
                }

                // Weekday names become DayOfWeek indexes, with SUN as 0. The weekday formatter
                // adds one before looking up the name.
                for (int i = 0; i <= 6; i += 1)
                {
                    string name = ((DayOfWeek)i).ToString().Substring(0, 3).ToUpper();
                    _WeekdayRule = _WeekdayRule.Replace(name, i.ToString());
                }

                _MonthRule = _Cron.MonthRule.ToUpper().Replace("0/", "*/");
                if (_MonthRule.Equals("*/1"))
                {
                    _MonthRule = "*";
                }

                for (int i = 1; i <= 12; i++)
                {
                    // Month abbreviations in CoreGlobals.DefaultCulture are replaced by their
                    // numbers 1 through 12.
                    string name = new DateTime(DateTime.Now.Year, i, 1).ToString("MMM", CoreGlobals.DefaultCulture).ToUpper();
                    _MonthRule = _MonthRule.Replace(name, i.ToString());
                }

                _YearRule = _Cron.YearRule.ToUpper().Replace("0/", "*/");
                if (_YearRule.Equals("*/1"))
                {
                    _YearRule = "*";
                }
            }

            public CronDescriptor(CronRule cron)
            {
                _Cron = cron;
                // The field copies are taken once, at construction, so later changes to the rule
                // are not seen by this descriptor.
                Initialize();
            }
        }

        #region "Cron Part"

        /// <summary>
        /// A cached view of one field: its rule text, a bitmask of its kind, its limits and its
        /// sorted allowed values. It is rebuilt through Initialize whenever the owning rule
        /// changes.
        /// </summary>
        [ComVisible(false)]
        public class CronPart
        {
            #region "Properties"

            private CronRule _Cron;
            private CronRulePart _Part;
            private string _Rule;
            private int _Flags;
            private int _MinValue;
            private int _MaxValue;
            private int[] _Values;

            /// <summary>
            /// The kind flags can combine; for example, "*" is both IS_ALL and IS_SPECIFIED.
            /// </summary>
            private const int IS_NONE = 0x0;
            private const int IS_ALL = 0x1;
            private const int IS_RANGE = 0x2;
            private const int IS_INCREMENTAL = 0x4;
            private const int IS_UNSPECIFIED = 0x8;
            private const int IS_SPECIFIED = 0x10;
            private const int IS_SPECIFIC = 0x20;
            private const int IS_SPECIAL = 0x40;

            public string Rule
            {
                get { return _Rule; }
            }

            public CronRulePart Part
            {
                get { return _Part; }
            }

            public bool IsAll
            {
                get { return _Flags.HasFlag(IS_ALL); }
            }

            public bool IsRange
            {
                get { return _Flags.HasFlag(IS_RANGE); }
            }

            public bool IsIncremental
            {
                get { return _Flags.HasFlag(IS_INCREMENTAL); }
            }

            public bool IsUnspecified
            {
                get { return _Flags.HasFlag(IS_UNSPECIFIED); }
            }

            public bool IsSpecified
            {
                get { return _Flags.HasFlag(IS_SPECIFIED); }
            }

            public bool IsSpecific
            {
                get { return _Flags.HasFlag(IS_SPECIFIC); }
            }

            public bool IsSpecial
            {
                get { return _Flags.HasFlag(IS_SPECIAL); }
            }

            public int MinValue
            {
                get { return _MinValue; }
            }

            public int MaxValue
            {
                get { return _MaxValue; }
            }

            internal int[] GetIntervals(int value)
            {
                // The values are sorted, so this returns every allowed value at or after value.
                // For example, [0,15,30,45] with value 20 gives [30,45].
                return _Values.SkipWhile((v)=> v < value).ToArray();
            }

            public int StartInterval
            {
                get {
                    return IsIncremental ? _Values[0] : 0;
                }
            }

            public int StepInterval
            {
                get
                {
                    // The gap between the first two values gives the step of an incremental rule;
                    // any other rule reports 1.
                    return IsIncremental ? _Values[1] - _Values[0] : 1;
                }
            }

            public int FirstInterval
            {
                get
                {
                    // An empty value list, as for "?", gives 0 rather than an exception.
                    return _Values.Length > 0 ? _Values[0] : 0;
                }
            }

            public int LastInterval
            {
                get
                {
                    return _Values.Length > 0 ? _Values[_Values.Length - 1] : 0;
                }
            }

            public int Value
            {
                get
                {
                    return _Values.Length > 0 ? _Values[0] : 0;
                }
            }

            public int[] Values
            {
                get
                {
                    return _Values;
                }
            }

            internal bool IsSingle
            {
                get
                {
                    return _Values.Length == 1;
                }
            }

            internal bool IsOneOrMore
            {
                get
                {
                    return _Values.Length > 0;
                }
            }

            internal bool IsMultiple
            {
                get
                {
                    // More than one allowed value; the frequency tests in CronRule are built on
                    // this.
                    return _Values.Length > 1;
                }
            }

            #endregion
            #region "Methods"

            internal void Initialize(CronRule cron, CronRulePart part)
            {
                _Cron = cron;
                _Part = part;
                // The rule text is stored before the flag checks, because IsSpecial reads this
                // part's Rule when re-initializing.
                _Rule = _Cron.GetRulePart(part);
                _Flags = 0;
                if (_Cron.IsAll(part))
                {
                    _Flags |= IS_ALL;
                }

                if (_Cron.IsRange(part))
                {
                    _Flags |= IS_RANGE;
                }

                if (_Cron.IsIncremental(part))
                {
                    _Flags |= IS_INCREMENTAL;
                }

                if (_Cron.IsUnspecified(part))
                {
                    _Flags |= IS_UNSPECIFIED;
                }

                if (_Cron.IsSpecified(part))
                {
                    _Flags |= IS_SPECIFIED;
                }

                if (_Cron.IsSpecific(part))
                {
                    _Flags |= IS_SPECIFIC;
                }

                if (_Cron.IsSpecial(part))
                {
                    _Flags |= IS_SPECIAL;
                }

                _MinValue = GetMinValue(part, _Cron.Options);
                _MaxValue = GetMaxValue(part, _Cron.Options);
                // The values are computed with the owner's current options, so year limits follow
                // QuartzSpecific.
                _Values = _Cron.GetIntervals(part);
            }

            #endregion
            #region "Constructors"

            internal CronPart(CronRule cron, CronRulePart part)
            {
                // Used only the first time InitializeParts creates the part; later updates
                // re-initialize this same object.
                Initialize(cron, part);
            }

            #endregion
        }

        #endregion
    }
}
