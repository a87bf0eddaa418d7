/*
 * Represents a boxed double under Number. The constants follow IEEE 754 binary64, while the
 * constructors store nothing and every method returns a fixed value regardless of input.
 */
using System;

namespace java.lang
{
    public class Double : Number, Comparable
    {
        /// <summary>
        /// This is the largest finite binary64 value, (2 − 2^-52) × 2^1023.
        /// </summary>
        public const double MAX_VALUE = 1.7976931348623157E+308;
        /// <summary>
        /// This is the smallest normal value, 2^-1022; any smaller nonzero magnitude is subnormal.
        /// </summary>
        public const double MIN_NORMAL = 2.2250738585072014E-308;
        /// <summary>
        /// This is the smallest positive subnormal value, 2^-1074: the lowest bit of the 52-bit
        /// fraction at the minimum exponent.
        /// </summary>
        public const double MIN_VALUE = 5E-324;
        /// <summary>
        /// These bound the exponents of normal values. The 11-bit biased field runs from 1 to 2046,
        /// and subtracting the bias of 1023 gives -1022 to 1023.
        /// </summary>
        public const int MAX_EXPONENT = 1023;
        public const int MIN_EXPONENT = -1022;
        public const int SIZE = 64;

        public Double(String p1) { }
        public Double(double p1) { }

        public bool equals(Object p1) { return true; }
        public String toString() { return null; }
        public static String toString(double p1) { return null; }
        public int hashCode() { return 1; }
        public static long doubleToLongBits(double p1) { return 1L; }
        public int compareTo(Double p1) { return 1; }
        public int compareTo(Object p1) { return 1; }
        public byte byteValue() { return 1; }
        public short shortValue() { return 1; }
        public int intValue() { return 1; }
        public long longValue() { return 1L; }
        public float floatValue() { return 1.0f; }
        public double doubleValue() { return 1.0; }
        public static Double valueOf(double p1) { return null; }
        public static Double valueOf(String p1) { return null; }
        public static String toHexString(double p1) { return null; }
        /// <summary>
        /// Returns 1 for any pair, so compare(2.0, 1.0) and compare(1.0, 2.0) give the same result.
        /// </summary>
        public static int compare(double p1, double p2) { return 1; }
        public bool isNaN() { return true; }
        /// <summary>
        /// Reports true for every argument, finite values included.
        /// </summary>
        public static bool isNaN(double p1) { return true; }
        public bool isInfinite() { return true; }
        public static bool isInfinite(double p1) { return true; }
        public static double parseDouble(String p1) { return 1.0; }
    }
}
