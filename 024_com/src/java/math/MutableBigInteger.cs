/*
 * Declares a big-integer holder whose only member, toString, returns null rather than any text.
 */
using java.lang;

namespace java.math
{
	public class MutableBigInteger
	{
		public String toString()
		{
			return null;
		}
	}
}
