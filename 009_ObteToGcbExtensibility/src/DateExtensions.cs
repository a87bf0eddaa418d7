using System;

namespace ObteTo.Gcb.Extensibility
{
    // GcbManager.RunCurves, GdmPlugin and the explorer take today rolled
    // to a business day as the default build date.
    internal static class DateExtensions
    {
        /// <summary>
        /// A Saturday or Sunday moves to the next Monday when forward, else back to the Friday
        /// before; other days stay.
        /// </summary>
        public static DateTime ToBusinessDay(this DateTime date, bool forward = false)
        {
            while (date.DayOfWeek == DayOfWeek.Saturday || date.DayOfWeek == DayOfWeek.Sunday)
                date = date.AddDays(forward ? 1 : -1);
            return date;
        }
    }
}
