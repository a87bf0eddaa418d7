/*
 * Gives java.util.RegularEnumSet the same fixed answers as JumboEnumSet. add, remove and the bulk
 * methods return true without storing anything, and contains is true for any argument. isEmpty is
 * true, size is 1, and iterator returns null.
 */
using System;

namespace java.util
{
	#region RegularEnumSet

	/// <summary>
	/// Wrapper class for java.util.RegularEnumSet
	/// </summary>
	public class RegularEnumSet : EnumSet
    {
		#region Constructors

		public RegularEnumSet() { }

		#endregion Constructors

		#region Methods

		public bool  add(java.lang.Enum e) { return true; }

		public bool add(java.lang.Object e) { return true; }

		public bool  equals(java.lang.Object o) { return true; }

		public void clear() { }

		public bool  contains(java.lang.Object o) { return true; }

		public bool  isEmpty() { return true; }

		public Iterator iterator() { return null; }

		public int size() { return 1; }

		public bool  remove(java.lang.Object o) { return true; }

		public bool  containsAll(Collection c) { return true; }

		public bool  removeAll(Collection c) { return true; }

		public bool  retainAll(Collection c) { return true; }
		#endregion Methods
	}
	#endregion RegularEnumSet
}
