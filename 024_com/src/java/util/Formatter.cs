/*
 * Formatter type with fourteen constructors taking streams, appendables, files, file names,
 * charsets and locales, all of which ignore their arguments. format returns null rather than the
 * formatter, so a chained call such as f.format(a).format(b) throws on the second call. toString
 * and locale return null, and close and flush do nothing.
 */
using java.lang;
using java.io;

namespace java.util
{
	public class Formatter : Closeable, Flushable
	{
		public Formatter(PrintStream p1)
		{
		}

		public Formatter()
		{
		}

		public Formatter(Appendable p1)
		{
		}

		public Formatter(Locale p1)
		{
		}

		public Formatter(Appendable p1, Locale p2)
		{
		}

		public Formatter(String p1)
		{
		}

		public Formatter(String p1, String p2)
		{
		}

		public Formatter(String p1, String p2, Locale p3)
		{
		}

		public Formatter(File p1)
		{
		}

		public Formatter(File p1, String p2)
		{
		}

		public Formatter(File p1, String p2, Locale p3)
		{
		}

		public Formatter(OutputStream p1, String p2)
		{
		}

		public Formatter(OutputStream p1)
		{
		}

		public Formatter(OutputStream p1, String p2, Locale p3)
		{
		}

		public String toString()
		{
			return null;
		}

		/// <summary>
		/// The format string and arguments are not read, so no output reaches any destination.
		/// </summary>
		public Formatter format(String p1, Object[] p2)
		{
			return null;
		}

		public Formatter format(Locale p1, String p2, Object[] p3)
		{
			return null;
		}

		public void close()
		{
		}

		public void flush()
		{
		}

		public Locale locale()
		{
			return null;
		}
	}
}
