/*
 * Builds java.security.SecureRandom on java.util.Random, whose next methods return fixed values.
 * Both constructors discard their seed and getInstance returns null. generateSeed and getSeed
 * return null rather than bytes, and setSeed has no effect.
 */
using System;

namespace java.security
{
	#region SecureRandom

	/// <summary>
	/// Wrapper class for java.security.SecureRandom
	/// </summary>
	public class SecureRandom : java.util.Random
    {
		#region Constructors

		public SecureRandom(byte[] seed) { }

		public SecureRandom() { }

		#endregion Constructors

		#region Methods

		public static SecureRandom getInstance(java.lang.String algorithm, java.lang.String provider) { return null; }

		public static SecureRandom getInstance(java.lang.String algorithm, Provider provider) { return null; }

		public static SecureRandom getInstance(java.lang.String algorithm) { return null; }

		public java.lang.String getAlgorithm() { return null; }

		public Provider getProvider() { return null; }

		/// <summary>
		/// Returns null for any numBytes, including zero.
		/// </summary>
		public byte[] generateSeed(int numBytes) { return null; }

		public static byte[] getSeed(int numBytes) { return null; }

		public void setSeed(long seed) { }
		#endregion Methods
	}
	#endregion SecureRandom
}
