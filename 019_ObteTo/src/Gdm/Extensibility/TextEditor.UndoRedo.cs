/*
 * Clipboard, delete and undo/redo actions, with the Can* properties used to enable them. Copy and
 * CopyToClipboard are identical, as are Paste and PasteFromClipboard. Undo and redo go through the
 * UndoRedo object taken from the document in the constructor.
 */
namespace ObteTo.Gdm.Extensibility {
    public partial class TextEditor  {

        public void CopyToClipboard()
        {
            View.CopyToClipboard();
        }

        public void PasteFromClipboard()
        {
            View.PasteFromClipboard();
        }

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

        public void Redo()
        {
            _UndoRedo.Redo();
        }

        public void Undo()
        {
            _UndoRedo.Undo();
        }

        [System.ComponentModel.Browsable(false)]
        public bool CanRedo {
            get {
                // A read-only document reports no redo or undo even when history exists.
                return _UndoRedo.CanRedo && !_Document.ReadOnly;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool CanUndo {
            get {
                return _UndoRedo.CanUndo && !_Document.ReadOnly;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool CanCut {
            get {
                // Cut needs both a selection and a writable document, while copying needs only a
                // selection and works when read-only.
                return CanCopy && !_Document.ReadOnly;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool CanCopy {
            get {
                return View.Selection.Length > 0;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool CanPaste {
            get {
                return View.CanPaste && !_Document.ReadOnly;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool CanDelete {
            get {
                return View.CanDelete && !_Document.ReadOnly;
            }
        }

        /// <summary>
        /// The explicit IEditor property exposes the protected UndoRedo, which returns the same
        /// object as _UndoRedo.
        /// </summary>
        ActiproSoftware.SyntaxEditor.UndoRedo IEditor.UndoRedo {
            get { return UndoRedo; }
        }

        [System.ComponentModel.Browsable(false)]
        protected ActiproSoftware.SyntaxEditor.UndoRedo UndoRedo {
            get { return _UndoRedo; }
        }
    }
}
