/*
 * Extends Identity as java.security.Signer. setKeyPair discards the pair, so getPrivateKey returns
 * null, and toString returns null as well.
 */
using System;

namespace java.security
{
	#region Signer

	/// <summary>
	/// Wrapper class for java.security.Signer
	/// </summary>
	public abstract class Signer : Identity
	{
		#region Constructors

		protected Signer() { }

		#endregion Constructors

		#region Methods

		public java.lang.String toString() { return null; }

		public PrivateKey getPrivateKey() { return null; }

		public void setKeyPair(KeyPair pair) { }
		#endregion Methods
	}
	#endregion Signer
}
