/*
 * Offers java.security.Security as static members with no backing registry. setProperty discards
 * its value, so getProperty returns null even for a key that was just set. The provider and
 * algorithm queries also return null.
 */
using System;

namespace java.security
{
	#region Security

	/// <summary>
	/// Wrapper class for java.security.Security
	/// </summary>
	public class Security
    {
		#region Constructors

		public Security() { }

		#endregion Constructors

		#region Methods

		public static void setProperty(java.lang.String key, java.lang.String value) { }

		public static java.lang.String getProperty(java.lang.String key) { return null; }

		public static Provider getProvider(java.lang.String name) { return null; }

		/// <summary>
		/// Returns 1 for every provider, including null, although getProviders never lists any
		/// provider.
		/// </summary>
		public static int addProvider(Provider provider) { return 1; }

		public static java.lang.String getAlgorithmProperty(java.lang.String algName, java.lang.String propName) { return null; }

		public static java.util.Set getAlgorithms(java.lang.String serviceName) { return null; }

		public static Provider[] getProviders(java.util.Map filter) { return null; }

		public static Provider[] getProviders() { return null; }

		public static Provider[] getProviders(java.lang.String filter) { return null; }
		#endregion Methods
	}
	#endregion Security
}
