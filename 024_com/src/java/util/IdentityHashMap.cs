/*
 * Provides java.util.IdentityHashMap on AbstractMap with no entry storage. put and putAll keep
 * nothing and get returns null. isEmpty, containsKey and containsValue return true, and size
 * returns 1.
 */
using System;

namespace java.util
{
	#region IdentityHashMap

	/// <summary>
	/// Wrapper class for java.util.IdentityHashMap
	/// </summary>
	public class IdentityHashMap : AbstractMap, Map, java.io.Serializable, java.lang.Cloneable
	{
		#region Constructors

		public IdentityHashMap(Map map) { }

		public IdentityHashMap() { }

		/// <summary>
		/// expectedMaxSize is ignored, including zero or negative values.
		/// </summary>
		public IdentityHashMap(int expectedMaxSize) { }

		#endregion Constructors

		#region Methods

		public java.lang.Object get(java.lang.Object key) { return null; }

		/// <summary>
		/// Returns null as the previous value for every key, and the pair cannot be read back
		/// through get afterwards.
		/// </summary>
		public java.lang.Object put(java.lang.Object key, java.lang.Object value) { return null; }

		public bool  equals(java.lang.Object o) { return true; }

		public Collection values() { return null; }

		public int hashCode() { return 1; }

		/// <summary>
		/// java.util.IdentityHashMap.clone()
		/// </summary>
		public java.lang.Object clone() { return null; }

		public void clear() { }

		public bool  isEmpty() { return true; }

		public Set entrySet() { return null; }

		public void putAll(Map m) { }

		public int size() { return 1; }

		/// <summary>
		/// java.util.IdentityHashMap.remove(Object)
		/// </summary>
		public java.lang.Object remove(java.lang.Object key) { return null; }

		public Set keySet() { return null; }

		public bool  containsKey(java.lang.Object key) { return true; }

		public bool  containsValue(java.lang.Object value) { return true; }
	    #endregion Methods
	}
	#endregion IdentityHashMap
}
