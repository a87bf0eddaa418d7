/*
 * Opens the script, XML, diff, RTF, plain-text, quick-view and editor-picker windows for an IdeApp
 * host, and holds result fields (script, text, RTF text, diff criteria, editor kind) that are
 * exposed both publicly and through IEditorTools. Each short overload fills in defaults and
 * forwards to a full overload for its editor. The full overload clears that editor's result field
 * (quick view has none) and picks an owner window. It then either shows the form modelessly and
 * returns at once, or shows it modally and returns the form's DialogResult. Each form constructor
 * receives this manager, so one instance carries the result fields and DialogResult across calls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObteTo.Gdm.Resources;

namespace ObteTo.Gdm.Extensibility
{
    /// <summary>
    /// Reset here hides the base member rather than overriding it, so code that calls Reset through
    /// a DialogsBase reference runs only the base version and leaves the result fields set.
    /// </summary>
    public class EditorsManager : DialogsBase, IEditorTools, IDisposable
    {
        #region Fields

        /// <summary>
        /// Host application, read only by the Dialogs property. It is set once in the constructor
        /// and nulled by Dispose, after which reading Dialogs throws NullReferenceException.
        /// </summary>
        private IdeApp _IdeApp;

        private DiffCriteria _SelDiffCriteria;

        private EditorKind _SelEditor;

        private ScriptBase _SelScript;

        private string _SelRtfText;

        private string _SelText;

        #endregion Fields

        #region Constructors

        public EditorsManager(IdeApp ideApp)
        {
            _IdeApp = ideApp;
        }

        #endregion Constructors

        #region Properties

        #region SelScript

        /// <summary>
        /// The explicit IEditorTools members forward to the public properties rather than the
        /// fields, so interface callers go through the same accessors. Through the interface the
        /// setter is public, even though the class setter is protected internal.
        /// </summary>
        ScriptBase IEditorTools.SelScript { get => SelScript; set => SelScript = value; }

        public ScriptBase SelScript { get => _SelScript; protected internal set => _SelScript = value; }

        #endregion SelScript

        #region SelDiffCriteria

        DiffCriteria IEditorTools.SelDiffCriteria { get => SelDiffCriteria; set => SelDiffCriteria = value; }

        public DiffCriteria SelDiffCriteria { get => _SelDiffCriteria; protected internal set => _SelDiffCriteria = value; }

        #endregion SelDiffCriteria

        #region SelRtfText

        string IEditorTools.SelRtfText { get => SelRtfText; set => SelRtfText = value; }

        public string SelRtfText { get => _SelRtfText; protected internal set => _SelRtfText = value; }

        #endregion SelRtfText

        #region SelText

        string IEditorTools.SelText { get => SelText; set => SelText = value; }

        public string SelText { get => _SelText; protected internal set => _SelText = value; }

        #endregion SelText

        #region SelEditor

        EditorKind IEditorTools.SelEditor { get => SelEditor; set => SelEditor = value; }

        public EditorKind SelEditor { get => _SelEditor; protected internal set => _SelEditor = value; }

        #endregion SelEditor

        #region Dialogs

        /// <summary>
        /// Looked up from the host on every access rather than cached.
        /// </summary>
        protected internal global::ObteTo.Gdm.Dialogs.CommonDialogs Dialogs => _IdeApp.Dialogs;

        #endregion Dialogs

        #region DialogResult

        /// <summary>
        /// Hides the base property but reads and writes the same base storage, so the value is
        /// shared with DialogsBase. Modal show calls store their result here and return it;
        /// modeless calls return whatever is already stored.
        /// </summary>
        public new DialogResult DialogResult { get => base.DialogResult; protected internal set => base.DialogResult = value; }

        #endregion DialogResult

        #endregion Properties

        #region ShowScriptEditor

        /// <summary>
        /// 脚本编辑是模态的
        /// </summary>
        /// <param name="owner">模态脚本编辑器的宿主的窗口句柄</param>
        /// <param name="modeless">否定模态</param>
        /// <returns>修改了对象</returns>
        public DialogResult ShowScriptEditor(IWin32Window owner = null, bool modeless = false)
        {
            // Starts from a fresh ScriptBase, and the chain then adds ScriptEditorContext.Default
            // and EditorOption.None, so ShowScriptEditor() reaches the full overload as (Default,
            // new ScriptBase(), None, owner, modeless).
            return ShowScriptEditor(new ScriptBase(), owner, modeless);
        }

        /// <summary>
        /// 脚本编辑是模态的
        /// </summary>
        /// <param name="options">编辑器选项</param>
        /// <param name="owner">模态脚本编辑器的宿主的窗口句柄</param>
        /// <param name="modeless">否定模态</param>
        /// <returns>修改了对象</returns>
        public DialogResult ShowScriptEditor(EditorOption options, IWin32Window owner = null, bool modeless = false)
        {
            return ShowScriptEditor(new ScriptBase(), options, owner, modeless);
        }

        /// <summary>
        /// 脚本编辑器是模态的
        /// </summary>
        /// <param name="language">脚本语言</param>
        /// <param name="owner">模态脚本编辑器的宿主的窗口句柄</param>
        /// <param name="modeless">否定模态</param>
        /// <returns>修改了对象</returns>
        public DialogResult ShowScriptEditor(ScriptLanguage language, IWin32Window owner = null, bool modeless = false)
        {
            // The language goes into the new ScriptBase rather than to the form; for example
            // ShowScriptEditor(lang) becomes (Default, new ScriptBase(lang), EditorOption.None,
            // owner, modeless).
            return ShowScriptEditor(new ScriptBase(language), owner, modeless);
        }

        /// <summary>
        /// 脚本编辑器是模态的
        /// </summary>
        /// <param name="language">脚本语言</param>
        /// <param name="options">编辑器选项</param>
        /// <param name="owner">模态脚本编辑器的宿主的窗口句柄</param>
        /// <param name="modeless">否定模态</param>
        /// <returns>修改了对象</returns>
        public DialogResult ShowScriptEditor(ScriptLanguage language, EditorOption options, IWin32Window owner = null, bool modeless = false)
        {
            return ShowScriptEditor(new ScriptBase(language), options, owner, modeless);
        }

        /// <summary>
        /// 脚本编辑器是模态的
        /// </summary>
        /// <param name="script">源脚本对象的副本</param>
        /// <param name="owner">模态脚本编辑器的宿主的窗口句柄</param>
        /// <param name="modeless">否定模态</param>
        /// <returns>修改了对象</returns>
        public DialogResult ShowScriptEditor(ScriptBase script, IWin32Window owner = null, bool modeless = false)
        {
            // The script-only overloads supply ScriptEditorContext.Default as the context; the
            // options then default to EditorOption.None one step further on.
            return ShowScriptEditor(ScriptEditorContext.Default, script, owner, modeless);
        }

        /// <summary>
        /// 脚本编辑器是模态的
        /// </summary>
        /// <param name="script">源脚本对象的副本</param>
        /// <param name="options">编辑器选项</param>
        /// <param name="owner">模态脚本编辑器的宿主的窗口句柄</param>
        /// <param name="modeless">否定模态</param>
        /// <returns>修改了对象</returns>
        public DialogResult ShowScriptEditor(ScriptBase script, EditorOption options, IWin32Window owner = null, bool modeless = false)
        {
            return ShowScriptEditor(ScriptEditorContext.Default, script, options, owner, modeless);
        }

        /// <summary>
        /// 脚本编辑器是模态的
        /// </summary>
        /// <param name="context">脚本编辑器上下文</param>
        /// <param name="script">源脚本对象的副本</param>
        /// <param name="owner">模态脚本编辑器的宿主的窗口句柄</param>
        /// <param name="modeless">否定模态</param>
        /// <returns>修改了对象</returns>
        public DialogResult ShowScriptEditor(ScriptEditorContext context, ScriptBase script, IWin32Window owner = null, bool modeless = false)
        {
            return ShowScriptEditor(context, script, EditorOption.None, owner, modeless);
        }

        /// <summary>
        /// 脚本编辑器是模态的
        /// </summary>
        /// <param name="context">脚本编辑器上下文</param>
        /// <param name="script">源脚本对象的副本</param>
        /// <param name="options">编辑器选项</param>
        /// <param name="owner">模态脚本编辑器的宿主的窗口句柄</param>
        /// <param name="modeless">否定模态</param>
        /// <returns>修改了对象</returns>
        public DialogResult ShowScriptEditor(ScriptEditorContext context, ScriptBase script, EditorOption options, IWin32Window owner = null, bool modeless = false)
        {
            // The policy check runs before anything else. When scripts are disabled, the error
            // dialog is shown, Cancel is stored in DialogResult and returned, and SelScript keeps
            // whatever an earlier call left in it.
            if (GroupPolicies.DisableActionScripts)
            {
                ErrorDialog.Show(GenericError.FeatureDenied, Ixbetia.WinACL.TaskDialogIcon.Error, Ixbetia.WinACL.TaskDialogButton.OK);
                return DialogResult = DialogResult.Cancel;
            }

            // Cleared before the form opens, so a script left from an earlier call is not read as
            // this call's result.
            SelScript = null;

            WaitCursor.Show();

            // A modal dialog falls back to the active form as its owner; a modeless one keeps a
            // null owner, and that branch does not use owner anyway.
            if (owner == null) owner = modeless ? null : Form.ActiveForm;

            // Modeless: the form is not wrapped in using, so it lives on after this method
            // returns. The method returns at once with the DialogResult already stored, which this
            // overload does not reset, so it can still hold an earlier call's result.
            if (modeless)
            {
                frmScriptEditor form = new frmScriptEditor(this, context, script, options);
                form.SetShowOptions(FormShowOption.Center | FormShowOption.ShowInTaskbar);
                form.Show();

                return DialogResult;
            }

            // Modal: ShowDialog blocks until the form closes, its result is stored in DialogResult
            // and returned, and the using block disposes the form afterwards.
            using (frmScriptEditor form = new frmScriptEditor(this, context, script, options))
            {
                return DialogResult = form.ShowDialog(owner);
            }
        }

        #endregion ShowScriptEditor

        #region ShowXmlEditor

        public DialogResult ShowXmlEditor(IWin32Window owner = null, bool modeless = false)
        {
            // No schema means SchemaResolverKind.Any, no text means null, and no options means
            // EditorOption.None.
            return ShowXmlEditor(SchemaResolverKind.Any, null, EditorOption.None, owner, modeless);
        }

        public DialogResult ShowXmlEditor(EditorOption options, IWin32Window owner = null, bool modeless = false)
        {
            // Goes through the schema-and-options overload, which then adds the null text.
            return ShowXmlEditor(SchemaResolverKind.Any, options, owner, modeless);
        }

        public DialogResult ShowXmlEditor(string text, IWin32Window owner = null, bool modeless = false)
        {
            return ShowXmlEditor(SchemaResolverKind.Any, text, EditorOption.None, owner, modeless);
        }

        public DialogResult ShowXmlEditor(string text, EditorOption options, IWin32Window owner = null, bool modeless = false)
        {
            return ShowXmlEditor(SchemaResolverKind.Any, text, options, owner, modeless);
        }

        public DialogResult ShowXmlEditor(SchemaResolverKind schema, IWin32Window owner = null, bool modeless = false)
        {
            return ShowXmlEditor(schema, EditorOption.None, owner, modeless);
        }

        public DialogResult ShowXmlEditor(SchemaResolverKind schema, EditorOption options, IWin32Window owner = null, bool modeless = false)
        {
            return ShowXmlEditor(schema, null, options, owner, modeless);
        }

        public DialogResult ShowXmlEditor(SchemaResolverKind schema, string text, IWin32Window owner = null, bool modeless = false)
        {
            return ShowXmlEditor(schema, text, EditorOption.None, owner, modeless);
        }

        /// <summary>
        /// Schema-based full overload. It and the context-based one below follow the same steps and
        /// differ only in which frmXmlEditor constructor they call.
        /// </summary>
        public DialogResult ShowXmlEditor(SchemaResolverKind schema, string text, EditorOption options, IWin32Window owner = null, bool modeless = false)
        {
            WaitCursor.Show();

            // Only SelText is cleared here. The modeless branch returns the stored DialogResult
            // without resetting it.
            SelText = null;

            if (owner == null) owner = modeless ? null : Form.ActiveForm;

            if (modeless)
            {
                frmXmlEditor form = new frmXmlEditor(this, schema, text, options);
                form.SetShowOptions(FormShowOption.Center | FormShowOption.ShowInTaskbar);
                form.Show();

                return DialogResult;
            }

            using (frmXmlEditor form = new frmXmlEditor(this, schema, text, options))
            {
                return DialogResult = form.ShowDialog(owner);
            }
        }

        /// <summary>
        /// Context-based family: the context takes the place of the schema, and missing text and
        /// options default to null and EditorOption.None, as in the schema family.
        /// </summary>
        public DialogResult ShowXmlEditor(XmlEditorContext context, IWin32Window owner = null, bool modeless = false)
        {
            return ShowXmlEditor(context, null, EditorOption.None, owner, modeless);
        }

        public DialogResult ShowXmlEditor(XmlEditorContext context, EditorOption options, IWin32Window owner = null, bool modeless = false)
        {
            return ShowXmlEditor(context, null, options, owner, modeless);
        }

        public DialogResult ShowXmlEditor(XmlEditorContext context, string text, IWin32Window owner = null, bool modeless = false)
        {
            return ShowXmlEditor(context, text, EditorOption.None, owner, modeless);
        }

        public DialogResult ShowXmlEditor(XmlEditorContext context, string text, EditorOption options, IWin32Window owner = null, bool modeless = false)
        {
            WaitCursor.Show();

            SelText = null;

            if (owner == null) owner = modeless ? null : Form.ActiveForm;

            if (modeless)
            {
                frmXmlEditor form = new frmXmlEditor(this, context, text, options);
                form.SetShowOptions(FormShowOption.Center | FormShowOption.ShowInTaskbar);
                form.Show();

                return DialogResult;
            }

            using (frmXmlEditor form = new frmXmlEditor(this, context, text, options))
            {
                return DialogResult = form.ShowDialog(owner);
            }
        }

        #endregion ShowXmlEditor

        #region ShowDiffEditor

        public DialogResult ShowDiffEditor(DiffCriteria criteria, IWin32Window owner = null, bool modeless = false)
        {
            return ShowDiffEditor(criteria, null, owner, modeless);
        }

        public DialogResult ShowDiffEditor(string sourceText, string targetText, IWin32Window owner = null, bool modeless = false)
        {
            // For a plain text pair, the lexer defaults to SyntaxLanguageLexier.Default and both
            // strings are wrapped in a new DiffCriteria.
            return ShowDiffEditor(sourceText, targetText, SyntaxLanguageLexier.Default, owner, modeless);
        }

        public DialogResult ShowDiffEditor(string sourceText, string targetText, SyntaxLanguageLexier language, IWin32Window owner = null, bool modeless = false)
        {
            return ShowDiffEditor(new DiffCriteria(sourceText, targetText, language), owner, modeless);
        }

        /// <summary>
        /// Full diff overload. The action goes to the form unchanged and may be null, which is what
        /// the criteria-only overload passes.
        /// </summary>
        public DialogResult ShowDiffEditor(DiffCriteria criteria, Action<DiffCriteria.DiffSet> action, IWin32Window owner = null, bool modeless = false)
        {
            WaitCursor.Show();

            SelDiffCriteria = null;

            // Normalises the input so the form always gets criteria with sources and targets: null
            // becomes a new DiffCriteria, and a side whose Has flag is false gets a list holding
            // one empty DiffSet. These assignments change the caller's object in place. For
            // example, criteria with HasSources true and HasTargets false keeps its Sources and
            // has Targets replaced by a one-item list.
            if (criteria == null) criteria = new DiffCriteria();
            if (!criteria.HasSources) criteria.Sources = new DiffCriteria.DiffSets { new DiffCriteria.DiffSet() };
            if (!criteria.HasTargets) criteria.Targets = new DiffCriteria.DiffSets { new DiffCriteria.DiffSet() };

            if (owner == null) owner = modeless ? null : Form.ActiveForm;

            if (modeless)
            {
                frmDiffEditor form = new frmDiffEditor(this, criteria, action);
                form.SetShowOptions(FormShowOption.Center | FormShowOption.ShowInTaskbar);
                form.Show();

                return DialogResult;
            }

            using (frmDiffEditor form = new frmDiffEditor(this, criteria, action))
            {
                return DialogResult = form.ShowDialog(owner);
            }
        }

        #endregion ShowDiffEditor

        #region ShowRtfEditor

        public DialogResult ShowRtfEditor(IWin32Window owner = null, bool modeless = false)
        {
            return ShowRtfEditor(null, EditorOption.None, owner, modeless);
        }

        public DialogResult ShowRtfEditor(EditorOption options, IWin32Window owner = null, bool modeless = false)
        {
            return ShowRtfEditor(null, options, owner, modeless);
        }

        public DialogResult ShowRtfEditor(string text, IWin32Window owner = null, bool modeless = false)
        {
            return ShowRtfEditor(text, EditorOption.None, owner, modeless);
        }

        public DialogResult ShowRtfEditor(string text, EditorOption options, IWin32Window owner = null, bool modeless = false)
        {
            WaitCursor.Show();

            // Clears SelText, the same field the text and XML editors clear; SelRtfText is not
            // touched here.
            SelText = null;

            if (owner == null) owner = modeless ? null : Form.ActiveForm;

            if (modeless)
            {
                frmRtfEditor form = new frmRtfEditor(this, text, options);
                form.SetShowOptions(FormShowOption.Center | FormShowOption.ShowInTaskbar);
                form.Show();

                return DialogResult;
            }

            using (frmRtfEditor form = new frmRtfEditor(this, text, options))
            {
                return DialogResult = form.ShowDialog(owner);
            }
        }

        #endregion ShowRtfEditor

        #region ShowTextEditor

        public DialogResult ShowTextEditor(IWin32Window owner = null, bool modeless = false)
        {
            return ShowTextEditor(null, EditorOption.None, owner, modeless);
        }

        public DialogResult ShowTextEditor(EditorOption options, IWin32Window owner = null, bool modeless = false)
        {
            return ShowTextEditor(null, options, owner, modeless);
        }

        public DialogResult ShowTextEditor(string text, IWin32Window owner = null, bool modeless = false)
        {
            return ShowTextEditor(text, EditorOption.None, owner, modeless);
        }

        public DialogResult ShowTextEditor(string text, EditorOption options, IWin32Window owner = null, bool modeless = false)
        {
            WaitCursor.Show();

            // Reset to None first, unlike the script, XML, diff and RTF overloads, so a modeless
            // call returns DialogResult.None rather than an earlier result.
            DialogResult = DialogResult.None;

            SelText = null;

            if (owner == null) owner = modeless ? null : Form.ActiveForm;

            if (modeless)
            {
                frmTextEditor form = new frmTextEditor(this, text, options);
                form.SetShowOptions(FormShowOption.Center | FormShowOption.ShowInTaskbar);
                form.Show();

                return DialogResult;
            }

            using (frmTextEditor form = new frmTextEditor(this, text, options))
            {
                return DialogResult = form.ShowDialog(owner);
            }
        }

        #endregion ShowTextEditor

        #region ShowQuickView

        public DialogResult ShowQuickView(string text, IWin32Window owner = null, bool modeless = false)
        {
            return ShowQuickView(text, SyntaxLanguageLexier.Default, owner, modeless);
        }

        public DialogResult ShowQuickView(string text, SyntaxLanguageLexier language, IWin32Window owner = null, bool modeless = false)
        {
            WaitCursor.Show();

            // Quick view clears no result field. It only resets DialogResult to None, which is
            // what a modeless call returns.
            DialogResult = DialogResult.None;

            if (owner == null) owner = modeless ? null : Form.ActiveForm;

            if (modeless)
            {
                frmQuickView form = new frmQuickView(this, text, language);
                form.SetShowOptions(FormShowOption.Center | FormShowOption.ShowInTaskbar);
                form.Show();

                return DialogResult;
            }

            using (frmQuickView form = new frmQuickView(this, text, language))
            {
                return DialogResult = form.ShowDialog(owner);
            }
        }

        #endregion ShowQuickView

        #region ShowSelectEditor

        public DialogResult ShowSelectEditor(IWin32Window owner = null)
        {
            return ShowSelectEditor(null, EditorKind.None, owner);
        }

        public DialogResult ShowSelectEditor(EditorKind @default, IWin32Window owner = null)
        {
            return ShowSelectEditor(null, @default, owner);
        }

        public DialogResult ShowSelectEditor(IEnumerable<EditorKind> kinds, IWin32Window owner = null)
        {
            return ShowSelectEditor(kinds, EditorKind.None, owner);
        }

        public DialogResult ShowSelectEditor(IEnumerable<EditorKind> kinds, EditorKind @default, IWin32Window owner = null)
        {
            WaitCursor.Show();

            SelEditor = EditorKind.None;

            if (owner == null) owner = Form.ActiveForm;

            using (frmEditors form = new frmEditors(this, kinds, @default))
            {
                return DialogResult = form.ShowDialog(owner);
            }
        }

        #endregion ShowSelectEditor

        #region Methods

        /// <summary>
        /// Virtual, so subclasses can extend it. It drops the host reference and tells the runtime
        /// not to run a finalizer for this object; the instance should not be used afterwards,
        /// since Dialogs then dereferences null.
        /// </summary>
        public virtual void Dispose()
        {
            _IdeApp = null;
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Clears the result fields through their backing fields and then runs base.Reset.
        /// SelDiffCriteria is not touched here and is cleared only when ShowDiffEditor starts,
        /// while SelRtfText is cleared only here. Being new rather than override, this runs only
        /// when called through an EditorsManager-typed reference.
        /// </summary>
        public new void Reset()
        {
            _SelScript = null;
            _SelText = null;
            _SelRtfText = null;
            _SelEditor = EditorKind.None;
            base.Reset();
        }

        #endregion Methods
    }
}
