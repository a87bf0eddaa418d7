/*
 * Models a calendar period as a base, a modifier and a multiple, with fluent setters. As written,
 * getCalendarBase returns S and getModifier returns H, and every setter and fromString returns
 * null instead of the instance.
 */
using org.joda.time;

namespace com.lorvidex.calendar
{
	public class CalendarPeriod
    {
		public CalendarPeriod() {}
		public string toString() { return default;}
		public CalendarPeriod fromString( string p1 ) { return default;}
		public CalendarCodes.CalendarBase getCalendarBase() { return CalendarCodes.CalendarBase.S;}
		public CalendarPeriod setCalendarBase( CalendarCodes.CalendarBase p1 ) { return default;}
		public CalendarPeriod setModifier( CalendarCodes.CalendarModifier p1 ) { return default;}
		/// <summary>
		/// asOffsetInMonths, asOffsetInDays and asOffsetInMillis each return 1, so the three units
		/// give the same number for any period.
		/// </summary>
		public int asOffsetInMonths() { return 1;}
		public int asOffsetInDays() { return 1;}
		public CalendarCodes.CalendarModifier getModifier() { return CalendarCodes.CalendarModifier.H;}
		public int getMultiple() { return 1;}
		public CalendarPeriod setMultiple( int p1 ) { return default;}
		public int asOffsetInMillis() { return 1;}
		public int getBasePeriods() { return 1;}
	}
}
