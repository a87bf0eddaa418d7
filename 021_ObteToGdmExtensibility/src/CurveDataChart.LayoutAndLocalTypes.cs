/*
 * Lays out the chart-and-grid control and defines the data-view types that pluggable actions
 * receive. Visibility toggles and the view mode decide which docking panes are shown and which
 * container holds the stack of band controls: the control itself, the chart panel or the grid
 * panel. RecalcLayout then runs the three resize handlers, so only that container reserves height
 * for the bands, which SetBandListView stacks. Dropping URIs onto the grid panel adds models
 * unless the control is in preview mode. The nested types expose the table as rows and cells keyed
 * either by date or by tenor, and ActionInstance wraps an Action with option flags, forwarding
 * click and paint callbacks while swallowing their exceptions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using ObteTo.DataLibrary;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.WebSockets;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Tools;

using Ixbetia.WinAGL;

using Steema.TeeChart;
using Steema.TeeChart.Tools;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;

using XtremeDockingPane;
using ObteTo.Gdm.Resources;

namespace ObteTo.Gdm.Extensibility
{
    #pragma warning disable IDE1006 // Naming Styles

    public partial class CurveDataChart : UserControl, IAppExt, IApp, IGdmAPI, IGdmBaseAPI, IDataChartExt, IDataChart, IPersistence, IMsgProcessor, ISubscriber, ICmdHandler
    {
        /// <summary>
        /// Shows or hides the actions band, then recalculates the layout so the band's height is
        /// reserved or reclaimed.
        /// </summary>
        private void ToggleActions()
        {
            blActions.Visible = ShowActions;
            RecalcLayout();
        }

        /// <summary>
        /// The date picker band is visible only for the Standard and Extended behaviours; any other
        /// behaviour hides it before the layout is recalculated.
        /// </summary>
        private void ToggleBehavior()
        {
            DatePkr.Visible = Behavior == DataChartBehavior.Standard || Behavior == DataChartBehavior.Extended;
            RecalcLayout();
        }

        /// <summary>
        /// Layout is suspended while panes are shown, closed and docked, so the intermediate states
        /// don't each trigger a layout pass. The chart is redrawn only when the caller asks, and
        /// only after layout has resumed.
        /// </summary>
        private void ToggleViewMode(bool redraw)
        {
            this.SuspendLayout();
            SetViewMode();
            this.ResumeLayout();

            if (redraw)
            {
                DrawDataChart();
            }
        }

        /// <summary>
        /// Chooses the panes and the band host from _ViewMode and _GridPlacement. In Both mode the
        /// two panes split pnlBase in half by integer division along the placement axis; for
        /// example, a pnlBase 801 wide with Left placement docks each pane 400 wide. Chart mode
        /// keeps pane 1410 and closes 1411, and any other mode keeps 1411 and closes 1410.
        /// </summary>
        private void SetViewMode()
        {
            if (_ViewMode == DataChartViewMode.Both)
            {
                // Both panes are shown before they are docked against each other.
                DkPane1.ShowPane(1410);
                DkPane1.ShowPane(1411);

                switch (_GridPlacement)
                {
                case DataGridPlacement.Top:
                    // With Top placement the bands go into the chart panel, and pane 1410 is
                    // docked in the lower half.
                    RepositionBands(pnlChart);
                    GdmExtensions.DockPane(DkPane1, 1410, pnlBase.Width, pnlBase.Height / 2, DockingDirection.DockBottomOf, 0);
                    GdmExtensions.DockPane(DkPane1, 1411, pnlBase.Width, pnlBase.Height / 2, DockingDirection.DockTopOf, 0);
                    break;

                case DataGridPlacement.Left:
                    // For side-by-side placements the bands sit on the control itself, above
                    // pnlBase, so they span both panes.
                    RepositionBands(this);
                    GdmExtensions.DockPane(DkPane1, 1410, pnlBase.Width / 2, pnlBase.Height, DockingDirection.DockRightOf, 0);
                    GdmExtensions.DockPane(DkPane1, 1411, pnlBase.Width / 2, pnlBase.Height, DockingDirection.DockLeftOf, 0);
                    break;

                case DataGridPlacement.Right:
                    RepositionBands(this);
                    GdmExtensions.DockPane(DkPane1, 1410, pnlBase.Width / 2, pnlBase.Height, DockingDirection.DockLeftOf, 0);
                    GdmExtensions.DockPane(DkPane1, 1411, pnlBase.Width / 2, pnlBase.Height, DockingDirection.DockRightOf, 0);
                    break;

                case DataGridPlacement.Bottom:
                    // With Bottom placement the bands go into the grid panel.
                    RepositionBands(pnlGrid);
                    GdmExtensions.DockPane(DkPane1, 1410, pnlBase.Width, pnlBase.Height / 2, DockingDirection.DockTopOf, 0);
                    GdmExtensions.DockPane(DkPane1, 1411, pnlBase.Width, pnlBase.Height / 2, DockingDirection.DockBottomOf, 0);
                    break;
                }
            }
            else if (_ViewMode == DataChartViewMode.Chart)
            {
                RepositionBands(pnlChart);
                DkPane1.ShowPane(1410);
                GdmExtensions.ClosePane(DkPane1, 1411);
            }
            else
            {
                RepositionBands(pnlGrid);
                DkPane1.ShowPane(1411);
                GdmExtensions.ClosePane(DkPane1, 1410);
            }

            // Runs after every branch, because the band host may have changed and only the host's
            // resize handler reserves the band height.
            RecalcLayout();
        }

        /// <summary>
        /// Moves the four band controls into parent as a group. In WinForms, adding a control to
        /// another Controls collection removes it from its old parent, so this is a move, not a
        /// copy. The early return on DatePkr relies on all four bands always sharing one parent.
        /// </summary>
        private void RepositionBands(Control parent)
        {
            if (parent.Controls.Contains(DatePkr)) return;

            parent.Controls.Add(DatePkr);
            parent.Controls.Add(blTenors);
            parent.Controls.Add(blStatuses);
            parent.Controls.Add(blActions);

            // Bringing each band to the front in this order leaves blActions frontmost and all the
            // bands above the parent's other children. Where adjacent bands overlap by one pixel,
            // the later band is drawn on top.
            DatePkr.BringToFront();
            blTenors.BringToFront();
            blStatuses.BringToFront();
            blActions.BringToFront();
        }

        /// <summary>
        /// Calls the three resize handlers directly, starting with the outer control because it
        /// sets the bounds of pnlBase, which contains the panes. Whichever container holds DatePkr
        /// reserves the band height; the other two start their content at zero.
        /// </summary>
        public void RecalcLayout()
        {
            this.SuspendLayout();
            CurveDataChart_Resize(this, EventArgs.Empty);
            pnlChart_Resize(pnlChart, EventArgs.Empty);
            pnlGrid_Resize(pnlGrid, EventArgs.Empty);
            this.ResumeLayout();
        }

        private void pnlChart_Resize(object sender, EventArgs e)
        {
            int top = pnlChart.Controls.Contains(DatePkr) ? SetBandListView(pnlChart.Width) : 0;
            // Keeps a one-pixel margin on every side of the chart. For example, with bands 28 high
            // on a 300-high panel, the chart gets y 29 and height 270.
            DataChart.SetBounds(1, top + 1, pnlChart.Width - 2, pnlChart.Height - top - 2);
        }

        private void pnlGrid_Resize(object sender, EventArgs e)
        {
            int top = pnlGrid.Controls.Contains(DatePkr) ? SetBandListView(pnlGrid.Width) : 0;
            // The grid starts one pixel above the bottom of the bands and is one pixel taller, so
            // its top edge overlaps the last band. With no bands here it starts at -1, which hides
            // its top border line.
            DataGrid.SetBounds(0, top - 1, pnlGrid.Width, pnlGrid.Height - top + 1);
        }

        private void CurveDataChart_Resize(object sender, EventArgs e)
        {
            int top = this.Controls.Contains(DatePkr) ? SetBandListView(this.Width) : 0;
            // pnlBase fills the control below the bands when the control itself hosts them;
            // otherwise top is 0 and pnlBase fills the whole control.
            pnlBase.SetBounds(0, top, this.Width, this.Height - top);
        }

        /// <summary>
        /// Stacks the shown bands from the top at the given width and returns the total height they
        /// take. Each band is given height 15 but advances top by only 14, so neighbouring bands
        /// share one pixel line; the date picker advances by its actual height minus one. With a
        /// 15-high date picker and tenors shown, the picker sits at 0, the tenors at 14, and the
        /// result is 28. With nothing shown the result is 0.
        /// </summary>
        private int SetBandListView(int panelWidth)
        {
            int top = 0;

            if (DatePkr.Shown)
            {
                DatePkr.SetBounds(0, top, panelWidth, 15);
                // Plain assignment, because top is still zero at this point.
                top = DatePkr.Height - 1;
            }

            if (blTenors.Shown)
            {
                blTenors.SetBounds(0, top, panelWidth, 15);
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
        /// Adds models only when the drag data carries URIs. In preview mode DragOver sets the
        /// effect to None, and WinForms does not raise DragDrop for a drag whose effect is None.
        /// </summary>
        private void pnlGrid_DragDrop(object sender, DragEventArgs e)
        {
            var args = new IdeDragNodeEventArgs(e);
            if (args.HasDragUris)
            {
                AddModels(args.DragUris);
            }
        }

        /// <summary>
        /// Accepts the drag, with whatever effects the source allows, only outside preview mode and
        /// only when the drag carries URIs.
        /// </summary>
        private void pnlGrid_DragOver(object sender, DragEventArgs e)
        {
            if (!PreviewMode)
            {
                var args = new IdeDragNodeEventArgs(e);
                e.Effect = args.HasDragUris ? e.AllowedEffect : DragDropEffects.None;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        #region Local Types

        /// <summary>
        /// Pairs an Action with its own option flags, so the same Action can carry different flags
        /// in different instances. The state properties are read from these flags, and Disabled
        /// overrides them.
        /// </summary>
        internal class ActionInstance
        {
            private Action _Action;
            private ActionOption _Options;

            /// <summary>
            /// Click and paint callbacks run while the user works with the grid. Any exception from
            /// the action is swallowed here, so one failing action can't break clicking or
            /// painting.
            /// </summary>
            public void InvokeOnClick(DataTableEventArgs e)
            {
                try { _Action.InvokeOnClick(e); }
                catch { }
            }

            public void InvokeOnDataCellPaint(DataCellPaintEventArgs e)
            {
                try { _Action.InvokeOnDataCellPaint(e); }
                catch { }
            }

            public void InvokeOnIndexCellPaint(IndexCellPaintEventArgs e)
            {
                try { _Action.InvokeOnIndexCellPaint(e); }
                catch { }
            }

            /// <summary>
            /// Unlike the click and paint calls, begin update, end update and configure are not
            /// wrapped, so their exceptions reach the caller.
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

            // --------------------------------------------------------------------------------

            public bool Selected
            {
                get { return _Options.HasFlag(ActionOption.Selected); }
                // Sets or clears only the Selected bit and leaves the other flags untouched; for
                // example, Toggleable|Selected set to false becomes Toggleable.
                set { _Options = value ? (_Options | ActionOption.Selected) : (_Options & (~ActionOption.Selected)); }
            }

            public bool Executable
            {
                // Executable is simply the negation of Disabled.
                get { return !Disabled; }
            }

            public bool Configurable
            {
                get { return _Options.HasFlag(ActionOption.Clickable) && !Disabled; }
            }

            public bool Disabled
            {
                get { return _Options.HasFlag(ActionOption.Disabled); }
            }

            // --------------------------------------------------------------------------------

            public bool Clickable
            {
                get { return _Options.HasFlag(ActionOption.Configurable) && !Disabled; }
            }

            public bool Toggleable
            {
                // Toggleable is false whenever Clickable holds, so an action counts as at most one
                // of the two.
                get { return _Options.HasFlag(ActionOption.Toggleable) && !Disabled && !Clickable; }
            }

            // --------------------------------------------------------------------------------

            public Action Action
            {
                get { return _Action; }
                set { _Action = value; }
            }

            public ActionOption Options
            {
                get { return _Options; }
                set { _Options = value; }
            }



            /// <summary>
            /// Stores the action and flags as given, with no null check.
            /// </summary>
            public ActionInstance(Action action, ActionOption options)
            {
                _Action  = action;
                _Options = options;
            }
        }

        /// <summary>
        /// Base class for pluggable grid actions. The internal Invoke methods let the host reach
        /// the protected hooks, and Initialize binds the action to the IDE app that supplies its
        /// configure dialog.
        /// </summary>
        public class Action 
            : ActionBase
        {
            private IdeAppExt _IdeApp;
            private bool _Initialized;

            // --------------------------------------------------------------------------------

            internal void InvokeOnClick(DataTableEventArgs e)
            {
                // Each Invoke method forwards straight to the matching protected hook, so
                // subclasses change behaviour only by overriding the hooks.
                OnClick(e);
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

            // --------------------------------------------------------------------------------

            protected virtual void OnClick(DataTableEventArgs e) { e.Handled = false; }
            /// <summary>
            /// Like OnClick, the default paint hooks mark the event as not handled, so the host can
            /// tell that the action did nothing with it.
            /// </summary>
            protected virtual void OnDataCellPaint(DataCellPaintEventArgs e) { e.Handled = false; }
            protected virtual void OnIndexCellPaint(IndexCellPaintEventArgs e) { e.Handled = false; }

            /// <summary>
            /// With an IDE app the action shows its configure dialog and reports success only on
            /// OK. Without one, for example before Initialize, the base class decides.
            /// </summary>
            protected override bool OnConfigure()
            {
                if (_IdeApp != null)
                {
                    return _IdeApp.Dialogs.ShowConfigure(this, null) == DialogResult.OK;
                }
                else
                {
                    return base.OnConfigure();
                }
            }

            // --------------------------------------------------------------------------------

            internal bool Initialized
            {
                get { return _Initialized; }
            }

            internal IdeAppExt IdeApp
            {
                get { return _IdeApp; }
            }

            // --------------------------------------------------------------------------------

            internal void Initialize(IdeAppExt ideApp)
            {
                _IdeApp      = ideApp;
                // Initialized reflects only whether a non-null app was supplied, so calling
                // Initialize with null returns the action to the uninitialized state.
                _Initialized = _IdeApp != null;
            }

            // --------------------------------------------------------------------------------

            public Action()
                : base(ActionOption.Toggleable) { } 
        }



        /// <summary>
        /// Row view over the grid's data, keyed either by tenor strings or by dates. The class is
        /// its own enumerator: GetEnumerator returns a fresh copy with the cursor at -1, so each
        /// foreach gets an independent cursor and this instance's cursor is left alone. Rows are
        /// built on demand, not stored.
        /// </summary>
        public class DataTableInfo : IEnumerator, IEnumerable
        {
            private readonly CurveDataChart _Host;
            private readonly DateTime[] _Indexes;
            private readonly string[] _Tenors;
            private readonly CurveViewKind _ViewKind;
            private readonly ColumnInfo[] _Columns;
            private readonly int _RowCount;
            /// <summary>
            /// -1 means before the first row, which is where IEnumerator expects the cursor before
            /// the first MoveNext.
            /// </summary>
            private int _RowIndex = -1;

            public IEnumerator GetEnumerator()
            {
                DataTableInfo list;
                if (_ViewKind == CurveViewKind.Tenors)
                {
                    list = new DataTableInfo(_Host, _Tenors, _Columns, _ViewKind);
                }
                else
                {
                    list = new DataTableInfo(_Host, _Indexes, _Columns, _ViewKind);
                }
                return list;
            }


            /// <summary>
            /// Builds a new DataRowInfo on every read, so two reads of Current return distinct
            /// objects with equal content.
            /// </summary>
            object IEnumerator.Current { get { return GetRow(_RowIndex); } }

            bool IEnumerator.MoveNext()
            {
                // With three rows the cursor moves to 0, 1 and 2 returning true, then to 3
                // returning false; reading Current after that would index past the end of the key
                // array.
                _RowIndex++;
                return _RowIndex < _RowCount;
            }

            void IEnumerator.Reset() { _RowIndex = -1; }


            /// <summary>
            /// Builds one DataCellInfo per column, each with a new default style and keyed by the
            /// tenor or date at rowIndex. rowIndex must lie in 0..RowCount-1, or the array access
            /// throws.
            /// </summary>
            public DataRowInfo GetRow(int rowIndex)
            {
                var cols = new List<DataCellInfo>();
                if (_ViewKind == CurveViewKind.Tenors)
                {
                    foreach (var info in _Columns) cols.Add(new DataCellInfo(_Host, _Tenors[rowIndex], rowIndex, info, new DataGridViewCellStyle()));
                    return new DataRowInfo(_Host, _Tenors[rowIndex], rowIndex, cols.AsReadOnly());
                }
                else
                {
                    foreach (var info in _Columns) cols.Add(new DataCellInfo(_Host, _Indexes[rowIndex], rowIndex, info, new DataGridViewCellStyle()));
                    return new DataRowInfo(_Host, _Indexes[rowIndex], rowIndex, cols.AsReadOnly());
                }
            }

            public TenorViewKind TenorView
            {
                // Read live from the host, so the value can change after this table was built.
                get { return _Host.TenorView; }
            }

            public CurveViewKind CurveView
            {
                get { return _ViewKind; }
            }

            public int ColumnCount
            {
                get { return _Columns.Length; }
            }

            public int RowCount
            {
                get { return _RowCount; }
            }

            internal DataTableInfo(CurveDataChart host, string[] tenors, ColumnInfo[] columns, CurveViewKind viewKind)
                : this(host, columns)
            {
                _Tenors     = tenors;
                // The row count is the length of the key array; a null array throws here.
                _RowCount   = _Tenors.Length;
                _ViewKind   = viewKind;
            }

            internal DataTableInfo(CurveDataChart host, DateTime[] indexes, ColumnInfo[] columns, CurveViewKind viewKind)
                : this(host, columns)
            {
                _Indexes    = indexes;
                _RowCount   = _Indexes.Length;
                _ViewKind   = viewKind;
            }

            /// <summary>
            /// Shared part of both keyed constructors. Used on its own it would leave no keys and a
            /// row count of zero.
            /// </summary>
            internal DataTableInfo(CurveDataChart host, ColumnInfo[] columns)
            {
                _Host       = host;
                _Columns    = columns;
            }
        }

        /// <summary>
        /// Event data for an action click. It carries the table and a free Tag slot that handlers
        /// can set.
        /// </summary>
        public class DataTableEventArgs 
            : HandleableEventArgs
        {
            private readonly DataTableInfo _Table;
            private object _Tag;

            // --------------------------------------------------------------------------------

            public DataTableInfo Table
            {
                get { return _Table; }
            }

            public object Tag
            {
                get { return _Tag; }
                set { _Tag = value; }
            }

            // --------------------------------------------------------------------------------

            public DataTableEventArgs(DataTableInfo table)
            {
                _Table = table;
            }
        }


        /// <summary>
        /// One row: its key, a date or a tenor chosen by the constructor, and its read-only cells.
        /// The key that wasn't chosen keeps its default value.
        /// </summary>
        public class DataRowInfo
        {
            private readonly CurveDataChart _Host;
            private readonly DateTime _Index;
            private readonly string _Tenor;
            private readonly int _RowIndex;
            private readonly CurveViewKind _ViewKind;
            private readonly ReadOnlyCollection<DataCellInfo> _Cells;

            // --------------------------------------------------------------------------------

            public ReadOnlyCollection<DataCellInfo> Cells
            {
                get { return _Cells; }
            }

            public string CalcRowHash()
            {
                var hashStr = new StringBuilder(512);
                hashStr.Append(_Index.ToString() + "·");
                foreach (var cell in this.Cells) hashStr.Append((cell.Value != double.NegativeInfinity ? cell.Value.ToString() : string.Empty) + "·");
                // A separator always follows the index, so there is always a last character to
                // remove.
                hashStr.Remove(hashStr.Length - 1, 1);

                return WinGlobals.ComputeHashToStr(hashStr.ToString());
            }


            public DateTime Index
            {
                get { return _Index; }
            }

            public string Tenor
            {
                get { return _Tenor; }
            }

            public CurveViewKind CurveView
            {
                get { return _ViewKind; }
            }

            public int RowIndex 
            { 
                get { return _RowIndex; }
            }

            // --------------------------------------------------------------------------------

            internal DataRowInfo(CurveDataChart host, DateTime index, int rowIndex, ReadOnlyCollection<DataCellInfo> cells) : this(host, cells)
            {
                _Index     = index;
                _RowIndex  = rowIndex;
                _ViewKind  = CurveViewKind.Dates;
            }

            internal DataRowInfo(CurveDataChart host, string tenor, int rowIndex, ReadOnlyCollection<DataCellInfo> cells) : this(host, cells)
            {
                _Tenor     = tenor;
                _RowIndex  = rowIndex;
                _ViewKind  = CurveViewKind.Tenors;
            }

            internal DataRowInfo(CurveDataChart host, ReadOnlyCollection<DataCellInfo> cells)
            {
                _Host  = host;
                _Cells = cells;
            }
        }

        /// <summary>
        /// Per-row event data. Handlers can set Skip and Tag freely.
        /// </summary>
        public class DataRowEventArgs
            : SuppressibleEventArgs
        {
            private readonly DataRowInfo _Row;
            private bool _Skip;
            private object _Tag;

            // --------------------------------------------------------------------------------

            public DataRowInfo Row
            {
                get { return _Row; }
            }

            public object Tag
            {
                get { return _Tag; }
                set { _Tag = value; }
            }

            public bool Skip
            {
                get { return _Skip; }
                set { _Skip = value; }
            }

            // --------------------------------------------------------------------------------

            public DataRowEventArgs(DataRowInfo row)
            {
                _Row = row;
            }
        }


        /// <summary>
        /// One cell, addressed by its row key and a column. Column metadata passes straight
        /// through, while values and states are read or written at the date or tenor key, depending
        /// on which constructor built the cell.
        /// </summary>
        public class DataCellInfo
        {
            private readonly CurveDataChart _Host;
            private readonly DateTime _Index;
            private readonly string _Tenor;
            private readonly int _RowIndex;
            private readonly CurveViewKind _ViewKind;
            private readonly ColumnInfo _Column;
            private readonly DataGridViewCellStyle _Style;

            // --------------------------------------------------------------------------------

            public BaseType BaseType
            {
                get { return _Column.BaseType; }
            }

            public BaseType ProfileType
            {
                get { return _Column.ProfileType; }
            }

            public DataResultType ResultType
            {
                get { return _Column.ResultType; }
            }

            public Type ValueType
            {
                get { return _Column.ValueType; }
            }

            public string Uri
            {
                get { return _Column.Uri; }
            }

            public bool ReadOnly
            {
                get { return _Column.ReadOnly; }
            }

            public string Range
            {
                get { return _Column.Range; }
            }

            public double Value
            {
                get
                {
                    // Only the Dates and Tenors views have values; any other view kind reads as
                    // NegativeInfinity, which CalcRowHash writes as empty text.
                    switch(_ViewKind)
                    {
                    case CurveViewKind.Dates:
                        return _Column.GetValue(_Index);

                    case CurveViewKind.Tenors:
                        return _Column.GetValue(_Tenor);

                    default:
                        return double.NegativeInfinity;
                    }
                }
                set
                {
                    // Writes to read-only columns are silently ignored, and nothing is written for
                    // view kinds other than Dates and Tenors.
                    if (_Column.ReadOnly) return;
                    switch (_ViewKind)
                    {
                    case CurveViewKind.Dates:
                        _Column.SetValue(_Index, value);
                        break;

                    case CurveViewKind.Tenors:
                        _Column.SetValue(_Tenor, value);
                        break;
                    }
                }
            }

            public string GetProperty(string name)
            {
                // Reads the named property from the column's property set, so every cell in a
                // column returns the same value.
                return _Column.Properties.GetValue(name, true);
            }

            public string StatusInfo
            {
                get
                {
                    // Returns null when the column keeps no status infos or the view kind has no
                    // key.
                    if (!_Column.HasStatusInfos) return null;
                    switch (_ViewKind)
                    {
                    case CurveViewKind.Dates:
                        return _Column.GetStatusInfo(_Index);

                    case CurveViewKind.Tenors:
                        return _Column.GetStatusInfo(_Tenor);

                    default:
                        return null;
                    }
                }
            }


            public double Status
            {
                get
                {
                    // Columns without statuses, and view kinds other than Dates and Tenors, get
                    // neutral defaults from these getters (0.0, Unchecked, Unapproved, None,
                    // false), and the matching setters do nothing.
                    if (!_Column.HasStatuses) return 0.0;
                    switch (_ViewKind)
                    {
                    case CurveViewKind.Dates:
                        return _Column.GetStatus(_Index);

                    case CurveViewKind.Tenors:
                        return _Column.GetStatus(_Tenor);

                    default:
                        return 0.0;
                    }
                }
            }

            public DataCheckState CheckState
            {
                get
                {
                    if (!_Column.HasStatuses) return DataCheckState.Unchecked;
                    switch (_ViewKind)
                    {
                    case CurveViewKind.Dates:
                        return _Column.GetCheckState(_Index);

                    case CurveViewKind.Tenors:
                        return _Column.GetCheckState(_Tenor);

                    default:
                        return DataCheckState.Unchecked;
                    }
                }
                set
                {
                    if (!_Column.HasStatuses) return;
                    switch (_ViewKind)
                    {
                    case CurveViewKind.Dates:
                        // The setters pass the row index to the column along with the key.
                        _Column.SetCheckState(_Index, _RowIndex, value);
                        break;

                    case CurveViewKind.Tenors:
                        _Column.SetCheckState(_Tenor, _RowIndex, value);
                        break;
                    }
                }
            }

            public DataActionState ActionState
            {
                get
                {
                    if (!_Column.HasStatuses) return DataActionState.Unapproved;
                    switch (_ViewKind)
                    {
                    case CurveViewKind.Dates:
                        return _Column.GetActionState(_Index);

                    case CurveViewKind.Tenors:
                        return _Column.GetActionState(_Tenor);

                    default:
                        return DataActionState.Unapproved;
                    }
                }
                set
                {
                    if (!_Column.HasStatuses) return;
                    switch (_ViewKind)
                    {
                    case CurveViewKind.Dates:
                        _Column.SetActionState(_Index, _RowIndex, value);
                        break;

                    case CurveViewKind.Tenors:
                        _Column.SetActionState(_Tenor, _RowIndex, value);
                        break;
                    }
                }
            }

            public DataDeliveryState DeliveryState
            {
                get
                {
                    if (!_Column.HasStatuses) return DataDeliveryState.None;
                    switch (_ViewKind)
                    {
                    case CurveViewKind.Dates:
                        return _Column.GetDeliveryState(_Index);

                    case CurveViewKind.Tenors:
                        return _Column.GetDeliveryState(_Tenor);

                    default:
                        return DataDeliveryState.None;
                    }
                }
                set
                {
                    if (!_Column.HasStatuses) return;
                    switch (_ViewKind)
                    {
                    case CurveViewKind.Dates:
                        _Column.SetDeliveryState(_Index, _RowIndex, value);
                        break;

                    case CurveViewKind.Tenors:
                        _Column.SetDeliveryState(_Tenor, _RowIndex, value);
                        break;
                    }
                }
            }

            public DataMultiSourceCheckState MultiSourceState
            {
                get
                {
                    if (!_Column.HasStatuses) return DataMultiSourceCheckState.Unchecked;
                    switch (_ViewKind)
                    {
                    case CurveViewKind.Dates:
                        return _Column.GetMultiSourceCheckState(_Index);

                    case CurveViewKind.Tenors:
                        return _Column.GetMultiSourceCheckState(_Tenor);

                    default:
                        return DataMultiSourceCheckState.Unchecked;
                    }
                }
            }

            public bool LockedState
            {
                get
                {
                    if (!_Column.HasStatuses) return false;
                    switch (_ViewKind)
                    {
                    case CurveViewKind.Dates:
                        return _Column.GetLockedState(_Index);

                    case CurveViewKind.Tenors:
                        return _Column.GetLockedState(_Tenor);

                    default:
                        return false;
                    }
                }
                set
                {
                    if (!_Column.HasStatuses) return;
                    switch (_ViewKind)
                    {
                    case CurveViewKind.Dates:
                        _Column.SetLockedState(_Index, _RowIndex, value);
                        break;

                    case CurveViewKind.Tenors:
                        _Column.SetLockedState(_Tenor, _RowIndex, value);
                        break;
                    }
                }
            }

            public bool HasStatuses
            {
                get { return _Column.HasStatuses; }
            }

            public DateTime Index
            {
                get { return _Index; }
            }

            public string Tenor
            {
                get { return _Tenor; }
            }

            public int RowIndex
            {
                get { return _RowIndex; }
            }

            public CurveViewKind CurveView
            {
                get { return _ViewKind; }
            }

            public DataGridViewCellStyle Style
            {
                get { return _Style; }
            }

            // --------------------------------------------------------------------------------

            internal DataCellInfo(CurveDataChart host, DateTime index, int rowIndex, ColumnInfo column)
              : this(host, index, rowIndex, column, new DataGridViewCellStyle()) { }

            /// <summary>
            /// The overloads without a style give each cell its own new default style, so changing
            /// one cell's style doesn't affect another cell.
            /// </summary>
            internal DataCellInfo(CurveDataChart host, string tenor, int rowIndex, ColumnInfo column)
                : this(host, tenor, rowIndex, column, new DataGridViewCellStyle()) { }

            /// <summary>
            /// Each keyed constructor first runs the shared constructor and then sets its own key
            /// and view kind; the other key keeps its default.
            /// </summary>
            internal DataCellInfo(CurveDataChart host, DateTime index, int rowIndex, ColumnInfo column, DataGridViewCellStyle style)
                : this(host, rowIndex, column, style)
            {
                _Index      = index;
                _ViewKind   = CurveViewKind.Dates;
            }

            internal DataCellInfo(CurveDataChart host, string tenor, int rowIndex, ColumnInfo column, DataGridViewCellStyle style)
                : this(host, rowIndex, column, style)
            {
                _Tenor      = tenor;
                _ViewKind   = CurveViewKind.Tenors;
            }

            internal DataCellInfo(CurveDataChart host, int rowIndex, ColumnInfo column, DataGridViewCellStyle style)
            {
                _Host     = host;
                _Tenor    = Tenor;
                _RowIndex = rowIndex;
                _Column   = column;
                _Style    = style;
            }
        }

        /// <summary>
        /// Paint event data for a data cell. The public constructors record the row key and view
        /// kind, while the internal one leaves both at their defaults.
        /// </summary>
        public class DataCellPaintEventArgs
            : SuppressibleEventArgs
        {
            private readonly DataCellInfo _Cell;
            private readonly DataRowInfo _Row;
            private readonly DateTime _Index;
            private readonly string _Tenor;
            private readonly CurveViewKind _ViewKind;
            private object _Tag;

            // --------------------------------------------------------------------------------

            public DataCellInfo Cell
            {
                get { return _Cell; }
            }

            public DataRowInfo Row
            {
                get { return _Row; }
            }

            public DateTime Index
            {
                get { return _Index; }
            }

            public string Tenor
            {
                get { return _Tenor; }
            }

            public CurveViewKind CurveView
            {
                get { return _ViewKind; }
            }

            public object Tag
            {
                get { return _Tag; }
                set { _Tag = value; }
            }

            // --------------------------------------------------------------------------------

            public DataCellPaintEventArgs(DateTime index, DataRowInfo row, DataCellInfo cell)
                : this(row, cell)
            {
                _Index = index;
                _ViewKind = CurveViewKind.Dates;
            }

            public DataCellPaintEventArgs(string tenor, DataRowInfo row, DataCellInfo cell)
                : this(row, cell)
            {
                _Tenor = tenor;
                _ViewKind = CurveViewKind.Tenors;
            }

            internal DataCellPaintEventArgs(DataRowInfo row, DataCellInfo cell)
            {
                _Row = row;
                _Cell = cell;
            }
        }

        /// <summary>
        /// The index cell of a row, keyed by date or by tenor and carrying its own style; the key
        /// that wasn't set keeps its default.
        /// </summary>
        public class IndexCellInfo
        {
            private readonly CurveDataChart _Host;
            private readonly DateTime _Index;
            private readonly string _Tenor;
            private readonly CurveViewKind _ViewKind;
            private readonly DataGridViewCellStyle _Style;

            // --------------------------------------------------------------------------------

            public DateTime Index
            {
                get { return _Index; }
            }

            public string Tenor
            {
                get { return _Tenor; }
            }

            public CurveViewKind CurveView
            {
                get { return _ViewKind; }
            }

            public DataGridViewCellStyle Style
            {
                get { return _Style; }
            }

            // --------------------------------------------------------------------------------

            internal IndexCellInfo(CurveDataChart host, DateTime index, DataGridViewCellStyle style)
                : this(host, style)
            {
                _Index = index;
                _ViewKind = CurveViewKind.Dates;
            }

            internal IndexCellInfo(CurveDataChart host, string tenor, DataGridViewCellStyle style)
                : this(host, style)
            {
                _Tenor = tenor;
                _ViewKind = CurveViewKind.Tenors;
            }

            internal IndexCellInfo(CurveDataChart host, DataGridViewCellStyle style)
            {
                _Host = host;
                _Style = style;
            }
        }

        /// <summary>
        /// Paint event data for an index cell. Index, Tenor and CurveView are read through the
        /// cell, so a null cell makes those properties throw.
        /// </summary>
        public class IndexCellPaintEventArgs
            : SuppressibleEventArgs
        {
            private readonly IndexCellInfo _Cell;
            private readonly DataRowInfo _Row;
            private object _Tag;

            // --------------------------------------------------------------------------------

            public IndexCellInfo Cell
            {
                get { return _Cell; }
            }

            public DataRowInfo Row
            {
                get { return _Row; }
            }

            public DateTime Index
            {
                get { return _Cell.Index; }
            }

            public string Tenor
            {
                get { return _Cell.Tenor; }
            }

            public CurveViewKind CurveView
            {
                get { return _Cell.CurveView; }
            }

            public object Tag
            {
                get { return _Tag; }
                set { _Tag = value; }
            }

            // --------------------------------------------------------------------------------

            public IndexCellPaintEventArgs(DataRowInfo row, IndexCellInfo cell)
            {
                _Row = row;
                _Cell = cell;
            }
        }

        #endregion




        public partial class ActionScript
            : ScriptBase
        {
            /// <summary>
            /// Per-script state: an assembly, a type name and a flag recording whether compilation
            /// has happened.
            /// </summary>
            private Assembly _Assembly;
            private string _TypeName;
            private bool _Compiled;
        }
    }

    #pragma warning restore IDE1006 // Naming Styles
}
