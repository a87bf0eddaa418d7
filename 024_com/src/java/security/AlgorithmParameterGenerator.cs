/*
 * Mirrors the java.security.AlgorithmParameterGenerator API with members that keep no state. The
 * getInstance factories return null, the init overloads ignore their size and random source, and
 * getAlgorithm, getProvider and generateParameters all return null.
 */
using System;

namespace java.security
{
	#region AlgorithmParameterGenerator

	/// <summary>
	/// Wrapper class for java.security.AlgorithmParameterGenerator
	/// </summary>
	public class AlgorithmParameterGenerator
    {
		#region Constructors

		public AlgorithmParameterGenerator() { }

		#endregion Constructors

		#region Methods

		/// <summary>
		/// Returns null for any algorithm name, so a caller must check the result before calling
		/// init or generateParameters on it.
		/// </summary>
		public static AlgorithmParameterGenerator getInstance(java.lang.String algorithm) { return null; }

		public static AlgorithmParameterGenerator getInstance(java.lang.String algorithm, java.lang.String provider) { return null; }

		public static AlgorithmParameterGenerator getInstance(java.lang.String algorithm, Provider provider) { return null; }

		public void init(int size) { }

		public void init(int size, SecureRandom random) { }

		public java.lang.String getAlgorithm() { return null; }

		public Provider getProvider() { return null; }

		public AlgorithmParameters generateParameters() { return null; }

		#endregion Methods
	}
	#endregion AlgorithmParameterGenerator
}
