using java.util;
using com.lorvidex.calendar;
namespace com.lorvidex.calendar
{
	/// <summary>
	/// Minute-based intraday calendar. The code and frequency arguments are ignored.
	/// </summary>
	public class Minutely : com.lorvidex.calendar.Intradaily
	{
		public Minutely() { }
		/// <param name="code">the calendar code, which might also be an intraday frequency.</param>
		public Minutely(java.lang.String code) { }
		/// <param name="frequency">the intraday frequency to use.</param>
		public Minutely(int frequency) { }
		/// <summary>
		/// getName returns null.
		/// </summary>
		public java.lang.String getName() { return null; }
	}

// Minutely
}
