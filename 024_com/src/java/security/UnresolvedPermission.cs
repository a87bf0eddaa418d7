using System;

namespace java.security
{
	#region UnresolvedPermission

	/// <summary>
	/// Wrapper class for java.security.UnresolvedPermission
	/// </summary>
	public class UnresolvedPermission : Permission, java.io.Serializable
    {
		#region Constructors

		public UnresolvedPermission() { }

		#endregion Constructors

		#region Methods

		/// <summary>
		/// equals always returns true, so any permission compares equal to this one; implies always
		/// returns false, as an unresolved permission grants nothing.
		/// </summary>
		public bool equals(java.lang.Object obj) { return true; }

		public java.lang.String toString() { return null; }

		public int hashCode() { return 1; }

		public java.lang.String getActions() { return null; }

		public bool  implies(Permission p) { return false; }

		public PermissionCollection newPermissionCollection() { return null; }

		public java.lang.String getUnresolvedActions() { return null; }

		public java.lang.String getUnresolvedName() { return null; }

		public java.lang.String getUnresolvedType() { return null; }
		#endregion Methods
	}
	#endregion UnresolvedPermission
}
