using org.joda.time;

namespace com.lorvidex.calendar
{
	/// <summary>
	/// This class provides support for calendar codes.
	/// </summary>
	public class CalendarCodes
    {
		/// <summary>
		/// S has the value 0, so an uninitialised CalendarBase reads as S.
		/// </summary>
		public enum CalendarBase
		{
			S = 0,
			H = 1
		}

		public enum CalendarModifier
		{
			H = 0
		}

		public CalendarCodes() {}
		/// <summary>
		/// This returns null for every input.
		/// </summary>
		public static string withAlias( string p1 ) { return default;}
	}
}
