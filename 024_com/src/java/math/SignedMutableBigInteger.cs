/*
 * Subclass of MutableBigInteger that declares its own toString, which also returns null.
 */
using java.lang;

namespace java.math
{
	public class SignedMutableBigInteger : MutableBigInteger
	{
		public String toString()
		{
			return null;
		}
	}
}
