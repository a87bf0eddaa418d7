/*
 * Helpers for an import/export task list and for this module's embedded resources. Task items are
 * shown as rows in a report control, and each item and its row hold a reference to each other in
 * their Tag properties. Later status changes go through that link, so one row is updated in place
 * and no new row is added. GetSaveFilter builds save-dialog filter entries from a set of report
 * format flags. Every resource loader passes one shared ResourceManager, created in the static
 * constructor, to GlobalResources.
 */
using ObteTo.Gdm;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;

namespace ObteTo.Gdm.Transforms;

static internal class ResModule
{
#region Private static fields

    /// <summary>
    /// Assigned only in the static constructor, so every loader below uses the same manager and the
    /// same resource set.
    /// </summary>
    private static readonly System.Resources.ResourceManager _Resources;

#endregion

#region Extension methods: Items, Control

    /// <summary>
    /// Returns the first item whose Uri equals the given one, ignoring case with ordinal rules, or
    /// null if none matches; a null uri matches only an item whose Uri is null.
    /// </summary>
    public static ImportExportTaskItem GetItem(this IEnumerable<ImportExportTaskItem> items, string uri) =>
        items.FirstOrDefault(item => string.Compare(item.Uri, uri, StringComparison.OrdinalIgnoreCase) == 0);

    /// <summary>
    /// Builds a row with three cells: an icon cell whose icon is item.Id, the action text, and the
    /// status text. The status cell's index, 2, is what UpdateTaskItem writes to.
    /// </summary>
    public static void AddTaskItem(this AxXtremeReportControl.AxReportControl control, List<ImportExportTaskItem> list, ImportExportTaskItem item)
    {
        XtremeReportControl.ReportRecord record = control.Records.Add();
        record.AddItem(string.Empty).Icon = item.Id;
        record.AddItem(Strings.Trim(item.ActionText));
        XtremeReportControl.ReportRecordItem statusItem = record.AddItem(item.StatusText);
        // An unknown status leaves the cell's current icon. These icon numbers must match the ones
        // in UpdateTaskItem, or a row's icon changes after its first update.
        statusItem.Icon = item.Status switch {
            TaskStatus.Paused => 1515,
            TaskStatus.Running => 1512,
            TaskStatus.Success => 1731,
            TaskStatus.Failed => 1732,
            _ => statusItem.Icon
        };

        // The two-way link lets UpdateTaskItem reach the row from the item alone. Adding to the
        // list lets the key overload find the item by Uri.
        record.Tag = item;
        item.Tag = record;
        list.Add(item);
    }

    public static void UpdateTaskItem(this AxXtremeReportControl.AxReportControl control, List<ImportExportTaskItem> list,
        string key, TaskStatus status, Exception exception = null)
    {
        // If no item has this key, GetItem gives null and the call does nothing.
        UpdateTaskItem(control, GetItem(list, key), status, exception);
    }

    public static void UpdateTaskItem(this AxXtremeReportControl.AxReportControl control,
        ImportExportTaskItem item, TaskStatus status, Exception exception = null)
    {
        if (item == null) {
            return;
        }

        // Status and exception are stored on the item even when it has no row, so the item's state
        // stays current either way.
        item.Status = status;
        item.Exception = exception;

        // Items not added through AddTaskItem have no record in Tag, so there is no row to redraw.
        if (item.Tag is not XtremeReportControl.ReportRecord record) {
            return;
        }

        // Cell 2 is the status cell. For a status not listed, the cell keeps its old icon and
        // text, but the row is still passed to UpdateRecord below.
        switch (status) {
            case TaskStatus.Paused:
                record[2].Icon = 1515;
                record[2].Value = item.StatusText;
                break;
            case TaskStatus.Running:
                record[2].Icon = 1512;
                record[2].Value = item.StatusText;
                break;
            case TaskStatus.Success:
                record[2].Icon = 1731;
                record[2].Value = item.StatusText;
                break;
            case TaskStatus.Failed:
                record[2].Icon = 1732;
                record[2].Value = item.StatusText;
                break;
        }

        control.UpdateRecord(record, true);
    }

    /// <summary>
    /// Formats are checked in a fixed order: HTML, PDF, XLSX, XLS, CSV, ODS, XML. Each entry is
    /// "description|pattern", and defaultExt is the extension of the first format found. For
    /// example, Pdf | Csv gives the PDF and CSV entries, in that order, with defaultExt "pdf". With
    /// no matching flag, the result is an empty array and defaultExt is empty.
    /// </summary>
    public static string[] GetSaveFilter(ReportFormat formats, out string defaultExt)
    {
        // The capacity is only an initial size; the list holds at most seven entries.
        List<string> list = new List<string>(10);
        defaultExt = string.Empty;
        if (formats.HasFlag(ReportFormat.Html)) {
            list.Add("HTML Document|*.htm");

            if (string.IsNullOrEmpty(defaultExt)) {
                defaultExt = "htm";
            }
        }

        if (formats.HasFlag(ReportFormat.Pdf)) {
            list.Add("PDF Document|*.pdf");

            if (string.IsNullOrEmpty(defaultExt)) {
                defaultExt = "pdf";
            }
        }

        if (formats.HasFlag(ReportFormat.Xlsx)) {
            list.Add("Excel Workbook|*.xlsx");

            if (string.IsNullOrEmpty(defaultExt)) {
                defaultExt = "xlsx";
            }
        }

        if (formats.HasFlag(ReportFormat.Xls)) {
            list.Add("Excel 97-2003 Workbook|*.xls");

            if (string.IsNullOrEmpty(defaultExt)) {
                defaultExt = "xls";
            }
        }

        if (formats.HasFlag(ReportFormat.Csv)) {
            list.Add("CSV (Comma delimited)|*.csv");

            if (string.IsNullOrEmpty(defaultExt)) {
                defaultExt = "csv";
            }
        }

        if (formats.HasFlag(ReportFormat.Ods)) {
            list.Add("OpenDocument Spreadsheet|*.ods");

            if (string.IsNullOrEmpty(defaultExt)) {
                defaultExt = "ods";
            }
        }

        if (formats.HasFlag(ReportFormat.Xml)) {
            list.Add("XML Document|*.xml");
            if (string.IsNullOrEmpty(defaultExt)) {
                defaultExt = "xml";
            }
        }

        return list.ToArray();
    }

#endregion

#region Module methods: Resources

    /// <summary>
    /// This overload and each one below forward to GlobalResources with this module's manager, so
    /// lookups go only to this assembly's resources.
    /// </summary>
    public static string LoadResData(string key) => GlobalResources.LoadResData(_Resources, key);

    public static string LoadResData(string key, System.Text.Encoding encoding) =>
        GlobalResources.LoadResData(_Resources, key, encoding);

    public static byte[] LoadResBytes(string key) => GlobalResources.LoadResBytes(_Resources, key);

    public static UnmanagedMemoryStream LoadResStream(string key) => GlobalResources.LoadResStream(_Resources, key);

    public static Image LoadResImage(string key, ImageState state, ImageSize size = ImageSize.Small) =>
        GlobalResources.LoadResImage(_Resources, key, state, size);

    public static Bitmap LoadResBitmap(string key, ImageState state, ImageSize size = ImageSize.Small) =>
        GlobalResources.LoadResBitmap(_Resources, key, state, size);

    public static Image LoadResImage(string key, ImageSize size = ImageSize.Small) =>
        GlobalResources.LoadResImage(_Resources, key, size);

    public static Bitmap LoadResBitmap(string key, ImageSize size = ImageSize.Small) =>
        GlobalResources.LoadResBitmap(_Resources, key, size);

    public static Image LoadResImage(string key, Size size) => GlobalResources.LoadResImage(_Resources, key, size);

    public static Bitmap LoadResBitmap(string key, Size size) => GlobalResources.LoadResBitmap(_Resources, key, size);

    public static Image LoadResIconImage(string key) => GlobalResources.LoadResIconImage(_Resources, key);

    public static Bitmap LoadResIconBitmap(string key) => GlobalResources.LoadResIconBitmap(_Resources, key);

    public static Image LoadResIconImage(string key, ImageSize size) =>
        GlobalResources.LoadResIconImage(_Resources, key, size);

    public static Bitmap LoadResIconBitmap(string key, ImageSize size) =>
        GlobalResources.LoadResIconBitmap(_Resources, key, size);

    public static Image LoadResIconImage(string key, Size size) =>
        GlobalResources.LoadResIconImage(_Resources, key, size);

    public static Bitmap LoadResIconBitmap(string key, Size size) =>
        GlobalResources.LoadResIconBitmap(_Resources, key, size);

    public static Icon LoadResIcon(string key) => GlobalResources.LoadResIcon(_Resources, key);

    public static Icon LoadResIcon(string key, ImageSize size) => GlobalResources.LoadResIcon(_Resources, key, size);

    public static Icon LoadResIcon(string key, Size size) => GlobalResources.LoadResIcon(_Resources, key, size);

    public static Cursor LoadResCursor(string key) => GlobalResources.LoadResCursor(_Resources, key);

    public static string LoadResMenuString(int id) => GlobalResources.LoadResMenuString(_Resources, id);

    public static string LoadResMenuString(int id, params object[] args) =>
        GlobalResources.LoadResMenuString(_Resources, id, args);

    public static string LoadResMenuString(string key, int id) => GlobalResources.LoadResMenuString(_Resources, key, id);

    public static string LoadResMenuString(string key, int id, params object[] args) =>
        GlobalResources.LoadResMenuString(_Resources, key, id, args);

    public static string LoadResString(int id) => GlobalResources.LoadResString(_Resources, id);

    public static string LoadResString(int id, params object[] args) => GlobalResources.LoadResString(_Resources, id, args);

    public static string LoadResString(string key) => GlobalResources.LoadResString(_Resources, key);

    public static string LoadResString(string key, params object[] args) =>
        GlobalResources.LoadResString(_Resources, key, args);

#endregion

    /// <summary>
    /// Runs once, before any member of the class is first used. _Resources is therefore set before
    /// any loader can read it.
    /// </summary>
    static ResModule()
    {
        // The manager looks up this base name in the assembly that holds ResModule.
        _Resources = new System.Resources.ResourceManager("ObteTo.Telvino.Transforms.Properties.Resources", typeof(ResModule).Assembly);
    }
}
