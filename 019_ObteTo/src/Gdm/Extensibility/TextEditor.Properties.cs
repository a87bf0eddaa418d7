/*
 * Reads caret position, overwrite mode and selection state from the inner editor, turning the
 * 0-based positions into 1-based numbers for display.
 */
using System.Windows.Forms;

using ActiproSoftware.SyntaxEditor;

namespace ObteTo.Gdm.Extensibility {
    public partial class TextEditor  {

        Caret IEditor.Caret {
            get { return Caret; }
        }

        [System.ComponentModel.Browsable(false)]
        protected Caret Caret {
            // The caret cached in the constructor, also used by InsertText and GetCaretPosition.
            get { return _Caret; }
        }

        /// <summary>
        /// Exposed as 1-based; the caret's character column is 0-based.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int CurrentColumn {
            get {
                // A caret after three characters on its line has CharacterColumn 3, so this
                // reports 4.
                return Caret.CharacterColumn + 1;
            }
        }

        /// <summary>
        /// Exposed as 1-based; EditPosition.Line is 0-based.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int CurrentLine {
            get {
                return Caret.EditPosition.Line + 1;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool OverwriteMode {
            get { return SyntaxEditor1.OverwriteMode; }
            set { SyntaxEditor1.OverwriteMode = value; }
        }

        /// <summary>
        /// A single-line document reports go-to-line as disabled.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool CanGoToLine {
            get {
                return _Document.Lines.Count > 1;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool HasSelection {
            get {
                // Same test as CanCopy; a bare caret has length 0 and counts as no selection.
                return View.Selection.Length > 0;
            }
        }
    }
}
