/*
 * Hosts the search options panel, which has two views. The standard view edits criteria in a
 * property grid. The advanced view builds a query from a column tree, condition and operator
 * lists, an expression box and a fragment list. The constructor creates the controls, applies
 * themes and images, and sets the search kind to Entity before laying out. SetViewMode chooses the
 * visible panel from _Advanced and _Kind, and moves the shared browse panel into that panel for
 * auditing searches. Types and Dialogs read through the host stored by Initialize. The audit
 * methods copy criteria between the view's controls and an AuditSearchCriteria.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using AxXtremePropertyGrid;
using XtremePropertyGrid;

using Ixbetia.WinAGL;
using Ixbetia.WinAPI;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;

namespace ObteTo.Gdm.Extensibility
{
    public partial class SearchOptions : UserControl, IAppExt
    {
        public SearchOptions()
        {
            this.InitializeComponent();
            this.InitializeControls();
            // SetViewMode reads _Kind, so the kind must be assigned before the layout call below.
            this._Kind = SearchKind.Entity;
            this.SetViewMode();
        }

        #region IAppExt

        ObteTo.Gdm.Types.TypesManager IAppExt.Types { get { return Types; } }

        protected ObteTo.Gdm.Types.TypesManager Types
        {
            get { return _IdeApp.Types; }
        }

        CommonDialogs IApp.Dialogs { get { return Dialogs; } }

        DialogsManager IAppExt.Dialogs { get { return Dialogs; } }

        protected DialogsManager Dialogs
        {
            get { return _IdeApp.Dialogs; }
        }

        public bool Initialized
        {
            get { return _Initialized; }
        }

        /// <summary>
        /// Only the first call with a non-null host takes effect. Later calls, and calls with null,
        /// return without changing the stored host.
        /// </summary>
        public void Initialize(IdeAppExt ideApp)
        {
            if (_Initialized || ideApp == null)
            {
                return;
            }

            _IdeApp = ideApp;
            _Initialized = true;
        }

        #endregion

        #region Initialization

        /// <summary>
        /// The finally block makes sure the base disposal still runs if unsubscribing from the
        /// settings event or disposing the components throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    SettingsManager.OnChange -= new OnSettingPageEventHandler(this.Settings_Change);
                    if (components != null)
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

        private void SetViewMode()
        {
            this.SuspendLayout();
            if (this._Advanced == true)
            {
                pnlAdvanced.Visible = true;
                if (this._Kind == SearchKind.Auditing)
                {
                    // pnlBrowse is shared by both views. Adding it to this panel's Controls moves
                    // it away from its current parent, and the Contains check skips the add when
                    // it is already here.
                    if (!pnlAdvanced.Contains(pnlBrowse))
                    {
                        pnlAdvanced.Controls.Add(pnlBrowse);
                    }
                    // Height is left out of BoundsSpecified, so the passed 0 is ignored and the
                    // designer height is kept. For example, with a control width of 200 the browse
                    // panel becomes 194 wide.
                    pnlBrowse.SetBounds(0, 0, (this.Width - 6), 0, BoundsSpecified.X | BoundsSpecified.Y | BoundsSpecified.Width);
                    // The query panel fills the space under the browse panel. With an advanced
                    // panel height of 448 and a browse height of 41, it sits at y 41 and is 407
                    // high.
                    pnlQuery.SetBounds(0, pnlBrowse.Height, pnlQuery.Width, (pnlAdvanced.Height - pnlBrowse.Height));
                    pnlBrowse.Visible = true;
                    // The ampersand marks the mnemonic letter for the label.
                    lblBrowse.Text = (this._IsView == true ? "&View:" : "&Template:");
                }
                else
                {
                    pnlBrowse.Visible = false;
                    pnlQuery.SetBounds(0, 0, pnlQuery.Width, pnlAdvanced.Height);
                }
                pnlStandard.Visible = false;
            }
            else
            {
                pnlStandard.Visible = true;
                if (this._Kind == SearchKind.Auditing)
                {
                    if (!pnlStandard.Contains(pnlBrowse))
                    {
                        pnlStandard.Controls.Add(pnlBrowse);
                    }
                    // The one-pixel inset leaves the border drawn by OnPaint visible around the
                    // standard view.
                    pnlStandard.SetBounds(1, 1, (this.Width - 2), (this.Height - 2));
                    pnlBrowse.SetBounds(2, 2, (this.Width - 6), 0, BoundsSpecified.X | BoundsSpecified.Y | BoundsSpecified.Width);
                    // The grid starts 3 pixels below the browse panel. With a control height of
                    // 459, pnlStandard is 457 high, so the grid sits at y 44 and is 457 - 46 = 411
                    // high.
                    pgStandard.SetBounds(pnlBrowse.Left, (pnlBrowse.Height + 3), pnlBrowse.Width, (pnlStandard.Height - (pnlBrowse.Height + 5)));
                    pnlBrowse.Visible = true;
                    lblBrowse.Text = (this._IsView == true ? "&View:" : "&Template:");
                }
                else
                {
                    pnlBrowse.Visible = false;
                    pnlStandard.SetBounds(0, 0, this.Width, this.Height);
                    pgStandard.SetBounds(0, 0, pnlStandard.Width, pnlStandard.Height);
                }
                pnlAdvanced.Visible = false;
            }
            this.ResumeLayout();
        }

        /// <summary>
        /// Re-runs the layout so that changes to the kind, the mode or the view flag are shown on
        /// the next refresh.
        /// </summary>
        public override void Refresh()
        {
            this.SetViewMode();
            base.Refresh();
        }

        private void InitializeControls()
        {
            this.SuspendLayout();

            // The control does its own double-buffered painting and repaints on resize, so the
            // border drawn in OnPaint follows the control's size.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            SettingsManager.ApplyTheme(this);

            this.pnlStandard.SetBounds(0, 0, this.Width, this.Height);

            this.pnlStandard.Anchor = (AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom | AnchorStyles.Left);
            this.pnlBrowse.SetBounds(3, 3, (this.Width - 6), 0, BoundsSpecified.X | BoundsSpecified.Y | BoundsSpecified.Width);
            this.pnlBrowse.Anchor = (AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Left);
            this.pnlAdvanced.SetBounds(3, 3, (this.Width - 6), (this.Height - 6));
            this.pnlAdvanced.Anchor = (AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom | AnchorStyles.Left);

            this.pgStandard.SetBounds(0, 0, this.pnlStandard.Width, this.pnlStandard.Height);
            this.pgStandard.Anchor = (AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom | AnchorStyles.Left);

            this.pnlQuery.SetBounds(0, 0, this.pnlQuery.Width, pnlAdvanced.Height);
            this.pnlQuery.Anchor = (AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom | AnchorStyles.Left);

            this.pgStandard.HelpVisible = false;
            this.pgStandard.SplitterPos = 0.55;

            // Index 0 and 1 are tsbAppend and tsbDelete, in the order InitializeComponent adds
            // them; reordering those items would put these images and tips on the wrong buttons.
            var button = tsAdvanced.Items[0]; //Append
            button.Image = (GlobalResources.LoadGlbResImage(521, ImageSize.Image16x16));
            button.ToolTipText = "Append";

            button = tsAdvanced.Items[1]; //Delete
            button.Image = (GlobalResources.LoadGlbResImage(757, ImageSize.Image16x16));
            button.ToolTipText = "Delete";

            this.mnuAppend.Image = (GlobalResources.LoadGlbResImage(521, ImageSize.Image16x16));
            this.mnuReplace.Image = (GlobalResources.LoadGlbResImage(763, ImageSize.Image16x16));
            this.mnuDelete.Image = (GlobalResources.LoadGlbResImage(757, ImageSize.Image16x16));
            this.mnuDeleteAll.Image = (GlobalResources.LoadGlbResImage(759, ImageSize.Image16x16));

            // The loaded resource string is split on '|', each piece becomes one list item, and
            // the first item is preselected.
            this.cmbCondition.Items.AddRange(ResModule.LoadResString(100).Split('|'));
            this.cmbCondition.SelectedIndex = (0);

            this.cmbOperator.Items.AddRange(ResModule.LoadResString(101).Split('|'));
            this.cmbOperator.SelectedIndex = (0);

            // The column tree shows checkboxes; its state images come from the global resource
            // images with the listed ids.
            this.tvColumns.StateImageList = GlobalResources.NewImageList(ImageSize.Image16x16);
            GlobalResources.AddGlbResImages(this.tvColumns.StateImageList, (new int[] { 0, 1723 }), ImageSize.Image16x16);

            this.ResumeLayout();

            // This handler is attached to a static-looking manager event. It is removed in
            // Dispose.
            SettingsManager.OnChange += new OnSettingPageEventHandler(this.Settings_Change);
        }

        /// <summary>
        /// The background is cleared and a one-pixel border is drawn. The rectangle shrinks by one
        /// because Graphics.DrawRectangle covers width + 1 and height + 1 pixels, so without it the
        /// right and bottom edges would fall outside the client area. Any exception raised while
        /// drawing is discarded.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            try
            {
                var g = e.Graphics;
                var r = this.ClientRectangle;
                r.Height -= 1;
                r.Width -= 1;

                g.Clear(this.BackColor);
                g.DrawRectangle(this._BorderPen, r);
            }
            catch { }
        }

        /// <summary>
        /// The border pen is rebuilt from the themed border colour. That colour is queried through
        /// the window handle, so it is refreshed both when the handle is created and when the
        /// system colours change.
        /// </summary>
        protected override void OnSystemColorsChanged(EventArgs e)
        {
            base.OnSystemColorsChanged(e);

            this._BorderPen = new Pen(WinGlobals.GetThemedBorderColor(this.Handle));
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            this._BorderPen = new Pen(WinGlobals.GetThemedBorderColor(this.Handle));
        }

        private void SearchOptions_Resize(object sender, EventArgs e)
        {
            const int iLVM_SETCOLUMNWIDTH = 4126;
            // Sets the width of column 0, the only list column, to the list width minus 23 each
            // time the control is resized.
            WinDeclarations.SendMessageByVal(this.lvQuery.Handle, iLVM_SETCOLUMNWIDTH, 0, (this.lvQuery.Width - 23));
        }

        /// <summary>
        /// Only these two setting keys re-theme a child control; every other key is ignored.
        /// </summary>
        private void Settings_Change(object sender, SettingEventArgs e)
        {
            switch (e.Key)
            {
                case "Settings.VisualThemes.Others":
                    SettingsManager.ApplyTheme(this.pgStandard);
                    break;

                case "Settings.VisualThemes":
                    SettingsManager.ApplyTheme(this.tvColumns);
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region Members

        /// <summary>
        /// The handlers are kept in a list that is created on the first subscription. The same
        /// handler can be added more than once, and removing it drops only its first match.
        /// </summary>
        public event EventHandler OnChange
        {
            add
            {
                if (e_OnChange == null)
                {
                    e_OnChange = new List<EventHandler>();
                }
                e_OnChange.Add(value);
            }
            remove
            {
                if (e_OnChange != null)
                {
                    e_OnChange.Remove(value);
                }
            }
        }

        protected internal void RaiseOnChange(object sender, EventArgs e)
        {
            // Handlers run in the order they subscribed. When nothing has ever subscribed, the
            // list is null and nothing runs.
            this.e_OnChange?.ForEach(delegate(EventHandler h)
            {
                h?.Invoke(sender, e);
            });
        }

        #endregion

        #region Private members

        private int _SelItemId = -1;

        #region Initialization

        /// <summary>
        /// All five toolstrip buttons and menu items send Click to tsbAppend_Click. pnlBrowse
        /// starts out inside pnlAdvanced and hidden, until SetViewMode moves it.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchOptions));
            this.pnlStandard = new System.Windows.Forms.Panel();
            this.pgStandard = new AxXtremePropertyGrid.AxPropertyGrid();
            this.pnlAdvCmds = new System.Windows.Forms.Panel();
            this.tsAdvanced = new System.Windows.Forms.ToolStrip();
            this.tsbAppend = new System.Windows.Forms.ToolStripSplitButton();
            this.mnuAppend = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReplace = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbDelete = new System.Windows.Forms.ToolStripSplitButton();
            this.mnuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDeleteAll = new System.Windows.Forms.ToolStripMenuItem();
            this.Label2 = new System.Windows.Forms.Label();
            this.cmbBrowse = new System.Windows.Forms.ComboBox();
            this.lblBrowse = new System.Windows.Forms.Label();
            this.cmbExpression = new System.Windows.Forms.ComboBox();
            this.Label5 = new System.Windows.Forms.Label();
            this.cmbOperator = new System.Windows.Forms.ComboBox();
            this.cmbCondition = new System.Windows.Forms.ComboBox();
            this.Label4 = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.pnlAdvanced = new System.Windows.Forms.Panel();
            this.pnlQuery = new System.Windows.Forms.Panel();
            this.lvQuery = new System.Windows.Forms.ListView();
            this.chFragment = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.tvColumns = new System.Windows.Forms.TreeView();
            this.pnlBrowse = new System.Windows.Forms.Panel();
            this.pnlStandard.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pgStandard)).BeginInit();
            this.pnlAdvCmds.SuspendLayout();
            this.tsAdvanced.SuspendLayout();
            this.pnlAdvanced.SuspendLayout();
            this.pnlQuery.SuspendLayout();
            this.pnlBrowse.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlStandard
            // 
            this.pnlStandard.BackColor = System.Drawing.Color.Transparent;
            this.pnlStandard.Controls.Add(this.pgStandard);
            this.pnlStandard.Location = new System.Drawing.Point(3, 3);
            this.pnlStandard.Name = "pnlStandard";
            this.pnlStandard.Size = new System.Drawing.Size(194, 155);
            this.pnlStandard.TabIndex = 0;
            // 
            // pgStandard
            // 
            this.pgStandard.Location = new System.Drawing.Point(3, 3);
            this.pgStandard.Name = "pgStandard";
            this.pgStandard.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("pgStandard.OcxState")));
            this.pgStandard.Size = new System.Drawing.Size(188, 148);
            this.pgStandard.TabIndex = 0;
            this.pgStandard.SelectionChanged += new AxXtremePropertyGrid._DPropertyGridEvents_SelectionChangedEventHandler(this.pgStandard_SelectionChanged);
            this.pgStandard.ValueChanged += new AxXtremePropertyGrid._DPropertyGridEvents_ValueChangedEventHandler(this.pgStandard_ValueChanged);
            this.pgStandard.InplaceButtonDown += new AxXtremePropertyGrid._DPropertyGridEvents_InplaceButtonDownEventHandler(this.pgStandard_InplaceButtonDown);
            this.pgStandard.KeyUpEvent += new AxXtremePropertyGrid._DPropertyGridEvents_KeyUpEventHandler(this.pgStandard_KeyUpEvent);
            this.pgStandard.AfterEdit += new AxXtremePropertyGrid._DPropertyGridEvents_AfterEditEventHandler(this.pgStandard_AfterEdit);
            // 
            // pnlAdvCmds
            // 
            this.pnlAdvCmds.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlAdvCmds.Controls.Add(this.tsAdvanced);
            this.pnlAdvCmds.Location = new System.Drawing.Point(129, 237);
            this.pnlAdvCmds.Name = "pnlAdvCmds";
            this.pnlAdvCmds.Size = new System.Drawing.Size(64, 24);
            this.pnlAdvCmds.TabIndex = 13;
            // 
            // tsAdvanced
            // 
            this.tsAdvanced.BackColor = System.Drawing.Color.Transparent;
            this.tsAdvanced.Dock = System.Windows.Forms.DockStyle.None;
            this.tsAdvanced.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsAdvanced.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAppend,
            this.tsbDelete});
            this.tsAdvanced.Location = new System.Drawing.Point(0, 0);
            this.tsAdvanced.Name = "tsAdvanced";
            this.tsAdvanced.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tsAdvanced.Size = new System.Drawing.Size(67, 25);
            this.tsAdvanced.TabIndex = 0;
            this.tsAdvanced.Text = "ToolStrip1";
            // 
            // tsbAppend
            // 
            this.tsbAppend.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAppend.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAppend,
            this.mnuReplace});
            this.tsbAppend.Enabled = false;
            this.tsbAppend.Image = ((System.Drawing.Image)(resources.GetObject("tsbAppend.Image")));
            this.tsbAppend.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAppend.Name = "tsbAppend";
            this.tsbAppend.Size = new System.Drawing.Size(32, 22);
            this.tsbAppend.Text = "&Append";
            this.tsbAppend.Click += new System.EventHandler(this.tsbAppend_Click);
            // 
            // mnuAppend
            // 
            this.mnuAppend.Enabled = false;
            this.mnuAppend.Name = "mnuAppend";
            this.mnuAppend.Size = new System.Drawing.Size(116, 22);
            this.mnuAppend.Text = "&Append";
            this.mnuAppend.Click += new System.EventHandler(this.tsbAppend_Click);
            // 
            // mnuReplace
            // 
            this.mnuReplace.Enabled = false;
            this.mnuReplace.Name = "mnuReplace";
            this.mnuReplace.Size = new System.Drawing.Size(116, 22);
            this.mnuReplace.Text = "&Replace";
            this.mnuReplace.Click += new System.EventHandler(this.tsbAppend_Click);
            // 
            // tsbDelete
            // 
            this.tsbDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDelete.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDelete,
            this.mnuDeleteAll});
            this.tsbDelete.Enabled = false;
            this.tsbDelete.Image = ((System.Drawing.Image)(resources.GetObject("tsbDelete.Image")));
            this.tsbDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDelete.Name = "tsbDelete";
            this.tsbDelete.Size = new System.Drawing.Size(32, 22);
            this.tsbDelete.Text = "&Delete";
            this.tsbDelete.Click += new System.EventHandler(this.tsbAppend_Click);
            // 
            // mnuDelete
            // 
            this.mnuDelete.Enabled = false;
            this.mnuDelete.Name = "mnuDelete";
            this.mnuDelete.Size = new System.Drawing.Size(124, 22);
            this.mnuDelete.Text = "&Delete";
            this.mnuDelete.Click += new System.EventHandler(this.tsbAppend_Click);
            // 
            // mnuDeleteAll
            // 
            this.mnuDeleteAll.Enabled = false;
            this.mnuDeleteAll.Name = "mnuDeleteAll";
            this.mnuDeleteAll.Size = new System.Drawing.Size(124, 22);
            this.mnuDeleteAll.Text = "Delete &All";
            this.mnuDeleteAll.Click += new System.EventHandler(this.tsbAppend_Click);
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(-3, 0);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(50, 13);
            this.Label2.TabIndex = 0;
            this.Label2.Text = "Columns:";
            // 
            // cmbBrowse
            // 
            this.cmbBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbBrowse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBrowse.FormattingEnabled = true;
            this.cmbBrowse.IntegralHeight = false;
            this.cmbBrowse.Location = new System.Drawing.Point(0, 16);
            this.cmbBrowse.Name = "cmbBrowse";
            this.cmbBrowse.Size = new System.Drawing.Size(194, 21);
            this.cmbBrowse.TabIndex = 1;
            this.cmbBrowse.SelectedIndexChanged += new System.EventHandler(this.cmbBrowse_SelectedIndexChanged);
            // 
            // lblBrowse
            // 
            this.lblBrowse.AutoSize = true;
            this.lblBrowse.Location = new System.Drawing.Point(-3, 0);
            this.lblBrowse.Margin = new System.Windows.Forms.Padding(0);
            this.lblBrowse.Name = "lblBrowse";
            this.lblBrowse.Size = new System.Drawing.Size(54, 13);
            this.lblBrowse.TabIndex = 0;
            this.lblBrowse.Text = "Template:";
            // 
            // cmbExpression
            // 
            this.cmbExpression.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbExpression.FormattingEnabled = true;
            this.cmbExpression.IntegralHeight = false;
            this.cmbExpression.Location = new System.Drawing.Point(0, 238);
            this.cmbExpression.Name = "cmbExpression";
            this.cmbExpression.Size = new System.Drawing.Size(126, 21);
            this.cmbExpression.TabIndex = 7;
            this.cmbExpression.SelectedIndexChanged += new System.EventHandler(this.cmbExpression_SelectedIndexChanged);
            this.cmbExpression.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cmbExpression_MouseUp);
            // 
            // Label5
            // 
            this.Label5.AutoSize = true;
            this.Label5.Location = new System.Drawing.Point(-3, 222);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(61, 13);
            this.Label5.TabIndex = 6;
            this.Label5.Text = "Expression:";
            // 
            // cmbOperator
            // 
            this.cmbOperator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOperator.FormattingEnabled = true;
            this.cmbOperator.IntegralHeight = false;
            this.cmbOperator.Location = new System.Drawing.Point(69, 198);
            this.cmbOperator.Name = "cmbOperator";
            this.cmbOperator.Size = new System.Drawing.Size(125, 21);
            this.cmbOperator.TabIndex = 5;
            this.cmbOperator.SelectedIndexChanged += new System.EventHandler(this.cmbOperator_SelectedIndexChanged);
            // 
            // cmbCondition
            // 
            this.cmbCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCondition.FormattingEnabled = true;
            this.cmbCondition.IntegralHeight = false;
            this.cmbCondition.Location = new System.Drawing.Point(0, 198);
            this.cmbCondition.Name = "cmbCondition";
            this.cmbCondition.Size = new System.Drawing.Size(63, 21);
            this.cmbCondition.TabIndex = 3;
            // 
            // Label4
            // 
            this.Label4.AutoSize = true;
            this.Label4.Location = new System.Drawing.Point(66, 183);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(51, 13);
            this.Label4.TabIndex = 4;
            this.Label4.Text = "Operator:";
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.Location = new System.Drawing.Point(-3, 183);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(54, 13);
            this.Label3.TabIndex = 2;
            this.Label3.Text = "Condition:";
            // 
            // pnlAdvanced
            // 
            this.pnlAdvanced.BackColor = System.Drawing.Color.Transparent;
            this.pnlAdvanced.Controls.Add(this.pnlQuery);
            this.pnlAdvanced.Controls.Add(this.pnlBrowse);
            this.pnlAdvanced.Location = new System.Drawing.Point(3, 3);
            this.pnlAdvanced.Name = "pnlAdvanced";
            this.pnlAdvanced.Size = new System.Drawing.Size(194, 448);
            this.pnlAdvanced.TabIndex = 1;
            this.pnlAdvanced.Visible = false;
            // 
            // pnlQuery
            // 
            this.pnlQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlQuery.Controls.Add(this.lvQuery);
            this.pnlQuery.Controls.Add(this.tvColumns);
            this.pnlQuery.Controls.Add(this.pnlAdvCmds);
            this.pnlQuery.Controls.Add(this.Label2);
            this.pnlQuery.Controls.Add(this.cmbExpression);
            this.pnlQuery.Controls.Add(this.Label3);
            this.pnlQuery.Controls.Add(this.Label5);
            this.pnlQuery.Controls.Add(this.cmbCondition);
            this.pnlQuery.Controls.Add(this.cmbOperator);
            this.pnlQuery.Controls.Add(this.Label4);
            this.pnlQuery.Location = new System.Drawing.Point(0, 40);
            this.pnlQuery.Margin = new System.Windows.Forms.Padding(0);
            this.pnlQuery.Name = "pnlQuery";
            this.pnlQuery.Size = new System.Drawing.Size(194, 403);
            this.pnlQuery.TabIndex = 1;
            // 
            // lvQuery
            // 
            this.lvQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lvQuery.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chFragment});
            this.lvQuery.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvQuery.HideSelection = false;
            this.lvQuery.Location = new System.Drawing.Point(0, 265);
            this.lvQuery.MultiSelect = false;
            this.lvQuery.Name = "lvQuery";
            this.lvQuery.ShowItemToolTips = true;
            this.lvQuery.Size = new System.Drawing.Size(194, 138);
            this.lvQuery.TabIndex = 14;
            this.lvQuery.UseCompatibleStateImageBehavior = false;
            this.lvQuery.View = System.Windows.Forms.View.Details;
            this.lvQuery.SelectedIndexChanged += new System.EventHandler(this.lvQuery_SelectedIndexChanged);
            // 
            // chFragment
            // 
            this.chFragment.Text = "Fragment";
            // 
            // tvColumns
            // 
            this.tvColumns.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tvColumns.CheckBoxes = true;
            this.tvColumns.FullRowSelect = true;
            this.tvColumns.HideSelection = false;
            this.tvColumns.Indent = 15;
            this.tvColumns.Location = new System.Drawing.Point(0, 16);
            this.tvColumns.Name = "tvColumns";
            this.tvColumns.ShowLines = false;
            this.tvColumns.ShowPlusMinus = false;
            this.tvColumns.ShowRootLines = false;
            this.tvColumns.Size = new System.Drawing.Size(194, 164);
            this.tvColumns.TabIndex = 1;
            this.tvColumns.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvColumns_BeforeCheck);
            this.tvColumns.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvColumns_AfterSelect);
            // 
            // pnlBrowse
            // 
            this.pnlBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlBrowse.Controls.Add(this.lblBrowse);
            this.pnlBrowse.Controls.Add(this.cmbBrowse);
            this.pnlBrowse.Location = new System.Drawing.Point(0, 0);
            this.pnlBrowse.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBrowse.Name = "pnlBrowse";
            this.pnlBrowse.Size = new System.Drawing.Size(194, 41);
            this.pnlBrowse.TabIndex = 0;
            this.pnlBrowse.Visible = false;
            // 
            // SearchOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.pnlAdvanced);
            this.Controls.Add(this.pnlStandard);
            this.MinimumSize = new System.Drawing.Size(125, 340);
            this.Name = "SearchOptions";
            this.Size = new System.Drawing.Size(200, 459);
            this.Resize += new System.EventHandler(this.SearchOptions_Resize);
            this.pnlStandard.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pgStandard)).EndInit();
            this.pnlAdvCmds.ResumeLayout(false);
            this.pnlAdvCmds.PerformLayout();
            this.tsAdvanced.ResumeLayout(false);
            this.tsAdvanced.PerformLayout();
            this.pnlAdvanced.ResumeLayout(false);
            this.pnlQuery.ResumeLayout(false);
            this.pnlQuery.PerformLayout();
            this.pnlBrowse.ResumeLayout(false);
            this.pnlBrowse.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region Audit

        /// <summary>
        /// In advanced mode, the criteria come from the selected tree nodes. Otherwise, each
        /// selected grid property is mapped by name onto the audit fields, and any other name is
        /// passed to GetCriteriaOptions.
        /// </summary>
        private SearchCriteria GetAuditOptions()
        {
            SearchCriteria criteria = new SearchCriteria(this._Kind, this._Advanced);
            if (this._Advanced == true)
            {
                criteria.AuditCriteria = new AuditSearchCriteria(GetSelNodes());
            }
            else
            {
                var audit = new AuditSearchCriteria();
                foreach (PropertyItem item in GetSelProps())
                {
                    switch (item.Name)
                    {
                        case "Uri":
                            audit.Uri = item.Value;
                            break;
                        case "ActionCode":
                            audit.ActionCode = item.Value;
                            break;
                        case "User":
                            audit.User = item.Value;
                            break;
                        default:
                            GetCriteriaOptions(audit, item);
                            break;
                    }
                }
                criteria.AuditCriteria = audit;
            }
            // StrictMatch is set after either branch, from the Strict flag in _Options.
            criteria.AuditCriteria.StrictMatch = this._Options.HasFlag(SearchOption.Strict);
            return criteria;
        }

        /// <summary>
        /// Works in the reverse direction from GetAuditOptions. Advanced mode rebuilds the tree
        /// nodes from CustomCriteria; standard mode walks the grid items tagged with a PropertyItem
        /// and writes each known field into both the tag and the grid.
        /// </summary>
        private void SetAuditOptions(AuditSearchCriteria criteria)
        {
            if (this._Advanced == true)
            {
                SetCriteriaNodes(criteria.CustomCriteria);
            }
            else
            {
                foreach (PropertyGridItem propItem in GetPropItems().Where(pg => (pg.Tag is PropertyItem)))
                {
                    PropertyItem item = (PropertyItem)propItem.Tag;
                    switch (item.Name)
                    {
                        case "Uri":
                            // A value that is empty after trimming is skipped, so the grid keeps
                            // its current entry for that field.
                            if (string.IsNullOrEmpty(Strings.Trim(criteria.Uri)))
                            {
                                continue;
                            }
                            item.Value = criteria.Uri;
                            propItem.Value = (item.Value);
                            break;
                        case "ActionCode":
                            if (string.IsNullOrEmpty(Strings.Trim(criteria.ActionCode)))
                            {
                                continue;
                            }
                            // Presence is tested on ActionCode, but both values are written from
                            // Action. The PropertyItem gets Action's string form, while the grid
                            // gets Action converted to an integer.
                            item.Value = criteria.Action.ToString();
                            propItem.Value = (Convert.ToInt32(criteria.Action));
                            break;
                        case "User":
                            if (string.IsNullOrEmpty(Strings.Trim(criteria.User)))
                            {
                                continue;
                            }
                            item.Value = criteria.User;
                            propItem.Value = (criteria.User);
                            break;
                        default:
                            // Names other than the three audit fields are handed to
                            // SetCriteriaOptions with both the item and its grid row.
                            SetCriteriaOptions(criteria, item, propItem);
                            break;
                    }
                }
            }
        }

        #endregion

        #endregion
    }
}
