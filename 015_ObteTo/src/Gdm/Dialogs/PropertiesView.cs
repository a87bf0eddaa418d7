/*
 * Edits a list of named, typed properties in a three-column grid built in code. Initialize sets
 * the offered types, the stock properties and the options, and InitializeProperties loads the
 * rows. While the user edits, the grid events apply stock names, fill in default rows and keep the
 * change flag. ValidateProperties checks the rows, and the Properties getter reads them back. A
 * _Loading flag, shared by the loaders and the event handlers, keeps the control's own writes from
 * counting as user changes, and ApplyOptions joins the option flags with the Disable switches.
 */
#region Namespaces

using ObteTo.Gdm.Base;
using Ixbetia.WinACL;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

#endregion

namespace ObteTo.Gdm.Dialogs
{
    /// <summary>
    /// Grid editing a list of properties (name, type, value), as frmProperties and the data file
    /// wizard host it. Stock properties are offered by name: picking one takes its type (and its
    /// value when the row has none). The options turn off adding, deleting, name or type editing,
    /// the type column, the value checks, or all editing.
    /// </summary>
    public class PropertiesView : UserControl
    {
        #region Events

        /// <summary>Raised on every change the user makes to the list.</summary>
        public event EventHandler OnChange;

        #endregion

        #region Properties

        /// <summary>
        /// Each Disable setter reapplies the options at once, so the grid follows a change made
        /// after Initialize; Initialize can only add to these switches, never clear them.
        /// </summary>
        [DefaultValue(false)]
        public bool DisableAddNew { get => _DisableAddNew; set { _DisableAddNew = value; ApplyOptions(); } }

        [DefaultValue(false)]
        public bool DisableDelete { get => _DisableDelete; set { _DisableDelete = value; ApplyOptions(); } }

        [DefaultValue(false)]
        public bool DisableNameEdit { get => _DisableNameEdit; set { _DisableNameEdit = value; ApplyOptions(); } }

        [DefaultValue(false)]
        public bool DisableTypeEdit { get => _DisableTypeEdit; set { _DisableTypeEdit = value; ApplyOptions(); } }

        /// <summary>A new row starts with the value of the row above it.</summary>
        [DefaultValue(false)]
        public bool ReuseValue { get; set; }

        /// <summary>True once the user has changed a property since the properties were shown.</summary>
        public bool Changed { get; private set; }

        /// <summary>Shows the list without letting it be changed.</summary>
        [DefaultValue(false)]
        public bool ReadOnly
        {
            get => _Options.HasFlag(PropertyViewOption.ReadOnly);
            // Sets or clears only the ReadOnly bit of the options, leaving the other flags as they
            // were, then reapplies them to the grid.
            set { _Options = value ? _Options | PropertyViewOption.ReadOnly : _Options & ~PropertyViewOption.ReadOnly; ApplyOptions(); }
        }

        /// <summary>The properties as the grid holds them now (rows without a name are left out).</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PropertyItems Properties
        {
            get
            {
                // Built fresh from the grid's cells on each read, so later edits don't change a
                // list already returned.
                var items = new PropertyItems();
                foreach (DataGridViewRow row in grid.Rows)
                {
                    // The empty row kept for adding is skipped, and so is any row whose trimmed
                    // name is empty, whatever its value.
                    if (row.IsNewRow) continue;
                    var name = Convert.ToString(row.Cells[colName.Index].Value)?.Trim();
                    if (string.IsNullOrEmpty(name)) continue;
                    // Rows loaded by InitializeProperties keep their item in Tag and so keep its
                    // Id; rows the user added carry 0.
                    var id = row.Tag is PropertyItem item ? item.Id : 0;
                    items.Add(new PropertyItem(id, name, GetRowType(row), Convert.ToString(row.Cells[colValue.Index].Value) ?? string.Empty));
                }
                return items;
            }
        }

        #endregion

        #region Methods

        /// <summary>Sets the manager, the types offered and the stock properties.</summary>
        public void Initialize(CommonDialogs manager, IEnumerable<BaseType> types, IEnumerable<PropertyItem> stockProperties = null)
            => Initialize(manager, types, stockProperties, _Options);

        /// <summary>Sets the manager, the types offered, the stock properties and the options.</summary>
        public void Initialize(CommonDialogs manager, IEnumerable<BaseType> types, IEnumerable<PropertyItem> stockProperties, PropertyViewOption options)
        {
            _MngRef = manager;
            // With no types given, every BaseType except None is offered; duplicates are dropped.
            _Types = (types ?? Enum.GetValues(typeof(BaseType)).Cast<BaseType>().Where(t => t != BaseType.None)).Distinct().ToList();
            // The stock list is copied, so later changes to the caller's sequence don't reach the
            // grid.
            _StockProperties = stockProperties?.ToList() ?? new List<PropertyItem>();
            _Options = options;
            // The flags are ORed into the switches, so a switch already on stays on; DisableType
            // also locks the type column for editing.
            _DisableAddNew |= options.HasFlag(PropertyViewOption.DisableAddNew);
            _DisableDelete |= options.HasFlag(PropertyViewOption.DisableDelete);
            _DisableNameEdit |= options.HasFlag(PropertyViewOption.DisableNameEdit);
            _DisableTypeEdit |= options.HasFlag(PropertyViewOption.DisableTypeEdit) || options.HasFlag(PropertyViewOption.DisableType);
            ReuseValue |= options.HasFlag(PropertyViewOption.ReuseValue);
            // The type list is replaced by the offered types; names added earlier for loaded or
            // stock rows are dropped.
            colType.Items.Clear();
            colType.Items.AddRange(_Types.Select(t => t.ToString()).Cast<object>().ToArray());
            ApplyOptions();
        }

        /// <summary>Keeps the lists the meta and quick types are filled from.</summary>
        public void SetTypeLists(IPopulateLists<MetaType> metaTypes, IPopulateLists<QuickType> quickTypes)
        {
            _MetaTypes = metaTypes;
            _QuickTypes = quickTypes;
        }

        /// <summary>Shows the properties, one row each.</summary>
        public void InitializeProperties(PropertyItems properties)
        {
            // While loading, cell and row events neither apply stock properties nor mark the list
            // changed; Changed starts false.
            _Loading = true;
            Changed = false;
            grid.Rows.Clear();
            foreach (var item in properties ?? new PropertyItems())
            {
                var typeName = item.Type.ToString();
                // A type outside the offered list is added to the combo items so the cell can hold
                // its loaded value.
                if (!colType.Items.Contains(typeName)) colType.Items.Add(typeName);
                var index = grid.Rows.Add(item.Name, typeName, item.Value);
                // The item is kept on the row so the Properties getter can return its Id.
                grid.Rows[index].Tag = item;
            }
            _Loading = false;
        }

        /// <summary>
        /// True when every named row has a name of its own (not repeated, case ignored) and, unless
        /// type checks are off, a value its type can read; else tells the user and selects the cell.
        /// </summary>
        public bool ValidateProperties()
        {
            // Commits the cell being edited so its text is checked too.
            grid.EndEdit();
            var names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.IsNewRow) continue;
                var name = Convert.ToString(row.Cells[colName.Index].Value)?.Trim();
                var value = Convert.ToString(row.Cells[colValue.Index].Value);
                if (string.IsNullOrEmpty(name))
                {
                    // A row with neither a name nor a value is ignored; a value without a name
                    // fails.
                    if (string.IsNullOrEmpty(value)) continue;
                    return Invalid(row.Cells[colName.Index], "Each property needs a name.");
                }
                // Names are compared trimmed and ignoring case, so "Size" and " size" count as the
                // same; only the first problem found is reported.
                if (!names.Add(name))
                    return Invalid(row.Cells[colName.Index], "The property \"" + name + "\" is listed more than once.");
                // Empty values are accepted as they are, and so is every value when type checks
                // are off.
                if (_Options.HasFlag(PropertyViewOption.DisableTypeChecks) || string.IsNullOrEmpty(value)) continue;
                var type = GetRowType(row);
                var valueType = type.GetValueType(typeof(string));
                // Only scalar types whose value type is neither string nor object are parsed;
                // other values pass unchecked.
                if (!type.IsScalar() || valueType == typeof(string) || valueType == typeof(object)) continue;
                try
                {
                    // Parses with the current culture and discards the result: for an Int32 value
                    // type, "abc" or "99999999999" throws and fails the row.
                    Convert.ChangeType(value, valueType, CultureInfo.CurrentCulture);
                }
                catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
                {
                    return Invalid(row.Cells[colValue.Index], "The value of \"" + name + "\" is not a valid " + type + ".");
                }
            }
            return true;
        }

        /// <summary>
        /// Warns, moves the current cell to the offending one and focuses the grid; always returns
        /// false so callers can return its result.
        /// </summary>
        private bool Invalid(DataGridViewCell cell, string message)
        {
            TaskDialog.Show(message, TaskDialogIcon.Warning);
            grid.CurrentCell = cell;
            grid.Select();
            return false;
        }

        private BaseType GetRowType(DataGridViewRow row)
        {
            var typeName = Convert.ToString(row.Cells[colType.Index].Value);
            // A type cell that doesn't parse, such as an empty one, falls back to the first
            // offered type, or to String when none are offered.
            return Enum.TryParse(typeName, out BaseType type) ? type : _Types.DefaultIfEmpty(BaseType.String).First();
        }

        private void ApplyOptions()
        {
            var readOnly = _Options.HasFlag(PropertyViewOption.ReadOnly);
            grid.ReadOnly = readOnly;
            // ReadOnly overrides every Disable switch; HideTypeColumn only hides the column and
            // leaves its values in place.
            grid.AllowUserToAddRows = !readOnly && !_DisableAddNew;
            grid.AllowUserToDeleteRows = !readOnly && !_DisableDelete;
            colName.ReadOnly = readOnly || _DisableNameEdit;
            colType.ReadOnly = readOnly || _DisableTypeEdit;
            colType.Visible = !_Options.HasFlag(PropertyViewOption.HideTypeColumn);
        }

        private void RaiseChange()
        {
            // Loader writes and the control's own stock fills are not user changes.
            if (_Loading) return;
            Changed = true;
            OnChange?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region Grid events

        private void grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells (row index -1) are ignored, as are writes made while loading.
            if (_Loading || e.RowIndex < 0) return;
            var row = grid.Rows[e.RowIndex];
            if (e.ColumnIndex == colName.Index)
            {
                // A stock name brings its type, and its value when the row has none yet.
                var name = Convert.ToString(row.Cells[colName.Index].Value)?.Trim();
                // Stock names match ignoring case, and the first match wins. For example, with a
                // stock "Author" of type String and value "none", a row typed "author" with an
                // empty value gets type String and value "none".
                var stock = _StockProperties.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
                if (stock != null)
                {
                    // Set around the row's own writes so the CellValueChanged events they raise
                    // return at once; the single RaiseChange below stands for the whole edit.
                    _Loading = true;
                    var typeName = stock.Type.ToString();
                    if (!colType.Items.Contains(typeName)) colType.Items.Add(typeName);
                    row.Cells[colType.Index].Value = typeName;
                    if (string.IsNullOrEmpty(Convert.ToString(row.Cells[colValue.Index].Value)))
                        row.Cells[colValue.Index].Value = stock.Value;
                    _Loading = false;
                }
            }
            RaiseChange();
        }

        private void grid_DefaultValuesNeeded(object sender, DataGridViewRowEventArgs e)
        {
            // Every new row starts with the first offered type, matching GetRowType's fallback.
            e.Row.Cells[colType.Index].Value = _Types.DefaultIfEmpty(BaseType.String).First().ToString();
            // With ReuseValue, the value is copied from the row directly above; the first row
            // starts empty.
            if (ReuseValue && e.Row.Index > 0)
                e.Row.Cells[colValue.Index].Value = grid.Rows[e.Row.Index - 1].Cells[colValue.Index].Value;
        }

        private void grid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The stock names are offered as the user types a name.
            if (e.Control is TextBox txt)
            {
                // The grid may reuse one TextBox for every text cell, so autocomplete is set up
                // for name cells and switched off below for all others.
                if (grid.CurrentCell.ColumnIndex == colName.Index && _StockProperties.Count > 0)
                {
                    var names = new AutoCompleteStringCollection();
                    names.AddRange(_StockProperties.Select(p => p.Name).ToArray());
                    txt.AutoCompleteCustomSource = names;
                    txt.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    txt.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                }
                else
                {
                    txt.AutoCompleteMode = AutoCompleteMode.None;
                }
            }
        }

        /// <summary>
        /// Without this commit, CellValueChanged would fire only when the user leaves the type
        /// cell.
        /// </summary>
        private void grid_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // A type picked from the list counts at once, not when the cell is left.
            if (grid.CurrentCell?.ColumnIndex == colType.Index && grid.IsCurrentCellDirty)
                grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void grid_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // Also fires when InitializeProperties clears the rows, where _Loading keeps it from
            // counting.
            RaiseChange();
        }

        #endregion

        #region Construction

        public PropertiesView()
        {
            // The fill weights split the width 35/20/45 across name, type and value.
            grid = new DataGridView();
            colName = new DataGridViewTextBoxColumn { Name = "colName", HeaderText = "Name", FillWeight = 35 };
            colType = new DataGridViewComboBoxColumn { Name = "colType", HeaderText = "Type", FillWeight = 20, FlatStyle = FlatStyle.Flat };
            colValue = new DataGridViewTextBoxColumn { Name = "colValue", HeaderText = "Value", FillWeight = 45 };
            ((ISupportInitialize)grid).BeginInit();
            SuspendLayout();
            grid.Dock = DockStyle.Fill;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grid.RowHeadersWidth = 24;
            grid.Columns.AddRange(colName, colType, colValue);
            grid.Name = "grid";
            grid.CellValueChanged += grid_CellValueChanged;
            grid.DefaultValuesNeeded += grid_DefaultValuesNeeded;
            grid.EditingControlShowing += grid_EditingControlShowing;
            grid.CurrentCellDirtyStateChanged += grid_CurrentCellDirtyStateChanged;
            grid.RowsRemoved += grid_RowsRemoved;
            Controls.Add(grid);
            Name = "PropertiesView";
            Size = new System.Drawing.Size(367, 196);
            ((ISupportInitialize)grid).EndInit();
            ResumeLayout(false);
            _Types = Enum.GetValues(typeof(BaseType)).Cast<BaseType>().Where(t => t != BaseType.None).ToList();
            colType.Items.AddRange(_Types.Select(t => t.ToString()).Cast<object>().ToArray());
        }

        #endregion

        #region Fields

        private CommonDialogs _MngRef;
        private List<BaseType> _Types;
        /// <summary>
        /// Empty rather than null, so the name lookups and autocomplete work before Initialize.
        /// </summary>
        private List<PropertyItem> _StockProperties = new List<PropertyItem>();
        private PropertyViewOption _Options;
        private IPopulateLists<MetaType> _MetaTypes;
        private IPopulateLists<QuickType> _QuickTypes;
        private bool _DisableAddNew, _DisableDelete, _DisableNameEdit, _DisableTypeEdit;
        /// <summary>
        /// Set while the control itself writes cells or rows, so events don't take those writes as
        /// user edits.
        /// </summary>
        private bool _Loading;

        internal readonly DataGridView grid;
        private readonly DataGridViewTextBoxColumn colName;
        private readonly DataGridViewComboBoxColumn colType;
        private readonly DataGridViewTextBoxColumn colValue;

        #endregion
    }
}
