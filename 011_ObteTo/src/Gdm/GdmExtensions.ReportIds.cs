/*
 * Extension methods that link rows in an Xtreme report control to the integer ids of the objects
 * stored in their record tags. The Find and FindSel methods pass through one shared filter: group
 * rows are skipped, the tag must implement IReadOnlyId, and optionally it must be an instance of a
 * given Type. The Select and Remove methods are built on those searches. Remove calls Populate
 * once after the control has changed. The remaining helpers copy sort orders, load a DataTable
 * into the control, and add item buttons, icons and bitmaps.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using XtremeReportControl;

namespace ObteTo.Gdm
{
    public static partial class GdmExtensions
    {
        /// <summary>
        /// Returns the id of the single selected row. With several rows selected, the focused row's
        /// record decides, and a missing focused row or record gives 0. With no selection it also
        /// gives 0.
        /// </summary>
        public static int GetSelId(this AxXtremeReportControl.AxReportControl control)
        {
            if (control.SelectedRows.Count == 1) return control.SelectedRows[0].GetId();
            if (control.SelectedRows.Count > 1) return control.FocusedRow?.Record?.GetId() ?? 0;
            return 0;
        }

        public static int GetId(this ReportRow row)
        {
            return row.Record.GetId();
        }

        /// <summary>
        /// A tag that is null or does not implement IReadOnlyId gives 0. So 0 is also what a caller
        /// sees for rows that carry no id.
        /// </summary>
        public static int GetId(this ReportRecord record)
        {
            return (record.Tag as IReadOnlyId)?.Id ?? 0;
        }

        /// <summary>
        /// Reads the same items as GetSelIds but passes TriState.False instead of that method's
        /// TriState.True default.
        /// </summary>
        public static IEnumerable<int> GetIds(this AxXtremeReportControl.AxReportControl control)
        {
            return control.GetSelIds(TriState.False);
        }

        /// <summary>
        /// Distinct keeps only the first occurrence of each id, so an id carried by several items
        /// appears once.
        /// </summary>
        public static IEnumerable<int> GetSelIds(this AxXtremeReportControl.AxReportControl control, TriState selected = TriState.True)
        {
            return control.GetSelItems<IReadOnlyId>(selected).Select(item => item.Id).Distinct();
        }

        public static void SelectId(this AxXtremeReportControl.AxReportControl control, int id)
        {
            control.SelectIds(new [] { id });
        }

        /// <summary>
        /// Replaces the current selection with the rows whose tag id is in ids. An empty ids leaves
        /// nothing selected and scrolls nothing.
        /// </summary>
        public static void SelectIds(this AxXtremeReportControl.AxReportControl control, IEnumerable<int> ids)
        {
            control.SelectedRows.DeleteAll();
            // The set removes duplicate ids and gives a quick membership test for each row.
            HashSet<int> hs = new HashSet<int>(ids);
            bool multiple = control.MultipleSelection;
            foreach (var row in control.Rows.Cast<ReportRow>().Where(rw => !rw.GroupRow && rw.Record.Tag is IReadOnlyId))
            {
                row.Selected = hs.Contains(((IReadOnlyId)row.Record.Tag).Id);
                // With single selection, the loop stops after the first selected row, so only that
                // row can end up selected.
                if (!multiple && row.Selected) break;
            }
            // Only the first selected row is scrolled into view, even when several rows match.
            if (control.SelectedRows.Count > 0) control.SelectedRows[0].EnsureVisible();
        }

        public static void SelectId(this AxXtremeReportControl.AxReportControl control, int id, Type type)
        {
            control.SelectIds(new[] { id }, type);
        }

        /// <summary>
        /// Same as the untyped SelectIds, except that only tags which are instances of type take
        /// part. A row with a matching id but another tag type stays unselected.
        /// </summary>
        public static void SelectIds(this AxXtremeReportControl.AxReportControl control, IEnumerable<int> ids, Type type)
        {
            control.SelectedRows.DeleteAll();
            HashSet<int> hs = new HashSet<int>(ids);
            bool multiple = control.MultipleSelection;
            foreach (var row in control.Rows.Cast<ReportRow>().Where(rw => !rw.GroupRow && rw.Record.Tag is IReadOnlyId && type.IsInstanceOfType(rw.Record.Tag)))
            {
                row.Selected = hs.Contains(((IReadOnlyId)row.Record.Tag).Id);
                if (!multiple && row.Selected) break;
            }
            if (control.SelectedRows.Count > 0) control.SelectedRows[0].EnsureVisible();
        }

        /// <summary>
        /// The single-result Find and FindSel overloads take the first row or record in control
        /// order and return null when nothing matches.
        /// </summary>
        public static ReportRecord FindSelRecord(this AxXtremeReportControl.AxReportControl control, int id)
        {
            return control.FindSelRecords(new[] { id }).FirstOrDefault();
        }

        public static IEnumerable<ReportRecord> FindSelRecords(this AxXtremeReportControl.AxReportControl control, IEnumerable<int> ids)
        {
            return control.FindSelRows(ids).Select(row => row.Record);
        }

        public static ReportRecord FindSelRecord(this AxXtremeReportControl.AxReportControl control, int id, Type type)
        {
            return control.FindSelRecords(new[] { id }, type).FirstOrDefault();
        }

        public static IEnumerable<ReportRecord> FindSelRecords(this AxXtremeReportControl.AxReportControl control, IEnumerable<int> ids, Type type)
        {
            return control.FindSelRows(ids, type).Select(row => row.Record);
        }

        public static ReportRecord FindSelRecord(this AxXtremeReportControl.AxReportControl control, Type type)
        {
            return control.FindSelRecords(type).FirstOrDefault();
        }

        public static IEnumerable<ReportRecord> FindSelRecords(this AxXtremeReportControl.AxReportControl control, Type type)
        {
            return control.FindSelRows(type).Select(row => row.Record);
        }

        public static ReportRow FindSelRow(this AxXtremeReportControl.AxReportControl control, int id)
        {
            return control.FindSelRows(new[] { id }).FirstOrDefault();
        }

        /// <summary>
        /// Searches only the currently selected rows. The FindRows overloads without Sel search
        /// every row of the control.
        /// </summary>
        public static IEnumerable<ReportRow> FindSelRows(this AxXtremeReportControl.AxReportControl control, IEnumerable<int> ids)
        {
            return control.SelectedRows.Cast<ReportRow>().FindRows(ids);
        }

        public static ReportRow FindSelRow(this AxXtremeReportControl.AxReportControl control, int id, Type type)
        {
            return control.FindSelRows(new[] { id }, type).FirstOrDefault();
        }

        public static IEnumerable<ReportRow> FindSelRows(this AxXtremeReportControl.AxReportControl control, IEnumerable<int> ids, Type type)
        {
            return control.SelectedRows.Cast<ReportRow>().FindRows(ids, type);
        }

        public static ReportRow FindSelRow(this AxXtremeReportControl.AxReportControl control, Type type)
        {
            return control.FindSelRows(type).FirstOrDefault();
        }

        public static IEnumerable<ReportRow> FindSelRows(this AxXtremeReportControl.AxReportControl control, Type type)
        {
            return control.SelectedRows.Cast<ReportRow>().FindRows(type);
        }

        public static ReportRecord FindRecord(this AxXtremeReportControl.AxReportControl control, int id)
        {
            return control.FindRecords(new[] { id }).FirstOrDefault();
        }

        public static IEnumerable<ReportRecord> FindRecords(this AxXtremeReportControl.AxReportControl control, IEnumerable<int> ids)
        {
            return control.FindRows(ids).Select(row => row.Record);
        }

        public static ReportRecord FindRecord(this AxXtremeReportControl.AxReportControl control, int id, Type type)
        {
            return control.FindRecords(new[] { id }, type).FirstOrDefault();
        }

        public static IEnumerable<ReportRecord> FindRecords(this AxXtremeReportControl.AxReportControl control, IEnumerable<int> ids, Type type)
        {
            return control.FindRows(ids, type).Select(row => row.Record);
        }

        public static ReportRecord FindRecord(this AxXtremeReportControl.AxReportControl control, Type type)
        {
            return control.FindRecords(type).FirstOrDefault();
        }

        public static IEnumerable<ReportRecord> FindRecords(this AxXtremeReportControl.AxReportControl control, Type type)
        {
            return control.FindRows(type).Select(row => row.Record);
        }

        public static ReportRow FindRow(this AxXtremeReportControl.AxReportControl control, int id)
        {
            return control.FindRows(new[] { id }).FirstOrDefault();
        }

        public static IEnumerable<ReportRow> FindRows(this AxXtremeReportControl.AxReportControl control, IEnumerable<int> ids)
        {
            return control.Rows.Cast<ReportRow>().FindRows(ids);
        }

        /// <summary>
        /// The HashSet is built from ids when this method is called, so ids is read once. The rows
        /// are filtered lazily, each time the result is enumerated, so the result reflects later
        /// changes to the row collection.
        /// </summary>
        public static IEnumerable<ReportRow> FindRows(this IEnumerable<ReportRow> rows, IEnumerable<int> ids)
        {
            HashSet<int> hs = new HashSet<int>(ids);
            return rows.Where(rw => !rw.GroupRow && rw.Record.Tag is IReadOnlyId && hs.Contains(((IReadOnlyId)rw.Record.Tag).Id));
        }

        public static ReportRow FindRow(this AxXtremeReportControl.AxReportControl control, int id, Type type)
        {
            return control.FindRows(new[] { id }, type).FirstOrDefault();
        }

        public static IEnumerable<ReportRow> FindRows(this AxXtremeReportControl.AxReportControl control, IEnumerable<int> ids, Type type)
        {
            return control.Rows.Cast<ReportRow>().FindRows(ids, type);
        }

        /// <summary>
        /// Adds a type test to the id filter. Because a null tag is not an instance of any type,
        /// rows without a tag never match.
        /// </summary>
        public static IEnumerable<ReportRow> FindRows(this IEnumerable<ReportRow> rows, IEnumerable<int> ids, Type type)
        {
            HashSet<int> hs = new HashSet<int>(ids);
            return rows.Where(rw => !rw.GroupRow && rw.Record.Tag is IReadOnlyId && type.IsInstanceOfType(rw.Record.Tag) && hs.Contains(((IReadOnlyId)rw.Record.Tag).Id));
        }

        public static ReportRow FindRow(this AxXtremeReportControl.AxReportControl control, Type type)
        {
            return control.FindRows(type).FirstOrDefault();
        }

        public static IEnumerable<ReportRow> FindRows(this AxXtremeReportControl.AxReportControl control, Type type)
        {
            return control.Rows.Cast<ReportRow>().FindRows(type);
        }

        /// <summary>
        /// Unlike the id searches, this overload does not require IReadOnlyId, only that the tag is
        /// an instance of type.
        /// </summary>
        public static IEnumerable<ReportRow> FindRows(this IEnumerable<ReportRow> rows, Type type)
        {
            return rows.Where(rw => !rw.GroupRow && type.IsInstanceOfType(rw.Record.Tag));
        }

        public static void RemoveRow(this AxXtremeReportControl.AxReportControl control, int id)
        {
            control.RemoveRows(new[] { id });
        }

        /// <summary>
        /// Removes every non-group row whose tag id is in ids, then repopulates once.
        /// </summary>
        public static void RemoveRows(this AxXtremeReportControl.AxReportControl control, IEnumerable<int> ids)
        {
            // ToArray takes a snapshot of the lazy query over control.Rows. The removal loop then
            // does not enumerate the collection it is changing.
            ReportRow[] rows = control.FindRows(ids).ToArray();
            // When nothing matches, the method returns before Populate, so the control is not
            // refreshed for nothing.
            if (rows.Length == 0) return;
            foreach (var row in rows) control.RemoveRowEx(row);
            control.Populate();
        }

        public static void RemoveRow(this AxXtremeReportControl.AxReportControl control, int id, Type type)
        {
            control.RemoveRows(new[] { id }, type);
        }

        public static void RemoveRows(this AxXtremeReportControl.AxReportControl control, IEnumerable<int> ids, Type type)
        {
            var rows = control.FindRows(ids, type).ToArray();
            if (rows.Length == 0) return;
            foreach (var row in rows) control.RemoveRowEx(row);
            control.Populate();
        }

        public static void RemoveRecord(this AxXtremeReportControl.AxReportControl control, int id)
        {
            control.RemoveRecords(new[] { id });
        }

        /// <summary>
        /// Works like RemoveRows, but removes the matched records through RemoveRecordEx instead of
        /// the rows.
        /// </summary>
        public static void RemoveRecords(this AxXtremeReportControl.AxReportControl control, IEnumerable<int> ids)
        {
            var records = control.FindRecords(ids).ToArray();
            if (records.Length == 0) return;
            foreach (var record in records) control.RemoveRecordEx(record);
            control.Populate();
        }

        public static void RemoveRecord(this AxXtremeReportControl.AxReportControl control, int id, Type type)
        {
            control.RemoveRecords(new[] { id }, type);
        }

        public static void RemoveRecords(this AxXtremeReportControl.AxReportControl control, IEnumerable<int> ids, Type type)
        {
            var records = control.FindRecords(ids, type).ToArray();
            if (records.Length == 0) return;
            foreach (var record in records) control.RemoveRecordEx(record);
            control.Populate();
        }

        public static SortColumns GetSortOrder(this AxXtremeReportControl.AxReportControl control)
        {
            return control.SortOrder.GetSortOrder();
        }

        /// <summary>
        /// Copies the control's sort columns in order, using each column's Caption for both name
        /// arguments and keeping its ascending flag.
        /// </summary>
        public static SortColumns GetSortOrder(this ReportColumnOrder order)
        {
            SortColumns sortOrder = new SortColumns();
            foreach (ReportColumn column in order)
                sortOrder.Add(new SortColumn(column.Caption, column.Caption, column.SortAscending, true));
            return sortOrder;
        }

        /// <summary>
        /// Makes the control's sort order match sortOrder and returns true only if the control's
        /// sort order was changed. An empty sortOrder clears any existing sort and returns true
        /// only if there was one to clear.
        /// </summary>
        public static bool ApplySortOrder(this AxXtremeReportControl.AxReportControl control, IEnumerable<SortColumn> sortOrder)
        {
            bool sortOrderChange = false;
            SortColumn[] sorting = sortOrder.AsArray();                   
            if (sorting.Length > 0)
            {
                // Disabled entries are dropped before comparing. If every entry is disabled, list
                // is empty: a control with no sort returns false, and a control with some sort
                // columns is cleared and returns true.
                SortColumns list = new SortColumns(sorting.Where(p => p.Enabled));
                // For example, suppose the control sorts by "Name" ascending and the input is Name
                // ascending (enabled) plus Date descending (disabled). The filtered list has one
                // entry, the counts match, and the captions match ignoring case, so no change is
                // made and false is returned.
                if (list.Count == control.SortOrder.Count)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        ReportColumn column = control.SortOrder[i];
                        SortColumn order = list[i];
                        if (string.Compare(column.Caption, order.DisplayName, StringComparison.OrdinalIgnoreCase) != 0 || column.SortAscending != order.Ascending)
                        {
                            sortOrderChange = true;
                            break;
                        }
                    }
                }
                else { sortOrderChange = true; }
                // When the sort is unchanged, the control's sort order is left exactly as it was.
                if (!sortOrderChange) return false;
                control.SortOrder.DeleteAll();
                // A column named twice in list is added only once. Its first entry sets the
                // direction.
                HashSet<ReportColumn> hs = new HashSet<ReportColumn>();
                foreach (SortColumn order in list)
                {
                    // Entries whose DisplayName matches no column are skipped. True is still
                    // returned even if no column ends up in the sort order.
                    ReportColumn column = Find(control.Columns, order.DisplayName);
                    if (column != null && hs.Add(column))
                    {
                        column.SortAscending = order.Ascending;
                        control.SortOrder.Add(column);
                    }
                }
            }
            else if (control.SortOrder.Count > 0)
            {
                control.SortOrder.DeleteAll();
                sortOrderChange = true;
            }
            return sortOrderChange;
        }

        public static void SetDataTable(this AxXtremeReportControl.AxReportControl control, DataTable table)
        {
            control.SetDataTable(table, null);
        }

        /// <summary>
        /// Clears all records and columns and rebuilds both from table. A null table or a table
        /// without columns leaves the control empty, though it is still populated.
        /// </summary>
        public static void SetDataTable(this AxXtremeReportControl.AxReportControl control, DataTable table, string[] columns)
        {
            control.Records.DeleteAll();
            control.Columns.DeleteAll();
            if (table != null && table.Columns.Count > 0)
            {
                // With a names filter, column names are matched ignoring case. Columns are added
                // in table order, not filter order, and names that match nothing are ignored.
                if (columns != null && columns.Length > 0)
                {
                    List<int> columnList = new List<int>();
                    for (int i = 0; i < table.Columns.Count; i++)
                    {
                        DataColumn column = table.Columns[i];
                        if (columns.Contains(column.ColumnName, StringComparer.OrdinalIgnoreCase))
                        {
                            // The report column index is the count of columns added so far, so
                            // indexes run 0, 1, 2 and so on. columnList maps each of these to its
                            // table column. For example, table columns A, B, C with filter ["c",
                            // "a"] give report columns 0 = A and 1 = C, and columnList = [0, 2].
                            control.Columns.Add(columnList.Count, column.ColumnName, 100, true);
                            columnList.Add(i);
                        }
                    }
                    // If no name in the filter matches, no records are added and the control gets
                    // no columns.
                    if (columnList.Count > 0)
                    {
                        foreach (DataRow row in table.Rows)
                        {
                            ReportRecord record = control.Records.Add();
                            for (int i = 0; i < table.Columns.Count; i++)
                            {
                                // Items are added in table order for the chosen columns only, so
                                // item positions line up with the report column indexes given
                                // above.
                                if (columnList.Contains(i))
                                    record.AddItem(row[i] ?? string.Empty);
                            }
                        }
                    }
                }
                else
                {
                    // With no filter, every table column is added under its own index.
                    for (int i = 0; i < table.Columns.Count; i++)
                    {
                        DataColumn column = table.Columns[i];
                        control.Columns.Add(i, column.ColumnName, 100, true);
                    }
                    foreach (DataRow row in table.Rows)
                    {
                        ReportRecord record = control.Records.Add();
                        for (int i = 0; i < table.Columns.Count; i++)
                        {
                            record.AddItem(row[i] ?? string.Empty);
                        }
                    }
                }
            }
            // Populate runs on every path, including the empty one, so the cleared state is shown.
            control.Populate();
        }

        public static ReportItemButton AddButton(this ReportRecordItem control, int index, int icon, XTPReportItemControlAlignment alignment = default(XTPReportItemControlAlignment))
        {
            return control.ItemControls.AddButton(index, icon, alignment);
        }

        /// <summary>
        /// The ReportRecordItem overloads only pass the call on to the item's ItemControls
        /// collection.
        /// </summary>
        public static ReportItemButton AddButton(this ReportRecordItem control, int index, int icon, int disabledIcon, XTPReportItemControlAlignment alignment = default(XTPReportItemControlAlignment))
        {
            return control.ItemControls.AddButton(index, icon, disabledIcon, alignment);
        }

        public static ReportItemButton AddButton(this ReportItemControls control, int index, int icon, XTPReportItemControlAlignment alignment = default(XTPReportItemControlAlignment))
        {
            // Passes 0 as the disabled icon to the four-argument overload.
            return control.AddButton(index, icon, 0, alignment);
        }

        /// <summary>
        /// Adds a button at index and sets its alignment, its icons and Themed. Width and height
        /// are each 18 passed through GdmGlobals.SetDpiX or SetDpiY and cast to int.
        /// </summary>
        public static ReportItemButton AddButton(this ReportItemControls control, int index, int icon, int disabledIcon, XTPReportItemControlAlignment alignment = default(XTPReportItemControlAlignment))
        {
            ReportItemButton button = control.AddButton(index);
            button.Alignment = alignment;
            button.SetCheckIcon(icon, disabledIcon);
            button.Themed = true;
            button.Width = (int)GdmGlobals.SetDpiX(18F);
            button.Height = (int)GdmGlobals.SetDpiY(18F);
            return button;
        }

        public static void SetCheckIcon(this ReportItemButton control, int icon)
        {
            control.SetCheckIcon(icon, 0);
        }

        /// <summary>
        /// Puts icon in icon slot 0 and disabledIcon in icon slot 4. The one-argument overload uses
        /// 0 for slot 4.
        /// </summary>
        public static void SetCheckIcon(this ReportItemButton control, int icon, int disabledIcon)
        {
            control.SetIconIndex(0, icon);
            control.SetIconIndex(4, disabledIcon);
        }

        public static void AddIcon(this IImageManagerIcons icons, Icon picture, int id)
        {
            // The shorter AddIcon overloads fill in ImageSize.Automatic and the xtpImageNormal
            // state.
            icons.AddIcon(picture, id, ImageSize.Automatic, XTPImageState.xtpImageNormal);
        }

        public static void AddIcon(this IImageManagerIcons icons, Icon picture, int id, ImageSize size)
        {
            icons.AddIcon(picture, id, size, XTPImageState.xtpImageNormal);
        }

        public static void AddIcon(this IImageManagerIcons icons, Icon picture, int id, ImageSize size, XTPImageState state)
        {
            // The ImageSize value is turned into a Size by GetSize before the icon is resized.
            icons.AddIcon(picture, id, GetSize(size), state);
        }

        public static void AddIcon(this IImageManagerIcons icons, Icon picture, int id, Size size)
        {
            icons.AddIcon(picture, id, size, XTPImageState.xtpImageNormal);
        }

        public static void AddIcon(this IImageManagerIcons icons, Icon picture, int id, Size size, XTPImageState state)
        {
            // The icon is converted through ToIcon with the requested size. A null picture is
            // passed on as null and ignored by the handle overload.
            icons.AddIcon(picture != null ? picture.ToIcon(size, true) : null, id, state);
        }

        public static void AddIcon(this IImageManagerIcons icons, Icon picture, int id, XTPImageState state)
        {
            // Passes the icon's handle as an int to the image manager. A null picture adds nothing
            // and reports nothing.
            if (picture != null) icons.AddIcon(picture.Handle.ToInt32(), id, state);
        }

        public static void AddBitmap(this IImageManagerIcons icons, Bitmap picture, int id)
        {
            // The shorter AddBitmap overloads fill in the xtpImageNormal state and alpha set to
            // true.
            icons.AddBitmap(picture, id, XTPImageState.xtpImageNormal, true);
        }

        public static void AddBitmap(this IImageManagerIcons icons, Bitmap picture, int id, XTPImageState state)
        {
            icons.AddBitmap(picture, id, state, true);
        }

        public static void AddBitmap(this IImageManagerIcons icons, Bitmap picture, int id, XTPImageState state, bool alpha)
        {
            // A null bitmap is skipped. Otherwise a handle from GetHbitmap is passed as an int
            // together with the alpha flag.
            if (picture != null) icons.AddBitmap(picture.GetHbitmap().ToInt32(), id, state, alpha);
        }

        /// <summary>
        /// The overload for several ids also defaults to the xtpImageNormal state with alpha set to
        /// true.
        /// </summary>
        public static void AddBitmap(this IImageManagerIcons icons, Bitmap picture, IEnumerable<int> ids)
        {
            icons.AddBitmap(picture, ids, XTPImageState.xtpImageNormal, true);
        }
    }
}
