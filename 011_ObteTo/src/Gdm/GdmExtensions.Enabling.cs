using System;
using System.Linq;
using System.Windows.Forms;

namespace ObteTo.Gdm
{
    public static partial class GdmExtensions
    {
        /// <summary>True while the key is held down (lets loops and timers stop on request).</summary>
        public static bool IsPressed(this Keys key)
        {
            try { return (GdmGlobals.GetAsyncKeyState((int)key) & 0x8000) != 0; }
            catch { return false; }
        }

        /// <summary>Lets the user work with the report again (after Disable).</summary>
        public static void Enable(this AxXtremeReportControl.AxReportControl control)
        {
            control.Enabled = true;
        }

        /// <summary>Keeps the user off the report while a longer job runs.</summary>
        public static void Disable(this AxXtremeReportControl.AxReportControl control)
        {
            control.Enabled = false;
        }

        /// <summary>The first open form of the type; null when none is open.</summary>
        public static T Find<T>(this FormCollection forms) where T : Form
        {
            return forms.OfType<T>().FirstOrDefault();
        }

        /// <summary>The first open form of the type that matches; null when none does.</summary>
        public static T Find<T>(this FormCollection forms, Func<T, bool> predicate) where T : Form
        {
            return forms.OfType<T>().FirstOrDefault(predicate);
        }

        /// <summary>Enables or disables every control of the set (e.g. a read-only dialog's editors).</summary>
        public static void SetEnabledState(this System.Collections.Generic.IEnumerable<Control> controls, bool enabled)
        {
            foreach (var control in controls) control.Enabled = enabled;
        }

        /// <summary>Makes every text box of the set read-only or editable again.</summary>
        public static void SetReadOnlyState(this System.Collections.Generic.IEnumerable<TextBoxBase> textBoxes, bool readOnly)
        {
            foreach (var textBox in textBoxes) textBox.ReadOnly = readOnly;
        }

        /// <summary>Makes the text box read-only or editable again.</summary>
        public static void SetReadOnly(this TextBox textBox, bool readOnly)
        {
            textBox.ReadOnly = readOnly;
        }
    }
}
