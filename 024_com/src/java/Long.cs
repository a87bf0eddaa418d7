/*
 * Models a boxed 64-bit integer with no stored value: constructors discard their input, and each
 * method returns a fixed result whatever it is given. Numeric helpers return 1 or 1L, the factory,
 * decode and getLong methods return null, and toString overloads return null. Inside java.lang,
 * String names java.lang.String.
 */
using System;

namespace java {
	namespace lang {
		public class Long : Number, Comparable
		{
			/// <summary>
			/// Equal to long.MinValue and long.MaxValue; C# accepts the literal 9223372036854775808
			/// only when it is directly negated like this.
			/// </summary>
			public const long MIN_VALUE = -9223372036854775808L;
			public const long MAX_VALUE = 9223372036854775807L;
			/// <summary>
			/// Number of bits in a C# long.
			/// </summary>
			public const int SIZE = 64;
			public Long(String p1) {}
			public Long(long p1) {}
			/// <summary>
			/// Returns 1 for any value, including 0 and -1.
			/// </summary>
			public static int numberOfLeadingZeros(long p1) {return 1;}
			public static int numberOfTrailingZeros(long p1) {return 1;}
			public static int bitCount(long p1) {return 1;}
			public bool equals(Object p1) {return true;}
			public static String toString(long p1, int p2) {return null;}
			public static String toString(long p1) {return null;}
			public String toString() {return null;}
			public int hashCode() {return 1;}
			public static long reverseBytes(long p1) {return 1L;}
			public int compareTo(Long p1) {return 1;}
			public int compareTo(Object p1) {return 1;}
			/// <summary>
			/// Returns null whichever default is supplied.
			/// </summary>
			public static Long getLong(String p1, Long p2) {return null;}
			public static Long getLong(String p1, long p2) {return null;}
			public static Long getLong(String p1) {return null;}
			public byte byteValue() {return 1;}
			public short shortValue() {return 1;}
			public int intValue() {return 1;}
			public long longValue() {return 1L;}
			public float floatValue() {return 1f;}
			public double doubleValue() {return 1d;}
			public static Long valueOf(String p1) {return null;}
			public static Long valueOf(long p1) {return null;}
			public static Long valueOf(String p1, int p2) {return null;}
			public static String toHexString(long p1) {return null;}
			public static Long decode(String p1) {return null;}
			public static long reverse(long p1) {return 1L;}
			public static long highestOneBit(long p1) {return 1L;}
			public static long lowestOneBit(long p1) {return 1L;}
			public static long rotateLeft(long p1, int p2) {return 1L;}
			public static long rotateRight(long p1, int p2) {return 1L;}
			public static int signum(long p1) {return 1;}
			public static String toBinaryString(long p1) {return null;}
			public static String toOctalString(long p1) {return null;}
			/// <summary>
			/// Returns 1L for any text, with no parsing or format check.
			/// </summary>
			public static long parseLong(String p1) {return 1L;}
			public static long parseLong(String p1, int p2) {return 1L;}
		}
	}
}
