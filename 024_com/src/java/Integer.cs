/*
 * Models a boxed 32-bit integer with no stored value: constructors discard their argument and
 * every method returns a fixed result. Bit utilities, parsers and comparisons return 1, valueOf,
 * decode and getInteger return null, and toString overloads return null. Inside java.lang, String
 * names java.lang.String.
 */
using System;

namespace java {
	namespace lang {
		public class Integer : Number, Comparable
		{
			/// <summary>
			/// Equal to int.MinValue and int.MaxValue; in an unchecked context MAX_VALUE + 1 wraps
			/// to MIN_VALUE.
			/// </summary>
			public const int MIN_VALUE = -2147483648;
			public const int MAX_VALUE = 2147483647;
			/// <summary>
			/// Number of bits in a C# int.
			/// </summary>
			public const int SIZE = 32;
			public Integer(String p1) {}
			public Integer(int p1) {}
			/// <summary>
			/// Returns 1 for any input; for example numberOfLeadingZeros(0) gives 1, not 32.
			/// </summary>
			public static int numberOfLeadingZeros(int p1) {return 1;}
			public static int numberOfTrailingZeros(int p1) {return 1;}
			public static int bitCount(int p1) {return 1;}
			public bool equals(Object p1) {return true;}
			public static String toString(int p1, int p2) {return null;}
			public static String toString(int p1) {return null;}
			public String toString() {return null;}
			public int hashCode() {return 1;}
			public static int reverseBytes(int p1) {return 1;}
			public int compareTo(Integer p1) {return 1;}
			public int compareTo(Object p1) {return 1;}
			public byte byteValue() {return 1;}
			public short shortValue() {return 1;}
			public int intValue() {return 1;}
			public long longValue() {return 1L;}
			public float floatValue() {return 1f;}
			public double doubleValue() {return 1d;}
			public static Integer valueOf(String p1, int p2) {return null;}
			public static Integer valueOf(String p1) {return null;}
			public static Integer valueOf(int p1) {return null;}
			public static String toHexString(int p1) {return null;}
			public static Integer decode(String p1) {return null;}
			public static int reverse(int p1) {return 1;}
			/// <summary>
			/// Returns 1 for any text, so parseInt of a string of digits or of letters both yield 1
			/// and no exception is thrown.
			/// </summary>
			public static int parseInt(String p1) {return 1;}
			public static int parseInt(String p1, int p2) {return 1;}
			/// <summary>
			/// Each getInteger overload returns null, even when a non-null default is passed as the
			/// second argument.
			/// </summary>
			public static Integer getInteger(String p1, Integer p2) {return null;}
			public static Integer getInteger(String p1) {return null;}
			public static Integer getInteger(String p1, int p2) {return null;}
			public static int highestOneBit(int p1) {return 1;}
			public static int lowestOneBit(int p1) {return 1;}
			public static int rotateLeft(int p1, int p2) {return 1;}
			public static int rotateRight(int p1, int p2) {return 1;}
			/// <summary>
			/// Returns 1 for negative and zero inputs too.
			/// </summary>
			public static int signum(int p1) {return 1;}
			public static String toBinaryString(int p1) {return null;}
			public static String toOctalString(int p1) {return null;}
		}
	}
}
