/*
 * Declares Java-style text-formatting types under java.text, database-access types under java.sql,
 * and a set of application types in other namespaces. Each method ignores its arguments and
 * returns a fixed value, such as true, 1, 1d, '0', null or default(...). Each constructor has an
 * empty body. No type has fields except RuleVariables, so setters store nothing and getters never
 * reflect earlier calls. As a result no data passes between members and calls need no particular
 * order.
 */
using java.lang;

namespace java.text
{
    /// <summary>
    /// Has no fields, so applyPattern, setLocale, setFormat and the other setters leave nothing
    /// behind; after applyPattern("{0}") toPattern still returns default(String).
    /// </summary>
    public class MessageFormat : Format
    {
        public MessageFormat(String p1, java.util.Locale p2) { }
        public MessageFormat(String p1) { }
        /// <summary>
        /// equals returns true for any argument, null included, and hashCode returns 1 for every
        /// instance, so any two instances compare equal and hash alike.
        /// </summary>
        public bool equals(Object p1) { return true; }
        public int hashCode() { return 1; }
        /// <summary>
        /// Returns null instead of a new instance, so callers that cast and use the result get a
        /// null reference.
        /// </summary>
        public Object clone() { return null; }
        /// <summary>
        /// Ignores both the pattern and the argument array and returns default(String) whatever
        /// they hold.
        /// </summary>
        public static String format(String p1, Object[] p2) { return default(String); }
        public StringBuffer format(Object p1, StringBuffer p2, FieldPosition p3) { return default(StringBuffer); }
        public StringBuffer format(Object[] p1, StringBuffer p2, FieldPosition p3) { return default(StringBuffer); }
        /// <summary>
        /// Neither parse overload reads the text or moves the ParsePosition; both return null,
        /// since default of an array type is null.
        /// </summary>
        public Object[] parse(String p1, ParsePosition p2) { return default(Object[]); }
        public Object[] parse(String p1) { return default(Object[]); }
        public Format[] getFormats() { return default(Format[]); }
        public java.util.Locale getLocale() { return default(java.util.Locale); }
        /// <summary>
        /// Accepts any index without a range check: setFormat(-1, f) and
        /// setFormatByArgumentIndex(99, f) both return without an exception.
        /// </summary>
        public void setFormat(int p1, Format p2) { }
        public void setLocale(java.util.Locale p1) { }
        public Object parseObject(String p1, ParsePosition p2) { return default(Object); }
        public AttributedCharacterIterator formatToCharacterIterator(Object p1) { return default(AttributedCharacterIterator); }
        public void applyPattern(String p1) { }
        public String toPattern() { return default(String); }
        public Format[] getFormatsByArgumentIndex() { return default(Format[]); }
        public void setFormatByArgumentIndex(int p1, Format p2) { }
        public void setFormats(Format[] p1) { }
        public void setFormatsByArgumentIndex(Format[] p1) { }
    }
}

namespace java.text
{
    /// <summary>
    /// The constructor ignores its string, and both lookups return 1 for every pair of inputs; for
    /// example, getNextState(0, 65) and getNextStateFromCharacter(7, 'a') both give 1.
    /// </summary>
    public class BreakDictionary
    {
        public BreakDictionary(String p1) { }
        public short getNextState(int p1, int p2) { return 1; }
        public short getNextStateFromCharacter(int p1, int p2) { return 1; }
    }
}

namespace java.text
{
    /// <summary>
    /// Declares only a parameterless constructor and no other members.
    /// </summary>
    public class DigitList : java.lang.Cloneable
    {
        public DigitList() { }
    }
}

namespace java.text
{
    public class ChoiceFormat : NumberFormat
    {
        /// <summary>
        /// The constructor taking parallel arrays does not compare their lengths, so arrays of
        /// different sizes are accepted without error.
        /// </summary>
        public ChoiceFormat(double[] p1, String[] p2) { }
        public ChoiceFormat(String p1) { }
        /// <summary>
        /// Same equality rule as MessageFormat: every instance equals every other, and all hash to
        /// 1.
        /// </summary>
        public bool equals(Object p1) { return true; }
        public int hashCode() { return 1; }
        public Object clone() { return null; }
        public StringBuffer format(double p1, StringBuffer p2, FieldPosition p3) { return default(StringBuffer); }
        public StringBuffer format(long p1, StringBuffer p2, FieldPosition p3) { return default(StringBuffer); }
        /// <summary>
        /// Both nextDouble overloads and previousDouble return 1.0 for any input and direction
        /// flag; nextDouble(2.5, false) and previousDouble(-3) both give 1.0.
        /// </summary>
        public static double nextDouble(double p1, bool p2) { return 1d; }
        public static double nextDouble(double p1) { return 1d; }
        public java.lang.Number parse(String p1, ParsePosition p2) { return default(java.lang.Number); }
        public Object[] getFormats() { return default(Object[]); }
        public void applyPattern(String p1) { }
        public String toPattern() { return default(String); }
        /// <summary>
        /// Returns null, since default of double[] is null, even after setChoices has been called
        /// with non-empty limits.
        /// </summary>
        public double[] getLimits() { return default(double[]); }
        public static double previousDouble(double p1) { return 1d; }
        public void setChoices(double[] p1, String[] p2) { }
    }
}

namespace java.text
{
    public class CharacterIteratorFieldDelegate
    {
        /// <summary>
        /// Ignores the string it is given and returns default(AttributedCharacterIterator).
        /// </summary>
        public AttributedCharacterIterator getIterator(String p1) { return default(AttributedCharacterIterator); }
        public CharacterIteratorFieldDelegate() { }
    }
}

namespace java.text
{
    /// <summary>
    /// The constructors ignore the text and the begin, end and start positions, and do not check
    /// that begin ≤ position ≤ end or that the positions fit the text.
    /// </summary>
    public class StringCharacterIterator : CharacterIterator, java.lang.Cloneable
    {
        public StringCharacterIterator(String p1, int p2) { }
        public StringCharacterIterator(String p1, int p2, int p3, int p4) { }
        public StringCharacterIterator(String p1) { }
        public bool equals(Object p1) { return true; }
        public int hashCode() { return 1; }
        public Object clone() { return null; }
        /// <summary>
        /// next, previous, current, first, last and setIndex all return the character '0', whatever
        /// the position or text.
        /// </summary>
        public char next() { return '0'; }
        public char previous() { return '0'; }
        /// <summary>
        /// getIndex, getBeginIndex and getEndIndex all return 1, so begin and end coincide;
        /// setIndex and setText do not change these values.
        /// </summary>
        public int getIndex() { return 1; }
        public char current() { return '0'; }
        public char first() { return '0'; }
        public char last() { return '0'; }
        public int getBeginIndex() { return 1; }
        public int getEndIndex() { return 1; }
        public char setIndex(int p1) { return '0'; }
        public void setText(String p1) { }
    }
}

namespace java.text
{
    /// <summary>
    /// Abstract, with a protected constructor, so only subclasses such as SimpleDateFormat can
    /// create instances.
    /// </summary>
    public abstract class DateFormat : Format
    {
        /// <summary>
        /// Field identifiers run without gaps from 0 (ERA_FIELD) to 17 (TIMEZONE_FIELD), giving 18
        /// distinct values that can index an array of that length.
        /// </summary>
        public const int ERA_FIELD = 0;
        public const int YEAR_FIELD = 1;
        public const int MONTH_FIELD = 2;
        public const int DATE_FIELD = 3;
        /// <summary>
        /// The two hour-of-day identifiers have distinct values (4 and 5), as do the two hour
        /// identifiers (15 and 16), so they cannot be used in place of each other.
        /// </summary>
        public const int HOUR_OF_DAY1_FIELD = 4;
        public const int HOUR_OF_DAY0_FIELD = 5;
        public const int MINUTE_FIELD = 6;
        public const int SECOND_FIELD = 7;
        public const int MILLISECOND_FIELD = 8;
        public const int DAY_OF_WEEK_FIELD = 9;
        public const int DAY_OF_YEAR_FIELD = 10;
        public const int DAY_OF_WEEK_IN_MONTH_FIELD = 11;
        public const int WEEK_OF_YEAR_FIELD = 12;
        public const int WEEK_OF_MONTH_FIELD = 13;
        public const int AM_PM_FIELD = 14;
        public const int HOUR1_FIELD = 15;
        public const int HOUR0_FIELD = 16;
        public const int TIMEZONE_FIELD = 17;
        /// <summary>
        /// Style values run from 0 to 3. DEFAULT has the same value as MEDIUM (2), so the two
        /// cannot be told apart once passed as an int.
        /// </summary>
        public const int FULL = 0;
        public const int LONG = 1;
        public const int MEDIUM = 2;
        public const int SHORT = 3;
        public const int DEFAULT = 2;
        public bool equals(Object p1) { return true; }
        public int hashCode() { return 1; }
        public Object clone() { return null; }
        public String format(java.util.Date p1) { return default(String); }
        public StringBuffer format(Object p1, StringBuffer p2, FieldPosition p3) { return default(StringBuffer); }
        /// <summary>
        /// Every static factory here returns null, because DateFormat is a class. The style and
        /// locale arguments are never read, so getDateInstance(FULL) and getDateInstance(SHORT)
        /// give the same result.
        /// </summary>
        public static DateFormat getInstance() { return default(DateFormat); }
        public java.util.Date parse(String p1) { return default(java.util.Date); }
        public static java.util.Locale[] getAvailableLocales() { return default(java.util.Locale[]); }
        public java.util.TimeZone getTimeZone() { return default(java.util.TimeZone); }
        /// <summary>
        /// setTimeZone, setCalendar, setNumberFormat and setLenient store nothing; the matching
        /// getters keep returning their fixed values.
        /// </summary>
        public void setTimeZone(java.util.TimeZone p1) { }
        public Object parseObject(String p1, ParsePosition p2) { return default(Object); }
        public static DateFormat getDateInstance(int p1, java.util.Locale p2) { return default(DateFormat); }
        public static DateFormat getDateInstance(int p1) { return default(DateFormat); }
        public static DateFormat getDateInstance() { return default(DateFormat); }
        public static DateFormat getDateTimeInstance(int p1, int p2) { return default(DateFormat); }
        public static DateFormat getDateTimeInstance() { return default(DateFormat); }
        public static DateFormat getDateTimeInstance(int p1, int p2, java.util.Locale p3) { return default(DateFormat); }
        public static DateFormat getTimeInstance(int p1) { return default(DateFormat); }
        public static DateFormat getTimeInstance(int p1, java.util.Locale p2) { return default(DateFormat); }
        public static DateFormat getTimeInstance() { return default(DateFormat); }
        public java.util.Calendar getCalendar() { return default(java.util.Calendar); }
        public NumberFormat getNumberFormat() { return default(NumberFormat); }
        /// <summary>
        /// Returns true even right after setLenient(false).
        /// </summary>
        public bool isLenient() { return true; }
        public void setCalendar(java.util.Calendar p1) { }
        public void setLenient(bool p1) { }
        public void setNumberFormat(NumberFormat p1) { }
        protected DateFormat() { }
    }
    /// <summary>
    /// Adds only a constructor, so all of its behavior comes from DateFormat's members.
    /// </summary>
    public class SimpleDateFormat : DateFormat
    {
        public SimpleDateFormat() { }
    }
}

namespace java.text
{
    /// <summary>
    /// Each char getter returns '0', so, for example, getDecimalSeparator(),
    /// getGroupingSeparator(), getMinusSign() and getZeroDigit() all return the same character, and
    /// the setters do not change that.
    /// </summary>
    public class DecimalFormatSymbols : java.lang.Cloneable, java.io.Serializable
    {
        public DecimalFormatSymbols(java.util.Locale p1) { }
        public DecimalFormatSymbols() { }
        public bool equals(Object p1) { return true; }
        public int hashCode() { return 1; }
        public Object clone() { return null; }
        /// <summary>
        /// Both getInstance overloads return null, because DecimalFormatSymbols is a class; the
        /// locale is not read.
        /// </summary>
        public static DecimalFormatSymbols getInstance(java.util.Locale p1) { return default(DecimalFormatSymbols); }
        public static DecimalFormatSymbols getInstance() { return default(DecimalFormatSymbols); }
        public static java.util.Locale[] getAvailableLocales() { return default(java.util.Locale[]); }
        public java.util.Currency getCurrency() { return default(java.util.Currency); }
        public void setCurrency(java.util.Currency p1) { }
        public String getCurrencySymbol() { return default(String); }
        public char getDecimalSeparator() { return '0'; }
        public char getDigit() { return '0'; }
        public String getExponentSeparator() { return default(String); }
        public char getGroupingSeparator() { return '0'; }
        public String getInfinity() { return default(String); }
        public String getInternationalCurrencySymbol() { return default(String); }
        public char getMinusSign() { return '0'; }
        public char getMonetaryDecimalSeparator() { return '0'; }
        public String getNaN() { return default(String); }
        public char getPatternSeparator() { return '0'; }
        public char getPerMill() { return '0'; }
        public char getPercent() { return '0'; }
        public char getZeroDigit() { return '0'; }
        public void setCurrencySymbol(String p1) { }
        public void setDecimalSeparator(char p1) { }
        public void setDigit(char p1) { }
        public void setExponentSeparator(String p1) { }
        public void setGroupingSeparator(char p1) { }
        public void setInfinity(String p1) { }
        public void setInternationalCurrencySymbol(String p1) { }
        public void setMinusSign(char p1) { }
        public void setMonetaryDecimalSeparator(char p1) { }
        public void setNaN(String p1) { }
        public void setPatternSeparator(char p1) { }
        public void setPerMill(char p1) { }
        public void setPercent(char p1) { }
        public void setZeroDigit(char p1) { }
    }
}

namespace java.text
{
    public class Bidi
    {
        /// <summary>
        /// The explicit directions are 0 and 1. The two default-direction flags are negative (-2
        /// and -1), so they do not clash with the explicit values.
        /// </summary>
        public const int DIRECTION_LEFT_TO_RIGHT = 0;
        public const int DIRECTION_RIGHT_TO_LEFT = 1;
        public const int DIRECTION_DEFAULT_LEFT_TO_RIGHT = -2;
        public const int DIRECTION_DEFAULT_RIGHT_TO_LEFT = -1;
        public Bidi(AttributedCharacterIterator p1) { }
        /// <summary>
        /// The constructors ignore the text, the embedding levels, the offsets and the flags; the
        /// six-argument form checks no array bounds.
        /// </summary>
        public Bidi(char[] p1, int p2, byte[] p3, int p4, int p5, int p6) { }
        public Bidi(String p1, int p2) { }
        public String toString() { return default(String); }
        /// <summary>
        /// getLength and getRunCount return 1, and getRunStart and getRunLimit return 1 for any run
        /// index, so run 0 reports start 1 and limit 1.
        /// </summary>
        public int getLength() { return 1; }
        public int getRunLimit(int p1) { return 1; }
        public int getRunStart(int p1) { return 1; }
        /// <summary>
        /// baseIsLeftToRight, isLeftToRight, isMixed and isRightToLeft all return true at the same
        /// time for every instance.
        /// </summary>
        public bool baseIsLeftToRight() { return true; }
        public Bidi createLineBidi(int p1, int p2) { return default(Bidi); }
        public int getBaseLevel() { return 1; }
        public int getLevelAt(int p1) { return 1; }
        public int getRunCount() { return 1; }
        public int getRunLevel(int p1) { return 1; }
        public bool isLeftToRight() { return true; }
        public bool isMixed() { return true; }
        public bool isRightToLeft() { return true; }
        /// <summary>
        /// reorderVisually leaves the object array exactly as passed in, and requiresBidi returns
        /// true for any range, including an empty one.
        /// </summary>
        public static void reorderVisually(byte[] p1, int p2, Object[] p3, int p4, int p5) { }
        public static bool requiresBidi(char[] p1, int p2, int p3) { return true; }
    }
}

namespace java.text
{
    public class Annotation
    {
        /// <summary>
        /// The constructor ignores its value, and getValue returns default(Object) whatever was
        /// passed in.
        /// </summary>
        public Annotation(Object p1) { }
        public String toString() { return default(String); }
        public Object getValue() { return default(Object); }
    }
}

namespace java.text
{
    public class Normalizer
    {
        public Normalizer() { }
    }
}

namespace java.text
{
    public class CollationElementIterator
    {
        /// <summary>
        /// NULLORDER is -1. next and previous return 1, which differs from this value.
        /// </summary>
        public const int NULLORDER = -1;
        /// <summary>
        /// Each navigation method returns the same value whatever text or offset was set; getOffset
        /// gives 1 after setOffset(10).
        /// </summary>
        public int next() { return 1; }
        public void reset() { }
        public int getOffset() { return 1; }
        public void setOffset(int p1) { }
        public int previous() { return 1; }
        public int getMaxExpansion(int p1) { return 1; }
        public void setText(String p1) { }
        public void setText(CharacterIterator p1) { }
        /// <summary>
        /// For any collation element, primaryOrder returns 1 as an int, while secondaryOrder and
        /// tertiaryOrder return 1 as a short.
        /// </summary>
        public static int primaryOrder(int p1) { return 1; }
        public static short secondaryOrder(int p1) { return 1; }
        public static short tertiaryOrder(int p1) { return 1; }
        public CollationElementIterator() { }
    }
}

namespace java.text
{
    public class ParsePosition
    {
        /// <summary>
        /// The constructor ignores its starting index. getIndex and getErrorIndex both return 1, so
        /// new ParsePosition(0) followed by setIndex(5) still reports index 1.
        /// </summary>
        public ParsePosition(int p1) { }
        public bool equals(Object p1) { return true; }
        public String toString() { return default(String); }
        public int hashCode() { return 1; }
        public int getIndex() { return 1; }
        public int getErrorIndex() { return 1; }
        public void setErrorIndex(int p1) { }
        public void setIndex(int p1) { }
    }
}

namespace java.text
{
    public class RBCollationTables
    {
        /// <summary>
        /// Both constructor arguments are ignored, both flags return true, and getRules returns
        /// default(String) rather than the rules that were passed in.
        /// </summary>
        public RBCollationTables(String p1, int p2) { }
        public String getRules() { return default(String); }
        public bool isFrenchSec() { return true; }
        public bool isSEAsianSwapping() { return true; }
    }
}

namespace java.text
{
    public abstract class CollationKey : java.lang.Comparable
    {
        /// <summary>
        /// Non-virtual, so a call through a CollationKey reference runs this body and returns 1,
        /// even if the object's class declares its own compareTo.
        /// </summary>
        public int compareTo(Object p1) { return 1; }
        public String getSourceString() { return default(String); }
        protected CollationKey() { }
    }
}

namespace java.text
{
    public class RuleBasedCollator : Collator
    {
        public RuleBasedCollator(String p1) { }
        public bool equals(Object p1) { return true; }
        public int hashCode() { return 1; }
        public Object clone() { return null; }
        public String getRules() { return default(String); }
        /// <summary>
        /// Both overloads return null, because CollationElementIterator is a class; the source text
        /// is not read.
        /// </summary>
        public CollationElementIterator getCollationElementIterator(String p1) { return default(CollationElementIterator); }
        public CollationElementIterator getCollationElementIterator(CharacterIterator p1) { return default(CollationElementIterator); }
    }
}

namespace java.text
{
    public class AttributeEntry
    {
        public bool equals(Object p1) { return true; }
        public String toString() { return default(String); }
        public int hashCode() { return 1; }
        public Object getValue() { return default(Object); }
        public Object getKey() { return default(Object); }
        /// <summary>
        /// Stores nothing: getValue after setValue(x) still returns default(Object), and setValue
        /// itself returns default(Object).
        /// </summary>
        public Object setValue(Object p1) { return default(Object); }
        public AttributeEntry() { }
    }
}

namespace java.text
{
    public class RuleBasedCollationKey : CollationKey
    {
        public bool equals(Object p1) { return true; }
        public int hashCode() { return 1; }
        /// <summary>
        /// Given an argument typed as CollationKey, overload resolution picks this method over the
        /// Object overload; both return 1.
        /// </summary>
        public int compareTo(CollationKey p1) { return 1; }
        /// <summary>
        /// The new modifier hides CollationKey.compareTo(Object) without overriding it. A call
        /// through a CollationKey-typed reference therefore runs the base version; since both
        /// return 1, the result does not change.
        /// </summary>
        public new int compareTo(Object p1) { return 1; }
        /// <summary>
        /// Returns null, because default of byte[] is null.
        /// </summary>
        public byte[] toByteArray() { return default(byte[]); }
        public RuleBasedCollationKey() { }
    }
}

namespace java.text
{
    public class DictionaryBasedBreakIterator : RuleBasedBreakIterator
    {
        /// <summary>
        /// Each boundary method returns 1 for any offset; for example, following(10) and
        /// preceding(10) both give 1, and setText does not change this.
        /// </summary>
        public int previous() { return 1; }
        public int first() { return 1; }
        public int last() { return 1; }
        public int following(int p1) { return 1; }
        public int preceding(int p1) { return 1; }
        public void setText(CharacterIterator p1) { }
        public DictionaryBasedBreakIterator() { }
    }
}

namespace java.text
{
    public class EntryPair
    {
        public EntryPair() { }
    }
}

namespace java.sql
{
    /// <summary>
    /// Has no static fields, so setLogWriter, setLogStream and setLoginTimeout have no effect;
    /// getLoginTimeout returns 1 even after setLoginTimeout(30).
    /// </summary>
    public class DriverManager
    {
        public static void println(String p1) { }
        public static java.io.PrintWriter getLogWriter() { return default(java.io.PrintWriter); }
        /// <summary>
        /// Every getConnection overload ignores the URL, the credentials and the properties and
        /// returns default(Connection).
        /// </summary>
        public static Connection getConnection(String p1, java.util.Properties p2) { return default(Connection); }
        public static Connection getConnection(String p1, String p2, String p3) { return default(Connection); }
        public static Connection getConnection(String p1) { return default(Connection); }
        public static Driver getDriver(String p1) { return default(Driver); }
        public static java.util.Enumeration getDrivers() { return default(java.util.Enumeration); }
        public static java.io.PrintStream getLogStream() { return default(java.io.PrintStream); }
        public static int getLoginTimeout() { return 1; }
        public static void setLogStream(java.io.PrintStream p1) { }
        public static void setLogWriter(java.io.PrintWriter p1) { }
        public static void setLoginTimeout(int p1) { }
        public DriverManager() { }
    }
    /// <summary>
    /// values returns null rather than an array, and valueOf ignores the name it is given.
    /// </summary>
    public class RowIdLifetime : java.lang.Enum
    {
        public static RowIdLifetime[] values() { return default(RowIdLifetime[]); }
        public static RowIdLifetime valueOf(String p1) { return default(RowIdLifetime); }
        public RowIdLifetime() { }
    }
    public class DriverInfo
    {
        public String toString() { return default(String); }
        public DriverInfo() { }
    }
    /// <summary>
    /// Has no base type and is a different type from java.util.Date, which DateFormat and
    /// Timestamp.compareTo refer to by full name.
    /// </summary>
    public class Date
    {
        public Date() { }
        /// <summary>
        /// Both constructors ignore their arguments, so Date(0) and Date(1, 2, 3) create instances
        /// that behave the same way.
        /// </summary>
        public Date(long p1) { }
        public Date(int p1, int p2, int p3) { }
        public String toString() { return default(String); }
        public static Date valueOf(String p1) { return default(Date); }
        /// <summary>
        /// The time-part getters return 1 whatever setTime or the matching setters received.
        /// </summary>
        public int getHours() { return 1; }
        public int getMinutes() { return 1; }
        public int getSeconds() { return 1; }
        public void setTime(long p1) { }
        public void setHours(int p1) { }
        public void setMinutes(int p1) { }
        public void setSeconds(int p1) { }
    }
    /// <summary>
    /// Hides Date's toString, valueOf and setTime with new. A call through a Date-typed reference
    /// runs Date's version; for example, ((Date)ts).setTime(5) runs Date.setTime.
    /// </summary>
    public class Timestamp : Date
    {
        public Timestamp(long p1) { }
        public Timestamp(int p1, int p2, int p3, int p4, int p5, int p6, int p7) { }
        public bool equals(Object p1) { return true; }
        public bool equals(Timestamp p1) { return true; }
        public new String toString() { return default(String); }
        /// <summary>
        /// Overload resolution picks compareTo(Timestamp) for a Timestamp argument. The
        /// java.util.Date overload does not accept this file's java.sql.Date base type. All three
        /// return 1.
        /// </summary>
        public int compareTo(Timestamp p1) { return 1; }
        public int compareTo(java.util.Date p1) { return 1; }
        public int compareTo(Object p1) { return 1; }
        public static new Timestamp valueOf(String p1) { return default(Timestamp); }
        /// <summary>
        /// after and before both return true for the same argument, so ts.after(x) and ts.before(x)
        /// agree.
        /// </summary>
        public bool after(Timestamp p1) { return true; }
        public bool before(Timestamp p1) { return true; }
        public long getTime() { return 1L; }
        public new void setTime(long p1) { }
        /// <summary>
        /// Returns 1 even after setNanos(500).
        /// </summary>
        public int getNanos() { return 1; }
        public void setNanos(int p1) { }
    }
    public class ClientInfoStatus : java.lang.Enum
    {
        public static ClientInfoStatus[] values() { return default(ClientInfoStatus[]); }
        public static ClientInfoStatus valueOf(String p1) { return default(ClientInfoStatus); }
        public ClientInfoStatus() { }
    }
    /// <summary>
    /// Hides Date's toString, valueOf and setTime with new, as Timestamp does. It adds date-part
    /// getters that return 1, while setDate, setMonth and setYear store nothing.
    /// </summary>
    public class Time : Date
    {
        public Time(long p1) { }
        public Time(int p1, int p2, int p3) { }
        public new String toString() { return default(String); }
        public static new Time valueOf(String p1) { return default(Time); }
        public int getDate() { return 1; }
        public int getMonth() { return 1; }
        public int getYear() { return 1; }
        public new void setTime(long p1) { }
        public int getDay() { return 1; }
        public void setDate(int p1) { }
        public void setMonth(int p1) { }
        public void setYear(int p1) { }
    }
    public class SQLPermission : java.security.BasicPermission
    {
        /// <summary>
        /// Both constructors ignore the name and the actions string.
        /// </summary>
        public SQLPermission(String p1) { }
        public SQLPermission(String p1, String p2) { }
    }
    /// <summary>
    /// Has no base type and declares only a constructor; SQLWarning and DataTruncation build on it
    /// in turn.
    /// </summary>
    public class SQLException
    {
        public SQLException() { }
    }
    public class SQLWarning : SQLException
    {
        /// <summary>
        /// All eight constructors ignore the reason, the state, the vendor code and the cause.
        /// </summary>
        public SQLWarning(String p1, String p2, int p3) { }
        public SQLWarning(String p1, String p2) { }
        public SQLWarning(String p1) { }
        public SQLWarning() { }
        public SQLWarning(java.lang.Throwable p1) { }
        public SQLWarning(String p1, java.lang.Throwable p2) { }
        public SQLWarning(String p1, String p2, java.lang.Throwable p3) { }
        public SQLWarning(String p1, String p2, int p3, java.lang.Throwable p4) { }
        /// <summary>
        /// Always returns null, because SQLWarning is a class, even after setNextWarning; a loop
        /// that follows the chain stops after the first warning.
        /// </summary>
        public SQLWarning getNextWarning() { return default(SQLWarning); }
        public void setNextWarning(SQLWarning p1) { }
    }
    public class DriverPropertyInfo
    {
        public DriverPropertyInfo() { }
    }
    public class DataTruncation : SQLWarning
    {
        /// <summary>
        /// Both constructors ignore their arguments. The int getters return 1 and the two bool
        /// getters return true.
        /// </summary>
        public DataTruncation(int p1, bool p2, bool p3, int p4, int p5) { }
        public DataTruncation(int p1, bool p2, bool p3, int p4, int p5, java.lang.Throwable p6) { }
        public int getIndex() { return 1; }
        public int getDataSize() { return 1; }
        public bool getParameter() { return true; }
        public bool getRead() { return true; }
        public int getTransferSize() { return 1; }
    }
}

namespace com.lorvidex.gdm
{
    /// <summary>
    /// An empty class with only a parameterless constructor. Each class that follows, up to
    /// RuleVariables, has the same shape.
    /// </summary>
    public class DataActionStatus
    {
        public DataActionStatus() { }
    }
}

namespace com.lorvidex.gdm
{
    public class QualityCheckStatus
    {
        public QualityCheckStatus() { }
    }
}

namespace com.lorvidex.gdm
{
    public class DataDeliveryStatus
    {
        public DataDeliveryStatus() { }
    }
}

namespace com.lorvidex.gdm
{
    public class MultiSourceCheckStatus
    {
        public MultiSourceCheckStatus() { }
    }
}

namespace com.lorvidex.gdm
{
    /// <summary>
    /// Shares the simple name Action with com.obteto.audit.Action; code importing both namespaces
    /// must qualify the name.
    /// </summary>
    public class Action
    {
        public Action() { }
    }
}

namespace com.lorvidex.gdmx
{
    public class PropertiesType
    {
        public PropertiesType() { }
    }
}

namespace com.lorvidex.data
{
    public class DataType
    {
        public DataType() { }
    }
    public class PartitionMethod
    {
        public PartitionMethod() { }
    }
    public class UpdateMethod
    {
        public UpdateMethod() { }
    }
    public class DataProvider
    {
        public DataProvider() { }
    }
    public class ColumnType
    {
        public ColumnType() { }
    }
}

namespace com.lorvidex.checks
{
    public class Status
    {
        public Status() { }
    }
}

namespace com.obteto.audit
{
    /// <summary>
    /// Declares nothing beyond its constructor. It is the same shape as the other Action but a
    /// different type, and neither converts to the other.
    /// </summary>
    public class Action
    {
        public Action() { }
    }
}

namespace com.obteto.gdm
{
    /// <summary>
    /// Has no base type and declares only a constructor.
    /// </summary>
    public class GdmException
    {
        public GdmException() { }
    }
}

namespace com.lorvidex.gdm
{
    /// <summary>
    /// Inside this namespace, the simple name Exception binds to this class rather than to any
    /// imported exception type.
    /// </summary>
    public class Exception
    {
        public Exception() { }
    }
    public class ExceptionHandler
    {
        public ExceptionHandler() { }
    }
}

namespace com.obteto.data.accessor
{
    public class DataAccessPath
    {
        public DataAccessPath() { }
    }
}

namespace com.obteto.util
{
    public class DateFormatProvider
    {
        public DateFormatProvider() { }
    }
}

namespace org.drools
{
    /// <summary>
    /// KnowledgeBase and KnowledgeBuilder have no members and no link to each other beyond sharing
    /// a namespace prefix.
    /// </summary>
    public class KnowledgeBase
    {
        public KnowledgeBase() { }
    }
}

namespace org.drools.builder
{
    public class KnowledgeBuilder
    {
        public KnowledgeBuilder() { }
    }
}

namespace com.obteto.dataquality
{
    /// <summary>
    /// A separate type from the ProcessLog used by RuleVariables' fields, which comes from the
    /// curve namespace.
    /// </summary>
    public class ProcessLog
    {
        public ProcessLog() { }
    }
}

namespace com.obteto.formulaparser
{
    public class FunctionInfo
    {
        public FunctionInfo() { }
    }
}

namespace com.obteto.license
{
    /// <summary>
    /// LicenseInfo and SessionInfo hold nothing and have no link to each other.
    /// </summary>
    public class LicenseInfo
    {
        public LicenseInfo() { }
    }
    public class SessionInfo
    {
        public SessionInfo() { }
    }
}

namespace com.lorvidex.rules
{
	/// <summary>
	/// The only type here with fields. All four are public and writable, with no accessors or
	/// checks.
	/// </summary>
	public class RuleVariables
	{
		/// <summary>
		/// The fields have no initializers, so each keeps its type's default value until some code
		/// assigns it.
		/// </summary>
		public com.lorvidex.curve.OnDate ONDATE;
		public com.lorvidex.curve.ProcessLog PROCESSLOG;
		/// <summary>
		/// LOGGER has the same type as PROCESSLOG, so the two may refer to the same instance or to
		/// different ones. Nothing here ties them together.
		/// </summary>
		public com.lorvidex.curve.ProcessLog LOGGER;
		public com.lorvidex.curve.CurveBuild CURVE;
	}
}
