using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ObteTo.Gcb.Ide
{
    /// <summary>
    /// Task manager pane of the IDE (frmIde docks it as pane 831): hosts the task panel that
    /// IdeTaskPanelImpl drives. Used by frmIde.
    /// </summary>
    internal class frmTaskManager : Form
    {
        internal AxXtremeTaskPanel.AxTaskPanel TskMngr1;

        /// <summary>Focus is taken from the task panel, which fills the borderless host.</summary>
        public override bool Focused => TskMngr1.Focused;

        public frmTaskManager()
        {
            TskMngr1 = new AxXtremeTaskPanel.AxTaskPanel();
            ((ISupportInitialize)TskMngr1).BeginInit();
            SuspendLayout();
            TskMngr1.Dock = DockStyle.Fill;
            TskMngr1.Name = "TskMngr1";
            TskMngr1.Size = new Size(228, 768);
            ClientSize = new Size(228, 768);
            Controls.Add(TskMngr1);
            FormBorderStyle = FormBorderStyle.None;
            Name = "frmTaskManager";
            Text = "Task Manager";
            ((ISupportInitialize)TskMngr1).EndInit();
            ResumeLayout(false);
        }
    }
}
