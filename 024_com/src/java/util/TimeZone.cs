/*
 * Abstract serializable time zone with style constants SHORT and LONG, valued 0 and 1. getDefault
 * returns null and setDefault stores nothing, so a default set by a caller is not returned later.
 * getOffset and getDSTSavings return 1, hasSameRules returns true, and the ID and display-name
 * methods return null, with setID discarding its argument.
 */
using java.lang;

namespace java.util
{
	public abstract class TimeZone : java.io.Serializable, Cloneable
	{
		public const int SHORT = 0;

		public const int LONG = 1;

		public TimeZone()
		{
		}

		public Object clone()
		{
			return null;
		}

		public static TimeZone getDefault()
		{
			return null;
		}

		public int getOffset(long p1)
		{
			return 1;
		}

		public String getDisplayName(bool p1, int p2)
		{
			return null;
		}

		public String getDisplayName()
		{
			return null;
		}

		public String getDisplayName(Locale p1)
		{
			return null;
		}

		/// <summary>
		/// Ignores the daylight flag, style and locale, so getDisplayName(true, LONG, p3) gives
		/// null just like the other overloads.
		/// </summary>
		public String getDisplayName(bool p1, int p2, Locale p3)
		{
			return null;
		}

		public static void setDefault(TimeZone p1)
		{
		}

		public String getID()
		{
			return null;
		}

		public bool hasSameRules(TimeZone p1)
		{
			return true;
		}

		public int getDSTSavings()
		{
			return 1;
		}

		public void setID(String p1)
		{
		}
	}
}
