/*
 * Loads the job into the controls when the form opens, filling the category list from the
 * manager's existing jobs and the workflow list from its workflows. The controls are written back
 * into the job only when OK passes its checks. SyncWorkflow is shared by the arguments button and
 * OK, since both need the job's workflow read from the server before they can go on. The schedule
 * and arguments buttons hand this same job object to the manager's dialogs, so whatever those
 * dialogs change is already in the job when OK saves it.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ixbetia.WinACL;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Workflow.API;

namespace ObteTo.Gdm.Workflow
{
    /// <summary>
    /// Dialog that creates a job (Id 0) or edits one: its name, category, description, the
    /// workflow it runs, priority and run flags, with the schedule and the workflow's arguments
    /// edited through the manager's scheduler and arguments dialogs. OK saves the job through
    /// the manager (create or update, not started) and leaves the saved job in SelJob; a failed
    /// save keeps the dialog open.
    /// </summary>
    internal class frmJob : Form
    {
        /// <summary>
        /// _Job starts as the caller's job, or as a fresh one with Id 0 when null is passed. It is
        /// swapped for the instance the manager hands back after a successful save.
        /// </summary>
        private readonly WorkflowManager _Manager;
        private Job _Job;

        private Label lblName;
        private TextBox txtName;
        private Label lblCategory;
        private ComboBox cmbCategory;
        private Label lblDescription;
        private TextBox txtDescription;
        private Label lblWorkflow;
        private ComboBox cmbWorkflow;
        private Label lblPriority;
        private ComboBox cmbPriority;
        private CheckBox chkDisabled;
        private CheckBox chkConcurrent;
        private Button btnSchedule;
        private Button btnArguments;
        private Button btnOK;
        private Button btnCancel;

        public frmJob(WorkflowManager manager, Job job)
        {
            InitializeComponent();
            _Manager = manager;
            _Job = job ?? new Job();
        }

        private void frmJob_Load(object sender, EventArgs e)
        {
            SettingsManager.ApplyTheme(this);
            Text = _Job.Id == 0 ? "New Job" : "Job - " + _Job.Name;

            txtName.Text = _Job.Name;
            // Categories come from all existing jobs. Empty ones are dropped, and duplicates that
            // differ only in case collapse to the first one seen, so 'Daily', 'daily' and '' give
            // the single item 'Daily'.
            cmbCategory.Items.AddRange(_Manager.Jobs.Select(jb => jb.Category).Where(ct => !string.IsNullOrEmpty(ct)).Distinct(StringComparer.OrdinalIgnoreCase).OrderBy(ct => ct).Cast<object>().ToArray());
            cmbCategory.Text = _Job.Category;
            txtDescription.Text = _Job.Description;

            foreach (var workflow in _Manager.Workflows.OrderBy(wf => wf.Name, StringComparer.OrdinalIgnoreCase))
            {
                cmbWorkflow.Items.Add(new ItemData(workflow.Name, workflow.Id));
            }
            if (_Job.Workflow != null)
            {
                cmbWorkflow.SelectByData(_Job.Workflow.Id);
            }

            // NotSet is left out of the list, so a job whose priority is NotSet opens showing
            // Normal and is saved as Normal on OK.
            cmbPriority.Items.AddRange(Enum.GetValues(typeof(JobPriority)).Cast<JobPriority>().Where(pr => pr != JobPriority.NotSet).OrderBy(pr => (int)pr).Cast<object>().ToArray());
            cmbPriority.SelectedItem = _Job.Priority == JobPriority.NotSet ? JobPriority.Normal : _Job.Priority;

            chkDisabled.Checked = _Job.IsDisabled;
            chkConcurrent.Checked = _Job.IsConcurrent;
        }

        /// <summary>
        /// The workflow picked in the list, read from the server; a changed pick replaces the
        /// job's workflow, and with it the arguments it takes.
        /// </summary>
        private bool SyncWorkflow()
        {
            if (cmbWorkflow.SelectedItem == null)
            {
                TaskDialog.Show("Select the workflow the job runs.", TaskDialogIcon.Warning, TaskDialogButton.OK);
                return false;
            }

            var id = (int)((ItemData)cmbWorkflow.SelectedItem).Data;
            // The workflow is fetched only when the pick differs from the job's: keeping workflow
            // 7 reuses the loaded one, while switching to 9 reads 9 from the server. A null from
            // GetWorkflow makes the method return false without a message of its own.
            if (_Job.Workflow == null || _Job.Workflow.Id != id)
            {
                _Job.Workflow = _Manager.GetWorkflow(id);
            }

            return _Job.Workflow != null;
        }

        private void btnSchedule_Click(object sender, EventArgs e)
        {
            // The scheduler edits the job in place; its result is taken only on OK.
            _Manager.ShowScheduler(_Job, this);
        }

        private void btnArguments_Click(object sender, EventArgs e)
        {
            if (!SyncWorkflow()) return;

            // The arguments dialog gets the current workflow's inputs and the job's context. If it
            // does not return OK, the context is left as it was.
            if (_Manager.ShowArguments(_Job.Workflow.Inputs, _Job.Context, ArgumentContext.Default, this) == DialogResult.OK)
            {
                _Job.Context = _Manager.SelArguments;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            var name = txtName.Text.Trim();

            // The trimmed name is checked before any field is written to the job, so a rejected
            // name leaves those fields as they were and puts focus back on the name box.
            if (!GwfGlobals.IsValidName("Job", name, out var reason))
            {
                TaskDialog.Show(reason, TaskDialogIcon.Warning, TaskDialogButton.OK);
                txtName.Focus();
                return;
            }

            if (!SyncWorkflow()) return;

            _Job.Name = name;
            _Job.Category = cmbCategory.Text.Trim();
            _Job.Description = txtDescription.Text.Trim();
            _Job.Priority = (JobPriority)cmbPriority.SelectedItem;
            _Job.IsDisabled = chkDisabled.Checked;
            _Job.IsConcurrent = chkConcurrent.Checked;

            var job = _Job;
            // Id 0 means the job was never saved, so it is created; otherwise it is updated. On
            // failure the method returns with the dialog still open. The ref argument lets the
            // manager hand back the job it saved, and that instance becomes SelJob.
            if (!(job.Id == 0 ? _Manager.CreateJob(ref job, false) : _Manager.UpdateJob(ref job, false)))
            {
                return;
            }

            _Job = job;
            _Manager.SelJob = job;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            lblName = new Label { Text = "&Name:", Location = new Point(12, 15), AutoSize = true };
            txtName = new TextBox { Name = "txtName", Location = new Point(100, 12), Size = new Size(280, 20), TabIndex = 1 };
            lblCategory = new Label { Text = "&Category:", Location = new Point(12, 43), AutoSize = true };
            cmbCategory = new ComboBox { Name = "cmbCategory", Location = new Point(100, 40), Size = new Size(280, 21), TabIndex = 3 };
            lblDescription = new Label { Text = "&Description:", Location = new Point(12, 71), AutoSize = true };
            txtDescription = new TextBox { Name = "txtDescription", Location = new Point(100, 68), Size = new Size(280, 20), TabIndex = 5 };
            lblWorkflow = new Label { Text = "&Workflow:", Location = new Point(12, 99), AutoSize = true };
            cmbWorkflow = new ComboBox { Name = "cmbWorkflow", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(100, 96), Size = new Size(280, 21), TabIndex = 7 };
            lblPriority = new Label { Text = "&Priority:", Location = new Point(12, 127), AutoSize = true };
            cmbPriority = new ComboBox { Name = "cmbPriority", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(100, 124), Size = new Size(120, 21), TabIndex = 9 };
            chkDisabled = new CheckBox { Name = "chkDisabled", Text = "D&isabled", Location = new Point(100, 152), AutoSize = true, TabIndex = 10 };
            chkConcurrent = new CheckBox { Name = "chkConcurrent", Text = "C&oncurrent runs", Location = new Point(200, 152), AutoSize = true, TabIndex = 11 };
            btnSchedule = new Button { Name = "btnSchedule", Text = "&Schedule...", Location = new Point(12, 186), Size = new Size(85, 23), TabIndex = 12 };
            btnArguments = new Button { Name = "btnArguments", Text = "&Arguments...", Location = new Point(103, 186), Size = new Size(85, 23), TabIndex = 13 };
            btnOK = new Button { Name = "btnOK", Text = "OK", Location = new Point(224, 186), Size = new Size(75, 23), TabIndex = 14 };
            btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(305, 186), Size = new Size(75, 23), TabIndex = 15 };
            btnSchedule.Click += btnSchedule_Click;
            btnArguments.Click += btnArguments_Click;
            btnOK.Click += btnOK_Click;
            SuspendLayout();
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(392, 221);
            Controls.AddRange(new Control[] { lblName, txtName, lblCategory, cmbCategory, lblDescription, txtDescription, lblWorkflow, cmbWorkflow, lblPriority, cmbPriority, chkDisabled, chkConcurrent, btnSchedule, btnArguments, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmJob";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Job";
            Load += frmJob_Load;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
