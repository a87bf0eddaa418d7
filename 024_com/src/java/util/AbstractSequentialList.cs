/*
 * Carries the java.util.AbstractSequentialList members on AbstractList without touching any
 * storage. add does nothing, while get, iterator, remove and set return null. addAll returns true
 * without adding anything.
 */
using System;

namespace java.util
{
	#region AbstractSequentialList

	/// <summary>
	/// Wrapper class for java.util.AbstractSequentialList
	/// </summary>
	public abstract class AbstractSequentialList : AbstractList
	{
		#region Constructors

		protected AbstractSequentialList() { }

		#endregion Constructors

		#region Methods

		public void add(int index, java.lang.Object element) { }

		public java.lang.Object get(int index) { return null; }

		/// <summary>
		/// Returns true for any index and collection, including a null or empty one.
		/// </summary>
		public bool  addAll(int index, Collection c) { return true; }

		public Iterator iterator() { return null; }

		/// <summary>
		/// java.util.AbstractSequentialList.remove(int)
		/// </summary>
		public java.lang.Object remove(int index) { return null; }

		/// <summary>
		/// java.util.AbstractSequentialList.set(int, Object)
		/// </summary>
		public java.lang.Object set(int index, java.lang.Object element) { return null; }
		#endregion Methods
	}
	#endregion AbstractSequentialList
}
