/*
 * Static array helpers with fixed results: PercentageChange and LogReturns return null and Median
 * returns 1 for any input, empty or null included.
 */
namespace com.lorvidex.checks {
    public class MathExtensions {
        public MathExtensions() { }

        public static double[] PercentageChange(double[] v) { return null; }

        public static double[] LogReturns(double[] v) { return null; }

        public static double Median(double[] v) { return 1d; }
    }
}
