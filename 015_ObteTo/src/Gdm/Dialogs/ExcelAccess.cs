using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.Linq;

using GemBox.Spreadsheet;

using Ixbetia;
using Ixbetia.WinACL;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Controls;

namespace ObteTo.Gdm.Dialogs
{
    #region Excel file access

    /// <summary>
    /// Provides easy to use Excel access based on GemBox.Spreadsheet.
    /// </summary>
    public class ExcelFileInfo
    {
        #region ExcelFile access

        /// <summary>
        /// Gets the ExcelFile of this ExcelFileInfo instance.
        /// </summary>
        /// <value>The ExcelFile object.</value>
	    internal ExcelFile Excel {
            get;
        }

        #region Public functions

        /// <summary>
        /// Add an empty worksheet to the Excel file under the given name.
        /// </summary>
        /// <param name="name">The name of the new worksheet.</param>
        /// <returns>The ExcelWorksheetInfo object wrapping the newly added ExcelWorksheet.</returns>
        public ExcelWorksheetInfo Add(String name)
        {
            // The name is handed straight to the worksheet collection, so the library's naming
            // rules apply to it.
            return new ExcelWorksheetInfo(Excel.Worksheets.Add(name));
        }

        /// <summary>
        /// Gets or sets the default font name. 
        /// </summary>
        /// <value>The default font name.</value>
        public string DefaultFontName
        {
            get {
                return Excel.DefaultFontName;
            }
            set {
                Excel.DefaultFontName = value;
            }
        }

        /// <summary>
        /// Gets or sets the default font size.
        /// </summary>
        /// <value>The default font size.</value>
        public int DefaultFontSize
        {
            get { 
                return Excel.DefaultFontSize;
            }
            set {
                Excel.DefaultFontSize = value;
            }
        }

        #endregion

        #endregion

        #region Worksheets access

        /// <summary>
        /// Gets the Worksheet count of this Excel file.
        /// </summary>
        /// <returns>The Worksheet count.</returns>
        public int Count
        {
            get {
                return Excel.Worksheets.Count;
            }
        }

        /// <summary>
        /// Retrieves the ExcelWorksheet on the given index.
        /// </summary>
        /// <param name="index">The index of the Worksheet to retrieve.</param>
        /// <returns>The ExcelWorksheetInfo object wrapping the retrieved ExcelWorksheet.</returns>
        public ExcelWorksheetInfo GetWorksheet(int index)
        {
            // An index outside 0 to Count - 1 throws from the worksheet collection.
            return new ExcelWorksheetInfo(Excel.Worksheets[index]);
        }

        /// <summary>
        /// Handles the retrieval of the ExcelWorksheet by using array semantics.
        /// </summary>
        /// <returns>The ExcelWorksheetInfo object wrapping the retrieved ExcelWorksheet.</returns>
        /// <param name="index">The index of the ExcelWorksheet to retrieve.</param>
        public ExcelWorksheetInfo this[int index]
        {
            get { 
                return GetWorksheet(index);
            }
        }

        /// <summary>
        /// Retrieves all the Worksheets.
        /// </summary>
        /// <value>The Worksheet instances.</value>
        public IEnumerable<ExcelWorksheetInfo> Worksheets
        {
            get {
                // Each enumeration wraps the sheets again, so the wrappers are new objects on
                // every pass but share the underlying sheets.
                return Excel.Worksheets.Cast<ExcelWorksheet>().Select(ws => new ExcelWorksheetInfo(ws));
            }
        }

        #endregion

        #region Internal static helpers

        /// <summary>
        /// Retrieves the font style from the ExcelFont instance.
        /// </summary>
        /// <returns>The FontStyle value from the given ExcelFont instance.</returns>
        /// <param name="font">The ExcelFont instance from which to retrieve the font style.</param>
        internal static FontStyle GetFontStyle(ExcelFont font)
        {
            // Only a weight of exactly 700 counts as bold. Weights such as 600 or 800 read back as
            // not bold, and any underline style other than none reads as Underline.
            var style = FontStyle.Regular;
            if (font.Weight == 700)
                style |= FontStyle.Bold;
            if (font.Italic)
                style |= FontStyle.Italic;
            if (font.Strikeout)
                style |= FontStyle.Strikeout;
            if (font.UnderlineStyle != 0)
                style |= FontStyle.Underline;
            return style;
        }

        /// <summary>
        /// Sets the font style to the given ExcelFont instance.
        /// </summary>
        /// <param name="font">The ExcelFont instance to which to set the font style.</param>
        /// <param name="style">The FontStyle value to set to the given ExcelFont instance.</param>
        internal static void SetFontStyle(ExcelFont font, FontStyle style)
        {
            // Weight is written as 700 for bold or 400 otherwise. Setting a style therefore
            // replaces any other weight, so a cell at weight 600 becomes 400 once a style without
            // Bold is set.
            font.Weight = style.HasFlag(FontStyle.Bold) ? 700 : 400;
            font.Italic = style.HasFlag(FontStyle.Italic);
            font.Strikeout = style.HasFlag(FontStyle.Strikeout);
            // Every underline kind collapses to Single. Reading a double underline and setting the
            // same style back yields a single underline.
            font.UnderlineStyle = style.HasFlag(FontStyle.Underline) ? UnderlineStyle.Single : UnderlineStyle.None;
        }

        #endregion

        #region Export functions
        /// <summary>
        /// Exports the given collection to the given file.
        /// </summary>
        /// <param name="filename">The file name.</param>
        /// <param name="list">The collection to export.</param>
        /// <param name="propertyNames">The property names to export.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static bool Export<T>(string filename, IEnumerable<T> list, params string[] propertyNames)
        {
            // Returns the result of Save. False means a dialog has already been shown to the user.
            var excel = Convert(list, propertyNames);
            return Save(excel, filename);
        }

        /// <summary>
        /// Converts the collection to ExcelFileInfo instance.
        /// </summary>
        /// <param name="propertyNames">List of properties to include.</param>
        /// <param name="list">The collection to convert.</param>
        /// <typeparam name="T">The element type of the collection.</typeparam>
        public static ExcelFileInfo Convert<T>(IEnumerable<T> list, params string[] propertyNames)
        {
            var excel = new ExcelFileInfo();
            var ws = excel.Add("Sheet1");
            var items = new List<PropertyInfo>(50);
            int k;
            // Names are matched ignoring case. A name listed twice still yields one column, and
            // names with no matching property are skipped silently.
            if (propertyNames is { Length: > 0 })
            {
                var npi = 0;
                foreach (var info in typeof(T).GetProperties().Where(info => propertyNames.Any(sv => sv.Equals(info.Name, StringComparison.OrdinalIgnoreCase))))
                {
                    items.Add(info);
                    var cell = ws[0, npi];
                    cell.Value = info.Name;
                    // The header cell is read, combined with Bold and written back. Its font ends
                    // at weight 700 whatever weight it had before.
                    cell.FontStyle |= FontStyle.Bold;
                    npi++;
                }
            }
            else
            {
                var column = 0;
                // Without explicit names, only properties marked with GdmElementAttribute are
                // candidates. One is dropped when it is marked EditorBrowsable Never, when its
                // Column flag is false, or when it carries either hide flag.
                foreach (var info in from info in typeof(T).GetProperties()
                                     where Attribute.IsDefined(info, typeof(GdmElementAttribute))
                                     select info)
                {
                    var browsable = true;
                    if (Attribute.IsDefined(info, typeof(EditorBrowsableAttribute)))
                        browsable = ((EditorBrowsableAttribute)Attribute.GetCustomAttribute(info, typeof(EditorBrowsableAttribute))).State != EditorBrowsableState.Never;
                    var attr = (GdmElementAttribute)Attribute.GetCustomAttribute(info, typeof(GdmElementAttribute));
                    if (!browsable)
                        continue;
                    if (!attr.Column)
                        continue;
                    if ((attr.Flags & (GdmElementFlags.HideInColumns | GdmElementFlags.HideColumn)) != 0)
                        continue;
                    items.Add(info);
                    var cell = ws[0, column];
                    cell.Value = info.Name;
                    cell.FontStyle |= FontStyle.Bold;
                    column++;
                }
            }
            // With no selected columns the sheet stays completely empty. With a null list only the
            // header row is written. In both cases the columns are not auto-fitted.
            if (items.Count == 0 || list == null)
                return excel;
            k = 1;
            foreach (var item in list)
            {
                for (var col = 0; col < items.Count; col++)
                    ws.SetValue(k, col, items[col].GetValue(item, null));

                k++;
            }
            ws.AutoFitColumns(items.Count);
            return excel;
        }
        #endregion

        #region Copy and paste functions

        /// <summary>
        /// Copies the Worksheet in the Excel file to the clipboard.
        /// </summary>
        public void CopyToClipboard()
        {
            // Automatic lets the worksheet choose the delimiter.
            CopyToClipboard(DelimiterKind.Automatic);
        }
        /// <summary>
        /// Copies the Worksheet in the Excel file to the clipboard.
        /// </summary>
        /// <param name="delimiter">The DelimiterKind value to use in copying.</param>
        public void CopyToClipboard(DelimiterKind delimiter)
        {
            // Only the first worksheet is copied. With no worksheets, nothing happens and the
            // clipboard is left untouched.
            if (Count > 0)
                GetWorksheet(0).CopyToClipboard(delimiter);
        }
        #endregion
        #region Open and save from or to Excel files

        /// <summary>
        /// Opens the file from the memory stream the given format.
        /// </summary>
        /// <returns>The ExcelFileInfo object wrapping the opened Excel file.</returns>
        /// <param name="content">The memory stream with the content of the excel file.</param>
        /// <param name="format">The format (xls or xlsx) with which to open the file.</param>
        public static ExcelFileInfo Open(MemoryStream content, string format)
        {
            // The format is given without a leading dot, unlike the extension match in the
            // overload that takes a file name. Any other value, including a dotted one such as
            // ".xlsx", returns null.
            switch (Strings.LCase(format))
            {
                case "xls":
                    {
                        var excel = new ExcelFile();
                        excel.LoadXls(content);
                        return new ExcelFileInfo(excel);
                    }
                case "xlsx":
                    {
                        var excel = new ExcelFile();
                        excel.LoadXlsx(content, XlsxOptions.None);
                        return new ExcelFileInfo(excel);
                    }

                case "csv":
                    {
                        var excel = new ExcelFile();
                        // Separator detection and loading share the same stream. The content is
                        // read from wherever the stream position stands after detection.
                        var sep = ExcelFile.AutoDetectCsvSeparator(content);
                        excel.LoadCsv(content, sep);
                        return new ExcelFileInfo(excel);
                    }

                case "ods":
                    {
                        var excel = new ExcelFile();
                        excel.LoadOds(content, OdsOptions.None);
                        return new ExcelFileInfo(excel);
                    }
            }
            return null;
        }

        /// <summary>
        /// Opens the specified file autoconfiguring the file type from the file extension.
        /// </summary>
        /// <returns>The ExcelFile object wrapping the opened Excel file.</returns>
        /// <param name="filename">The string specifying the file to open.</param>
        public static ExcelFileInfo Open(String filename)
        {
            // Matching is case-insensitive, so ".XLSX" and ".Xlsx" are handled the same way. An
            // unknown extension or a missing one returns null instead of throwing, so callers must
            // check for null.
            switch (Strings.LCase(Path.GetExtension(filename)))
            {
                case ".xls":
                    {
                        var excel = new ExcelFile();
                        excel.LoadXls(filename);
                        return new ExcelFileInfo(excel);
                    }
                case ".xlsx":
                    {
                        var excel = new ExcelFile();
                        excel.LoadXlsx(filename, XlsxOptions.None);
                        return new ExcelFileInfo(excel);
                    }

                case ".csv":
                    {
                        // The separator is detected from a separate read-only stream. That stream
                        // is closed before LoadCsv opens the file by name again, so the file is
                        // never held open twice.
                        var stream = File.OpenRead(filename);
                        var sep = ExcelFile.AutoDetectCsvSeparator(stream);
                        var excel = new ExcelFile();
                        stream.Close();
                        excel.LoadCsv(filename, sep);
                        return new ExcelFileInfo(excel);
                    }

                case ".ods":
                    {
                        var excel = new ExcelFile();
                        excel.LoadOds(filename, OdsOptions.None);
                        return new ExcelFileInfo(excel);
                    }
            }
            return null;
        }

        /// <summary>
        /// Saves this instance to the excel file with the given name.
        /// </summary>
        /// <param name="filename">The file name to use.</param>
        /// <param name="delimiter">The CSV delimiter with which to save the file.</param>
        public bool Save(string filename, DelimiterKind delimiter = DelimiterKind.Automatic)
        {
            // Delegates to the static overload, so the same extension rules, row limit and error
            // dialog apply.
            return Save(this, filename, delimiter: delimiter);
        }

        /// <summary>
        /// Saves the specified excel file info to the file.
        /// </summary>
        /// <param name="info">The ExcelInfo instance to save.</param>
        /// <param name="filename">The file name to use.</param>
        /// <param name="delimiter">The CSV delimiter with which to save the file.</param>
        public static bool Save(ExcelFileInfo info, string filename, DelimiterKind delimiter = DelimiterKind.Automatic)
        {
            // Any exception from a save is shown to the user in a dialog and turned into a false
            // result, so callers only see true or false and never an exception.
            try
            {
                switch (Strings.LCase(Path.GetExtension(filename)))
                {
                    case ".xls":
                    {
                        // The xls format holds at most 65536 rows per sheet. Only the row count of
                        // the first worksheet decides here. When it is too large, the user is told
                        // the limit and nothing is written.
                        if (info.Excel.Worksheets[0].Rows.Count < 65536)
                        {
                            try
                            {
                                    info.Excel.SaveXls(filename);
                            }
                            catch (Exception ex)
                            {
                                // Only a failure with this exact message text triggers the rewrite
                                // below. Any other failure falls through to a second save attempt,
                                // and if that throws too, the outer handler shows the error dialog
                                // and returns false.
                                if (ex.Message.Contains("Failed to parse: =GdmUri"))
                                {
                                    // Workaround for the issue in GemBox Spreadsheet API
                                    foreach (var cell in info.Excel.Worksheets.Cast<ExcelWorksheet>().SelectMany(ws => ws.GetUsedCellRange(true).Cast<ExcelCell>().Where(cell => !string.IsNullOrEmpty(cell.Formula))))
                                    {
                                        // The formula text is read before the formula is cleared,
                                        // because clearing it first would lose the text that
                                        // becomes the cell's plain value. Wrapping keeps long text
                                        // readable once it is stored as a value.
                                        var txt = cell.Formula;
                                        cell.Formula = null;
                                        cell.Value = txt;
                                        cell.Style.WrapText = true;
                                    }
                                }
                                // The save is retried once after the rewrite. The workbook in
                                // memory keeps the formulas turned into text even when this second
                                // attempt fails.
                                info.Excel.SaveXls(filename);
                            }
                        }
                        else
                        {
                            TaskDialog.Show(ResModule.LoadResString(152, 65536));
                            return false;
                        }
                        return true;
                    }
                    case ".xlsx":
                        info.Excel.SaveXlsx(filename);
                        return true;
                    case ".ods":
                        info.Excel.SaveOds(filename);
                        return true;

                    case ".csv":
                        // An explicit delimiter is always used as given. Only Automatic is
                        // resolved from the culture of the application.
                        if (delimiter == DelimiterKind.Automatic)
                            delimiter = System.Windows.Forms.Application.CurrentCulture.NumberFormat.NumberDecimalSeparator == "," ? DelimiterKind.Semicolon : DelimiterKind.Comma;
                        info.Excel.SaveCsv(filename, (CsvType)delimiter);
                        return true;
                    // Any other extension, or none at all, saves as xlsx under an extended name.
                    // For example, "report.txt" becomes "report.txt.xlsx" and "report" becomes
                    // "report.xlsx". The file written then differs from the name the caller
                    // passed.
                    default:
                        info.Excel.SaveXlsx(filename + ".xlsx");
                        return true;
                }
			}
			catch(Exception ex)
			{
                TaskDialog.Show("Save To Excel", ResModule.LoadResString(243), ex, TaskDialogIcon.ShieldErrorRedBar);
            }
			return false;
		}
        #endregion
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Dialogs.ExcelFileInfo" /> class.
        /// </summary>
        public ExcelFileInfo() : this(new ExcelFile())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Dialogs.ExcelFileInfo"/> class wrapping the given ExcelFile instance.
        /// </summary>
        internal ExcelFileInfo(ExcelFile excel)
        {
            // The given ExcelFile is stored as is, not copied. Changes made through the wrapper
            // show up in it.
            Excel = excel;
        }
        #endregion
        /// <summary>
        /// Runs once, before the first ExcelFileInfo is used, so the license is set before any
        /// ExcelFile is created, including the one built by the default constructor.
        /// </summary>
        static ExcelFileInfo()
        {
            SpreadsheetInfo.SetLicense("YOUR-LICENSE-KEY");
        }
    }

    /// <summary>
    /// Provides easy to use ExcelColumn access based on GemBox Spreadsheet library.
    /// </summary>
    public class ExcelColumnInfo
    {
        #region ExcelColumn access

        /// <summary>
        /// Gets the ExcelColumn of this instance.
        /// </summary>
        /// <value>The ExcelColumn object.</value>
	    internal ExcelColumn Column {
            get;
        }
        #endregion

        /// <summary>
        /// Gets the index of this column.
        /// </summary>
        /// <value>This columns index.</value>
        public int Index
        {
            get { return Column.Index; }
        }
        /// <summary>
        /// Gets or sets the number format of the cell.
        /// </summary>
        /// <value>The number format.</value>
        public string NumberFormat
        {
            get {
                return Column.Style.NumberFormat;
            }
            set {
                Column.Style.NumberFormat = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this cell wraps text.
        /// </summary>
        /// <value><c>true</c> if wraps text; otherwise, <c>false</c>.</value>
        public bool WrapText
        {
            get {
                return Column.Style.WrapText;
            }
            set {
                Column.Style.WrapText = value;
            }
        }

        /// <summary>
        /// Gets or sets the width of the column.
        /// </summary>
        /// <value>The column width.</value>
        public int Width
        {
            get {
                return Column.Width;
            }
            set {
                Column.Width = value;
            }
        }

        /// <summary>
        /// Gets or sets the color of the foreground text.
        /// </summary>
        /// <value>The color value.</value>
        public Color ForeColor
        {
            get {
                return Column.Style.Font.Color;
            }
            set {
                Column.Style.Font.Color = value;
            }
        }

        /// <summary>
        /// Gets or sets the color of the background.
        /// </summary>
        /// <value>The color value.</value>
        public Color BackColor
        {
            get {
                return Column.Style.FillPattern.PatternBackgroundColor;
            }
            set {
                Column.Style.FillPattern.PatternBackgroundColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the font style of the cell.
        /// </summary>
        /// <value>The font.</value>
        public FontStyle FontStyle
        {
            get {
                return ExcelFileInfo.GetFontStyle(Column.Style.Font);
            }
            set {
                ExcelFileInfo.SetFontStyle(Column.Style.Font, value);
            }
        }

        /// <summary>
        /// Automatically adjusts the width of the column based its content.
        /// </summary>
        public void AutoFit()
        {
            Column.AutoFit();
        }

        /// <summary>
        /// Retrieves the ExcelCell of this column on the given row.
        /// </summary>
        /// <param name="rowIndex">The index of the row to retrieve the ExcelCell on.</param>
        /// <returns>The ExcelCellInfo object wrapping the retrieved ExcelCell.</returns>
        public ExcelCellInfo GetCell(int rowIndex)
        {
            return new ExcelCellInfo(Column.Cells[rowIndex]);
        }

        /// <summary>
        /// Handles the retrieval of the ExcelCell by using array semantics.
        /// </summary>
        /// <returns>The ExcelCellInfo object wrapping the retrieved ExcelCell.</returns>
        /// <param name="rowIndex">The index of the row in this column to retrieve the ExcelCell from.</param>
        public ExcelCellInfo this[int rowIndex]
        {
            get { 
                return GetCell(rowIndex);
            }
        }
        /// <summary>
        /// Retrieves all the cells at this column.
        /// </summary>
        /// <value>The ExcelCell instances.</value>
        public IEnumerable<ExcelCellInfo> Cells
        {
            get {
                // Each enumeration creates new wrappers around the same cells.
                return Column.Cells.Cast<ExcelCell>().Select(cell => new ExcelCellInfo(cell));
            }
        }

        /// <summary>
        /// Gets the value of the speciofied cell as string.
        /// </summary>
        /// <param name="rowIndex">The cell row index.</param>
        public string GetValueAsString(int rowIndex)
        {
            // Uses the same parse rules as the cell wrapper: an empty string when the cell is
            // empty.
            return ExcelCellInfo.ParseString(Column.Cells[rowIndex]);
        }

        /// <summary>
        /// Gets the value of the speciofied cell as integer.
        /// </summary>
        /// <param name="rowIndex">The cell row index.</param>
        public int GetValueAsInteger(int rowIndex)
        {
            // Yields 0 when the cell is empty or the value does not parse as an integer.
            return ExcelCellInfo.ParseInteger(Column.Cells[rowIndex]);
        }

        /// <summary>
        /// Gets the value of the speciofied cell as double.
        /// </summary>
        /// <param name="rowIndex">The cell row index.</param>
        public double GetValueAsDouble(int rowIndex)
        {
            return ExcelCellInfo.ParseDouble(Column.Cells[rowIndex]);
        }

        /// <summary>
        /// Gets the value of the speciofied cell as DateTime.
        /// </summary>
        /// <param name="rowIndex">The cell row index.</param>
        public DateTime GetValueAsDateTime(int rowIndex)
        {
            // Yields DateTime.MinValue when the cell is empty or the value does not parse as a
            // date.
            return ExcelCellInfo.ParseDateTime(Column.Cells[rowIndex]);
        }

        /// <summary>
        /// Gets the value of the cell raw.
        /// </summary>
        /// <param name="rowIndex">The cell row index.</param>
        /// <returns>The cell's value.</returns>
        public object GetValue(int rowIndex)
        {
            // Returns the stored object with no conversion, so an empty cell gives null.
            return Column.Cells[rowIndex].Value;
        }

        /// <summary>
        /// Sets the value of the cell to the given object value.
        /// </summary>
        /// <param name="rowIndex">The cell row index.</param>
        /// <param name="value">The object to set as cell's value.</param>
        public void SetValue(int rowIndex, object value)
        {
            Column.Cells[rowIndex].Value = value;
        }

        #region Internal constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Dialogs.ExcelColumnInfo"/> class wrapping the given ExcelColumn instance.
        /// </summary>
        /// <param name="column">The ExcelColumn to wrap to a ExcelColumnInfo instance.</param>
        internal ExcelColumnInfo(ExcelColumn column)
        {
            // Wraps the given column without copying it, so its style setters change the sheet
            // directly.
            Column = column;
        }
        #endregion
    }

    /// <summary>
    /// Provides easy to use ExcelCellRange access based on GemBox Spreadsheet library.
    /// </summary>
    public class ExcelCellRange
    {
        #region ExcelCellRange access

        /// <summary>
        /// Gets the ExcelCellRange of this instance.
        /// </summary>
        /// <value>The ExcelCellRange object.</value>
        internal CellRange Range {
            get;
        }
        #endregion

        /// <summary>
        /// Gets or sets the number format of the range.
        /// </summary>
        /// <value>The number format.</value>
        public string NumberFormat
        {
            get {
                return Range.Style.NumberFormat;
            }
            set {
                Range.Style.NumberFormat = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the range wraps text.
        /// </summary>
        /// <value><c>true</c> if wraps text; otherwise, <c>false</c>.</value>
        public bool WrapText
        {
            get {
                return Range.Style.WrapText;
            }
            set {
                Range.Style.WrapText = value;
            }
        }

        /// <summary>
        /// Gets or sets the color of the foreground text.
        /// </summary>
        /// <value>The color value.</value>
        public Color ForeColor
        {
            get {
                return Range.Style.Font.Color;
            }
            set {
                Range.Style.Font.Color = value;
            }
        }

        /// <summary>
        /// Gets or sets the color of the background.
        /// </summary>
        /// <value>The color value.</value>
        public Color BackColor
        {
            get {
                return Range.Style.FillPattern.PatternBackgroundColor;
            }
            set {
                Range.Style.FillPattern.PatternBackgroundColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the font style of the cell.
        /// </summary>
        /// <value>The font.</value>
        public FontStyle FontStyle
        {
            get {
                return ExcelFileInfo.GetFontStyle(Range.Style.Font);
            }
            set {
                ExcelFileInfo.SetFontStyle(Range.Style.Font, value);
            }
        }

        /// <summary>
        /// Gets the end position of the range.
        /// </summary>
        /// <value>The end position.</value>
        public string EndPosition
        {
            get {
                return Range.EndPosition;
            }
        }

        /// <summary>
        /// Gets the index of the first column in the range.
        /// </summary>
        /// <value>The first column index.</value>
        public int FirstColumnIndex
        {
            get {
                return Range.FirstColumnIndex;
            }
        }

        /// <summary>
        /// Gets the index of the first row in the range.
        /// </summary>
        /// <value>The first row index.</value>
        public int FirstRowIndex
        {
            get {
                return Range.FirstRowIndex;
            }
        }

        /// <summary>
        /// Gets the height of the range in rows.
        /// </summary>
        /// <value>The range height.</value>
        public int Height
        {
            get {
                return Range.Height;
            }
        }

        /// <summary>
        /// Gets the index of the last column in the range.
        /// </summary>
        /// <value>The last column index.</value>
        public int LastColumnIndex
        {
            get {
                return Range.LastColumnIndex;
            }
        }

        /// <summary>
        /// Gets the index of the last row in the range.
        /// </summary>
        /// <value>The last row index.</value>
        public int LastRowIndex
        {
            get {
                return Range.LastRowIndex;
            }
        }

        /// <summary>
        /// Gets the start position of the range.
        /// </summary>
        /// <value>The start position.</value>
        public string StartPosition
        {
            get {
                return Range.StartPosition;
            }
        }

        /// <summary>
        /// Gets the width of the range in columns.
        /// </summary>
        /// <value>The width of the range.</value>
        public int Width
        {
            get {
                return Range.Width;
            }
        }

        /// <summary>
        /// Gets or sets the first cell value of this range instance.
        /// </summary>
        /// <value>The first cell value.</value>
        public object Value
        {
            get {
                return Range.Value;
            }
            set {
                Range.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets the formula of the first cell in this range instance.
        /// </summary>
        /// <value>The first cell formula.</value>
        public string Formula
        {
            get {
                return Range.Formula;
            }
            set {
                Range.Formula = value;
            }
        }

        /// <summary>
        /// Gets the first cell value from this range instance as string.
        /// </summary>
        /// <value>The first cell value as string.</value>
        public string ValueAsString
        {
            // Reads through text conversion, but the setter stores the string itself. A
            // numeric-looking string therefore stays text in the cell.
            get {
                return ParseString(Range);
            }
            set {
                Value = value;
            }
        }

        /// <summary>
        /// Gets the first cell value from this range instance as integer.
        /// </summary>
        /// <value>The first cell value as integer.</value>
        public int ValueAsInteger
        {
            // The setter stores an int, while the getter reparses text and yields 0 when parsing
            // fails.
            get {
                return ParseInteger(Range);
            }
            set {
                Value = value;
            }
        }

        /// <summary>
        /// Gets the first cell value from this range instance as double.
        /// </summary>
        /// <value>The first cell value as double.</value>
        public double ValueAsDouble
        {
            get {
                return ParseDouble(Range);
            }
            set {
                Value = value;
            }
        }

        /// <summary>
        /// Gets the first cell value from this range instance as DateTime.
        /// </summary>
        /// <value>The first cell value as DateTime.</value>
        public DateTime ValueAsDateTime
        {
            get {
                return ParseDateTime(Range);
            }
            set {
                Value = value;
            }
        }

        /// <summary>
        /// Gets the value from cell on the given cell index as string.
        /// </summary>
        /// <returns>The cell value as string.</returns>
        /// <param name="rowIndex">Row index.</param>
        /// <param name="columnIndex">Column index.</param>
        public string GetValueAsString(int rowIndex, int columnIndex)
        {
            // The indices are passed straight to the range indexer, so the library decides how
            // they relate to the range.
            return ExcelCellInfo.ParseString(Range[rowIndex, columnIndex]);
        }
        /// <summary>
        /// Gets the value from cell on the given cell index as integer.
        /// </summary>
        /// <returns>The cell value as integer.</returns>
        /// <param name="rowIndex">Row index.</param>
        /// <param name="columnIndex">Column index.</param>
        public int GetValueAsInteger(int rowIndex, int columnIndex)
        {
            return ExcelCellInfo.ParseInteger(Range[rowIndex, columnIndex]);
        }
        /// <summary>
        /// Gets the value from cell on the given cell index as double.
        /// </summary>
        /// <returns>The cell value as double.</returns>
        /// <param name="rowIndex">Row index.</param>
        /// <param name="columnIndex">Column index.</param>
        public double GetValueAsDouble(int rowIndex, int columnIndex)
        {
            return ExcelCellInfo.ParseDouble(Range[rowIndex, columnIndex]);
        }
        /// <summary>
        /// Gets the value from cell on the given cell index as DateTime.
        /// </summary>
        /// <returns>The cell value as DateTime.</returns>
        /// <param name="rowIndex">Row index.</param>
        /// <param name="columnIndex">Column index.</param>
        public DateTime GetValueAsDateTime(int rowIndex, int columnIndex)
        {
            return ExcelCellInfo.ParseDateTime(Range[rowIndex, columnIndex]);
        }
        /// <summary>
        /// Gets the value from cell on the given cell address as string.
        /// </summary>
        /// <returns>The cell value as string.</returns>
        /// <param name="address">Cell address.</param>
        public string GetValueAsString(string address)
        {
            return ExcelCellInfo.ParseString(Range[address]);
        }
        /// <summary>
        /// Gets the value from cell on the given cell address as integer.
        /// </summary>
        /// <returns>The cell value as integer.</returns>
        /// <param name="address">Cell address.</param>
        public int GetValueAsInteger(string address)
        {
            return ExcelCellInfo.ParseInteger(Range[address]);
        }
        /// <summary>
        /// Gets the value from cell on the given cell address as double.
        /// </summary>
        /// <returns>The cell value as double.</returns>
        /// <param name="address">Cell address.</param>
        public double GetValueAsDouble(string address)
        {
            return ExcelCellInfo.ParseDouble(Range[address]);
        }
        /// <summary>
        /// Gets the value from cell on the given cell address as DateTime.
        /// </summary>
        /// <returns>The cell value as DateTime.</returns>
        /// <param name="address">Cell address.</param>
        public DateTime GetValueAsDateTime(string address)
        {
            return ExcelCellInfo.ParseDateTime(Range[address]);
        }
        /// <summary>
        /// Gets the value of the specified cell in range.
        /// </summary>
        /// <param name="rowIndex">Row index.</param>
        /// <param name="columnIndex">Column index.</param>
        /// <returns>The cell value.</returns>
        public object GetValue(int rowIndex, int columnIndex)
        {
            // Returns the raw stored object, which is null for an empty cell.
            return Range[rowIndex, columnIndex].Value;
        }
        /// <summary>
        /// Sets the value of the specified cell in range to the given object value.
        /// </summary>
        /// <param name="rowIndex">Row index.</param>
        /// <param name="columnIndex">Column index.</param>
        /// <param name="value">Cell value.</param>
        public void SetValue(int rowIndex, int columnIndex, object value)
        {
            Range[rowIndex, columnIndex].Value = value;
        }
        /// <summary>
        /// Gets the value of the specified cell in range.
        /// </summary>
        /// <returns>The cell value.</returns>
        /// <param name="address">Cell address.</param>
        public object GetValue(string address)
        {
            return Range[address].Value;
        }
        /// <summary>
        /// Sets the value of the specified cell in range to the given object value.
        /// </summary>
        /// <param name="address">Cell address.</param>
        /// <param name="value">Cell value.</param>
        public void SetValue(string address, object value)
        {
            Range[address].Value = value;
        }
        /// <summary>
        /// Retrieves the ExcelCell in this range on the given indices.
        /// </summary>
        /// <param name="rowIndex">The index of the row to retrieve the ExcelCell on.</param>
        /// <param name="columnIndex">The index of the column to retrieve the ExcelCell on.</param>
        /// <returns>The ExcelCellInfo object wrapping the retrieved ExcelCell.</returns>
        public ExcelCellInfo GetCell(int rowIndex, int columnIndex)
        {
            return new ExcelCellInfo(Range[rowIndex, columnIndex]);
        }

        /// <summary>
        /// Handles the retrieval of the ExcelCell by using double array semantics.
        /// </summary>
        /// <returns>The ExcelCellInfo object wrapping the retrieved ExcelCell.</returns>
        /// <param name="rowIndex">The index of the row in this range to retrieve the ExcelCell from.</param>
        /// <param name="columnIndex">The index of the column in this range to retrieve the ExcelCell from.</param>
        public ExcelCellInfo this[int rowIndex, int columnIndex]
        {
            get { 
                return GetCell(rowIndex, columnIndex);
            }
        }

        /// <summary>
        /// Retrieves the ExcelCell in this range from the given address.
        /// </summary>
        /// <param name="address">The string representation of the cell address.</param>
        /// <returns>The ExcelCellInfo object wrapping the retrieved ExcelCell.</returns>
        public ExcelCellInfo GetCell(string address)
        {
            return new ExcelCellInfo(Range[address]);
        }

        /// <summary>
        /// Handles the retrieval of the ExcelCell by using array semantics.
        /// </summary>
        /// <returns>The ExcelCellInfo object wrapping the retrieved ExcelCell.</returns>
        /// <param name="address">The string representation of the cell address.</param>
        public ExcelCellInfo this[string address]
        {
            get { 
                return GetCell(address);
            }
        }
        /// <summary>
        /// Retrieves all the cells in this range.
        /// </summary>
        /// <value>The ExcelCell instances.</value>
        public IEnumerable<ExcelCellInfo> Cells
        {
            get { 
                // Enumerates every cell of the range, wrapping each cell anew on every pass.
                return Range.Cast<ExcelCell>().Select(cell => new ExcelCellInfo(cell));
            }
        }

        #region Internal helpers
        /// <summary>
        /// A null value yields an empty string instead of null.
        /// </summary>
        internal static string ParseString(CellRange range)
        {
            return range.Value?.ToString() ?? string.Empty;
        }

        /// <summary>
        /// Returns 0 both for an empty cell and for text that is not an integer, so a stored 0
        /// cannot be told from a failure. A double value such as 3.5 gives "3.5", which does not
        /// parse as an integer, so the result is 0.
        /// </summary>
        internal static int ParseInteger(CellRange range)
        {
            if (range.Value != null && int.TryParse(range.Value.ToString(), out int result))
                return result;
            return 0;
        }

        /// <summary>
        /// Parses the cell value for double value.
        /// </summary>
        /// <returns>The double value parse from the cell content.</returns>
        /// <param name="range">The cell range object.</param>
        internal static double ParseDouble(CellRange range)
        {
            // The value is turned to text and parsed again with the current culture. A number
            // keeps its value as long as the culture does not change between formatting and
            // parsing.
            if (range.Value != null && double.TryParse(range.Value.ToString(), out double result))
                return result;
            return 0;
        }

        /// <summary>
        /// Parses the cell value for DateTime value.
        /// </summary>
        /// <returns>The DateTime value parse from the cell content.</returns>
        /// <param name="range">The cell range object.</param>
        internal static DateTime ParseDateTime(CellRange range)
        {
            // Going through text drops any time part finer than whole seconds. For example, a
            // value of 12:00:00.750 reads back as 12:00:00. Failure yields DateTime.MinValue.
            if (range.Value != null && DateTime.TryParse(range.Value.ToString(), out DateTime result))
                return result;
            return default;
        }
        #endregion

        #region Internal constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Dialogs.ExcelCellRange"/> class wrapping the given CellRange instance.
        /// </summary>
        /// <param name="range">The CellRange to wrap in this ExcelCellRange.</param>
        internal ExcelCellRange(CellRange range)
        {
            // Wraps the given range without copying it. Style setters apply to the whole range.
            Range = range;
        }
        #endregion
    }

    /// <summary>
    /// Provides easy to use ExcelCell access based on GemBox Spreadsheet library.
    /// </summary>
    public class ExcelCellInfo
    {
        #region ExcelCell acces

        /// <summary>
        /// Gets the ExcelCell of this instance.
        /// </summary>
        /// <value>The ExcelCell object.</value>
        internal ExcelCell Cell
        {
            get;
        }
        #endregion

        /// <summary>
        /// Gets or sets the number format of the cell.
        /// </summary>
        /// <value>The number format.</value>
        public string NumberFormat
        {
            get {
                return Cell.Style.NumberFormat;
            }
            set {
                Cell.Style.NumberFormat = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this cell wraps text.
        /// </summary>
        /// <value><c>true</c> if wraps text; otherwise, <c>false</c>.</value>
        public bool WrapText
        {
            get {
                return Cell.Style.WrapText;
            }
            set {
                Cell.Style.WrapText = value;
            }
        }

        /// <summary>
        /// Gets or sets the color of the foreground text.
        /// </summary>
        /// <value>The color value.</value>
        public Color ForeColor
        {
            get {
                return Cell.Style.Font.Color;
            }
            set {
                Cell.Style.Font.Color = value;
            }
        }

        /// <summary>
        /// Gets or sets the color of the background.
        /// </summary>
        /// <value>The color value.</value>
        public Color BackColor
        {
            get {
                return Cell.Style.FillPattern.PatternBackgroundColor;
            }
            set {
                Cell.Style.FillPattern.PatternBackgroundColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the font style of the cell.
        /// </summary>
        /// <value>The font.</value>
        public FontStyle FontStyle
        {
            get {
                return ExcelFileInfo.GetFontStyle(Cell.Style.Font);
            }
            set {
                ExcelFileInfo.SetFontStyle(Cell.Style.Font, value);
            }
        }

        /// <summary>
        /// Gets or sets the value of the cell.
        /// </summary>
        /// <value>The value.</value>
        public object Value
        {
            get {
                return Cell.Value;
            }
            set {
                Cell.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets the formula of this cell.
        /// </summary>
        /// <value>The formula.</value>
        public string Formula
        {
            get {
                return Cell.Formula;
            }
            set {
                Cell.Formula = value;
            }
        }
        /// <summary>
        /// Gets the cell value as string.
        /// </summary>
        /// <value>The cell value as string.</value>
        public string ValueAsString
        {
            // Setting stores the string as is. Getting returns the value's text, or an empty
            // string when the cell is empty.
            get {
                return ParseString(Cell);
            }
            set {
                Value = value;
            }
        }

        /// <summary>
        /// Gets the cell value as integer.
        /// </summary>
        /// <value>The cell value as integer.</value>
        public int ValueAsInteger
        {
            // The setter stores the int directly, and the getter yields 0 for anything that does
            // not parse.
            get {
                return ParseInteger(Cell);
            }
            set {
                Value = value;
            }
        }

        /// <summary>
        /// Gets the cell value as double.
        /// </summary>
        /// <value>The cell value as double.</value>
        public double ValueAsDouble
        {
            // The setter stores the double directly. The getter reads it back through
            // current-culture text.
            get {
                return ParseDouble(Cell);
            }
            set {
                Value = value;
            }
        }

        /// <summary>
        /// Gets the cell value as DateTime.
        /// </summary>
        /// <value>The cell value as DateTime.</value>
        public DateTime ValueAsDateTime
        {
            // The setter stores the DateTime itself, so precision is only lost on reading back
            // through text.
            get {
                return ParseDateTime(Cell);
            }
            set {
                Value = value;
            }
        }

        #region Internal helpers
        /// <summary>
        /// An empty cell reads as an empty string, never as null.
        /// </summary>
        internal static string ParseString(ExcelCell cell)
        {
            return cell.Value?.ToString() ?? String.Empty;
        }

        /// <summary>
        /// Same rules as the range version: 0 on an empty cell or text that is not an integer.
        /// </summary>
        internal static int ParseInteger(ExcelCell cell)
        {
            if (cell.Value != null && int.TryParse(cell.Value.ToString(), out int result))
                return result;
            return 0;
        }

        /// <summary>
        /// Parses the cell value for double value.
        /// </summary>
        /// <returns>The double value parse from the cell content.</returns>
        /// <param name="cell">The cell object.</param>
        internal static double ParseDouble(ExcelCell cell)
        {
            // Returns 0 when the cell is empty or its text does not parse as a number in the
            // current culture.
            if (cell.Value != null && double.TryParse(cell.Value.ToString(), out double result))
                return result;
            return 0;
        }

        /// <summary>
        /// Parses the cell value for DateTime value.
        /// </summary>
        /// <returns>The DateTime value parse from the cell content.</returns>
        /// <param name="cell">The cell object.</param>
        internal static DateTime ParseDateTime(ExcelCell cell)
        {
            // Returns DateTime.MinValue when the cell is empty or its text does not parse.
            // Sub-second parts are lost through the text round trip.
            if (cell.Value != null && DateTime.TryParse(cell.Value.ToString(), out DateTime result))
                return result;
            return default;
        }
        #endregion

        #region Internal constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Dialogs.ExcelCellInfo"/> class wrapping the given ExcelCell instance.
        /// </summary>
        /// <param name="cell">The ExcelCell to wrap in this ExcelCellInfo.</param>
        internal ExcelCellInfo(ExcelCell cell)
        {
            // Wraps the given cell without copying it, so setters write straight into the sheet.
            Cell = cell;
        }
        #endregion
    }
    #endregion
}
