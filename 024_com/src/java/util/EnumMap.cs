/*
 * Map type over AbstractMap that stores nothing. put returns null as the previous value, get and
 * remove return null, containsKey and containsValue return true, size returns 1, and the view and
 * clone methods return null.
 */
using java.lang;

namespace java.util
{
	public class EnumMap : AbstractMap, java.io.Serializable, Cloneable
	{
		public EnumMap(Map p1)
		{
		}

		public EnumMap(EnumMap p1)
		{
		}

		public Object get(Object p1)
		{
			return null;
		}

		/// <summary>
		/// The Enum overload and the Object overload behave alike, and neither records the pair, so
		/// get(p1) afterwards still returns null.
		/// </summary>
		public Object put(Enum p1, Object p2)
		{
			return null;
		}

		public Object put(Object p1, Object p2)
		{
			return null;
		}

		public bool equals(Object p1)
		{
			return true;
		}

		public Collection values()
		{
			return null;
		}

		public EnumMap clone()
		{
			return null;
		}

		public void clear()
		{
		}

		public Set entrySet()
		{
			return null;
		}

		public void putAll(Map p1)
		{
		}

		public int size()
		{
			return 1;
		}

		public Object remove(Object p1)
		{
			return null;
		}

		public Set keySet()
		{
			return null;
		}

		public bool containsKey(Object p1)
		{
			return true;
		}

		public bool containsValue(Object p1)
		{
			return true;
		}
	}
}
