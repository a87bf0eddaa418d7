using org.joda.time;

namespace com.lorvidex.calendar
{
	/// <summary>
	/// This calendar will calculate financial expiries if the period code has a calendar.
	/// </summary>
	public class FinancialExpiryCalendar : ExpiryCalendar
    {
		/// <summary>
		/// Per its summary, this calendar computes financial expiries only when the period code has
		/// a calendar.
		/// </summary>
		public FinancialExpiryCalendar() {}
		/// <summary>
		/// This returns default(LocalDate), which is null for this reference type.
		/// </summary>
		public LocalDate getExpiryDate( PeriodCode p1 , LocalDate p2 ) { return default(LocalDate);}
		public HolidayCalendar getQuotingCalendar() { return default;}
		/// <summary>
		/// toAbsolute and toRelative both return null for any code and date.
		/// </summary>
		public PeriodCode toAbsolute( PeriodCode p1 , LocalDate p2 ) { return default;}
		public PeriodCode toRelative( PeriodCode p1 , LocalDate p2 ) { return default;}
		public LocalDate getEndDate( PeriodCode p1 , LocalDate p2 ) { return default;}
		public LocalDate getStartDate( PeriodCode p1 , LocalDate p2 ) { return default;}
	}
}
