using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ObteTo.Gdm.Core;

using AxXtremePropertyGrid;
using XtremePropertyGrid;

namespace ObteTo.Gdm
{
    // Property grid helpers: an item's constraint (drop-down) list filled and picked from by text
    // or by the data kept with each entry, as the report item helpers do for report cells.
    public static partial class GdmExtensions
    {
        /// <summary>
        /// Rebuilds the item's constraint list from the pairs (text, data): an empty entry (data 0)
        /// first with IncludeUnspecified, "&lt;New...&gt;" (data -2) last with IncludeOtherLink.
        /// KeepSelected picks again the entry whose data the item's value had.
        /// </summary>
        public static void Populate(this PropertyGridItem control, IEnumerable<KeyValuePair<string, int>> items, PopulateOption options = PopulateOption.Default)
        {
            var keep = options.HasFlag(PopulateOption.KeepSelected) ? control.Constraints.GetItemByText(Convert.ToString(control.Value), false) : null;
            var keepData = keep == null ? (int?)null : CoreGlobals.ParseInteger(keep.Data);

            control.Constraints.Clear();
            if (options.HasFlag(PopulateOption.IncludeUnspecified)) control.Constraints.Add(string.Empty, 0);
            foreach (var item in items)
            {
                // Pairs with a null caption are skipped.
                if (item.Key != null) control.Constraints.Add(item.Key, item.Value);
            }
            if (options.HasFlag(PopulateOption.IncludeOtherLink)) control.Constraints.Add("<New...>", -2);

            if (keepData.HasValue) control.SelectItemByData(keepData.Value);
        }

        /// <summary>Rebuilds the item's constraint list from the enum's members (name, value), less the excluded ones.</summary>
        public static void PopulateEnum<T>(this PropertyGridItem control, T[] exclude = null, PopulateOption options = PopulateOption.Default) where T : struct, IConvertible
        {
            control.Populate(Enum.GetValues(typeof(T)).Cast<object>()
                .Where(item => exclude == null || Array.IndexOf(exclude, item) == -1)
                .Select(item => new KeyValuePair<string, int>(item.ToString(), Convert.ToInt32(item))), options);
        }

        /// <summary>Rebuilds the item's constraint list from the items, each turned into (text, data) by func.</summary>
        public static void Populate<T>(this PropertyGridItem control, IEnumerable<T> items, Func<T, KeyValuePair<string, int>> func, PopulateOption options = PopulateOption.Default)
        {
            control.Populate(items.Select(func), options);
        }

        /// <summary>Shows the entry kept with the data; an empty value when no entry has it (as -1 asks).</summary>
        public static void SelectItemByData(this PropertyGridItem item, int data)
        {
            var constraint = item.Constraints.GetItemByData(data);
            item.Value = constraint == null ? string.Empty : constraint.Caption;
        }

        /// <summary>Shows the entry with the text (its own spelling); an empty value when there is none.</summary>
        public static void SelectItemByText(this PropertyGridItem item, string text, bool ignoreCase = true)
        {
            var constraint = item.Constraints.GetItemByText(text, ignoreCase);
            item.Value = constraint == null ? string.Empty : constraint.Caption;
        }

        /// <summary>The first entry with the text; null when none.</summary>
        public static PropertyGridItemConstraint GetItemByText(this PropertyGridItemConstraints constraints, string text, bool ignoreCase = true)
        {
            var comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            return constraints.Cast<PropertyGridItemConstraint>().FirstOrDefault(p => string.Equals(p.Caption, text ?? string.Empty, comparison));
        }

        /// <summary>The first entry kept with the data; null when none.</summary>
        public static PropertyGridItemConstraint GetItemByData(this PropertyGridItemConstraints constraints, int data)
        {
            return constraints.Cast<PropertyGridItemConstraint>().FirstOrDefault(p => CoreGlobals.ParseInteger(p.Data) == data);
        }

        /// <summary>The data kept with the entry of that text; -1 when there is none.</summary>
        public static int GetItemData(this PropertyGridItemConstraints constraints, string text, bool ignoreCase = true)
        {
            var constraint = constraints.GetItemByText(text, ignoreCase);
            return constraint == null ? -1 : CoreGlobals.ParseInteger(constraint.Data);
        }

        /// <summary>Removes every entry with the text.</summary>
        public static void RemoveItemByText(this PropertyGridItemConstraints constraints, string text, bool ignoreCase = true)
        {
            var comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            // From the end, so the places of the entries still to look at stay as they were.
            for (var i = constraints.Count - 1; i >= 0; i--)
            {
                if (string.Equals(constraints[i].Caption, text ?? string.Empty, comparison)) constraints.Remove(i);
            }
        }

        /// <summary>
        /// On the context-menu key, moves the cursor onto the selected item and raises the grid's
        /// right-click handler for it, as a mouse right-click there would.
        /// </summary>
        public static void SimulateMenuEvent(this AxPropertyGrid control, _DPropertyGridEvents_KeyUpEvent e, Action<object, _DPropertyGridEvents_RClickEvent> action)
        {
            if ((Keys)e.keyCode != Keys.Apps) return;

            var item = control.Selected;
            if (item == null) return;

            item.GetRect(out var left, out var top, out var right, out var bottom);
            // One pixel inside the item's bottom-left corner, as the report's menu key does.
            Cursor.Position = control.PointToScreen(new Point(left + 1, bottom - 1));
            action.Invoke(control, new _DPropertyGridEvents_RClickEvent(item));
        }

        /// <summary>Sets the value of the item with the caption; nothing when the grid has no such item.</summary>
        public static void SetItemValue(this AxPropertyGrid control, string caption, object value)
        {
            var item = control.FindItem(caption);
            if (item != null) item.Value = value;
        }
    }
}
