/*
 * Indents, outdents and tabifies selected lines by forwarding to View, with Can* properties for
 * command enabling.
 */
namespace ObteTo.Gdm.Extensibility {

    public partial class TextEditor  {

        [System.ComponentModel.Browsable(false)]
        public bool CanIndent {
            get {
                // A selection starting at the very end disables indenting: in an empty document
                // StartOffset 0 is not less than Length 0, so this is false.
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

        [System.ComponentModel.Browsable(false)]
        public bool CanTabify {
            get {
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
    }
}
