using System;
using XtremeReportControl;

namespace ObteTo.Gdm.Ide;

/// <summary>
/// The formula tab's check-box column helpers (frmFormulaTab): set one icon in a column of many
/// rows and tell each changed item, so the branches behind the rows follow the check state.
/// (039's SetCheckIcon sets the icon only.)
/// </summary>
internal static class IdeExtensions
{
    /// <summary>Sets the icon of column <paramref name="index"/> in every selected row with a record, then calls <paramref name="changed"/> with that item.</summary>
    public static void SetCheckIcon(this ReportSelectedRows rows, int index, int icon, Action<ReportRecordItem> changed)
    {
        foreach (ReportRow row in rows)
        {
            if (row.Record == null)
                continue;
            ReportRecordItem item = row.Record[index];
            item.Icon = icon;
            changed?.Invoke(item);
        }
    }

    /// <summary>Sets the icon of column <paramref name="index"/> in every record, then calls <paramref name="changed"/> with that item.</summary>
    public static void SetCheckIcon(this ReportRecords records, int index, int icon, Action<ReportRecordItem> changed)
    {
        foreach (ReportRecord record in records)
        {
            ReportRecordItem item = record[index];
            item.Icon = icon;
            changed?.Invoke(item);
        }
    }
}
