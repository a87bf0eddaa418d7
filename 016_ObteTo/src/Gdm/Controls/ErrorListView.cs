/*
 * Hosts a list of error, warning, message and log entries in a virtual-mode DataGridView, with a
 * toolbar above it holding per-kind toggle buttons, a category combo box, a word filter box and
 * copy and clear buttons. All entries live in _List. _ViewIndexes maps each visible grid row to a
 * position in _List, and the grid pulls cell text through CellValueNeeded and paints kind icons in
 * CellPainting. ArrangeIndexes rebuilds the view from scratch, while UpdateIndexes only appends
 * newly added entries. Four counters feed the toolbar captions and button visibility. The combo
 * box keeps its all-categories entry at index 0, and the removal paths zero DataGrid.RowCount
 * before they shrink _List.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.Versioning;
using System.Windows.Forms;
using Ixbetia.WinAGL;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using System.Text.RegularExpressions;
using System.Collections;
using Ixbetia.WinACL;


namespace ObteTo.Gdm.Controls
{
	/// <summary>
	/// Kinds are handled throughout in four groups: Error, Stopped, Failed and Exception count as
	/// errors; Warning, Restricted and Shield as warnings; Information, Success, Running and Paused
	/// as messages; Log and Debug as logs. The counters, the toggle-button filters and the
	/// ItemComparer-free filtering code all repeat this grouping, so a new ErrorKind must be added
	/// to every switch and mask to be counted, shown and given an icon.
	/// </summary>
	public class ErrorListView : UserControl
    {
        /// <summary>
        /// A value type, so each assignment, list read or method argument works on its own copy.
        /// Modifying _List[i].Kind in place is not possible, which is why the removal loops read an
        /// item, decide, and then call RemoveAt.
        /// </summary>
        public struct ErrorItem
        {
	        private string _Key;
	        private ErrorKind _Kind;
	        private string _Description;
	        private string _Source;
	        private string _Category;
	        /// <summary>
	        /// A Line or Column below zero is shown as an empty cell in the grid. Items built
	        /// through the -1 constructor path end up with the parsed number or 0, and 0 is
	        /// displayed.
	        /// </summary>
	        private int _Line;
	        private int _Column;
	        /// <summary>
	        /// Builds the copy through the property setters rather than the fields. The Kind and
	        /// Category rules are therefore applied again, so an out-of-range kind or an "All
	        /// Categories" category stored by CopyFrom is normalised in the clone.
	        /// </summary>
	        public ErrorItem Clone()
            {
                ErrorItem item = default(ErrorItem);
                item.Key = _Key;
                item.Kind = _Kind;
                item.Description = _Description;
                item.Source = _Source;
                item.Category = _Category;
                item.Line = _Line;
                item.Column = _Column;
                return item;
            }

            /// <summary>
            /// Assigns the backing fields directly from the source's properties, bypassing the Kind
            /// and Category setters; values are taken exactly as the source returns them.
            /// </summary>
            public void CopyFrom(ErrorItem item)
            {
                _Key = item.Key;
                _Kind = item.Kind;
                _Description = item.Description;
                _Source = item.Source;
                _Category = item.Category;
                _Line = item.Line;
                _Column = item.Column;
            }

            /// <summary>
            /// The ref parameter is required because ErrorItem is a struct: without it, CopyFrom
            /// would fill a temporary copy and the caller's variable would stay unchanged.
            /// </summary>
            public void CopyTo(ref ErrorItem item)
            {
                item.CopyFrom(this);
            }

            public string Key
	        {
		        set
		        {
			        _Key = value;
		        }
		        get
		        {
			        return _Key;
		        }
	        }

	        /// <summary>
	        /// Every kind in the four groups is stored unchanged, and any other value becomes
	        /// Information. ErrorKind is combined with | and &amp; elsewhere, so a mixed value such
	        /// as Error | Warning matches no case and is stored as Information. Every stored kind
	        /// therefore falls into exactly one counter group and has an entry in the Images table.
	        /// </summary>
	        public ErrorKind Kind
	        {
		        set
		        {
			        switch (value)
			        {
				        case ErrorKind.Error:
				        case ErrorKind.Stopped:
				        case ErrorKind.Failed:
				        case ErrorKind.Exception:
					        _Kind = value;
					        break;
				        case ErrorKind.Warning:
				        case ErrorKind.Restricted:
				        case ErrorKind.Shield:
					        _Kind = value;
					        break;
				        case ErrorKind.Information:
				        case ErrorKind.Success:
				        case ErrorKind.Running:
				        case ErrorKind.Paused:
					        _Kind = value;
					        break;
				        case ErrorKind.Log:
				        case ErrorKind.Debug:
					        _Kind = value;
					        break;
				        default:
					        _Kind = ErrorKind.Information;
					        break;
			        }
		        }
		        get
		        {
			        return _Kind;
		        }
	        }

	        public int Line
	        {
		        set
		        {
			        _Line = value;
		        }
		        get
		        {
			        return _Line;
		        }
	        }

	        public int Column
	        {
		        set
		        {
			        _Column = value;
		        }
		        get
		        {
			        return _Column;
		        }
	        }

	        public string Description
	        {
		        set
		        {
			        _Description = value;
		        }
		        get
		        {
			        return _Description;
		        }
	        }

	        public string Source
	        {
		        set
		        {
			        _Source = value;
		        }
		        get
		        {
			        return _Source;
		        }
	        }

	        /// <summary>
	        /// Returns the category, which is null for items that have none or were given the
	        /// all-categories text.
	        /// </summary>
	        public override string ToString()
	        {
		        return Category;
	        }

	        /// <summary>
	        /// The all-categories text is the label of the combo box's index-0 entry. Mapping it to
	        /// null means no item can carry it as a real category. For example, " all categories "
	        /// is trimmed, matches case-insensitively and is stored as null, so AddCategories never
	        /// adds a second copy of that entry.
	        /// </summary>
	        public string Category
	        {
		        set
		        {
			        var str = value;
			        if (string.Compare(Strings.Trim(str), EL_ALLCATEGORIES, StringComparison.OrdinalIgnoreCase) == 0)
			        {
				        str = null;
			        }
			        _Category = str;
		        }
		        get
		        {
			        return _Category;
		        }
	        }

	        /// <summary>
	        /// Shared by every ErrorItem and created on first use from a pattern loaded from
	        /// resources, so the resource is read at most once unless the field is reset.
	        /// </summary>
	        private static Regex _LineParser = null;

	        private static Regex LineParser
	        {
		        get
		        {
			        if (_LineParser != null)
				        return _LineParser;
			        _LineParser = new Regex(ResModule.LoadResString("REGEX_LINENUMBER"), RegexOptions.IgnoreCase);
			        return _LineParser;
		        }
	        }

	        public static int GetLineNumber(string text, int @default = 0)
	        {
		        if (string.IsNullOrEmpty(text))
			        return @default;
		        if (@default != 0)
			        return @default;
		        var match = LineParser.Match(text);
		        if (!match.Success)
			        return @default;
		        return CoreGlobals.ParseInteger(match.Groups["value"], 0);
	        }

	        private static Regex _ColumnParser = null;

	        private static Regex ColumnParser
	        {
		        get
		        {
			        if (_ColumnParser != null)
				        return _ColumnParser;
			        _ColumnParser = new Regex(ResModule.LoadResString("REGEX_COLUMNNUMBER"), RegexOptions.IgnoreCase);
			        return _ColumnParser;
		        }
	        }

	        /// <summary>
	        /// Works the same way as GetLineNumber but uses the column pattern; the main
	        /// constructor calls it only when it receives a column of -1.
	        /// </summary>
	        public static int GetColumnNumber(string text, int @default = 0)
	        {
		        if (string.IsNullOrEmpty(text))
			        return @default;
		        if (@default != 0)
			        return @default;
		        var match = ColumnParser.Match(text);
		        if (!match.Success)
			        return @default;
		        return CoreGlobals.ParseInteger(match.Groups["value"], 0);
	        }

	        /// <summary>
	        /// Every shorter constructor forwards, filling in a null key, source or category, until
	        /// the seven-argument constructor runs. For example, ErrorItem("x", kind) reaches it
	        /// with key null, line -1, column -1, source null and category null, so line and column
	        /// are parsed from "x".
	        /// </summary>
	        public ErrorItem(string description, ErrorKind kind)
            : this(description, default(string), kind)
            {
            }

            public ErrorItem(string description, int line, int column, ErrorKind kind)
            : this(description, line, column, default(string), kind)
            {
            }

            public ErrorItem(string description, string category, ErrorKind kind)
            : this(null, description, category, kind)
            {
            }

            public ErrorItem(string description, int line, int column, string category, ErrorKind kind)
            : this(null, description, line, column, category, kind)
            {
            }

            public ErrorItem(string key, string description, string category, ErrorKind kind)
            : this(key, description, default(string), category, kind)
            {
            }

            public ErrorItem(string key, string description, int line, int column, string category, ErrorKind kind)
            : this(key, description, line, column, default(string), category, kind)
            {
            }

            /// <summary>
            /// Passes -1 for both line and column, which makes the main constructor parse them out
            /// of the description.
            /// </summary>
            public ErrorItem(string key, string description, string source, string category, ErrorKind kind)
            : this(key, description, -1, -1, source, category, kind)
            {
            }

            /// <summary>
            /// Copies through the main constructor, so an item whose Line or Column is still -1 has
            /// it parsed again from its description.
            /// </summary>
            public ErrorItem(ErrorItem item)
            : this(item.Key, item.Description, item.Line, item.Column, item.Source, item.Category, item.Kind)
            {
            }

            /// <summary>
            /// Only the value -1 triggers parsing; any other line or column, including 0 or other
            /// negatives, is kept as given. Kind is assigned last, through its setter, so an
            /// unknown kind becomes Information.
            /// </summary>
            public ErrorItem(string key, string description, int line, int column, string source, string category, ErrorKind kind)
            {
                // A struct constructor must assign every field before property setters can be
                // called on this; resetting to default satisfies that rule.
                this = default(ErrorItem);
                if (line == -1)
                {
                    line = GetLineNumber(description);
                }
                if (column == -1)
                {
                    column = GetColumnNumber(description);
                }
                Key = key;
                Description = description;
                Source = source;
                Category = category;
                Line = line;
                Column = column;
                Kind = kind;
            }
        }

        /// <summary>
        /// One handler serves the four kind toggles, the category combo's SelectedIndexChanged, and
        /// the clear and copy buttons. Senders are matched by reference. Any other sender falls
        /// through to the final test and does nothing.
        /// </summary>
        private void tbErrors_Click(object sender, EventArgs e)
        {
            if (sender.Equals(tbErrors) || sender.Equals(tbWarnings) || sender.Equals(tbMessages) ||
                sender.Equals(tbLogs))
            {
                // The toggles use CheckOnClick, so Checked has already been flipped when Click
                // fires, and ArrangeIndexes reads the new state through GetViewKind. Layout is
                // suspended around the rebuild because it changes toolbar item state.
                tsCmds.SuspendLayout();
                ArrangeIndexes();
                tsCmds.ResumeLayout();
                return;
            }
            if (sender.Equals(tbCategory))
            {
                tsCmds.SuspendLayout();
                ArrangeIndexes();
                tsCmds.ResumeLayout();
                return;
            }
            if (sender.Equals(tbClearAll))
            {
                Clear();
                return;
            }
            if (!sender.Equals(tbCopy))
                return;
            CopyToClipboard();
        }

        /// <summary>
        /// The master store, in insertion order. _ViewIndexes and ItemComparer hold positions into
        /// it, so any removal must be followed by a rebuild of the view.
        /// </summary>
        private readonly List<ErrorItem> _List = new List<ErrorItem>(30);
        /// <summary>
        /// Holds one sort state per grid column, in column order: icon or kind, description, line,
        /// column, source, category. ItemComparer interprets the entries by this position, so the
        /// count must stay equal to the six columns created in InitializeControls.
        /// </summary>
        private readonly List<SortOrder> _Sortings = new List<SortOrder>()
        {
	        SortOrder.None,
	        SortOrder.None,
	        SortOrder.None,
	        SortOrder.None,
	        SortOrder.None,
	        SortOrder.None
        };
        /// <summary>
        /// Entry n is the _List position shown in grid row n. The list is replaced wholesale by
        /// ArrangeIndexes, which is why the field is not readonly, and it is appended to by
        /// UpdateIndexes.
        /// </summary>
        private List<int> _ViewIndexes = new List<int>(30);
        /// <summary>
        /// Per-group totals kept in step with _List. Additions recount the whole list, while
        /// removals decrement through UpdateStatistics; the values drive the button captions,
        /// ToggleButtons and the Has* properties.
        /// </summary>
        private int _MessageCount = 0;
        private int _WarningCount = 0;
        private int _ErrorCount = 0;
        private int _LogCount = 0;
        private Pen _BorderPen = null;
        private Image _HeaderImage = null;
        /// <summary>
        /// A bit set built from the EL_ flags below; each option property sets or clears its own
        /// bit and then shows or hides the toolbar items or grid columns it controls.
        /// </summary>
        private int _Options = EL_NONE;
        /// <summary>
        /// Right-button drag state: _DragBox is the no-drag zone around the press point, and
        /// _Dragging stops a second DoDragDrop during the same press.
        /// </summary>
        private bool _Dragging = false;
        private Rectangle _DragBox;
        private const int EL_NONE = 0b000000000;
        private const int EL_ENABLECATEGORIES = 0b000000001;
        private const int EL_SHOWCLEARALL = 0b000000010;
        private const int EL_SHOWCOPY = 0b000000100;
        private const int EL_SHOWLINEINFO = 0b000001000;
        private const int EL_ENABLEFILTERS = 0b000010000;
        /// <summary>
        /// Matched case-insensitively after trimming by ErrorItem.Category, and inserted at combo
        /// index 0 by InitializeControls and SelectCategory.
        /// </summary>
        private const string EL_ALLCATEGORIES = "All Categories";
        /// <summary>
        /// Column names are used to look up columns by name, so CellValueNeeded and the option
        /// properties do not depend on column order.
        /// </summary>
        private const string ELV_ICON = "ELV.ICON";
        private const string ELV_DESCRIPTION = "ELV.DESCRIPTION";
        private const string ELV_LINE = "ELV.LINE";
        private const string ELV_COLUMN = "ELV.COLUMN";
        private const string ELV_SOURCE = "ELV.SOURCE";
        private const string ELV_CATEGORY = "ELV.CATEGORY";
        private const string ELV_DETAILS = "ELV.DETAILS";

        /// <summary>
        /// Subscribers are kept in plain lists rather than delegate fields; see the custom add and
        /// remove accessors of the events.
        /// </summary>
        private List<ErrorListEventHandler> e_ItemDoubleClick;
        private List<EventHandler> e_ListChanged;

        private IContainer components;
        internal Panel pnlCmds;
        internal ToolStrip tsCmds;
        internal ToolStripSeparator tbCmdSep;
        internal ToolStripSeparator tbToggleSep;
        internal ToolStripLabel tbNoText;
        internal ToolStripButton tbErrors;
        internal ToolStripButton tbWarnings;
        internal ToolStripButton tbMessages;
        internal ToolStripButton tbLogs;
        internal ToolStripTextBox tbFilter;
        internal ToolStripComboBox tbCategory;
        internal ToolStripButton tbCopy;
        internal ToolStripButton tbClearAll;
        internal PictureBox pbClearFilter;
        internal DataGridView DataGrid;

        /// <summary>
        /// Adds error to list
        /// </summary>
        public void Add(string description, ErrorKind kind = ErrorKind.Information)
        {
	        // Every string overload funnels into AddItem and then into Add(ErrorItem), so all
	        // additions share the AddRange(IEnumerable<ErrorItem>) path. Overloads without a line
	        // and column use -1, which has the numbers parsed from the description.
	        this.AddItem(null, description, null, null, kind);
        }
        /// <summary>
        /// Adds error to list
        /// </summary>
        public void Add(string description, int line, int column, ErrorKind kind = ErrorKind.Information)
        {
	        AddItem(null, description, line, column, null, null, kind);
        }
        /// <summary>
        /// Adds error to list
        /// </summary>
        public void Add(string key, string description, ErrorKind kind = ErrorKind.Information)
        {
	        AddItem(key, description, null, null, kind);
        }
        /// <summary>
        /// Adds error to list
        /// </summary>
        public void Add(string key, string description, int line, int column, ErrorKind kind = ErrorKind.Information)
        {
	        AddItem(key, description, line, column, null, null, kind);
        }
        /// <summary>
        /// Adds error to list
        /// </summary>
        public void Add(string description, string source, string category, ErrorKind kind = ErrorKind.Information)
        {
	        AddItem(null, description, source, category, kind);
        }
        /// <summary>
        /// Adds error to list
        /// </summary>
        public void Add(string description, int line, int column, string source, string category, ErrorKind kind = ErrorKind.Information)
        {
	        AddItem(null, description, line, column, source, category, kind);
        }
		/// <summary>
        /// Adds error to list
        /// </summary>
		public void Add(string key, string description, string source, string category, ErrorKind kind = ErrorKind.Information)
        {
	        AddItem(key, description, source, category, kind);
        }
		/// <summary>
        /// Adds error to list
        /// </summary>
		public void Add(string key, string description, int line, int column, string source, string category, ErrorKind kind = ErrorKind.Information)
        {
	        AddItem(key, description, line, column, source, category, kind);
        }
        /// <summary>
        /// Adds error to list
        /// </summary>
        public void Add(Exception exception, ErrorKind kind = ErrorKind.Error)
        {
	        // With the default kind of Error the description is the exception's Message. Only the
	        // Exception kind switches to the full GetAllStackTraces text.
	        Add(null, exception, kind);
        }
        /// <summary>
        /// Adds error to list
        /// </summary>
        public void Add(Exception exception, int line, int column, ErrorKind kind = ErrorKind.Error)
        {
	        Add(null, exception, line, column, kind);
        }
        /// <summary>
        /// Adds error to list
        /// </summary>
        public void Add(string key, Exception exception, ErrorKind kind = ErrorKind.Error)
        {
	        // The two typed nulls select the (key, exception, source, category) overload, which
	        // passes -1 for line and column so they are parsed from the message.
	        Add(key, exception, default(string), default(string), kind);
        }
        /// <summary>
        /// Adds error to list
        /// </summary>
        public void Add(string key, Exception exception, int line, int column, ErrorKind kind = ErrorKind.Error)
        {
	        Add(key, exception, line, column, default(string), default(string), kind);
        }
        /// <summary>
        /// Adds error to list
        /// </summary>
        public void Add(Exception exception, string source, string category, ErrorKind kind = ErrorKind.Error)
        {
	        Add(default(string), exception, -1, -1, source, category, kind);
        }
        /// <summary>
        /// Adds error to list
        /// </summary>
        public void Add(Exception exception, int line, int column, string source, string category, ErrorKind kind = ErrorKind.Error)
        {
	        Add(null, exception, line, column, source, category, kind);
        }
		/// <summary>
        /// Adds error to list
        /// </summary>
        public void Add(string key, Exception exception, string source, string category, ErrorKind kind = ErrorKind.Error)
        {
	        Add(key, exception, -1, -1, source, category, kind);
        }
		/// <summary>
        /// Adds error to list
        /// </summary>
        public void Add(string key, Exception exception, int line, int column, string source, string category, ErrorKind kind = ErrorKind.Error)
        {
	        // The exception's own Source is used only when no source is passed. The chosen text
	        // becomes the description that line and column parsing reads when they are -1.
	        AddItem(key, (kind == ErrorKind.Exception) ? exception.GetAllStackTraces() : exception.Message,
		        line, column, source ?? exception.Source, category, kind);
        }

        private void AddItem(string key, string description, string source, string category, ErrorKind kind)
        {
	        // Passing -1 for both positions requests parsing from the description in the ErrorItem
	        // constructor.
	        AddItem(key, description, -1, -1, source, category, kind);
        }

        private void AddItem(string key, string description, int line, int column, string source, string category,
	        ErrorKind kind)
        {
	        Add(new ErrorItem(key, description, line, column, source, category, kind));
        }

        /// <summary>
        /// Adds error to list
        /// </summary>
        public void AddRange(IEnumerable<Exception> exceptions, ErrorKind kind = ErrorKind.Error)
        {
	        // Each exception becomes one item, with the same kind, source and category for all of
	        // them; a null sequence is ignored by the keyed overload.
	        AddRange(default(string), exceptions, default(string), default(string), kind);
        }
        /// <summary>
        /// Adds error to list
        /// </summary>
        public void AddRange(IEnumerable<Exception> exceptions, string source, string category,
	        ErrorKind kind = ErrorKind.Error)
        {
	        AddRange(default(string), exceptions, source, category, kind);
        }

        /// <summary>
        /// Adds error to list
        /// </summary>
        public void AddRange(string key, IEnumerable<Exception> exceptions, string source, string category,
	        ErrorKind kind = ErrorKind.Error)
        {
	        if (exceptions == null)
		        return;
	        // The query is lazy, so nothing is built until AddRange(IEnumerable<ErrorItem>)
	        // materialises it with AsArray. Kind Exception uses the full stack trace text, and any
	        // other kind uses the Message.
	        AddRange(from ex in exceptions
		        select new ErrorItem(key, (kind == ErrorKind.Exception) ? ex.GetAllStackTraces() : ex.Message,
			        -1, -1, source ?? ex.Source, category, kind));
        }

        /// <summary>
        /// Adds error to list
        /// </summary>
        public void AddRange(IEnumerable<string> descriptions, ErrorKind kind = ErrorKind.Error)
        {
	        AddRange(default(string), descriptions, default(string), default(string), kind);
        }

        /// <summary>
        /// Adds error to list
        /// </summary>
        public void AddRange(IEnumerable<string> descriptions, string source, string category,
	        ErrorKind kind = ErrorKind.Error)
        {
	        AddRange(default(string), descriptions, source, category, kind);
        }
        /// <summary>
        /// Adds error to list
        /// </summary>
        public void AddRange(string key, IEnumerable<string> descriptions, string source, string category,
	        ErrorKind kind = ErrorKind.Error)
        {
	        if (descriptions == null)
		        return;
	        // Each string becomes one description. The constructor used passes line and column as
	        // -1, so each item gets its own parsed position.
	        AddRange(from desc in descriptions
		        select new ErrorItem(key, desc, source, category, kind));
        }

        /// <summary>
        /// Adds error to list
        /// </summary>
        public void Add(string key, ErrorItem item, string source, string category)
        {
	        // Rebuilds the item under a new key. A non-null source or category replaces the item's
	        // own, while null keeps it; for example, category null leaves "IO" in place.
	        Add(new ErrorItem(key, item.Description, item.Line, item.Column,
		        source ?? item.Source, category ?? item.Category, item.Kind));
        }

        /// <summary>
        /// Adds error to list
        /// </summary>
        public void Add(string key, ErrorItem item)
        {
	        Add(new ErrorItem(key, item.Description, item.Line, item.Column, item.Source, item.Category, item.Kind));
        }

        /// <summary>
        /// Adds error to list
        /// </summary>
        public void Add(ErrorItem item)
        {
	        // A single item is wrapped in an array so it takes the same counting, category and
	        // view update path as a batch.
	        AddRange(new[] { item });
        }

        /// <summary>
        /// Adds error to list
        /// </summary>
        public void AddRange(string key, IEnumerable<ErrorItem> items, string source, string category)
        {
	        // Re-keys every item, with source and category overriding only where non-null. The
	        // items are built through the main constructor, so -1 lines or columns are parsed
	        // again.
	        AddRange(from item in items
		        select new ErrorItem(key, item.Description, item.Line, item.Column,
			        source ?? item.Source, category ?? item.Category, item.Kind));
        }

        /// <summary>
        /// Adds error to list
        /// </summary>
        public void AddRange(string key, IEnumerable<ErrorItem> items)
        {
	        AddRange(from item in items
		        select new ErrorItem(key, item.Description, item.Line, item.Column, item.Source, item.Category,
			        item.Kind));
        }

        /// <summary>
        /// Adds error to list
        /// </summary>
        public void AddRange(IEnumerable<ErrorItem> items)
        {
	        // A null or empty batch leaves the list, counters and view untouched and raises no
	        // ListChanged.
	        if (items == null)
		        return;
	        // Materialised once, because the same items are appended to _List and then walked
	        // again by UpdateIndexes.
	        var errors = items.AsArray();
	        if (errors.Length < 1)
		        return;
	        _List.AddRange(errors);
	        tsCmds.SuspendLayout();
	        // The counters are reset here, then counted again over the whole list.
	        ClearStatistics(false);
	        // Recounting the whole of _List also calls AddCategories over every item, so the combo
	        // box ends up listing the categories of all entries and not only the new ones.
	        UpdateStatistics(_List);
	        // Must run after _List.AddRange: UpdateIndexes works out the new items' positions from
	        // _List.Count minus the batch length.
	        UpdateIndexes(errors);
	        tsCmds.ResumeLayout();
        }

        /// <summary>
        /// Selects the specified category.
        /// </summary>
        public void SelectCategory(string category)
        {
	        // Blank input means all categories. A name not in the combo box, or one already
	        // selected, returns without rebuilding.
	        tsCmds.SuspendLayout();
	        if (!string.IsNullOrWhiteSpace(category))
	        {
		        // Looked up case-insensitively through ItemData.IndexOfItem, which returns a
		        // negative index when absent.
		        var index = ItemData.IndexOfItem(tbCategory.Items, category, true);
		        if ((index < 0) || (tbCategory.SelectedIndex == index))
		        {
			        tsCmds.ResumeLayout();
			        return;
		        }
		        // Changing SelectedIndex also raises SelectedIndexChanged, which is wired to
		        // tbErrors_Click and rebuilds the view there; the explicit ArrangeIndexes follows
		        // in either case.
		        SelectCategory(index);
		        ArrangeIndexes();
	        }
	        else if (tbCategory.SelectedIndex != 0)
	        {
		        // Falls back to index 0, the all-categories entry, only when something else was
		        // selected.
		        SelectCategory(0);
		        ArrangeIndexes();
	        }
	        tsCmds.ResumeLayout();
        }

        /// <summary>
        /// Keeps the index-0 invariant: an empty combo box gets the all-categories entry back and
        /// index 0 selected. An index rejected by IsIndexValid also becomes 0, and the selection is
        /// written only when it differs, so no redundant change event fires.
        /// </summary>
        private void SelectCategory(int index)
        {
	        if (tbCategory.Items.Count == 0)
	        {
		        index = 0;
		        tbCategory.Items.Add(EL_ALLCATEGORIES);
	        }
	        else if (!tbCategory.Items.IsIndexValid(index))
	        {
		        index = 0;
	        }
	        if (tbCategory.SelectedIndex != index)
	        {
		        tbCategory.SelectedIndex = index;
	        }
        }

        /// <summary>
        /// ErrorKind.All, or a removal that empties the list, goes through Clear(). Otherwise the
        /// matching items are dropped, their counters are decremented, the combo box is trimmed to
        /// the categories still used and the view is rebuilt.
        /// </summary>
        public void Remove(ErrorKind kind)
        {
	        using (new WaitCursor())
	        {
		        if (kind != ErrorKind.All)
		        {
			        // The grid is emptied first because it is in virtual mode: while _List
			        // shrinks, the old _ViewIndexes point past or into the wrong entries, and a
			        // repaint would read them in CellValueNeeded.
			        DataGrid.RowCount = default(int);
			        var remainingCategories = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			        for (var i = 0; i < _List.Count; i++)
			        {
				        var item = _List[i];
				        var item_kind = item.Kind;
				        // An item is removed when every bit of its kind lies inside the mask. With
				        // kind = Error | Warning, Error and Warning items go, but a Stopped item
				        // stays unless Stopped's bit is also in the mask.
				        if ((item_kind & kind) == item_kind)
				        {
					        _List.RemoveAt(i);
					        UpdateStatistics(-1, item_kind);
					        // Steps back so the element that slid into slot i after RemoveAt is
					        // examined next.
					        i--;
				        }
				        else
				        {
					        // Collects the categories of surviving items; RemoveCategories drops
					        // every other combo entry except index 0.
					        if (!string.IsNullOrWhiteSpace(item.Category))
						        remainingCategories.Add(item.Category);
				        }
			        }
			        if (_List.Count > 0)
			        {
				        tsCmds.SuspendLayout();
				        RemoveCategories(remainingCategories.ToArray());
				        // -1 is not a valid index, so SelectCategory selects index 0 and shows all
				        // categories after the removal.
				        SelectCategory(-1);
				        ToggleButtons();
				        ArrangeIndexes();
				        tsCmds.ResumeLayout();
				        RaiseListChanged(this, EventArgs.Empty);
			        }
			        else
			        {
				        Clear();
			        }
		        }
		        else
		        {
			        Clear();
		        }
	        }
        }

        /// <summary>
        /// Removes the items whose category equals the argument, ignoring case. A null argument
        /// matches the items that have no category. Only that one combo entry is removed, and the
        /// selection returns to all categories.
        /// </summary>
        public void Remove(string category)
        {
	        using (new WaitCursor())
	        {
		        DataGrid.RowCount = default(int);
		        for (var i = 0; i < _List.Count; i++)
		        {
			        var item = _List[i];
			        var item_kind = item.Kind;
			        if (string.Compare(item.Category, category, StringComparison.OrdinalIgnoreCase) == 0)
			        {
				        _List.RemoveAt(i);
				        UpdateStatistics(-1, item_kind);
				        i--;
			        }
		        }
		        if (_List.Count > 0)
		        {
			        tsCmds.SuspendLayout();
			        RemoveCategory(category);
			        SelectCategory(-1);
			        ToggleButtons();
			        ArrangeIndexes();
			        tsCmds.ResumeLayout();
			        RaiseListChanged(this, EventArgs.Empty);
		        }
		        else
		        {
			        Clear();
		        }
	        }
        }

        /// <summary>
        /// Removes the items whose key matches case-insensitively after trimming the argument. A
        /// null or blank key returns at once, so keyless items are never removed here.
        /// </summary>
        public void Clear(string key)
        {
	        key = Strings.Trim(key);
	        if (string.IsNullOrEmpty(key))
	        {
		        return;
	        }
	        using (new WaitCursor())
	        {
		        DataGrid.RowCount = default(int);
		        var remainingCategories = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
		        for (var i = 0; i < _List.Count; i++)
		        {
			        ErrorItem item = _List[i];
			        var item_kind = item.Kind;
			        if (string.Compare(item.Key, key, StringComparison.OrdinalIgnoreCase) == 0)
			        {
				        _List.RemoveAt(i);
				        UpdateStatistics(-1, item_kind);
				        i--;
			        }
			        else
			        {
				        if (!string.IsNullOrWhiteSpace(item.Category))
					        remainingCategories.Add(item.Category);
			        }
		        }
		        if (_List.Count > 0)
		        {
			        tsCmds.SuspendLayout();
			        RemoveCategories(remainingCategories.ToArray());
			        // Re-applies the current selection. If RemoveCategories removed the selected
			        // entry, the index no longer passes IsIndexValid and SelectCategory falls back
			        // to 0.
			        SelectCategory(tbCategory.SelectedIndex);
			        ToggleButtons();
			        ArrangeIndexes();
			        tsCmds.ResumeLayout();
			        RaiseListChanged(this, EventArgs.Empty);
		        }
		        else
		        {
			        Clear();
		        }
	        }
        }

        /// <summary>
        /// Appends view rows only for the given newly added items, which must be the last
        /// items.Length entries of _List, instead of rescanning the whole list.
        /// </summary>
        private void UpdateIndexes(ErrorItem[] items)
        {
	        // Filter words are split on single spaces with empty entries dropped, so "  disk
	        // full " gives {"disk", "full"}.
	        var filters = tbFilter.Text.Split(new[] {' '.ToString()}, StringSplitOptions.RemoveEmptyEntries);
	        // Index 0 is the all-categories entry and -1 means nothing is selected; both mean no
	        // category restriction.
	        var category = (tbCategory.SelectedIndex < 1) ? null : tbCategory.Text;
	        var viewKind = GetViewKind();
	        // Position of the first new item. With 10 items before and 3 added, _List.Count is 13
	        // and the new items are at 10, 11 and 12.
	        int itemIndex = (_List.Count - items.Length);
	        foreach (var item in items)
	        {
		        var filtered = false;
		        // When all four kind toggles are on and there is no category, every item passes
		        // the kind test, so only the word filter is applied.
		        if ((category == null) && (viewKind == (ErrorKind.Information | ErrorKind.Error | ErrorKind.Warning | ErrorKind.Log)))
		        {
			        filtered = true;
		        }
		        else if (category != null)
		        {
			        if (string.Compare(item.Category, category, StringComparison.OrdinalIgnoreCase) == 0)
			        {
				        // An item passes when its kind falls in one of the four groups and that
				        // group's toggle is checked; for example, with only errors shown a Failed
				        // item passes and a Shield item does not.
				        if ((viewKind.HasFlag(ErrorKind.Error) && ((item.Kind & (ErrorKind.Error | ErrorKind.Stopped | ErrorKind.Failed | ErrorKind.Exception)) != 0)
				            ) || (viewKind.HasFlag(ErrorKind.Warning) && ((item.Kind & (ErrorKind.Warning | ErrorKind.Restricted | ErrorKind.Shield)) != 0)
				            ) || (viewKind.HasFlag(ErrorKind.Log) && ((item.Kind & (ErrorKind.Log | ErrorKind.Debug)) != 0)
				            ) || (viewKind.HasFlag(ErrorKind.Information) && ((item.Kind & (ErrorKind.Information | ErrorKind.Success | ErrorKind.Running | ErrorKind.Paused)) != 0)
				            ))
				        {
					        filtered = true;
				        }
			        }
		        }
		        else if (
			        (viewKind.HasFlag(ErrorKind.Error) && ((item.Kind & (ErrorKind.Error | ErrorKind.Stopped | ErrorKind.Failed | ErrorKind.Exception)) != 0)
			        ) || (viewKind.HasFlag(ErrorKind.Warning) && ((item.Kind & (ErrorKind.Warning | ErrorKind.Restricted | ErrorKind.Shield)) != 0)
			        ) || (viewKind.HasFlag(ErrorKind.Log) && ((item.Kind & (ErrorKind.Log | ErrorKind.Debug)) != 0)
			        ) || (viewKind.HasFlag(ErrorKind.Information) && ((item.Kind & (ErrorKind.Information | ErrorKind.Success | ErrorKind.Running | ErrorKind.Paused)) != 0)
			        ))
		        {
			        filtered = true;
		        }
		        // Both the kind/category test and the word filter must pass for the row to be
		        // shown.
		        if (filtered && IsFiltered(item.Description, filters))
		        {
			        _ViewIndexes.Add(itemIndex);
		        }
		        itemIndex++;
	        }
	        // New rows were added: they are sorted in with the existing rows, and RowCount is set
	        // afterwards so the grid asks for the new cells. ListChanged is raised only in this
	        // branch.
	        if (_ViewIndexes.Count > DataGrid.RowCount)
	        {
		        SortItems(_ViewIndexes, false);
		        DataGrid.RowCount = _ViewIndexes.Count;
		        AutoResizeRows();
		        RaiseListChanged(this, EventArgs.Empty);
	        }
	        else
	        {
		        // No visible row was added, so the view is only re-sorted and invalidated.
		        SortItems(_ViewIndexes, true);
	        }
	        tbClearAll.Enabled = _List.Count > 0;
	        tbCategory.Enabled = tbCategory.Items.Count > 1;
	        tbFilter.Enabled = _List.Count > 0;
        }

        /// <summary>
        /// Rebuilds _ViewIndexes from the whole _List using the current category, kind toggles and
        /// filter words. It is called on every toggle, category change, filter keystroke and
        /// removal, and it raises ListChanged every time.
        /// </summary>
        private void ArrangeIndexes()
        {
	        using (new WaitCursor())
	        {
		        if (_List.Count > 0)
		        {
			        var filters = tbFilter.Text.Split(new[] {' '.ToString()}, StringSplitOptions.RemoveEmptyEntries);
			        // The category text is compared with each item's category ignoring case, while
			        // the kind test below uses the same group masks as UpdateIndexes.
			        var category = (tbCategory.SelectedIndex < 1) ? null : tbCategory.Text;
			        var newIndexes = new List<int>(_List.Count);
			        var i = 0;
			        var viewKind = GetViewKind();
			        if (category == null)
			        {
				        // All four toggles on means kinds cannot exclude anything, so only the
				        // word filter is checked.
				        if (viewKind == (ErrorKind.Information | ErrorKind.Error | ErrorKind.Warning | ErrorKind.Log))
				        {
					        for (; i < _List.Count; i++)
					        {
						        if (IsFiltered(_List[i].Description, filters))
						        {
							        newIndexes.Add(i);
						        }
					        }
				        }
				        else
				        {
					        for (; i < _List.Count; i++)
					        {
						        ErrorItem item = _List[i];
						        if (
							        (viewKind.HasFlag(ErrorKind.Error) && ((item.Kind & (ErrorKind.Error | ErrorKind.Stopped | ErrorKind.Failed | ErrorKind.Exception)) != 0)
							        ) || (viewKind.HasFlag(ErrorKind.Warning) &&
							              ((item.Kind & (ErrorKind.Warning | ErrorKind.Restricted | ErrorKind.Shield)) != 0)
							        ) || (viewKind.HasFlag(ErrorKind.Log) && ((item.Kind & (ErrorKind.Log | ErrorKind.Debug)) != 0)
							        ) || (viewKind.HasFlag(ErrorKind.Information) &&
							              ((item.Kind & (ErrorKind.Information | ErrorKind.Success | ErrorKind.Running | ErrorKind.Paused)) != 0)
							        ))
						        {
							        if (IsFiltered(item.Description, filters))
							        {
								        newIndexes.Add(i);
							        }
						        }
					        }
				        }
			        }
			        else
			        {
				        for (; i < _List.Count; i++)
				        {
					        ErrorItem item = _List[i];
					        if (string.Compare(item.Category, category, StringComparison.OrdinalIgnoreCase) == 0)
					        {
						        if ((viewKind.HasFlag(ErrorKind.Error) && ((item.Kind & (ErrorKind.Error | ErrorKind.Stopped | ErrorKind.Failed | ErrorKind.Exception)) != 0)
						            ) || (viewKind.HasFlag(ErrorKind.Warning) && ((item.Kind & (ErrorKind.Warning | ErrorKind.Restricted | ErrorKind.Shield)) != 0)
						            ) || (viewKind.HasFlag(ErrorKind.Log) && ((item.Kind & (ErrorKind.Log | ErrorKind.Debug)) != 0)
						            ) || (viewKind.HasFlag(ErrorKind.Information) &&
						                  ((item.Kind & (ErrorKind.Information | ErrorKind.Success | ErrorKind.Running | ErrorKind.Paused)) != 0)
						            ))
						        {
							        if (IsFiltered(item.Description, filters))
							        {
								        newIndexes.Add(i);
							        }
						        }
					        }
				        }
			        }
			        // The new list is sorted before it replaces _ViewIndexes, so the grid never
			        // sees it unsorted.
			        SortItems(newIndexes, false);
			        // Zeroing RowCount first makes the grid drop every virtual row, so all rows
			        // are fetched again through CellValueNeeded even when the count is unchanged.
			        DataGrid.RowCount = default(int);
			        _ViewIndexes = newIndexes;
			        DataGrid.RowCount = _ViewIndexes.Count;
			        AutoResizeRows();
		        }
		        else if (DataGrid.RowCount > 0)
		        {
			        // _List is empty here: the grid and the view are cleared, but only when rows
			        // are still shown.
			        DataGrid.RowCount = default(int);
			        _ViewIndexes.Clear();
		        }
		        // The toolbar state follows the list: clear and filter need items, the combo box
		        // needs more than its all-categories entry, and the empty-list label shows only
		        // when there are no items.
		        tbClearAll.Enabled = _List.Count > 0;
		        tbCategory.Enabled = tbCategory.Items.Count > 1;
		        tbNoText.Visible = (_List.Count == 0);
		        tbFilter.Enabled = _List.Count > 0;
		        RaiseListChanged(this, EventArgs.Empty);
	        }
        }

        /// <summary>
        /// Does nothing while every column is unsorted, so rows stay in insertion order. invalidate
        /// is true when the row count is unchanged and the grid has to be repainted to show the new
        /// order.
        /// </summary>
        private void SortItems(List<int> indexes, bool invalidate)
        {
	        if (_Sortings.Count(order => order != SortOrder.None) < 1)
	        {
		        return;
	        }
	        // ItemComparer reads _Sortings and _List through the references it is given, so it
	        // sorts by the live sort state.
	        indexes.Sort(new ItemComparer(_Sortings, _List));
	        if (invalidate)
	        {
		        DataGrid.Invalidate();
	        }
        }

        /// <summary>
        /// Returns true when there are no filter words or the description is null or empty.
        /// Otherwise any one word is enough: the words "disk timeout" match a description
        /// containing either word, ignoring case.
        /// </summary>
        private static bool IsFiltered(string description, string[] filters)
        {
	        if ((filters.Length == 0) || string.IsNullOrEmpty(description))
	        {
		        return true;
	        }
	        return filters.Any(sv => description.IndexOf(sv, StringComparison.OrdinalIgnoreCase) > -1);
        }

        /// <summary>
        /// Compares two _List positions by the sorted columns, checked in column order; the first
        /// column with a sort state and a non-zero result decides.
        /// </summary>
        private class ItemComparer : IComparer<int>
        {
	        private readonly List<SortOrder> _Sortings;
	        private readonly List<ErrorItem> _Items;

	        public int Compare(int x, int y)
	        {
		        var result = 0;
		        for (var i = 0; i < _Sortings.Count; i++)
		        {
			        // An unsorted column leaves result at 0, because any non-zero result has
			        // already been returned, so the loop moves on.
			        if (_Sortings[i] != SortOrder.None)
			        {
				        var itemX = _Items[x];
				        var itemY = _Items[y];
				        switch (i)
				        {
					        case 0:
						        result = (_Sortings[i] == SortOrder.Ascending)
							        ? itemX.Kind.CompareTo(itemY.Kind)
							        : itemY.Kind.CompareTo(itemX.Kind);
						        break;
					        case 1:
						        result = (_Sortings[i] == SortOrder.Ascending)
							        ? string.CompareOrdinal(itemX.Description, itemY.Description)
							        : string.CompareOrdinal(itemY.Description, itemX.Description);
						        break;
					        case 2:
						        // Line and Column compare as integers, so an unparsed 0 sorts
						        // before any real line number in ascending order.
						        result = (_Sortings[i] == SortOrder.Ascending) ? itemX.Line.CompareTo(itemY.Line) : itemY.Line.CompareTo(itemX.Line);
						        break;
					        case 3:
						        result = (_Sortings[i] == SortOrder.Ascending) ? itemX.Column.CompareTo(itemY.Column) : itemY.Column.CompareTo(itemX.Column);
						        break;
					        case 4:
						        result = (_Sortings[i] == SortOrder.Ascending)
							        ? string.CompareOrdinal(itemX.Source, itemY.Source)
							        : string.CompareOrdinal(itemY.Source, itemX.Source);
						        break;
					        case 5:
						        result = (_Sortings[i] == SortOrder.Ascending)
							        ? string.CompareOrdinal(itemX.Category, itemY.Category)
							        : string.CompareOrdinal(itemY.Category, itemX.Category);
						        break;
					        // Reached only for column positions beyond the sixth, and uses the
					        // kind comparison with the first column's direction.
					        default:
						        result = (_Sortings[0] == SortOrder.Ascending)
							        ? itemX.Kind.CompareTo(itemY.Kind)
							        : itemY.Kind.CompareTo(itemX.Kind);
						        break;
				        }
			        }
			        if (result != 0)
				        return result;
		        }
		        return result;
	        }

	        public ItemComparer(List<SortOrder> sortings, List<ErrorItem> items)
	        {
		        _Sortings = sortings;
		        _Items = items;
	        }
        }

        /// <summary>
        /// Turns the four checked toggles into a mask of group heads. For example, errors and logs
        /// checked gives Error | Log, and the filters then accept every kind in those two groups.
        /// </summary>
        private ErrorKind GetViewKind()
        {
	        var result = ErrorKind.None;
	        if (tbErrors.Checked)
	        {
		        result |= ErrorKind.Error;
	        }
	        if (tbWarnings.Checked)
	        {
		        result |= ErrorKind.Warning;
	        }
	        if (tbMessages.Checked)
	        {
		        result |= ErrorKind.Information;
	        }
	        if (tbLogs.Checked)
	        {
		        result |= ErrorKind.Log;
	        }
	        return result;
        }

        /// <summary>
        /// Adds value to the one counter that kind belongs to, clamps it at zero and rewrites that
        /// button's caption. Removals pass -1 and ClearStatistics passes 0 just to refresh the
        /// caption. Kinds outside the four groups change nothing.
        /// </summary>
        private void UpdateStatistics(int value, ErrorKind kind)
        {
	        switch (kind)
	        {
		        case ErrorKind.Warning:
		        case ErrorKind.Restricted:
		        case ErrorKind.Shield:
			        _WarningCount += value;
			        if (_WarningCount < 0)
				        _WarningCount = 0;
			        tbWarnings.Text = $"{_WarningCount} Warnings";
			        break;
		        case ErrorKind.Information:
		        case ErrorKind.Success:
		        case ErrorKind.Running:
		        case ErrorKind.Paused:
			        _MessageCount += value;
			        if (_MessageCount < 0)
				        _MessageCount = 0;
			        tbMessages.Text = $"{_MessageCount} Messages";
			        break;
		        case ErrorKind.Error:
		        case ErrorKind.Stopped:
		        case ErrorKind.Failed:
		        case ErrorKind.Exception:
			        _ErrorCount += value;
			        if (_ErrorCount < 0)
				        _ErrorCount = 0;
			        tbErrors.Text = $"{_ErrorCount} Errors";
			        break;
		        case ErrorKind.Log:
		        case ErrorKind.Debug:
			        _LogCount += value;
			        if (_LogCount < 0)
				        _LogCount = 0;
			        tbLogs.Text = $"{_LogCount} Debug";
			        break;
	        }
        }

        /// <summary>
        /// Increments the counters for each item and never resets them, so the caller must clear
        /// the counts first or they double. It then rewrites all four captions, registers new
        /// categories and updates the buttons.
        /// </summary>
        private void UpdateStatistics(IEnumerable<ErrorItem> items)
        {
	        ErrorItem[] errors = items.AsArray();
	        foreach (var item in errors)
	        {
		        switch (item.Kind)
		        {
			        case ErrorKind.Error:
			        case ErrorKind.Stopped:
			        case ErrorKind.Failed:
			        case ErrorKind.Exception:
				        _ErrorCount++;
				        break;
			        case ErrorKind.Warning:
			        case ErrorKind.Restricted:
			        case ErrorKind.Shield:
				        _WarningCount++;
				        break;
			        case ErrorKind.Information:
			        case ErrorKind.Success:
			        case ErrorKind.Running:
			        case ErrorKind.Paused:
				        _MessageCount++;
				        break;
			        case ErrorKind.Log:
			        case ErrorKind.Debug:
				        _LogCount++;
				        break;
		        }
	        }
	        tbWarnings.Text = $"{_WarningCount} Warnings";
	        tbMessages.Text = $"{_MessageCount} Messages";
	        tbErrors.Text = $"{_ErrorCount} Errors";
	        tbLogs.Text = $"{_LogCount} Debug";
	        // Categories are added from the same materialised array that was just counted.
	        AddCategories(errors);
	        ToggleButtons();
        }

        /// <summary>
        /// Adds each non-empty category not yet in the combo box, once and ignoring case. The set
        /// is seeded from the current entries, and its Add returns false for repeats, so "IO"
        /// followed by "io" adds only "IO".
        /// </summary>
        private void AddCategories(IEnumerable<ErrorItem> items)
        {
	        var existed = new HashSet<string>(tbCategory.Items.Cast<object>().Select(p => p?.ToString()),
		        StringComparer.OrdinalIgnoreCase);
			var cats = (from item in items
		        where (!string.IsNullOrEmpty(item.Category) && existed.Add(item.Category))
		        select item.Category).ToArray();
	        if (cats.Length < 1)
	        {
		        return;
	        }
	        tbCategory.Items.AddRange(cats);
        }

        /// <summary>
        /// Removes every combo entry not found in items, which holds the categories of the
        /// remaining items. Index 0 is skipped by the index &gt; 0 test, so the all-categories
        /// entry is always kept.
        /// </summary>
        private void RemoveCategories(string[] items)
        {
	        foreach (var category in new HashSet<string>(tbCategory.Items.Cast<object>().Select(p => p?.ToString()),
		                 StringComparer.OrdinalIgnoreCase).Where(sv => !items.Contains(sv, true)))
	        {
		        int index = ItemData.IndexOfItem(tbCategory.Items, category, true);
		        if (index > 0)
		        {
			        tbCategory.Items.RemoveAt(index);
		        }
	        }
        }

        /// <summary>
        /// Removes the entry found for the category, ignoring case; a category not present is
        /// ignored.
        /// </summary>
        private void RemoveCategory(string category)
        {
	        var index = ItemData.IndexOfItem(tbCategory.Items, category, true);
	        if (index < 0)
	        {
		        return;
	        }
	        tbCategory.Items.RemoveAt(index);
        }

        /// <summary>
        /// Updates the buttons styles and visiblity
        /// </summary>
        private void ToggleButtons()
        {
	        // A kind button is shown only when its group has items. When it is the only visible
	        // button it is disabled and forced on, so the one kind present cannot be hidden. With
	        // only warnings, tbWarnings is disabled and checked.
	        tbErrors.Visible = (_ErrorCount > 0);
	        tbWarnings.Visible = (_WarningCount > 0);
	        tbMessages.Visible = (_MessageCount > 0);
	        tbLogs.Visible = (_LogCount > 0);
	        if (tbErrors.Visible)
	        {
		        tbErrors.Enabled = (tbWarnings.Visible || tbMessages.Visible || tbLogs.Visible);
		        if (!tbErrors.Enabled)
		        {
			        tbErrors.Checked = true;
		        }
	        }
	        if (tbWarnings.Visible)
	        {
		        tbWarnings.Enabled = (tbErrors.Visible || tbMessages.Visible || tbLogs.Visible);
		        if (!tbWarnings.Enabled)
		        {
			        tbWarnings.Checked = true;
		        }
	        }
	        if (tbMessages.Visible)
	        {
		        tbMessages.Enabled = (tbErrors.Visible || tbWarnings.Visible || tbLogs.Visible);
		        if (!tbMessages.Enabled)
		        {
			        tbMessages.Checked = true;
		        }
	        }
	        if (tbLogs.Visible)
	        {
		        tbLogs.Enabled = (tbErrors.Visible || tbWarnings.Visible || tbMessages.Visible);
		        if (!tbLogs.Enabled)
		        {
			        tbLogs.Checked = true;
		        }
	        }
	        tbClearAll.Enabled = _List.Count > 0;
	        tbCategory.Enabled = tbCategory.Items.Count > 1;
	        tbNoText.Visible = (_List.Count == 0);
        }

        /// <summary>
        /// Checks if has any error or not
        /// </summary>
        public bool HasItems(string key)
        {
	        // Matching is case-sensitive here, unlike Clear(string), which ignores case. Items
	        // without a key never match.
	        return _List != null && _List.Any(item => (!string.IsNullOrEmpty(item.Key)) && item.Key.Equals(key));
        }
        /// <summary>
        /// Checks if has any error or not
        /// </summary>
        public bool HasItems(string key, ErrorKind kind)
        {
	        // Requires the item's kind to contain every bit of the given kind. Passing
	        // ErrorKind.None, a zero mask, would match every item with the key.
	        return _List != null && _List.Any(item =>
		        (!string.IsNullOrEmpty(item.Key)) && item.Key.Equals(key) && (item.Kind & kind) == kind);
        }
        /// <summary>
        /// Copies errors to Clipboard
        /// </summary>
        public bool CopyToClipboard()
        {
	        try
	        {
		        // Column header text is copied only when every cell is selected; for a partial
		        // selection only the values are copied. Any exception from the copy, including a
		        // failed clipboard call, makes the method return false.
		        DataGrid.ClipboardCopyMode = (DataGrid.AreAllCellsSelected(false)
			        ? DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText
			        : DataGridViewClipboardCopyMode.EnableWithoutHeaderText);
		        Clipboard.SetDataObject(DataGrid.GetClipboardContent(), true);
		        return true;
	        }
	        catch
	        {
		        return false;
	        }

        }
        /// <summary>
        /// Clears all errors from the errorlist
        /// </summary>
        public void Clear()
        {
	        // RowCount goes to zero before the lists are cleared so that the virtual grid never
	        // asks for rows that no longer exist.
	        DataGrid.RowCount = default(int);
	        _List.Clear();
	        _ViewIndexes.Clear();
	        tsCmds.SuspendLayout();
	        tbFilter.Clear();
	        // Emptying the combo box makes SelectCategory(0) add the all-categories entry back and
	        // select it, restoring the index-0 invariant.
	        tbCategory.Items.Clear();
	        ClearStatistics(true);
	        SelectCategory(0);
	        ToggleButtons();
	        tsCmds.ResumeLayout();
	        RaiseListChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Resets all four counters. With update true it also rewrites the captions to zero through
        /// UpdateStatistics(0, ...). AddRange passes false because it recounts straight away.
        /// </summary>
        private void ClearStatistics(bool update)
        {
	        _MessageCount = 0;
	        if (update)
	        {
		        UpdateStatistics(0, ErrorKind.Information);
	        }
	        _WarningCount = 0;
	        if (update)
	        {
		        UpdateStatistics(0, ErrorKind.Warning);
	        }
	        _ErrorCount = 0;
	        if (update)
	        {
		        UpdateStatistics(0, ErrorKind.Error);
	        }
	        _LogCount = 0;
	        if (update)
	        {
		        UpdateStatistics(0, ErrorKind.Log);
	        }
        }

        /// <summary>
        /// Selects all the cell in the control
        /// </summary>
        public void SelectAll()
        {
	        DataGrid.SelectAll();
        }

        /// <summary>
        /// Clears the selection in the control
        /// </summary>
        public void ClearSelection()
        {
	        DataGrid.ClearSelection();
        }
        /// <summary>
        /// Scrolls the item to top of grid
        /// </summary>
        public void ScrollToTop()
        {
	        if (DataGrid.RowCount > 0)
	        {
		        DataGrid.EnsureRowVisible(0);
	        }
        }
        /// <summary>
        /// Scrolls the item to bottom of grid
        /// </summary>
        public void ScrollToBottom()
        {
	        if (DataGrid.RowCount > 0)
	        {
		        DataGrid.EnsureRowVisible(DataGrid.RowCount - 1);
	        }
        }
        /// <summary>Scrolls the item to specifed row</summary>
        public void ScrollTo(int rowIndex)
        {
	        if (rowIndex >= 0 && rowIndex < DataGrid.RowCount)
	        {
		        DataGrid.EnsureRowVisible(rowIndex);
	        }
        }

        /// <summary>
        /// Auto-resizes all rows
        /// </summary>
        public void AutoResizeRows()
        {
	        // DisplayedCellsExceptHeaders resizes only the rows on screen, which is why the Scroll
	        // and Resize handlers call this again as other rows come into view.
	        if (_ViewIndexes?.Count > 0)
	        {
		        DataGrid.AutoResizeRows(DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders);
	        }
        }

        /// <summary>
        /// Hides the base Select so that focus goes to the grid, matching the Focused override,
        /// which reports the grid's focus.
        /// </summary>
        public new void Select()
        {
	        DataGrid.Select();
        }

        public override bool Focused => DataGrid.Focused;

        /// <summary>
        /// Gets or sets a value indicationg whether to show errors or not
        /// </summary>
        [DefaultValue(true)]
        public bool ShowErrors
        {
            // Rebuilds only when the value actually changes. The other Show* kind properties
            // follow the same pattern with their own toggle button.
            set
            {
                if (tbErrors.Checked != value)
                {
                    tsCmds.SuspendLayout();
                    tbErrors.Checked = value;
                    ArrangeIndexes();
                    tsCmds.ResumeLayout();
                }
            }
            get
            {
                return tbErrors.Checked;
            }
        }

        /// <summary>
        /// Gets or sets a value indicationg whether to show messages or not
        /// </summary>
        [DefaultValue(true)]
        public bool ShowMessages
        {
            set
            {
                if (tbMessages.Checked != value)
                {
                    tsCmds.SuspendLayout();
                    tbMessages.Checked = value;
                    ArrangeIndexes();
                    tsCmds.ResumeLayout();
                }
            }
            get
            {
                return tbMessages.Checked;
            }
        }

        /// <summary>
        /// Gets or sets a value indicationg whether to show warnings or not
        /// </summary>
        [DefaultValue(true)]
        public bool ShowWarnings
        {
            set
            {
                if (tbWarnings.Checked != value)
                {
                    tsCmds.SuspendLayout();
                    tbWarnings.Checked = value;
                    ArrangeIndexes();
                    tsCmds.ResumeLayout();
                }
            }
            get
            {
                return tbWarnings.Checked;
            }
        }

        /// <summary>
        /// Gets or sets a value indicationg whether to show debug or not
        /// </summary>
        [DefaultValue(true)]
        public bool ShowLogs
		{
            set
            {
                if (tbLogs.Checked != value)
                {
                    tsCmds.SuspendLayout();
                    tbLogs.Checked = value;
                    ArrangeIndexes();
                    tsCmds.ResumeLayout();
                }
            }
            get
            {
                return tbLogs.Checked;
            }
        }

        /// <summary>
        /// Gets or sets a value indicationg whether to enable categories or not
        /// </summary>
        [DefaultValue(false)]
        public bool EnableCategories
        {
            set
            {
                // Sets or clears the category bit, then shows or hides the combo box, its
                // separator and the Source and Category columns together.
                _Options = value ? (_Options | EL_ENABLECATEGORIES) : (_Options & ~EL_ENABLECATEGORIES);
                tsCmds.SuspendLayout();
                tbCategory.Visible = _Options.HasFlag(EL_ENABLECATEGORIES);
                tbCmdSep.Visible = tbCategory.Visible;
                tsCmds.ResumeLayout();
                // The visibility of each column is changed only when a column with that name
                // exists in the grid.
                if (DataGrid.Columns.Contains(ELV_SOURCE))
                {
                    DataGrid.Columns[ELV_SOURCE].Visible = _Options.HasFlag(EL_ENABLECATEGORIES);
                }
                if (DataGrid.Columns.Contains(ELV_CATEGORY))
                {
                    DataGrid.Columns[ELV_CATEGORY].Visible = _Options.HasFlag(EL_ENABLECATEGORIES);
                }
            }
            get
            {
                return _Options.HasFlag(EL_ENABLECATEGORIES);
            }
        }

        [DefaultValue(false)]
        public bool ShowLineInfo
        {
            set
            {
                // Line and Column are shown or hidden together by this one flag.
                _Options = value ? (_Options | EL_SHOWLINEINFO) : (_Options & ~EL_SHOWLINEINFO);
                if (DataGrid.Columns.Contains(ELV_LINE))
                {
                    DataGrid.Columns[ELV_LINE].Visible = _Options.HasFlag(EL_SHOWLINEINFO);
                }
                if (DataGrid.Columns.Contains(ELV_COLUMN))
                {
                    DataGrid.Columns[ELV_COLUMN].Visible = _Options.HasFlag(EL_SHOWLINEINFO);
                }
            }
            get
            {
                return _Options.HasFlag(EL_SHOWLINEINFO);
            }
        }

        /// <summary>
        /// Gets or sets a value indicationg whether to enable filters or not
        /// </summary>
        [DefaultValue(false)]
        public bool EnableFilters
        {
            set
            {
                _Options = value ? (_Options | EL_ENABLEFILTERS) : (_Options & ~EL_ENABLEFILTERS);
                tsCmds.SuspendLayout();
                tbFilter.Visible = _Options.HasFlag(EL_ENABLEFILTERS);
                tsCmds.ResumeLayout();
            }
            get
            {
                return _Options.HasFlag(EL_ENABLEFILTERS);
            }
        }

        /// <summary>
        /// Gets or sets a value indicationg whether to show clear all button or not
        /// </summary>
        [DefaultValue(false)]
        public bool ShowClearAll
        {
            set
            {
                _Options = value ? (_Options | EL_SHOWCLEARALL) : (_Options & ~EL_SHOWCLEARALL);
                tsCmds.SuspendLayout();
                tbClearAll.Visible = _Options.HasFlag(EL_SHOWCLEARALL);
                // The separator is shared with the copy button, so it stays visible while either
                // button is enabled; ShowCopy applies the same rule.
                tbToggleSep.Visible = _Options.HasFlag(EL_SHOWCLEARALL) || _Options.HasFlag(EL_SHOWCOPY);
                tsCmds.ResumeLayout();
            }
            get
            {
                return _Options.HasFlag(EL_SHOWCLEARALL);
            }
        }

        /// <summary>
        /// Gets or sets a value indicationg whether to show copy button or not
        /// </summary>
        [DefaultValue(false)]
        public bool ShowCopy
        {
            set
            {
                _Options = value ? (_Options | EL_SHOWCOPY) : (_Options & ~EL_SHOWCOPY);
                tsCmds.SuspendLayout();
                tbCopy.Visible = _Options.HasFlag(EL_SHOWCOPY);
                tbToggleSep.Visible = _Options.HasFlag(EL_SHOWCOPY) || _Options.HasFlag(EL_SHOWCLEARALL);
                tsCmds.ResumeLayout();
            }
            get
            {
                return _Options.HasFlag(EL_SHOWCOPY);
            }
        }

        /// <summary>
        /// Gets value inidicating whether has any messages or not
        /// </summary>
        [Browsable(false)]
        public bool HasMessages => _MessageCount > 0;

        /// <summary>
        /// Gets value inidicating whether has any warnings or not
        /// </summary>
        [Browsable(false)]
        public bool HasWarnings => _WarningCount > 0;

        /// <summary>
        /// Gets value inidicating whether has any errors or not
        /// </summary>
        [Browsable(false)]
        public bool HasErrors => _ErrorCount > 0;

        /// <summary>
        /// Gets value inidicating whether has any debug or not
        /// </summary>
        [Browsable(false)]
        public bool HasLogs => _LogCount > 0;

        /// <summary>
        /// Gets to total number of errors in collection
        /// </summary>
        [Browsable(false)]
        public int Count => _List.Count;

        /// <summary>
        /// Exposes the grid's own style object, so changes made through it apply to the grid
        /// directly.
        /// </summary>
        public DataGridViewCellStyle DefaultCellStyle => DataGrid.DefaultCellStyle;

        /// <summary>
        /// Supplies text for the virtual grid. Rows outside _ViewIndexes and column 0 are skipped,
        /// because the icon column is drawn in CellPainting. Values are read as
        /// _List[_ViewIndexes[row]].
        /// </summary>
        private void DataGrid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
	        if (e.RowIndex <= -1 || e.RowIndex >= _ViewIndexes.Count || e.ColumnIndex < 1)
	        {
		        return;
	        }
	        object @object;
	        // The column name, not the column index, selects the field, so the lookup survives
	        // column reordering; an unknown name leaves the value unchanged.
	        switch (DataGrid.Columns[e.ColumnIndex].Name)
	        {
		        case ELV_DESCRIPTION:
			        @object = _List[_ViewIndexes[e.RowIndex]].Description;
			        break;
		        case ELV_LINE:
			        // Negative lines and columns give null, shown as an empty cell; 0 and above
			        // are shown as numbers.
			        @object = ((_List[_ViewIndexes[e.RowIndex]].Line > -1) ? _List[_ViewIndexes[e.RowIndex]].Line.ToString() : null);
			        break;
		        case ELV_COLUMN:
			        @object = ((_List[_ViewIndexes[e.RowIndex]].Column > -1) ? _List[_ViewIndexes[e.RowIndex]].Column.ToString() : null);
			        break;
		        case ELV_SOURCE:
			        @object = _List[_ViewIndexes[e.RowIndex]].Source;
			        break;
		        case ELV_CATEGORY:
			        @object = _List[_ViewIndexes[e.RowIndex]].Category;
			        break;
		        default:
			        @object = e.Value;
			        break;
	        }
	        e.Value = @object;

        }

         /// <summary>
         /// Draws column 0 itself: the header gets _HeaderImage, and each visible row gets the
         /// Images entry for its item's kind. e.Handled stops the grid from painting those cells
         /// again.
         /// </summary>
         private void DataGrid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
         {
	         if (e.ColumnIndex == 0 && e.RowIndex == -1)
	         {
		         e.PaintBackground(e.ClipBounds, true);
		         e.Graphics.DrawImage(_HeaderImage, e.CellBounds.X + 4, e.CellBounds.Y + 3);
		         e.Handled = true;
	         }
	         else if (e.RowIndex > -1 && e.RowIndex < _ViewIndexes.Count && e.ColumnIndex == 0)
	         {
		         e.PaintBackground(e.ClipBounds, true);
		         // Every kind the Kind setter can store has an entry in Images, so the lookup
		         // finds an icon for items built through the constructors.
		         e.Graphics.DrawImage(Images[_List[_ViewIndexes[e.RowIndex]].Kind], e.CellBounds.X + 3, e.CellBounds.Y + 2);
		         e.Handled = true;
	         }
         }

        /// <summary>
        /// Only left clicks on sortable columns count. UpdateSortingState gets _Sortings and the
        /// clicked column, and the current rows are then re-sorted in place and repainted.
        /// </summary>
        private void DataGrid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
	        if ((e.Button != MouseButtons.Left) ||
	            (DataGrid.Columns[e.ColumnIndex].SortMode == DataGridViewColumnSortMode.NotSortable)) return;
	        DataGrid.UpdateSortingState(_Sortings, e.ColumnIndex);
	        SortItems(_ViewIndexes, true);
        }

        /// <summary>
        /// Double clicks on the icon column or outside the rows are ignored; otherwise the handlers
        /// receive the underlying item reached through the view index.
        /// </summary>
        private void DataGrid_MouseDoubleClick(object sender, MouseEventArgs e)
        {
	        DataGridView.HitTestInfo mouseDownHitTest = DataGrid.HitTest(e.X, e.Y);
	        if (mouseDownHitTest.RowIndex > -1 && mouseDownHitTest.RowIndex < _ViewIndexes.Count && mouseDownHitTest.ColumnIndex > 0)
	        {
		        RaiseItemDoubleClick(this, new ErrorListEventArgs(_List[_ViewIndexes[mouseDownHitTest.RowIndex]]));
	        }
        }

        /// <summary>
        /// Starts a drag once the pointer, with the right button held, leaves the zone set by
        /// MouseDown while it is over a cell. The check on _Dragging keeps further moves in the
        /// same press from starting another drag.
        /// </summary>
        private void DataGrid_MouseMove(object sender, MouseEventArgs e)
        {
	        if (_Dragging || e.Button != MouseButtons.Right || _DragBox == Rectangle.Empty || _DragBox.Contains(e.X, e.Y))
	        {
		        return;
	        }
	        DataGridView.HitTestInfo mouseDownHitTest = DataGrid.HitTest(e.X, e.Y);
	        if (mouseDownHitTest.Type != DataGridViewHitTestType.Cell || mouseDownHitTest.ColumnIndex <= -1 || mouseDownHitTest.RowIndex <= -1)
	        {
		        return;
	        }
	        // Set before DoDragDrop, which runs the whole drag before it returns.
	        _Dragging = true;
			DataGrid.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
			// The dragged data is only the URIs found in the text of the selected cells, one per
			// line. It is an empty string when none are found or no cell is selected.
			DataGrid.DoDragDrop(ParseUris(DataGrid.GetClipboardContent()?.GetText() ?? string.Empty), DragDropEffects.Copy | DragDropEffects.Link);
        }

        /// <summary>
        /// A right press on a cell centers a box of the system drag size on the pointer; any other
        /// press clears the box, which disables dragging until the next right press.
        /// </summary>
        private void DataGrid_MouseDown(object sender, MouseEventArgs e)
        {
	        var mouseDownHitTest = DataGrid.HitTest(e.X, e.Y);
	        if (e.Button == MouseButtons.Right && mouseDownHitTest.Type == DataGridViewHitTestType.Cell)
	        {
		        _DragBox = new Rectangle(
                    new Point(e.X - (SystemInformation.DragSize.Width / 2), e.Y - (SystemInformation.DragSize.Height / 2)),
			        SystemInformation.DragSize);
	        }
	        else
	        {
		        _DragBox = Rectangle.Empty;
	        }
	        _Dragging = false;
        }

        /// <summary>
        /// Ends any drag state when the button is released.
        /// </summary>
        private void DataGrid_MouseUp(object sender, MouseEventArgs e)
        {
	        _Dragging = false;
	        _DragBox = Rectangle.Empty;
        }

        private void DataGrid_KeyUp(object sender, KeyEventArgs e)
        {
	        if (!e.Control) return;
	        // With Control held, key value 65 selects every cell and 67 copies the selection;
	        // other keys are ignored.
	        switch (e.KeyValue)
	        {
		        case 65:
			        SelectAll();
			        break;
		        case 67:
			        CopyToClipboard();
			        break;
	        }
        }

        /// <summary>
        /// Scrolling and resizing bring other rows into view, and those rows need to be sized for
        /// their wrapped text.
        /// </summary>
        private void DataGrid_Scroll(object sender, ScrollEventArgs e)
        {
	        AutoResizeRows();
        }

        private void DataGrid_Resize(object sender, EventArgs e)
        {
	        AutoResizeRows();
        }

        /// <summary>
        /// The grid uses full-row selection, so copy is enabled exactly when at least one row is
        /// selected.
        /// </summary>
        private void DataGrid_SelectionChanged(object sender, EventArgs e)
        {
	        tbCopy.Enabled = (DataGrid.SelectedRows.Count > 0);
        }

        private void tbFilter_EnabledChanged(object sender, EventArgs e)
        {
	        // InitializeControls adds the filter icon as the text box's first child, so child 0 is
	        // that icon; its back color follows the enabled state.
	        if (tbFilter.TextBox.Controls.Count == 0) return;
	        PictureBox box = tbFilter.TextBox.Controls[0] as PictureBox;
	        if (box != null)
	        {
		        box.BackColor = (tbFilter.Enabled) ? SystemColors.Window : SystemColors.Control;
	        }
        }

        /// <summary>
        /// The clear button shows while there is text, and every change, including each keystroke,
        /// rebuilds the whole view.
        /// </summary>
        private void tbFilter_TextChanged(object sender, EventArgs e)
        {
	        pbClearFilter.Visible = tbFilter.TextLength > 0;
	        tsCmds.SuspendLayout();
	        ArrangeIndexes();
	        tsCmds.ResumeLayout();
        }

        /// <summary>
        /// Clearing the text fires TextChanged, which hides this button and rebuilds the view.
        /// </summary>
        private void pbClearFilter_Click(object sender, EventArgs e)
        {
	        tbFilter.Clear();
        }

        /// <summary>
        /// The strip index follows the mouse: 2 while pressed, 1 while hovering, and 0 after
        /// leaving or releasing, since MouseUp is wired to the leave handler.
        /// </summary>
        private void pbClearFilter_MouseDown(object sender, MouseEventArgs e)
        {
	        pbClearFilter.Image = CloseStrip[2];
        }

        private void pbClearFilter_MouseEnter(object sender, EventArgs e)
        {
	        pbClearFilter.Image = CloseStrip[1];
        }

        private void pbClearFilter_MouseLeave(object sender, EventArgs e)
        {
	        pbClearFilter.Image = CloseStrip[0];
        }

        /// <summary>
        /// Handlers are kept in a list created on first subscription. Adding the same handler twice
        /// makes it run twice, and remove takes out one occurrence.
        /// </summary>
        public event ErrorListEventHandler ItemDoubleClick
        {
	        add
	        {
		        (e_ItemDoubleClick ?? (e_ItemDoubleClick = new List<ErrorListEventHandler>())).Add(value);
	        }
	        remove
	        {
		        e_ItemDoubleClick?.Remove(value);
	        }
        }

        /// <summary>
        /// Invokes the handlers in subscription order; an exception from one handler stops the
        /// handlers after it.
        /// </summary>
        protected internal void RaiseItemDoubleClick(object sender, ErrorListEventArgs e)
        {
	        e_ItemDoubleClick?.ForEach(h => h?.Invoke(sender, e));
        }

        public event EventHandler ListChanged
        {
	        add
	        {
		        (e_ListChanged ?? (e_ListChanged = new List<EventHandler>())).Add(value);
	        }
	        remove
	        {
		        e_ListChanged?.Remove(value);
	        }
        }

        protected internal void RaiseListChanged(object sender, EventArgs e)
        {
	        e_ListChanged?.ForEach(h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Turns a log with one "number:message" entry per line into items.
        /// </summary>
        public static ErrorItem[] GetProcessLog(string processLog)
        {
	        if (string.IsNullOrEmpty(processLog))
	        {
		        return Array.Empty<ErrorItem>();
	        }
	        var items = new List<ErrorItem>(500);
	        // After normalisation the text is split on CRLF, and empty lines are dropped.
	        processLog = processLog.NormalizeNewLine();
	        foreach (var line in processLog.Split(new[] {"\r\n"}, StringSplitOptions.RemoveEmptyEntries))
	        {
		        // Only the first colon splits the line, so a message may itself contain colons;
		        // lines without a colon and lines with a blank message are skipped.
		        var index = line.IndexOf(":", StringComparison.Ordinal);
		        if (index == -1)
			        continue;
		        var message = line.Substring(index + 1);
		        if (string.IsNullOrWhiteSpace(message))
			        continue;
		        // The prefix before the colon is converted by Conversion.Val and cast to int; the
		        // message after the colon is kept exactly, including any leading space.
		        var kind = (int)Conversion.Val(line.Substring(0, index));
		        // Values 1 and 4 give Error, 2 gives Warning, 5 gives Debug and any other value
		        // gives Information. Each item is built with the description-and-kind constructor,
		        // so line and column are parsed from the message.
		        switch (kind)
		        {
			        case 1:
			        case 4:
				        items.Add(new ErrorItem(message, ErrorKind.Error));
				        break;
			        case 2:
				        items.Add(new ErrorItem(message, ErrorKind.Warning));
				        break;
			        case 5:
				        items.Add(new ErrorItem(message, ErrorKind.Debug));
				        break;
			        default:
				        items.Add(new ErrorItem(message, ErrorKind.Information));
				        break;
		        }
	        }
	        return items.ToArray();
        }
        
        /// <summary>
        /// These appearance members are overridden only to hide them from the designer and
        /// IntelliSense; each passes straight through to the base control.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color ForeColor
        {
	        get
	        {
		        return base.ForeColor;
	        }
	        set
	        {
		        base.ForeColor = value;
	        }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BackColor
        {
	        get
	        {
		        return base.BackColor;
	        }
	        set
	        {
		        base.BackColor = value;
	        }
        }

        [DefaultValue(BorderStyle.None)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new BorderStyle BorderStyle
        {
	        get
	        {
		        return base.BorderStyle;
	        }
	        set
	        {
		        base.BorderStyle = value;
	        }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Image BackgroundImage
        {
	        get
	        {
		        return base.BackgroundImage;
	        }
	        set
	        {
		        base.BackgroundImage = value;
	        }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override ImageLayout BackgroundImageLayout
        {
	        get
	        {
		        return base.BackgroundImageLayout;
	        }
	        set
	        {
		        base.BackgroundImageLayout = value;
	        }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Text
        {
	        get
	        {
		        return base.Text;
	        }
	        set
	        {
		        base.Text = value;
	        }
        }

        /// <summary>
        /// Runs after InitializeComponent and depends on the controls it created. _Options is still
        /// EL_NONE at this point, so categories, filters, copy, clear and the line columns all
        /// start hidden.
        /// </summary>
        private void InitializeControls()
        {
	        SuspendLayout();
	        SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint |
	                 ControlStyles.DoubleBuffer, true);
	        _HeaderImage = GlobalResources.LoadGlbResImage(1700, ImageSize.Small);
            tsCmds.SetOptimizedDoubleBuffer(true);
	        tsCmds.Font = SystemFonts.MessageBoxFont;
	        tbErrors.Image = Images[ErrorKind.Error];
	        tbWarnings.Image = Images[ErrorKind.Warning];
	        tbMessages.Image = Images[ErrorKind.Information];
	        tbLogs.Image = Images[ErrorKind.Debug];
	        tbCategory.Items.Clear();
	        // Inserts the all-categories entry at index 0, which the SelectedIndex < 1 tests and
	        // the RemoveCategories index > 0 test depend on.
	        tbCategory.Items.Add(EL_ALLCATEGORIES);
	        tbCategory.SelectedIndex = 0;
	        tbCategory.Visible = EnableCategories;
	        tbCopy.Image = GlobalResources.LoadGlbResImage(754, ImageSize.Small);
	        tbCopy.Visible = ShowCopy;
	        tbClearAll.Image = GlobalResources.LoadGlbResImage(1726, ImageSize.Small);
	        tbClearAll.Visible = ShowClearAll;
	        tbCmdSep.Visible = EnableCategories;
	        tbToggleSep.Visible = (ShowClearAll || ShowCopy);
	        pbClearFilter.Location = new Point(190, 2);
	        pbClearFilter.Image = CloseStrip[0];
	        pbClearFilter.Cursor = Cursors.Arrow;
	        WinGlobals.SetCueBanner(tbFilter.TextBox.Handle, "Type expression to filter results");
	        WinGlobals.SetExtendedFlags(tbFilter.TextBox.Handle, TextBoxStyle.COMPREQD, 18, 18);
	        // Clearing first makes the filter icon child 0, which tbFilter_EnabledChanged reads by
	        // position. Adding pbClearFilter here moves it out of pnlCmds, because a control has
	        // only one parent.
	        tbFilter.TextBox.Controls.Clear();
	        tbFilter.TextBox.Controls.Add(new PictureBox()
	        {
		        Name = "pbFilterIcon", Left = 0, Top = 1, Height = 16, Width = 16,
		        Image = GlobalResources.LoadGlbResImage(1780, ImageSize.Small), BackColor = SystemColors.Control,
		        Cursor = Cursors.Arrow
	        });
	        tbFilter.TextBox.Controls.Add(pbClearFilter);
	        tbFilter.Visible = EnableFilters;
			// Set display options for DataGridView
	        DataGrid.SetOptimizedDoubleBuffer(true);
	        DataGrid.AllowDrop = false;
	        DataGrid.AllowUserToAddRows = false;
	        DataGrid.AllowUserToDeleteRows = false;
	        DataGrid.AllowUserToOrderColumns = false;
	        DataGrid.AllowUserToResizeColumns = true;
	        DataGrid.AllowUserToResizeRows = false;
	        DataGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
	        DataGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
	        DataGrid.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
	        DataGrid.BorderStyle = BorderStyle.Fixed3D;
	        DataGrid.CellBorderStyle = DataGridViewCellBorderStyle.Single;
	        DataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
	        DataGrid.GridColor = ControlPaint.LightLight(ControlPaint.LightLight(SystemColors.GrayText));
	        DataGrid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
	        DataGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
	        DataGrid.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;
	        DataGrid.RowHeadersVisible = false;
	        DataGrid.RowHeadersWidth = 30;
	        DataGrid.ReadOnly = true;
	        DataGrid.Font = SystemFonts.MessageBoxFont;
	        DataGrid.ShowCellToolTips = true;
	        DataGrid.ShowCellErrors = true;
	        DataGrid.ShowRowErrors = true;
	        DataGrid.StandardTab = true;
			// In virtual mode the grid stores no cell values: text comes from CellValueNeeded and
			// the row count from _ViewIndexes.
			DataGrid.VirtualMode = true;
	        DataGrid.Enabled = true;
	        DataGrid.RowCount = default(int);
	        // Six columns, in the order _Sortings and ItemComparer assume: icon, description,
	        // line, column, source and category.
	        DataGrid.ColumnCount = 6;
			DataGridViewColumn column = DataGrid.Columns[0];
			column.Name = ELV_ICON;
	        column.ToolTipText = "Icon";
	        column.HeaderText = "Icon";
	        column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
	        column.Resizable = DataGridViewTriState.False;
	        column.Width = 22;
	        column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			column = DataGrid.Columns[1];
			column.Name = ELV_DESCRIPTION;
	        column.HeaderText = "Description";
	        column.MinimumWidth = 200;
	        column.Width = 300;
	        column.FillWeight = 300;
	        column.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
	        column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
	        column = DataGrid.Columns[2];
	        column.Name = ELV_LINE;
			column.HeaderText = "Line";
	        column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
	        column.Resizable = DataGridViewTriState.False;
	        column.Width = 60;
	        column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			column.Visible = ShowLineInfo;
	        column = DataGrid.Columns[3];
	        column.Name = ELV_COLUMN;
	        column.HeaderText = "Column";
	        column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
	        column.Resizable = DataGridViewTriState.False;
	        column.Width = 60;
	        column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
	        column.Visible = ShowLineInfo;
			column = DataGrid.Columns[4];
			column.Name = ELV_SOURCE;
	        column.HeaderText = "Source";
	        column.Width = 100;
	        column.MinimumWidth = 75;
	        column.FillWeight = 100;
	        column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
	        column.Visible = EnableCategories;
	        column = DataGrid.Columns[5];
	        column.Name = ELV_CATEGORY;
	        column.HeaderText = "Category";
	        column.Width = 100;
	        column.MinimumWidth = 75;
	        column.FillWeight = 100;
	        column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
	        column.Visible = EnableCategories;
	        ResumeLayout();
        }

        /// <summary>
        /// Rebuilds when the control becomes visible and the row count differs from the item count.
        /// While filters hide some items the counts always differ, so each show rebuilds.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible && _List.Count != DataGrid.RowCount)
            {
                tsCmds.SuspendLayout();
                ArrangeIndexes();
                tsCmds.ResumeLayout();
            }
        }

        /// <summary>
        /// Paints the background and then a one-pixel border. The rectangle is shrunk by one so the
        /// right and bottom lines fall inside the client area. Drawing errors are swallowed;
        /// _BorderPen is null until the handle has been created.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            try
            {
                var g = e.Graphics;
                var rect = ClientRectangle;
                rect.Height -= 1;
                rect.Width -= 1;
                g.Clear(this.BackColor);
                g.DrawRectangle(_BorderPen, rect);
            }
            catch
            { }
        }

        /// <summary>
        /// The theme color may have changed, so the border pen is rebuilt from the current theme.
        /// </summary>
        protected override void OnSystemColorsChanged(EventArgs e)
        {
            base.OnSystemColorsChanged(e);
            _BorderPen = new Pen(WinGlobals.GetThemedBorderColor(this.Handle));
        }

        /// <summary>
        /// The themed border color is read through the window handle, so the pen can only be made
        /// once the handle exists.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            _BorderPen = new Pen(WinGlobals.GetThemedBorderColor(this.Handle));
        }

        /// <summary>
        /// Controls are created first and then configured, because InitializeControls uses the
        /// controls InitializeComponent creates.
        /// </summary>
        public ErrorListView()
        {
            InitializeComponent();
            InitializeControls();
        }

        /// <summary>
        /// Creates the toolbar, the filter clear button and the grid, and wires their events. The
        /// four kind toggles, the category combo's SelectedIndexChanged, copy and clear all share
        /// tbErrors_Click, and the toggles start checked but hidden.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ErrorListView));
            pnlCmds = new Panel();
            pbClearFilter = new PictureBox();
            tsCmds = new ToolStrip();
            tbCategory = new ToolStripComboBox();
            tbCmdSep = new ToolStripSeparator();
            tbCopy = new ToolStripButton();
            tbClearAll = new ToolStripButton();
            tbToggleSep = new ToolStripSeparator();
            tbNoText = new ToolStripLabel();
            tbErrors = new ToolStripButton();
            tbWarnings = new ToolStripButton();
            tbMessages = new ToolStripButton();
            tbLogs = new ToolStripButton();
            tbFilter = new ToolStripTextBox();
            DataGrid = new DataGridView();
            pnlCmds.SuspendLayout();
            ((ISupportInitialize)pbClearFilter).BeginInit();
            tsCmds.SuspendLayout();
            ((ISupportInitialize)DataGrid).BeginInit();
            SuspendLayout();
            //
            // pnlCmds
            //
            pnlCmds.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            pnlCmds.Controls.Add(pbClearFilter);
            pnlCmds.Controls.Add(tsCmds);
            pnlCmds.Location = new Point(1, 1);
            pnlCmds.Name = "pnlCmds";
            pnlCmds.Size = new Size(598, 30);
            pnlCmds.TabIndex = 0;
            //
            // pbClearFilter
            //
            pbClearFilter.BackColor = SystemColors.Window;
            pbClearFilter.Location = new Point(373, 5);
            pbClearFilter.Name = "pbClearFilter";
            pbClearFilter.Size = new Size(16, 16);
            pbClearFilter.TabIndex = 1;
            pbClearFilter.TabStop = false;
            pbClearFilter.Visible = false;
            pbClearFilter.Click += pbClearFilter_Click;
            pbClearFilter.MouseDown += pbClearFilter_MouseDown;
            pbClearFilter.MouseEnter += pbClearFilter_MouseEnter;
            pbClearFilter.MouseLeave += pbClearFilter_MouseLeave;
            pbClearFilter.MouseUp += pbClearFilter_MouseLeave;
            //
            // tsCmds
            //
            tsCmds.CanOverflow = false;
            tsCmds.GripStyle = ToolStripGripStyle.Hidden;
            tsCmds.Items.AddRange(new ToolStripItem[]
            {
                tbCategory, tbCmdSep, tbCopy, tbClearAll, tbToggleSep, tbNoText, tbErrors, tbWarnings, tbMessages,
                tbLogs, tbFilter
            });
            tsCmds.Location = new Point(0, 0);
            tsCmds.Name = "tsCmds";
            tsCmds.Padding = new Padding(3, 2, 3, 2);
            tsCmds.Size = new Size(598, 27);
            tsCmds.TabIndex = 0;
            //
            // tbCategory
            //
            tbCategory.AutoToolTip = true;
            tbCategory.DropDownStyle = ComboBoxStyle.DropDownList;
            tbCategory.Enabled = false;
            tbCategory.Margin = new Padding(0);
            tbCategory.Name = "tbCategory";
            tbCategory.Size = new Size(150, 23);
            tbCategory.ToolTipText = "Category";
            tbCategory.SelectedIndexChanged += tbErrors_Click;
            //
            // tbCmdSep
            //
            tbCmdSep.Name = "tbCmdSep";
            tbCmdSep.Size = new Size(6, 23);
            //
            // tbCopy
            //
            tbCopy.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbCopy.Enabled = false;
            tbCopy.Image = (Image)resources.GetObject("tbCopy.Image");
            tbCopy.ImageTransparentColor = Color.Magenta;
            tbCopy.Name = "tbCopy";
            tbCopy.Size = new Size(23, 20);
            tbCopy.Text = "Copy";
            tbCopy.Click += tbErrors_Click;
            //
            // tbClearAll
            //
            tbClearAll.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbClearAll.Enabled = false;
            tbClearAll.Image = (Image)resources.GetObject("tbClearAll.Image");
            tbClearAll.ImageTransparentColor = Color.Magenta;
            tbClearAll.Name = "tbClearAll";
            tbClearAll.Size = new Size(23, 20);
            tbClearAll.Text = "Clear All";
            tbClearAll.Click += tbErrors_Click;
            //
            // tbToggleSep
            //
            tbToggleSep.Name = "tbToggleSep";
            tbToggleSep.Size = new Size(6, 23);
            //
            // tbNoText
            //
            tbNoText.Enabled = false;
            tbNoText.Name = "tbNoText";
            tbNoText.Size = new Size(152, 20);
            tbNoText.Text = "There are no items to show.";
            //
            // tbErrors
            //
            tbErrors.AutoToolTip = false;
            tbErrors.Checked = true;
            tbErrors.CheckOnClick = true;
            tbErrors.CheckState = CheckState.Checked;
            tbErrors.Image = (Image)resources.GetObject("tbErrors.Image");
            tbErrors.ImageTransparentColor = Color.Magenta;
            tbErrors.Name = "tbErrors";
            tbErrors.Size = new Size(66, 20);
            tbErrors.Text = "0 Errors";
            tbErrors.Visible = false;
            tbErrors.Click += tbErrors_Click;
            //
            // tbWarnings
            //
            tbWarnings.AutoToolTip = false;
            tbWarnings.Checked = true;
            tbWarnings.CheckOnClick = true;
            tbWarnings.CheckState = CheckState.Checked;
            tbWarnings.Image = (Image)resources.GetObject("tbWarnings.Image");
            tbWarnings.ImageTransparentColor = Color.Magenta;
            tbWarnings.Margin = new Padding(3, 1, 0, 2);
            tbWarnings.Name = "tbWarnings";
            tbWarnings.Size = new Size(86, 20);
            tbWarnings.Text = "0 Warnings";
            tbWarnings.Visible = false;
            tbWarnings.Click += tbErrors_Click;
            //
            // tbMessages
            //
            tbMessages.AutoToolTip = false;
            tbMessages.Checked = true;
            tbMessages.CheckOnClick = true;
            tbMessages.CheckState = CheckState.Checked;
            tbMessages.Image = (Image)resources.GetObject("tbMessages.Image");
            tbMessages.ImageTransparentColor = Color.Magenta;
            tbMessages.Margin = new Padding(3, 1, 0, 2);
            tbMessages.Name = "tbMessages";
            tbMessages.Size = new Size(87, 20);
            tbMessages.Text = "0 Messages";
            tbMessages.Visible = false;
            tbMessages.Click += tbErrors_Click;
            //
            // tbLogs
            //
            tbLogs.AutoToolTip = false;
            tbLogs.Checked = true;
            tbLogs.CheckOnClick = true;
            tbLogs.CheckState = CheckState.Checked;
            tbLogs.Image = (Image)resources.GetObject("tbLogs.Image");
            tbLogs.ImageTransparentColor = Color.Magenta;
            tbLogs.Margin = new Padding(3, 1, 0, 2);
            tbLogs.Name = "tbLogs";
            tbLogs.Size = new Size(71, 20);
            tbLogs.Text = "0 Debug";
            tbLogs.Visible = false;
            tbLogs.Click += tbErrors_Click;
            //
            // tbFilter
            //
            tbFilter.Alignment = ToolStripItemAlignment.Right;
            tbFilter.Name = "tbFilter";
            tbFilter.Size = new Size(210, 23);
            tbFilter.EnabledChanged += tbFilter_EnabledChanged;
            tbFilter.TextChanged += tbFilter_TextChanged;
            //
            // DataGrid
            //
            DataGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            DataGrid.BackgroundColor = SystemColors.Window;
            DataGrid.BorderStyle = BorderStyle.Fixed3D;
            DataGrid.Location = new Point(0, 27);
            DataGrid.Name = "DataGrid";
            DataGrid.Size = new Size(600, 125);
            DataGrid.TabIndex = 0;
            DataGrid.VirtualMode = true;
            DataGrid.CellPainting += DataGrid_CellPainting;
            DataGrid.CellValueNeeded += DataGrid_CellValueNeeded;
            DataGrid.ColumnHeaderMouseClick += DataGrid_ColumnHeaderMouseClick;
            DataGrid.Scroll += DataGrid_Scroll;
            DataGrid.SelectionChanged += DataGrid_SelectionChanged;
            DataGrid.KeyUp += DataGrid_KeyUp;
            DataGrid.MouseDoubleClick += DataGrid_MouseDoubleClick;
            DataGrid.MouseDown += DataGrid_MouseDown;
            DataGrid.MouseMove += DataGrid_MouseMove;
            DataGrid.MouseUp += DataGrid_MouseUp;
            DataGrid.Resize += DataGrid_Resize;
            //
            // ErrorListView
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(DataGrid);
            Controls.Add(pnlCmds);
            Name = "ErrorListView";
            Size = new Size(600, 152);
            pnlCmds.ResumeLayout(false);
            pnlCmds.PerformLayout();
            ((ISupportInitialize)pbClearFilter).EndInit();
            tsCmds.ResumeLayout(false);
            tsCmds.PerformLayout();
            ((ISupportInitialize)DataGrid).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Disposes the component container only when disposing and when it exists; the base
        /// dispose runs in every case through finally.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private static SortedDictionary<ErrorKind, Image> _Images;
        /// <summary>
        /// A static, lazily built kind-to-icon table shared by all instances and used for row icons
        /// and toolbar images. Error and Exception share the first strip image.
        /// </summary>
        private static SortedDictionary<ErrorKind, Image> Images
		{
            get
			{
                if (_Images != null) return _Images;
				// The strip ImageList is disposed when the table is built; only the images taken
				// from it are kept.
				using (ImageList stripList = GlobalResources.NewImageStrip(GlobalResources.LoadGlbResImage("STATUSES_PNG16", ImageSize.Small)))
				{
					_Images = new SortedDictionary<ErrorKind, Image>
					{
						{ ErrorKind.Error, stripList.Images[0] },
						{ ErrorKind.Exception, stripList.Images[0] },
						{ ErrorKind.Warning, stripList.Images[1] },
						{ ErrorKind.Information, stripList.Images[2] },
						{ ErrorKind.Failed, stripList.Images[3] },
						{ ErrorKind.Restricted, stripList.Images[4] },
						{ ErrorKind.Shield, stripList.Images[5] },
						{ ErrorKind.Running, stripList.Images[6] },
						{ ErrorKind.Paused, stripList.Images[7] },
						{ ErrorKind.Stopped, stripList.Images[8] },
						{ ErrorKind.Success, stripList.Images[9] },
						{ ErrorKind.Log, stripList.Images[10] },
						{ ErrorKind.Debug, stripList.Images[11] }
					};
					return _Images;
				}
			}
		}

        /// <summary>
        /// Kept alive for the process, unlike the status strip, because pbClearFilter swaps between
        /// its images on every mouse event.
        /// </summary>
        private static ImageList _CloseStrip;
        private static ImageList.ImageCollection CloseStrip
        {
          get
          {
            if (_CloseStrip == null)
                _CloseStrip = GlobalResources.NewImageStrip(GlobalResources.LoadGlbResImage("CLOSE_STRIP", ImageSize.Small));
            return _CloseStrip.Images;
          }
        }

        private static Regex _UrisParser;
        /// <summary>
        /// Collects the regex matches that contain "://" after the start, removes duplicates
        /// ignoring case, and joins them with CRLF. If nothing qualifies it returns an empty
        /// string. The same link in two letter cases appears once.
        /// </summary>
        public static string ParseUris(string content)
        {
	        var uris = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
	        for (var match = UrisParser.Match(content); match.Success; match = match.NextMatch())
	        {
		        var url = match.Value.Trim();
		        // A match is kept only when InStr reports "://" at a position above 1; other
		        // matches are dropped.
		        if (Strings.InStr(url, "://", false) > 1)
		        {
			        uris.Add(url);
		        }
	        }
	        return (uris.Count > 0)
		        ? string.Join("\r\n", uris.ToArray())
		        : string.Empty;
        }

        /// <summary>
        /// Built once from a resource pattern, case-insensitive, and shared by every call to
        /// ParseUris.
        /// </summary>
        private static Regex UrisParser => _UrisParser ?? (_UrisParser =
	        new Regex(ResModule.LoadResString("REGEX_URIS"), RegexOptions.IgnoreCase));
    }
}
