/*
 * Provides static math functions and two constants; each function returns 1d regardless of its
 * arguments, and the getExponent overloads return 1. Inside java.lang, String names
 * java.lang.String.
 */
using System;

namespace java {
	namespace lang {
		public class Math
		{
			/// <summary>
			/// These literals are the double values nearest Euler's number e and pi.
			/// </summary>
			public const double E = 2.718281828459045;
			public const double PI = 3.141592653589793;
			/// <summary>
			/// Returns 1d for any angle, so sin(0) and cos(0) give the same result.
			/// </summary>
			public static double sin(double p1) {return 1d;}
			public static double cos(double p1) {return 1d;}
			public static double tan(double p1) {return 1d;}
			public static double atan2(double p1, double p2) {return 1d;}
			/// <summary>
			/// Returns 1d for any input, including negatives and NaN; sqrt(9) gives 1d, not 3d.
			/// </summary>
			public static double sqrt(double p1) {return 1d;}
			public static double log(double p1) {return 1d;}
			public static double log10(double p1) {return 1d;}
			public static double pow(double p1, double p2) {return 1d;}
			public static double exp(double p1) {return 1d;}
			/// <summary>
			/// Returns 1 for both overloads, independent of the magnitude of the argument.
			/// </summary>
			public static int getExponent(float p1) {return 1;}
			public static int getExponent(double p1) {return 1;}
			/// <summary>
			/// Returns 1d on every call, a value outside the usual 0 to 1 exclusive range.
			/// </summary>
			public static double random() {return 1d;}
			public static double IEEEremainder(double p1, double p2) {return 1d;}
			public static double acos(double p1) {return 1d;}
			public static double asin(double p1) {return 1d;}
			public static double atan(double p1) {return 1d;}
			public static double cbrt(double p1) {return 1d;}
			public static double ceil(double p1) {return 1d;}
			public static double cosh(double p1) {return 1d;}
			public static double expm1(double p1) {return 1d;}
			public static double floor(double p1) {return 1d;}
			public static double hypot(double p1, double p2) {return 1d;}
			public static double log1p(double p1) {return 1d;}
			public static double rint(double p1) {return 1d;}
			public static double sinh(double p1) {return 1d;}
			public static double tanh(double p1) {return 1d;}
			/// <summary>
			/// Both conversions return 1d, so toRadians(180) is 1d rather than pi.
			/// </summary>
			public static double toDegrees(double p1) {return 1d;}
			public static double toRadians(double p1) {return 1d;}
		}
	}
}
