/*
 * HtmlRuns.Parse turns HTML into a list of paragraphs, each a list of runs carrying bold, italic
 * and underline flags or a line break. HtmlToXamlConverter and HtmlToRtfConverter both build their
 * output from that list. HtmlFromXamlConverter goes the other way: it parses the XAML and walks it
 * recursively, turning each element into an HTML tag and its formatting attributes into inline
 * CSS. RtfToHtmlConverter loads RTF into a RichTextBox and reads the font and colour of each
 * character through the selection. The only shared state is the static regex and tag sets, which
 * are never changed after construction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;

namespace Ixbetia.WinAGL
{
	/// <summary>
	/// Paragraphs of formatted runs read from HTML, shared by the HTML to XAML and HTML to RTF
	/// converters. Handles b/strong, i/em, u, br, block tags (p, div, h1-h6, li, tr ...) and
	/// entities; script, style and head content is skipped.
	/// </summary>
	internal static class HtmlRuns
	{
		internal class Run
		{
			public string Text;
			public bool Bold, Italic, Underline, LineBreak;
		}

		/// <summary>
		/// Three alternatives: a comment, which matches but sets no group that Parse reads, so it
		/// is dropped; a tag, with group 1 the slash, group 2 the name and group 3 the rest; and
		/// text in group 4. A '&lt;' that begins none of these is passed over, because text cannot
		/// contain '&lt;'.
		/// </summary>
		static readonly Regex _Token = new Regex(@"<!--.*?-->|<(/?)([a-zA-Z][a-zA-Z0-9]*)([^>]*)>|([^<]+)", RegexOptions.Singleline);
		static readonly HashSet<string> _Blocks = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
			{ "p", "div", "h1", "h2", "h3", "h4", "h5", "h6", "li", "tr", "table", "ul", "ol", "blockquote", "pre", "section", "body" };
		static readonly HashSet<string> _Skipped = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "script", "style", "head", "title" };

		public static List<List<Run>> Parse(string html)
		{
			var paragraphs = new List<List<Run>> { new List<Run>() };
			// These are counters rather than flags so that nesting works: in <b><b>x</b>y</b>, y
			// stays bold. Math.Max below keeps a stray closing tag from driving a counter
			// negative.
			int bold = 0, italic = 0, underline = 0, skip = 0;
			foreach (Match m in _Token.Matches(html ?? string.Empty))
			{
				if (m.Groups[4].Success)
				{
					if (skip > 0)
						continue;
					// Entities are decoded before whitespace is collapsed, so "a\n  &amp; b"
					// becomes "a & b". Leading space is dropped only at the start of a paragraph.
					var text = Regex.Replace(WebUtility.HtmlDecode(m.Groups[4].Value), @"\s+", " ");
					if (paragraphs[paragraphs.Count - 1].Count == 0)
						text = text.TrimStart();
					if (text.Length > 0)
						paragraphs[paragraphs.Count - 1].Add(new Run { Text = text, Bold = bold > 0, Italic = italic > 0, Underline = underline > 0 });
					continue;
				}
				if (!m.Groups[2].Success)
					continue;
				var tag = m.Groups[2].Value.ToLowerInvariant();
				bool closing = m.Groups[1].Value == "/";
				// A closing tag gives -1, an opening tag +1 and a self-closing tag such as <b/> 0,
				// so <b/> does not leave bold on.
				int step = closing ? -1 : (m.Groups[3].Value.TrimEnd().EndsWith("/") ? 0 : 1);
				if (_Skipped.Contains(tag))
					skip = Math.Max(0, skip + step);
				else if (tag == "b" || tag == "strong")
					bold = Math.Max(0, bold + step);
				else if (tag == "i" || tag == "em")
					italic = Math.Max(0, italic + step);
				else if (tag == "u")
					underline = Math.Max(0, underline + step);
				else if (tag == "br")
					paragraphs[paragraphs.Count - 1].Add(new Run { LineBreak = true });
				else if (_Blocks.Contains(tag) && paragraphs[paragraphs.Count - 1].Count > 0)
					paragraphs.Add(new List<Run>());
			}
			// Only the first or the last paragraph can still be empty here; for input with no text
			// the result is an empty list.
			paragraphs.RemoveAll(p => p.Count == 0);
			return paragraphs;
		}
	}

	/// <summary>
	/// HTML to XAML: each paragraph becomes a Paragraph of Runs in a FlowDocument, or in a Section
	/// when asFlowDocument is false.
	/// </summary>
	internal static class HtmlToXamlConverter
	{
		const string XamlNamespace = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";

		public static string ConvertHtmlToXaml(string htmlString, bool asFlowDocument)
		{
			XNamespace ns = XamlNamespace;
			var root = new XElement(ns + (asFlowDocument ? "FlowDocument" : "Section"));
			foreach (var paragraph in HtmlRuns.Parse(htmlString))
			{
				var p = new XElement(ns + "Paragraph");
				foreach (var run in paragraph)
				{
					if (run.LineBreak)
					{
						p.Add(new XElement(ns + "LineBreak"));
						continue;
					}
					var r = new XElement(ns + "Run", run.Text);
					if (run.Bold) r.SetAttributeValue("FontWeight", "Bold");
					if (run.Italic) r.SetAttributeValue("FontStyle", "Italic");
					if (run.Underline) r.SetAttributeValue("TextDecorations", "Underline");
					p.Add(r);
				}
				root.Add(p);
			}
			// DisableFormatting keeps the result on one line, with no indentation whitespace added
			// between elements.
			return root.ToString(SaveOptions.DisableFormatting);
		}
	}

	/// <summary>
	/// XAML flow content to HTML: blocks, inlines, lists, tables and hyperlinks are mapped to
	/// their HTML counterparts, with run formatting as inline style.
	/// </summary>
	internal static class HtmlFromXamlConverter
	{
		public static string ConvertXamlToHtml(string xamlString, bool asFullHtmlDocument)
		{
			if (string.IsNullOrEmpty(xamlString))
				return string.Empty;
			XElement root;
			try
			{
				// The switch in WriteElement matches LocalName, so the XAML presentation namespace
				// on the root does not matter.
				root = XElement.Parse(xamlString);
			}
			catch (XmlException)
			{
				// Plain text is wrapped in a Section so that it still converts.
				root = XElement.Parse("<Section><Paragraph>" + WebUtility.HtmlEncode(xamlString) + "</Paragraph></Section>");
			}
			var html = new StringBuilder();
			if (asFullHtmlDocument)
				html.Append("<html><body>");
			WriteElement(root, html);
			if (asFullHtmlDocument)
				html.Append("</body></html>");
			return html.ToString();
		}

		static void WriteElement(XElement element, StringBuilder html)
		{
			string tag;
			var attributes = new StringBuilder();
			switch (element.Name.LocalName)
			{
				case "FlowDocument":
				case "Section":
				case "BlockUIContainer": tag = "div"; break;
				case "Paragraph": tag = "p"; break;
				case "Bold": tag = "b"; break;
				case "Italic": tag = "i"; break;
				case "Underline": tag = "u"; break;
				case "LineBreak": html.Append("<br />"); return;
				case "Hyperlink":
					tag = "a";
					var uri = (string)element.Attribute("NavigateUri");
					if (uri != null)
						attributes.Append(" href=\"").Append(WebUtility.HtmlEncode(uri)).Append('"');
					break;
				case "List":
					var marker = (string)element.Attribute("MarkerStyle");
					// Only these numbered marker styles give an ordered list; a List with no
					// MarkerStyle becomes ul.
					tag = marker == "Decimal" || marker == "LowerLatin" || marker == "UpperLatin" || marker == "LowerRoman" || marker == "UpperRoman" ? "ol" : "ul";
					break;
				case "ListItem": tag = "li"; break;
				case "Table": tag = "table"; break;
				case "TableRowGroup": tag = "tbody"; break;
				case "TableRow": tag = "tr"; break;
				case "TableCell": tag = "td"; break;
				case "Run":
				case "Span": tag = "span"; break;
				default:
					// Property elements (Table.Columns ...) and unknown elements carry no text of
					// their own; their content is written without a tag.
					if (element.Name.LocalName.Contains("."))
						return;
					// Unknown elements get no tag, but their Text attribute, text and children are
					// still written.
					tag = null;
					break;
			}
			// A style is only emitted when there is a tag, because the attributes are written as
			// part of the opening tag.
			var style = GetStyle(element);
			if (style.Length > 0)
				attributes.Append(" style=\"").Append(style).Append('"');
			if (tag != null)
				html.Append('<').Append(tag).Append(attributes).Append('>');
			// A Text attribute is written before any child content, so <Run Text="a"/> gives
			// <span>a</span>.
			var text = (string)element.Attribute("Text");
			if (text != null)
				html.Append(WebUtility.HtmlEncode(text));
			foreach (var node in element.Nodes())
			{
				if (node is XText t)
					html.Append(WebUtility.HtmlEncode(t.Value));
				else if (node is XElement e)
					WriteElement(e, html);
			}
			if (tag != null)
				html.Append("</").Append(tag).Append('>');
		}

		static string GetStyle(XElement element)
		{
			var style = new StringBuilder();
			foreach (var a in element.Attributes())
			{
				switch (a.Name.LocalName)
				{
					case "FontWeight": style.Append("font-weight:").Append(a.Value.ToLowerInvariant()).Append(';'); break;
					case "FontStyle": style.Append("font-style:").Append(a.Value.ToLowerInvariant()).Append(';'); break;
					case "FontFamily": style.Append("font-family:").Append(a.Value).Append(';'); break;
					// XAML font sizes are in 1/96-inch units, which is the size of a CSS pixel.
					case "FontSize": style.Append("font-size:").Append(a.Value).Append("px;"); break;
					case "Foreground": style.Append("color:").Append(ToCssColor(a.Value)).Append(';'); break;
					case "Background": style.Append("background-color:").Append(ToCssColor(a.Value)).Append(';'); break;
					case "TextDecorations": style.Append("text-decoration:").Append(a.Value.ToLowerInvariant()).Append(';'); break;
					case "TextAlignment": style.Append("text-align:").Append(a.Value.ToLowerInvariant()).Append(';'); break;
				}
			}
			return style.ToString();
		}

		/// <summary>
		/// XAML writes colours as #AARRGGBB; CSS wants #RRGGBB.
		/// </summary>
		static string ToCssColor(string value)
		{
			// For example, "#FF102030" becomes "#102030", dropping the alpha. Named colours and
			// "#RRGGBB" values pass through unchanged.
			return value.Length == 9 && value[0] == '#' ? "#" + value.Substring(3) : value;
		}
	}

	/// <summary>
	/// HTML to RTF: paragraphs and bold, italic and underlined runs, in the default font.
	/// </summary>
	internal static class HtmlToRtfConverter
	{
		public static string ConvertHtmlToRtf(string htmlText)
		{
			// The header declares the 1252 code page and a single font, f0. \fs18 is in
			// half-points, so text is 9 pt.
			var rtf = new StringBuilder(@"{\rtf1\ansi\ansicpg1252\deff0{\fonttbl{\f0\fnil Segoe UI;}}\f0\fs18 ");
			bool first = true;
			foreach (var paragraph in HtmlRuns.Parse(htmlText))
			{
				// \par goes between paragraphs, not after the last one.
				if (!first)
					rtf.Append(@"\par ");
				first = false;
				foreach (var run in paragraph)
				{
					if (run.LineBreak)
					{
						rtf.Append(@"\line ");
						continue;
					}
					rtf.Append('{');
					if (run.Bold) rtf.Append(@"\b");
					if (run.Italic) rtf.Append(@"\i");
					if (run.Underline) rtf.Append(@"\ul");
					// The space ends a control word; without one it would be text.
					if (run.Bold || run.Italic || run.Underline)
						rtf.Append(' ');
					AppendEscaped(rtf, run.Text);
					rtf.Append('}');
				}
			}
			return rtf.Append('}').ToString();
		}

		internal static void AppendEscaped(StringBuilder rtf, string text)
		{
			foreach (var c in text)
			{
				if (c == '\\' || c == '{' || c == '}')
					rtf.Append('\\').Append(c);
				else if (c > 127)
					rtf.Append(@"\u").Append((int)(short)c).Append('?');
				else
					rtf.Append(c);
			}
		}
	}

	/// <summary>
	/// RTF to HTML through a RichTextBox: consecutive characters with the same font and colour
	/// become one span, and each line a paragraph. Must run on an STA thread.
	/// </summary>
	internal static class RtfToHtmlConverter
	{
		public static string ConvertRtfToHtml(string rtfText)
		{
			if (string.IsNullOrEmpty(rtfText))
				return string.Empty;
			var html = new StringBuilder();
			using (var rtb = new System.Windows.Forms.RichTextBox())
			{
				rtb.Rtf = rtfText;
				// SplitLines splits on '\n', and its offsets index the same rtb.Text that Select
				// works on.
				foreach (var line in SplitLines(rtb.Text))
				{
					html.Append("<p>");
					int start = line.Key, end = line.Key + line.Value;
					int runStart = start;
					Font runFont = null;
					Color runColor = Color.Empty;
					// The loop runs one past the last character (i == end) to flush the final run;
					// there font and colour stay null and Empty. An empty line writes "<p></p>".
					for (int i = start; i <= end; i++)
					{
						Font font = null;
						Color color = Color.Empty;
						if (i < end)
						{
							rtb.Select(i, 1);
							font = rtb.SelectionFont;
							color = rtb.SelectionColor;
						}
						// For "abC" with only C bold, i = 2 flushes "ab" and sets runStart to 2,
						// then i = 3 (end) flushes "C". At i == start nothing is flushed, because
						// i is not yet past runStart.
						if (i > runStart && (i == end || !Equals(font, runFont) || color != runColor))
						{
							AppendRun(html, rtb.Text.Substring(runStart, i - runStart), runFont, runColor);
							runStart = i;
						}
						runFont = font;
						runColor = color;
					}
					html.Append("</p>");
				}
			}
			return html.ToString();
		}

		/// <summary>
		/// Yields pairs of (start, length). Text ending in '\n' yields a final empty line, and
		/// empty text yields the single pair (0, 0).
		/// </summary>
		static IEnumerable<KeyValuePair<int, int>> SplitLines(string text)
		{
			int start = 0;
			for (int i = 0; i <= text.Length; i++)
				if (i == text.Length || text[i] == '\n')
				{
					yield return new KeyValuePair<int, int>(start, i - start);
					start = i + 1;
				}
		}

		static void AppendRun(StringBuilder html, string text, Font font, Color color)
		{
			var style = new StringBuilder();
			if (font != null)
			{
				style.Append("font-family:").Append(font.FontFamily.Name).Append(';');
				// The invariant culture keeps the decimal point a '.', for example "9.75pt".
				style.Append("font-size:").Append(font.SizeInPoints.ToString(System.Globalization.CultureInfo.InvariantCulture)).Append("pt;");
				if (font.Bold) style.Append("font-weight:bold;");
				if (font.Italic) style.Append("font-style:italic;");
				if (font.Underline) style.Append("text-decoration:underline;");
			}
			if (!color.IsEmpty)
				style.Append("color:").Append(ColorTranslator.ToHtml(Color.FromArgb(color.R, color.G, color.B))).Append(';');
			html.Append("<span style=\"").Append(style).Append("\">")
				.Append(WebUtility.HtmlEncode(text)).Append("</span>");
		}
	}
}
