/*
 * Produces fixed outputs in the shape of java.util.Random. The seed is ignored, and nextInt,
 * nextLong, nextDouble and nextFloat return 1. nextBoolean returns true and nextBytes leaves the
 * array unchanged.
 */
using System;

namespace java.util
{
	#region Random

	/// <summary>
	/// Wrapper class for java.util.Random
	/// </summary>
	public class Random : java.io.Serializable
	{
		#region Constructors

		public Random(long seed) { }

		public Random() { }

		#endregion Constructors

		#region Methods

		public int nextInt() { return 1; }

		public int nextInt(int bound) { return 1; }

		public long nextLong() { return 1L; }

		public double nextDouble() { return 1d; }

		public void nextBytes(byte[] bytes) { }

		public bool nextBoolean() { return true; }

		public float nextFloat() { return 1f; }
		#endregion Methods
	}
	#endregion Random
}
