/*
 * TimeZone subclass whose constants 0, 1 and 2 name wall, standard and UTC time modes. Its
 * constructors take an offset, an ID and 8, 9 or 11 further integers, all ignored. Offset queries
 * return 1, daylight queries return true, and the setters for raw offset, savings, start and end
 * rules and start year change nothing. So getRawOffset still returns 1 after
 * setRawOffset(3600000).
 */
using java.lang;

namespace java.util
{
	public class SimpleTimeZone : TimeZone
	{
		public const int WALL_TIME = 0;

		public const int STANDARD_TIME = 1;

		public const int UTC_TIME = 2;

		public SimpleTimeZone(int p1, String p2, int p3, int p4, int p5, int p6, int p7, int p8, int p9, int p10)
		{
		}

		public SimpleTimeZone(int p1, String p2, int p3, int p4, int p5, int p6, int p7, int p8, int p9, int p10, int p11)
		{
		}

		public SimpleTimeZone(int p1, String p2, int p3, int p4, int p5, int p6, int p7, int p8, int p9, int p10, int p11, int p12, int p13)
		{
		}

		public SimpleTimeZone(int p1, String p2)
		{
		}

		/// <summary>
		/// Returns true for any object, including one that is not a time zone.
		/// </summary>
		public bool equals(Object p1)
		{
			return true;
		}

		public String toString()
		{
			return null;
		}

		/// <summary>
		/// Returns null, not a copy, so a clone cannot be changed independently.
		/// </summary>
		public Object clone()
		{
			return null;
		}

		/// <summary>
		/// Returns 1 whatever is passed; the six arguments p1 to p6 are not read.
		/// </summary>
		public int getOffset(int p1, int p2, int p3, int p4, int p5, int p6)
		{
			return 1;
		}

		/// <summary>
		/// The single-long form also returns 1 for any instant, positive or negative.
		/// </summary>
		public int getOffset(long p1)
		{
			return 1;
		}

		public int getRawOffset()
		{
			return 1;
		}

		public bool hasSameRules(TimeZone p1)
		{
			return true;
		}

		public int getDSTSavings()
		{
			return 1;
		}

		public bool inDaylightTime(Date p1)
		{
			return true;
		}

		public void setRawOffset(int p1)
		{
		}

		public bool useDaylightTime()
		{
			return true;
		}

		public void setDSTSavings(int p1)
		{
		}

		/// <summary>
		/// The start and end rule setters accept their integer arguments and the bool flag p5 but
		/// store none of them, so useDaylightTime and inDaylightTime keep returning true.
		/// </summary>
		public void setEndRule(int p1, int p2, int p3, int p4, bool p5)
		{
		}

		public void setEndRule(int p1, int p2, int p3)
		{
		}

		public void setEndRule(int p1, int p2, int p3, int p4)
		{
		}

		public void setStartRule(int p1, int p2, int p3)
		{
		}

		public void setStartRule(int p1, int p2, int p3, int p4)
		{
		}

		public void setStartRule(int p1, int p2, int p3, int p4, bool p5)
		{
		}

		public void setStartYear(int p1)
		{
		}
	}
}
