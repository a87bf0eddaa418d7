/*
 * Models a boxed single-precision float that stores nothing: constructors discard their input, and
 * each method returns a fixed value independent of arguments. Inside java.lang, String names
 * java.lang.String.
 */
using System;

namespace java {
	namespace lang {
		public class Float : Number, Comparable
		{
			/// <summary>
			/// The largest and smallest binary exponents of a normal IEEE 754 single-precision
			/// value, 127 and -126.
			/// </summary>
			public const int MAX_EXPONENT = 127;
			public const int MIN_EXPONENT = -126;
			public const int SIZE = 32;
			public Float(String p1) {}
			public Float(float p1) {}
			public Float(double p1) {}
			public bool equals(Object p1) {return true;}
			public String toString() {return null;}
			public static String toString(float p1) {return null;}
			public int hashCode() {return 1;}
			/// <summary>
			/// Returns 1 for any input, not the bit pattern of the float.
			/// </summary>
			public static int floatToIntBits(float p1) {return 1;}
			public int compareTo(Float p1) {return 1;}
			public int compareTo(Object p1) {return 1;}
			public byte byteValue() {return 1;}
			public short shortValue() {return 1;}
			public int intValue() {return 1;}
			public long longValue() {return 1L;}
			public float floatValue() {return 1f;}
			public double doubleValue() {return 1d;}
			public static Float valueOf(float p1) {return null;}
			public static Float valueOf(String p1) {return null;}
			public static String toHexString(float p1) {return null;}
			/// <summary>
			/// Returns 1 for every pair, so compare(a, b) and compare(b, a) both report the first
			/// as larger.
			/// </summary>
			public static int compare(float p1, float p2) {return 1;}
			/// <summary>
			/// Both isNaN overloads and both isInfinite overloads return true for any value, so a
			/// finite 2.5f is reported as NaN and infinite.
			/// </summary>
			public bool isNaN() {return true;}
			public static bool isNaN(float p1) {return true;}
			public bool isInfinite() {return true;}
			public static bool isInfinite(float p1) {return true;}
			public static float parseFloat(String p1) {return 1f;}
		}
	}
}
