using com.lorvidex.calendar;
using java.util;
namespace com.lorvidex.calendar
{
	/// <summary>
	/// Holiday calendar. Dates and codes passed in are not kept, and every method returns a fixed
	/// default.
	/// </summary>
	public class HolidayCalendar : com.lorvidex.calendar.VeldeliaCalendar
	{
		/// <summary>
		/// No holidays default constructor.
		/// </summary>
		public HolidayCalendar() { }
		/// <param name="dates">to use.</param>
		public HolidayCalendar(java.lang.String[] dates) { }
		/// <summary>
		/// The String[] and Date[] constructors are ambiguous for a null literal argument and need
		/// a cast.
		/// </summary>
		public HolidayCalendar(java.util.Date[] dates) { }
		/// <summary>
		/// The code is ignored.
		/// </summary>
		public HolidayCalendar(java.lang.String code) { }
		/// <summary>
		/// getName and getCode return null.
		/// </summary>
		public java.lang.String getName() { return null; }
		/// <param name="aDate">to check</param>
		/// <returns>the date without the time. It assumes UTC.</returns>
		public java.util.Date getDate(java.util.Date aDate) { return null; }
		/// <returns>a human readable name for the calendar.</returns>
		public java.lang.String getCode() { return null; }
		/// <summary>
		/// The static lookups return null for every code, so a caller that dereferences the result
		/// will throw.
		/// </summary>
		public static com.lorvidex.calendar.HolidayCalendar getCalendar(java.lang.String calendarCode) { return null; }
		/// <returns>false if there is no Holiday calendar for this object.</returns>
		public bool isQuotingDay(java.util.Date date) { return true; }
		/// <summary>
		/// Creates a calendar from dates. Dates don't have to be unique.
		/// </summary>
		/// <param name="code">the calendar code.</param>
		/// <param name="dates">the dates in yyyy-MM-dd format.</param>
		public static void addCalendar(java.lang.String code, java.lang.String dates) { }
		/// <summary>
		/// Returns null, as the static lookup above does.
		/// </summary>
		public static com.lorvidex.calendar.Calendaring getCalendarForCode(java.lang.String code) { return null; }
		/// <summary>
		/// removeCalendar has no effect, and an unknown code does not throw.
		/// </summary>
		public static void removeCalendar(java.lang.String code) { }
		/// <summary>
		/// getBaseCalendar returns 1.
		/// </summary>
		public int getBaseCalendar() { return 1; }
		/// <summary>
		/// alignEnd returns null.
		/// </summary>
		public java.util.Date alignEnd(java.util.Date tmpDate) { return null; }
		/// <summary>
		/// The holidayAware flag makes no difference; both rollForward overloads return null.
		/// </summary>
		public java.util.Date rollForward(java.util.Date date, bool holidayAware) { return null; }
		public java.util.Date rollForward(java.util.Date from) { return null; }
		/// <summary>
		/// aligns returns true for every date.
		/// </summary>
		public bool aligns(java.util.Date qd) { return true; }
		/// <summary>
		/// Both rollBackward overloads return null whatever holidayAware is.
		/// </summary>
		public java.util.Date rollBackward(java.util.Date date, bool holidayAware) { return null; }
		public java.util.Date rollBackward(java.util.Date date) { return null; }
		/// <summary>
		/// isRegular returns true, even though a holiday list makes spacing irregular.
		/// </summary>
		public bool isRegular() { return true; }
		/// <param name="year">to use.</param>
		/// <param name="target">day of the week.</param>
		/// <param name="month">to use.</param>
		/// <param name="ord">- 1st = 1, 2nd = 2..., 5th = 5, last=-1.</param>
		/// <returns>a date in month that is the target day rolled to the target day of the week.</returns>
		/// <seealso cref="PeriodicCalendar"/>
		/// <seealso cref="CalendarHelper"/>
		public java.util.Date OrdinalDate(int year, int target, int month, int ord, int cal) { return null; }
		/// <param name="calName">name of the holiday calendar to use.</param>
		/// <exception cref="NullPointerException">if the holiday calendar could not be returned.</exception>
		public java.util.Date OrdinalDate(java.lang.String calName, int ord) { return null; }
		/// <returns>The date of easter Monday for the year.</returns>
		public java.util.Date EasterMonday(java.lang.String calCode, int earliest) { return null; }
		/// <returns>The date of easter Sunday for the year.</returns>
		public java.util.Date EasterSunday(int earliest) { return null; }
		/// <returns>The date of ascension day for western European calendar for the year.</returns>
		public java.util.Date AscensionWestern(java.lang.String cal, int earliest) { return null; }
		/// <returns>The date of Whit Monday or Pentecost for the year.</returns>
		public java.util.Date WhitMonday(java.lang.String calCode, int earliest) { return null; }
		/// <summary>
		/// Corpus Christie is one week skewed from Whit Monday, do not confuse yourself.
		/// </summary>
		/// <returns>The date of the Corpus Christi holiday observation for the year.</returns>
		public java.util.Date CorpusChristi(java.lang.String calCode, int earliest) { return null; }
		/// <returns>The date of the Victoria Day holiday observation for the year.</returns>
		public java.util.Date VictoriaDay(java.lang.String calCode, int earliest) { return null; }
		/// <summary>
		/// Gets a collection of the holiday codes known to the Quoting Calendar.
		/// </summary>
		public static java.util.Collection getAllCodes() { return null; }
		/// <returns>All the holiday calendars currently defined, regardless of their state.</returns>
		public static java.util.Collection getAllCalendars() { return null; }
		/// <param name="baseCalendar">the calendar to align to.</param>
		/// <returns>all the holiday observations for the holiday in string format(yyyy-MM-dd).</returns>
		public java.lang.String[] getHolidayStrings(int year, java.lang.String baseCalendar) { return null; }
		/// <param name="year">to use for the data.</param>
		/// <returns>the date of all the holiday observations in the specified calendar year.</returns>
		public java.util.Date[] getHolidays(int year) { return null; }
		/// <summary>
		/// NewYearsDay has no calCode, unlike NewYearsDayObserved, so any weekend observance rule
		/// cannot apply to it.
		/// </summary>
		public java.util.Date NewYearsDay(int earliest) { return null; }
		/// <returns>the date of new years day for the year specified, per the observance rules for this calendar.</returns>
		public java.util.Date NewYearsDayObserved(java.lang.String calCode, int earliest) { return null; }
		/// <param name="holidayTag">to use</param>
		/// <returns>the date of the actual date of the holiday either for this year or next year.</returns>
		public java.util.Date ActualDate(java.lang.String holidayTag, int earliest) { return null; }
		/// <summary>
		/// The overloads take a fixed month and day plus a substitute month and day; none of these
		/// are range-checked.
		/// </summary>
		public java.util.Date ActualDate(int year, int month1, int day1, int month2, int day2, int earliest) { return null; }
		public java.util.Date ActualDate(int month, int day, int subMonth, int subDay, int earliest) { return null; }
		/// <summary>
		/// Both LastDate overloads return null.
		/// </summary>
		public java.util.Date LastDate(java.lang.String holidayTag, int earliest) { return null; }
		public java.util.Date LastDate(int year, int month1, int day1, int earliest) { return null; }
		/// <summary>
		/// complexDate returns null for every code.
		/// </summary>
		public java.util.Date complexDate(java.lang.String calCode, int earliest) { return null; }
		/// <summary>
		/// This method is handling complex calculation for the goodFriday in Observed for the US region
		/// It will calculate the Next date, if it falls on Saturday or Friday.
		/// </summary>
		/// <returns>The date of the Good Friday Observed observation for the year.</returns>
		public java.util.Date GoodFridayObserved(java.lang.String calCode, int earliest) { return null; }
		/// <returns>The date of the Penticost Cost for the year.</returns>
		public java.util.Date PenteCost(java.lang.String calCode, int earliest) { return null; }
	}

// HolidayCalendar
}
