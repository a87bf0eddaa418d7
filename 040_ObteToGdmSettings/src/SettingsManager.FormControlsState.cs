/*
 * Saves and restores the view state of forms, Windows Forms controls and the ActiveX report
 * control, command bars and docking panes. Each state is stored under StateInfoKey, in a value
 * named by GetKeyHash of a per-control key. Overloads without a key take one from GetStateKey and
 * forward to the key-taking overloads. Those return early when their global switch (RememberView,
 * SmartLists or SmartDialogs) is off or the key is empty. Layout strings pass through
 * CompressState before writing and DecompressState after reading. Container overloads hand their
 * child controls, under the same key, to collection overloads, and storage errors are logged
 * rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using XtremeReportControl;
using XtremeCommandBars;
using AxXtremeReportControl;
using AxXtremeCommandBars;
using AxXtremeDockingPane;
using AxXtremePropertyGrid;
using ObteTo.Gdm.Core;

using ObteTo.Gdm.Base;
using System.IO;
using ObteTo.Gdm.Controls;
using System.Text;

namespace ObteTo.Gdm.Settings {
public static partial class SettingsManager {
    #region Private Methods
	/// <summary>
	/// Builds the report control's state as caption-keyed column settings in ItemIndex order, plus
	/// caption arrays for sort and group order.
	/// </summary>
	private static RptCtlStateInfo SaveStateInfo(AxReportControl control) {
		var result = new RptCtlStateInfo();
		var columns = control.Columns.Cast<ReportColumn>().OrderBy(rc => rc.ItemIndex);
		foreach (var column in columns) {
		    result.Columns.Add(new KeyValuePair<string, RptCtlColumnStateInfo>(column.Caption, new RptCtlColumnStateInfo {
		        Width = column.Width,
				Index = column.Index,
				SortAscending = column.SortAscending,
				Visible = column.Visible,
				Expanded = column.Expanded
			}));
		}
		// Sort and group arrays are filled only when the control has entries, so an empty sort or
		// grouping leaves these properties at their default.
		if (control.SortOrder.Count > 0) result.SortOrder = control.SortOrder.Cast<ReportColumn>().Select(rc => rc.Caption).ToArray();
		if (control.GroupsOrder.Count > 0) result.GroupsOrder = control.GroupsOrder.Cast<ReportColumn>().Select(rc => rc.Caption).ToArray();
		return result;
	}
	
	/// <summary>
	/// Applies saved report state only when the saved columns match the control's columns one to
	/// one. The counts must be equal and each caption must match the control's caption at the same
	/// position, ignoring case. Any difference returns without changing anything, so a changed
	/// column set never gets another column's widths or flags.
	/// </summary>
	private static void RestoreStateInfo(AxReportControl control, RptCtlStateInfo info) {
		if (info.Columns.Count != control.Columns.Count) return;
		
		// validate info columns with control columns
		for (int i = 0; i < info.Columns.Count; i++) {
		    var column = info.Columns[i];
			if (string.Compare(column.Key, control.Columns[i].Caption, StringComparison.OrdinalIgnoreCase) != 0) return;
		}

		// restore info columns to control columns
		var controlColumns = control.Columns.Cast<ReportColumn>().ToList();
		for (int i = 0; i < info.Columns.Count; i++) {
		    var cc = controlColumns[i];
		    var column = info.Columns[i];
		    var ic = column.Value;
			// Each property is restored only if the column allows that change (sortable,
			// resizable, removable, draggable, expandable), so saved state cannot override a
			// capability switched off in code.
			if (cc.Sortable) cc.SortAscending = ic.SortAscending;
			if (cc.Resizable) cc.Width = ic.Width;
			if (cc.AllowRemove) cc.Visible = ic.Visible;
			if (cc.AllowDrag) cc.Move(ic.Index);
			if (cc.PlusMinus) cc.Expanded = ic.Expanded;
		}
		// restore sort order
		if (info.SortOrder != null) {
	        // The sort order is rebuilt only when the current captions differ from the saved ones.
	        // Otherwise the existing order stays in place and no re-sort is triggered.
	        var sort1 = control.SortOrder.Cast<ReportColumn>().Select(rc => rc.Caption);
			if (!sort1.SequenceEqual(info.SortOrder, StringComparer.OrdinalIgnoreCase)) {
				control.SortOrder.DeleteAll();
				foreach (var sort2 in info.SortOrder.Distinct(true)) {
					// First throws InvalidOperationException when a saved caption names no column
					// of the control. A column that is no longer sortable is skipped rather than
					// added.
					var column = controlColumns.First(p => string.Compare(sort2, p.Caption, StringComparison.OrdinalIgnoreCase) == 0);
					if (column.Sortable) control.SortOrder.Add(column);
				}
			}
		}
		// restore groups order
		if (info.GroupsOrder != null) {
	        // Same compare-then-rebuild step as the sort order, using the Groupable flag to decide
	        // which saved columns are added back to the grouping.
	        var group1 = control.GroupsOrder.Cast<ReportColumn>().Select(rc => rc.Caption);
			if (!group1.SequenceEqual(info.GroupsOrder, StringComparer.OrdinalIgnoreCase)) {
				control.GroupsOrder.DeleteAll();
				foreach (var group2 in info.GroupsOrder.Distinct(true)) {
					var column = controlColumns.First(p => string.Compare(group2, p.Caption, StringComparison.OrdinalIgnoreCase) == 0);
					if (column.Groupable) control.GroupsOrder.Add(column);
				}
			}
		}
	}
    #endregion

    #region AxDockingPane Settings
    [CLSCompliant(false)]
    public static void SaveState(AxDockingPane control) {
        // The key comes from GetStateKey on the pane, and the work is done by the key-taking
        // overload below.
        SaveState(control.GetStateKey(), control);
    }
    [CLSCompliant(false)]
    public static void RestoreState(AxDockingPane control) {
        RestoreState(control.GetStateKey(), control);
    }
    [CLSCompliant(false)]
    public static void SaveState(string key, AxDockingPane control) {
        if (!GlobalSettings.RememberView || string.IsNullOrEmpty(key)) return;
        try {
            // The layout string from SaveStateToString is compressed before it is written.
            // RestoreState reverses this step with DecompressState.
            SetRegValue(StateInfoKey, GetKeyHash(key), CompressState(control.SaveStateToString()), true);
        }
        catch (Exception ex) { Logger.Add(ex, "SettingsManager_SaveState(dockingpanes)"); }
    }
    [CLSCompliant(false)]
    public static void RestoreState(string key, AxDockingPane control) {
        if (!GlobalSettings.RememberView || string.IsNullOrEmpty(key)) return;
        try {
            // When nothing is stored, Convert.ToString of null yields an empty string, which is
            // passed to DecompressState. Any resulting exception is logged, not rethrown.
            control.LoadStateFromString(DecompressState(Convert.ToString(GetRegValue(StateInfoKey, GetKeyHash(key)))));
        }
        catch (Exception ex) { Logger.Add(ex, "SettingsManager_RestoreState(dockingpanes)"); }
    }
    #endregion

    #region AxCommandBars Settings
    [CLSCompliant(false)]
    public static void SaveState(AxCommandBars control) {
        SaveState(control.GetStateKey(), control);
    }
    [CLSCompliant(false)]
    public static void RestoreState(AxCommandBars control) {
        RestoreState(control.GetStateKey(), control);
    }
    [CLSCompliant(false)]
    public static void SaveState(AxCommandBars control, bool recentFileList) {
        SaveState(control.GetStateKey(), control, recentFileList);
    }
    [CLSCompliant(false)]
    public static void RestoreState(AxCommandBars control, bool recentFileList) {
        RestoreState(control.GetStateKey(), control, recentFileList);
    }

    /// <summary>
    /// Without the flag, the recent-file list is neither saved nor restored.
    /// </summary>
    [CLSCompliant(false)]
    public static void SaveState(string key, AxCommandBars control) {
        SaveState(key, control, false);
    }
    [CLSCompliant(false)]
    public static void RestoreState(string key, AxCommandBars control) {
        RestoreState(key, control, false);
    }
    [CLSCompliant(false)]
    public static void SaveState(string key, AxCommandBars control, bool recentFileList) {
        if (!GlobalSettings.RememberView || string.IsNullOrEmpty(key)) return;
        try {
            // A ".rui" suffix is appended to the key for ribbon bars, so ribbon and non-ribbon
            // layouts under the same key go to separate values.
            SetRegValue(StateInfoKey, GetKeyHash(key + (control.IsRibbon() ? ".rui" : string.Empty)), CompressState(control.SaveStateToString(true, true)), true);
            if (!recentFileList) return;
            var sb = new StringBuilder(1024);
            // Only paths that still exist are written, one per line, under the key plus ".mru". If
            // none exist, nothing is written, so an older list stays stored.
            foreach (var item in control.RecentFileList.Cast<RecentFileListItem>().Where(item => File.Exists(item.PathName))) sb.AppendLine(item.PathName);
            if (sb.Length > 0) SetRegValue(StateInfoKey, GetKeyHash(key + ".mru"), sb.ToString(), true);
        }
        catch (Exception ex) { Logger.Add(ex, "SettingsManager_SaveState(commandbars)"); }
    }
    [CLSCompliant(false)]
    public static void RestoreState(string key, AxCommandBars control, bool recentFileList) {
        if (!GlobalSettings.RememberView || string.IsNullOrEmpty(key)) return;
        try {
            // The ribbon suffix must match the one used when saving, or a different value is read.
            // If loading the layout throws, the recent-file restore below is skipped, because both
            // share one try block.
            control.LoadStateFromString(DecompressState(Convert.ToString(GetRegValue(StateInfoKey, GetKeyHash(key + (control.IsRibbon() ? ".rui" : string.Empty))))), true, true, true);
            if (!recentFileList) return;
            while (control.RecentFileList.Count > 0) control.RecentFileList.Remove(0);
            var sb = new StringBuilder(1024);
            sb.Append(Strings.Trim(GetRegValue(StateInfoKey, GetKeyHash(key + ".mru")) as string));
            if (sb.Length == 0) return;
            // Entries are split on Environment.NewLine, matching AppendLine when saving. Each path
            // is checked again for existence and used as its own caption.
            foreach (string item in sb.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries)) {
                if (File.Exists(item)) control.RecentFileList.Add(item).Caption = item;
            }
        }
        catch (Exception ex) { Logger.Add(ex, "SettingsManager_RestoreState(commandbars)"); }
    }
    #endregion

    #region Form Settings
    public static void SaveState(Form control) {
        SaveState(control.GetStateKey(), control);
    }
    public static void RestoreState(Form control) {
        RestoreState(control.GetStateKey(), control);
    }
    public static void RestoreState(Form control, int size) {
        RestoreState(control.GetStateKey(), control, size);
    }
    public static void RestoreState(Form control, int width, int height) {
        RestoreState(control.GetStateKey(), control, width, height);
    }

    public static void SaveState(string key, Form form) {
        if (!GlobalSettings.RememberView || string.IsNullOrEmpty(key)) return;
        try {
            // A maximized window saves RestoreBounds, its normal-size rectangle, so restoring it
            // later does not produce a full-screen Normal window.
            var rect = form.WindowState == FormWindowState.Normal ? form.DesktopBounds : form.RestoreBounds;
            var stat = form.WindowState == FormWindowState.Minimized ? FormWindowState.Normal : form.WindowState;
            // The value has the form "state,left,top,width,height". For example, a maximized
            // window whose normal bounds were 100,50,800,600 stores "2,100,50,800,600". A
            // minimized window is saved as Normal, state 0.
            SetRegValue(StateInfoKey, GetKeyHash(key), string.Format("{0},{1},{2},{3},{4}", Convert.ToInt32(stat), rect.Left, rect.Top, rect.Width, rect.Height));
        }
        catch (Exception ex) { Logger.Add(ex, "SettingsManager_SaveState(form)"); }
    }
    /// <summary>
    /// With -1 for the size, only the stored state is applied and no percentage sizing takes place.
    /// </summary>
    public static void RestoreState(string key, Form form) {
        RestoreState(key, form, -1);
    }
    public static void RestoreState(string key, Form form, int size) {
        RestoreState(key, form, size, size);
    }
    /// <summary>
    /// Two phases run in order. First, stored bounds are applied and the method returns. If no
    /// valid five-part value exists, width and height are treated as percentages of the primary
    /// screen's working area.
    /// </summary>
    public static void RestoreState(string key, Form form, int width, int height) {
        // handle form winstate and location
        if (GlobalSettings.RememberView && !string.IsNullOrEmpty(key)) try {
            // A missing value becomes an empty string, which splits into one part, so control
            // falls through to percentage sizing.
            var parts = Convert.ToString(GetRegValue(StateInfoKey, GetKeyHash(key))).Split(',');
            if (parts.Length == 5) {
                var winstate = (FormWindowState)CoreGlobals.ParseInteger(parts[0]);
                var winrect = new Rectangle(parts[1].ToInteger(), parts[2].ToInteger(), parts[3].ToInteger(), parts[4].ToInteger());
                var screen = Screen.FromPoint(winrect.Location);
                // If the stored top-left corner is not on the chosen screen, the form moves to
                // that screen's working-area origin.
                form.Location = screen.Bounds.Contains(winrect.Location) ? winrect.Location : screen.WorkingArea.Location;
                // Sizes of 150x30 or smaller are ignored, so a collapsed saved rectangle does not
                // shrink the form.
                if (winrect.Width > 150 && winrect.Height > 30) form.Size = winrect.Size;
                form.WindowState = winstate == FormWindowState.Minimized ? FormWindowState.Normal : winstate;
                return;
            }
        }
        catch (Exception ex) { Logger.Add(ex, "SettingsManager_RestoreState(form)"); }
        // handle form size/location
        try {
            // A negative width or height turns off percentage sizing altogether.
            if (width <= -1 || height <= -1) return;
            var workarea = Screen.PrimaryScreen.WorkingArea;
            // When IsWideScreen is false, the percentages are adjusted. Unequal values are pushed
            // further apart: 80,60 gives offset 10 and becomes 90,50. Equal values lose a quarter
            // on the shorter axis of the working area: 80,80 on a landscape area becomes 80,60.
            if (!Screen.PrimaryScreen.IsWideScreen()) {
                if (width > height) {
                    var offset = (width - height) / 2;
                    width += offset;
                    height -= offset;
                }
                else if (height > width) {
                    var offset = (height - width) / 2;
                    width -= offset;
                    height += offset;
                }
                else if (workarea.Width > workarea.Height) height -= height / 4;
                else if (workarea.Height > workarea.Width) width -= width / 4;
            }
            // Both percentages are clamped to 0..100 before choosing a state. Both at 0 minimizes
            // the form, and both above 99 maximizes it.
            if (width < 0) width = 0;
            if (width > 100) width = 100;
            if (height < 0) height = 0;
            if (height > 100) height = 100;
            if (width == 0 && height == 0) form.WindowState = FormWindowState.Minimized;
            else if (width > 99 && height > 99) form.WindowState = FormWindowState.Maximized;
            else if (width.IsBetween(1, 100) && height.IsBetween(1, 100)) {
                var rect = workarea;
                // The percentage rectangle is centered in the working area. For example, 50,50 on
                // a 1920x1040 area gives 960x520 at (480,260).
                rect.Size = new Size(rect.Width * width / 100, rect.Height * height / 100);
                rect.Location = new Point((workarea.Width - rect.Width) / 2, (workarea.Height - rect.Height) / 2);
                // The form only grows. Each axis is applied only where the computed size exceeds
                // the form's current size, so a larger form keeps its own size.
                if (rect.Width > form.Width && rect.Height > form.Height) {
                    form.Location = rect.Location;
                    form.Size = rect.Size;
                }
                else if (rect.Width > form.Width) {
                    form.Left = rect.Left;
                    form.Width = rect.Width;
                }
                else if (rect.Height > form.Height) {
                    form.Top = rect.Top;
                    form.Height = rect.Height;
                }
            }
        }
        catch (Exception ex) { Logger.Add(ex, "SettingsManager_RestoreState(form_position)"); }
    }
    #endregion

    #region TableLayoutPanel Settings
    public static void SaveState(TableLayoutPanel control) {
        SaveState(control.GetStateKey(), control);
    }
    public static void RestoreState(TableLayoutPanel control) {
        RestoreState(control.GetStateKey(), control);
    }
    public static void SaveState(string key, TableLayoutPanel control) {
        if (!GlobalSettings.RememberView || string.IsNullOrEmpty(key)) return;
        try {
            // Column and row styles are turned into JSON and then compressed. Unlike the other
            // handlers, a failure here also shows the message in a MessageBox.
            SetRegValue(StateInfoKey, GetKeyHash(key), CompressState(BaseGlobals.ConvertToJson(SaveStateInfo(control))), true);
        }
        catch (Exception ex) { MessageBox.Show(ex.Message); Logger.Add(ex, "SettingsManager_SaveState(tablelayoutpanel)"); }
    }
	public static void RestoreState(string key, TableLayoutPanel control) {
		if (!GlobalSettings.RememberView || string.IsNullOrEmpty(key)) return;
		try {
            var value = DecompressState(Convert.ToString(GetRegValue(StateInfoKey, GetKeyHash(key))));
            // An empty value returns before SuspendLayout, so nothing is changed and no resume is
            // needed.
            if (string.IsNullOrEmpty(value)) return;
			control.SuspendLayout();
			RestoreStateInfo(control, BaseGlobals.ConvertFromJson<TblLytStateInfo>(value));
		}
		catch (Exception ex) { MessageBox.Show(ex.Message); Logger.Add(ex, "SettingsManager_RestoreState(tablelayoutpanel)"); }
		// ResumeLayout sits outside the try, so layout is resumed even when the restore throws.
		control.ResumeLayout();
	}
	/// <summary>
	/// Each style is stored as a pair of its SizeType (as an int) and its width or height.
	/// </summary>
	private static TblLytStateInfo SaveStateInfo(TableLayoutPanel control) {
		return new TblLytStateInfo {
			Columns = control.ColumnStyles.Cast<ColumnStyle>().Select(cs => new KeyValuePair<int, float>((int)cs.SizeType, cs.Width)).ToArray(),
			Rows = control.RowStyles.Cast<RowStyle>().Select(cs => new KeyValuePair<int, float>((int)cs.SizeType, cs.Height)).ToArray()
		};
	}
	/// <summary>
	/// Saved sizes are applied only when column and row counts match and every SizeType matches at
	/// the same index. This keeps a percent value from being written into an absolute-sized column
	/// after the layout changes.
	/// </summary>
	private static void RestoreStateInfo(TableLayoutPanel control, TblLytStateInfo info) {
		if (info.Columns.Length != control.ColumnStyles.Count || info.Rows.Length != control.RowStyles.Count) return;
 		// validate info columns and rows with control columns and rows
		for (int i = 0; i < info.Columns.Length; i++) if (control.ColumnStyles[i].SizeType != (SizeType)info.Columns[i].Key) return;
		for (int i = 0; i < info.Rows.Length; i++) if (control.RowStyles[i].SizeType != (SizeType)info.Rows[i].Key) return;
		// restore info columns and rows to control columns and rows
		for (int i = 0; i < info.Columns.Length; i++) control.ColumnStyles[i].Width = info.Columns[i].Value;
		for (int i = 0; i < info.Rows.Length; i++) control.RowStyles[i].Height = info.Rows[i].Value;
	}
    #endregion

    #region TabControl Settings
    public static void SaveState(TabControl control, StateControlKind types, bool nested = false) {
        SaveState(control.GetStateKey(), control, types, nested);
    }
    public static void RestoreState(TabControl control, StateControlKind types, bool nested = false) {
        RestoreState(control.GetStateKey(), control, types, nested);
    }
    public static void SaveState(string key, TabControl control, StateControlKind types, bool nested = false) {
        // Every page is saved under the tab control's own key, not a per-page key, together with
        // the same kinds and nesting flag.
        for (int i = 0; i < control.TabPages.Count; i++) SaveState(key, control.TabPages[i], types, nested);
    }
    public static void RestoreState(string key, TabControl control, StateControlKind types, bool nested = false) {
        for (int i = 0; i < control.TabPages.Count; i++) RestoreState(key, control.TabPages[i], types, nested);
    }
    #endregion

    #region TabPage Settings
    public static void SaveState(TabPage control, StateControlKind types, bool nested = false) {
        SaveState(control.GetStateKey(), control, types, nested);
    }
    public static void RestoreState(TabPage control, StateControlKind types, bool nested = false) {
        RestoreState(control.GetStateKey(), control, types, nested);
    }
    public static void SaveState(string key, TabPage control, StateControlKind types, bool nested = false) {
        // The page's child controls are saved through the collection overload under the given key.
        SaveState(key, control.Controls, types, nested);
    }
    public static void RestoreState(string key, TabPage control, StateControlKind types, bool nested = false) {
        RestoreState(key, control.Controls, types, nested);
    }
    #endregion

    #region Panel Settings
    public static void SaveState(Panel control, StateControlKind types, bool nested = false) {
        SaveState(control.GetStateKey(), control, types, nested);
    }
    public static void RestoreState(Panel control, StateControlKind types, bool nested = false) {
        RestoreState(control.GetStateKey(), control, types, nested);
    }
    public static void SaveState(string key, Panel control, StateControlKind types, bool nested = false) {
        // The panel's child controls are handled by the collection overload under the given key.
        SaveState(key, control.Controls, types, nested);
    }
    public static void RestoreState(string key, Panel control, StateControlKind types, bool nested = false) {
        RestoreState(key, control.Controls, types, nested);
    }
    #endregion

    #region GroupBox Settings
    public static void SaveState(GroupBox control, StateControlKind types, bool nested = false) {
        SaveState(control.GetStateKey(), control, types, nested);
    }
    public static void RestoreState(GroupBox control, StateControlKind types, bool nested = false) {
        RestoreState(control.GetStateKey(), control, types, nested);
    }
    public static void SaveState(string key, GroupBox control, StateControlKind types, bool nested = false) {
        // The group box's child controls are handled by the collection overload under the given
        // key.
        SaveState(key, control.Controls, types, nested);
    }
    public static void RestoreState(string key, GroupBox control, StateControlKind types, bool nested = false) {
        RestoreState(key, control.Controls, types, nested);
    }
    #endregion

    #region Form controls Settings
    public static void SaveState(Form form, StateControlKind types, bool nested = false) {
        SaveState(form.GetStateKey(), form, types, nested);
    }
    public static void RestoreState(Form form, StateControlKind types, bool nested = false) {
        RestoreState(form.GetStateKey(), form, types, nested);
    }
    public static void SaveState(string key, Form form, StateControlKind types, bool nested = false) {
        // Only the form's controls are processed here; window bounds are handled by the Form
        // overloads above.
        SaveState(key, form.Controls, types, nested);
    }
    public static void RestoreState(string key, Form form, StateControlKind types, bool nested = false) {
        RestoreState(key, form.Controls, types, nested);
    }
    #endregion

    #region ComboBox Settings
    public static void SaveState(ComboBox control) {
        SaveState(control.GetStateKey(), control);
    }
    public static void RestoreState(ComboBox control) {
        RestoreState(control.GetStateKey(), control);
    }
    public static void SaveState(string key, ComboBox control) {
        // Controlled by SmartLists, not RememberView. Nothing is written when no item is selected,
        // so a previous selection stays stored.
        if (!GlobalSettings.SmartLists || string.IsNullOrEmpty(key)) return;
        try {
            if (control.SelectedItem != null)
                SetRegValue(StateInfoKey, GetKeyHash(key), Convert.ToString(string.Format("{0},{1}", control.SelectedIndex, control.SelectedItem)));
        }
        catch (Exception ex) { Logger.Add(ex, "SettingsManager_SaveState(combobox)"); }
    }
    public static void RestoreState(string key, ComboBox control) {
        if (!GlobalSettings.SmartLists || string.IsNullOrEmpty(key)) return;
        try {
            var values = Convert.ToString(GetRegValue(StateInfoKey, GetKeyHash(key))).Split(',');
            // A value is used only if it splits into exactly two parts, so item text containing a
            // comma is not restored. An index below Items.Count is used directly. Otherwise the
            // text is looked up: for "3,Blue" in a two-item list, FindStringExact("Blue") runs,
            // and -1 clears the selection when it is not found.
            if (values.Length == 2) control.SelectedIndex = CoreExtensions.ToInteger(values[0]) < control.Items.Count ? values[0].ToInteger() : control.FindStringExact(values[1]);
        }
        catch (Exception ex) { Logger.Add(ex, "SettingsManager_RestoreState(combobox)"); }
    }
    #endregion

    #region ListBox Settings
    public static void SaveState(ListBox control) {
        SaveState(control.GetStateKey(), control);
    }
    public static void RestoreState(ListBox control) {
        RestoreState(control.GetStateKey(), control);
    }
    public static void SaveState(string key, ListBox control) {
        // Same scheme as the ComboBox: the value is "index,text" and is written only when an item
        // is selected.
        if (!GlobalSettings.SmartLists || string.IsNullOrEmpty(key)) return;
        try {
            if (control.SelectedItem != null)
                SetRegValue(StateInfoKey, GetKeyHash(key), Convert.ToString(string.Format("{0},{1}", control.SelectedIndex, control.SelectedItem)));
        }
        catch (Exception ex) { Logger.Add(ex, "SettingsManager_SaveState(listbox)"); }
    }
    public static void RestoreState(string key, ListBox control) {
        if (!GlobalSettings.SmartLists || string.IsNullOrEmpty(key)) return;
        try {
            var values = Convert.ToString(GetRegValue(StateInfoKey, GetKeyHash(key))).Split(',');
            // Same rules as the ComboBox restore: exactly two parts, index first if it is in
            // range, otherwise an exact text match.
            if (values.Length == 2) control.SelectedIndex = CoreExtensions.ToInteger(values[0]) < control.Items.Count ? values[0].ToInteger() : control.FindStringExact(values[1]);
        }
        catch (Exception ex) { Logger.Add(ex, "SettingsManager_RestoreState(listbox)"); }
    }
    #endregion

    #region TextBox Settings
    public static void SaveState(TextBox control) {
        SaveState(control.GetStateKey(), control);
    }
    public static void RestoreState(TextBox control) {
        RestoreState(control.GetStateKey(), control);
    }
    public static void SaveState(string key, TextBox control) {
        if (!GlobalSettings.SmartDialogs || string.IsNullOrEmpty(key)) return;
        try {
            // Controlled by SmartDialogs. The text is written as it stands, and the Multiline flag
            // is passed as the last argument of SetRegValue.
            SetRegValue(StateInfoKey, GetKeyHash(key), control.Text, control.Multiline);
        }
        catch (Exception ex) { Logger.Add(ex, "SettingsManager_SaveState(textbox)"); }
    }
    public static void RestoreState(string key, TextBox control) {
        if (!GlobalSettings.SmartDialogs || string.IsNullOrEmpty(key)) return;
        try {
            // A missing value becomes an empty string, which clears the text box.
            control.Text = Convert.ToString(GetRegValue(StateInfoKey, GetKeyHash(key)));
        }
        catch (Exception ex) { Logger.Add(ex, "SettingsManager_RestoreState(textbox)"); }
    }
    #endregion

    #region DateTimePicker Settings
    /// <summary>
    /// The key comes from GetStateKey and the work is forwarded to the key-taking DateTimePicker
    /// overload.
    /// </summary>
    public static void SaveState(DateTimePicker control) {
        SaveState(control.GetStateKey(), control);
    }
    public static void RestoreState(DateTimePicker control) {
        RestoreState(control.GetStateKey(), control);
    }
    #endregion
}
}
