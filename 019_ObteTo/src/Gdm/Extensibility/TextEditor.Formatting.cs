/*
 * Formatting is available only for a writable document whose language is set and reports
 * FormattingSupported; selection formatting also needs HasSelection. Each action checks its Can*
 * property and silently does nothing when it is false.
 */
namespace ObteTo.Gdm.Extensibility {

    public partial class TextEditor  {

        [System.ComponentModel.Browsable(false)]
        public bool CanFormatDocument {
            get {
                return !_Document.ReadOnly &&  _Document.Language != null && _Document.Language.FormattingSupported;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool CanFormatSelection {
            get {
                return !_Document.ReadOnly && _Document.Language != null && _Document.Language.FormattingSupported && HasSelection;
            }
        }

        public void FormatDocument()
        {
            if (CanFormatDocument)
                _Document.Language.FormatDocument(_Document);
        }

        public void FormatSelection()
        {
            // The selection variant receives the SyntaxEditor1 control rather than the document.
            if (CanFormatSelection)
                _Document.Language.FormatSelection(SyntaxEditor1);
        }
    }
}
