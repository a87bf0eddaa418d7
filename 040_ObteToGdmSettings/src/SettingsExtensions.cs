using System.Collections.Generic;
using System.Windows.Forms;

namespace ObteTo.Gdm.Settings
{
    /// <summary>
    /// Helpers the settings code and its callers use on controls.
    /// </summary>
    public static class SettingsExtensions
    {
        /// <summary>
        /// The key a control's saved state is kept under (SettingsManager.SaveState/RestoreState):
        /// the names of the control and its parents up to the form, joined by dots, and the
        /// argument, when given, as a last part. A control without a name stands by its type name.
        /// </summary>
        public static string GetStateKey(this Control control, object arg = null)
        {
            var parts = new List<string>();
            for (var c = control; c != null; c = c is Form ? null : c.Parent)
                parts.Insert(0, string.IsNullOrEmpty(c.Name) ? c.GetType().Name : c.Name);
            if (arg != null)
                parts.Add(arg.ToString());
            return string.Join(".", parts);
        }

        /// <summary>
        /// Visual Basic Like match of the text against the pattern (* ? # [list]), as setting keys are
        /// matched by their suffix.
        /// </summary>
        internal static bool Like(this string value, string pattern, bool ignoreCase = false)
        {
            return Core.Strings.Like(value, pattern, ignoreCase);
        }
    }
}
