/*
 * Follows java.security.Signature over SignatureSpi without keeping keys or data. initSign,
 * initVerify and update discard their arguments and getInstance returns null. sign returns 1 and
 * writes nothing to outbuf, and both verify overloads return true.
 */
using System;

namespace java.security
{
	#region Signature

	/// <summary>
	/// Wrapper class for java.security.Signature
	/// </summary>
	public abstract class Signature : SignatureSpi
	{
		#region Constructors

		protected Signature() { }

		#endregion Constructors

		#region Methods

		public java.lang.String toString() { return null; }

		public java.lang.Object clone() { return null; }

		public static Signature getInstance(java.lang.String algorithm, Provider provider) { return null; }

		public static Signature getInstance(java.lang.String algorithm) { return null; }

		public static Signature getInstance(java.lang.String algorithm, java.lang.String provider) { return null; }

		/// <summary>
		/// Returns true for any input, including null or an offset past the array's end, since no
		/// key from initVerify and no data from update is consulted.
		/// </summary>
		public bool verify(byte[] signature, int offset, int length) { return true; }

		public bool verify(byte[] signature) { return true; }

		public void update(byte input) { }

		public void update(byte[] data, int off, int len) { }

		public void update(byte[] data) { }

		public java.lang.String getAlgorithm() { return null; }

		public AlgorithmParameters getParameters() { return null; }

		public Provider getProvider() { return null; }

		public void initSign(PrivateKey privateKey, SecureRandom random) { }

		public void initSign(PrivateKey privateKey) { }

		public void initVerify(PublicKey publicKey) { }

		/// <summary>
		/// Leaves outbuf untouched and reports 1 as the byte count, whatever offset and len are.
		/// </summary>
		public int sign(byte[] outbuf, int offset, int len) { return 1; }

		public java.lang.Object getParameter(java.lang.String param) { return null; }

		public void setParameter(java.lang.String param, java.lang.Object value) { }
		#endregion Methods
	}
	#endregion Signature
}
