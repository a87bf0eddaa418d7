using System;
using System.Text;
using System.Text.RegularExpressions;

namespace Ixbetia.WinACL
{
	[System.Diagnostics.DebuggerStepThrough]
	public static class ExceptionExtensions
	{
		/// <summary>
		/// Type, message and stack trace of the exception and of each inner exception, outermost
		/// first.
		/// </summary>
		public static string GetAllStackTraces(this Exception exception)
		{
			var sb = new StringBuilder();
			for (var ex = exception; ex != null; ex = ex.InnerException)
			{
				if (sb.Length > 0)
					sb.AppendLine().AppendLine("--- Inner exception ---");
				sb.Append(ex.GetType().FullName).Append(": ").AppendLine(ex.Message);
				if (!string.IsNullOrEmpty(ex.StackTrace))
					sb.AppendLine(ex.StackTrace);
			}
			return sb.ToString();
		}
	}

	/// <summary>
	/// Kept internal so it does not clash with the applications' own AsBrokenWords.
	/// </summary>
	internal static class StringExtensions
	{
		/// <summary>
		/// Breaks a joined name into words: "SaveAll" gives "Save All".
		/// </summary>
		public static string AsBrokenWords(this string value)
			=> string.IsNullOrEmpty(value) ? value : Regex.Replace(value, @"(?<=[a-z0-9])(?=[A-Z])|(?<=[A-Z])(?=[A-Z][a-z])|(?<=[A-Za-z])(?=[0-9])", " ");
	}
}
