/*
 * A dialog for creating or editing a data subscription. Load copies the selected item into the
 * controls, then locks fields when the policy forbids updates. Any edit enables OK. OK validates
 * the code and name and builds either a new item or a clone of the selected one. It offers that
 * item to the callback taken from the manager, which may cancel or take over the save; otherwise
 * the manager saves it and the result becomes the manager's SelDataSubscription. The Subscriptions
 * button opens a relations editor whose reply is stored and mapped after a successful update, and
 * closing after such a reply without OK asks for confirmation.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Ixbetia.WinACL;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Dialogs;

namespace ObteTo.Gdm.Types
{
    /// <summary>
    /// Owns no data of its own beyond the fields below; every lookup, policy check and save goes
    /// through the TypesManager passed to the constructor.
    /// </summary>
    internal class frmDataSubscription : Form
    {
        /// <summary>
        /// Supplies lookups, the policy check, persistence, the folder browser and the shared
        /// SelDataSubscription result.
        /// </summary>
        private readonly TypesManager _MngRef;
        /// <summary>
        /// Taken once from the manager in the constructor; when null, OK goes straight to the
        /// manager's create or update.
        /// </summary>
        private readonly DialogActionEventHandler _Callback = null;
        /// <summary>
        /// Null, or an Id of zero or less, puts OK into create mode; a positive Id means editing a
        /// saved item.
        /// </summary>
        private readonly DataSubscription _SelItem = null;
        /// <summary>
        /// Stays null until the relations editor reports back; it is passed to the callback on
        /// update and mapped after a successful save.
        /// </summary>
        private StringCollection _SelRelations = null;
        /// <summary>
        /// True only when an item was given and the policy denies updating its Uri.
        /// </summary>
        private readonly bool _ReadOnly = false;
        /// <summary>
        /// Set only by Subscriptions_OnAction and cleared at the end of Load, so only a relations
        /// change triggers the close prompt.
        /// </summary>
        private bool _Changed = false;

        private IContainer components = null;
        internal TabControl tbPages;
        internal TabPage tpDetails;
        internal TabPage tpProperties;
        internal Label Label1;
        internal Label Label2;
        internal Label Label3;
        internal Label Label4;
        internal Label Label5;
        internal Label Label6;
        internal TextBox txtCode;
        internal TextBox txtName;
        internal TextBox txtDescription;
        internal TextBox txtMessage;
        internal TextBox txtLocation;
        internal TextBox txtEmail;
        internal CheckBox chkActive;
        internal PropertiesView pCtl;
        internal Button btnOK;
        internal Button btnCancel;
        internal Button btnLocation;
        internal Button btnSubscriptions;

        /// <summary>
        /// Execution starts here when user clicks on the OK button.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Both values are trimmed, so a field holding only spaces counts as empty.
            string vCode = Strings.Trim(txtCode.Text);
            string vName = Strings.Trim(txtName.Text);

            if ((string.IsNullOrEmpty(vName) || string.IsNullOrEmpty(vCode)))
            {
                TaskDialog.Show(ResModule.LoadResString(100),
                                TaskDialogIcon.Critical, TaskDialogButton.Ok);

                return;
            }

            // Create mode covers both a null item and one whose Id is zero or negative.
            if (_SelItem == null || _SelItem.Id <= 0)
            {
                /* Creating new item */
                if (Information.IsNumeric(vCode))
                {
                    TaskDialog.Show(ResModule.LoadResString(101), TaskDialogIcon.Critical, TaskDialogButton.Ok);
                    txtCode.SelectAll();
                    txtCode.Select();
                    return;
                }

                // A duplicate code blocks creation outright, whereas a duplicate name below only
                // asks the user whether to continue.
                if (_MngRef.DataSubscriptions.Find(vCode) != null)
                {
                    TaskDialog.Show(ResModule.LoadResString(395, vCode), TaskDialogIcon.Critical, TaskDialogButton.Ok);
                    txtCode.SelectAll();
                    txtCode.Select();
                    return;
                }

                object existing = _MngRef.DataSubscriptions.Find(vName, FindByMethod.Name);

                if (existing != null)
                { 
                    if (TaskDialog.Show(ResModule.LoadResString(396, vName), TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No)
                    {
                        txtName.SelectAll();
                        txtName.Select();
                        return;
                    }
                }

                DataSubscription newItem = new DataSubscription
                {
                    Code = vCode,
                    Name = vName,
                    Description = Strings.Trim(txtDescription.Text),
                    MessageLocation = Strings.Trim(txtLocation.Text) ,
                    Email = Strings.Trim(txtEmail.Text),
                    Message = Strings.Trim(txtMessage.Text),
                    IsActive = chkActive.Checked,
                    Properties = pCtl.Properties,
                };

                // The access check runs on the new item's Uri before the callback or the manager
                // sees it.
                if (_MngRef.PolicyControl.CanCreate(newItem.Uri))
                {
                    // The callback sees the item first. Cancel keeps the dialog open with nothing
                    // saved; Handled closes it with DialogResult.None and skips both the manager
                    // save and SelDataSubscription.
                    if (_Callback != null)
                    {
                        /* Create new Item */
                        DialogActionEventArgs ee = new DialogActionEventArgs(DialogAction.Execute, newItem);
                        _Callback(this, ee);

                        if (ee.Cancel)
                        {
                            return;
                        }
                        else if (ee.Handled)
                        {
                            DialogResult = DialogResult.None;
                            Close();
                            return;
                        }
                    }

                    // Only a null item or Id 0 is created through the manager. A negative Id skips
                    // CreateDataSubscription, and the new object takes that Id and becomes the
                    // selection.
                    if (_SelItem == null || _SelItem.Id == 0)
                    {
                        // If creation returns false the dialog stays open. The ref lets the
                        // manager hand back the stored object, which then becomes the selection.
                        if (_MngRef.CreateDataSubscription(ref newItem))
                        {
                            _MngRef.SelDataSubscription = newItem;
                            DialogResult = DialogResult.OK;
                            Close();
                        }
                    }
                    else
                    {
                        newItem.Id = _SelItem.Id;
                        _MngRef.SelDataSubscription = newItem;
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                }
                else
                {
                    // When creation is denied the dialog stays open with the code selected so it
                    // can be changed.
                    ErrorDialog.Show(GenericError.AccessDenied, ResModule.LoadResString(397, newItem.Code), TaskDialogIcon.Warning, TaskDialogButton.Ok);
                    txtCode.SelectAll();
                    txtCode.Select();
                }
            }
            else
            {
                /* Editing selected Item */
                object existing = _MngRef.DataSubscriptions.Find(vName, FindByMethod.Name, _SelItem.Id);

                // The lookup excludes the item's own Id, and the prompt appears only if the name
                // really changed, ignoring case. For example, renaming "Alpha" to "alpha" asks
                // nothing.
                if (existing != null && string.Compare(_SelItem.Name, vName, StringComparison.OrdinalIgnoreCase) != 0)
                {
                    if (TaskDialog.Show(ResModule.LoadResString(396, vName), TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No)
                    {
                        txtName.SelectAll();
                        txtName.Select();
                        return;
                    }
                }

                // The read-only check comes after the name prompt; it shows the update-denied
                // message and leaves the dialog open.
                if (_ReadOnly)
                {
                    ErrorDialog.Show(GenericError.UpdateDenied, _SelItem.Uri, TaskDialogIcon.Warning, TaskDialogButton.Ok);
                }
                else
                {
                    // Edits go into a clone, so _SelItem keeps its values if the callback cancels
                    // or the update fails. The code is not copied because its box is read-only for
                    // saved items.
                    DataSubscription sItem = _SelItem.Clone();
                    sItem.Name = vName;
                    sItem.Description = Strings.Trim(txtDescription.Text);
                    sItem.MessageLocation = Strings.Trim(txtLocation.Text);
                    sItem.Email = Strings.Trim(txtEmail.Text);
                    sItem.Message = Strings.Trim(txtMessage.Text);
                    sItem.IsActive = chkActive.Checked;
                    sItem.Properties = pCtl.Properties;

                    if (_Callback != null)
                    {
                        /* Update an Item */
                        DialogActionEventArgs ee = new DialogActionEventArgs(DialogAction.Execute, sItem, _SelRelations);
                        // Unlike the create path, the update also hands the callback the pending
                        // relation list.
                        _Callback(this, ee);

                        if (ee.Cancel)
                        {
                            return;
                        }
                        else if (ee.Handled)
                        {
                            DialogResult = DialogResult.None;
                            Close();
                            return;
                        }
                    }

                    // A failed update leaves the dialog open with the user's edits.
                    if (!_MngRef.UpdateDataSubscription(ref sItem))
                    {
                        return;
                    }

                    // Relations are mapped only after the item itself was saved, and only when the
                    // list is not empty.
                    if ((_SelRelations != null && _SelRelations.Count > 0))
                    {
                        _MngRef.MapDataContentRelations(_SelRelations);
                    }

                    // The selection is fetched again by Id from the manager's collection instead
                    // of reusing the clone.
                    _MngRef.SelDataSubscription = _MngRef.DataSubscriptions.Find(sItem.Id);
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
        }

        /// <summary>
        /// Execution starts here when user clicks on the LOCATION button.
        /// </summary>
        private void btnLocation_Click(object sender, EventArgs e)
        {
            // The prompt text is placed on the manager before the browser opens, and the chosen
            // path is read back from its Filename.
            _MngRef.Description = ResModule.LoadResString(398);

            if (_MngRef.ShowFolderBrowser(Environment.SpecialFolder.Desktop) == DialogResult.OK)
            {
                txtLocation.Text = _MngRef.Filename;
            }
        }

        /// <summary>
        /// Execution starts here when user clicks on the SUBSCRIPTIONS button.
        /// </summary>
        private void btnSubscriptions_Click(object sender, EventArgs e)
        {
            // The callback must be assigned before the editor opens so that its result reaches
            // Subscriptions_OnAction.
            _MngRef.Callback = Subscriptions_OnAction;
            _MngRef.ShowEditDataSubscriptions(_SelItem, _SelRelations, _ReadOnly);
        }

        private void Subscriptions_OnAction(object sender, DialogActionEventArgs e)
        {
            // WParam is cast to StringCollection. Handled tells the editor the result was taken,
            // and OK is enabled so the relations can be saved.
            _SelRelations = (StringCollection)e.WParam;
            e.Handled = true;
            _Changed = true;

            btnOK.Enabled = true;
        }

        /// <summary>
        /// Shared by every editable control, the checkbox and the property view; it enables OK but
        /// does not mark the form as changed.
        /// </summary>
        private void txtCode_TextChanged(object sender, EventArgs e) => btnOK.Enabled = true;

        /// <summary>
        /// Attached again on each focus; it limits typed characters to the given pattern and
        /// applies the configured casing.
        /// </summary>
        private void txtCode_GotFocus(object sender, EventArgs e) => 
            GdmGlobals.EditFilter.Attach(txtCode, EditFilterType.Custom, "[A-Z][a-z][0-9]_-.",
                                        GlobalSettings.CodeCharacterCasing);

        private void frmDataSubscription_Load(object sender, EventArgs e)
        {
            SuspendLayout();

            SettingsManager.ApplyTheme(this);
            GlobalResources.AddFieldReqIcon(new Control[] { txtCode, txtName });

            btnLocation.Image = GlobalResources.LoadGlbResImage(1778, ImageSize.Size16x16);

            // The property view must be initialized before the item's properties are loaded into
            // it below.
            pCtl.Initialize(_MngRef, TypesManager.DefaultPropertyTypes);

            ResumeLayout();

            if (_SelItem != null)
            {
                txtCode.Text = _SelItem.Code;
                txtName.Text = _SelItem.Name;
                txtDescription.Text = _SelItem.Description;
                txtLocation.Text = _SelItem.MessageLocation;
                txtEmail.Text = _SelItem.Email;
                txtMessage.Text = _SelItem.Message;
                chkActive.Checked = _SelItem.IsActive;
                // A clone is loaded, so edits in the view do not touch the selected item's
                // properties until OK.
                pCtl.InitializeProperties(_SelItem.Properties.Clone());

                // The code is fixed once an item is saved; new items keep it editable.
                txtCode.ReadOnly = _SelItem.Id > 0;

                if (_MngRef.VersionInfo.IsGreaterThanEqualTo("4.4.4"))
                {
                    // Relations can only be edited for saved items, and only when the manager's
                    // version check passes.
                    btnSubscriptions.Visible = _SelItem.Id > 0;
                }

                // The title is wrapped in a read-only resource string, and the remaining inputs
                // are locked; the code box is handled above.
                if (_ReadOnly)
                {
                    Text = ResModule.LoadResString(145, Text);
                    new TextBox[] { txtName, txtDescription, txtLocation,
                                    txtEmail, txtMessage }.SetReadOnlyState(true);
                    new Control[] { chkActive, btnLocation }.SetEnabledState(false);
                    pCtl.ReadOnly = true;
                }
            }

            // Filling the boxes fires TextChanged, which enables OK, so both flags are reset here
            // to start from an unedited state.
            _Changed = false;

            btnOK.Enabled = false;
            txtCode.Select();
        }

        /// <summary>
        /// Execution starts here then form is closing.
        /// </summary>
        private void frmDataSubscription_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The conditions short-circuit, so the question is asked only when relations changed,
            // OK did not close the form, and the user or Close() started the close. Answering No
            // keeps the form open.
            e.Cancel = _Changed && DialogResult != DialogResult.OK &&
                       (e.CloseReason == CloseReason.None || e.CloseReason == CloseReason.UserClosing) &&
                        TaskDialog.Show(ResModule.LoadResString(421), TaskDialogIcon.Question, TaskDialogButton.Yes |
                                        TaskDialogButton.No) == TaskDialogButton.No;
        }

        /// <summary>
        /// Execution starts here then form has closed.
        /// </summary>
        private void frmDataSubscription_FormClosed(object sender, FormClosedEventArgs e) => Owner?.Activate();

        /// <summary>
        /// New items are never read-only; an existing item is read-only when the policy denies an
        /// update of its Uri.
        /// </summary>
        public frmDataSubscription(TypesManager manager, DataSubscription selItem)
        {
            InitializeComponent();

            _MngRef = manager;
            _Callback = manager.AcquireCallback();
            _SelItem = selItem;
            _ReadOnly = _SelItem != null && !_MngRef.PolicyControl.CanUpdate(_SelItem.Uri);
        }

        /// <summary>
        /// Releases designer components first; the base dispose runs even if that throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Builds the layout: OK starts disabled, Subscriptions starts hidden, and Cancel's
        /// DialogResult closes the form without running the OK logic.
        /// </summary>
        private void InitializeComponent()
        {
            txtCode = new TextBox();
            Label1 = new Label();
            btnOK = new Button();
            txtName = new TextBox();
            Label2 = new Label();
            tpProperties = new TabPage();
            pCtl = new PropertiesView();
            tpDetails = new TabPage();
            btnLocation = new Button();
            chkActive = new CheckBox();
            Label6 = new Label();
            Label5 = new Label();
            Label4 = new Label();
            txtMessage = new TextBox();
            txtLocation = new TextBox();
            txtEmail = new TextBox();
            txtDescription = new TextBox();
            Label3 = new Label();
            tbPages = new TabControl();
            btnCancel = new Button();
            btnSubscriptions = new Button();
            tpProperties.SuspendLayout();
            tpDetails.SuspendLayout();
            tbPages.SuspendLayout();
            SuspendLayout();
            //
            // txtCode
            //
            txtCode.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtCode.Location = new Point(77, 14);
            txtCode.MaxLength = 100;
            txtCode.Name = "txtCode";
            txtCode.Size = new Size(270, 20);
            txtCode.TabIndex = 1;
            txtCode.TextChanged += txtCode_TextChanged;
            txtCode.GotFocus += txtCode_GotFocus;
            //
            // Label1
            //
            Label1.AutoSize = true;
            Label1.Location = new Point(2, 17);
            Label1.Name = "Label1";
            Label1.Size = new Size(35, 13);
            Label1.TabIndex = 0;
            Label1.Text = "&Code:";
            //
            // btnOK
            //
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Enabled = false;
            btnOK.Location = new Point(214, 295);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(80, 24);
            btnOK.TabIndex = 2;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            //
            // txtName
            //
            txtName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtName.Location = new Point(77, 40);
            txtName.MaxLength = 100;
            txtName.Name = "txtName";
            txtName.Size = new Size(270, 20);
            txtName.TabIndex = 3;
            txtName.TextChanged += txtCode_TextChanged;
            //
            // Label2
            //
            Label2.AutoSize = true;
            Label2.Location = new Point(2, 43);
            Label2.Name = "Label2";
            Label2.Size = new Size(38, 13);
            Label2.TabIndex = 2;
            Label2.Text = "&Name:";
            //
            // tpProperties
            //
            tpProperties.Controls.Add(pCtl);
            tpProperties.Location = new Point(4, 22);
            tpProperties.Name = "tpProperties";
            tpProperties.Padding = new Padding(3);
            tpProperties.Size = new Size(364, 255);
            tpProperties.TabIndex = 1;
            tpProperties.Text = "Properties";
            tpProperties.UseVisualStyleBackColor = true;
            //
            // pCtl
            //
            pCtl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pCtl.Location = new Point(6, 14);
            pCtl.MinimumSize = new Size(250, 100);
            pCtl.Name = "pCtl";
            pCtl.Size = new Size(348, 234);
            pCtl.TabIndex = 1;
            pCtl.OnChange += txtCode_TextChanged;
            //
            // tpDetails
            //
            tpDetails.Controls.Add(btnLocation);
            tpDetails.Controls.Add(chkActive);
            tpDetails.Controls.Add(Label6);
            tpDetails.Controls.Add(Label5);
            tpDetails.Controls.Add(Label4);
            tpDetails.Controls.Add(txtMessage);
            tpDetails.Controls.Add(txtLocation);
            tpDetails.Controls.Add(txtEmail);
            tpDetails.Controls.Add(txtDescription);
            tpDetails.Controls.Add(Label3);
            tpDetails.Controls.Add(txtCode);
            tpDetails.Controls.Add(Label1);
            tpDetails.Controls.Add(txtName);
            tpDetails.Controls.Add(Label2);
            tpDetails.Location = new Point(4, 22);
            tpDetails.Name = "tpDetails";
            tpDetails.Padding = new Padding(3);
            tpDetails.Size = new Size(364, 255);
            tpDetails.TabIndex = 0;
            tpDetails.Text = "Details";
            tpDetails.UseVisualStyleBackColor = true;
            //
            // btnLocation
            //
            btnLocation.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnLocation.Location = new Point(326, 125);
            btnLocation.Name = "btnLocation";
            btnLocation.Size = new Size(21, 20);
            btnLocation.TabIndex = 8;
            btnLocation.UseVisualStyleBackColor = true;
            btnLocation.Click += btnLocation_Click;
            //
            // chkActive
            //
            chkActive.AutoSize = true;
            chkActive.Location = new Point(77, 228);
            chkActive.Name = "chkActive";
            chkActive.Size = new Size(56, 17);
            chkActive.TabIndex = 13;
            chkActive.Text = "Active";
            chkActive.UseVisualStyleBackColor = true;
            chkActive.CheckedChanged += txtCode_TextChanged;
            //
            // Label6
            //
            Label6.AutoSize = true;
            Label6.Location = new Point(2, 180);
            Label6.Name = "Label6";
            Label6.Size = new Size(53, 13);
            Label6.TabIndex = 11;
            Label6.Text = "&Message:";
            //
            // Label5
            //
            Label5.AutoSize = true;
            Label5.Location = new Point(2, 154);
            Label5.Name = "Label5";
            Label5.Size = new Size(35, 13);
            Label5.TabIndex = 9;
            Label5.Text = "&Email:";
            //
            // Label4
            //
            Label4.AutoSize = true;
            Label4.Location = new Point(2, 128);
            Label4.Name = "Label4";
            Label4.Size = new Size(51, 13);
            Label4.TabIndex = 6;
            Label4.Text = "&Location:";
            //
            // txtMessage
            //
            txtMessage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtMessage.Location = new Point(77, 177);
            txtMessage.Multiline = true;
            txtMessage.Name = "txtMessage";
            txtMessage.Size = new Size(270, 45);
            txtMessage.TabIndex = 12;
            txtMessage.TextChanged += txtCode_TextChanged;
            //
            // txtLocation
            //
            txtLocation.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtLocation.AutoCompleteSource = AutoCompleteSource.FileSystemDirectories;
            txtLocation.Location = new Point(77, 125);
            txtLocation.MaxLength = 200;
            txtLocation.Name = "txtLocation";
            txtLocation.Size = new Size(246, 20);
            txtLocation.TabIndex = 7;
            txtLocation.TextChanged += txtCode_TextChanged;
            //
            // txtEmail
            //
            txtEmail.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtEmail.Location = new Point(77, 151);
            txtEmail.MaxLength = 50;
            txtEmail.Name = "txtEmail";
            txtEmail.Size = new Size(270, 20);
            txtEmail.TabIndex = 10;
            txtEmail.TextChanged += txtCode_TextChanged;
            //
            // txtDescription
            //
            txtDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtDescription.Location = new Point(77, 66);
            txtDescription.MaxLength = 1000;
            txtDescription.Multiline = true;
            txtDescription.Name = "txtDescription";
            txtDescription.Size = new Size(270, 45);
            txtDescription.TabIndex = 5;
            txtDescription.TextChanged += txtCode_TextChanged;
            //
            // Label3
            //
            Label3.AutoSize = true;
            Label3.Location = new Point(2, 69);
            Label3.Name = "Label3";
            Label3.Size = new Size(63, 13);
            Label3.TabIndex = 4;
            Label3.Text = "&Description:";
            //
            // tbPages
            //
            tbPages.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tbPages.Controls.Add(tpDetails);
            tbPages.Controls.Add(tpProperties);
            tbPages.Location = new Point(8, 8);
            tbPages.Name = "tbPages";
            tbPages.SelectedIndex = 0;
            tbPages.Size = new Size(372, 281);
            tbPages.TabIndex = 0;
            //
            // btnCancel
            //
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(300, 295);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(80, 24);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            //
            // btnSubscriptions
            //
            btnSubscriptions.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnSubscriptions.Location = new Point(8, 295);
            btnSubscriptions.Name = "btnSubscriptions";
            btnSubscriptions.Size = new Size(110, 24);
            btnSubscriptions.TabIndex = 1;
            btnSubscriptions.Text = "&Subscriptions...";
            btnSubscriptions.UseVisualStyleBackColor = true;
            btnSubscriptions.Visible = false;
            btnSubscriptions.Click += btnSubscriptions_Click;
            //
            // frmDataSubscription
            //
            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(387, 327);
            Controls.Add(btnSubscriptions);
            Controls.Add(btnOK);
            Controls.Add(tbPages);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmDataSubscription";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Data Subscription";
            FormClosing += frmDataSubscription_FormClosing;
            FormClosed += frmDataSubscription_FormClosed;
            Load += frmDataSubscription_Load;
            tpProperties.ResumeLayout(false);
            tpDetails.ResumeLayout(false);
            tpDetails.PerformLayout();
            tbPages.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
