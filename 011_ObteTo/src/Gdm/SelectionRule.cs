/*
 * Holds one comparison rule, made of a kind, a value type, one or two text operands and a set of
 * option bits, and tests free text against it. Test first rewrites the text with a normalizing
 * regex, then branches on the stored type id. Numeric and date/time rules pull tokens out of the
 * text with a regex and pass if any token meets the comparison. Every other type compares the
 * whole text, or each word when whole-word matching is on, as strings. Operands stay as strings
 * and are converted on every read through the internal typed accessors, and the compiled regexes
 * are static, built on first use and shared by all instances.
 */
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;
using System;
using System.Runtime.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm;

[Serializable]
[DataContract]
public class SelectionRule : IEntity<SelectionRule>
{
    private int _Id;

    /// <summary>
    /// Raw type id behind both TypeId and Type; Test branches on this integer directly.
    /// </summary>
    private int _TypeId;

    /// <summary>
    /// Raw kind id behind KindId and Kind; it picks the comparison in every Test helper and in
    /// GetDescription.
    /// </summary>
    private int _KindId;

    /// <summary>
    /// Bit set read as SelectionRuleOption; each of the four flag properties below toggles one bit
    /// of it.
    /// </summary>
    private int _Options;

    /// <summary>
    /// The single operand for most kinds, and the lower bound for Between and NotBetween; kept as
    /// text whatever the type.
    /// </summary>
    private string _LeftValue;

    /// <summary>
    /// Upper bound, read only by the Between and NotBetween branches.
    /// </summary>
    private string _RightValue;

    /// <summary>
    /// Excluded from serialization and not copied by CopyFrom, so Clone, FromXml and FromJson leave
    /// the target's tag as it was.
    /// </summary>
    [NonSerialized]
    private object _Tag;

    /// <summary>
    /// Each regex field is created on its first use from a resource pattern and then reused by
    /// every instance.
    /// </summary>
    private static Regex _RgxNormalize;

    private static Regex _RgxWholeDateTime;

    private static Regex _RgxDateTime;

    private static Regex _RgxWholeNumber;

    private static Regex _RgxNumber;

    private static Regex _RgxWords;

    public virtual string ToXml()
    {
        return BaseGlobals.ConvertToXml(this);
    }

    /// <summary>
    /// Deserializes into a temporary rule and copies its data fields into this one, so references
    /// to this instance stay valid.
    /// </summary>
    public virtual void FromXml(string xml)
    {
        CopyFrom(BaseGlobals.ConvertFromXml<SelectionRule>(xml));
    }

    public virtual string ToJson()
    {
        return BaseGlobals.ConvertToJson(this);
    }

    public virtual void FromJson(string json)
    {
        CopyFrom(BaseGlobals.ConvertFromJson<SelectionRule>(json));
    }

    /// <summary>
    /// Builds a default instance and has it copy this one's data through CopyFrom.
    /// </summary>
    public SelectionRule Clone()
    {
        SelectionRule selectionRule = new SelectionRule();
        CopyTo(selectionRule);
        return selectionRule;
    }

    /// <summary>
    /// Copies the six data fields; options go across as the raw integer, so all flag bits survive,
    /// while Tag is left alone.
    /// </summary>
    public virtual void CopyFrom(SelectionRule rule)
    {
        Id = rule.Id;
        TypeId = rule.TypeId;
        KindId = rule.KindId;
        _Options = rule.OptionFlags;
        _LeftValue = rule.LeftValue;
        _RightValue = rule.RightValue;
    }

    /// <summary>
    /// Delegates to the target's CopyFrom, so an override of CopyFrom on the target decides what is
    /// copied.
    /// </summary>
    public virtual void CopyTo(SelectionRule rule)
    {
        rule.CopyFrom(this);
    }

    [DataMember]
    [GdmElement(GdmElementFlags.CopyRemove)]
    public int Id
    {
        get
        {
            return _Id;
        }
        set
        {
            _Id = value;
        }
    }

    [DataMember]
    [GdmElement(GdmElementFlags.CopyRemove)]
    public int KindId
    {
        get
        {
            return _KindId;
        }
        set
        {
            _KindId = value;
        }
    }

    [DataMember]
    [GdmElement(GdmElementFlags.CopyRemove)]
    public int TypeId
    {
        get
        {
            return _TypeId;
        }
        set
        {
            _TypeId = value;
        }
    }

    [DataMember]
    [XmlElement(IsNullable = true)]
    [GdmElement(GdmElementFlags.CopyRemove)]
    public string LeftValue
    {
        get
        {
            return _LeftValue;
        }
        set
        {
            _LeftValue = value;
        }
    }

    [DataMember]
    [XmlElement(IsNullable = true)]
    [GdmElement(GdmElementFlags.CopyRemove)]
    public string RightValue
    {
        get
        {
            return _RightValue;
        }
        set
        {
            _RightValue = value;
        }
    }

    [DataMember]
    [GdmElement(GdmElementFlags.CopyRemove)]
    public int OptionFlags
    {
        get
        {
            return _Options;
        }
        set
        {
            _Options = value;
        }
    }

    /// <summary>
    /// Casts the stored integer without checking that it is a defined BaseType member; it is
    /// excluded from XML because TypeId already carries the value.
    /// </summary>
    [XmlIgnore]
    [GdmElement(GdmElementFlags.CopyRemove)]
    public BaseType Type
    {
        get
        {
            return (BaseType)_TypeId;
        }
        set
        {
            _TypeId = (int)value;
        }
    }

    [XmlIgnore]
    [GdmElement(GdmElementFlags.CopyRemove)]
    public SelectionRuleKind Kind
    {
        get
        {
            return (SelectionRuleKind)_KindId;
        }
        set
        {
            _KindId = (int)value;
        }
    }

    [XmlIgnore]
    [GdmElement(GdmElementFlags.CopyRemove)]
    public SelectionRuleOption Options
    {
        get
        {
            return (SelectionRuleOption)_Options;
        }
        set
        {
            _Options = (int)value;
        }
    }

    [XmlIgnore]
    public object Tag
    {
        get
        {
            return _Tag;
        }
        set
        {
            _Tag = value;
        }
    }

    /// <summary>
    /// Clears only the operands; kind, type and options keep their values, and the constructors
    /// rely on this to start with null operands.
    /// </summary>
    public void Reset()
    {
        _LeftValue = null;
        _RightValue = null;
    }

    /// <summary>
    /// Conversion.Val reads the leading numeric part of the text, so "12abc" gives 12 and empty
    /// text gives 0.
    /// </summary>
    [XmlIgnore]
    internal double LeftValueAsDouble
    {
        get
        {
            return Convert.ToDouble(Conversion.Val(_LeftValue));
        }
        set
        {
            _LeftValue = value.ToString(CoreGlobals.DefaultCulture);
        }
    }

    /// <summary>
    /// The double from Val is rounded by Convert.ToInt32 to the nearest even integer on a tie:
    /// "2.5" gives 2 and "3.5" gives 4.
    /// </summary>
    [XmlIgnore]
    internal int LeftValueAsInteger
    {
        get
        {
            return Convert.ToInt32(Conversion.Val(_LeftValue));
        }
        set
        {
            _LeftValue = value.ToString(CoreGlobals.DefaultCulture);
        }
    }

    [XmlIgnore]
    internal bool LeftValueAsBoolean
    {
        get
        {
            // The setter stores "1" or "0"; any other text is read with bool.Parse.
            return _LeftValue == "1" || (_LeftValue != "0" && bool.Parse(_LeftValue));
        }
        set
        {
            _LeftValue = Convert.ToString(value ? 1 : 0);
        }
    }

    /// <summary>
    /// Both directions go through CoreGlobals, parsing with ParseDateTime and writing with
    /// DefaultCulture, so reads and writes stay in one format.
    /// </summary>
    [XmlIgnore]
    internal DateTime LeftValueAsDateTime
    {
        get
        {
            return CoreGlobals.ParseDateTime(_LeftValue);
        }
        set
        {
            _LeftValue = value.ToString(CoreGlobals.DefaultCulture);
        }
    }

    [XmlIgnore]
    internal double RightValueAsDouble
    {
        get
        {
            return Convert.ToDouble(Conversion.Val(_RightValue));
        }
        set
        {
            _RightValue = value.ToString(CoreGlobals.DefaultCulture);
        }
    }

    [XmlIgnore]
    internal int RightValueAsInteger
    {
        get
        {
            return Convert.ToInt32(Conversion.Val(_RightValue));
        }
        set
        {
            _RightValue = value.ToString(CoreGlobals.DefaultCulture);
        }
    }

    [XmlIgnore]
    internal bool RightValueAsBoolean
    {
        get
        {
            return _RightValue == "1" || (_RightValue != "0" && bool.Parse(_RightValue));
        }
        set
        {
            _RightValue = Convert.ToString(value ? 1 : 0);
        }
    }

    [XmlIgnore]
    internal DateTime RightValueAsDateTime
    {
        get
        {
            return CoreGlobals.ParseDateTime(_RightValue);
        }
        set
        {
            _RightValue = value.ToString(CoreGlobals.DefaultCulture);
        }
    }

    /// <summary>
    /// True only when both operands are null or blank after trimming; a rule with only a right
    /// value is not empty.
    /// </summary>
    public bool IsEmpty()
    {
        if (string.IsNullOrEmpty(Strings.Trim(_LeftValue)))
        {
            return string.IsNullOrEmpty(Strings.Trim(_RightValue));
        }

        return false;
    }

    /// <summary>
    /// This and the three flag properties after it set or clear one bit of Options and leave the
    /// other bits unchanged.
    /// </summary>
    [XmlIgnore]
    [GdmElement(GdmElementFlags.Copy)]
    public bool MatchCase
    {
        get
        {
            return Options.HasFlag(SelectionRuleOption.MatchCase);
        }
        set
        {
            Options = (value ? (Options | SelectionRuleOption.MatchCase) : (Options & ~SelectionRuleOption.MatchCase));
        }
    }

    [XmlIgnore]
    [GdmElement(GdmElementFlags.Copy)]
    public bool MatchWholeWord
    {
        get
        {
            return Options.HasFlag(SelectionRuleOption.MatchWholeWord);
        }
        set
        {
            Options = (value ? (Options | SelectionRuleOption.MatchWholeWord) : (Options & ~SelectionRuleOption.MatchWholeWord));
        }
    }

    [XmlIgnore]
    [GdmElement(GdmElementFlags.Copy)]
    public bool Linked
    {
        get
        {
            return Options.HasFlag(SelectionRuleOption.Linked);
        }
        set
        {
            Options = (value ? (Options | SelectionRuleOption.Linked) : (Options & ~SelectionRuleOption.Linked));
        }
    }

    [XmlIgnore]
    [GdmElement(GdmElementFlags.Copy)]
    public bool StopIfFound
    {
        get
        {
            return Options.HasFlag(SelectionRuleOption.StopIfFound);
        }
        set
        {
            Options = (value ? (Options | SelectionRuleOption.StopIfFound) : (Options & ~SelectionRuleOption.StopIfFound));
        }
    }

    /// <summary>
    /// Rebuilt from the current fields on every read; see GetDescription.
    /// </summary>
    [XmlIgnore]
    public string RuleDescription => GetDescription(this);

    /// <summary>
    /// Null or empty input returns false before any comparison, so even NotEqualTo and NotLike fail
    /// on it. Any type id other than Numeric or DateTime is tested as a string.
    /// </summary>
    public bool Test(string expression)
    {
        if (string.IsNullOrEmpty(expression))
        {
            return false;
        }

        expression = Normalize(expression);
        switch (_TypeId)
        {
            case (int)BaseType.Numeric:
                {
                    return TestNumber(expression, this);
                }
            case (int)BaseType.DateTime:
                {
                    return TestDateTime(expression, this);
                }
            default:
                {
                    return TestString(expression, this);
                }
        }
    }

    /// <summary>
    /// The operator word comes from Kind, with unknown kinds shown as "like", and the layout from
    /// Type. Numeric Between with "1" and "5" gives "Value between 1 and 5"; string Contains with
    /// "abc" gives "Value contains 'abc'"; date/time operands are wrapped in # marks.
    /// </summary>
    internal static string GetDescription(SelectionRule rule)
    {
        string text = rule.Kind switch
        {
            SelectionRuleKind.Like => "like",
            SelectionRuleKind.NotLike => "not like",
            SelectionRuleKind.Between => "between",
            SelectionRuleKind.NotBetween => "not between",
            SelectionRuleKind.EqualTo => "=",
            SelectionRuleKind.NotEqualTo => "<>",
            SelectionRuleKind.GreaterThan => ">",
            SelectionRuleKind.LessThan => "<",
            SelectionRuleKind.GreaterThanOrEqualTo => ">=",
            SelectionRuleKind.LessThanOrEqualTo => "<=",
            SelectionRuleKind.StartsWith => "starts with",
            SelectionRuleKind.EndsWith => "ends with",
            SelectionRuleKind.Contains => "contains",
            _ => "like",
        };
        // Only the two range kinds show the right operand; every other kind shows just the left
        // one.
        switch (rule.Kind)
        {
            case SelectionRuleKind.Between:
            case SelectionRuleKind.NotBetween:
                return rule.Type switch
                {
                    BaseType.Numeric => "Value " + text + " " + rule.LeftValue + " and " + rule.RightValue,
                    BaseType.DateTime => "Value " + text + " #" + rule.LeftValue + "# and #" + rule.RightValue + "#",
                    _ => "Value " + text + " '" + rule.LeftValue + "' and '" + rule.RightValue + "'",
                };
            default:
                {
                    return rule.Type switch
                    {
                        BaseType.Numeric => "Value " + text + " " + rule.LeftValue,
                        BaseType.DateTime => "Value " + text + " #" + rule.LeftValue + "#",
                        _ => "Value " + text + " '" + rule.LeftValue + "'",
                    };
                }
        }
    }

    /// <summary>
    /// Every match of the resource pattern becomes a single space before the text reaches any test.
    /// </summary>
    internal static string Normalize(string expression)
    {
        if (_RgxNormalize == null)
        {
            _RgxNormalize = new Regex(ResModule.LoadResString("SREGX_NORMALIZE"));
        }

        return _RgxNormalize.Replace(expression, Strings.Space(1));
    }

    /// <summary>
    /// The pattern depends on MatchWholeWord. Both operands are parsed once before scanning, and
    /// Any stops at the first token that passes. Text with no date token yields false for every
    /// kind, NotEqualTo included.
    /// </summary>
    internal static bool TestDateTime(string expression, SelectionRule rule)
    {
        Regex regex;
        if (rule.MatchWholeWord)
        {
            if (_RgxWholeDateTime == null)
            {
                _RgxWholeDateTime = new Regex(ResModule.LoadResString("SREGX_WHOLEDATETIME"));
            }

            regex = _RgxWholeDateTime;
        }
        else
        {
            if (_RgxDateTime == null)
            {
                _RgxDateTime = new Regex(ResModule.LoadResString("SREGX_DATETIME"));
            }

            regex = _RgxDateTime;
        }

        DateTime lv = rule.LeftValueAsDateTime;
        DateTime rv = rule.RightValueAsDateTime;
        return regex.Matches(expression).Cast<Match>().Any((Match m) => TestDateTime(CoreGlobals.ParseDateTime(m.Value), lv, rv, rule.Kind));
    }

    /// <summary>
    /// Between is inclusive at both ends and NotBetween is its exact complement. Kinds without a
    /// case here, such as Like or Contains, return false.
    /// </summary>
    private static bool TestDateTime(DateTime testValue, DateTime leftValue, DateTime rightValue, SelectionRuleKind kind)
    {
        switch (kind)
        {
            case SelectionRuleKind.Between:
                {
                    if (!(testValue >= leftValue))
                    {
                        break;
                    }

                    return testValue <= rightValue;
                }
            // With bounds 1 and 5, a value of 5 fails NotBetween because it is neither below 1 nor
            // above 5, while 6 passes.
            case SelectionRuleKind.NotBetween:
                {
                    if (!(testValue < leftValue))
                    {
                        return testValue > rightValue;
                    }

                    return true;
                }
            case SelectionRuleKind.EqualTo:
                {
                    return testValue == leftValue;
                }
            case SelectionRuleKind.NotEqualTo:
                {
                    return testValue != leftValue;
                }
            case SelectionRuleKind.GreaterThan:
                {
                    return testValue > leftValue;
                }
            case SelectionRuleKind.LessThan:
                {
                    return testValue < leftValue;
                }
            case SelectionRuleKind.GreaterThanOrEqualTo:
                {
                    return testValue >= leftValue;
                }
            case SelectionRuleKind.LessThanOrEqualTo:
                {
                    return testValue <= leftValue;
                }
        }

        return false;
    }

    /// <summary>
    /// Tokens are kept only if Information.IsNumeric accepts them before double.Parse reads them.
    /// The right operand is converted even for kinds that ignore it, and empty text reads as 0. If
    /// the pattern yields "3" and "12" and the rule is GreaterThan "10", the token 12 makes the
    /// result true.
    /// </summary>
    internal static bool TestNumber(string expression, SelectionRule rule)
    {
        Regex regex;
        if (rule.MatchWholeWord)
        {
            if (_RgxWholeNumber == null)
            {
                _RgxWholeNumber = new Regex(ResModule.LoadResString("SREGX_WHOLENUMBER"));
            }

            regex = _RgxWholeNumber;
        }
        else
        {
            if (_RgxNumber == null)
            {
                _RgxNumber = new Regex(ResModule.LoadResString("SREGX_NUMBER"));
            }

            regex = _RgxNumber;
        }

        double lv = rule.LeftValueAsDouble;
        double rv = rule.RightValueAsDouble;
        return regex.Matches(expression).Cast<Match>().Where((Match m) => Information.IsNumeric(m.Value)).Any((Match rm) => TestNumber(double.Parse(rm.Value), lv, rv, rule.Kind));
    }

    /// <summary>
    /// Same comparison table as the date/time overload: inclusive Between, complementary
    /// NotBetween, and false for string-only kinds.
    /// </summary>
    private static bool TestNumber(double testValue, double leftValue, double rightValue, SelectionRuleKind kind)
    {
        switch (kind)
        {
            case SelectionRuleKind.Between:
                {
                    if (!(testValue >= leftValue))
                    {
                        break;
                    }

                    return testValue <= rightValue;
                }
            case SelectionRuleKind.NotBetween:
                {
                    if (!(testValue < leftValue))
                    {
                        return testValue > rightValue;
                    }

                    return true;
                }
            case SelectionRuleKind.EqualTo:
                {
                    return testValue == leftValue;
                }
            case SelectionRuleKind.NotEqualTo:
                {
                    return testValue != leftValue;
                }
            case SelectionRuleKind.GreaterThan:
                {
                    return testValue > leftValue;
                }
            case SelectionRuleKind.LessThan:
                {
                    return testValue < leftValue;
                }
            case SelectionRuleKind.GreaterThanOrEqualTo:
                {
                    return testValue >= leftValue;
                }
            case SelectionRuleKind.LessThanOrEqualTo:
                {
                    return testValue <= leftValue;
                }
        }

        return false;
    }

    /// <summary>
    /// When MatchCase is off, both operands and each candidate are lowercased before comparing, so
    /// case is ignored on both sides.
    /// </summary>
    internal static bool TestString(string expression, SelectionRule rule)
    {
        string leftValue = rule.LeftValue;
        string rightValue = rule.RightValue;
        if (!rule.MatchCase)
        {
            leftValue = Strings.LCase(leftValue);
            rightValue = Strings.LCase(rightValue);
        }

        // In whole-word mode the rule passes if any single word passes, so NotEqualTo "a" is true
        // for the text "a b" because "b" differs.
        if (rule.MatchWholeWord)
        {
            if (_RgxWords == null)
            {
                _RgxWords = new Regex(ResModule.LoadResString("SREGX_WORDS"));
            }

            return _RgxWords.Matches(expression).Cast<Match>().Any((Match m) => TestString(rule.MatchCase ? m.Value : Strings.LCase(m.Value), leftValue, rightValue, rule.Kind));
        }

        return TestString(rule.MatchCase ? expression : Strings.LCase(expression), leftValue, rightValue, rule.Kind);
    }

    /// <summary>
    /// Ordering kinds use ordinal comparison. With MatchCase on, "B" sorts before "a", so "B" is
    /// not Between "a" and "c", while "b" is. EqualTo and NotEqualTo treat null as empty text.
    /// StartsWith, EndsWith and Contains are ordinal too, and kinds with no entry return false.
    /// </summary>
    private static bool TestString(string testValue, string leftValue, string rightValue, SelectionRuleKind kind)
    {
        return kind switch
        {
            SelectionRuleKind.Like => Strings.Like(testValue, leftValue),
            SelectionRuleKind.NotLike => !Strings.Like(testValue, leftValue),
            SelectionRuleKind.Between => string.Compare(testValue, leftValue, StringComparison.Ordinal) >= 0 && string.Compare(testValue, rightValue, StringComparison.Ordinal) <= 0,
            SelectionRuleKind.NotBetween => string.Compare(testValue, leftValue, StringComparison.Ordinal) < 0 || string.Compare(testValue, rightValue, StringComparison.Ordinal) > 0,
            SelectionRuleKind.EqualTo => (testValue ?? string.Empty) == (leftValue ?? string.Empty),
            SelectionRuleKind.NotEqualTo => (testValue ?? string.Empty) != (leftValue ?? string.Empty),
            SelectionRuleKind.GreaterThan => string.Compare(testValue, leftValue, StringComparison.Ordinal) > 0,
            SelectionRuleKind.LessThan => string.Compare(testValue, leftValue, StringComparison.Ordinal) < 0,
            SelectionRuleKind.GreaterThanOrEqualTo => string.Compare(testValue, leftValue, StringComparison.Ordinal) >= 0,
            SelectionRuleKind.LessThanOrEqualTo => string.Compare(testValue, leftValue, StringComparison.Ordinal) <= 0,
            SelectionRuleKind.StartsWith => testValue.StartsWith(leftValue, StringComparison.Ordinal),
            SelectionRuleKind.EndsWith => testValue.EndsWith(leftValue, StringComparison.Ordinal),
            SelectionRuleKind.Contains => testValue.Contains(leftValue),
            _ => false,
        };
    }

    /// <summary>
    /// Kind and options start at zero, and the type id is set through the TypeId property to 11.
    /// Reset then leaves both operands null.
    /// </summary>
    public SelectionRule()
    {
        _Id = 0;
        TypeId = 11;
        KindId = 0;
        _Options = 0;
        Reset();
    }

    /// <summary>
    /// Convert.ToString turns a null argument into empty text, so the left operand is empty rather
    /// than null.
    /// </summary>
    public SelectionRule(object leftValue)
        : this()
    {
        _LeftValue = Convert.ToString(leftValue);
    }

    /// <summary>
    /// Overwrites the kind and type defaults set by the parameterless constructor; the right
    /// operand stays null.
    /// </summary>
    public SelectionRule(SelectionRuleKind kind, BaseType type, object leftValue)
        : this()
    {
        _KindId = (int)kind;
        _TypeId = (int)type;
        _LeftValue = Convert.ToString(leftValue);
    }

    public SelectionRule(SelectionRuleKind kind, BaseType type, object leftValue, object rightValue)
        : this(kind, type, leftValue)
    {
        _RightValue = Convert.ToString(rightValue);
    }

    /// <summary>
    /// The options argument replaces the whole bit set rather than adding to it.
    /// </summary>
    public SelectionRule(SelectionRuleKind kind, BaseType type, object leftValue, object rightValue, SelectionRuleOption options)
        : this(kind, type, leftValue, rightValue)
    {
        _Options = (int)options;
    }
}
