/*
 * Declares an error type derived from Throwable whose four constructors ignore their message and
 * cause arguments.
 */
using java.lang;

namespace java.lang
{
	public class Error : Throwable
	{
		public Error()
		{
		}

		public Error(String p1)
		{
		}

		public Error(String p1, Throwable p2)
		{
		}

		public Error(Throwable p1)
		{
		}
	}
}
