/*
 * Frequency implementation keyed by a code string. setCode returns null without storing anything,
 * so getCode and getCalendarCode also return null. All three getIndexes overloads, taking dates,
 * strings or a RangeUri, return null, and so does getEndIndexes.
 */
using System.CodeDom;
using org.joda.time;

namespace com.lorvidex.calendar.type
{
	public class SimpleCalendar : Frequency
    {
		public SimpleCalendar() {}
		public string toString() { return default;}
		public LocalDateTime rollForward( LocalDateTime p1 ) { return default;}
		public CalendarCode getCalendarCode() { return default;}
		public bool aligns( LocalDateTime p1 ) { return true;}
		public java.util.List getIndexes( LocalDateTime p1 , LocalDateTime p2 ) { return default;}
		public java.util.List getIndexes( string p1 , string p2 ) { return default;}
		public java.util.List getIndexes( RangeUri p1 ) { return default;}
		public string getCode() { return default;}
		public SimpleCalendar setCode( string p1 ) { return default;}
		public java.util.List getEndIndexes( LocalDateTime p1 , LocalDateTime p2 ) { return default;}
		public LocalDateTime align( LocalDateTime p1 ) { return default;}
	}
}
