/*
 * Declares java.text formatting, parsing, collation, bidirectional-text and break-iteration types
 * in one namespace, keeping the Java library's class hierarchy but no instance state. Format is
 * the root of NumberFormat, which DecimalFormat and ChoiceFormat extend, and of MessageFormat;
 * BreakIterator is the base of RuleBasedBreakIterator, and FieldPosition of DontCareFieldPosition.
 * Constructors keep none of their arguments, setters have empty bodies, and queries return null,
 * true, 1, 1d or the character '0' regardless of input. Public constants carry fixed values that
 * callers compare against.
 */
using System;
/// <summary>
/// Stubs for all java classes so that the project will compile.
/// </summary>

#pragma warning disable 109
namespace java.text {
    /// <summary>
    /// Root of the formatting types; format(Object) and parseObject(String) both return null, so a
    /// format-then-parse round trip yields null at each step.
    /// </summary>
    public abstract class Format : java.io.Serializable, java.lang.Cloneable {
        public virtual java.lang.Object clone() {
            return null;
        }
        public virtual java.lang.String format(java.lang.Object obj) {
            return null;
        }
        public virtual java.lang.Object parseObject(java.lang.String source) {
            return null;
        }
        public virtual AttributedCharacterIterator formatToCharacterIterator(java.lang.Object obj) {
            return null;
        }
    }
    /// <summary>
    /// Abstract numeric formatter whose static factories for number, integer, currency and percent
    /// instances all return null, so calling a member on getInstance()'s result throws
    /// NullReferenceException.
    /// </summary>
    public abstract class NumberFormat : Format {
        /// <summary>
        /// As const fields, the values 0 and 1 are copied into each caller when it is built, so
        /// changing one requires rebuilding every caller.
        /// </summary>
        public const int INTEGER_FIELD = 0;
        public const int FRACTION_FIELD = 1;
        public virtual bool equals(java.lang.Object obj) {
            return true;
        }
        public virtual int hashCode() {
            return 1;
        }
        public override java.lang.Object clone() {
            return null;
        }
        /// <summary>
        /// An int argument binds to format(long) rather than format(double), since int-to-long is
        /// the better conversion; both overloads return null.
        /// </summary>
        public virtual java.lang.String format(long number) {
            return null;
        }
        public virtual java.lang.String format(double number) {
            return null;
        }
        /// <summary>
        /// DecimalFormat overrides this, so a call through a NumberFormat reference to a
        /// DecimalFormat dispatches there; both return null.
        /// </summary>
        public virtual java.lang.StringBuffer format(java.lang.Object number, java.lang.StringBuffer toAppendTo, FieldPosition pos) {
            return null;
        }
        public static NumberFormat getInstance() {
            return null;
        }
        public static NumberFormat getInstance(java.util.Locale locale) {
            return null;
        }
        public virtual java.lang.Number parse(java.lang.String source) {
            return null;
        }
        /// <summary>
        /// Returns null rather than an empty array, so a foreach over the result throws
        /// NullReferenceException.
        /// </summary>
        public static java.util.Locale[] getAvailableLocales() {
            return null;
        }
        public virtual java.util.Currency getCurrency() {
            return null;
        }
        public static NumberFormat getCurrencyInstance(java.util.Locale locale) {
            return null;
        }
        public static NumberFormat getCurrencyInstance() {
            return null;
        }
        public static NumberFormat getIntegerInstance(java.util.Locale locale) {
            return null;
        }
        public static NumberFormat getIntegerInstance() {
            return null;
        }
        public virtual int getMaximumFractionDigits() {
            return 1;
        }
        public virtual int getMaximumIntegerDigits() {
            return 1;
        }
        public virtual int getMinimumFractionDigits() {
            return 1;
        }
        public virtual int getMinimumIntegerDigits() {
            return 1;
        }
        public static NumberFormat getNumberInstance(java.util.Locale locale) {
            return null;
        }
        public static NumberFormat getNumberInstance() {
            return null;
        }
        public static NumberFormat getPercentInstance() {
            return null;
        }
        public static NumberFormat getPercentInstance(java.util.Locale locale) {
            return null;
        }
        public virtual java.math.RoundingMode getRoundingMode() {
            return null;
        }
        /// <summary>
        /// isGroupingUsed and isParseIntegerOnly return true whatever setGroupingUsed or
        /// setParseIntegerOnly received.
        /// </summary>
        public virtual bool isGroupingUsed() {
            return true;
        }
        public virtual bool isParseIntegerOnly() {
            return true;
        }
        public virtual java.lang.Object parseObject(java.lang.String source, ParsePosition pos) {
            return null;
        }
        public virtual void setCurrency(java.util.Currency currency) {
        }
        public virtual void setGroupingUsed(bool newValue) {
        }
        /// <summary>
        /// The digit-limit setters have empty bodies, so setMaximumFractionDigits(3) followed by
        /// getMaximumFractionDigits() still yields 1.
        /// </summary>
        public virtual void setMaximumFractionDigits(int newValue) {
        }
        public virtual void setMaximumIntegerDigits(int newValue) {
        }
        public virtual void setMinimumFractionDigits(int newValue) {
        }
        public virtual void setMinimumIntegerDigits(int newValue) {
        }
        public virtual void setParseIntegerOnly(bool value) {
        }
        public virtual void setRoundingMode(java.math.RoundingMode roundingMode) {
        }
    }
    /// <summary>
    /// Pattern holder whose constructor, addPattern and setPattern keep nothing; getCount() reports
    /// 1 while getItemAt returns null for every index, 0 included.
    /// </summary>
    public class MergeCollation {
        public MergeCollation(java.lang.String pattern) {
        }
        public virtual int getCount() {
            return 1;
        }
        public virtual PatternEntry getItemAt(int index) {
            return null;
        }
        public virtual void addPattern(java.lang.String pattern) {
        }
        public virtual java.lang.String emitPattern(bool withWhiteSpace) {
            return null;
        }
        public virtual java.lang.String emitPattern() {
            return null;
        }
        public virtual java.lang.String getPattern() {
            return null;
        }
        public virtual java.lang.String getPattern(bool withWhiteSpace) {
            return null;
        }
        public virtual void setPattern(java.lang.String pattern) {
        }
    }
    /// <summary>
    /// getValue() returns null even when the constructor received a non-null value, since the value
    /// is not stored.
    /// </summary>
    public class Annotation {
        public Annotation(java.lang.Object value) {
        }
        public virtual java.lang.String toString() {
            return null;
        }
        public virtual java.lang.Object getValue() {
            return null;
        }
    }
    public class Bidi {
        /// <summary>
        /// Const direction flags for the flags argument of the constructors; the two default flags
        /// are negative (-2 and -1), so flags &gt;= 0 separates them from the two explicit ones.
        /// </summary>
        public const int DIRECTION_LEFT_TO_RIGHT = 0;
        public const int DIRECTION_RIGHT_TO_LEFT = 1;
        public const int DIRECTION_DEFAULT_LEFT_TO_RIGHT = -2;
        public const int DIRECTION_DEFAULT_RIGHT_TO_LEFT = -1;
        /// <summary>
        /// None of the three constructors reads its text, embeddings or flags, so every instance
        /// answers queries identically.
        /// </summary>
        public Bidi(AttributedCharacterIterator paragraph) {
        }
        public Bidi(char[] text, int textStart, byte[] embeddings, int embStart, int paragraphLength, int flags) {
        }
        public Bidi(java.lang.String paragraph, int flags) {
        }
        public virtual java.lang.String toString() {
            return null;
        }
        public virtual int getLength() {
            return 1;
        }
        /// <summary>
        /// getRunStart and getRunLimit both return 1 for any run index, so limit minus start gives
        /// 0 characters per run, while getRunCount reports one run.
        /// </summary>
        public virtual int getRunLimit(int run) {
            return 1;
        }
        public virtual int getRunStart(int run) {
            return 1;
        }
        public virtual bool baseIsLeftToRight() {
            return true;
        }
        public virtual Bidi createLineBidi(int lineStart, int lineLimit) {
            return null;
        }
        public virtual int getBaseLevel() {
            return 1;
        }
        public virtual int getLevelAt(int offset) {
            return 1;
        }
        public virtual int getRunCount() {
            return 1;
        }
        public virtual int getRunLevel(int run) {
            return 1;
        }
        /// <summary>
        /// isLeftToRight, isMixed and isRightToLeft all return true at once, so callers testing
        /// them in sequence take whichever branch they test first.
        /// </summary>
        public virtual bool isLeftToRight() {
            return true;
        }
        public virtual bool isMixed() {
            return true;
        }
        public virtual bool isRightToLeft() {
            return true;
        }
        /// <summary>
        /// The objects array is left in the order given, since the body is empty.
        /// </summary>
        public static void reorderVisually(byte[] levels, int levelStart, java.lang.Object[] objects, int objectStart, int count) {
        }
        /// <summary>
        /// Returns true for any range, including an empty one where start equals limit.
        /// </summary>
        public static bool requiresBidi(char[] text, int start, int limit) {
            return true;
        }
    }
    public class SimpleDateFormat : DateFormat {
    }
    /// <summary>
    /// The constructors keep no field id: getField() returns 1 even for new FieldPosition(0), and
    /// both index getters read 1 after any setter call.
    /// </summary>
    public class FieldPosition {
        public FieldPosition() {
        }
        public FieldPosition(int field) {
        }
        /// <summary>
        /// equals is true for any argument, null included, and hashCode returns 1, so all instances
        /// compare equal and share one hash bucket.
        /// </summary>
        public virtual bool equals(java.lang.Object obj) {
            return true;
        }
        public virtual java.lang.String toString() {
            return null;
        }
        public virtual int hashCode() {
            return 1;
        }
        public virtual int getField() {
            return 1;
        }
        public virtual int getBeginIndex() {
            return 1;
        }
        public virtual int getEndIndex() {
            return 1;
        }
        public virtual void setBeginIndex(int beginIndex) {
        }
        public virtual void setEndIndex(int endIndex) {
        }
    }
    /// <summary>
    /// Extends NumberFormat, overriding its equality, digit-limit, currency and rounding members
    /// and adding pattern, prefix, suffix and symbol accessors, none of which keeps state.
    /// </summary>
    public class DecimalFormat : NumberFormat {
        public DecimalFormat(java.lang.String pattern) {
        }
        public DecimalFormat(java.lang.String pattern, DecimalFormatSymbols symbols) {
        }
        public DecimalFormat() {
        }
        public override bool equals(java.lang.Object obj) {
            return true;
        }
        public override int hashCode() {
            return 1;
        }
        public override java.lang.Object clone() {
            return null;
        }
        /// <summary>
        /// This and the double overload below are new virtual members, not overrides, since
        /// NumberFormat has no three-argument long or double format; format(5, buf, pos) binds
        /// here.
        /// </summary>
        public virtual java.lang.StringBuffer format(long number, java.lang.StringBuffer result, FieldPosition fieldPosition) {
            return null;
        }
        public override java.lang.StringBuffer format(java.lang.Object number, java.lang.StringBuffer toAppendTo, FieldPosition pos) {
            return null;
        }
        public virtual java.lang.StringBuffer format(double number, java.lang.StringBuffer result, FieldPosition fieldPosition) {
            return null;
        }
        /// <summary>
        /// Declared beside the inherited parse(String); both return null, and pos is left as given.
        /// </summary>
        public virtual java.lang.Number parse(java.lang.String text, ParsePosition pos) {
            return null;
        }
        public override java.util.Currency getCurrency() {
            return null;
        }
        public override int getMaximumFractionDigits() {
            return 1;
        }
        public override int getMaximumIntegerDigits() {
            return 1;
        }
        public override int getMinimumFractionDigits() {
            return 1;
        }
        public override int getMinimumIntegerDigits() {
            return 1;
        }
        public override java.math.RoundingMode getRoundingMode() {
            return null;
        }
        public override void setCurrency(java.util.Currency currency) {
        }
        /// <summary>
        /// The flag is discarded; isDecimalSeparatorAlwaysShown() returns true regardless of what
        /// was set.
        /// </summary>
        public virtual void setDecimalSeparatorAlwaysShown(bool newValue) {
        }
        public override void setMaximumFractionDigits(int newValue) {
        }
        public override void setMaximumIntegerDigits(int newValue) {
        }
        public override void setMinimumFractionDigits(int newValue) {
        }
        public override void setMinimumIntegerDigits(int newValue) {
        }
        public override void setRoundingMode(java.math.RoundingMode roundingMode) {
        }
        /// <summary>
        /// Overrides Format's version; both return null.
        /// </summary>
        public override AttributedCharacterIterator formatToCharacterIterator(java.lang.Object obj) {
            return null;
        }
        /// <summary>
        /// applyPattern and applyLocalizedPattern keep nothing, so toPattern() and
        /// toLocalizedPattern() return null after either.
        /// </summary>
        public virtual void applyLocalizedPattern(java.lang.String pattern) {
        }
        public virtual void applyPattern(java.lang.String pattern) {
        }
        public virtual DecimalFormatSymbols getDecimalFormatSymbols() {
            return null;
        }
        /// <summary>
        /// getGroupingSize and getMultiplier return 1 whatever was set, so setMultiplier(100)
        /// followed by getMultiplier() yields 1.
        /// </summary>
        public virtual int getGroupingSize() {
            return 1;
        }
        public virtual int getMultiplier() {
            return 1;
        }
        public virtual java.lang.String getNegativePrefix() {
            return null;
        }
        public virtual java.lang.String getNegativeSuffix() {
            return null;
        }
        public virtual java.lang.String getPositivePrefix() {
            return null;
        }
        public virtual java.lang.String getPositiveSuffix() {
            return null;
        }
        public virtual bool isDecimalSeparatorAlwaysShown() {
            return true;
        }
        public virtual bool isParseBigDecimal() {
            return true;
        }
        public virtual void setDecimalFormatSymbols(DecimalFormatSymbols newSymbols) {
        }
        public virtual void setGroupingSize(int newValue) {
        }
        public virtual void setMultiplier(int newValue) {
        }
        public virtual void setNegativePrefix(java.lang.String newValue) {
        }
        public virtual void setNegativeSuffix(java.lang.String newValue) {
        }
        public virtual void setParseBigDecimal(bool newValue) {
        }
        public virtual void setPositivePrefix(java.lang.String newValue) {
        }
        public virtual void setPositiveSuffix(java.lang.String newValue) {
        }
        public virtual java.lang.String toLocalizedPattern() {
            return null;
        }
        public virtual java.lang.String toPattern() {
            return null;
        }
    }
    /// <summary>
    /// getIterator returns null for any text.
    /// </summary>
    public class CharacterIteratorFieldDelegate {
        public virtual AttributedCharacterIterator getIterator(java.lang.String text) {
            return null;
        }
    }
    /// <summary>
    /// Inherits every FieldPosition member unchanged and adds none.
    /// </summary>
    public class DontCareFieldPosition : FieldPosition {
    }
    /// <summary>
    /// Implements CharacterIterator; char-returning navigation yields the digit '0' (code 48), not
    /// the null character, and index queries return 1.
    /// </summary>
    public class StringCharacterIterator : CharacterIterator, java.lang.Cloneable {
        public StringCharacterIterator(java.lang.String text, int pos) {
        }
        public StringCharacterIterator(java.lang.String text, int begin, int end, int pos) {
        }
        public StringCharacterIterator(java.lang.String text) {
        }
        public virtual bool equals(java.lang.Object obj) {
            return true;
        }
        public virtual int hashCode() {
            return 1;
        }
        public virtual java.lang.Object clone() {
            return null;
        }
        /// <summary>
        /// next, previous, current, first, last and setIndex all return '0', so a loop waiting for
        /// a different end value never sees it through these calls.
        /// </summary>
        public virtual char next() {
            return '0';
        }
        public virtual char previous() {
            return '0';
        }
        public virtual int getIndex() {
            return 1;
        }
        public virtual char current() {
            return '0';
        }
        public virtual char first() {
            return '0';
        }
        public virtual char last() {
            return '0';
        }
        public virtual int getBeginIndex() {
            return 1;
        }
        public virtual int getEndIndex() {
            return 1;
        }
        public virtual char setIndex(int position) {
            return '0';
        }
        /// <summary>
        /// The text is discarded, so the iterator's answers are the same before and after.
        /// </summary>
        public virtual void setText(java.lang.String text) {
        }
    }
    /// <summary>
    /// Cloneable type with no members; Normalizer below likewise declares none.
    /// </summary>
    public class DigitList : java.lang.Cloneable {
    }
    public class Normalizer {
    }
    /// <summary>
    /// Symbol table for number formatting: char getters return '0' and string getters null, so
    /// getDecimalSeparator() and getZeroDigit() both yield '0'.
    /// </summary>
    public class DecimalFormatSymbols : java.lang.Cloneable, java.io.Serializable {
        public DecimalFormatSymbols(java.util.Locale locale) {
        }
        public DecimalFormatSymbols() {
        }
        public virtual bool equals(java.lang.Object obj) {
            return true;
        }
        public virtual int hashCode() {
            return 1;
        }
        public virtual java.lang.Object clone() {
            return null;
        }
        public static DecimalFormatSymbols getInstance(java.util.Locale locale) {
            return null;
        }
        public static DecimalFormatSymbols getInstance() {
            return null;
        }
        public static java.util.Locale[] getAvailableLocales() {
            return null;
        }
        public virtual java.util.Currency getCurrency() {
            return null;
        }
        public virtual void setCurrency(java.util.Currency currency) {
        }
        public virtual java.lang.String getCurrencySymbol() {
            return null;
        }
        public virtual char getDecimalSeparator() {
            return '0';
        }
        public virtual char getDigit() {
            return '0';
        }
        public virtual java.lang.String getExponentSeparator() {
            return null;
        }
        public virtual char getGroupingSeparator() {
            return '0';
        }
        public virtual java.lang.String getInfinity() {
            return null;
        }
        public virtual java.lang.String getInternationalCurrencySymbol() {
            return null;
        }
        public virtual char getMinusSign() {
            return '0';
        }
        public virtual char getMonetaryDecimalSeparator() {
            return '0';
        }
        public virtual java.lang.String getNaN() {
            return null;
        }
        public virtual char getPatternSeparator() {
            return '0';
        }
        public virtual char getPerMill() {
            return '0';
        }
        public virtual char getPercent() {
            return '0';
        }
        public virtual char getZeroDigit() {
            return '0';
        }
        /// <summary>
        /// Every setter here discards its argument; setMinusSign('-') leaves getMinusSign() at '0'.
        /// </summary>
        public virtual void setCurrencySymbol(java.lang.String currency) {
        }
        public virtual void setDecimalSeparator(char decimalSeparator) {
        }
        public virtual void setDigit(char digit) {
        }
        public virtual void setExponentSeparator(java.lang.String exp) {
        }
        public virtual void setGroupingSeparator(char groupingSeparator) {
        }
        public virtual void setInfinity(java.lang.String infinity) {
        }
        public virtual void setInternationalCurrencySymbol(java.lang.String currencyCode) {
        }
        public virtual void setMinusSign(char minusSign) {
        }
        public virtual void setMonetaryDecimalSeparator(char sep) {
        }
        public virtual void setNaN(java.lang.String naN) {
        }
        public virtual void setPatternSeparator(char patternSeparator) {
        }
        public virtual void setPerMill(char perMill) {
        }
        public virtual void setPercent(char percent) {
        }
        public virtual void setZeroDigit(char zeroDigit) {
        }
    }
    /// <summary>
    /// Abstract boundary finder; DONE is the const -1, so its value is fixed into callers when they
    /// are built.
    /// </summary>
    public abstract class BreakIterator : java.lang.Cloneable {
        public const int DONE = -1;
        public virtual java.lang.Object clone() {
            return null;
        }
        /// <summary>
        /// isBoundary returns true and preceding returns 1 for any offset, negative ones included.
        /// </summary>
        public virtual bool isBoundary(int offset) {
            return true;
        }
        public virtual int preceding(int offset) {
            return 1;
        }
        public virtual void setText(java.lang.String newText) {
        }
        /// <summary>
        /// Each static factory, with or without a Locale, returns null.
        /// </summary>
        public static BreakIterator getCharacterInstance() {
            return null;
        }
        public static BreakIterator getCharacterInstance(java.util.Locale locale) {
            return null;
        }
        public static BreakIterator getLineInstance() {
            return null;
        }
        public static BreakIterator getLineInstance(java.util.Locale locale) {
            return null;
        }
        public static BreakIterator getSentenceInstance() {
            return null;
        }
        public static BreakIterator getSentenceInstance(java.util.Locale locale) {
            return null;
        }
        public static BreakIterator getWordInstance(java.util.Locale locale) {
            return null;
        }
        public static BreakIterator getWordInstance() {
            return null;
        }
    }
    /// <summary>
    /// Range-to-string formatter deriving from NumberFormat; the constructors keep neither limits
    /// nor formats, so getLimits() and getFormats() return null.
    /// </summary>
    public class ChoiceFormat : NumberFormat {
        public ChoiceFormat(double[] limits, java.lang.String[] formats) {
        }
        public ChoiceFormat(java.lang.String newPattern) {
        }
        public override bool equals(java.lang.Object obj) {
            return true;
        }
        public override int hashCode() {
            return 1;
        }
        public override java.lang.Object clone() {
            return null;
        }
        public virtual java.lang.StringBuffer format(double number, java.lang.StringBuffer toAppendTo, FieldPosition status) {
            return null;
        }
        public virtual java.lang.StringBuffer format(long number, java.lang.StringBuffer toAppendTo, FieldPosition status) {
            return null;
        }
        /// <summary>
        /// nextDouble in both forms and previousDouble return 1d for any input, so nextDouble(5.0)
        /// yields a value below its argument.
        /// </summary>
        public static double nextDouble(double d, bool positive) {
            return 1d;
        }
        public static double nextDouble(double d) {
            return 1d;
        }
        public virtual java.lang.Number parse(java.lang.String text, ParsePosition status) {
            return null;
        }
        public virtual java.lang.Object[] getFormats() {
            return null;
        }
        public virtual void applyPattern(java.lang.String newPattern) {
        }
        public virtual java.lang.String toPattern() {
            return null;
        }
        public virtual double[] getLimits() {
            return null;
        }
        public static double previousDouble(double d) {
            return 1d;
        }
        public virtual void setChoices(double[] limits, java.lang.String[] formats) {
        }
    }
    /// <summary>
    /// The constructor does not open the named file, and both state lookups return 1 for any row,
    /// column or character.
    /// </summary>
    public class BreakDictionary {
        public BreakDictionary(java.lang.String dictionaryFilename) {
        }
        /// <summary>
        /// The int literal 1 converts implicitly to short because it is a constant within short's
        /// range.
        /// </summary>
        public virtual short getNextState(int row, int col) {
            return 1;
        }
        public virtual short getNextStateFromCharacter(int row, int ch) {
            return 1;
        }
    }
    /// <summary>
    /// Extends BreakIterator, overriding isBoundary, preceding and clone, and adding navigation,
    /// equality and a CharacterIterator setText overload.
    /// </summary>
    public class RuleBasedBreakIterator : BreakIterator {
        public RuleBasedBreakIterator() {
        }
        public RuleBasedBreakIterator(java.lang.String description) {
        }
        public virtual bool equals(java.lang.Object that) {
            return true;
        }
        public virtual java.lang.String toString() {
            return null;
        }
        public virtual int hashCode() {
            return 1;
        }
        public override java.lang.Object clone() {
            return null;
        }
        /// <summary>
        /// next(n), next(), previous(), current(), first(), last() and following(offset) return 1,
        /// never DONE (-1), so a loop running until DONE does not stop through them.
        /// </summary>
        public virtual int next(int n) {
            return 1;
        }
        public virtual int next() {
            return 1;
        }
        public virtual int previous() {
            return 1;
        }
        public virtual int current() {
            return 1;
        }
        public virtual int first() {
            return 1;
        }
        public virtual int last() {
            return 1;
        }
        public virtual int following(int offset) {
            return 1;
        }
        public virtual CharacterIterator getText() {
            return null;
        }
        public override bool isBoundary(int offset) {
            return true;
        }
        public override int preceding(int offset) {
            return 1;
        }
        /// <summary>
        /// Overloads the inherited setText(String): a CharacterIterator argument binds here, a
        /// string binds to the base version, and neither keeps its text.
        /// </summary>
        public virtual void setText(CharacterIterator newText) {
        }
    }
    /// <summary>
    /// Serializable and cloneable type with no members.
    /// </summary>
    public class DateFormatSymbols : java.io.Serializable, java.lang.Cloneable {
    }
    /// <summary>
    /// Pattern-based formatter deriving from Format; neither constructor keeps the pattern or
    /// locale, so getLocale() returns null.
    /// </summary>
    public class MessageFormat : Format {
        public MessageFormat(java.lang.String pattern, java.util.Locale locale) {
        }
        public MessageFormat(java.lang.String pattern) {
        }
        public virtual bool equals(java.lang.Object obj) {
            return true;
        }
        public virtual int hashCode() {
            return 1;
        }
        public override java.lang.Object clone() {
            return null;
        }
        /// <summary>
        /// Called on the type rather than an instance, and separate from the instance format
        /// overloads below; returns null for any pattern.
        /// </summary>
        public static java.lang.String format(java.lang.String pattern, java.lang.Object[] arguments) {
            return null;
        }
        /// <summary>
        /// An Object[] argument binds to the Object[] overload below instead of this one, as the
        /// exact type is the better conversion.
        /// </summary>
        public virtual java.lang.StringBuffer format(java.lang.Object arguments, java.lang.StringBuffer result, FieldPosition pos) {
            return null;
        }
        public virtual java.lang.StringBuffer format(java.lang.Object[] arguments, java.lang.StringBuffer result, FieldPosition pos) {
            return null;
        }
        /// <summary>
        /// parse with or without a ParsePosition returns null rather than an array, and pos is left
        /// as given.
        /// </summary>
        public virtual java.lang.Object[] parse(java.lang.String source, ParsePosition pos) {
            return null;
        }
        public virtual java.lang.Object[] parse(java.lang.String source) {
            return null;
        }
        public virtual Format[] getFormats() {
            return null;
        }
        public virtual java.util.Locale getLocale() {
            return null;
        }
        /// <summary>
        /// setFormat, setFormats and the by-argument-index setters keep nothing, so getFormats()
        /// and getFormatsByArgumentIndex() return null afterward.
        /// </summary>
        public virtual void setFormat(int formatElementIndex, Format newFormat) {
        }
        public virtual void setLocale(java.util.Locale locale) {
        }
        public virtual java.lang.Object parseObject(java.lang.String source, ParsePosition pos) {
            return null;
        }
        public override AttributedCharacterIterator formatToCharacterIterator(java.lang.Object arguments) {
            return null;
        }
        public virtual void applyPattern(java.lang.String pattern) {
        }
        public virtual java.lang.String toPattern() {
            return null;
        }
        public virtual Format[] getFormatsByArgumentIndex() {
            return null;
        }
        public virtual void setFormatByArgumentIndex(int argumentIndex, Format newFormat) {
        }
        public virtual void setFormats(Format[] newFormats) {
        }
        public virtual void setFormatsByArgumentIndex(Format[] newFormats) {
        }
    }
    /// <summary>
    /// Has only the implicit parameterless constructor; equals is true for any argument, and the
    /// two append methods add nothing to the buffer.
    /// </summary>
    public class PatternEntry {
        public virtual bool equals(java.lang.Object obj) {
            return true;
        }
        public virtual java.lang.String toString() {
            return null;
        }
        public virtual int hashCode() {
            return 1;
        }
        public virtual void appendQuotedChars(java.lang.StringBuffer toAddTo) {
        }
        public virtual void appendQuotedExtension(java.lang.StringBuffer toAddTo) {
        }
    }
    /// <summary>
    /// Abstract Comparable key; compareTo returns 1 for any target, so a.compareTo(a) also reports
    /// greater.
    /// </summary>
    public abstract class CollationKey : java.lang.Comparable {
        public virtual int compareTo(java.lang.Object target) {
            return 1;
        }
        public virtual java.lang.String getSourceString() {
            return null;
        }
    }
    public class CollationRules {
    }
    /// <summary>
    /// build has an empty body, so nothing is produced from pattern or decmp.
    /// </summary>
    public class RBTableBuilder {
        public virtual void build(java.lang.String pattern, int decmp) {
        }
    }
    /// <summary>
    /// The constructor's index is not kept: getIndex() and getErrorIndex() both return 1 even for
    /// new ParsePosition(0).
    /// </summary>
    public class ParsePosition {
        public ParsePosition(int index) {
        }
        public virtual bool equals(java.lang.Object obj) {
            return true;
        }
        public virtual java.lang.String toString() {
            return null;
        }
        public virtual int hashCode() {
            return 1;
        }
        public virtual int getIndex() {
            return 1;
        }
        public virtual int getErrorIndex() {
            return 1;
        }
        public virtual void setErrorIndex(int errorIndex) {
        }
        public virtual void setIndex(int index) {
        }
    }
    /// <summary>
    /// Neither rules nor decmp is stored; getRules() returns null, while isFrenchSec and
    /// isSEAsianSwapping return true.
    /// </summary>
    public class RBCollationTables {
        public RBCollationTables(java.lang.String rules, int decmp) {
        }
        public virtual java.lang.String getRules() {
            return null;
        }
        public virtual bool isFrenchSec() {
            return true;
        }
        public virtual bool isSEAsianSwapping() {
            return true;
        }
    }
    public class CollationElementIterator {
        /// <summary>
        /// NULLORDER is the const -1, while next() and previous() return 1, so iteration waiting
        /// for NULLORDER does not end through them.
        /// </summary>
        public const int NULLORDER = -1;
        public virtual int next() {
            return 1;
        }
        public virtual void reset() {
        }
        public virtual int getOffset() {
            return 1;
        }
        public virtual void setOffset(int newOffset) {
        }
        public virtual int previous() {
            return 1;
        }
        public virtual int getMaxExpansion(int order) {
            return 1;
        }
        public virtual void setText(java.lang.String source) {
        }
        public virtual void setText(CharacterIterator source) {
        }
        /// <summary>
        /// primaryOrder returns int 1 while secondaryOrder and tertiaryOrder return short 1, the
        /// literal converting implicitly as an in-range constant; none inspects order.
        /// </summary>
        public static int primaryOrder(int order) {
            return 1;
        }
        public static short secondaryOrder(int order) {
            return 1;
        }
        public static short tertiaryOrder(int order) {
            return 1;
        }
    }
}
#pragma warning restore 109
