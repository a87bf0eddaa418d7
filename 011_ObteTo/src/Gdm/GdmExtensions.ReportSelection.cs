using System;
using System.Linq;

using XtremeReportControl;

namespace ObteTo.Gdm
{
    public static partial class GdmExtensions
    {
        /// <summary>True when a selected row holds the item with the identifier.</summary>
        public static bool ContainsSelItem(this AxXtremeReportControl.AxReportControl control, int id) => control.FindSelRecord(id) != null;

        /// <summary>True when a selected row holds the item with the address.</summary>
        public static bool ContainsSelItem(this AxXtremeReportControl.AxReportControl control, string uri) => control.FindSelRecord(uri) != null;

        /// <summary>True when a selected row holds an item of the type with the identifier.</summary>
        public static bool ContainsSelItem(this AxXtremeReportControl.AxReportControl control, int id, Type type) => control.FindSelRecord(id, type) != null;

        /// <summary>True when a selected row holds an item of the type.</summary>
        public static bool ContainsSelItem(this AxXtremeReportControl.AxReportControl control, Type type) => control.FindSelRecord(type) != null;

        /// <summary>
        /// The selected record: the focused row's when it is selected and no group row, else the
        /// first selected non-group row's; null when none is selected.
        /// </summary>
        public static ReportRecord GetSelRecord(this AxXtremeReportControl.AxReportControl control)
        {
            var focused = control.FocusedRow;
            if (focused != null && !focused.GroupRow && focused.Selected) return focused.Record;
            return control.GetSelRows().FirstOrDefault()?.Record;
        }

        /// <summary>True when the selected record holds an item of the type (or one derived from it).</summary>
        public static bool IsSelRecord(this AxXtremeReportControl.AxReportControl control, Type type)
        {
            var record = control.GetSelRecord();
            return record != null && type != null && type.IsInstanceOfType(record.Tag);
        }

        /// <summary>True when any group row is selected.</summary>
        public static bool HasSelGroupRows(this AxXtremeReportControl.AxReportControl control)
        {
            return control.SelectedRows.Cast<ReportRow>().Any(rw => rw.GroupRow);
        }

        /// <summary>Takes the group rows out of the selection, keeping the record rows selected.</summary>
        public static void DeselectGroupRows(this AxXtremeReportControl.AxReportControl control)
        {
            // Copied first: deselecting changes the collection being walked.
            foreach (var row in control.SelectedRows.Cast<ReportRow>().Where(rw => rw.GroupRow).ToArray())
            {
                row.Selected = false;
            }
        }

        /// <summary>Expands the selected rows.</summary>
        public static void ExpandSelected(this AxXtremeReportControl.AxReportControl control)
        {
            foreach (var row in control.SelectedRows.Cast<ReportRow>().ToArray()) row.Expanded = true;
        }

        /// <summary>Collapses the selected rows.</summary>
        public static void CollapseSelected(this AxXtremeReportControl.AxReportControl control)
        {
            foreach (var row in control.SelectedRows.Cast<ReportRow>().ToArray()) row.Expanded = false;
        }

        /// <summary>Redraws the row after its record's items changed (children left as they are).</summary>
        public static void UpdateRow(this AxXtremeReportControl.AxReportControl control, ReportRow row)
        {
            control.UpdateRow(row, false);
        }

        /// <summary>Redraws the row after its record's items changed, its children too when asked.</summary>
        public static void UpdateRow(this AxXtremeReportControl.AxReportControl control, ReportRow row, bool children)
        {
            if (row?.Record == null) return;
            control.UpdateRecord(row.Record, children);
        }

        /// <summary>Empties the report: its records and its columns go (the caller adds new columns).</summary>
        public static void ClearAll(this AxXtremeReportControl.AxReportControl control)
        {
            control.Records.DeleteAll();
            control.Columns.DeleteAll();
            control.Populate();
        }

        /// <summary>Redraws the record and its child records after their items changed.</summary>
        public static void UpdateRecord(this AxXtremeReportControl.AxReportControl control, ReportRecord record)
        {
            control.UpdateRecord(record, true);
        }

        /// <summary>The item of the type held by the selected row with the identifier; default when none.</summary>
        public static T FindSelItem<T>(this AxXtremeReportControl.AxReportControl control, int id)
        {
            var record = control.FindSelRecord(id);
            return (record?.Tag is T) ? (T)record.Tag : default(T);
        }

        /// <summary>The number of selected non-group rows holding an item of the type.</summary>
        public static int GetSelRowsSize(this AxXtremeReportControl.AxReportControl control, Type type)
        {
            return control.FindSelRows(type).Count();
        }

        /// <summary>Selects the row at the index; an index out of range selects nothing.</summary>
        public static void SelectRow(this AxXtremeReportControl.AxReportControl control, int rowIndex)
        {
            if (rowIndex >= 0 && rowIndex < control.Rows.Count) control.SelectRow(control.Rows[rowIndex]);
        }

        /// <summary>Selects the first row whose record matches.</summary>
        public static void SelectRow(this AxXtremeReportControl.AxReportControl control, Func<ReportRecord, bool> predicate)
        {
            control.SelectRow(control.Rows.Cast<ReportRow>().FirstOrDefault(rw => rw.Record != null && predicate(rw.Record)));
        }

        /// <summary>Selects the first non-group row that matches.</summary>
        public static void SelectRow(this AxXtremeReportControl.AxReportControl control, Func<ReportRow, bool> predicate)
        {
            control.SelectRow(control.Rows.Cast<ReportRow>().FirstOrDefault(rw => !rw.GroupRow && predicate(rw)));
        }

        /// <summary>Ends an in-place edit, so the edited value is written to its item.</summary>
        public static void Commit(this AxXtremeReportControl.AxReportControl control)
        {
            control.EditItem(null, null);
        }

        /// <summary>True when a filter text narrows the rows shown.</summary>
        public static bool IsFiltered(this AxXtremeReportControl.AxReportControl control)
        {
            return !String.IsNullOrEmpty(control.FilterText);
        }

        /// <summary>Shows only the rows matching the text (all rows for an empty text).</summary>
        public static void ApplyFilter(this AxXtremeReportControl.AxReportControl control, string text)
        {
            control.FilterText = text ?? String.Empty;
            control.Populate();
        }
    }
}
