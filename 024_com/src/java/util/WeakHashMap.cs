/*
 * Presents java.util.WeakHashMap on AbstractMap with no entries and no weak references. Capacity,
 * load factor and source map are ignored, put and putAll keep nothing, and get and remove return
 * null. containsKey and containsValue return true, isEmpty is true and size is 1.
 */
using System;

namespace java.util
{
	#region WeakHashMap

	/// <summary>
	/// Wrapper class for java.util.WeakHashMap
	/// </summary>
	public class WeakHashMap : AbstractMap, Map
    {
		#region Constructors

		public WeakHashMap(int initialCapacity) { }

		public WeakHashMap() { }

		public WeakHashMap(Map t) { }

		public WeakHashMap(int initialCapacity, float loadFactor) { }

		#endregion Constructors

		#region Methods

		/// <summary>
		/// Returns null for any key, even one just passed to put, while containsKey reports true
		/// for that same key.
		/// </summary>
		public java.lang.Object get(java.lang.Object key) { return null; }

		public java.lang.Object put(java.lang.Object key, java.lang.Object value) { return null; }

		public Collection values() { return null; }

		public void clear() { }

		public bool  isEmpty() { return true; }

		public Set entrySet() { return null; }

		public void putAll(Map t) { }

		public int size() { return 1; }

		/// <summary>
		/// java.util.WeakHashMap.remove(Object)
		/// </summary>
		public java.lang.Object remove(java.lang.Object key) { return null; }

		public Set keySet() { return null; }

		public bool  containsKey(java.lang.Object key) { return true; }

		public bool  containsValue(java.lang.Object value) { return true; }
		#endregion Methods
	}
	#endregion WeakHashMap
}
