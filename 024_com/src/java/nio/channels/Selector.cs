/*
 * Abstract selector whose static open factory returns null.
 */
using java.lang;

namespace java.nio.channels
{
	public abstract class Selector
	{
		public static Selector open()
		{
			return null;
		}

		protected Selector()
		{
		}
	}
}
