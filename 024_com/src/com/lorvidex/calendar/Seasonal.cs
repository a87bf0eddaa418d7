using com.lorvidex.calendar;
using java.util;
namespace com.lorvidex.calendar
{
	/// <summary>
	/// Season calendar derived from Monthly. Every override returns a fixed default.
	/// </summary>
	public class Seasonal : com.lorvidex.calendar.Monthly
	{
		/// <summary>
		/// Default constructor with no state.
		/// </summary>
		public Seasonal() { }
		/// <summary>
		/// The code is ignored.
		/// </summary>
		public Seasonal(java.lang.String code) { }
		/// <summary>
		/// alignStart returns null.
		/// </summary>
		public java.util.Date alignStart(java.util.Date da) { return null; }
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

// Seasonal
}
