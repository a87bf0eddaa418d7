/*
 * Expiry calendar that pairs with StandardCalendarRules through getRules and setRules. setRules
 * has an empty body and getRules returns null, as does every LocalDate, PeriodCode, string and
 * HolidayCalendar getter.
 */
using com.lorvidex.calendar.rules;
using org.joda.time;

namespace com.lorvidex.calendar
{
	public class StandardExpiryCalendar : ExpiryCalendar
    {
		public StandardExpiryCalendar() {}
		/// <summary>
		/// This method is not virtual, so a subclass that declares its own getExpiryDate hides this
		/// one, and a call picks the version by the reference's static type.
		/// </summary>
		public LocalDate getExpiryDate( PeriodCode p1 , LocalDate p2 ) { return default(LocalDate);}
		public string getQuotingCalendarCode() { return default;}
		public string getExpiryRule() { return default;}
		public HolidayCalendar getQuotingCalendar() { return default;}
		public PeriodCode toAbsolute( PeriodCode p1 , LocalDate p2 ) { return default;}
		public PeriodCode toRelative( PeriodCode p1 , LocalDate p2 ) { return default;}
		public LocalDate getEndDate( PeriodCode p1 , LocalDate p2 ) { return default;}
		public StandardCalendarRules getRules() { return default;}
		public LocalDate getStartDate( PeriodCode p1 , LocalDate p2 ) { return default;}
		public void setRules( StandardCalendarRules p1 ) {}
	}
}
