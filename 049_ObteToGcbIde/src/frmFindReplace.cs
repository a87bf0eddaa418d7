using System.Drawing;
using System.Windows.Forms;
using ObteTo.Gdm.Extensibility;

namespace ObteTo.Gcb.Ide
{
    /// <summary>
    /// Quick find/replace pane of the IDE (frmIde docks it as pane 1532): hosts the find/replace
    /// control that IdeComImpl hands to the editors. Used by frmIde.
    /// </summary>
    internal class frmFindReplace : Form
    {
        internal QuickFindReplace QuickFindReplace1;

        public override bool Focused => QuickFindReplace1.ContainsFocus;

        public frmFindReplace()
        {
            QuickFindReplace1 = new QuickFindReplace { Dock = DockStyle.Fill, Name = "QuickFindReplace1", Padding = new Padding(2), Size = new Size(273, 314) };
            SuspendLayout();
            ClientSize = new Size(273, 314);
            Controls.Add(QuickFindReplace1);
            FormBorderStyle = FormBorderStyle.None;
            Name = "frmFindReplace";
            Text = "Find and Replace";
            ResumeLayout(false);
        }
    }
}
