/*
 * Thin wrappers over the document and view for text insertion, file and export I/O, navigation and
 * caret placement. Edits check Document.ReadOnly first and are skipped when it is set, while load,
 * save and export calls forward without that check.
 */
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using ActiproSoftware.SyntaxEditor;

namespace ObteTo.Gdm.Extensibility {
    public partial class TextEditor  {

        public void ReplaceText(string text)
        {
            // Replaces the whole document, offsets 0 to Length; null or empty text is ignored, so
            // this cannot be used to clear the editor.
            if (!Document.ReadOnly && !string.IsNullOrEmpty(text))
                Document.ReplaceText(DocumentModificationType.DeleteText, 0, Document.Length, text);
        }

        public void InsertText(string text)
        {
            // Inserts at the current caret offset; null or empty text is ignored.
            if (!Document.ReadOnly && !string.IsNullOrEmpty(text))
                Document.InsertText(DocumentModificationType.AppendText, Caret.Offset, text);
        }

        public void InsertFile(string filename)
        {
            if (!Document.ReadOnly)
                View.InsertFile(filename);
        }

        public void LoadFile(string filename)
        {
            Document.LoadFile(filename);
        }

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

        public void SaveFileAsRtf(string filename, LineTerminator lineTerminator)
        {
            Document.SaveFileAsRtf(filename, SyntaxEditor.Font, lineTerminator);
        }

        /// <summary>
        /// Unlike InsertText, there is no check for null or empty text here.
        /// </summary>
        public void AppendText(string text)
        {
            if (!Document.ReadOnly)
                Document.AppendText(text);
        }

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

        public string GetTextAsRtf(LineTerminator lineTerminator)
        {
            return Document.GetTextAsRtf(SyntaxEditor.Font, lineTerminator);
        }

        public TextStatistics GetTextStatistics()
        {
            return Document.GetTextStatistics();
        }

        public void GoToLine()
        {
            EditorContext.ShowGoToLine(SyntaxEditor1, null);
        }

        public void GoToLine(int line)
        {
            View.GoToLine(line, 2);
        }

        public void SelectAll()
        {
            View.Selection.SelectAll();
        }

        public new void Select()
        {
            // The user control is selected first and then the inner editor, so keyboard focus
            // lands in SyntaxEditor1.
            base.Select();

            SyntaxEditor1.Select();
        }

        public void EnsureVisible(int offset)
        {
            // Any exception from EnsureVisible is swallowed, so callers get no error for an offset
            // the view rejects.
            try {

                View.EnsureVisible(offset, true);
            }
            catch { }
        }

        public Point GetCaretPosition()
        {
            // The caret's character bounds are converted to screen coordinates and moved 20 pixels
            // down: bounds at (40, 100) in a control whose origin sits at screen (200, 300) give
            // (240, 420).
            var e = PointToScreen(View.GetCharacterBounds(_Caret.Offset).Location);

            e.Offset(0, 20);

            return e;
        }

        public void SetCaretOffset(int line, int column)
        {
            try {
                // Line and column are 1-based and converted to the 0-based EditPosition, so (1, 1)
                // is the first character; invalid positions are ignored by the empty catch.
                View.Selection.StartEditPosition = new EditPosition(line -1, column - 1);
            }
            catch { }
        }
    }
}
