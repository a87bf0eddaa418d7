/*
 * Models a boxed 16-bit integer with no stored value: constructors discard their argument and
 * every method returns a fixed result. Inside java.lang, String names java.lang.String.
 */
using System;

namespace java {
	namespace lang {
		public class Short : Number, Comparable
		{
			/// <summary>
			/// Equal to short.MinValue and short.MaxValue, the range of a 16-bit signed C# short.
			/// </summary>
			public const short MIN_VALUE = -32768;
			public const short MAX_VALUE = 32767;
			/// <summary>
			/// Number of bits in a C# short.
			/// </summary>
			public const int SIZE = 16;
			public Short(String p1) {}
			public Short(short p1) {}
			public bool equals(Object p1) {return true;}
			public static String toString(short p1) {return null;}
			public String toString() {return null;}
			public int hashCode() {return 1;}
			/// <summary>
			/// Returns 1 for any input; reverseBytes(0x0100) is 1 here too.
			/// </summary>
			public static short reverseBytes(short p1) {return 1;}
			/// <summary>
			/// Both compareTo overloads return 1, even when an instance is compared with itself.
			/// </summary>
			public int compareTo(Object p1) {return 1;}
			public int compareTo(Short p1) {return 1;}
			public byte byteValue() {return 1;}
			public short shortValue() {return 1;}
			public int intValue() {return 1;}
			public long longValue() {return 1L;}
			public float floatValue() {return 1f;}
			public double doubleValue() {return 1d;}
			public static Short valueOf(short p1) {return null;}
			public static Short valueOf(String p1, int p2) {return null;}
			public static Short valueOf(String p1) {return null;}
			public static Short decode(String p1) {return null;}
			/// <summary>
			/// Both parseShort overloads return 1 for any text and radix.
			/// </summary>
			public static short parseShort(String p1) {return 1;}
			public static short parseShort(String p1, int p2) {return 1;}
		}
	}
}
