using org.joda.time;

namespace com.lorvidex.calendar
{
	/// <summary >
	/// Holds an expiry date (last day to trade a future) for a commodity.
    /// </summary>
	public class ExpiryDate
    {
		public ExpiryDate() {}
		/// <summary>
		/// This returns null for any text.
		/// </summary>
		public static ExpiryDate parse( string p1 ) { return default;}
		public LocalDate getExpiryDate() { return default;}
		public ExpiryDate setExpiry( string p1 ) { return default;}
		public ExpiryDate setPeriodCode( string p1 ) { return default;}
		public string getPeriodCode() { return default;}
		/// <summary>
		/// This returns null, so calls cannot be chained.
		/// </summary>
		public ExpiryDate setExpiryDate( LocalDate p1 ) { return default;}
		public string getExpiry() { return default;}
	}
}
