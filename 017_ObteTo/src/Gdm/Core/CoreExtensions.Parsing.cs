using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace ObteTo.Gdm.Core
{
    /// <summary>
    /// Extension forms of the Core helpers (parsing, tests, dates, text, xml) as the upper parts
    /// call them on values.
    /// </summary>
    public static partial class CoreExtensions
    {
        #region Parsing and tests

        public static DateTime ParseDateTime(this object value) => CoreGlobals.ParseDateTime(value);

        public static DateTime ParseDateTime(this object value, DateTime defaultValue) => CoreGlobals.ParseDateTime(value, defaultValue);

        public static int ParseInteger(this object value, int defaultValue = 0) => CoreGlobals.ParseInteger(value, defaultValue);

        /// <summary>
        /// The value read as a date under the named culture (the default culture when no name is
        /// given), or defaultValue.
        /// </summary>
        public static DateTime ParseDateTime(this object value, string cultureName, DateTime defaultValue)
            => CoreGlobals.ParseDateTime(value, string.IsNullOrEmpty(cultureName) ? (IFormatProvider)CoreGlobals.DefaultCulture : CultureInfo.GetCultureInfo(cultureName), defaultValue);

        public static double ParseDouble(this object value) => CoreGlobals.ParseDouble(value);

        public static double ParseDouble(this object value, double defaultValue) => CoreGlobals.ParseDouble(value, defaultValue);

        public static bool ParseBoolean(this object value) => CoreGlobals.ParseBoolean(value);

        public static bool ParseBoolean(this object value, bool defaultValue) => CoreGlobals.ParseBoolean(value, defaultValue);

        public static bool IsNumeric(this object value) => Information.IsNumeric(value);

        public static bool IsDate(this object value) => Information.IsDate(value);

        public static int ComputeId(this string value, bool ignoreCase = false) => CoreGlobals.ComputeId(value, ignoreCase);

        /// <summary>
        /// True when the value equals none of the values.
        /// </summary>
        public static bool EqualsNone<T>(this T value, params T[] values) => !value.EqualsAny(values);

        #endregion

        #region Text

        /// <summary>
        /// The text inside the last open...close pair, e.g. "DF01" of "Daily Feed (DF01)"; empty
        /// when there is none.
        /// </summary>
        public static string GetEnclosed(this string value, char open, char close)
        {
            if (string.IsNullOrEmpty(value)) return string.Empty;
            int start = value.LastIndexOf(open);
            int end = start < 0 ? -1 : value.IndexOf(close, start + 1);
            return end < 0 ? string.Empty : value.Substring(start + 1, end - start - 1).Trim();
        }

        public static int CountOf(this string value, char c) => value == null ? 0 : value.Count(x => x == c);

        public static string LCase(this string value) => Strings.LCase(value);

        public static string UCase(this string value) => Strings.UCase(value);

        public static string TrimWhitespaces(this string value) => Strings.TrimWhitespaces(value);

        public static string ComputeHashToStr(this string value) => CoreGlobals.ComputeHashToStr(value);

        /// <summary>
        /// The text with its first character in lower case (e.g. a type name as an element name).
        /// </summary>
        public static string ToFirstLower(this string value)
            => string.IsNullOrEmpty(value) ? value : char.ToLowerInvariant(value[0]) + value.Substring(1);

        /// <summary>
        /// Visual Basic Like (? * # [list] [!list]) on the text.
        /// </summary>
        public static bool Like(this string value, string pattern, bool ignoreCase = false) => Strings.Like(value, pattern, ignoreCase);

        /// <summary>
        /// The items that match the Like pattern, in order.
        /// </summary>
        public static IEnumerable<string> Like(this IEnumerable<string> source, string pattern, bool ignoreCase = false)
            => source.Where(value => Strings.Like(value, pattern, ignoreCase));

        /// <summary>
        /// The items that start with the text, in order.
        /// </summary>
        public static IEnumerable<string> StartingWith(this IEnumerable<string> source, string value, bool ignoreCase = true) => source.StartingWith(item => item, value, ignoreCase);

        public static bool ContainsStartingWith(this IEnumerable<string> source, string value, bool ignoreCase = true) => source.ContainsStartingWith(item => item, value, ignoreCase);

        /// <summary>
        /// Removes the items that start with the text.
        /// </summary>
        public static void RemoveStartingWith(this CollectionBase<string> source, string value, bool ignoreCase = true) => source.Remove(source.StartingWith(value, ignoreCase));

        public static bool StartsWithDigit(this string value) => !string.IsNullOrEmpty(value) && char.IsDigit(value[0]);

        /// <summary>
        /// Makes every line ending CRLF: lone CR and lone LF become CRLF, existing CRLF pairs stay.
        /// </summary>
        public static string NormalizeNewLine(this string value)
            => value == null ? null : System.Text.RegularExpressions.Regex.Replace(value, "\r\n|\r|\n", "\r\n");

        /// <summary>
        /// Every line ending (CRLF, CR or LF) becomes one space, for a one-line log entry.
        /// </summary>
        public static string ToSingleLine(this string value)
            => value == null ? null : System.Text.RegularExpressions.Regex.Replace(value, "\r\n|\r|\n", " ");

        public static bool IsType<T>(this object value) => value is T;

        private static readonly System.Reflection.PropertyInfo _DoubleBuffered = typeof(System.Windows.Forms.Control).GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

        /// <summary>
        /// Turns the control's (protected) DoubleBuffered on or off, e.g. for a grid that flickers.
        /// </summary>
        public static void SetOptimizedDoubleBuffer(this System.Windows.Forms.Control control, bool value) => _DoubleBuffered.SetValue(control, value, null);

        #endregion

        #region Dates

        /// <summary>
        /// The week of the month the date falls in, counting from 1, weeks starting on the current
        /// culture's first day of the week.
        /// </summary>
        public static int WeekOfMonth(this DateTime value)
        {
            var firstDay = CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
            var first = new DateTime(value.Year, value.Month, 1);
            int offset = ((int)first.DayOfWeek - (int)firstDay + 7) % 7;
            return (value.Day - 1 + offset) / 7 + 1;
        }

        /// <summary>
        /// The week of the year under the current culture's calendar week rule and first day.
        /// </summary>
        public static int WeekOfYear(this DateTime value)
        {
            var format = CultureInfo.CurrentCulture.DateTimeFormat;
            return CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(value, format.CalendarWeekRule, format.FirstDayOfWeek);
        }

        /// <summary>
        /// The same date and time marked as universal time (not converted), so it is written
        /// without a shift.
        /// </summary>
        public static DateTime AsUniversalDate(this DateTime value) => DateTime.SpecifyKind(value, DateTimeKind.Utc);

        /// <summary>
        /// True when some date has a time of day, so the dates need a date-and-time format.
        /// </summary>
        public static bool IsIntraday(this IEnumerable<DateTime> values) => values != null && values.Any(value => value.TimeOfDay != TimeSpan.Zero);

        /// <summary>
        /// True when the date has a time of day.
        /// </summary>
        public static bool IsIntraday(this DateTime value) => value.TimeOfDay != TimeSpan.Zero;

        /// <summary>
        /// Each text read as a date (CoreGlobals.ParseDateTime), e.g. the dates of a JSON array.
        /// </summary>
        public static IEnumerable<DateTime> ToDateTime(this IEnumerable<string> values) => values.Select(value => CoreGlobals.ParseDateTime(value));

        /// <summary>
        /// The dates in the local kind the series store (CoreGlobals.GetLocalDateTime: UTC is
        /// converted, MinValue and MaxValue stay), as the data library does for its own values.
        /// </summary>
        public static DateTime[] ToDeserializableTime(this DateTime[] values) => values.Select(CoreGlobals.GetLocalDateTime).ToArray();

        /// <summary>
        /// True when the version is at least the other version text ("4.4.4").
        /// </summary>
        public static bool IsGreaterThanEqualTo(this Version version, string other) => version != null && version >= new Version(other);

        /// <summary>
        /// True when the version is below the other version text.
        /// </summary>
        public static bool IsLessThan(this Version version, string other) => version != null && version < new Version(other);

        #endregion

        #region DataTable

        public static IEnumerable<string> GetColumnNames(this DataTable table) => table.Columns.Cast<DataColumn>().Select(column => column.ColumnName);

        /// <summary>
        /// Removes every column that no row keeps (keep(column, row) false for all rows).
        /// </summary>
        public static void RemoveColumns(this DataTable table, Func<DataColumn, DataRow, bool> keep)
        {
            foreach (var column in table.Columns.Cast<DataColumn>().Where(column => !table.Rows.Cast<DataRow>().Any(row => keep(column, row))).ToArray())
                table.Columns.Remove(column);
        }

        /// <summary>
        /// True when the row's value in the column is null, DBNull or empty text.
        /// </summary>
        public static bool IsNullOrEmpty(this DataRow row, DataColumn column) => row.IsNull(column) || string.IsNullOrEmpty(Convert.ToString(row[column], CultureInfo.InvariantCulture));

        #endregion

        #region Xml

        /// <summary>
        /// The document the node belongs to (the node itself when it is the document).
        /// </summary>
        public static XmlDocument GetDocument(this XmlNode node) => node as XmlDocument ?? node?.OwnerDocument;

        /// <summary>
        /// The document element of the node's document.
        /// </summary>
        public static XmlNode GetRootNode(this XmlNode node) => node.GetDocument()?.DocumentElement;

        /// <summary>
        /// The text the xpath selects from the node, or the default when it selects nothing.
        /// </summary>
        public static string GetInnerText(this XmlNode node, string xpath, string defaultValue = null)
            => node?.SelectSingleNode(xpath)?.InnerText ?? defaultValue;

        /// <summary>
        /// The attribute read as a boolean, or the default when the node has no such attribute.
        /// </summary>
        public static bool GetAttributeValue(this XmlNode node, string name, bool defaultValue) => node.GetAttributeValueAsBoolean(name, defaultValue);

        /// <summary>
        /// The node's text read as a date, or the default when it is empty or no date.
        /// </summary>
        public static DateTime GetValue(this XmlNode node, DateTime defaultValue)
            => string.IsNullOrWhiteSpace(node?.InnerText) ? defaultValue : CoreGlobals.ParseDateTime(node.InnerText, defaultValue);

        /// <summary>
        /// The text the xpath selects from the node read as a date, or the default.
        /// </summary>
        public static DateTime GetValueAsDateTime(this XmlNode node, string xpath, DateTime defaultValue = default(DateTime))
        {
            var text = node.GetInnerText(xpath);
            return string.IsNullOrWhiteSpace(text) ? defaultValue : CoreGlobals.ParseDateTime(text, defaultValue);
        }

        public static bool GetAttributeValueAsBoolean(this XmlNode node, string name, bool defaultValue = false)
        {
            var value = node.GetAttributeValue(name);
            return value == null ? defaultValue : CoreGlobals.ParseBoolean(value, defaultValue);
        }

        public static DateTime GetAttributeValueAsDateTime(this XmlNode node, string name, DateTime defaultValue = default(DateTime))
        {
            var value = node.GetAttributeValue(name);
            return value == null ? defaultValue : CoreGlobals.ParseDateTime(value, defaultValue);
        }

        /// <summary>
        /// The child element of that name, added when there is none.
        /// </summary>
        public static XmlNode GetOrAddNode(this XmlNode parent, string name) => parent.SelectSingleNode(name) ?? parent.AddNode(name);

        /// <summary>
        /// The element of that name under the node (anywhere below it when descendants is set),
        /// added as a child when there is none.
        /// </summary>
        public static XmlNode AddNodeIfNotFound(this XmlNode parent, string name, bool descendants = false)
            => parent.SelectSingleNode((descendants ? ".//" : string.Empty) + name) ?? parent.AddNode(name);

        /// <summary>
        /// Adds an element under the root of the node's tree: the document element of a document
        /// (in a document with no element yet, the new element becomes the document element), else
        /// the node's topmost element, also when that element is not yet in its document. An element
        /// of that name already there is given back instead.
        /// </summary>
        public static XmlNode AddNodeAtRoot(this XmlNode node, string name)
        {
            var root = node is XmlDocument document ? (XmlNode)document.DocumentElement ?? document : node;
            while (root.ParentNode != null && !(root.ParentNode is XmlDocument))
                root = root.ParentNode;
            return root.GetOrAddNode(name);
        }

        /// <summary>
        /// Removes the prolog of the document: the xml declaration, processing instructions, the
        /// document type and comments before the document element.
        /// </summary>
        public static void RemoveHeaders(this XmlDocument document)
        {
            foreach (var node in document.ChildNodes.Cast<XmlNode>().TakeWhile(n => n.NodeType != XmlNodeType.Element).ToList())
                document.RemoveChild(node);
        }

        #endregion

        #region Compression

        /// <summary>The text compressed and written as Base64 (CoreGlobals.Compress).</summary>
        public static string Compress(this string value) => CoreGlobals.Compress(value);

        /// <summary>The text of Base64 written by Compress.</summary>
        public static string Decompress(this string value) => CoreGlobals.Decompress(value);

        #endregion

        #region Registry

        /// <summary>
        /// The value kept under the name as text, or the default when there is none. Binary data
        /// (as the server list writes its list) is read as UTF-8 text.
        /// </summary>
        public static string GetValueAsString(this Microsoft.Win32.RegistryKey key, string name, string defaultValue)
        {
            var value = key.GetValue(name, defaultValue);
            return value is byte[] bytes ? System.Text.Encoding.UTF8.GetString(bytes) : Convert.ToString(value, CultureInfo.InvariantCulture) ?? defaultValue;
        }

        public static bool GetValueAsBoolean(this Microsoft.Win32.RegistryKey key, string name, bool defaultValue)
            => CoreGlobals.ParseBoolean(key.GetValue(name, defaultValue), defaultValue);

        /// <summary>
        /// The whole number kept under the name; the default when there is none or it lies outside
        /// minValue..maxValue (as the server list reads its timeout).
        /// </summary>
        public static int GetValueAsInteger(this Microsoft.Win32.RegistryKey key, string name, int minValue, int maxValue, int defaultValue)
        {
            int value = CoreGlobals.ParseInteger(key.GetValue(name, defaultValue), defaultValue);
            return value < minValue || value > maxValue ? defaultValue : value;
        }

        /// <summary>
        /// Copies the subkeys (recursively) and then the values of source into destination. Without
        /// overwrite only values missing from the destination are added (names compared ignoring
        /// case) and the default value is left alone. A null key counts as success; false when any
        /// part failed (the rest is still copied).
        /// </summary>
        public static bool CopyRegistry(this Microsoft.Win32.RegistryKey source, Microsoft.Win32.RegistryKey destination, bool overwrite = false)
        {
            if (source == null || destination == null)
                return true;

            bool error = false;
            try
            {
                foreach (var keyName in source.GetSubKeyNames())
                {
                    if (!CopyRegistry(source.OpenSubKey(keyName, false), destination.CreateSubKey(keyName, Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree), overwrite))
                        error = true;
                }
            }
            catch (Exception ex)
            {
                error = true;
                System.Diagnostics.Trace.WriteLine(ex);
            }

            try
            {
                if (overwrite && source.GetValue(null) != null)
                    destination.SetValue(null, source.GetValue(null));

                foreach (string valueName in source.GetValueNames().Where(key => overwrite || !destination.GetValueNames().Contains(key, StringComparer.OrdinalIgnoreCase)))
                    destination.SetValue(valueName, source.GetValue(valueName));
            }
            catch (Exception ex)
            {
                error = true;
                System.Diagnostics.Trace.WriteLine(ex);
            }

            return !error;
        }

        #endregion
    }
}
