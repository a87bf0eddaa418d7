using System.Runtime;


#pragma warning disable 1591

namespace com.lorvidex.calendar
{
	/// <java-name>
	/// com/lorvidex/calendar/CalendarModifier
	/// </java-name>
	public enum CalendarModifier
	{
		/// <java-name>
		/// H
		/// </java-name>
		H = 0,
	}
}
#pragma warning restore 1591
