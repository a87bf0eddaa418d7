using org.joda.time;

namespace com.lorvidex.calendar.rules
{
	/// <summary>
	/// defines one business day
	/// </summary>
	public class REOD : StandardCalendarRules
    {
		public REOD() {}
		/// <summary>
		/// This returns null whatever is passed.
		/// </summary>
		public LocalDate getExpiryDate( LocalDate p1 , LocalDate p2 , LocalDate p3 , PeriodCode p4 ) { return default(LocalDate);}
	}
}
