/*
 * Stands in for java.security.GuardedObject. The constructor discards both the object and the
 * guard, so getObject returns null and no guard check ever runs.
 */
using System;

namespace java.security
{
	#region GuardedObject

	/// <summary>
	/// Wrapper class for java.security.GuardedObject
	/// </summary>
	public class GuardedObject : java.io.Serializable
	{
		#region Constructors

		public GuardedObject(java.lang.Object o, Guard g) { }

		#endregion Constructors

		#region Methods

		public java.lang.Object getObject() { return null; }
		#endregion Methods
	}
	#endregion GuardedObject
}
