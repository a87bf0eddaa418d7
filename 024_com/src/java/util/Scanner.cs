/*
 * Implements Iterator in the shape of java.util.Scanner, but no constructor keeps or reads its
 * source. Every hasNext check returns true and every next that yields an object returns null.
 * Every numeric next returns 1, nextBoolean returns true, and skip, reset and the use methods
 * return null.
 */
using System;
using System.IO;
using cli=System.Collections;
namespace java.util
{
	#region Scanner

	/// <summary>
	/// Wrapper class for java.util.Scanner
	/// </summary>
	public class Scanner : Iterator
	{
		#region Constructors

		/// <summary>
		/// Neither the file nor charsetName is opened or checked, so a missing file or an unknown
		/// charset raises nothing here.
		/// </summary>
		public Scanner(java.io.File source, java.lang.String charsetName) { }

		public Scanner(java.lang.Readable source) { }

		public Scanner(java.nio.channels.ReadableByteChannel source, java.lang.String charsetName) { }

		public Scanner(java.nio.channels.ReadableByteChannel source) { }

		public Scanner(java.lang.String source) { }

		public Scanner(java.io.InputStream source) { }

		public Scanner(java.io.File source) { }

		public Scanner(java.io.InputStream source, java.lang.String charsetName) { }

		#endregion Constructors

		#region Methods

		public java.lang.String toString() { return null; }

		/// <summary>
		/// Always true, so a loop such as while (hasNext()) next(); never ends and receives null
		/// from next on every pass.
		/// </summary>
		public bool hasNext() { return true; }

		public bool hasNext(java.lang.String pattern) { return true; }

		public bool hasNext(java.util.regex.Pattern pattern) { return true; }

		public java.lang.String next() { return null; }

		public java.lang.String next(java.util.regex.Pattern pattern) { return null; }

		public java.lang.String next(java.lang.String pattern) { return null; }

		/// <summary>
		/// java.util.Scanner.remove()
		/// </summary>
		public void remove() { }

		/// <summary>
		/// Closes nothing, since no source is held.
		/// </summary>
		public void close() { }

		/// <summary>
		/// Returns null, so a chained call such as reset().useDelimiter(p) throws
		/// NullReferenceException on the second call.
		/// </summary>
		public Scanner reset() { return null; }

		/// <summary>
		/// Returns 1 for any radix, including values outside 2 to 36, and consumes no input.
		/// </summary>
		public int nextInt(int radix) { return 1; }

		public int nextInt() { return 1; }

		public long nextLong() { return 1L; }

		public long nextLong(int radix) { return 1L; }

		public double nextDouble() { return 1d; }

		public Scanner skip(java.lang.String pattern) { return null; }

		public Scanner skip(java.util.regex.Pattern pattern) { return null; }

		public Locale locale() { return null; }

		public java.util.regex.MatchResult match() { return null; }

		public bool nextBoolean() { return true; }

		public float nextFloat() { return 1f; }

		public java.util.regex.Pattern delimiter() { return null; }

		public java.lang.String findInLine(java.util.regex.Pattern pattern) { return null; }

		public java.lang.String findInLine(java.lang.String pattern) { return null; }

		public java.lang.String findWithinHorizon(java.util.regex.Pattern pattern, int horizon) { return null; }

		public java.lang.String findWithinHorizon(java.lang.String pattern, int horizon) { return null; }

		public bool hasNextBigDecimal() { return true; }

		public bool hasNextBigInteger(int radix) { return true; }

		public bool hasNextBigInteger() { return true; }

		public bool hasNextBoolean() { return true; }

		public bool hasNextByte(int radix) { return true; }

		public bool hasNextByte() { return true; }

		public bool hasNextDouble() { return true; }

		public bool hasNextFloat() { return true; }

		public bool hasNextInt(int radix) { return true; }

		public bool hasNextInt() { return true; }

		/// <summary>
		/// True on every call, even after close, since close releases nothing and no read position
		/// is tracked.
		/// </summary>
		public bool hasNextLine() { return true; }

		public bool hasNextLong(int radix) { return true; }

		public bool hasNextLong() { return true; }

		public bool hasNextShort(int radix) { return true; }

		public bool hasNextShort() { return true; }

		public java.math.BigDecimal nextBigDecimal() { return null; }

		public java.math.BigInteger nextBigInteger() { return null; }

		public java.math.BigInteger nextBigInteger(int radix) { return null; }

		public byte nextByte(int radix) { return 1; }

		public byte nextByte() { return 1; }

		/// <summary>
		/// Returns null even when hasNextLine has just reported true.
		/// </summary>
		public java.lang.String nextLine() { return null; }

		public short nextShort() { return 1; }

		public short nextShort(int radix) { return 1; }

		/// <summary>
		/// Reports 1 whatever radix useRadix was given, because useRadix keeps nothing.
		/// </summary>
		public int radix() { return 1; }

		/// <summary>
		/// All four use methods discard their argument and return null, so delimiter, locale and
		/// radix never reflect what was passed to them.
		/// </summary>
		public Scanner useDelimiter(java.util.regex.Pattern pattern) { return null; }

		public Scanner useDelimiter(java.lang.String pattern) { return null; }

		public Scanner useLocale(Locale locale) { return null; }

		public Scanner useRadix(int radix) { return null; }
		#endregion Methods
	}
	#endregion Scanner
}
