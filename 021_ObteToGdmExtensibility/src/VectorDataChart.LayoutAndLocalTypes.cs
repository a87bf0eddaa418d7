/*
 * Lays out a chart and a data grid inside two docking panes and places a stack of band list views
 * above whichever surface should hold them. It also defines the nested types that compiled action
 * scripts work with. SetViewMode chooses which panes show and where the bands live, then
 * RecalcLayout runs the three resize handlers so the container holding the bands reserves their
 * height. ActionScript compiles user code and finds the one exported type derived directly from
 * Action. ActionInstance wraps a created Action with its option flags. DataTableInfo, DataRowInfo
 * and DataCellInfo give the Action handlers row and cell views over ColumnInfo objects.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using System.Collections;
using System.Reflection;
using System.Collections.ObjectModel;
using System.CodeDom.Compiler;
using Ixbetia;
using Ixbetia.WinACL;
using Ixbetia.WinAGL;
using Steema.TeeChart;
using ObteTo.Gdm;
using ObteTo.DataLibrary;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.OpenID;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Core;

using CSharp = Microsoft.CSharp;
using VisualBasic = Microsoft.VisualBasic;

namespace ObteTo.Gdm.Extensibility
{
    public partial class VectorDataChart : UserControl, IDataChartExt, IAppExt
    {
        /// <summary>
        /// Pane identifiers passed to DkPane1 and GdmExtensions for the chart and the grid. Every
        /// show, close and dock call in SetViewMode addresses the panes through these two values,
        /// so they must stay distinct.
        /// </summary>
        private const int ChartPaneId = 1410;
        private const int GridPaneId = 1411;

        /// <summary>
        /// In Both mode each pane is docked at half of pnlBase, using integer division. For
        /// example, with pnlBase at 800x601 and the grid on top, both panes get 800x300, the chart
        /// is docked at the bottom and the grid at the top. With the grid on the left or right,
        /// both get 400x601. The bands move to the chart panel, the grid panel or the control
        /// itself, whichever spans the top of the view.
        /// </summary>
        private void SetViewMode()
        {
            if (_ViewMode == DataChartViewMode.Both)
            {
                DkPane1.ShowPane(ChartPaneId);
                DkPane1.ShowPane(GridPaneId);
                // There is no default case. A placement outside these four leaves both panes shown
                // but neither docked nor the bands moved.
                switch (_GridPlacement)
                {
                    case DataGridPlacement.Top:
                        RepositionBands(pnlChart);
                        GdmExtensions.DockPane(DkPane1, ChartPaneId, pnlBase.Width, pnlBase.Height / 2,
                            XtremeDockingPane.DockingDirection.xtpPaneDockBottom);
                        GdmExtensions.DockPane(DkPane1, GridPaneId, pnlBase.Width, pnlBase.Height / 2,
                            XtremeDockingPane.DockingDirection.xtpPaneDockTop);
                        break;
                    case DataGridPlacement.Left:
                        RepositionBands(this);
                        GdmExtensions.DockPane(DkPane1, ChartPaneId, pnlBase.Width / 2, pnlBase.Height,
                            XtremeDockingPane.DockingDirection.xtpPaneDockRight);
                        GdmExtensions.DockPane(DkPane1, GridPaneId, pnlBase.Width / 2, pnlBase.Height,
                            XtremeDockingPane.DockingDirection.xtpPaneDockLeft);
                        break;
                    case DataGridPlacement.Right:
                        RepositionBands(this);
                        GdmExtensions.DockPane(DkPane1, ChartPaneId, pnlBase.Width / 2, pnlBase.Height,
                            XtremeDockingPane.DockingDirection.xtpPaneDockLeft);
                        GdmExtensions.DockPane(DkPane1, GridPaneId, pnlBase.Width / 2, pnlBase.Height,
                            XtremeDockingPane.DockingDirection.xtpPaneDockRight);
                        break;
                    case DataGridPlacement.Bottom:
                        RepositionBands(pnlGrid);
                        GdmExtensions.DockPane(DkPane1, ChartPaneId, pnlBase.Width, pnlBase.Height / 2,
                            XtremeDockingPane.DockingDirection.xtpPaneDockTop);
                        GdmExtensions.DockPane(DkPane1, GridPaneId, pnlBase.Width, pnlBase.Height / 2,
                            XtremeDockingPane.DockingDirection.xtpPaneDockBottom);
                        break;
                }
            } else if (_ViewMode == DataChartViewMode.Chart)
            {
                RepositionBands(pnlChart);
                DkPane1.ShowPane(ChartPaneId);
                GdmExtensions.ClosePane(DkPane1, GridPaneId);
            } else
            {
                RepositionBands(pnlGrid);
                DkPane1.ShowPane(GridPaneId);
                GdmExtensions.ClosePane(DkPane1, ChartPaneId);
            }
            // Runs after the bands may have changed parent, so that every container recomputes its
            // offset below the bands.
            RecalcLayout();
        }
        /// <summary>
        /// The early return checks only blBlocks, so it assumes all five bands always move
        /// together. Adding a control to another parent's Controls takes it out of its old parent.
        /// Calling BringToFront in this order keeps the bands above the chart or grid that shares
        /// the panel.
        /// </summary>
        private void RepositionBands(Control parent)
        {
            if (parent.Controls.Contains(blBlocks)) return;
            parent.Controls.Add(blBlocks);
            parent.Controls.Add(blChunks);
            parent.Controls.Add(blParts);
            parent.Controls.Add(blStatuses);
            parent.Controls.Add(blActions);
            blBlocks.BringToFront();
            blChunks.BringToFront();
            blParts.BringToFront();
            blStatuses.BringToFront();
            blActions.BringToFront();
        }
        /// <summary>
        /// Calls the resize handlers directly rather than waiting for resize events. Only the
        /// container that currently holds blBlocks gets a non-zero top offset; the others start at
        /// zero. SuspendLayout and ResumeLayout batch the SetBounds calls made by the handlers.
        /// </summary>
        public void RecalcLayout()
        {
            SuspendLayout();
            VectorDataChart_Resize(this, EventArgs.Empty);
            pnlChart_Resize(pnlChart, EventArgs.Empty);
            pnlGrid_Resize(pnlGrid, EventArgs.Empty);
            ResumeLayout();
        }
        private void pnlChart_Resize(object sender, EventArgs e)
        {
            // The chart is inset one pixel on every side. For example, a 400x300 panel with two
            // bands shown gives top 28, so the chart sits at (1,29) with size 398x270.
            int top = pnlChart.Controls.Contains(blBlocks) ? SetBandListView(pnlChart.Width) : 0;
            DataChart.SetBounds(1, top + 1, pnlChart.Width - 2, pnlChart.Height - top - 2);
        }
        private void pnlGrid_Resize(object sender, EventArgs e)
        {
            int top = pnlGrid.Controls.Contains(blBlocks) ? SetBandListView(pnlGrid.Width) : 0;
            // The grid starts one pixel above the band offset and is one pixel taller to match, so
            // it overlaps the last band's bottom edge. With no bands it starts at y = -1.
            DataGrid.SetBounds(0, top - 1, pnlGrid.Width, pnlGrid.Height - top + 1);
        }
        private void VectorDataChart_Resize(object sender, EventArgs e)
        {
            // When the bands are direct children of the control, as in Left and Right placement,
            // pnlBase is pushed down below them.
            int topBand = Controls.Contains(blBlocks) ? SetBandListView(Width) : 0;
            pnlBase.SetBounds(0, topBand, Width, Height - topBand);
        }
        /// <summary>
        /// Each shown band is 15 pixels tall, but the offset advances by only 14, so neighbouring
        /// bands overlap by one pixel. For example, with only Blocks and Parts shown, Blocks goes
        /// at 0, Parts at 14, and the method returns 28. Hidden bands keep their previous bounds
        /// and add nothing.
        /// </summary>
        private int SetBandListView(int panelWidth)
        {
            int top = 0;
            if (blBlocks.Shown)
            {
                blBlocks.SetBounds(0, top, panelWidth, 15);
                top += 14;
            }
            if (blChunks.Shown)
            {
                blChunks.SetBounds(0, top, panelWidth, 15);
                top += 14;
            }
            if (blParts.Shown)
            {
                blParts.SetBounds(0, top, panelWidth, 15);
                top += 14;
            }
            if (blStatuses.Shown)
            {
                blStatuses.SetBounds(0, top, panelWidth, 15);
                top += 14;
            }
            if (blActions.Shown)
            {
                blActions.SetBounds(0, top, panelWidth, 15);
                top += 14;
            }
            return top;
        }

        /// <summary>
        /// Dropping is ignored in preview mode or when the drag carries no URIs. Otherwise the
        /// dragged URIs are passed to AddModels.
        /// </summary>
        private void pnlGrid_DragDrop(object sender, DragEventArgs e)
        {
            if (PreviewMode) return;
            var arg = new IdeDragNodeEventArgs(e);
            if (!arg.HasDragUris) return;
            AddModels(arg.DragUris);
        }
        /// <summary>
        /// Uses the same conditions as pnlGrid_DragDrop, so the cursor effect shown while dragging
        /// matches what a drop will actually do.
        /// </summary>
        private void pnlGrid_DragOver(object sender, DragEventArgs e)
        {
            if (PreviewMode) { e.Effect = DragDropEffects.None; return; }
            var arg = new IdeDragNodeEventArgs(e);
            e.Effect = arg.HasDragUris ? e.AllowedEffect : DragDropEffects.None;
        }

        /// <summary>
        /// Ties one Action to its option flags. The click, row and paint invokers swallow any
        /// exception from script code, leaving the event args as the handler left them.
        /// BeginUpdate, EndUpdate and Configure are not wrapped, so their exceptions reach the
        /// caller.
        /// </summary>
        internal class ActionInstance
        {
            private Action _Action;
            private ActionOption _Options;

            public void InvokeOnClick(DataTableEventArgs e)
            {
                try { _Action.InvokeOnClick(e); } catch { }
            }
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
            public void InvokeOnBeginUpdate() { _Action.InvokeOnBeginUpdate(); }
            public void InvokeOnEndUpdate() { _Action.InvokeOnEndUpdate(); }
            public bool InvokeOnConfigure() { return _Action.InvokeOnConfigure(); }

            public bool Selected
            {
                // The Selected bit holds the selection. The setter keeps every other option bit and
                // changes only that bit.
                get { return (_Options & ActionOption.Selected) == ActionOption.Selected; }
                set { _Options = (_Options & ~ActionOption.Selected) | (value ? ActionOption.Selected : ActionOption.None); }
            }
            /// <summary>
            /// Disabled overrides every other capability. Toggleable is also false whenever
            /// Clickable is true. For example, Clickable|Toggleable gives Clickable true and
            /// Toggleable false; adding Disabled makes both false.
            /// </summary>
            public bool Executable { get { return !Disabled; } }
            public bool Configurable { get { return (_Options & ActionOption.Configurable) == ActionOption.Configurable && !Disabled; } }
            public bool Disabled { get { return (_Options & ActionOption.Disabled) == ActionOption.Disabled; } }
            public bool Clickable { get { return (_Options & ActionOption.Clickable) == ActionOption.Clickable && !Disabled; } }
            public bool Toggleable { get { return (_Options & ActionOption.Toggleable) == ActionOption.Toggleable && !Disabled && !Clickable; } }
            public Action Action { get { return _Action; } set { _Action = value; } }
            public ActionOption Options { get { return _Options; } set { _Options = value; } }
            public ActionInstance(Action action, ActionOption options) { _Action = action; _Options = options; }
        }
        /// <summary>
        /// Base class for script-defined actions. The default handlers set Handled to false, so an
        /// event counts as unhandled unless a subclass overrides the handler. OnConfigure shows the
        /// IDE configure dialog once an IdeAppExt is set and returns true only for OK; otherwise it
        /// falls back to the base behaviour.
        /// </summary>
        public class Action : Gdm.ActionBase
        {
            private IdeAppExt _IdeApp;
            private bool _Initialized;

            internal void InvokeOnClick(DataTableEventArgs e) { OnClick(e); }
            internal void InvokeOnViewIndex(DataRowEventArgs e) { OnDataRowIndex(e); }
            internal void InvokeOnDataCellPaint(DataCellPaintEventArgs e) { OnDataCellPaint(e); }
            internal void InvokeOnIndexCellPaint(IndexCellPaintEventArgs e) { OnIndexCellPaint(e); }
            internal void InvokeOnBeginUpdate() { OnBeginUpdate(); }
            internal void InvokeOnEndUpdate() { OnEndUpdate(); }
            internal bool InvokeOnConfigure() { return OnConfigure(); }

            protected virtual void OnClick(DataTableEventArgs e) { e.Handled = false; }
            protected virtual void OnDataRowIndex(DataRowEventArgs e) { e.Handled = false; }
            protected virtual void OnDataCellPaint(DataCellPaintEventArgs e) { e.Handled = false; }
            protected virtual void OnIndexCellPaint(IndexCellPaintEventArgs e) { e.Handled = false; }
            protected override bool OnConfigure()
            {
                if (_IdeApp != null)
                    return _IdeApp.Dialogs.ShowConfigure(this) == DialogResult.OK;
                return base.OnConfigure();
            }

            internal bool Initialized { get { return _Initialized; } }
            internal IdeAppExt IdeApp { get { return _IdeApp; } }
            /// <summary>
            /// Initialized becomes true only for a non-null ideApp. Passing null clears both the
            /// reference and the flag.
            /// </summary>
            internal void Initialize(IdeAppExt ideApp)
            {
                _IdeApp = ideApp;
                _Initialized = _IdeApp != null;
            }
            /// <summary>
            /// A newly constructed Action starts with only the Toggleable option.
            /// </summary>
            public Action()
                : base(ActionOption.Toggleable) { }
        }

        /// <summary>
        /// Acts as both the enumerable and its enumerator. GetEnumerator returns a new instance
        /// over the same arrays with the row index at -1, so separate foreach loops keep separate
        /// positions. Current is only valid after MoveNext has returned true.
        /// </summary>
        public class DataTableInfo : IEnumerable, IEnumerator
        {
            public IEnumerator GetEnumerator()
            {
                return new DataTableInfo(_Host, _Indexes, _Columns, _ViewIndexes);
            }
            object IEnumerator.Current { get { return GetRow(_RowIndex); } }
            bool IEnumerator.MoveNext()
            {
                _RowIndex++;
                return _RowIndex < _ViewIndexes.Count;
            }
            void IEnumerator.Reset() { _RowIndex = -1; }

            private readonly VectorDataChart _Host;
            private readonly int[] _Indexes;
            private readonly ColumnInfo[] _Columns;
            private readonly List<int> _ViewIndexes;
            private int _RowIndex = -1;
            /// <summary>
            /// Builds fresh cell objects on every call. Each cell gets _ViewIndexes[rowIndex] as
            /// its data index, rowIndex as its view index, and its own new style. The row's Index
            /// comes from _Indexes[rowIndex], so _Indexes needs at least RowCount entries.
            /// </summary>
            public DataRowInfo GetRow(int rowIndex)
            {
                var cells = new List<DataCellInfo>();
                for (int i = 0; i < _Columns.Length; i++)
                {
                    cells.Add(new DataCellInfo(_Host, _ViewIndexes[rowIndex], rowIndex, _Columns[i], new DataGridViewCellStyle()));
                }
                return new DataRowInfo(_Host, _Indexes[rowIndex], cells.AsReadOnly());
            }
            public int ColumnCount { get { return _Columns.Length; } }
            public int RowCount { get { return _ViewIndexes.Count; } }
            internal DataTableInfo(VectorDataChart host, int[] indexes, ColumnInfo[] columns,
                List<int> viewIndexes)
            {
                _Host = host;
                _Indexes = indexes;
                _Columns = columns;
                _ViewIndexes = viewIndexes;
            }
        }
        /// <summary>
        /// Carries the table and a range string to OnClick. Tag lets a handler keep its own state
        /// on the args.
        /// </summary>
        public class DataTableEventArgs : HandleableEventArgs
        {
            private readonly DataTableInfo _Table;
            private readonly string _Range;
            private Object _Tag;
            public DataTableInfo Table { get { return _Table; } }
            public string Range { get { return _Range; } }
            public Object Tag { get { return _Tag; } set { _Tag = value; } }
            public DataTableEventArgs(DataTableInfo table, string range)
            {
                _Table = table;
                _Range = range;
            }
        }
        public class DataRowInfo
        {
            private readonly VectorDataChart _Host;
            private readonly int _Index;
            private readonly ReadOnlyCollection<DataCellInfo> _Cells;
            public ReadOnlyCollection<DataCellInfo> Cells { get { return _Cells; } }
            /// <summary>
            /// Joins the index and each cell's value text with "·", writing null values as empty,
            /// then drops the trailing separator before hashing. For example, index 7 with values
            /// 1.5 and null gives "7·1.5·". A null value and an empty string therefore hash the
            /// same, and numbers are formatted with the current culture.
            /// </summary>
            public string CalcRowHash()
            {
                var buff = new StringBuilder(512);
                buff.Append(_Index.ToString() + "·");
                foreach (var cell in Cells)
                    buff.Append((cell.Value?.ToString() ?? string.Empty) + "·");
                buff.Remove(buff.Length - 1, 1);
                return WinGlobals.ComputeHashToStr(buff.ToString());
            }
            /// <summary>
            /// True when any cell is live. A row with no columns is never live.
            /// </summary>
            public bool IsLive { get { return Cells.Any(cell => cell.IsLive); } }
            public int Index { get { return _Index; } }
            internal DataRowInfo(VectorDataChart host, int index, ReadOnlyCollection<DataCellInfo> cells)
            {
                _Host = host;
                _Index = index;
                _Cells = cells;
            }
        }
        public class DataRowEventArgs : SuppressibleEventArgs
        {
            private readonly DataRowInfo _Row;
            private bool _Skip;
            private Object _Tag;
            public DataRowInfo Row { get { return _Row; } }
            public Object Tag { get { return _Tag; } set { _Tag = value; } }
            public bool Skip { get { return _Skip; } set { _Skip = value; } }
            public DataRowEventArgs(DataRowInfo row)
            {
                _Row = row;
            }
        }
        /// <summary>
        /// Reads go through the view index only, while writes pass both the data index and the view
        /// index to the column.
        /// </summary>
        public class DataCellInfo
        {
            private readonly VectorDataChart _Host;
            private readonly int _DataIndex;
            private readonly int _ViewIndex;
            private readonly ColumnInfo _Column;
            private readonly DataGridViewCellStyle _Style;
            public BaseType BaseType { get { return _Column.BaseType; } }         
            public BaseType ProfileType { get { return _Column.ProfileType; } }
            public DataResultType ResultType { get { return _Column.ResultType; } }
            public Type ValueType { get { return _Column.ValueType; } }
            public string Uri { get { return _Column.Uri; } }
            public bool ReadOnly { get { return _Column.ReadOnly; } }
            public string Range { get { return _Column.Range; } }
            public object Value
            {
                get { return _Column.GetValue(_ViewIndex); }
                // Writes are silently dropped when the column is read-only or the data index is
                // negative. Any exception from SetValue is swallowed, and the host is marked
                // Changed only when the write succeeds.
                set
                {
                    if (_Column.ReadOnly || _DataIndex <= -1)
                        return;
                    try
                    {
                        _Column.SetValue(_DataIndex, _ViewIndex, value);
                        _Host.Changed = true;
                    }
                    catch { }
                }
            }
            public string GetProperty(string name)
            {
                return _Column.Properties.GetValue(name, true);
            }
            public string StatusInfo
            {
                // Returns null when the column has no status infos.
                get { return !_Column.HasStatusInfos ? null : _Column.StatusInfos[_ViewIndex]; }
            }
            public double Status
            {
                // This and the other status getters return 0 or the type's default when the column
                // has no statuses; the matching setters then do nothing.
                get { return !_Column.HasStatuses ? 0 : _Column.GetStatus(_ViewIndex); }
            }
            public DataCheckState CheckState
            {
                get { return !_Column.HasStatuses ? default(DataCheckState) : _Column.GetCheckState(_ViewIndex); }
                set { if (_Column.HasStatuses) _Column.SetCheckState(_DataIndex, _ViewIndex, value); }
            }
            public DataActionState ActionState
            {
                get { return !_Column.HasStatuses ? default(DataActionState) : _Column.GetActionState(_ViewIndex); }
                set { if (_Column.HasStatuses) _Column.SetActionState(_DataIndex, _ViewIndex, value); }
            }
            public DataDeliveryState DeliveryState
            {
                get { return !_Column.HasStatuses ? default(DataDeliveryState) : _Column.GetDeliveryState(_ViewIndex); }
                set { if (_Column.HasStatuses) _Column.SetDeliveryState(_DataIndex, _ViewIndex, value); }
            }
            public DataMultiSourceCheckState MultiSourceState
            {
                get { return !_Column.HasStatuses ? default(DataMultiSourceCheckState) : _Column.GetMultiSourceCheckState(_ViewIndex); }
            }
            public bool LockedState
            {
                // False when the column has no statuses.
                get { return _Column.HasStatuses && _Column.GetLockedState(_ViewIndex); }
                set { if (_Column.HasStatuses) _Column.SetLockedState(_DataIndex, _ViewIndex, value); }
            }
            public bool IsLive { get { return _Column.IsLiveIndex(_ViewIndex); } }
            public bool HasStatuses { get { return _Column.HasStatuses; } }
            public DataGridViewCellStyle Style { get { return _Style; } }
            /// <summary>
            /// Convenience overload that gives the cell its own new style.
            /// </summary>
            internal DataCellInfo(VectorDataChart host, int dataIndex, int viewIndex,
                ColumnInfo column) : this(host, dataIndex, viewIndex, column, new DataGridViewCellStyle()) { }
            internal DataCellInfo(VectorDataChart host, int dataIndex, int viewIndex,
                ColumnInfo column, DataGridViewCellStyle style)
            {
                _Host = host;
                _DataIndex = dataIndex;
                _ViewIndex = viewIndex;
                _Column = column;
                _Style = style;
            }
        }
        public class DataCellPaintEventArgs : SuppressibleEventArgs
        {
            private readonly DataCellInfo _Cell;
            private readonly DataRowInfo _Row;
            private readonly int _Index;
            private Object _Tag;
            public DataCellInfo Cell { get { return _Cell; } }
            public DataRowInfo Row { get { return _Row; } }
            public int Index { get { return _Index; } }
            public Object Tag { get { return _Tag; } set { _Tag = value; } }
            /// <summary>
            /// Index is stored separately from the cell and row.
            /// </summary>
            public DataCellPaintEventArgs(int index, DataRowInfo row, DataCellInfo cell)
            {
                _Index = index;
                _Row = row;
                _Cell = cell;
            }
        }
        public class IndexCellInfo
        {
            private readonly VectorDataChart _Host;
            private readonly int _Index;
            private readonly DataGridViewCellStyle _Style;
            public int Index { get { return _Index; } }
            public DataGridViewCellStyle Style { get { return _Style; } }
            internal IndexCellInfo(VectorDataChart host, int index, DataGridViewCellStyle style)
            {
                _Host = host;
                _Index = index;
                _Style = style;
            }
        }
        public class IndexCellPaintEventArgs : SuppressibleEventArgs
        {
            private readonly IndexCellInfo _Cell;
            private readonly DataRowInfo _Row;
            private Object _Tag;
            public IndexCellInfo Cell { get { return _Cell; } }
            public DataRowInfo Row { get { return _Row; } }
            /// <summary>
            /// Taken from the index cell rather than stored on the args.
            /// </summary>
            public int Index { get { return _Cell.Index; } }
            public Object Tag { get { return _Tag; } set { _Tag = value; } }
            public IndexCellPaintEventArgs(DataRowInfo row, IndexCellInfo cell)
            {
                _Row = row;
                _Cell = cell;
            }
        }

        /// <summary>
        /// Compiles its code once and caches the assembly along with the name of the first exported
        /// type whose direct base type has the same full name as Action. A type derived through an
        /// intermediate class is not matched.
        /// </summary>
        public class ActionScript : ScriptBase
        {
            private string _TypeName;
            private Assembly _Assembly;
            private bool _Compiled;
            /// <summary>
            /// After the first attempt, the cached outcome is returned until ResetAssembly is
            /// called. _Compiled is set even on failure, so a broken script is not recompiled on
            /// every call. Compiler errors are joined line by line into Exception.
            /// </summary>
            internal bool LoadAssembly()
            {
                if (_Compiled)
                    return _Assembly != null && _TypeName != null;
                ClearException();
                try
                {
                    var compiled = BuildFromCode(Language, Code);
                    if (!compiled.ContainsErrors())
                    {
                        _Assembly = compiled.CompiledAssembly;
                        var result = _Assembly.GetExportedTypes().FirstOrDefault(
                            delegate(Type tp) { return tp.BaseType != null && tp.BaseType.FullName.Equals(typeof(Action).FullName); });
                        _TypeName = result == null ? null : result.FullName;
                    }
                    else
                    {
                        var buff = new StringBuilder(1024);
                        foreach (CompilerError error in compiled.Errors)
                            buff.AppendLine(error.ErrorText);
                        Exception = new Exception(buff.ToString());
                    }
                }
                catch (Exception ex) { Exception = ex; }
                _Compiled = true;
                return _Assembly != null && _TypeName != null;
            }
            /// <summary>
            /// Always returns an instance; any load or creation failure yields a disabled
            /// placeholder Action. The created action's Disabled and Selected bits are cleared, so
            /// every new instance starts enabled and unselected. A failed cast or a throwing
            /// Initialize is caught the same way.
            /// </summary>
            internal ActionInstance CreateInstance(IdeAppExt ideApp)
            {
                if (!LoadAssembly()) return new ActionInstance(new Action(), ActionOption.Disabled);
                Exception = null;
                try
                {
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
            /// Forces the next LoadAssembly or CreateInstance to recompile from the current code.
            /// </summary>
            internal void ResetAssembly()
            {
                _Compiled = false;
                _TypeName = null;
                _Assembly = null;
                ClearException();
            }

            public override string ToXml() { return BaseGlobals.ConvertToXml(this, typeof(ActionScript)); }
            /// <summary>
            /// Deserializes into a temporary object and copies its state into this instance.
            /// </summary>
            public override void FromXml(string xml)
            {
                CopyFrom((ActionScript)BaseGlobals.ConvertFromXml(xml, typeof(ActionScript)));
            }
            /// <summary>
            /// CopyFrom only copies ScriptBase state, so the clone does not share the cached
            /// assembly and compiles on its own when first used.
            /// </summary>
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
            public void CopyTo(ref ActionScript script)
            {
                script.CopyFrom(this);
            }
            /// <summary>
            /// Compiles to a file rather than in memory so that the result can be loaded
            /// reflection-only from PathToAssembly, which inspects the types without running them.
            /// Zero matching Action types adds AS:0001, more than one adds AS:0002, and a load
            /// failure adds AS:0003. The resolve handler is attached only for the duration of this
            /// check.
            /// </summary>
            public override CompilerResults TestRun(ScriptLanguage language, string code)
            {
                CompilerParameters compilerParams = GetCompilerParameters(language);
                compilerParams.GenerateExecutable = false;
                compilerParams.GenerateInMemory = false;
                CompilerResults results = BuildFromCode(compilerParams, language, new[] { code });
                if (!results.ContainsErrors())
                {
                    // Check for presence of Action class.
                    AppDomain.CurrentDomain.ReflectionOnlyAssemblyResolve += new ResolveEventHandler(ResolveEventHandler);
                    try
                    {
                        int count = Assembly.ReflectionOnlyLoadFrom(results.PathToAssembly).GetExportedTypes().Count(
                            delegate(Type tp) { return tp.BaseType != null && tp.BaseType.FullName.Equals(typeof(Action).FullName); });
                        if (count == 0)
                            results.Errors.Add(new CompilerError(string.Empty, 0, 0, "AS:0001",
                                ResModule.LoadResString(241, "VectorDataChart.Action")));
                        else if (count > 1)
                            results.Errors.Add(new CompilerError(string.Empty, 0, 0, "AS:0002",
                                ResModule.LoadResString(242, "VectorDataChart.Action")));
                    }
                    catch (Exception ex)
                    {
                        results.Errors.Add(new CompilerError(ex.Source, 0, 0, "AS:0003", ex.Message));
                    }
                    // Removing a new delegate instance works because delegates compare equal by
                    // target and method.
                    AppDomain.CurrentDomain.ReflectionOnlyAssemblyResolve -= new ResolveEventHandler(ResolveEventHandler);
                }
                results.TempFiles.Delete();
                return results;
            }
            /// <summary>
            /// Unlike TestRun, no check for an Action type is made here.
            /// </summary>
            public override CompilerResults Compile(ScriptLanguage language, string code)
            {
                return BuildFromCode(language, code);
            }
            // According to the ReflectionOnlyLoadFrom MSDN page, the appropriate assmeblies
            // must be included when declaring handler for the resolve event.
            private Assembly ResolveEventHandler(object sender, ResolveEventArgs e)
            {
                // Returning null leaves the dependency unresolved, so the reflection-only load
                // fails and TestRun reports it as AS:0003.
                try { return Assembly.ReflectionOnlyLoad(e.Name); }
                catch { return null; }
            }

            /// <summary>
            /// C# and Visual Basic templates come from resource data; any other language falls back
            /// to the base template.
            /// </summary>
            public override string GetTemplate(ScriptLanguage language)
            {
                if (language == ScriptLanguage.CSharp)
                    return ResModule.LoadResData("VECTORACTIONSCRIPT_CS");
                else if (language == ScriptLanguage.VisualBasic)
                    return ResModule.LoadResData("VECTORACTIONSCRIPT_VB");
                return base.GetTemplate(language);
            }

            public override string Uri { get { return UriBase.GetUri("actionscript", "vector", Name); } }
            public override ScriptOption Options { get { return ScriptOption.EnableScript | ScriptOption.HasBrowse | ScriptOption.HasEditor; } }
        }
        internal partial class ActionScriptManager : ActionScripts<ActionScript>
        {
            private IdeAppExt _IdeApp;
            private bool _Initialized;
            private readonly StoreBase _Store;
            private string _Name;
            private bool _IsBusy;
            /// <summary>
            /// A group policy denial shows an error dialog, while an uninitialized manager or one
            /// without access returns silently. After OK in the editor, the selected script is
            /// copied into a fresh ActionScript and saved as XML under its name. It is added to the
            /// collection only if the store write succeeds.
            /// </summary>
            public void CreateAction(IWin32Window owner)
            {
                if (GroupPolicies.DisableActionScripts)
                {
                    ErrorDialog.Show(GenericError.FeatureDenied);
                    return;
                }
                if (!_Initialized || !HasAccess) return;
                _Name = null;
                _IdeApp.Tools.Title = "ActionScript Editor";
                _IdeApp.Tools.Callback = Script_OnAction;
                if (_IdeApp.Tools.ShowScriptEditor(ScriptEditorContext.CreateNew(), new ActionScript(), owner) != DialogResult.OK) return;
                // Lets pending messages, such as repainting after the editor closes, run before
                // the wait cursor appears.
                Application.DoEvents();
                using (new WaitCursor())
                {
                    ActionScript script = new ActionScript();
                    script.CopyFrom(_IdeApp.Tools.SelScript);
                    if (_Store.WriteText(script.Name, script.ToXml()))
                        Add(script);
                }
            }
        }
    }
}
