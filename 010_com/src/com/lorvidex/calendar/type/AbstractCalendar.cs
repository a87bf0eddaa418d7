using System.Collections.Generic;
using org.joda.time;

namespace com.lorvidex.calendar.type
{
	/// <summary >
	/// This class contains the base code associated with calendar frequency types 
	/// </summary>
	public abstract class AbstractCalendar : Frequency
    {
		public AbstractCalendar() {}
		/// <summary>
		/// This returns null, not an empty list, for any range.
		/// </summary>
		public java.util.List getIndexes( LocalDateTime p1 , LocalDateTime p2 ) { return default;}
	}
}
