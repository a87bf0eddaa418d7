/*
 * Fills a two-column list with one row per job property when the form opens, all inside one
 * BeginUpdate/EndUpdate pair so the list redraws once. The form itself changes nothing and only
 * closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Workflow.API;
using Timer = ObteTo.Gdm.Workflow.API.Timer;

namespace ObteTo.Gdm.Workflow
{
    /// <summary>
    /// Read-only dialog that lists a job's details (what, when, how it runs) as name/value
    /// rows, for the day-view monitor's double-click on a job.
    /// </summary>
    internal class frmJobDetails : Form
    {
        private readonly WorkflowManager _Manager;
        private readonly Job _Job;

        private ListView lvDetails;
        private Button btnClose;

        public frmJobDetails(WorkflowManager manager, Job job)
        {
            InitializeComponent();
            _Manager = manager;
            // A null job is replaced by an empty one so the Load handler can read its properties
            // without null checks.
            _Job = job ?? new Job();
        }

        private void frmJobDetails_Load(object sender, EventArgs e)
        {
            SettingsManager.ApplyTheme(this);
            Text = "Job Details - " + _Job.Name;

            lvDetails.BeginUpdate();
            AddDetail("Id", _Job.Id.ToString());
            AddDetail("Name", _Job.Name);
            AddDetail("Category", _Job.Category);
            AddDetail("Description", _Job.Description);
            // A job with no workflow shows an empty value here, because AddDetail turns null into
            // an empty string.
            AddDetail("Workflow", _Job.Workflow?.Name);
            AddDetail("Schedule", Timer.GetDescription(_Job.Timer));
            AddDetail("Priority", _Job.Priority.ToString());
            AddDetail("Disabled", _Job.IsDisabled ? "Yes" : "No");
            AddDetail("Concurrent", _Job.IsConcurrent ? "Yes" : "No");
            AddDetail("Retries", _Job.Retries.ToString());
            AddDetail("Retry Interval", _Job.RetriesInterval.ToString());
            AddDetail("Expected Runtime", _Job.ExpectedRuntime.ToString());
            AddDetail("Modified Date", _Job.ModifiedDate.ToString(GlobalSettings.ShortDateTimeFormat));
            AddDetail("Message", _Job.Message);
            lvDetails.EndUpdate();
        }

        private void AddDetail(string name, string value)
        {
            // Each row's first cell is the property name and its second the value. Null values
            // become empty strings so every row has both cells.
            lvDetails.Items.Add(new ListViewItem(new[] { name, value ?? string.Empty }));
        }

        private void InitializeComponent()
        {
            lvDetails = new ListView { Name = "lvDetails", View = View.Details, FullRowSelect = true, HeaderStyle = ColumnHeaderStyle.Nonclickable, Location = new Point(12, 12), Size = new Size(400, 300), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, TabIndex = 0 };
            lvDetails.Columns.Add("Property", 120);
            lvDetails.Columns.Add("Value", 260);
            btnClose = new Button { Name = "btnClose", Text = "Close", DialogResult = DialogResult.Cancel, Location = new Point(337, 322), Size = new Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, TabIndex = 1 };
            SuspendLayout();
            AcceptButton = btnClose;
            CancelButton = btnClose;
            ClientSize = new Size(424, 357);
            Controls.AddRange(new Control[] { lvDetails, btnClose });
            MinimizeBox = false;
            Name = "frmJobDetails";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Job Details";
            Load += frmJobDetails_Load;
            ResumeLayout(false);
        }
    }
}
