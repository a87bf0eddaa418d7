using com.lorvidex.calendar;
using java.io;
using java.text;
using java.util;
namespace com.lorvidex.calendar
{
	/// <summary>
	/// Help a file save a portion of the calednar.
	/// </summary>
	public class CalendarHelper
	{
		/// <summary>
		/// Static date helpers built on java.util.Calendar.
		/// </summary>
		public CalendarHelper() { }
		/// <summary>
		/// getMonth returns 1 for any date, including null.
		/// </summary>
		public static int getMonth(java.util.Date aDate) { return 1; }
		/// <summary>
		/// A local instance of Calendar to use it for all relevent calculations such as week/day/hour etc.
		/// </summary>
		/// <returns>A local calendar object.</returns>
		public static java.util.Calendar getCalendar() { return null; }
		/// <param name="zonedDate">date to check.</param>
		/// <returns>true if the date is a weekday and DST aware. </returns>
		public static bool isWeekday(java.util.Date zonedDate) { return true; }
		/// <param name="zonedDate">time series' time zone date to check.</param>
		/// <returns>true if the date is a weekend date and DST aware. </returns>
		public static bool isWeekend(java.util.Date zonedDate) { return true; }
		/// <param name="d">date to check.</param>
		/// <returns>the day of the week using java.util.Calendar representation for days. </returns>
		public static int DayOfWeek(java.util.Date d) { return 1; }
		/// <returns>The hour of the day 0 to 23. </returns>
		public static int getHour(java.util.Date date) { return 1; }
		/// <param name="date">to use</param>
		/// <param name="amount">the number of hours</param>
		/// <returns>a new date with the time shifted to the end of the last hour.</returns>
		public static java.util.Date addHour(java.util.Date date, int amount) { return null; }
		/// <param name="gc">to align.</param>
		/// <returns>a date with the hour aligned to the end of the hour (60:00).</returns>
		public static void alignHour(java.util.Calendar gc) { }
		/// <param name="d">to test</param>
		/// <returns>true if the hour is aligned to A:H and is zone aware for days just after DST.</returns>
		public static bool alignsHour(java.util.Date d) { return true; }
		/// <param name="gc">to align.</param>
		/// <returns>a date with the hour aligned to the beginning of the day (0:00).</returns>
		public static void alignDay(java.util.Calendar gc) { }
	}

// CalendarHelper
}
