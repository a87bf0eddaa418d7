using System;

namespace ObteTo.Gdm.Core
{
    /// <summary>
    /// The parts of a date and time a picker shows or a data chart selects and scrolls by. A flags
    /// value: each part is one bit, tested with HasFlag; the named sets are the bits they hold.
    /// </summary>
    [Flags]
    public enum DateTimePart
    {
        None = 0,
        Year = 0x1,
        Quarter = 0x2,
        Month = 0x4,
        WeekOfMonth = 0x8,
        DayOfWeek = 0x10,
        Day = 0x20,
        Hours = 0x40,
        Minutes = 0x80,
        Seconds = 0x100,
        /// <summary>The time is taken as given, to the second, not rounded to a part.</summary>
        ExactDateTime = 0x200,

        YearMonth = Year | Month,
        YearMonthDay = Year | Month | Day,
        YearMonthDayHourMinute = Year | Month | Day | Hours | Minutes,
        /// <summary>Every date part.</summary>
        Date = Year | Quarter | Month | WeekOfMonth | DayOfWeek | Day,
        /// <summary>Every time part.</summary>
        Time = Hours | Minutes | Seconds,
        DateTime = Date | Time,
        All = DateTime | ExactDateTime
    }
}
