using System.Drawing;
using System.Windows.Forms;
using ObteTo.Gdm.Controls;

namespace ObteTo.Gcb.Ide
{
    /// <summary>
    /// Error list pane of the IDE (frmIde docks it as pane 836): the list that IdeErrorListImpl
    /// fills. Used by frmIde.
    /// </summary>
    internal class frmErrorList : Form
    {
        internal ErrorListView ErrorListView1;

        public override bool Focused => ErrorListView1.Focused;

        public frmErrorList()
        {
            ErrorListView1 = new ErrorListView { Dock = DockStyle.Fill, Name = "ErrorListView1", Size = new Size(604, 156) };
            SuspendLayout();
            ClientSize = new Size(604, 156);
            Controls.Add(ErrorListView1);
            FormBorderStyle = FormBorderStyle.None;
            Name = "frmErrorList";
            Text = "Error List";
            ResumeLayout(false);
        }
    }
}
