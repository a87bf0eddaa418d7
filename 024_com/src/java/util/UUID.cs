/*
 * Represents java.util.UUID without keeping the two 64-bit halves, which the constructor discards.
 * Every field query returns 1 and the static factories return null. equals is true and compareTo
 * returns 1 for any argument.
 */
using System;

namespace java.util
{
	#region UUID

	/// <summary>
	/// Wrapper class for java.util.UUID
	/// </summary>
	public class UUID : java.io.Serializable, java.lang.Comparable
    {
		#region Constructors

		public UUID(long mostSigBits, long leastSigBits) { }

		#endregion Constructors

		#region Methods

		public bool equals(java.lang.Object obj) { return true; }

		public java.lang.String toString() { return null; }

		public int hashCode() { return 1; }

		/// <summary>
		/// Returns 1 in both directions, so a.compareTo(b) and b.compareTo(a) each report greater,
		/// even when equals reports true.
		/// </summary>
		public int compareTo(UUID val) { return 1; }

		public int compareTo(java.lang.Object o) { return 1; }

		public long timestamp() { return 1L; }

		public int variant() { return 1; }

		public int version() { return 1; }

		public int clockSequence() { return 1; }

		public static UUID fromString(java.lang.String name) { return null; }

		public long getLeastSignificantBits() { return 1L; }

		public long getMostSignificantBits() { return 1L; }

		public static UUID nameUUIDFromBytes(byte[] name) { return null; }

		public long node() { return 1L; }

		public static UUID randomUUID() { return null; }
		#endregion Methods
	}
	#endregion UUID
}
