/*
 * Exposes the inner SyntaxEditor's objects twice: as protected members for subclasses and as
 * explicit IEditor members that forward to them. Each is read live from the control except
 * Document, which returns the field cached in the constructor.
 */
using System.Windows.Forms;

using ActiproSoftware.SyntaxEditor;

namespace ObteTo.Gdm.Extensibility {

    public partial class TextEditor {

        Selection IEditor.Selection {
            get { return Selection; }
        }

        [System.ComponentModel.Browsable(false)]
        protected Selection Selection {
            get { return View.Selection; }
        }

        EditorView IEditor.View {
            get { return View; }
        }

        [System.ComponentModel.Browsable(false)]
        protected EditorView View {
            // SelectedView follows whichever split pane is selected, so Selection and every
            // View-based action act on that pane.
            get { return SyntaxEditor1.SelectedView; }
        }

        Document IEditor.Document {
            get { return Document; }
        }

        [System.ComponentModel.Browsable(false)]
        protected Document Document {
            // Returns the cached field, not SyntaxEditor1.Document.
            get { return _Document; }
        }

        [System.ComponentModel.Browsable(false)]
        protected ActiproSoftware.SyntaxEditor.SyntaxEditor SyntaxEditor {
            get { return SyntaxEditor1; }
        }

        ActiproSoftware.SyntaxEditor.SyntaxEditor IEditor.SyntaxEditor {
            get { return SyntaxEditor; }
        }

    }
}
