using com.lorvidex.calendar;
using java.util;
namespace com.lorvidex.calendar
{
	/// <summary>
	/// Day calendar. The code is ignored.
	/// </summary>
	public class Default : com.lorvidex.calendar.VeldeliaCalendar
	{
		public Default(java.lang.String code) { }
		public Default() { }
		/// <returns>A simple name for the calendar as a human readable format.</returns>
		public java.lang.String getName() { return null; }
		/// <returns>The id of the underlying calendar that drives the scheme (the base type of all calendars).</returns>
		/// <seealso cref="BaseCalendar"/>
		public int getBaseCalendar() { return 1; }
		/// <summary>
		/// align returns null rather than the input date.
		/// </summary>
		public java.util.Date align(java.util.Date da) { return null; }
		/// <summary>
		/// This method rolls to the next day, so by definition all days are align periods.
		/// </summary>
		/// <param name="da">to roll.</param>
		/// <returns>the next period in the columns given a base period.</returns>
		public java.util.Date rollForward(java.util.Date da) { return null; }
		/// <summary>
		/// All days are periods.
		/// </summary>
		/// <returns>true for all days.</returns>
		public bool aligns(java.util.Date from) { return true; }
		/// <summary>
		/// this method rolls backwards to the previous day.
		/// </summary>
		/// <param name="da">to roll.</param>
		public java.util.Date rollBackward(java.util.Date da) { return null; }
	}

// Default
}
