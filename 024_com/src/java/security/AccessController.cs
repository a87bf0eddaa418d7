using System;

namespace java.security
{
	#region AccessController

	/// <summary>
	/// Wrapper class for java.security.AccessController
	/// </summary>
	public class AccessController
    {
		#region Constructors

		public AccessController() { }

		#endregion Constructors

		#region Methods

		/// <summary>
		/// Throws SecurityException for every permission, as no policy here grants any.
		/// </summary>
		public static void checkPermission(Permission perm) { throw new System.Security.SecurityException("access denied"); }

		public static AccessControlContext getContext() { return null; }

		/// <summary>
		/// The action is never run; the result is always null.
		/// </summary>
		public static java.lang.Object doPrivilegedWithCombiner(PrivilegedAction action) { return null; }

		public static java.lang.Object doPrivilegedWithCombiner(PrivilegedExceptionAction action) { return null; }
		#endregion Methods
	}
	#endregion AccessController
}
