using System.Drawing;
using System.Windows.Forms;
using ObteTo.Gdm.Controls;

namespace ObteTo.Gcb.Ide
{
    /// <summary>
    /// Folders pane of the IDE (frmIde docks it as pane 830): the navigation bar over the folders
    /// tree that IdeFoldersImpl fills. Used by frmIde.
    /// </summary>
    internal class frmFolders : Form
    {
        internal TreeNavBar TreeNavBar1;
        internal TreeView TreeView1;

        public bool NavBarFocused => TreeNavBar1.Focused;

        /// <summary>The pane counts as focused when its tree or its navigation bar is.</summary>
        public override bool Focused => TreeView1.Focused || TreeNavBar1.Focused;

        public frmFolders()
        {
            TreeNavBar1 = new TreeNavBar { Dock = DockStyle.Top, Name = "TreeNavBar1", ShowSeparator = true, Size = new Size(248, 25), TabIndex = 0 };
            TreeView1 = new TreeView
            {
                AllowDrop = true,
                BorderStyle = BorderStyle.None,
                Dock = DockStyle.Fill,
                HideSelection = false,
                Name = "TreeView1",
                ShowLines = false,
                ShowNodeToolTips = true,
                TabIndex = 1
            };

            SuspendLayout();
            BackColor = SystemColors.Window;
            ClientSize = new Size(250, 500);
            Controls.Add(TreeView1);
            Controls.Add(TreeNavBar1);
            FormBorderStyle = FormBorderStyle.None;
            Name = "frmFolders";
            Padding = new Padding(1);
            Text = "Folders";
            ResumeLayout(false);
        }
    }
}
