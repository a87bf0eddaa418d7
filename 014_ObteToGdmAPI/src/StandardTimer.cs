/*
 * Describes when a job fires, either from a cron expression or from a repeat interval in minutes
 * counted from StartTime up to an optional EndTime. An optional holiday calendar then either
 * limits firing to holidays or excludes holidays, and GetNextFiringTime and GetFiringTimes apply
 * it. When a cron expression is set and parses, it wins over the interval fields. Holiday-only
 * mode is stored as parentheses around the calendar code, which SetCalendar keeps in that form.
 * XML and JSON loading deserialize a new instance and copy its fields in through CopyFrom.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Linq;
using System.Text;

using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;



#pragma warning disable 1591// ignore comments.

namespace ObteTo.Gdm.API  {
[Serializable]
[DataContract]
[Guid("6B6B6F54-FB7C-4962-BF9B-725EADC267F8")]
[ComDefaultInterface(typeof(_StandardTimer))]
[ClassInterface(ClassInterfaceType.None)]
[XmlType(Namespace = "java:com.lorvidex.schedule")]
public class StandardTimer : IEntity<StandardTimer>, IReadOnlyEntity<StandardTimer>, ICloneable<StandardTimer>, ICopyable<StandardTimer>, IReplicable, _StandardTimer {
	private string _CronExpression;
	private DateTime _StartTime;
	private DateTime _EndTime;
	private int _RepeatCount;
	private int _RepeatInterval;
	private string _TimeZone;
	private DateTime _DueNext;
	private DateTime _LastRun;
	private string _State;
	private DateTime _FinalFireTime;
	/// <summary>
	/// Calendar code, wrapped as "(code)" when the timer fires only on holidays. RunOnlyOnHolidays
	/// and CalendarCode both read this form.
	/// </summary>
	private string _Calendar;
	private string _MisfirePolicy;
	// ReSharper disable once InconsistentNaming
	private bool _RunOnlyOnHolidays;
	// ReSharper disable once InconsistentNaming
	private Object _Tag = null;

	public virtual string ToXml() {
		return BaseGlobals.ConvertToXml(this);
	}

	/// <summary>
	/// Deserializes into a separate instance, then overwrites this instance's fields, so existing
	/// references to this object stay valid.
	/// </summary>
	public virtual void FromXml(string xml) {
		CopyFrom(BaseGlobals.ConvertFromXml<StandardTimer>(xml));
	}

	public virtual string ToJson() {
		return BaseGlobals.ConvertToJson(this);
	}

	public virtual void FromJson(string json) {
		CopyFrom(BaseGlobals.ConvertFromJson<StandardTimer>(json));
	}

	/// <summary>
	/// Builds an empty timer and fills it through CopyTo, which calls CopyFrom on the new instance.
	/// </summary>
	public StandardTimer Clone() {
		StandardTimer clonedEntity = new StandardTimer();
		CopyTo(clonedEntity);
		return clonedEntity;
	}
	/// <summary>
	/// Assigns the backing fields directly, so the setters' local-time conversion, clamping and
	/// calendar normalisation are not run again. Holiday-only mode travels with the parentheses in
	/// Calendar. Tag is left unchanged.
	/// </summary>
	public virtual void CopyFrom(StandardTimer timer) {
		_CronExpression = timer.CronExpression;
		_StartTime = timer.StartTime;
		_EndTime = timer.EndTime;
		_RepeatCount = timer.RepeatCount;
		_RepeatInterval = timer.RepeatInterval;
		_TimeZone = timer.TimeZone;
		_DueNext = timer.DueNext;
		_LastRun = timer.LastRun;
		_State = timer.State;
		_FinalFireTime = timer.FinalFireTime;
		_Calendar = timer.Calendar;
		_MisfirePolicy = timer.MisfirePolicy;
	}

	public virtual void CopyTo(StandardTimer timer) {
		timer.CopyFrom(this);
	}
	
	/// <summary>
	/// Returns DateTime.MinValue when nothing can be scheduled. A parseable cron expression gives
	/// the next rule date after now. Without one, the first StartTime plus one interval that lies
	/// before the end is used. A valid holiday calendar then moves that date onto a holiday or off
	/// one.
	/// </summary>
	public DateTime GetNextFiringTime() {
		DateTime value = DateTime.MinValue;
		if (!string.IsNullOrEmpty(CronExpression) && CronRule.CanParse(CronExpression)) {
			CronRule cronRule = new CronRule(CronExpression);
			CalendarInfo calendar = CalendarInfo.GetCalendar(CalendarCode);
			value = cronRule.GetNextRuleDate(DateTime.Now);
			if (value.IsMinOrMax() || calendar.BaseType != CalendarBaseType.Holiday || !calendar.IsValid) {
				return value;
			}
			// Upper year limit that stops the year-by-year searches below from running forever.
			int maxyear = CronRule.GetMaxValue(CronRulePart.Year, CronRuleOption.None);
			HolidayRules holidays = new HolidayRules(calendar.Algorithm, ";");
			holidays.Sort();
			// Takes the first holiday later than the cron date's day. If that year has none, it
			// loads the next year's holidays and tries again until maxyear. The result is the
			// holiday date taken from the rule list; it stays MinValue if none is found.
			if (RunOnlyOnHolidays) {
				DateTime[] rules = holidays.GetRuleDates(value.Year);
				DateTime begin = DateTime.MinValue;
				DateTime rundate = value;
				while (rundate.Year < maxyear) {
					for (int i = 0; i < rules.Length; i++) {
						if (rules[i] > value.Date) {
							begin = rules[i];
							break;
						}
					}
					if (begin.IsMinOrMax()) {
						rundate = rundate.AddYears(1);
						rules = holidays.GetRuleDates(rundate.Year);
					}
					else {
						break;
					}
				}
				value = begin;
			}
			else {
				// Holidays here are exceptions. Array.BinarySearch expects them in ascending
				// order, and a negative result means the date is not a holiday.
				DateTime[] exceptions = holidays.GetRuleDates(value.Year);
				if (exceptions.Length == 0) {
					return value;
				}
				// Checks the cron dates from the first candidate to 31 December. If every one
				// falls on a holiday, the search restarts on 1 January of the next year with that
				// whole year's dates and holidays.
				DateTime[] dates = cronRule.GetRuleDates(value, new DateTime(value.Year, 12, 31));
				DateTime begin = DateTime.MinValue;
				DateTime rundate = value;
				while (rundate.Year < maxyear) {
					for (int i = 0; i < dates.Length; i++) {
						if (Array.BinarySearch(exceptions, dates[i].Date) < 0) {
							begin = dates[i];
							break;
						}
					}
					if (begin.IsMinOrMax()) {
						rundate = new DateTime((rundate.Year + 1), 1, 1);
						exceptions = holidays.GetRuleDates(rundate.Year);
						dates = cronRule.GetRuleDates(rundate.Year);
					}
					else {
						break;
					}
				}
				value = begin;
			}
		}
		else if (RepeatInterval > 0 && !StartTime.IsMinOrMax()) {
			CalendarInfo calendar = CalendarInfo.GetCalendar(CalendarCode);
			// Effective end: EndTime, or DateTime.MaxValue when EndTime is unset.
			DateTime int32max = EndTime.IsMinOrMax() ? DateTime.MaxValue : EndTime;
			DateTime nextrun = StartTime.AddMinutes(RepeatInterval);
			if (calendar.BaseType == CalendarBaseType.Holiday && calendar.IsValid) {
				int yearmax = CronRule.GetMaxValue(CronRulePart.Year, CronRuleOption.None);
				HolidayRules holidays = new HolidayRules(calendar.Algorithm, ";");
				bool onlyholidays = RunOnlyOnHolidays;
				DateTime[] exceptions = new DateTime[0];
				// Year whose holidays are loaded now. -1 forces a load on the first pass, and
				// later passes reload only when a step crosses into a new year.
				int getexceptions = -1;
				while (nextrun < int32max && nextrun.Year < yearmax) {
					if (getexceptions != nextrun.Year) {
						getexceptions = nextrun.Year;
						exceptions = holidays.GetRuleDates(getexceptions);
					}
					if (onlyholidays && Array.BinarySearch(exceptions, nextrun.Date) > -1) {
						value = nextrun;
						break;
					}
					if (!onlyholidays && Array.BinarySearch(exceptions, nextrun.Date) < 0) {
						value = nextrun;
						break;
					}
					nextrun = nextrun.AddMinutes(RepeatInterval);
				}
				// Clears the result to MinValue if it lies beyond a set end time.
				if (!int32max.IsMinOrMax() && value > int32max) {
					value = DateTime.MinValue;
				}
			}
			else if (int32max.IsMinOrMax() || nextrun < int32max) {
				value = nextrun;
			}
		}
		return value;
			}
	
	/// <summary>
	/// Uses from and to only when both are set and from comes before to; otherwise the window is
	/// the whole current year. The calendar filter is applied after the raw dates are built.
	/// </summary>
	public DateTime[] GetFiringTimes(DateTime from, DateTime to) {
		DateTime f, t;
		f = new DateTime(DateTime.Now.Year, 1, 1);
		t = new DateTime(DateTime.Now.Year, 12, 31, 23, 59, 59);
		List<DateTime> list;
		DateTime[] values = new DateTime[0];
		if (from < to && !from.IsMinOrMax() && !to.IsMinOrMax()) {
			f = from;
			t = to;
		}
		if (!string.IsNullOrEmpty(CronExpression) && CronRule.CanParse(CronExpression)) {
			values = new CronRule(CronExpression, CronRuleOption.None).GetRuleDates(f, t);
		}
		else if (RepeatInterval > 0 && !StartTime.IsMinOrMax()) {
			DateTime nextrun = StartTime;
			list = new List<DateTime>(300);
			DateTime int32max = EndTime.IsMinOrMax() ? DateTime.MaxValue : EndTime;
			int yearmax = CronRule.GetMaxValue(CronRulePart.Year, CronRuleOption.None);
			// The first time added is StartTime plus one interval, never StartTime itself. A time
			// is kept only if it is after f and not after t or the end time.
			while (nextrun < t && nextrun < int32max && nextrun.Year < yearmax) {
				nextrun = nextrun.AddMinutes(RepeatInterval);
				if (nextrun > f && nextrun <= int32max && nextrun <= t) {
					// RepeatCount 0 means no limit. Otherwise an item is added while the count is
					// at most RepeatCount, so RepeatCount 2 keeps three times. The loop still runs
					// on to the window end.
					if (RepeatCount == 0 || list.Count <= RepeatCount) {
						list.Add(nextrun);
					}
				}
			}
			values = list.ToArray();
		}
		// Without a calendar code, or with a calendar that is not a valid holiday calendar, the
		// dates are returned unfiltered.
		if (values.Length == 0 || string.IsNullOrEmpty(CalendarCode)) {
			return values;
		}
		CalendarInfo calendar = CalendarInfo.GetCalendar(CalendarCode);
		if (calendar.BaseType != CalendarBaseType.Holiday || !calendar.IsValid) {
			return values;
		}
		HolidayRules holidays = new HolidayRules(calendar.Algorithm, ";");
		holidays.Sort();
		DateTime[] exceptions = holidays.GetRuleDates(f, t);
		if (exceptions.Length == 0) {
			return values;
		}
		list = new List<DateTime>(300);
		// In holiday-only mode only dates that fall on a holiday are kept; otherwise those dates
		// are removed.
		list.AddRange(RunOnlyOnHolidays ? values.Where(p => Array.BinarySearch(exceptions, p.Date) > -1) : values.Where(p => Array.BinarySearch(exceptions, p.Date) < 0));
		return list.ToArray();
	}

	[XmlElement(IsNullable = true)]
	[DataMember]
	[GdmElement(GdmElementFlags.Serialized | GdmElementFlags.Exportable)]
	public string CronExpression {
		get { return _CronExpression; }
		set { _CronExpression = value; }
	}
	[XmlElement(IsNullable = false)]
	[DataMember]
	[GdmElement(GdmElementFlags.Serialized | GdmElementFlags.Exportable)]
	public DateTime StartTime {
		get { return _StartTime; }
		// Converts to local time, then maps years below 3 to MinValue; the other DateTime setters
		// do the same.
		set { _StartTime = FixDateTime(CoreGlobals.GetLocalDateTime(value)); }
	}
	[XmlElement(IsNullable = false)]
	[DataMember]
	[GdmElement(GdmElementFlags.Serialized | GdmElementFlags.Exportable)]
	public DateTime EndTime {
		get { return _EndTime; }
		set { _EndTime = FixDateTime(CoreGlobals.GetLocalDateTime(value)); }
	}
	[DataMember]
	[GdmElement(GdmElementFlags.Serialized | GdmElementFlags.Exportable)]
	public int RepeatCount {
		get { return _RepeatCount; }
		set {
				_RepeatCount = value;
		}
	}

	[XmlElement("RepeatIntervalInMinutes")]
	[DataMember(Name = "RepeatIntervalInMinutes")]
	[GdmElement(GdmElementFlags.Serialized | GdmElementFlags.Exportable)]
	public int RepeatInterval {
		get {
			return _RepeatInterval;
		}
		set {
			// Clamps to 0 to 1440 minutes, one day, so 2000 is stored as 1440 and -5 as 0. It is
			// serialized as RepeatIntervalInMinutes.
			if (value.IsBetween(0, 1440)) {
				_RepeatInterval = value;
			}
			else if (value < 0) {
				_RepeatInterval = 0;
			}
			else if (value > 1440) {
				_RepeatInterval = 1440;
			}
		}
	}

	[XmlElement("Timezone", IsNullable = true)]
	[DataMember(Name = "Timezone")]
	[GdmElement(GdmElementFlags.Serialized | GdmElementFlags.Exportable)]
	public string TimeZone {
		get { return _TimeZone; }
		set { _TimeZone = value; }
	}
	[XmlElement(IsNullable = false)]
	[DataMember]
	[GdmElement(GdmElementFlags.Serialized | GdmElementFlags.Exportable)]
	public DateTime DueNext {
		get { return _DueNext; }
		set { _DueNext = FixDateTime(CoreGlobals.GetLocalDateTime(value)); }
	}
	[XmlElement(IsNullable = false)]
	[DataMember]
	[GdmElement(GdmElementFlags.Serialized | GdmElementFlags.Exportable)]
	public DateTime LastRun {
		get { return _LastRun; }
		set { _LastRun = FixDateTime(CoreGlobals.GetLocalDateTime(value)); }
	}
	[XmlElement(IsNullable = true)]
	[DataMember]
	[GdmElement(GdmElementFlags.Serialized | GdmElementFlags.Exportable)]
	public string State {
		get { return _State; }
		set { _State = value; }
	}
	[XmlElement(IsNullable = true)]
	[DataMember]
	[GdmElement(GdmElementFlags.Serialized | GdmElementFlags.Exportable)]
	public string MisfirePolicy {
		get { return _MisfirePolicy; }
		set { _MisfirePolicy = value; }
	}
	[XmlElement(IsNullable = false)]
	[DataMember]
	[GdmElement(GdmElementFlags.Serialized | GdmElementFlags.Exportable)]
	public DateTime FinalFireTime {
		get { return _FinalFireTime; }
		set { _FinalFireTime = FixDateTime(CoreGlobals.GetLocalDateTime(value)); }
	}
	[XmlElement(IsNullable = true)]
	[DataMember]
	[GdmElement(GdmElementFlags.Serialized | GdmElementFlags.Exportable)]
	public string Calendar {
		get { return _Calendar; }
		set {
			_Calendar = value;
			// A value matching "(*)" switches holiday-only mode on. This setter never switches it
			// off, so setting "US" while the mode is on still stores "(US)".
			if (_Calendar != null && Strings.Like(_Calendar, "(*)")) {
				// ReSharper disable once InconsistentNaming
				_RunOnlyOnHolidays = true;
			}
			SetCalendar();
		}
	}
	[XmlIgnore]
	public bool HasCalendar {
		get {
			return !string.IsNullOrEmpty(_Calendar);
		}
	}
	[XmlIgnore]
	[GdmElement(GdmElementFlags.Serialized | GdmElementFlags.Exportable)]
	public string CalendarCode {
		get {
			if (HasCalendar) {
				// Strips the wrapping parentheses in holiday-only mode, so "(US)" gives "US".
				return RunOnlyOnHolidays ? _Calendar.Substring(1, _Calendar.Length - 2) : _Calendar;
			}
			return null;
		}
	}
	[XmlIgnore]
	// ReSharper disable once InconsistentNaming
	public bool RunOnlyOnHolidays {
		get {
			// Derived from the stored calendar string, not from the field. Setting true while no
			// calendar is set stores nothing visible, and the getter keeps returning false.
			return !string.IsNullOrEmpty(_Calendar) && _Calendar.StartsWith("(", StringComparison.Ordinal) && _Calendar.EndsWith(")", StringComparison.Ordinal);
		}
		set {
			// ReSharper disable once InconsistentNaming
			_RunOnlyOnHolidays = value;
			SetCalendar();
		}
	}

	private void SetCalendar() {
		if (string.IsNullOrEmpty(_Calendar)) {
			return;
		}
		// Removes every parenthesis and trims, then rewraps the code if the holiday-only field is
		// set. A value that becomes empty is stored as null.
		_Calendar = _Calendar.Replace("(", String.Empty).Replace(")", String.Empty).Trim();
		if (_Calendar.Length > 0) {
			_Calendar = _RunOnlyOnHolidays ? "(" + _Calendar + ")" : _Calendar;
		}
		else {
			_Calendar = null;
		}
	}

	/// <summary>
	/// Keeps a date whose year is 3 or later; dates in years 1 and 2 become DateTime.MinValue.
	/// </summary>
	private static DateTime FixDateTime(DateTime value) {
		if (value.Year >= 3) {
			return value;
		}
		return DateTime.MinValue;
	}

	public void Reset() {
		_CronExpression = null;
		_StartTime = new DateTime();
		_EndTime = new DateTime();
		_RepeatCount = 0;
		_RepeatInterval = 0;
		_TimeZone = null;
		_DueNext = new DateTime();
		_LastRun = new DateTime();
		_State = null;
		_FinalFireTime = new DateTime();
		_Calendar = null;
		_MisfirePolicy = null;
		// ReSharper disable once InconsistentNaming
		_RunOnlyOnHolidays = false;
	}

	/// <summary>
	/// Pairs each policy key with its display text, building a new array on each call.
	/// </summary>
	public static KeyValuePair<string, string>[] GetMisfirePolicies() {
		var policies = new[] {
							 new KeyValuePair<string, string>("DEFAULT", "Default"),
							 new KeyValuePair<string, string>("DO_NOTHING", "Do nothing"),
							 new KeyValuePair<string, string>("IGNORE_MISFIRE_POLICY", "Ignore misfire policy"),
							 new KeyValuePair<string, string>("FIRE_NOW", "Fire now"),
							 new KeyValuePair<string, string>("FIRE_ONCE_NOW", "Fire once now"),
							 new KeyValuePair<string, string>("RESCHEDULE_NEXT_WITH_EXISTING_COUNT", "Reschedule next with existing count"),
							 new KeyValuePair<string, string>("RESCHEDULE_NEXT_WITH_REMAINING_COUNT", "Reschedule next with remaining count"),
							 new KeyValuePair<string, string>("RESCHEDULE_NOW_WITH_EXISTING_REPEAT_COUNT", "Reschedule now with existing repeat count"),
							 new KeyValuePair<string, string>("RESCHEDULE_NOW_WITH_REMAINING_REPEAT_COUNT", "Reschedule now with remaining repeat count")
						 };
		return policies;
	}

	public override string ToString() {
		return ToString("D");
	}

	/// <summary>
	/// A parseable cron expression is described by CronRule, or as expired. A timer with no
	/// interval or no start gives "Not Scheduled", and a past end time gives "Schedule has
	/// expired". Otherwise the text is built from the interval: 1440 gives "Every 24 hr", 90 gives
	/// "Every 1 hr, 30 min" and 45 gives "Every 45 min". The start date, or the start-to-end
	/// window, is then added.
	/// </summary>
	public string ToString(string format) {
		TimeSpan timespan;
		StringBuilder sb;
		if (!string.IsNullOrEmpty(_CronExpression) && CronRule.CanParse(_CronExpression)) {
			CronRule cronRule = new CronRule(_CronExpression);
			if (!cronRule.HasExpired()) {
				return cronRule.ToString(format);
			}
			return "Schedule has expired";
		}
		if (_RepeatInterval < 1 || _StartTime.IsMinOrMax()) {
			return GetDescription(null, format);
		}
		if (!_EndTime.IsMinOrMax() && _EndTime < DateTime.Now) {
			return _EndTime.IsMinOrMax() ? GetDescription(null, format) : "Schedule has expired";
		}
		timespan = TimeSpan.FromMinutes(_RepeatInterval);
		sb = new StringBuilder(256);
		if (timespan.Days == 1) {
			sb.Append("Every 24 hr");
		}
		else if (timespan.Hours > 0) {
			sb.Append(String.Format("Every {0} hr", timespan.Hours));
			if (timespan.Minutes > 0) {
				sb.Append(String.Format(", {0} min", timespan.Minutes));
			}
		}
		else if (timespan.Minutes > 0) {
			sb.Append(String.Format("Every {0} min", timespan.Minutes));
		}
		if (sb.Length < 1) {
			return sb.ToString();
		}
		if (!_EndTime.IsMinOrMax() && _StartTime < _EndTime) {
			sb.Append(String.Format(", only between {0:dddd, MMMM dd, yyyy 'at' hh:mm:ss tt} and {1:dddd, MMMM dd, yyyy 'at' hh:mm:ss tt}", _StartTime, _EndTime));
		}
		else {
			sb.Append(String.Format(", starting from {0:dddd, MMMM dd, yyyy 'at' hh:mm:ss tt}", _StartTime));
		}
		return sb.ToString();
	}

	/// <summary>
	/// A null timer gives "Not Scheduled"; otherwise the result is the timer's default "D" text.
	/// </summary>
	public static string GetDescription(StandardTimer timer) {
		string description = timer != null ? timer.ToString() : null;
		return description ?? "Not Scheduled";
	}

	public static string GetDescription(StandardTimer timer, string format) {
		return timer == null ? "Not Scheduled" : timer.ToString(format);
	}

	[XmlIgnore]
	public object Tag {
		get { return _Tag; }
		set { _Tag = value; }
	}

	public StandardTimer() { }

	/// <summary>
	/// Assigns through the property setters, so clamping and date conversion apply to constructor
	/// arguments too.
	/// </summary>
	public StandardTimer(string cronExpression) {
		CronExpression = cronExpression;
	}

	/// <summary>
	/// DateTime.MinValue as the end time means the schedule has no end.
	/// </summary>
	public StandardTimer(int repeatInterval, DateTime startTime) : this(repeatInterval, startTime, DateTime.MinValue) { }

	public StandardTimer(int repeatInterval, DateTime startTime, DateTime endTime) {
		RepeatInterval = repeatInterval;
		StartTime = startTime;
		EndTime = endTime;
	}
	
}
#pragma warning restore 1591 
}
