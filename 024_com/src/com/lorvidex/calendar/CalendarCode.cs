using com.lorvidex.calendar;
using java.util;
namespace com.lorvidex.calendar
{
	/// <summary>
	/// 
	/// The CalendarDate is a indexing system for defining and finding dates in a localized environment. Each meaning
	/// has a few segments; lead calendar type, base, model, calendar month, date and optionalData.
	/// </summary>
	public class CalendarCode
	{
		/// <summary>
		/// No value identifier.
		/// </summary>
		public const int TYPE_NONE = -1;
		/// <summary>
		/// Intraday calendar type.
		/// </summary>
		public const int TYPE_INTRADAY = 0;
		/// <summary>
		/// Daily calendar type.
		/// </summary>
		public const int TYPE_DAILY = 1;
		/// <summary>
		/// Monthly calendar type.
		/// </summary>
		public const int TYPE_MONTHLY = 2;
		/// <summary>
		/// Sparse calendar type.
		/// </summary>
		public const int TYPE_SPARSE = 3;
		/// <summary>
		/// Custom calendar type.
		/// </summary>
		public const int TYPE_CUSTOM = 4;
		/// <summary>
		/// Holiday calendar type.
		/// </summary>
		public const int TYPE_HOLIDAY = 5;
		/// <summary>
		/// Rollover calendar type.
		/// </summary>
		public const int TYPE_ROLLOVER = 6;
		/// <summary>
		/// Parsed calendar code. None of the constructors keep their arguments, so the string is
		/// not parsed.
		/// </summary>
		public CalendarCode(java.lang.String periodCode) { }
		/// <summary>
		/// The type is not stored, so getCalendarType returns 1, which is TYPE_DAILY, for every
		/// calendar.
		/// </summary>
		public CalendarCode(int type) { }
		/// <summary>
		/// Default constructor with no state.
		/// </summary>
		public CalendarCode() { }
		/// <summary>
		/// Full String Representation.
		/// </summary>
		/// <returns>a human readable string representation.</returns>
		public java.lang.String toString() { return null; }
		/// <summary>
		/// The unique code that identified this calendar. It isn't guaranteed to build directly specifically
		/// for rollover calendars as they aren't as cleanly defined.
		/// </summary>
		/// <returns>the code which will be based on the name of the calendar such as LNV or LNG.</returns>
		public java.lang.String getCode() { return null; }
		/// <summary>
		/// setCode stores nothing.
		/// </summary>
		public void setCode(java.lang.String calendarName) { }
		/// <param name="calendarCode">for the calendar.</param>
		/// <returns>the calendar class given the string code to identify it. Returns null if there is none.</returns>
		/// <seealso cref="PeriodicCalendar"/>
		/// <seealso cref="HolidayCalendar"/>
		public static com.lorvidex.calendar.Calendaring getCalendarForCode(java.lang.String calendarCode) { return null; }
		/// <summary>
		/// The callback is not registered, so a later getCalendarForCode for the same code still
		/// returns null.
		/// </summary>
		public static void addCustomCalendarHandler(java.lang.String code, com.lorvidex.calendar.Calendaring callback) { }
		/// <returns>the Type of calendar for this calendar code. </returns>
		public int getCalendarType() { return 1; }
		/// <summary>
		/// getLocalPeriods and getOffsetSize return 1 whatever was set.
		/// </summary>
		public int getLocalPeriods() { return 1; }
		/// <summary>
		/// getOffsetPeriod returns null.
		/// </summary>
		public java.lang.String getOffsetPeriod() { return null; }
		public int getOffsetSize() { return 1; }
		/// <param name="baseCode">the code for the base calendar for the scheme.</param>
		public void setBaseCode(java.lang.String baseCode) { }
		/// <param name="baseModifier">to the base calendar.</param>
		public void setBaseModifier(java.lang.String baseModifier) { }
		/// <returns>The calendar that is used to align this code with. Null implies no alignment. No alignment
		/// means that the underlying calendar is aligned to all times on a periodic (time) basis..</returns>
		public java.lang.String getAlignCode() { return null; }
		/// <summary>
		/// None of the setters keep their values.
		/// </summary>
		public void setOffsetPeriod(java.lang.String offsetPeriod) { }
		public void setOffsetSize(int offsetSize) { }
		/// <summary>
		/// getBaseCode and getBaseModifier return null.
		/// </summary>
		public java.lang.String getBaseCode() { return null; }
		public java.lang.String getBaseModifier() { return null; }
		/// <param name="localPeriods">the number of local periods per RangeURI or calendar definition period.</param>
		public void setLocalPeriods(int localPeriods) { }
		/// <param name="alignCode">This must be a reference to the calendar definition used to align time to, or to be aligned with.</param>
		public void setAlignCode(java.lang.String alignCode) { }
		/// <returns>This is the Underlying calendar code that should be parsed first. For example D1L FOM1' suggests
		/// that we parse LNF first then interpret FOM1 next. The second bit of data 'FOM1' represents the second thing
		/// you should see aka the first number</returns>
		/// <seealso cref="RangeURI"/>
		/// <seealso cref="CalendarCode"/>
		public java.lang.String getCustomCalendar() { return null; }
		/// <param name="calendar">The custom calendar to use to drive this calendar</param>
		public void setCustomCalendar(java.lang.String calendar) { }
	}

// CalendarCode
}
