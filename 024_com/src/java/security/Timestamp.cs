/*
 * A serializable signing timestamp that equals any object, null included, and whose hashCode is
 * the constant 1, consistent with that; toString and getTimestamp return null.
 */
using System;

namespace java.security
{
	#region Timestamp

	/// <summary>
	/// Wrapper class for java.security.Timestamp
	/// </summary>
	public class Timestamp : java.io.Serializable
    {
		#region Constructors

		public Timestamp() { }

		#endregion Constructors

		#region Methods

		public bool equals(java.lang.Object obj) { return true; }

		public java.lang.String toString() { return null; }

		public int hashCode() { return 1; }

		public java.util.Date getTimestamp() { return null; }
		#endregion Methods
	}
	#endregion Timestamp
}
