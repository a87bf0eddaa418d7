/*
 * Wraps a single-line SyntaxEditor as a fixed-height URI entry box with IntelliPrompt completion
 * and IDE command routing. After construction, Initialize must receive the host IdeAppExt: every
 * API, data and types property goes through it, and fragment completion stays empty until then.
 * Completion starts from prefixes registered through AddUri. Ctrl+J or a key-press trigger fills
 * the member list either with those prefixes or with fragments for model, group, template or
 * meta-type URIs, and closing the list can re-type '/' to move on to the next level. Editing
 * commands pass through ExecCommand and UpdateCommand, which first offer each command to
 * CmdExecute or CmdUpdate subscribers; the right-click menu runs back through the same path.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using XtremeCommandBars;
using ActiproSoftware.SyntaxEditor;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.WebSockets;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Dialogs;

#endregion

namespace ObteTo.Gdm.Extensibility
{
    /// <summary>
    /// The control forwards the IDE interfaces to the host passed to Initialize, so it can hand
    /// itself to code that expects an application object.
    /// </summary>
    public class UriTextBox : UserControl, IAppExt, IApp, IGdmAPI, IGdmBaseAPI, ICmdHandler
    {
        #region Fields

        /// <summary>
        /// Host application; null until Initialize, and every forwarding property below
        /// dereferences it.
        /// </summary>
        private IdeAppExt _ideApp = null;
        /// <summary>
        /// Set once by Initialize and never cleared; it gates fragment completion, the context menu
        /// and TextChanged notifications.
        /// </summary>
        private bool _initialized = false;
        //
        private readonly Caret _Caret = null;
        /// <summary>
        /// The cached editor parts are captured in the constructor from the document that
        /// InitializeComponent assigns. Assigning a new SyntaxEditor1.Document later would leave
        /// these readonly fields pointing at the old one.
        /// </summary>
        private readonly Document _Document = null;
        private readonly EditorView _View = null;
        private readonly IntelliPromptMemberList _MemberList = null;
        private readonly UndoRedo _UndoRedo = null;
        private readonly Dictionary<string, IntelliPromptMemberListItem> _QuickUris = null;

        private System.ComponentModel.IContainer components = null;
        internal ActiproSoftware.SyntaxEditor.SyntaxEditor SyntaxEditor1;

        #endregion

        #region Construction

        public UriTextBox()
        {
            InitializeComponent();
            // FixedHeight together with OnResize keeps the box at a single text line.
            this.SetStyle(ControlStyles.FixedHeight, true);

            _Document = SyntaxEditor1.Document;
            _View = SyntaxEditor1.SelectedView;
            _Caret = SyntaxEditor1.Caret;
            _MemberList = SyntaxEditor1.IntelliPrompt.MemberList;
            _UndoRedo = _Document.UndoRedo;
            // The capacity of 10 only presizes the dictionary; it is not a limit on how many
            // prefixes can be added.
            _QuickUris = new Dictionary<string, IntelliPromptMemberListItem>(10, StringComparer.OrdinalIgnoreCase);
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // Designer pattern: managed components are released only on an explicit Dispose,
                // and the finally block makes sure the base control is always disposed.
                if (disposing && components != null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Designer-style setup: a single-line document inside an editor anchored to fill the
        /// width. Each editor event is rewired to a handler that re-raises it as this control's own
        /// event.
        /// </summary>
        private void InitializeComponent()
        {
            Document document1 = new Document();
            this.SyntaxEditor1 = new ActiproSoftware.SyntaxEditor.SyntaxEditor();
            this.SuspendLayout();
            //
            // SyntaxEditor1
            //
            this.SyntaxEditor1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            document1.Multiline = false;
            this.SyntaxEditor1.Document = document1;
            this.SyntaxEditor1.Location = new System.Drawing.Point(0, 0);
            this.SyntaxEditor1.Name = "SyntaxEditor1";
            this.SyntaxEditor1.Size = new System.Drawing.Size(210, 22);
            this.SyntaxEditor1.TabIndex = 1;
            this.SyntaxEditor1.DocumentTextChanged += new DocumentModificationEventHandler(this.SyntaxEditor1_DocumentTextChanged);
            this.SyntaxEditor1.IntelliPromptMemberListClosed += new System.ComponentModel.CancelEventHandler(this.SyntaxEditor1_IntelliPromptMemberListClosed);
            this.SyntaxEditor1.TriggerActivated += new TriggerEventHandler(this.SyntaxEditor1_TriggerActivated);
            this.SyntaxEditor1.UserMarginPaint += new UserMarginPaintEventHandler(this.SyntaxEditor1_UserMarginPaint);
            this.SyntaxEditor1.Click += new System.EventHandler(this.SyntaxEditor1_Click);
            this.SyntaxEditor1.DoubleClick += new System.EventHandler(this.SyntaxEditor1_DoubleClick);
            this.SyntaxEditor1.Enter += new System.EventHandler(this.SyntaxEditor1_Enter);
            this.SyntaxEditor1.GotFocus += new System.EventHandler(this.SyntaxEditor1_GotFocus);
            this.SyntaxEditor1.KeyDown += new KeyEventHandler(this.SyntaxEditor1_KeyDown);
            this.SyntaxEditor1.KeyPress += new KeyPressEventHandler(this.SyntaxEditor1_KeyPress);
            this.SyntaxEditor1.KeyUp += new KeyEventHandler(this.SyntaxEditor1_KeyUp);
            this.SyntaxEditor1.Leave += new System.EventHandler(this.SyntaxEditor1_Leave);
            this.SyntaxEditor1.LostFocus += new System.EventHandler(this.SyntaxEditor1_LostFocus);
            this.SyntaxEditor1.MouseDown += new MouseEventHandler(this.SyntaxEditor1_MouseDown);
            this.SyntaxEditor1.MouseMove += new MouseEventHandler(this.SyntaxEditor1_MouseMove);
            this.SyntaxEditor1.MouseUp += new MouseEventHandler(this.SyntaxEditor1_MouseUp);
            //
            // UriTextBox
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.SyntaxEditor1);
            this.Name = "UriTextBox";
            this.Size = new System.Drawing.Size(210, 22);
            this.Load += new System.EventHandler(this.UriTextBox_Load);
            this.ResumeLayout(false);
        }

        #endregion

        #region Properties

        public override string Text
        {
            // Reads trim surrounding whitespace, so callers never see leading or trailing blanks
            // that the user typed.
            get { return _Document.Text.TrimWhitespaces(); }
            set { SetText(value); }
        }

        /// <summary>
        /// Replaces the content even when the box is read-only. The flag is saved, lifted for the
        /// write and then restored.
        /// </summary>
        private void SetText(string text)
        {
            var readOnly = _Document.ReadOnly;
            _Document.ReadOnly = false;
            //
            _Document.Text = null;
            //
            _View.SelectedText = text.TrimWhitespaces();
            // Clearing the undo history stops Undo from stepping back past a value that was set in
            // code.
            _Document.UndoRedo.Clear();
            //
            _Document.ReadOnly = readOnly;
        }

        public void Clear()
        {
            // Goes through SetText, which clears the document and inserts the trimmed value.
            Text = null;
        }

        public new void Select()
        {
            // Selecting the user control alone would not put keyboard focus in the inner editor,
            // so the editor is selected as well.
            base.Select();
            SyntaxEditor1.Select();
        }

        [Browsable(false)]
        public bool HasText
        {
            // Ignores whitespace, so a document holding only spaces counts as having no text.
            get { return Strings.Trim(_Document.Text).Length > 0; }
        }

        [Browsable(false)]
        public bool Changed
        {
            // Maps to the document's modified flag. Callers can reset it to false after saving to
            // track later edits.
            get { return _Document.Modified; }
            set { _Document.Modified = value; }
        }

        [DefaultValue(false)]
        public bool ReadOnly
        {
            // Reads and writes the same document that _Document caches, so the Can* properties see
            // the change.
            get { return SyntaxEditor1.Document.ReadOnly; }
            set { SyntaxEditor1.Document.ReadOnly = value; }
        }

        #endregion

        #region Command Execution

        [CLSCompliant(false)]
        public void ExecCommand(IdeCmdExecuteEventArgs e)
        {
            // Subscribers get the command first; if one sets Handled, the built-in editing
            // behaviour is skipped.
            RaiseCmdExecute(this, e);
            if (e.Handled)
                return;

            // Any command not listed is left unhandled, so the caller can route it elsewhere.
            switch (e.CmdId)
            {
                case IdeCmd.Copy:
                    Copy();
                    e.Handled = true;
                    break;
                case IdeCmd.Paste:
                    Paste();
                    e.Handled = true;
                    break;
                case IdeCmd.SelectAll:
                    SelectAll();
                    e.Handled = true;
                    break;
                case IdeCmd.Delete:
                    Delete();
                    e.Handled = true;
                    break;
                case IdeCmd.Cut:
                    Cut();
                    e.Handled = true;
                    break;
                case IdeCmd.Undo:
                    Undo();
                    e.Handled = true;
                    break;
                case IdeCmd.Redo:
                    Redo();
                    e.Handled = true;
                    break;
                // Sends an Escape keystroke to the editor window. Unlike the other cases, it
                // leaves Handled unchanged.
                case 953:
                    GdmGlobals.SendKeys(SyntaxEditor1.Handle, System.Windows.Forms.Keys.Escape); break;
            }
        }

        [CLSCompliant(false)]
        public void ExecCommand(IdeMenuCmdEventArgs e)
        {
            ExecCommand(new IdeCmdExecuteEventArgs(e));
        }

        [CLSCompliant(false)]
        public void ExecCommand(IdeTaskCmdEventArgs e)
        {
            ExecCommand(new IdeCmdExecuteEventArgs(e));
        }

        [CLSCompliant(false)]
        public void UpdateCommand(IdeCmdUpdateEventArgs e)
        {
            // As in ExecCommand, a subscriber that marks the update handled overrides the default
            // enablement below.
            RaiseCmdUpdate(this, e);
            if (e.Handled)
                return;

            switch (e.CmdId)
            {
                case IdeCmd.Copy:
                    e.Enabled = CanCopy;
                    e.Handled = true;
                    break;
                case IdeCmd.Paste:
                    e.Enabled = CanPaste;
                    e.Handled = true;
                    break;
                case IdeCmd.Cut:
                    e.Enabled = CanCut;
                    e.Handled = true;
                    break;
                case IdeCmd.Delete:
                    e.Enabled = CanDelete;
                    e.Handled = true;
                    break;
                case IdeCmd.Undo:
                    e.Enabled = CanUndo;
                    e.Handled = true;
                    break;
                case IdeCmd.Redo:
                    e.Enabled = CanRedo;
                    e.Handled = true;
                    break;
                case IdeCmd.SelectAll:
                    // Select All stays enabled even when the box is read-only or empty.
                    e.Enabled = true;
                    e.Handled = true;
                    break;
                case IdeCmd.ListMembers:
                    e.Enabled = CanShowMemberList;
                    e.Handled = true;
                    break;
                // These multi-line and code-editing commands are explicitly disabled and marked
                // handled, so no later handler can enable them for this single-line box.
                case IdeCmd.Comment:
                case IdeCmd.Uncomment:
                case IdeCmd.FormatDocument:
                case IdeCmd.FormatSelection:
                case IdeCmd.GoToLine:
                case IdeCmd.ParameterInfo:
                case IdeCmd.QuickInfo:
                case IdeCmd.InsertSnippet:
                case IdeCmd.Indent:
                case IdeCmd.Unindent:
                case CmdIds.CharacterCasing:
                case IdeCmd.SentenceCase:
                case IdeCmd.Lowercase:
                case IdeCmd.Uppercase:
                case IdeCmd.ToggleCase:
                case IdeCmd.TitleCase:
                case IdeCmd.Tabify:
                case IdeCmd.Untabify:
                    e.Enabled = false;
                    e.Handled = true;
                    break;
            }
        }

        #endregion

        #region IntelliSense and Autocompletion

        /// <summary>
        /// Receives the text from the start of the document up to the caret. The first matching URI
        /// kind wins, tested in this order: model, group, template, meta-type.
        /// </summary>
        protected virtual void OnShowUriFragments(string uri)
        {
            _MemberList.Clear();
            // '.' is removed first, so it only stays an allowed character when fragment completion
            // actually runs.
            _MemberList.AllowedCharacters.Remove('.');

            // With no prefixes registered, fragment completion is switched off entirely.
            if (_QuickUris.Count == 0)
                return;

            // While a fragment list is shown, typing '.' does not close it.
            _MemberList.AllowedCharacters.Add('.');
            if (UriBase.IsModelUri(uri))
            {
                ProcessModelFragments(uri);
            }
            else if (UriBase.IsGroupUri(uri))
            {
                ProcessGroupFragments(uri);
            }
            else if (UriBase.IsTemplateUri(uri))
            {
                ProcessTemplateFragments(uri);
            }
            else if (UriBase.IsMetaTypeUri(uri))
            {
                ProcessMetaTypeFragments(uri);
            }
        }

        /// <summary>
        /// Lists only the registered prefixes; these items use image 0, while fragment items use
        /// image 1.
        /// </summary>
        protected virtual void OnShowUriList()
        {
            _MemberList.Clear();
            _MemberList.AllowedCharacters.Remove('.');

            if (_QuickUris.Count > 0)
                _MemberList.AddRange(_QuickUris.Values.ToArray());
        }

        private void ProcessGroupFragments(string uri)
        {
            // Returns until Initialize has run, because Types and Data would dereference the null
            // host.
            if (!_initialized && !Connected)
                return;

            var fragments = UriBase.GetFragments(uri);
            // With no fragment or only the group-type fragment, the list offers group types. With
            // two fragments, it offers groups of the type named by fragment 0.
            if (fragments.Length == 0 || fragments.Length == 1)
            {
                _MemberList.AddRange(Types.GroupTypes.Select(gt =>
                    new IntelliPromptMemberListItem(gt.Name, 1, string.Empty, string.Empty, gt.Code)).ToArray());
                return;
            }
            
            if (fragments.Length == 2)
            {
                // An unknown type name falls back to a new GroupType, so the type filter below
                // compares against that object's Id.
                var groupType = Types.GroupTypes.Find(UriBase.GetFragment(uri, 0)) ?? new GroupType();
                // Private, shared and global groups are appended in that order; each description
                // is prefixed with its scope. Ids of 0 or less are excluded.
                _MemberList.AddRange(Data.LocalGroups.ToGroupInfos().Where(gp => gp.Id > 0 && gp.TypeId == groupType.Id).Select(gp =>
                    new IntelliPromptMemberListItem(gp.Name, 1, "Private Group. " + gp.Description, string.Empty, gp.Code)).ToArray());
                _MemberList.AddRange(Data.SharedGroups.ToGroupInfos().Where(gp => gp.Id > 0 && gp.TypeId == groupType.Id).Select(gp =>
                    new IntelliPromptMemberListItem(gp.Name, 1, "Shared Group. " + gp.Description, string.Empty, gp.Code)).ToArray());
                _MemberList.AddRange(Data.GlobalGroups.ToGroupInfos().Where(gp => gp.Id > 0 && gp.TypeId == groupType.Id).Select(gp =>
                    new IntelliPromptMemberListItem(gp.Name, 1, "Global Group. " + gp.Description, string.Empty, gp.Code)).ToArray());
            }
        }

        private void ProcessMetaTypeFragments(string uri)
        {
            if (!_initialized && !Connected)
                return;

            var fragments = UriBase.GetFragments(uri);
            // Meta-type URIs only complete at the first level; deeper paths add nothing.
            if (fragments.Length != 0 && fragments.Length != 1)
                return;

            // A URI that is neither a group-type nor a model-type URI leaves the list empty.
            if (UriBase.IsGroupTypeUri(uri))
            {
                _MemberList.AddRange(Types.GroupTypes.Select(type =>
                    new IntelliPromptMemberListItem(type.Name, 1, string.Empty, string.Empty, type.Code)).ToArray());
            }
            else if (UriBase.IsModelTypeUri(uri))
            {
                _MemberList.AddRange(Types.ModelTypes.Select(type =>
                    new IntelliPromptMemberListItem(type.Name, 1, string.Empty, string.Empty, type.Code)).ToArray());
            }
        }

        private void ProcessTemplateFragments(string uri)
        {
            if (!_initialized && !Connected)
                return;

            var fragments = UriBase.GetFragments(uri);
            // Templates complete only at the first level, with template views listed before
            // templates.
            if (fragments.Length == 0 || fragments.Length == 1)
            {
                _MemberList.AddRange(Types.TemplateViews.Select(tv =>
                    new IntelliPromptMemberListItem(tv.Name, 1, tv.Description, string.Empty, tv.Code)).ToArray());
                //
                _MemberList.AddRange(Types.Templates.ToTemplateInfos().Select(tm =>
                    new IntelliPromptMemberListItem(tm.Name, 1, tm.Description, string.Empty, tm.Code)).ToArray());
            }
        }

        private void ProcessModelFragments(string uri)
        {
            if (!_initialized && !Connected)
                return;

            // A bare model URI lists categories. Once fragments exist, the server API proposes the
            // follow-on URIs for the typed text.
            if (!UriBase.HasFragments(uri))
            {
                _MemberList.AddRange(
                    Types.Categories.Select(info => new IntelliPromptMemberListItem(info.DisplayName, 1, info.Description, string.Empty, info.Code)).ToArray());
            }
            else
            {
                _MemberList.AddRange(
                    API.GetAutoCompleteUris(uri).Select(sv => new IntelliPromptMemberListItem(sv, 1)).ToArray());
            }
        }

        /// <summary>
        /// Registers the prefix with no description.
        /// </summary>
        public void AddUri(string uri)
        {
            AddUri(uri, string.Empty);
        }

        public void AddUri(string uri, string description)
        {
            // Text that is not a URI is ignored silently.
            if (!UriBase.IsUri(uri))
                return;

            var text = (UriBase.GetPrefix(uri) + "://").ToLower();
            if (!_QuickUris.ContainsKey(text))
                _QuickUris.Add(text, new IntelliPromptMemberListItem(text, 0, description));
        }

        public void RemoveUri(string uri)
        {
            if (!UriBase.IsUri(uri))
                return;

            // Normalizes the same way as AddUri, so any URI with that prefix removes the entry.
            var text = (UriBase.GetPrefix(uri) + "://").ToLower();
            if (_QuickUris.ContainsKey(text))
                _QuickUris.Remove(text);
        }

        public void ShowMemberList()
        {
            // The wait cursor covers only the lookup, which may call the server; it is restored
            // before the list appears.
            using (new WaitCursor())
            {
                string textPrior = null;
                _MemberList.Clear();
                _MemberList.AllowedCharacters.Remove('.');
                if (_Caret.Offset > 0)
                    textPrior = _Document.GetSubstring(_Caret.Offset - 1, 1);

                if (textPrior != null && textPrior.Equals("/"))
                    OnShowUriFragments(_Document.GetSubstring(0, _Caret.Offset));
                else
                    OnShowUriList();
            }
            // An empty list is not shown, so the user sees nothing when no completions exist.
            if (_MemberList.Count > 0)
                _MemberList.Show();
        }

        protected virtual void OnTriggerActivated(TriggerEventArgs e)
        {
            using (new WaitCursor())
            {
                // Only the trigger keyed "UriTrigger" starts a fragment lookup.
                if (e.Trigger.Key.Equals("UriTrigger"))
                    OnShowUriFragments(_Document.GetSubstring(0, _Caret.Offset));
            }
            if (_MemberList.Count > 0)
                _MemberList.Show();
        }

        #endregion

        #region Command Policy Controllers #regions

        [System.ComponentModel.Browsable(false)]
        public bool CanShowMemberList
        {
            // Always true, so List Members stays enabled even when nothing is registered;
            // ShowMemberList then simply shows no list.
            get { return true; }
        }

        public void SelectAll()
        {
            _View.Selection.SelectAll();
        }

        [Browsable(false)]
        protected Caret Caret
        {
            get { return _Caret; }
        }

        [System.ComponentModel.Browsable(false)]
        public bool HasSelection
        {
            get { return _View.Selection.Length > 0; }
        }

        public void CopyToClipboard()
        {
            _View.CopyToClipboard();
        }

        public void PasteFromClipboard()
        {
            _View.PasteFromClipboard();
        }

        public void Delete()
        {
            _View.Delete();
        }

        public void Cut()
        {
            _View.CutToClipboard();
        }

        public void Copy()
        {
            _View.CopyToClipboard();
        }

        public void Paste()
        {
            _View.PasteFromClipboard();
        }

        public void Redo()
        {
            _UndoRedo.Redo();
        }

        public void Undo()
        {
            _UndoRedo.Undo();
        }

        [System.ComponentModel.Browsable(false)]
        public bool CanRedo
        {
            // Undo, redo, cut, paste and delete are all disabled on a read-only document, even
            // when the editor itself could perform them.
            get { return _UndoRedo.CanRedo && !_Document.ReadOnly; }
        }

        [System.ComponentModel.Browsable(false)]
        public bool CanUndo
        {
            get { return _UndoRedo.CanUndo && !_Document.ReadOnly; }
        }

        [System.ComponentModel.Browsable(false)]
        public bool CanCut
        {
            get { return CanCopy && !_Document.ReadOnly; }
        }

        [System.ComponentModel.Browsable(false)]
        public bool CanCopy
        {
            // Copying depends only on a selection, so it still works in read-only mode.
            get { return _View.Selection.Length > 0; }
        }

        [System.ComponentModel.Browsable(false)]
        public bool CanPaste
        {
            get { return _View.CanPaste && !_Document.ReadOnly; }
        }

        [System.ComponentModel.Browsable(false)]
        public bool CanDelete
        {
            get { return _View.CanDelete && !_Document.ReadOnly; }
        }

        [Browsable(false)]
        protected UndoRedo UndoRedo
        {
            get { return _UndoRedo; }
        }

        #endregion

        #region Event Handlers

        private void SyntaxEditor1_MouseUp(object sender, MouseEventArgs e)
        {
            // The custom menu is built only after Initialize, since Dialogs dereferences the host.
            if (Initialized && e.Button == MouseButtons.Right)
            {
                // The popup comes from the dialogs manager. It is cleared before filling and after
                // use, so no items remain from other uses.
                var popup = Dialogs.CmdPopup;
                popup.Clear();

                popup.AddEx(XTPControlType.xtpControlButton, IdeCmd.Undo, "Undo").Enabled = CanUndo;
                popup.AddEx(XTPControlType.xtpControlButton, IdeCmd.Redo, "Redo").Enabled = CanRedo;
                popup.AddEx(XTPControlType.xtpControlButton, IdeCmd.Cut, "Cut", CommandBarControlOption.BeginGroup).Enabled = CanCut;
                popup.AddEx(XTPControlType.xtpControlButton, IdeCmd.Copy, "Copy").Enabled = CanCopy;
                popup.AddEx(XTPControlType.xtpControlButton, IdeCmd.Paste, "Paste").Enabled = CanPaste;
                popup.AddEx(XTPControlType.xtpControlButton, IdeCmd.Delete, "Delete").Enabled = CanDelete;
                popup.AddEx(XTPControlType.xtpControlButton, IdeCmd.SelectAll, "Select All", CommandBarControlOption.BeginGroup);

                // Passes UpdateCommand to UpdateActions, so CmdUpdate subscribers can also change
                // the enablement of the menu items.
                IdeMenus.UpdateActions(popup.Controls, UpdateCommand);

                // TPM_RETURNCMD returns the chosen control id instead of dispatching it; 0 means
                // the menu was dismissed without a choice.
                var controlId = popup.ShowPopup(XTPTrackPopupFlags.TPM_RETURNCMD);
                if (controlId != 0)
                    ExecCommand(new IdeCmdExecuteEventArgs(popup.Controls.Find(System.Reflection.Missing.Value, controlId, System.Reflection.Missing.Value, true)));

                popup.Clear();
            }
            // Forwards every mouse-up, right-click or not, to this control's own MouseUp
            // subscribers.
            OnMouseUp(e);
        }

        private void SyntaxEditor1_IntelliPromptMemberListClosed(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A cancelled close or a close with no selection leaves the text as the editor left
            // it.
            if (e.Cancel || _MemberList.SelectedItem == null)
                return;

            if (_QuickUris.ContainsKey(_MemberList.SelectedItem.Text))
            {
                _Document.Text = _MemberList.SelectedItem.Text;
                _Caret.Offset = _Document.Text.Length - 1;
                _View.Selection.StartOffset = _Caret.Offset;
                _View.Selection.EndOffset = _Caret.Offset + 1;
                System.Windows.Forms.SendKeys.Send("/");
            }
            else
            {
                // A complete URI without fragments also has the character before the caret
                // replaced with a typed '/', which leads into the next completion level.
                if (UriBase.IsUri(_MemberList.SelectedItem.Text) && !UriBase.HasFragments(_MemberList.SelectedItem.Text))
                {
                    _Caret.Offset--;
                    _View.Selection.StartOffset = _Caret.Offset;
                    _View.Selection.EndOffset = _Caret.Offset + 1;
                    System.Windows.Forms.SendKeys.Send("/");
                }
                else
                {
                    // Otherwise the caret is moved past any post-text the item inserted, so typing
                    // continues after it.
                    if (!string.IsNullOrEmpty(_MemberList.SelectedItem.AutoCompletePostText))
                        _Caret.Offset += _MemberList.SelectedItem.AutoCompletePostText.Length;
                }
            }
        }

        private void SyntaxEditor1_TriggerActivated(object sender, TriggerEventArgs e)
        {
            OnTriggerActivated(e);
        }

        private void SyntaxEditor1_MouseDown(object sender, MouseEventArgs e)
        {
            OnMouseDown(e);
        }

        private void SyntaxEditor1_MouseMove(object sender, MouseEventArgs e)
        {
            OnMouseMove(e);
        }

        private void SyntaxEditor1_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyValue 74 with Control held opens the list on demand; read-only boxes never open
            // it.
            if (!_Document.ReadOnly && e.Control && e.KeyValue == 74) //VK_J
                ShowMemberList();

            // The Apps key opens the same custom context menu as a right click, by calling the
            // MouseUp handler.
            if (e.KeyCode == System.Windows.Forms.Keys.Apps)
                EditorContext.SimulateMenuEvent((ActiproSoftware.SyntaxEditor.SyntaxEditor)sender, e, SyntaxEditor1_MouseUp);
            
            // These handlers re-raise the inner editor's input and focus events as this control's
            // own, so hosts can subscribe to the UriTextBox directly.
            OnKeyUp(e);
        }

        private void SyntaxEditor1_KeyPress(object sender, KeyPressEventArgs e)
        {
            OnKeyPress(e);
        }

        private void SyntaxEditor1_KeyDown(object sender, KeyEventArgs e)
        {
            OnKeyDown(e);
        }

        private void SyntaxEditor1_Click(object sender, System.EventArgs e)
        {
            OnClick(e);
        }

        private void SyntaxEditor1_DoubleClick(object sender, EventArgs e)
        {
            OnDoubleClick(e);
        }

        private void SyntaxEditor1_GotFocus(object sender, EventArgs e)
        {
            OnGotFocus(e);
        }

        private void SyntaxEditor1_LostFocus(object sender, EventArgs e)
        {
            OnLostFocus(e);
        }

        private void SyntaxEditor1_Enter(object sender, EventArgs e)
        {
            OnEnter(e);
        }

        private void SyntaxEditor1_Leave(object sender, EventArgs e)
        {
            OnLeave(e);
        }

        private void SyntaxEditor1_DocumentTextChanged(object sender, DocumentModificationEventArgs e)
        {
            // Edits made before Initialize, such as design-time text, raise no TextChanged.
            if (Initialized)
                RaiseTextChanged(this, System.EventArgs.Empty);
        }

        private void SyntaxEditor1_UserMarginPaint(object sender, UserMarginPaintEventArgs e)
        {
            // Draws the first member-list image in the 20-pixel user margin. It appears only after
            // Load has filled the image list.
            if (_MemberList.ImageList != null && _MemberList.ImageList.Images.Count > 0)
                e.Graphics.DrawImage(_MemberList.ImageList.Images[0], 3, 3);
        }

        #endregion

        #region Events

        //Event TextChanged(sender As object, e As EventArgs)
        private List<EventHandler> e_TextChanged;
        /// <summary>
        /// Hides Control.TextChanged, so code that subscribes through a Control reference gets the
        /// base event and not these notifications. Adding the same handler twice calls it twice;
        /// remove drops the first occurrence.
        /// </summary>
        public new event EventHandler TextChanged
        {
            add { (e_TextChanged ?? (e_TextChanged = new List<EventHandler>())).Add(value); }
            remove { if (e_TextChanged != null) e_TextChanged.Remove(value); }
        }
        /// <summary>
        /// Handlers run in subscription order, and null entries are skipped.
        /// </summary>
        protected internal void RaiseTextChanged(object sender, EventArgs e)
        {
            if (e_TextChanged != null)
                e_TextChanged.ForEach(h => { if (h != null) h(sender, e); });
        }

        //Event CmdExecute(sender As object, e As IdeCmdExecuteEventArgs)
        private List<IdeCmdExecuteEventHandler> e_CmdExecute;
        [CLSCompliant(false)]
        public event IdeCmdExecuteEventHandler CmdExecute
        {
            add { (e_CmdExecute ?? (e_CmdExecute = new List<IdeCmdExecuteEventHandler>())).Add(value); }
            remove { if (e_CmdExecute != null) e_CmdExecute.Remove(value); }
        }
        [CLSCompliant(false)]
        protected internal void RaiseCmdExecute(object sender, IdeCmdExecuteEventArgs e)
        {
            // Runs each handler in subscription order and skips null entries, so the handlers are
            // called before ExecCommand checks e.Handled.
            if (e_CmdExecute != null)
                e_CmdExecute.ForEach(e, h => { if (h != null) h(sender, e); });
        }

        //Event CmdUpdate(sender As object, e As IdeCmdUpdateEventArgs)
        private List<IdeCmdUpdateEventHandler> e_CmdUpdate;
        [CLSCompliant(false)]
        public event IdeCmdUpdateEventHandler CmdUpdate
        {
            add { (e_CmdUpdate ?? (e_CmdUpdate = new List<IdeCmdUpdateEventHandler>())).Add(value); }
            remove { if (e_CmdUpdate != null) e_CmdUpdate.Remove(value); }
        }
        [CLSCompliant(false)]
        protected internal void RaiseCmdUpdate(object sender, IdeCmdUpdateEventArgs e)
        {
            if (e_CmdUpdate != null)
                e_CmdUpdate.ForEach(e, h => { if (h != null) h(sender, e); });
        }

        #endregion

        #region IGdmAPI Members

        /// <summary>
        /// Goes through API to the host, so it requires Initialize to have run.
        /// </summary>
        protected Permission GetPermission(string uri)
        {
            return PolicyControl.GetPermission(uri);
        }

        #endregion

        #region IGdmBaseAPI

        /// <summary>
        /// Each explicit interface member forwards to a protected property that reads through
        /// _ideApp or API. Until Initialize supplies the host, reading any of them throws a
        /// NullReferenceException.
        /// </summary>
        ServerUri IGdmBaseAPI.ServerUri { get { return ServerUri; } }
        protected ServerUri ServerUri { get { return _ideApp.ServerUri; } }

        System.Version IGdmBaseAPI.VersionInfo { get { return VersionInfo; } }
        protected System.Version VersionInfo { get { return _ideApp.VersionInfo; } }

        GdmActions IGdmAPI.API { get { return this.API; } }
        GdmBaseActions IGdmBaseAPI.API { get { return this.API; } }
        protected GdmActions API { get { return _ideApp.API; } }

        ToolsManager IAppExt.Tools { get { return Tools; } }
        protected ToolsManager Tools { get { return _ideApp.Tools; } }

        TransformManager IAppExt.Transforms { get { return Transforms; } }
        protected TransformManager Transforms { get { return _ideApp.Transforms; } }

        SecurityManager IAppExt.Security { get { return Security; } }
        protected SecurityManager Security { get { return _ideApp.Security; } }

        ReadOnlyPropertyItems IGdmBaseAPI.ServerInfo { get { return ServerInfo; } }
        protected ReadOnlyPropertyItems ServerInfo { get { return API.ServerInfo; } }

        LicenseControl IGdmBaseAPI.LicenseControl { get { return LicenseControl; } }
        protected LicenseControl LicenseControl { get { return API.LicenseControl; } }

        FeatureControl IGdmBaseAPI.FeatureControl { get { return FeatureControl; } }
        protected FeatureControl FeatureControl { get { return API.FeatureControl; } }

        PolicyControl IGdmBaseAPI.PolicyControl { get { return PolicyControl; } }
        protected PolicyControl PolicyControl { get { return API.PolicyControl; } }

        bool IAppExt.Connected { get { return Connected; } }
        /// <summary>
        /// Connected only mirrors the initialization flag; it does not check a live server
        /// connection.
        /// </summary>
        protected bool Connected { get { return _initialized; } }

        IManagedDataActions IAppExt.ManagedAPI { get { return ManagedAPI; } }
        protected IManagedDataActions ManagedAPI { get { return _ideApp.ManagedAPI; } }

        DataManager IAppExt.Data { get { return this.Data; } }
        protected DataManager Data { get { return _ideApp.Data; } }

        ObteTo.Gdm.Types.TypesManager IAppExt.Types { get { return this.Types; } }
        protected TypesManager Types { get { return _ideApp.Types; } }

        CommonDialogs IApp.Dialogs { get { return this.Dialogs; } }
        DialogsManager IAppExt.Dialogs { get { return this.Dialogs; } }
        protected DialogsManager Dialogs { get { return _ideApp.Dialogs; } }

        #endregion

        #region Initialization

        [Browsable(false)]
        public bool Initialized { get { return _initialized; } }

        public void Initialize(IdeAppExt ideApp)
        {
            // Repeat calls and a null host are ignored, so the first host passed in stays in place
            // for the control's lifetime.
            if (_initialized || ideApp == null)
                return;

            _ideApp = ideApp;
            // The flag is set before the language load, so the control counts as initialized even
            // if the load fails.
            _initialized = true;

            try
            {
                // Loads the URI language definition from resource text, encoded as UTF-8 into a
                // stream. Any exception is swallowed, and the editor keeps its existing language.
                SyntaxEditor1.Document.LoadLanguageFromXml(new MemoryStream(Encoding.UTF8.GetBytes(ResModule.LoadResData("URI_LEXIER"))), 0);
            }
            catch
            {
            }
        }

        #endregion

        #region CommonDialogs #regions

        private void UriTextBox_Load(object sender, System.EventArgs e)
        {
            // Tab moves focus out of the box instead of being inserted into the URI.
            SyntaxEditor1.AcceptsTab = false;

            SyntaxEditor1.AllowDrag = true;
            this.SyntaxEditor1.AllowDrop = true;
            SyntaxEditor1.AutoReplaceTriggersEnabled = false; //support "auto-replace" on single keystroke
            SyntaxEditor1.KeyPressTriggersEnabled = true; //activate "auto-replace" on keystroke


            // Turns off code-editor features (highlighting, guides, margins, splitting, scrolling,
            // wrapping) so the editor looks and acts like a plain text box.
            SyntaxEditor1.BracketHighlightingInclusive = false;
            SyntaxEditor1.BracketHighlightingVisible = false;
            SyntaxEditor1.CurrentLineHighlightingVisible = false;
            SyntaxEditor1.DragDropTextReselectEnabled = true;
            SyntaxEditor1.IndentationGuidesVisible = false;
            SyntaxEditor1.IndicatorMarginVisible = false;
            SyntaxEditor1.IndentType = IndentType.None;
            SyntaxEditor1.SplitType = SyntaxEditorSplitType.None;
            // The editor's built-in menu is switched off so that the custom menu in
            // SyntaxEditor1_MouseUp is the only one shown.
            SyntaxEditor1.DefaultContextMenuEnabled = false;
            SyntaxEditor1.ScrollBarType = ScrollBarType.Neither;
            SyntaxEditor1.WordWrap = WordWrapType.None;

            SyntaxEditor1.LineNumberMarginVisible = false;
            SyntaxEditor1.IndicatorMarginVisible = false;
            SyntaxEditor1.SelectionMarginWidth = 3;
            SyntaxEditor1.UserMarginWidth = 20; //Pixel width of UserMargin
            SyntaxEditor1.UserMarginVisible = true;

            SyntaxEditor1.PrintSettings.DocumentTitle = null;


            //---Document---//
            if (SyntaxEditor1.Document == null)
                return;

            // Multiline is set again here, matching InitializeComponent, so the text stays on one
            // line.
            SyntaxEditor1.Document.Multiline = false;
            SyntaxEditor1.Document.AutoCaseCorrectEnabled = true;
            SyntaxEditor1.Document.AutoCaseCorrectOnlyOnModification = true;
            SyntaxEditor1.Document.AutoCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            // Any tab that reaches the text is converted to a single space, because the tab size
            // is 1.
            SyntaxEditor1.Document.AutoConvertTabsToSpaces = true;
            SyntaxEditor1.Document.AutoTrimTrailingWhitespaceOnPaste = true;
            SyntaxEditor1.Document.AutoTrimTrailingWhitespaceOnTextReplacement = true;
            SyntaxEditor1.Document.LineModificationMarkingEnabled = false;
            SyntaxEditor1.Document.Outlining.Mode = OutliningMode.None;
            SyntaxEditor1.Document.TabSize = 1;

            //---IntelliPrompt---//
            SyntaxEditor1.IntelliPrompt.MemberList.ImageList = GlobalResources.NewImageList(ImageSize.Small16x16);
            // Fills the image list with two global resource images. Index 0 serves the prefix
            // items and the margin glyph; index 1 serves the fragment items.
            GlobalResources.AddGlbResImages(SyntaxEditor1.IntelliPrompt.MemberList.ImageList, new int[] { 1740, 1730 }, ImageSize.Small16x16);
            SyntaxEditor1.IntelliPrompt.DropShadowEnabled = true;
        }

        #endregion

        #region Alignment

        protected override void OnResize(EventArgs e)
        {
            // The height is forced to 22 pixels, the editor's designed height, so layout code
            // cannot stretch the box.
            this.Height = 22;

            base.OnResize(e);
        }
        #endregion
    }
}
