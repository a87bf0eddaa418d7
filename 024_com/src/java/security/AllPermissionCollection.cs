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
		/// add stores nothing and elements returns null, so implies below always returns false.
		/// </summary>
		public AllPermissionCollection() { }

		#endregion Constructors

		#region Methods

		public void add(Permission p) { }

		public java.util.Enumeration elements() { return null; }

		/// <summary>
		/// Always false, as no AllPermission is ever held.
		/// </summary>
		public bool  implies(Permission permission) { return false; }
		#endregion Methods
	}
	#endregion AllPermissionCollection
}
