/*
 * Visual Basic style string helpers. Most of them forward to Microsoft.VisualBasic.Strings after
 * turning a null argument into an empty string or an empty result. InStr, InStrRev, Split, Space
 * and StrConv do their own work on the .NET string methods instead. Positions are 1-based and a
 * miss is 0. The only shared state is the compiled e-mail pattern, which IsEmail reads and nothing
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using VB = Microsoft.VisualBasic;

namespace ObteTo.Gdm.Core
{
    /// <summary>
    /// Casing conversions for Strings.StrConv.
    /// </summary>
    public enum StrConvType
    {
        None = 0,
        UpperCase = 1,
        LowerCase = 2,
        ProperCase = 3,
        TitleCase = 4,
        Wide = 5,
        Narrow = 6
    }

    /// <summary>
    /// String helpers in the Visual Basic manner: positions are 1-based, a null string counts as
    /// empty, and comparisons can ignore case.
    /// </summary>
    public static class Strings
    {
        /// <summary>
        /// A null value returns an empty string before the Visual Basic trim, which decides which
        /// characters are removed.
        /// </summary>
        public static string Trim(string value) => value == null ? string.Empty : VB.Strings.Trim(value);
        public static string LTrim(string value) => value == null ? string.Empty : VB.Strings.LTrim(value);
        public static string RTrim(string value) => value == null ? string.Empty : VB.Strings.RTrim(value);

        /// <summary>
        /// Trims every kind of white space (tabs, line breaks...), not only spaces.
        /// </summary>
        public static string TrimWhitespaces(string value) => value == null ? string.Empty : value.Trim();

        public static int Len(string value) => value?.Length ?? 0;

        public static string Mid(string value, int start) => value == null ? string.Empty : VB.Strings.Mid(value, start);
        public static string Mid(string value, int start, int length) => value == null ? string.Empty : VB.Strings.Mid(value, start, length);
        public static string Left(string value, int length) => value == null ? string.Empty : VB.Strings.Left(value, length);
        public static string Right(string value, int length) => value == null ? string.Empty : VB.Strings.Right(value, length);

        /// <summary>
        /// A zero or negative count gives an empty string, where the string constructor would throw
        /// on a negative one.
        /// </summary>
        public static string Space(int number) => new string(' ', Math.Max(0, number));
        public static string LCase(string value) => value == null ? string.Empty : value.ToLower();
        public static string UCase(string value) => value == null ? string.Empty : value.ToUpper();
        public static char Chr(int charCode) => VB.Strings.ChrW(charCode);
        public static int Asc(char value) => value;
        public static int Asc(string value) => VB.Strings.AscW(value);

        /// <summary>
        /// 1-based position of find in value, 0 when absent. An empty find gives 1 (or start).
        /// </summary>
        public static int InStr(string value, string find) => InStr(1, value, find, false);
        public static int InStr(string value, string find, bool ignoreCase) => InStr(1, value, find, ignoreCase);
        public static int InStr(int start, string value, string find) => InStr(start, value, find, false);
        public static int InStr(int start, string value, string find, bool ignoreCase)
        {
            if (start < 1) { throw new ArgumentOutOfRangeException(nameof(start)); }
            value ??= string.Empty;
            // An empty find matches at start while start lies within value, or at 1 on an empty
            // value: InStr(3, "abc", "") gives 3, InStr(4, "abc", "") gives 0.
            if (string.IsNullOrEmpty(find)) { return start <= value.Length || start == 1 ? start : 0; }
            if (start > value.Length) { return 0; }
            // IndexOf searches from the 0-based index start - 1, and the +1 turns a miss (-1) into
            // 0: InStr(3, "abcabc", "bc") searches from index 2, finds index 4 and returns 5.
            // Ignoring case compares with the current culture; otherwise the search is ordinal.
            return value.IndexOf(find, start - 1, ignoreCase ? StringComparison.CurrentCultureIgnoreCase : StringComparison.Ordinal) + 1;
        }

        /// <summary>
        /// 1-based position of the last find in value at or before start (-1: from the end), 0 when absent.
        /// </summary>
        public static int InStrRev(string value, string find, int start = -1, bool ignoreCase = false)
        {
            value ??= string.Empty;
            if (start == -1) { start = value.Length; }
            // After -1 becomes the length, a start outside 1..length returns 0, which covers every
            // call on a null or empty value.
            if (start < 1 || start > value.Length) { return 0; }
            if (string.IsNullOrEmpty(find)) { return start; }
            // A find longer than start cannot end at or before start, so 0 comes back without a
            // search.
            if (find.Length > start) { return 0; }
            // LastIndexOf scans backward from index start - 1 over start characters, the whole
            // prefix: InStrRev("abcabc", "bc", 4) finds index 1 and returns 2, since the match at
            // 5 ends past start.
            return value.LastIndexOf(find, start - 1, start, ignoreCase ? StringComparison.CurrentCultureIgnoreCase : StringComparison.Ordinal) + 1;
        }

        /// <summary>
        /// Replaces find by replacement from position start on, count times (-1: every time); the
        /// result starts at start, as in Visual Basic.
        /// </summary>
        public static string Replace(string expression, string find, string replacement, int start = 1, int count = -1, bool ignoreCase = false)
        {
            if (string.IsNullOrEmpty(expression)) { return string.Empty; }
            // A null replacement deletes each match, and a null result of the Visual Basic call
            // becomes an empty string.
            return VB.Strings.Replace(expression, find, replacement ?? string.Empty, start, count, ignoreCase ? VB.CompareMethod.Text : VB.CompareMethod.Binary) ?? string.Empty;
        }

        /// <summary>
        /// These char overloads pass no ignoreCase, so they compare case-sensitively.
        /// </summary>
        public static string Replace(string expression, char find, char replacement, int start = 1, int count = -1) => Replace(expression, find.ToString(), replacement.ToString(), start, count);
        public static string Replace(string expression, char find, string replacement, int start = 1, int count = -1) => Replace(expression, find.ToString(), replacement, start, count);

        /// <summary>
        /// Splits at every delimiter; a null or empty value gives one empty item.
        /// </summary>
        public static string[] Split(string value, string delimiter = " ") => Split(value, delimiter, StringSplitOptions.None);
        public static string[] Split(string value, string delimiter, StringSplitOptions options)
        {
            // Only RemoveEmptyEntries turns the empty value into an empty array.
            if (string.IsNullOrEmpty(value)) { return options == StringSplitOptions.RemoveEmptyEntries ? new string[0] : new[] { string.Empty }; }
            // An empty delimiter does not split: the whole value comes back as the only item.
            if (string.IsNullOrEmpty(delimiter)) { return new[] { value }; }
            return value.Split(new[] { delimiter }, options);
        }

        public static string Join(IEnumerable<string> values, string delimiter = " ") => values == null ? string.Empty : string.Join(delimiter ?? string.Empty, values);

        /// <summary>
        /// Visual Basic Like: ? one character, * any run, # one digit, [list] and [!list].
        /// </summary>
        public static bool Like(string value, string pattern) => Like(value, pattern, false);
        public static bool Like(string value, string pattern, bool ignoreCase)
            => VB.CompilerServices.Operators.LikeString(value ?? string.Empty, pattern ?? string.Empty, ignoreCase ? VB.CompareMethod.Text : VB.CompareMethod.Binary);

        public static string StrConv(string value, StrConvType conversion)
        {
            if (string.IsNullOrEmpty(value)) { return string.Empty; }
            var culture = CultureInfo.CurrentCulture;
            switch (conversion)
            {
                case StrConvType.UpperCase: return value.ToUpper(culture);
                case StrConvType.LowerCase: return value.ToLower(culture);
                // ProperCase lowers the text first because ToTitleCase leaves words wholly in
                // capitals alone: "NASA ROVER" gives "Nasa Rover" here and stays "NASA ROVER"
                // under TitleCase.
                case StrConvType.ProperCase: return culture.TextInfo.ToTitleCase(value.ToLower(culture));
                case StrConvType.TitleCase: return culture.TextInfo.ToTitleCase(value);
                // Printable ASCII 0x21..0x7E moves up by 0xFEE0 into the full-width forms
                // 0xFF01..0xFF5E ('A', 0x41, becomes 0xFF21), and the space becomes U+3000; Narrow
                // undoes exactly this, and other characters stay.
                case StrConvType.Wide: return new string(value.Select(c => c >= 0x21 && c <= 0x7E ? (char)(c + 0xFEE0) : c == ' ' ? '\u3000' : c).ToArray());
                case StrConvType.Narrow: return new string(value.Select(c => c >= 0xFF01 && c <= 0xFF5E ? (char)(c - 0xFEE0) : c == '\u3000' ? ' ' : c).ToArray());
                default: return value;
            }
        }

        static readonly Regex _Email = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$", RegexOptions.Compiled);

        /// <summary>
        /// Surrounding white space is trimmed before matching, and null or blank text returns
        /// false.
        /// </summary>
        public static bool IsEmail(string value) => !string.IsNullOrWhiteSpace(value) && _Email.IsMatch(value.Trim());
    }
}
