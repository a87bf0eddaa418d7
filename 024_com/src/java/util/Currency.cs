/*
 * Serializable currency type. Both getInstance lookups return null for any locale or code,
 * getDefaultFractionDigits returns 1, and the code, symbol and toString methods return null.
 */
using java.lang;

namespace java.util
{
	public class Currency : java.io.Serializable
	{
		public String toString()
		{
			return null;
		}

		public static Currency getInstance(Locale p1)
		{
			return null;
		}

		public static Currency getInstance(String p1)
		{
			return null;
		}

		public String getCurrencyCode()
		{
			return null;
		}

		public int getDefaultFractionDigits()
		{
			return 1;
		}

		public String getSymbol(Locale p1)
		{
			return null;
		}

		public String getSymbol()
		{
			return null;
		}
	}
}
