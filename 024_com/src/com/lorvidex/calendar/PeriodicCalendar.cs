using com.lorvidex.calendar;
using java.util;
namespace com.lorvidex.calendar
{
	/// <summary>
	/// Periodic calendar. The code argument is ignored.
	/// </summary>
	public class PeriodicCalendar : com.lorvidex.calendar.VeldeliaCalendar
	{
		public PeriodicCalendar(java.lang.String code) { }
		public PeriodicCalendar() { }
		public java.lang.String getName() { return null; }
		/// <summary>
		/// getBaseCalendar returns 1, which matches CalendarCode.TYPE_DAILY numerically.
		/// </summary>
		public int getBaseCalendar() { return 1; }
		/// <summary>
		/// Get the next date based on the frequency.
		/// </summary>
		/// <param name="from"> The base date.
		/// </param>
		/// <returns> The next date observation from the base date.
		/// </returns>
		public java.util.Date rollForward(java.util.Date from) { return null; }
		/// <summary>
		/// A period days aligns if it is the provided day.
		/// </summary>
		public bool aligns(java.util.Date from) { return true; }
		/// <summary>
		/// Get the last date based on the frequency.
		/// </summary>
		/// <param name="from"> The base date.
		/// </param>
		/// <returns> The next date based on the base.
		/// </returns>
		public java.util.Date rollBackward(java.util.Date from) { return null; }
	}

// PeriodicCalendar
}
