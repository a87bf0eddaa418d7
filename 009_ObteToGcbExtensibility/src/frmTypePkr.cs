/*
 * Shows a modal picker that lists either calendar types or units from a GcbManager, or one of the
 * manager's quick lists, and returns the user's choice. MetaType mode is checked first in every
 * handler, so it takes precedence over QuickType mode. Load sets the title and description and
 * restores the window state. Shown fills the list and then restores the list's saved state.
 * Selection changes and OK both go through an optional client callback, which can veto or take
 * over the choice. OK and FormClosing save state under keys built from an "M" or "Q" prefix.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ixbetia.WinACL;
using Ixbetia.WinAGL;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Resources;
using ObteTo.Gcb.API;

namespace ObteTo.Gcb.Extensibility
{
    class frmTypePkr : Form
    {
        readonly GcbManager _MngRef;
        /// <summary>
        /// Taken once from the manager at construction and may be null, so each use checks for null
        /// first.
        /// </summary>
        readonly DialogActionEventHandler _Callback;
        readonly MetaType _MetaType;
        readonly QuickType _QuickType;
        /// <summary>
        /// Narrows the list. For calendar types it is a CalendarBaseType or a number, for units a
        /// UnitDimension or a defined number, and for quick lists it is passed to EnumList
        /// unchanged.
        /// </summary>
        readonly object _Filter;

        #region DataMembers (public) Infrastructure
        IContainer components;
        internal ColumnHeader ColumnHeader1;
        internal Label lblDesc;
        internal Button btnCancel;
        internal Button btnOK;
        internal ListView lvSelect;
        #endregion

        #region constructors
        /// <summary>
        /// Initializes the designer controls before the fields are stored, so no handler can run
        /// before they are set.
        /// </summary>
        public frmTypePkr(GcbManager manager, MetaType type, object filter)
        {
            InitializeComponent();
            _MngRef = manager;
            _Callback = manager.AcquireCallback();
            _MetaType = type;
            _Filter = filter;
        }
        /// <summary>
        /// Chains with MetaType.None, so every MetaType branch is skipped for a QuickType
        /// dialog and only the QuickType paths run.
        /// </summary>
        public frmTypePkr(GcbManager manager, QuickType type, object filter)
            : this(manager, MetaType.None, filter)
        {
            _QuickType = type;
        }
        #endregion

        #region event handlers

        /// <summary>
        /// Needs exactly one selected item, because the list is single-select and OK is enabled
        /// only when there is a selection.
        /// </summary>
        void btnOK_Click(object sender, EventArgs e)
        {
            if (_MetaType != MetaType.None)
            {
                if (_Callback != null)
                {
                    // inform the client of the selection event
                    DialogActionEventArgs e1 = new DialogActionEventArgs(DialogAction.ControlSelect, 
                        lvSelect.SelectedItems[0].Tag, _MetaType);
                    // Cancel keeps the dialog open and saves nothing. Handled closes it with
                    // DialogResult.None and skips the manager update and the list-state save,
                    // though FormClosing still saves the window state.
                    _Callback(this, e1);
                    if (e1.Cancel == true) return;
                    // client wants to handle the callback processing by itself
                    if (e1.Handled == true) { DialogResult = DialogResult.None; Close(); return; }
                }

                // take the appropriate selection action
                switch (_MetaType)
                {
                    case MetaType.CalendarTypes:
                        // The Tag holds the CalendarType object that PopulateTypes attached to the
                        // item, so the manager receives that object itself.
                        _MngRef.SelCalendarType = ((CalendarType)lvSelect.SelectedItems[0].Tag);
                        break;
                    case MetaType.Units:
                        _MngRef.SelUnit = ((Unit)lvSelect.SelectedItems[0].Tag);
                        break;
                }

                // The list-state key includes the enum's numeric value, so each MetaType keeps its
                // own layout. For example, a value of 2 gives the suffix "M2".
                SettingsManager.SaveState(lvSelect.GetStateKey("M" + ((int)_MetaType).ToString()), lvSelect);
            }
            else if (_QuickType != QuickType.None)
            {
                if (_Callback != null)
                {
                    // inform the client of the selection event
                    DialogActionEventArgs e1 = new DialogActionEventArgs(DialogAction.ControlSelect,
                        lvSelect.SelectedItems[0].Tag, _QuickType);
                    _Callback(this, e1);
                    if (e1.Cancel == true) return;
                    // client wants to handle the callback processing by itself
                    if (e1.Handled == true) { DialogResult = DialogResult.None; Close(); return; }
                }

                // Quick lists set no manager property here, so the callback is the only place the
                // selection is passed on.
                SettingsManager.SaveState(lvSelect.GetStateKey("Q" + ((int)_QuickType).ToString()), lvSelect);
            }

            // Reached after either branch completes without the callback cancelling or handling
            // the choice.
            DialogResult = DialogResult.OK; Close();
        }

        void lvSelect_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Goes through the enabled check, so a double-click is subject to the same validation
            // as the OK button.
            if (btnOK.Enabled) btnOK.PerformClick();
        }

        void lvSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With a callback and a single selection, the client decides whether OK is allowed.
            // When the selection is cleared, control falls through and OK is disabled.
            if (_Callback != null && lvSelect.SelectedItems.Count == 1)
            {
                // let the client validate the current selection
                DialogActionEventArgs e1 = new DialogActionEventArgs(DialogAction.SelectionChange,
                    lvSelect.SelectedItems[0].Tag, _MetaType);
                _Callback(this, e1);
                btnOK.Enabled = (e1.Cancel == false);
                return;
            }

            btnOK.Enabled = (lvSelect.SelectedItems.Count == 1);
        }

        void frmTypePkr_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyPreview is set, so F5 reaches the form even while the list has focus. Passing
            // reload=true makes the manager reset its cached data before the list is refilled.
            if (e.KeyCode != Keys.F5) return;

            if (_MetaType != MetaType.None) { PopulateTypes(true); return; }
            if (_QuickType != QuickType.None) PopulateQuickTypes(true);
        }

        void frmTypePkr_Resize(object sender, EventArgs e)
        {
            // Reapplies the full-row-select extended style after each resize.
            lvSelect.SetExtendedFlags(ListViewStyle.LVSTYLE_FULLROWSELECT, null, null);
        }

        void frmTypePkr_Shown(object sender, EventArgs e)
        {
            // Pumps pending messages so the form paints before the wait-cursor population runs.
            Application.DoEvents();

            if (_MetaType != MetaType.None)
            {
                PopulateTypes(false);
                // The list state is restored only after the items exist, so it is applied to a
                // filled list.
                SettingsManager.RestoreState(lvSelect.GetStateKey("M" + ((int)_MetaType).ToString()), lvSelect);
                return;
            }

            if (_QuickType != QuickType.None)
            {
                PopulateQuickTypes(false);
                SettingsManager.RestoreState(lvSelect.GetStateKey("Q" + ((int)_QuickType).ToString()), lvSelect);
            }
        }

        void frmTypePkr_Load(object sender, EventArgs e)
        {
            SuspendLayout();

            SettingsManager.ApplyTheme(this);
            lvSelect.SmallImageList = ResourceManager.SmallImageList;

            if (_MetaType != MetaType.None)
            {
                switch (_MetaType)
                {
                    case MetaType.CalendarTypes:
                        Text = "Calendar Types";
                        // Resource string 131 is formatted with a noun for the current type.
                        lblDesc.Text = ResModule.LoadResString(131, new object[] { "calendar type" });
                        break;
                    case MetaType.Units:
                        Text = "Unit Types";
                        lblDesc.Text = ResModule.LoadResString(131, new object[] { "unit type" });
                        break;
                }

                // The window-state key is just "M" or "Q", so every MetaType shares one window
                // layout, while the list state is kept per type.
                SettingsManager.RestoreState(this.GetStateKey("M"), (Form)this);
            }
            else if (_QuickType != QuickType.None)
            {
                if (_QuickType == QuickType.Categories)
                {
                    Text = "Categories";
                    lblDesc.Text = ResModule.LoadResString(131, new object[] { "category" });
                }

                SettingsManager.RestoreState(this.GetStateKey("Q"), (Form)this);
            }

            // A non-empty manager Description replaces the per-type text set above.
            if (string.IsNullOrEmpty(_MngRef.Description) == false) lblDesc.Text = _MngRef.Description;

            ResumeLayout();
        }

        void frmTypePkr_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close path, including Cancel and a Handled callback, so the window
            // state is always written for the active mode.
            if (_MetaType != MetaType.None)
            {
                SettingsManager.SaveState(this.GetStateKey("M"), (Form)this);
                return;
            }

            if (_QuickType != QuickType.None)
                SettingsManager.SaveState(this.GetStateKey("Q"), (Form)this);
        }

        void frmTypePkr_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Returns activation to the owner after the modal dialog goes away.
            Owner?.Activate();
        }
        #endregion

        #region form class methods
        /// <summary>
        /// Remembers the selected item's text, rebuilds the list, then reselects the first item
        /// whose text begins with the remembered text.
        /// </summary>
        void PopulateQuickTypes(bool reload)
        {
            Application.DoEvents();

            using (new WaitCursor())
            {
                string selection = null;

                // Clears the manager's cached quick list so that EnumList returns fresh entries.
                if (reload) _MngRef.ResetQuickLists(_QuickType);

                if (lvSelect.SelectedItems.Count > 0) selection = lvSelect.SelectedItems[0].Text;
                lvSelect.Items.Clear();
                // The manager's quick list for the type, each entry tagged as the name and id pair.
                lvSelect.Items.AddRange(((IPopulateLists<QuickType>)_MngRef).EnumList(_QuickType, _Filter).Select(p => lvSelect.CreateItem(null, p.Key, null, new ItemData(p.Key, p.Value))).ToArray());

                if (selection != null)
                {
                    ListViewItem item = lvSelect.FindItemWithText(selection);
                    if (item != null)
                    {
                        item.Selected = true; item.EnsureVisible();
                    }
                }

                // If nothing is reselected, OK stays disabled until the user picks an item.
                btnOK.Enabled = (lvSelect.SelectedItems.Count > 0);
                lvSelect.SetExtendedFlags(ListViewStyle.LVSTYLE_FULLROWSELECT, null, null);
            }
        }
        void PopulateTypes(bool reload)
        {
            Application.DoEvents();

            using (new WaitCursor())
            {
                // The 200 sets only the starting capacity; larger lists still grow normally.
                List<ListViewItem> items = new List<ListViewItem>(200);
                string selection = null;

                if (reload) _MngRef.ResetTypes(_MetaType);

                if (lvSelect.SelectedItems.Count > 0) selection = lvSelect.SelectedItems[0].Text;
                lvSelect.Items.Clear();

                switch (_MetaType)
                {
                    case MetaType.CalendarTypes:
                        // When the filter is null, or is neither a CalendarBaseType nor numeric,
                        // every calendar type is listed. Otherwise the filter is unboxed as a
                        // CalendarBaseType.
                        if ((_Filter == null) || ((_Filter is CalendarBaseType) == false
                            && (Information.IsNumeric(_Filter) == false)))
                        {
                            items.AddRange(_MngRef.CalendarTypes.Select(ct => lvSelect.CreateItem(null,
                                ct.Name, "1134", ct)));
                            break;
                        }

                        CalendarBaseType bt = (CalendarBaseType)_Filter;

                        // CalendarBaseType.None as the filter lists every calendar type.
                        if (bt == CalendarBaseType.None)
                            items.AddRange(_MngRef.CalendarTypes.Select(ct =>
                                lvSelect.CreateItem(null, ct.Name, "1134", ct)));
                        else
                            items.AddRange(_MngRef.CalendarTypes.Where(ct => ct.BaseType == bt).Select(ct =>
                                lvSelect.CreateItem(null, ct.Name, "1134", ct)));
                        break;

                    case MetaType.Units:
                        // A UnitDimension filter compares dimensions directly. A numeric filter
                        // compares integer values only when the number is a defined UnitDimension.
                        // Any other filter leaves the units unfiltered.
                        IEnumerable<Unit> units = _MngRef.Units;
                        if (_Filter != null)
                        {
                            if (_Filter is UnitDimension)
                                units = units.Where(p => p.Dimension == (UnitDimension)_Filter);
                            else if (Information.IsNumeric(_Filter) == true && Enum.IsDefined(typeof(UnitDimension), (int)_Filter) == true)
                                units = units.Where(p => (int)p.Dimension == (int)_Filter);
                        }
                        items.AddRange(units.Select(unit => lvSelect.CreateItem(null, unit.DisplayName, "1116", unit)));
                        break;
                }

                // Added in one AddRange call after the switch, so each type's items are inserted
                // together.
                lvSelect.Items.AddRange(items.ToArray());

                if (selection != null)
                {
                    ListViewItem item = lvSelect.FindItemWithText(selection);
                    if (item != null) { item.Selected = true; item.EnsureVisible(); }
                }

                btnOK.Enabled = (lvSelect.SelectedItems.Count > 0);
                lvSelect.SetExtendedFlags(ListViewStyle.LVSTYLE_FULLROWSELECT, null, null);
            }
        }
        #endregion

        #region designer
        protected override void Dispose(bool disposing)
        {
            try
            {
                // The components container is disposed only when disposing explicitly. The base
                // cleanup runs in finally, even if that disposal throws.
                if (disposing && components != null) components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// OK starts disabled, so a selection is needed first. AcceptButton and CancelButton map
        /// Enter and Escape. Cancel closes through its DialogResult without calling btnOK_Click.
        /// The single 295-pixel column has its header hidden.
        /// </summary>
        void InitializeComponent()
        {
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.lvSelect = new ListView();
            this.ColumnHeader1 = new ColumnHeader();
            this.lblDesc = new Label();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(231, 269);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(80, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.Enabled = false;
            this.btnOK.Location = new Point(145, 269);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(80, 24);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // lvSelect
            // 
            this.lvSelect.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lvSelect.Columns.AddRange(new ColumnHeader[] { this.ColumnHeader1 });
            this.lvSelect.FullRowSelect = true;
            this.lvSelect.HeaderStyle = ColumnHeaderStyle.None;
            this.lvSelect.HideSelection = false;
            this.lvSelect.Location = new Point(11, 55);
            this.lvSelect.MultiSelect = false;
            this.lvSelect.Name = "lvSelect";
            this.lvSelect.Size = new Size(300, 208);
            this.lvSelect.TabIndex = 0;
            this.lvSelect.UseCompatibleStateImageBehavior = false;
            this.lvSelect.View = View.Details;
            this.lvSelect.SelectedIndexChanged += new EventHandler(this.lvSelect_SelectedIndexChanged);
            this.lvSelect.MouseDoubleClick += new MouseEventHandler(this.lvSelect_MouseDoubleClick);
            // 
            // ColumnHeader1
            // 
            this.ColumnHeader1.Text = "";
            this.ColumnHeader1.Width = 295;
            // 
            // lblDesc
            // 
            this.lblDesc.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDesc.Location = new Point(8, 8);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new Size(303, 39);
            this.lblDesc.TabIndex = 3;
            this.lblDesc.Text = "desc...";
            // 
            // frmTypePkr
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(322, 303);
            this.Controls.Add(this.lblDesc);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lvSelect);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(338, 342);
            this.Name = "frmTypePkr";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Select Type";
            this.FormClosing += new FormClosingEventHandler(this.frmTypePkr_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.frmTypePkr_FormClosed);
            this.Load += new EventHandler(this.frmTypePkr_Load);
            this.Shown += new EventHandler(this.frmTypePkr_Shown);
            this.KeyUp += new KeyEventHandler(this.frmTypePkr_KeyUp);
            this.Resize += new EventHandler(this.frmTypePkr_Resize);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
