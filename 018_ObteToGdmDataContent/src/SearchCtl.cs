/*
 * Collects search criteria in two modes: a free-text expression (simple) or a property grid of
 * names, date ranges and evaluation flags (advanced). It hands them out through
 * GetDataLoadCriteria and GetContentCriteria when OnSearch fires. Grid edits are written into two
 * criteria objects held in fields. Any grid edit switches to advanced mode, while typing in the
 * expression box switches to simple mode, and the mode change itself wipes the other mode's input.
 * The grid is built in the Load handler, so Initialize, which fills the name pick lists from the
 * manager, has to come after it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.UI;
using XtremePropertyGrid;
using Ixbetia.WinAGL;

namespace ObteTo.Gdm.DataContent
{
    /// <summary>
    ///  User control for entering data load and content search criteria.
    /// </summary>
    internal class SearchCtl : UserControl
    {
        /// <summary>
        /// Set by Initialize and read only by the date picker button handler, so grid date buttons
        /// need Initialize to have run.
        /// </summary>
        private DataContentManager _Manager;
        /// <summary>
        /// Advanced-mode criteria, edited in place by pgCriteria_ValueChanged; the date ranges and
        /// evaluation flags go only here, while the three names also go into _ContentCriteria.
        /// </summary>
        private DataLoadSearchCriteria _DataLoadCriteria;
        private ContentSearchCriteria _ContentCriteria;
        private Color _BorderClr;
        /// <summary>
        /// True only while rdSimple_CheckedChanged empties the expression box, so the resulting
        /// TextChanged does not switch back to simple mode.
        /// </summary>
        private bool _ClearingExpression;
        /// <summary>
        /// Occurs when the user pressed the 'Find' button.
        /// </summary>
        public event EventHandler OnSearch;

        /// <summary>
        /// Adds the expression to the history and raises the 'OnSearch' event.
        /// </summary>
        void btnFind_Click(object sender, EventArgs e)
        {
            // Only texts not yet present are added, so the combo keeps each expression once as a
            // history list; an empty text is added once as well.
            if (!cmbExpression.Items.Contains(cmbExpression.Text))
            {
                cmbExpression.Items.Add(cmbExpression.Text);
            }
            // The event carries no data; handlers read the criteria back through the Get methods.
            OnSearch?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Resets both criteria and blanks every grid item, then empties the expression. Emptying
        /// the text raises TextChanged with _ClearingExpression false, which checks rdSimple, so
        /// Clear always ends in simple mode.
        /// </summary>
        void btnClear_Click(object sender, EventArgs e)
        {
            _DataLoadCriteria = new DataLoadSearchCriteria();
            _ContentCriteria = new ContentSearchCriteria();
            // Items sit one level below the categories, so flattening each category to its
            // children reaches every editable item.
            foreach (PropertyGridItem item in pgCriteria.Categories.Cast<PropertyGridItem>().SelectMany(pg => pg.Childs.Cast<PropertyGridItem>()))
            {
                item.Value = null;
            }
            cmbExpression.Text = String.Empty;
        }

        /// <summary>
        /// In simple mode a fresh object holding only the expression is returned. In advanced mode
        /// the stored instance itself is returned, so later grid edits change the object the caller
        /// holds until the criteria are replaced.
        /// </summary>
        public DataLoadSearchCriteria GetDataLoadCriteria()
        {
            if (rdSimple.Checked)
            {
                return new DataLoadSearchCriteria
                {
                    Expression = cmbExpression.Text
                };
            }
            return _DataLoadCriteria;
        }

   
        /// <summary>
        /// Same mode rule as GetDataLoadCriteria, applied to the content search.
        /// </summary>
        public ContentSearchCriteria GetContentCriteria()
        {
            if (rdSimple.Checked)
            {
                return new ContentSearchCriteria
                {
                    Expression = cmbExpression.Text
                };
            }
            return _ContentCriteria;
        }

        /// <summary>
        /// Stores a clone, or a new empty criteria for null. Only the field changes; the grid items
        /// keep showing what they showed before.
        /// </summary>
        public void SetCriteria(DataLoadSearchCriteria criteria)
        {
            _DataLoadCriteria = criteria != null ? criteria.Clone() : new DataLoadSearchCriteria();
        }

         public void SetContentCriteria(ContentSearchCriteria criteria)
         {
             _ContentCriteria = criteria != null ? criteria.Clone() : new ContentSearchCriteria();
         }

        /// <summary>
        /// Clear all pick list
        /// </summary>
        public void ClearAll()
        {
            // Items are looked up by caption, so these strings must match the captions given in
            // SearchCtl_Load.
            pgCriteria.FindItem("Supplier name").Constraints.Clear();
            pgCriteria.FindItem("Content name").Constraints.Clear();
            pgCriteria.FindItem("Filename").Constraints.Clear();
        }

        /// <summary>
        /// Fills the three pick lists from the manager's suppliers, their contents and content
        /// files. ClearAll runs first, so a repeated call replaces the lists instead of appending
        /// duplicates.
        /// </summary>
        public void Initialize(DataContentManager manager)
        {
            _Manager = manager;
            SettingsManager.ApplyTheme(this);
            ClearAll();
            PropertyGridItem item = pgCriteria.FindItem("Supplier name");
            foreach (DataSupplier ds in _Manager.Types.DataSuppliers)
            {
                // Type.Missing stands for an omitted COM argument, so only the name is given for
                // each entry.
                item.Constraints.Add(ds.Name, Type.Missing);
            }
            item = pgCriteria.FindItem("Content name");
            foreach (DataContentInfo info in _Manager.Types.DataSuppliers.GetContents())
            {
                item.Constraints.Add(info.Name, Type.Missing);
            }
            item = pgCriteria.FindItem("Filename");
            foreach (DataContentFileInfo file in _Manager.Types.DataSuppliers.GetContentFiles())
            {
                item.Constraints.Add(file.Name, Type.Missing);
            }
        }

        /// <summary>
        /// Mirrors each grid edit into the criteria fields, choosing the target first by the type
        /// tag in item.Id and then by caption. For example, editing 'Start to' under 'File Load'
        /// parses the text and sets FileLoadStartTo. Any edit, even one with an unknown caption,
        /// finally checks rdAdvanced.
        /// </summary>
        private void pgCriteria_ValueChanged(object sender, AxXtremePropertyGrid._DPropertyGridEvents_ValueChangedEvent e)
        {
            DateTime t;
 
            if (e.item.Id == (int)BaseType.DateTime)
            {
                // An empty or unparsable value leaves t at DateTime.MinValue, which is then stored
                // like any other date.
                DateTime.TryParse(e.item.Value.ToString(), out t);
                // Both date categories use the same four captions, so the parent caption picks the
                // field set.
                switch (e.item.Parent.Caption)
                {
                    case "Range":
                        switch (e.item.Caption)
                        {
                            case "Start from":
                                _DataLoadCriteria.StartLoadFrom = t;
                                break;
                            case "Start to":
                                _DataLoadCriteria.StartLoadTo = t;
                                break;
                            case "End from":
                                _DataLoadCriteria.EndLoadFrom = t;
                                break;
                            case "End to":
                                _DataLoadCriteria.EndLoadTo = t;
                                break;
                        }
                        break;
                    case "File Load":
                        switch (e.item.Caption)
                        {
                            case "Start from":
                                _DataLoadCriteria.FileLoadStartFrom = t;
                                break;
                            case "Start to":
                                _DataLoadCriteria.FileLoadStartTo = t;
                                break;
                            case "End from":
                                _DataLoadCriteria.FileLoadEndFrom = t;
                                break;
                            case "End to":
                                _DataLoadCriteria.FileLoadEndTo = t;
                                break;
                        }
                        break;
                }
            }
            else if (e.item.Id == (int)BaseType.Boolean)
            {
                // These flags exist only on the data-load criteria.
                switch (e.item.Caption)
                {
                    case "Model count":
                        _DataLoadCriteria.ModelCount = (bool)e.item.Value;
                        break;
                    case "Profile count":
                        _DataLoadCriteria.ProfileCount = (bool)e.item.Value;
                        break;
                    case "File size":
                        _DataLoadCriteria.FileSize = (bool)e.item.Value;
                        break;
                }
            }
            else if (e.item.Id == (int)BaseType.String)
            {
                switch (e.item.Caption)
                {
                    // Names apply to both searches, so each is written into both criteria objects.
                    case "Filename":
                        _DataLoadCriteria.ContentFilename = (string)e.item.Value;
                        _ContentCriteria.ContentFilename = (string)e.item.Value;
                        break;
                    case "Supplier name":
                        _DataLoadCriteria.SupplierName = (string)e.item.Value;
                        _ContentCriteria.SupplierName = (string)e.item.Value;
                        break;
                    case "Content name":
                        _DataLoadCriteria.ContentName = (string)e.item.Value;
                        _ContentCriteria.ContentName = (string)e.item.Value;
                        break;
                }
            }

            // Checking rdAdvanced unchecks rdSimple, which raises rdSimple_CheckedChanged and
            // empties the expression box under the _ClearingExpression guard.
            rdAdvanced.Checked = true;
        }

        /// <summary>
        /// Opens the date picker for date items, seeded with the item's current value. On OK the
        /// chosen start date is written to the item and the change handler is called directly, so
        /// the criteria field gets the same update as a typed edit.
        /// </summary>
        private void pgCriteria_InplaceButtonDown(object sender, AxXtremePropertyGrid._DPropertyGridEvents_InplaceButtonDownEvent e)
        {
            if (e.button.Item.Id == (int)BaseType.DateTime)
            {
                DateTimeCriteria criteria = new DateTimeCriteria(e.button.Item.Value);
                if (_Manager.Dialogs.ShowPickDateTime(criteria, DateTimePart.DateTime) == DialogResult.OK)
                {
                    e.button.Item.Value = _Manager.Dialogs.SelStartDate;
                    pgCriteria_ValueChanged(pgCriteria, new AxXtremePropertyGrid._DPropertyGridEvents_ValueChangedEvent(e.button.Item));
                    rdAdvanced.Checked = true;
                }
            }
        }

        private void cmbExpression_KeyDown(object sender, KeyEventArgs e)
        {
            // Key value 13 is Enter. Unlike the Find button, this path does not add the text to
            // the history list.
            if (e.KeyValue == 13)
            {
                OnSearch.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Wired to both TextChanged and SelectedIndexChanged, so typing or picking a history entry
        /// switches to simple mode.
        /// </summary>
        private void comboBox1_TextChanged(object sender, EventArgs e)
        {
            if (!_ClearingExpression)
            {
                rdSimple.Checked = true;
            }
        }

        /// <summary>
        /// Runs when rdSimple is checked and when it is unchecked, so it clears the input of
        /// whichever mode is being left.
        /// </summary>
        private void rdSimple_CheckedChanged(object sender, EventArgs e)
        {
            if (rdSimple.Checked)
            {
                // The grid display is blanked and the stored criteria are replaced, so the grid
                // and the criteria agree when advanced mode is chosen again.
                _DataLoadCriteria = new DataLoadSearchCriteria();
                _ContentCriteria = new ContentSearchCriteria();
                foreach (PropertyGridItem item in pgCriteria.Categories.Cast<PropertyGridItem>().SelectMany(pg => pg.Childs.Cast<PropertyGridItem>()))
                {
                    item.Value = null;
                }
            }
            else
            {
                // The guard is set around the clear so comboBox1_TextChanged does not re-check
                // rdSimple and undo the switch to advanced.
                _ClearingExpression = true;
                cmbExpression.Text = String.Empty;
                _ClearingExpression = false;
            }
        }

        /// <summary>
        /// Paints the background and a one-pixel border in the themed colour; the buffered style
        /// set in the constructor keeps this from flickering.
        /// </summary>
        private void SearchCtl_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                Rectangle rc = this.ClientRectangle;
                // DrawRectangle covers width plus one pixels, so both sizes shrink by one. At the
                // designer size of 229 by 349, the rectangle spans pixels 0 to 228 and 0 to 348,
                // which are the last column and row.
                rc.Height -= 1;
                rc.Width -= 1;
                g.Clear(this.BackColor);
                g.DrawRectangle(new Pen(_BorderClr), rc);
            }
            catch
            {
            }
        }

        private void SearchCtl_SystemColorsChanged(object sender, EventArgs e)
        {
            // Queried again whenever system colours change, and once from SearchCtl_Load so the
            // first paint after load has a colour.
            _BorderClr = WinGlobals.GetThemedBorderColor(this.Handle);
        }

        /// <summary>
        /// Builds the whole grid on each load. Categories are cleared first, then each item gets an
        /// Id holding its BaseType, which is the tag the change and button handlers switch on.
        /// </summary>
        private void SearchCtl_Load(object sender, EventArgs e)
        {
            pgCriteria.Categories.Clear();
            PropertyGridItem pgContent = pgCriteria.AddCategory("General");
            pgContent.Expanded = true;

            PropertyGridItem filename = pgContent.AddChildItem(PropertyItemType.PropertyItemString, "Filename");
            // The combo button shows the pick list that Initialize fills for this caption.
            filename.Flags = PropertyItemFlags.ItemHasComboButton;
            filename.ConstraintEdit = false;
            filename.Id = (int) BaseType.String;

            PropertyGridItem supplier = pgContent.AddChildItem(PropertyItemType.PropertyItemString, "Supplier name");
            supplier.ConstraintEdit = false;
            supplier.Flags = PropertyItemFlags.ItemHasComboButton;
            supplier.Id = (int)BaseType.String;

            PropertyGridItem content = pgContent.AddChildItem(PropertyItemType.PropertyItemString, "Content name");
            content.ConstraintEdit = false;
            content.Flags = PropertyItemFlags.ItemHasComboButton;
            content.Id = (int)BaseType.String;

            PropertyGridItem pgRange = pgCriteria.AddCategory("Range");
            pgRange.Expanded = true;
            AddDateProperty(pgRange, "Start from");
            AddDateProperty(pgRange, "Start to");
            AddDateProperty(pgRange, "End from");
            AddDateProperty(pgRange, "End to");

            PropertyGridItem pgFileRange = pgCriteria.AddCategory("File Load");
            pgFileRange.Expanded = true;
            AddDateProperty(pgFileRange, "Start from");
            AddDateProperty(pgFileRange, "Start to");
            AddDateProperty(pgFileRange, "End from");
            AddDateProperty(pgFileRange, "End to");

            PropertyGridItem pgEvaluation = pgCriteria.AddCategory("Evaluation");
            pgEvaluation.Expanded = true;
            pgEvaluation.AddChildItem(PropertyItemType.PropertyItemBool, "Model count").Id = (int)BaseType.Boolean;
            pgEvaluation.AddChildItem(PropertyItemType.PropertyItemBool, "Profile count").Id = (int)BaseType.Boolean;
            pgEvaluation.AddChildItem(PropertyItemType.PropertyItemBool, "File size").Id = (int)BaseType.Boolean;

            // Start with empty criteria so the change handler always has objects to write into.
            SetCriteria(new DataLoadSearchCriteria());
            SetContentCriteria(new ContentSearchCriteria());
            SearchCtl_SystemColorsChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Date items are plain string items tagged DateTime. The text is parsed in
        /// pgCriteria_ValueChanged, and the combo button opens the date picker via
        /// pgCriteria_InplaceButtonDown.
        /// </summary>
        private static void AddDateProperty(PropertyGridItem parent, string name)
        {
            PropertyGridItem item = parent.AddChildItem(PropertyItemType.PropertyItemString, name, String.Empty);
            item.Flags = PropertyItemFlags.ItemHasEdit | PropertyItemFlags.ItemHasComboButton;
            item.DefaultValue = String.Empty;
            item.Id = (int)BaseType.DateTime;
        }

        public SearchCtl()
        {
            InitializeComponent();
            // User painting with buffering, plus ResizeRedraw so the border is drawn again at the
            // new size after a resize.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchCtl));
            this.rdSimple = new System.Windows.Forms.RadioButton();
            this.rdAdvanced = new System.Windows.Forms.RadioButton();
            this.cmbExpression = new System.Windows.Forms.ComboBox();
            this.pgCriteria = new AxXtremePropertyGrid.AxPropertyGrid();
            this.btnFind = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pgCriteria)).BeginInit();
            this.SuspendLayout();
            // 
            // rdSimple
            // 
            this.rdSimple.AutoSize = true;
            this.rdSimple.Checked = true;
            this.rdSimple.Location = new System.Drawing.Point(8, 8);
            this.rdSimple.Name = "rdSimple";
            this.rdSimple.Size = new System.Drawing.Size(56, 17);
            this.rdSimple.TabIndex = 0;
            this.rdSimple.TabStop = true;
            this.rdSimple.Text = "Simple";
            this.rdSimple.UseVisualStyleBackColor = true;
            this.rdSimple.CheckedChanged += new System.EventHandler(this.rdSimple_CheckedChanged);
            // 
            // rdAdvanced
            // 
            this.rdAdvanced.AutoSize = true;
            this.rdAdvanced.Location = new System.Drawing.Point(8, 65);
            this.rdAdvanced.Name = "rdAdvanced";
            this.rdAdvanced.Size = new System.Drawing.Size(74, 17);
            this.rdAdvanced.TabIndex = 4;
            this.rdAdvanced.Text = "Advanced";
            this.rdAdvanced.UseVisualStyleBackColor = true;
            // 
            // cmbExpression
            // 
            this.cmbExpression.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbExpression.FormattingEnabled = true;
            this.cmbExpression.Location = new System.Drawing.Point(8, 31);
            this.cmbExpression.Name = "cmbExpression";
            this.cmbExpression.Size = new System.Drawing.Size(212, 21);
            this.cmbExpression.TabIndex = 1;
            this.cmbExpression.SelectedIndexChanged += new System.EventHandler(this.comboBox1_TextChanged);
            this.cmbExpression.TextChanged += new System.EventHandler(this.comboBox1_TextChanged);
            this.cmbExpression.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbExpression_KeyDown);
            // 
            // pgCriteria
            // 
            this.pgCriteria.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pgCriteria.Location = new System.Drawing.Point(8, 88);
            this.pgCriteria.Name = "pgCriteria";
            this.pgCriteria.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("pgCriteria.OcxState")));
            this.pgCriteria.Size = new System.Drawing.Size(212, 252);
            this.pgCriteria.TabIndex = 5;
            this.pgCriteria.ValueChanged += new AxXtremePropertyGrid._DPropertyGridEvents_ValueChangedEventHandler(this.pgCriteria_ValueChanged);
            this.pgCriteria.InplaceButtonDown += new AxXtremePropertyGrid._DPropertyGridEvents_InplaceButtonDownEventHandler(this.pgCriteria_InplaceButtonDown);
            // 
            // btnFind
            // 
            this.btnFind.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFind.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFind.Location = new System.Drawing.Point(96, 58);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(59, 24);
            this.btnFind.TabIndex = 2;
            this.btnFind.Text = "Find";
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // btnClear
            // 
            this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClear.Location = new System.Drawing.Point(161, 58);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(59, 24);
            this.btnClear.TabIndex = 3;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // SearchCtl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.pgCriteria);
            this.Controls.Add(this.cmbExpression);
            this.Controls.Add(this.rdAdvanced);
            this.Controls.Add(this.rdSimple);
            this.Name = "SearchCtl";
            this.Size = new System.Drawing.Size(229, 349);
            this.Load += new System.EventHandler(this.SearchCtl_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.SearchCtl_Paint);
            this.SystemColorsChanged += new System.EventHandler(this.SearchCtl_SystemColorsChanged);
            ((System.ComponentModel.ISupportInitialize)(this.pgCriteria)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RadioButton rdSimple;
        private System.Windows.Forms.RadioButton rdAdvanced;
        private System.Windows.Forms.ComboBox cmbExpression;
        /// <summary>
        /// Internal, unlike the other designer fields, so other types in the assembly can reach the
        /// grid.
        /// </summary>
        internal AxXtremePropertyGrid.AxPropertyGrid pgCriteria;
        private System.Windows.Forms.Button btnFind;
        private System.Windows.Forms.Button btnClear;

        #endregion
    }
}
