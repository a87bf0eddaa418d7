/*
 * A modal Windows Forms picker that lists a chosen template's properties, filtered by a base type
 * or attribute set given to the constructor, and lets the user check some of them. Picking an
 * entry in the template combo box reloads the list, and the "<Browse...>" entry opens the
 * manager's template selector and adds the chosen template to the combo. Check states are kept per
 * template id, so switching between templates keeps earlier choices. On OK, clones of the checked
 * properties go first to the manager's callback, which may cancel or take over; otherwise they are
 * stored on the manager.
 */
using Ixbetia.WinACL;
using Ixbetia.WinAGL;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;

namespace ObteTo.Gdm.Types
{
    internal class frmTemplatePropertyPkr : Form
    {
        private readonly TypesManager _MngRef;
        private readonly DialogActionEventHandler _Callback;
        private readonly BaseType _BaseType;
        private readonly BaseTypeAttribute _Attributes;

        /// <summary>
        /// Set while the browse dialog runs, so the SelectedIndexChanged events raised by
        /// SelectByData during that time return at once instead of re-entering the handler.
        /// </summary>
        private bool _IsDlgShown;

        /// <summary>
        /// Maps each template id to the ids of its checked properties; filled by
        /// lvProperties_ItemCheck and read back by LoadProperties.
        /// </summary>
        private readonly Dictionary<int, HashSet<int>> _SelItems = new Dictionary<int, HashSet<int>>();
        /// <summary>
        /// Starts at -1, and LoadProperties only queries templates whose id is above zero, so the
        /// list stays empty until a real template is picked.
        /// </summary>
        private int _SelTemplateId = -1;
        #region Win Form Designer

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Each checked item's Tag holds the TemplateProperty shown, and a Clone of it is what
            // gets returned.
            TemplateProperties props = new TemplateProperties(lvProperties.CheckedItems.Cast<ListViewItem>().Select(item => ((TemplateProperty)item.Tag).Clone()));

            if (_Callback != null)
            {
                DialogActionEventArgs args = new DialogActionEventArgs(DialogAction.Select, props, _SelTemplateId);
                _Callback(this, args);
                // Cancel leaves the dialog open with nothing stored; Handled closes it with
                // DialogResult.None and skips setting SelTemplateProperties.
                if (args.Cancel)
                    return;
                if (args.Handled)
                {
                    DialogResult = DialogResult.None;
                    Close();
                    return;
                }
            }

            _MngRef.SelTemplateProperties = props;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void LoadProperties()
        {
            lvProperties.BeginUpdate();
            lvProperties.Items.Clear();

            if (_SelTemplateId > 0)
            {
                var props = _MngRef.Templates.GetDistinctProperties(_SelTemplateId, true);
                foreach (TemplateProperty prop in props.Where(tp =>
                {
                    // A property is dropped only when a filter is set and it fails both tests: it
                    // lacks some of the required attribute flags (or no attributes were given) and
                    // its base type differs (or no base type was given). So with both set, having
                    // all the attributes or matching the base type is enough; with neither set,
                    // every property is kept.
                    if ((_BaseType != BaseType.None || _Attributes != BaseTypeAttribute.None) && (_Attributes == BaseTypeAttribute.None || (tp.BaseType.GetAttributes() & _Attributes) != _Attributes)
                        && (_BaseType == BaseType.None || tp.BaseType != _BaseType))
                        return false;
                    return true;
                }))
                {
                    ListViewItem item = new ListViewItem(prop.DisplayName, "1218");
                    item.SubItems.Add(prop.BaseType.ToString());
                    item.Tag = prop;

                    // Items are not yet in the list here, so setting Checked raises no ItemCheck
                    // and the remembered set is not altered.
                    if (_SelItems.ContainsKey(_SelTemplateId))
                        item.Checked = _SelItems[_SelTemplateId].Contains(prop.Id);

                    lvProperties.Items.Add(item);
                }
            }

            lvProperties.EndUpdate();
            // OK is enabled only while at least one restored item is checked.
            btnOK.Enabled = lvProperties.CheckedItems.Count > 0;
        }

        private void lvProperties_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the state changes, so e.NewValue, not the item's current
            // Checked, decides whether the id is added or removed.
            TemplateProperty prop = (TemplateProperty)lvProperties.Items[e.Index].Tag;

            if (!_SelItems.ContainsKey(_SelTemplateId))
                _SelItems.Add(_SelTemplateId, new HashSet<int>());
            if (e.NewValue == CheckState.Checked)
                _SelItems[_SelTemplateId].Add(prop.Id);
            else
                _SelItems[_SelTemplateId].Remove(prop.Id);
        }

        private void lvProperties_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // ItemChecked fires after the change, so CheckedItems already reflects the new state.
            btnOK.Enabled = lvProperties.CheckedItems.Count > 0;
        }

        private void lvProperties_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.A)
                lvProperties.ExecSelCmd(ListSelectMethod.SelectAll);
        }

        private void cmbTemplate_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_IsDlgShown || cmbTemplate.SelectedItem == null)
                return;

            // load properties
            int tempId = cmbTemplate.GetSelData(0);
            // -3 marks the "<Browse...>" entry added in the Load handler.
            if (tempId == -3)
            {
                _IsDlgShown = true;
                // The browse result is used only on OK with a template chosen; otherwise the combo
                // goes back to the previous template.
                if (_MngRef.ShowSelectTemplate(null) == DialogResult.OK && _MngRef.SelTemplate != null)
                {
                    if (!_MngRef.SelTemplate.IsAbstract)
                    {
                        // add new item
                        if (ItemData.IndexOfData(cmbTemplate, _MngRef.SelTemplate.Id) == -1)
                        {
                            string sPath = _MngRef.Templates.GetFullPath(_MngRef.SelTemplate);
                            // Inserted at Count - 1 so the browse entry stays last; the full path
                            // is shortened with a path ellipsis to fit the combo width.
                            cmbTemplate.Items.Insert(cmbTemplate.Items.Count - 1, new ItemData(WinGlobals.GetTextToFit(cmbTemplate, sPath, TextFormatFlags.PathEllipsis), _MngRef.SelTemplate.Id));
                        }
                        _SelTemplateId = _MngRef.SelTemplate.Id;
                        cmbTemplate.SelectByData(_SelTemplateId);
                    }
                    else
                    {
                        // An abstract template is refused: the previous selection is restored
                        // while the flag still blocks re-entry, then the flag is cleared, a
                        // warning shown and the list left as it was.
                        cmbTemplate.SelectByData(_SelTemplateId);
                        _IsDlgShown = false;
                        TaskDialog.Show(ResModule.LoadResString(157), TaskDialogIcon.Warning, TaskDialogButton.OK, null, null);
                        cmbTemplate.Select();
                        return;
                    }
                }
                else
                    cmbTemplate.SelectByData(_SelTemplateId);
                _IsDlgShown = false;
            }
            else
                _SelTemplateId = tempId;

            LoadProperties();
        }

        private void frmTemplatePropertyPkr_Load(object sender, EventArgs e)
        {
            SuspendLayout();

            SettingsManager.RestoreState(this);
            SettingsManager.ApplyTheme(this);

            lblDesc.Text = ResModule.LoadResString(404);
            if (!String.IsNullOrEmpty(_MngRef.Description))
                lblDesc.Text = _MngRef.Description;

            lvProperties.SmallImageList = ResourceManager.SmallImageList;

            ResumeLayout();

            // Added after layout, so it is the only combo entry until templates are browsed for.
            cmbTemplate.Items.Add(new ItemData("<Browse...>", -3));
            btnOK.Enabled = lvProperties.CheckedItems.Count > 0;
        }

        private void frmTemplatePropertyPkr_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stores the window state that RestoreState reapplies on the next Load.
            SettingsManager.SaveState(this);
        }

        private void frmTemplatePropertyPkr_FormClosed(object sender, FormClosedEventArgs e)
        {
            Owner?.Activate();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="frmTemplatePropertyPkr"/> class.
        /// </summary>
        /// <param name="manager">The manager.</param>
        /// <param name="baseType">Type of the base.</param>
        public frmTemplatePropertyPkr(TypesManager manager, BaseType baseType)
            : this(manager, BaseTypeAttribute.None)
        {
            // Runs after the chained constructor, which leaves the attribute filter at None.
            _BaseType = baseType;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="frmTemplatePropertyPkr"/> class.
        /// </summary>
        /// <param name="manager">The manager.</param>
        /// <param name="attributes">The attributes.</param>
        public frmTemplatePropertyPkr(TypesManager manager, BaseTypeAttribute attributes)
        {
            InitializeComponent();

            _MngRef = manager;
            // Taken once per dialog; a null callback means btnOK_Click stores the selection on the
            // manager directly.
            _Callback = manager.AcquireCallback();
            _Attributes = attributes;

        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        internal System.Windows.Forms.Label lblDesc;
        internal System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.Button btnOK;
        internal ComboBox cmbTemplate;
        internal System.Windows.Forms.ListView lvProperties;
        internal System.Windows.Forms.ColumnHeader chName;
        internal System.Windows.Forms.ColumnHeader chType;
        private IContainer components;

        private void InitializeComponent()
        {
            this.lblDesc = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.cmbTemplate = new System.Windows.Forms.ComboBox();
            this.lvProperties = new System.Windows.Forms.ListView();
            this.chName = new System.Windows.Forms.ColumnHeader();
            this.chType = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();

            this.lblDesc.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.lblDesc.Location = new System.Drawing.Point(10, 9);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(345, 39);
            this.lblDesc.TabIndex = 0;
            this.lblDesc.Text = "desc...";

            this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(275, 307);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;

            this.btnOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(189, 307);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);

            this.cmbTemplate.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.cmbTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTemplate.FormattingEnabled = true;
            this.cmbTemplate.Location = new System.Drawing.Point(11, 55);
            this.cmbTemplate.Name = "cmbTemplate";
            this.cmbTemplate.Size = new System.Drawing.Size(344, 21);
            this.cmbTemplate.TabIndex = 1;
            this.cmbTemplate.SelectedIndexChanged += new System.EventHandler(this.cmbTemplate_SelectedIndexChanged);

            this.lvProperties.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.lvProperties.CheckBoxes = true;
            this.lvProperties.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chName,
            this.chType});
            this.lvProperties.Location = new System.Drawing.Point(11, 82);
            this.lvProperties.Name = "lvProperties";
            this.lvProperties.Size = new System.Drawing.Size(344, 218);
            this.lvProperties.TabIndex = 2;
            this.lvProperties.UseCompatibleStateImageBehavior = false;
            this.lvProperties.View = System.Windows.Forms.View.Details;
            this.lvProperties.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvProperties_ItemCheck);
            this.lvProperties.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvProperties_ItemChecked);
            this.lvProperties.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lvProperties_KeyUp);

            this.chName.Text = "Name";
            this.chName.Width = 200;

            this.chType.Text = "Type";
            this.chType.Width = 120;

            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(364, 340);
            this.Controls.Add(this.lvProperties);
            this.Controls.Add(this.cmbTemplate);
            this.Controls.Add(this.lblDesc);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(380, 378);
            this.Name = "frmTemplatePropertyPkr";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Properties";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTemplatePropertyPkr_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmTemplatePropertyPkr_FormClosed);
            this.Load += new System.EventHandler(this.frmTemplatePropertyPkr_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
