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
		/// Never throws, so every permission passes the check.
		/// </summary>
		public static void checkPermission(Permission perm) { }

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
