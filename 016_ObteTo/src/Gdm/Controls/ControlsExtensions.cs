using System.Collections;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ObteTo.Gdm.Controls
{
    /// <summary>
    /// Small helpers the controls of this part call that no referenced part provides.
    /// </summary>
    internal static class ControlsExtensions
    {
        private static readonly PropertyInfo _DoubleBuffered = typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// Turns optimized double buffering (with all painting in WM_PAINT) on or off for a control
        /// that does not expose DoubleBuffered publicly.
        /// </summary>
        public static void SetOptimizedDoubleBuffer(this Control control, bool value)
        {
            _DoubleBuffered.SetValue(control, value, null);
        }

        /// <summary>
        /// Makes every line ending CRLF: lone CR and lone LF become CRLF, existing CRLF pairs stay.
        /// </summary>
        public static string NormalizeNewLine(this string text)
        {
            return text == null ? null : Regex.Replace(text, "\r\n|\r|\n", "\r\n");
        }

        /// <summary>
        /// True when index names an existing entry of the list.
        /// </summary>
        public static bool IsIndexValid(this IList list, int index)
        {
            return index >= 0 && index < list.Count;
        }
    }
}
