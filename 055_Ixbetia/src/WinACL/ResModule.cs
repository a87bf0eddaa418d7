using System.Collections.Generic;
using System.Globalization;

namespace Ixbetia.WinACL
{
	/// <summary>
	/// The library's own strings: messages by number and the task dialog's markup patterns by
	/// name.
	/// </summary>
	internal static class ResModule
	{
		static readonly Dictionary<int, string> _Messages = new Dictionary<int, string>
		{
			{ 151, "The pasted text contains characters that are not allowed here.\r\nAllowed characters: {0}" },
			{ 152, "This character is not allowed here.\r\nAllowed characters: {0}" },
			{ 153, "The dialog could not be shown.\r\n\r\n{0}" },
		};

		static readonly Dictionary<string, string> _Strings = new Dictionary<string, string>
		{
			// <tag params>content</tag>, the closing tag matching the opening one.
			{ "REGEX_XMLTAG", @"<(?<tag>[a-zA-Z][\w\-]*)(?<params>(?:\s+[^>]*)?)>(?<content>.*?)</\k<tag>\s*>" },
			// name="value" or name='value'.
			{ "REGEX_XMLATT", @"(?<param_name>[a-zA-Z][\w\-]*)\s*=\s*(?:""(?<param_value>[^""]*)""|'(?<param_value>[^']*)')" },
			// Any start, end or empty-element tag.
			{ "REGEX_STRIPTAGS", @"</?[a-zA-Z][^>]*>" },
		};

		public static string LoadResString(int id, params object[] args)
		{
			string message;
			if (!_Messages.TryGetValue(id, out message))
				return string.Empty;
			return args == null || args.Length == 0 ? message : string.Format(CultureInfo.CurrentCulture, message, args);
		}

		public static string LoadResString(string name)
		{
			string value;
			return _Strings.TryGetValue(name, out value) ? value : string.Empty;
		}
	}
}
