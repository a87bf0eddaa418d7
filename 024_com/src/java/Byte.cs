/*
 * Models a boxed byte with no stored value: the constructors discard their argument and every
 * accessor, parser and comparison returns a fixed result. Inside java.lang, String names
 * java.lang.String.
 */
using System;

namespace java {
	namespace lang {
		public class Byte : Number, Comparable
		{
			/// <summary>
			/// C# byte is unsigned with range 0 to 255, so 127 is an ordinary value inside that
			/// range.
			/// </summary>
			public const byte MAX_VALUE = 127;
			public const int SIZE = 8;
			public Byte(String p1) {}
			public Byte(byte p1) {}
			/// <summary>
			/// Returns true for any argument, including null.
			/// </summary>
			public bool equals(Object p1) {return true;}
			public static String toString(byte p1) {return null;}
			public String toString() {return null;}
			public int hashCode() {return 1;}
			public int compareTo(Byte p1) {return 1;}
			public int compareTo(Object p1) {return 1;}
			public byte byteValue() {return 1;}
			public short shortValue() {return 1;}
			public int intValue() {return 1;}
			public long longValue() {return 1L;}
			public float floatValue() {return 1f;}
			public double doubleValue() {return 1d;}
			public static Byte valueOf(String p1) {return null;}
			public static Byte valueOf(byte p1) {return null;}
			public static Byte valueOf(String p1, int p2) {return null;}
			public static Byte decode(String p1) {return null;}
			/// <summary>
			/// Returns 1 for any text and radix, without parsing.
			/// </summary>
			public static byte parseByte(String p1, int p2) {return 1;}
			public static byte parseByte(String p1) {return 1;}
		}
	}
}
