/*
 * A modal WinForms dialog that creates a curve folder, or renames and re-describes an existing
 * one, through a GcbManager. The constructor captures the manager, an optional parent and item, a
 * kind and optional curve names. Load fills the location combo according to which of these were
 * given, and the combo's Browse entry opens the manager's folder picker and records the chosen
 * parent id in _SelParentId. OK validates the input and offers the manager's callback a chance to
 * cancel or take over. It then asks the manager to create or update and stores the result as the
 * manager's selected folder.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using Ixbetia;
using Ixbetia.WinACL;
using Ixbetia.WinAGL;
using ObteTo;
using ObteTo.Gdm;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Security;
using ObteTo.Gcb.API;

namespace ObteTo.Gcb.Extensibility
{
    internal class frmCurveFolder : Form
    {
        private readonly GcbManager _Manager;
        /// <summary>
        /// Acquired once in the constructor; when null there is no hook and OK goes straight to the
        /// manager.
        /// </summary>
        private readonly DialogActionEventHandler _Callback;
        private readonly bool _ReadOnly;
        private readonly CurveFolder _SelParent;
        private readonly CurveFolder _SelItem;
        /// <summary>
        /// Curve names added to a newly created folder; unused on the update path.
        /// </summary>
        private readonly StringCollection _Curves;
        private readonly CurveFolderKind _Kind;

        /// <summary>
        /// Re-entry guard so SelectedIndexChanged ignores the selection changes made while the
        /// folder picker is open and those the handler makes itself.
        /// </summary>
        private bool _IsDlgShown;
        /// <summary>
        /// Starts at -1; 0 stands for a root location with no parent folder, and other values are
        /// folder ids that the create path looks up with GetCurveFolder.
        /// </summary>
        private int _SelParentId = -1;

        private IContainer components;
        internal GroupBox GroupBox1;
        internal ComboBox cmbLocation;
        internal Label Label4;
        internal Label label6;
        internal Label label5;
        internal TextBox txtDescription;
        internal TextBox txtName;
        internal Button btnCancel;
        internal Button btnOK;
        private Label lblInfo;
        private PictureBox pbFolder;

        public frmCurveFolder(GcbManager manager, CurveFolder selParent, CurveFolder selItem, CurveFolderKind kind, IEnumerable<string> curves = null)
        {
            InitializeComponent();

            _Manager = manager;
            _Callback = manager.AcquireCallback();
            _SelParent = selParent;
            _SelItem = selItem;
            _Kind = kind;
            // A null curves argument becomes an empty collection, so AddCurves always gets a
            // non-null list.
            _Curves = new StringCollection(curves ?? new string[0]);
            // Read-only only for an existing item, meaning one with a non-empty Code, whose Uri
            // the policy refuses to update; an item with no Code is still treated as new.
            _ReadOnly = _SelItem != null && !string.IsNullOrEmpty(_SelItem.Code) && !_Manager.PolicyControl.CanUpdate(_SelItem.Uri);
        }

        #region "Base Class"

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region "Windows Form Designer generated code"

        /// <summary>
        /// Designer layout; OK starts disabled, both text boxes share one TextChanged handler, and
        /// Cancel closes through its DialogResult without a click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.GroupBox1 = new GroupBox();
            this.lblInfo = new Label();
            this.pbFolder = new PictureBox();
            this.cmbLocation = new ComboBox();
            this.Label4 = new Label();
            this.label6 = new Label();
            this.label5 = new Label();
            this.txtDescription = new TextBox();
            this.txtName = new TextBox();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.GroupBox1.SuspendLayout();
            ((ISupportInitialize)(this.pbFolder)).BeginInit();
            this.SuspendLayout();
            //
            // GroupBox1
            //
            this.GroupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.GroupBox1.Controls.Add(this.lblInfo);
            this.GroupBox1.Controls.Add(this.pbFolder);
            this.GroupBox1.Controls.Add(this.cmbLocation);
            this.GroupBox1.Controls.Add(this.Label4);
            this.GroupBox1.Controls.Add(this.label6);
            this.GroupBox1.Controls.Add(this.label5);
            this.GroupBox1.Controls.Add(this.txtDescription);
            this.GroupBox1.Controls.Add(this.txtName);
            this.GroupBox1.Location = new Point(8, 8);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new Size(436, 170);
            this.GroupBox1.TabIndex = 0;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "Details";
            //
            // lblInfo
            //
            this.lblInfo.Location = new Point(90, 20);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new Size(330, 32);
            this.lblInfo.TabIndex = 11;
            this.lblInfo.Text = "info...";
            //
            // pbFolder
            //
            this.pbFolder.Location = new Point(12, 20);
            this.pbFolder.Name = "pbFolder";
            this.pbFolder.Size = new Size(32, 32);
            this.pbFolder.TabIndex = 12;
            this.pbFolder.TabStop = false;
            //
            // cmbLocation
            //
            this.cmbLocation.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbLocation.FormattingEnabled = true;
            this.cmbLocation.IntegralHeight = false;
            this.cmbLocation.Location = new Point(90, 58);
            this.cmbLocation.Name = "cmbLocation";
            this.cmbLocation.Size = new Size(330, 21);
            this.cmbLocation.TabIndex = 1;
            this.cmbLocation.SelectedIndexChanged += new EventHandler(this.cmbLocation_SelectedIndexChanged);
            //
            // Label4
            //
            this.Label4.AutoSize = true;
            this.Label4.Location = new Point(6, 61);
            this.Label4.Name = "Label4";
            this.Label4.Size = new Size(51, 13);
            this.Label4.TabIndex = 0;
            this.Label4.Text = "&Location:";
            //
            // label6
            //
            this.label6.AutoSize = true;
            this.label6.Location = new Point(6, 114);
            this.label6.Name = "label6";
            this.label6.Size = new Size(63, 13);
            this.label6.TabIndex = 6;
            this.label6.Text = "&Description:";
            //
            // label5
            //
            this.label5.AutoSize = true;
            this.label5.Location = new Point(6, 88);
            this.label5.Name = "label5";
            this.label5.Size = new Size(38, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "&Name:";
            //
            // txtDescription
            //
            this.txtDescription.Location = new Point(90, 111);
            this.txtDescription.MaxLength = 0;
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new Size(330, 45);
            this.txtDescription.TabIndex = 7;
            this.txtDescription.TextChanged += new EventHandler(this.txtName_TextChanged);
            //
            // txtName
            //
            this.txtName.Location = new Point(90, 85);
            this.txtName.MaxLength = 0;
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(330, 20);
            this.txtName.TabIndex = 5;
            this.txtName.TextChanged += new EventHandler(this.txtName_TextChanged);
            //
            // btnCancel
            //
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(364, 184);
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
            this.btnOK.Location = new Point(278, 184);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(80, 24);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            //
            // frmCurveFolder
            //
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(452, 215);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.GroupBox1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "frmCurveFolder";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Curve Folder";
            this.Load += new EventHandler(this.frmCurveFolder_Load);
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox1.PerformLayout();
            ((ISupportInitialize)(this.pbFolder)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region "Control Event Handlers"

        private void btnOK_Click(object sender, EventArgs e)
        {
            #region "Validate input values"

            // Trimming makes a whitespace-only name count as empty, so it fails the check below.
            string name = Strings.Trim(txtName.Text);
            string description = Strings.Trim(txtDescription.Text);

            // The location text must be non-empty too, so the blank first entry added in Load is
            // rejected.
            if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(cmbLocation.GetSelItem<string>()))
            {
                TaskDialog.Show(ResModule.LoadResString(100));
                return;
            }

            #endregion

            // An item without a Code is treated as a template for a new folder, not as an existing
            // one.
            if (_SelItem == null || string.IsNullOrEmpty(_SelItem.Code))
            {
                #region "Perform create operation"

                // Works on a clone so the passed item is left unchanged if the user or the manager
                // backs out.
                CurveFolder sel = _SelItem?.Clone() ?? new CurveFolder();
                sel.Name = name;
                sel.Description = description;
                sel.AddCurves(_Curves);
                if (_SelParent != null)
                {
                    // A sibling with the same name triggers a Yes/No prompt; No returns focus to
                    // the name box and keeps the dialog open.
                    if (_SelParent.ChildFolders.Find(name, FindByMethod.Name) != null)
                    {
                        if (TaskDialog.Show(ResModule.LoadResString(162, name), TaskDialogIcon.Question, TaskDialogButton.YesNo) == TaskDialogButton.No)
                        {
                            txtName.SelectAll();
                            txtName.Select();
                            return;
                        }
                    }

                    // A child takes its parent's Code and Kind, whatever the combo text says.
                    sel.Parent = _SelParent.Code;
                    sel.Kind = _SelParent.Kind;
                }
                else if (_SelParentId != 0)
                {
                    // With no parent passed, a non-zero id chosen in Load or through Browse names
                    // the parent, which is fetched from the manager.
                    CurveFolder parent = _Manager.GetCurveFolder(_SelParentId);

                    sel.Parent = parent.Code;
                    sel.Kind = parent.Kind;
                }
                else
                {
                    // Root folder: the kind comes from the location text, since InStr returning 1
                    // means the text begins with that prefix. If neither prefix matches, Kind
                    // keeps its clone or default value.
                    sel.Parent = null;

                    if (cmbLocation.SelectedItem != null)
                    {
                        if (Strings.InStr(cmbLocation.GetSelItem<string>(), "My Folders", false) == 1)
                        {
                            sel.Kind = CurveFolderKind.Private;
                        }
                        else
                        if (Strings.InStr(cmbLocation.GetSelItem<string>(), "Shared Folders", false) == 1)
                        {
                            sel.Kind = CurveFolderKind.Shared;
                        }
                    }
                }

                // The callback sees the new folder first: Cancel keeps the dialog open, and
                // Handled closes it with DialogResult.None without calling the manager.
                if (_Callback != null)
                {
                    DialogActionEventArgs ea = new DialogActionEventArgs(DialogAction.Create, sel);

                    _Callback.Invoke(this, ea);

                    if (ea.Cancel) return;
                    if (ea.Handled) { DialogResult = DialogResult.None; Close(); return; }
                }

                // On failure the dialog stays open; on success sel, passed by ref, is what becomes
                // the manager's selection.
                if (!_Manager.CreateCurveFolder(ref sel)) return;

                _Manager.SelCurveFolder = sel;
                _Manager.SelCurveFolderKind = sel.Kind;

                DialogResult = DialogResult.OK;
                Close();

                #endregion
            }
            else
            {
                #region "Perform update operation"

                // Siblings are the parent's children or, with no parent, the folders of the item's
                // kind.
                var siblings = _SelParent?.ChildFolders ?? _Manager.GetCurveFolders(_SelItem.Kind);

                // The duplicate prompt is only raised when the name really changed, ignoring case;
                // renaming "Rates" to "RATES" skips it.
                if (siblings.Find(name, FindByMethod.Name, _SelItem.Id, true) != null &&
                    string.Compare(_SelItem.Name, name, StringComparison.OrdinalIgnoreCase) != 0)
                {
                    if (TaskDialog.Show(ResModule.LoadResString(103, name), TaskDialogIcon.Question, TaskDialogButton.YesNo) == TaskDialogButton.No)
                    {
                        txtName.SelectAll();
                        txtName.Select();
                        return;
                    }
                }

                // Checked after the duplicate prompt, so a locked folder still gets that prompt
                // before the lock error.
                if (_ReadOnly)
                {
                    ErrorDialog.Show(GenericError.UpdateLocked, _SelItem.Uri);
                    return;
                }

                CurveFolder sel = _SelItem.Clone();
                sel.Name = name;
                sel.Description = txtDescription.Text.Trim();

                if (_Callback != null)
                {
                    DialogActionEventArgs ea = new DialogActionEventArgs(DialogAction.Update, sel);

                    _Callback.Invoke(this, ea);

                    if (ea.Cancel) return;
                    if (ea.Handled) { DialogResult = DialogResult.None; Close(); return; }
                }

                if (!_Manager.UpdateCurveFolder(ref sel)) return;

                // Re-reads the folder by id from the manager's list instead of keeping the local
                // copy.
                _Manager.SelCurveFolder = _Manager.GetCurveFolders(sel.Kind).FindChild(sel.Id);

                DialogResult = DialogResult.OK;
                Close();

                #endregion
            }
        }

        private void cmbLocation_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips events raised while the picker is open or by the reselects below.
            if (_IsDlgShown) return;

            if (cmbLocation.SelectedItem != null)
            {
                int id = cmbLocation.GetSelData<int>();

                // -3 is the data of the Browse entry added in Load.
                if (id == -3)
                {
                    CurveFolderKind kind = _Kind;
                    // A dialog opened with kind None lets the picker offer all kinds.
                    if (kind == CurveFolderKind.None) kind = CurveFolderKind.All;

                    _IsDlgShown = true;

                    if (_Manager.ShowSelectCurveFolder(kind, SelectOption.ExcludeMetrics) == DialogResult.OK)
                    {
                        string trimmedPath = _Manager.GetCurveFolderFullPath(_Manager.SelCurveFolderKind, _Manager.SelCurveFolder);

                        // A null selection after OK means a root was picked; it is stored with
                        // data 0 and matched by text.
                        if (_Manager.SelCurveFolder == null)
                        {
                            if (cmbLocation.IndexOfItem(trimmedPath, true) == -1)
                            {
                                // New entries go at Count-1 so Browse stays the last item.
                                cmbLocation.Items.Insert(cmbLocation.Items.Count-1, new ItemData(WinGlobals.GetTextToFit(cmbLocation, trimmedPath, TextFormatFlags.PathEllipsis), 0));
                            }

                            _SelParentId = 0;

                            cmbLocation.SelectByItem(trimmedPath, true);
                        }
                        else
                        {
                            if (cmbLocation.IndexOfData(_Manager.SelCurveFolder.Id) == -1)
                            {
                                cmbLocation.Items.Insert(cmbLocation.Items.Count-1, new ItemData(WinGlobals.GetTextToFit(cmbLocation, trimmedPath, TextFormatFlags.PathEllipsis), _Manager.SelCurveFolder.Id));
                            }

                            _SelParentId = _Manager.SelCurveFolder.Id;

                            cmbLocation.SelectByData(_SelParentId);
                        }
                    }
                    else
                    {
                        // On cancel, the previous location is reselected so Browse does not remain
                        // selected.
                        cmbLocation.SelectByData(_SelParentId);
                    }

                    _IsDlgShown = false;
                }
                else
                {
                    // Any other entry's data becomes the parent id, 0 for root entries.
                    _SelParentId = id;
                }
            }

            btnOK.Enabled = true;
        }

        /// <summary>
        /// Shared by both text boxes; any edit enables OK and validation waits for the click.
        /// </summary>
        private void txtName_TextChanged(object sender, EventArgs e)
        {
            btnOK.Enabled = true;
        }

        private void frmCurveFolder_Load(object sender, EventArgs e)
        {
            SuspendLayout();

            SettingsManager.ApplyTheme(this);

            pbFolder.Image = GlobalResources.LoadGlbResImage(GlbRes.Img_OpenBoldFolder32, ImageSize.S32x32);
            lblInfo.Text = ResModule.LoadResString(150);

            GlobalResources.AddFieldReqIcon(new Control[] { cmbLocation, txtName });

            // The blank entry and the Browse sentinel; every later entry is inserted before
            // Browse.
            cmbLocation.Items.Add(new ItemData("", 0));
            cmbLocation.Items.Add(new ItemData("<Browse...>", -3));

            ResumeLayout();

            // Editing: the location is fixed to the parent's path and locked, leaving only the
            // name and description editable.
            if (_SelItem != null)
            {
                string fullPath = _Manager.GetCurveFolderFullPath(_Kind, _SelParent);

                cmbLocation.Items.Insert(cmbLocation.Items.Count - 1, new ItemData(WinGlobals.GetTextToFit(cmbLocation, fullPath, TextFormatFlags.PathEllipsis), _SelParent?.Id ?? 0));

                cmbLocation.SelectByItem(fullPath, true);
                cmbLocation.Enabled = false;

                txtName.Text = _SelItem.Name;
                txtDescription.Text = _SelItem.Description;

                if (_ReadOnly)
                {
                    Text = ResModule.LoadResString(106, Text);
                    new TextBox[] { txtName, txtDescription }.SetReadOnlyState(true);
                }

                txtName.Select();
            }
            else
            if (_Kind > CurveFolderKind.None)
            {
                // For Private or Shared, the location is fixed to the given parent or that kind's
                // root and locked, and _SelParentId is set to match.
                if (_Kind == CurveFolderKind.Private || _Kind == CurveFolderKind.Shared)
                {
                    string fullPath = _Manager.GetCurveFolderFullPath(_Kind, _SelParent);

                    if (_SelParent != null)
                    {
                        _SelParentId = _SelParent.Id;

                        cmbLocation.Items.Insert(cmbLocation.Items.Count - 1, new ItemData(WinGlobals.GetTextToFit(cmbLocation, fullPath, TextFormatFlags.PathEllipsis), _SelParent.Id, _Kind));
                    }
                    else
                    {
                        _SelParentId = 0;

                        cmbLocation.Items.Insert(cmbLocation.Items.Count - 1, new ItemData(WinGlobals.GetTextToFit(cmbLocation, fullPath, TextFormatFlags.PathEllipsis), 0, _Kind));
                    }

                    cmbLocation.SelectByItem(fullPath, true);
                    cmbLocation.Enabled = false;
                }
                else
                {
                    // Any other kind above None offers both roots with the private root selected
                    // and the combo left enabled; with kind None only the blank and Browse entries
                    // exist.
                    string userRootPath = _Manager.GetCurveFolderFullPath(CurveFolderKind.Private);
                    cmbLocation.Items.Insert(cmbLocation.Items.Count - 1, new ItemData(WinGlobals.GetTextToFit(cmbLocation, userRootPath, TextFormatFlags.PathEllipsis), 0, CurveFolderKind.Private));

                    string sharedRootPath = _Manager.GetCurveFolderFullPath(CurveFolderKind.Shared);
                    cmbLocation.Items.Insert(cmbLocation.Items.Count - 1, new ItemData(WinGlobals.GetTextToFit(cmbLocation, sharedRootPath, TextFormatFlags.PathEllipsis), 0, CurveFolderKind.Shared));

                    cmbLocation.SelectByItem(userRootPath, true);
                }

                if (cmbLocation.Enabled) cmbLocation.Select(); else txtName.Select();
            }

            // Disabled last because filling the text boxes and selecting combo items above fire
            // handlers that enable OK.
            btnOK.Enabled = false;
        }

        #endregion
    }
}
