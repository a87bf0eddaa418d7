/*
 * Holds an ordered list of SelectionRule objects and uses them to select or check the items of
 * WinForms lists, trees, grids and an ActiveX report control whose text matches. Every Apply and
 * Test overload breaks an item down into text values and calls Test(string). Test(string) walks
 * the rules in order: a passing unlinked rule, or any passing StopIfFound rule, gives true, while
 * runs of Linked rules must all pass together. Apply returns false when the control is in a mode
 * it does not handle or has nothing to scan. Every Apply overload except the TreeView one only
 * adds to the current selection unless ResetSelection clears it first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AxXtremeReportControl;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

using ListViewItem = System.Windows.Forms.ListViewItem;
using TreeNode = System.Windows.Forms.TreeNode;
using ReportColumn = XtremeReportControl.ReportColumn;
using ReportRecord = XtremeReportControl.ReportRecord;
using ReportRow = XtremeReportControl.ReportRow;

namespace ObteTo.Gdm
{
    [Serializable]
    public class SelectionRules : Entities<SelectionRules, SelectionRule>
    {
        public SelectionRule Find(int id)
        {
            return Find(id, FindByMethod.Id);
        }
        /// <summary>
        /// Ignores findBy, excludeId and ignoreCase: expression is put through Convert.ToInt32 for
        /// each rule and matched against Id, and null comes back when no rule matches.
        /// </summary>
        public override SelectionRule Find(object expression, FindByMethod findBy, int excludeId = -2147483648, bool ignoreCase = true)
        {
            return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
        }

        public bool Apply(ListBox control)
        {
            return Apply(control, SelectionRuleOption.None);
        }
        public bool Apply(ListBox control, SelectionRuleOption options)
        {
            // Only multi-select boxes qualify; MultiExtended also needs items, while an empty
            // MultiSimple box passes and returns true without doing anything.
            if (control.SelectionMode != SelectionMode.MultiSimple &&
                    (control.SelectionMode != SelectionMode.MultiExtended || control.Items.Count == 0))
            {
                return false;
            }
            if (options.HasFlag(SelectionRuleOption.ResetSelection))
            {
                control.SelectedItems.Clear();
            }
            for (int i = 0; i < control.Items.Count; i++)
            {
                // Items that are already selected are left alone, so a pass without ResetSelection
                // only adds selections.
                if (control.SelectedIndices.Contains(i))
                {
                    continue;
                }
                var value = Strings.Trim(control.Items[i].ToString());
                if (string.IsNullOrEmpty(value))
                {
                    continue;
                }
                if (!Test(value))
                {
                    continue;
                }
                control.SelectedIndices.Add(i);
            }
            return true;
        }

        public bool Apply(CheckedListBox control)
        {
            return Apply(control, SelectionRuleOption.None);
        }
        public bool Apply(CheckedListBox control, SelectionRuleOption options)
        {
            if (control.Items.Count == 0)
            {
                return false;
            }
            int i = 0;
            if (options.HasFlag(SelectionRuleOption.ResetSelection))
            {
                for (; i < control.Items.Count; i++)
                {
                    control.SetItemChecked(i, false);
                }
            }
            for (i = 0; i < control.Items.Count; i++)
            {
                // Checked items are skipped and unchecked ones are set to the test result, so an
                // item that does not match just stays unchecked.
                if (control.GetItemChecked(i))
                {
                    continue;
                }
                var value = Strings.Trim(control.Items[i].ToString());
                if (string.IsNullOrEmpty(value))
                {
                    continue;
                }
                control.SetItemChecked(i, Test(value));
            }
            return true;
        }

        public bool Apply(ListView control)
        {
            return Apply(control, SelectionRuleOption.None);
        }
        public bool Apply(ListView control, SelectionRuleOption options)
        {
            // Virtual-mode lists are turned down along with empty ones.
            if (control.VirtualMode || control.Items.Count == 0)
            {
                return false;
            }
            // Check boxes come before MultiSelect; a list with neither returns true and changes
            // nothing.
            if (control.CheckBoxes)
            {
                if (options.HasFlag(SelectionRuleOption.ResetSelection))
                {
                    foreach (ListViewItem item in control.Items)
                    {
                        item.Checked = false;
                    }
                }
                // SubItems include the item's own text as the first entry, so the main column is
                // tested too. The flag is set again at each cell and the loop stops at the first
                // match, so a row with no matching cell ends unchecked.
                foreach (ListViewItem row in control.Items.Cast<ListViewItem>().Where(rw => !rw.Checked))
                {
                    foreach (ListViewItem.ListViewSubItem cell in row.SubItems)
                    {
                        var value = Strings.Trim(cell.Text);
                        row.Checked = !string.IsNullOrEmpty(value) && Test(value);
                        if (row.Checked)
                        {
                            break;
                        }
                    }
                }
            }
            else if (control.MultiSelect)
            {
                if (options.HasFlag(SelectionRuleOption.ResetSelection))
                {
                    control.SelectedItems.Clear();
                }
                foreach (ListViewItem row in control.Items.Cast<ListViewItem>().Where(rw => !rw.Selected))
                {
                    foreach (ListViewItem.ListViewSubItem cell in row.SubItems)
                    {
                        var value = Strings.Trim(cell.Text);
                        row.Selected = !string.IsNullOrEmpty(value) && Test(value);
                        if (row.Selected)
                        {
                            break;
                        }
                    }
                }
            }
            return true;
        }

        public bool Apply(TreeView control)
        {
            return Apply(control, SelectionRuleOption.None);
        }
        public bool Apply(TreeView control, SelectionRuleOption options)
        {
            // Only check-box trees qualify; options, including ResetSelection, are ignored.
            if (!control.CheckBoxes || control.Nodes.Count == 0)
            {
                return false;
            }
            Apply(control.Nodes);
            return true;
        }

        /// <summary>
        /// Walks the tree depth first and sets each node's Checked to its test result, so a node
        /// that was checked but fails becomes unchecked. Nodes with empty text keep their state,
        /// but their children are still visited.
        /// </summary>
        private void Apply(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                if (!string.IsNullOrEmpty(node.Text))
                {
                    node.Checked = Test(node.Text);
                }
                if (node.Nodes.Count > 0)
                {
                    Apply(node.Nodes);
                }
            }
        }

        public bool Apply(DataGridView control)
        {
            return Apply(control, SelectionRuleOption.None);
        }
        /// <summary>
        /// The bool overload maps only to IncludeHiddenColumns, so ResetSelection can't be passed
        /// through it.
        /// </summary>
        public bool Apply(DataGridView control, bool includeHiddenColumns)
        {
            return Apply(control, includeHiddenColumns
                                      ? SelectionRuleOption.IncludeHiddenColumns
                                      : SelectionRuleOption.None);
        }
        public bool Apply(DataGridView control, SelectionRuleOption options)
        {
            if (control.RowCount < 1)
            {
                return false;
            }
            // Columns are collected once; without IncludeHiddenColumns only visible ones count,
            // and a grid with none returns false.
            var cols = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn col in control.Columns)
            {
                if (options.HasFlag(SelectionRuleOption.IncludeHiddenColumns))
                {
                    cols.Add(col);
                }
                else if (col.Visible)
                {
                    cols.Add(col);
                }
            }
            if (cols.Count < 1)
            {
                return false;
            }
            if (options.HasFlag(SelectionRuleOption.ResetSelection))
            {
                control.ClearSelection();
            }
            foreach (DataGridViewRow row in control.Rows.Cast<DataGridViewRow>().Where(rw => !rw.Selected))
            {
                // Cells are looked up by column Index, and null values are skipped before ToString
                // is called.
                foreach (DataGridViewColumn col in cols.Where(cl => row.Cells[cl.Index].Value != null))
                {
                    var value = Strings.Trim(row.Cells[col.Index].Value.ToString());
                    row.Selected = !string.IsNullOrEmpty(value) && Test(value);
                    if (row.Selected)
                    {
                        break;
                    }
                }
            }
            return true;
        }

        [CLSCompliant(false)]
        public bool Apply(AxReportControl control)
        {
            return Apply(control, SelectionRuleOption.None);
        }
        [CLSCompliant(false)]
        public bool Apply(AxReportControl control, bool includeHiddenColumns)
        {
            return Apply(control, includeHiddenColumns ? SelectionRuleOption.IncludeHiddenColumns : SelectionRuleOption.None);
        }
        [CLSCompliant(false)]
        public bool Apply(AxReportControl control, SelectionRuleOption options)
        {
            if (!control.MultipleSelection || control.Rows.Count == 0)
            {
                return false;
            }
            var cols = new List<ReportColumn>();
            foreach (ReportColumn col in control.Columns)
            {
                if (options.HasFlag(SelectionRuleOption.IncludeHiddenColumns))
                {
                    cols.Add(col);
                }
                else if (col.Visible)
                {
                    cols.Add(col);
                }
            }
            if (cols.Count == 0)
            {
                return false;
            }
            if (options.HasFlag(SelectionRuleOption.ResetSelection))
            {
                control.SelectedRows.DeleteAll();
            }
            // Group rows are skipped; each column's ItemIndex picks the matching item of
            // row.Record.
            foreach (ReportRow row in control.Rows.Cast<ReportRow>().Where(rw => !rw.GroupRow && !rw.Selected))
            {
                ReportRecord rec = row.Record;
                foreach (ReportColumn col in cols.Where(cl => rec[cl.ItemIndex].Value != null))
                {
                    var value = Strings.Trim(rec[col.ItemIndex].Value.ToString());
                    row.Selected = !string.IsNullOrEmpty(value) && Test(value);
                    if (row.Selected)
                    {
                        break;
                    }
                }
            }
            // Scrolls the first selected row into view; without ResetSelection this may be a row
            // that was selected before the call.
            if (control.SelectedRows.Count > 0)
            {
                control.SelectedRows[0].EnsureVisible();
            }
            return true;
        }

        
        /// <summary>
        /// Matches the way Apply(ListView) does, but leaves the item unchanged: true if any
        /// subitem's trimmed text passes.
        /// </summary>
        public bool Test(ListViewItem item)
        {
            return item.SubItems.Cast<ListViewItem.ListViewSubItem>().Any(cl =>
                   !string.IsNullOrWhiteSpace(cl.Text) && Test(cl.Text.Trim()));
        }

        public bool Test(TreeNode node)
        {
            return Test(node.Text);
        }

        public bool Test(DataGridViewRow row)
        {
            return Test(row, false);
        }
        public bool Test(DataGridViewRow row, bool includeHiddenColumns)
        {
            return Test(row, includeHiddenColumns ? SelectionRuleOption.IncludeHiddenColumns : SelectionRuleOption.None);
        }
        /// <summary>
        /// Unlike Apply(DataGridView), values are not trimmed here, and hidden cells are left out
        /// by each cell's Visible flag unless IncludeHiddenColumns is set.
        /// </summary>
        public bool Test(DataGridViewRow row, SelectionRuleOption options)
        {
            return options.HasFlag(SelectionRuleOption.IncludeHiddenColumns)
                   ? row.Cells.Cast<DataGridViewCell>().Where(cl => cl.Value != null).Select(cl => cl.Value.ToString()).Any(
                       sv => !string.IsNullOrEmpty(sv) && Test(sv))
                       : row.Cells.Cast<DataGridViewCell>().Where(cl => cl.Visible && cl.Value != null).Select(
                           cl => cl.Value.ToString()).Any(sv => !string.IsNullOrEmpty(sv) && Test(sv));
        }

        [CLSCompliant(false)]
        public bool Test(ReportRecord record)
        {
            for (int index = 0; index < record.ItemCount; index++)
            {
                if (record[index].Value != null)
                {
                    var value = Strings.Trim(record[index].Value.ToString());
                    if (!string.IsNullOrEmpty(value) && Test(value))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        
        public bool Test(string expression)
        {
            if (string.IsNullOrEmpty(expression))
            {
                return false;
            }
            int i = 0;
            bool result = false;
            var linkedRules = new List<bool>();
            for (; i < Count; i++)
            {
                var rule = this[i];
                result = rule.Test(expression);
                // A passing StopIfFound rule wins at once, even inside a linked group whose other
                // rules fail.
                if (result && rule.StopIfFound)
                {
                    return true;
                }
                // Linked results collect until an unlinked rule or the end of the list closes the
                // group, which then counts as true only if every linked rule passed. The closing
                // unlinked rule's own result is replaced by the group's, so it counts only through
                // StopIfFound. Example: A and B linked and passing, C unlinked and failing: at C
                // the group gives true and Test returns true.
                if (rule.Linked)
                {
                    linkedRules.Add(result);
                }
                if (linkedRules.Count > 0)
                {
                    if (i == Count - 1 || !rule.Linked)
                    {
                        result = !linkedRules.Contains(false);
                        linkedRules.Clear();
                    }
                }
                // An unlinked rule, or a group closed by one, ends the scan when it passes; a
                // passing linked rule alone does not.
                if (result && !rule.Linked)
                {
                    return true;
                }
            }
            // Reached only when nothing returned early; for A linked passing and B linked failing
            // as the last rules, the group gives false.
            return result;
        }

        /// <summary>
        /// Looks up the rule by Id through Find, so an unknown id passes null to the base Remove.
        /// </summary>
        public void Remove(int id)
        {
            Remove(Find(id));
        }
        public bool Contains(int id)
        {
            return Find(id) != null;
        }

        public SelectionRules()
            : base(10)
        { }
        public SelectionRules(IEnumerable<SelectionRule> items)
            : base(items)
        { 
        }
    }
}
