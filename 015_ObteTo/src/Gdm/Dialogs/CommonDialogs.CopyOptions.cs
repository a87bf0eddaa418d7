/*
 * Copies a report control's or a grid's rows to the clipboard after the user picks columns and a
 * delimiter in frmTableOptions. Each Show method lists the visible columns as ticked Boolean
 * items, runs the dialog, and on OK reads SelCopyTableOptions. It then builds a DataTable of
 * strings with GetTable and hands the table and the delimiter to CopyToClipboard. IsTicked decides
 * which columns go into that table.
 */
namespace ObteTo.Gdm.Dialogs
{
    using AxXtremeCommandBars;
    using AxXtremeReportControl;

    using ObteTo.Gdm.Base;

    using Ixbetia.WinACL;

    using XtremeCommandBars;
    using XtremeReportControl;

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;

    public partial class CommonDialogs
    {
        #region Copy Table Options

        /// <summary>
        /// Read after frmTableOptions returns OK; it supplies the columns, OnlySelected and
        /// Delimiter used by GetTable and CopyToClipboard.
        /// </summary>
        internal TableOptionsInfo SelCopyTableOptions { get; set; }

        /// <summary>
        /// Lets the user pick the columns, the delimiter and whether only the selected rows go,
        /// then puts the report's table on the clipboard.
        /// </summary>
        public DialogResult ShowCopyToClipboard(AxReportControl report, IWin32Window owner = null)
        {
            // The selected flag is true only when more than one row is selected. Any result other
            // than OK returns the DialogResult that ShowCopyTableOptions stored, without copying
            // anything.
            if (ShowCopyTableOptions(GetColumns(report), report.SelectedRows.Count > 1, owner) != DialogResult.OK)
                return DialogResult;
            var options = SelCopyTableOptions;
            CopyToClipboard(GetTable(report, options), options.Delimiter);
            return DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// As for a report, with the grid's columns and rows.
        /// </summary>
        public DialogResult ShowCopyToClipboard(DataGridView grid, IWin32Window owner = null)
        {
            if (ShowCopyTableOptions(GetColumns(grid), grid.SelectedRows.Count > 1, owner) != DialogResult.OK)
                return DialogResult;
            var options = SelCopyTableOptions;
            CopyToClipboard(GetTable(grid, options), options.Delimiter);
            return DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Shows the table options for the columns (each a Boolean item, true when ticked).
        /// </summary>
        internal DialogResult ShowCopyTableOptions(PropertyItems columns, bool selected, IWin32Window owner = null)
        {
            // A null owner falls back to the active form.
            WaitCursor.Show();
            if (owner is null)
                owner = Form.ActiveForm;
            using (var frm = new frmTableOptions(this, columns, selected, DelimiterKind.Tab))
                return DialogResult = frm.ShowDialog(owner);
        }

        /// <summary>
        /// The report's visible columns, each a Boolean item ticked.
        /// </summary>
        internal static PropertyItems GetColumns(AxReportControl report)
        {
            var columns = new PropertyItems();
            // Hidden columns are left out, so the dialog offers only what the user sees, all of
            // them ticked.
            for (var i = 0; i < report.Columns.Count; i++)
                if (report.Columns[i].Visible)
                    columns.Add(new PropertyItem(report.Columns[i].Caption, BaseType.Boolean, true));
            return columns;
        }

        internal static PropertyItems GetColumns(DataGridView grid)
        {
            var columns = new PropertyItems();
            foreach (DataGridViewColumn column in grid.Columns)
                if (column.Visible)
                    columns.Add(new PropertyItem(column.HeaderText, BaseType.Boolean, true));
            return columns;
        }

        /// <summary>
        /// The report's rows as a table: only the ticked columns, and only the selected rows when
        /// asked.
        /// </summary>
        internal static DataTable GetTable(AxReportControl report, TableOptionsInfo options)
        {
            var table = new DataTable("Table");
            var columns = new List<ReportColumn>();
            for (var i = 0; i < report.Columns.Count; i++)
            {
                var column = report.Columns[i];
                // Each table column is named by its caption. Captions must therefore be distinct,
                // because DataTable rejects a second column with the same name.
                if (!column.Visible || !IsTicked(options, column.Caption))
                    continue;
                columns.Add(column);
                table.Columns.Add(column.Caption, typeof(string));
            }
            for (var r = 0; r < report.Rows.Count; r++)
            {
                var row = report.Rows[r];
                // Rows without a record are skipped. Each cell is the caption of the record item
                // at the column's ItemIndex, or null when that item is missing.
                if (row.Record is null || (options.OnlySelected && !row.Selected))
                    continue;
                table.Rows.Add(columns.Select(c => (object)row.Record[c.ItemIndex]?.Caption).ToArray());
            }
            return table;
        }

        internal static DataTable GetTable(DataGridView grid, TableOptionsInfo options)
        {
            var table = new DataTable("Table");
            // The columns are ordered by DisplayIndex so the copy follows the on-screen order; the
            // report version follows the order of its Columns collection.
            var columns = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible && IsTicked(options, c.HeaderText)).OrderBy(c => c.DisplayIndex).ToList();
            foreach (var column in columns)
                table.Columns.Add(column.HeaderText, typeof(string));
            foreach (DataGridViewRow row in grid.Rows)
            {
                // The grid's empty new-row line is never copied.
                if (row.IsNewRow || (options.OnlySelected && !row.Selected))
                    continue;
                // FormattedValue gives the text as displayed, and Convert.ToString turns a null
                // value into an empty string.
                table.Rows.Add(columns.Select(c => (object)Convert.ToString(row.Cells[c.Index].FormattedValue)).ToArray());
            }
            return table;
        }

        /// <summary>
        /// A null Columns list keeps every visible column. Otherwise a column is kept only when an
        /// item with exactly its caption (case-sensitive) is true. For example, with Name true and
        /// Date false, Name is kept, Date is dropped, and a Price column with no item is dropped.
        /// </summary>
        private static bool IsTicked(TableOptionsInfo options, string caption)
            => options.Columns is null || options.Columns.Any(item => item.Name == caption && item.ValueAsBoolean);

        #endregion
    }
}
