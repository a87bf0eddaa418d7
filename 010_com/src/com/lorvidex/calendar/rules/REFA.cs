using org.joda.time;

namespace com.lorvidex.calendar.rules
{
	/// <summary>
	/// defines a financial calendar span that would end the month after
	/// the delivery month.
	/// </summary>
	public class REFA : REOM
    {
		/// <summary>
		/// Through REOM, this rule defines a span ending in the month after the delivery month.
		/// </summary>
		public REFA() {}
		public string getDeliveryCalendar() { return default;}
		/// <summary>
		/// This returns null for every input.
		/// </summary>
		public LocalDate getExpiryDate( LocalDate p1 , LocalDate p2 , LocalDate p3 , PeriodCode p4 ) { return default;}
	}
}
