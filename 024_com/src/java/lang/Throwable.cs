/*
 * Serializable base of the error types in this program. The constructors ignore their message and
 * cause, and the three printStackTrace overloads write nothing. Every method that returns a value
 * returns null, so getMessage, getCause and getStackTrace give nothing back however the object was
 * built.
 */
using java.lang;

namespace java.lang
{
	public class Throwable : java.io.Serializable
	{
		public Throwable(String p1)
		{
		}

		public Throwable(String p1, Throwable p2)
		{
		}

		public Throwable(Throwable p1)
		{
		}

		public Throwable()
		{
		}

		public void printStackTrace(java.io.PrintWriter p1)
		{
		}

		public void printStackTrace(java.io.PrintStream p1)
		{
		}

		public void printStackTrace()
		{
		}

		public Throwable getCause()
		{
			return null;
		}

		public String toString()
		{
			return null;
		}

		public String getMessage()
		{
			return null;
		}

		public String getLocalizedMessage()
		{
			return null;
		}

		public StackTraceElement[] getStackTrace()
		{
			return null;
		}

		/// <summary>
		/// Discards the given array, so a later getStackTrace still returns null.
		/// </summary>
		public void setStackTrace(StackTraceElement[] p1)
		{
		}
	}
}
