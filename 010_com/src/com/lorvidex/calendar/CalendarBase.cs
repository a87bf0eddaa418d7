using System.Runtime;


#pragma warning disable 1591

namespace com.lorvidex.calendar
{
	/// <java-name>
	/// com/lorvidex/calendar/CalendarBase
	/// </java-name>
	public enum CalendarBase
	{
		/// <java-name>
		/// S
		/// </java-name>
		S = 0,
	}
}
#pragma warning restore 1591
