using System.Runtime;


#pragma warning disable 1591

namespace com.lorvidex.calendar
{
	/// <java-name>
	/// com/lorvidex/calendar/NamedPeriod
	/// </java-name>
	public enum NamedPeriod
	{
		/// <java-name>
		/// None
		/// </java-name>
		None = 0,
	}
}
#pragma warning restore 1591
