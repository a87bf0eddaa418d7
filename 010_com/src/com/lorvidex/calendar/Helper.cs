/*
 * financialExpiry takes a date, a PeriodCode, three HolidayCalendars and an int, and returns null.
 */
using org.joda.time;

namespace com.lorvidex.calendar
{
	public class Helper
    {
		public Helper() {}
		public static LocalDate financialExpiry( LocalDate p1 , PeriodCode p2 , HolidayCalendar p3 , HolidayCalendar p4 , HolidayCalendar p5 , int p6 ) { return default;}
	}
}
