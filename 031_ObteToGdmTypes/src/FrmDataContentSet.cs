/*
 * A dialog for creating or editing a data content set, which holds a code, a name, a content
 * chosen from a combo list, and details. The constructor stores the manager, its save callback and
 * whether policy denies updates to the supplier. Load fills the combo and the fields from the
 * given content and item. OK validates the input, then passes a new or cloned set either to the
 * callback or to the manager's create or update call, and stores the result as the manager's
 * selected set. The OK button starts disabled and is enabled by any edit or combo selection.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using Ixbetia.WinACL;

namespace ObteTo.Gdm.Types
{
    internal class frmDataContentSet : Form
    {
        private readonly TypesManager _MngRef;
        private readonly DialogActionEventHandler _Callback;
        private readonly DataSupplier _Supplier;
        private readonly DataContent _Content;
        private readonly DataContentSet _SelItem;
        private readonly bool _ReadOnly;
        private bool _IsDlgShown;

        private IContainer components;
        private GroupBox GroupBox1;
        private Label Label1;
        private Label Label2;
        private Label Label7;
        private Label Label8;
        private TextBox txtCode;
        private TextBox txtName;
        private ComboBox cmbContent;
        private TextBox txtDescription;
        private Button btnOK;
        private Button btnCancel;

        public frmDataContentSet(TypesManager manager, DataSupplier supplier, DataContent content, DataContentSet selItem)
        {
            InitializeComponent();

            _MngRef = manager;
            _Callback = manager.AcquireCallback();
            _Supplier = supplier;
            // Read-only is never set without a supplier; with one, it follows the policy's update
            // right on the supplier's Uri. Load uses it to lock the fields, and OK's edit branch
            // uses it to refuse saving.
            _ReadOnly = (_Supplier is object) && !_MngRef.PolicyControl.CanUpdate(_Supplier.Uri);
            _Content = content;
            _SelItem = selItem;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string csetCode = Strings.Trim(txtCode.Text);
            string csetName = Strings.Trim(txtName.Text);
            // -1 marks "no content chosen" and fails the required-field check below, as does an
            // empty code or name after trimming.
            int contentId = -1;
            if (cmbContent.SelectedItem is object)
                contentId = cmbContent.GetSelData<int>();
            if (string.IsNullOrEmpty(csetName) || string.IsNullOrEmpty(csetCode) || contentId == -1)
            {
                TaskDialog.Show(ResModule.LoadResString(100), TaskDialogIcon.Information);
                return;
            }

            // This checks the root supplier of the chosen content, which can differ from the
            // dialog's own supplier. If no root is found, no permission check is made.
            var supplier = _MngRef.DataSuppliers.FindRoot(contentId, OriginKind.DataContent);
            if (supplier is object)
            {
                if (!_MngRef.PolicyControl.CanUpdate(supplier.Uri))
                {
                    ErrorDialog.Show(GenericError.AccessDenied);
                    return;
                }
            }

            // Only a null item or an Id of zero reaches the create call further down; a negative
            // Id skips the create and keeps its Id.
            if (_SelItem is null || _SelItem.Id <= 0)
            {
                // Any code that Information.IsNumeric accepts is rejected for a new set: "123"
                // fails, while "A123" passes.
                if (Information.IsNumeric(csetCode))
                {
                    TaskDialog.Show(ResModule.LoadResString(101), TaskDialogIcon.Information);
                    txtCode.SelectAll();
                    txtCode.Select();
                    return;
                }

                // A duplicate code blocks the save outright, whereas a duplicate name below only
                // warns and lets the user go on by answering Yes.
                if (_MngRef.DataSuppliers.FindSet(csetCode) is object)
                {
                    TaskDialog.Show(ResModule.LoadResString(356, csetCode), TaskDialogIcon.Information);
                    txtCode.SelectAll();
                    txtCode.Select();
                    return;
                }

                if (_MngRef.DataSuppliers.FindSet(csetName, FindByMethod.Name) is object)
                {
                    if (TaskDialog.Show(ResModule.LoadResString(357, csetName), TaskDialogIcon.Warning, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No)
                    {
                        txtName.SelectAll();
                        txtName.Select();
                        return;
                    }
                }

                var content = new DataContentSet()
                {
                    Code = csetCode,
                    Name = csetName,
                    ContentId = contentId,
                    Details = Strings.Trim(txtDescription.Text)
                };

                // Cancel keeps the dialog open. Handled closes it with DialogResult.None, so the
                // manager is not called and SelDataContentSet is not changed.
                if (_Callback is object)
                {
                    var e2 = new DialogActionEventArgs(DialogAction.Save, content);
                    _Callback(this, e2);
                    if (e2.Cancel)
                        return;
                    if (e2.Handled)
                    {
                        DialogResult = DialogResult.None;
                        Close();
                        return;
                    }
                }

                // A null item or an Id of zero is created here.
                if (_SelItem is null || _SelItem.Id == 0)
                {
                    // The content is passed by ref, so the manager may replace it. On false the
                    // dialog stays open and nothing is selected.
                    if (!_MngRef.CreateDataContentSet(_Content, ref content))
                        return;
                    _MngRef.SelDataContentSet = content;
                }
                else
                {
                    // This is the negative-Id case: the Id is copied over and the set is selected
                    // without any manager call.
                    content.Id = _SelItem.Id;
                    _MngRef.SelDataContentSet = content;
                }
            }
            else
            {
                // In the edit branch the code is not checked or changed. The clone keeps the
                // item's code, and txtCode is read-only for Ids above zero.
                if (_MngRef.DataSuppliers.FindSet(csetName, FindByMethod.Name, _SelItem.Id) is object)
                {
                    if (TaskDialog.Show(ResModule.LoadResString(357, csetName), TaskDialogIcon.Warning, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No)
                    {
                        txtName.SelectAll();
                        txtName.Select();
                        return;
                    }
                }

                // _Supplier is non-null here, because _ReadOnly can only be true when a supplier
                // was given.
                if (_ReadOnly)
                {
                    ErrorDialog.Show(GenericError.AccessDenied, _Supplier.Uri);
                    return;
                }

                // Edits go onto the clone, so _SelItem itself is not modified by this method.
                var content = _SelItem.Clone();
                content.Name = csetName;
                content.ContentId = contentId;
                content.Details = Strings.Trim(txtDescription.Text);
                if (_Callback is object)
                {
                    var e2 = new DialogActionEventArgs(DialogAction.Save, content);
                    _Callback(this, e2);
                    if (e2.Cancel)
                        return;
                    if (e2.Handled)
                    {
                        DialogResult = DialogResult.None;
                        Close();
                        return;
                    }
                }

                if (!_MngRef.UpdateDataContentSet(_Content, ref content))
                    return;
                _MngRef.SelDataContentSet = content;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void cmbContent_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Repopulating and reselecting inside the add branch raise this event again. The flag
            // makes those nested calls return at once.
            if (_IsDlgShown)
                return;
            if (cmbContent.SelectedItem is object)
            {
                // "Add..." selected
                if (cmbContent.GetSelData<int>() == -2)
                {
                    _IsDlgShown = true; // Prevent re-entry
                    if (_MngRef.ShowAddDataContent(_Content is object ? _MngRef.DataSuppliers.Find(_Content.SupplierId) : null) == DialogResult.OK && _MngRef.SelDataContent is object)
                    {
                        _MngRef.PopulateQuickList(cmbContent, QuickType.DataContents);
                        cmbContent.SelectByData(_MngRef.SelDataContent.Id);
                    }
                    else
                    {
                        // After a cancelled or empty add, the combo goes back to the last real
                        // selection instead of staying on the "Add..." entry.
                        cmbContent.SelectByData(_SelContentId);
                    }

                    _IsDlgShown = false;
                }
                else
                {
                    _SelContentId = cmbContent.GetSelData<int>();
                }

                cmbContent.Select();
            }

            btnOK.Enabled = true;
        }

        /// <summary>
        /// Holds the last selected content Id other than the -2 "Add..." entry, starting at -1.
        /// </summary>
        private int _SelContentId = -1;

        private void txtCode_TextChanged(object sender, EventArgs e)
        {
            btnOK.Enabled = true;
        }

        private void txtCode_GotFocus(object sender, EventArgs e)
        {
            // The filter is attached on every focus. It limits input to the listed characters and
            // applies the configured casing.
            GdmGlobals.EditFilter.Attach(txtCode, EditFilterType.AlphaNumeric, "[A-Z][a-z][0-9]_-.", GlobalSettings.CodeCharacterCasing);
        }

        private void frmDataContentSet_Load(object sender, EventArgs e)
        {
            SuspendLayout();
            SettingsManager.ApplyTheme(this);
            GlobalResources.AddFieldReqIcon(new Control[] { txtCode, txtName, cmbContent });
            ResumeLayout();

            _MngRef.PopulateQuickList(cmbContent, QuickType.DataContents);
            // A content with a negative Id is not in the quick list, so it is added as an extra
            // item under its own name. For example, Id -5 is added, selected, and the combo is
            // then disabled. The combo stays enabled only when the Id could not be selected.
            if (_Content is object && _Content.Id != 0)
            {
                if (_Content.Id < 1)
                    cmbContent.Items.Add(new ItemData(_Content.Name, _Content.Id));
                cmbContent.SelectByData(_Content.Id);
                cmbContent.Enabled = cmbContent.SelectedIndex < 0;
            }

            if (_SelItem is object)
            {
                txtCode.Text = _SelItem.Code;
                txtName.Text = _SelItem.Name;
                txtDescription.Text = _SelItem.Details;
                if (_SelItem.ContentId > 0)
                {
                    cmbContent.SelectByData(_SelItem.ContentId);
                    cmbContent.Enabled = cmbContent.SelectedIndex < 0;
                }

                // Codes of stored items (Id above zero) are locked. Ids of zero or below stay
                // editable, matching OK's create path.
                txtCode.ReadOnly = _SelItem.Id > 0;
                if (_ReadOnly)
                {
                    // The title is rebuilt from resource 145 with the current title passed in.
                    Text = ResModule.LoadResString(145, Text);
                    new TextBox[] { txtName, txtDescription }.SetReadOnlyState(true);
                    cmbContent.Enabled = false;
                }
            }

            txtCode.Select();
            // This comes last because the field assignments above raise TextChanged and
            // SelectedIndexChanged, and those events enable OK.
            btnOK.Enabled = false;
        }

        private void frmDataContentSet_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Owner may be null when the form was shown without one; the null-conditional call
            // then does nothing.
            Owner?.Activate();
        }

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

        /// <summary>
        /// txtName and txtDescription share txtCode_TextChanged, so any edit enables OK. btnCancel
        /// is the CancelButton, and its DialogResult closes the dialog as Cancel without running
        /// any handler.
        /// </summary>
        private void InitializeComponent()
        {
            txtDescription = new TextBox();
            btnOK = new Button();
            cmbContent = new ComboBox();
            Label2 = new Label();
            txtName = new TextBox();
            Label8 = new Label();
            btnCancel = new Button();
            Label7 = new Label();
            GroupBox1 = new GroupBox();
            txtCode = new TextBox();
            Label1 = new Label();
            GroupBox1.SuspendLayout();
            SuspendLayout();
            //
            // txtDescription
            //
            txtDescription.Location = new Point(85, 98);
            txtDescription.MaxLength = 4000;
            txtDescription.Multiline = true;
            txtDescription.Name = "txtDescription";
            txtDescription.Size = new Size(270, 45);
            txtDescription.TabIndex = 7;
            txtDescription.TextChanged += new EventHandler(txtCode_TextChanged);
            //
            // btnOK
            //
            btnOK.Location = new Point(215, 170);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(80, 24);
            btnOK.TabIndex = 1;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);
            //
            // cmbContent
            //
            cmbContent.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbContent.FormattingEnabled = true;
            cmbContent.IntegralHeight = false;
            cmbContent.Location = new Point(85, 71);
            cmbContent.MaxLength = 64;
            cmbContent.Name = "cmbContent";
            cmbContent.Size = new Size(270, 21);
            cmbContent.TabIndex = 5;
            cmbContent.SelectedIndexChanged += new EventHandler(cmbContent_SelectedIndexChanged);
            //
            // Label2
            //
            Label2.AutoSize = true;
            Label2.Location = new Point(6, 74);
            Label2.Name = "Label2";
            Label2.Size = new Size(47, 13);
            Label2.TabIndex = 4;
            Label2.Text = "Con&tent:";
            //
            // txtName
            //
            txtName.Location = new Point(85, 45);
            txtName.MaxLength = 250;
            txtName.Name = "txtName";
            txtName.Size = new Size(270, 20);
            txtName.TabIndex = 3;
            txtName.TextChanged += new EventHandler(txtCode_TextChanged);
            //
            // Label8
            //
            Label8.AutoSize = true;
            Label8.Location = new Point(6, 48);
            Label8.Name = "Label8";
            Label8.Size = new Size(38, 13);
            Label8.TabIndex = 2;
            Label8.Text = "&Name:";
            //
            // btnCancel
            //
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(301, 170);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(80, 24);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            //
            // Label7
            //
            Label7.AutoSize = true;
            Label7.Location = new Point(6, 101);
            Label7.Name = "Label7";
            Label7.Size = new Size(63, 13);
            Label7.TabIndex = 6;
            Label7.Text = "&Description:";
            //
            // GroupBox1
            //
            GroupBox1.Controls.Add(txtDescription);
            GroupBox1.Controls.Add(cmbContent);
            GroupBox1.Controls.Add(Label2);
            GroupBox1.Controls.Add(txtName);
            GroupBox1.Controls.Add(Label8);
            GroupBox1.Controls.Add(Label7);
            GroupBox1.Controls.Add(txtCode);
            GroupBox1.Controls.Add(Label1);
            GroupBox1.Location = new Point(8, 8);
            GroupBox1.Name = "GroupBox1";
            GroupBox1.Size = new Size(373, 156);
            GroupBox1.TabIndex = 0;
            GroupBox1.TabStop = false;
            GroupBox1.Text = "Details";
            //
            // txtCode
            //
            txtCode.Location = new Point(85, 19);
            txtCode.MaxLength = 50;
            txtCode.Name = "txtCode";
            txtCode.Size = new Size(270, 20);
            txtCode.TabIndex = 1;
            txtCode.TextChanged += new EventHandler(txtCode_TextChanged);
            txtCode.GotFocus += new EventHandler(txtCode_GotFocus);
            //
            // Label1
            //
            Label1.AutoSize = true;
            Label1.Location = new Point(6, 22);
            Label1.Name = "Label1";
            Label1.Size = new Size(35, 13);
            Label1.TabIndex = 0;
            Label1.Text = "&Code:";
            //
            // frmDataContentSet
            //
            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(390, 201);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            Controls.Add(GroupBox1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmDataContentSet";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Dataset";
            FormClosed += new FormClosedEventHandler(frmDataContentSet_FormClosed);
            Load += new EventHandler(frmDataContentSet_Load);
            GroupBox1.ResumeLayout(false);
            GroupBox1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
