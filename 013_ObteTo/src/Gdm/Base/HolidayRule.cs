namespace ObteTo.Gdm.Base
{
	using System;
	using System.Collections.Specialized;
	using System.Linq;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;
	using ObteTo.Gdm.Core;

	/// <summary>
	/// Describes a holiday (or other) rule
	/// </summary>
	[Serializable()]
	[DataContract]
	[Guid("7AFB6678-8748-450c-A578-4840F4CF7FBA")]
	[ComDefaultInterface(typeof(_HolidayRule))]
	[ClassInterface(ClassInterfaceType.None)]
	public class HolidayRule : IEntity<HolidayRule>, ICloneable<HolidayRule>, _HolidayRule
	{
		private HolidayRuleKind _Kind;
		private string _Code;

		private readonly int[] _WeekdayOffsets = new int[7];
		private int _Day;
		private int _Month;
		private DayOfWeek _Weekday;
		private int _ValidFrom = 1;
		private int _ValidTo = 9999;
		private int _Repeats = 1;
		private int _Offset;
		private HolidayOption _Options;

		private string[] _Unprocessed;
		private object _Tag;

		// the HolidayRule codes for complex rules
		private const string CHC_NEWYEARDAY = "NYD";
		private const string CHC_GOODFRIDAY = "GF";
		private const string CHC_EASTERMONDAY = "EM";
		private const string CHC_ASCENSIONDAY = "ASW";
		private const string CHC_WHITMONDAY = "WM";
		private const string CHC_CORPUSCHRISTI = "CC";
		private const string CHC_PENTECOST = "PE";
		private const string CHC_EASTERSUNDAY = "ES";
		private const string CHC_VICTORIADAY = "VBD";

		#region Internal/Private

		/// <summary>
		/// Converts the holiday rule to xml.
		/// </summary>
		/// <returns>A string containing the xml.</returns>
		public virtual string ToXml()
		{
			return BaseGlobals.ConvertToXml<HolidayRule>(this);
		}

		/// <summary>
		/// Loads the holiday rule from xml.
		/// </summary>
		/// <param name="xml">A string containing the xml.</param>
		public virtual void FromXml(string xml)
		{
			CopyFrom(BaseGlobals.ConvertFromXml<HolidayRule>(xml));
		}

		/// <summary>
		/// Converts the holiday rule to json.
		/// </summary>
		/// <returns>A string containing the json.</returns>
		public virtual string ToJson()
		{
			return BaseGlobals.ConvertToJson<HolidayRule>(this);
		}

		/// <summary>
		/// Loads the holiday rule from json.
		/// </summary>
		/// <param name="json">A string containing the json.</param>
		public virtual void FromJson(string json)
		{
			CopyFrom(BaseGlobals.ConvertFromJson<HolidayRule>(json));
		}

		/// <summary>
		/// Copies each property of rule to the holiday rule.
		/// </summary>
		/// <param name="rule">The source of the properties.</param>
		public virtual void CopyFrom(HolidayRule rule)
		{
			// The copy goes through RuleString, so only what the text form holds is copied; Tag is
			// not copied.
			RuleString = rule.RuleString;
			// Kind is set after the text, so the source's kind is kept even where its text leaves
			// it Unknown.
			_Kind = rule.Kind;
		}

		/// <summary>
		/// Copies each property of the holiday rule to rule.
		/// </summary>
		/// <param name="rule">Recieves a copy of the properties of the holiday rule.</param>
		public virtual void CopyTo(HolidayRule rule)
		{
			rule.CopyFrom(this);
		}

		/// <summary>
		/// Gets a value which determines if the current rule is valid
		/// </summary>
		public virtual bool IsValid
		{
			get
			{
				switch (_Kind)
				{
					case HolidayRuleKind.Actual:
						if (_Day < 1 || _Day > 31) { return false; }
						if (_Month < 1 || _Month > 12) { return false; }
						break;
					case HolidayRuleKind.Complex:
						// A complex rule only needs a non-blank code here; an unknown code gets
						// past this check and gives MinValue later.
						if (string.IsNullOrEmpty(Strings.Trim(_Code))) { return false; }
						break;
					case HolidayRuleKind.Last:
						if (_Weekday < 0 || _Weekday > (DayOfWeek)6) { return false; }
						break;
					case HolidayRuleKind.Ordinal:
						if (_Day < 1 || _Day > 4) { return false; }
						if (_Month < 1 || _Month > 12) { return false; }
						break;
				}

				if (_ValidTo < _ValidFrom) { return false; }
				// MinYear and MaxYear are 1 and 9999, the year range of DateTime.
				if (!_ValidFrom.IsBetween(MinYear, MaxYear)) { return false; }
				if (!_ValidTo.IsBetween(MinYear, MaxYear)) { return false; }
				if (!_Repeats.IsBetween(MinRepeat, MaxRepeat)) { return false; }

				return true;
			}
		}

		/// <summary>
		/// Compares the <paramref name="rule"/> to see if its an intersection of the current instance.
		/// </summary>
		/// <param name="rule"><see cref="HolidayRule"/> to be compared with the current instance of the holiday rule.</param>
		/// <returns>True if there is an intersection.</returns>
		/// <remarks>Year/Weekday offsets are ignored. As such only ranges and repeats are used to calculate intersections.</remarks>
		public bool IntersectsWith(HolidayRule rule)
		{
			// See if it's a duplicate
			var date1 = GetRuleDate(HolidayRuleOption.IgnoreRange | HolidayRuleOption.IgnoreRepeats);
			// Both dates are taken for the current year with range and repeats ignored, so only
			// the calendar position is compared.
			var date2 = rule.GetRuleDate(HolidayRuleOption.IgnoreRange | HolidayRuleOption.IgnoreRepeats);

			// If either of the dates are min/max values
			// or the two are not equal there is no
			// point going any further
			if (date1.IsMinOrMax() || date2.IsMinOrMax()) { return false; }
			if (!date1.Equals(date2)) { return false; }

			// Pointless if there is no range
			if (!HasRange || !rule.HasRange) { return true; }

			// Add all the ranges from this rule
			var years = new System.Collections.Generic.HashSet<int>();
			// Every year this rule fires in is collected. The first year of the other rule that is
			// already in the set is a shared year.
			for (var y = _ValidFrom; y <= _ValidTo; y += _Repeats)
			{
				years.Add(y);
			}

			// Add all the ranges from the other rule until one is not unique
			for (var y = rule.ValidFrom; y <= rule.ValidTo; y += rule.Repeats)
			{
				if (!years.Add(y))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Returns a boolean value if the rule contains any offsets.
		/// </summary>
		/// <remarks>
		/// ORD:1:3:9:8:3
		/// ORD:1:1:1:8:3:1
		/// </remarks>
		public bool HasOffset
		{
			// The weekday offsets count only when their sum is non-zero, so offsets that add up to
			// 0 (such as -1 and 1) read as no offset.
			get { return _Offset != 0 || _WeekdayOffsets.Sum() != 0; }
		}

		/// <summary>
		/// Returns a value which indicates whether this instance has an valid (to-from) range
		/// </summary>
		public bool HasRange
		{
			// True as soon as any of from, to or repeat differs from its default of 1, 9999 or 1.
			get { return _ValidFrom != MinYear || _ValidTo != MaxYear || _Repeats != MinRepeat; }
		}

		#endregion

		#region Orginal

		/// <summary>
		/// Gets a string representing the name of the <see cref="HolidayRule"/>
		/// </summary>
		/// <returns>A string containing a name.</returns>
		public string GetHolidayName()
		{
			return GetHolidayName(DateTime.Now.Year);
		}

		/// <summary>
		/// Gets a string representing the name of the <see cref="HolidayRule"/>
		/// </summary>
		/// <param name="year">The year of the rule.</param>
		/// <returns>A string containing a name.</returns>
		public string GetHolidayName(int year)
		{
			return GetHolidayName(year, HolidayRuleOption.IgnoreRange | HolidayRuleOption.IgnoreRepeats | HolidayRuleOption.IgnoreOffset);
		}

		/// <summary>
		/// Gets a string representing the name of the <see cref="HolidayRule"/>
		/// </summary>
		/// <param name="year">The year of the rule.</param>
		/// <param name="options"><see cref="HolidayRuleOption"/></param>
		/// <returns>A string containing a name.</returns>
		public string GetHolidayName(int year, HolidayRuleOption options)
		{
			var ruleDate = GetRuleDate(year, options);

			switch (Kind)
			{
				case HolidayRuleKind.Actual: return $"Actual {ruleDate.Day.ToSuffixedString()} of {DateAndTime.MonthName(ruleDate.Month)}";
				case HolidayRuleKind.Ordinal: return $"{_Day.ToSuffixedString()} {ruleDate.DayOfWeek} in {DateAndTime.MonthName(ruleDate.Month)}";
				case HolidayRuleKind.Last: return $"Last {ruleDate.DayOfWeek} in {DateAndTime.MonthName(ruleDate.Month)}";
				case HolidayRuleKind.Complex:
					{
						// With an offset the feast name no longer matches the date, so the shifted
						// date is described instead.
						if (HasOffset)
						{
							var dRuleDate = GetRuleDate(year, HolidayRuleOption.None);
							return $"Complex {dRuleDate.Day.ToSuffixedString()} of {DateAndTime.MonthName(dRuleDate.Month)}";
						}

						// The name comes from the ComplexHoliday attribute; an unknown code ends
						// with null.
						var dictComplex = GetComplexHolidays();
						foreach (string key in dictComplex.Keys)
						{
							if (string.Compare(key, _Code, StringComparison.OrdinalIgnoreCase) == 0)
							{
								return dictComplex[key];
							}
						}
					}
					break;
			}

			return null;
		}

		/// <summary>
		/// gets the calculated holiday date for the current year.
		/// </summary>
		/// <returns>Date of the holiday or null/Nothing if no holiday is scheduled for the current year.</returns>
		public DateTime GetRuleDate()
		{
			return GetRuleDate(DateTime.Now.Year);
		}

		/// <summary>
		/// gets the calculated holiday date for the current year.
		/// </summary>
		/// <param name="options"><see cref="HolidayRuleOption"/></param>
		/// <returns>Date of the holiday or null/Nothing if no holiday is scheduled for the current year.</returns>
		public DateTime GetRuleDate(HolidayRuleOption options)
		{
			return GetRuleDate(DateTime.Now.Year, options);
		}

		/// <summary>
		/// gets the calculated holiday date for the given year.
		/// </summary>
		/// <param name="year">Year of the rule.</param>
		/// <returns>A date or null, Nothing if an error has occured.</returns>
		/// <remarks>If the range/repeat does not fall within the options set a null, Nothing value is reterned.</remarks>
		public DateTime GetRuleDate(int year)
		{
			return GetRuleDate(year, HolidayRuleOption.None);
		}

		/// <summary>
		/// gets the calculated holiday date for the given year.
		/// </summary>
		/// <param name="year">Year of the rule.</param>
		/// <param name="options"><see cref="HolidayRuleOption"/>.</param>
		/// <returns>A date or null, Nothing if an error has occured.</returns>
		/// <remarks>If the range/repeat does not fall within the options set a null, Nothing value is reterned.</remarks>
		public DateTime GetRuleDate(int year, HolidayRuleOption options)
		{
			// An invalid rule or a year outside range or repeat gives default(DateTime), that is
			// DateTime.MinValue, and not an exception.
			if (!IsValid || !IsYearValid(year, options))
			{
				return default;
			}

			// A date that cannot exist, such as day 31 in a 30-day month, throws inside the
			// Get*Date helpers and ends here as default(DateTime).
			try
			{
				switch (Kind)
				{
					case HolidayRuleKind.Ordinal: return GetOrdinalDate(year, options);
					case HolidayRuleKind.Actual: return GetActualDate(year, options);
					case HolidayRuleKind.Last: return GetLastDate(year, options);
					case HolidayRuleKind.Complex: return GetComplexDate(year, options);
				}
			}
			catch
			{
				// do nothing
			}

			return default;
		}

		/// <summary>
		/// Gets a valid date for the given rule
		/// </summary>
		/// <returns>The nearest valid date.</returns>
		public DateTime GetSampleDate()
		{
			return GetSampleDate(DateTime.Now.Year);
		}

		/// <summary>
		/// Gets a valid date for the given rule
		/// </summary>
		/// <param name="year">Year of the rule.</param>
		/// <returns>The nearest valid date.</returns>
		public DateTime GetSampleDate(int year)
		{
			return GetRuleDate(CalcValidYear(year));
		}

		/// <summary>
		/// Returns either the value of the year parameter is the year is valid, or the nearest, otherwise zero.
		/// </summary>
		/// <param name="year">Year to be validated.</param>
		/// <returns>Year if valid, the nearest year, or zero.</returns>
		private int CalcValidYear(int year)
		{
			// A year outside the range is first clamped to the nearer bound, then searched forward
			// and then backward for a year that passes the repeat.
			if (year < _ValidFrom || year > _ValidTo)
			{
				year = (year > _ValidTo) ? _ValidTo : _ValidFrom;
			}

			if (IsYearValid(year, HolidayRuleOption.None))
			{
				return year;
			}

			var iNextYear = CalcNextYear(year);
			// 0 means no year fits; GetRuleDate(0) then gives default(DateTime), because 0 is
			// below every valid ValidFrom.
			return iNextYear == 0 ? CalcPreviousYear(year) : iNextYear;
		}

		/// <summary>
		/// Calculates if the next year is valid before the To parameter 
		/// </summary>
		/// <param name="year">Year to start from.</param>
		/// <returns>The next valid year, otherwise 0.</returns>
		private int CalcNextYear(int year)
		{
			for (; year < _ValidTo;)
			{
				if (IsYearValid(++year, HolidayRuleOption.None))
				{
					return year;
				}
			}

			return 0;
		}

		/// <summary>
		/// Calculates if the previous year is valid after the From parameter 
		/// </summary>
		/// <param name="year">Year to start from.</param>
		/// <returns>The previous valid year, otherwise 0</returns>
		private int CalcPreviousYear(int year)
		{
			for (; year > _ValidFrom;)
			{
				if (IsYearValid(--year, HolidayRuleOption.None))
				{
					return year;
				}
			}

			return 0;
		}

		/// <summary>
		/// Validates that the year parameter is valid
		/// </summary>
		/// <param name="year">Year to be validated.</param>
		/// <param name="options"><see cref="HolidayRuleOption"/>.</param>
		/// <returns>True, if within range and repeats, otherwise false.</returns>
		private bool IsYearValid(int year, HolidayRuleOption options)
		{
			// check if the year is within the valid range
			if (!options.HasFlag(HolidayRuleOption.IgnoreRange))
			{
				if (year < _ValidFrom || year > _ValidTo)
				{
					return false;
				}
			}
			// check if the year is a repeat of the rule
			if (!options.HasFlag(HolidayRuleOption.IgnoreRepeats))
			{
				// Repeats counts from ValidFrom: with ValidFrom 2000 and Repeats 4, 2008 passes
				// and 2010 does not. Repeats must be at least 1 here.
				if ((year - _ValidFrom) % _Repeats != 0)
				{
					return false;
				}
			}

			return true;
		}
		#endregion

		#region Get Rule Dates

		/// <summary>
		/// Calculates the date of the last weekday in the month.
		/// </summary>
		private DateTime GetLastDate(int year, HolidayRuleOption options)
		{
			var result = new DateTime(year, _Month, DateTime.DaysInMonth(year, _Month), 0, 0, 0, DateTimeKind.Local);
			// Moves back from the last day of the month to the wanted weekday. If the month ends
			// on a Friday (5) and Monday (1) is wanted, the move is 1 - 5 = -4 days. If it ends on
			// a Tuesday (2) and Friday (5) is wanted, the move is -7 + 3 = -4 days.
			if (result.DayOfWeek < _Weekday)
			{
				result = result.AddDays(-7 + ((int)_Weekday - (int)result.DayOfWeek));
			}
			else if (_Weekday < result.DayOfWeek)
			{
				result = result.AddDays((int)_Weekday - (int)result.DayOfWeek);
			}

			return result.AddDays(options.HasFlag(HolidayRuleOption.IgnoreOffset) ? 0 : _Offset);
		}

		/// <summary>
		/// Calculates the date of the actual day in the month.
		/// </summary>
		private DateTime GetActualDate(int year, HolidayRuleOption options)
		{
			var result = new DateTime(year, _Month, _Day, 0, 0, 0, DateTimeKind.Local);
			// The shift depends on the weekday the fixed date falls on. A Saturday offset of 2
			// moves a Saturday holiday to Monday.
			return result.AddDays(options.HasFlag(HolidayRuleOption.IgnoreOffset) ? 0 : _WeekdayOffsets[(int)result.DayOfWeek]);
		}

		/// <summary>
		/// Calculates the date of the nth weekday in the month.
		/// </summary>
		private DateTime GetOrdinalDate(int year, HolidayRuleOption options)
		{
			var firstDay = new DateTime(year, _Month, 1, 0, 0, 0, DateTimeKind.Local);
			var firstWeekday = (int)firstDay.DayOfWeek;
			var day = 1;

			// Finds the first day of the month that falls on the wanted weekday. If the 1st is a
			// Wednesday (3) and Monday (1) is wanted, day = 1 + 7 - 2 = 6.
			if (firstWeekday < (int)_Weekday)
			{
				day += (int)_Weekday - firstWeekday;
			}
			else if ((int)_Weekday < firstWeekday)
			{
				day = day + 7 - (firstWeekday - (int)_Weekday);
			}

			// _Day is the ordinal (1 to 4), so the 2nd Monday in the example above is 6 + 7 = 13.
			// The largest value is 4, giving at most day 28, which every month has.
			day += 7 * (_Day - 1);

			var result = new DateTime(year, _Month, day, 0, 0, 0, DateTimeKind.Local);
			return result.AddDays(options.HasFlag(HolidayRuleOption.IgnoreOffset) ? 0 : _Offset);
		}

		/// <summary>
		/// Calculates the date of the complex holiday.
		/// </summary>
		private DateTime GetComplexDate(int year, HolidayRuleOption options)
		{
			var result = DateTime.MinValue;

			if (string.Compare(_Code, CHC_NEWYEARDAY, StringComparison.OrdinalIgnoreCase) == 0)
			{
				result = GetNewYear(year);
			}
			else if (string.Compare(_Code, CHC_GOODFRIDAY, StringComparison.OrdinalIgnoreCase) == 0)
			{
				result = GetGoodFriday(year);
			}
			else if (string.Compare(_Code, CHC_ASCENSIONDAY, StringComparison.OrdinalIgnoreCase) == 0)
			{
				result = GetAscensionWestern(year);
			}
			else if (string.Compare(_Code, CHC_WHITMONDAY, StringComparison.OrdinalIgnoreCase) == 0)
			{
				result = GetWhitMonday(year);
			}
			else if (string.Compare(_Code, CHC_EASTERMONDAY, StringComparison.OrdinalIgnoreCase) == 0)
			{
				result = GetEasterMonday(year);
			}
			else if (string.Compare(_Code, CHC_CORPUSCHRISTI, StringComparison.OrdinalIgnoreCase) == 0)
			{
				result = GetCorpusChristi(year);
			}
			else if (string.Compare(_Code, CHC_PENTECOST, StringComparison.OrdinalIgnoreCase) == 0)
			{
				result = GetPentecost(year);
			}
			else if (string.Compare(_Code, CHC_VICTORIADAY, StringComparison.OrdinalIgnoreCase) == 0)
			{
				result = GetVictoriaDay(year);
			}
			else if (string.Compare(_Code, CHC_EASTERSUNDAY, StringComparison.OrdinalIgnoreCase) == 0)
			{
				result = GetEasterSunday(year);
			}

			// A MinValue result (an unknown code) is returned as it is, so no offset is added to
			// it.
			if (result.IsMinOrMax() || options.HasFlag(HolidayRuleOption.IgnoreOffset))
			{
				return result;
			}

			// The weekday offset is picked by the weekday of the unshifted feast date, not the
			// date after _Offset is added.
			return result.AddDays(_Offset).AddDays(_WeekdayOffsets[(int)result.DayOfWeek]);
		}

		#endregion

		#region Get Complex Dates

		[ComplexHoliday(CHC_VICTORIADAY, "Victoria Day")]
		private static DateTime GetVictoriaDay(int year)
		{
			// Takes the Monday on or before 24 May; the loop runs at most 6 times.
			var dtedResult = new DateTime(year, 5, 24, 0, 0, 0, DateTimeKind.Local);
			while (dtedResult.DayOfWeek != DayOfWeek.Monday)
			{
				dtedResult = dtedResult.AddDays(-1);
			}
			return dtedResult;
		}

		[ComplexHoliday(CHC_PENTECOST, "Pentecost")]
		private static DateTime GetPentecost(int year)
		{
			// Seven weeks after Easter Sunday.
			return GetEasterSunday(year).AddDays(49);
		}

		[ComplexHoliday(CHC_CORPUSCHRISTI, "Corpus Christi")]
		private static DateTime GetCorpusChristi(int year)
		{
			var result = GetEasterSunday(year);
			// Eight weeks and four days after Easter Sunday, which is 60 days.
			result = DateAndTime.DateAdd(DateInterval.WeekOfYear, 8.0, result);
			result = DateAndTime.DateAdd(DateInterval.Day, 4.0, result);
			return result;
		}

		[ComplexHoliday(CHC_EASTERMONDAY, "Easter Monday")]
		private static DateTime GetEasterMonday(int year)
		{
			var result = GetEasterSunday(year);

			// Day + 1 cannot be used on 31 March, so that case rolls over to 1 April by hand.
			if (result.Month == 3 && result.Day == 31)
			{
				return new DateTime(year, 4, 1, 0, 0, 0, DateTimeKind.Local);
			}
			else
			{
				return new DateTime(year, result.Month, result.Day + 1, 0, 0, 0, DateTimeKind.Local);
			}
		}

		[ComplexHoliday(CHC_WHITMONDAY, "Whit Monday")]
		private static DateTime GetWhitMonday(int year)
		{
			var result = GetEasterSunday(year);
			// Seven weeks and one day after Easter Sunday, which is 50 days.
			result = DateAndTime.DateAdd(DateInterval.WeekOfYear, 7.0, result);
			result = DateAndTime.DateAdd(DateInterval.Day, 1.0, result);
			return result;
		}

		[ComplexHoliday(CHC_ASCENSIONDAY, "Ascension")]
		private static DateTime GetAscensionWestern(int year)
		{
			var result = GetEasterSunday(year);
			// Six weeks less three days after Easter Sunday, which is 39 days.
			result = DateAndTime.DateAdd(DateInterval.WeekOfYear, 6.0, result);
			result = DateAndTime.DateAdd(DateInterval.Day, -3.0, result);
			return result;
		}

		[ComplexHoliday(CHC_GOODFRIDAY, "Good Friday")]
		private static DateTime GetGoodFriday(int year)
		{
			return GetEasterSunday(year).AddDays(-2);
		}

		[ComplexHoliday(CHC_NEWYEARDAY, "New Years Day")]
		private static DateTime GetNewYear(int year)
		{
			return new DateTime(year, 1, 1, 0, 0, 0, DateTimeKind.Local);
		}

		[ComplexHoliday(CHC_EASTERSUNDAY, "Easter Sunday")]
		private static DateTime GetEasterSunday(int year)
		{
			int intParity;
			int intCalcA;
			int intCalcB;
			int intCalcC;
			int intCalcI;
			int intCalcJ;
			int intCalcK;
			int intCalcH;
			int intCalcL;
			int intCalcM;
			int intMonth;
			int intDay;

			//*********************
			//This routine is from Microsoft's Knowledge Base
			//HOW TO: Calculate the Date for Easter in Visual Basic .NET
			//Covers all dates from 1600 thru 9999

			intParity = Convert.ToInt32(year) % 19;
			intCalcA = Convert.ToInt32(year) / 100;
			intCalcB = Convert.ToInt32(year) % 100;
			intCalcC = intCalcA / 4;
			var intCalcD = intCalcA % 4;
			intCalcI = (intCalcA + 8) / 25;
			intCalcJ = ((intCalcA - intCalcI) + 1) / 3;
			intCalcK = (((((19 * intParity) + intCalcA) - intCalcC) - intCalcJ) + 15) % 30;
			intCalcH = intCalcB / 4;
			var intCalcG = intCalcB % 4;
			intCalcL = (32 + (2 * intCalcD) + (2 * intCalcH) - intCalcK - intCalcG) % 7;
			intCalcM = (intParity + (11 * intCalcK) + (22 * intCalcL)) / 451;
			intMonth = ((intCalcK + intCalcL) - (7 * intCalcM) + 114) / 31;
			intDay = ((intCalcK + intCalcL) - (7 * intCalcM) + 114) % 31 + 1;
			//*********************

			return new DateTime(year, intMonth, intDay, 0, 0, 0, DateTimeKind.Local);
		}

		#endregion

		#region IHoliday.Implimented

		/// <summary>
		/// Gets the kind of this rule.
		/// </summary>
		[XmlIgnore()]
		public HolidayRuleKind Kind => _Kind;

		/// <summary>
		/// Gets the day (or starting day) for this rule.
		/// </summary>
		[XmlIgnore()]
		public int Day
		{
			get { return _Day; }
			set { _Day = value; }
		}

		/// <summary>
		/// Gets the week for this rule (day actually).
		/// </summary>
		[XmlIgnore()]
		public int Week
		{
			// Week and Day share _Day; for ordinal rules it holds the ordinal, 1 to 4.
			get { return _Day; }
			set { _Day = value; }
		}

		/// <summary>
		/// Gets the month for this rule.
		/// </summary>
		[XmlIgnore()]
		public int Month
		{
			get { return _Month; }
			set { _Month = value; }
		}

		/// <summary>
		/// Gets the weekday for this rule
		/// </summary>
		[XmlIgnore()]
		public DayOfWeek Weekday
		{
			get { return _Weekday; }
			set { _Weekday = value; }
		}

		/// <summary>
		/// Gets/Sets the minimum year for calculating the date.
		/// </summary>
		[XmlIgnore()]
		public int ValidFrom
		{
			get { return _ValidFrom; }
			set { _ValidFrom = value; }
		}

		/// <summary>
		/// Gets/Sets the maximum year for calcuallting the date.
		/// </summary>
		[XmlIgnore()]
		public int ValidTo
		{
			get { return _ValidTo; }
			set { _ValidTo = value; }
		}


		/// <summary>
		/// Gets/Sets the repeats for the rule.
		/// </summary>
		[XmlIgnore()]
		public int Repeats
		{
			get { return _Repeats; }
			set { _Repeats = value; }
		}

		/// <summary>
		/// Gets/Sets the rule offset (not the weekday offset).
		/// </summary>
		[XmlIgnore()]
		public int Offset
		{
			get { return _Offset; }
			set { _Offset = value; }
		}

		/// <summary>
		/// Provides options for processing the holiday rule.
		/// </summary>
		[XmlIgnore()]
		public HolidayOption Options
		{
			get { return _Options; }
			set { _Options = value; }
		}

		/// <summary>
		/// Gets/Sets the code for holiday rule.
		/// </summary>
		/// <remarks>Setting the code effects the interpritation of the rule.</remarks>
		[XmlIgnore()]
		public string Code
		{
			get { return _Code; }
			set
			{
				// Changing the code can change Kind, and with it how Day, Weekday and the offsets
				// are read and written.
				_Code = Strings.Trim(value);
				InitKind();
			}
		}

		/// <summary>
		/// Gets/Sets an object associated with the rule.
		/// </summary>
		[XmlIgnore()]
		public object Tag
		{
			get { return _Tag; }
			set { _Tag = value; }
		}

		/// <summary>
		/// Gets holiday rule as a string
		/// </summary>
		[DataMember()]
		[XmlElement(IsNullable = true)]
		public string RuleString
		{
			get { return GetRule(); }
			set { SetRule(value); }
		}

		private string GetRule()
		{
			string result;
			switch (_Kind)
			{
				case HolidayRuleKind.Ordinal:
					// The weekday is written one-based (Sunday = 1), and SetRule takes 1 off
					// again; both ends must change together.
					result = $"ORD:{_Day}:{Convert.ToInt32(_Weekday) + 1}:{_Month}:{_ValidFrom}:{_ValidTo}:{_Repeats}:{_Offset}:{(int)_Options}";
					break;
				case HolidayRuleKind.Actual:
					// The ACT form lists the weekday offsets as Saturday, Sunday, Monday; SetRule
					// reads them back by the same positions.
					result = $"ACT:{_Day}:{_Month}:{_WeekdayOffsets[6]}:{_WeekdayOffsets[0]}:{_WeekdayOffsets[1]}:{_ValidFrom}:{_ValidTo}:{_Repeats}:{(int)_Options}";
					break;
				case HolidayRuleKind.Last:
					result = $"LAST:{Convert.ToInt32(_Weekday) + 1}:{_Month}:{_ValidFrom}:{_ValidTo}:{_Repeats}:{_Offset}:{(int)_Options}";
					break;
				case HolidayRuleKind.Complex:
					result = $"{_Code}:{_ValidFrom}:{_ValidTo}:{_Repeats}:{_Offset}:{_WeekdayOffsets[6]}:{_WeekdayOffsets[0]}";
					break;
				default:
					result = null;
					break;
			}

			// Trailing parts from the parsed text are appended unchanged, so fields this class
			// does not read are kept.
			if (!string.IsNullOrEmpty(result) && _Unprocessed != null && _Unprocessed.Length != 0)
			{
				result += ":" + string.Join(":", _Unprocessed);
			}

			return result;
		}

		private void SetRule(string rule)
		{
			string[] arrParts;

			// Reset runs first so no field of an earlier rule carries over into the parsed one.
			this.Reset();

			rule = Strings.Trim(rule);

			//Hack.  The CHC_NEWYEARDAY rule without the parameters is always valid.
			if (rule.Equals(CHC_NEWYEARDAY, StringComparison.OrdinalIgnoreCase))
			{
				// A bare new year code gets the full year range, a repeat of 1, no offset, and
				// Saturday and Sunday weekday offsets of -1 and 1.
				rule += ":1:9999:1:0:-1:1";
			}

			arrParts = Strings.Split(rule, ":", StringSplitOptions.None);
			if (arrParts.Length == 0)
			{
				return;
			}

			// Setting Code also sets Kind, so the switch below reads the kind that the first part
			// selects.
			this.Code = arrParts[0];
			switch (this.Kind)
			{
				case HolidayRuleKind.Ordinal:
					if (arrParts.Length > 1) { _Day = Convert.ToInt32(Conversion.Val(arrParts[1])); }
					// The text holds the weekday one-based (Sunday = 1), so 1 is taken off to get
					// DayOfWeek.
					if (arrParts.Length > 2) { _Weekday = (DayOfWeek)(Convert.ToInt32(Conversion.Val(arrParts[2])) - 1); }
					if (arrParts.Length > 3) { _Month = Convert.ToInt32(Conversion.Val(arrParts[3])); }
					if (arrParts.Length > 4) { _ValidFrom = Convert.ToInt32(Conversion.Val(arrParts[4])); }
					if (arrParts.Length > 5) { _ValidTo = Convert.ToInt32(Conversion.Val(arrParts[5])); }
					if (arrParts.Length > 6) { _Repeats = Convert.ToInt32(Conversion.Val(arrParts[6])); }
					if (arrParts.Length > 7) { _Offset = Convert.ToInt32(Conversion.Val(arrParts[7])); }
					if (arrParts.Length > 8) { _Options = (HolidayOption)Convert.ToInt32(Conversion.Val(arrParts[8])); }
					// Any parts past the known fields are kept in _Unprocessed and written back by
					// GetRule, so they survive a round trip.
					SetUnprocessed(9, arrParts);
					break;
				case HolidayRuleKind.Actual:
					if (arrParts.Length > 1) { _Day = Convert.ToInt32(Conversion.Val(arrParts[1])); }
					if (arrParts.Length > 2) { _Month = Convert.ToInt32(Conversion.Val(arrParts[2])); }
					// The positions here must match GetRule: after day and month come the
					// Saturday, Sunday and Monday weekday offsets.
					if (arrParts.Length > 3) { _WeekdayOffsets[6] = Convert.ToInt32(Conversion.Val(arrParts[3])); }
					if (arrParts.Length > 4) { _WeekdayOffsets[0] = Convert.ToInt32(Conversion.Val(arrParts[4])); }
					if (arrParts.Length > 5) { _WeekdayOffsets[1] = Convert.ToInt32(Conversion.Val(arrParts[5])); }
					if (arrParts.Length > 6) { _ValidFrom = Convert.ToInt32(Conversion.Val(arrParts[6])); }
					if (arrParts.Length > 7) { _ValidTo = Convert.ToInt32(Conversion.Val(arrParts[7])); }
					if (arrParts.Length > 8) { _Repeats = Convert.ToInt32(Conversion.Val(arrParts[8])); }
					if (arrParts.Length > 9) { _Options = (HolidayOption)Convert.ToInt32(Conversion.Val(arrParts[9])); }
					SetUnprocessed(10, arrParts);
					break;
				case HolidayRuleKind.Last:
					if (arrParts.Length > 1) { _Weekday = (DayOfWeek)(Convert.ToInt32(Conversion.Val(arrParts[1])) - 1); }
					if (arrParts.Length > 2) { _Month = Convert.ToInt32(Conversion.Val(arrParts[2])); }
					if (arrParts.Length > 3) { _ValidFrom = Convert.ToInt32(Conversion.Val(arrParts[3])); }
					if (arrParts.Length > 4) { _ValidTo = Convert.ToInt32(Conversion.Val(arrParts[4])); }
					if (arrParts.Length > 5) { _Repeats = Convert.ToInt32(Conversion.Val(arrParts[5])); }
					if (arrParts.Length > 6) { _Offset = Convert.ToInt32(Conversion.Val(arrParts[6])); }
					if (arrParts.Length > 7) { _Options = (HolidayOption)Convert.ToInt32(Conversion.Val(arrParts[7])); }
					SetUnprocessed(8, arrParts);
					break;
				case HolidayRuleKind.Complex:
					if (arrParts.Length > 1) { _ValidFrom = Convert.ToInt32(Conversion.Val(arrParts[1])); }
					if (arrParts.Length > 2) { _ValidTo = Convert.ToInt32(Conversion.Val(arrParts[2])); }
					if (arrParts.Length > 3) { _Repeats = Convert.ToInt32(Conversion.Val(arrParts[3])); }
					if (arrParts.Length > 4) { _Offset = Convert.ToInt32(Conversion.Val(arrParts[4])); }
					// Only the Saturday and Sunday weekday offsets appear in the complex form, in
					// that order.
					if (arrParts.Length > 5) { _WeekdayOffsets[6] = Convert.ToInt32(Conversion.Val(arrParts[5])); }
					if (arrParts.Length > 6) { _WeekdayOffsets[0] = Convert.ToInt32(Conversion.Val(arrParts[6])); }
					SetUnprocessed(7, arrParts);
					break;
			}

			// Range set to zero, or less, creates all manner of issues.
			// So, having come across a number of issues I've decided that
			// invalid values, and rather set to the entire period rather
			// than render the rule null and void.

			// Set the minimum valid value to 1
			if (_ValidFrom < 1) { _ValidFrom = MinYear; }
			// A zero, negative or missing bound is read as the widest range rather than making the
			// rule invalid.
			if (_ValidTo < 1) { _ValidTo = MaxYear; }
			if (_Repeats < 1) { _Repeats = MinRepeat; }

			if (_ValidFrom <= _ValidTo)
			{
				return;
			}

			// A reversed range is swapped, so "2010:2000" gives 2000 to 2010.
			var temp = _ValidFrom;
			_ValidFrom = _ValidTo;
			_ValidTo = temp;
		}

		private void SetUnprocessed(int index, string[] parts)
		{
			if (parts.Length <= index)
			{
				return;
			}

			Array.Resize(ref _Unprocessed, parts.Length - index);
			Array.Copy(parts, index, _Unprocessed, 0, _Unprocessed.Length);
		}

		/// <summary>
		/// Sets the kind of the rule from its code.
		/// </summary>
		private void InitKind()
		{
			if (string.Compare(_Code, "ORD", StringComparison.OrdinalIgnoreCase) == 0)
			{
				_Kind = HolidayRuleKind.Ordinal;
				return;
			}

			if (string.Compare(_Code, "ACT", StringComparison.OrdinalIgnoreCase) == 0)
			{
				_Kind = HolidayRuleKind.Actual;
				return;
			}

			if (string.Compare(_Code, "LAST", StringComparison.OrdinalIgnoreCase) == 0)
			{
				_Kind = HolidayRuleKind.Last;
				return;
			}

			if (!string.IsNullOrEmpty(_Code))
			{
				_Kind = HolidayRuleKind.Complex;
				return;
			}

			_Kind = HolidayRuleKind.Unknown;
		}

		/// <summary>
		/// Gets/Sets the 7 representing the weekday offsets (Sunday..Saturday).
		/// </summary>
		/// <remarks>MSDN documents that weekday offsets can be calculated only when the code is "ACT"
		/// however this procedure exposes the offsets reglardless of rule.</remarks>
		public int GetWeekdayOffset(DayOfWeek weekday)
		{
			return _WeekdayOffsets[(int)weekday];
		}

		/// <summary>
		/// Gets/Sets the 7 representing the weekday offsets (Sunday..Saturday).
		/// </summary>
		/// <remarks>MSDN documents that weekday offsets can be calculated only when the code is "ACT"
		/// however this procedure exposes the offsets reglardless of rule.</remarks>
		public void SetWeekdayOffset(DayOfWeek weekday, int value)
		{
			_WeekdayOffsets[(int)weekday] = value;
		}

		/// <summary>
		/// Sets all offset parameters to their default state.
		/// </summary>
		public void ResetOffsets()
		{
			_Offset = 0;
			Array.Clear(_WeekdayOffsets, 0, _WeekdayOffsets.Length);
		}

		/// <summary>
		/// Sets all range parameters to their default state.
		/// </summary>
		public void ResetRange()
		{
			_ValidFrom = MinYear;
			_ValidTo = MaxYear;
			_Repeats = MinRepeat;
		}

		/// <summary>
		/// Sets all parameters to their default state.
		/// </summary>
		public void Reset()
		{
			_Kind = HolidayRuleKind.Unknown;
			_Code = null;
			_Day = 0;
			_Month = 0;
			_Weekday = 0;
			_Options = HolidayOption.None;
			_Unprocessed = null;

			ResetOffsets();
			ResetRange();
		}

		#endregion

		#region Clone

		/// <summary>
		/// Duplicates the current instance of the holiday rule.
		/// </summary>
		/// <returns>An exact copy of the current instance.</returns>
		public HolidayRule Clone()
		{
			var html = new HolidayRule();
			this.CopyTo(html);

			return html;
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Creates an instance of the <see cref="HolidayRule"/> class.
		/// </summary>
		public HolidayRule() : this(HolidayRuleKind.Unknown)
		{
		}

		/// <summary>
		/// Creates an instance of the <see cref="HolidayRule"/> class.
		/// </summary>
		/// <param name="kind">The <see cref="HolidayRuleKind"/> mode of this rule..</param>
		public HolidayRule(HolidayRuleKind kind)
		{
			_Kind = kind;
		}

		/// <summary>
		/// Creates an instance of the <see cref="HolidayRule"/> class.
		/// </summary>
		/// <param name="rule">The rule used to initialise this instance.</param>
		public HolidayRule(string rule)
		{
			// The parsed text sets Kind; without a recognised code it stays Unknown.
			this.SetRule(rule);
		}

		#endregion

		#region Static

		/// <summary>
		/// Gets the maximum year as specified in the platform framework.
		/// </summary>
		public static int MaxYear => DateTime.MaxValue.Year;

		/// <summary>
		/// Gets the minimum year as specified in the platform framework.
		/// </summary>
		public static int MinYear => DateTime.MinValue.Year;

		/// <summary>
		/// Gets the lower bound repeat year as specified in the platform framework.
		/// </summary>
		public static int MinRepeat => 1;

		/// <summary>
		/// Gets the upper bound repeat year for the current platform framework.
		/// </summary>
		public static int MaxRepeat => 99;

		/// <summary>
		/// Returns a value indicating whether the string value supplied is a supported code.
		/// </summary>
		/// <param name="code">A string containing a holiday rule ID.</param>
		/// <returns><see langword="true"/> when the code can be converted.</returns>
		internal static bool IsSupported(string code)
		{
			if (Strings.InStr(code, "ACT:", true) == 1
				|| Strings.InStr(code, "LAST:", true) == 1
				|| Strings.InStr(code, "ORD:", true) == 1)
			{
				return true;
			}

			// A complex code is matched either alone or as the start of "code:", both ignoring
			// case. InStr is one-based, so 1 means a prefix match.
			return GetComplexHolidays().Keys.Cast<string>()
				.Any(key => string.Compare(code, key, StringComparison.OrdinalIgnoreCase) == 0
							|| Strings.InStr(code, $"{key}:", true) == 1);
		}

		/// <summary>
		/// Attribute class used to store complex code and description
		/// </summary>
		private class ComplexHolidayAttribute : Attribute
		{
			private readonly string _Code;
			private readonly string _Name;
			public string Code => _Code;

			public string Name => _Name;


			public ComplexHolidayAttribute(string code, string name)
			{
				_Code = code;
				_Name = name;
			}
		}

		/// <summary>
		/// Returns a collection of complex method codes and a friendly name
		/// </summary>
		/// <returns><see cref="NameValueCollection"/> of complex codes and names.</returns>
		public static NameValueCollection GetComplexHolidays()
		{
			var rtnComplex = new NameValueCollection();
			try
			{
				// Each private static method with a ComplexHoliday attribute adds one code. A new
				// feast also needs its branch in GetComplexDate.
				var methods = typeof(HolidayRule).GetMethods(BindingFlags.Static | BindingFlags.NonPublic);
				foreach (var method in methods)
				{
					// A method with no attribute is skipped. Any reflection error gives an empty
					// or partial collection, not an exception.
					if (Attribute.IsDefined(method, typeof(ComplexHolidayAttribute)))
					{
						rtnComplex.Add(((ComplexHolidayAttribute)Attribute.GetCustomAttribute(method, typeof(ComplexHolidayAttribute))).Code,
							((ComplexHolidayAttribute)Attribute.GetCustomAttribute(method, typeof(ComplexHolidayAttribute))).Name);
					}
				}
			}
			catch
			{
				// do nothing
			}

			return rtnComplex;
		}
		#endregion
	}
}
