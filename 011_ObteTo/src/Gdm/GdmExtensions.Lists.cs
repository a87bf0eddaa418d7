using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ixbetia.WinACL;
using XtremeReportControl;

namespace ObteTo.Gdm
{
    public static partial class GdmExtensions
    {
        /// <summary>Adds a column whose resizing is given apart from the other options.</summary>
        public static ReportColumn Add(this ReportColumns columns, int itemIndex, string caption, int width, bool resizable, ReportColumnOption options)
        {
            return columns.Add(itemIndex, caption, width, resizable ? options | ReportColumnOption.Resizable : options & ~ReportColumnOption.Resizable);
        }

        /// <summary>Adds an icon column whose resizing is given apart from the other options.</summary>
        public static ReportColumn Add(this ReportColumns columns, int itemIndex, string caption, int icon, bool resizable, string toolTipText, ReportColumnOption options)
        {
            return columns.Add(itemIndex, caption, icon, toolTipText, resizable ? options | ReportColumnOption.Resizable : options & ~ReportColumnOption.Resizable);
        }

        /// <summary>
        /// Fills the combo box with the options applied as on the report's edit lists: the blank
        /// entry (data 0) first, the entries (by caption when Sorted), the "&lt;New...&gt;" entry
        /// (data -2) last; KeepSelected selects again the entry with the data selected before.
        /// </summary>
        public static void Populate<T>(this ComboBox control, IEnumerable<T> items, Func<T, ItemData> func, PopulateOption options)
        {
            var selected = control.GetSelData<object>(null);
            control.Populate(GetListItems(items, func, options));
            if (options.HasFlag(PopulateOption.KeepSelected) && selected != null) control.SelectByData(selected);
        }

        /// <summary>Fills the list box as the combo box overload does.</summary>
        public static void Populate<T>(this ListBox control, IEnumerable<T> items, Func<T, ItemData> func, PopulateOption options)
        {
            var selected = control.GetSelData<object>(null);
            control.Populate(GetListItems(items, func, options));
            if (options.HasFlag(PopulateOption.KeepSelected) && selected != null)
            {
                var index = ItemData.IndexOfData(control, selected);
                if (index >= 0) control.SelectedIndex = index;
            }
        }

        /// <summary>Replaces the auto-complete list with the texts of the items (empty ones left out).</summary>
        public static void Populate<T>(this AutoCompleteStringCollection control, IEnumerable<T> items, Func<T, string> func)
        {
            control.Clear();
            control.AddRange(items.Select(func).Where(text => !string.IsNullOrEmpty(text)).ToArray());
        }

        private static IEnumerable<ItemData> GetListItems<T>(IEnumerable<T> items, Func<T, ItemData> func, PopulateOption options)
        {
            var list = items.Select(func).Where(item => item != null);
            if (options.HasFlag(PopulateOption.Sorted)) list = list.OrderBy(item => item.ToString(), StringComparer.CurrentCultureIgnoreCase);
            if (options.HasFlag(PopulateOption.IncludeUnspecified)) list = new[] { new ItemData(string.Empty, 0) }.Concat(list);
            if (options.HasFlag(PopulateOption.IncludeOtherLink)) list = list.Concat(new[] { new ItemData("<New...>", -2) });
            return list.ToList();
        }

        /// <summary>
        /// Shows a version's deploy state in its Status cell: the testing or production icon with
        /// its tooltip, nothing for the other states; the value is the state, so the column sorts
        /// and groups by it.
        /// </summary>
        public static ReportRecordItem SetVersionState(this ReportRecordItem item, ObteTo.Gdm.Base.DeployState state)
        {
            switch (state)
            {
                case ObteTo.Gdm.Base.DeployState.Test:
                    item.Icon = 1744;
                    item.Tooltip = "Testing";
                    break;
                case ObteTo.Gdm.Base.DeployState.Production:
                    item.Icon = 1742;
                    item.Tooltip = "Production";
                    break;
                default:
                    item.Icon = 0;
                    item.Tooltip = string.Empty;
                    break;
            }
            item.Value = (int)state;
            return item;
        }

        /// <summary>The index at which the text keeps the sorted texts sorted (case ignored, after equal ones).</summary>
        public static int InsertIndexOf(this IEnumerable<string> items, string text)
        {
            return items.ToList().InsertIndexOf(text, StringComparer.OrdinalIgnoreCase);
        }

        public static void BeginUpdate(this IEnumerable<ComboBox> controls)
        {
            foreach (var control in controls) control.BeginUpdate();
        }

        public static void EndUpdate(this IEnumerable<ComboBox> controls)
        {
            foreach (var control in controls) control.EndUpdate();
        }

        /// <summary>Runs a selection command on the list view's items (all, none, inverted).</summary>
        public static void ExecSelCmd(this ListView control, ListSelectMethod state)
        {
            if (control == null) return;
            foreach (ListViewItem item in control.Items)
            {
                if (state == ListSelectMethod.SelectAll) item.Selected = true;
                else if (state == ListSelectMethod.DeselectAll) item.Selected = false;
                else if (state == ListSelectMethod.Invert) item.Selected = !item.Selected;
            }
        }
    }
}
