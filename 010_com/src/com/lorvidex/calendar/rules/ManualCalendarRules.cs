using org.joda.time;

namespace com.lorvidex.calendar.rules
{
	/// <summary>
	/// This Calendar Rule will use the StandardCalendarRules to determine where the expiry date is
	/// EXCEPT that the expiry exceptions will be a hard expiry rule. This class works with ManualExpiryCalendar
	/// </summary>
	public class ManualCalendarRules : StandardCalendarRules
    {
		/// <summary>
		/// Per its summary, expiry exceptions are treated as hard dates. It pairs with
		/// ManualExpiryCalendar.
		/// </summary>
		public ManualCalendarRules() {}
		/// <summary>
		/// This returns null even when an exception exists.
		/// </summary>
		public LocalDate getExpiryDate( LocalDate p1 , LocalDate p2 , LocalDate p3 , PeriodCode p4 ) { return default(LocalDate) ;}
		public void setCode( string p1 ) {}
	}
}
