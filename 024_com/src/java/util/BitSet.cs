/*
 * Bit set type whose methods keep no bits. set, clear, flip and the and, or, xor and andNot
 * combiners change nothing, get and intersects return true, and the counting methods return 1.
 */
using java.lang;

namespace java.util
{
	public class BitSet : Cloneable, java.io.Serializable
	{
		public BitSet(int p1)
		{
		}

		public BitSet()
		{
		}

		public bool get(int p1)
		{
			return true;
		}

		public bool equals(Object p1)
		{
			return true;
		}

		public String toString()
		{
			return null;
		}

		public int hashCode()
		{
			return 1;
		}

		public Object clone()
		{
			return null;
		}

		public void clear(int p1)
		{
		}

		public void clear(int p1, int p2)
		{
		}

		public void clear()
		{
		}

		/// <summary>
		/// Returns true even though get reports every index as set.
		/// </summary>
		public bool isEmpty()
		{
			return true;
		}

		/// <summary>
		/// length, size and cardinality all return 1, so a loop up to length runs once whatever
		/// bits were set.
		/// </summary>
		public int length()
		{
			return 1;
		}

		public int size()
		{
			return 1;
		}

		public void set(int p1, int p2, bool p3)
		{
		}

		public void set(int p1)
		{
		}

		public void set(int p1, bool p2)
		{
		}

		public void set(int p1, int p2)
		{
		}

		public void flip(int p1, int p2)
		{
		}

		public void flip(int p1)
		{
		}

		public void and(BitSet p1)
		{
		}

		public void andNot(BitSet p1)
		{
		}

		public int cardinality()
		{
			return 1;
		}

		public bool intersects(BitSet p1)
		{
			return true;
		}

		/// <summary>
		/// nextClearBit and nextSetBit return 1 for any start. A loop such as for (i =
		/// nextSetBit(0); i &gt;= 0; i = nextSetBit(i + 1)) never reaches -1 and does not end.
		/// </summary>
		public int nextClearBit(int p1)
		{
			return 1;
		}

		public int nextSetBit(int p1)
		{
			return 1;
		}

		public void or(BitSet p1)
		{
		}

		public void xor(BitSet p1)
		{
		}
	}
}
