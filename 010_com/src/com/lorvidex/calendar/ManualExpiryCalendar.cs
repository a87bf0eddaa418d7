using System.Collections.Generic;
using org.joda.time;

namespace com.lorvidex.calendar
{
	/// <summary>
	/// This expiry calendar will use specified (explicit) expiry dates rather than 
	/// any calculation. Note that this is only valid
	/// for absolute period codes.
	/// </summary>
	public class ManualExpiryCalendar : StandardExpiryCalendar
    {
		/// <summary>
		/// This calendar only applies to absolute period codes.
		/// </summary>
		public ManualExpiryCalendar() {}
		/// <summary>
		/// This returns null, so a missing expiry and a found one cannot be told apart.
		/// </summary>
		public LocalDate getExpiryDate( PeriodCode p1 , LocalDate p2 ) { return default;}
        public void addExpiryDates( java.util.List p1 ) {}
        public void addExpiryDate( ExpiryDate p1 ) {}
        public HolidayCalendar getQuotingCalendar() { return default;}
        public LocalDate getEndDate( PeriodCode p1 , LocalDate p2 ) { return default;}
        public LocalDate getStartDate( PeriodCode p1 , LocalDate p2 ) { return default;}
    }
}
