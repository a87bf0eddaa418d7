// Stand-in for GemBox.Spreadsheet: worksheets, rows, columns, cell ranges and cells held in memory.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace GemBox.Spreadsheet
{
    public class ExcelWorksheetCollection : IEnumerable
    {
        private readonly List<ExcelWorksheet> sheets = new List<ExcelWorksheet>();

        public int Count => sheets.Count;

        public ExcelWorksheet this[int index] => sheets[index];

        public ExcelWorksheet this[string name] => sheets.FirstOrDefault(ws => string.Equals(ws.Name, name, StringComparison.OrdinalIgnoreCase));

        public ExcelWorksheet Add(string name)
        {
            ExcelWorksheet.CheckName(name);
            if (this[name] != null)
                throw new ArgumentException("A worksheet named '" + name + "' already exists.", nameof(name));
            var ws = new ExcelWorksheet(this, name);
            sheets.Add(ws);
            return ws;
        }

        internal void Clear() { sheets.Clear(); }

        public IEnumerator GetEnumerator() => sheets.GetEnumerator();
    }

    public class ExcelWorksheet
    {
        internal const int MaxRows = 1048576;
        internal const int MaxColumns = 16384;
        private readonly ExcelWorksheetCollection parent;
        private string name;
        internal readonly Dictionary<long, ExcelCell> Allocated = new Dictionary<long, ExcelCell>();

        internal ExcelWorksheet(ExcelWorksheetCollection parent, string name)
        {
            this.parent = parent;
            this.name = name;
            Rows = new ExcelRowCollection(this);
            Columns = new ExcelColumnCollection(this);
            Cells = new CellRange(this, 0, 0, MaxRows - 1, MaxColumns - 1);
        }

        public string Name
        {
            get => name;
            set
            {
                CheckName(value);
                var other = parent[value];
                if (other != null && other != this)
                    throw new ArgumentException("A worksheet named '" + value + "' already exists.", nameof(value));
                name = value;
            }
        }

        /// <summary>Column width in 1/256 of a character's width.</summary>
        public int DefaultColumnWidth { get; set; } = 2340;

        public ExcelRowCollection Rows { get; }
        public ExcelColumnCollection Columns { get; }
        public CellRange Cells { get; }

        internal static void CheckName(string name)
        {
            if (string.IsNullOrEmpty(name) || name.Length > 31 || name.IndexOfAny(new[] { ':', '\\', '/', '?', '*', '[', ']' }) >= 0)
                throw new ArgumentException("Invalid worksheet name '" + name + "'.", nameof(name));
        }

        internal static long Key(int row, int column) => (long)row * MaxColumns + column;

        internal ExcelCell GetCell(int row, int column)
        {
            if (row < 0 || row >= MaxRows || column < 0 || column >= MaxColumns)
                throw new ArgumentOutOfRangeException(row < 0 || row >= MaxRows ? nameof(row) : nameof(column));
            var key = Key(row, column);
            if (!Allocated.TryGetValue(key, out var cell))
                Allocated[key] = cell = new ExcelCell(this, row, column);
            return cell;
        }

        internal IEnumerable<ExcelCell> AllocatedIn(int r1, int c1, int r2, int c2) =>
            Allocated.Values.Where(c => c.Row >= r1 && c.Row <= r2 && c.Column >= c1 && c.Column <= c2)
                .OrderBy(c => c.Row).ThenBy(c => c.Column);

        /// <summary>The number of columns up to the last column holding an allocated cell.</summary>
        public int CalculateMaxUsedColumns() => Allocated.Count == 0 ? 0 : Allocated.Values.Max(c => c.Column) + 1;

        /// <summary>The range from the first to the last used cell; A1 alone when no cell is used.</summary>
        public CellRange GetUsedCellRange(bool ignoreCellsWithoutValue)
        {
            var used = Allocated.Values.Where(c => !ignoreCellsWithoutValue || c.Value != null).ToList();
            if (used.Count == 0)
                return new CellRange(this, 0, 0, 0, 0);
            return new CellRange(this, used.Min(c => c.Row), used.Min(c => c.Column), used.Max(c => c.Row), used.Max(c => c.Column));
        }

        /// <summary>Writes the table from (startRow, startColumn), its column names first when asked; returns the number of rows written.</summary>
        public int InsertDataTable(DataTable dataTable, int startRow, int startColumn, bool columnHeaders)
        {
            var row = startRow;
            if (columnHeaders)
            {
                for (var i = 0; i < dataTable.Columns.Count; i++)
                    GetCell(row, startColumn + i).Value = dataTable.Columns[i].ColumnName;
                row++;
            }
            foreach (DataRow dr in dataTable.Rows)
            {
                for (var i = 0; i < dataTable.Columns.Count; i++)
                    GetCell(row, startColumn + i).Value = dr.IsNull(i) ? null : dr[i];
                row++;
            }
            return row - startRow;
        }
    }

    public class ExcelRowCollection : IEnumerable
    {
        private readonly ExcelWorksheet sheet;
        private readonly Dictionary<int, ExcelRow> rows = new Dictionary<int, ExcelRow>();

        internal ExcelRowCollection(ExcelWorksheet sheet) { this.sheet = sheet; }

        /// <summary>The number of rows up to the last one in use (with a cell or set directly).</summary>
        public int Count => Math.Max(rows.Count == 0 ? 0 : rows.Keys.Max() + 1, sheet.Allocated.Count == 0 ? 0 : sheet.Allocated.Values.Max(c => c.Row) + 1);

        public ExcelRow this[int index]
        {
            get
            {
                if (index < 0 || index >= ExcelWorksheet.MaxRows)
                    throw new ArgumentOutOfRangeException(nameof(index));
                if (!rows.TryGetValue(index, out var row))
                    rows[index] = row = new ExcelRow(sheet, index);
                return row;
            }
        }

        public IEnumerator GetEnumerator() => Enumerable.Range(0, Count).Select(i => this[i]).GetEnumerator();
    }

    public class ExcelColumnCollection : IEnumerable
    {
        private readonly ExcelWorksheet sheet;
        private readonly Dictionary<int, ExcelColumn> columns = new Dictionary<int, ExcelColumn>();

        internal ExcelColumnCollection(ExcelWorksheet sheet) { this.sheet = sheet; }

        /// <summary>The number of columns up to the last one in use (with a cell or set directly).</summary>
        public int Count => Math.Max(columns.Count == 0 ? 0 : columns.Keys.Max() + 1, sheet.CalculateMaxUsedColumns());

        public ExcelColumn this[int index]
        {
            get
            {
                if (index < 0 || index >= ExcelWorksheet.MaxColumns)
                    throw new ArgumentOutOfRangeException(nameof(index));
                if (!columns.TryGetValue(index, out var column))
                    columns[index] = column = new ExcelColumn(sheet, index);
                return column;
            }
        }

        public IEnumerator GetEnumerator() => Enumerable.Range(0, Count).Select(i => this[i]).GetEnumerator();
    }

    public class ExcelRow
    {
        private readonly ExcelWorksheet sheet;

        internal ExcelRow(ExcelWorksheet sheet, int index)
        {
            this.sheet = sheet;
            Index = index;
            Cells = new CellRange(sheet, index, 0, index, ExcelWorksheet.MaxColumns - 1);
        }

        public int Index { get; }

        /// <summary>Row height in 1/20 of a point.</summary>
        public int Height { get; set; } = 255;

        public CellStyle Style { get; } = new CellStyle();

        public CellRange Cells { get; }

        public IEnumerable<ExcelCell> AllocatedCells => sheet.AllocatedIn(Index, 0, Index, ExcelWorksheet.MaxColumns - 1);
    }

    public class ExcelColumn
    {
        private readonly ExcelWorksheet sheet;
        private int? width;

        internal ExcelColumn(ExcelWorksheet sheet, int index)
        {
            this.sheet = sheet;
            Index = index;
            Cells = new CellRange(sheet, 0, index, ExcelWorksheet.MaxRows - 1, index);
        }

        public int Index { get; }

        /// <summary>Column width in 1/256 of a character's width; the sheet's default until set.</summary>
        public int Width { get => width ?? sheet.DefaultColumnWidth; set => width = value; }

        public CellStyle Style { get; } = new CellStyle();

        public CellRange Cells { get; }

        /// <summary>Sets the width to the longest text of the column's cells, one character of margin.</summary>
        public void AutoFit()
        {
            // The new width is the longest ExcelFile.Format text in the column's allocated cells,
            // counted in characters, plus one, times 256. A longest text of "Total" gives (5 + 1)
            // * 256 = 1536, whatever the cell's font, weight or size. GemBox's AutoFit instead
            // measures how wide the text draws in the cells' fonts.
            var longest = sheet.AllocatedIn(0, Index, ExcelWorksheet.MaxRows - 1, Index)
                .Select(c => ExcelFile.Format(c.Value)?.Length ?? 0).DefaultIfEmpty(0).Max();
            Width = (longest + 1) * 256;
        }
    }

    /// <summary>A rectangle of cells; indexers are relative to its first cell, addresses ("B3") are of the sheet.</summary>
    public class CellRange : IEnumerable
    {
        internal readonly ExcelWorksheet Sheet;

        internal CellRange(ExcelWorksheet sheet, int firstRow, int firstColumn, int lastRow, int lastColumn)
        {
            Sheet = sheet;
            FirstRowIndex = firstRow;
            FirstColumnIndex = firstColumn;
            LastRowIndex = lastRow;
            LastColumnIndex = lastColumn;
        }

        public int FirstRowIndex { get; }
        public int FirstColumnIndex { get; }
        public int LastRowIndex { get; }
        public int LastColumnIndex { get; }
        public int Height => LastRowIndex - FirstRowIndex + 1;
        public int Width => LastColumnIndex - FirstColumnIndex + 1;
        public string StartPosition => CellAddress.Name(FirstRowIndex, FirstColumnIndex);
        public string EndPosition => CellAddress.Name(LastRowIndex, LastColumnIndex);

        public ExcelCell this[int relativeRow, int relativeColumn] => Sheet.GetCell(FirstRowIndex + relativeRow, FirstColumnIndex + relativeColumn);

        public ExcelCell this[int index] => this[index / Width, index % Width];

        public ExcelCell this[string address]
        {
            get
            {
                CellAddress.Parse(address, out var row, out var column);
                return Sheet.GetCell(row, column);
            }
        }

        /// <summary>The first cell's value.</summary>
        public object Value { get => this[0, 0].Value; set => this[0, 0].Value = value; }

        /// <summary>The first cell's formula.</summary>
        public string Formula { get => this[0, 0].Formula; set => this[0, 0].Formula = value; }

        /// <summary>Reads the first cell's style, writes the style of every cell of the range.</summary>
        public CellStyle Style
        {
            get
            {
                var cells = (long)Height * Width <= 1000000
                    ? (from r in Enumerable.Range(FirstRowIndex, Height) from c in Enumerable.Range(FirstColumnIndex, Width) select Sheet.GetCell(r, c))
                    : Sheet.AllocatedIn(FirstRowIndex, FirstColumnIndex, LastRowIndex, LastColumnIndex);
                return new CellStyle(cells.Select(c => c.Style).ToList());
            }
        }

        public IEnumerator GetEnumerator() => Sheet.AllocatedIn(FirstRowIndex, FirstColumnIndex, LastRowIndex, LastColumnIndex).ToList().GetEnumerator();
    }

    public class ExcelCell
    {
        internal ExcelCell(ExcelWorksheet sheet, int row, int column)
        {
            Row = row;
            Column = column;
        }

        internal int Row { get; }
        internal int Column { get; }

        public object Value { get; set; }
        public string Formula { get; set; }
        public CellStyle Style { get; } = new CellStyle();
    }

    internal static class CellAddress
    {
        public static string Name(int row, int column)
        {
            var letters = string.Empty;
            for (var c = column + 1; c > 0; c = (c - 1) / 26)
                letters = (char)('A' + (c - 1) % 26) + letters;
            return letters + (row + 1);
        }

        public static void Parse(string address, out int row, out int column)
        {
            var i = 0;
            column = 0;
            address = (address ?? string.Empty).Replace("$", "").ToUpperInvariant();
            while (i < address.Length && address[i] >= 'A' && address[i] <= 'Z')
                column = column * 26 + (address[i++] - 'A' + 1);
            if (i == 0 || i == address.Length || !int.TryParse(address.Substring(i), out row) || row < 1)
                throw new ArgumentException("Invalid cell address '" + address + "'.", nameof(address));
            row--;
            column--;
        }
    }
}
