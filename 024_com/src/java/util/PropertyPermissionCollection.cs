using System;

namespace java.util
{
	#region PropertyPermissionCollection

	/// <summary>
	/// Wrapper class for java.util.PropertyPermissionCollection
	/// </summary>
	public class PropertyPermissionCollection : java.security.PermissionCollection, java.io.Serializable
    {
		#region Constructors

		public PropertyPermissionCollection() { }

		#endregion Constructors

		#region Methods

		/// <summary>
		/// add stores nothing, so implies below returns false.
		/// </summary>
		public void add(java.security.Permission permission) { }

		public java.util.Enumeration elements() { return null; }

		/// <summary>
		/// Always false for any permission, including null, as nothing is held.
		/// </summary>
		public bool  implies(java.security.Permission permission) { return false; }
		#endregion Methods
	}
	#endregion PropertyPermissionCollection
}
