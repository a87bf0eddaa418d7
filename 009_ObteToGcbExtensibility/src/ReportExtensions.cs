using System;
using System.Linq;

using XtremeReportControl;

namespace ObteTo.Gcb.Extensibility
{
    // The rule debugger turns the check icon of a column on all, or on
    // the selected, rule rows and updates each rule with it.
    internal static class ReportExtensions
    {
        /// <summary>
        /// Sets the icon of the column's item on every selected row and hands each item to the
        /// action.
        /// </summary>
        public static void SetCheckIcon(this ReportSelectedRows rows, int column, int icon, Action<ReportRecordItem> action)
        {
            foreach (ReportRow row in rows.Cast<ReportRow>().ToList())
                SetCheckIcon(row.Record, column, icon, action);
        }

        /// <summary>
        /// Sets the icon of the column's item on every record and hands each item to the action.
        /// </summary>
        public static void SetCheckIcon(this ReportRecords records, int column, int icon, Action<ReportRecordItem> action)
        {
            foreach (ReportRecord record in records.Cast<ReportRecord>().ToList())
                SetCheckIcon(record, column, icon, action);
        }

        private static void SetCheckIcon(ReportRecord record, int column, int icon, Action<ReportRecordItem> action)
        {
            ReportRecordItem item = record?[column];
            if (item == null)
                return;
            item.Icon = icon;
            action?.Invoke(item);
        }
    }
}
