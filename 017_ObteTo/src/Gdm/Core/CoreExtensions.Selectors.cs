/*
 * Extension methods that filter and search sequences by a text taken from each item (Like pattern,
 * prefix, suffix), remove items whose texts repeat, build sorted pick lists, split and join
 * strings, convert DateTime arrays and format resource strings. All the prefix and suffix filters
 * go through the private tests below, so a null selected text or a null search text never counts
 * as a match. The Where-based filters are lazy: they run the selector again on each enumeration.
 * The IndexOf variants use the predicate-based IndexOf of this partial class. The date array
 * conversions share Map, which passes MinValue and MaxValue through unchanged because those values
 * mark a missing date.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Resources;

namespace ObteTo.Gdm.Core
{
    public static partial class CoreExtensions
    {
        #region Text filters over a selected name

        static bool IsLike(string value, string pattern, bool ignoreCase) => Strings.Like(value, pattern, ignoreCase);
        /// <summary>
        /// A null value or a null text gives false. The comparison is ordinal, so it does not
        /// depend on the current culture.
        /// </summary>
        static bool IsStartingWith(string value, string text, bool ignoreCase) => value != null && text != null && value.StartsWith(text, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);
        static bool IsEndingWith(string value, string text, bool ignoreCase) => value != null && text != null && value.EndsWith(text, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);

        /// <summary>The items whose selected text matches the Like pattern.</summary>
        public static IEnumerable<T> Like<T>(this IEnumerable<T> source, Func<T, string> selector, string pattern, bool ignoreCase = true) => source.Where(p => IsLike(selector(p), pattern, ignoreCase));
        public static IEnumerable<T> NotLike<T>(this IEnumerable<T> source, Func<T, string> selector, string pattern, bool ignoreCase = true) => source.Where(p => !IsLike(selector(p), pattern, ignoreCase));
        public static IEnumerable<T> StartingWith<T>(this IEnumerable<T> source, Func<T, string> selector, string text, bool ignoreCase = true) => source.Where(p => IsStartingWith(selector(p), text, ignoreCase));
        /// <summary>
        /// Because IsStartingWith is false on null, an item whose selected text is null passes
        /// NotStartingWith: a selector giving null with text "A" keeps the item.
        /// </summary>
        public static IEnumerable<T> NotStartingWith<T>(this IEnumerable<T> source, Func<T, string> selector, string text, bool ignoreCase = true) => source.Where(p => !IsStartingWith(selector(p), text, ignoreCase));
        public static IEnumerable<T> EndingWith<T>(this IEnumerable<T> source, Func<T, string> selector, string text, bool ignoreCase = true) => source.Where(p => IsEndingWith(selector(p), text, ignoreCase));
        public static IEnumerable<T> NotEndingWith<T>(this IEnumerable<T> source, Func<T, string> selector, string text, bool ignoreCase = true) => source.Where(p => !IsEndingWith(selector(p), text, ignoreCase));

        /// <summary>
        /// The position is counted over the enumeration order of the source, and is -1 when no item
        /// matches.
        /// </summary>
        public static int IndexOfLike<T>(this IEnumerable<T> source, Func<T, string> selector, string pattern, bool ignoreCase = true) => source.IndexOf(p => IsLike(selector(p), pattern, ignoreCase));
        public static int IndexOfStartingWith<T>(this IEnumerable<T> source, Func<T, string> selector, string text, bool ignoreCase = true) => source.IndexOf(p => IsStartingWith(selector(p), text, ignoreCase));
        public static int IndexOfEndingWith<T>(this IEnumerable<T> source, Func<T, string> selector, string text, bool ignoreCase = true) => source.IndexOf(p => IsEndingWith(selector(p), text, ignoreCase));

        public static bool ContainsLike<T>(this IEnumerable<T> source, Func<T, string> selector, string pattern, bool ignoreCase = true) => source.Any(p => IsLike(selector(p), pattern, ignoreCase));
        /// <summary>
        /// True when at least one item fails the pattern, which is not the same as "no item
        /// matches". An empty source gives false here, as with all the Contains variants.
        /// </summary>
        public static bool ContainsNotLike<T>(this IEnumerable<T> source, Func<T, string> selector, string pattern, bool ignoreCase = true) => source.Any(p => !IsLike(selector(p), pattern, ignoreCase));
        public static bool ContainsStartingWith<T>(this IEnumerable<T> source, Func<T, string> selector, string text, bool ignoreCase = true) => source.Any(p => IsStartingWith(selector(p), text, ignoreCase));
        public static bool ContainsNotStartingWith<T>(this IEnumerable<T> source, Func<T, string> selector, string text, bool ignoreCase = true) => source.Any(p => !IsStartingWith(selector(p), text, ignoreCase));
        public static bool ContainsEndingWith<T>(this IEnumerable<T> source, Func<T, string> selector, string text, bool ignoreCase = true) => source.Any(p => IsEndingWith(selector(p), text, ignoreCase));
        public static bool ContainsNotEndingWith<T>(this IEnumerable<T> source, Func<T, string> selector, string text, bool ignoreCase = true) => source.Any(p => !IsEndingWith(selector(p), text, ignoreCase));

        /// <summary>
        /// One item per selected text (the first one seen), comparing with or without case.
        /// </summary>
        public static IEnumerable<T> Distinct<T>(this IEnumerable<T> source, Func<T, string> selector, bool ignoreCase)
        {
            // The comparer is chosen once per enumeration, and each enumeration starts with a new
            // set.
            var seen = new HashSet<string>(ignoreCase ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal);
            foreach (var item in source)
            {
                // A null selected text is keyed as empty text, so null and "" count as one text:
                // of two items giving null and "", only the first is yielded.
                if (seen.Add(selector(item) ?? string.Empty)) { yield return item; }
            }
        }

        /// <summary>
        /// The distinct non-empty selected texts, sorted, for pick and auto-complete lists; with
        /// ignoreCase, texts differing only in case count once (the first one seen).
        /// </summary>
        public static string[] QuickList<T>(this IEnumerable<T> source, Func<T, string> selector, bool ignoreCase = false)
            => source.Select(selector).Where(sv => !string.IsNullOrWhiteSpace(sv))
                .Distinct(ignoreCase ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal)
                .OrderBy(sv => sv, StringComparer.OrdinalIgnoreCase).ToArray();

        #endregion

        #region Sequences

        /// <summary>
        /// The same as Any, so an empty source gives false.
        /// </summary>
        public static bool Contains<T>(this IEnumerable<T> source, Func<T, bool> predicate) => source.Any(predicate);

        /// <summary>
        /// An ordinal comparison; with ignoreCase, "abc" matches "ABC".
        /// </summary>
        public static bool Contains(this IEnumerable<string> source, string value, bool ignoreCase)
            => source.Contains(value, ignoreCase ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal);

        /// <summary>
        /// Array.IndexOf uses default equality and gives -1 when the value is absent.
        /// </summary>
        public static int IndexOf<T>(this T[] array, T value) => Array.IndexOf(array, value);

        /// <summary>
        /// Empties every slot of the array (null, 0...), keeping its length.
        /// </summary>
        public static void Clear<T>(this T[] array) => Array.Clear(array, 0, array.Length);

        public static IEnumerable<TKey> GetKeys<TKey, TValue>(this IEnumerable<KeyValuePair<TKey, TValue>> source) => source.Select(p => p.Key);
        public static IEnumerable<TValue> GetValues<TKey, TValue>(this IEnumerable<KeyValuePair<TKey, TValue>> source) => source.Select(p => p.Value);

        /// <summary>
        /// Joins the texts with the separator; RemoveEmptyEntries leaves out the empty ones.
        /// </summary>
        public static string Join(this IEnumerable<string> source, char separator, StringSplitOptions options = StringSplitOptions.None)
            => string.Join(separator.ToString(), options == StringSplitOptions.RemoveEmptyEntries ? source.Where(p => !string.IsNullOrEmpty(p)) : source);

        #endregion

        #region Strings

        /// <summary>
        /// False on a null or empty string, without throwing.
        /// </summary>
        public static bool StartsWith(this string value, char c) => value != null && value.Length > 0 && value[0] == c;
        public static bool EndsWith(this string value, char c) => value != null && value.Length > 0 && value[value.Length - 1] == c;

        public static string Replace(this string value, char find, string replacement, int start, int count) => Strings.Replace(value, find, replacement, start, count);

        /// <summary>
        /// Splits the text at the first separator into the part before and the part after it;
        /// false (the whole text before, nothing after) when there is no separator.
        /// </summary>
        public static bool Split(this string value, char separator, out string left, out string right)
        {
            // A null value gives -1, so it takes the branch for a text without a separator.
            int i = value?.IndexOf(separator) ?? -1;
            if (i < 0)
            {
                // Null becomes empty text, so callers never get a null left part.
                left = value ?? string.Empty;
                right = string.Empty;
                return false;
            }
            // The separator itself is dropped and later separators stay in the right part: "a=b=c"
            // split at '=' gives "a" and "b=c".
            left = value.Substring(0, i);
            // "a=" gives an empty right part but still returns true, which tells it apart from a
            // text with no separator.
            right = value.Substring(i + 1);
            return true;
        }

        #endregion

        #region Dates

        /// <summary>
        /// A February in a leap year gives 29.
        /// </summary>
        public static int DaysInMonth(this DateTime value) => DateTime.DaysInMonth(value.Year, value.Month);

        /// <summary>
        /// A null array gives null. Otherwise a new array is built, so the input is left unchanged.
        /// The marker values are skipped so that conversions neither shift them nor overflow past
        /// the DateTime range.
        /// </summary>
        static DateTime[] Map(DateTime[] values, Func<DateTime, DateTime> convert) => values?.Select(v => v.IsMinOrMax() ? v : convert(v)).ToArray();

        public static DateTime[] ToSerializableTime(this DateTime[] values) => Map(values, CoreGlobals.GetSerializableDateTime);
        public static DateTime[] ToLocalTime(this DateTime[] values) => Map(values, v => v.ToLocalTime());
        public static DateTime[] ToUniversalTime(this DateTime[] values) => Map(values, v => v.ToUniversalTime());
        /// <summary>
        /// SpecifyKind changes only the Kind; the ticks stay the same.
        /// </summary>
        public static DateTime[] ToSpecifiedKind(this DateTime[] values, DateTimeKind kind) => Map(values, v => DateTime.SpecifyKind(v, kind));

        /// <summary>
        /// The same clock instants as times of the zone.
        /// </summary>
        public static DateTime ToTimeZone(this DateTime value, TimeZoneInfo timeZone) => value.IsMinOrMax() || timeZone == null ? value : TimeZoneInfo.ConvertTime(value, timeZone);
        /// <summary>
        /// A null timeZone leaves every value unchanged, because the single-value ToTimeZone
        /// returns it as is.
        /// </summary>
        public static DateTime[] ToTimeZone(this DateTime[] values, TimeZoneInfo timeZone) => Map(values, v => v.ToTimeZone(timeZone));

        /// <summary>
        /// The dates made distinct: a date equal to one before it is moved on by a tick past it, so
        /// sorting by them keeps the order of equal dates. Changes the array itself when inPlace.
        /// </summary>
        public static DateTime[] ToUniqueSequence(this DateTime[] values, bool inPlace)
        {
            if (values == null) { return null; }
            // A shallow Clone is enough, because DateTime is a value type.
            var result = inPlace ? values : (DateTime[])values.Clone();
            // The set holds values after their adjustment, across the whole array.
            var used = new HashSet<DateTime>();
            for (int i = 0; i < result.Length; i++)
            {
                // When Add fails the value is already taken, so it moves on by one tick and tries
                // again. [t, t, t] gives t, t+1, t+2. [t+1, t, t] gives t+1, t, t+2, because the
                // third value skips t+1 as well. The check against MaxValue stops the loop, so a
                // repeated MaxValue stays repeated.
                while (!used.Add(result[i]) && result[i] < DateTime.MaxValue) { result[i] = result[i].AddTicks(1); }
            }
            // When inPlace is true, this is the caller's own array.
            return result;
        }

        #endregion

        #region Resources

        /// <summary>
        /// A missing key makes GetString return null, so the empty format gives empty text.
        /// string.Format throws FormatException when the text refers to more arguments than are
        /// given.
        /// </summary>
        public static string LoadString(this ResourceManager resources, string key, params object[] args) => string.Format(resources.GetString(key) ?? string.Empty, args);

        #endregion
    }
}
