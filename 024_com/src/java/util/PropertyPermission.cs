using System;
using cs=System.Collections;

namespace java.util
{
	#region PropertyPermission

	/// <summary>
	/// Wrapper class for java.util.PropertyPermission
	/// </summary>
	public class PropertyPermission : java.security.BasicPermission
	{
		#region Constructors

		/// <summary>
		/// equals always returns true, so every property permission equals every other; as no name
		/// is kept, implies holds only for the same instance.
		/// </summary>
		public PropertyPermission() { }

		#endregion Constructors

		#region Methods

		public bool  equals(java.lang.Object obj) { return true; }

		public int hashCode() { return 1; }

		public java.lang.String getActions() { return null; }

		public bool implies(java.security.Permission p) { return p == this; }

		/// <summary>
		/// Returns null, so adding to the result throws NullReferenceException.
		/// </summary>
		public java.security.PermissionCollection newPermissionCollection() { return null; }
		#endregion Methods
	}
	#endregion PropertyPermission
}
