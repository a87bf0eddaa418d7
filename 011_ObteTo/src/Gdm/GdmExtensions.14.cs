using System;
using System.Drawing;

using AxXtremeCommandBars;
using XtremeCommandBars;

namespace ObteTo.Gdm
{
    public static partial class GdmExtensions
    {
        /// <summary>The client area the command bars leave free, in the host form's coordinates.</summary>
        public static Rectangle GetClientRect(this AxCommandBars control)
        {
            control.GetClientRect(out var left, out var top, out var right, out var bottom);
            return Rectangle.FromLTRB(left, top, right, bottom);
        }

        /// <summary>The client area the command bars leave free, in the host form's coordinates.</summary>
        public static Rectangle GetClientRect(this _DCommandBars control)
        {
            control.GetClientRect(out var left, out var top, out var right, out var bottom);
            return Rectangle.FromLTRB(left, top, right, bottom);
        }

        /// <summary>The bar's window rectangle in screen coordinates.</summary>
        public static Rectangle GetWindowRect(this ICommandBar control)
        {
            control.GetWindowRect(out var left, out var top, out var right, out var bottom);
            return Rectangle.FromLTRB(left, top, right, bottom);
        }

        /// <summary>The pane's rectangle within the status bar.</summary>
        public static Rectangle GetRect(this IStatusBarPane pane)
        {
            pane.GetRect(out var left, out var top, out var right, out var bottom);
            return Rectangle.FromLTRB(left, top, right, bottom);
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
    }
}
