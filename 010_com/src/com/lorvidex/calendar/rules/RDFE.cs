using org.joda.time;

namespace com.lorvidex.calendar.rules
{
	/// <summary>
	/// Rule for calendar span equals one business day
	/// </summary>
	public class RDFE : StandardCalendarRules
    {
		public RDFE() {}
		/// <summary>
		/// This returns null; setCode stores nothing.
		/// </summary>
		public LocalDate getExpiryDate( LocalDate p1 , LocalDate p2 , LocalDate p3 , PeriodCode p4 ) { return default(LocalDate);}
		public void setCode( string p1 ) {}
	}
}
