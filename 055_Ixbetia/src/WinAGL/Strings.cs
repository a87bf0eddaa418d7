using System.Text.RegularExpressions;

namespace Ixbetia.WinAGL
{
	/// <summary>
	/// String helpers used inside the library; a null string counts as empty.
	/// </summary>
	internal static class Strings
	{
		static readonly Regex _Email = new Regex(
			@"^[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?$",
			RegexOptions.IgnoreCase);

		/// <summary>
		/// Removes leading and trailing spaces (only spaces, as Visual Basic's Trim does).
		/// </summary>
		public static string Trim(string value)
		{
			return value == null ? string.Empty : value.Trim(' ');
		}

		public static bool IsEmail(string value)
		{
			return !string.IsNullOrWhiteSpace(value) && _Email.IsMatch(value.Trim());
		}
	}
}
