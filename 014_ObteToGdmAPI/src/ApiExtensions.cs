using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
	/// <summary>
	/// The helpers this part calls as extension methods that Core and Base lack in that form:
	/// formatting and parsing, XML/JSON forms of the Base globals, text, version and registry
	/// readers. Internal, so parts that see both this one and Core/Base get no second candidate.
	/// </summary>
	internal static class ApiExtensions
	{
		#region Dates, numbers and text (Core and Base globals)

		public static string FormatBoolean(this bool value, string style = "") => CoreGlobals.FormatBoolean(value, style);
		public static string FormatInteger(this int value, string style = "") => CoreGlobals.FormatInteger(value, style);
		public static string FormatDouble(this double value, string style = "") => CoreGlobals.FormatDouble(value, style);
		public static string FormatDateTime(this DateTime value, string style = "") => CoreGlobals.FormatDateTime(value, style);

		/// <summary>
		/// The text read as the base type and formatted with the style; other types keep the text.
		/// </summary>
		public static string FormatValue(this string value, BaseType type, string style = "")
		{
			switch (type)
			{
				case BaseType.Boolean:
				case BaseType.StaticBoolean:
					return CoreGlobals.FormatBoolean(CoreGlobals.ParseBoolean(value), style);
				case BaseType.Numeric:
				case BaseType.Price:
				case BaseType.StaticNumeric:
				case BaseType.StaticPrice:
					return CoreGlobals.FormatDouble(CoreGlobals.ParseDouble(value), style);
				case BaseType.DateTime:
				case BaseType.StaticDateTime:
					return CoreGlobals.FormatDateTime(CoreGlobals.ParseDateTime(value), style);
				default:
					return value ?? string.Empty;
			}
		}

		public static int ParseInteger(this string value, IFormatProvider provider) => CoreGlobals.ParseInteger(value, provider);
		public static double ParseDouble(this string value, IFormatProvider provider) => CoreGlobals.ParseDouble(value, provider);

		public static string LCase(this string value) => Strings.LCase(value);

		public static string ConvertToXml<T>(this T value) => BaseGlobals.ConvertToXml(value);
		public static T ConvertFromXml<T>(this string xml) => BaseGlobals.ConvertFromXml<T>(xml);
		public static string ConvertToJson<T>(this T value) => BaseGlobals.ConvertToJson(value);
		public static T ConvertFromJson<T>(this string json) => BaseGlobals.ConvertFromJson<T>(json);

		#endregion

		#region Text

		public static bool EqualsAny(this string value, string[] values, bool ignoreCase)
			=> values.Any(v => string.Equals(value, v, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal));

		public static bool EqualsNone(this string value, bool ignoreCase, params string[] values) => !value.EqualsAny(values, ignoreCase);

		/// <summary>
		/// Visual Basic Like (? * # [list] [!list]).
		/// </summary>
		public static bool Like(this string value, string pattern, bool ignoreCase = false) => Strings.Like(value, pattern, ignoreCase);

		public static bool Like(this string value, Regex matcher) => matcher.IsMatch(value ?? string.Empty);

		/// <summary>
		/// The Like pattern as a whole-text regular expression.
		/// </summary>
		public static Regex GetLikeRegex(this string pattern, bool ignoreCase)
		{
			var sb = new StringBuilder("^");
			pattern = pattern ?? string.Empty;
			for (int i = 0; i < pattern.Length; i++)
			{
				char c = pattern[i];
				int end;
				if (c == '*') sb.Append(".*");
				else if (c == '?') sb.Append('.');
				else if (c == '#') sb.Append("[0-9]");
				else if (c == '[' && (end = pattern.IndexOf(']', i + 1)) > i)
				{
					string list = pattern.Substring(i + 1, end - i - 1);
					bool negate = list.StartsWith("!");
					sb.Append('[').Append(negate ? "^" : string.Empty).Append((negate ? list.Substring(1) : list).Replace("\\", "\\\\")).Append(']');
					i = end;
				}
				else sb.Append(Regex.Escape(c.ToString()));
			}
			sb.Append('$');
			return new Regex(sb.ToString(), ignoreCase ? RegexOptions.IgnoreCase | RegexOptions.CultureInvariant : RegexOptions.None);
		}

		#endregion

		#region Versions, events, exceptions

		public static bool IsGreaterThanEqualTo(this Version version, string other) => version != null && version >= new Version(other);
		public static bool IsLessThan(this Version version, string other) => version != null && version < new Version(other);

		/// <summary>
		/// Calls the action for each item of a snapshot, stopping once the event is cancelled or
		/// handled.
		/// </summary>
		public static void ForEach<T>(this IEnumerable<T> source, EventArgs e, Action<T> action)
		{
			foreach (T item in source.ToArray())
			{
				if ((e as CancelEventArgs)?.Cancel == true || (e as HandledEventArgs)?.Handled == true) break;
				action(item);
			}
		}

		/// <summary>
		/// The message of the exception and of each inner one, one a line.
		/// </summary>
		public static string GetAllMessages(this ExceptionEventArgs exception)
		{
			var sb = new StringBuilder(exception.Message);
			for (Exception inner = exception.InnerException; inner != null; inner = inner.InnerException)
				sb.AppendLine().Append(inner.Message);
			return sb.ToString();
		}

		#endregion

		#region Collections and tables

		public static void AddRange<T>(this HashSet<T> set, IEnumerable<T> values) => set.UnionWith(values);
		public static void RemoveRange<T>(this HashSet<T> set, IEnumerable<T> values) => set.ExceptWith(values);

		/// <summary>
		/// A new row of the table holding the values, not yet added to it.
		/// </summary>
		public static System.Data.DataRow NewRow(this System.Data.DataTable table, object[] values)
		{
			System.Data.DataRow row = table.NewRow();
			row.ItemArray = values;
			return row;
		}

		#endregion

		#region Registry

		public static string GetValueAsString(this RegistryKey key, string name, string defaultValue)
			=> Convert.ToString(key.GetValue(name, defaultValue), CultureInfo.InvariantCulture) ?? defaultValue;

		public static bool GetValueAsBoolean(this RegistryKey key, string name, bool defaultValue)
			=> CoreGlobals.ParseBoolean(key.GetValue(name, defaultValue), defaultValue);

		/// <summary>
		/// The whole number kept under the name, held within minValue..maxValue; defaultValue when
		/// there is none.
		/// </summary>
		public static int GetValueAsInteger(this RegistryKey key, string name, int minValue, int maxValue, int defaultValue)
			=> Math.Min(maxValue, Math.Max(minValue, CoreGlobals.ParseInteger(key.GetValue(name, defaultValue), defaultValue)));

		#endregion
	}
}
