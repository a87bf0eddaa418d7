using System;
using System.Drawing;

using AxXtremeCommandBars;
using XtremeCommandBars;

namespace ObteTo.Gdm
{
    public static partial class GdmExtensions
    {
        // As the other rectangle helpers of these pieces, the four edges go into the Rectangle as
        // they come: Width holds the right edge and Height the bottom one, and the callers take
        // the left and top off themselves (e.g. SetBounds(r.Left, r.Top, r.Width - r.Left, r.Height - r.Top)).

        /// <summary>The client area the command bars leave free, in the host form's coordinates.</summary>
        public static Rectangle GetClientRect(this AxCommandBars control)
        {
            control.GetClientRect(out var left, out var top, out var right, out var bottom);
            return new Rectangle(left, top, right, bottom);
        }

        /// <summary>The client area the command bars leave free, in the host form's coordinates.</summary>
        public static Rectangle GetClientRect(this _DCommandBars control)
        {
            control.GetClientRect(out var left, out var top, out var right, out var bottom);
            return new Rectangle(left, top, right, bottom);
        }

        /// <summary>The bar's window rectangle in screen coordinates.</summary>
        public static Rectangle GetWindowRect(this ICommandBar control)
        {
            control.GetWindowRect(out var left, out var top, out var right, out var bottom);
            return new Rectangle(left, top, right, bottom);
        }

        /// <summary>The pane's rectangle within the status bar.</summary>
        public static Rectangle GetRect(this IStatusBarPane pane)
        {
            pane.GetRect(out var left, out var top, out var right, out var bottom);
            return new Rectangle(left, top, right, bottom);
        }

        /// <summary>Adds the ribbon bar under the name the forms give it ("Ribbon"), with the default options.</summary>
        public static RibbonBar AddRibbonBar(this AxCommandBars control)
        {
            return control.AddRibbonBar("Ribbon", RibbonBarOption.Default);
        }

        /// <summary>Adds a tool bar with the name, docked at the top.</summary>
        public static CommandBar Add(this AxCommandBars control, string name)
        {
            return control.Add(name, XTPBarPosition.xtpBarTop);
        }

        /// <summary>Adds a control to the group, drawn in the button style.</summary>
        public static CommandBarControl AddEx(this RibbonGroup control, XTPControlType type, int id, string caption, XTPButtonStyle style)
        {
            var result = control.AddEx(type, id, caption ?? String.Empty);
            result.Style = style;
            return result;
        }

        /// <summary>Adds a control to the bar holding the control (a popup's own bar), drawn in the button style.</summary>
        public static CommandBarControl AddEx(this ICommandBarControl control, XTPControlType type, int id, string caption, XTPButtonStyle style)
        {
            var result = control.AddEx(type, id, caption ?? String.Empty);
            result.Style = style;
            return result;
        }

        /// <summary>
        /// The key the report's saved state is kept under: the names of the control and its parents
        /// up to the form, joined by dots, and the argument, when given, as a last part (as the
        /// settings name any control's key).
        /// </summary>
        public static string GetStateKey(this AxXtremeReportControl.AxReportControl control, object arg = null) => GetControlStateKey(control, arg);

        /// <summary>The key the command bars' saved state is kept under (see the report's).</summary>
        public static string GetStateKey(this AxCommandBars control, object arg = null) => GetControlStateKey(control, arg);

        /// <summary>The key the docking panes' saved layout is kept under (see the report's).</summary>
        public static string GetStateKey(this AxXtremeDockingPane.AxDockingPane control, object arg = null) => GetControlStateKey(control, arg);

        /// <summary>The key the property grid's saved state is kept under (see the report's).</summary>
        public static string GetStateKey(this AxXtremePropertyGrid.AxPropertyGrid control, object arg = null) => GetControlStateKey(control, arg);

        private static string GetControlStateKey(System.Windows.Forms.Control control, object arg)
        {
            var parts = new System.Collections.Generic.List<string>();
            for (var c = control; c != null; c = c is System.Windows.Forms.Form ? null : c.Parent)
                parts.Insert(0, string.IsNullOrEmpty(c.Name) ? c.GetType().Name : c.Name);
            if (arg != null)
                parts.Add(arg.ToString());
            return string.Join(".", parts);
        }
    }
}
