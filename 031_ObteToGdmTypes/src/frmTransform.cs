/*
 * Runs the dialog that creates a transform or edits an existing one: its code, name, category,
 * description, versioning flag and content. Content can come from a chosen file, from one of the
 * content editors, or from a diff against stored versions or a file; the editor and diff leave
 * their result in a pending-content field that OK then saves. Load fills the fields and decides
 * whether the dialog creates or updates. OK validates, offers the result to the manager's optional
 * callback, and then has the manager create or update, while closing asks before discarding
 * content changes. The read-only flag, fixed in the constructor, governs which controls are
 * enabled and whether OK may update.
 */
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.API;
using System;
using Ixbetia.WinACL;
using static ObteTo.Gdm.Dialogs.CommonDialogs;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using XtremeCommandBars;
using Ixbetia.WinAGL;

namespace ObteTo.Gdm.Types
{
    internal partial class frmTransform : Form
    {

        /// <summary>
        /// Supplies the type lists, policy checks, file dialogs, editors and the create and update
        /// calls used throughout the dialog.
        /// </summary>
        private readonly TypesManager _MngRef;
        /// <summary>
        /// Optional hook from the manager, offered each create or update before the manager
        /// performs it; it may cancel the action or take it over.
        /// </summary>
        private readonly DialogActionEventHandler _Callback;
        /// <summary>
        /// The transform being edited; null means the dialog creates a new one, and Load sets it to
        /// null when the passed item has no positive Id, so such an item only seeds the fields.
        /// </summary>
        private Transform? _SelItem;
        /// <summary>
        /// Diff setup built on the first compare against versions and reused by later clicks, so
        /// version text already loaded is kept.
        /// </summary>
        private DiffCriteria? _Compare;
        /// <summary>
        /// Version list fetched on the first compare and cached for the dialog's life.
        /// </summary>
        private TransformInfos? _Versions;
        /// <summary>
        /// Pending content from an editor, a compare or a seeding item; null means none, and OK
        /// then uses the file or, for an update, leaves the content unchanged.
        /// </summary>
        private string? _Content;
        /// <summary>
        /// True for system transforms or when policy denies update; set once in the constructor.
        /// </summary>
        private readonly bool _ReadOnly;
        /// <summary>
        /// Marks unsaved content changes and drives the discard prompt on closing; plain field
        /// edits do not set it.
        /// </summary>
        private bool _Changed;
        private IContainer? components;
     

        /// <summary>
        /// Validates the fields, picks the content source and then either creates a transform or
        /// saves a changed clone of the selected one. Each failed check shows a message, focuses
        /// the offending field and leaves the dialog open; only a successful manager call sets OK
        /// and closes.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {

            string code = txtCode.Text.Trim();
            string name = txtName.Text.Trim();
            string category = cmbCategory.Text.Trim();
            string description = txtDescription.Text.Trim();
            string filename = txtFilename.Text.Trim();
            string? content = null;

            // Code, name and category are required; description and filename may be empty.
            if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(code) || string.IsNullOrEmpty(category) )
            {
                TaskDialog.Show(ResModule.LoadResString(100), TaskDialogIcon.Warning, TaskDialogButton.Ok);
                return;
            }

            // A new transform needs an existing file or pending content; an edit may leave the
            // filename blank, but a typed path must exist. Example: editing with filename "a.xsl"
            // that does not exist stops here, while a blank filename passes.
            if ((_SelItem == null && !File.Exists(filename) && _Content == null) || (_SelItem != null && !string.IsNullOrEmpty(filename) && !File.Exists(filename)) )
            {
                TaskDialog.Show(ResModule.LoadResString(223), TaskDialogIcon.Warning, TaskDialogButton.Ok);
                txtFilename.SelectAll();
                txtFilename.Select();
                return;
            }

            // A file on disk wins over pending content, so edited text is replaced if a valid path
            // is also typed.
            if (File.Exists(filename))
            {
                // The extension, wrapped in pipes, must occur in the list loaded from resource
                // 264; for "x.xsl" the search is for "|.xsl|", and 0 means not found.
                if (Strings.InStr(ResModule.LoadResString(264), "|" + Path.GetExtension(filename) + "|", false) == 0)
                {
                    TaskDialog.Show(ResModule.LoadResString(219), TaskDialogIcon.Warning, TaskDialogButton.Ok);
                    txtFilename.SelectAll();
                    txtFilename.Select();
                    return;          
                }

                content = File.ReadAllText(filename);
            }
            else if (_Content != null)
            {
                content = _Content;
            }

            // Create path: runs only when no existing item is selected, and every branch inside it
            // returns.
            if (_SelItem == null)
            {
                // A purely numeric code is refused, and so is a code already in use, while a
                // duplicate name below only asks for confirmation.
                if (Information.IsNumeric(code))
                {
                    TaskDialog.Show(ResModule.LoadResString(101), TaskDialogIcon.Warning, TaskDialogButton.Ok);
                    txtCode.SelectAll();
                    txtCode.Select();
                    return;
                }

                if (_MngRef.TransformTypes.Find(code) != null)
                {
                    TaskDialog.Show(ResModule.LoadResString(214, code), TaskDialogIcon.Warning, TaskDialogButton.Ok);
                    txtCode.SelectAll();
                    txtCode.Select();
                    return;
                }

                if (_MngRef.TransformTypes.Find(name,FindByMethod.Name) != null && TaskDialog.Show(ResModule.LoadResString(215, name), TaskDialogIcon.Question, TaskDialogButton.No | TaskDialogButton.Yes) == TaskDialogButton.No)
                {
                    txtName.SelectAll();
                    txtName.Select();
                    return;
                }

                Transform selItem = new()
                {
                    Code = code,
                    Name = name,
                    Content = content,
                    Category = category,
                    Description = description,
                    EnableVersioning = chkEnableVersioning.Checked
                };

                // Policy is checked on the new item's Uri before the callback sees it.
                if (_MngRef.PolicyControl.CanCreate(selItem.Uri))
                {

                    // Cancel keeps the dialog open untouched; Handled closes it without an OK
                    // result and skips the manager's create.
                    if (_Callback != null)
                    {
                        DialogActionEventArgs args = new(DialogAction.Create, selItem);
                        _Callback.Invoke(this, args);
                        if (args.Cancel)
                        {
                            return;
                        }
                        if (args.Handled)
                        {
                            DialogResult = DialogResult.None;
                            Close();
                            return;
                        }
                    }

                    // Passed by ref, so the manager may replace the item; the possibly replaced
                    // item becomes the selection.
                    if (_MngRef.CreateTransform(ref selItem))
                    {
                        _MngRef.SelTransform = selItem;
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                }
                else
                {
                    ErrorDialog.Show(GenericError.AccessDenied, ResModule.LoadResString(217, selItem.Code), TaskDialogIcon.Error, TaskDialogButton.Ok);
                    txtCode.SelectAll();
                    txtCode.Select();
                }
                return;
            }

            // Update path. The duplicate-name search skips the item's own Id and asks only when
            // the name actually changed, ignoring case; renaming "Orders" to "ORDERS" never
            // prompts.
            if (_MngRef.TransformTypes.Find(name, FindByMethod.Name, _SelItem.Id) != null && string.Compare(_SelItem.Name, name, StringComparison.OrdinalIgnoreCase) != 0 && TaskDialog.Show(ResModule.LoadResString(215, name), TaskDialogIcon.Question, TaskDialogButton.No | TaskDialogButton.Yes) == TaskDialogButton.No)
            {
                txtName.SelectAll();
                txtName.Select();
                return;
            }

            // Read-only items reach this check only after the name prompt, and are never updated.
            if (_ReadOnly)
            {
                ErrorDialog.Show(GenericError.UpdateLocked, _SelItem.Uri, TaskDialogIcon.Error, TaskDialogButton.Ok);
                return;
            }

            // Changes go onto a clone so the selected item stays as it was if a later step
            // cancels.
            Transform v = _SelItem.Clone();
            v.Name = name;
            v.Category = category;
            v.Description = description;
            v.EnableVersioning = chkEnableVersioning.Checked;

            if (content != null)
            {
                v.Content = content;
            }

            // A reason is asked for only when the new content hashes differently from the stored
            // content; edits to name or category alone save without one. Cancelling the reason
            // dialog leaves everything unsaved.
            if (content != null && !_SelItem.Content.ComputeHashToStr().Equals(v.Content.ComputeHashToStr()))
            {
                ReasonDialogResult result = _MngRef.ShowSaveDialog(new ReasonDialogInfo(ResModule.LoadResString(343, _SelItem.Name), TaskDialogButton.Save), ReasonCategory.Transform, this);
                if (result.Button != TaskDialogButton.Save)
                {
                    return;
                }
                v.ModifiedReason = result.Reason;
            }

            // Same callback contract as on create, now with the modified clone and the Update
            // action.
            if (_Callback != null)
            {
                DialogActionEventArgs args = new(DialogAction.Update, v);
                _Callback.Invoke(this, args);

                if (args.Cancel)
                {
                    return;
                }
                if (args.Handled)
                {
                    DialogResult = DialogResult.None;
                    Close();
                    return;
                }
            }

            // System items are sent to the TransformInfo overload of UpdateTransform; other items
            // go through the Transform overload below.
            if (v.IsSystem)
            {
                TransformInfo info = v;
                if (_MngRef.UpdateTransform(ref info))
                {
                    // The selection is re-read by Id so it reflects what the manager stored rather
                    // than the local clone.
                    _MngRef.SelTransform = _MngRef.TransformTypes.Find(v.Id);
                    DialogResult = DialogResult.OK;
                    Close();
                }
                return;
            }

            if (_MngRef.UpdateTransform(ref v))
            {
                _MngRef.SelTransform = _MngRef.TransformTypes.Find(v.Id);
                DialogResult = DialogResult.OK;
                Close();
            }

        }

        /// <summary>
        /// Loader handed to the diff editor and also used for the first source: fetches one version
        /// by its Id and fills its text, using an empty string when the version is missing or has
        /// no content.
        /// </summary>
        private void GetContent(DiffCriteria.DiffSet source)
        {

            using (new WaitCursor())
            {
                Transform? v = _MngRef.API.GetTransform(source.Id);
                source.Text = v != null && v.HasContent ? v.Content : string.Empty;
            }

        }

        /// <summary>
        /// Compares the current content with stored versions, or with a chosen file when there are
        /// none, and on OK takes the edited current side as pending content.
        /// </summary>
        private void btnCompare_Click(object sender, EventArgs e)
        {

            using (new WaitCursor())
            {
                // Compare is enabled only for stored items, so the selected item is set whenever
                // this runs.
                if (_Versions == null)
                {
                    _Versions = _MngRef.API.GetTransformVersions(_SelItem!.Uri);
                }

                if (_Versions.Count > 0 )
                {

                    if (_Compare == null)
                    {
                        Users users = _MngRef.Security.Users;

                        // Built once: Targets[0] is the current version with its stored content,
                        // and each older version is one read-only set added to both lists, so
                        // either side can show it.
                        _Compare = new DiffCriteria()
                        {
                            Language = SyntaxLanguageLexier.XML
                        };

                        _Compare.Targets.Add(new DiffCriteria.DiffSet("Current Version (Modified: " + users.GetFullName(_SelItem!.ModifiedBy) + ", " + _SelItem.ModifiedDate.ToString(GlobalSettings.ShortDateTimeFormat) + ")", "Current Version - " + _SelItem.ModifiedReason, _SelItem.Content));

                        foreach (TransformInfo v in _Versions)
                        {

                            // Version text is not set here; the diff editor loads it on demand
                            // through GetContent.
                            DiffCriteria.DiffSet k = new()
                            {
                                Id = v.Id,
                                ReadOnly = true,
                                Title = $"Version {v.Version} [Read-Only] - {v.ModifiedReason}",
                                Name = $"Version {v.Version} (Modified: {users.GetFullName(v.ModifiedBy)}, {v.ModifiedDate.ToString(GlobalSettings.ShortDateTimeFormat)})"
                            };

                            _Compare.Sources.Add(k);
                            _Compare.Targets.Add(k);

                        }

                        // Only the first version's text is loaded up front, so the editor opens
                        // with something to compare.
                        GetContent(_Compare.Sources[0]);
                    }

                    // Pending edits replace the current side on every opening, so a second compare
                    // starts from the text kept by the first.
                    if (_Content!= null)
                    {
                        _Compare.Targets[0].Text = _Content;
                    }

                    if (_MngRef.Tools.ShowDiffEditor(_Compare, GetContent, this) != DialogResult.OK)
                    {
                        return;
                    }

                    // The edited current side becomes the pending content that OK saves.
                    _Content = _Compare.Targets[0].Text;
                    _Changed = true;
                    btnOK.Enabled = true;

                }
                else
                {
                    // The wait cursor is cleared before asking, since the prompt and file dialog
                    // run inside the WaitCursor scope.
                    WaitCursor.Reset();
                    if (TaskDialog.Show(ResModule.LoadResString(342), TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No) != TaskDialogButton.Yes)
                    {
                        return;
                    }

                    _MngRef.Title = "Select";
                    _MngRef.Filter = ResModule.LoadResString(218);
                    _MngRef.FilterIndex = 0;

                    if (_MngRef.ShowOpenFile() != DialogResult.OK)
                    {
                        return;
                    }
                    try
                    {

                        // One-off setup: the chosen file is a read-only source against the current
                        // version; read failures land in the catch and show a message.
                        DiffCriteria compare = new DiffCriteria()
                        {
                            Language = SyntaxLanguageLexier.XML
                        };

                        compare.Sources.Add(new DiffCriteria.DiffSet(_MngRef.Filename, Path.GetFileName(_MngRef.Filename), File.ReadAllText(_MngRef.Filename)) { ReadOnly = true });
                        compare.Targets.Add(new DiffCriteria.DiffSet("Current Version (Modified: " + _MngRef.Security.Users.GetFullName(_SelItem!.ModifiedBy) + ", " + _SelItem.ModifiedDate.ToString(GlobalSettings.ShortDateTimeFormat) + ")", "Current Version - " + _SelItem.ModifiedReason, _SelItem.Content));

                        if (_MngRef.Tools.ShowDiffEditor(compare, this) != DialogResult.OK)
                        {
                            return;
                        }

                        _Content = compare.Targets[0].Text;
                        _Changed = true;
                        btnOK.Enabled = true;
                    }
                    catch (Exception ex)
                    {
                        TaskDialog.Show("Transforms", ResModule.LoadResString(415), ex, TaskDialogIcon.Stop, TaskDialogButton.Ok);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the transform's content in the editor picked from the editor button's menu: 2121
        /// XML, 2123 XSLT, 2122 XML Schema, 2120 HTML (the XML editor with the XHTML schema), 2130
        /// Metadata, 2131 Text; the button itself (1777) opens the XSLT editor, a transform's own
        /// kind. 0 (the menu closed without a choice) opens nothing. The text edited is the pending
        /// content if any, else the chosen file, else the stored content; on OK it becomes the
        /// pending content that OK saves, as after a compare. Read-only transforms are shown only.
        /// </summary>
        private void EditContent(int cmd)
        {
            if (cmd <= 0)
                return;

            string filename = txtFilename.Text.Trim();
            // Example: with no pending content and a blank filename, File.Exists fails and the
            // selected item's stored content is used; for a new item with none of these the editor
            // opens empty.
            string content = _Content ?? (File.Exists(filename) ? File.ReadAllText(filename) : _SelItem?.Content) ?? string.Empty;
            var options = _ReadOnly ? EditorOption.ReadOnly : EditorOption.None;

            DialogResult result;
            switch (cmd)
            {
                case CmdIds.XmlEditor: result = _MngRef.Tools.ShowXmlEditor(SchemaResolverKind.Xml, content, options, this); break;
                case CmdIds.XsdEditor: result = _MngRef.Tools.ShowXmlEditor(SchemaResolverKind.XmlSchema, content, options, this); break;
                case CmdIds.HtmlEditor: result = _MngRef.Tools.ShowXmlEditor(SchemaResolverKind.XHTML, content, options, this); break;
                case CmdIds.MetaEditor: result = _MngRef.Tools.ShowMetadataEditor(content, options, this); break;
                case CmdIds.TextEditor: result = _MngRef.Tools.ShowTextEditor(content, options, this); break;
                default: result = _MngRef.Tools.ShowXmlEditor(SchemaResolverKind.XSLT, content, options, this); break;
            }

            if (result != DialogResult.OK || _ReadOnly)
                return;

            // The edited text is read back from the manager's tools after the editor closes.
            _Content = _MngRef.Tools.SelText;
            _Changed = true;
            btnOK.Enabled = true;
        }

        /// <summary>
        /// Treats the rightmost 18 pixels of the button, where Load places its image, as a dropdown
        /// that opens the editor menu; a release elsewhere goes straight to EditContent with the
        /// button's own command. Releasing any mouse button triggers it.
        /// </summary>
        private void btnEditor_MouseUp(object sender, MouseEventArgs e)
        {

            if (e.Location.X > btnEditor.Width - 18)
            {
                // The popup belongs to the manager and is shared, so it is cleared before filling
                // and again after use.
                CommandBar pop = _MngRef.CmdPopup;
                pop.Clear();

                pop.AddEx(XTPControlType.xtpControlButton, CmdIds.XmlEditor, "XML Editor");
                pop.AddEx(XTPControlType.xtpControlButton, CmdIds.XsltEditor, "XSLT Editor");
                pop.AddEx(XTPControlType.xtpControlButton, CmdIds.XsdEditor, "XML Schema Editor");
                pop.AddEx(XTPControlType.xtpControlButton, CmdIds.HtmlEditor, "HTML Editor", CommandBarControlOption.None);
                pop.AddEx(XTPControlType.xtpControlButton, CmdIds.MetaEditor, "Metadata Editor");
                pop.AddEx(XTPControlType.xtpControlButton, CmdIds.TextEditor, "Text Editor", CommandBarControlOption.None);

                // The button's Left and Bottom are in the group box's coordinates, so the group
                // box converts them to the screen point under the button's lower-left corner.
                Point p = gbDetails.PointToScreen(new Point(btnEditor.Left, btnEditor.Bottom));
                // TPM_RETURNCMD makes the popup return the chosen command id instead of sending
                // it, so EditContent receives it directly.
                EditContent(pop.ShowPopup(XTPTrackPopupFlags.TPM_RETURNCMD, p.X, p.Y));
                pop.Clear();
            }
            else
            {
                EditContent(1777);
            }

        }

        /// <summary>
        /// Writes the stored item, not any pending content, to a chosen file, suggesting its
        /// display name and an .xsl extension; the button is enabled only for stored items with
        /// content.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {

            _MngRef.Title = "Save As";
            _MngRef.Filter = ResModule.LoadResString(218);
            _MngRef.FilterIndex = 0;
            _MngRef.DefaultExt = ".xsl";
            _MngRef.Filename = _SelItem!.DisplayName;
            if (_MngRef.ShowSaveFile() == DialogResult.OK)
            {
                _SelItem.WriteTo(_MngRef.Filename);
            }

        }

        /// <summary>
        /// Picks a content file with the same extension check as OK; setting the filename box also
        /// fires the shared change handler, which enables OK.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {

            _MngRef.Title = "Open";
            _MngRef.Filter = ResModule.LoadResString(218);
            _MngRef.FilterIndex = 0;

            if (_MngRef.ShowOpenFile() != DialogResult.OK)
            {
                return;
            }

            if (Strings.InStr(ResModule.LoadResString(264), "|" + Path.GetExtension(_MngRef.Filename) + "|", false) == 0)
            {
                TaskDialog.Show(ResModule.LoadResString(219), TaskDialogIcon.Warning, TaskDialogButton.Ok);
                return;
            }
            _Changed = true;
            txtFilename.Text = _MngRef.Filename;

        }

        /// <summary>
        /// Shared change handler for the code, name, category, description, filename and versioning
        /// controls, and for category clicks. Any of them enables OK, but only a filename naming an
        /// existing file marks the content as changed.
        /// </summary>
        private void txtCode_TextChanged(object sender, EventArgs e)
        {

            if (sender.Equals(txtFilename))
            {
                if (File.Exists(txtFilename.Text))
                {
                    _Changed = true;
                }
            }

            btnOK.Enabled = true;

        }

        private void txtCode_GotFocus(object sender, EventArgs e)
        {
            // The filter is attached on every focus gain, limiting the code to the listed
            // character set with the configured casing.
            GdmGlobals.EditFilter.Attach(txtCode, EditFilterType.Custom, "[A-Z][a-z][0-9]_-.", GlobalSettings.CodeCharacterCasing);
        }


        /// <summary>
        /// Fills the form from the passed item and decides which controls may be used.
        /// </summary>
        private void frmTransform_Load(object sender, EventArgs e)
        {

            SuspendLayout();
            SettingsManager.ApplyTheme(this);
            GlobalResources.AddFieldReqIcon([txtCode, txtName, txtFilename, cmbCategory], false);
            lblEditorInfo.Text = ResModule.LoadResString(340);
            lblCompareInfo.Text = ResModule.LoadResString(341);
            btnEditor.Text = "Content &Editor..." + Strings.Space(5);
            btnEditor.Image = GlobalResources.LoadGlbResImage(1746, ImageSize.Small);
            btnEditor.ImageAlign = ContentAlignment.MiddleRight;
            ResumeLayout();
            // Category choices come from the categories of existing transforms, listed sorted.
            _MngRef.PopulateList(cmbCategory, _MngRef.TransformTypes.QuickList(p => p.Category, true),
                PopulateOption.IsSorted);

            if (_SelItem != null)
            {
                txtCode.Text = _SelItem.Code;
                txtName.Text = _SelItem.Name;
                cmbCategory.Text = _SelItem.Category;
                txtDescription.Text = _SelItem.Description;
                chkEnableVersioning.Checked = _SelItem.EnableVersioning;

                // A positive Id means a stored item, whose code can no longer change.
                if (_SelItem.Id > 0)
                {
                    txtCode.ReadOnly = true;
                    btnSave.Enabled = _SelItem.HasContent;
                    // Compare needs the tools and versioning enabled on the stored item.
                    btnCompare.Enabled = _MngRef.HasTools && _SelItem.EnableVersioning;

                    if (_SelItem.IsSystem || _ReadOnly)
                    {
                        txtFilename.ReadOnly = true;
                        btnBrowse.Enabled = false;
                        btnEditor.Enabled = false;
                        chkEnableVersioning.Enabled = false;
                    }

                    if (_ReadOnly)
                    {
                        Text = ResModule.LoadResString(145, Text);
                        new TextBoxBase[] { txtName, txtDescription }.SetReadOnlyState(true);
                        cmbCategory.Enabled = false;            
                    }

                }
                else
                {
                    // An item without a positive Id only seeds the fields; its content becomes
                    // pending, and clearing _SelItem sends OK down the create path.
                    _Content = _SelItem.Content;
                    _SelItem = null;
                }
            }

            // Filling the fields above fires the shared change handler, so the change flag and OK
            // are reset only after it.
            _Changed = false;
            // This final assignment decides the editor button's state, whatever was set above.
            btnEditor.Enabled = !_ReadOnly && _MngRef.HasTools;
            btnOK.Enabled = false;
            txtCode.Select();
        }

        private void frmTransform_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Asks only when content changes are unsaved and the dialog is closing without OK, for
            // a user close or an unspecified reason; answering No cancels the close. Example:
            // after a compare changed the content, a user close without OK prompts, while one
            // after only a rename does not.
            e.Cancel = _Changed && DialogResult != DialogResult.OK && (e.CloseReason == CloseReason.None || e.CloseReason == CloseReason.UserClosing) && TaskDialog.Show(ResModule.LoadResString(418), TaskDialogIcon.Question, TaskDialogButton.No | TaskDialogButton.Yes) == TaskDialogButton.No;
        }

        private void frmTransform_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Returns activation to the owning window once the dialog is gone.
            Owner?.Activate();
        }

        private void frmTransform_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpManager.ShowHelp("idh_units");
        }

        /// <summary>
        /// The callback is taken once here, and _ReadOnly is fixed from the item's system flag and
        /// the update policy on its Uri; a null item is never read-only.
        /// </summary>
        public frmTransform(TypesManager manager, Transform? selItem)
        {
            InitializeComponent();
            _MngRef = manager;
            _Callback = manager.AcquireCallback();
            _SelItem = selItem;
            _ReadOnly = _SelItem != null && (_SelItem.IsSystem || !_MngRef.PolicyControl.CanUpdate(_SelItem.Uri));
        }

        /// <summary>
        /// Releases the designer components, and the base form's disposal runs even if that throws.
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
        /// Designer layout: OK starts disabled and is the accept button, Cancel returns Cancel,
        /// Compare and Save As start disabled until Load enables them, and most input controls
        /// share txtCode_TextChanged.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            btnCancel = new Button();
            gbDetails = new GroupBox();
            lblCompareInfo = new Label();
            lblEditorInfo = new Label();
            btnCompare = new Button();
            btnEditor = new Button();
            chkEnableVersioning = new CheckBox();
            txtFilename = new TextBox();
            cmbCategory = new ComboBox();
            btnSave = new Button();
            txtDescription = new TextBox();
            Label5 = new Label();
            Label4 = new Label();
            btnBrowse = new Button();
            Label3 = new Label();
            txtName = new TextBox();
            Label2 = new Label();
            txtCode = new TextBox();
            Label1 = new Label();
            btnOK = new Button();
            gbDetails.SuspendLayout();
            SuspendLayout();

            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(341, 311);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(80, 24);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;

            gbDetails.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gbDetails.Controls.Add(lblCompareInfo);
            gbDetails.Controls.Add(lblEditorInfo);
            gbDetails.Controls.Add(btnCompare);
            gbDetails.Controls.Add(btnEditor);
            gbDetails.Controls.Add(chkEnableVersioning);
            gbDetails.Controls.Add(txtFilename);
            gbDetails.Controls.Add(cmbCategory);
            gbDetails.Controls.Add(btnSave);
            gbDetails.Controls.Add(txtDescription);
            gbDetails.Controls.Add(Label5);
            gbDetails.Controls.Add(Label4);
            gbDetails.Controls.Add(btnBrowse);
            gbDetails.Controls.Add(Label3);
            gbDetails.Controls.Add(txtName);
            gbDetails.Controls.Add(Label2);
            gbDetails.Controls.Add(txtCode);
            gbDetails.Controls.Add(Label1);
            gbDetails.Location = new System.Drawing.Point(8, 8);
            gbDetails.Name = "gbDetails";
            gbDetails.Size = new System.Drawing.Size(413, 297);
            gbDetails.TabIndex = 0;
            gbDetails.TabStop = false;
            gbDetails.Text = "Details";

            lblCompareInfo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lblCompareInfo.Location = new System.Drawing.Point(6, 261);
            lblCompareInfo.Name = "lblCompareInfo";
            lblCompareInfo.Size = new System.Drawing.Size(224, 34);
            lblCompareInfo.TabIndex = 15;
            lblCompareInfo.Text = "info...";

            lblEditorInfo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lblEditorInfo.Location = new System.Drawing.Point(6, 221);
            lblEditorInfo.Name = "lblEditorInfo";
            lblEditorInfo.Size = new System.Drawing.Size(210, 33);
            lblEditorInfo.TabIndex = 13;
            lblEditorInfo.Text = "info...";

            btnCompare.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCompare.Enabled = false;
            btnCompare.Location = new System.Drawing.Point(271, 261);
            btnCompare.Name = "btnCompare";
            btnCompare.Size = new System.Drawing.Size(124, 24);
            btnCompare.TabIndex = 16;
            btnCompare.Text = "Co&mpare...";
            btnCompare.UseVisualStyleBackColor = true;
            btnCompare.Click += btnCompare_Click;

            btnEditor.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnEditor.Location = new System.Drawing.Point(271, 221);
            btnEditor.Name = "btnEditor";
            btnEditor.Size = new System.Drawing.Size(124, 24);
            btnEditor.TabIndex = 14;
            btnEditor.Text = "Content &Editor...";
            btnEditor.UseVisualStyleBackColor = true;
            btnEditor.MouseUp += btnEditor_MouseUp;

            chkEnableVersioning.AutoSize = true;
            chkEnableVersioning.Location = new System.Drawing.Point(83, 183);
            chkEnableVersioning.Name = "chkEnableVersioning";
            chkEnableVersioning.Size = new System.Drawing.Size(110, 17);
            chkEnableVersioning.TabIndex = 12;
            chkEnableVersioning.Text = "Enable versioning";
            chkEnableVersioning.UseVisualStyleBackColor = true;
            chkEnableVersioning.CheckedChanged += txtCode_TextChanged;

            txtFilename.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtFilename.AutoCompleteSource = AutoCompleteSource.FileSystem;
            txtFilename.Location = new System.Drawing.Point(83, 157);
            txtFilename.Name = "txtFilename";
            txtFilename.Size = new System.Drawing.Size(312, 20);
            txtFilename.TabIndex = 9;
            txtFilename.TextChanged += txtCode_TextChanged;

            cmbCategory.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cmbCategory.FormattingEnabled = true;
            cmbCategory.Location = new System.Drawing.Point(83, 71);
            cmbCategory.MaxLength = 50;
            cmbCategory.Name = "cmbCategory";
            cmbCategory.Size = new System.Drawing.Size(312, 21);
            cmbCategory.TabIndex = 5;
            cmbCategory.TextChanged += txtCode_TextChanged;
            cmbCategory.Click += txtCode_TextChanged;

            btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnSave.Enabled = false;
            btnSave.Location = new System.Drawing.Point(229, 183);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(80, 24);
            btnSave.TabIndex = 10;
            btnSave.Text = "&Save As...";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += btnSave_Click;

            txtDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtDescription.Location = new System.Drawing.Point(83, 98);
            txtDescription.MaxLength = 250;
            txtDescription.Multiline = true;
            txtDescription.Name = "txtDescription";
            txtDescription.Size = new System.Drawing.Size(312, 45);
            txtDescription.TabIndex = 7;
            txtDescription.TextChanged += txtCode_TextChanged;

            Label5.AutoSize = true;
            Label5.Location = new System.Drawing.Point(6, 160);
            Label5.Name = "Label5";
            Label5.Size = new System.Drawing.Size(47, 13);
            Label5.TabIndex = 8;
            Label5.Text = "C&ontent:";

            Label4.AutoSize = true;
            Label4.Location = new System.Drawing.Point(6, 101);
            Label4.Name = "Label4";
            Label4.Size = new System.Drawing.Size(63, 13);
            Label4.TabIndex = 6;
            Label4.Text = "&Description:";

            btnBrowse.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnBrowse.Location = new System.Drawing.Point(315, 183);
            btnBrowse.Name = "btnBrowse";
            btnBrowse.Size = new System.Drawing.Size(80, 24);
            btnBrowse.TabIndex = 11;
            btnBrowse.Text = "&Browse...";
            btnBrowse.UseVisualStyleBackColor = true;
            btnBrowse.Click += btnBrowse_Click;

            Label3.AutoSize = true;
            Label3.Location = new System.Drawing.Point(6, 74);
            Label3.Name = "Label3";
            Label3.Size = new System.Drawing.Size(52, 13);
            Label3.TabIndex = 4;
            Label3.Text = "Ca&tegory:";

            txtName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtName.Location = new System.Drawing.Point(83, 45);
            txtName.MaxLength = 100;
            txtName.Name = "txtName";
            txtName.Size = new System.Drawing.Size(312, 20);
            txtName.TabIndex = 3;
            txtName.TextChanged += txtCode_TextChanged;

            Label2.AutoSize = true;
            Label2.Location = new System.Drawing.Point(6, 48);
            Label2.Name = "Label2";
            Label2.Size = new System.Drawing.Size(38, 13);
            Label2.TabIndex = 2;
            Label2.Text = "&Name:";

            txtCode.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtCode.Location = new System.Drawing.Point(83, 19);
            txtCode.MaxLength = 100;
            txtCode.Name = "txtCode";
            txtCode.Size = new System.Drawing.Size(312, 20);
            txtCode.TabIndex = 1;
            txtCode.TextChanged += txtCode_TextChanged;
            txtCode.GotFocus += txtCode_GotFocus;

            Label1.AutoSize = true;
            Label1.Location = new System.Drawing.Point(6, 22);
            Label1.Name = "Label1";
            Label1.Size = new System.Drawing.Size(35, 13);
            Label1.TabIndex = 0;
            Label1.Text = "&Code:";

            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Enabled = false;
            btnOK.Location = new System.Drawing.Point(255, 311);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(80, 24);
            btnOK.TabIndex = 1;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;

            AcceptButton = btnOK;
            AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(430, 342);
            Controls.Add(btnCancel);
            Controls.Add(gbDetails);
            Controls.Add(btnOK);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmTransform";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Transform Type";
            FormClosing += frmTransform_FormClosing;
            FormClosed += frmTransform_FormClosed;
            Load += frmTransform_Load;
            HelpRequested += frmTransform_HelpRequested;
            gbDetails.ResumeLayout(false);
            gbDetails.PerformLayout();
            ResumeLayout(false);
        }

        /// <summary>
        /// Designer-created controls, built in InitializeComponent.
        /// </summary>
        internal System.Windows.Forms.GroupBox gbDetails;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.Label Label4;
        internal System.Windows.Forms.Label Label5;
        internal System.Windows.Forms.Label lblCompareInfo;
        internal System.Windows.Forms.Label lblEditorInfo;
        internal System.Windows.Forms.TextBox txtCode;
        internal System.Windows.Forms.TextBox txtName;
        internal System.Windows.Forms.TextBox txtFilename;
        internal System.Windows.Forms.ComboBox cmbCategory;
        internal System.Windows.Forms.TextBox txtDescription;
        internal System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.Button btnOK;
        internal System.Windows.Forms.Button btnBrowse;
        internal System.Windows.Forms.Button btnSave;
        internal System.Windows.Forms.Button btnEditor;
        internal System.Windows.Forms.CheckBox chkEnableVersioning;
        internal System.Windows.Forms.Button btnCompare;

    }
}
