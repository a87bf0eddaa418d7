using System;
using System.Globalization;

namespace ObteTo.Gdm.Vba
{
    /// <summary>
    /// Week and month bounds of a date, as VbaGlobals gives them to scripts. Weeks start on the
    /// current culture's first day of the week (as CoreExtensions.WeekOfMonth); the time of day
    /// is kept.
    /// </summary>
    internal static class VbaDateExtensions
    {
        public static DateTime FirstDayOfWeek(this DateTime value)
        {
            var firstDay = CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
            int offset = ((int)value.DayOfWeek - (int)firstDay + 7) % 7;
            return value.AddDays(-offset);
        }

        public static DateTime LastDayOfWeek(this DateTime value) => value.FirstDayOfWeek().AddDays(6);

        public static DateTime FirstDayOfMonth(this DateTime value) => value.AddDays(1 - value.Day);

        public static DateTime LastDayOfMonth(this DateTime value)
            => value.AddDays(DateTime.DaysInMonth(value.Year, value.Month) - value.Day);
    }
}
