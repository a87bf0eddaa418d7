using org.joda.time;

namespace com.lorvidex.calendar.rules
{
	/// <summary >
	/// defines the last business day in a month as the expiry date.
    /// </summary>
	public class RLAST : StandardCalendarRules
    {
		public RLAST() {}
		/// <summary>
		/// This returns null rather than the month's last business day.
		/// </summary>
		public LocalDate getExpiryDate( LocalDate p1 , LocalDate p2 , LocalDate p3 , PeriodCode p4 ) { return default(LocalDate);}
		public void setCode( string p1 ) {}
	}
}
