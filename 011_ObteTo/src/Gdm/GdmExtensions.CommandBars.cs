/*
 * Extension methods that build and edit XtremeCommandBars toolbars and menus, keyboard shortcuts
 * and status bar panes, so callers pass a control id, a type and a flags value instead of the raw
 * COM arguments. The overloads on ICommandBar and on ICommandBarControl only choose a controls
 * collection, either control.Controls or control.CommandBar.Controls, and hand it to the
 * ICommandBarControls overloads, which do the work. Those overloads fill in an empty caption and a
 * default options value. They call the collection's Add with a position worked out from another
 * control's id, then finish with SetOptions, which turns the option flags into control properties.
 * The shortcut helpers convert Windows Forms Keys modifiers into the integer flags KeyBindings
 * expects, and the status bar helpers use int.MinValue to mean that an icon or width was not
 * given.
 */
using System;
using System.Data.SqlTypes;
using XtremeCommandBars;
using XtremeTaskPanel;
using XtremeDockingPane;
using AxXtremeCommandBars;
using AxXtremeTaskPanel;
using AxXtremeDockingPane;
using System.Windows.Forms;
using StatusBar = XtremeCommandBars.StatusBar;

namespace ObteTo.Gdm
{
	public static partial class GdmExtensions
	{
		#region CommandBar

		/// <summary>
		/// The ICommandBar overloads below all work on the bar's own Controls collection. Their
		/// position arguments, before and after, are control ids, not indexes; the
		/// ICommandBarControls overloads turn them into indexes.
		/// </summary>
		public static CommandBarControl AddEx(this ICommandBar control, XTPControlType type, int id, string caption)
		{
			return AddEx(control.Controls, type, id, caption);
		}

		public static CommandBarControl AddEx(this ICommandBar control, XTPControlType type, int id)
		{
			return AddEx(control.Controls, type, id);
		}

		public static CommandBarControl AddEx(this ICommandBar control, XTPControlType type, int id, CommandBarControlOption options)
		{
			return AddEx(control.Controls, type, id, options);
		}

		public static CommandBarControl AddEx(this ICommandBar control, XTPControlType type, int id, string caption, CommandBarControlOption options)
		{
			return AddEx(control.Controls, type, id, caption, options);
		}

		/// <summary>
		/// Insert, InsertAfter and InsertBefore on a bar differ only in how the id in before or
		/// after becomes a position, as worked out in the ICommandBarControls versions.
		/// </summary>
		public static CommandBarControl Insert(this ICommandBar control, XTPControlType type, int id, int before)
		{
			return Insert(control.Controls, type, id, before);
		}

		public static CommandBarControl Insert(this ICommandBar control, XTPControlType type, int id, string caption, int before)
		{
			return Insert(control.Controls, type, id, caption, before);
		}

		public static CommandBarControl Insert(this ICommandBar control, XTPControlType type, int id, int before, CommandBarControlOption options)
		{
			return Insert(control.Controls, type, id, before, options);
		}

		public static CommandBarControl Insert(this ICommandBar control, XTPControlType type, int id, string caption, int before, CommandBarControlOption options)
		{
			return Insert(control.Controls, type, id, caption, before, options);
		}

		public static CommandBarControl InsertAfter(this ICommandBar control, XTPControlType type, int id, int after)
		{
			return InsertAfter(control.Controls, type, id, after);
		}

		public static CommandBarControl InsertAfter(this ICommandBar control, XTPControlType type, int id, string caption, int after)
		{
			return InsertAfter(control.Controls, type, id, caption, after);
		}

		public static CommandBarControl InsertAfter(this ICommandBar control, XTPControlType type, int id, int after, CommandBarControlOption options)
		{
			return InsertAfter(control.Controls, type, id, after, options);
		}

		public static CommandBarControl InsertAfter(this ICommandBar control, XTPControlType type, int id, string caption, int after, CommandBarControlOption options)
		{
			return InsertAfter(control.Controls, type, id, caption, after, options);
		}

		public static CommandBarControl InsertBefore(this ICommandBar control, XTPControlType type, int id, int before)
		{
			return InsertBefore(control.Controls, type, id, before);
		}

		public static CommandBarControl InsertBefore(this ICommandBar control, XTPControlType type, int id, string caption, int before)
		{
			return InsertBefore(control.Controls, type, id, caption, before);
		}

		public static CommandBarControl InsertBefore(this ICommandBar control, XTPControlType type, int id, int before, CommandBarControlOption options)
		{
			return InsertBefore(control.Controls, type, id, before, options);
		}

		public static CommandBarControl InsertBefore(this ICommandBar control, XTPControlType type, int id, string caption, int before, CommandBarControlOption options)
		{
			return InsertBefore(control.Controls, type, id, caption, before, options);
		}

		/// <summary>
		/// A type of xtpControlError means any type. Pass a real type to match only controls of
		/// that type with the given id.
		/// </summary>
		public static int FindIndex(this ICommandBar control, int id, XTPControlType type = XTPControlType.xtpControlError)
		{
			return FindIndex(control.Controls, id, type);
		}

		public static void Remove(this ICommandBar control, XTPControlType type, int id)
		{
			Remove(control.Controls, type, id);
		}

		public static void Remove(this ICommandBar control, int id)
		{
			Remove(control.Controls, id);
		}

		/// <summary>
		/// DeleteAll empties the bar's collection while the bar itself stays in place.
		/// </summary>
		public static void Clear(this ICommandBar control)
		{
			control.Controls.DeleteAll();
		}

		public static bool HasControls(this ICommandBar control)
		{
			return control.Controls.Count > 0;
		}

		/// <summary>
		/// Looks at the controls of the bar returned by control.CommandBar, not at any bar that
		/// holds the control, and returns false when there is no such bar.
		/// </summary>
		public static bool HasControls(this ICommandBarControl control)
		{
			if (control.CommandBar == null)
				return false;
			return control.CommandBar.Controls.Count > 0;
		}

		/// <summary>
		/// Only edit and combo box controls carry text here. Any other control, including null,
		/// yields an empty string, because the is checks fail.
		/// </summary>
		public static string GetText(this ICommandBarControl control)
		{
			if (control is ICommandBarEdit)
				return ((ICommandBarEdit)control).Text;
			if (control is ICommandBarComboBox)
				return ((ICommandBarComboBox)control).Text;
			return string.Empty;
		}

		/// <summary>
		/// After AddItem, ListCount equals the new item count, and that value is used as the index
		/// whose ItemData receives itemData. For example, a list holding 2 items gets the new
		/// item's data written at index 3.
		/// </summary>
		public static void AddItemEx(this ICommandBarComboBox control, string text, int itemData)
		{
			control.AddItem(text);
			control.set_ItemData(control.ListCount, itemData);
		}

		/// <summary>
		/// Like every ICommandBarControl overload below except HasControls, this reads
		/// control.CommandBar without a null check, so the control must have a bar.
		/// </summary>
		public static void AddSpacer(this ICommandBarControl control, int width)
		{
			AddSpacer(control.CommandBar.Controls, width);
		}

		public static void AddSpacer(this ICommandBarControl control, int width, CommandBarControlOption options)
		{
			AddSpacer(control.CommandBar.Controls, width, options);
		}

		public static CommandBarControl AddEx(this ICommandBarControl control, XTPControlType type, int id, CommandBarControlOption options)
		{
			return AddEx(control.CommandBar.Controls, type, id, options);
		}

		public static CommandBarControl AddEx(this ICommandBarControl control, XTPControlType type, int id, string caption)
		{
			return AddEx(control.CommandBar.Controls, type, id, caption);
		}

		public static CommandBarControl AddEx(this ICommandBarControl control, XTPControlType type, int id)
		{
			return AddEx(control.CommandBar.Controls, type, id);
		}

		public static CommandBarControl AddEx(this ICommandBarControl control, XTPControlType type, int id, string caption, CommandBarControlOption options)
		{
			return AddEx(control.CommandBar.Controls, type, id, caption, options);
		}

		/// <summary>
		/// The Insert family on a control works on control.CommandBar.Controls, where before or
		/// after is looked up by id within that bar.
		/// </summary>
		public static CommandBarControl Insert(this ICommandBarControl control, XTPControlType type, int id, int before)
		{
			return Insert(control.CommandBar.Controls, type, id, before);
		}

		public static CommandBarControl Insert(this ICommandBarControl control, XTPControlType type, int id, string caption, int before)
		{
			return Insert(control.CommandBar.Controls, type, id, caption, before);
		}

		public static CommandBarControl Insert(this ICommandBarControl control, XTPControlType type, int id, int before, CommandBarControlOption options)
		{
			return Insert(control.CommandBar.Controls, type, id, before, options);
		}

		public static CommandBarControl Insert(this ICommandBarControl control, XTPControlType type, int id, string caption, int before, CommandBarControlOption options)
		{
			return Insert(control.CommandBar.Controls, type, id, caption, before, options);
		}

		public static CommandBarControl InsertAfter(this ICommandBarControl control, XTPControlType type, int id, int after)
		{
			return InsertAfter(control.CommandBar.Controls, type, id, after);
		}

		public static CommandBarControl InsertAfter(this ICommandBarControl control, XTPControlType type, int id, string caption, int after)
		{
			return InsertAfter(control.CommandBar.Controls, type, id, caption, after);
		}

		public static CommandBarControl InsertAfter(this ICommandBarControl control, XTPControlType type, int id, int after, CommandBarControlOption options)
		{
			return InsertAfter(control.CommandBar.Controls, type, id, after, options);
		}

		public static CommandBarControl InsertAfter(this ICommandBarControl control, XTPControlType type, int id, string caption, int after, CommandBarControlOption options)
		{
			return InsertAfter(control.CommandBar.Controls, type, id, caption, after, options);
		}

		public static CommandBarControl InsertBefore(this ICommandBarControl control, XTPControlType type, int id, int before)
		{
			return InsertBefore(control.CommandBar.Controls, type, id, before);
		}

		public static CommandBarControl InsertBefore(this ICommandBarControl control, XTPControlType type, int id, string caption, int before)
		{
			return InsertBefore(control.CommandBar.Controls, type, id, caption, before);
		}

		public static CommandBarControl InsertBefore(this ICommandBarControl control, XTPControlType type, int id, int before, CommandBarControlOption options)
		{
			return InsertBefore(control.CommandBar.Controls, type, id, before, options);
		}

		public static CommandBarControl InsertBefore(this ICommandBarControl control, XTPControlType type, int id, string caption, int before, CommandBarControlOption options)
		{
			return InsertBefore(control.CommandBar.Controls, type, id, caption, before, options);
		}

		public static void Remove(this ICommandBarControl control, XTPControlType type, int id)
		{
			Remove(control.CommandBar.Controls, type, id);
		}

		public static void Remove(this ICommandBarControl control, int id)
		{
			Remove(control.CommandBar.Controls, id);
		}

		public static int FindIndex(this ICommandBarControl control, int id, XTPControlType type = XTPControlType.xtpControlError)
		{
			return FindIndex(control.CommandBar.Controls, id, type);
		}

		/// <summary>
		/// Find is given null and true as its last two arguments here, while Remove and FindIndex
		/// pass Missing. When no control matches, nothing changes.
		/// </summary>
		public static void ShowControl(this ICommandBarControls controls, XTPControlType type, int id)
		{
			CommandBarControl control = controls.Find(type, id, null, true);
			if (control != null)
				control.Visible = true;
		}

		public static void HideControl(this ICommandBarControls controls, XTPControlType type, int id)
		{
			CommandBarControl control = controls.Find(type, id, null, true);
			if (control != null)
				control.Visible = false;
		}

		/// <summary>
		/// A spacer is a label with id 0 whose width goes through GdmGlobals.SetDpiX and is
		/// truncated to an int. Several spacers share id 0, so removing by id 0 deletes whichever
		/// one Find returns first.
		/// </summary>
		public static void AddSpacer(this ICommandBarControls controls, int width)
		{
			CommandBarControl control = AddEx(controls, XTPControlType.xtpControlLabel, 0);
			control.Width = (int)GdmGlobals.SetDpiX(width);
		}

		public static void AddSpacer(this ICommandBarControls controls, int width, CommandBarControlOption options)
		{
			CommandBarControl control = AddEx(controls, XTPControlType.xtpControlLabel, 0, options);
			control.Width = (int)GdmGlobals.SetDpiX(width);
		}

		/// <summary>
		/// AddEx overloads without options use CommandBarControlOption.Default, while the Insert
		/// family falls back to Enabled, Visible and Temporary.
		/// </summary>
		public static CommandBarControl AddEx(this ICommandBarControls controls, XTPControlType type, int id)
		{
			return AddEx(controls, type, id, string.Empty, CommandBarControlOption.Default);
		}

		public static CommandBarControl AddEx(this ICommandBarControls controls, XTPControlType type, int id, CommandBarControlOption options)
		{
			return AddEx(controls, type, id, string.Empty, options);
		}

		public static CommandBarControl AddEx(this ICommandBarControls controls, XTPControlType type, int id, string caption)
		{
			return AddEx(controls, type, id, caption, CommandBarControlOption.Default);
		}

		/// <summary>
		/// Type.Missing as the position makes Add place the control at the end. The Temporary flag
		/// goes to Add's last argument, and every other flag is applied by SetOptions afterwards.
		/// </summary>
		public static CommandBarControl AddEx(this ICommandBarControls controls, XTPControlType type, int id, string caption, CommandBarControlOption options)
		{
			var control = controls.Add(type, id, caption, Type.Missing, options.HasFlag(CommandBarControlOption.Temporary));

			return SetOptions(control, options);
		}

		public static CommandBarControl Insert(this ICommandBarControls controls, XTPControlType type, int id, int before)
		{
			return Insert(controls, type, id, string.Empty, before, CommandBarControlOption.Enabled | CommandBarControlOption.Visible | CommandBarControlOption.Temporary);
		}

		public static CommandBarControl Insert(this ICommandBarControls controls, XTPControlType type, int id, string caption, int before)
		{
			return Insert(controls, type, id, caption, before, CommandBarControlOption.Enabled | CommandBarControlOption.Visible | CommandBarControlOption.Temporary);
		}

		public static CommandBarControl Insert(this ICommandBarControls controls, XTPControlType type, int id, int before, CommandBarControlOption options)
		{
			return Insert(controls, type, id, string.Empty, before, options);
		}

		/// <summary>
		/// Places a new control in front of the control whose id is given in before, and returns it
		/// with its options applied.
		/// </summary>
		public static CommandBarControl Insert(this ICommandBarControls controls, XTPControlType type, int id, string caption, int before, CommandBarControlOption options)
		{
			// before is a control id, not an index. FindIndex turns it into the position of the
			// first match, and the new control takes that position, pushing the old one up by one:
			// if id 120 sits at index 3, the new control lands at 3 and 120 moves to 4. An id that
			// is not found gives -1, and the control is then appended at the end.
			before = FindIndex(controls, before);

			var control = controls.Add(type, id, caption, (before == -1) ? Type.Missing : before, options.HasFlag(CommandBarControlOption.Temporary));

			return SetOptions(control, options);
		}

		public static CommandBarControl InsertAfter(this ICommandBarControls controls, XTPControlType type, int id, int after)
		{
			return InsertAfter(controls, type, id, string.Empty, after, CommandBarControlOption.Enabled | CommandBarControlOption.Visible | CommandBarControlOption.Temporary);
		}

		public static CommandBarControl InsertAfter(this ICommandBarControls controls, XTPControlType type, int id, string caption, int after)
		{
			return InsertAfter(controls, type, id, caption, after, CommandBarControlOption.Enabled | CommandBarControlOption.Visible | CommandBarControlOption.Temporary);
		}

		public static CommandBarControl InsertAfter(this ICommandBarControls controls, XTPControlType type, int id, int after, CommandBarControlOption options) 
		{
			return InsertAfter(controls, type, id, string.Empty, after, options);
		}

		/// <summary>
		/// Places a new control right behind the control whose id is given in after, and returns it
		/// with its options applied.
		/// </summary>
		public static CommandBarControl InsertAfter(this ICommandBarControls controls, XTPControlType type, int id, string caption, int after, CommandBarControlOption options) {

			// after is also an id. Its index plus one places the new control just behind it, so id
			// 120 at index 3 gives position 4. When the id is not found, the control is appended,
			// the same fallback Insert uses.
			after = FindIndex(controls, after);
			var control = controls.Add(type, id, caption, (after == -1) ? Type.Missing : (after + 1), options.HasFlag(CommandBarControlOption.Temporary));

			return SetOptions(control, options);
		}

		/// <summary>
		/// Each InsertBefore overload calls Insert with the same arguments, so the two names behave
		/// the same.
		/// </summary>
		public static CommandBarControl InsertBefore(this ICommandBarControls controls, XTPControlType type, int id, int before)
		{
			return Insert(controls, type, id, string.Empty, before, CommandBarControlOption.Enabled | CommandBarControlOption.Visible | CommandBarControlOption.Temporary);
		}

		public static CommandBarControl InsertBefore(this ICommandBarControls controls, XTPControlType type, int id, string caption, int before)
		{
			return Insert(controls, type, id, caption, before, CommandBarControlOption.Enabled | CommandBarControlOption.Visible | CommandBarControlOption.Temporary);
		}

		public static CommandBarControl InsertBefore(this ICommandBarControls controls, XTPControlType type, int id, int before, CommandBarControlOption options)
		{
			return Insert(controls, type, id, string.Empty, before, options);
		}

		public static CommandBarControl InsertBefore(this ICommandBarControls controls, XTPControlType type, int id, string caption, int before, CommandBarControlOption options)
		{
			return Insert(controls, type, id, caption, before, options);
		}

		/// <summary>
		/// Deletes only the first control Find returns for this type and id. RemoveAll is needed
		/// when there are duplicates.
		/// </summary>
		public static void Remove(this ICommandBarControls controls, XTPControlType type, int id)
		{
			CommandBarControl control = controls.Find(type, id, Type.Missing, Type.Missing);
			control?.Delete();
		}

		public static void Remove(this ICommandBarControls controls, int id)
		{
			// Missing as the type makes Find match a control of any type with this id.
			CommandBarControl control = controls.Find(System.Reflection.Missing.Value, id, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
			control?.Delete();
		}

		/// <summary>
		/// Find runs again after each Delete because the collection has changed. The loop ends when
		/// no control with this type and id is left, and does nothing when there was none to begin
		/// with.
		/// </summary>
		public static void RemoveAll(this ICommandBarControls controls, XTPControlType type, int id)
		{
			CommandBarControl control = controls.Find(type, id, Type.Missing, Type.Missing);
			while (control != null)
			{
				control.Delete();
				control = controls.Find(type, id, Type.Missing, Type.Missing);
			}
		}

		public static int FindIndex(this ICommandBarControls controls, int id, XTPControlType type = XTPControlType.xtpControlError)
		{
			try
			{
				// xtpControlError serves as the marker for any type and becomes Missing in the
				// Find call. Any other type is boxed so it can be passed as an object.
				var list = controls.Find(type == XTPControlType.xtpControlError ? System.Reflection.Missing.Value : (object)type, id, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
				// A null result, meaning no match, gives -1.
				return list?.Index ?? -1;
			}
			catch
			{
				// Any exception from Find is also turned into -1, so Insert and InsertAfter treat
				// a failed lookup as not found and append.
				return -1;
			}
		}

		/// <summary>
		/// Turns option flags into properties of an already created control and returns that same
		/// control, so Add and Insert can return it directly.
		/// </summary>
		public static CommandBarControl SetOptions(this CommandBarControl control, CommandBarControlOption options)
		{
			// Whatever bits Default holds are always added, so a caller cannot clear them through
			// options.
			options |= CommandBarControlOption.Default;

			// A control that has an Action keeps its current checked, enabled and visible state.
			// Only controls without an Action take these three from the flags, and each is set to
			// false when its flag is absent.
			if (control.Action == null)
			{
				control.Checked = options.HasFlag(CommandBarControlOption.Checked);
				control.Enabled = options.HasFlag(CommandBarControlOption.Enabled);
				control.Visible = options.HasFlag(CommandBarControlOption.Visible);
			}

			// BeginGroup and DefaultItem are overwritten on every call, so calling SetOptions
			// again without these flags clears them.
			control.BeginGroup = options.HasFlag(CommandBarControlOption.BeginGroup);
			control.DefaultItem = options.HasFlag(CommandBarControlOption.DefaultItem);

			// Disabled and Invisible are applied after the block above, and also to controls with
			// an Action, so they win over Enabled and Visible.
			if (options.HasFlag(CommandBarControlOption.Disabled))
				control.Enabled = false;

			if (options.HasFlag(CommandBarControlOption.Invisible))
				control.Visible = false;

			// Toggleable keeps a submenu open after a click. Without it, CloseSubMenuOnClick is
			// true.
			control.CloseSubMenuOnClick = !options.HasFlag(CommandBarControlOption.Toggleable);

			// Styles are checked in the order TextBelow, IconAndCaption, Caption, Icon, and the
			// first match wins. With none of them set, the style is left as it is. IconAndCaption
			// is compared with == so every one of its bits must be set, not just one.
			if (options.HasFlag(CommandBarControlOption.TextBelow))
				control.Style = XTPButtonStyle.xtpButtonIconAndCaptionBelow;
			else if ((options & CommandBarControlOption.IconAndCaption) == CommandBarControlOption.IconAndCaption)
				control.Style = XTPButtonStyle.xtpButtonIconAndCaption;
			else if (options.HasFlag(CommandBarControlOption.Caption))
				control.Style = XTPButtonStyle.xtpButtonCaption;
			else if (options.HasFlag(CommandBarControlOption.Icon))
				control.Style = XTPButtonStyle.xtpButtonIcon;

			// Layout flags are only added to the control's current Flags and never removed, so
			// flags set earlier stay on.
			XTPControlFlags flags = control.Flags;
			if (options.HasFlag(CommandBarControlOption.Stretched))
				flags |= XTPControlFlags.xtpFlagControlStretched;
			if (options.HasFlag(CommandBarControlOption.RightAlign))
				flags |= XTPControlFlags.xtpFlagRightAlign;
			if (options.HasFlag(CommandBarControlOption.Wrapped))
				flags |= XTPControlFlags.xtpFlagWrapRow;
			if (options.HasFlag(CommandBarControlOption.ShowPopupBarTip))
				flags |= XTPControlFlags.xtpFlagShowPopupBarTip;
			if (options.HasFlag(CommandBarControlOption.xtpFlagLeftPopup))
				flags |= XTPControlFlags.xtpFlagLeftPopup;
			if (options.HasFlag(CommandBarControlOption.xtpFlagNoMovable))
				flags |= XTPControlFlags.xtpFlagNoMovable;
			if (options.HasFlag(CommandBarControlOption.xtpFlagSkipFocus))
				flags |= XTPControlFlags.xtpFlagSkipFocus;
			control.Flags = flags;

			// HideFlags follow the same add-only rule, and HideCustomize is the only option mapped
			// to them.
			XTPControlHideFlags hideFlags = control.HideFlags;
			if (options.HasFlag(CommandBarControlOption.HideCustomize))
				hideFlags |= XTPControlHideFlags.xtpHideCustomize;
			control.HideFlags = hideFlags;
			
			return control;
		}

		#endregion

		#region CommandBars

		/// <summary>
		/// Without a position the bar is created at xtpBarTop.
		/// </summary>
		public static CommandBar Add(this AxCommandBars control, string name, CommandBarOption options)
		{
			return Add(control, name, XTPBarPosition.xtpBarTop, options);
		}

		public static CommandBar Add(this AxCommandBars control, string name, XTPBarPosition position, CommandBarOption options)
		{
			// HideMenuBar, FlatToolBar and ToolTips change the whole AxCommandBars host, not just
			// the new bar. This method only ever sets them, never resets them.
			if (options.HasFlag(CommandBarOption.HideMenuBar))
				control.ActiveMenuBar.Visible = false;

			if (options.HasFlag(CommandBarOption.FlatToolBar))
				control.PaintManager.FlatToolBar = true;

			if (options.HasFlag(CommandBarOption.ToolTips))
				control.Options.ToolBarScreenTips = true;

			// The bar's title is set to the same name it was created with.
			var commandBar = control.Add(name, position);
			commandBar.Title = name;

			// NotCustomizable turns off customizing, the context menu, closing, the expand button
			// and the gripper, and adds the never-close style.
			if (options.HasFlag(CommandBarOption.NotCustomizable))
			{
				commandBar.Customizable = false;
				commandBar.ContextMenuPresent = false;
				commandBar.Closeable = false;
				commandBar.ShowExpandButton = false;
				commandBar.ShowGripper = false;
				commandBar.ModifyStyle(XTPCommandBarStyle.xtpCommandBarNoCloseAlways, XTPCommandBarStyle.xtpCommandBarNoCloseAlways);
			}
			// ShowGrabber and Hideable are checked afterwards, so they turn the gripper and the
			// close button back on even when NotCustomizable is set.
			if (options.HasFlag(CommandBarOption.ShowGrabber))
				commandBar.ShowGripper = true;
			if (options.HasFlag(CommandBarOption.Hideable))
				commandBar.Closeable = true;
			// Docking flags start at zero and are passed to EnableDocking only when at least one
			// is set. Otherwise the bar keeps the docking it was created with.
			XTPToolBarFlags flags = 0;
			if (options.HasFlag(CommandBarOption.Stretched))
				flags |= XTPToolBarFlags.xtpFlagStretched;
			if (options.HasFlag(CommandBarOption.HideWrap))
				flags |= XTPToolBarFlags.xtpFlagHideWrap;
			if (options.HasFlag(CommandBarOption.Floating))
				flags |= XTPToolBarFlags.xtpFlagFloating;
			if (options.HasFlag(CommandBarOption.DockLeftAllowed))
				flags |= XTPToolBarFlags.xtpFlagAlignLeft;
			if (options.HasFlag(CommandBarOption.DockTopAllowed))
				flags |= XTPToolBarFlags.xtpFlagAlignTop;

			if (flags > 0)
				commandBar.EnableDocking(flags);

			return commandBar;
		}

		/// <summary>
		/// The key code is passed as is, with modifier flags 0.
		/// </summary>
		public static void AddShortcut(this AxCommandBars control, int key, int id)
		{
			control.KeyBindings.Add(0, key, id);
		}

		public static void AddShortcut(this AxCommandBars control, Keys modifier, Keys key, int id)
		{
			control.KeyBindings.Add(modifier, key, id);
		}

		/// <summary>
		/// Keys.None routes through the IKeyBindings.Add extension below, which then adds no
		/// modifier flags.
		/// </summary>
		public static void AddShortcut(this AxCommandBars control, Keys key, int id)
		{
			control.KeyBindings.Add(Keys.None, key, id);
		}

		/// <summary>
		/// The keystroke string is handed to KeyBindings.AddShortcut without any parsing here.
		/// </summary>
		public static void AddShortcut(this AxCommandBars control, int id, string keystroke)
		{
			control.KeyBindings.AddShortcut(id, keystroke);
		}

		public static void Add(this IKeyBindings control, Keys key, int command)
		{
			control.Add(Keys.None, key, command);
		}

		/// <summary>
		/// Maps Windows Forms modifier bits to the integer flags KeyBindings.Add takes: Control
		/// adds 8, Alt adds 16 and Shift adds 4, and they combine. For example, Ctrl+Shift with
		/// Keys.S gives flags 12 and key (int)Keys.S. Any other bits in modifier are ignored.
		/// </summary>
		public static void Add(this IKeyBindings control, Keys modifier, Keys key, int command)
		{
			int flags = 0;

			if (modifier.HasFlag(Keys.Control))
				flags |= 8;
			if (modifier.HasFlag(Keys.Alt))
				flags |= 16;
			if (modifier.HasFlag(Keys.Shift))
				flags |= 4;

			control.Add(flags, (int)key, command);
		}

		public static void RemoveShortcut(this AxCommandBars control, int id)
		{
			// The command id is passed to KeyBindings.Delete.
			control.KeyBindings.Delete(id);
		}

		#endregion

		#region StatusBar

		/// <summary>Adds a pane with the default options (no borders).</summary>
		public static StatusBarPane AddPane(this StatusBar control, int id, int width)
		{
			return AddPane(control, id, string.Empty, width);
		}

		/// <summary>Adds a pane with the default options (no borders); the status bar gives it its width.</summary>
		public static StatusBarPane AddPane(StatusBar control, int id)
		{
			return AddPane(control, id, string.Empty);
		}

		public static StatusBarPane AddPane(this StatusBar control, int id, StatusPaneOption options)
		{
			return AddPane(control, id, string.Empty, options);
		}

		public static StatusBarPane AddPane(this StatusBar control, int id, int width, StatusPaneOption options)
		{
			return AddPane(control, id, string.Empty, width, options);
		}

		/// <summary>
		/// int.MinValue marks a missing width, so the pane keeps the width it has after being
		/// added.
		/// </summary>
		public static StatusBarPane AddPane(this StatusBar control, int id, string text, StatusPaneOption options = StatusPaneOption.NoBorders)
		{
			return AddPane(control, id, text, string.Empty, int.MinValue, options);
		}

		public static StatusBarPane AddPane(this StatusBar control, int id, string text, int width, StatusPaneOption options = StatusPaneOption.NoBorders)
		{
			return AddPane(control, id, text, string.Empty, width, options);
		}

		public static StatusBarPane AddPane(this StatusBar control, int id, int icon, string text, int width, StatusPaneOption options = StatusPaneOption.NoBorders)
		{
			return AddPane(control, id, icon, text, string.Empty, width, options);
		}

		/// <summary>
		/// int.MinValue as the icon means no icon index is set.
		/// </summary>
		public static StatusBarPane AddPane(this StatusBar control, int id, string text, string toolTip, int width, StatusPaneOption options = StatusPaneOption.NoBorders)
		{
			return AddPane(control, id, int.MinValue, text, toolTip, width, options);
		}

		/// <summary>
		/// All the AddPane overloads above end up in this one. It fills in the icon, text, tooltip
		/// and width they pass along.
		/// </summary>
		public static StatusBarPane AddPane(this StatusBar control, int id, int icon, string text, string toolTip, int width, StatusPaneOption options = StatusPaneOption.NoBorders)
		{
			// The pane comes from the status bar's own AddPane through IStatusBar. Options are
			// applied before the text and tooltip are set.
			StatusBarPane pane = ((IStatusBar)control).AddPane(id);
			SetOptions(pane, options);
			pane.Text = text;
			pane.ToolTip = toolTip;

			// The icon index and the width are written only when they are not the int.MinValue
			// marker. A given width goes through GdmGlobals.SetDpiX and is truncated to an int
			// before it becomes pane.Width.
			if (icon != int.MinValue)
				pane.IconIndex = icon;

			if (width != int.MinValue)
				pane.Width = (int)GdmGlobals.SetDpiX(width);

			return pane;
		}

		#endregion
	}
}
