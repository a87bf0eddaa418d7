/*
 * Gives the java.security.KeyStore surface as a store that records nothing. load, store and
 * deleteEntry ignore their streams, passwords and aliases. getKey, getCreationDate, aliases and
 * the getInstance factories return null, getDefaultType returns null, and size reports 1
 * regardless of contents.
 */
using System;

namespace java.security
{
	#region KeyStore

	/// <summary>
	/// Wrapper class for java.security.KeyStore
	/// </summary>
	public class KeyStore
    {
		#region Constructors

		public KeyStore() { }

		#endregion Constructors

		#region Methods

		public static KeyStore getInstance(java.lang.String type, java.lang.String provider) { return null; }

		public static KeyStore getInstance(java.lang.String type, Provider provider) { return null; }

		public static KeyStore getInstance(java.lang.String type) { return null; }

		public Key getKey(java.lang.String alias, char[] password) { return null; }

		/// <summary>
		/// Fixed at 1 even though containsAlias is false for every alias, so a count taken from
		/// size does not line up with the per-alias lookups.
		/// </summary>
		public int size() { return 1; }

		/// <summary>
		/// Reads nothing from the stream and does not close it, and the password is not checked.
		/// </summary>
		public void load(java.io.InputStream stream, char[] password) { }

		public void store(java.io.OutputStream stream, char[] password) { }

		public java.lang.String getType() { return null; }

		public java.util.Enumeration aliases() { return null; }

		public Provider getProvider() { return null; }

		public void deleteEntry(java.lang.String alias) { }

		/// <summary>
		/// containsAlias, isCertificateEntry and isKeyEntry all return false, as the store holds
		/// no entries.
		/// </summary>
		public bool containsAlias(java.lang.String alias) { return false; }

		public java.util.Date getCreationDate(java.lang.String alias) { return null; }

		public static java.lang.String getDefaultType() { return null; }

		public bool isCertificateEntry(java.lang.String alias) { return false; }

		public bool isKeyEntry(java.lang.String alias) { return false; }
		#endregion Methods
	}
	#endregion KeyStore
}
