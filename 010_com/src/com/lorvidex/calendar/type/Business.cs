/*
 * Daily subtype whose CalendarCode constructor discards its argument, so both constructors give
 * the same object.
 */
using System.Runtime.Versioning;
using org.joda.time;


namespace com.lorvidex.calendar.type
{
	public class Business : Daily
    {
		public Business() {}
		public Business( CalendarCode p1 ) {}
	}
}
