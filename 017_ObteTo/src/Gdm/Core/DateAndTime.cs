using System;
using VB = Microsoft.VisualBasic;

namespace ObteTo.Gdm.Core
{
    /// <summary>
    /// Date parts for DateAndTime.DateAdd and DateDiff; values match the Visual Basic ones.
    /// Week is the same as WeekOfYear.
    /// </summary>
    public enum DateInterval
    {
        Year = 0,
        Quarter = 1,
        Month = 2,
        DayOfYear = 3,
        Day = 4,
        WeekOfYear = 5,
        Weekday = 6,
        Hour = 7,
        Minute = 8,
        Second = 9,
        Week = 10
    }

    public enum FirstDayOfWeek
    {
        System = 0,
        Sunday = 1,
        Monday = 2,
        Tuesday = 3,
        Wednesday = 4,
        Thursday = 5,
        Friday = 6,
        Saturday = 7
    }

    public enum FirstWeekOfYear
    {
        System = 0,
        Jan1 = 1,
        FirstFourDays = 2,
        FirstFullWeek = 3,
        /// <summary>The week holding 1 January, as Jan1.</summary>
        FirstDay = 4
    }

    /// <summary>
    /// Date arithmetic in the Visual Basic manner.
    /// </summary>
    public static class DateAndTime
    {
        static VB.DateInterval ToVB(DateInterval interval) => interval == DateInterval.Week ? VB.DateInterval.WeekOfYear : (VB.DateInterval)(int)interval;
        static VB.FirstWeekOfYear ToVB(FirstWeekOfYear week) => week == FirstWeekOfYear.FirstDay ? VB.FirstWeekOfYear.Jan1 : (VB.FirstWeekOfYear)(int)week;

        public static DateTime DateAdd(DateInterval interval, double number, DateTime date) => VB.DateAndTime.DateAdd(ToVB(interval), number, date);

        /// <summary>
        /// Number of interval boundaries crossed from date1 to date2 (negative when date2 is earlier).
        /// </summary>
        public static long DateDiff(DateInterval interval, DateTime date1, DateTime date2, FirstDayOfWeek dayOfWeek = FirstDayOfWeek.Sunday, FirstWeekOfYear weekOfYear = FirstWeekOfYear.Jan1)
            => VB.DateAndTime.DateDiff(ToVB(interval), date1, date2, (VB.FirstDayOfWeek)(int)dayOfWeek, ToVB(weekOfYear));

        public static int DatePart(DateInterval interval, DateTime date, FirstDayOfWeek dayOfWeek = FirstDayOfWeek.Sunday, FirstWeekOfYear weekOfYear = FirstWeekOfYear.Jan1)
            => VB.DateAndTime.DatePart(ToVB(interval), date, (VB.FirstDayOfWeek)(int)dayOfWeek, ToVB(weekOfYear));

        public static string MonthName(int month, bool abbreviate = false) => VB.DateAndTime.MonthName(month, abbreviate);

        public static string WeekdayName(int weekday, bool abbreviate = false, FirstDayOfWeek firstDayOfWeek = FirstDayOfWeek.System)
            => VB.DateAndTime.WeekdayName(weekday, abbreviate, (VB.FirstDayOfWeek)(int)firstDayOfWeek);
    }

    /// <summary>
    /// Value conversions in the Visual Basic manner.
    /// </summary>
    public static class Conversion
    {
        /// <summary>
        /// The number at the start of the text (spaces ignored, &amp;H and &amp;O prefixes read), 0 when none.
        /// </summary>
        public static double Val(string value) => string.IsNullOrEmpty(value) ? 0d : VB.Conversion.Val(value);
        public static double Val(object value) => value == null ? 0d : VB.Conversion.Val(value);
    }

    /// <summary>
    /// Value tests in the Visual Basic manner.
    /// </summary>
    public static class Information
    {
        public static bool IsNumeric(object value) => VB.Information.IsNumeric(value);
        public static bool IsDate(object value) => VB.Information.IsDate(value);
        public static bool IsError(object value) => value is Exception;
        public static bool IsArray(object value) => value is Array;
        public static VB.VariantType VarType(object value) => VB.Information.VarType(value);
    }
}
