/*
 * Represents relative date expressions as a sorted collection of RelativeRule parts and evaluates
 * them to concrete dates. Each RelativeRule holds one token as a kind (Prefix, Relative or
 * Absolute), a one-letter code and an integer value, and converts between that form and the token
 * text. RelativeRules splits an expression with the shared Parser regex in SetRules, keeps the
 * parts ordered through the Compare override and GetPosition, and rebuilds the text in GetRules.
 * TryParse works on the raw string instead of the collection: it picks a reference date, then
 * walks the same tokens left to right, shifting or setting fields of that date. GetRange supplies
 * ready-made "from/to" expression pairs for each RangeMethod.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Text;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Core;
using Newtonsoft.Json;

namespace ObteTo.Gdm.Base
{
	/// <summary>传迭关系式集合类</summary>
	[Serializable]
	[Guid("FF596F1E-E91B-437E-B85E-19AD278B19B4")]
	[ComDefaultInterface(typeof(_RelativeRules))]
	[ClassInterface(ClassInterfaceType.None)]
	public class RelativeRules : Entities<RelativeRules, RelativeRule>, _RelativeRules
	{
		#region Constructors

		/// <summary>默认构造函数</summary>
		public RelativeRules() : base(10)
		{
		}

		/// <summary>容量构造函数</summary>
		/// <param name="capacity">容量</param>
		public RelativeRules(int capacity) : base(capacity)
		{
		}

		/// <summary>集合构造函数</summary>
		/// <param name="rules">关系式集合</param>
		public RelativeRules(IEnumerable<RelativeRule> rules)
			: base(rules)
		{
		}

		/// <summary>传迭关系式构造函数</summary>
		/// <param name="rules">传迭关系式</param>
		public RelativeRules(string rules)
		{
			// Only the text form is loaded here, through SetRules, which clears first; a null or
			// empty string leaves the collection with no rules.
			SetRules(rules);
		}

		#endregion

		#region _RelativeRules Members

		/// <summary>
		/// These explicit members forward to the Entities base so the COM-visible _RelativeRules
		/// interface exposes the list operations; GetRange wraps the returned rules in a new
		/// RelativeRules.
		/// </summary>
		IEnumerator _RelativeRules.GetEnumerator()
		{
			return GetEnumerator();
		}

		RelativeRule[] _RelativeRules.ToArray()
		{
			return base.ToArray();
		}

		void _RelativeRules.FromArray(ref RelativeRule[] rules)
		{
			base.FromArray(rules);
		}

		void _RelativeRules.AddRange(RelativeRules rules)
		{
			base.AddRange(rules);
		}

		void _RelativeRules.InsertRange(int index, RelativeRules rules)
		{
			base.InsertRange(index, rules);
		}

		RelativeRules _RelativeRules.GetRange(int index, int count)
		{
			return new RelativeRules(GetRange(index, count));
		}

		bool _RelativeRules.Swap(int fromIndex, int toIndex)
		{
			return base.Swap(fromIndex, toIndex);
		}

		void _RelativeRules.RemoveRange(int index, int count)
		{
			RemoveRange(index, count);
		}

		void _RelativeRules.Reverse()
		{
			Reverse();
		}

		void _RelativeRules.ReverseRange(int index, int count)
		{
			ReverseRange(index, count);
		}

		void _RelativeRules.Remove(RelativeRule rule)
		{
			Remove(rule);
		}

		#endregion

		#region Compare Members

		/// <summary>
		/// Sorting by GetPosition puts the prefix rule first, then relative offsets, then absolute
		/// settings, each group ordered Y, Q, M, W, D, d, h, m, s.
		/// </summary>
		protected override int Compare(RelativeRule x, RelativeRule y)
		{
			return x.GetPosition().CompareTo(y.GetPosition());
		}

		#endregion

		#region Rule Members

		/// <summary>
		/// Rendering goes through GetRules, which sorts the collection in place, so calling this
		/// can reorder the rules.
		/// </summary>
		public string ToText()
		{
			return GetRules();
		}

		/// <summary>
		/// The text is parsed into a fresh collection through the string constructor and handed to
		/// FromArray; text with no tokens yields an empty collection.
		/// </summary>
		public void FromText(string text)
		{
			base.FromArray(new RelativeRules(text));
		}

		#endregion

		#region Find Members

		public RelativeRule Find(string code)
		{
			return Find(code, FindByMethod.Code, int.MinValue, true);
		}

		/// <summary>
		/// Only the code is matched: findBy and excludeId are not consulted. The expression is
		/// turned to text with Convert.ToString. The first rule in collection order whose Code
		/// matches is returned, or null when none does. Codes are case-significant elsewhere ("D"
		/// day versus "d" weekday), so with ignoreCase true, Find("d") can return the D rule when
		/// it comes first.
		/// </summary>
		public override RelativeRule Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			return this.FirstOrDefault(p => string.Compare(p.Code, Convert.ToString(expression), ignoreCase) == 0);
		}

		#endregion

		#region Parser Members

		/// <summary>
		/// Both short overloads go through RelativeRule.TryParse, which forwards back to the
		/// four-argument overload here with no range.
		/// </summary>
		public static bool TryParse(string expression, out DateTime result)
		{
			return RelativeRule.TryParse(expression, null, null, out result);
		}

		public static bool TryParse(string expression, string cultureName, out DateTime result)
		{
			return RelativeRule.TryParse(expression, null, cultureName, out result);
		}

		/// <summary>
		/// An ordinary date string is tried first through CoreGlobals.TryParseToDate; only when
		/// that fails are relative tokens evaluated. Null or empty input returns false.
		/// </summary>
		public static bool TryParse(string expression, RangeUri range, string cultureName, out DateTime result)
		{
			result = new DateTime();
			if (String.IsNullOrEmpty(expression))
				return false;
			if (CoreGlobals.TryParseToDate(expression, cultureName, out result))
				return true;
			try
			{
				Match match = Parser.Match(expression);
				// The reference date defaults to the current time. A range with a T parameter
				// overrides it, and L is consulted only when T is absent; a parsed date of
				// DateTime.MinValue counts as missing and leaves the current time in place.
				DateTime refDate = DateTime.Now.ResetMillisecond();
				bool hasPosition = false;

				if (range != null)
				{
					if (range.HasParameter("T"))
					{
						DateTime date = SeriesIndexer.ParseDate(range, range.GetParameter("T"), cultureName);
						if (date > DateTime.MinValue)
							refDate = SeriesIndexer.AlignForward(date, range);
					}
					else if (range.HasParameter("L"))
					{
						DateTime date = SeriesIndexer.ParseDate(range, range.GetParameter("L"), cultureName);
						if (date > DateTime.MinValue)
							refDate = SeriesIndexer.AlignForward(date, range);
					}
				}

				while (match.Success)
				{
					// T and L tokens are skipped because the reference date was already chosen
					// before the loop. S instead switches the reference to the range's FromDate at
					// the point it appears, and is ignored without a range or FromDate.
					if (!match.Value.Equals("T") && !match.Value.Equals("L"))
					{
						if (match.Value.Equals("S"))
						{
							if (range != null && range.HasFromDate)
								refDate = range.FromDate.ResetMillisecond();
						}
						else if (!hasPosition && Information.IsNumeric(match.Value))
						{
							// A bare number before any letter token is an offset passed to
							// SeriesIndexer.CalRelativeDate with the range; if that gives a min or
							// max date, the offset is applied as days, so -1 becomes
							// refDate.AddDays(-1). After a letter token has been seen, bare
							// numbers fall through every branch and are ignored.
							int offset = ParseInterval(match.Value);
							DateTime date = SeriesIndexer.CalRelativeDate(range, refDate, offset);
							refDate = date.IsMinOrMax() ? refDate.AddDays(offset) : date;
						}
						else
						{
							// Letter then number sets a field of the date, with the number's sign
							// dropped, so "D-5" and "D5" both ask for day 5. For "D31" in a month
							// where DaysOfMonth returns 30, the D case clamps and sets day 30.
							if (Char.IsLetter(match.Value, 0) && Information.IsNumeric(match.Value.Substring(1)))
							{
								string code = match.Value.Substring(0, 1);
								int interval = Math.Abs(ParseInterval(match.Value.Substring(1)));
								hasPosition = true;
								switch (code)
								{
									case "Y":
										refDate = refDate.SetYear(interval);
										break;
									case "Q":
										refDate = refDate.SetQuarter(interval);
										break;
									case "M":
										refDate = refDate.SetMonth(interval);
										break;
									case "W":
										refDate = refDate.SetWeek(interval);
										break;
									case "D":
										refDate = refDate.SetDay(interval <= refDate.DaysOfMonth() ? interval : refDate.DaysOfMonth());
										break;
									case "d":
										refDate = refDate.SetWeekday(interval, true);
										break;
									case "h":
										refDate = refDate.SetHour(interval);
										break;
									case "m":
										refDate = refDate.SetMinute(interval);
										break;
									case "s":
										refDate = refDate.SetSecond(interval);
										break;
									default:
										break;
								}
							}
							else if (Char.IsLetter(match.Value, match.Value.Length - 1) && Information.IsNumeric(match.Value.Substring(0, match.Value.Length - 1)))
							{
								// Number then letter shifts the date by that many units, keeping
								// the sign: "-1M" calls AddMonths(-1), "-72h" calls AddHours(-72).
								// Codes outside the switch are accepted but change nothing.
								string code = match.Value.Substring(match.Value.Length - 1);
								int interval = ParseInterval(match.Value.Substring(0, match.Value.Length - 1));
								hasPosition = true;
								switch (code)
								{
									case "Y":
										refDate = refDate.AddYears(interval);
										break;
									case "Q":
										refDate = refDate.AddQuarters(interval);
										break;
									case "M":
										refDate = refDate.AddMonths(interval);
										break;
									case "W":
										refDate = refDate.AddWeeks(interval);
										break;
									case "D":
										refDate = refDate.AddDays(interval);
										break;
									case "h":
										refDate = refDate.AddHours(interval);
										break;
									case "m":
										refDate = refDate.AddMinutes(interval);
										break;
									case "s":
										refDate = refDate.AddSeconds(interval);
										break;
									default:
										break;
								}
							}
							else if (match.Value.Length == 1 && Char.IsLetter(match.Value, 0))
							{
								// A lone letter has an effect only for Q, which passes the date's
								// own quarter number to SetQuarter; other single letters leave the
								// date unchanged.
								switch (match.Value)
								{
									case "Q":
										refDate = refDate.SetQuarter(refDate.QuarterOfYear());
										break;
									default:
										break;
								}
							}
						}
					}

					match = match.NextMatch();
				}

				result = refDate.SetMillisecond(0);
				return true;
			}
			catch { }
			// Any exception from the regex or the date helpers lands here as false; result then
			// holds whatever TryParseToDate assigned.
			return false;
		}

		/// <summary>
		/// Double.TryParse, under the current culture, accepts signs and fractions; the value is
		/// clamped to the Int32 range and Convert.ToInt32 rounds half to even, so "2.5" gives 2 and
		/// "3.5" gives 4. Text that does not parse, including an empty string, gives 0.
		/// </summary>
		public static int ParseInterval(string interval)
		{
			double d = 0;
			if (!Double.TryParse(interval, out d))
				return 0;
			if (d > Int32.MaxValue)
				return Int32.MaxValue;
			return d < Int32.MinValue ? Int32.MinValue : Convert.ToInt32(d);
		}

		/// <summary>
		/// Each result is a "from/to" pair split by '/'. Many second halves start with S, which
		/// TryParse resolves only when given a RangeUri with a FromDate. ThisMonth ends at D31,
		/// which TryParse clamps for shorter months. Unlisted methods return "T", the reference
		/// date itself.
		/// </summary>
		public static string GetRange(RangeMethod method)
		{
			switch (method)
			{
				case RangeMethod.ThisYear:
					return "T+M1D1h0m0s0/T+M12D31h23m59s59";
				case RangeMethod.LastYear:
					return "T-1YM1D1h0m0s0/T-1YM12D31h23m59s59";
				case RangeMethod.ThisQuarter:
					return "TQD1h0m0s0/S+1Q-1h23m59s0";
				case RangeMethod.LastQuarter:
					return "TQ-1QD1h0m0s0/S+1Q-1h23m59s0";
				case RangeMethod.ThisMonth:
					return "T+D1h0m0s0/T+D31h23m59s59";
				case RangeMethod.LastMonth:
					return "T-1MD1h0m0s0/T-1MD31h23m59s59";
				case RangeMethod.ThisWeek:
					return "T+d1h0m0s0/S+6Dh23m59s59";
				case RangeMethod.LastWeek:
					return "T-1Wd1h0m0s0/S+6Dh23m59s59";
				case RangeMethod.Today:
					return "T+h0m0s0/T+h23m59s59";
				case RangeMethod.TillToday:
					return "min/T+h23m59s59";
				case RangeMethod.Yesterday:
					return "T-1Dh0m0s0/T-1Dh23m59s59";
				case RangeMethod.ThisHour:
					return "T+m0s0/T+m59s59";
				case RangeMethod.LastHour:
					return "T-1hm0s0/T-1hm59s59";
				case RangeMethod.This30Minutes:
					return "T+s0/S+29ms59";
				case RangeMethod.Last30Minutes:
					return "T-30ms0/S+29ms59";
				case RangeMethod.This15Minutes:
					return "T+s0/S+14ms59";
				case RangeMethod.Last15Minutes:
					return "T-15ms0/S+14ms59";
				case RangeMethod.This10Minutes:
					return "T+s0/S+9ms59";
				case RangeMethod.Last10Minutes:
					return "T-10ms0/S+9ms59";
				case RangeMethod.TillNow:
					return "min/T";
				case RangeMethod.Last72Hours:
					return "T-72hm0s0/Tm0s0";
				case RangeMethod.Last48Hours:
					return "T-48hm0s0/Tm0s0";
				case RangeMethod.Last24Hours:
					return "T-24hm0s0/Tm0s0";
				default:
					return "T";
			}

		}

		/// <summary>
		/// Evaluates the current rules text against the current time with no range, returning
		/// default(DateTime) when parsing fails.
		/// </summary>
		public DateTime GetRuleDate()
		{
			DateTime date = new DateTime();
			return TryParse(ToText(), out date) ? date : default(DateTime);
		}

		#endregion

		#region ToString And FromString

		/// <summary>转换为传迭关系式</summary>
		/// <returns>返回传迭关系式</returns>
		private string GetRules()
		{
			// The text is built as prefix, relative offsets, then absolute settings, relying on
			// Sort for that order. Parts T (value 0), -1M, D1, h0, m0, s0 first give
			// "T+-1MD1h0m0s0", which the sign cleanup below turns into "T-1MD1h0m0s0".
			StringBuilder rules = new StringBuilder(256);
			bool hasPosition = true;

			Sort();

			// Only the first prefix rule is used. A nonzero prefix value, such as 3 giving "T+3",
			// clears hasPosition so every relative and absolute part is left out of the text.
			foreach (var item in this.Where(p => p.Kind == RelativeRuleKind.Prefix))
			{
				if (item.HasValue)
				{
					if (item.Value > 0)
						rules.Append(String.Format("{0}+{1}", item.Code, item.Value));
					else
						rules.Append(item.Code + item.Value.ToString());
					hasPosition = false;
				}
				else
					rules.Append(item.Code + "+");
				break;
			}

			// Without a prefix rule the text still starts with "T+", so an empty collection
			// renders as "T+".
			if (rules.ToString().Length == 0)
				rules.Append("T+");

			if (hasPosition)
			{
				foreach (var item in this.Where(p => p.Kind == RelativeRuleKind.Relative))
					rules.Append(item.Value.ToString() + item.Code);
				foreach (var item in this.Where(p => p.Kind == RelativeRuleKind.Absolute))
					rules.Append(item.Code + Math.Abs(item.Value).ToString());
			}

			// Merges the prefix's "+" with a signed value that follows. Only the first matching
			// pair in this chain is handled, and StringBuilder.Replace rewrites every occurrence
			// of it, not just the leading one.
			if (rules.ToString().StartsWith("T++", StringComparison.Ordinal))
				rules = rules.Replace("T++", "T+");
			else if (rules.ToString().StartsWith("T+-", StringComparison.Ordinal))
				rules = rules.Replace("T+-", "T-");
			else if (rules.ToString().StartsWith("S++", StringComparison.Ordinal))
				rules = rules.Replace("S++", "S+");
			else if (rules.ToString().StartsWith("S+-", StringComparison.Ordinal))
				rules = rules.Replace("S+-", "S-");
			else if (rules.ToString().StartsWith("L++", StringComparison.Ordinal))
				rules = rules.Replace("L++", "L+");
			else if (rules.ToString().StartsWith("L+-", StringComparison.Ordinal))
				rules = rules.Replace("L+-", "L-");

			return rules.ToString();
		}

		/// <summary>赋传迭关系式</summary>
		/// <param name="rules">传迭关系式</param>
		private void SetRules(string rules)
		{
			// Clearing first means a null or empty string leaves an empty collection instead of
			// the previous rules.
			Clear();

			if (String.IsNullOrEmpty(rules))
				return;

			try
			{
				Match match = Parser.Match(rules);
				// Every nonempty expression gets one prefix rule, starting as T with value 0;
				// later T, S or L tokens change the code of this same rule, so the last prefix
				// token wins.
				RelativeRule rule = new RelativeRule("T");
				bool hasPosition = false;
				Add(rule);
				while (match.Success)
				{
					// A bare number sets the prefix value only before any other part has been
					// added; after that, numeric tokens are dropped. Each non-numeric token
					// becomes its own rule, its kind decided by RelativeRule.SetRule.
					if (match.Value.Equals("T") || match.Value.Equals("S") || match.Value.Equals("L"))
						rule.Code = match.Value;
					else if (!hasPosition && Information.IsNumeric(match.Value))
						rule.Value = ParseInterval(match.Value);
					else if (!Information.IsNumeric(match.Value))
					{
						hasPosition = true;
						Add(new RelativeRule(match.Value));
					}
					match = match.NextMatch();
				}
			}
			catch { }

			// If parsing throws, the rules added so far are kept and still sorted here.
			Sort();
		}

		#endregion

		#region

		protected internal static Regex Parser
		{
			// Built on first use from the REGEX_RELATIVE resource string and shared by every
			// instance and the static TryParse; the lazy assignment has no lock, so concurrent
			// first calls may each build a Regex.
			get { return _Parser ?? (_Parser = new Regex(ResModule.LoadResString("REGEX_RELATIVE"))); }
		}
		private static Regex _Parser = null;

		#endregion

		#region 重写 ToString() 方法

		/// <summary>
		/// Returns the relative rule expression of this instance.
		/// </summary>
		/// <returns>The relative rule expression.</returns>
		public new string ToString()
		{
			// Declared with new, so it hides rather than overrides object.ToString: a call through
			// an object or base-class reference does not reach GetRules.
			return GetRules();
		}

		#endregion
	}

	/// <summary>传迭关系式</summary>
	[Serializable]
	[DataContract]
	[Guid("9D9B1527-33F7-46EA-B4E3-6B7B4283CFA4")]
	[ComDefaultInterface(typeof(_RelativeRule))]
	[ClassInterface(ClassInterfaceType.None)]
	public class RelativeRule : IEntity<RelativeRule>, IReadOnlyEntity<RelativeRule>, ICloneable<RelativeRule>, ICopyable<RelativeRule>, IReplicable, _RelativeRule
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the RelativeRule class.
		/// </summary>
		public RelativeRule()
			: this(RelativeRuleKind.Unknown)
		{
		}

		/// <summary>
		/// Initializes a new instance of the RelativeRule class.
		/// </summary>
		/// <param name="kind">关系式类型</param>
		public RelativeRule(RelativeRuleKind kind)
		{
			_Kind = kind;
		}

		/// <summary>
		/// Initializes a new instance of the RelativeRule class.
		/// </summary>
		/// <param name="rule">关系式</param>
		public RelativeRule(string rule)
		{
			// Parses a single token such as "T-2", "D1" or "-1M"; see SetRule.
			SetRule(rule);
		}

		#endregion

		#region Serialize & Deserialize

		/// <summary>序列化为XML文档</summary>
		/// <returns>返回XML字符串</returns>
		public virtual string ToXml()
		{
			return BaseGlobals.ConvertToXml(this);
		}

		/// <summary>从序列化字符串反序列化</summary>
		/// <param name="xml">序列化字符串</param>
		public virtual void FromXml(string xml)
		{
			// The deserialized rule is copied in through CopyFrom, so the fields are rebuilt from
			// its RuleString.
			CopyFrom(BaseGlobals.ConvertFromXml<RelativeRule>(xml));
		}

		/// <summary>序列化为 JSON 文档</summary>
		/// <returns>返回 JSON 字符串</returns>
		public virtual string ToJson()
		{
			return BaseGlobals.ConvertToJson(this);
		}

		/// <summary>从序列化字符串反序列化</summary>
		/// <param name="json">序列化字符串</param>
		public virtual void FromJson(string json)
		{
			CopyFrom(BaseGlobals.ConvertFromJson<RelativeRule>(json));
		}

		#endregion

		#region ICloneable Members

		/// <summary>克隆对象</summary>
		/// <returns>返回克隆对象</returns>
		public RelativeRule Clone()
		{
			RelativeRule clone = new RelativeRule();
			CopyTo(clone);
			return clone;
		}

		/// <summary>实体参数复制</summary>
		/// <param name="rule">参考对象</param>
		public virtual void CopyFrom(RelativeRule rule)
		{
			// Goes through RuleString, so the source is rendered to text and reparsed, then Kind
			// is copied directly. Tag is not copied, so Clone returns a rule without it.
			RuleString = rule.RuleString;
			_Kind = rule.Kind;
		}

		/// <summary>实体参数复制</summary>
		/// <param name="rule">参考对象</param>
		public virtual void CopyTo(RelativeRule rule)
		{
			rule.CopyFrom(this);
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Read-only; only SetRule, Reset, CopyFrom and the kind constructor change it. Kind, Code
		/// and Value are excluded from XML because RuleString carries all three.
		/// </summary>
		[XmlIgnore]
		[GdmElement(GdmElementFlags.Column | GdmElementFlags.Transform)]
		public RelativeRuleKind Kind
		{
			get { return _Kind; }
		}

		[XmlIgnore]
		[GdmElement(GdmElementFlags.Column | GdmElementFlags.Transform)]
		public string Code
		{
			get { return _Code; }
			set { _Code = value; }
		}

		[XmlIgnore]
		[GdmElement(GdmElementFlags.Column | GdmElementFlags.Transform)]
		public int Value
		{
			get { return _Value; }
			set { _Value = value; }
		}

		/// <summary>
		/// Zero counts as no value, so a prefix of "T" and "T+0" both render as just "T".
		/// </summary>
		public bool HasValue
		{
			get { return _Value != 0; }
		}

		/// <summary>
		/// This is the only member marked for XML and data-contract serialization; reading renders
		/// the parts to text and writing reparses them, replacing Code, Kind and Value.
		/// </summary>
		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(GdmElementFlags.Column | GdmElementFlags.Transform)]
		public string RuleString
		{
			get { return GetRule(); }
			set { SetRule(value); }
		}

		#endregion

		#region Code and Kind Members

		/// <summary>
		/// The kind comes from the first and last character, checked ordinally and
		/// case-sensitively. "T-2" is a Prefix with value -2, "D-5" an Absolute with value 5 (sign
		/// dropped), "-1M" a Relative with value -1. Lowercase "s" (seconds) is therefore Absolute,
		/// not the S prefix. A token that is neither, such as "12", stays Unknown with a null code.
		/// </summary>
		private void SetRule(string rule)
		{
			Reset();
			if (String.IsNullOrEmpty(rule))
				return;
			if (rule.StartsWith("T", StringComparison.Ordinal) || rule.StartsWith("S", StringComparison.Ordinal) || rule.StartsWith("L", StringComparison.Ordinal))
			{
				_Code = rule.Substring(0, 1);
				_Kind = RelativeRuleKind.Prefix;
				_Value = RelativeRules.ParseInterval(rule.Substring(1));
			}
			else if (Char.IsLetter(rule, 0))
			{
				_Code = rule.Substring(0, 1);
				_Kind = RelativeRuleKind.Absolute;
				_Value = Math.Abs(RelativeRules.ParseInterval(rule.Substring(1)));
			}
			else if (Char.IsLetter(rule, rule.Length - 1))
			{
				_Code = rule.Substring(rule.Length - 1);
				_Kind = RelativeRuleKind.Relative;
				_Value = RelativeRules.ParseInterval(rule.Substring(0, rule.Length - 1));
			}
		}

		/// <summary>
		/// Inverse of SetRule: a Prefix with value 0 gives just its code, 3 gives "T+3", -2 gives
		/// "T-2"; an Unknown kind gives null.
		/// </summary>
		private string GetRule()
		{
			switch (_Kind)
			{
				case RelativeRuleKind.Prefix:
					if (_Value == 0)
					{
						return _Code;
					}
					else if (_Value > 0)
					{
						return String.Format("{0}+{1}", _Code, _Value);
					}
					return _Code + _Value.ToString();
				case RelativeRuleKind.Absolute:
					return _Code + Math.Abs(_Value).ToString();
				case RelativeRuleKind.Relative:
					return _Value.ToString() + _Code;
				default:
					return null;
			}
		}

		/// <summary>
		/// Sort key for RelativeRules.Compare. A prefix gets 0; relative codes Y to s get 101 to
		/// 109 and absolute ones 201 to 209, with an unrecognised code getting 110 or 210. An
		/// Unknown kind sorts last at Int32.MaxValue. For example relative M is 103 and absolute D
		/// is 205.
		/// </summary>
		internal int GetPosition()
		{
			switch (_Kind)
			{
				case RelativeRuleKind.Prefix:
					return 0;
				case RelativeRuleKind.Absolute:
				case RelativeRuleKind.Relative:
					int position = _Kind == RelativeRuleKind.Relative ? 100 : 200;
					if (String.CompareOrdinal(_Code, "Y") == 0)
						return position + 1;
					else if (String.CompareOrdinal(_Code, "Q") == 0)
						return position + 2;
					else if (String.CompareOrdinal(_Code, "M") == 0)
						return position + 3;
					else if (String.CompareOrdinal(_Code, "W") == 0)
						return position + 4;
					else if (String.CompareOrdinal(_Code, "D") == 0)
						return position + 5;
					else if (String.CompareOrdinal(_Code, "d") == 0)
						return position + 6;
					else if (String.CompareOrdinal(_Code, "h") == 0)
						return position + 7;
					else if (String.CompareOrdinal(_Code, "m") == 0)
						return position + 8;
					else if (String.CompareOrdinal(_Code, "s") == 0)
						return position + 9;
					return position + 10;
				default:
					return Int32.MaxValue;
			}
		}

		/// <summary>
		/// Returns the rule to Unknown kind with no code and value 0; GetRule then yields null.
		/// </summary>
		public void Reset()
		{
			_Code = null;
			_Kind = RelativeRuleKind.Unknown;
			_Value = 0;
		}

		#endregion

		#region 静态转换支持
		/// <summary>根据时间范围方式取得传迭公式</summary>
		/// <param name="method">时间范围方式</param>
		/// <returns>返回传迭公式</returns>
		public static string GetRange(RangeMethod method)
		{
			return RelativeRules.GetRange(method);
		}

		/// <summary>传迭数值类型转换函数</summary>
		/// <param name="expression">传迭表达式</param>
		/// <param name="result">结果</param>
		/// <returns>是否成功</returns>
		public static bool TryParse(string expression, out DateTime result)
		{
			return RelativeRules.TryParse(expression, null, null, out result);
		}

		/// <summary>传迭数值类型转换函数</summary>
		/// <param name="expression">传迭表达式</param>
		/// <param name="cultureName">数值类型解析时的区域格式，如：zh-cn、en-us</param>
		/// <param name="result">结果</param>
		/// <returns>是否成功</returns>
		public static bool TryParse(string expression, string cultureName, out DateTime result)
		{
			return RelativeRules.TryParse(expression, null, cultureName, out result);
		}

		/// <summary>传迭数值类型转换函数</summary>
		/// <param name="expression">传迭表达式</param>
		/// <param name="range">时序范围</param>
		/// <param name="cultureName">数值类型解析时的区域格式，如：zh-cn、en-us</param>
		/// <param name="result">结果</param>
		/// <returns>是否成功</returns>
		public static bool TryParse(string expression, RangeUri range, string cultureName, out DateTime result)
		{
			return RelativeRules.TryParse(expression, range, cultureName, out result);
		}

		/// <summary>传迭偏移量转换函数</summary>
		/// <param name="interval">传迭偏移量表达式</param>
		/// <returns>返回整型的偏移量</returns>
		public static int ParseInterval(string interval)
		{
			return RelativeRules.ParseInterval(interval);
		}
		#endregion

		#region 输入字符有效性验证

		/// <summary>支持的时间代表字符</summary>
		public static string AllowedCharacters
		{
			// Every character the expressions use: prefixes, signs, digits and unit codes. Case
			// matters, since D, M and S differ from d, m and s.
			get { return "TSL+-0123456789YQMWDdhms"; }
		}

		/// <summary>有效性验证</summary>
		/// <param name="keyChar">输入字符</param>
		/// <returns>返回'\0'表示无效字符</returns>
		public static char ValidateChar(char keyChar)
		{
			// Returns '\0' for a character whose lower and upper forms are both absent from the
			// set. A letter valid in only one case is folded to it, so 't' becomes 'T' and 'H'
			// becomes 'h'. Letters valid in both cases (D/d, M/m, S/s), digits and signs are
			// returned as typed.
			if (!(AllowedCharacters.ToLower() + AllowedCharacters.ToUpper()).Contains(keyChar.ToString()))
				return '\0';
			if (Char.IsNumber(keyChar))
				return keyChar;
			if (AllowedCharacters.Contains(Char.ToLower(keyChar).ToString()) && !AllowedCharacters.Contains(Char.ToUpper(keyChar).ToString()))
				return Char.ToLower(keyChar);
			if (AllowedCharacters.Contains(Char.ToUpper(keyChar).ToString()) && !AllowedCharacters.Contains(Char.ToLower(keyChar).ToString()))
				return Char.ToUpper(keyChar);
			return keyChar;
		}

		#endregion

		#region Extend

		/// <summary>
		/// 用户自定义数据
		/// </summary>
		[XmlIgnore]
		public object Tag
		{
			get { return _Tag; }
			set { _Tag = value; }
		}

		#endregion

		#region Private Fields

		private RelativeRuleKind _Kind;
		private string _Code;
		private int _Value;
		private object _Tag;

		#endregion
	}
}
