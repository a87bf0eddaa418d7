using System.Drawing;
using System.Windows.Forms;

namespace ObteTo.Gcb.Ide
{
    /// <summary>
    /// Document viewer pane of the IDE (frmIde docks it as pane 839): the rich-text box that
    /// IdeDocViewImpl writes documents into. Used by frmIde.
    /// </summary>
    internal class frmDocViewer : Form
    {
        internal RichTextBox RtfViewer;

        public override bool Focused => RtfViewer.Focused;

        public frmDocViewer()
        {
            RtfViewer = new RichTextBox { BorderStyle = BorderStyle.None, Dock = DockStyle.Fill, Name = "RtfViewer", ReadOnly = true, Size = new Size(228, 768) };
            SuspendLayout();
            ClientSize = new Size(230, 770);
            Controls.Add(RtfViewer);
            FormBorderStyle = FormBorderStyle.None;
            Name = "frmDocViewer";
            Padding = new Padding(1);
            Text = "Document Viewer";
            ResumeLayout(false);
        }
    }
}
