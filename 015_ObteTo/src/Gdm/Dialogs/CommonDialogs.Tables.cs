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
        #region Table Columns

        /// <summary>
        /// Shows the column menu of a report: one entry per column to show or hide it, then the
        /// entries the options allow. The chosen entry is returned; the commands whose Handle flag
        /// is set are carried out here.
        /// </summary>
        public ColumnMenuOption ShowSelectColumns(AxReportControl report, ColumnMenuOption options = ColumnMenuOption.All)
        {
            const int IdColumn = 1000;
            var popup = CmdPopup;
            popup.Controls.DeleteAll();
            var columns = report.Columns;
            for (var i = 0; i < columns.Count; i++)
            {
                var column = columns[i];
                if (!column.Visible && !column.Sortable && !column.Groupable && string.IsNullOrEmpty(column.Caption))
                    continue;
                var ctl = popup.Controls.Add(XTPControlType.xtpControlButton, IdColumn + i, column.Caption);
                ctl.Checked = column.Visible;
            }
            var first = true;
            void Add(ColumnMenuOption option, string caption)
            {
                if ((options & option) == 0)
                    return;
                var ctl = popup.Controls.Add(XTPControlType.xtpControlButton, (int)option, caption);
                ctl.BeginGroup = first;
                first = false;
            }
            Add(ColumnMenuOption.ResetSort, "Reset Sorting");
            Add(ColumnMenuOption.SortOrder, "Sort Order...");
            Add(ColumnMenuOption.SelectionRules, "Selection Rules...");
            Add(ColumnMenuOption.GroupOrder, "Group Order...");
            Add(ColumnMenuOption.ResetGroup, "Reset Grouping");
            Add(ColumnMenuOption.ToggleGroups, "Show Groups");
            Add(ColumnMenuOption.CopyTable, "Copy");
            Add(ColumnMenuOption.SaveTable, "Save As...");
            var pt = Cursor.Position;
            var cmd = popup.ShowPopup(XTPTrackPopupFlags.xtpTrackPopupReturnSelected, pt.X, pt.Y);
            popup.Controls.DeleteAll();
            if (cmd >= IdColumn && cmd < IdColumn + columns.Count)
            {
                var column = columns[cmd - IdColumn];
                column.Visible = !column.Visible;
                report.Populate();
                return ColumnMenuOption.ResetColumn;
            }
            var selected = (ColumnMenuOption)cmd;
            switch (selected)
            {
                case ColumnMenuOption.ResetSort when (options & ColumnMenuOption.HandleResetSortCmd) != 0:
                    report.SortOrder.DeleteAll();
                    report.Populate();
                    break;
                case ColumnMenuOption.ResetGroup when (options & ColumnMenuOption.HandleResetGroupCmd) != 0:
                    report.GroupsOrder.DeleteAll();
                    report.Populate();
                    break;
                case ColumnMenuOption.ToggleGroups when (options & ColumnMenuOption.HandleToggleGroups) != 0:
                    report.ShowGroupBox = !report.ShowGroupBox;
                    break;
                case ColumnMenuOption.CopyTable when (options & ColumnMenuOption.HandleCopyTable) != 0:
                    CopyToClipboard(GetTable(report), DelimiterKind.Tab);
                    break;
                case ColumnMenuOption.SaveTable when (options & ColumnMenuOption.HandleSaveTable) != 0:
                    ShowExportToFile(GetTable(report), true, false);
                    break;
            }
            return selected;
        }

        /// <summary>
        /// The visible columns and rows of a report as a table of text.
        /// </summary>
        internal static DataTable GetTable(AxReportControl report)
        {
            var table = new DataTable("Table");
            var columns = new List<ReportColumn>();
            for (var i = 0; i < report.Columns.Count; i++)
            {
                var column = report.Columns[i];
                if (!column.Visible)
                    continue;
                columns.Add(column);
                table.Columns.Add(column.Caption, typeof(string));
            }
            for (var r = 0; r < report.Rows.Count; r++)
            {
                var row = report.Rows[r];
                if (row.Record is null)
                    continue;
                table.Rows.Add(columns.Select(c => (object)row.Record[c.ItemIndex]?.Caption).ToArray());
            }
            return table;
        }

        internal static DataTable GetTable(DataGridView grid)
        {
            var table = new DataTable("Table");
            var columns = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
            foreach (var column in columns)
                table.Columns.Add(column.HeaderText, typeof(string));
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.IsNewRow)
                    continue;
                table.Rows.Add(columns.Select(c => (object)Convert.ToString(row.Cells[c.Index].FormattedValue)).ToArray());
            }
            return table;
        }

        /// <summary>The list view's columns (in display order) and items as a table of text.</summary>
        internal static DataTable GetTable(ListView list)
        {
            var table = new DataTable("Table");
            var columns = list.Columns.Cast<ColumnHeader>().OrderBy(c => c.DisplayIndex).ToList();
            foreach (var column in columns)
                table.Columns.Add(column.Text, typeof(string));
            foreach (ListViewItem item in list.Items)
                table.Rows.Add(columns.Select(c => (object)(c.Index < item.SubItems.Count ? item.SubItems[c.Index].Text : string.Empty)).ToArray());
            return table;
        }

        #endregion

        #region Copy and Export

        /// <summary>
        /// Writes the report's visible columns and rows to a text file chosen by the user.
        /// </summary>
        public DialogResult ShowExportToFile(AxReportControl report, bool openFile = false)
            => ShowExportToFile(GetTable(report), true, openFile);

        /// <summary>
        /// Writes the grid's visible columns and rows to a text file chosen by the user.
        /// </summary>
        public DialogResult ShowExportToFile(DataGridView grid, bool openFile = false)
            => ShowExportToFile(GetTable(grid), true, openFile);

        /// <summary>
        /// Writes the values to a text file chosen by the user, one value per line.
        /// </summary>
        public DialogResult ShowExportToFile(IEnumerable values, bool openFile)
        {
            if (ShowSaveTextFile() != DialogResult.OK)
                return DialogResult;
            File.WriteAllLines(Filename, values.Cast<object>().Select(v => Convert.ToString(v)));
            return Exported(openFile);
        }

        /// <summary>
        /// Writes the table to a text file chosen by the user, with the delimiter that goes with the
        /// file type (the list separator for .csv, tab otherwise), the column names first when
        /// asked.
        /// </summary>
        public DialogResult ShowExportToFile(DataTable table, bool header = true, bool openFile = false)
        {
            if (ShowSaveTextFile() != DialogResult.OK)
                return DialogResult;
            var delimiter = string.Compare(Path.GetExtension(Filename), ".csv", StringComparison.OrdinalIgnoreCase) == 0 ? DelimiterKind.Automatic : DelimiterKind.Tab;
            File.WriteAllText(Filename, TableToText(table, delimiter, header));
            return Exported(openFile);
        }

        private DialogResult ShowSaveTextFile()
        {
            if (string.IsNullOrEmpty(Title))
                Title = "Export";
            if (string.IsNullOrEmpty(Filter))
                Filter = "Text Files (*.txt)|*.txt|CSV Files (*.csv)|*.csv|All Files (*.*)|*.*";
            if (string.IsNullOrEmpty(DefaultExt))
                DefaultExt = "txt";
            return DialogResult = ShowSaveFile();
        }

        private DialogResult Exported(bool openFile)
        {
            if (openFile)
                System.Diagnostics.Process.Start(Filename);
            return DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Puts the values on the clipboard, one per line.
        /// </summary>
        public void CopyToClipboard(IEnumerable values)
            => Clipboard.SetText(string.Join(Environment.NewLine, values.Cast<object>().Select(v => Convert.ToString(v))));

        /// <summary>
        /// Puts the table on the clipboard, the column names first, the cells split by the
        /// delimiter.
        /// </summary>
        public void CopyToClipboard(DataTable table, DelimiterKind delimiter)
            => Clipboard.SetText(TableToText(table, delimiter, true));

        /// <summary>Puts the list view's columns and items on the clipboard, as a table.</summary>
        public void CopyToClipboard(ListView list, DelimiterKind delimiter)
            => CopyToClipboard(GetTable(list), delimiter);

        internal static string TableToText(DataTable table, DelimiterKind delimiter, bool header)
        {
            var separator = ResModule.GetSeparator(delimiter);
            var sb = new StringBuilder();
            if (header)
                sb.AppendLine(string.Join(separator, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
            foreach (DataRow row in table.Rows)
                sb.AppendLine(string.Join(separator, row.ItemArray.Select(v => Convert.ToString(v))));
            return sb.ToString();
        }

        #endregion
    }
}
