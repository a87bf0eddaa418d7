/*
 * Implements Enumeration for java.util.StringTokenizer but keeps neither the string nor the
 * delimiters. hasMoreTokens and hasMoreElements always return true, nextToken and nextElement
 * return null, and countTokens returns 1.
 */
using System;

namespace java.util
{
	#region StringTokenizer

	/// <summary>
	/// Wrapper class for java.util.StringTokenizer
	/// </summary>
	public class StringTokenizer : Enumeration
    {
		#region Constructors

		public StringTokenizer(java.lang.String str, java.lang.String delim, bool returnDelims) { }

		public StringTokenizer(java.lang.String str, java.lang.String delim) { }

		public StringTokenizer(java.lang.String str) { }

		#endregion Constructors

		#region Methods

		public bool hasMoreElements() { return true; }

		public java.lang.Object nextElement() { return null; }

		/// <summary>
		/// Returns 1 even for an empty input string, since the string is never kept.
		/// </summary>
		public int countTokens() { return 1; }

		public bool hasMoreTokens() { return true; }

		public java.lang.String nextToken() { return null; }

		public java.lang.String nextToken(java.lang.String delim) { return null; }
		#endregion Methods
	}
	#endregion StringTokenizer
}
