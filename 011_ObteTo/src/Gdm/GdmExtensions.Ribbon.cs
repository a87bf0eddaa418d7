/*
 * Extension methods over the XtremeCommandBars ribbon bar, ribbon tabs, ribbon groups, popups and
 * command bars let callers find, show, hide, select, insert and remove tabs, groups and controls
 * by id or caption. Lookups never throw for unknown ids or captions. They return a default (0, -1,
 * false or null), and the setters simply do nothing. Ribbon-bar, popup and command-bar helpers
 * forward to a Controls collection. Ribbon-group helpers build their own insertion on the group's
 * Add, using a 1-based position from FindIndex and -1 for append. Rectangle helpers turn four out
 * values into a Rectangle.
 */
namespace ObteTo.Gdm
{
    #region Using Statements

    using System;
    using System.Drawing;
    using System.Linq;
    using XtremeCommandBars;
    using XtremeDockingPane;

    #endregion Using Statements

    public static partial class GdmExtensions
    {
        /// <summary>
        /// Goes through GetSelectedTab, so the result is 0 in three cases: nothing is selected, the
        /// selected object is not a RibbonTab, or the tab's own Id is 0. Callers cannot tell these
        /// cases apart.
        /// </summary>
        public static int GetSelectedTabId(this IRibbonBar control)
            => control.GetSelectedTab()?.Id ?? 0;

        /// <summary>
        /// An "as" cast, so a SelectedTab of any other type yields null instead of throwing.
        /// </summary>
        public static RibbonTab GetSelectedTab(this IRibbonBar control)
            => control.SelectedTab as RibbonTab;

        public static bool IsTabHighlighted(this IRibbonBar control, int id)
        {
            // A tab counts as highlighted only when it exists and its Color is non-zero. An
            // unknown id reports false.
            var tab = control.FindTab(id);
            return (tab != null) && (tab.Color != 0);
        }

        /// <summary>
        /// Unknown ids report false through the null-conditional chain rather than throwing.
        /// IsTabVisible below behaves the same way.
        /// </summary>
        public static bool IsTabSelected(this IRibbonBar control, int id)
            => control.FindTab(id)?.Selected ?? false;

        public static bool IsTabVisible(this IRibbonBar control, int id)
            => control.FindTab(id)?.Visible ?? false;

        public static void SelectTab(this IRibbonBar control, int id)
        {
            // The tab is made visible before it is selected, so a tab hidden earlier with HideTab
            // ends up both shown and active. An unknown id is ignored.
            var tab = control.FindTab(id);
            if (tab == null) return;
            tab.Visible = true;
            tab.Selected = true;
        }

        /// <summary>
        /// Caption-based twin of SelectTab(int), with the same show-then-select order. How captions
        /// are matched is left to FindTab(string).
        /// </summary>
        public static void SelectTab(this IRibbonBar control, string caption)
        {
            var tab = control.FindTab(caption);
            if (tab == null) return;
            tab.Visible = true;
            tab.Selected = true;
        }

        /// <summary>
        /// ShowTab and HideTab, by id or by caption, share one pattern. Each looks the tab up,
        /// changes only Visible, and silently does nothing when the lookup returns null.
        /// </summary>
        public static void ShowTab(this IRibbonBar control, int id)
        {
            var tab = control.FindTab(id);
            if (tab != null)
                tab.Visible = true;
        }

        public static void HideTab(this IRibbonBar control, int id)
        {
            var tab = control.FindTab(id);
            if (tab != null)
                tab.Visible = false;
        }

        public static void ShowTab(this IRibbonBar control, string caption)
        {
            var tab = control.FindTab(caption);
            if (tab != null)
                tab.Visible = true;
        }

        public static void HideTab(this IRibbonBar control, string caption)
        {
            var tab = control.FindTab(caption);
            if (tab != null)
                tab.Visible = false;
        }

        /// <summary>
        /// Returns -1 for an unknown id, which keeps it apart from every real index, including 0.
        /// </summary>
        public static int GetTabIndex(this IRibbonBar control, int id)
            => control.FindTab(id)?.Index ?? -1;

        /// <summary>
        /// True only when the active menu bar is a RibbonBar. A classic menu bar, or no menu bar,
        /// gives false.
        /// </summary>
        public static bool IsRibbon(this AxXtremeCommandBars.AxCommandBars control)
            => control.ActiveRibbonBar() != null;

        public static RibbonBar ActiveRibbonBar(this AxXtremeCommandBars.AxCommandBars control)
            => control.ActiveMenuBar as RibbonBar;

        /// <summary>
        /// The ribbon-bar control helpers from here down to Remove pass their arguments unchanged
        /// to the bar's Controls collection.
        /// </summary>
        public static void AddSpacer(this IRibbonBar control, int width)
            => control.Controls.AddSpacer(width);

        public static void AddSpacer(this IRibbonBar control, int width, CommandBarControlOption options)
            => control.Controls.AddSpacer(width, options);

        public static CommandBarControl AddEx(this IRibbonBar control, XTPControlType type, int id, string caption)
            => control.Controls.AddEx(type, id, caption);

        public static CommandBarControl AddEx(this IRibbonBar control, XTPControlType type, int id)
            => control.Controls.AddEx(type, id);

        public static CommandBarControl AddEx(this IRibbonBar control, XTPControlType type, int id, CommandBarControlOption options)
            => control.Controls.AddEx(type, id, options);

        public static CommandBarControl AddEx(this IRibbonBar control, XTPControlType type, int id, string caption, CommandBarControlOption options)
            => control.Controls.AddEx(type, id, caption, options);

        public static CommandBarControl Insert(this IRibbonBar control, XTPControlType type, int id, int before)
            => control.Controls.Insert(type, id, before);
        public static CommandBarControl Insert(this IRibbonBar control, XTPControlType type, int id, string caption, int before)
            => control.Controls.Insert(type, id, caption, before);

        public static CommandBarControl Insert(this IRibbonBar control, XTPControlType type, int id, int before, CommandBarControlOption options)
            => control.Controls.Insert(type, id, before, options);

        public static CommandBarControl Insert(this IRibbonBar control, XTPControlType type, int id, string caption, int before, CommandBarControlOption options)
            => control.Controls.Insert(type, id, caption, before, options);

        public static CommandBarControl InsertAfter(this IRibbonBar control, XTPControlType type, int id, int after)
            => control.Controls.InsertAfter(type, id, after);

        public static CommandBarControl InsertAfter(this IRibbonBar control, XTPControlType type, int id, string caption, int after)
            => control.Controls.InsertAfter(type, id, caption, after);

        public static CommandBarControl InsertAfter(this IRibbonBar control, XTPControlType type, int id, int after, CommandBarControlOption options)
            => control.Controls.InsertAfter(type, id, after, options);

        public static CommandBarControl InsertAfter(this IRibbonBar control, XTPControlType type, int id, string caption, int after, CommandBarControlOption options)
            => control.Controls.InsertAfter(type, id, caption, after, options);

        public static CommandBarControl InsertBefore(this IRibbonBar control, XTPControlType type, int id, int before)
            => control.Controls.InsertBefore(type, id, before);

        public static CommandBarControl InsertBefore(this IRibbonBar control, XTPControlType type, int id, string caption, int before)
            => control.Controls.InsertBefore(type, id, caption, before);

        public static CommandBarControl InsertBefore(this IRibbonBar control, XTPControlType type, int id, int before, CommandBarControlOption options)
            => control.Controls.InsertBefore(type, id, before, options);

        public static CommandBarControl InsertBefore(this IRibbonBar control, XTPControlType type, int id, string caption, int before, CommandBarControlOption options)
            => control.Controls.InsertBefore(type, id, caption, before, options);

        /// <summary>
        /// The default type argument is passed straight through to Controls.FindIndex together with
        /// the id.
        /// </summary>
        public static int FindIndex(this IRibbonBar control, int id, XTPControlType type = XTPControlType.xtpControlError)
            => control.Controls.FindIndex(id, type);

        public static void Remove(this IRibbonBar control, XTPControlType type, int id)
            => control.Controls.Remove(type, id);

        public static void Remove(this IRibbonBar control, int id)
            => control.Controls.Remove(id);

        public static Rectangle GetWindowRect(this IRibbonBar control)
        {
            // A call with four out arguments cannot bind to this one-parameter extension, so it
            // reaches the bar's own GetWindowRect and does not recurse. The four values become x,
            // y, width and height of the Rectangle.
            control.GetWindowRect(out var x, out var y, out var width, out var height);
            return new Rectangle(x, y, width, height);
        }

        /// <summary>
        /// Appends by inserting at index GroupCount, after the last existing group. With three
        /// groups the new one goes to index 3.
        /// </summary>
        public static RibbonGroup AddGroup(this IRibbonTab control, string caption, int id, RibbonGroupOption options = RibbonGroupOption.Compactable)
            => control.InsertGroup(control.Groups.GroupCount, caption, id, options);

        public static RibbonGroup InsertGroup(this IRibbonTab control, int index, string caption, int id, RibbonGroupOption options = RibbonGroupOption.Compactable)
        {
            // The group is created first, and then each option flag is copied onto it. When no
            // options are given, Compactable is used.
            var group = control.Groups.InsertGroup(index, caption, id);

            group.AutoArrangeEditCaption = options.HasFlag(RibbonGroupOption.AutoArrange);
            group.ControlsGrouping = options.HasFlag(RibbonGroupOption.EnableGrouping);
            group.ControlsCentering = options.HasFlag(RibbonGroupOption.CenterControls);
            // AllowReduce receives the masked bit itself, so it is set to 0 or to 16 (0x10), not
            // to 0 or 1.
            group.AllowReduce = (int)options & 0x10;
            group.Visible = !options.HasFlag(RibbonGroupOption.Hidden);
            // ShowOptionButton is only ever switched on here. Without the flag the group keeps the
            // value it had when it was created.
            if (options.HasFlag(RibbonGroupOption.ShowOptionButton))
                group.ShowOptionButton = true;

            return group;
        }

        public static void RemoveTabEx(this IRibbonBar control, int id)
        {
            // The id is turned into the tab's current Index because RemoveTab works by position.
            // An unknown id removes nothing.
            var tab = control.FindTab(id);
            if (tab != null)
            {
                control.RemoveTab(tab.Index);
            }
        }

        /// <summary>
        /// Linear scan that returns the first group whose Id matches, or null.
        /// </summary>
        public static RibbonGroup FindGroup(this IRibbonTab control, int id) =>
            control.Groups.Cast<RibbonGroup>().FirstOrDefault(rgb => rgb.Id == id);

        /// <summary>
        /// The caption match is ordinal and case-insensitive, so "Home" finds a group captioned
        /// "HOME". The first match wins.
        /// </summary>
        public static RibbonGroup FindGroup(this IRibbonTab control, string caption) =>
            control.Groups.Cast<RibbonGroup>().FirstOrDefault(rgb => String.Compare(rgb.Caption, caption, StringComparison.OrdinalIgnoreCase) == 0);

        /// <summary>
        /// Group show and hide, by id or by caption, follow the same pattern as the tab helpers:
        /// look up, change Visible, and ignore a missing group.
        /// </summary>
        public static void ShowGroup(this IRibbonTab control, int id)
        {
            var group = control.FindGroup(id);
            if (group != null)
                group.Visible = true;
        }

        public static void HideGroup(this IRibbonTab control, int id)
        {
            var group = control.FindGroup(id);
            if ( group != null)
                group.Visible = false;
        }

        public static void ShowGroup(this IRibbonTab control, string caption)
        {
            var group = control.FindGroup(caption);
            if (group != null)
                group.Visible = true;
        }

        public static void HideGroup(this IRibbonTab control, string caption)
        {
            var group = control.FindGroup(caption);
            if (group != null)
                group.Visible = false;
        }


        public static Rectangle GetRect(this IRibbonTab control)
        {
            // As with GetWindowRect, the four-out-argument call binds to the tab's own GetRect
            // rather than to this extension.
            control.GetRect(out var x, out var y, out var width, out var height);
            return new Rectangle(x, y, width, height);
        }

        /// <summary>
        /// A spacer is an empty label with id 0. Its Width is set after creation to the requested
        /// width scaled by GdmGlobals.SetDpiX and cast to int. Every spacer shares id 0, so Find(0)
        /// and Remove(0) reach only the first one.
        /// </summary>
        public static void AddSpacer(this RibbonGroup control, int width) =>
            control.AddEx(XTPControlType.xtpControlLabel, 0).Width = (int)GdmGlobals.SetDpiX(width);

        public static void AddSpacer(this RibbonGroup control, int width, CommandBarControlOption options) =>
            control.AddEx(XTPControlType.xtpControlLabel, 0, options).Width = (int)GdmGlobals.SetDpiX(width);

        /// <summary>
        /// The overloads without a position pass -1 to the five-argument AddEx, which means "append
        /// at the end".
        /// </summary>
        public static CommandBarControl AddEx(this RibbonGroup control, XTPControlType type, int id) =>
            control.AddEx(type, id, String.Empty, -1, CommandBarControlOption.Default);

        public static CommandBarControl AddEx(this RibbonGroup control, XTPControlType type, int id, CommandBarControlOption options) =>
            control.AddEx(type, id, String.Empty, -1, options);

        public static CommandBarControl AddEx(this RibbonGroup control, XTPControlType type, int id, string caption) =>
            control.AddEx(type, id, caption, -1, CommandBarControlOption.Default);

        public static CommandBarControl AddEx(this RibbonGroup control, XTPControlType type, int id, string caption, CommandBarControlOption options) =>
            control.AddEx(type, id, caption, -1, options);

        /// <summary>
        /// -1 becomes Type.Missing, so the group's Add gets no position and appends. Any other
        /// value is boxed and passed as the position. This overload always passes true for Add's
        /// last argument and applies the Default options.
        /// </summary>
        public static CommandBarControl AddEx(this RibbonGroup control, XTPControlType type, int id, int before) =>
            control.Add(type, id, String.Empty, before == -1 ? Type.Missing : (object)before, true).SetOptions(CommandBarControlOption.Default);

        /// <summary>
        /// Here Add's last argument follows the Temporary flag in options. SetOptions then applies
        /// the whole option set to the new control.
        /// </summary>
        public static CommandBarControl AddEx(this RibbonGroup control, XTPControlType type, int id, int before, CommandBarControlOption options) =>
            control.Add(type, id, String.Empty, before == -1 ? Type.Missing : (object)before, options.HasFlag(CommandBarControlOption.Temporary)).SetOptions(options);

        /// <summary>
        /// Core add used by the caption overloads and by Insert and InsertAfter. Again -1 stands
        /// for append.
        /// </summary>
        public static CommandBarControl AddEx(this RibbonGroup control, XTPControlType type, int id, string caption, int before, CommandBarControlOption options) =>
            control.Add(type, id, caption, before == -1 ? Type.Missing : (object)before, options.HasFlag(CommandBarControlOption.Temporary)).SetOptions(options);

        /// <summary>
        /// Without explicit options, insertion uses Enabled, Visible and Temporary.
        /// </summary>
        public static CommandBarControl Insert(this RibbonGroup control, XTPControlType type, int id, int before) =>
            control.Insert(type, id, String.Empty, before, CommandBarControlOption.Enabled | CommandBarControlOption.Visible | CommandBarControlOption.Temporary);

        public static CommandBarControl Insert(this RibbonGroup control, XTPControlType type, int id, string caption, int before) =>
             control.Insert(type, id, caption, before, CommandBarControlOption.Enabled | CommandBarControlOption.Visible | CommandBarControlOption.Temporary);

        public static CommandBarControl Insert(this RibbonGroup control, XTPControlType type, int id, int before, CommandBarControlOption options) =>
           control.Insert(type, id, String.Empty, before, options);

        public static CommandBarControl Insert(this RibbonGroup control, XTPControlType type, int id, string caption, int before, CommandBarControlOption options)
        {
            try
            {
                // Using the FindIndex below, which counts from 1, a group holding ids 5, 7 and 9
                // gives index 2 for before 7. The new control is added at position 2, where 7 was.
                // When the reference id is absent, FindIndex returns -1 and the control is
                // appended instead. Any exception is logged with Logger.Add and null is returned,
                // so callers must check the result for null.
                var index = control.FindIndex(before);
                return index > -1 ? control.AddEx(type, id, caption, index, options) : control.AddEx(type, id, caption, options);
            }
            catch (Exception exception)
            {
                Logger.Add(exception, "GdmExtensions_Insert(RibbonGroup)");
                return null;
            }
        }

        public static CommandBarControl InsertAfter(this RibbonGroup control, XTPControlType type, int id, int after) =>
            control.InsertAfter(type, id, String.Empty, after, CommandBarControlOption.Enabled | CommandBarControlOption.Visible | CommandBarControlOption.Temporary);

        public static CommandBarControl InsertAfter(this RibbonGroup control, XTPControlType type, int id, string caption, int after) =>
            control.InsertAfter(type, id, caption, after, CommandBarControlOption.Enabled | CommandBarControlOption.Visible | CommandBarControlOption.Temporary);

        public static CommandBarControl InsertAfter(this RibbonGroup control, XTPControlType type, int id, int after, CommandBarControlOption options) =>
            control.InsertAfter(type, id, String.Empty, after, options);

        public static CommandBarControl InsertAfter(this RibbonGroup control, XTPControlType type, int id, string caption, int after, CommandBarControlOption options)
        {
            try
            {
                // Works like Insert but adds at index + 1. For ids 5, 7 and 9 with after 7,
                // FindIndex gives 2 and the control goes to position 3, just after 7. A missing
                // reference id appends, and exceptions are logged and yield null.
                var index = control.FindIndex(after);
                return index > -1 ? control.AddEx(type, id, caption, index + 1, options) : control.AddEx(type, id, caption, options);
            }
            catch (Exception exception)
            {
                Logger.Add(exception, "GdmExtensions_InsertAfter(RibbonGroup)");
                return null;
            }
        }

        /// <summary>
        /// InsertBefore is an alias for Insert, which already places the new control in front of
        /// the reference control.
        /// </summary>
        public static CommandBarControl InsertBefore(this RibbonGroup control, XTPControlType type, int id, int before) =>
            control.Insert(type, id, String.Empty, before, CommandBarControlOption.Enabled | CommandBarControlOption.Visible | CommandBarControlOption.Temporary);

        public static CommandBarControl InsertBefore(this RibbonGroup control, XTPControlType type, int id, string caption, int before) =>
            control.Insert(type, id, caption, before, CommandBarControlOption.Enabled | CommandBarControlOption.Visible | CommandBarControlOption.Temporary);

        public static CommandBarControl InsertBefore(this RibbonGroup control, XTPControlType type, int id, int before, CommandBarControlOption options) =>
            control.Insert(type, id, String.Empty, before, options);

        public static CommandBarControl InsertBefore(this RibbonGroup control, XTPControlType type, int id, string caption, int before, CommandBarControlOption options) =>
            control.Insert(type, id, caption, before, options);

        /// <summary>
        /// Deletes the first control that matches the id and, in this overload, the type as well.
        /// When nothing matches, the null-conditional call makes this a no-op.
        /// </summary>
        public static void Remove(this RibbonGroup control, XTPControlType type, int id) =>
            control.Find(type, id)?.Delete();

        public static void Remove(this RibbonGroup control, int id) =>
            control.Find(id)?.Delete();

        /// <summary>
        /// Returns the first control with the id, or null.
        /// </summary>
        public static CommandBarControl Find(this RibbonGroup control, int id) => control.Cast<CommandBarControl>().FirstOrDefault(ctl => ctl.Id == id);

        /// <summary>
        /// Both the id and the control type must match, so a control with the right id but a
        /// different type is not found.
        /// </summary>
        public static CommandBarControl Find(this RibbonGroup control, XTPControlType type, int id) => control.Cast<CommandBarControl>().FirstOrDefault(ctl => ctl.Id == id && ctl.Type == type);

        public static int FindIndex(this RibbonGroup control, int id)
        {
            // Positions are counted from 1: the counter is incremented before the comparison, so
            // the first control returns 1. An empty group, or one without the id, returns -1.
            // Insert and InsertAfter pass this 1-based value on as the position.
            var index = 0;
            foreach (CommandBarControl ctl in control)
            {
                index++;
                if (ctl.Id == id) return index;
            }
            return -1;
        }

        public static Rectangle GetRect(this IRibbonGroup control)
        {
            // The four-out-argument call binds to the group's own GetRect, and the values are
            // packed into a Rectangle.
            control.GetRect(out var x, out var y, out var width, out var height);
            return new Rectangle(x, y, width, height);
        }

        /// <summary>
        /// The popup helpers forward to the Controls of the popup's CommandBar and mirror the
        /// ribbon-bar helpers above.
        /// </summary>
        public static void AddSpacer(this ICommandBarPopup control, int width)
            => control.CommandBar.Controls.AddSpacer(width);

        public static void AddSpacer(this ICommandBarPopup control, int width, CommandBarControlOption options)
            => control.CommandBar.Controls.AddSpacer(width, options);

        public static CommandBarControl AddEx(this ICommandBarPopup control, XTPControlType type, int id, string caption)
            => control.CommandBar.Controls.AddEx(type, id, caption);

        public static CommandBarControl AddEx(this ICommandBarPopup control, XTPControlType type, int id)
            => control.CommandBar.Controls.AddEx(type, id);

        public static CommandBarControl AddEx(this ICommandBarPopup control, XTPControlType type, int id, CommandBarControlOption options)
            => control.CommandBar.Controls.AddEx(type, id, options);

        public static CommandBarControl AddEx(this ICommandBarPopup control, XTPControlType type, int id, string caption, CommandBarControlOption options)
            => control.CommandBar.Controls.AddEx(type, id, caption, options);

        public static CommandBarControl Insert(this ICommandBarPopup control, XTPControlType type, int id, int before)
            => control.CommandBar.Controls.Insert(type, id, before);
        public static CommandBarControl Insert(this ICommandBarPopup control, XTPControlType type, int id, string caption, int before)
            => control.CommandBar.Controls.Insert(type, id, caption, before);

        public static CommandBarControl Insert(this ICommandBarPopup control, XTPControlType type, int id, int before, CommandBarControlOption options)
            => control.CommandBar.Controls.Insert(type, id, before, options);

        public static CommandBarControl Insert(this ICommandBarPopup control, XTPControlType type, int id, string caption, int before, CommandBarControlOption options)
            => control.CommandBar.Controls.Insert(type, id, caption, before, options);

        public static CommandBarControl InsertAfter(this ICommandBarPopup control, XTPControlType type, int id, int after)
            => control.CommandBar.Controls.InsertAfter(type, id, after);

        public static CommandBarControl InsertAfter(this ICommandBarPopup control, XTPControlType type, int id, string caption, int after)
            => control.CommandBar.Controls.InsertAfter(type, id, caption, after);

        public static CommandBarControl InsertAfter(this ICommandBarPopup control, XTPControlType type, int id, int after, CommandBarControlOption options)
            => control.CommandBar.Controls.InsertAfter(type, id, after, options);

        public static CommandBarControl InsertAfter(this ICommandBarPopup control, XTPControlType type, int id, string caption, int after, CommandBarControlOption options)
            => control.CommandBar.Controls.InsertAfter(type, id, caption, after, options);

        public static CommandBarControl InsertBefore(this ICommandBarPopup control, XTPControlType type, int id, int before)
            => control.CommandBar.Controls.InsertBefore(type, id, before);

        public static CommandBarControl InsertBefore(this ICommandBarPopup control, XTPControlType type, int id, string caption, int before)
            => control.CommandBar.Controls.InsertBefore(type, id, caption, before);

        public static CommandBarControl InsertBefore(this ICommandBarPopup control, XTPControlType type, int id, int before, CommandBarControlOption options)
            => control.CommandBar.Controls.InsertBefore(type, id, before, options);

        public static CommandBarControl InsertBefore(this ICommandBarPopup control, XTPControlType type, int id, string caption, int before, CommandBarControlOption options)
            => control.CommandBar.Controls.InsertBefore(type, id, caption, before, options);

        public static int FindIndex(this ICommandBarPopup control, int id, XTPControlType type = XTPControlType.xtpControlError)
            => control.CommandBar.Controls.FindIndex(id, type);

        public static void Remove(this ICommandBarPopup control, XTPControlType type, int id)
            => control.CommandBar.Controls.Remove(type, id);

        public static void Remove(this ICommandBarPopup control, int id)
            => control.CommandBar.Controls.Remove(id);

        /// <summary>
        /// The cast to Point? selects the overload that takes a position, and passes no position.
        /// </summary>
        public static void ShowPopup(this ICommandBar control, Action<CommandBarControl> execute)
            => ShowPopup(control, execute, (Point?)null);

        public static void ShowControl(this ICommandBar controls, XTPControlType type, int id)
        {
            // The control is looked up with FindControl(type, id, null, true). Visible is changed
            // only when a control is found, so an unknown control is ignored.
            var control = controls.FindControl(type, id, null, true);
            if (control != null)
            {
                control.Visible = true;
            }
        }

        public static void HideControl(this ICommandBar controls, XTPControlType type, int id)
        {
            // Same lookup as ShowControl, but the found control is hidden.
            var control = controls.FindControl(type, id, null, true);
            if (control != null)
            {
                control.Visible = false;
            }
        }

        /// <summary>
        /// Forwards to the command bar's Controls collection, like the ribbon-bar and popup spacer
        /// helpers.
        /// </summary>
        public static void AddSpacer(this ICommandBar control, int width)
            => control.Controls.AddSpacer(width);

        public static void AddSpacer(this ICommandBar control, int width, CommandBarControlOption options)
            => control.Controls.AddSpacer(width, options);
    }
}
