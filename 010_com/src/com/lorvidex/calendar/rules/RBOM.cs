using org.joda.time;

namespace com.lorvidex.calendar.rules
{
	/// <summary >
	/// governs the expiry date for contracts based on the 1st business
	/// day of the contract month.
    /// </summary>
	public class RBOM : StandardCalendarRules
    {
		/// <summary>
		/// The expiry is derived from the first business day of the contract month.
		/// </summary>
		public RBOM() {}
		/// <summary>
		/// This returns null for any dates and code.
		/// </summary>
		public LocalDate getExpiryDate( LocalDate p1 , LocalDate p2 , LocalDate p3 , PeriodCode p4 ) { return default(LocalDate);}
	}
}
