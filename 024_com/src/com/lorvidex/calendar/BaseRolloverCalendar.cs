using com.lorvidex.calendar;
using java.util;
namespace com.lorvidex.calendar
{
	/// <summary>
	/// These are rolling calendars used to build month series and to be able to handle expiry information.
	/// </summary>
	public abstract class BaseRolloverCalendar : com.lorvidex.calendar.VeldeliaCalendar, com.lorvidex.calendar.RolloverCalendar, com.lorvidex.calendar.Calendaring, com.lorvidex.calendar.CalendarHandler
	{
		/// <summary>
		/// Rollover calendar base. None of the constructors keep the code, name, quoting calendar
		/// or offset.
		/// </summary>
		public BaseRolloverCalendar() { }
		public BaseRolloverCalendar(java.lang.String code) { }
		public BaseRolloverCalendar(java.lang.String code, java.lang.String name) { }
		/// <summary>
		/// The offset is not stored, so getQuotingOffset still returns 1.
		/// </summary>
		public BaseRolloverCalendar(java.lang.String code, java.lang.String name, com.lorvidex.calendar.Calendaring quoteCalendar, int offset) { }
		public BaseRolloverCalendar(java.lang.String code, java.lang.String name, com.lorvidex.calendar.Calendaring quoting) { }
		/// <summary>
		/// toString, getName and getCode return null, so string concatenation shows "null" and
		/// equality checks on the code will fail.
		/// </summary>
		public java.lang.String toString() { return null; }
		/// <returns>The short human readable calendar name.</returns>
		public java.lang.String getName() { return null; }
		/// <summary>
		/// setName and setCode store nothing.
		/// </summary>
		public void setName(java.lang.String name) { }
		/// <param name="year">The year.</param>
		/// <param name="month">The month.</param>
		/// <param name="day">The day (day of month).</param>
		/// <returns>
		/// A <see cref="Date"/> corresponding to the given year, month and day (day of month) in the indicated
		/// <see cref="TimeZone"/>.  Returns <code>null</code> if the calendar does not contain this date, based on the year,
		/// month and day.  
		/// </returns>
		public java.util.Date getDate(int year, int month, int day) { return null; }
		/// <param name="d1">to compare.</param>
		/// <param name="d2">to compare.</param>
		/// <returns>true if d1 and d2 are considered equal per this calendar.</returns>
		public bool isEqual(java.util.Date d1, java.util.Date d2) { return true; }
		/// <returns>Object to represent this calendar thats unique per code.</returns>
		public java.lang.String getCode() { return null; }
		public void setCode(java.lang.String code) { }
		/// <param name="date">to roll.</param>
		/// <param name="type">the period type for the calendar.</param>
		/// <returns>the next date in this calendar.</returns>
		public java.util.Date roll(java.util.Date date, int type, int amount) { return null; }
		/// <returns>the day offset in this calendar.</returns>
		public int getDay(java.util.Date from) { return 1; }
		/// <summary>
		/// This method is redefined here because we assume derivate calendars are directories
		/// at some point.
		/// </summary>
		public java.util.Date[] getIndexes(java.util.Date from, java.util.Date to, bool revVer, java.lang.String alignCode) { return null; }
		/// <returns>The id of the base calendar for this object.</returns>
		/// <see cref="BaseCalendar"/>
		public int getBaseCalendar() { return 1; }
		/// <param name="qd">to align.</param>
		/// <param name="alignType">the alignment code. T is none, S the start of archive, E the end of archive.</param>
		/// <returns>the quoting date if the base or the base for aligncode.</returns>
		public java.util.Date align(java.util.Date qd, int alignType) { return null; }
		/// <returns>the calendar used for the No basis quote.</returns>
		public com.lorvidex.calendar.Calendaring getQuotingCalendar() { return null; }
		/// <summary>
		/// Convert an absolute period code in to a relative one:
		/// The behaviour sets a prompt based code if the date is null.
		/// Type conversions are supported for:
		/// IntraDayPeriod => IdayRelativePeriod
		/// DayPeriod => DayRelativePeriod
		/// 
		/// Returns the same period code if it's already relative.
		/// </summary>
		/// <param name="d">the date to use for the relative conversion.</param>
		/// <param name="pc">the code to make relative.</param>
		/// <returns>a relative period.</returns>
		public com.lorvidex.calendar.PeriodCode getRelativePeriodCode(java.util.Date d, com.lorvidex.calendar.PeriodCode pc) { return null; }
		/// <summary>
		/// Gets the index relative to today based on an absolute date.
		/// </summary>
		public com.lorvidex.calendar.PeriodCode getRelativePeriodCode(int year, int month, com.lorvidex.calendar.PeriodCode pc) { return null; }
		/// <returns>a period code matching the absolute code.</returns>
		/// <seealso cref="PeriodCode.isAbsolute()"/>
		/// <seealso cref="PeriodCode.isRelative()"/>
		public com.lorvidex.calendar.Period getPeriod(java.util.Date d, com.lorvidex.calendar.PeriodCode pc) { return null; }
		/// <summary>
		/// Convert a relative period code in to an absolute one
		/// Type conversions are supported for:
		/// IdayRelativePeriod => IntraDayPeriod
		/// DayRelativePeriod => DayPeriod
		/// 
		/// Returns the same period code if it's already absolute.
		/// </summary>
		/// <param name="d">the date to use for the absolute conversion.</param>
		/// <param name="pc">the code to make absolute</param>
		/// <returns>an absolute observation tag.</returns>
		public com.lorvidex.calendar.PeriodCode getAbsolutePeriodCode(java.util.Date d, java.util.Date from, int alignType, com.lorvidex.calendar.PeriodCode pc) { return null; }
		/// <summary>
		/// This three-argument overload has no alignType and returns the same null.
		/// </summary>
		public com.lorvidex.calendar.PeriodCode getAbsolutePeriodCode(java.util.Date d, java.util.Date f, com.lorvidex.calendar.PeriodCode pc) { return null; }
		/// <summary>
		/// getQuotingOffset and getPeriodOffset return 1 whatever offset was set.
		/// </summary>
		public int getQuotingOffset() { return 1; }
		/// <summary>
		/// getRollType returns 1 for any period code, including null.
		/// </summary>
		public int getRollType(com.lorvidex.calendar.PeriodCode pc) { return 1; }
		/// <summary>
		/// Neither quoting-offset method changes the date; both return null.
		/// </summary>
		public java.util.Date removeQuotingOffset(java.util.Date da) { return null; }
		public java.util.Date addQuotingOffset(java.util.Date da) { return null; }
		public void setQuotingCalendar(com.lorvidex.calendar.Calendaring q) { }
		public void setQuotingOffset(int offset) { }
		/// <summary>
		/// Both getRolloverDays overloads return null rather than an empty array.
		/// </summary>
		public java.util.Date[] getRolloverDays(java.util.Date from, java.util.Date to, int alignType) { return null; }
		public java.util.Date[] getRolloverDays(java.util.Date from, java.util.Date to) { return null; }
		public int getPeriodOffset() { return 1; }
		public void setPeriodOffset(int offset) { }
		/// <summary>
		/// Returns null even after setHarvestMonths has been called.
		/// </summary>
		public java.lang.String getHarvestMonths() { return null; }
		public void setHarvestMonths(java.lang.String harvestMonths) { }
		/// <summary>
		/// alignsHarvest returns true for every date, and rollHarvest returns null.
		/// </summary>
		public bool alignsHarvest(java.util.Date da) { return true; }
		public java.util.Date rollHarvest(java.util.Date da) { return null; }
	}

// BaseRolloverCalendar
}
