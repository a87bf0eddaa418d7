using org.joda.time;

namespace com.lorvidex.calendar
{
	/// <summary>
	/// This calendar defines exceptions to the rule based on regular expressions. 
	/// </summary>
	public class ExceptionPatternCalendar
    {
		/// <summary>
		/// Each instance pairs one regex with the expiry calendar used when a code matches it.
		/// </summary>
		public ExceptionPatternCalendar() {}
		public java.util.regex.Pattern getPattern() { return default;}
		public ExceptionPatternCalendar setPattern( java.util.regex.Pattern p1 ) { return default;}
		public ExpiryCalendar getCalendar() { return default;}
		/// <summary>
		/// This returns null, so calls cannot be chained.
		/// </summary>
		public ExceptionPatternCalendar setCalendar( ExpiryCalendar p1 ) { return default;}
	}
}
