using System.Deployment.Application;
using org.joda.time;

namespace com.lorvidex.calendar.type
{
	/// <summary>
	/// This class represents a Daily business day calendar view e.g. not weekends and not holidays.
	/// </summary>
	public class Daily : AbstractCalendar, Frequency
    {
		/// <summary>
		/// The CalendarCode is not stored, so both constructors build the same object.
		/// </summary>
		public Daily( CalendarCode p1 ) {}
		public Daily() {}
		public LocalDateTime rollForward( LocalDateTime p1 ) { return default;}
		/// <summary>
		/// This reports true for weekends too.
		/// </summary>
		public bool aligns( LocalDateTime p1 ) { return true;}
		public LocalDateTime align( LocalDateTime p1 ) { return default;}
	}
}
