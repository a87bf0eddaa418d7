/*
 * Abstract base for number formatters under Format. The static factories for general, integer,
 * currency and percent instances, each with an optional locale, return null; getters return fixed
 * values and setters store nothing.
 */
using System;

namespace java.text
{
    public abstract class NumberFormat : Format
    {
        /// <summary>
        /// These are integer values that FieldPosition(int) can take as a field id; no method in
        /// this class reads them.
        /// </summary>
        public const int INTEGER_FIELD = 0;
        public const int FRACTION_FIELD = 1;

        /// <summary>
        /// equals is true for any argument and hashCode is always 1, which keeps equal objects
        /// hashing alike.
        /// </summary>
        public bool equals(java.lang.Object p1) { return true; }
        public int hashCode() { return 1; }
        public java.lang.Object clone() { return null; }

        public java.lang.String format(long p1) { return null; }
        public java.lang.String format(double p1) { return null; }
        public java.lang.StringBuffer format(java.lang.Object p1, java.lang.StringBuffer p2, FieldPosition p3) { return null; }
        /// <summary>
        /// Both getInstance overloads return null, so calling format on the result dereferences
        /// null. The same holds for every factory below.
        /// </summary>
        public static NumberFormat getInstance() { return null; }
        public static NumberFormat getInstance(java.util.Locale p1) { return null; }
        /// <summary>
        /// Returns null for any text, including text made only of digits.
        /// </summary>
        public java.lang.Number parse(java.lang.String p1) { return null; }
        /// <summary>
        /// Returns null rather than an empty array, so iterating over the result needs a null
        /// check.
        /// </summary>
        public static java.util.Locale[] getAvailableLocales() { return null; }
        public java.util.Currency getCurrency() { return null; }
        public static NumberFormat getCurrencyInstance(java.util.Locale p1) { return null; }
        public static NumberFormat getCurrencyInstance() { return null; }
        public static NumberFormat getIntegerInstance(java.util.Locale p1) { return null; }
        public static NumberFormat getIntegerInstance() { return null; }
        /// <summary>
        /// Minimum and maximum digit limits are all 1, whatever the setters received.
        /// </summary>
        public int getMaximumFractionDigits() { return 1; }
        public int getMaximumIntegerDigits() { return 1; }
        public int getMinimumFractionDigits() { return 1; }
        public int getMinimumIntegerDigits() { return 1; }
        public static NumberFormat getNumberInstance(java.util.Locale p1) { return null; }
        public static NumberFormat getNumberInstance() { return null; }
        public static NumberFormat getPercentInstance() { return null; }
        public static NumberFormat getPercentInstance(java.util.Locale p1) { return null; }
        public java.math.RoundingMode getRoundingMode() { return null; }
        /// <summary>
        /// Both flags read true regardless of setGroupingUsed or setParseIntegerOnly, which store
        /// nothing.
        /// </summary>
        public bool isGroupingUsed() { return true; }
        public bool isParseIntegerOnly() { return true; }
        public java.lang.Object parseObject(java.lang.String p1, ParsePosition p2) { return null; }
        public void setCurrency(java.util.Currency p1) { }
        public void setGroupingUsed(bool p1) { }
        public void setMaximumFractionDigits(int p1) { }
        public void setMaximumIntegerDigits(int p1) { }
        public void setMinimumFractionDigits(int p1) { }
        public void setMinimumIntegerDigits(int p1) { }
        public void setParseIntegerOnly(bool p1) { }
        public void setRoundingMode(java.math.RoundingMode p1) { }
    }
}
