/*
 * Provides java.util.Vector on AbstractList with no element array. The constructors ignore
 * capacity and source, contains and remove return true, indexOf returns 1, clear does nothing, and
 * elements returns null.
 */
using System;
using System.IO;

namespace java.util
{
	#region Vector

	/// <summary>
	/// Wrapper class for java.util.Vector
	/// </summary>
	public class Vector : AbstractList, List, Collection, java.lang.Iterable, RandomAccess, java.lang.Cloneable, java.io.Serializable
	{
		#region Constructors

		public Vector(int initialCapacity) { }

		public Vector() { }

		public Vector(Collection c) { }

		/// <summary>
		/// Neither capacity argument is checked, so negative values are accepted.
		/// </summary>
		public Vector(int initialCapacity, int capacityIncrement) { }

		#endregion Constructors

		#region Methods

		public int indexOf(java.lang.Object o) { return 1; }

		public void clear() { }

		public bool  contains(java.lang.Object o) { return true; }

		public bool  remove(java.lang.Object o) { return true; }

		public Enumeration elements() { return null; }
		#endregion Methods
	}
	#endregion Vector
}
