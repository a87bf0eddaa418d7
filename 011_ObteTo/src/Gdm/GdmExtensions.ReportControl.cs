/*
 * Extension methods that drive an Xtreme report control: selecting, removing, expanding and
 * collapsing rows, building and configuring columns, and filling record items with values,
 * captions, colors and group data. Column helpers scale widths through GdmGlobals.SetDpiX and pass
 * a ReportColumnOption flag set to SetOptions, which stores those flags in the column Tag so
 * ResetColumns can read them back. Methods that change records or their expanded state on the
 * control end with Populate so the rows are rebuilt; the overloads that take only a record or row
 * do not, so callers must populate afterwards. Item helpers pair a stored Value with a display
 * Caption and fall back to a trimmed missing text for both when there is no value.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using AxXtremeReportControl;
using XtremeReportControl;
using AxXtremeTaskPanel;
using ObteTo.Gdm;
using AxXtremePropertyGrid;
using XtremeTaskPanel;

namespace ObteTo.Gdm
{
    public static partial class GdmExtensions
    {
        /// <summary>
        /// Flips selection on data rows only; group rows are always deselected, so after inverting,
        /// the selection never contains a group header.
        /// </summary>
        public static void InvertSelection(this AxReportControl control)
        {
            foreach (ReportRow row in control.Rows)
            {
                if (!row.GroupRow)
                {
                    row.Selected = !row.Selected;
                }
                else
                {
                    row.Selected = false;
                }
            }
        }

        public static void DeselectAll(this AxReportControl control)
        {
            control.SelectedRows.DeleteAll();
        }

        /// <summary>
        /// Removes the selected rows and repopulates; with nothing selected it returns without
        /// touching the control.
        /// </summary>
        public static void RemoveSelected(this AxReportControl control)
        {
            if ((control.SelectedRows.Count == 0))
                return;

            // When some rows stay unselected, rows are removed one at a time from the last
            // selected entry backwards; when every row is selected, all records are deleted in a
            // single call instead.
            if ((control.SelectedRows.Count < control.Rows.Count))
            {
                // The loop ends only when each RemoveRowEx call shrinks SelectedRows.
                while ((control.SelectedRows.Count > 0))
                {
                    control.RemoveRowEx(control.SelectedRows[(control.SelectedRows.Count - 1)]);
                }
            }
            else
            {
                control.Records.DeleteAll();
            }

            control.Populate();
        }

        /// <summary>
        /// Expands every collapsed top-level row with children at the given one-based level, then
        /// repopulates.
        /// </summary>
        public static void ExpandChildren(this AxReportControl control, int level)
        {
            // Turns the one-based level into the zero-based ReportRow.Level; 0, 1 and negatives
            // all map to 0, and 3 maps to 2.
            level = (level < 1) ? 0 : (level - 1);
            int pl = 0;
            // Only collapsed rows with children are taken, and only if they sit at the top of a
            // tree, meaning their parent is a group row or has no record.
            foreach (ReportRecord record in (from rw in control.Rows.Cast<ReportRow>()
                                             where !rw.Expanded && rw.Record.HasChildren() && (rw.Parent.GroupRow || rw.Parent.Record == null) && rw.Level == level
                                             select rw.Record))
            {
                // pl is used only by the debug assertion below and does not affect which records
                // are expanded.
                pl = (record.GetParentLevel() + 1);
                Debug.Assert(!(level == pl));
                record.Expanded = true;
            }

            // Expanded is set on records, so the rows only reflect it after Populate rebuilds
            // them.
            control.Populate();
        }

        public static void ExpandAll(this AxReportControl control, ReportRow parent)
        {
            ExpandAll(control, parent.Record);
        }

        /// <summary>
        /// Expands the whole subtree under the record and then repopulates once, rather than once
        /// per record.
        /// </summary>
        public static void ExpandAll(this AxReportControl control, ReportRecord parent)
        {
            ExpandAll(parent);
            control.Populate();
        }

        public static void ExpandAll(this ReportRow parent)
        {
            ExpandAll(parent.Record);
        }

        /// <summary>
        /// Recurses depth-first, expanding every descendant before the record itself; nothing is
        /// repopulated here.
        /// </summary>
        public static void ExpandAll(this ReportRecord parent)
        {
            parent.Childs.Cast<ReportRecord>().ForEach(rc =>
            {
                ExpandAll(rc);
            });

            parent.Expanded = true;
        }

        /// <summary>
        /// Mirrors ExpandChildren: the same one-based level mapping and top-level filter, but it
        /// takes expanded rows and collapses them.
        /// </summary>
        public static void CollapseChildren(this AxReportControl control, int level)
        {
            level = (level < 1 ? 0 : level - 1);
            var pl = 0;

            foreach (var record in control.Rows.Cast<ReportRow>()
                                             .Where(rw => rw.Expanded && rw.Record.HasChildren() && (rw.Parent.GroupRow || rw.Parent.Record == null) && rw.Level == level)
                                             .Select(rw => rw.Record))
            {
                pl = record.GetParentLevel() + 1;
                Debug.Assert(level != pl);

                record.Expanded = false;
            }

            control.Populate();
        }

        public static void CollapseAll(this AxReportControl control, ReportRow parent)
        {
            CollapseAll(control, parent.Record);
        }

        public static void CollapseAll(this AxReportControl control, ReportRecord parent)
        {
            CollapseAll(parent);
            control.Populate();
        }

        public static void CollapseAll(this ReportRow parent)
        {
            CollapseAll(parent.Record);
        }

        /// <summary>
        /// Collapses every descendant depth-first and then the record itself; a following Populate
        /// is still needed for the rows to change.
        /// </summary>
        public static void CollapseAll(this ReportRecord parent)
        {
            parent.Childs.Cast<ReportRecord>().ForEach(rc =>
            {
                CollapseAll(rc);
            });

            parent.Expanded = false;
        }

        /// <summary>
        /// The width is scaled by GdmGlobals.SetDpiX before the column is created, and the
        /// Resizable flag is handed to the base Add; SetOptions then applies the alignment and all
        /// other flags.
        /// </summary>
        public static ReportColumn Add(this ReportColumns columns, int itemIndex, string caption, int width, XTPColumnAlignment alignment, ReportColumnOption options)
        {
            return columns.Add(itemIndex, caption, (int)GdmGlobals.SetDpiX(width), options.HasFlag(ReportColumnOption.Resizable)).SetOptions(alignment, options);
        }

        /// <summary>
        /// Uses left alignment and ReportColumnOption.Default.
        /// </summary>
        public static ReportColumn Add(this ReportColumns columns, int itemIndex, string caption, int width)
        {
            return columns.Add(itemIndex, caption, width, XTPColumnAlignment.xtpColumnTextLeft, ReportColumnOption.Default);
        }

        public static ReportColumn Add(this ReportColumns columns, int itemIndex, string caption, int width, ReportColumnOption options)
        {
            return columns.Add(itemIndex, caption, width, XTPColumnAlignment.xtpColumnTextLeft, options);
        }

        /// <summary>
        /// Builds a narrow icon column: the width of 18 goes through the options overload, so it is
        /// DPI-scaled like any other width, then the icon and tooltip are set.
        /// </summary>
        public static ReportColumn Add(this ReportColumns columns, int itemIndex, string caption, int icon, string toolTipText, ReportColumnOption options)
        {
            ReportColumn reportColumn = columns.Add(itemIndex, caption, 18, options);
            {
                reportColumn.Icon = icon;
                reportColumn.Tooltip = toolTipText;
                return reportColumn;
            }
        }

        /// <summary>
        /// Maps each ReportColumnOption flag onto the column and returns the same column so calls
        /// can be chained.
        /// </summary>
        public static ReportColumn SetOptions(this ReportColumn column, XTPColumnAlignment alignment, ReportColumnOption options)
        {
            // Flag alignments win over the alignment argument, checked in the order left, center,
            // right; for example AlignCenter | AlignRight gives centered text, and the argument is
            // used only when none of the three flags is set.
            if (options.HasFlag(ReportColumnOption.AlignLeft))
            {
                column.Alignment = XTPColumnAlignment.xtpColumnTextLeft;
                column.FooterAlignment = XTPColumnAlignment.xtpColumnTextLeft;
            }
            else if (options.HasFlag(ReportColumnOption.AlignCenter))
            {
                column.Alignment = XTPColumnAlignment.xtpColumnTextCenter;
                column.FooterAlignment = XTPColumnAlignment.xtpColumnTextCenter;
            }
            else if (options.HasFlag(ReportColumnOption.AlignRight))
            {
                column.Alignment = XTPColumnAlignment.xtpColumnTextRight;
                column.FooterAlignment = XTPColumnAlignment.xtpColumnTextRight;
            }
            else
            {
                column.Alignment = alignment;
                column.FooterAlignment = alignment;
            }
            // Word break is OR'ed onto whichever alignment was chosen, for both cell and footer.
            if (options.HasFlag(ReportColumnOption.WordBreak))
            {
                column.Alignment |= XTPColumnAlignment.xtpColumnTextWordBreak;
                column.FooterAlignment |= XTPColumnAlignment.xtpColumnTextWordBreak;
            }
            column.Resizable = options.HasFlag(ReportColumnOption.Resizable);
            column.Groupable = options.HasFlag(ReportColumnOption.Groupable);
            column.AllowDrag = options.HasFlag(ReportColumnOption.Dragable);
            column.AllowRemove = options.HasFlag(ReportColumnOption.Removable);
            column.Filterable = options.HasFlag(ReportColumnOption.Filtrable);
            column.Sortable = options.HasFlag(ReportColumnOption.Sortable);
            // A column is visible only when Visible is set and Hidden is not, so Visible | Hidden
            // yields a hidden column.
            column.Visible = options.HasFlag(ReportColumnOption.Visible) && !options.HasFlag(ReportColumnOption.Hidden);
            column.Editable = options.HasFlag(ReportColumnOption.Editable);
            // AutoSize is only ever turned on here; a column already auto-sized stays so when the
            // flag is absent.
            if (options.HasFlag(ReportColumnOption.AutoSize)) column.AutoSize = true;
            // Sort direction defaults to ascending; only the SortDescending flag makes it
            // descending.
            column.SortAscending = options.HasFlag(ReportColumnOption.SortDescending) == false;
            column.TreeColumn = options.HasFlag(ReportColumnOption.TreeColumn);
            column.PlusMinus = options.HasFlag(ReportColumnOption.Toggleable);
            column.DrawFooterDivider = options.HasFlag(ReportColumnOption.HideFooterDivider) == false;
            column.DrawHeaderDivider = options.HasFlag(ReportColumnOption.HideHeaderDivider) == false;
            // A removable column is always listed in the field chooser, whatever ShowInChooser
            // says.
            column.ShowInFieldChooser = column.AllowRemove || options.HasFlag(ReportColumnOption.ShowInChooser);
            // Edit settings are applied only when the column exposes EditOptions.
            if (column.EditOptions != null)
            {
                column.EditOptions.SelectTextOnEdit = options.HasFlag(ReportColumnOption.AutoSelect);
                column.EditOptions.ConstraintEdit = options.HasFlag(ReportColumnOption.StrictEdit);
                if (options.HasFlag(ReportColumnOption.xtpColumnDropDown)) column.EditOptions.AddComboButton();
            }
            // The flag set is kept in Tag so the column's original options can be read back later,
            // as ResetColumns does.
            column.Tag = options;
            return column;
        }

        /// <summary>
        /// TriState.Default flips the current visibility; TriState.True shows the column and any
        /// other value hides it. A caption that matches no column leaves everything unchanged.
        /// </summary>
        public static void ToggleVisibility(this ReportColumns columns, string caption, TriState state = TriState.Default)
        {
            ReportColumn column = columns.Find(caption);
            if ((column == null))
                return;

            if ((state == TriState.Default))
            {
                column.Visible = !column.Visible;
            }
            else
            {
                column.Visible = (state == TriState.True);
            }
        }

        /// <summary>
        /// Matches captions ordinally ignoring case and returns the first hit, or null when no
        /// column matches.
        /// </summary>
        public static ReportColumn Find(this ReportColumns columns, string caption)
        {
            return (from rc in columns.Cast<ReportColumn>()
                    where string.Compare(rc.Caption, caption, StringComparison.OrdinalIgnoreCase) == 0
                    select rc).FirstOrDefault();
        }

        /// <summary>
        /// Despite the name, this sets visibility from the data: the column is shown only if at
        /// least one record's item in it carries an icon other than int.MinValue, the value
        /// SetColumnShield uses for no icon.
        /// </summary>
        public static bool ToggleColumn(this AxReportControl control, int columnIndex)
        {
            // A null control or an out-of-range index returns false and changes nothing; otherwise
            // the result is always true, whether the column ends up shown or hidden.
            if (control == null || columnIndex < 0 || columnIndex >= control.Columns.Count)
                return default(bool);

            // With no records at all, Any yields false and the column is hidden.
            bool iconFound = control.Records.Cast<ReportRecord>().Any(rc => rc[columnIndex].Icon != int.MinValue);

            control.Columns[columnIndex].Visible = iconFound;

            return true;
        }

        public static void ShowColumn(this AxReportControl control, int columnIndex)
        {
            ShowColumn(control.Columns, columnIndex);
        }

        public static void ShowColumn(this ReportColumns columns, int columnIndex)
        {
            var column = columns.Find(columnIndex);

            if ((column != null))
            {
                column.Visible = true;
            }
        }

        public static void ShowColumn(this AxReportControl control, string caption)
        {
            ShowColumn(control.Columns, caption);
        }

        public static void ShowColumn(this ReportColumns columns, string caption)
        {
            var column = columns.Find(caption);

            if ((column != null))
            {
                column.Visible = true;
            }
        }

        public static void HideColumn(this AxReportControl control, int columnIndex)
        {
            HideColumn(control.Columns, columnIndex);
        }

        public static void HideColumn(this ReportColumns columns, int columnIndex)
        {
            var column = columns.Find(columnIndex);

            if ((column != null))
            {
                column.Visible = false;
            }
        }

        public static void HideColumn(this AxReportControl control, string caption)
        {
            HideColumn(control.Columns, caption);
        }

        public static void HideColumn(this ReportColumns columns, string caption)
        {
            var column = columns.Find(caption);

            if ((column != null))
            {
                column.Visible = false;
            }
        }

        /// <summary>
        /// Edits the record in whichever column currently has focus; any exception, including one
        /// from reading the focused column, is logged rather than passed to the caller.
        /// </summary>
        public static void EditColumn(this AxReportControl control, ReportRecord record)
        {
            try
            {
                EditColumn(control, record, control.FocusedColumn.Index);
            }
            catch (Exception ex)
            {
                Logger.Add(ex, "GdmExtensions.EditColumn(AxReportControl)");
            }
        }

        public static void EditColumn(this AxReportControl control, ReportRecord record, int colIndex)
        {
            try
            {
                // EditItem works on control.FocusedRow, so the record's row has to be selected
                // first; this relies on SelectRow making it the focused row.
                control.SelectRow(record);

                control.EditItem(control.FocusedRow, control.Columns[colIndex]);
            }
            catch (Exception ex)
            {
                Logger.Add(ex, "GdmExtensions.EditColumn(AxReportControl)");
            }
        }

        /// <summary>
        /// Selects the record's row and moves focus to the given column; a bad index or other
        /// failure is logged instead of thrown.
        /// </summary>
        public static void SelectColumn(this AxReportControl control, ReportRecord record, int colIndex)
        {
            try
            {
                control.SelectRow(record);

                control.FocusedColumn = control.Columns[colIndex];
            }
            catch (Exception ex)
            {
                Logger.Add(ex, "GdmExtensions.SelectColumn(AxReportControl)");
            }
        }

        public static void ShowAllColumns(this AxReportControl control)
        {
            foreach (ReportColumn rc in control.Columns)
            {
                rc.Visible = true;
            }
        }

        /// <summary>
        /// Restores visibility from the stored option flags and moves columns back to their item
        /// index.
        /// </summary>
        public static void ResetColumns(this AxReportControl control)
        {
            // Columns are handled in ascending ItemIndex order, so each Move places a column after
            // lower-indexed ones have already been placed.
            List<ReportColumn> columns = control.Columns.Cast<ReportColumn>().OrderBy(rc => rc.ItemIndex).ToList();

            // only columns set up through SetOptions (tag is a ReportColumnOption)
            foreach (ReportColumn rc in columns.Where(rc => rc.Tag is int))
            {
                ReportColumnOption option = (ReportColumnOption)rc.Tag;

                // Only the Hidden flag is tested here, so a column whose options lacked Visible is
                // shown again by this reset.
                rc.Visible = !option.HasFlag(ReportColumnOption.Hidden);
                rc.Move(rc.ItemIndex);
            }
        }

        public static bool IsGroupRow(this _DReportControlEvents_RowDblClickEvent e)
        {
            return e.row.GroupRow;
        }

        /// <summary>
        /// True only for the placeholder shape made by AddPartialRecord: exactly one child whose
        /// items all have a null value or one whose text is empty.
        /// </summary>
        public static bool IsPartialRecord(this ReportRecord parent)
        {
            return ((parent.Childs.Count == 1) && parent.Childs[0].Cast<ReportRecordItem>().All(item => String.IsNullOrEmpty(item.Value?.ToString())));
        }

        /// <summary>
        /// Replaces any existing children with a single blank child, one empty item per parent
        /// item, so the parent gets an expand button before real children are loaded.
        /// </summary>
        public static void AddPartialRecord(this ReportRecord parent, bool expand = false)
        {
            if ((parent.Childs.Count > 0))
            {
                parent.Childs.DeleteAll();
            }

            ReportRecord record = parent.Childs.Add();
            for (int i = 0; i < parent.ItemCount; i++)
            {
                record.AddItem(string.Empty);
            }

            if (expand)
            {
                parent.Expanded = true;
            }
        }

        /// <summary>
        /// Adds a record holding the given number of empty-string items; zero gives a record with
        /// no items.
        /// </summary>
        public static ReportRecord AddEmpty(this ReportRecords records, int columns)
        {
            ReportRecord record = records.Add();
            for (int i = 0; i < columns; i++)
            {
                record.AddItem(string.Empty);
            }
            return record;
        }

        /// <summary>
        /// Uses the default test set Read | FullControl | Write and leaves Read and Write out of
        /// the tooltip text.
        /// </summary>
        public static bool SetColumnShield(this ReportRecordItem item, Permission permission)
        {
            return item.SetColumnShield(permission, Permission.Read | Permission.FullControl | Permission.Write, Permission.Read | Permission.Write);
        }

        /// <summary>
        /// Shows the shield icon when the permission lacks any bit of test: for example Read |
        /// Write tested against Read | FullControl | Write is missing FullControl, so icon 1619 and
        /// a tooltip are set and true is returned.
        /// </summary>
        public static bool SetColumnShield(this ReportRecordItem item, Permission permission, Permission test, Permission ignore = Permission.Read | Permission.Write)
        {
            if ((permission & test) != test)
            {
                item.Icon = 1619;
                item.Tooltip = permission.GetPermissionText(true, ignore);
                return true;
            }
            else
            {
                // int.MinValue clears the icon and is the value ToggleColumn treats as no icon.
                item.Icon = int.MinValue;
                item.Tooltip = string.Empty;
                return false;
            }
        }

        /// <summary>
        /// Applies the color to every item of the record, one item at a time.
        /// </summary>
        public static void SetForeColor(this ReportRecord record, Color color)
        {
            foreach (ReportRecordItem item in record)
            {
                item.SetForeColor(color);
            }
        }

        public static void SetBackColor(this ReportRecord record, Color color)
        {
            foreach (ReportRecordItem item in record)
            {
                item.SetBackColor(color);
            }
        }

        public static void SetBold(this ReportRecord record, bool state)
        {
            foreach (ReportRecordItem item in record)
            {
                item.Bold = state;
            }
        }

        public static void SetGrayed(this ReportRecords records, bool state)
        {
            records.Cast<ReportRecord>().ForEach(rc => rc.SetGrayed(state));
        }

        /// <summary>
        /// Grayed uses the system GrayText color and ungrayed resets to WindowText rather than to
        /// any earlier custom color.
        /// </summary>
        public static void SetGrayed(this ReportRecord record, bool state)
        {
            record.SetForeColor(state ? SystemColors.GrayText : SystemColors.WindowText);
        }

        public static void SetGrayed(this ReportRecordItem item, bool state)
        {
            // ColorTranslator.ToWin32 yields a COLORREF integer, which the item expects as an
            // unsigned value.
            item.ForeColor = Convert.ToUInt32(ColorTranslator.ToWin32(state ? SystemColors.GrayText : SystemColors.WindowText));
        }

        public static void SetForeColor(this ReportRecordItem item, Color color)
        {
            item.ForeColor = Convert.ToUInt32(ColorTranslator.ToWin32(color));
        }

        public static void SetBackColor(this ReportRecordItem item, Color color)
        {
            item.BackColor = Convert.ToUInt32(ColorTranslator.ToWin32(color));
        }

        /// <summary>
        /// A non-null value is stored as the item value with the trimmed text as caption; a null
        /// value stores the trimmed missing text as both value and caption.
        /// </summary>
        public static ReportRecordItem AddItem(this ReportRecord record, string text, object value, string missingText = null)
        {
            ReportRecordItem item;

            if ((value != null))
            {
                item = record.AddItem(value);

                item.Caption = Strings.Trim(text);
            }
            else
            {
                item = record.AddItem(Strings.Trim(missingText));

                item.Caption = Strings.Trim(missingText);
            }

            return item;
        }

        /// <summary>
        /// Whether the value counts as missing is decided by IsMissing; otherwise the number is
        /// stored as is and the caption is formatted with the given format string.
        /// </summary>
        public static ReportRecordItem AddItem(this ReportRecord record, double value, string format, string missingText = null)
        {
            ReportRecordItem item;

            if (!value.IsMissing())
            {
                item = record.AddItem(value);

                item.Caption = value.ToString(format);
            }
            else
            {
                item = record.AddItem(Strings.Trim(missingText));

                item.Caption = Strings.Trim(missingText);
            }

            return item;
        }

        public static ReportRecordItem AddItem(this ReportRecord record, float value, string format, string missingText = null)
        {
            ReportRecordItem item;

            if (!value.IsMissing())
            {
                item = record.AddItem(value);

                item.Caption = value.ToString(format);
            }
            else
            {
                item = record.AddItem(Strings.Trim(missingText));

                item.Caption = Strings.Trim(missingText);
            }

            return item;
        }

        /// <summary>
        /// The caption comes from CoreGlobals.FormatBoolean with the given format, while the raw
        /// bool stays the stored value.
        /// </summary>
        public static ReportRecordItem AddItem(this ReportRecord record, bool value, string format, string missingText = null)
        {
            ReportRecordItem item;

            if (!value.IsMissing())
            {
                item = record.AddItem(value);

                item.Caption = CoreGlobals.FormatBoolean(value, format);
            }
            else
            {
                item = record.AddItem(Strings.Trim(missingText));

                item.Caption = Strings.Trim(missingText);
            }

            return item;
        }

        /// <summary>
        /// Besides value and caption, sets group caption and priority so rows grouped by this
        /// column fall into date buckets.
        /// </summary>
        public static ReportRecordItem AddItem(this ReportRecord record, DateTime value, string format, string missingText = null, string groupCaption = null)
        {
            ReportRecordItem item;

            if (!value.IsMissing())
            {
                // The DateTime itself is stored only when it fits the OLE Automation date range;
                // otherwise the formatted text is stored, so sorting on such a value works on
                // text.
                item = value.IsValidOADate() ? record.AddItem(value) : record.AddItem(value.ToString(format));

                item.Caption = value.ToString(format);
            }
            else
            {
                item = record.AddItem(Strings.Trim(missingText));

                item.Caption = Strings.Trim(missingText);
            }

            // Grouping data is computed even for a missing value, so missing dates still get a
            // group caption and priority.
            KeyValuePair<string, int> grouping = value.GetGroupingInfo();
            // A non-empty groupCaption becomes a prefix: "Due" with grouping key K gives "Due: K".
            item.GroupCaption = String.IsNullOrEmpty(groupCaption) ? grouping.Key : groupCaption + ": " + grouping.Key;
            item.GroupPriority = grouping.Value;
            return item;
        }

        /// <summary>
        /// A null date is passed on as DateTime.MinValue, so it ends up wherever IsMissing places
        /// that value.
        /// </summary>
        public static ReportRecordItem AddItem(this ReportRecord record, DateTime? value, string format, string missingText = null, string groupCaption = null)
        {
            return record.AddItem(value ?? DateTime.MinValue, format, missingText, groupCaption);
        }

        /// <summary>
        /// Same rules as the DateTime AddItem but on an existing item, with one difference: a null
        /// format falls back to "G" here.
        /// </summary>
        public static void SetValue(this ReportRecordItem item, DateTime value, string format, string missingText = null, string groupCaption = null)
        {
            if (!value.IsMissing())
            {
                if (value.IsValidOADate())
                {
                    item.Value = value;
                }
                else
                {
                    item.Value = value.ToString(format ?? "G");
                }

                item.Caption = value.ToString(format ?? "G");
            }
            else
            {
                item.Value = Strings.Trim(missingText);
                item.Caption = Strings.Trim(missingText);
            }

            KeyValuePair<string, int> grouping = value.GetGroupingInfo();
            item.GroupCaption = String.IsNullOrEmpty(groupCaption) ? grouping.Key : groupCaption + ": " + grouping.Key;
            item.GroupPriority = grouping.Value;
        }

        /// <summary>
        /// Passes no groupCaption, so the group caption is just the grouping key.
        /// </summary>
        public static void SetValue(this ReportRecordItem item, DateTime? value, string format, string missingText = null)
        {
            item.SetValue(value ?? DateTime.MinValue, format, missingText);
        }

        /// <summary>
        /// Mirrors the object AddItem overload for an existing item: null value means the trimmed
        /// missing text becomes both value and caption.
        /// </summary>
        public static void SetValue(this ReportRecordItem item, string text, object value, string missingText = null)
        {
            if ((value != null))
            {
                item.Value = value;

                item.Caption = Strings.Trim(text);
            }
            else
            {
                item.Value = Strings.Trim(missingText);

                item.Caption = Strings.Trim(missingText);
            }
        }
    }
}
