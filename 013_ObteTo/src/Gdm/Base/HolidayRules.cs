using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// [For internal use only]
  /// holiday rules, a collection of holiday rules
  /// </summary>
  [Guid("D1B54ABD-259D-4b9d-A0DA-FA6953B09C08")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComDefaultInterface(typeof(_HolidayRules))]
  [Serializable]
  public class HolidayRules : Entities<HolidayRules, HolidayRule>, _HolidayRules
  {
    #region Interface _HolidayRules
    /// <summary>
    /// the enumerator required to implement interface _HolidayRules
    /// </summary>
    IEnumerator _HolidayRules.GetEnumerator()
    {
      return GetEnumerator();
    }
    #endregion
    #region Interface _HolidayRules
    /// <summary>
    /// adds each of the items in rules to this collection, replacing any existing items
    /// </summary>
    void _HolidayRules.FromArray(ref HolidayRule[] rules)
    {
      FromArray(rules);
    }
    #endregion
    #region Interface _HolidayRules
    void _HolidayRules.AddRange(HolidayRules rules)
    {
      AddRange(rules);
    }
    #endregion
    #region Interface _HolidayRules
    void _HolidayRules.InsertRange(int index, HolidayRules rules)
    {
      InsertRange(index, rules);
    }
    #endregion
    #region Interface _HolidayRules
    HolidayRules _HolidayRules.GetRange(int index, int count)
    {
      return new HolidayRules(GetRange(index, count));
    }
    #endregion
    #region ToDataTable
    // DataTable source; This will provide:
    // RuleDate, HolidayName, RuleString, HolidayRuleKind Kind, String Code, String Weekday, HolidayOption Options

    /// <summary>
    /// returns a DataTable with holidays holiday rules for the current year
    /// </summary>
    /// <returns>DataTable</returns>
    public override DataTable ToDataTable()
    {
      return ToDataTable(DateTime.Now.Year);
    }

    /// <summary>
    /// returns a DataTable with holidays holiday rules for the specified year
    /// </summary>
    public DataTable ToDataTable(int year)
    {
      return ToDataTable(year, HolidayRuleOption.None);
    }

    /// <summary>
    /// returns a DataTable with holidays holiday rules for the specified year
    /// </summary>
    public DataTable ToDataTable(int year, HolidayRuleOption options)
    {
      return ToDataTable(year, year, options);
    }

    /// <summary>
    /// returns a DataTable with holidays holiday rules for the specified range of years inclusive
    /// </summary>
    public DataTable ToDataTable(int fromYear, int toYear)
    {
      return ToDataTable(fromYear, toYear, HolidayRuleOption.None);
    }

    /// <summary>
    /// returns a DataTable with holidays holiday rules for the specified range of years inclusive
    /// </summary>
    public DataTable ToDataTable(int fromYear, int toYear, HolidayRuleOption options)
    {
      var dt = new DataTable
               {
                 TableName = "HolidayRules",
                 MinimumCapacity = Count * (toYear - fromYear),
               };

      // Rules are also evaluated for the year before fromYear and the year after toYear, because a
      // rule with an offset or a moved date can land inside the range from a neighbouring year.
      // Only results whose year equals fromYear (or toYear for prev) are kept.
      int next = fromYear - 1;
      int prev = toYear + 1;
      var distinct = new HashSet<DateTime>();

      dt.Columns.Add(new DataColumn("RuleDate", typeof(DateTime)));
      dt.Columns.Add(new DataColumn("HolidayName", typeof(string)));
      dt.Columns.Add(new DataColumn("RuleString", typeof(string)));
      dt.Columns.Add(new DataColumn("Kind", typeof(HolidayRuleKind)));
      dt.Columns.Add(new DataColumn("Code", typeof(string)));
      dt.Columns.Add(new DataColumn("Weekday", typeof(string)));
      dt.Columns.Add(new DataColumn("Options", typeof(HolidayOption)));

      // The order of the three passes decides which rule supplies the row when Distinct drops a
      // repeated date: the earliest pass and the earliest rule in the collection win.
      foreach(var rule in this)
      {
        // getting the "next" and "prev" year might not be necc if rule is easter or easter relative, the dates get kicked out below we may end up
        // with a prob rows when for example running 2008-2009
        var nextDate = rule.GetRuleDate(next, options);
        // A MinValue or MaxValue date means the rule gives no date for that year, so it yields no
        // row.
        if(!nextDate.IsMinOrMax() && nextDate.Year == fromYear)
        {
          DataRow row = null;
          // With Distinct, one HashSet is shared by all three passes, so a date is written once
          // even when several rules or years produce it. Without Distinct every match makes its
          // own row.
          if(options.HasFlag(HolidayRuleOption.Distinct))
          {
            if(distinct.Add(nextDate))
            {
              row = dt.NewRow();
            }
          }
          else
          {
            row = dt.NewRow();
          }
          if(row != null)
          {
            row["RuleDate"] = nextDate;
            // The name is taken for the year that was evaluated (next), not for the year the date
            // falls in.
            row["HolidayName"] = rule.GetHolidayName(next);
            row["RuleString"] = rule.RuleString;
            row["Kind"] = rule.Kind;
            row["Code"] = rule.Code;
            row["Weekday"] = nextDate.DayOfWeek.ToString();
            row["Options"] = rule.Options;
            dt.Rows.Add(row);
          }
        }
      }
      // The middle pass keeps every valid date for each year in the range and does not check the
      // resulting year. A date that a rule pushes outside the range is still added here.
      for(int year = fromYear; year <= toYear; year++)
      {
        foreach(var rule in this)
        {
          var date = rule.GetRuleDate(year, options);
          if(!date.IsMinOrMax())
          {
            DataRow row = null;
            if(options.HasFlag(HolidayRuleOption.Distinct))
            {
              if(distinct.Add(date))
              {
                row = dt.NewRow();
              }
            }
            else
            {
              row = dt.NewRow();
            }
            if(row != null)
            {
              row["RuleDate"] = date;
              row["HolidayName"] = rule.GetHolidayName(year);
              row["RuleString"] = rule.RuleString;
              row["Kind"] = rule.Kind;
              row["Code"] = rule.Code;
              row["Weekday"] = date.DayOfWeek.ToString();
              row["Options"] = rule.Options;
              dt.Rows.Add(row);
            }
          }
        }
      }
      foreach(var rule in this)
      {
        var prevDate = rule.GetRuleDate(prev, options);
        if(!prevDate.IsMinOrMax() && prevDate.Year == toYear)
        {
          DataRow row = null;
          if(options.HasFlag(HolidayRuleOption.Distinct))
          {
            if(distinct.Add(prevDate))
            {
              row = dt.NewRow();
            }
          }
          else
          {
            row = dt.NewRow();
          }
          if(row != null)
          {
            row["RuleDate"] = prevDate;
            row["HolidayName"] = rule.GetHolidayName(prev);
            row["RuleString"] = rule.RuleString;
            row["Kind"] = rule.Kind;
            row["Code"] = rule.Code;
            row["Weekday"] = prevDate.DayOfWeek.ToString();
            row["Options"] = rule.Options;
            dt.Rows.Add(row);
          }
        }
      }

      return dt;
    }
    #endregion
    #region ToDataSet
    /// <summary>
    /// returns a DataSet with holidays holiday rules for the current year
    /// </summary>
    public override DataSet ToDataSet()
    {
      return ToDataSet(DateTime.Now.Year, HolidayRuleOption.None);
    }

    /// <summary>
    /// returns a DataSet with holidays holiday rules for the specified year
    /// </summary>
    public DataSet ToDataSet(int year)
    {
      return ToDataSet(year, HolidayRuleOption.None);
    }

    /// <summary>
    /// returns a DataSet with holidays holiday rules for the specified year
    /// </summary>
    public DataSet ToDataSet(int year, HolidayRuleOption options)
    {
      return ToDataSet(year, year, options);
    }

    /// <summary>
    /// returns a DataSet with holidays holiday rules for the specified range of years inclusive
    /// </summary>
    public DataSet ToDataSet(int fromYear, int toYear)
    {
      return ToDataSet(fromYear, toYear, HolidayRuleOption.None);
    }

    /// <summary>
    /// returns a DataSet with holidays holiday rules for the specified range of years inclusive
    /// </summary>
    public DataSet ToDataSet(int fromYear, int toYear, HolidayRuleOption options)
    {
      return ToDataTable(fromYear, toYear, options).AsDataSet();
    }
    #endregion
    #region Compare
    /// <summary>
    /// Rules are ordered by their date with range and repeats ignored, so rules that only apply in
    /// some years still sort by where they fall in the year.
    /// </summary>
    protected override int Compare(HolidayRule x, HolidayRule y)
    {
      var n = x.GetRuleDate(HolidayRuleOption.IgnoreRange | HolidayRuleOption.IgnoreRepeats);
      var m = y.GetRuleDate(HolidayRuleOption.IgnoreRange | HolidayRuleOption.IgnoreRepeats);
      return n.CompareTo(m);
    }
    #endregion
    #region FromText
    /// <summary>
    /// parses the specified text into holiday rules
    /// </summary>
    public void FromText(string text, string delimiter = ";")
    {
      FromArray(Strings.Split(GetRules(text), delimiter).Where(sv => HolidayRule.IsSupported(Strings.Trim(sv))).Select(rv => new HolidayRule(rv)));
    }

    static string GetRules(string text)
    {
      // When the text contains commas, only the part after the last comma is parsed as rules. For
      // example "x,a;b" parses as "a;b".
      if(Strings.InStr(text, ",") > 0)
      {
        var rules = Strings.Split(text, ",");
        text = rules[rules.Length - 1];
      }
      return text;
    }

    public string ToText(string delimiter)
    {
      var builder = new StringBuilder(1024);
      foreach(var rule in this)
      {
        var s = Strings.Trim(rule.RuleString);
        if(!string.IsNullOrEmpty(s))
        {
          builder.Append(s + delimiter);
        }
      }
      if(builder.Length > 0)
      {
        // Drops the trailing delimiter. Only one character is removed, so this is exact only for a
        // one-character delimiter.
        builder.Length -= 1;
      }
      return builder.ToString();
    }
    #endregion
    #region Find|Combine|Consolidate
    public HolidayRule Find(string code)
    {
      return Find(code, FindByMethod.Code);
    }

    public override HolidayRule Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
    {
      // Whatever findBy or excludeId say, this matches on Code alone, and the first match wins.
      return this.FirstOrDefault(p => string.Compare(p.Code, Convert.ToString(expression), ignoreCase) == 0);
    }

    /// <summary>
    /// returns a consolidated version of the rule specified by calling Consolidate(rules, HolidayRuleOption.None)
    /// </summary>
    public HolidayRules Combine(string rules)
    {
      return Combine(rules, HolidayRuleOption.None);
    }

    /// <summary>
    /// returns a consolidated version of the rule specified by calling Consolidate(rules, options)
    /// </summary>
    public HolidayRules Combine(string rules, HolidayRuleOption options)
    {
      return Combine((HolidayRules)new HolidayRules(rules, ";"), options);
    }

    /// <summary>
    /// returns a consolidated version of the rule specified by calling Consolidate(rules, HolidayRuleOption.None)
    /// </summary>
    public HolidayRules Combine(IEnumerable<HolidayRule> rules)
    {
      return Combine(rules, HolidayRuleOption.None);
    }

    /// <summary>
    /// returns a consolidated version of the rule specified by calling Consolidate(rules, options)
    /// </summary>
    public HolidayRules Combine(IEnumerable<HolidayRule> rules, HolidayRuleOption options)
    {
      // Duplicates are found by comparing RuleString, ignoring case. Rules from this collection
      // come first, so they win over equal rules passed in.
      var set = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
      var list = new HolidayRules(30);
      list.AddRange(this.Where(rule => set.Add(rule.RuleString)));
      list.AddRange(rules.Where(rule => set.Add(rule.RuleString)));
      return Consolidate(list, options);
    }

    /// <summary>
    /// calls Consolidate(this, HolidayRuleOption.None)
    /// </summary>
    public HolidayRules Consolidate()
    {
      return Consolidate(this, HolidayRuleOption.None);
    }

    /// <summary>
    /// Consolidate(this, options)
    /// </summary>
    public HolidayRules Consolidate(HolidayRuleOption options)
    {
      return Consolidate(this, options);
    }

    /// <summary>
    /// calls Consolidate(rules, HolidayRuleOption.None)
    /// </summary>
    public static HolidayRules Consolidate(string rules)
    {
      return Consolidate((HolidayRules)new HolidayRules(rules, ";"), HolidayRuleOption.None);
    }

    /// <summary>
    /// calls Consolidate(rules, options)
    /// </summary>
    public static HolidayRules Consolidate(string rules, HolidayRuleOption options)
    {
      return Consolidate((HolidayRules)new HolidayRules(rules, ";"), options);
    }

    /// <summary>
    /// calls Consolidate(rules, HolidayRuleOption.None)
    /// </summary>
    public static HolidayRules Consolidate(IEnumerable<HolidayRule> rules)
    {
      return Consolidate(rules, HolidayRuleOption.None);
    }

    /// <summary>
    /// attempts to consolidate collection of holiday rules passed into a minimal number of rules
    /// </summary>
    public static HolidayRules Consolidate(IEnumerable<HolidayRule> rules, HolidayRuleOption options)
    {
      // Rules are grouped by their RuleString with the valid range reset, so rules that differ
      // only in ValidFrom, ValidTo or Repeats land in one group and get merged.
      var map = new Dictionary<string, List<HolidayRule>>();
      var list = new HolidayRules(rules);
      var retVal = new HolidayRules();

      foreach(var rule in list)
      {
        // The grouping key is built from a clone so that ResetRange does not change the rule in
        // the input. The original rule is what gets stored.
        var clone = rule.Clone();
        clone.ResetRange();
        if(!map.ContainsKey(clone.RuleString))
        {
          map.Add(clone.RuleString, new List<HolidayRule>());
        }
        map[clone.RuleString].Add(rule);
      }

      foreach(var pair in map)
      {
        // A group holding a single rule is passed through as it is, and only groups of two or more
        // are merged.
        retVal.AddRange(pair.Value.Count > 1 ? Consolidate(pair.Value, options) : pair.Value);
      }

      // If merging did not give fewer or equal rules, the unmerged copy of the input is returned
      // instead.
      return retVal.Count <= list.Count ? retVal : list;
    }

    /// <summary>
    /// internal method used by method HolidayRules.Consolidate
    /// </summary>
    static List<HolidayRule> Consolidate(List<HolidayRule> list, HolidayRuleOption options)
    {
      var retVal = new List<HolidayRule>();
      var set = new HashSet<int>();
      bool indefinitely = false; // any rule describing endless repeating

      // create a collection of unique years
      foreach(var rule in list)
      {
        // Any rule that runs through years 1 to 9999 with Repeats 1 covers every year, so no year
        // set is needed.
        if(rule.ValidFrom <= 1 && rule.ValidTo >= 9999 && rule.Repeats == 1)
        {
          indefinitely = true;
        }
        if(indefinitely)
        {
          break;
        }
        // Every year a rule covers is collected. For example, 2000 to 2006 with Repeats 3 adds
        // 2000, 2003 and 2006. Repeats must be positive or this loop never ends.
        for(int i = rule.ValidFrom; i <= rule.ValidTo; i += rule.Repeats)
        {
          set.Add(i);
        }
      }

      if(indefinitely)
      {
        // The first rule of the group stands in for all of them. ResetRange is called on a clone
        // of it, so the caller's rule is left as it is.
        var rule = list[0].Clone();
        rule.ResetRange();
        retVal.Add(rule);
      }
      else
      {
        var sorted = new List<int>(set.ToArray());
        var seq = new List<int>(sorted.Count);
        // All rules built for this group start from a clone of the first rule, so only their range
        // fields differ.
        var rule = list[0].Clone();
        int rep = 0;

        sorted.Sort();

        // example:
        // 1,2,3,7,89
        // int rep
        // produces the int sequences 1=>3, 7, and 89

        foreach(var current in sorted)
        {
          if(seq.Count == 0)
          {
            seq.Add(current);
          }
          else
          {
            // The step of a run is set by its first two years and then must stay the same. For
            // example, 1,2,3,7,89 gives 1 to 3 with step 1, then 7, then 89.
            if(rep == 0)
            {
              rep = current - seq.Last();
            }
            // for a holiday rule, a repeat longer than HolidayRule.MaxRepeat is not allowed
            if(rep > HolidayRule.MaxRepeat)
            {
              // A gap larger than MaxRepeat cannot be a step. Setting rep to 0 makes the check
              // below fail, so the run ends.
              rep = 0;
            }
            if(seq.Last() + rep == current)
            {
              seq.Add(current);
            }
            else
            {
              retVal.Add(CreateRule(rule, seq, rep, options));
              seq.Clear();
              seq.Add(current);
              rep = 0;
            }
          }
        }
        // Closes the last run that is still open.
        if(seq.Count > 0)
        {
          retVal.Add(CreateRule(rule, seq, rep, options));
        }
      }

      return retVal;
    }

    static HolidayRule CreateRule(HolidayRule rule, List<int> sequence, int repeat, HolidayRuleOption options)
    {
      var retVal = rule.Clone();

      retVal.ResetRange(); // throw away

      // A single year becomes a one-year rule with Repeats 1, because any repeat value would mean
      // nothing there.
      if(sequence.Count == 1)
      {
        retVal.ValidFrom = sequence.First();
        retVal.ValidTo = retVal.ValidFrom;
        retVal.Repeats = 1;
      }
      else
      {
        retVal.ValidFrom = sequence.First();
        retVal.ValidTo = sequence.Last();
        retVal.Repeats = repeat;
      }
      return retVal;
    }
    #endregion
    #region IsHoliday|IsNotHoliday
    /// <summary>
    /// A cache of the sorted holiday dates for one year, so repeated lookups in the same year skip
    /// recalculating. It is not refreshed when the rules change. Year 0 never matches a real
    /// DateTime, so the first call always fills it.
    /// </summary>
    int _RecentHolidayYear;
    DateTime[] _RecentHolidays = new DateTime[] { };

    internal bool IsNotHoliday(DateTime value)
    {
      return !IsHoliday(value);
    }

    internal bool IsHoliday(DateTime value)
    {
      if(_RecentHolidayYear == value.Year)
      {
        // BinarySearch works here because GetRuleDates returns a sorted array. Dates are compared
        // with the time cut off.
        return Array.BinarySearch(_RecentHolidays, value.Date) > -1;
      }
      _RecentHolidayYear = value.Year;
      _RecentHolidays = GetRuleDates(_RecentHolidayYear);
      return Array.BinarySearch(_RecentHolidays, value.Date) > -1;
    }
    #endregion
    #region GetRuleDates(s)/GetHolidayList(s)
    public DateTime[] GetRuleDates(int year)
    {
      return GetRuleDates(year, year);
    }

    public DateTime[] GetRuleDates(int year, HolidayRuleOption options)
    {
      return GetRuleDates(year, year, options);
    }

    public DateTime[] GetRuleDates(int fromYear, int toYear)
    {
      return GetRuleDates(fromYear, toYear, HolidayRuleOption.None);
    }

    public DateTime[] GetRuleDates(int fromYear, int toYear, HolidayRuleOption options)
    {
      var al = new ArrayList(30);
      int next = fromYear - 1, prev = toYear + 1;
      var set = new HashSet<DateTime>();

      // Rules marked Fake are left out unless IgnoreOptions is given.
      foreach(var r in this.Where(p => options.HasFlag(HolidayRuleOption.IgnoreOptions) || !p.Options.HasFlag(HolidayOption.Fake)))
      {
        var d = r.GetRuleDate(next, options);
        if(!d.IsMinOrMax() && d.Year == fromYear)
        {
          if(options.HasFlag(HolidayRuleOption.Distinct))
          {
            if(set.Add(d))
            {
              al.Add(d);
            }
          }
          else
          {
            al.Add(d);
          }
        }
      }
      for(int year = fromYear; year <= toYear; year++)
      {
        foreach(var r in this.Where(p => options.HasFlag(HolidayRuleOption.IgnoreOptions) || !p.Options.HasFlag(HolidayOption.Fake)))
        {
          var d = r.GetRuleDate(year, options);
          if(!d.IsMinOrMax())
          {
            if(options.HasFlag(HolidayRuleOption.Distinct))
            {
              if(set.Add(d))
              {
                al.Add(d);
              }
            }
            else
            {
              al.Add(d);
            }
          }
        }
      }
      foreach(var r in this.Where(p => options.HasFlag(HolidayRuleOption.IgnoreOptions) || !p.Options.HasFlag(HolidayOption.Fake)))
      {
        var d = r.GetRuleDate(prev, options);
        if(!d.IsMinOrMax() && d.Year == toYear)
        {
          if(options.HasFlag(HolidayRuleOption.Distinct))
          {
            if(set.Add(d))
            {
              al.Add(d);
            }
          }
          else
          {
            al.Add(d);
          }
        }
      }
      // Sorting is needed for the binary search in IsHoliday. Without Distinct the result may hold
      // the same date more than once.
      al.Sort();
      return (DateTime[])al.ToArray(typeof(DateTime));
    }

    public SortedDictionary<DateTime, string> GetHolidayList(int year)
    {
      return GetHolidayList(year, year);
    }

    public SortedDictionary<DateTime, string> GetHolidayList(int year, HolidayRuleOption options)
    {
      return GetHolidayList(year, year, options);
    }

    public SortedDictionary<DateTime, string> GetHolidayList(int fromYear, int toYear)
    {
      return GetHolidayList(fromYear, toYear, HolidayRuleOption.None);
    }

    public SortedDictionary<DateTime, string> GetHolidayList(int fromYear, int toYear, HolidayRuleOption options)
    {
      var sd = new SortedDictionary<DateTime, string>();
      int next = fromYear - 1, prev = toYear + 1;
      var set = new HashSet<DateTime>();

      foreach(var r in this.Where(p => options.HasFlag(HolidayRuleOption.IgnoreOptions) || !p.Options.HasFlag(HolidayOption.Fake)))
      {
        var d = r.GetRuleDate(next, options);
        // A SortedDictionary cannot hold a key twice, so dates here are always made unique. The
        // first rule that yields a date names it, and IgnoreOptions-free runs skip Fake rules.
        if(!d.IsMinOrMax() && d.Year == fromYear && set.Add(d))
        {
          sd.Add(d, r.GetHolidayName(next, options));
        }
      }
      for(int year = fromYear; year <= toYear; year++)
      {
        foreach(var r in this.Where(p => options.HasFlag(HolidayRuleOption.IgnoreOptions) || !p.Options.HasFlag(HolidayOption.Fake)))
        {
          var d = r.GetRuleDate(year, options);
          if(!d.IsMinOrMax() && set.Add(d))
          {
            sd.Add(d, r.GetHolidayName(year, options));
          }
        }
      }
      foreach(var r in this.Where(p => options.HasFlag(HolidayRuleOption.IgnoreOptions) || !p.Options.HasFlag(HolidayOption.Fake)))
      {
        var d = r.GetRuleDate(prev, options);
        if(!d.IsMinOrMax() && d.Year == toYear && set.Add(d))
        {
          sd.Add(d, r.GetHolidayName(prev, options));
        }
      }
      return sd;
    }

    public DateTime[] GetRuleDates(DateTime from, DateTime to)
    {
      return GetRuleDates(from, to, HolidayRuleOption.None);
    }

    public DateTime[] GetRuleDates(DateTime from, DateTime to, HolidayRuleOption options)
    {
      var al = new ArrayList(30);
      var ht = new HashSet<DateTime>();
      // Each calendar year the range touches is evaluated, and IsBetween then trims dates outside
      // from and to. Dates are always made unique here, whatever the options say.
      for(int year = from.Year; year <= to.Year; year++)
      {
        foreach(var r in this.Where(p => options.HasFlag(HolidayRuleOption.IgnoreOptions) || !p.Options.HasFlag(HolidayOption.Fake)))
        {
          var d = r.GetRuleDate(year, options);
          if(!d.IsMinOrMax() && d.IsBetween(from, to) && ht.Add(d))
            al.Add(d);
        }
      }
      al.Sort();
      return (DateTime[])al.ToArray(typeof(DateTime));
    }

    public SortedDictionary<DateTime, string> GetHolidayList(DateTime from, DateTime to)
    {
      return GetHolidayList(from, to, HolidayRuleOption.None);
    }

    public SortedDictionary<DateTime, string> GetHolidayList(DateTime from, DateTime to, HolidayRuleOption options)
    {
      var sd = new SortedDictionary<DateTime, string>();
      var ht = new HashSet<DateTime>();
      for(int year = from.Year; year <= to.Year; year++)
      {
        foreach(var r in this.Where(p => options.HasFlag(HolidayRuleOption.IgnoreOptions) || !p.Options.HasFlag(HolidayOption.Fake)))
        {
          var d = r.GetRuleDate(year, options);
          if(!d.IsMinOrMax() && d.IsBetween(from, to) && ht.Add(d))
          {
            sd.Add(d, r.GetHolidayName(year, options));
          }
        }
      }
      return sd;
    }

    public string ToString(string delimiter)
    {
      return ToText(delimiter);
    }
    #endregion
    #region .ctor
    public HolidayRules() : base(10){ }
    public HolidayRules(int capacity) : base(capacity){ }
    public HolidayRules(IEnumerable<HolidayRule> rules) : base(rules){ }
    public HolidayRules(IEnumerable<string> rules) : base(rules.Select(rule => new HolidayRule(rule))){ }
    public HolidayRules(string text, string delimiter = ";")
    {
      FromText(text, delimiter);
    }
    #endregion
    #region Interface _HolidayRules
    /// <summary>
    /// returns an array of the current items in this collection instance
    /// </summary>
    HolidayRule[] _HolidayRules.ToArray()
    {
      return base.ToArray();
    }

    /// <summary>
    /// swaps two items with indexes fromIndex and toIndex
    /// </summary>
    bool _HolidayRules.Swap(int fromIndex, int toIndex)
    {
      return Swap(fromIndex, toIndex);
    }

    /// <summary>
    /// removes a range of items
    /// </summary>
    void _HolidayRules.RemoveRange(int index, int count)
    {
      RemoveRange(index, count);
    }

    /// <summary>
    /// reverses the order of the items
    /// </summary>
    void _HolidayRules.Reverse()
    {
      Reverse();
    }

    /// <summary>
    /// reverses the order of the items within a range
    /// </summary>
    void _HolidayRules.ReverseRange(int index, int count)
    {
      ReverseRange(index, count);
    }

    /// <summary>
    /// removes the specified holiday rule
    /// </summary>
    void _HolidayRules.Remove(HolidayRule rule)
    {
      Remove(rule);
    }
    #endregion
  }
}
