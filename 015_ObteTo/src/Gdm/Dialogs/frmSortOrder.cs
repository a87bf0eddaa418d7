/*
 * Lets the user reorder the columns of a sort order and set each one to ascending, descending or
 * off, then hands the result to the manager that opened the dialog. The report holds one row per
 * SortColumn, with that SortColumn object in the row's Tag. Direction changes and Reset All write
 * straight into those objects, while moves and drags only change row positions. LoadSortOrder
 * rebuilds the rows from _SortOrder, and rptOrder_SelectionChanged recomputes which buttons are
 * usable; most handlers end by calling one or both. On OK the rows are read back in display order
 * into a new SortColumns, which goes to the manager's callback first and is published to
 * SelSortOrder only if the callback neither cancels nor handles it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using AxXtremeReportControl;
using Ixbetia.WinACL;
using XtremeCommandBars;
using XtremeReportControl;

namespace ObteTo.Gdm.Dialogs
{
    internal class frmSortOrder : Form
    {
        #region "Constructors and Finalizers"

        /// <summary>
        /// Null arguments become empty SortColumns. Otherwise the dialog keeps the results of
        /// Clone() rather than the passed references, and Restore Defaults can later replace
        /// _SortOrder as a whole.
        /// </summary>
        public frmSortOrder(CommonDialogs manager, SortColumns sortOrder, SortColumns defaultOrder)
        {
            InitializeComponent();

            _MngRef = manager;
            _Callback = manager.AcquireCallback();
            _SortOrder = sortOrder == null ? new SortColumns() : sortOrder.Clone();
            _DefaultOrder = defaultOrder == null ? new SortColumns() : defaultOrder.Clone();
        }
        #endregion

        #region "Protected Methods"

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if ((components != null))
                    {
                        components.Dispose();
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        #endregion

        #region "Private Methods"

        /// <summary>
        /// Reads each row's Tag in the current display order, so moves and drags decide the
        /// sequence of selOrder, while Enabled and Ascending come from the SortColumn objects
        /// edited in place. With a callback, Cancel keeps the dialog open with nothing published,
        /// and Handled closes it with DialogResult.None and also skips SelSortOrder.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            SortColumns selOrder = new SortColumns { Capacity = _SortOrder.Count };

            // update the new sort order
            foreach (ReportRecord record in rptOrder.Records)
            {
                selOrder.Add((SortColumn)record.Tag);
            }  // done

            // check for callback
            if (_Callback != null)
            {
                var eventArgs = new DialogActionEventArgs(DialogAction.Ok, selOrder);
                _Callback(this, eventArgs);
                if (eventArgs.Cancel)
                {
                    return;
                }
                if (eventArgs.Handled)
                {
                    DialogResult = DialogResult.None;
                    Close();
                    return;
                }
            }

            // publish new sort order
            _MngRef.SelSortOrder = selOrder;

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Shared Click handler for Restore Defaults and Reset All, told apart by sender. Restore
        /// swaps in a fresh clone of the defaults and rebuilds every row. Reset keeps the rows and
        /// their order but sets each SortColumn to ascending and disabled and blanks its order
        /// icon, so the next toggle on that row gives ascending.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            if (sender.Equals(btnRestore))
            {
                // fetch the default order and populate report
                _SortOrder = _DefaultOrder.Clone();
                LoadSortOrder();
            }
            else if (sender.Equals(btnReset))
            {
                // reset all columns
                foreach (ReportRecord record in rptOrder.Records)
                {
                    SortColumn column = (SortColumn)record.Tag;
                    column.Ascending = true;
                    column.Enabled = false;
                    record[2].Icon = 0;
                }
                rptOrder.Populate();
            }
            btnOK.Enabled = true;
        }

        /// <summary>
        /// Shared by btnUp and btnDown: the target is the index just above or below the focused
        /// row. It relies on rptOrder_SelectionChanged, the only place that enables these buttons,
        /// to allow a move only when that neighbour exists. For example, with three rows and focus
        /// on index 2 only Up is enabled, giving destIndex 1.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            // The focused record is first put into a separate collection from CreateRecords, and
            // rowRecords[0] is what gets reinserted after RemoveAt, so the same record object
            // moves rather than being rebuilt.
            ReportRecords rowRecords = rptOrder.CreateRecords();

            // determine the new index
            int sourceIndex = rptOrder.FocusedRow.Index;
            int destIndex = sender.Equals(btnUp) ? sourceIndex - 1 : sourceIndex + 1;

            // move the record
            rowRecords.InsertAt(0, rptOrder.FocusedRow.Record);
            ReportRecords rptRecords = rptOrder.Records;
            rptRecords.RemoveAt(sourceIndex);
            rptRecords.InsertAt(destIndex, rowRecords[0]);

            // repopulate and focus
            rptOrder.FocusedRow = rptOrder.Rows.FindRow(rowRecords[0]);
            rptOrder.FocusedRow.Selected = true;
            rptOrder.Populate();
            // Called directly so that Up/Down enablement is recomputed for the row's new index.
            rptOrder_SelectionChanged(rptOrder, EventArgs.Empty);

            // update controls
            btnOK.Enabled = true;
        }

        /// <summary>
        /// Applies a direction to the focused row's SortColumn and order icon, and does nothing
        /// when no row is focused. The default -1 picks the next state and calls itself once with
        /// that id. Any explicit value other than SortAsc or SortDesc, including 0 from Delete and
        /// CmdIds.Clear from the popup, turns the column off. The icon index reuses the command id,
        /// matching what LoadSortOrder assigns.
        /// </summary>
        private void UpdateOrder(int order = -1)
        {
            if (rptOrder.FocusedRow == null)
            {
                return;
            }

            // get the order
            ReportRecord record = rptOrder.FocusedRow.Record;
            SortColumn column = (SortColumn)record.Tag;

            if (order < 0)
            {
                // toggle: ascending -> descending -> none -> ascending
                if (column.Enabled)
                    UpdateOrder(column.Ascending ? CmdIds.SortDesc : 0);
                else
                    UpdateOrder(CmdIds.SortAsc);
            }
            else
            {
                switch (order)
                {
                    case CmdIds.SortAsc:
                        column.Ascending = true;
                        column.Enabled = true;
                        record[2].Icon = CmdIds.SortAsc;
                        break;
                    case CmdIds.SortDesc:
                        column.Descending = true;
                        column.Enabled = true;
                        record[2].Icon = CmdIds.SortDesc;
                        break;
                    default:
                        column.Enabled = false;
                        record[2].Icon = 0;
                        break;
                }
            }

            // recalculate changes
            rptOrder.Populate();
            btnOK.Enabled = true;
        }

        /// <summary>
        /// Rebuilds all rows from _SortOrder, one per SortColumn, with the SortColumn itself in Tag
        /// so that later edits and btnOK_Click work on it directly.
        /// </summary>
        private void LoadSortOrder()
        {
            // first clear the report
            rptOrder.Records.DeleteAll();

            // check if we have order specified
            if (_SortOrder.Count > 0)
            {
                foreach (SortColumn column in _SortOrder)
                {
                    ReportRecord newRecord = rptOrder.Records.Add();
                    newRecord.AddItem(string.Empty).Icon = gdmXrcImage.uimgRptTrue;
                    // Shows the alias when it has non-blank text and otherwise the name, trimmed
                    // in both cases; for example, an alias of "  " falls back to the name.
                    newRecord.AddItem(Strings.Trim(!string.IsNullOrEmpty(Strings.Trim(column.AliasName)) ? column.AliasName : column.Name));
                    // The order icon is the SortAsc or SortDesc id for enabled columns and 0 for
                    // disabled ones, the same values UpdateOrder writes.
                    newRecord.AddItem(string.Empty).Icon = column.Enabled ? column.Ascending ? CmdIds.SortAsc : CmdIds.SortDesc : 0;
                    newRecord.Tag = column;
                }

                // repopulate
                rptOrder.Populate();
            }

            // clear any selection
            rptOrder.SelectedRows.DeleteAll();
            // The selection is cleared after every rebuild, and SelectionChanged is called
            // directly so that Order, Up and Down become disabled to match.
            rptOrder_SelectionChanged(rptOrder, EventArgs.Empty);
        }
        #endregion

        #region "Events"

        #region "Form Events"

        private void frmSortOrder_Load(object sender, EventArgs e)
        {
            SuspendLayout();

            // format form background color
            SettingsManager.ApplyTheme(this);

            btnUp.Image = GlobalResources.LoadGlbResImage(gdmXrcImage.uimgGridMoveUp, ImageSize.Image16);
            btnDown.Image = GlobalResources.LoadGlbResImage(gdmXrcImage.uimgGridMoveDown, ImageSize.Image16);

            // Pads the text so it sits left of the right-aligned sort image; btnOrder_MouseUp
            // treats the rightmost 18 pixels, where that image sits, as the drop-down area.
            btnOrder.Text = "Order" + Strings.Space(4);
            btnOrder.Image = GlobalResources.LoadGlbResImage(gdmXrcImage.uimgSymbolSort, ImageSize.Image16);
            btnOrder.ImageAlign = ContentAlignment.MiddleRight;

            _ToolTip = new ToolTip();
            _ToolTip.SetToolTip(btnUp, "Move Up (Shift+Up)");
            _ToolTip.SetToolTip(btnDown, "Move Down (Shift+Down)");

            // set report options
            rptOrder.AllowColumnResize = false;
            rptOrder.AllowColumnRemove = false;
            rptOrder.AllowColumnReorder = false;
            rptOrder.AllowColumnSort = false;
            rptOrder.AllowEdit = true;
            rptOrder.EditOnClick = true;
            rptOrder.FocusSubItems = false;
            rptOrder.MultipleSelection = false;
            rptOrder.ShowRowFocus = false;
            // Rows can be dragged to new positions within the list, and such a drop only triggers
            // rptOrder_RecordsDropped.
            rptOrder.EnableDragDrop("gdm.dialogs.sortorder", XTPReportDragDrop.xtpReportAllowDrop | XTPReportDragDrop.xtpReportAllowDragMove);

            // setup the image list
            rptOrder.Icons = ResourceManager.ReportIcons;

            rptOrder.Columns.Add(0, "Icon", (int)gdmXrcImage.uimgLockedRow, "Icon", ReportColumnOption.None);
            rptOrder.Columns.Add(1, "Column", 150, ReportColumnOption.AutoSize);
            // Column indices 0 to 2 line up with the three items LoadSortOrder adds to each row
            // and with the record[2] index used when order icons change.
            rptOrder.Columns.Add(2, "Order", 150, ReportColumnOption.xtpColumnDropDown);

            // set controls state
            btnRestore.Enabled = _DefaultOrder.Count > 0;
            btnReset.Enabled = _SortOrder.Count > 0;
            rptOrder.Enabled = _SortOrder.Count > 0;


            ResumeLayout();

            // load the sort order
            LoadSortOrder();
        }

        private void frmSortOrder_FormClosed(object sender, FormClosedEventArgs e)
        {
            Owner?.Activate();
        }

        private ToolTip _ToolTip = new ToolTip();
        private void frmSortOrder_FormClosing(object sender, FormClosingEventArgs e)
        {
            _ToolTip.Dispose();
        }

        #endregion

        #region "Report Control"
        /// <summary>
        /// The manager that opened the dialog supplies the callback and the shared popup, and
        /// receives SelSortOrder on OK.
        /// </summary>
        private readonly CommonDialogs _MngRef;
        /// <summary>
        /// May be null, in which case OK publishes directly.
        /// </summary>
        private readonly DialogActionEventHandler _Callback;
        private readonly SortColumns _DefaultOrder;
        /// <summary>
        /// Not readonly because Restore Defaults replaces it; its elements are the objects stored
        /// in the rows' Tag.
        /// </summary>
        private SortColumns _SortOrder;

        /// <summary>
        /// Order needs a selected row. Up and Down also need more than one column and a focused
        /// row, and each is limited by the row index. _SortOrder.Count serves as the row count
        /// because LoadSortOrder makes one row per column. For example, three rows with focus on
        /// index 0 enables Down only.
        /// </summary>
        private void rptOrder_SelectionChanged(object sender, EventArgs e)
        {
            if (rptOrder.SelectedRows.Count > 0)
            {
                btnOrder.Enabled = true;
                if (_SortOrder.Count > 1 && rptOrder.FocusedRow != null)
                {
                    btnDown.Enabled = rptOrder.FocusedRow.Index < _SortOrder.Count - 1;
                    btnUp.Enabled = rptOrder.FocusedRow.Index > 0;
                } else
                {
                    btnUp.Enabled = false;
                    btnDown.Enabled = false;
                }
            }
            else
            {
                btnOrder.Enabled = false;
                btnUp.Enabled = false;
                btnDown.Enabled = false;
            }
        }

        /// <summary>
        /// A double-click cycles the focused row through ascending, descending and off.
        /// </summary>
        private void rptOrder_RowDblClick(object sender, _DReportControlEvents_RowDblClickEvent e)
        {
            UpdateOrder();
        }

        /// <summary>
        /// Row order is read back in btnOK_Click, so a drop just marks the dialog as changed by
        /// enabling OK.
        /// </summary>
        private void rptOrder_RecordsDropped(object sender, _DReportControlEvents_RecordsDroppedEvent e)
        {
            // update controls
            btnOK.Enabled = true;
        }

        #region "Button Order"

        /// <summary>
        /// A left click on the rightmost 18 pixels opens a three-item popup built in the manager's
        /// shared CmdPopup, which is cleared before and after use. A click anywhere else cycles the
        /// direction like a double-click.
        /// </summary>
        private void btnOrder_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return; // only left clicks
            if (e.Location.X > btnOrder.Width - 18)
            {
                // show popup
                CommandBar popup = _MngRef.CmdPopup;
                popup.Clear();
                popup.AddEx(XTPControlType.xtpControlButton, CmdIds.SortAsc, "Ascending");
                popup.AddEx(XTPControlType.xtpControlButton, CmdIds.SortDesc, "Descending");
                popup.AddEx(XTPControlType.xtpControlButton, CmdIds.Clear, "None");
                var pt = PointToScreen(new Point(btnOrder.Left, btnOrder.Bottom));
                // The popup returns 0 when dismissed, which leaves the order as it is. "None" has
                // its own id, which UpdateOrder treats as clear.
                var order = popup.ShowPopup(XTPTrackPopupFlags.xtpTrackPopupReturnSelected, pt.X, pt.Y);
                if (order != 0) UpdateOrder(order);
                popup.Clear();
            }
            else
            {
                // update next item
                UpdateOrder();
            }
        }
        #endregion

        #region "Button Up/Down"
        /// <summary>
        /// Insert cycles the focused row and Delete turns it off. Shift+Up/Down go through
        /// PerformClick, which does nothing on a disabled button, so the same bounds as the buttons
        /// apply. Each key acted on cancels the event, and other keys pass through.
        /// </summary>
        private void rptOrder_PreviewKeyDownEvent(object sender, _DReportControlEvents_PreviewKeyDownEvent e)
        {
            Keys keyData = e.GetKeyCode();
            switch (keyData)
            {
                case Keys.Insert:
                    UpdateOrder();
                    e.cancel = true;
                    break;
                case Keys.Delete:
                    UpdateOrder(0);
                    e.cancel = true;
                    break;
                default:
                    if (e.IsShiftPressed())
                    { // shift key pressed...
                        switch (e.GetKeyCode())
                        {
                            case Keys.Up:
                                btnUp.PerformClick();
                                e.cancel = true;
                                break;
                            case Keys.Down:
                                btnDown.PerformClick();
                                e.cancel = true;
                                break;
                        }
                    }
                    break;
            }
        }

        #endregion

        private void rptOrder_KeyDownEvent(object sender, _DReportControlEvents_KeyDownEvent e)
        {
            rptOrder.SelectRow(e.GetKeyData());
        }
        #endregion

        #endregion

        #region "Windows Form Designer generated code"

        private System.ComponentModel.IContainer components;
        internal AxReportControl rptOrder;
        internal Button btnRestore;
        internal Button btnReset;
        internal Button btnUp;
        internal Button btnDown;
        internal Button btnCancel;
        internal Button btnOK;
        internal Button btnOrder;

        /// <summary>
        /// Restore and Reset share btnReset_Click, and Up and Down share btnUp_Click; the handlers
        /// tell them apart by sender. OK and the tool buttons start disabled, and Cancel closes
        /// through its DialogResult and the form's CancelButton without any handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSortOrder));
            this.rptOrder = new AxReportControl();
            this.btnRestore = new Button();
            this.btnReset = new Button();
            this.btnUp = new Button();
            this.btnDown = new Button();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.btnOrder = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.rptOrder)).BeginInit();
            this.SuspendLayout();
            //
            // rptOrder
            //
            this.rptOrder.Location = new Point(8, 38);
            this.rptOrder.Name = "rptOrder";
            this.rptOrder.OcxState = ((AxHost.State)(resources.GetObject("rptOrder.OcxState")));
            this.rptOrder.Size = new Size(474, 238);
            this.rptOrder.TabIndex = 0;
            this.rptOrder.RowDblClick += new _DReportControlEvents_RowDblClickEventHandler(this.rptOrder_RowDblClick);
            this.rptOrder.SelectionChanged += new EventHandler(this.rptOrder_SelectionChanged);
            this.rptOrder.KeyDownEvent += new _DReportControlEvents_KeyDownEventHandler(this.rptOrder_KeyDownEvent);
            this.rptOrder.PreviewKeyDownEvent += new _DReportControlEvents_PreviewKeyDownEventHandler(this.rptOrder_PreviewKeyDownEvent);
            this.rptOrder.RecordsDropped += new _DReportControlEvents_RecordsDroppedEventHandler(this.rptOrder_RecordsDropped);
            //
            // btnRestore
            //
            this.btnRestore.Enabled = false;
            this.btnRestore.Location = new Point(8, 8);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new Size(110, 24);
            this.btnRestore.TabIndex = 6;
            this.btnRestore.Text = "Restore Defaults";
            this.btnRestore.UseVisualStyleBackColor = true;
            this.btnRestore.Click += new EventHandler(this.btnReset_Click);
            //
            // btnReset
            //
            this.btnReset.Enabled = false;
            this.btnReset.Location = new Point(124, 8);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new Size(80, 24);
            this.btnReset.TabIndex = 7;
            this.btnReset.Text = "Reset All";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new EventHandler(this.btnReset_Click);
            //
            // btnUp
            //
            this.btnUp.Enabled = false;
            this.btnUp.Location = new Point(432, 8);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new Size(24, 24);
            this.btnUp.TabIndex = 2;
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new EventHandler(this.btnUp_Click);
            //
            // btnDown
            //
            this.btnDown.Enabled = false;
            this.btnDown.Location = new Point(458, 8);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new Size(24, 24);
            this.btnDown.TabIndex = 3;
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new EventHandler(this.btnUp_Click);
            //
            // btnCancel
            //
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(402, 282);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(80, 24);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            //
            // btnOK
            //
            this.btnOK.Enabled = false;
            this.btnOK.Location = new Point(316, 282);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(80, 24);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            //
            // btnOrder
            //
            this.btnOrder.Enabled = false;
            this.btnOrder.Location = new Point(346, 8);
            this.btnOrder.Name = "btnOrder";
            this.btnOrder.Size = new Size(80, 24);
            this.btnOrder.TabIndex = 1;
            this.btnOrder.Text = "Order";
            this.btnOrder.UseVisualStyleBackColor = true;
            this.btnOrder.MouseUp += new MouseEventHandler(this.btnOrder_MouseUp);
            //
            // frmSortOrder
            //
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(490, 313);
            this.Controls.Add(this.rptOrder);
            this.Controls.Add(this.btnOrder);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnRestore);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSortOrder";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Sort Order";
            this.FormClosing += new FormClosingEventHandler(this.frmSortOrder_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.frmSortOrder_FormClosed);
            this.Load += new EventHandler(this.frmSortOrder_Load);
            ((System.ComponentModel.ISupportInitialize)(this.rptOrder)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
