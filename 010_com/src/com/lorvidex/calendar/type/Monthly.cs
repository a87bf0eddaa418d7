/*
 * Built on AbstractCalendar. For every LocalDateTime, align and rollForward return null and aligns
 * returns true, and the CalendarCode constructor keeps nothing.
 */
using org.joda.time;

namespace com.lorvidex.calendar.type
{
	public class Monthly : AbstractCalendar
    {
		public Monthly( CalendarCode p1 ) {}
		public Monthly() {}
		public LocalDateTime rollForward( LocalDateTime p1 ) { return default;}
		public bool aligns( LocalDateTime p1 ) { return true;}
		public LocalDateTime align( LocalDateTime p1 ) { return default;}
	}
}
