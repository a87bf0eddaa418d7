/*
 * Presents java.security.AlgorithmParameters without holding any encoding. init accepts bytes and
 * discards them, so getEncoded and every other query return null, and the getInstance factories
 * also return null.
 */
using System;

namespace java.security
{
	#region AlgorithmParameters

	/// <summary>
	/// Wrapper class for java.security.AlgorithmParameters
	/// </summary>
	public class AlgorithmParameters
    {
		#region Constructors

		public AlgorithmParameters() { }

		#endregion Constructors

		#region Methods

		public java.lang.String toString() { return null; }

		public static AlgorithmParameters getInstance(java.lang.String algorithm, java.lang.String provider) { return null; }

		public static AlgorithmParameters getInstance(java.lang.String algorithm, Provider provider) { return null; }

		public static AlgorithmParameters getInstance(java.lang.String algorithm) { return null; }

		public void init(byte[] @params, java.lang.String format) { }

		public void init(byte[] @params) { }

		/// <summary>
		/// Returns null rather than an array, even right after init, because init keeps nothing.
		/// The result is the same with or without a format argument.
		/// </summary>
		public byte[] getEncoded(java.lang.String format) { return null; }

		public byte[] getEncoded() { return null; }

		public java.lang.String getAlgorithm() { return null; }

		public Provider getProvider() { return null; }

		#endregion Methods
	}
	#endregion AlgorithmParameters
}
