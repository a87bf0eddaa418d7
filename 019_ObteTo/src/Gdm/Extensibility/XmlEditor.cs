/*
 * Hosts a SyntaxEditor control as an XML editing user control that the host drives through the
 * IEditor, ICmdHandler, ICompiler and ISyntaxValidator interfaces. The constructor and the
 * Initialize overloads set the document's language and its LanguageData resolver. That resolver is
 * either chosen by a SchemaResolverKind or taken from a supplied XmlEditorContext, whose
 * SchemaResolver the schema methods then feed. Host commands enter through ExecCommand and
 * UpdateCommand, which first offer each command to CmdExecute or CmdUpdate subscribers and fall
 * back to the built-in switch only when no subscriber set Handled. Editor events are re-raised to
 * subscriber lists only after an Initialize overload has set _Initialized, and the right-click
 * popup is built only when a CommandBar was passed to Initialize.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Schema;

using ActiproSoftware.SyntaxEditor;
using ActiproSoftware.SyntaxEditor.Addons.Xml;

using ObteTo.Gdm.Core;

using XtremeCommandBars;

namespace ObteTo.Gdm.Extensibility
{
    public partial class XmlEditor : UserControl, IEditor, ICmdHandler, ICompiler, ISyntaxValidator
    {
        /// <summary>
        /// Cached once in the constructor from the designer-created editor. Being readonly, these
        /// stay bound to that document, its undo stack and caret for the control's lifetime. The
        /// view, by contrast, is fetched fresh on every use through View.
        /// </summary>
        private readonly Document _Document;
        private readonly UndoRedo _UndoRedo;
        private readonly Caret _Caret;
        /// <summary>
        /// Active resolver kind. The Schema setter compares against it to decide whether to
        /// re-initialize. It starts as Xml to match the XmlResolver the constructor installs.
        /// </summary>
        private SchemaResolverKind _Schema = SchemaResolverKind.Xml;
        /// <summary>
        /// Context whose SchemaResolver the schema methods use. It is replaced on every Initialize
        /// call.
        /// </summary>
        private XmlEditorContext _Context;
        /// <summary>
        /// Popup used for the right-click menu. While it is null, the editor's default context menu
        /// stays enabled and SyntaxEditor1_MouseUp returns at once.
        /// </summary>
        private CommandBar _CmdPopup;
        /// <summary>
        /// Gates all four re-raised editor events. The constructor leaves it false, so text,
        /// selection and mode changes are not forwarded until some Initialize overload has run.
        /// </summary>
        private bool _Initialized = false;
        /// <summary>
        /// Subscriber lists behind the custom event accessors. Each stays null until its first add,
        /// and the Raise methods skip a null list.
        /// </summary>
        private List<EventHandler> _OverwriteModeChanged;
        private List<EventHandler> _SelectionChanged;
        private List<EventHandler> _TextChanged;
        private List<EventHandler> _TextUpdate;
        private List<IdeCmdExecuteEventHandler> _CmdExecute;
        private List<IdeCmdUpdateEventHandler> _CmdUpdate;

        #region Constructors

        /// <summary>
        /// Construction order matters. InitializeComponent creates SyntaxEditor1,
        /// InitializeControls then configures it, and only after that are the document, caret and
        /// undo stack read back into fields.
        /// </summary>
        public XmlEditor()
        {
            InitializeComponent();
            InitializeControls();
            _Document = SyntaxEditor1.Document;
            _Caret = SyntaxEditor1.Caret;
            _UndoRedo = _Document.UndoRedo;
            // Until an Initialize overload is called, the editor runs with the default context,
            // the XML language and the plain XML resolver, and forwards no events.
            _Context = XmlEditorContext.Default;
            _Document.Language = XmlEditorContext.XmlLanguage;
            _Document.LanguageData = XmlEditorContext.XmlResolver;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Designer components are disposed only on an explicit Dispose. base.Dispose sits in
        /// finally, so it runs even if component disposal throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try { if (disposing) { if (components != null) { components.Dispose(); } } }
            finally { base.Dispose(disposing); }
        }

        #endregion
        #region Schema Methods

        /// <summary>
        /// Each schema method shares one pattern. It returns true only when the current context has
        /// a resolver and the forwarded call completed. A missing resolver and any exception both
        /// give false, and the exception itself is discarded.
        /// </summary>
        public bool AddSchema(string schemaData)
        {
            try
            {
                if (_Context.HasSchemaResolver)
                {
                    _Context.SchemaResolver.AddSchema(schemaData);
                    return true;
                }
            }
            catch { }
            return false;
        }

        public bool AddSchemaFile(string schemaFile)
        {
            try
            {
                if (_Context.HasSchemaResolver)
                {
                    _Context.SchemaResolver.AddSchemaFile(schemaFile);
                    return true;
                }
            }
            catch { }
            return false;
        }

        public bool AddSchema(XmlSchema schema)
        {
            try
            {
                if (_Context.HasSchemaResolver)
                {
                    _Context.SchemaResolver.AddSchema(schema);
                    return true;
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Forwards to the resolver's LoadSchema rather than AddSchema, and otherwise follows the
        /// same true/false rule as the Add methods.
        /// </summary>
        public bool LoadSchema(string schemaData)
        {
            try
            {
                if (_Context.HasSchemaResolver)
                {
                    _Context.SchemaResolver.LoadSchema(schemaData);
                    return true;
                }
            }
            catch { }
            return false;
        }

        public bool LoadSchemaFile(string schemaFile)
        {
            try
            {
                if (_Context.HasSchemaResolver)
                {
                    _Context.SchemaResolver.LoadSchemaFile(schemaFile);
                    return true;
                }
            }
            catch { }
            return false;
        }

        public bool LoadSchema(XmlSchema schema)
        {
            try
            {
                if (_Context.HasSchemaResolver)
                {
                    _Context.SchemaResolver.LoadSchema(schema);
                    return true;
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// An XmlSchemaSet goes to the resolver's LoadSchemaSet, although the public name stays
        /// LoadSchema.
        /// </summary>
        public bool LoadSchema(XmlSchemaSet schemaSet)
        {
            try
            {
                if (_Context.HasSchemaResolver)
                {
                    _Context.SchemaResolver.LoadSchemaSet(schemaSet);
                    return true;
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Unlike the Add and Load methods, this has no try/catch and returns nothing. A missing
        /// resolver makes it a silent no-op, and resolver exceptions reach the caller.
        /// </summary>
        public void ClearSchemas()
        {
            if (_Context.HasSchemaResolver)
            {
                _Context.SchemaResolver.ClearSchemas();
            }
        }

        #endregion

        #region Editing Methods

        /// <summary>
        /// Replaces the whole range from offset 0 to Document.Length in one programmatic replace.
        /// Null or empty text is ignored, so this cannot empty the editor; Clear goes through
        /// SetText instead.
        /// </summary>
        public void ReplaceText(string text)
        {
            if (!Document.ReadOnly && !string.IsNullOrEmpty(text))
            {
                Document.ReplaceText(DocumentModificationType.ProgrammaticReplace, 0, Document.Length, text);
            }
        }

        /// <summary>
        /// Inserts at the caret's current offset. It is skipped on a read-only document or for
        /// null/empty text.
        /// </summary>
        public void InsertText(string text)
        {
            if (!Document.ReadOnly && !string.IsNullOrEmpty(text))
            {
                Document.InsertText(DocumentModificationType.Insert, Caret.Offset, text);
            }
        }

        /// <summary>
        /// Goes through the view rather than the document, and only when the document is writable.
        /// </summary>
        public void InsertFile(string filename)
        {
            if (!Document.ReadOnly)
            {
                View.InsertFile(filename);
            }
        }

        /// <summary>
        /// Loads directly into the document without the ReadOnly check the insert methods make.
        /// </summary>
        public void LoadFile(string filename)
        {
            Document.LoadFile(filename);
        }

        #region Native Support Methods

        /// <summary>
        /// The methods in this region are thin pass-throughs to the document, with no ReadOnly or
        /// argument checks of their own.
        /// </summary>
        public void LoadFile(string filename, Encoding encoding)
        {
            Document.LoadFile(filename, encoding);
        }

        public void LoadFile(Stream stream, Encoding encoding)
        {
            Document.LoadFile(stream, encoding);
        }

        public void SaveFile(string filename, LineTerminator lineTerminator)
        {
            Document.SaveFile(filename, lineTerminator);
        }

        public void SaveFile(string filename, Encoding encoding, LineTerminator lineTerminator)
        {
            Document.SaveFile(filename, encoding, lineTerminator);
        }

        public void SaveFileAsHtml(string filename, HtmlExportType exportType, LineTerminator lineTerminator)
        {
            Document.SaveFileAsHtml(filename, exportType, lineTerminator);
        }

        public void SaveFileAsHtml(string filename, HtmlExportType exportType, LineTerminator lineTerminator, string title)
        {
            Document.SaveFileAsHtml(filename, exportType, lineTerminator, title);
        }

        /// <summary>
        /// Uses the editor control's Font, so the RTF output takes the font the editor is showing.
        /// </summary>
        public void SaveFileAsRtf(string filename, LineTerminator lineTerminator)
        {
            Document.SaveFileAsRtf(filename, SyntaxEditor.Font, lineTerminator);
        }

        /// <summary>
        /// Only the ReadOnly check applies here. Unlike InsertText, null or empty text is still
        /// passed on to Document.AppendText.
        /// </summary>
        public void AppendText(string text)
        {
            if (!Document.ReadOnly)
            {
                Document.AppendText(text);
            }
        }

        /// <summary>
        /// Returns the document text with the requested line terminator and, unlike the Text
        /// property, without Strings.TrimWhitespaces.
        /// </summary>
        public string GetText(LineTerminator lineTerminator)
        {
            return Document.GetText(lineTerminator);
        }

        public string GetTextAsHtml(HtmlExportType exportType, LineTerminator lineTerminator)
        {
            return Document.GetTextAsHtml(exportType, lineTerminator);
        }

        public string GetTextAsHtml(HtmlExportType exportType, LineTerminator lineTerminator, string title)
        {
            return Document.GetTextAsHtml(exportType, lineTerminator, title);
        }

        /// <summary>
        /// Takes the editor's Font, as SaveFileAsRtf does.
        /// </summary>
        public string GetTextAsRtf(LineTerminator lineTerminator)
        {
            return Document.GetTextAsRtf(SyntaxEditor.Font, lineTerminator);
        }

        public TextStatistics GetTextStatistics()
        {
            return Document.GetTextStatistics();
        }

        #endregion

        #endregion

        #region Command Methods

        /// <summary>
        /// Subscribers see the command first through RaiseCmdExecute, and any one of them setting
        /// e.Handled skips the built-in handling entirely. The built-in cases do not consult the
        /// Can* properties; enabling is left to UpdateCommand.
        /// </summary>
        [CLSCompliant(false)]
        public void ExecCommand(IdeCmdExecuteEventArgs e)
        {
            RaiseCmdExecute(this, e);

            if (e.Handled)
            {
                return;
            }

            switch (e.CmdId)
            {
                case IdeCmd.Undo: Undo(); e.Handled = true; break;
                case IdeCmd.Redo: Redo(); e.Handled = true; break;
                case IdeCmd.Cut: Cut(); e.Handled = true; break;
                case IdeCmd.Copy: Copy(); e.Handled = true; break;
                case IdeCmd.Paste: Paste(); e.Handled = true; break;
                case IdeCmd.Delete: Delete(); e.Handled = true; break;

                // Dispatched even though CanComment is false. UpdateCommand disables these
                // commands in menus, but a direct ExecCommand still reaches View.CommentLines and
                // View.UncommentLines.
                case IdeCmd.Comment: Comment(); e.Handled = true; break;
                case IdeCmd.Uncomment: Uncomment(); e.Handled = true; break;

                case IdeCmd.Indent: Indent(); e.Handled = true; break;
                case IdeCmd.Unindent: Unindent(); e.Handled = true; break;

                case IdeCmd.FormatDocument: FormatDocument(); e.Handled = true; break;
                case IdeCmd.FormatSelection: FormatSelection(); e.Handled = true; break;

                // These four commands open the language's IntelliPrompt popups on the editor
                // control.
                case IdeCmd.ListMembers: ShowMemberList(); e.Handled = true; break;
                case IdeCmd.ParameterInfo: ShowParameterInfo(); e.Handled = true; break;
                case IdeCmd.QuickInfo: ShowQuickInfo(); e.Handled = true; break;
                case IdeCmd.InsertSnippet: ShowInsertSnippet(); e.Handled = true; break;

                case IdeCmd.GoToLine: GoToLine(); e.Handled = true; break;
                case IdeCmd.SelectAll: SelectAll(); e.Handled = true; break;
                // Printing always shows a dialog and uses the extended dialog variant.
                case IdeCmd.Print: Print(true, true); e.Handled = true; break;
                case IdeCmd.PrintPreview: PrintPreview(); e.Handled = true; break;

                case IdeCmd.Tabify: Tabify(); e.Handled = true; break;
                case IdeCmd.Untabify: Untabify(); e.Handled = true; break;

                // Sentence and toggle case are passed as CharacterCasing values outside the named
                // members, which ChangeCase recognises by the same conversion.
                case IdeCmd.TitleCase: ChangeCase(CharacterCasing.Normal); e.Handled = true; break;
                case IdeCmd.Lowercase: ChangeCase(CharacterCasing.Lower); e.Handled = true; break;
                case IdeCmd.Uppercase: ChangeCase(CharacterCasing.Upper); e.Handled = true; break;
                case IdeCmd.ToggleCase: ChangeCase(Enum<CharacterCasing>.Convert(-2)); e.Handled = true; break;
                case IdeCmd.SentenceCase: ChangeCase(Enum<CharacterCasing>.Convert(-1)); e.Handled = true; break;

                // Posts an Escape key to the editor's window handle. Unlike every other case, it
                // leaves e.Handled unchanged.
                case 953: GdmGlobals.SendKeys(SyntaxEditor1.Handle, Keys.Escape); break;
            }
        }

        /// <summary>
        /// Menu and task-pane command args are wrapped into IdeCmdExecuteEventArgs, so all three
        /// entry points share one dispatch path.
        /// </summary>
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

        /// <summary>
        /// Mirrors ExecCommand, with subscribers first and then the built-in switch. Each handled
        /// case sets Enabled from the matching Can* property, and command ids not listed leave e
        /// untouched.
        /// </summary>
        [CLSCompliant(false)]
        public void UpdateCommand(IdeCmdUpdateEventArgs e)
        {
            RaiseCmdUpdate(this, e);

            if (e.Handled)
            {
                return;
            }

            switch (e.CmdId)
            {
                case IdeCmd.Undo: e.Enabled = CanUndo; e.Handled = true; break;
                case IdeCmd.Redo: e.Enabled = CanRedo; e.Handled = true; break;
                case IdeCmd.Cut: e.Enabled = CanCut; e.Handled = true; break;
                case IdeCmd.Copy: e.Enabled = CanCopy; e.Handled = true; break;
                case IdeCmd.Paste: e.Enabled = CanPaste; e.Handled = true; break;
                case IdeCmd.Delete: e.Enabled = CanDelete; e.Handled = true; break;

                // Comment and Uncomment share CanComment, which is always false, so both are
                // always shown disabled.
                case IdeCmd.Comment:
                case IdeCmd.Uncomment: e.Enabled = CanComment; e.Handled = true; break;

                case IdeCmd.Indent:
                case IdeCmd.Unindent: e.Enabled = CanIndent; e.Handled = true; break;

                case IdeCmd.FormatDocument: e.Enabled = CanFormatDocument; e.Handled = true; break;
                case IdeCmd.FormatSelection: e.Enabled = CanFormatSelection; e.Handled = true; break;

                case IdeCmd.ListMembers: e.Enabled = CanShowMemberList; e.Handled = true; break;
                case IdeCmd.ParameterInfo: e.Enabled = CanShowParameterInfo; e.Handled = true; break;
                case IdeCmd.QuickInfo: e.Enabled = CanShowQuickInfo; e.Handled = true; break;
                case IdeCmd.InsertSnippet: e.Enabled = CanInsertSnippet; e.Handled = true; break;

                case IdeCmd.GoToLine: e.Enabled = CanGoToLine; e.Handled = true; break;
                // These three are enabled unconditionally, even on an empty or read-only document.
                case IdeCmd.SelectAll:
                case IdeCmd.Print:
                case IdeCmd.PrintPreview: e.Enabled = true; e.Handled = true; break;

                case IdeCmd.Tabify:
                case IdeCmd.Untabify: e.Enabled = CanTabify; e.Handled = true; break;

                // The parent CharacterCasing menu id shares CanChangeCase with its five case
                // commands, so the whole group needs a writable document with a selection.
                case CmdIds.CharacterCasing:
                case IdeCmd.TitleCase:
                case IdeCmd.Lowercase:
                case IdeCmd.Uppercase:
                case IdeCmd.ToggleCase:
                case IdeCmd.SentenceCase: e.Enabled = CanChangeCase; e.Handled = true; break;

                // Enabled only while the inner editor control itself has focus, as reported by the
                // Focused property below.
                case CmdIds.EditorOptions:
                case CmdIds.Intellisense: e.Enabled = Focused; e.Handled = true; break;
            }
        }

        #endregion

        #region Source Compilation Methods

        /// <summary>
        /// True only when the document's semantic parse data implements ICompilationUnit. It is
        /// false while no parse data exists.
        /// </summary>
        [Browsable(false)]
        public virtual bool HasCompilationUnit
        {
            get
            {
                return _Document.SemanticParseData is ICompilationUnit;
            }
        }

        [Browsable(false)]
        public virtual ICompilationUnit CompilationUnit
        {
            get
            {
                return _Document.SemanticParseData as ICompilationUnit;
            }
        }

        #endregion

        #region Source Syntax Checking Methods

        /// <summary>
        /// Reports errors only when a compilation unit exists and its SyntaxErrors list is non-null
        /// and non-empty; every other case gives false.
        /// </summary>
        public virtual bool HasSyntaxErrors()
        {
            if (HasCompilationUnit == true)
            {
                System.Collections.IList errors = CompilationUnit.SyntaxErrors;
                return (errors != null && errors.Count > 0);
            }
            return false;
        }

        /// <summary>
        /// Builds at most 100 entries from the compilation unit's syntax errors, each as a 1-based
        /// (column, line) point with the error message. It returns an empty list, never null, when
        /// there is no compilation unit or no error list.
        /// </summary>
        public virtual System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<Point, string>> GetSyntaxErrors()
        {
            var errorList = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<Point, string>>(100);

            if (HasCompilationUnit == false)
            {
                return errorList;
            }

            System.Collections.IList errors = CompilationUnit.SyntaxErrors;
            if (errors == null)
            {
                return errorList;
            }

            // Caps the result at the first 100 errors, matching the list's initial capacity. Each
            // element is cast to SyntaxError, so a list item of another type throws
            // InvalidCastException.
            for (int i = 0; i < 100 && i < errors.Count; i++)
            {
                SyntaxError error = (SyntaxError)errors[i];
                DocumentPosition start = _Document.OffsetToPosition(error.TextRange.StartOffset);
                // X is the column and Y the line, both shifted from the document's zero-based
                // position. For example, an error at line index 4, character index 0 becomes
                // Point(1, 5), the same 1-based convention as CurrentLine and CurrentColumn.
                errorList.Add(new System.Collections.Generic.KeyValuePair<Point, string>(new Point(start.Character + 1, start.Line + 1), error.Message));
            }

            return errorList;
        }

        #endregion

        #region Code Project Content

        /// <summary>
        /// The ICompiler project-content members route to private versions. Loading returns null
        /// for any key and code, and clearing does nothing.
        /// </summary>
        string ICompiler.LoadSourceProjectContent(string key, string code)
        {
            return LoadSourceProjectContent(key, code);
        }

        private string LoadSourceProjectContent(string key, string code)
        {
            return null;
        }

        void ICompiler.ClearSourceProjectContent(string key)
        {
            ClearSourceProjectContent(key);
        }

        private void ClearSourceProjectContent(string key)
        {
        }

        #endregion

        #region Support Methods
 
        #region Code Project Content Support

        /// <summary>
        /// Reports false, so hosts checking ICompiler.SupportsSourceProject see no source-project
        /// support here.
        /// </summary>
        bool ICompiler.SupportsSourceProject
        {
            get
            {
                return SupportsSourceProject;
            }
        }

        private bool SupportsSourceProject
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Both flags are fixed at true. Actual results depend on the document's semantic parse
        /// data, read through HasCompilationUnit.
        /// </summary>
        [Browsable(false)]
        public virtual bool SupportsCompilation
        {
            get
            {
                return true;
            }
        }

        [Browsable(false)]
        public virtual bool SupportsSyntaxChecks
        {
            get
            {
                return true;
            }
        }

        #endregion

        #region Insert Snippet Support

        /// <summary>
        /// False here makes UpdateCommand disable InsertSnippet. ShowInsertSnippet still opens the
        /// popup if it is reached through IEditor or ExecCommand.
        /// </summary>
        bool IEditor.CanInsertSnippet
        {
            get
            {
                return CanInsertSnippet;
            }
        }

        [Browsable(false)]
        private bool CanInsertSnippet
        {
            get
            {
                return false;
            }
        }

        void IEditor.ShowInsertSnippet()
        {
            ShowInsertSnippet();
        }
        private void ShowInsertSnippet()
        {
            // Opens the language's snippet popup on the editor control, titled "Insert Snippet:"
            // and limited to expansion snippets.
            _Document.Language.ShowIntelliPromptInsertSnippetPopup(SyntaxEditor1, "Insert Snippet:", CodeSnippetTypes.Expansion);
        }

        #endregion

        #region Complete Word Support

        /// <summary>
        /// Always false. ExecCommand has no case for complete word, so ShowCompleteWord is
        /// reachable only through IEditor.ShowCompleteWord.
        /// </summary>
        bool IEditor.CanCompleteWord
        {
            get
            {
                return CanCompleteWord;
            }
        }

        [Browsable(false)]
        private bool CanCompleteWord
        {
            get
            {
                return false;
            }
        }

        void IEditor.ShowCompleteWord()
        {
            ShowCompleteWord();
        }

        private void ShowCompleteWord()
        {
            _Document.Language.IntelliPromptCompleteWord(SyntaxEditor1);
        }

        #endregion

        #region Quick Info Support

        /// <summary>
        /// Always false, so UpdateCommand shows QuickInfo disabled. ExecCommand still dispatches it
        /// when invoked directly.
        /// </summary>
        bool IEditor.CanShowQuickInfo
        {
            get
            {
                return CanShowQuickInfo;
            }
        }

        [Browsable(false)]
        private bool CanShowQuickInfo
        {
            get
            {
                return false;
            }
        }

        void IEditor.ShowQuickInfo()
        {
            ShowQuickInfo();
        }

        private void ShowQuickInfo()
        {
            _Document.Language.ShowIntelliPromptQuickInfo(SyntaxEditor1);
        }

        #endregion

        #region Parameter Info Support

        /// <summary>
        /// Always false, with the same split between UpdateCommand and ExecCommand as QuickInfo.
        /// </summary>
        bool IEditor.CanShowParameterInfo
        {
            get
            {
                return CanShowParameterInfo;
            }
        }

        [Browsable(false)]
        private bool CanShowParameterInfo
        {
            get
            {
                return false;
            }
        }

        void IEditor.ShowParameterInfo()
        {
            ShowParameterInfo();
        }

        private void ShowParameterInfo()
        {
            _Document.Language.ShowIntelliPromptParameterInfo(SyntaxEditor1);
        }

        #endregion

        #region Member List Support

        /// <summary>
        /// Depends only on ReadOnly. Among the four IntelliPrompt commands, ListMembers is the only
        /// one UpdateCommand can enable.
        /// </summary>
        [Browsable(false)]
        public bool CanShowMemberList
        {
            get
            {
                return !_Document.ReadOnly;
            }
        }

        public void ShowMemberList()
        {
            _Document.Language.ShowIntelliPromptMemberList(SyntaxEditor1);
        }

        #endregion

        #region GoTo Line Support

        /// <summary>
        /// Opens the go-to-line prompt through EditorContext for the editor control, passing null
        /// as the second argument.
        /// </summary>
        public void GoToLine()
        {
            EditorContext.ShowGoToLine(SyntaxEditor1, null);
        }

        #endregion

        #region Editing Support

        #region Navigation Support

        /// <summary>
        /// Passes line and the value 2 unchanged to View.GoToLine. Unlike SetCaretOffset, no one is
        /// subtracted from line.
        /// </summary>
        public void GoToLine(int line)
        {
            View.GoToLine(line, 2);
        }

        public void SelectAll()
        {
            View.Selection.SelectAll();
        }

        /// <summary>
        /// Hides Control.Select with new. It selects this control and then the inner editor so
        /// input goes to the editor. A caller holding a plain Control reference gets only the base
        /// behaviour.
        /// </summary>
        public new void Select()
        {
            base.Select();
            SyntaxEditor1.Select();
        }

        /// <summary>
        /// Any exception from the view is swallowed, so this call never throws.
        /// </summary>
        public void EnsureVisible(int offset)
        {
            try { View.EnsureVisible(offset, true); } catch { }
        }

        /// <summary>
        /// Converts the caret character's top-left corner from view coordinates to screen
        /// coordinates relative to this control, then moves it 20 pixels down. For example, a
        /// character at (100, 40) becomes PointToScreen(100, 40) shifted to y + 20.
        /// </summary>
        public Point GetCaretPosition()
        {
            Point pos = this.PointToScreen(View.GetCharacterBounds(_Caret.Offset).Location);
            pos.Offset(0, 20);
            return pos;
        }

        /// <summary>
        /// Takes a 1-based line and column and stores them zero-based, so (1, 1) becomes
        /// EditPosition(0, 0). Any exception from an invalid position is discarded.
        /// </summary>
        public void SetCaretOffset(int line, int column)
        {
            try { View.Selection.StartEditPosition = new EditPosition(line - 1, column - 1); } catch { }
        }

        #endregion

        #region Editor Support

        Caret IEditor.Caret
        {
            get
            {
                return Caret;
            }
        }
        [Browsable(false)]
        protected Caret Caret
        {
            get
            {
                return _Caret;
            }
        }

        /// <summary>
        /// Both CurrentColumn and CurrentLine add one to the caret's zero-based values, giving the
        /// same 1-based convention SetCaretOffset expects back.
        /// </summary>
        [Browsable(false)]
        public int CurrentColumn
        {
            get
            {
                return Caret.CharacterColumn + 1;
            }
        }

        [Browsable(false)]
        public int CurrentLine
        {
            get
            {
                return Caret.EditPosition.Line + 1;
            }
        }

        [Browsable(false)]
        public bool OverwriteMode
        {
            get
            {
                return SyntaxEditor1.OverwriteMode;
            }
            set
            {
                SyntaxEditor1.OverwriteMode = value;
            }
        }

        /// <summary>
        /// Needs at least two lines, so GoToLine is shown disabled for a single-line or empty
        /// document.
        /// </summary>
        [Browsable(false)]
        public bool CanGoToLine
        {
            get
            {
                return _Document.Lines.Count > 1;
            }
        }

        [Browsable(false)]
        public bool HasSelection
        {
            get
            {
                return (View.Selection.Length > 0);
            }
        }

        #endregion

        #region Commenting Support

        bool IEditor.CanComment
        {
            get
            {
                return CanComment;
            }
        }

        /// <summary>
        /// Always false, which disables Comment and Uncomment in UpdateCommand. The private methods
        /// below still call the view when reached through IEditor or ExecCommand.
        /// </summary>
        [Browsable(false)]
        private bool CanComment
        {
            get
            {
                return false;
            }
        }

        void IEditor.Comment()
        {
            Comment();
        }

        private void Comment()
        {
            View.CommentLines();
        }

        void IEditor.Uncomment()
        {
            Uncomment();
        }

        private void Uncomment()
        {
            View.UncommentLines();
        }

        #endregion

        #region Indentation Support

        /// <summary>
        /// Requires the selection to start before the document end and the document to be writable.
        /// In an empty document StartOffset 0 equals Length 0, so indenting is disabled.
        /// </summary>
        [Browsable(false)]
        public bool CanIndent
        {
            get
            {
                return View.Selection.StartOffset < Document.Length && !_Document.ReadOnly;
            }
        }

        public void Indent()
        {
            View.Indent();
        }

        public void Unindent()
        {
            View.Outdent();
        }

        #endregion

        #region Tabify Support

        /// <summary>
        /// Tabify and Untabify need a non-empty selection on a writable document, because they act
        /// on the selected lines.
        /// </summary>
        [Browsable(false)]
        public bool CanTabify
        {
            get
            {
                return View.Selection.Length > 0 && !_Document.ReadOnly;
            }
        }

        public void Tabify()
        {
            View.TabifySelectedLines();
        }

        public void Untabify()
        {
            View.UntabifySelectedLines();
        }

        #endregion

        #region Case Support

        /// <summary>
        /// Case changes need a non-empty selection on a writable document, the same test as
        /// CanTabify.
        /// </summary>
        [Browsable(false)]
        public bool CanChangeCase
        {
            get
            {
                return View.Selection.Length > 0 && !_Document.ReadOnly;
            }
        }

        /// <summary>
        /// Casing values -1 and -2, converted through Enum&lt;CharacterCasing&gt;, act as sentinels
        /// for sentence case and toggle case. Every other value goes straight to the view's
        /// ChangeCharacterCasing.
        /// </summary>
        public void ChangeCase(CharacterCasing casing)
        {
            if (casing == Enum<CharacterCasing>.Convert(-1))
            {
                // The selection's range is saved first because assigning SelectedText replaces the
                // selection. SelectRange then restores the saved range over the converted text.
                TextRange tr = View.Selection.TextRange;
                View.SelectedText = View.SelectedText.ToSentenceCase();
                View.Selection.SelectRange(tr);
            }
            else if (casing == Enum<CharacterCasing>.Convert(-2))
            {
                View.ToggleCharacterCasing();
            }
            else
            {
                View.ChangeCharacterCasing(casing);
            }
        }

        /// <summary>
        /// Same effect as ChangeCase with the -2 sentinel, without the casing parameter.
        /// </summary>
        public void ToggleCase()
        {
            View.ToggleCharacterCasing();
        }

        #endregion

        #region Source Format Support

        /// <summary>
        /// Requires a writable document and a language that reports FormattingSupported. A null
        /// language gives false rather than an exception.
        /// </summary>
        [Browsable(false)]
        public bool CanFormatDocument
        {
            get
            {
                return !_Document.ReadOnly && (_Document.Language != null && _Document.Language.FormattingSupported);
            }
        }

        /// <summary>
        /// Adds HasSelection to the document-level test, since selection formatting acts on the
        /// current selection.
        /// </summary>
        [Browsable(false)]
        public bool CanFormatSelection
        {
            get
            {
                return !_Document.ReadOnly && (_Document.Language != null && _Document.Language.FormattingSupported) && HasSelection;
            }
        }

        /// <summary>
        /// Re-checks its Can* property, so a direct call that would not be allowed is a no-op. It
        /// formats the document object itself.
        /// </summary>
        public void FormatDocument()
        {
            if (CanFormatDocument)
            {
                _Document.Language.FormatDocument(_Document);
            }
        }

        /// <summary>
        /// Passes the editor control rather than the document, so the language formats the editor's
        /// current selection.
        /// </summary>
        public void FormatSelection()
        {
            if (CanFormatSelection)
            {
                _Document.Language.FormatSelection(SyntaxEditor1);
            }
        }

        #endregion

        #region Whitespace Support

        /// <summary>
        /// Both conversions act through the current view. Note that InitializeControls also turns
        /// on AutoConvertTabsToSpaces for typed input.
        /// </summary>
        public void ConvertSpacesToTabs()
        {
            View.ConvertSpacesToTabs();
        }

        public void ConvertTabsToSpaces()
        {
            View.ConvertTabsToSpaces();
        }
 
        #endregion


        #region ICopyable Support

        /// <summary>
        /// These make the same view calls as Copy and Paste below, exposed under the clipboard
        /// method names.
        /// </summary>
        public void CopyToClipboard()
        {
            View.CopyToClipboard();
        }

        public void PasteFromClipboard()
        {
            View.PasteFromClipboard();
        }
 
        #endregion

        /// <summary>
        /// Delete, Cut, Copy and Paste act directly on the current view without checking ReadOnly
        /// or the Can* properties. UpdateCommand is where that gating happens.
        /// </summary>
        public void Delete()
        {
            View.Delete();
        }

        public void Cut()
        {
            View.CutToClipboard();
        }

        public void Copy()
        {
            View.CopyToClipboard();
        }

        public void Paste()
        {
            View.PasteFromClipboard();
        }

        /// <summary>
        /// Undo and Redo use the document's undo stack. SetText clears that stack, so a
        /// programmatic text load cannot be undone.
        /// </summary>
        public void Redo()
        {
            _UndoRedo.Redo();
        }

        public void Undo()
        {
            _UndoRedo.Undo();
        }

        /// <summary>
        /// Both undo flags also require a writable document, so a read-only editor shows undo and
        /// redo disabled even with history present.
        /// </summary>
        [Browsable(false)]
        public bool CanRedo
        {
            get
            {
                return _UndoRedo.CanRedo && !_Document.ReadOnly;
            }
        }

        [Browsable(false)]
        public bool CanUndo
        {
            get
            {
                return _UndoRedo.CanUndo && !_Document.ReadOnly;
            }
        }

        /// <summary>
        /// Cutting needs everything copying does, which is a non-empty selection, plus a writable
        /// document.
        /// </summary>
        [Browsable(false)]
        public bool CanCut
        {
            get
            {
                return CanCopy && !_Document.ReadOnly;
            }
        }

        [Browsable(false)]
        public bool CanCopy
        {
            get
            {
                return (View.Selection.Length > 0);
            }
        }

        [Browsable(false)]
        public bool CanPaste
        {
            get
            {
                return View.CanPaste && !_Document.ReadOnly;
            }
        }

        [Browsable(false)]
        public bool CanDelete
        {
            get
            {
                return View.CanDelete && !_Document.ReadOnly;
            }
        }

        #endregion

        #endregion

        #region UndoRedo Support

        UndoRedo IEditor.UndoRedo
        {
            get
            {
                return UndoRedo;
            }
        }
        [Browsable(false)]
        protected UndoRedo UndoRedo
        {
            get
            {
                return _UndoRedo;
            }
        }

        #endregion

        #region Text Methods

        private void SetText(string text)
        {
            bool ro = Document.ReadOnly;
            Document.ReadOnly = false;
            Document.Text = null;
            View.SelectedText = Strings.TrimWhitespaces(text);
            Document.UndoRedo.Clear();
            View.GoToLine(0);
            Document.ReadOnly = ro;
        }

        /// <summary>
        /// Goes through the Text setter and so through SetText, which also works on a read-only
        /// editor and clears undo history.
        /// </summary>
        public void Clear()
        {
            Text = null;
        }

        /// <summary>
        /// The DefaultValue matches the split type InitializeControls sets, so the designer treats
        /// it as unchanged.
        /// </summary>
        [DefaultValue(SyntaxEditorSplitType.HorizontalResizableAtActiveRow)]
        public SyntaxEditorSplitType SplitType
        {
            get
            {
                return SyntaxEditor1.SplitType;
            }
            set
            {
                SyntaxEditor1.SplitType = value;
            }
        }

        /// <summary>
        /// Split state is read and written through EditorContext helpers on the editor control
        /// rather than through a stored field.
        /// </summary>
        [DefaultValue(false)]
        public bool SplitView
        {
            get
            {
                return EditorContext.GetSplitView(SyntaxEditor);
            }
            set
            {
                EditorContext.SetSplitView(SyntaxEditor, value);
            }
        }

        [DefaultValue(true)]
        public bool ShowIndicatorMargin
        {
            get
            {
                return SyntaxEditor1.IndicatorMarginVisible;
            }
            set
            {
                SyntaxEditor1.IndicatorMarginVisible = value;
            }
        }

        /// <summary>
        /// Wraps the document's line-modification marking, which InitializeControls turns on; the
        /// DefaultValue matches that.
        /// </summary>
        [DefaultValue(true)]
        public bool ChangeTracking
        {
            get
            {
                return _Document.LineModificationMarkingEnabled;
            }
            set
            {
                _Document.LineModificationMarkingEnabled = value;
            }
        }

        #endregion

        #region HasText, Changed Support

        /// <summary>
        /// True when Strings.Trim of the document text has a non-zero length.
        /// </summary>
        [Browsable(false)]
        public bool HasText
        {
            get
            {
                return Strings.Trim(_Document.Text).Length > 0;
            }
        }

        /// <summary>
        /// Maps to the document's Modified flag, so hosts can set it to false after saving.
        /// </summary>
        [Browsable(false)]
        public bool Changed
        {
            get
            {
                return _Document.Modified;
            }
            set
            {
                _Document.Modified = value;
            }
        }

        #endregion

        [Browsable(false)]
        public bool ContainsFocus
        {
            get
            {
                return SyntaxEditor1.ContainsFocus;
            }
        }

        /// <summary>
        /// Reports the inner editor's focus, not this control's. Because it hides Control.Focused,
        /// a caller using a Control reference gets the user control's own focus state.
        /// </summary>
        [Browsable(false)]
        public bool Focused
        {
            get
            {
                return SyntaxEditor1.Focused;
            }
        }

        /// <summary>
        /// Suspends editor painting. Each call should be paired with EndUpdate, which resumes it.
        /// </summary>
        public void BeginUpdate()
        {
            SyntaxEditor1.SuspendPainting();
        }

        public void EndUpdate()
        {
            SyntaxEditor1.ResumePainting();
        }

        /// <summary>
        /// Both directions pass through Strings.TrimWhitespaces, once in the getter and once in
        /// SetText. Text read back can therefore differ from the document text GetText returns.
        /// </summary>
        public override string Text
        {
            get
            {
                return Strings.TrimWhitespaces(_Document.Text);
            }
            set
            {
                SetText(value);
            }
        }

        #region Printing Support

        public void Print(bool showDialog)
        {
            SyntaxEditor1.Print(showDialog);
        }

        public void Print(bool showDialog, bool useExtendedDialog)
        {
            SyntaxEditor1.Print(showDialog, useExtendedDialog);
        }

        public void PrintPreview()
        {
            SyntaxEditor1.PrintPreview();
        }
        #endregion

        /// <summary>
        /// Document-level flag read by most Can* properties and by the insert methods. Setting it
        /// does not touch the undo history.
        /// </summary>
        [DefaultValue(false)]
        public bool ReadOnly
        {
            get
            {
                return _Document.ReadOnly;
            }
            set
            {
                _Document.ReadOnly = value;
            }
        }

        Selection IEditor.Selection
        {
            get
            {
                return Selection;
            }
        }
        [Browsable(false)]
        protected Selection Selection
        {
            get
            {
                return View.Selection;
            }
        }

        EditorView IEditor.View
        {
            get
            {
                return View;
            }
        }
        /// <summary>
        /// Returns the editor's SelectedView on every call. With a split view, selection, clipboard
        /// and formatting actions apply to whichever pane is active.
        /// </summary>
        [Browsable(false)]
        protected EditorView View
        {
            get
            {
                return SyntaxEditor1.SelectedView;
            }
        }

        Document IEditor.Document
        {
            get
            {
                return Document;
            }
        }
        [Browsable(false)]
        protected Document Document
        {
            get
            {
                return _Document;
            }
        }

        SyntaxEditor IEditor.SyntaxEditor
        {
            get
            {
                return SyntaxEditor;
            }
        }
        [Browsable(false)]
        protected SyntaxEditor SyntaxEditor
        {
            get
            {
                return SyntaxEditor1;
            }
        }

        [Browsable(false)]
        public XmlEditorContext Context
        {
            get
            {
                return _Context;
            }
        }

        /// <summary>
        /// Re-initializes only when the kind actually changes, keeping the current popup. For
        /// example, after Initialize(context) sets _Schema to None, assigning None keeps the custom
        /// context, while assigning Xml switches back to the default context.
        /// </summary>
        public SchemaResolverKind Schema
        {
            get
            {
                return _Schema;
            }
            set
            {
                if (_Schema != value)
                {
                    Initialize(value, _CmdPopup);
                }
            }
        }

        #region Initialize Method

        /// <summary>
        /// Equivalent to the XML kind with no popup, which leaves the editor's default context menu
        /// on.
        /// </summary>
        public void Initialize()
        {
            Initialize(SchemaResolverKind.Xml, null);
        }

        public void Initialize(SchemaResolverKind schema)
        {
            Initialize(schema, null);
        }

        /// <summary>
        /// Each call resets the context to the default and the language to XML before applying the
        /// kind, so a context passed earlier through Initialize(context) is dropped.
        /// </summary>
        [CLSCompliant(false)]
        public void Initialize(SchemaResolverKind schema, CommandBar cmdPopup)
        {
            _CmdPopup = cmdPopup;
            _Context = XmlEditorContext.Default;
            _Document.Language = XmlEditorContext.XmlLanguage;
            switch (schema)
            {
                // None installs a new resolver on the context and uses it as LanguageData, so
                // schemas added afterwards through the schema methods reach the document. The
                // other kinds point LanguageData at a fixed XmlEditorContext resolver and leave
                // _Context.SchemaResolver as it is.
                case SchemaResolverKind.None: _Schema = SchemaResolverKind.None; _Context.SchemaResolver = new XmlSchemaResolver(); _Document.LanguageData = _Context.SchemaResolver; break;
                case SchemaResolverKind.Xml: _Schema = SchemaResolverKind.Xml; _Document.LanguageData = XmlEditorContext.XmlResolver; break;
                case SchemaResolverKind.XmlSchema: _Schema = SchemaResolverKind.XmlSchema; _Document.LanguageData = XmlEditorContext.XsdResolver; break;
                case SchemaResolverKind.XSLT: _Schema = SchemaResolverKind.XSLT; _Document.LanguageData = XmlEditorContext.XsltResolver; break;
                case SchemaResolverKind.XHTML: _Schema = SchemaResolverKind.XHTML; _Document.LanguageData = XmlEditorContext.XhtmlResolver; break;
                // Any kind not listed falls back to plain XML.
                default: _Schema = SchemaResolverKind.Xml; _Document.LanguageData = XmlEditorContext.XmlResolver; break;
            }
            // The built-in context menu stays on only without a popup. With a popup,
            // SyntaxEditor1_MouseUp supplies the menu instead.
            SyntaxEditor1.DefaultContextMenuEnabled = (_CmdPopup == null);
            // Set last, so editor events are forwarded only once the language data is in place.
            _Initialized = true;
        }

        public void Initialize(XmlEditorContext context)
        {
            Initialize(context, null);
        }

        /// <summary>
        /// A null context restores the default XML setup. A non-null context becomes the active
        /// context with _Schema set to None; it gets a new resolver if it has none, and that
        /// resolver becomes the document's LanguageData. The document language is not reset in that
        /// branch.
        /// </summary>
        [CLSCompliant(false)]
        public void Initialize(XmlEditorContext context, CommandBar cmdPopup)
        {
            _CmdPopup = cmdPopup;
            if (context == null)
            {
                _Schema = SchemaResolverKind.Xml;
                _Context = XmlEditorContext.Default;
                _Document.Language = XmlEditorContext.XmlLanguage;
                _Document.LanguageData = XmlEditorContext.XmlResolver;
            }
            else
            {
                _Schema = SchemaResolverKind.None;
                _Context = context;
                if (_Context.HasSchemaResolver == false)
                {
                    _Context.SchemaResolver = new XmlSchemaResolver();
                }
                _Document.LanguageData = _Context.SchemaResolver;
            }
            SyntaxEditor1.DefaultContextMenuEnabled = (_CmdPopup == null);
            _Initialized = true;
        }

        [Browsable(false)]
        public bool Initialized
        {
            get
            {
                return _Initialized;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Runs only for the right button when a popup exists. The popup is rebuilt on every click
        /// and its enabled states are refreshed through UpdateCommand, so CmdUpdate subscribers can
        /// override them. It then executes the command the user picked.
        /// </summary>
        private void SyntaxEditor1_MouseUp(object sender, MouseEventArgs e)
        {
            if (_CmdPopup == null || e.Button != MouseButtons.Right)
            {
                return;
            }
            _CmdPopup.Clear();

            // Initial enabled states come from the Can* properties. Select All gets none here and
            // relies on UpdateActions, which enables it unconditionally.
            _CmdPopup.AddEx(XTPControlType.xtpControlButton, IdeCmd.Undo, "Undo").Enabled = CanUndo;
            _CmdPopup.AddEx(XTPControlType.xtpControlButton, IdeCmd.Redo, "Redo").Enabled = CanRedo;
            _CmdPopup.AddEx(XTPControlType.xtpControlButton, IdeCmd.Cut, "Cut", CommandBarControlOption.BeginGroup).Enabled = CanCut;
            _CmdPopup.AddEx(XTPControlType.xtpControlButton, IdeCmd.Copy, "Copy").Enabled = CanCopy;
            _CmdPopup.AddEx(XTPControlType.xtpControlButton, IdeCmd.Paste, "Paste").Enabled = CanPaste;
            _CmdPopup.AddEx(XTPControlType.xtpControlButton, IdeCmd.Delete, "Delete").Enabled = CanDelete;
            _CmdPopup.AddEx(XTPControlType.xtpControlButton, IdeCmd.SelectAll, "Select All", CommandBarControlOption.BeginGroup);

            IdeMenus.UpdateActions(_CmdPopup.Controls, UpdateCommand);

            // TPM_RETURNCMD makes ShowPopup return the chosen command id instead of dispatching
            // it. Zero means the menu was dismissed, and nothing runs.
            int cmdId = _CmdPopup.ShowPopup(XTPTrackPopupFlags.TPM_RETURNCMD, Type.Missing, Type.Missing);
			if (cmdId != 0)
            {
                // Looks the chosen control up by id so ExecCommand receives args built from that
                // control. The popup is cleared afterwards so no items linger between clicks.
                CommandBarControl cmdControl = _CmdPopup.Controls.Find(Type.Missing, cmdId, Type.Missing, true);
                ExecCommand(new IdeCmdExecuteEventArgs(cmdControl));
            }
            _CmdPopup.Clear();
        }

        /// <summary>
        /// The keyboard menu key is routed through EditorContext.SimulateMenuEvent to
        /// SyntaxEditor1_MouseUp, so it opens the same popup as a right click.
        /// </summary>
        private void SyntaxEditor1_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Apps)
            {
                EditorContext.SimulateMenuEvent(SyntaxEditor1, e, SyntaxEditor1_MouseUp);
            }
        }

        /// <summary>
        /// Each of these four handlers forwards the editor event as this control's own event, but
        /// only once _Initialized is true.
        /// </summary>
        private void SyntaxEditor1_DocumentTextChanged(object sender, EventArgs e)
        {
            if (_Initialized)
            {
                RaiseTextChanged(this, EventArgs.Empty);
            }
        }

        private void SyntaxEditor1_SelectionChanged(object sender, SelectionEventArgs e)
        {
            if (_Initialized)
            {
                RaiseSelectionChanged(this, EventArgs.Empty);
            }
        }

        private void SyntaxEditor1_OverwriteModeChanged(object sender, EventArgs e)
        {
            if (_Initialized)
            {
                RaiseOverwriteModeChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The editor's user-interface update is surfaced as TextUpdate.
        /// </summary>
        private void SyntaxEditor1_UserInterfaceUpdate(object sender, EventArgs e)
        {
            if (_Initialized)
            {
                RaiseTextUpdate(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// These handlers re-raise the inner editor's click, focus and enter/leave events through
        /// the UserControl's own On* methods, so subscribers to this control see them.
        /// </summary>
        private void SyntaxEditor1_Click(object sender, EventArgs e)
        {
            base.OnClick(e);
        }

        private void SyntaxEditor1_DoubleClick(object sender, EventArgs e)
        {
            base.OnDoubleClick(e);
        }

        private void SyntaxEditor1_Enter(object sender, EventArgs e)
        {
            base.OnEnter(e);
        }

        private void SyntaxEditor1_GotFocus(object sender, EventArgs e)
        {
            base.OnGotFocus(e);
        }

        private void SyntaxEditor1_Leave(object sender, EventArgs e)
        {
            base.OnLeave(e);
        }

        private void SyntaxEditor1_LostFocus(object sender, EventArgs e)
        {
            base.OnLostFocus(e);
        }

        /// <summary>
        /// Custom accessors store handlers in a list. Adding the same handler twice registers it
        /// twice, and remove takes out only the first matching entry. A null handler can be added
        /// but is skipped when the event is raised.
        /// </summary>
        public event EventHandler OverwriteModeChanged
        {
            add { (_OverwriteModeChanged ?? (_OverwriteModeChanged = new List<EventHandler>())).Add(value); }
            remove { _OverwriteModeChanged?.Remove(value); }
        }

        protected internal void RaiseOverwriteModeChanged(object sender, EventArgs e)
        {
            // List.ForEach calls handlers in subscription order. A handler must not add or remove
            // handlers for the same event while it runs, because List.ForEach throws when the list
            // changes during the loop.
            _OverwriteModeChanged?.ForEach(h => { if (h != null) h(sender, e); });
        }

        public event EventHandler SelectionChanged
        {
            add { (_SelectionChanged ?? (_SelectionChanged = new List<EventHandler>())).Add(value); }
            remove { _SelectionChanged?.Remove(value); }
        }

        protected internal void RaiseSelectionChanged(object sender, EventArgs e)
        {
            _SelectionChanged?.ForEach(h => { if (h != null) h(sender, e); });
        }

        public event EventHandler TextChanged
        {
            add { (_TextChanged ?? (_TextChanged = new List<EventHandler>())).Add(value); }
            remove { _TextChanged?.Remove(value); }
        }

        protected internal void RaiseTextChanged(object sender, EventArgs e)
        {
            _TextChanged?.ForEach(h => { if (h != null) h(sender, e); });
        }

        public event EventHandler TextUpdate
        {
            add { (_TextUpdate ?? (_TextUpdate = new List<EventHandler>())).Add(value); }
            remove { _TextUpdate?.Remove(value); }
        }

        protected internal void RaiseTextUpdate(object sender, EventArgs e)
        {
            _TextUpdate?.ForEach(h => { if (h != null) h(sender, e); });
        }

        [CLSCompliant(false)]
        public event IdeCmdExecuteEventHandler CmdExecute
        {
            add { (_CmdExecute ?? (_CmdExecute = new List<IdeCmdExecuteEventHandler>())).Add(value); }
            remove { _CmdExecute?.Remove(value); }
        }

        [CLSCompliant(false)]
        protected internal void RaiseCmdExecute(object sender, IdeCmdExecuteEventArgs e)
        {
            // All registered non-null handlers receive the same args object through a ForEach
            // overload that also takes e. A handler setting Handled is therefore seen by
            // ExecCommand after this returns.
            _CmdExecute?.ForEach(e, h => { if (h != null) h(sender, e); });
        }

        [CLSCompliant(false)]
        public event IdeCmdUpdateEventHandler CmdUpdate
        {
            add { (_CmdUpdate ?? (_CmdUpdate = new List<IdeCmdUpdateEventHandler>())).Add(value); }
            remove { _CmdUpdate?.Remove(value); }
        }

        [CLSCompliant(false)]
        protected internal void RaiseCmdUpdate(object sender, IdeCmdUpdateEventArgs e)
        {
            // Same shared-args pattern for update requests, which UpdateCommand checks for Handled
            // before its own switch.
            _CmdUpdate?.ForEach(e, h => { if (h != null) h(sender, e); });
        }

        #endregion

        #region Control Methods

        /// <summary>
        /// Applies the editor defaults once from the constructor, between SuspendLayout and
        /// ResumeLayout.
        /// </summary>
        private void InitializeControls()
        {
            SuspendLayout();

            SyntaxEditor1.AcceptsTab = true;
            SyntaxEditor1.AllowDrag = true;
            SyntaxEditor1.AllowDrop = true;
            SyntaxEditor1.AutoReplaceTriggersEnabled = true;
            SyntaxEditor1.KeyPressTriggersEnabled = true;
            SyntaxEditor1.BracketHighlightingInclusive = false;
            SyntaxEditor1.BracketHighlightingVisible = true;
            SyntaxEditor1.DragDropTextReselectEnabled = true;
            SyntaxEditor1.IndentationGuidesVisible = false;
            SyntaxEditor1.IndicatorMarginVisible = true;
            SyntaxEditor1.IndentType = IndentType.Smart;
            SyntaxEditor1.SplitType = SyntaxEditorSplitType.HorizontalResizableAtActiveRow;
            // Enabled here and switched off again only by an Initialize call that supplies a
            // popup.
            SyntaxEditor1.DefaultContextMenuEnabled = true;
            SyntaxEditor1.PrintSettings.DocumentTitle = null;

            // Case correction applies only to text the user modifies, not to loaded text.
            SyntaxEditor1.Document.AutoCaseCorrectEnabled = true;
            SyntaxEditor1.Document.AutoCaseCorrectOnlyOnModification = true;
            SyntaxEditor1.Document.AutoCharacterCasing = CharacterCasing.Normal;
            // Typed tabs become spaces at a tab size of 3, and trailing whitespace is trimmed on
            // paste and on text replacement.
            SyntaxEditor1.Document.AutoConvertTabsToSpaces = true;
            SyntaxEditor1.Document.AutoTrimTrailingWhitespaceOnPaste = true;
            SyntaxEditor1.Document.AutoTrimTrailingWhitespaceOnTextReplacement = true;
            SyntaxEditor1.Document.LineModificationMarkingEnabled = true;
            SyntaxEditor1.Document.Outlining.Mode = OutliningMode.Automatic;
            SyntaxEditor1.Document.TabSize = 3;

            SyntaxEditor1.IntelliPrompt.DropShadowEnabled = true;

            ResumeLayout();
        }

        #endregion
    }
}
