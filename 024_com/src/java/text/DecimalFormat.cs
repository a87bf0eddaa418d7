/*
 * Declares a pattern-driven number formatter under NumberFormat. Constructors ignore the pattern
 * and symbols, setters have empty bodies and getters return fixed values, so no setting survives:
 * after setMaximumFractionDigits(3), getMaximumFractionDigits still gives 1. Format and parse
 * calls return null.
 */
using System;

namespace java.text
{
    public class DecimalFormat : NumberFormat
    {
        public DecimalFormat(java.lang.String p1) { }
        public DecimalFormat(java.lang.String p1, DecimalFormatSymbols p2) { }
        public DecimalFormat() { }

        /// <summary>
        /// equals is true for any argument and hashCode is always 1, so equal objects always share
        /// a hash code.
        /// </summary>
        public bool equals(java.lang.Object p1) { return true; }
        public int hashCode() { return 1; }
        public java.lang.Object clone() { return null; }

        /// <summary>
        /// Each format overload returns null instead of p2, appends nothing to p2 and records
        /// nothing in p3, so the caller's buffer and field position keep their prior contents.
        /// </summary>
        public java.lang.StringBuffer format(long p1, java.lang.StringBuffer p2, FieldPosition p3) { return null; }
        public java.lang.StringBuffer format(java.lang.Object p1, java.lang.StringBuffer p2, FieldPosition p3) { return null; }
        public java.lang.StringBuffer format(double p1, java.lang.StringBuffer p2, FieldPosition p3) { return null; }
        /// <summary>
        /// Returns null and leaves p2 unmoved, so p2 cannot show how many characters were consumed.
        /// </summary>
        public java.lang.Number parse(java.lang.String p1, ParsePosition p2) { return null; }
        public java.util.Currency getCurrency() { return null; }
        public int getMaximumFractionDigits() { return 1; }
        public int getMaximumIntegerDigits() { return 1; }
        public int getMinimumFractionDigits() { return 1; }
        public int getMinimumIntegerDigits() { return 1; }
        public java.math.RoundingMode getRoundingMode() { return null; }
        public void setCurrency(java.util.Currency p1) { }
        public void setDecimalSeparatorAlwaysShown(bool p1) { }
        public void setMaximumFractionDigits(int p1) { }
        public void setMaximumIntegerDigits(int p1) { }
        public void setMinimumFractionDigits(int p1) { }
        public void setMinimumIntegerDigits(int p1) { }
        public void setRoundingMode(java.math.RoundingMode p1) { }
        public AttributedCharacterIterator formatToCharacterIterator(java.lang.Object p1) { return null; }
        public void applyLocalizedPattern(java.lang.String p1) { }
        public void applyPattern(java.lang.String p1) { }
        public DecimalFormatSymbols getDecimalFormatSymbols() { return null; }
        public int getGroupingSize() { return 1; }
        /// <summary>
        /// Returns 1, so a caller that scales by this multiplier leaves values unchanged: 0.25
        /// stays 0.25.
        /// </summary>
        public int getMultiplier() { return 1; }
        public java.lang.String getNegativePrefix() { return null; }
        public java.lang.String getNegativeSuffix() { return null; }
        public java.lang.String getPositivePrefix() { return null; }
        public java.lang.String getPositiveSuffix() { return null; }
        /// <summary>
        /// Both flags read true even after being set to false.
        /// </summary>
        public bool isDecimalSeparatorAlwaysShown() { return true; }
        public bool isParseBigDecimal() { return true; }
        public void setDecimalFormatSymbols(DecimalFormatSymbols p1) { }
        public void setGroupingSize(int p1) { }
        public void setMultiplier(int p1) { }
        public void setNegativePrefix(java.lang.String p1) { }
        public void setNegativeSuffix(java.lang.String p1) { }
        public void setParseBigDecimal(bool p1) { }
        public void setPositivePrefix(java.lang.String p1) { }
        public void setPositiveSuffix(java.lang.String p1) { }
        public java.lang.String toLocalizedPattern() { return null; }
        public java.lang.String toPattern() { return null; }
    }
}
