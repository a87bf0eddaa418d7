/*
 * Splits delimited text into rows and columns, guessing the column separator when none is given.
 * Each constructor chains to the five-argument one, which stores the settings and calls
 * Reinitialize to split the data into rows once. Callers can then read cells through the indexers,
 * which split a row again on demand, or call Enumerate, which raises OnRow with each row's columns
 * until a handler cancels or Abort is called. DetectCsvSeparator is static and can be used alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Dialogs
{
    /// <summary>
    /// Signature for OnRow handlers; the event args carry one row's split columns and a Cancel
    /// flag.
    /// </summary>
    public delegate void OnTextToTableRowEventHandler(object sender, TextToTableRowEventArgs e);

    public class TextToTable
    {
        /// <summary>
        /// Raw input text; Reinitialize turns null into an empty string before splitting.
        /// </summary>
        private String _Data;
        /// <summary>
        /// Row strings built once by Reinitialize; columns are not stored and are split again on
        /// each access.
        /// </summary>
        private String[] _Rows;
        private String[] _RowDelimiters;
        private String[] _ColDelimiters;
        private readonly int _MaxCols;
        private readonly StringSplitOptions _Options;
        private bool _Abort;

        /// <summary>
        /// Columns of the row most recently read through the two-index indexer, kept together with
        /// _Row as a one-row cache.
        /// </summary>
        private String[] _Col;
        /// <summary>
        /// Row index that _Col belongs to; the constructor sets it to -1 so the first indexer call
        /// always splits.
        /// </summary>
        private int _Row;

        public static string DetectCsvSeparator(string data)
        {
            // Checks at most 100 lines and tries semicolon, comma, pipe, colon and tab, in that
            // order.
            return DetectCsvSeparator(new System.IO.StringReader(data), 100, new char[] { ';', ',', '|', ':', '\t' });
        }
        public static string DetectCsvSeparator(string data, int rowCount, IList<char> separators)
        {
            return DetectCsvSeparator(new System.IO.StringReader(data), rowCount, separators);
        }
        /// <summary>
        /// Counts each candidate character outside quoted fields and returns the most frequent one
        /// as a string. For example, "a;b,c\nd;e" counts ';' twice and ',' once, so it returns ";".
        /// A tie goes to the earlier candidate, because IndexOf returns the first match. If no
        /// candidate appears, it returns string.Empty.
        /// </summary>
        public static string DetectCsvSeparator(System.IO.TextReader reader, int rowCount, IList<char> separators)
        {
            IList<int> csvSeparators = new int[separators.Count];

            int row = 0;
            bool quoted = false;
            bool firstChar = true;
            int c;

            // rowCount limits the newlines counted outside quotes, not the characters read; a
            // newline inside quotes does not end a row.
            while (row < rowCount)
            {
                switch (c = reader.Read())
                {
                    // End of input forces the loop to stop, even when fewer than rowCount rows
                    // were read.
                    case -1:
                        row = rowCount;
                        break;
                    // A quote opens a quoted field only as the field's first character. Inside
                    // quotes, a doubled quote is consumed as one literal quote, and a single quote
                    // closes the field.
                    case 34:
                        if (quoted)
                        {
                            if (reader.Peek() != 34) // '"'
                                quoted = false;
                            else
                                reader.Read();
                        }
                        else if (firstChar)
                            quoted = true;

                        firstChar = false;
                        break;
                    case 10: // '\n'
                        if (!quoted)
                        {
                            ++row;
                            firstChar = true;
                            continue;
                        }

                        firstChar = false;
                        break;
                    default:
                        if (!quoted)
                        {
                            // A separator outside quotes is counted and starts a new field, so a
                            // quote right after it can open quoting.
                            int sepchi = separators.IndexOf((char)c);
                            if (sepchi != -1)
                            {
                                ++csvSeparators[sepchi];
                                firstChar = true;
                                break;
                            }
                        }

                        if (firstChar)
                            firstChar = false;

                        break;
                }
            }

            // The index of the highest count maps back to the matching entry in separators.
            int max = csvSeparators.Max();
            return max == 0 ? string.Empty : separators[csvSeparators.IndexOf(max)].ToString();
        }

        /// <summary>
        /// Created on the first add; List allows the same handler twice and Remove drops only one
        /// copy.
        /// </summary>
        private List<OnTextToTableRowEventHandler> e_OnRowLst;
        public event OnTextToTableRowEventHandler OnRow
        {
            add
            {
                (e_OnRowLst ?? (e_OnRowLst = new List<OnTextToTableRowEventHandler>())).Add(value);
            }
            remove
            {
                if (e_OnRowLst != null)
                    e_OnRowLst.Remove(value);
            }
        }

        /// <summary>
        /// Calls handlers in the order they were added and skips null entries. It does nothing if
        /// no handler was ever added.
        /// </summary>
        protected internal void RaiseOnRow(object sender, TextToTableRowEventArgs e)
        {
            if (e_OnRowLst != null)
                e_OnRowLst.ForEach(delegate(OnTextToTableRowEventHandler h)
                {
                    if (h != null)
                        h(sender, e);
                });
        }
        /// <summary>
        /// Sets a flag that Enumerate checks after each row, then pumps pending window messages.
        /// </summary>
        public void Abort()
        {
            _Abort = true;
            Application.DoEvents();
        }
        /// <summary>
        /// Walks the rows in order and skips empty ones. Each row is split into columns and raised
        /// as OnRow. A handler stops the walk by setting Cancel, and Abort stops it after the
        /// current row.
        /// </summary>
        public void Enumerate()
        {
            // Clears any earlier Abort so that each run starts fresh.
            _Abort = false;

            // With _MaxCols at 0, every non-empty row is raised whatever its column count.
            if (_MaxCols == 0)
            {
                for (int ix = 0; ix < _Rows.Length; ix++)
                {
                    if (!string.IsNullOrEmpty(_Rows[ix]))
                    {
                        TextToTableRowEventArgs e = new TextToTableRowEventArgs(_Rows[ix].Split(_ColDelimiters, _Options));
                        RaiseOnRow(this, e);
                        if (e.Cancel)
                            break;
                    }

                    if (_Abort)
                        break;
                }
            }
            else
            {
                for (int ix = 0; ix < _Rows.Length; ix++)
                {

                    if (!string.IsNullOrEmpty(_Rows[ix]))
                    {
                        TextToTableRowEventArgs e = new TextToTableRowEventArgs(_Rows[ix].Split(_ColDelimiters, _Options));
                        // Only rows with exactly _MaxCols columns are raised. For example, with
                        // _MaxCols = 3, "a;b" is skipped and "a;b;c" is raised.
                        if (e.Columns.Length == _MaxCols)
                            RaiseOnRow(this, e);

                        if (e.Cancel)
                            break;
                    }

                    if (_Abort)
                        break;
                }
            }
        }

        #region Properties
        
        /// <summary>
        /// Column delimiter characters
        /// </summary>
        public string[] ColDelimiters
        {
            get { return _ColDelimiters; }
        }
        /// <summary>
        /// Row delimiter characters
        /// </summary>
        public string[] RowDelimiters
        {
            get { return _RowDelimiters; }
        }
        /// <summary>
        /// Maximum number of columns
        /// or '0', if umlimited
        /// </summary>
        public int MaxCols
        {
            get { return _MaxCols; }
        }
        /// <summary>
        /// Number of columns
        /// </summary>
        public int Cols
        {
            // Counts the columns of the first row only, and returns 0 when that row is empty.
            get
            {
                if (string.IsNullOrEmpty(_Rows[0]))
                    return 0;

                return _Rows[0].Split(_ColDelimiters, _Options).Length;
            }
        }
        public StringSplitOptions Options
        {
            get { return _Options; }
        }
        /// <summary>
        /// Get the number of columns parsed from the specified row
        /// </summary>
        public int ColsInRow(int row)
        {
            // Returns 0 for an index outside 0 to Rows-1 and for an empty row, rather than
            // throwing.
            return row.IsBetween(0, _Rows.Length - 1) && !string.IsNullOrEmpty(_Rows[row]) ? _Rows[row].Split(_ColDelimiters, _Options).Length : 0;
        }
        /// <summary>
        /// Get column values of the specified row
        /// </summary>
        public String[] GetRowValues(int row)
        {
            // Splits the row again on every call, with no range check.
            return _Rows[row].Split(_ColDelimiters, _Options);
        }
        /// <summary>
        /// Number of rows
        /// </summary>
        public int Rows
        {
            get { return _Rows.Length; }
        }
        /// <summary>
        /// Data source
        /// </summary>
        public string Data
        {
            get { return _Data; }
        }
        /// <summary>
        /// Get the specified row string
        /// </summary>
        public String this[int row]
        {
            get { return _Rows[row]; }
        }
        /// <summary>
        /// Get the specified column, in the specified row
        /// </summary>
        public string this[int row, int col]
        {
            // Reuses the cached split when the same row is read again. For example, [2,0] then
            // [2,1] splits row 2 once, and [3,0] then replaces the cache.
            get
            {
                if (_Row == row)
                    return _Col[col];

                _Col = GetRowValues(row);
                _Row = row;
                return _Col[col];
            }
        }

        #endregion
        /// <summary>
        /// Replaces null delimiters with empty arrays and null data with an empty string, then
        /// rebuilds _Rows. The column cache is not reset here.
        /// </summary>
        protected internal void Reinitialize()
        {
            if (_RowDelimiters == null)
                _RowDelimiters = new string[0];

            if (_ColDelimiters == null)
                _ColDelimiters = new string[0];

            if (_Data == null)
                _Data = string.Empty;

            // When separators overlap at one position, String.Split uses the first one in the
            // array. The defaults list "\r\n" before "\r" and "\n", so a CRLF gives one break and
            // not an extra empty row.
            _Rows = _Data.Split(_RowDelimiters, _Options);
        }
        #region C'Tors
        /// <summary>
        /// Overloads without a column delimiter pass the result of DetectCsvSeparator(data) as the
        /// only column delimiter.
        /// </summary>
        public TextToTable(String data)
            : this(data, new[] { "\r\n", "\r", "\n" }, new[] { DetectCsvSeparator(data) }, 0, StringSplitOptions.None)
        {
        }
        public TextToTable(String data, StringSplitOptions options)
            : this(data, new[] { "\r\n", "\r", "\n" }, new[] { DetectCsvSeparator(data) }, 0, options)
        {
        }
        public TextToTable(String data, int maxCols)
            : this(data, new[] { "\r\n", "\r", "\n" }, new[] { DetectCsvSeparator(data) }, maxCols, StringSplitOptions.None)
        {
        }
        public TextToTable(String data, int maxCols, StringSplitOptions options)
            : this(data, new[] { "\r\n", "\r", "\n" }, new[] { DetectCsvSeparator(data) }, maxCols, options)
        {
        }
        public TextToTable(String data, String colDelimiter)
            : this(data, new[] { "\r\n", "\r", "\n" }, new[] { colDelimiter }, 0, StringSplitOptions.None)
        {
        }
        public TextToTable(String data, String colDelimiter, StringSplitOptions options)
            : this(data, new[] { "\r\n", "\r", "\n" }, new[] { colDelimiter }, 0, options)
        {
        }
        public TextToTable(String data, String colDelimiter, int maxCols)
            : this(data, new[] { "\r\n", "\r", "\n" }, new[] { colDelimiter }, maxCols, StringSplitOptions.None)
        {
        }
        public TextToTable(String data, String colDelimiter, int maxCols, StringSplitOptions options)
            : this(data, new[] { "\r\n", "\r", "\n" }, new[] { colDelimiter }, maxCols, options)
        {
        }
        /// <summary>
        /// The single-string row and column delimiters are wrapped into one-element arrays by the
        /// overload this chains to.
        /// </summary>
        public TextToTable(String data, String rowDelimiter, String colDelimiter)
            : this(data, rowDelimiter, colDelimiter, 0, StringSplitOptions.None)
        {
        }
        public TextToTable(String data, String rowDelimiter, String colDelimiter, int maxCols)
            : this(data, rowDelimiter, colDelimiter, maxCols, StringSplitOptions.None)
        {
        }
        public TextToTable(String data, String rowDelimiter, String colDelimiter, StringSplitOptions options)
            : this(data, rowDelimiter, colDelimiter, 0, options)
        {
        }
        public TextToTable(String data, String rowDelimiter, String colDelimiter, int maxCols, StringSplitOptions options)
            : this(data, new[] { rowDelimiter }, new[] { colDelimiter }, maxCols, options)
        {
        }
        public TextToTable(String data, String[] rowDelimiters, String[] colDelimiters)
            : this(data, rowDelimiters, colDelimiters, 0, StringSplitOptions.None)
        {
        }
        public TextToTable(String data, String[] rowDelimiters, String[] colDelimiters, int maxCols)
            : this(data, rowDelimiters, colDelimiters, maxCols, StringSplitOptions.None)
        {
        }
        public TextToTable(String data, String[] rowDelimiters, String[] colDelimiters, StringSplitOptions options)
            : this(data, rowDelimiters, colDelimiters, 0, options)
        {
        }
        /// <summary>
        /// The constructor that every other overload chains to. The rows are split here, so
        /// delimiters and options cannot change afterwards.
        /// </summary>
        public TextToTable(String data, String[] rowDelimiters, String[] colDelimiters, int maxCols, StringSplitOptions options)
        {
            _Data = data;
            _RowDelimiters = rowDelimiters;
            _ColDelimiters = colDelimiters;
            _Options = options;
            _MaxCols = maxCols;
            _Row = -1;

            Reinitialize();
        }

        #endregion
    }

    /// <summary>
    /// Carries one row's split columns to OnRow handlers. Setting the inherited Cancel flag stops
    /// Enumerate.
    /// </summary>
    public class TextToTableRowEventArgs : CancelableEventArgs
    {
        private readonly String[] _Columns;

        public String[] Columns
        {
            get { return _Columns; }
        }

        public TextToTableRowEventArgs(String[] columns)
        {
            _Columns = columns;
        }
    }
}
