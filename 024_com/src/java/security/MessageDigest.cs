/*
 * Follows java.security.MessageDigest over MessageDigestSpi. update and reset keep no state,
 * getInstance returns null, and digest and getDigestLength return 1. isEqual is the one member
 * that computes its result from its input.
 */
using System;

namespace java.security
{
	#region MessageDigest

	/// <summary>
	/// Wrapper class for java.security.MessageDigest
	/// </summary>
	public abstract class MessageDigest : MessageDigestSpi
    {
		#region Constructors

		protected MessageDigest() { }

		#endregion Constructors

		#region Methods

		public java.lang.String toString() { return null; }

		public java.lang.Object clone() { return null; }

		public static MessageDigest getInstance(java.lang.String algorithm) { return null; }

		public static MessageDigest getInstance(java.lang.String algorithm, Provider provider) { return null; }

		public static MessageDigest getInstance(java.lang.String algorithm, java.lang.String provider) { return null; }

		public void reset() { }

		public int digest(byte[] buf, int offset, int len) { return 1; }

		public void update(byte input) { }

		public void update(byte[] input) { }

		public void update(byte[] input, int offset, int len) { }

		public java.lang.String getAlgorithm() { return null; }

		/// <summary>
		/// True only when both arrays have the same length and contents.
		/// </summary>
		public static bool  isEqual(byte[] digesta, byte[] digestb)
		{
			// The same reference, including both arguments being null, counts as equal before any
			// length check is made.
			if (digesta == digestb) return true;
			if (digesta == null || digestb == null || digesta.Length != digestb.Length) return false;
			int result = 0;
			// XORs each byte pair and ORs the differences into one accumulator, visiting every
			// index without an early exit. For example, with {1,2} and {1,3} the accumulator ends
			// at 1, so the method returns false.
			for (int i = 0; i < digesta.Length; i++) result |= digesta[i] ^ digestb[i];
			return result == 0;
		}

		public Provider getProvider() { return null; }

		public int getDigestLength() { return 1; }
		#endregion Methods
	}
	#endregion MessageDigest
}
