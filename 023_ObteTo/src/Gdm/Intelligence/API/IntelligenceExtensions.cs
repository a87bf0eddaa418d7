using System;

namespace ObteTo.Gdm.Intelligence.API
{
    /// <summary>
    /// Text helpers the rule classes call as extensions.
    /// </summary>
    internal static class IntelligenceExtensions
    {
        /// <summary>
        /// Makes every line ending a single LF: CRLF pairs and lone CRs become LF, so a split on
        /// '\r' and '\n' gives one piece per line.
        /// </summary>
        internal static string NormalizeNewLine(this string text)
        {
            return text == null ? null : text.Replace("\r\n", "\n").Replace('\r', '\n');
        }
    }
}
