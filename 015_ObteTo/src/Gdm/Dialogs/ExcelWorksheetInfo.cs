/*
 * Wraps a GemBox worksheet and its rows so dialogs can read, write and style cells by row and
 * column index or by A1-style address. ExcelWorksheetInfo hands out ExcelRowInfo, ExcelColumnInfo
 * and ExcelCellInfo objects, creating them fresh on every call over the same underlying GemBox
 * objects. A change made through one wrapper therefore lands in the worksheet and shows in any
 * later wrapper. Typed reads are passed to the static Parse methods of ExcelCellInfo.
 * CopyToClipboard turns the used range into delimited text, one line per row.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using GemBox.Spreadsheet;

namespace ObteTo.Gdm.Dialogs
{
    /// <summary>
    /// Each property reads from and writes straight to the wrapped row's style, height or cells.
    /// Apart from the row reference, it keeps no state of its own.
    /// </summary>
    public class ExcelRowInfo
    {
        internal ExcelRow Row { get; }

        public int Index => Row.Index;
        public string NumberFormat { get => Row.Style.NumberFormat; set => Row.Style.NumberFormat = value; }
        public bool WrapText { get => Row.Style.WrapText; set => Row.Style.WrapText = value; }
        public int Height { get => Row.Height; set => Row.Height = value; }
        public System.Drawing.Color ForeColor { get => Row.Style.Font.Color; set => Row.Style.Font.Color = value; }
        public System.Drawing.Color BackColor { get => Row.Style.FillPattern.PatternBackgroundColor; set => Row.Style.FillPattern.PatternBackgroundColor = value; }
        /// <summary>
        /// Font style is not stored here; helpers on ExcelFileInfo translate it in both directions.
        /// </summary>
        public System.Drawing.FontStyle FontStyle { get => ExcelFileInfo.GetFontStyle(Row.Style.Font); set => ExcelFileInfo.SetFontStyle(Row.Style.Font, value); }

        public ExcelCellInfo GetCell(int columnIndex) => new ExcelCellInfo(Row.Cells[columnIndex]);
        public ExcelCellInfo this[int columnIndex] => GetCell(columnIndex);
        /// <summary>
        /// The LINQ projection builds wrappers lazily as it is iterated, so enumerating twice
        /// yields different wrapper objects for the same cells.
        /// </summary>
        public IEnumerable<ExcelCellInfo> Cells => Row.Cells.Cast<ExcelCell>().Select(cell => new ExcelCellInfo(cell));

        /// <summary>
        /// With ignoreEmptyCells false every allocated cell is returned; with true, allocated cells
        /// whose Value is null are skipped.
        /// </summary>
        public IEnumerable<ExcelCellInfo> GetUsedCells(bool ignoreEmptyCells) =>
            Row.AllocatedCells.Cast<ExcelCell>().Where(cell => !ignoreEmptyCells || cell.Value != null).Select(cell => new ExcelCellInfo(cell));

        /// <summary>
        /// These typed getters use the same conversions as the worksheet-level ones, applied to
        /// this row's cell at the given column.
        /// </summary>
        public string GetValueAsString(int columnIndex) => ExcelCellInfo.ParseString(Row.Cells[columnIndex]);
        public int GetValueAsInteger(int columnIndex) => ExcelCellInfo.ParseInteger(Row.Cells[columnIndex]);
        public double GetValueAsDouble(int columnIndex) => ExcelCellInfo.ParseDouble(Row.Cells[columnIndex]);
        public System.DateTime GetValueAsDateTime(int columnIndex) => ExcelCellInfo.ParseDateTime(Row.Cells[columnIndex]);

        public object GetValue(int columnIndex) { return Row.Cells[columnIndex].Value; }
        public void SetValue(int columnIndex, object value) { Row.Cells[columnIndex].Value = value; }

        /// <summary>
        /// Internal, so wrappers are only created inside this assembly from a row taken from a
        /// worksheet.
        /// </summary>
        internal ExcelRowInfo(ExcelRow row) { Row = row; }
    }

    public class ExcelWorksheetInfo
    {
        internal ExcelWorksheet Worksheet { get; }

        public string WorksheetName { get => Worksheet.Name; set => Worksheet.Name = value; }
        public int DefaultColumnWidth { get => Worksheet.DefaultColumnWidth; set => Worksheet.DefaultColumnWidth = value; }

        /// <summary>
        /// The worksheet computes the used column count on each read, while ColumnCount is just the
        /// size of the column collection.
        /// </summary>
        public int UsedColumnCount => Worksheet.CalculateMaxUsedColumns();
        public int ColumnCount => Worksheet.Columns.Count;

        public ExcelColumnInfo GetColumn(int index) => new ExcelColumnInfo(Worksheet.Columns[index]);
        public IEnumerable<ExcelColumnInfo> Columns => Worksheet.Columns.Cast<ExcelColumn>().Select(column => new ExcelColumnInfo(column));

        public int RowCount => Worksheet.Rows.Count;

        public ExcelRowInfo GetRow(int index) => new ExcelRowInfo(Worksheet.Rows[index]);
        public IEnumerable<ExcelRowInfo> Rows => Worksheet.Rows.Cast<ExcelRow>().Select(row => new ExcelRowInfo(row));

        public ExcelCellInfo GetCell(int rowIndex, int columnIndex) => new ExcelCellInfo(Worksheet.Cells[rowIndex, columnIndex]);
        public ExcelCellInfo GetCell(string address) => new ExcelCellInfo(Worksheet.Cells[address]);
        public ExcelCellInfo this[int rowIndex, int columnIndex] => GetCell(rowIndex, columnIndex);
        public ExcelCellInfo this[string address] => GetCell(address);
        public IEnumerable<ExcelCellInfo> Cells => Worksheet.Cells.Cast<ExcelCell>().Select(cell => new ExcelCellInfo(cell));

        public string GetValueAsString(int rowIndex, int columnIndex) => ExcelCellInfo.ParseString(Worksheet.Cells[rowIndex, columnIndex]);
        public int GetValueAsInteger(int rowIndex, int columnIndex) => ExcelCellInfo.ParseInteger(Worksheet.Cells[rowIndex, columnIndex]);
        public double GetValueAsDouble(int rowIndex, int columnIndex) => ExcelCellInfo.ParseDouble(Worksheet.Cells[rowIndex, columnIndex]);
        public System.DateTime GetValueAsDateTime(int rowIndex, int columnIndex) => ExcelCellInfo.ParseDateTime(Worksheet.Cells[rowIndex, columnIndex]);
        public string GetValueAsString(string address) => ExcelCellInfo.ParseString(Worksheet.Cells[address]);
        public int GetValueAsInteger(string address) => ExcelCellInfo.ParseInteger(Worksheet.Cells[address]);
        public double GetValueAsDouble(string address) => ExcelCellInfo.ParseDouble(Worksheet.Cells[address]);
        public System.DateTime GetValueAsDateTime(string address) => ExcelCellInfo.ParseDateTime(Worksheet.Cells[address]);

        public object GetValue(int rowIndex, int columnIndex) { return Worksheet.Cells[rowIndex, columnIndex].Value; }
        public void SetValue(int rowIndex, int columnIndex, object value) { Worksheet.Cells[rowIndex, columnIndex].Value = value; }

        public object GetValue(string address) { return Worksheet.Cells[address].Value; }
        public void SetValue(string address, object value) { Worksheet.Cells[address].Value = value; }

        /// <summary>
        /// Both methods ask the worksheet for its used range on every call. The range is a
        /// rectangle, so GetUsedCells can yield empty cells lying inside it in either mode.
        /// </summary>
        public ExcelCellRange GetUsedCellRange(bool ignoreEmptyCells) => new ExcelCellRange(Worksheet.GetUsedCellRange(ignoreEmptyCells));
        public IEnumerable<ExcelCellInfo> GetUsedCells(bool ignoreEmptyCells) =>
            Worksheet.GetUsedCellRange(ignoreEmptyCells).Cast<ExcelCell>().Select(cell => new ExcelCellInfo(cell));

        /// <summary>
        /// Forwards to the worksheet and returns its result unchanged.
        /// </summary>
        public int InsertDataTable(DataTable table, int startRow, int startColumn, bool columnHeaders) => Worksheet.InsertDataTable(table, startRow, startColumn, columnHeaders);

        /// <summary>
        /// Writes the headers starting at the top-left cell, row 0, column 0.
        /// </summary>
        public void SetHeaderValues(string[] values)
        {
            SetHeaderValues(0, 0, values);
        }

        /// <summary>
        /// Writes values left to right along one row and bolds each cell. For example, row 2, col 1
        /// and three values fill (2,1), (2,2) and (2,3). An empty array writes nothing, and a null
        /// array throws when the foreach starts.
        /// </summary>
        public void SetHeaderValues(int row, int col, string[] values)
        {
            foreach (var currValue in values)
            {
                Worksheet.Cells[row, col].Value = currValue;
                Worksheet.Cells[row, col].Style.Font.Weight = ExcelFont.BoldWeight;
                col++;
            }
        }

        public void AutoFitColumns(int length)
        {
            AutoFitColumns(0, length);
        }

        /// <summary>
        /// length is an exclusive end index, not a count: start 2 with length 5 autofits columns 2,
        /// 3 and 4. If length is not greater than start, nothing is fitted.
        /// </summary>
        public void AutoFitColumns(int start, int length)
        {
            for (var i = start; i < length; i++)
            {
                Worksheet.Columns[i].AutoFit();
            }
        }

        public void CopyToClipboard()
        {
            CopyToClipboard(DelimiterKind.Automatic);
        }

        /// <summary>
        /// Takes the used range including empty cells, so blank cells inside it still produce
        /// delimiters and every line has the same number of fields.
        /// </summary>
        public void CopyToClipboard(DelimiterKind delimiter)
        {
            var output = new System.Text.StringBuilder(65525);
            var cells = Worksheet.GetUsedCellRange(false);
            // The delimiter text for the chosen kind comes from ResModule.
            var strDelimiter = ResModule.GetSeparator(delimiter);
            WaitCursor.Show();
            for (var i = cells.FirstRowIndex; i <= cells.LastRowIndex; i++)
            {
                var rowOutput = new System.Text.StringBuilder(1024);
                for (var j = cells.FirstColumnIndex; j <= cells.LastColumnIndex; j++)
                {
                    // The first used column is written without a leading delimiter; every other column gets one
                    // before its value. A null value leaves just the delimiter.
                    if (j > cells.FirstColumnIndex)
                    {
                        rowOutput.Append(strDelimiter + cells[i, j].Value?.ToString());
                    }
                    else
                    {
                        // Append(object) writes nothing for null, so a row whose first cell is
                        // empty starts directly with the next delimiter.
                        rowOutput.Append(cells[i, j].Value);
                    }
                }

                // AppendLine ends every row with Environment.NewLine, the last row included.
                output.AppendLine(rowOutput.ToString());
            }

            // Clipboard.SetText, like other WinForms clipboard calls, needs a single-threaded
            // apartment thread.
            System.Windows.Forms.Clipboard.SetText(output.ToString());
        }

        internal ExcelWorksheetInfo(ExcelWorksheet worksheet) { Worksheet = worksheet; }
    }
}
