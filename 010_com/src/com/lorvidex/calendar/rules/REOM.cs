using org.joda.time;

namespace com.lorvidex.calendar.rules
{
	/// <summary >
	/// defines one month expiry date for contracts.
    /// </summary>
	public class REOM : StandardCalendarRules
    {
		public REOM() {}
		/// <summary>
		/// This returns null for every input.
		/// </summary>
		public LocalDate getExpiryDate( LocalDate p1 , LocalDate p2 , LocalDate p3 , PeriodCode p4 ) { return default(LocalDate);}
		public void setCode( string p1 ) {}
	}
}
