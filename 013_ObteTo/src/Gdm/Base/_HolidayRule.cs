using System;
using System.Xml.Serialization;
using ObteTo.Gdm.Core;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Newtonsoft.Json;

namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Represents an object that defines a holiday rule in a structurally
  /// readable format.  A holiday rule can define holidays using
  /// one of three common methodologies:
  /// 1. A specific day within a specific month, such as January 1st
  /// 2. An ordinal weekday within a given month, i.e. first Monday in January
  /// 3. A day before or after one of the above
  /// </summary>
  [Guid("BDD3999B-D29B-41B3-9F31-FB69F2752AD0")]
  [CLSCompliant(false)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  public interface _HolidayRule
  {
    /// <summary>
    /// Round-trips the rule, including its kind, parts, offsets and valid range, through XML.
    /// </summary>
    string ToXml();
    void FromXml(string xml);

    /// <summary>
    /// JSON counterpart of ToXml and FromXml. Keep both formats in step when rule fields change.
    /// </summary>
    string ToJson();
    void FromJson(string json);

    /// <summary>
    /// Gets the returns a copy of this rule.
    /// </summary>
    /// <returns></returns>
    HolidayRule Clone();

    /// <summary>
    /// Copies the properties from a HolidayRule to an existing HolidayRule object.
    /// </summary>
    /// <param name="rule"></param>
    void CopyFrom(HolidayRule rule);
    /// <summary>
    /// Copies the properties from an existing HolidayRule object to a HolidayRule.
    /// </summary>
    /// <param name="rule"></param>
    void CopyTo(HolidayRule rule);

    /// <summary>
    /// Gets the holiday rule kind as a HolidayRuleKind enumerated value.
    /// </summary>
    HolidayRuleKind Kind { get; }

    /// <summary>
    /// Gets or Sets the 32-bit integer value for the day of the month.
    /// </summary>
    int Day { get; set; }

    /// <summary>
    /// Gets or Sets the 32-bit integer value for the week of the month.
    /// </summary>
    int Week { get; set; }

    /// <summary>
    /// Gets or Sets the 32-bit integer value for the month of the year.
    /// </summary>
    int Month { get; set; }

    /// <summary>
    /// Gets or Sets the 32-bit integer value for the Weekday as a DayOfWeek value.
    /// </summary>
    DayOfWeek Weekday { get; set; }

    /// <summary>
    /// Gets or Sets the 32-bit integer value for the number of times the rule repeats.
    /// </summary>
    int Repeats { get; set; }

    /// <summary>
    /// Gets or Sets the 32-bit integerr value for the Weekday offset.
    /// </summary>
    int Offset { get; set; }

    /// <summary>
    /// Gets or Sets the 32-bit integer value for the year of the last time the rule is valid.
    /// </summary>
    int ValidTo { get; set; }

    /// <summary>
    /// Gets or Sets the 32-bit integer value for the year of the first time the rule is valid.
    /// </summary>
    int ValidFrom { get; set; }

    /// <summary>
    /// Gets or Sets the code of the holiday rule.
    /// </summary>
    string Code { get; set; }

    /// <summary>
    /// Gets or Sets the rule string of the holiday rule.
    /// </summary>
    string RuleString { get; set; }

    /// <summary>
    /// Gets if the rule is valid.
    /// </summary>
    bool IsValid { get; }

    /// <summary>
    /// Gets if the rule has a range.
    /// </summary>
    bool HasRange { get; }

    /// <summary>
    /// Gets if the rule has an offset.
    /// </summary>
    bool HasOffset { get; }

    /// <summary>
    /// For custom use, such as a vendor extension. The reference, however, will be shallow copied.
    /// </summary>
    object Tag { get; set; }

    /// <summary>
    /// Gets the offset for a day of the week.
    /// </summary>
    /// <param name="weekday"></param>
    /// <returns></returns>
    int GetWeekdayOffset(DayOfWeek weekday);

    /// <summary>
    /// Sets the offset for a day of the week.
    /// </summary>
    /// <param name="weekday"></param>
    /// <param name="value"></param>
    void SetWeekdayOffset(DayOfWeek weekday, int value);

    /// <summary>
    /// Gets the name of a holiday on a given year given.
    /// Optionally, an empty string can be supplied if the
    /// holiday is one that has yet to be observed on the supplied
    /// year.
    /// </summary>
    /// <param name="year"></param>
    /// <param name="options"></param>
    /// <returns></returns>
    string GetHolidayName(int year, HolidayRuleOption options);

    /// <summary>
    /// Gets the rule date for a given year.
    /// Kind = Unknown returns missingValue.
    /// </summary>
    /// <param name="year"></param>
    /// <returns></returns>
    DateTime GetRuleDate(int year);

    /// <summary>
    /// Gets whether the range of this rule intersects
    /// with the range of another rule.
    /// </summary>
    /// <param name="rule"></param>
    /// <returns></returns>
    bool IntersectsWith(HolidayRule rule);

    /// <summary>
    /// Sets the weekday offsets to missingValue
    /// </summary>
    void ResetOffsets();

    /// <summary>
    /// Sets the HolidayRule range to the default
    /// </summary>
    void ResetRange();

    /// <summary>
    /// Sets all HolidayRule Qtys to missing and resets
    /// the Kind to unknown;
    /// </summary>
    void Reset();
  }
}
