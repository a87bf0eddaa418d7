/*
 * Ways a date range is chosen, one value at a time; -3 to -1 sit apart from the named spans, and 0
 * is OpenEnded, which an unset field also holds.
 */
using System;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Methods to define a date range.
  /// </summary>
  [Serializable]
  [Guid("1D578E3A-6517-4b2b-A1BD-089E415BCF20")]
  public enum RangeMethod
  {
    Preset = -3,
    Relative = -2,
    Custom = -1,
    OpenEnded = 0,
    /// <summary>
    /// From 1 to 18 values come in pairs, odd for the current span and even for the previous one,
    /// but not in span order: weeks and quarters follow the 15-minute pair.
    /// </summary>
    ThisYear = 1,
    LastYear = 2,
    ThisMonth = 3,
    LastMonth = 4,
    Today = 5,
    Yesterday = 6,
    ThisHour = 7,
    LastHour = 8,
    This15Minutes = 9,
    Last15Minutes = 10,
    ThisWeek = 11,
    LastWeek = 12,
    ThisQuarter = 13,
    LastQuarter = 14,
    This30Minutes = 15,
    Last30Minutes = 16,
    This10Minutes = 17,
    Last10Minutes = 18,
    TillToday = 19,
    TillNow = 20,
    Last72Hours = 21,
    Last48Hours = 22,
    Last24Hours = 23,
    Task = 24,
    Stage = 25,
    DayBeforeCounting = 26,
    WeekBeforeCounting = 27,
    MonthBeforeCounting = 28,
    AnnualBeforeCounting = 29,
    QuarterBeforeCounting = 30,
    SelectedRange = 31,
    EndOfRange = 32,
    StartOfRange = 33
  }
}
