using System;

namespace java.security
{
	#region AllPermissionCollection

	/// <summary>
	/// Wrapper class for java.security.AllPermissionCollection
	/// </summary>
	public class AllPermissionCollection : PermissionCollection, java.io.Serializable
    {
		#region Constructors

		/// <summary>
		/// add stores nothing and elements returns null, yet implies below always returns true.
		/// </summary>
		public AllPermissionCollection() { }

		#endregion Constructors

		#region Methods

		public void add(Permission p) { }

		public java.util.Enumeration elements() { return null; }

		/// <summary>
		/// Always true, whatever permission is passed, including null.
		/// </summary>
		public bool  implies(Permission permission) { return true; }
		#endregion Methods
	}
	#endregion AllPermissionCollection
}
