/*
 * Holds no number: every constructor discards its digits, scale and MathContext, so all instances
 * behave alike. Arithmetic and rounding methods, including the static valueOf factories, return
 * null; conversions and queries such as intValue, scale, precision and signum return 1 or 1.0; and
 * equals returns true for any argument.
 */
namespace java.math {
    public class BigDecimal : java.lang.Number, java.lang.Comparable {
        /// <summary>
        /// Eight rounding constants numbered 0 through 7 in declaration order; as C# const values
        /// they are copied into callers at compile time, so changing one requires rebuilding those
        /// callers.
        /// </summary>
        public const int ROUND_UP = 0;
        public const int ROUND_DOWN = 1;
        public const int ROUND_CEILING = 2;
        public const int ROUND_FLOOR = 3;
        public const int ROUND_HALF_UP = 4;
        public const int ROUND_HALF_DOWN = 5;
        public const int ROUND_HALF_EVEN = 6;
        public const int ROUND_UNNECESSARY = 7;
        /// <summary>
        /// The sixteen constructors take char arrays with optional offset and length, strings,
        /// doubles, BigIntegers with optional scale, ints and longs, each optionally with a
        /// MathContext; none stores anything.
        /// </summary>
        public BigDecimal(char[] p1, int p2, int p3) { }
        public BigDecimal(char[] p1, int p2, int p3, MathContext p4) { }
        public BigDecimal(char[] p1) { }
        public BigDecimal(char[] p1, MathContext p2) { }
        public BigDecimal(java.lang.String p1) { }
        public BigDecimal(java.lang.String p1, MathContext p2) { }
        public BigDecimal(double p1) { }
        public BigDecimal(double p1, MathContext p2) { }
        public BigDecimal(BigInteger p1) { }
        public BigDecimal(BigInteger p1, MathContext p2) { }
        public BigDecimal(BigInteger p1, int p2) { }
        public BigDecimal(BigInteger p1, int p2, MathContext p3) { }
        public BigDecimal(int p1) { }
        public BigDecimal(int p1, MathContext p2) { }
        public BigDecimal(long p1) { }
        public BigDecimal(long p1, MathContext p2) { }
        /// <summary>
        /// add and the other arithmetic methods return null, so new BigDecimal(5).add(new
        /// BigDecimal(3)).intValue() throws NullReferenceException at the intValue call.
        /// </summary>
        public BigDecimal add(BigDecimal p1, MathContext p2) { return default(BigDecimal); }
        public BigDecimal add(BigDecimal p1) { return default(BigDecimal); }
        /// <summary>
        /// equals returns true for any argument, null included, and hashCode returns 1; being
        /// lowercase, they are separate from C# Equals and GetHashCode, which .NET collections
        /// call.
        /// </summary>
        public bool equals(java.lang.Object p1) { return true; }
        public java.lang.String toString() { return default(java.lang.String); }
        public int hashCode() { return 1; }
        public BigDecimal abs() { return default(BigDecimal); }
        public BigDecimal abs(MathContext p1) { return default(BigDecimal); }
        public BigDecimal pow(int p1, MathContext p2) { return default(BigDecimal); }
        public BigDecimal pow(int p1) { return default(BigDecimal); }
        public BigDecimal min(BigDecimal p1) { return default(BigDecimal); }
        public BigDecimal max(BigDecimal p1) { return default(BigDecimal); }
        /// <summary>
        /// Both compareTo overloads return 1 for any argument, so x.compareTo(x) is 1; a BigDecimal
        /// argument binds to the BigDecimal overload.
        /// </summary>
        public int compareTo(java.lang.Object p1) { return 1; }
        public int compareTo(BigDecimal p1) { return 1; }
        /// <summary>
        /// intValue, longValue, floatValue and doubleValue return 1 of their type whatever the
        /// value, so no overflow or truncation can occur.
        /// </summary>
        public int intValue() { return 1; }
        public long longValue() { return 1L; }
        public float floatValue() { return 1f; }
        public double doubleValue() { return 1d; }
        /// <summary>
        /// The three static valueOf factories return null for any input, zero included.
        /// </summary>
        public static BigDecimal valueOf(long p1) { return default(BigDecimal); }
        public static BigDecimal valueOf(long p1, int p2) { return default(BigDecimal); }
        public static BigDecimal valueOf(double p1) { return default(BigDecimal); }
        public int signum() { return 1; }
        public BigDecimal round(MathContext p1) { return default(BigDecimal); }
        public BigDecimal ulp() { return default(BigDecimal); }
        public int scale() { return 1; }
        public byte byteValueExact() { return 1; }
        /// <summary>
        /// All six divide overloads return null without reading the divisor, so dividing by zero
        /// throws nothing; divideAndRemainder returns a null array, so indexing its result throws
        /// NullReferenceException.
        /// </summary>
        public BigDecimal divide(BigDecimal p1, int p2, int p3) { return default(BigDecimal); }
        public BigDecimal divide(BigDecimal p1, int p2, RoundingMode p3) { return default(BigDecimal); }
        public BigDecimal divide(BigDecimal p1, MathContext p2) { return default(BigDecimal); }
        public BigDecimal divide(BigDecimal p1, int p2) { return default(BigDecimal); }
        public BigDecimal divide(BigDecimal p1) { return default(BigDecimal); }
        public BigDecimal divide(BigDecimal p1, RoundingMode p2) { return default(BigDecimal); }
        public BigDecimal[] divideAndRemainder(BigDecimal p1, MathContext p2) { return default(BigDecimal[]); }
        public BigDecimal[] divideAndRemainder(BigDecimal p1) { return default(BigDecimal[]); }
        public BigDecimal divideToIntegralValue(BigDecimal p1) { return default(BigDecimal); }
        public BigDecimal divideToIntegralValue(BigDecimal p1, MathContext p2) { return default(BigDecimal); }
        /// <summary>
        /// intValueExact, longValueExact, shortValueExact and byteValueExact return 1 regardless of
        /// magnitude or fraction, so none signals loss of precision.
        /// </summary>
        public int intValueExact() { return 1; }
        public long longValueExact() { return 1L; }
        public BigDecimal movePointLeft(int p1) { return default(BigDecimal); }
        public BigDecimal movePointRight(int p1) { return default(BigDecimal); }
        public BigDecimal multiply(BigDecimal p1, MathContext p2) { return default(BigDecimal); }
        public BigDecimal multiply(BigDecimal p1) { return default(BigDecimal); }
        public BigDecimal negate() { return default(BigDecimal); }
        public BigDecimal negate(MathContext p1) { return default(BigDecimal); }
        public BigDecimal plus() { return default(BigDecimal); }
        public BigDecimal plus(MathContext p1) { return default(BigDecimal); }
        public int precision() { return 1; }
        public BigDecimal remainder(BigDecimal p1, MathContext p2) { return default(BigDecimal); }
        public BigDecimal remainder(BigDecimal p1) { return default(BigDecimal); }
        public BigDecimal scaleByPowerOfTen(int p1) { return default(BigDecimal); }
        /// <summary>
        /// setScale and the movePoint methods return null, and scale() returns 1 whatever scale is
        /// requested.
        /// </summary>
        public BigDecimal setScale(int p1) { return default(BigDecimal); }
        public BigDecimal setScale(int p1, int p2) { return default(BigDecimal); }
        public BigDecimal setScale(int p1, RoundingMode p2) { return default(BigDecimal); }
        public short shortValueExact() { return 1; }
        public BigDecimal stripTrailingZeros() { return default(BigDecimal); }
        public BigDecimal subtract(BigDecimal p1, MathContext p2) { return default(BigDecimal); }
        public BigDecimal subtract(BigDecimal p1) { return default(BigDecimal); }
        /// <summary>
        /// toBigInteger, toBigIntegerExact and unscaledValue return null, as do toString,
        /// toPlainString and toEngineeringString.
        /// </summary>
        public BigInteger toBigInteger() { return default(BigInteger); }
        public BigInteger toBigIntegerExact() { return default(BigInteger); }
        public java.lang.String toEngineeringString() { return default(java.lang.String); }
        public java.lang.String toPlainString() { return default(java.lang.String); }
        public BigInteger unscaledValue() { return default(BigInteger); }
    }
}
