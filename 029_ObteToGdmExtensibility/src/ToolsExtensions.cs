using System;
using System.Collections.Generic;
using System.Linq;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;

using XtremeReportControl;

namespace ObteTo.Gdm.Extensibility
{
    /// <summary>   Tools extensions extensible extended access layer extensions. </summary>
    public static class ToolsExtensions
    {
        /// <summary>   A TextToTable extension method that converts a table to a view table. </summary>
        /// <param name="table">    The table to act on. </param>
        /// <param name="columns">  The columns. </param>
        /// <returns>   Table as a ViewPropertyTable. </returns>
        public static ViewPropertyTable ToViewTable(this TextToTable table, ModelPropertyValues columns)
        {
            ViewPropertyTable viewPropertyTable = new ViewPropertyTable();

            int rowIndex = 0;

            viewPropertyTable.Columns.AddRange(columns);

            // Row index starts at zero and runs to table.Rows; blank or empty rows add nothing to
            // the view table.
            for (; rowIndex < table.Rows; rowIndex++)
            {
                if (!string.IsNullOrEmpty(table[rowIndex]))
                {
                    TextToTableRowEventArgs args = new TextToTableRowEventArgs(table[rowIndex].Split(table.ColDelimiters, table.Options));

                    List<string?> cols = new List<string?>(args.Columns);

                    // A row that splits into no columns, for example when empty entries are
                    // removed by the options, is skipped rather than added as an all-null row.
                    if (cols.Count <= 0)
                    {
                        continue;
                    }

                    // Every row is forced to exactly the column count. With 3 columns, "a;b"
                    // becomes a, b, null and "a;b;c;d" drops d.
                    if (cols.Count < viewPropertyTable.Columns.Count)
                    {
                        while (cols.Count < viewPropertyTable.Columns.Count)
                        {
                            cols.Add(null);
                        }
                    }
                    else if (args.Columns.Length > viewPropertyTable.Columns.Count)
                    {
                        while (cols.Count > viewPropertyTable.Columns.Count)
                        {
                            cols.RemoveAt(cols.Count - 1);
                        }
                    }

                    viewPropertyTable.AddRow(cols.ToArray());
                }
            }

            return viewPropertyTable;
        }

        /// <summary>   (Extension) sets a model status. </summary>
        /// <param name="item">     The item to act on. </param>
        /// <param name="status">   The status. </param>
        /// <returns>   True if it succeeds, false if it fails. </returns>
        [CLSCompliant(false)]
        public static bool SetModelStatus(this ReportRecordItem item, int status)
        {
            // GroupPriority orders the groups: grayed 0, checked 1, everything else 2. The check
            // states are 012's: Valid (1) is the checked one, Failed (2) the grayed one.
            switch (ModelStatuses.GetPropertyCheckState(status))
            {
                case PropertyCheckState.Valid:
                    item.Icon = 1843;
                    item.GroupPriority = 1;
                    break;
                case PropertyCheckState.Failed:
                    item.Icon = 1844;
                    item.GroupPriority = 0;
                    break;
                default:
                    item.Icon = 0;
                    item.GroupPriority = 2;
                    break;
            }

            // The raw status is kept as the value, while the caption is cleared so the cell shows
            // only the icon.
            item.Value = Convert.ToInt32(status);
            item.Tooltip = ModelStatuses.GetStatusText(status);
            item.GroupCaption = ModelStatuses.GetStatusText(status);
            item.Caption = string.Empty;

            // Always returns true; no status value is rejected.
            return true;
        }
    }
}
