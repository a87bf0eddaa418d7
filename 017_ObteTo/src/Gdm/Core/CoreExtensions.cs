using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace ObteTo.Gdm.Core
{
    /// <summary>
    /// Extension methods shared by the suite: collections, numbers, texts, dates, time zones,
    /// xml nodes, resources and exceptions.
    /// </summary>
    public static partial class CoreExtensions
    {
        #region Collections

        /// <summary>
        /// Swaps the items at the two positions; returns false, leaving the list as it is, when
        /// either index is out of range.
        /// </summary>
        public static bool Swap<T>(this IList<T> list, int fromIndex, int toIndex)
        {
            if (list == null || fromIndex < 0 || toIndex < 0 || fromIndex >= list.Count || toIndex >= list.Count) { return false; }
            if (fromIndex == toIndex) { return true; }
            T item = list[fromIndex];
            list[fromIndex] = list[toIndex];
            list[toIndex] = item;
            return true;
        }

        /// <summary>
        /// The sequence as an array: the same array when it is one already, else a new one. Null
        /// gives an empty array.
        /// </summary>
        public static T[] AsArray<T>(this IEnumerable<T> source) => source == null ? new T[0] : source as T[] ?? source.ToArray();

        /// <summary>
        /// Adds each item to the collection (a set keeps one of each).
        /// </summary>
        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items) { collection.Add(item); }
        }

        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (var item in source) { action(item); }
        }

        /// <summary>
        /// Runs the action on each item in order until the event is handled: Handled is checked
        /// before each item, so the handler that sets it is the last one called.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> source, HandleableEventArgs e, Action<T> action)
        {
            foreach (var item in source)
            {
                if (e != null && e.Handled) { return; }
                action(item);
            }
        }

        /// <summary>
        /// The items in consecutive chunks of size items, in order; the last chunk holds the rest.
        /// </summary>
        public static IEnumerable<IEnumerable<T>> Split<T>(this IEnumerable<T> source, int size)
        {
            if (size < 1) throw new ArgumentOutOfRangeException(nameof(size));
            var chunk = new List<T>(size);
            foreach (var item in source)
            {
                chunk.Add(item);
                if (chunk.Count == size)
                {
                    yield return chunk;
                    chunk = new List<T>(size);
                }
            }
            if (chunk.Count > 0) yield return chunk;
        }

        /// <summary>
        /// Position of the first item that matches, or notFound.
        /// </summary>
        public static int IndexOf<T>(this IEnumerable<T> source, Func<T, bool> predicate, int notFound = -1)
        {
            int index = 0;
            foreach (var item in source)
            {
                if (predicate(item)) { return index; }
                index++;
            }
            return notFound;
        }

        /// <summary>
        /// The distinct selected values of the items that pass the filter, in first-seen order.
        /// </summary>
        public static IEnumerable<TResult> SelectDistinct<T, TResult>(this IEnumerable<T> source, Func<T, TResult> selector, IEqualityComparer<TResult> comparer = null, Func<T, bool> predicate = null)
            => (predicate == null ? source : source.Where(predicate)).Select(selector).Distinct(comparer ?? EqualityComparer<TResult>.Default);

        public static bool EqualsAny<T>(this T value, params T[] values) => values != null && values.Contains(value);
        public static bool EqualsAny<T>(this T value, IEnumerable<T> values) => values != null && values.Contains(value);

        /// <summary>
        /// The table in a data set: its own one, or a new one holding it.
        /// </summary>
        public static DataSet AsDataSet(this DataTable table)
        {
            if (table.DataSet != null) { return table.DataSet; }
            var dataSet = new DataSet();
            dataSet.Tables.Add(table);
            return dataSet;
        }

        #endregion

        #region Numbers

        /// <summary>
        /// True when every bit of flag is set in value.
        /// </summary>
        public static bool HasFlag(this int value, int flag) => (value & flag) == flag;

        public static bool IsBetween<T>(this T value, T min, T max) where T : IComparable<T> => value.CompareTo(min) >= 0 && value.CompareTo(max) <= 0;

        /// <summary>
        /// An int tested against double bounds (inclusive), e.g. an index or a count against 0d and 3.
        /// </summary>
        public static bool IsBetween(this int value, double min, double max) => value >= min && value <= max;

        /// <summary>
        /// NaN and infinities mark a missing number.
        /// </summary>
        public static bool IsMissing(this double value) => double.IsNaN(value) || double.IsInfinity(value);

        /// <summary>
        /// True for int.MinValue or int.MaxValue (a count that ran to a limit).
        /// </summary>
        public static bool IsMinOrMax(this int value) => value == int.MinValue || value == int.MaxValue;

        /// <summary>
        /// The number with its English ordinal suffix: 1st, 2nd, 3rd, 4th, 11th, 22nd...
        /// </summary>
        public static string ToSuffixedString(this int value)
        {
            int n = Math.Abs(value) % 100;
            string suffix = n >= 11 && n <= 13 ? "th" : (n % 10) switch { 1 => "st", 2 => "nd", 3 => "rd", _ => "th" };
            return value.ToString(CultureInfo.InvariantCulture) + suffix;
        }

        #endregion

        #region Strings

        public static int InStr(this string value, string find, bool ignoreCase = false) => Strings.InStr(value, find, ignoreCase);
        public static string Mid(this string value, int start) => Strings.Mid(value, start);
        public static string Mid(this string value, int start, int length) => Strings.Mid(value, start, length);
        public static int Len(this string value) => Strings.Len(value);

        public static int ToInteger(this string value) => CoreGlobals.ParseInteger(value);
        public static int ToInteger(this string value, int defaultValue) => CoreGlobals.ParseInteger(value, defaultValue);

        /// <summary>
        /// The digits at the end of the text ("M12" gives "12"); empty when it ends otherwise.
        /// </summary>
        public static string GetEndingDigits(this string value)
        {
            if (string.IsNullOrEmpty(value)) { return string.Empty; }
            int i = value.Length;
            while (i > 0 && char.IsDigit(value[i - 1])) { i--; }
            return value.Substring(i);
        }

        /// <summary>
        /// The text without any white space.
        /// </summary>
        public static string StripWhitespace(this string value) => value == null ? null : new string(value.Where(c => !char.IsWhiteSpace(c)).ToArray());

        /// <summary>
        /// The letters of the text, in order (empty for null).
        /// </summary>
        public static string GetLetters(this string value) => value == null ? string.Empty : new string(value.Where(char.IsLetter).ToArray());

        /// <summary>
        /// First letter in capitals, the rest as it is.
        /// </summary>
        public static string ToSentenceCase(this string value)
        {
            if (string.IsNullOrEmpty(value)) { return value; }
            int i = 0;
            while (i < value.Length && !char.IsLetter(value[i])) { i++; }
            return i == value.Length ? value : value.Substring(0, i) + char.ToUpper(value[i], CultureInfo.CurrentCulture) + value.Substring(i + 1);
        }

        /// <summary>
        /// Each word starts with a capital and goes on in small letters.
        /// </summary>
        public static string ToTitleCase(this string value) => string.IsNullOrEmpty(value) ? value : CultureInfo.CurrentCulture.TextInfo.ToTitleCase(value.ToLower(CultureInfo.CurrentCulture));

        /// <summary>
        /// Capitals become small letters and small letters capitals.
        /// </summary>
        public static string ToToggleCase(this string value)
            => string.IsNullOrEmpty(value) ? value : new string(value.Select(c => char.IsUpper(c) ? char.ToLower(c, CultureInfo.CurrentCulture) : char.ToUpper(c, CultureInfo.CurrentCulture)).ToArray());

        /// <summary>
        /// Breaks a joined name into words: "BusinessDaily" gives "Business Daily".
        /// </summary>
        public static string AsBrokenWords(this string value)
            => string.IsNullOrEmpty(value) ? value : Regex.Replace(value, @"(?<=[a-z0-9])(?=[A-Z])|(?<=[A-Z])(?=[A-Z][a-z])|(?<=[A-Za-z])(?=[0-9])", " ");

        #endregion

        #region Dates

        public static bool IsMinOrMax(this DateTime value) => value == DateTime.MinValue || value == DateTime.MaxValue;

        /// <summary>
        /// MinValue and MaxValue mark a missing date.
        /// </summary>
        public static bool IsMissing(this DateTime value) => value.IsMinOrMax();

        public static bool IsBetween(this DateTime value, DateTime min, DateTime max) => value >= min && value <= max;

        public static DateTime SetKind(this DateTime value, DateTimeKind kind) => DateTime.SpecifyKind(value, kind);

        public static DateTime ResetTime(this DateTime value) => value.Date;

        /// <summary>
        /// Each value's date, the time of day dropped.
        /// </summary>
        public static IEnumerable<DateTime> ResetTime(this IEnumerable<DateTime> values) => values.Select(value => value.Date);
        public static DateTime ResetSecond(this DateTime value) => new DateTime(value.Year, value.Month, value.Day, value.Hour, value.Minute, 0, value.Kind);
        public static DateTime ResetMillisecond(this DateTime value) => new DateTime(value.Year, value.Month, value.Day, value.Hour, value.Minute, value.Second, value.Kind);

        public static int DaysOfMonth(this DateTime value) => DateTime.DaysInMonth(value.Year, value.Month);
        public static int QuarterOfYear(this DateTime value) => (value.Month - 1) / 3 + 1;

        /// <summary>
        /// The same time on the given date; a day past the month's end is cut to its last day.
        /// </summary>
        public static DateTime SetDate(this DateTime value, int year, int month, int day)
            => new DateTime(year, month, Math.Min(day, DateTime.DaysInMonth(year, month)), value.Hour, value.Minute, value.Second, value.Millisecond, value.Kind);

        public static DateTime SetYear(this DateTime value, int year) => value.SetDate(year, value.Month, value.Day);
        public static DateTime SetMonth(this DateTime value, int month) => value.SetDate(value.Year, month, value.Day);
        public static DateTime SetDay(this DateTime value, int day) => value.SetDate(value.Year, value.Month, day);

        /// <summary>
        /// Moves to the first month of the quarter (1 to 4), keeping the day where the month has it.
        /// </summary>
        public static DateTime SetQuarter(this DateTime value, int quarter) => value.SetMonth((quarter - 1) * 3 + 1);

        /// <summary>
        /// Moves to the same weekday of the given week of the year (weeks start on Sunday, week 1
        /// holds 1 January).
        /// </summary>
        public static DateTime SetWeek(this DateTime value, int week)
            => value.AddDays(7 * (week - DateAndTime.DatePart(DateInterval.WeekOfYear, value, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1)));

        /// <summary>
        /// Moves to the weekday (1 to 7) of the same week; weekday 1 is Sunday and weeks start on
        /// Sunday when sundayFirst, else weekday 1 is Monday and weeks start on Monday.
        /// </summary>
        public static DateTime SetWeekday(this DateTime value, int weekday, bool sundayFirst)
        {
            int current = sundayFirst ? (int)value.DayOfWeek + 1 : ((int)value.DayOfWeek + 6) % 7 + 1;
            return value.AddDays(weekday - current);
        }

        public static DateTime SetTime(this DateTime value, int hour, int minute, int second) => new DateTime(value.Year, value.Month, value.Day, hour, minute, second, value.Kind);
        public static DateTime SetHour(this DateTime value, int hour) => new DateTime(value.Year, value.Month, value.Day, hour, value.Minute, value.Second, value.Millisecond, value.Kind);
        public static DateTime SetMinute(this DateTime value, int minute) => new DateTime(value.Year, value.Month, value.Day, value.Hour, minute, value.Second, value.Millisecond, value.Kind);
        public static DateTime SetSecond(this DateTime value, int second) => new DateTime(value.Year, value.Month, value.Day, value.Hour, value.Minute, second, value.Millisecond, value.Kind);
        public static DateTime SetMillisecond(this DateTime value, int millisecond) => new DateTime(value.Year, value.Month, value.Day, value.Hour, value.Minute, value.Second, millisecond, value.Kind);

        /// <summary>
        /// Midnight of the day.
        /// </summary>
        public static DateTime FirstHourOfDay(this DateTime value) => value.Date;

        /// <summary>
        /// The last hour (23:00) of the day.
        /// </summary>
        public static DateTime LastHourOfDay(this DateTime value) => value.Date.AddHours(23);

        public static DateTime AddWeeks(this DateTime value, int weeks) => value.AddDays(7 * weeks);
        public static DateTime AddQuarters(this DateTime value, int quarters) => value.AddMonths(3 * quarters);
        public static DateTime AddIntervals(this DateTime value, int number, DateInterval interval) => DateAndTime.DateAdd(interval, number, value);

        /// <summary>
        /// Number of whole intervals from MinValue to the date, i.e. the most that can be added to
        /// or taken from a date. Weeks are the Sundays crossed since MinValue (a Monday), counted
        /// here because DateDiff steps back before MinValue to find its week start and throws.
        /// </summary>
        public static long GetTotalIntervals(this DateTime value, DateInterval interval)
            => interval == DateInterval.Week || interval == DateInterval.WeekOfYear
                ? ((value.Date - DateTime.MinValue).Days + 1) / 7
                : DateAndTime.DateDiff(interval, DateTime.MinValue, value);

        /// <summary>
        /// The last such weekday strictly before the date.
        /// </summary>
        public static DateTime PreviousWeekday(this DateTime value, DayOfWeek day)
        {
            int back = ((int)value.DayOfWeek - (int)day + 7) % 7;
            return value.AddDays(-(back == 0 ? 7 : back));
        }

        /// <summary>
        /// The first such weekday strictly after the date.
        /// </summary>
        public static DateTime NextWeekday(this DateTime value, DayOfWeek day)
        {
            int ahead = ((int)day - (int)value.DayOfWeek + 7) % 7;
            return value.AddDays(ahead == 0 ? 7 : ahead);
        }

        /// <summary>
        /// The weekday (Monday to Friday) nearest the date within its month: a Saturday gives the
        /// Friday before and a Sunday the Monday after, unless that leaves the month.
        /// </summary>
        public static DateTime NearestWeekdayOfMonth(this DateTime value)
        {
            switch (value.DayOfWeek)
            {
                case DayOfWeek.Saturday: return value.Day > 1 ? value.AddDays(-1) : value.AddDays(2);
                case DayOfWeek.Sunday: return value.Day < value.DaysOfMonth() ? value.AddDays(1) : value.AddDays(-2);
                default: return value;
            }
        }

        #endregion

        #region Time zones

        public static bool IsLocalTimeZone(this TimeZoneInfo timeZone) => timeZone != null && (timeZone.Id == TimeZoneInfo.Local.Id || timeZone.Equals(TimeZoneInfo.Local));

        /// <summary>
        /// Start, end and shift of the daylight saving time of the year; a zero shift when the
        /// zone keeps none that year.
        /// </summary>
        public static DaylightTime GetDaylightChanges(this TimeZoneInfo timeZone, int year)
        {
            var rule = timeZone.GetAdjustmentRules().FirstOrDefault(r => r.DateStart.Year <= year && r.DateEnd.Year >= year);
            if (rule == null || rule.DaylightDelta == TimeSpan.Zero) { return new DaylightTime(DateTime.MinValue, DateTime.MinValue, TimeSpan.Zero); }
            return new DaylightTime(GetTransition(rule.DaylightTransitionStart, year), GetTransition(rule.DaylightTransitionEnd, year), rule.DaylightDelta);
        }

        static DateTime GetTransition(TimeZoneInfo.TransitionTime transition, int year)
        {
            var time = transition.TimeOfDay.TimeOfDay;
            if (transition.IsFixedDateRule) { return new DateTime(year, transition.Month, Math.Min(transition.Day, DateTime.DaysInMonth(year, transition.Month))) + time; }
            var first = new DateTime(year, transition.Month, 1);
            int day = 1 + ((int)transition.DayOfWeek - (int)first.DayOfWeek + 7) % 7 + (transition.Week - 1) * 7;
            while (day > DateTime.DaysInMonth(year, transition.Month)) { day -= 7; }
            return new DateTime(year, transition.Month, day) + time;
        }

        #endregion

        #region DataTable

        /// <summary>
        /// True when the table has rows.
        /// </summary>
        public static bool HasData(this DataTable table) => table != null && table.Rows.Count > 0;

        /// <summary>
        /// A new table with the same columns holding the rows the filter expression (DataTable.Select
        /// syntax) matches, in table order.
        /// </summary>
        public static DataTable SelectAsTable(this DataTable table, string filter)
        {
            var result = table.Clone();
            foreach (var row in table.Select(filter)) { result.ImportRow(row); }
            return result;
        }

        /// <summary>
        /// The column's values as text (a null value as empty text), once each when distinct.
        /// </summary>
        public static IEnumerable<string> EnumValues(this DataTable table, string column, bool distinct)
        {
            var values = table.Rows.Cast<DataRow>().Select(row => Convert.ToString(row[column], CultureInfo.CurrentCulture));
            return distinct ? values.Distinct() : values;
        }

        /// <summary>
        /// The column's values as T (a null value as default(T)), once each when distinct.
        /// </summary>
        public static IEnumerable<T> GetValues<T>(this DataTable table, string column, bool distinct)
        {
            var values = table.Rows.Cast<DataRow>().Select(row =>
            {
                var value = row[column];
                return value == null || value == DBNull.Value ? default(T) : value is T t ? t : (T)Convert.ChangeType(value, typeof(T), CultureInfo.CurrentCulture);
            });
            return distinct ? values.Distinct() : values;
        }

        #endregion

        #region Xml

        /// <summary>
        /// The attribute's text, or the default when the node has no such attribute.
        /// </summary>
        public static string GetAttributeValue(this XmlNode node, string name, string defaultValue = null)
            => node?.Attributes?[name]?.Value ?? defaultValue;

        public static int GetAttributeValueAsInteger(this XmlNode node, string name, int defaultValue = 0)
        {
            var value = node.GetAttributeValue(name);
            return value == null ? defaultValue : CoreGlobals.ParseInteger(value, defaultValue);
        }

        /// <summary>
        /// Sets (adds or replaces) the attribute; its value is the text of value when one is given.
        /// </summary>
        public static XmlAttribute AddAttribute(this XmlNode node, string name, object value = null)
        {
            var att = node.OwnerDocument.CreateAttribute(name);
            node.Attributes.SetNamedItem(att);
            if (value != null)
                att.Value = value.ToString();
            return att;
        }

        /// <summary>
        /// Sets the attribute only when value is not null.
        /// </summary>
        public static void SetAttributeValue(this XmlNode node, string name, object value)
        {
            if (value != null)
                AddAttribute(node, name, value);
        }

        /// <summary>
        /// Appends a new child element holding the text of value (as a CDATA section with cDataSec).
        /// </summary>
        public static XmlNode AddNode(this XmlNode parent, string name, object value = null, bool cDataSec = false)
        {
            var node = CreateNode(parent, name, value, cDataSec);
            parent.AppendChild(node);
            return node;
        }

        /// <summary>
        /// The same element as AddNode, built in the parent's document but not attached.
        /// </summary>
        public static XmlNode CreateNode(this XmlNode parent, string name, object value = null, bool cDataSec = false)
        {
            var document = parent as XmlDocument ?? parent.OwnerDocument;
            var node = document.CreateElement(name);
            if (value != null)
            {
                if (cDataSec)
                    node.AppendChild(document.CreateCDataSection(value.ToString()));
                else
                    node.InnerText = value.ToString();
            }
            return node;
        }

        #endregion

        #region Resources

        public static string LoadString(this ResourceManager resources, int id) => resources.GetString(id.ToString(CultureInfo.InvariantCulture));
        public static string LoadString(this ResourceManager resources, int id, params object[] args) => string.Format(resources.LoadString(id) ?? string.Empty, args);
        public static string LoadString(this ResourceManager resources, string key) => resources.GetString(key);

        /// <summary>
        /// A text resource, or a binary one read as text in the encoding (UTF-8 by default).
        /// </summary>
        public static string LoadData(this ResourceManager resources, string key, Encoding encoding = null)
        {
            var value = resources.GetObject(key);
            switch (value)
            {
                case string s: return s;
                case byte[] bytes: return (encoding ?? Encoding.UTF8).GetString(bytes);
                case Stream stream: using (var reader = new StreamReader(stream, encoding ?? Encoding.UTF8)) { return reader.ReadToEnd(); }
                default: return value?.ToString();
            }
        }

        public static byte[] LoadBytes(this ResourceManager resources, string key)
        {
            var value = resources.GetObject(key);
            switch (value)
            {
                case byte[] bytes: return bytes;
                case string s: return Encoding.UTF8.GetBytes(s);
                case Stream stream: using (var ms = new MemoryStream()) { stream.CopyTo(ms); return ms.ToArray(); }
                default: return null;
            }
        }

        /// <summary>
        /// A stream resource (null when there is none).
        /// </summary>
        public static UnmanagedMemoryStream LoadStream(this ResourceManager resources, string key) => resources.GetStream(key);

        #endregion

        #region Exceptions

        /// <summary>
        /// The error number of the exception: the Visual Basic number for a VB error
        /// (0x800A....), else its HResult.
        /// </summary>
        public static int GetErrorNo(this Exception exception)
        {
            if (exception == null) { return 0; }
            int hr = exception.HResult;
            return (hr & 0xFFFF0000) == 0x800A0000 ? hr & 0xFFFF : hr;
        }

        /// <summary>
        /// The message of the exception followed by those of its inner exceptions, one a line.
        /// </summary>
        public static string GetFormattedMessage(this Exception exception)
        {
            var sb = new StringBuilder();
            for (var ex = exception; ex != null; ex = ex.InnerException)
            {
                if (sb.Length > 0) { sb.AppendLine(); }
                sb.Append(ex.Message);
            }
            return sb.ToString();
        }

        /// <summary>
        /// The exception's type and message, with the stack trace when asked, down to depth
        /// inner exceptions.
        /// </summary>
        public static string GetFormattedException(this Exception exception, bool includeStackTrace = false, int depth = 1)
        {
            var sb = new StringBuilder();
            for (var ex = exception; ex != null && depth-- > 0; ex = ex.InnerException)
            {
                if (sb.Length > 0) { sb.AppendLine().Append("--> "); }
                sb.Append(ex.GetType().FullName).Append(": ").Append(ex.Message);
                if (includeStackTrace && !string.IsNullOrEmpty(ex.StackTrace)) { sb.AppendLine().Append(ex.StackTrace); }
            }
            return sb.ToString();
        }

        #endregion
    }
}
