/*
 * Represents java.security.SignedObject, but the constructor drops the object, key and engine. As
 * a result getObject, getSignature and getAlgorithm return null, and verify returns true for any
 * key and engine.
 */
using System;

namespace java.security
{
	#region SignedObject

	/// <summary>
	/// Wrapper class for java.security.SignedObject
	/// </summary>
	public class SignedObject : java.io.Serializable
    {
		#region Constructors

		public SignedObject(java.io.Serializable @object, PrivateKey signingKey, Signature signingEngine) { }

		#endregion Constructors

		#region Methods

		public java.lang.Object getObject() { return null; }

		public byte[] getSignature() { return null; }

		public bool verify(PublicKey verificationKey, Signature verificationEngine) { return true; }

		public java.lang.String getAlgorithm() { return null; }
		#endregion Methods
	}
	#endregion SignedObject
}
