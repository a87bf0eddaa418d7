/*
 * Abstract pipe type whose static open factory returns null.
 */
using java.lang;

namespace java.nio.channels
{
	public abstract class Pipe
	{
		public static Pipe open()
		{
			return null;
		}

		protected Pipe()
		{
		}
	}
}
