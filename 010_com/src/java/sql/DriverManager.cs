/*
 * Static connection and logging entry points that hold no state: each getConnection overload and
 * getDriver return null, getLoginTimeout returns 1, and println and the setters discard their
 * arguments.
 */
using System;
namespace java.sql
{
	public class DriverManager
	{

		public static void println(java.lang.String message)
		{
		}

		public static java.io.PrintWriter getLogWriter()
		{
			return null;
		}

		public static Connection getConnection(java.lang.String url, java.util.Properties info)
		{
			return null;
		}

		public static Connection getConnection(java.lang.String url, java.lang.String user, java.lang.String password)
		{
			return null;
		}

		public static Connection getConnection(java.lang.String url)
		{
			return null;
		}

		public static Driver getDriver(java.lang.String url)
		{
			return null;
		}

		public static java.util.Enumeration getDrivers()
		{
			return null;
		}

		public static java.io.PrintStream getLogStream()
		{
			return null;
		}

		public static int getLoginTimeout()
		{
			return 1;
		}

		/// <summary>
		/// The @ prefix lets the C# keyword out serve as a parameter name; the stream passed is not
		/// kept, so getLogStream() still returns null.
		/// </summary>
		public static void setLogStream(java.io.PrintStream @out)
		{
		}

		public static void setLogWriter(java.io.PrintWriter @out)
		{
		}

		public static void setLoginTimeout(int seconds)
		{
		}
	}

}
