using java.util;
namespace com.lorvidex.calendar
{
	/// <summary>
	/// 
	/// This is the superclass for Sub Day calendars such as:
	/// 
	///    I5  5 minute pieces.
	///    I4  10minute pieces.
	///    I3  15 minute pieces.
	///    I2  30 minute pieces.
	///    I1  Hourly pieces.
	///    I0  Minute pieces. 
	/// 
	/// So I5Calendar is the 5 minute piece.
	/// 
	/// </summary>
	public abstract class Intradaily : com.lorvidex.calendar.VeldeliaCalendar
	{
		/// <summary>
		/// Intraday calendar base. Subclass codes I0 to I5 select minute, hourly, 30, 15, 10 and 5
		/// minute pieces.
		/// </summary>
		public Intradaily() { }
		/// <param name="d">to offset.</param>
		/// <param name="amount">the amount.</param>
		/// <returns>the date with the specified amount added base on the calendar definition.</returns>
		/// <seealso cref="PeriodCode.getRollType()"/>
		public java.util.Date getDate(java.util.Date d, long amount) { return null; }
		/// <returns>This is a base calendar.</returns>
		public int getBaseCalendar() { return 1; }
		/// <returns>the next date based on the frequency.</returns>
		public java.util.Date rollForward(java.util.Date d) { return null; }
		/// <param name="qd">date to check if alignment.</param>
		/// <returns>true is every millisecond of this calendar is in T_AIM.</returns>
		public bool aligns(java.util.Date qd) { return true; }
		/// <returns>the next date based on the frequency.</returns>
		public java.util.Date rollBackward(java.util.Date d) { return null; }
	}

// Intradaily
}
