using java.util;
using com.lorvidex.calendar;
namespace com.lorvidex.calendar
{
	/// <summary>
	/// Daily is a calendar for Daily observations.
	/// </summary>
	public class Daily : com.lorvidex.calendar.VeldeliaCalendar
	{
		/// <summary>
		/// New daily date. Specify the scheme for day alignment.
		/// </summary>
		/// <param name="scaleMethod">the alignment method for the alignment of two days.</param>
		public Daily(com.lorvidex.calendar.RangeScaleMethod scaleMethod) { }
		/// <summary>
		/// The code is ignored.
		/// </summary>
		public Daily(java.lang.String code) { }
		public Daily() { }
		/// <returns>A simple name for the calendar as a human readable format.</returns>
		public java.lang.String getName() { return null; }
		/// <returns>The id of the underlying calendar that drives the scheme (the base type of all calendars).</returns>
		/// <seealso cref="CalendarCode"/>
		public int getBaseCalendar() { return 1; }
		/// <summary>
		/// alignEnd returns null.
		/// </summary>
		public java.util.Date alignEnd(java.util.Date tmpDate) { return null; }
		/// <summary>
		/// This method rolls to the next day, so by definition all days are align periods.
		/// </summary>
		/// <param name="da">to roll.</param>
		/// <returns>the next period in the columns given a base period.</returns>
		public java.util.Date rollForward(java.util.Date da) { return null; }
		/// <summary>
		/// This method rolls to the next day, so by definition all days are align periods.
		/// </summary>
		/// <returns>the next period in the columns given a base period in a particular propertyName.</returns>
		public java.util.Date rollForward(java.util.Date da, bool holidays) { return null; }
		/// <summary>
		/// All days are periods.
		/// </summary>
		/// <returns>true for all days.</returns>
		public bool aligns(java.util.Date qd) { return true; }
		/// <summary>
		/// this method rolls backwards to the previous day.
		/// </summary>
		/// <param name="da">to roll.</param>
		public java.util.Date rollBackward(java.util.Date da, bool holidays) { return null; }
		/// <summary>
		/// this method rolls backwards to the previous day.
		/// </summary>
		/// <param name="da">to roll.</param>
		public java.util.Date rollBackward(java.util.Date da) { return null; }
	}

// Daily
}
