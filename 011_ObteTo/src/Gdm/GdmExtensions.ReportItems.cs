/*
 * Extension methods on the report control treat each non-group row's record Tag as the item that
 * row shows, so callers can find, select, copy and remove rows by item or by URI. Lookups filter
 * the control's Rows or SelectedRows down to non-group rows whose Tag matches, using HashSet
 * membership; URI matching goes through IReadOnlyUri and ignores case. The selection setters clear
 * the current selection, mark matching rows, stop at the first match when multiple selection is
 * off, and scroll the first selected row into view. The removal methods collect their targets
 * before removing them, then call Populate once.
 */
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ObteTo.Gdm
{

    /// <summary>
    /// Collection of Gdm Extensions
    /// </summary>
    public static partial class GdmExtensions
    {
        /// <summary>
        /// Looks only among selected rows for a Tag whose Uri matches, ignoring case, and returns
        /// default when no row matches or its Tag is not a T.
        /// </summary>
        public static T FindSelItem<T>(this AxXtremeReportControl.AxReportControl control, string uri)
        {
            var record = control.FindSelRecord(uri);
            // When record is null, `record?.Tag is T` is false, so the cast is never reached and
            // default(T) is returned.
            return (record?.Tag is T) ? (T)record.Tag : default(T);
        }
        /// <summary>
        /// Keeps only those records from the selected-id lookup whose Tag is a T, so tags of other
        /// types drop out silently.
        /// </summary>
        public static IEnumerable<T> FindSelItems<T>(this AxXtremeReportControl.AxReportControl control, IEnumerable<int> ids)
        {
            return control.FindSelRecords(ids)
                .Where(rc => rc.Tag is T)
                .Select(rc => (T)rc.Tag);
        }
        public static IEnumerable<T> FindSelItems<T>(this AxXtremeReportControl.AxReportControl control, IEnumerable<string> uris)
        {
            return control.FindSelRecords(uris)
                .Where(rc => rc.Tag is T)
                .Select(rc => (T)rc.Tag);
        }
        /// <summary>
        /// True when the lookup for this id yields a record.
        /// </summary>
        public static bool ContainsItem(this AxXtremeReportControl.AxReportControl control, int id) => control.FindRecord(id) != null;

        public static bool ContainsItem(this AxXtremeReportControl.AxReportControl control, string uri) => control.FindRecord(uri) != null;

        public static bool ContainsItem(this AxXtremeReportControl.AxReportControl control, int id, Type type) => control.FindRecord(id, type) != null;
        public static bool ContainsItem(this AxXtremeReportControl.AxReportControl control, Type type) => control.FindRecord(type) != null;
        public static T FindItem<T>(this AxXtremeReportControl.AxReportControl control, int id)
        {
            var record = control.FindRecord(id);
            return (record?.Tag is T) ? (T)record.Tag : default(T);
        }
        public static T FindItem<T>(this AxXtremeReportControl.AxReportControl control, string uri)
        {
            var record = control.FindRecord(uri);
            return (record?.Tag is T) ? (T)record.Tag : default(T);
        }
        public static IEnumerable<T> FindItems<T>(this AxXtremeReportControl.AxReportControl control, IEnumerable<int> ids)
        {
            return control.FindRecords(ids)
                .Where(rc => rc.Tag is T)
                .Select(rc => (T)rc.Tag);
        }
        public static IEnumerable<T> FindItems<T>(this AxXtremeReportControl.AxReportControl control, IEnumerable<string> uris)
        {
            return control.FindRecords(uris)
                .Where(rc => rc.Tag is T)
                .Select(rc => (T)rc.Tag);
        }
        /// <summary>
        /// Group rows carry no item of their own, so they yield default instead of having their
        /// Record read.
        /// </summary>
        public static T GetItem<T>(this XtremeReportControl.ReportRow row)
        {
            if (row.GroupRow)
            {
                return default(T);
            }
            return row.Record.GetItem<T>();
        }
        /// <summary>
        /// record must be non-null, because Tag is read directly; a Tag of another type gives
        /// default(T).
        /// </summary>
        public static T GetItem<T>(this XtremeReportControl.ReportRecord record)
        {
            return (record.Tag is T) ? (T)record.Tag : default(T);
        }
        /// <summary>
        /// Empties the control's collection of selected rows.
        /// </summary>
        public static void ClearSelection(this AxXtremeReportControl.AxReportControl control)
        {
            control.SelectedRows.DeleteAll();
        }
        /// <summary>
        /// Prefers the focused row when it is selected, is not a group row and holds a T. Otherwise
        /// it takes the first selected row that qualifies. For example, with rows A and B selected
        /// and focus on B, this returns B's item, not A's.
        /// </summary>
        public static T GetSelItem<T>(this AxXtremeReportControl.AxReportControl control)
        {
            if (control.FocusedRow != null && !control.FocusedRow.GroupRow && control.FocusedRow.Selected && control.FocusedRow.Record.Tag is T)
            {
                return (T)control.FocusedRow.Record.Tag;
            }
            else
            {
                var row = control.SelectedRows.Cast<XtremeReportControl.ReportRow>().FirstOrDefault(p => !p.GroupRow && p.Record.Tag is T);
                return (row == null) ? default(T) : (T)row.Record.Tag;
            }
        }
        /// <summary>
        /// TriState.True reads only the selected rows. Default becomes True when GetSelRowsSize is
        /// above zero and False otherwise, so an empty selection falls back to every row. Any value
        /// other than True after that step lists all non-group rows.
        /// </summary>
        public static IEnumerable<T> GetSelItems<T>(this AxXtremeReportControl.AxReportControl control, TriState selected = TriState.True)
        {
            if (selected == TriState.Default)
            {
                selected = (control.GetSelRowsSize() > 0) ? TriState.True : TriState.False;
            }
            return (selected != TriState.True) ?
                control.Rows.Cast<XtremeReportControl.ReportRow>().Where(rw => !rw.GroupRow && rw.Record.Tag is T).Select(rw => (T)rw.Record.Tag) :
                control.SelectedRows.Cast<XtremeReportControl.ReportRow>().Where(rw => !rw.GroupRow && rw.Record.Tag is T).Select(rw => (T)rw.Record.Tag);
        }
        /// <summary>
        /// Every non-group row whose Tag is a T, whether or not it is selected.
        /// </summary>
        public static IEnumerable<T> GetItems<T>(this AxXtremeReportControl.AxReportControl control)
        {
            return control.Rows.Cast<XtremeReportControl.ReportRow>().Where(rw => !rw.GroupRow && rw.Record.Tag is T).Select(rw => (T)rw.Record.Tag);
        }
        /// <summary>
        /// Group rows are skipped, so every record returned comes from a data row.
        /// </summary>
        public static IEnumerable<XtremeReportControl.ReportRecord> GetSelRecords(this AxXtremeReportControl.AxReportControl control)
        {
            return control.SelectedRows.Cast<XtremeReportControl.ReportRow>().Where(rw => !rw.GroupRow).Select(rw => rw.Record);
        }
        public static IEnumerable<XtremeReportControl.ReportRow> GetSelRows(this AxXtremeReportControl.AxReportControl control)
        {
            return control.SelectedRows.Cast<XtremeReportControl.ReportRow>().Where(rw => !rw.GroupRow);
        }
        /// <summary>
        /// Hands off to SelectId, which does the id matching.
        /// </summary>
        public static void SelectItem(this AxXtremeReportControl.AxReportControl control, int id)
        {
            control.SelectId(id);
        }
        public static void SelectItems(this AxXtremeReportControl.AxReportControl control, IEnumerable<int> ids)
        {
            control.SelectIds(ids);
        }
        public static void SelectItem(this AxXtremeReportControl.AxReportControl control, string uri)
        {
            control.SelectUri(uri);
        }
        public static void SelectItems(this AxXtremeReportControl.AxReportControl control, IEnumerable<string> uris)
        {
            control.SelectUris(uris);
        }
        /// <summary>
        /// Wraps the single item in an array, so this replaces the whole selection with that item's
        /// row.
        /// </summary>
        public static void SelectItem(this AxXtremeReportControl.AxReportControl control, object item)
        {
            control.SelectItems(new[] { item });
        }
        /// <summary>
        /// The selection is cleared before the null check, so passing null leaves nothing selected.
        /// Tags are matched by the HashSet's default equality on object.
        /// </summary>
        public static void SelectItems(this AxXtremeReportControl.AxReportControl control, IEnumerable<object> items)
        {
            control.SelectedRows.DeleteAll();

            if (items == null) return;

            var hs = new HashSet<object>(items);
            var ml = control.MultipleSelection;

            foreach (var row in control.Rows.Cast<XtremeReportControl.ReportRow>().Where(rw => !rw.GroupRow))
            {
                // Rows that don't match are also assigned false, so each row the loop visits ends
                // in a definite state.
                row.Selected = hs.Contains(row.Record.Tag);
                // In single-selection mode the loop stops at the first match. With items {X, Y}
                // and rows X then Y, only X ends up selected and Y is never visited.
                if (row.Selected && !ml) break;
            }
            // Scrolls the first selected row into view, if any row was selected.
            if (control.SelectedRows.Count > 0)
            {
                control.SelectedRows[0].EnsureVisible();
            }
        }
        /// <summary>
        /// A typed argument binds here rather than to the object overload, so matching uses
        /// HashSet&lt;T&gt; with T's equality.
        /// </summary>
        public static void SelectItem<T>(this AxXtremeReportControl.AxReportControl control, T item)
        {
            control.SelectItems(new[] { item });
        }
        /// <summary>
        /// Rows whose Tag is not a T are filtered out before the loop. After DeleteAll they stay
        /// unselected.
        /// </summary>
        public static void SelectItems<T>(this AxXtremeReportControl.AxReportControl control, IEnumerable<T> items)
        {
            control.SelectedRows.DeleteAll();

            if (items == null) return;

            // Duplicate items collapse in the set, so each one is looked up once.
            var hs = new HashSet<T>(items);
            var ml = control.MultipleSelection;

            foreach (var row in control.Rows.Cast<XtremeReportControl.ReportRow>().Where(rw => !rw.GroupRow && rw.Record.Tag is T))
            {
                row.Selected = hs.Contains((T)row.Record.Tag);
                if (row.Selected && !ml) break;
            }
            if (control.SelectedRows.Count > 0)
            {
                control.SelectedRows[0].EnsureVisible();
            }
        }
        /// <summary>
        /// Returns the record of the first row whose Tag equals item, or null when there is none.
        /// </summary>
        public static XtremeReportControl.ReportRecord FindRecord<T>(this AxXtremeReportControl.AxReportControl control, T item)
        {
            return control.FindRecords(new[] { item }).FirstOrDefault();
        }
        public static IEnumerable<XtremeReportControl.ReportRecord> FindRecords<T>(this AxXtremeReportControl.AxReportControl control, IEnumerable<T> items)
        {
            return control.FindRows(items).Select(row => row.Record);
        }
        public static XtremeReportControl.ReportRow FindRow<T>(this AxXtremeReportControl.AxReportControl control, T item)
        {
            return control.FindRows(new[] { item }).FirstOrDefault();
        }
        /// <summary>
        /// A null sequence gives an empty array instead of throwing. Otherwise, rows match when
        /// their Tag is a T contained in the set. The result is lazy, but the set is built here, at
        /// call time.
        /// </summary>
        public static IEnumerable<XtremeReportControl.ReportRow> FindRows<T>(this AxXtremeReportControl.AxReportControl control, IEnumerable<T> items)
        {
            if (items == null) return new XtremeReportControl.ReportRow[0];
            var hs = new HashSet<T>(items);

            return control.Rows.Cast<XtremeReportControl.ReportRow>().Where(rw => !rw.GroupRow && rw.Record.Tag is T && hs.Contains((T)rw.Record.Tag));
        }
        /// <summary>
        /// Object-typed lookup: null when no non-group row's Tag equals item.
        /// </summary>
        public static XtremeReportControl.ReportRecord FindRecord(this AxXtremeReportControl.AxReportControl control, object item)
        {
            return control.FindRecords(new[] { item }).FirstOrDefault();
        }
        public static IEnumerable<XtremeReportControl.ReportRecord> FindRecords(this AxXtremeReportControl.AxReportControl control, IEnumerable<object> items)
        {
            return control.FindRows(items).Select(row => row.Record);
        }
        public static XtremeReportControl.ReportRow FindRow(this AxXtremeReportControl.AxReportControl control, object item)
        {
            return control.FindRows(new[] { item }).FirstOrDefault();
        }
        /// <summary>
        /// There is no type filter, so Tags of any type are compared with object equality. HashSet
        /// accepts null, so a null in items matches rows whose Tag is null.
        /// </summary>
        public static IEnumerable<XtremeReportControl.ReportRow> FindRows(this AxXtremeReportControl.AxReportControl control, IEnumerable<object> items)
        {
            if (items == null) return new XtremeReportControl.ReportRow[0];
            var hs = new HashSet<object>(items);

            return control.Rows.Cast<XtremeReportControl.ReportRow>().Where(rw => !rw.GroupRow && hs.Contains(rw.Record.Tag));
        }
        public static void RemoveRow(this AxXtremeReportControl.AxReportControl control, object item)
        {
            control.RemoveRows(new[] { item });
        }
        /// <summary>
        /// The matches are copied with ToArray before any removal, so the loop never enumerates
        /// Rows while rows are being removed.
        /// </summary>
        public static void RemoveRows(this AxXtremeReportControl.AxReportControl control, IEnumerable<object> items)
        {
            var rows = control.FindRows(items).ToArray();

            // When nothing matches, the method returns without calling Populate, so the control is
            // not rebuilt for nothing.
            if (rows.Length == 0) return;

            foreach (var row in rows)
            {
                control.RemoveRowEx(row);
            }
            // Populate runs once, after every removal, rather than once per row.
            control.Populate();
        }
        public static void RemoveRecord(this AxXtremeReportControl.AxReportControl control, object item)
        {
            control.RemoveRecords(new[] { item });
        }
        /// <summary>
        /// Same pattern as RemoveRows, but acts on the matched rows' records through
        /// RemoveRecordEx.
        /// </summary>
        public static void RemoveRecords(this AxXtremeReportControl.AxReportControl control, IEnumerable<object> items)
        {
            var records = control.FindRecords(items).ToArray();

            if (records.Length == 0) return;

            foreach (var record in records)
            {
                control.RemoveRecordEx(record);
            }
            control.Populate();
        }
        /// <summary>
        /// Selects rows from URIs in the clipboard text. If the clipboard holds no text, the
        /// current selection is left as it is.
        /// </summary>
        public static void SelectUris(this AxXtremeReportControl.AxReportControl control)
        {
            if (System.Windows.Forms.Clipboard.ContainsText())
            {
                control.SelectUris(System.Windows.Forms.Clipboard.GetText());
            }
        }
        /// <summary>
        /// UriBase.SplitUris turns the text into URIs, and the enumerable overload then replaces
        /// the selection with those URIs.
        /// </summary>
        public static void SelectUris(this AxXtremeReportControl.AxReportControl control, string data)
        {
            control.SelectUris(UriBase.SplitUris(data));
        }
        /// <summary>
        /// Puts the selected URIs (or all of them, per the TriState rules of GetSelItems) on the
        /// clipboard, one per line, separated by CRLF.
        /// </summary>
        public static void CopySelUris(this AxXtremeReportControl.AxReportControl control, TriState selected = TriState.True)
        {
            var text = control.GetSelUris(selected).Join("\r\n");
            // Clipboard.SetText rejects null or empty text, so an empty result is stored as an
            // empty Unicode DataObject. The clipboard is still overwritten.
            if (string.IsNullOrEmpty(text))
            {
                Clipboard.SetDataObject(new DataObject(DataFormats.UnicodeText, string.Empty));
            }
            else
            {
                Clipboard.SetText(text);
            }
        }
        /// <summary>
        /// One selected row gives its own URI. Several selected rows give the focused row's URI,
        /// and a missing focused row or record gives null. No selection gives null.
        /// </summary>
        public static string GetSelUri(this AxXtremeReportControl.AxReportControl control)
        {
            if (control.SelectedRows.Count == 1)
            {
                return control.SelectedRows[0].GetUri();
            }
            if (control.SelectedRows.Count > 1)
            {
                return control.FocusedRow?.Record?.GetUri();
            }

            return null;
        }
        public static string GetUri(this XtremeReportControl.ReportRow row)
        {
            return row.Record.GetUri();
        }
        /// <summary>
        /// Null when the Tag doesn't implement IReadOnlyUri.
        /// </summary>
        public static string GetUri(this XtremeReportControl.ReportRecord record)
        {
            return (record.Tag as IReadOnlyUri)?.Uri;
        }
        /// <summary>
        /// TriState.False makes GetSelItems walk every row, not just the selected ones.
        /// </summary>
        public static IEnumerable<string> GetUris(this AxXtremeReportControl.AxReportControl control)
        {
            return control.GetSelUris(TriState.False);
        }
        /// <summary>
        /// Duplicates are removed ignoring case, so "Item/1" and "item/1" give a single entry. The
        /// first spelling met is kept.
        /// </summary>
        public static IEnumerable<string> GetSelUris(this AxXtremeReportControl.AxReportControl control, TriState selected = TriState.True)
        {
            return control.GetSelItems<IReadOnlyUri>(selected)
                .Select(item => item.Uri)
                .Distinct(StringComparer.OrdinalIgnoreCase);
        }
        public static void SelectUri(this AxXtremeReportControl.AxReportControl control, string uri)
        {
            control.SelectUris(new[] {uri});
        }
        /// <summary>
        /// uris must not be null, because the HashSet constructor throws ArgumentNullException on
        /// null. Matching ignores case, and rows whose Tag lacks IReadOnlyUri are never visited.
        /// </summary>
        public static void SelectUris(this AxXtremeReportControl.AxReportControl control, IEnumerable<string> uris)
        {
            control.SelectedRows.DeleteAll();

            var hs = new HashSet<string>(uris, StringComparer.OrdinalIgnoreCase);
            var ml = control.MultipleSelection;

            foreach (var row in control.Rows.Cast<XtremeReportControl.ReportRow>().Where(rw => !rw.GroupRow && rw.Record.Tag is IReadOnlyUri))
            {
                row.Selected = hs.Contains(((IReadOnlyUri)row.Record.Tag).Uri);
                // As in SelectItems, a control without multiple selection stops at the first row
                // whose URI matches.
                if (row.Selected && !ml) break;
            }
            if (control.SelectedRows.Count > 0)
            {
                control.SelectedRows[0].EnsureVisible();
            }
        }
        /// <summary>
        /// Null unless a selected row carries this URI.
        /// </summary>
        public static XtremeReportControl.ReportRecord FindSelRecord(this AxXtremeReportControl.AxReportControl control, string uri)
        {
            return control.FindSelRecords(new[] { uri }).FirstOrDefault();
        }
        public static IEnumerable<XtremeReportControl.ReportRecord> FindSelRecords(this AxXtremeReportControl.AxReportControl control, IEnumerable<string> uris)
        {
            return control.FindSelRows(uris).Select(row => row.Record);
        }
        public static XtremeReportControl.ReportRow FindSelRow(this AxXtremeReportControl.AxReportControl control, string uri)
        {
            return control.FindSelRows(new[] { uri }).FirstOrDefault();
        }
        /// <summary>
        /// Runs the shared URI matcher over the selected rows only.
        /// </summary>
        public static IEnumerable<XtremeReportControl.ReportRow> FindSelRows(this AxXtremeReportControl.AxReportControl control, IEnumerable<string> uris)
        {
            return control.SelectedRows.Cast<XtremeReportControl.ReportRow>().FindRows(uris);
        }
        public static XtremeReportControl.ReportRecord FindRecord(this AxXtremeReportControl.AxReportControl control, string uri)
        {
            return control.FindRecords(new[] { uri }).FirstOrDefault();
        }
        public static IEnumerable<XtremeReportControl.ReportRecord> FindRecords(this AxXtremeReportControl.AxReportControl control, IEnumerable<string> uris)
        {
            return control.FindRows(uris).Select(row => row.Record);
        }
        public static XtremeReportControl.ReportRow FindRow(this AxXtremeReportControl.AxReportControl control, string uri)
        {
            return control.FindRows(new[] { uri }).FirstOrDefault();
        }
        /// <summary>
        /// Runs the same matcher over every row of the control.
        /// </summary>
        public static IEnumerable<XtremeReportControl.ReportRow> FindRows(this AxXtremeReportControl.AxReportControl control, IEnumerable<string> uris)
        {
            return control.Rows.Cast<XtremeReportControl.ReportRow>().FindRows(uris);
        }
        /// <summary>
        /// The shared URI filter. It keeps non-group rows whose Tag is an IReadOnlyUri with a Uri
        /// in the set, ignoring case. The set is built at call time; the filtering runs lazily,
        /// when the result is enumerated.
        /// </summary>
        public static IEnumerable<XtremeReportControl.ReportRow> FindRows(this IEnumerable<XtremeReportControl.ReportRow> rows, IEnumerable<string> uris)
        {
            var hs = new HashSet<string>(uris, StringComparer.OrdinalIgnoreCase);
            return rows.Where(rw => !rw.GroupRow && rw.Record.Tag is IReadOnlyUri && hs.Contains(((IReadOnlyUri)rw.Record.Tag).Uri));
        }
        public static void RemoveRow(this AxXtremeReportControl.AxReportControl control, string uri)
        {
            control.RemoveRows(new[] { uri });
        }
        /// <summary>
        /// Finds rows by URI, removes each one, and repopulates once. If nothing matches, the
        /// control is left untouched.
        /// </summary>
        public static void RemoveRows(this AxXtremeReportControl.AxReportControl control, IEnumerable<string> uris)
        {
            var rows = control.FindRows(uris).ToArray();

            if (rows.Length == 0) return;

            foreach (var row in rows)
            {
                control.RemoveRowEx(row);
            }
            control.Populate();
        }
        public static void RemoveRecord(this AxXtremeReportControl.AxReportControl control, string uri)
        {
            control.RemoveRecords(new[] { uri });
        }
        /// <summary>
        /// Record counterpart of RemoveRows. The matches are copied first, so removal never runs
        /// while Rows is being enumerated.
        /// </summary>
        public static void RemoveRecords(this AxXtremeReportControl.AxReportControl control, IEnumerable<string> uris)
        {
            var records = control.FindRecords(uris).ToArray();

            if (records.Length == 0) return;

            foreach (var record in records)
            {
                control.RemoveRecordEx(record);
            }
            control.Populate();
        }
    }
}
