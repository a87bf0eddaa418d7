/*
 * Fills the list on load with one row per workflow, sorted by name without regard to case, each
 * row's Tag holding its WorkflowInfo. OK stays disabled until exactly one row is selected.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Workflow.API;

namespace ObteTo.Gdm.Workflow
{
    /// <summary>
    /// Dialog that lists the manager's workflows by name, category and description and lets the
    /// user pick one (OK or a double-click). The pick is left in the manager's SelWorkflow.
    /// </summary>
    internal class frmSelectWorkflow : Form
    {
        private readonly WorkflowManager _Manager;

        private ListView lvWorkflows;
        private Button btnOK;
        private Button btnCancel;

        public frmSelectWorkflow(WorkflowManager manager)
        {
            InitializeComponent();
            _Manager = manager;
        }

        private void frmSelectWorkflow_Load(object sender, EventArgs e)
        {
            SettingsManager.ApplyTheme(this);
            lvWorkflows.BeginUpdate();
            foreach (var workflow in _Manager.Workflows.OrderBy(wf => wf.Name, StringComparer.OrdinalIgnoreCase))
            {
                lvWorkflows.Items.Add(new ListViewItem(new[] { workflow.Name, workflow.Category, workflow.Description }) { Tag = workflow });
            }
            lvWorkflows.EndUpdate();
            btnOK.Enabled = false;
        }

        private void lvWorkflows_SelectedIndexChanged(object sender, EventArgs e)
        {
            // OK and the double-click both depend on this flag, which is why btnOK_Click can read
            // SelectedItems[0] without checking for an empty selection.
            btnOK.Enabled = lvWorkflows.SelectedItems.Count == 1;
        }

        private void lvWorkflows_DoubleClick(object sender, EventArgs e)
        {
            // When there is no single selection the double-click is ignored.
            if (btnOK.Enabled) btnOK.PerformClick();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The manager gets the WorkflowInfo object stored in the row's Tag when the list was
            // filled.
            _Manager.SelWorkflow = (WorkflowInfo)lvWorkflows.SelectedItems[0].Tag;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            lvWorkflows = new ListView { Name = "lvWorkflows", View = View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = false, Location = new Point(12, 12), Size = new Size(460, 260), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, TabIndex = 0 };
            lvWorkflows.Columns.Add("Name", 150);
            lvWorkflows.Columns.Add("Category", 100);
            lvWorkflows.Columns.Add("Description", 200);
            btnOK = new Button { Name = "btnOK", Text = "OK", Location = new Point(316, 282), Size = new Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, TabIndex = 1 };
            btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(397, 282), Size = new Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, TabIndex = 2 };
            lvWorkflows.SelectedIndexChanged += lvWorkflows_SelectedIndexChanged;
            lvWorkflows.DoubleClick += lvWorkflows_DoubleClick;
            btnOK.Click += btnOK_Click;
            SuspendLayout();
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(484, 317);
            Controls.AddRange(new Control[] { lvWorkflows, btnOK, btnCancel });
            MinimizeBox = false;
            Name = "frmSelectWorkflow";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Select Workflow";
            Load += frmSelectWorkflow_Load;
            ResumeLayout(false);
        }
    }
}
