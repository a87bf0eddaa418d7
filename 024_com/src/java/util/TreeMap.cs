/*
 * Sorted map type over AbstractMap that stores no entries. put, get and remove return null,
 * containsKey and containsValue return true, and size returns 1. The key-navigation methods return
 * null for any key, and the key-set, entry-set, descending and comparator accessors return null
 * too.
 */
using java.lang;

namespace java.util
{
	public class TreeMap : AbstractMap, NavigableMap, SortedMap, Map, Cloneable, java.io.Serializable
	{
		public TreeMap(Comparator p1)
		{
		}

		public TreeMap(Map p1)
		{
		}

		public TreeMap(SortedMap p1)
		{
		}

		public TreeMap()
		{
		}

		public Object get(Object p1)
		{
			return null;
		}

		/// <summary>
		/// Returns null as the previous value and keeps nothing, so get on the same key right
		/// afterwards still gives null.
		/// </summary>
		public Object put(Object p1, Object p2)
		{
			return null;
		}

		public Collection values()
		{
			return null;
		}

		public Object clone()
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

		/// <summary>
		/// Copies no entries from p1, so size stays 1 and containsKey stays true whatever p1 held.
		/// </summary>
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

		/// <summary>
		/// ceilingKey, floorKey, higherKey and lowerKey all return null whether or not p1 is in
		/// range, so a caller cannot tell a missing neighbour from any other result.
		/// </summary>
		public Object ceilingKey(Object p1)
		{
			return null;
		}

		public Comparator comparator()
		{
			return null;
		}

		public NavigableSet descendingKeySet()
		{
			return null;
		}

		public NavigableMap descendingMap()
		{
			return null;
		}

		/// <summary>
		/// firstKey and lastKey return null and raise nothing, even though size reports 1.
		/// </summary>
		public Object firstKey()
		{
			return null;
		}

		public Object floorKey(Object p1)
		{
			return null;
		}

		public Object higherKey(Object p1)
		{
			return null;
		}

		public Object lastKey()
		{
			return null;
		}

		public Object lowerKey(Object p1)
		{
			return null;
		}

		public NavigableSet navigableKeySet()
		{
			return null;
		}
	}
}
