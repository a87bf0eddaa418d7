/*
 * An abstract Calendaring base extended by Daily, Default, Monthly, PeriodicCalendar,
 * CustomCalendar, HolidayCalendar, Sparse, Intradaily and BaseRolloverCalendar. It gives each of
 * them a shared set of time zone, scale method, formatting, alignment and indexing members. Its
 * own bodies hold no state: setTimeZone and setScaleMethod discard their argument, object getters
 * return null, counts return 1, and isIntraday and isRegular return true.
 */
using com.lorvidex.calendar;
using java.text;
using java.util;
namespace com.lorvidex.calendar
{
	/// <summary>
	/// Base classes to share calendaring functionality. Must be abstract because implementations use this class, but
	/// don't abide by the enum type of calendaring.
	/// </summary>
	public abstract class VeldeliaCalendar : com.lorvidex.calendar.Calendaring
	{
		public VeldeliaCalendar() { }
		public java.util.Date getDate(java.util.Date from, long millis) { return null; }
		public java.util.TimeZone getTimeZone() { return null; }
		public void setTimeZone(java.util.TimeZone tz) { }
		public java.lang.String getCode() { return null; }
		public com.lorvidex.calendar.RangeScaleMethod getScaleMethod() { return null; }
		public void setScaleMethod(com.lorvidex.calendar.RangeScaleMethod m) { }
		public java.text.DateFormat getDateFormat() { return null; }
		/// <summary>
		/// Sparse and BaseRolloverCalendar declare a method with this same signature. The
		/// two-argument overload below is a separate member and does not call this one.
		/// </summary>
		public java.util.Date[] getIndexes(java.util.Date from, java.util.Date to, bool revVer, java.lang.String alignCode) { return null; }
		public java.util.Date[] getIndexes(java.util.Date from, java.util.Date to) { return null; }
		public bool isIntraday() { return true; }
		public java.lang.String[] getIndexesAsStringsInFormat(java.util.Date from, java.util.Date to, java.lang.String format, java.util.TimeZone tz) { return null; }
		public int periodsBetween(java.util.Date ds, java.util.Date de) { return 1; }
		public java.util.Date alignStart(java.util.Date from) { return null; }
		public java.util.Date alignEnd(java.util.Date from) { return null; }
		public java.util.Date parseDate(java.lang.String str) { return null; }
		public java.lang.String formatDate(java.util.Date from) { return null; }
		public int getLocalPeriods() { return 1; }
		public java.lang.String getOffsetPeriod() { return null; }
		public int getOffsetSize() { return 1; }
		public int getPeriodType(java.util.Date d) { return 1; }
		public java.util.Date observationEnd(java.util.Date from, java.lang.String alignCode) { return null; }
		public java.util.Date observationStart(java.util.Date from) { return null; }
		/// <summary>
		/// Sparse and HolidayCalendar declare their own isRegular; this base version answers true.
		/// </summary>
		public bool isRegular() { return true; }
	}

// VeldeliaCalendar
}
