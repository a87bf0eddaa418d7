/*
 * Abstract serializable number base whose byteValue and shortValue conversions both return the
 * fixed value 1.
 */
using java.lang;

namespace java.lang
{
	public abstract class Number : java.io.Serializable
	{
		public Number()
		{
		}

		public byte byteValue()
		{
			return 1;
		}

		public short shortValue()
		{
			return 1;
		}
	}
}
