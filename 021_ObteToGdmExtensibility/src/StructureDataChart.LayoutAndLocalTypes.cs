using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ObteTo.DataLibrary;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Editors;
using ObteTo.Gdm.Transforms;
namespace ObteTo.Gdm.Extensibility {
    /// <summary>
    /// Represents the main DataChart control, supporting both Structure and Time Series data analysis.
    /// </summary>
    public partial class StructureDataChart : UserControl, IDataChartExt {

        #region Private Methods

        /// <summary>
        /// Repositions the `BandList` controls within the specified parent control to ensure proper layout and ordering.
        /// </summary>
        /// <param name="parent">The parent control that contains the `BandList` controls to be repositioned.</param>
        private void RepositionBands(Control parent) {
            // blBlocks acts as the sentinel for all five bands: if it is already attached, the
            // others are assumed to be attached as well, so this method must keep adding them
            // together.
            if (parent.Controls.Contains(blBlocks))
                return;
            parent.Controls.Add(blBlocks);
            parent.Controls.Add(blChunks);
            parent.Controls.Add(blParts);
            parent.Controls.Add(blStatuses);
            parent.Controls.Add(blActions);
            // BringToFront is called in the order the bands are listed, so blActions ends up
            // topmost in the z-order.
            blBlocks.BringToFront();
            blChunks.BringToFront();
            blParts.BringToFront();
            blStatuses.BringToFront();
            blActions.BringToFront();
        }

        /// <summary>
        /// Immediately recalculates and applies the layout of the GDM chart, ensuring all elements are correctly positioned.
        /// </summary>
        /// <remarks>This method temporarily suspends layout updates, recalculates the positions of the control's elements, 
        /// and then resumes layout updates. It is particularly useful when layout recalculation is required immediately after programmatically 
        /// modifying the control's properties or content.</remarks>
        public void RecalcLayout() {
            // Layout is suspended so that the three forced resizes below are applied as one layout
            // pass.
            SuspendLayout();
            // force resize with default parameters...
            StructureDataChart_Resize(this, EventArgs.Empty);
            // The outer control is resized before the inner panels, so pnlBase has its new bounds
            // before the chart and grid panels measure their own width and height.
            pnlChart_Resize(pnlChart, EventArgs.Empty);
            pnlGrid_Resize(pnlGrid, EventArgs.Empty);
            ResumeLayout();
        }

        /// <summary>
        /// Handles the Resize event of the chart panel, ensuring that the chart area is resized appropriately to match
        /// the new panel dimensions.
        /// </summary>
        /// <param name="sender">The source of the event, typically the chart panel control.</param>
        /// <param name="e">The event data associated with the Resize event.</param>
        private void pnlChart_Resize(object sender, EventArgs e) {
            // The bands are laid out only in the panel that currently hosts them; otherwise the
            // chart starts at the top. The chart is inset by 1 pixel on every side.
            int y0 = pnlChart.Controls.Contains(blBlocks) ? SetBandListView(pnlChart.Width) : 0;
            DataChart.SetBounds(1, y0 + 1, pnlChart.Width - 2, pnlChart.Height - y0 - 2);
        }

        /// <summary>
        /// Handles the <see cref="Control.Resize"/> event for the grid panel, ensuring proper layout adjustments.
        /// </summary>
        /// <param name="sender">The source of the event, typically the grid panel control.</param>
        /// <param name="e">The event data associated with the resize event.</param>
        private void pnlGrid_Resize(object sender, EventArgs e) {
            // recalc the band list view...
            int y0 = pnlGrid.Controls.Contains(blBlocks) ? SetBandListView(pnlGrid.Width) : 0;
            // The grid starts 1 pixel above the band bottom and is 1 pixel taller, overlapping the
            // last band's border; with no bands this gives y = -1.
            DataGrid.SetBounds(0, y0 - 1, pnlGrid.Width, pnlGrid.Height - y0 + 1);
        }

        /// <summary>
        /// Handles the resize event of the structure data chart, adjusting the layout of bands and the base panel.
        /// </summary>
        /// <param name="sender">The source of the event, typically the control that triggered the resize.</param>
        /// <param name="e">The event data associated with the resize event.</param>
        private void StructureDataChart_Resize(object sender, EventArgs e) {
            // recalc the band list view...
            int y0 = Controls.Contains(blBlocks) ? SetBandListView(Width) : 0;
            // Bands hosted directly on this control push the base panel down by their total
            // height.
            pnlBase.SetBounds(0, y0, Width, Height - y0);
        }

        /// <summary>
        /// Adjusts the layout and size of the band list views based on the specified panel width.
        /// </summary>
        /// <param name="panelWidth">The width of the panel in which the band list views are displayed.</param>
        /// <returns>The total height occupied by the visible band list views after adjustment.</returns>
        private int SetBandListView(int panelWidth) {
            int y0 = 0;
            // set bounds of each visible band...
            if (blBlocks.Shown) { blBlocks.SetBounds(0, y0, panelWidth, 15); y0 += 14; }
            if (blChunks.Shown) { blChunks.SetBounds(0, y0, panelWidth, 15); y0 += 14; }
            if (blParts.Shown) { blParts.SetBounds(0, y0, panelWidth, 15); y0 += 14; }
            if (blStatuses.Shown) { blStatuses.SetBounds(0, y0, panelWidth, 15); y0 += 14; }

            // Hidden bands take no space, so with no shown bands the height is 0.
            if (!blActions.Shown)
                return y0;
            blActions.SetBounds(0, y0, panelWidth, 15);
            y0 += 14;
            return y0;
        }

        /// <summary>
        /// Handles the DragDrop event for the grid panel, processing dropped data and updating the model collection accordingly.
        /// </summary>
        /// <param name="sender">The source of the event, typically the grid panel where the drop occurred.</param>
        /// <param name="e">Provides data about the drop operation, including the dropped data and drop location.</param>
        private void pnlGrid_DragDrop(object sender, DragEventArgs e) {
            // if drop is not allowed...
            if (PreviewMode)
                return;

            // process the event...
            IdeDragNodeEventArgs args = new IdeDragNodeEventArgs(e);
            // update the Model collection...
            if (args.HasDragUris)
                AddModels(args.DragUris);
        }

        /// <summary>
        /// Handles the DragOver event for the grid panel, determining whether the drop operation is allowed.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data associated with the drag operation.</param>
        private void pnlGrid_DragOver(object sender, DragEventArgs e) {
            if (!PreviewMode) {
                // check if the drop operation is allowed...
                IdeDragNodeEventArgs args = new IdeDragNodeEventArgs(e);
                // A drop is offered only when the dragged nodes carry URIs, and it reuses whatever
                // effect the source allows.
                e.Effect = args.HasDragUris ? e.AllowedEffect : DragDropEffects.None;
                return;
            }
            e.Effect = DragDropEffects.None;
        }

        #endregion

        #region Structs

        internal class ActionInstance {

            #region Private Fields

            /// <summary>
            /// Stores the executing Action where user script is executed.
            /// </summary>
            private Action _Action;

            /// <summary>
            /// Stores the ActionOptions of the executing Action.
            /// </summary>
            private ActionOption _Options;

            #endregion

            #region Public Methods

            /// <summary>
            /// Exceptions thrown by user script code in click and paint handlers are swallowed, so
            /// a faulty script cannot break grid painting or chart interaction.
            /// </summary>
            public void InvokeOnClick(DataTableEventArgs e) {
                try {
                    _Action.InvokeOnClick(e);
                }
                catch {
                }
            }

            public void InvokeOnDataRowIndex(DataRowEventArgs e) {
                try {
                    _Action.InvokeOnViewIndex(e);
                }
                catch {
                }
            }

            public void InvokeOnDataCellPaint(DataCellPaintEventArgs e) {
                try {
                    _Action.InvokeOnDataCellPaint(e);
                }
                catch {
                }
            }

            public void InvokeOnIndexCellPaint(IndexCellPaintEventArgs e) {
                try {
                    _Action.InvokeOnIndexCellPaint(e);
                }
                catch {
                }
            }

            /// <summary>
            /// Unlike the click and paint wrappers, the begin/end update and configure calls let
            /// script exceptions propagate to the caller.
            /// </summary>
            public void InvokeOnBeginUpdate() {
                _Action.InvokeOnBeginUpdate();
            }

            public void InvokeOnEndUpdate() {
                _Action.InvokeOnEndUpdate();
            }

            public bool InvokeOnConfigure() {
                return _Action.InvokeOnConfigure();
            }

            #endregion

            #region Public Properties

            public bool Selected {
                get { return _Options.HasFlag(ActionOption.Selected); }
                // Only the Selected bit is set or cleared; every other option flag is preserved.
                set { _Options = value ? _Options | ActionOption.Selected : _Options & ~ActionOption.Selected; }
            }

            public bool Executable {
                get { return !Disabled; }
            }

            public bool Configurable {
                get { return _Options.HasFlag(ActionOption.Configurable) && !Disabled; }
            }

            public bool Disabled {
                get { return _Options.HasFlag(ActionOption.Disabled); }
            }

            public bool Clickable {
                get { return _Options.HasFlag(ActionOption.Clickable) && !Disabled; }
            }

            public bool Toggleable {
                // Clickable takes precedence: an action carrying both the Clickable and Toggleable
                // flags reports only Clickable.
                get { return _Options.HasFlag(ActionOption.Toggleable) && !Disabled && !Clickable; }
            }

            public Action Action {
                get { return _Action; }
                set { _Action = value; }
            }

            public ActionOption Options {
                get { return _Options; }
                set { _Options = value; }
            }

            #endregion

            #region Constructor

            public ActionInstance(Action action, ActionOption options) {
                _Action = action;
                _Options = options;
            }

            #endregion
        }

        public class Action : ActionBase {

            #region Private Fields

            /// <summary>
            /// Stores the IdeAppExt instance where the action is invoked.
            /// </summary>
            private IdeAppExt _IdeApp;

            /// <summary>
            /// Indiactes whether the action has been initialized.
            /// </summary>
            private bool _Initialized;

            #endregion

            #region Internal Methods

            /// <summary>
            /// Invoked by the <see cref="ActionInstance"/> hosting this action.
            /// </summary>
            /// <param name="e">The <see cref="DataTableEventArgs"/> to be passed to the Action.</param>
            internal void InvokeOnClick(DataTableEventArgs e) {
                OnClick(e);
            }

            /// <summary>
            /// Invoked by the <see cref="ActionInstance"/> hosting this action.
            /// </summary>
            /// <param name="e">The <see cref="DataRowEventArgs"/> to be passed to the Action.</param>
            internal void InvokeOnViewIndex(DataRowEventArgs e) {
                OnDataRowIndex(e);
            }

            /// <summary>
            /// Invoked by the <see cref="ActionInstance"/> hosting this action.
            /// </summary>
            /// <param name="e">The <see cref="DataCellPaintEventArgs"/> to be passed to the Action.</param>
            internal void InvokeOnDataCellPaint(DataCellPaintEventArgs e) {
                OnDataCellPaint(e);
            }

            /// <summary>
            /// Invoked by the <see cref="ActionInstance"/> hosting this action.
            /// </summary>
            /// <param name="e">The <see cref="IndexCellPaintEventArgs"/> to be passed to the Action.</param>
            internal void InvokeOnIndexCellPaint(IndexCellPaintEventArgs e) {
                OnIndexCellPaint(e);
            }

            /// <summary>
            /// Invoked by the <see cref="ActionInstance"/> hosting this action.
            /// </summary>
            internal void InvokeOnBeginUpdate() {
                OnBeginUpdate();
            }

            /// <summary>
            /// Invoked by the <see cref="ActionInstance"/> hosting this action.
            /// </summary>
            internal void InvokeOnEndUpdate() {
                OnEndUpdate();
            }

            /// <summary>
            /// Invoked by the <see cref="ActionInstance"/> hosting this action.
            /// </summary>
            /// <returns>A <see cref="bool"/> value indicating whether the configuration was successfully executed.</returns>
            internal bool InvokeOnConfigure() {
                return OnConfigure();
            }

            #endregion

            #region Protected Methods

            /// <summary>
            /// Called when the user clicked the chart.
            /// </summary>
            /// <param name="e">The <see cref="DataTableEventArgs"/> to be passed to the Action.</param>
            protected virtual void OnClick(DataTableEventArgs e) {
                // The default handlers mark the event as not handled, so an override that does
                // nothing still leaves Handled false.
                e.Handled = false;
            }

            /// <summary>
            /// Called when the plotting routine reads a value.
            /// </summary>
            /// <param name="e">The <see cref="DataRowEventArgs"/> to be passed to the Action.</param>
            protected virtual void OnDataRowIndex(DataRowEventArgs e) {
                e.Handled = false;
            }

            /// <summary>
            /// Acts before plotting a vertical bar with the value obtained from the specific item.  You can prevent the bar to be drawn by setting the Cancel
            /// parameter in the event arguments.
            /// </summary>
            /// <param name="e">The <see cref="DataCellPaintEventArgs"/> to be passed to the Action.</param>
            protected virtual void OnDataCellPaint(DataCellPaintEventArgs e) {
                e.Handled = false;
            }

            /// <summary>
            /// Acts before plotting a vertical bar with the value obtained from the specific item.  You can prevent the bar to be drawn by setting the Cancel
            /// parameter in the event arguments.
            /// </summary>
            /// <param name="e">The <see cref="IndexCellPaintEventArgs"/> to be passed to the Action.</param>
            protected virtual void OnIndexCellPaint(IndexCellPaintEventArgs e) {
                e.Handled = false;
            }

            /// <summary>
            /// Called when the action is requested for configuration by the user.
            /// If overriden, do not call base.OnConfigure.
            /// </summary>
            /// <returns>A <see cref="bool"/> value indicating whether the configuration was confirmed.</returns>
            protected override bool OnConfigure() {
                // Without an IdeAppExt, set through Initialize, no dialog is shown and the base
                // behaviour decides the result.
                if (_IdeApp != null)
                    return _IdeApp.Dialogs.ShowConfigure(this) == DialogResult.OK;
                return base.OnConfigure();
            }

            #endregion

            #region Internal Properties

            /// <summary>
            /// Indicates whether the action has been initialized.
            /// </summary>
            internal bool Initialized {
                get { return _Initialized; }
            }

            /// <summary>
            /// Returns the IdeAppExt instance where the action is invoked.
            /// </summary>
            internal IdeAppExt IdeApp {
                get { return _IdeApp; }
            }

            #endregion

            #region Internal Methods

            /// <summary>
            /// Initializes the Action. Once an action is in the Actions collection, finalized, and used, it should not be re-initialized again.
            /// </summary>
            /// <param name="ideApp">The <see cref="IdeAppExt"/> to be assigned to the Action.</param>
            internal void Initialize(IdeAppExt ideApp) {
                _IdeApp = ideApp;
                // Passing null both clears the app reference and marks the action as not
                // initialized.
                _Initialized = _IdeApp != null;
            }

            #endregion

            #region Constructors

            /// <summary>
            /// Actions default to Toggleable; a script can change this through the base
            /// constructor.
            /// </summary>
            public Action() : base(ActionOption.Toggleable) {

            }

            #endregion
        }

        /// <summary>
        /// Represents a collection of data used to populate a table-like structure, supporting both numerical and date-based indexing.
        /// </summary>
        /// <remarks>The <see cref="DataTableInfo"/> class allows you to enumerate rows of data, where each row is represented as a <see
        /// cref="DataRowInfo"/> instance. The data is presented in columns, each of which can be dynamically generated based on the provided index type.
        /// Use the <see cref="GetEnumerator"/> method to iterate over the rows, or <see
        /// cref="GetRow(int)"/> to get data specified by a given
        /// row index.</remarks>
        public class DataTableInfo : IEnumerator, IEnumerable {

            #region Readonly Fields

            private readonly StructureDataChart _Host;
            private readonly DateTime[] _DateIndexes;
            private readonly int[] _RowIndexes;
            private readonly BaseType _IndexType;
            private readonly ColumnInfo[] _Columns;
            private readonly List<int> _ViewIndexes;

            #endregion

            #region IEnumerator Members

            /// <summary>
            /// Returns an enumerator for the <see cref="DataTableInfo"/>. This enumerator iterates over <see cref="DataRowInfo"/>.
            /// </summary>
            /// <returns>A new enumerator positioned before the first row.</returns>
            public IEnumerator GetEnumerator() {
                // Each enumeration gets a fresh DataTableInfo that shares the same arrays and view
                // list but has its own cursor at -1, so nested or repeated foreach loops do not
                // interfere with each other.
                return _IndexType != BaseType.DateTime ? new DataTableInfo(_Host, _RowIndexes, _Columns, _ViewIndexes) :
                    new DataTableInfo(_Host, _DateIndexes, _Columns, _ViewIndexes);
            }

            object IEnumerator.Current {
                get { return GetRow(_RowIndex); }
            }

            bool IEnumerator.MoveNext() {
                _RowIndex++;
                // Row count comes from the view index list, not from the index arrays, so only the
                // rows in the current view are enumerated.
                return _RowIndex < _ViewIndexes.Count;
            }

            void IEnumerator.Reset() {
                _RowIndex = -1;
            }

            #endregion

            #region Public Methods

            /// <summary>
            /// Returns the Row at specified rowIndex.
            /// </summary>
            /// <param name="rowIndex">The specified rowIndex.</param>
            /// <returns>A <see cref="DataRowInfo"/> to be used for further analysis.</returns>
            public DataRowInfo GetRow(int rowIndex) {
                List<DataCellInfo> cells = new List<DataCellInfo>();
                // for all columns to populate cells...
                for (int i = 0; i < _Columns.Length; i++)
                    cells.Add(new DataCellInfo(_Host, _ViewIndexes[rowIndex], rowIndex, _Columns[i], new System.Windows.Forms.DataGridViewCellStyle()));
                
                // The row's reported index is taken from the index array at the view position, not
                // at the data index; the two arrays are expected to be aligned with _ViewIndexes.
                return _IndexType != BaseType.DateTime ? 
                    new DataRowInfo(_Host, _RowIndexes[rowIndex], cells.AsReadOnly()) :
                    new DataRowInfo(_Host, _DateIndexes[rowIndex], cells.AsReadOnly());
            }

            #endregion

            #region Public Properties

            /// <summary>
            /// Returns the column count of the ValueMap.
            /// </summary>
            public int ColumnCount {
                get { return _Columns.Length; }
            }

            /// <summary>
            /// Returns the row count.
            /// </summary>
            public int RowCount {
                get { return _ViewIndexes.Count; }
            }

            /// <summary>
            /// Returns the IndexType of the Table.
            /// </summary>
            public BaseType IndexType {
                get { return _IndexType; }
            }

            #endregion

            #region Private Fields

            private int _RowIndex = -1;

            #endregion

            #region Constructors

            internal DataTableInfo(StructureDataChart host, DateTime[] indexes, ColumnInfo[] columns, List<int> viewIndexes) {
                _Host = host;
                _DateIndexes = indexes;
                _Columns = columns;
                _ViewIndexes = viewIndexes;
                _IndexType = BaseType.DateTime;
            }

            internal DataTableInfo(StructureDataChart host, int[] indexes, ColumnInfo[] columns, List<int> viewIndexes) {
                _Host = host;
                _RowIndexes = indexes;
                _Columns = columns;
                _ViewIndexes = viewIndexes;
                _IndexType = BaseType.Numeric;
            }

            #endregion
        }

        public class DataTableEventArgs : HandleableEventArgs {

            #region Private Fields

            /// <summary>
            /// Readonly field to store the DataTableInfo argument.
            /// </summary>
            private readonly DataTableInfo _Table;

            /// <summary>
            /// Readonly field to store the DataRange (ValueRange) argument.
            /// </summary>
            private readonly string _Range;

            /// <summary>
            /// Stores the Tag associated with this event.
            /// </summary>
            private object _Tag;

            #endregion

            #region Public Properties

            /// <summary>
            /// Returns the table obtained from the ValueMap.
            /// </summary>
            public DataTableInfo Table {
                get { return _Table; }
            }

            /// <summary>
            /// Returns the table index type.
            /// </summary>
            public BaseType IndexType {
                get { return _Table.IndexType; }
            }

            /// <summary>
            /// Returns the range of the table.
            /// </summary>
            public string Range {
                get { return _Range; }
            }

            /// <summary>
            /// Gets/Sets the Tag of the Action.
            /// </summary>
            public object Tag {
                get { return _Tag; }
                set { _Tag = value; }
            }

            #endregion

            #region Constructors

            public DataTableEventArgs(DataTableInfo table, string range) {
                _Table = table;
                _Range = range;
            }

            #endregion
        }

        /// <summary>
        /// Represents a row of data within a structured dataset, including both the row index and its associated cells.
        /// </summary>
        /// <remarks>The <see cref="DataRowInfo"/> class provides methods to compute row hashes and to
        /// access the index and cells of the row. It is designed to work with datasets that can have either numeric or
        /// date-based indices, as determined by the <see cref="BaseType"/> property.</remarks>
        public class DataRowInfo {

            #region Readonly Fields

            private readonly StructureDataChart _Host;
            private readonly DateTime _DateIndex;
            private readonly int _RowIndex;
            private readonly BaseType _IndexType;
            private readonly ReadOnlyCollection<DataCellInfo> _Cells;

            #endregion

            #region Public Methods

            /// <summary>
            /// Computes the Hash representation of the Row.
            /// </summary>
            /// <returns>A 32-char long hash representation of the Row.</returns>
            public string CalcRowHash() {
                StringBuilder builder = new StringBuilder(512);
                // The index and the cell values are joined with "·"; for example, row index 3 with
                // cells 1.5 and null gives "3·1.5·" before the trailing separator is removed, and
                // then the result is hashed.
                builder.Append((_IndexType == BaseType.DateTime ? _DateIndex.ToString() : _RowIndex.ToString()) + "·");
                foreach (DataCellInfo cell in Cells)
                    builder.Append((cell.Value?.ToString() ?? string.Empty) + "·");
                // This drops the trailing separator; at least one separator is always present
                // because the index part always appends one, so Length - 1 is never negative.
                builder.Remove(builder.Length - 1, 1);
                return Ixbetia.WinAGL.WinGlobals.ComputeHashToStr(builder.ToString());
            }

            #endregion

            #region Public Properties

            /// <summary>
            /// Returns the TableCell collection of the Table.
            /// </summary>
            public ReadOnlyCollection<DataCellInfo> Cells {
                get { return _Cells; }
            }

            /// <summary>
            /// Returns the Date Index at which the row is read.
            /// </summary>
            public DateTime DateIndex {
                get { return _DateIndex; }
            }

            /// <summary>
            /// Returns the Row Index at which the row is read.
            /// </summary>
            public int RowIndex {
                get { return _RowIndex; }
            }

            /// <summary>
            /// Returns the table index type.
            /// </summary>
            public BaseType IndexType {
                get { return _IndexType; }
            }

            #endregion

            #region Constructors

            internal DataRowInfo(StructureDataChart host, DateTime index, ReadOnlyCollection<DataCellInfo> cells) {
                _Host = host;
                _DateIndex = index;
                _Cells = cells;
                _IndexType = BaseType.DateTime;
            }

            internal DataRowInfo(StructureDataChart host, int index, ReadOnlyCollection<DataCellInfo> cells) {
                _Host = host;
                _RowIndex = index;
                _Cells = cells;
                _IndexType = BaseType.Numeric;
            }

            #endregion
        }

        /// <summary>
        /// Provides data for events that include information about a specific row in a data view.
        /// </summary>
        /// <remarks>The <see cref="DataRowEventArgs"/> class is used to encapsulate data related to a
        /// specific row in a data view, such as its type and associated metadata. It allows for additional configuration
        /// or control over the row's behavior during events.</remarks>
        public class DataRowEventArgs : SuppressibleEventArgs {

            #region Private Fields

            /// <summary>
            /// Readonly field to store the Row argument.
            /// </summary>
            private readonly DataRowInfo _Row;

            /// <summary>
            /// Indicates whether the plotting should be skipped.
            /// </summary>
            private bool _Skip;

            /// <summary>
            /// Stores the Tag associated with this event.
            /// </summary>
            private object _Tag;

            #endregion

            #region Public Properties

            /// <summary>
            /// Returns the Row obtained from the ValueMap.
            /// </summary>
            public DataRowInfo Row {
                get { return _Row; }
            }

            /// <summary>
            /// Returns the table index type.
            /// </summary>
            public BaseType IndexType {
                get { return _Row.IndexType; }
            }

            /// <summary>
            /// Gets/Sets the Tag of the Action.
            /// </summary>
            public object Tag {
                get { return _Tag; }
                set { _Tag = value; }
            }

            /// <summary>
            /// Gets/Sets a value indicating whether the plotting of this Row should be skipped.
            /// When set, Row information is discarded.
            /// </summary>
            public bool Skip {
                get { return _Skip; }
                set { _Skip = value; }
            }

            #endregion

            #region Constructors

            public DataRowEventArgs(DataRowInfo row) {
                _Row = row;
            }

            #endregion
        }

        /// <summary>
        /// Represents an individual cell in a table, providing access to its type, value, and associated metadata.
        /// </summary>
        /// <remarks>The <see cref="DataCellInfo"/> class encapsulates information about a table cell,
        /// including its data type, value, and additional properties such as check state or delivery state, depending on
        /// the underlying data model. It also provides methods to retrieve custom properties and manage cell styles.
        /// This class is typically used in data grid or table-based scenarios to interact with and analyze cell
        /// data.</remarks>
        public class DataCellInfo {

            #region Readonly Fields

            private readonly StructureDataChart _Host;
            private readonly int _DataIndex;
            private readonly int _ViewIndex;
            private readonly ColumnInfo _Column;
            private readonly System.Windows.Forms.DataGridViewCellStyle _Style;

            #endregion

            #region Public Properties

            /// <summary>
            /// Returns the <see cref="BaseType"/> of the contained value.
            /// </summary>
            public BaseType BaseType {
                get { return _Column.BaseType; }
            }

            /// <summary>
            /// Returns the <see cref="BaseType"/> of the contained value. May differ from <see cref="BaseType"/> in hypercube configurations.
            /// </summary>
            public BaseType ProfileType {
                get { return _Column.ProfileType; }
            }

            /// <summary>
            /// Returns the location of the contained value.
            /// </summary>
            public DataResultType ResultType {
                get { return _Column.ResultType; }
            }

            /// <summary>
            /// Returns the ValueType of the contained value.
            /// </summary>
            public System.Type ValueType {
                get { return _Column.ValueType; }
            }

            /// <summary>
            /// Returns the Uri of the underlying resource.
            /// </summary>
            public string Uri {
                get { return _Column.Uri; }
            }

            /// <summary>
            /// Indicates whether the cell is read-only.
            /// </summary>
            public bool ReadOnly {
                get { return _Column.ReadOnly; }
            }

            /// <summary>
            /// Returns the ValueRange of the contained value.
            /// </summary>
            public string Range {
                get { return _Column.Range; }
            }

            /// <summary>
            /// Gets/sets the stored value.
            /// </summary>
            public object Value {
                get { return _Column.GetValue(_ViewIndex); }
                set {
                    // Writes are silently ignored for read-only columns and for cells with a
                    // negative data index; such cells have no backing data position.
                    if (_Column.ReadOnly || _DataIndex <= -1)
                        return;
                    try {
                        _Column.SetValue(_DataIndex, _ViewIndex, value);
                        // The host is marked changed only after SetValue returns without throwing;
                        // a failed write is discarded without raising an error.
                        _Host.Changed = true;
                    }
                    catch {
                    }
                }
            }

            /// <summary>
            /// Returns the specific property from the value's collection of custom properties if available, else null.
            /// </summary>
            /// <param name="name">The name of the property to get.</param>
            public string GetProperty(string name) {
                return _Column.Properties.GetValue(name, true);                
            }

            /// <summary>
            /// Gets the Info text obtained from the value, or null if not available.
            /// </summary>
            public string StatusInfo {
                // Reads use the view index, while the setters below also pass the data index, so
                // reads follow the displayed order and writes reach the underlying data.
                get { return _Column.HasStatusInfos ? _Column.StatusInfos[_ViewIndex] : null; }
            }

            /// <summary>
            /// Gets the Status obtained from the value, or 0 if not available.
            /// </summary>
            public double Status {
                get { return _Column.HasStatuses ? _Column.GetStatus(_ViewIndex) : 0; }
            }

            /// <summary>
            /// Gets/Sets the CheckState obtained from the value.
            /// </summary>
            public DataCheckState CheckState {
                get { return _Column.HasStatuses ? _Column.GetCheckState(_ViewIndex) : DataCheckState.Unchecked; }
                // When the column has no statuses, the assignment is ignored and the getter keeps
                // returning None.
                set { if (_Column.HasStatuses) _Column.SetCheckState(_DataIndex, _ViewIndex, value); }
            }

            /// <summary>
            /// Gets/Sets the DataActionState obtained from the value.
            /// </summary>
            public DataActionState ActionState {
                get { return _Column.HasStatuses ? _Column.GetActionState(_ViewIndex) : DataActionState.Unapproved; }
                set { if (_Column.HasStatuses) _Column.SetActionState(_DataIndex, _ViewIndex, value); }
            }

            /// <summary>
            /// Gets/Sets the DeliveryState obtained from the value.
            /// </summary>
            public DataDeliveryState DeliveryState {
                get { return _Column.HasStatuses ? _Column.GetDeliveryState(_ViewIndex) : DataDeliveryState.None; }
                set { if (_Column.HasStatuses) _Column.SetDeliveryState(_DataIndex, _ViewIndex, value); }
            }

            /// <summary>
            /// Gets the MultiSourceState obtained from the value.
            /// </summary>
            public DataMultiSourceCheckState MultiSourceState {
                get { return _Column.HasStatuses ? _Column.GetMultiSourceCheckState(_ViewIndex) : DataMultiSourceCheckState.Unchecked; }
            }

            /// <summary>
            /// Gets/Sets the LockedState obtained from the value.
            /// </summary>
            public bool LockedState {
                get { return _Column.HasStatuses && _Column.GetLockedState(_ViewIndex); }
                set { if (_Column.HasStatuses) _Column.SetLockedState(_DataIndex, _ViewIndex, value); }
            }

            /// <summary>
            /// Indicates whether the statuses are available.
            /// </summary>
            public bool HasStatuses {
                get { return _Column.HasStatuses; }
            }

            /// <summary>
            /// Returns the cell style to customize the next bar.
            /// </summary>
            public System.Windows.Forms.DataGridViewCellStyle Style {
                get { return _Style; }
            }

            #endregion

            #region Constructors

            internal DataCellInfo(StructureDataChart host, int dataIndex, int viewIndex, ColumnInfo column) :
                this(host, dataIndex, viewIndex, column, new System.Windows.Forms.DataGridViewCellStyle()) {
            }

            internal DataCellInfo(StructureDataChart host, int dataIndex, int viewIndex, ColumnInfo column, System.Windows.Forms.DataGridViewCellStyle style) {
                _Host = host; _DataIndex = dataIndex; _ViewIndex = viewIndex; _Column = column; _Style = style;
            }

            #endregion
        }

        /// <summary>
        /// Provides data for events that occur when a cell is about to be painted, including the cell's data, row information, and related
        /// context.
        /// </summary>
        /// <remarks>The <see cref="DataCellPaintEventArgs"/> class is typically used in scenarios
        /// where custom painting or rendering logic needs to be applied to a specific cell, such as in grid controls or
        /// table views. It allows access to both date-based and row-index-based data, depending on the type of index used
        /// to identify the cell.</remarks>
        public class DataCellPaintEventArgs : SuppressibleEventArgs {

            #region Private Fields

            /// <summary>
            /// Readonly field to store the Cell argument.
            /// </summary>
            private readonly DataCellInfo _Cell;

            /// <summary>
            /// Readonly field to store the Row argument.
            /// </summary>
            private readonly DataRowInfo _Row;

            /// <summary>
            /// Readonly field to store the DateIndex argument.
            /// </summary>
            private readonly DateTime _DateIndex;

            /// <summary>
            /// Readonly field to store the RowIndex argument.
            /// </summary>
            private readonly int _RowIndex;

            /// <summary>
            /// Readonly field to store the IndexType argument.
            /// </summary>
            private readonly BaseType _IndexType;

            /// <summary>
            /// Stores the Tag associated with this event.
            /// </summary>
            private object _Tag;

            #endregion

            #region Public Properties

            /// <summary>
            /// Returns the Cell obtained from the Table.
            /// </summary>
            public DataCellInfo Cell {
                get { return _Cell; }
            }

            /// <summary>
            /// Returns the Row obtained from the Table.
            /// </summary>
            public DataRowInfo Row {
                get { return _Row; }
            }

            /// <summary>
            /// Returns the Date Index of the Structured Table at which the row is read.
            /// </summary>
            public DateTime DateIndex {
                get { return _DateIndex; }
            }

            /// <summary>
            /// Returns the Row Index of the Structure Table at which the row is read.
            /// </summary>
            public int RowIndex {
                get { return _RowIndex; }
            }

            /// <summary>
            /// Returns the value map index type.
            /// </summary>
            public BaseType IndexType {
                get { return _IndexType; }
            }

            /// <summary>
            /// Gets/Sets the Tag of the Action.
            /// </summary>
            public object Tag {
                get { return _Tag; }
                set { _Tag = value; }
            }

            #endregion

            #region Constructors

            public DataCellPaintEventArgs(DateTime index, DataRowInfo row, DataCellInfo cell) {
                _DateIndex = index; _Row = row; _Cell = cell; _IndexType = BaseType.DateTime;
            }

            public DataCellPaintEventArgs(int index, DataRowInfo row, DataCellInfo cell) {
                _RowIndex = index; _Row = row; _Cell = cell; _IndexType = BaseType.Numeric;
            }

            #endregion
        }

        /// <summary>
        /// Represents a cell in the index column of a data grid, providing access to its row or date index, type, and
        /// associated style information.
        /// </summary>
        /// <remarks>The <see cref="IndexCellInfo"/> class encapsulates metadata for a specific cell in
        /// the index column of a data grid, which may be indexed by either row numbers or
        /// dates. This is useful for customizing the display or behavior of the index column in various scenarios, such
        /// as data visualization or grid-based user interfaces.</remarks>
        public class IndexCellInfo {

            #region Readonly Fields

            private readonly StructureDataChart _Host;
            private readonly DateTime _DateIndex;
            private readonly int _RowIndex;
            private readonly BaseType _IndexType;
            private readonly System.Windows.Forms.DataGridViewCellStyle _Style;

            #endregion

            #region Public Properties

            /// <summary>
            /// Returns the Date Index of the Structured Table at which the row is read.
            /// </summary>
            public DateTime DateIndex {
                get { return _DateIndex; }
            }

            /// <summary>
            /// Returns the Row Index of the Structured Table at which the row is read.
            /// </summary>
            public int RowIndex {
                get { return _RowIndex; }
            }

            /// <summary>
            /// Returns the value map index type.
            /// </summary>
            public BaseType IndexType {
                get { return _IndexType; }
            }

            /// <summary>
            /// Returns the cell style to customize the index cell.
            /// </summary>
            public System.Windows.Forms.DataGridViewCellStyle Style {
                get { return _Style; }
            }

            #endregion

            #region Constructors

            internal IndexCellInfo(StructureDataChart host, DateTime index, System.Windows.Forms.DataGridViewCellStyle style) {
                _Host = host; _DateIndex = index; _Style = style; _IndexType = BaseType.DateTime;
            }

            internal IndexCellInfo(StructureDataChart host, int index, System.Windows.Forms.DataGridViewCellStyle style) {
                _Host = host; _RowIndex = index; _Style = style; _IndexType = BaseType.Numeric;
            }

            #endregion
        }

        /// <summary>
        /// Provides data for the event that occurs when an index cell in a data view is about to be painted.
        /// </summary>
        /// <remarks>The <see cref="IndexCellPaintEventArgs"/> class is used to encapsulate information
        /// about the cell being painted, including its associated row, index, and various data
        /// representations.</remarks>
        public class IndexCellPaintEventArgs : SuppressibleEventArgs {

            #region Private Fields

            /// <summary>
            /// Readonly field to store the Cell argument.
            /// </summary>
            private readonly IndexCellInfo _Cell;

            /// <summary>
            /// Readonly field to store the Row argument.
            /// </summary>
            private readonly DataRowInfo _Row;

            /// <summary>
            /// Stores the Tag associated with this event.
            /// </summary>
            private object _Tag;

            #endregion

            #region Public Properties

            /// <summary>
            /// Returns the Cell obtained from the Table.
            /// </summary>
            public IndexCellInfo Cell {
                get { return _Cell; }
            }

            /// <summary>
            /// Returns the Row obtained from the Table.
            /// </summary>
            public DataRowInfo Row {
                get { return _Row; }
            }

            /// <summary>
            /// Returns the Date Index of the Structured Table at which the row is read.
            /// </summary>
            public DateTime DateIndex {
                get { return _Cell.DateIndex; }
            }

            /// <summary>
            /// Returns the Row Index of the Structured Table at which the row is read.
            /// </summary>
            public int RowIndex {
                get { return _Cell.RowIndex; }
            }

            /// <summary>
            /// Returns the value map index type.
            /// </summary>
            public BaseType IndexType {
                get { return _Cell.IndexType; }
            }

            /// <summary>
            /// Gets/Sets the Tag of the Action.
            /// </summary>
            public object Tag {
                get { return _Tag; }
                set { _Tag = value; }
            }

            #endregion

            #region Constructors

            public IndexCellPaintEventArgs(DataRowInfo row, IndexCellInfo cell) {
                _Row = row; _Cell = cell;
            }

            #endregion
        }

        #endregion

        #region Classes

        /// <summary>
        /// Represents a script that maintains and executes data processing actions.
        /// </summary>
        /// <remarks>The <see cref="ActionScript"/> class extends <see cref="ScriptBase"/> to
        /// provide specialized functionality for defining and executing data processing actions based on user-provided
        /// scripts. It supports various script options and languages, allowing for flexible customization and
        /// execution of data processing tasks.</remarks>
        public class ActionScript : ScriptBase {

            #region Private Fields

            private System.Reflection.Assembly _Assembly;
            private string _TypeName;
            private bool _Compiled;

            #endregion

            #region Internal Methods

            /// <summary>
            /// Loads the internal assembly containing the compiled function table code.
            /// </summary>
            /// <returns>A <see cref="bool"/> indicating whether the assembly is loaded successfully.</returns>
            internal bool LoadAssembly() {
                // Compilation is attempted only once per script: after a failed build this returns
                // false without recompiling until ResetAssembly clears the flag.
                if (_Compiled)
                    return _Assembly != null && _TypeName != null;
                ClearException();
                try {
                    // compile the code and load the resulting assembly...
                    var results = BuildFromCode(Language, Code);
                    if (!results.ContainsErrors()) {
                        _Assembly = results.CompiledAssembly;
                        // Only the first exported type whose direct base type is Action is kept;
                        // if none matches, the type name stays null and loading reports failure
                        // even though compilation succeeded.
                        _TypeName = _Assembly.GetExportedTypes().FirstOrDefault(tp => tp.BaseType != null && tp.BaseType.FullName.Equals(typeof(Action).FullName))?.FullName;
                    }
                    else {
                        StringBuilder builder = new StringBuilder(1024);
                        foreach (System.CodeDom.Compiler.CompilerError error in results.Errors)
                            builder.AppendLine(error.ErrorText);
                        Exception = new Exception(builder.ToString());
                    }
                }
                catch (Exception exception) {
                    Exception = exception;
                }
                // The flag is set on success, on compile errors and on exceptions alike, so a
                // broken script is not rebuilt on every CreateInstance call.
                _Compiled = true;
                return _Assembly != null && _TypeName != null;
            }

            /// <summary>
            /// Creates a new <see cref="ActionInstance"/> of the script.
            /// If unable to load the script, the result will be an empty Action.
            /// </summary>
            /// <param name="ideApp">The <see cref="IdeAppExt"/> to which the Action belongs.</param>
            /// <returns>A new <see cref="ActionInstance"/> containing the created Action instance and its options.</returns>
            internal ActionInstance CreateInstance(IdeAppExt ideApp) {
                // When the script cannot be loaded, callers still get a usable instance: a plain
                // Action marked Disabled, so Executable, Clickable and Configurable all report
                // false.
                if (!LoadAssembly())
                    return new ActionInstance(new Action(), ActionOption.Disabled);
                ClearException();
                try {
                    var action = (Action)_Assembly.CreateInstance(_TypeName);
                    action.Initialize(ideApp);
                    // The script's own Selected and Disabled flags are stripped, so a freshly
                    // created instance always starts enabled and unselected regardless of what the
                    // script declares.
                    return new ActionInstance(action, action.Options & ~(ActionOption.Selected | ActionOption.Disabled));
                }
                catch (Exception exception) {
                    Exception = exception;
                    // A failing constructor or Initialize falls back to the same disabled
                    // placeholder, with the exception kept on the script for display.
                    return new ActionInstance(new Action(), ActionOption.Disabled);
                }
            }

            /// <summary>
            /// Discards the loaded assembly so that the script is compiled again on next use.
            /// </summary>
            internal void ResetAssembly() {
                // Clearing the flag, type name and assembly together is what makes the next
                // LoadAssembly call compile again; resetting only the flag would still rebuild,
                // but stale values would remain visible until then.
                _Compiled = false;
                _TypeName = null;
                _Assembly = null;
                ClearException();
            }

            #endregion

            #region Public Methods

            /// <summary>
            /// Creates an xml representation of the function.
            /// </summary>
            /// <returns>A string containing xml data.</returns>
            public override string ToXml() {
                return BaseGlobals.ConvertToXml(this, typeof(ActionScript));
            }

            /// <summary>
            /// Contructs a new instance of the ScriptBase from the provided xml data.
            /// </summary>
            /// <param name="xml">The xml from which to populate ScriptBase.</param>
            public override void FromXml(string xml) {
                CopyFrom((ActionScript)BaseGlobals.ConvertFromXml(xml, typeof(ActionScript)));
            }

            /// <summary>
            /// Returns a new instance of the current object.
            /// </summary>
            /// <returns>A new instance of the current object.</returns>
            public ActionScript Clone() {
                ActionScript clone = new ActionScript();
                CopyTo(ref clone);
                return clone;
            }

            /// <summary>
            /// Copies the content of the provided <see cref="ActionScript"/> to the current object.
            /// </summary>
            /// <param name="script">The provided <see cref="ActionScript"/> to copy from.</param>
            public void CopyFrom(ActionScript script) {
                base.CopyFrom(script);
            }

            /// <summary>
            /// Copies the content of the current object to the provided <see cref="ActionScript"/>.
            /// </summary>
            /// <param name="script">The provided <see cref="ActionScript"/> to copy.</param>
            public void CopyTo(ref ActionScript script) {
                script.CopyFrom(this);
            }

            /// <summary>
            /// Builds and tests a custom script to ensure that the format of the script is correct and the script is valid.
            /// </summary>
            /// <param name="language">Code written using the language specified by the <see cref="ScriptLanguage"/>.</param>
            /// <param name="code">Test code to be compiled.</param>
            public override System.CodeDom.Compiler.CompilerResults TestRun(ScriptLanguage language, string code) {
                // create the compiler parameters...
                System.CodeDom.Compiler.CompilerParameters parameters = GetCompilerParameters(language);
                parameters.GenerateExecutable = false;
                // The assembly is written to disk rather than kept in memory so that
                // PathToAssembly can be loaded reflection-only and inspected without executing any
                // of its code.
                parameters.GenerateInMemory = false;
                // compile the code and get the compiler result...
                var results = BuildFromCode(parameters, language, new[] { code });
                // if no errors were returned from the compiler...
                if (!results.ContainsErrors()) {
                    // load the assembly...
                    AppDomain.CurrentDomain.ReflectionOnlyAssemblyResolve += ResolveEventHandler;
                    try {
                        // check if the result's type is derived from Action...
                        int count = System.Reflection.Assembly.ReflectionOnlyLoadFrom(results.PathToAssembly).GetExportedTypes().Count(
                            tp => tp.BaseType != null && tp.BaseType.FullName.Equals(typeof(Action).FullName));
                        if (count == 0)
                            results.Errors.Add(new System.CodeDom.Compiler.CompilerError(string.Empty, 0, 0, "AS:0001",
                                ResModule.LoadResString(241, "StructureDataChart.Action")));
                        else if (count > 1)
                            results.Errors.Add(new System.CodeDom.Compiler.CompilerError(string.Empty, 0, 0, "AS:0002",
                                ResModule.LoadResString(242, "StructureDataChart.Action")));
                    }
                    catch (Exception exception) { results.Errors.Add(new System.CodeDom.Compiler.CompilerError(exception.Source, 0, 0, "AS:0003", exception.Message)); }
                    // The handler is removed here rather than in a finally block; the catch above
                    // absorbs load and inspection failures, so execution still reaches this line
                    // in those cases.
                    AppDomain.CurrentDomain.ReflectionOnlyAssemblyResolve -= ResolveEventHandler;
                }
                // delete temporary files
                results.TempFiles.Delete();
                return results;
            }

            /// <summary>
            /// Builds a custom script to be compiled.
            /// </summary>
            /// <param name="language">Code written using the language specified by the <see cref="ScriptLanguage"/>.</param>
            /// <param name="code">The code to be compiled.</param>
            /// <returns>The results of the compilation.</returns>
            public override System.CodeDom.Compiler.CompilerResults Compile(ScriptLanguage language, string code) {
                return BuildFromCode(language, code);
            }

            private System.Reflection.Assembly ResolveEventHandler(object sender, ResolveEventArgs e) {
                try {
                    // A reference that cannot be loaded reflection-only resolves to null instead
                    // of throwing; the resulting failure then surfaces in TestRun's catch as error
                    // AS:0003.
                    return System.Reflection.Assembly.ReflectionOnlyLoad(e.Name);
                }
                catch {
                    return null;
                }
            }

            /// <summary>
            /// Returns the script template code in the requested language.
            /// </summary>
            /// <param name="language">The script language for the returned Action template.</param>
            /// <returns>A code equivalent to Action template in the requested language.</returns>
            public override string GetTemplate(ScriptLanguage language) {
                if (language == ScriptLanguage.CSharp)
                    return ResModule.LoadResData("STRUCTUREACTIONSCRIPT_CS");
                return language == ScriptLanguage.VisualBasic ? ResModule.LoadResData("STRUCTUREACTIONSCRIPT_VB") : base.GetTemplate(language);
            }

            #endregion

            #region Public Properties

            /// <summary>
            /// Returns the Uri address of the function.
            /// </summary>
            public override string Uri {
                get { return UriBase.GetUri("actionscript", new string[] { "structure", Name }); }
            }

            /// <summary>
            /// Returns the Action script options.
            /// </summary>
            public override ScriptOption Options {
                get { return ScriptOption.EnableScript | ScriptOption.HasBrowse | ScriptOption.HasEditor; }
            }

            #endregion
        }

        internal partial class ActionScriptManager : ActionScripts<ActionScript> {

            #region Private Fields

            /// <summary>
            /// Stores the IdeAppExt instance that this class uses to communicate with.
            /// </summary>
            private IdeAppExt _IdeApp;
            /// <summary>
            /// Indicates whether the ActionScriptManager has been initialized.
            /// </summary>
            private bool _Initialized;

            /// <summary>
            /// Stores the Store from which actions were loaded from.
            /// </summary>
            private readonly StoreBase _Store;

            /// <summary>
            /// Stores the name of the saved file in the requested DataChart store path.
            /// </summary>
            private string _Name;
            /// <summary>
            /// Indicates whether the manager is busy.
            /// </summary>
            private bool _IsBusy;

            #endregion
        }

        #endregion
    }
}
