/*
 * Presents java.util.JumboEnumSet on EnumSet with no element store. The add, remove and bulk
 * methods return true without changing anything, and contains and containsAll return true for any
 * argument. isEmpty is true while size is 1, and clone and iterator return null.
 */
using System;
using cs = System.Collections;

namespace java.util
{
	#region JumboEnumSet

	/// <summary>
	/// Wrapper class for java.util.JumboEnumSet
	/// </summary>
	public class JumboEnumSet : EnumSet
	{
		#region Constructors

		public JumboEnumSet() { }

		#endregion Constructors

		#region Methods

		/// <summary>
		/// Both add overloads return true, reporting a change, whether the element is null, new or
		/// repeated.
		/// </summary>
		public bool add(java.lang.Object e) { return true; }

		public bool  add(java.lang.Enum e) { return true; }

		public bool  equals(java.lang.Object o) { return true; }

		/// <summary>
		/// java.util.JumboEnumSet.clone()
		/// </summary>
		public EnumSet clone() { return null; }

		/// <summary>
		/// java.util.JumboEnumSet.clear()
		/// </summary>
		public void clear() { }

		/// <summary>
		/// java.util.JumboEnumSet.contains(Object)
		/// </summary>
		public bool  contains(java.lang.Object o) { return true; }

		public bool  isEmpty() { return true; }

		public Iterator iterator() { return null; }

		public int size() { return 1; }

		/// <summary>
		/// java.util.JumboEnumSet.remove(Object)
		/// </summary>
		public bool  remove(java.lang.Object o) { return true; }

		public bool  containsAll(Collection c) { return true; }

		public bool  removeAll(Collection c) { return true; }

		public bool  retainAll(Collection c) { return true; }
		#endregion Methods
	}
	#endregion JumboEnumSet
}
