/*
 * Explicit IEditor members for IntelliPrompt features: snippet insertion, word completion, quick
 * info, parameter info and member lists. Each Can* property is backed by a private getter that
 * returns false, so IEditor callers and UpdateCommand see these features as unavailable. The Show
 * methods forward to the document's language with SyntaxEditor1 as the target, which requires
 * _Document.Language to be non-null.
 */
namespace ObteTo.Gdm.Extensibility {

    public partial class TextEditor  {

        bool IEditor.CanInsertSnippet {
            get { return CanInsertSnippet; }
        }

        /// <summary>
        /// Returning false here is what disables InsertSnippet in UpdateCommand; the IEditor
        /// property above only forwards it.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        private bool CanInsertSnippet {
            get { return false; }
        }

        void IEditor.ShowInsertSnippet()
        {
            ShowInsertSnippet();
        }

        private void ShowInsertSnippet()
        {
            // The prompt title and the Expansion snippet type are fixed here, so no other snippet
            // type is requested.
            _Document.Language.ShowIntelliPromptInsertSnippetPopup(SyntaxEditor1, "Insert Snippet:", ActiproSoftware.SyntaxEditor.CodeSnippetTypes.Expansion);
        }

        // -------------------------------------------------------------------------
        bool IEditor.CanCompleteWord {
            get { return CanCompleteWord; }
        }

        [System.ComponentModel.Browsable(false)]
        private bool CanCompleteWord {
            get { return false; }
        }

        void IEditor.ShowCompleteWord()
        {
            ShowCompleteWord();
        }

        private void ShowCompleteWord()
        {
            _Document.Language.IntelliPromptCompleteWord(SyntaxEditor1);
        }

        // -------------------------------------------------------------------------
        bool IEditor.CanShowQuickInfo {
            get { return CanShowQuickInfo; }
        }

        [System.ComponentModel.Browsable(false)]
        private bool CanShowQuickInfo {
            get { return false; }
        }

        void IEditor.ShowQuickInfo()
        {
            ShowQuickInfo();
        }

        private void ShowQuickInfo()
        {
            _Document.Language.ShowIntelliPromptQuickInfo(SyntaxEditor1);
        }

        // -------------------------------------------------------------------------
        bool IEditor.CanShowParameterInfo {
            get { return CanShowParameterInfo; }
        }

        [System.ComponentModel.Browsable(false)]
        private bool CanShowParameterInfo {
            get { return false; }
        }

        void IEditor.ShowParameterInfo()
        {
            ShowParameterInfo();
        }

        private void ShowParameterInfo()
        {
            _Document.Language.ShowIntelliPromptParameterInfo(SyntaxEditor1);
        }

        // -------------------------------------------------------------------------
        bool IEditor.CanShowMemberList {
            get { return CanShowMemberList; }
        }

        [System.ComponentModel.Browsable(false)]
        private bool CanShowMemberList {
            get { return false; }
        }

        /// <summary>
        /// Unlike the other features, the member list goes to the language directly, with no
        /// private wrapper.
        /// </summary>
        void IEditor.ShowMemberList()
        {
            _Document.Language.ShowIntelliPromptMemberList(SyntaxEditor1);
        }
    }
}
