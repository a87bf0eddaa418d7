/*
 * Thin wrappers that pass print and preview requests straight to the inner SyntaxEditor;
 * ExecCommand uses the two-flag overload with both flags true.
 */
using System.Drawing.Printing;

namespace ObteTo.Gdm.Extensibility {
    public partial class TextEditor  {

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
    }
}
