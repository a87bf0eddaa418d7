/*
 * HashMap subclass whose constructors ignore the capacity, load factor, ordering flag and source
 * map. get returns null, containsValue returns true and clear does nothing.
 */
using java.lang;

namespace java.util
{
	public class LinkedHashMap : HashMap, Map
	{
		public LinkedHashMap(int p1)
		{
		}

		public LinkedHashMap()
		{
		}

		public LinkedHashMap(Map p1)
		{
		}

		public LinkedHashMap(int p1, float p2, bool p3)
		{
		}

		public LinkedHashMap(int p1, float p2)
		{
		}

		public Object get(Object p1)
		{
			return null;
		}

		public void clear()
		{
		}

		public bool containsValue(Object p1)
		{
			return true;
		}
	}
}
