/*
 * Lists Frequency again after AbstractCalendar, so its public methods re-implement any matching
 * Frequency members. align and rollForward return null, and aligns returns true.
 */
using org.joda.time;

namespace com.lorvidex.calendar.type
{
	public class Secondly : AbstractCalendar, Frequency
    {
		public Secondly( CalendarCode p1 ) {}
		public Secondly() {}
		public LocalDateTime rollForward( LocalDateTime p1 ) { return default;}
		public bool aligns( LocalDateTime p1 ) { return true;}
		public LocalDateTime align( LocalDateTime p1 ) { return default;}
	}
}
