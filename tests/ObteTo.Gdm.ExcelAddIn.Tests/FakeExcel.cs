/*
 * Sheet stores cell values and comments in dictionaries keyed by 1-based (row, column). Proxy<T>
 * subclasses answer Excel interop calls by method name (get_/set_ accessors included) from that
 * state. Any other name throws NotSupportedException, which Invoke hands back so the caller sees
 * it thrown. BookProxy.Create, Sheet.Worksheet and Sheet.Cell are the ways in, and every range
 * reads and writes the same Sheet, so changes show up through any proxy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Microsoft.Office.Interop.Excel;

namespace ObteTo.Gdm.ExcelAddIn.Tests
{
    // A worksheet's cells for the add-in's code to read and write, as Excel would hand them over
    // through its interop interfaces (proxies, so they stand whatever else the interfaces declare).
    class Sheet
    {
        /// <summary>
        /// Null is never stored: the indexer removes the key instead, so UsedRange spans only cells
        /// that hold a value.
        /// </summary>
        public readonly Dictionary<(int, int), object> Values = new Dictionary<(int, int), object>();
        /// <summary>
        /// CommentsProxy numbers these texts from 1 in the dictionary's enumeration order.
        /// </summary>
        public readonly Dictionary<(int, int), string> Comments = new Dictionary<(int, int), string>();
        public Worksheet Worksheet;

        public Sheet()
        {
            // The Worksheet proxy is made once per Sheet, so get_Worksheet and SheetsProxy return
            // the same object.
            Worksheet = SheetProxy.Create(this);
        }

        public object this[int row, int column]
        {
            // A cell never set reads as null.
            get => Values.TryGetValue((row, column), out var v) ? v : null;
            set { if (value == null) Values.Remove((row, column)); else Values[(row, column)] = value; }
        }

        public Range Cell(int row, int column) => CellsProxy.Create(this, row, column, 1, 1);
    }

    /// <summary>
    /// Passing typeof(T) to the base constructor lets GetTransparentProxy be cast to the interop
    /// interface T.
    /// </summary>
    abstract class Proxy<T> : RealProxy
    {
        protected Proxy() : base(typeof(T)) { }

        public T Transparent => (T)GetTransparentProxy();

        protected abstract object Answer(string name, object[] args);

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            try
            {
                // The answer becomes the call's return value, with no out arguments.
                return new ReturnMessage(Answer(call.MethodName, call.Args), null, 0, call.LogicalCallContext, call);
            }
            catch (Exception e)
            {
                // A thrown exception is wrapped in the return message and rethrown at the caller
                // of the interface member.
                return new ReturnMessage(e, call);
            }
        }
    }

    class SheetProxy : Proxy<Worksheet>
    {
        readonly Sheet _Sheet;
        SheetProxy(Sheet sheet) { _Sheet = sheet; }
        public static Worksheet Create(Sheet sheet) => new SheetProxy(sheet).Transparent;

        protected override object Answer(string name, object[] args)
        {
            switch (name)
            {
                case "get_Name": return "Sheet1";
                // This is a single column of 1048576 rows starting at the top-left cell; get_Cells
                // below spans 16384 columns from the same corner.
                case "get_Rows": return CellsProxy.Create(_Sheet, 1, 1, 1048576, 1);
                case "get_Cells": return CellsProxy.Create(_Sheet, 1, 1, 1048576, 16384);
                case "get_Comments": return new CommentsProxy(_Sheet).Transparent;
                case "get_UsedRange":
                    // The bounds are the smallest and largest row and column among stored values.
                    // For values at (2,2) and (3,3) this gives top 2, left 2, and a 2-by-2 block.
                    int top = int.MaxValue, left = int.MaxValue, bottom = 0, right = 0;
                    foreach (var cell in _Sheet.Values.Keys)
                    {
                        top = Math.Min(top, cell.Item1); left = Math.Min(left, cell.Item2);
                        bottom = Math.Max(bottom, cell.Item1); right = Math.Max(right, cell.Item2);
                    }
                    // On an empty sheet bottom stays 0, so the range is the single top-left cell.
                    return bottom == 0 ? CellsProxy.Create(_Sheet, 1, 1, 1, 1) : CellsProxy.Create(_Sheet, top, left, bottom - top + 1, right - left + 1);
                // Only text literals are evaluated, as Excel gives them: without their quotes.
                case "Evaluate":
                    var text = Convert.ToString(args[0]);
                    // For "\"abc\"" this returns abc. A lone quote mark has length 1 and falls
                    // through to the exception.
                    if (text.Length > 1 && text.StartsWith("\"") && text.EndsWith("\"")) return text.Substring(1, text.Length - 2);
                    throw new NotSupportedException("Worksheet.Evaluate " + text);
                case "GetHashCode": return GetHashCode();
                case "Equals": return ReferenceEquals(this, args[0]);
            }
            throw new NotSupportedException("Worksheet." + name);
        }
    }

    // The sheet's cell comments (their text, as Excel numbers them from 1).
    class CommentsProxy : Proxy<Comments>
    {
        readonly Sheet _Sheet;
        public CommentsProxy(Sheet sheet) { _Sheet = sheet; }

        protected override object Answer(string name, object[] args)
        {
            // The list is rebuilt on every call, so it always reflects the current Comments
            // dictionary.
            var texts = new List<string>(_Sheet.Comments.Values);
            switch (name)
            {
                case "get_Count": return texts.Count;
                // The index is 1-based; an index out of range throws, and the caller receives that
                // exception.
                case "get_Item": return new CommentProxy(texts[Convert.ToInt32(args[0]) - 1]).Transparent;
            }
            throw new NotSupportedException("Comments." + name);
        }
    }

    class CommentProxy : Proxy<Comment>
    {
        readonly string _Text;
        public CommentProxy(string text) { _Text = text; }

        protected override object Answer(string name, object[] args)
        {
            if (name == "Text") return _Text;
            throw new NotSupportedException("Comment." + name);
        }
    }

    // Excel as it starts an add-in: no workbook open yet (no command bars either).
    class ExcelProxy : Proxy<Application>
    {
        protected override object Answer(string name, object[] args)
        {
            switch (name)
            {
                // The workbook collection reports a Count of 0 and answers nothing else.
                case "get_Workbooks": return new BooksProxy().Transparent;
                case "get_ActiveWorkbook":
                case "get_CommandBars": return null;
            }
            throw new NotSupportedException("Application." + name);
        }

        class BooksProxy : Proxy<Workbooks>
        {
            protected override object Answer(string name, object[] args)
                => name == "get_Count" ? 0 : throw new NotSupportedException("Workbooks." + name);
        }
    }

    // A chart sheet: Excel lists it among a workbook's sheets, but it is no worksheet.
    class ChartSheet { }

    // A workbook of sheets (worksheets, and chart sheets as they come).
    class BookProxy : Proxy<Workbook>
    {
        readonly object[] _Sheets;
        BookProxy(object[] sheets) { _Sheets = sheets; }
        public static Workbook Create(params object[] sheets) => new BookProxy(sheets).Transparent;

        protected override object Answer(string name, object[] args)
        {
            switch (name)
            {
                case "get_Worksheets":
                // Both names return every sheet, chart sheets included.
                case "get_Sheets": return new SheetsProxy(_Sheets).Transparent;
                case "get_FullName": return "Book1.xlsx";
            }
            throw new NotSupportedException("Workbook." + name);
        }
    }

    class SheetsProxy : Proxy<Sheets>
    {
        readonly object[] _Sheets;
        public SheetsProxy(object[] sheets) { _Sheets = sheets; }

        /// <summary>
        /// A Sheet is returned as its Worksheet proxy; anything else, such as a ChartSheet, is
        /// returned as itself rather than as a Worksheet.
        /// </summary>
        static object Item(object sheet) => sheet is Sheet s ? s.Worksheet : sheet;

        protected override object Answer(string name, object[] args)
        {
            switch (name)
            {
                case "get_Count": return _Sheets.Length;
                case "get_Item": return Item(_Sheets[Convert.ToInt32(args[0]) - 1]);
                case "GetEnumerator":
                    var list = new List<object>();
                    foreach (var s in _Sheets) list.Add(Item(s));
                    return list.GetEnumerator();
            }
            throw new NotSupportedException("Sheets." + name);
        }
    }

    // A block of cells: top-left row and column (1-based), rows and columns.
    class CellsProxy : Proxy<Range>
    {
        /// <summary>
        /// Kind decides how get_Item reads its arguments. Cells indexes within the block. Offset
        /// and Resize are the objects returned by get_Offset and get_Resize, whose indexer performs
        /// the move or resize.
        /// </summary>
        enum Kind { Cells, Offset, Resize }

        readonly Sheet _Sheet;
        readonly int _Row, _Column, _Rows, _Columns;
        readonly Kind _Kind;

        CellsProxy(Sheet sheet, int row, int column, int rows, int columns, Kind kind)
        {
            _Sheet = sheet; _Row = row; _Column = column; _Rows = rows; _Columns = columns; _Kind = kind;
        }

        public static Range Create(Sheet sheet, int row, int column, int rows, int columns)
            => new CellsProxy(sheet, row, column, rows, columns, Kind.Cells).Transparent;

        /// <summary>
        /// A null or Missing argument counts as 0, which is how an omitted column reaches get_Item.
        /// </summary>
        static int ToInt(object o) => o == null || o is System.Reflection.Missing ? 0 : Convert.ToInt32(o);

        protected override object Answer(string name, object[] args)
        {
            switch (name)
            {
                case "get_Item":
                {
                    // With a single argument the column is 0.
                    int r = ToInt(args[0]), c = args.Length > 1 ? ToInt(args[1]) : 0;
                    switch (_Kind)
                    {
                        // For a block at (2,3), Offset[1,0] gives a block of the same size at
                        // (3,3).
                        case Kind.Offset: return Create(_Sheet, _Row + r, _Column + c, _Rows, _Columns);
                        // With one argument only the row count changes and the columns are kept.
                        case Kind.Resize: return Create(_Sheet, _Row, _Column, r, args.Length > 1 ? c : _Columns);
                        // Indices are 1-based relative to the block: Item(2,3) on a block at (2,2)
                        // gives (3,4). A column of 0 counts as 1, so Item(r) picks row r of the
                        // first column.
                        default: return Create(_Sheet, _Row + r - 1, _Column + Math.Max(c, 1) - 1, 1, 1);
                    }
                }
                // The Offset object moves nothing until it is indexed.
                case "get_Offset": return new CellsProxy(_Sheet, _Row, _Column, _Rows, _Columns, Kind.Offset).Transparent;
                case "get_Resize": return new CellsProxy(_Sheet, _Row, _Column, _Rows, _Columns, Kind.Resize).Transparent;
                case "get_Cells": return Create(_Sheet, _Row, _Column, _Rows, _Columns);
                // Its rows or its columns, as far as their count goes.
                case "get_Rows": return Create(_Sheet, _Row, _Column, _Rows, 1);
                case "get_Columns": return Create(_Sheet, _Row, _Column, 1, _Columns);
                case "get_Row": return _Row;
                case "get_Column": return _Column;
                case "get_Count": return _Rows * _Columns;
                case "get_Worksheet": return _Sheet.Worksheet;
                case "get_Value2":
                    // A single cell gives its value directly; a larger block gives a zero-based
                    // two-dimensional array.
                    if (_Rows == 1 && _Columns == 1) return _Sheet[_Row, _Column];
                    var block = new object[_Rows, _Columns];
                    for (int i = 0; i < _Rows; i++)
                        for (int j = 0; j < _Columns; j++)
                            block[i, j] = _Sheet[_Row + i, _Column + j];
                    return block;
                case "set_Value2":
                    // The array's own size decides which cells are written. Its lower bounds are
                    // subtracted out, so a 1-based array lands at the block's top-left cell.
                    if (args[0] is object[,] values)
                    {
                        for (int i = 0; i < values.GetLength(0); i++)
                            for (int j = 0; j < values.GetLength(1); j++)
                                _Sheet[_Row + i, _Column + j] = values[i + values.GetLowerBound(0), j + values.GetLowerBound(1)];
                    }
                    else
                    {
                        // A single value fills every cell of the block; a null clears them,
                        // because the indexer removes null entries.
                        for (int i = 0; i < _Rows; i++)
                            for (int j = 0; j < _Columns; j++)
                                _Sheet[_Row + i, _Column + j] = args[0];
                    }
                    return null;
                // An empty cell reads as the empty string.
                case "get_Text": return Convert.ToString(_Sheet[_Row, _Column]);
                // No cell ever reports a formula, and Formula returns the stored value, so a
                // stored "=..." string comes back unchanged.
                case "get_HasFormula": return false;
                case "get_Formula": return _Sheet[_Row, _Column];
                case "ClearContents":
                case "Clear":
                    // Both Clear and ClearContents clear only values; comments are kept.
                    for (int i = 0; i < _Rows; i++)
                        for (int j = 0; j < _Columns; j++)
                            _Sheet[_Row + i, _Column + j] = null;
                    return null;
                // A range's Comment is always null, even for a cell with text in Comments; that
                // text can be read only through the worksheet's Comments.
                case "get_Comment": return null;
                case "set_WrapText":
                // Formatting setters are accepted and ignored.
                case "set_ColumnWidth": return null;
                case "AddComment":
                    // AddComment replaces any comment already on the cell.
                    _Sheet.Comments[(_Row, _Column)] = Convert.ToString(args[0]);
                    return null;
                case "ClearComments":
                    _Sheet.Comments.Remove((_Row, _Column));
                    return null;
                case "GetHashCode": return GetHashCode();
                case "Equals": return ReferenceEquals(this, args[0]);
            }
            throw new NotSupportedException("Range." + name);
        }
    }
}
