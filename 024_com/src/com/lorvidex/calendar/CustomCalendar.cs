using java.util;
namespace com.lorvidex.calendar
{
	public class CustomCalendar : com.lorvidex.calendar.VeldeliaCalendar
	{
		/// <summary>
		/// The flags array is not checked against the range length; nothing is stored.
		/// </summary>
		public CustomCalendar(java.lang.String code, com.lorvidex.calendar.TimeSeriesRange range, bool[] flags) { }
		/// <summary>
		/// Default constructor with no state.
		/// </summary>
		public CustomCalendar() { }
		/// <summary>
		/// getName returns null.
		/// </summary>
		public java.lang.String getName() { return null; }
		/// <summary>
		/// getBaseCalendar returns 1.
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

// CustomCalendar
}
