/*
 * Defines the nested types that SeriesDataChart uses to run user-written action scripts against
 * its data. ActionScriptManager reads each script stored as XML, turns it into an ActionScript and
 * compiles it. ActionScript.CreateInstance then creates the compiled subclass of Action, hands it
 * the IdeAppExt and wraps it in an ActionInstance with adjusted option flags. The host calls
 * ActionInstance's InvokeOn* methods, which forward to Action's internal Invoke* methods and from
 * there to the protected virtual On* handlers that a script overrides. Handlers receive event args
 * built from DataTableInfo, DataRowInfo, DataCellInfo and IndexCellInfo, which read and write
 * through the host's ColumnInfo objects, and a successful cell value write sets the host's Changed
 * flag. ActionScriptManager's create, edit and delete calls do nothing until Initialize has been
 * given a non-null IdeAppExt.
 */
using System;
using System.CodeDom;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.CodeDom.Compiler;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Windows.Forms;

using Ixbetia.WinACL;
using Ixbetia.WinAGL;

using XtremeDockingPane;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Base.API;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Editors;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Tools;
using ObteTo.Gdm.Transforms;
using ObteTo.DataLibrary;

namespace ObteTo.Gdm.Extensibility
{
    public partial class SeriesDataChart : UserControl, IAppExt, IApp, IGdmAPI, IGdmBaseAPI, IDataChartExt, IDataChart, IPersistence, IMsgProcessor, ISubscriber, ICmdHandler
    {
        internal partial class ActionInstance
        {
            /// <summary>
            /// Any exception thrown by the script's click handler is caught and discarded, so the
            /// caller carries on as if the call had returned normally. The row, data-cell and
            /// index-cell forwarders below do the same.
            /// </summary>
            public void InvokeOnClick(DataTableEventArgs e)
            {
                try { _Action.InvokeOnClick(e); } catch { }
            }

            /// <summary>
            /// Forwards to Action.InvokeOnViewIndex, which calls the script's OnDataRowIndex
            /// override.
            /// </summary>
            public void InvokeOnDataRowIndex(DataRowEventArgs e)
            {
                try { _Action.InvokeOnViewIndex(e); } catch { }
            }

            public void InvokeOnDataCellPaint(DataCellPaintEventArgs e)
            {
                try { _Action.InvokeOnDataCellPaint(e); } catch { }
            }

            public void InvokeOnIndexCellPaint(IndexCellPaintEventArgs e)
            {
                try { _Action.InvokeOnIndexCellPaint(e); } catch { }
            }

            /// <summary>
            /// Unlike the event forwarders above, begin-update, end-update and configure are not
            /// wrapped in try/catch, so exceptions from the script reach the caller.
            /// </summary>
            public void InvokeOnBeginUpdate()
            {
                _Action.InvokeOnBeginUpdate();
            }

            public void InvokeOnEndUpdate()
            {
                _Action.InvokeOnEndUpdate();
            }

            public bool InvokeOnConfigure()
            {
                return _Action.InvokeOnConfigure();
            }

            /// <summary>
            /// Selected is the only flag this wrapper can toggle on its own. The setter sets or
            /// clears that one bit and keeps the rest. For example, Toggleable|Selected set to
            /// false becomes Toggleable.
            /// </summary>
            public bool Selected
            {
                get
                {
                    return _Options.HasFlag(ActionOption.Selected);
                }
                set
                {
                    _Options = value ? _Options | ActionOption.Selected : _Options & ~ActionOption.Selected;
                }
            }

            /// <summary>
            /// Executable depends only on the Disabled bit.
            /// </summary>
            public bool Executable
            {
                get
                {
                    return !Disabled;
                }
            }

            /// <summary>
            /// Configurable, Clickable and Toggleable are each forced false while Disabled is set,
            /// whatever their own bits say.
            /// </summary>
            public bool Configurable
            {
                get
                {
                    return _Options.HasFlag(ActionOption.Configurable) && !Disabled;
                }
            }

            public bool Disabled
            {
                get
                {
                    return _Options.HasFlag(ActionOption.Disabled);
                }
            }

            public bool Clickable
            {
                get
                {
                    return _Options.HasFlag(ActionOption.Clickable) && !Disabled;
                }
            }

            /// <summary>
            /// Clickable wins over Toggleable. Options of Clickable|Toggleable give Clickable true
            /// and Toggleable false.
            /// </summary>
            public bool Toggleable
            {
                get
                {
                    return _Options.HasFlag(ActionOption.Toggleable) && !Disabled && !Clickable;
                }
            }

            public Action Action
            {
                get
                {
                    return _Action;
                }
                set
                {
                    _Action = value;
                }
            }

            /// <summary>
            /// The setter replaces the whole flag set, including Disabled and Selected.
            /// </summary>
            public ActionOption Options
            {
                get
                {
                    return _Options;
                }
                set
                {
                    _Options = value;
                }
            }

            /// <summary>
            /// The options are kept separately from action.Options. ActionScript.CreateInstance
            /// passes a masked copy of the action's own flags.
            /// </summary>
            public ActionInstance(Action action, ActionOption options)
            {
                _Action = action;
                _Options = options;
            }
        }

        /// <summary>
        /// Base class for user scripts. ActionScript only accepts a compiled type whose direct base
        /// type has this class's full name. The default handlers do nothing except mark the event
        /// unhandled.
        /// </summary>
        public class Action : ActionBase
        {
            /// <summary>
            /// Stays null until Initialize receives a non-null app. OnConfigure checks it to decide
            /// which dialog path to take.
            /// </summary>
            private IdeAppExt _IdeApp;
            private bool _Initialized;

            internal void InvokeOnClick(DataTableEventArgs e)
            {
                OnClick(e);
            }

            internal void InvokeOnViewIndex(DataRowEventArgs e)
            {
                OnDataRowIndex(e);
            }

            internal void InvokeOnDataCellPaint(DataCellPaintEventArgs e)
            {
                OnDataCellPaint(e);
            }

            internal void InvokeOnIndexCellPaint(IndexCellPaintEventArgs e)
            {
                OnIndexCellPaint(e);
            }

            internal void InvokeOnBeginUpdate()
            {
                OnBeginUpdate();
            }

            internal void InvokeOnEndUpdate()
            {
                OnEndUpdate();
            }

            internal bool InvokeOnConfigure()
            {
                return OnConfigure();

            }
            /// <summary>
            /// The base implementation only clears Handled, so an action that does not override
            /// OnClick leaves every click reported as unhandled.
            /// </summary>
            protected virtual void OnClick(DataTableEventArgs e)
            {
                e.Handled = false;
            }

            /// <summary>
            /// Handled is reached through a cast to HandleableEventArgs. If the cast failed, the
            /// exception would be caught by the ActionInstance forwarder.
            /// </summary>
            protected virtual void OnDataRowIndex(DataRowEventArgs e)
            {
                ((HandleableEventArgs)e).Handled = false;
            }

            protected virtual void OnDataCellPaint(DataCellPaintEventArgs e)
            {
                ((HandleableEventArgs)e).Handled = false;
            }

            protected virtual void OnIndexCellPaint(IndexCellPaintEventArgs e)
            {
                ((HandleableEventArgs)e).Handled = false;
            }

            /// <summary>
            /// Without an IDE app this falls back to the base implementation. With one, it shows
            /// the configure dialog for this action and returns true only when the dialog result is
            /// OK.
            /// </summary>
            protected override bool OnConfigure()
            {
                return Object.ReferenceEquals(_IdeApp, null) ? base.OnConfigure() : _IdeApp.Dialogs.ShowConfigure(this) == DialogResult.OK;
            }

            internal bool Initialized
            {
                get
                {
                    return _Initialized;
                }
            }

            internal IdeAppExt IdeApp
            {
                get
                {
                    return _IdeApp;
                }
            }

            /// <summary>
            /// Initialized mirrors whether ideApp is non-null. Calling this again replaces the app,
            /// and passing null makes the action uninitialized again.
            /// </summary>
            internal void Initialize(IdeAppExt ideApp)
            {
                _IdeApp = ideApp;
                _Initialized = !Object.ReferenceEquals(_IdeApp, null);
            }

            /// <summary>
            /// New actions default to Toggleable. ActionScript also uses a plain Action as a
            /// placeholder when a script cannot be loaded, and wraps it with Disabled.
            /// </summary>
            public Action() : base(ActionOption.Toggleable)
            {
            }
        }

        /// <summary>
        /// Acts as both the enumerable and its enumerator. GetEnumerator returns a new instance
        /// that shares the same arrays and list, so each foreach starts from its own cursor at -1
        /// and never moves this instance's cursor. Rows are counted by the view index list, not by
        /// the index array.
        /// </summary>
        public class DataTableInfo : IEnumerator, IEnumerable
        {
            private readonly SeriesDataChart _Host;
            private readonly DateTime[] _Indexes;
            private readonly ColumnInfo[] _Columns;
            private readonly List<int> _ViewIndexes;

            public IEnumerator GetEnumerator()
            {
                return new DataTableInfo(_Host, _Indexes, _Columns, _ViewIndexes);
            }

            /// <summary>
            /// Starts at -1 so that the first MoveNext lands on row 0. Reading Current before
            /// MoveNext calls GetRow(-1), and indexing the list with -1 throws
            /// ArgumentOutOfRangeException.
            /// </summary>
            private int _RowIndex = -1;
            object IEnumerator.Current
            {
                get
                {
                    return GetRow(_RowIndex);
                }
            }

            /// <summary>
            /// With three view indexes, MoveNext returns true for rows 0, 1 and 2, then false once
            /// the cursor reaches 3.
            /// </summary>
            bool IEnumerator.MoveNext()
            {
                _RowIndex += 1;
                return _RowIndex < _ViewIndexes.Count;
            }

            void IEnumerator.Reset()
            {
                _RowIndex = -1;
            }

            /// <summary>
            /// Builds new cell objects on every call, each with a new style, so style changes made
            /// on one result are not seen by a later call for the same row. Each cell receives
            /// _ViewIndexes[rowIndex] as its data index and rowIndex as its view index. For
            /// example, with view indexes [5,7,9], rowIndex 2 gives cells with data index 9 and
            /// view index 2. The row timestamp is taken from _Indexes at rowIndex.
            /// </summary>
            public DataRowInfo GetRow(int rowIndex)
            {
                List<DataCellInfo> cells = new List<DataCellInfo>();
                // Cells come out in the same order as _Columns, one per column.
                for (int i = 0; i <= _Columns.Length - 1; i++)
                {
                    cells.Add(new DataCellInfo(_Host, _ViewIndexes[rowIndex], rowIndex, _Columns[i], new DataGridViewCellStyle()));
                }
                return new DataRowInfo(_Host, _Indexes[rowIndex], cells.AsReadOnly());
            }

            public int ColumnCount
            {
                get
                {
                    return _Columns.Length;
                }
            }

            /// <summary>
            /// Counts the view index list, which can differ from the length of the timestamp array.
            /// </summary>
            public int RowCount
            {
                get
                {
                    return _ViewIndexes.Count;
                }
            }
                    
            /// <summary>
            /// The arrays and the list are stored by reference, so the enumerators created from
            /// this instance see any later changes the host makes to them.
            /// </summary>
            internal DataTableInfo(SeriesDataChart host, DateTime[] indexes, ColumnInfo[] columns, List<int> viewIndexes)
            {
                _Host = host;
                _Indexes = indexes;
                _Columns = columns;
                _ViewIndexes = viewIndexes;
            }
        }

        /// <summary>
        /// Argument for an action's OnClick. It carries the table view and a range string, and Tag
        /// is a free slot for the handler to use.
        /// </summary>
        public class DataTableEventArgs : HandleableEventArgs
        {
            private readonly DataTableInfo _Table;
            private readonly string _Range;
            private object _Tag;

            public DataTableInfo Table
            {
                get
                {
                    return _Table;
                }
            }

            public string Range
            {
                get
                {
                    return _Range;
                }
            }

            public object Tag
            {
                get
                {
                    return _Tag;
                }
                set
                {
                    _Tag = value;
                }
            }

            public DataTableEventArgs(DataTableInfo table, string range)
            {
                _Table = table;
                _Range = range;
            }
        }

        /// <summary>
        /// Immutable snapshot of one row: its timestamp plus the cell views built by
        /// DataTableInfo.GetRow.
        /// </summary>
        public class DataRowInfo
        {
            private readonly SeriesDataChart _Host;
            private readonly DateTime _Index;
            private readonly ReadOnlyCollection<DataCellInfo> _Cells;

            public ReadOnlyCollection<DataCellInfo> Cells
            {
                get
                {
                    return _Cells;
                }
            }

            /// <summary>
            /// Joins the timestamp and each cell value with "·" separators, writing null values as
            /// empty, then hashes the result. For a row with values 1.5 and null, the text built is
            /// "&lt;index&gt;·1.5··". Removing the last character gives "&lt;index&gt;·1.5·" before
            /// hashing. DateTime.ToString uses the current culture, so the same row can hash
            /// differently under another culture. Each value is read live from the column.
            /// </summary>
            public string CalcRowHash()
            {
                StringBuilder sb = new StringBuilder(512);
                sb.Append(_Index.ToString() + "·");
                foreach (DataCellInfo cell in Cells)
                {
                    sb.Append((cell.Value == null ? string.Empty : cell.Value.ToString()) + "·");
                }
                // The timestamp and its separator are always appended first, so there is always a
                // trailing character to remove, even when the row has no cells.
                sb.Remove(sb.Length - 1, 1);
                return WinGlobals.ComputeHashToStr(sb.ToString());
            }

            /// <summary>
            /// A row is live when at least one cell reports live. A row with no cells returns
            /// false.
            /// </summary>
            public bool IsLive
            {
                get
                {
                    return Cells.Any(cell => cell.IsLive);
                }
            }

            public DateTime Index
            {
                get
                {
                    return _Index;
                }
            }

            internal DataRowInfo(SeriesDataChart host, DateTime index, ReadOnlyCollection<DataCellInfo> cells)
            {
                _Host = host;
                _Index = index;
                _Cells = cells;
            }
        }

        /// <summary>
        /// Argument for an action's OnDataRowIndex. Skip and Tag are plain fields the handler can
        /// set for the caller to read.
        /// </summary>
        public class DataRowEventArgs : SuppressibleEventArgs
        {
            private readonly DataRowInfo _Row;
            private bool _Skip;
            private object _Tag;

            public DataRowInfo Row
            {
                get
                {
                    return _Row;
                }
            }

            public object Tag
            {
                get
                {
                    return _Tag;
                }
                set
                {
                    _Tag = value;
                }
            }

            public bool Skip
            {
                get
                {
                    return _Skip;
                }
                set
                {
                    _Skip = value;
                }
            }

            public DataRowEventArgs(DataRowInfo row)
            {
                _Row = row;
            }
        }

        /// <summary>
        /// View of one cell. Every property delegates to the column: reads use the view index, and
        /// writes pass both the data index and the view index.
        /// </summary>
        public class DataCellInfo
        {
            private readonly SeriesDataChart _Host;
            private readonly int _DataIndex;
            private readonly int _ViewIndex;
            private readonly ColumnInfo _Column;
            private readonly DataGridViewCellStyle _Style;

            public BaseType BaseType
            {
                get
                {
                    return _Column.BaseType;
                }
            }

            public BaseType ProfileType
            {
                get
                {
                    return _Column.ProfileType;
                }
            }

            public DataResultType ResultType
            {
                get
                {
                    return _Column.ResultType;
                }
            }

            public Type ValueType
            {
                get
                {
                    return _Column.ValueType;
                }
            }

            public string Uri
            {
                get
                {
                    return _Column.Uri;
                }
            }

            public bool ReadOnly
            {
                get
                {
                    return _Column.ReadOnly;
                }
            }

            public string Range
            {
                get
                {
                    return _Column.Range;
                }
            }

            /// <summary>
            /// The getter reads through the view index. The setter writes through both indexes.
            /// </summary>
            public object Value
            {
                get
                {
                    return _Column.GetValue(_ViewIndex);
                }
                set
                {
                    // Writes are ignored on read-only columns and when the data index is negative.
                    // Changed on the host is set only after SetValue returns. If SetValue throws,
                    // the exception is swallowed and Changed is left as it was.
                    if (_Column.ReadOnly || _DataIndex <= -1)
                        return;
                    try
                    {
                        _Column.SetValue(_DataIndex, _ViewIndex, value);
                        _Host.Changed = true;
                    }
                    catch
                    {
                    }
                }
            }

            public string GetProperty(string name)
            {
                return _Column.Properties.GetValue(name, true);
            }

            /// <summary>
            /// Returns null when the column carries no status infos.
            /// </summary>
            public string StatusInfo
            {
                get
                {
                    return _Column.HasStatusInfos ? _Column.StatusInfos[_ViewIndex] : null;
                }
            }

            /// <summary>
            /// Returns 0 when the column has no statuses.
            /// </summary>
            public double Status
            {
                get
                {
                    return _Column.HasStatuses ? _Column.GetStatus(_ViewIndex) : 0;
                }
            }

            /// <summary>
            /// Without statuses, the getter returns the enum's default and the setter does nothing.
            /// Unlike the Value setter, these state setters never set the host's Changed flag.
            /// </summary>
            public DataCheckState CheckState
            {
                get
                {
                    return _Column.HasStatuses ? _Column.GetCheckState(_ViewIndex) : default(DataCheckState);
                }
                set
                {
                    if (_Column.HasStatuses)
                    {
                        _Column.SetCheckState(_DataIndex, _ViewIndex, value);
                    }
                }
            }

            public DataActionState ActionState
            {
                get
                {
                    return _Column.HasStatuses ? _Column.GetActionState(_ViewIndex) : default(DataActionState);
                }
                set
                {
                    if (_Column.HasStatuses)
                    {
                        _Column.SetActionState(_DataIndex, _ViewIndex, value);
                    }
                }
            }

            public DataDeliveryState DeliveryState
            {
                get
                {
                    return _Column.HasStatuses ? _Column.GetDeliveryState(_ViewIndex) : default(DataDeliveryState);
                }
                set
                {
                    if (_Column.HasStatuses)
                    {
                        _Column.SetDeliveryState(_DataIndex, _ViewIndex, value);
                    }
                }
            }

            public DataMultiSourceCheckState MultiSourceState
            {
                get
                {
                    return _Column.HasStatuses ? _Column.GetMultiSourceCheckState(_ViewIndex) : default(DataMultiSourceCheckState);
                }
            }

            /// <summary>
            /// Short-circuit evaluation makes this false, without calling GetLockedState, when the
            /// column has no statuses.
            /// </summary>
            public bool LockedState
            {
                get
                {
                    return _Column.HasStatuses && _Column.GetLockedState(_ViewIndex);
                }
                set
                {
                    if (_Column.HasStatuses)
                    {
                        _Column.SetLockedState(_DataIndex, _ViewIndex, value);
                    }
                }
            }

            public bool IsLive
            {
                get
                {
                    return _Column.IsLiveIndex(_ViewIndex);
                }
            }

            public bool HasStatuses
            {
                get
                {
                    return _Column.HasStatuses;
                }
            }

            /// <summary>
            /// Returns the same style instance given at construction, so changes made through it
            /// show up wherever that instance is used.
            /// </summary>
            public DataGridViewCellStyle Style
            {
                get
                {
                    return _Style;
                }
            }

            /// <summary>
            /// Convenience overload that gives the cell its own new style.
            /// </summary>
            internal DataCellInfo(SeriesDataChart host, int dataIndex, int viewIndex, ColumnInfo column) : this(host, dataIndex, viewIndex, column, new DataGridViewCellStyle())
            {
            }

            internal DataCellInfo(SeriesDataChart host, int dataIndex, int viewIndex, ColumnInfo column, DataGridViewCellStyle style)
            {
                _Host = host;
                _DataIndex = dataIndex;
                _ViewIndex = viewIndex;
                _Column = column;
                _Style = style;
            }
        }

        /// <summary>
        /// Argument passed to an action's OnDataCellPaint. It pairs the cell with its row and the
        /// row timestamp, and Tag is left free for the handler.
        /// </summary>
        public class DataCellPaintEventArgs : SuppressibleEventArgs
        {
            private readonly DataCellInfo _Cell;
            private readonly DataRowInfo _Row;
            private readonly DateTime _Index;
            private object _Tag;

            public DataCellInfo Cell
            {
                get
                {
                    return _Cell;
                }
            }

            public DataRowInfo Row
            {
                get
                {
                    return _Row;
                }
            }

            public DateTime Index
            {
                get
                {
                    return _Index;
                }
            }

            public object Tag
            {
                get
                {
                    return _Tag;
                }
                set
                {
                    _Tag = value;
                }
            }

            public DataCellPaintEventArgs(DateTime index, DataRowInfo row, DataCellInfo cell)
            {
                _Index = index;
                _Row = row;
                _Cell = cell;
            }
        }

        /// <summary>
        /// Header-cell view for one row timestamp, carrying the style that paint handlers may
        /// change.
        /// </summary>
        public class IndexCellInfo
        {
            private readonly SeriesDataChart _Host;
            private readonly DateTime _Index;
            private readonly DataGridViewCellStyle _Style;

            public DateTime Index
            {
                get
                {
                    return _Index;
                }
            }

            public DataGridViewCellStyle Style
            {
                get
                {
                    return _Style;
                }
            }

            internal IndexCellInfo(SeriesDataChart host, DateTime index, DataGridViewCellStyle style)
            {
                _Host = host;
                _Index = index;
                _Style = style;
            }
        }

        /// <summary>
        /// Argument passed to an action's OnIndexCellPaint. It carries the index cell and its row,
        /// and Tag is free for the handler.
        /// </summary>
        public class IndexCellPaintEventArgs : SuppressibleEventArgs
        {
            private readonly IndexCellInfo _Cell;
            private readonly DataRowInfo _Row;
            private object _Tag;

            public IndexCellInfo Cell
            {
                get
                {
                    return _Cell;
                }
            }

            public DataRowInfo Row
            {
                get
                {
                    return _Row;
                }
            }

            /// <summary>
            /// Read through the cell rather than stored separately, so it always matches
            /// Cell.Index.
            /// </summary>
            public DateTime Index
            {
                get
                {
                    return _Cell.Index;
                }
            }

            public object Tag
            {
                get
                {
                    return _Tag;
                }
                set
                {
                    _Tag = value;
                }
            }

            public IndexCellPaintEventArgs(DataRowInfo row, IndexCellInfo cell)
            {
                _Row = row;
                _Cell = cell;
            }
        }

        /// <summary>
        /// Script source that compiles into an Action subclass. The compiled assembly and the
        /// chosen type name are cached until ResetAssembly clears them.
        /// </summary>
        public class ActionScript : ScriptBase
        {
            private Assembly _Assembly;
            private string _TypeName;
            private bool _Compiled;

            /// <summary>
            /// Compiles at most once per reset. Once _Compiled is set, later calls return the
            /// cached outcome, whether it succeeded or failed. Success needs both an assembly and
            /// an exported type whose direct base is Action. Build or compile problems are recorded
            /// in Exception rather than thrown.
            /// </summary>
            internal bool LoadAssembly()
            {
                if (_Compiled)
                    return !Object.ReferenceEquals(_Assembly, null) && !Object.ReferenceEquals(_TypeName, null);

                ClearException();
                try
                {
                    CompilerResults results = BuildFromCode(Language, Code);
                    if (results.ContainsErrors() == false)
                    {
                        // Code compiled with success
                        _Assembly = results.CompiledAssembly;
                        // Matching is by full name of the direct base type, so a class that
                        // derives from a subclass of Action is not found. When several types
                        // match, only the first one is used.
                        System.Type type = _Assembly.GetExportedTypes().FirstOrDefault(tp => tp.BaseType != null && tp.BaseType.FullName.Equals(typeof(Action).FullName));
                        _TypeName = (Object.ReferenceEquals(type, null) ? null : type.FullName);
                    }
                    else
                    {
                        // Build an exception from errors
                        StringBuilder errorDescription = new StringBuilder(1024);
                        foreach (CompilerError item in results.Errors)
                        {
                            errorDescription.AppendLine(item.ErrorText);
                        }
                        // Compiler messages are gathered into a single exception, one line per
                        // error, and _Assembly stays null.
                        Exception = new Exception(errorDescription.ToString());
                    }
                }
                catch (Exception exception)
                {
                    Exception = exception;
                }

                // Set even after a failure, so repeated calls do not retry the compile until
                // ResetAssembly is called.
                _Compiled = true;
                return !Object.ReferenceEquals(_Assembly, null) && !Object.ReferenceEquals(_TypeName, null);
            }

            /// <summary>
            /// Always returns an instance. When loading or creation fails, it returns a placeholder
            /// Action wrapped with Disabled, and a creation error is stored in Exception. On
            /// success, Disabled and Selected are removed from the action's own flags. For example,
            /// Clickable|Selected|Disabled becomes Clickable.
            /// </summary>
            internal ActionInstance CreateInstance(IdeAppExt ideApp)
            {
                if (!LoadAssembly())
                    return new ActionInstance(new Action(), ActionOption.Disabled);

                ClearException();
                try
                {
                    // Uses the type's parameterless constructor. Any exception from creation, the
                    // cast or Initialize falls into the catch below.
                    Action action = (Action)_Assembly.CreateInstance(_TypeName);
                    action.Initialize(ideApp);
                    return new ActionInstance(action, action.Options & ~(ActionOption.Disabled | ActionOption.Selected));
                }
                catch (Exception ex)
                {
                    Exception = ex;
                    return new ActionInstance(new Action(), ActionOption.Disabled);
                }
            }

            /// <summary>
            /// After this call, the next LoadAssembly compiles the current Code again.
            /// </summary>
            internal void ResetAssembly()
            {
                _Compiled = false;
                _TypeName = null;
                _Assembly = null;
                ClearException();
            }

            public override string ToXml()
            {
                return BaseGlobals.ConvertToXml(this, typeof(ActionScript));
            }

            /// <summary>
            /// Deserializes into a temporary ActionScript, then copies its data into this instance.
            /// </summary>
            public override void FromXml(string xml)
            {
                CopyFrom((ActionScript)BaseGlobals.ConvertFromXml(xml, typeof(ActionScript)));
            }

            public ActionScript Clone()
            {
                ActionScript script = new ActionScript();
                CopyTo(ref script);
                return script;
            }

            public void CopyFrom(ActionScript script)
            {
                base.CopyFrom(script);
            }

            /// <summary>
            /// The ref parameter is never reassigned. The target must already exist, and it
            /// receives this script's data.
            /// </summary>
            public void CopyTo(ref ActionScript script)
            {
                script.CopyFrom(this);
            }

            /// <summary>
            /// Builds the code to a file on disk (not in memory) so that PathToAssembly can be
            /// loaded reflection-only. The build is accepted only when it exports exactly one
            /// direct subclass of Action. Otherwise it adds AS:0001 for none, AS:0002 for more than
            /// one, or AS:0003 if inspection throws. Temp files are deleted before the results are
            /// returned.
            /// </summary>
            public override CompilerResults TestRun(ScriptLanguage language, string code)
            {
                CompilerParameters parameters = GetCompilerParameters(language);
                parameters.GenerateExecutable = false;
                parameters.GenerateInMemory = false;
                CompilerResults results = BuildFromCode(parameters, language, new[] { code });
                if (results.ContainsErrors() == false)
                {
                    // Lets the assembly's references resolve in the reflection-only context during
                    // inspection. Removing the handler with a new delegate works because delegates
                    // with the same target and method compare equal.
                    AppDomain.CurrentDomain.ReflectionOnlyAssemblyResolve += new ResolveEventHandler(ResolveEventHandler);
                    try
                    {
                        int count = Assembly.ReflectionOnlyLoadFrom(results.PathToAssembly).GetExportedTypes().Count(tp => (tp.BaseType != null && tp.BaseType.FullName.Equals(typeof(Action).FullName)));
                        if (count == 0)
                        {
                            results.Errors.Add(new CompilerError(string.Empty, 0, 0, "AS:0001", ResModule.LoadResString(241, new object[] { "SeriesDataChart.Action" })));
                        }
                        else if (count > 1)
                        {
                            results.Errors.Add(new CompilerError(string.Empty, 0, 0, "AS:0002", ResModule.LoadResString(242, new object[] { "SeriesDataChart.Action" })));
                        }
                    }
                    catch (Exception ex)
                    {
                        results.Errors.Add(new CompilerError(ex.Source, 0, 0, "AS:0003", ex.Message));
                    }
                    AppDomain.CurrentDomain.ReflectionOnlyAssemblyResolve -= new ResolveEventHandler(ResolveEventHandler);
                }
                // Runs whether or not the build succeeded.
                results.TempFiles.Delete();
                return results;
            }

            /// <summary>
            /// Uses the default compiler parameters from BuildFromCode, unlike TestRun.
            /// </summary>
            public override CompilerResults Compile(ScriptLanguage language, string code)
            {
                return BuildFromCode(language, code);
            }

            /// <summary>
            /// Returns null when a reference cannot be loaded, so resolution of that reference
            /// fails and TestRun records AS:0003.
            /// </summary>
            private Assembly ResolveEventHandler(object sender, ResolveEventArgs e)
            {
                try
                {
                    return Assembly.ReflectionOnlyLoad(e.Name);
                }
                catch
                {
                    return null;
                }
            }

            /// <summary>
            /// C# and Visual Basic get the series-specific resource templates. Any other language
            /// falls back to the base template.
            /// </summary>
            public override string GetTemplate(ScriptLanguage language)
            {
                switch (language)
                {
                    case ScriptLanguage.CSharp: return ResModule.LoadResData("SERIESACTIONSCRIPT_CS");
                    case ScriptLanguage.VisualBasic: return ResModule.LoadResData("SERIESACTIONSCRIPT_VB");
                    default: return base.GetTemplate(language);
                }
            }

            /// <summary>
            /// The URI is built from the script's Name, so renaming a script changes its URI.
            /// </summary>
            public override string Uri
            {
                get
                {
                    return UriBase.GetUri("actionscript", "series", Name);
                }
            }

            public override ScriptOption Options
            {
                get
                {
                    return ScriptOption.EnableScript | ScriptOption.HasBrowse | ScriptOption.HasEditor;
                }
            }
        }

        internal partial class ActionScriptManager : ActionScripts<ActionScript>
        {
            /// <summary>
            /// Stores scripts under the application's acronym path and registers the import/export
            /// handler for that store. The initial load is skipped when group policy disables
            /// action scripts.
            /// </summary>
            public ActionScriptManager()
            {
                _Store = new StoreBase(global::ObteTo.Gdm.Core.AppInfo.Acronym + "\\SeriesActionScripts");
                ImportExportHandler.AddHandler(new ActionScriptImportExportHandler(_Store));
                if (!GroupPolicies.DisableActionScripts)
                {
                    RebuildActions();
                }
            }

            private partial class ActionScriptImportExportHandler : ImportExportStoreHandler
            {
                /// <summary>
                /// Constant metadata the import/export system uses to describe this store.
                /// </summary>
                public override Type Type
                {
                    get
                    {
                        return typeof(ActionScriptManager);
                    }
                }

                public override string Name
                {
                    get
                    {
                        return "SeriesActionScript";
                    }
                }

                public override string DisplayName
                {
                    get
                    {
                        return "Series ActionScripts";
                    }
                }

                public override int ListIcon
                {
                    get
                    {
                        return 1215;
                    }
                }

                public override int ItemIcon
                {
                    get
                    {
                        return 1216;
                    }
                }

                public override string KeyName
                {
                    get
                    {
                        return "name";
                    }
                }

                public override string ItemName
                {
                    get
                    {
                        return "seriesactionscript";
                    }
                }

                public override string ListName
                {
                    get
                    {
                        return "seriesactionscripts";
                    }
                }
            }

            /// <summary>
            /// _Name holds the name being edited, or null while creating. Script_OnAction reads it
            /// to allow a save under the same name. _IsBusy stops RebuildActions from running
            /// inside itself.
            /// </summary>
            private readonly StoreBase _Store;
            private string _Name;
            private bool _IsBusy;

            /// <summary>
            /// Checks group policy first, then requires Initialize and store access. On OK, the
            /// editor's selected script is copied into a new ActionScript. It is added to the list
            /// only if its XML is written under its name.
            /// </summary>
            public void CreateAction(IWin32Window owner)
            {
                if (GroupPolicies.DisableActionScripts)
                {
                    ErrorDialog.Show(GenericError.FeatureDenied, TaskDialogIcon.None, TaskDialogButton.OK);
                    return;
                }
                if (!_Initialized || !HasAccess)
                    return;

                // With no current name, validation treats any existing file with the same name as
                // a clash.
                _Name = null;
                _IdeApp.Tools.Title = "ActionScript Editor";
                _IdeApp.Tools.Callback = new Ixbetia.WinACL.DialogActionEventHandler(Script_OnAction);
                if (_IdeApp.Tools.ShowScriptEditor(ScriptEditorContext.CreateNew(), new ActionScript(), owner, false) != DialogResult.OK)
                    return;
                Application.DoEvents();
                using (WaitCursor wait = new WaitCursor())
                {
                    ActionScript script = new ActionScript();
                    script.CopyFrom(_IdeApp.Tools.SelScript);
                    if (_Store.WriteText(script.Name, script.ToXml()))
                    {
                        Add(script);
                    }
                }
            }

            /// <summary>
            /// Edits the listed script in place. It is written under its possibly new name, the old
            /// file is removed on a rename, and Updated is raised with the old name. It stops early
            /// if the write fails.
            /// </summary>
            public void EditAction(string name, IWin32Window owner)
            {
                if (!_Initialized || !HasAccess)
                    return;

                _Name = name;
                _IdeApp.Tools.Title = "ActionScript Editor";
                _IdeApp.Tools.Callback = new Ixbetia.WinACL.DialogActionEventHandler(Script_OnAction);
                if (_IdeApp.Tools.ShowScriptEditor(ScriptEditorContext.CreateNew(), Find(name), owner, false) != DialogResult.OK)
                    return;
                Application.DoEvents();
                using (WaitCursor wait = new WaitCursor())
                {
                    ActionScript script = Find(name);
                    ScriptBase source = _IdeApp.Tools.SelScript;
                    string oldName = script.Name;
                    script.CopyFrom(source);
                    if (_Store.WriteText(script.Name, script.ToXml()) == false)
                        return;
                    // On a rename the file under the old name is deleted once the new one is
                    // written.
                    if (string.Compare(oldName, script.Name, StringComparison.OrdinalIgnoreCase) != 0)
                    {
                        _Store.DeleteFile(oldName);
                    }
                    // Clears the cached assembly so that the next load compiles the edited code.
                    script.ResetAssembly();
                    RaiseOnActionScript(new ActionScriptEventArgs<ActionScript>(script, name, ExecutionMethod.Updated));
                }
            }

            /// <summary>
            /// Asks for confirmation and removes the script from the list only when the file is
            /// actually deleted.
            /// </summary>
            public void DeleteAction(string name)
            {
                if (!_Initialized || !HasAccess || TaskDialog.Show(ResModule.LoadResString(244, new object[] { name }), TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No) != TaskDialogButton.Yes)
                    return;
                Application.DoEvents();
                using (WaitCursor wait = new WaitCursor())
                {
                    if (_Store.DeleteFile(name))
                    {
                        Remove(name);
                    }
                }
            }

            /// <summary>
            /// Handles only ValidateScript, and cancels the save when its name clashes with another
            /// stored file. Editing "A" and saving as "a" is allowed. Renaming "A" to "B" while B
            /// exists is cancelled, and so is creating "C" while C exists.
            /// </summary>
            private void Script_OnAction(object sender, DialogActionEventArgs e)
            {
                if (e.Action != DialogAction.ValidateScript)
                    return;
                string scriptName = ((ScriptBase)e.WParam).Name;
                if (!string.IsNullOrEmpty(_Name))
                {
                    if ((string.Compare(_Name, scriptName, StringComparison.OrdinalIgnoreCase) == 0) || !_Store.FileExists(scriptName))
                        return;
                }
                else if (!_Store.FileExists(scriptName))
                {
                    return;
                }
                TaskDialog.Show(ResModule.LoadResString(243, new object[] { scriptName }), TaskDialogIcon.Information, TaskDialogButton.OK);
                e.Cancel = true;
            }

            /// <summary>
            /// Case-insensitive; returns the first match, or null when there is none.
            /// </summary>
            private ActionScript Find(string name)
            {
                return this.FirstOrDefault(ax => (string.Compare(ax.Name, name, StringComparison.OrdinalIgnoreCase) == 0));
            }

            private void Remove(string name)
            {
                base.Remove(Find(name));
            }

            /// <summary>
            /// Reads and compiles every stored file. Files that fail to read or parse are skipped,
            /// but compile failures are kept, because LoadAssembly records them instead of
            /// throwing. The list is replaced, and Created raised, only when the store is
            /// accessible and has files. Otherwise the current list stays as it is.
            /// </summary>
            public void RebuildActions()
            {
                if (GroupPolicies.DisableActionScripts || _IsBusy)
                    return;
                _IsBusy = true;
                using (WaitCursor wait = new WaitCursor())
                {
                    if (_Store.HasAccess && _Store.HasFiles)
                    {
                        List<ActionScript> scripts = new List<ActionScript>(10);
                        foreach (string fileName in _Store.GetFileNames())
                        {
                            try
                            {
                                ActionScript script = new ActionScript();
                                script.FromXml(_Store.ReadText(fileName));
                                script.LoadAssembly();
                                scripts.Add(script);
                            }
                            catch
                            {
                            }
                        }
                        InnerList.Clear();
                        InnerList.AddRange(scripts);
                        RaiseOnActionScript(new ActionScriptEventArgs<ActionScript>(ExecutionMethod.Created));
                    }
                }
                _IsBusy = false;
            }

            private IdeAppExt _IdeApp;
            private bool _Initialized;

            /// <summary>
            /// One-shot: a null app is ignored, and once initialized, later calls have no effect.
            /// </summary>
            public void Initialize(IdeAppExt ideApp)
            {
                if (_Initialized || Object.ReferenceEquals(ideApp, null))
                    return;

                _IdeApp = ideApp;
                _Initialized = true;
            }

            /// <summary>
            /// Delegates to the store. Create, edit and delete all check it.
            /// </summary>
            public bool HasAccess
            {
                get
                {
                    return _Store.HasAccess;
                }
            }
        }
    }
}
