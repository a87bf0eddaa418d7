using System;
using System.Xml.Serialization;
using ObteTo.Gdm.Core;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// An interface for a CronRule object. CronRule objects define the rules that determine when a time series
  /// may start and end. A CronRule object defines a date and time based upon the input to its six parts,
  /// that is seconds, minutes, hours, days, months, weekdays, and years, which are set by using the SetRule methods. 
  /// Once these parts are set, the CronRule object can be used to determine the applicable times for a rule. 
  /// Individual seconds or seconds intervals can be set, but values of zero (0) should be interpreted as a lack of
  /// resolution. For example, to control a rule which repeats somehow on an hourly basis one should specify
  /// values only for the minutes, hours, days, months, weekdays, and years, leaving the seconds attribute null.
  /// The CronRule object uses the GMT time zone by default.
  /// </summary>
  [Guid("F613EFEF-9FD7-4286-9381-16322BCEAD5A")]
  [CLSCompliant(false)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  public interface _CronRule
  {
    /// <summary>
    /// Round-trips the rule, including all parts, the time zone and the options, through XML.
    /// </summary>
    string ToXml();
    void FromXml(string xml);

    /// <summary>
    /// JSON counterpart of ToXml and FromXml. Keep both formats in step when rule parts or options
    /// change.
    /// </summary>
    string ToJson();
    void FromJson(string json);

    /// <summary>
    /// Creates a shallow copy of a CronRule object.
    /// </summary>
    /// <returns></returns>
    CronRule Clone();
    /// <summary>
    /// Copies the properties from a CronRule to an existing CronRule object.
    /// </summary>
    /// <param name="rule"></param>
    void CopyFrom(CronRule rule);
    /// <summary>
    /// Copies the properties from an existing CronRule object to a CronRule.
    /// </summary>
    /// <param name="rule"></param>
    void CopyTo(CronRule rule);

    /// <summary>
    /// Gets or Sets the rule applicable to the second of minute.
    /// </summary>
    string SecondRule { get; set; }

    /// <summary>
    /// Gets or Sets the rule applicable to the Minute of the hour.
    /// </summary>
    string MinuteRule { get; set; }

    /// <summary>
    /// Gets or Sets the rule applicable to the hour of a day.
    /// </summary>
    string HourRule { get; set; }

    /// <summary>
    /// Gets or Sets the rule applicable to the day of a month.
    /// </summary>
    string DayRule { get; set; }

    /// <summary>
    /// Gets or Sets the ruleapplicable to the month of a year.
    /// </summary>
    string MonthRule { get; set; }

    /// <summary>
    /// Gets or Sets the rule applicable to the weekday of week.
    /// </summary>
    string WeekdayRule { get; set; }

    /// <summary>
    /// Gets or Sets the rule applicable to the year.
    /// </summary>
    string YearRule { get; set; }
    /// <summary>
    /// Gets or Sets the rule as a space delimited string of the individual parts.
    /// </summary>
    string RuleString { get; set; }
    /// <summary>
    /// Gets or Sets the time zone associated with the rule.
    /// </summary>
    string TimeZone { get; set; }
    /// <summary>
    /// Returns a Boolean value indicating whether the TimeZone is set or not.
    /// </summary>
    bool HasTimeZone { get; }
    /// <summary>
    /// Gets or Sets the 32-bit integer based CronRule options.
    /// </summary>
    int OptionsAsInt { get; set; }
    /// <summary>
    /// Gets or Sets the CronRule options.
    /// </summary>
    CronRuleOption Options { get; set; }

    /// <summary>
    /// For custom use, such as a vendor extension. The reference, however, will be shallow copied.
    /// </summary>
    object Tag { get; set; }

    /// <summary>
    /// Returns the rule dates between specified dates using supplied CronRule options.
    /// </summary>
    /// <param name="from"></param>
    /// <param name="to"></param>
    /// <param name="options"></param>
    /// <returns></returns>
    DateTime[] GetRuleDates(DateTime from, DateTime to, CronRuleOption options);
    /// <summary>
    /// Returns true if the current date and time has expired, that is if the last applicable date has past.
    /// </summary>
    /// <returns></returns>
    bool HasExpired(); 
    /// <summary>
    /// Returns the next applicable rule date to the specified date.
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    DateTime GetNextRuleDate(DateTime value);
    /// <summary>
    /// Returns true if the specified date is applicable to this rule.
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    bool IsApplicable(DateTime value);

    /// <summary>
    /// Returns true to indicate that the rule for the specified unit of timing is simply equal to "*"
    /// (ALL). An empty rule is considered as being duplicate to the ALL rule.
    /// </summary>
    /// <param name="part"></param>
    /// <returns></returns>
    bool IsAll(CronRulePart part);
    /// <summary>
    /// Returns true to indicate that the rule for the specific part is set to missing, i.e. empty.
    /// </summary>
    /// <param name="part"></param>
    /// <returns></returns>
    bool IsUnspecified(CronRulePart part);
    /// <summary>
    /// Returns true if the rule for the specified unit of timing is specific, that is a number. This does not
    /// include special or ALL.
    /// </summary>
    /// <param name="part"></param>
    /// <returns></returns>
    bool IsSpecific(CronRulePart part);
    /// <summary>
    /// Return true if the rule for the specified part in an special constant.
    /// </summary>
    /// <param name="part"></param>
    /// <returns></returns>
    bool IsSpecial(CronRulePart part);
    /// <summary>
    /// Return true if the rule for the specified part in an not missing, i.e. not empty.
    /// </summary>
    /// <param name="part"></param>
    /// <returns></returns>
    bool IsSpecified(CronRulePart part);

    /// <summary>
    /// Returns a Boolean value indicating whether the rule for the specified unit of timing is an
    /// increment or not.
    /// </summary>
    /// <param name="part"></param>
    /// <returns></returns>
    bool IsIncremental(CronRulePart part);
    /// <summary>
    /// Returns true if the rule for the specified part is a range.
    /// </summary>
    /// <param name="part"></param>
    /// <returns></returns>
    bool IsRange(CronRulePart part);
    /// <summary>
    /// Returns a Boolean value indicating whether the rule occurs every second.
    /// </summary>
    /// <returns></returns>
    bool IsSecondly();
    /// <summary>
    /// Returns a Boolean value indicating whether the rule occurs every minute.
    /// </summary>
    /// <returns></returns>
    bool IsMinutely();
    /// <summary>
    /// Returns a Boolean value indicating whether the rule occurs at the top of every hour.
    /// </summary>
    /// <returns></returns>
    bool IsHourly(); 
    /// <summary>
    /// Returns a Boolean value indicating whether the rule occurs multiple times per day.
    /// </summary>
    /// <returns></returns>
    bool IsIntraday();
    /// <summary>
    /// Returns a Boolean value indicating whether the rule occurs every day.
    /// </summary>
    /// <returns></returns>
    bool IsDaily(); 
    /// <summary>
    /// Returns a Boolean value indicating whether the rule occurs on the same day every week.
    /// </summary>
    /// <returns></returns>
    bool IsWeekly(); 
    /// <summary>
    /// Returns a Boolean value indicating whether the rule occurs on the same day of the month every month.
    /// </summary>
    /// <returns></returns>
    bool IsMonthly(); 
    /// <summary>
    /// Returns a Boolean value indicating whether the rule occurs on the same day every year.
    /// </summary>
    /// <returns></returns>
    bool IsYearly();
    /// <summary>
    /// Returns a Boolean value indicating whether the rule occurs at one time, i.e. will produce only one date.
    /// </summary>
    /// <returns></returns>
    bool IsOneTime();

    /// <summary>
    /// Returns the interval indices for the specified unit of timing.
    /// An interval index represents one day of the calendar year. The value at one index is either missing or
    /// a one if the rule occurs on the day represented by that index. This allows the calender occurences of
    /// this rule to be calculated very quickly for any calendar year.
    /// </summary>
    /// <param name="part"></param>
    /// <returns></returns>
    int[] GetIntervals(CronRulePart part);

    /// <summary>
    /// Assigns the interval indices for the specified unit of timing.
    /// An interval index represents one day of the calendar year. The value at one index is either missing or
    /// a one if the rule occurs on the day represented by that index. This allows the calender occurences of
    /// this rule to be calculated very quickly for any calendar year.
    /// </summary>
    /// <param name="intervals"></param>
    /// <param name="part"></param>
    /// <returns></returns>
    bool SetIntervals(ref int[] intervals, CronRulePart part);
    /// <summary>
    /// Sets the rule to only include the incremental values until the higher limit of the rule,ie
    /// the range, which is somewhat obvious for hours, minutes, seconds, and month, but not as obvious for days,
    /// weekdays, and years. If successful returns true, otherwise false.
    /// Presume you have an rule that causes the date to set for 10:00:00 on every business day, in which case
    /// the hour rule will be "10" and the minute rule will be "0" and the second rule will be "0". If you want
    /// to change run the data at 10:05:00, 10:10:00, 10:15:00, before running it at 11:00:00, then you would
    /// change the second and minute rules to be incrementional. In other words SetIncrement(0,5,CronRulePart.Minute)
    /// would change the minute rule to "5/10" which instructs the rule to start at 0 (the first parameter to the
    /// method); each 5 minutes (the second parameter to the method) until the range max (the BENCHMARK module of the input
    /// value), which for minutes is 60
    /// To create a rule that runs the date at 5 past the hour, it would be SetIncrement(5,60,CronRulePart.Minute)
    /// which works out to 5/60, in other words start at the 5 minute, run each 60 minutes, from the fifth minute
    /// until the 60th minute. Although not exactly "truth", since the maximum value for a minute is 59, it yields
    /// the desired result.
    /// </summary>
    /// <param name="start"></param>
    /// <param name="step"></param>
    /// <param name="part"></param>
    /// <returns></returns>
    bool SetIncrement(int start, int step, CronRulePart part);

    /// <summary>
    /// Returns the rule including all six parts as a single string.
    /// </summary>
    /// <returns></returns>
    string GetRule();
    /// <summary>
    /// Returns the rule for the specified unit of time.
    /// </summary>
    /// <param name="part"></param>
    /// <returns></returns>
    string GetRulePart(CronRulePart part);
    
    /// <summary>
    /// Assigns the rule for the specified unit of timeto the supplied value.
    /// </summary>
    /// <param name="rule"></param>
    /// <param name="part"></param>
    /// <returns></returns>
    bool SetRulePart(string rule, CronRulePart part);
    /// <summary>
    /// Assigns the rule to the supplied value.
    /// </summary>
    /// <param name="rule"></param>
    /// <returns></returns>
    bool SetRule(string rule);

    /// <summary>
    /// Returns true if the rule has been set for all parts of the timing, that is if every part has some value.
    /// </summary>
    /// <returns></returns>
    bool IsValid(); 
    /// <summary>
    /// Sets all parts of the timing rule to their default values.
    /// </summary>
    void Reset();

    /// <summary>
    /// Listed so the string form is part of the COM-visible interface. It is expected to agree with
    /// GetRule.
    /// </summary>
    string ToString();
  }
}
