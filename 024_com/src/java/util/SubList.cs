/*
 * Builds java.util.SubList on AbstractList with no backing list or bounds. add does nothing, while
 * get, remove, set and both iterators return null. addAll returns true, size returns 1, and
 * subList returns null for any range.
 */
using System;

namespace java.util
{
	#region SubList

	/// <summary>
	/// Wrapper class for java.util.SubList
	/// </summary>
	public class SubList : AbstractList
	{
		#region Constructors

		public SubList() { }

		#endregion Constructors

		#region Methods

		public void add(int index, java.lang.Object item) { }

		public java.lang.Object get(int index) { return null; }

		public bool  addAll(int index, Collection c) { return true; }

		public bool  addAll(Collection c) { return true; }

		public Iterator iterator() { return null; }

		public int size() { return 1; }

		public java.lang.Object remove(int index) { return null; }

		public java.lang.Object set(int index, java.lang.Object item) { return null; }

		public ListIterator listIterator(int index) { return null; }

		public List subList(int fromIndex, int toIndex) { return null; }
		#endregion Methods
	}
	#endregion SubList
}
