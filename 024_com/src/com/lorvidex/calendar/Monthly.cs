using com.lorvidex.calendar;
using java.text;
using java.util;
namespace com.lorvidex.calendar
{
	/// <summary>
	/// The base monthly calendar sets all days of the month except for the 29th, 30th and 31st which always point to the last
	/// day of the month.  To handle reverse version dates remember to add the calendar notation _RV.
	/// </summary>
	public class Monthly : com.lorvidex.calendar.VeldeliaCalendar
	{
		/// <summary>
		/// Month calendar. Per its summary, days 29 to 31 map to the last day of the month. The
		/// code and offset are ignored here.
		/// </summary>
		public Monthly(java.lang.String code) { }
		public Monthly(int offset) { }
		public Monthly() { }
		/// <summary>
		/// getName returns null.
		/// </summary>
		public java.lang.String getName() { return null; }
		/// <summary>
		/// getBaseCalendar returns 1.
		/// </summary>
		public int getBaseCalendar() { return 1; }
		/// <summary>
		/// formatDate returns null for any date.
		/// </summary>
		public java.lang.String formatDate(java.util.Date d) { return null; }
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

// Monthly
}
