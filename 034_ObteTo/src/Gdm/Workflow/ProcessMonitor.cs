/*
 * Shows live progress of workflow job executions in a grid. The grid has one column for the start,
 * one for each dashboard step of the chosen workflow, and one for the end. Configure lets the user
 * pick a workflow and jobs, then builds the columns, the category section rows and the set of
 * accepted job URIs. Incoming IDE notifications whose URI starts with one of those URIs go through
 * UpdateStep to the row for their execution id, which AddProcess creates on demand. Each grid cell
 * keeps a ProcessStep in its Tag holding status, times, percent and received notifications;
 * UpdateProcess rolls step cells up into the row's start cell, and DataGrid_CellPainting draws
 * start and section cells from that state. The persistence overrides save and restore the
 * selection and the concurrency option, and rely on _Manager to resolve saved URIs.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ixbetia.WinACL;
using XtremeCommandBars;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Workflow.API;

namespace ObteTo.Gdm.Workflow
{
    [GdmExtension("57D6BA5D-3791-4F23-B319-83ED4C08ED92", ProductKind.Workflow)]
    [GroupPolicy("ObteTo\\DashBoard", "DisableProcessMonitor")]
    public sealed class ProcessMonitor : Monitor
    {
        #region Private Members

        /// <summary>
        /// Created when the IDE goes online and set to null when it goes offline; the Configure
        /// button is enabled only while it exists.
        /// </summary>
        private WorkflowManager _Manager;
        /// <summary>
        /// _SelWorkflow, _SelJobs, _SelSteps and _SelUris are set together by a new
        /// InitializeProcess and cleared together by UninitializeProcess.
        /// </summary>
        private WorkflowInfo _SelWorkflow;
        private JobInfos _SelJobs;
        private PropertyItems _SelSteps;
        /// <summary>
        /// Job URIs used as case-insensitive prefixes to accept notifications; while this is null,
        /// ProcessMonitor_IdeNotification ignores every notification.
        /// </summary>
        private StringCollection _SelUris;
        private readonly bool _LogEvent;
        /// <summary>
        /// When false, a new execution of a job reuses and resets the row of its earlier execution
        /// instead of getting a row of its own; toggled from the configure menu and persisted.
        /// </summary>
        private bool _ConcurrentExecutions;
        /// <summary>
        /// True between a grid MouseDown and the matching MouseUp; ProcessMonitor_IdeConfigure
        /// shows no menu while it is set.
        /// </summary>
        private bool _Client;
        private DataGridViewCellStyle _HeaderCellStyle;
        /// <summary>
        /// Bold, light-grey copy of the default cell style applied to category section rows; built
        /// in ProcessMonitor_Load.
        /// </summary>
        private DataGridViewCellStyle _SectionCellStyle;

        #endregion

        #region Designer Members

        private System.ComponentModel.IContainer components;
        internal DataGridView DataGrid;
        private ToolStrip tsCmds;
        private ToolStripButton tbConfigure;
        private ToolStripButton tbHide;
        private ThemedPanel pnlCmds;
        private ToolStripButton tbClearAll;

        #endregion

        #region Public Constructors

        /// <summary>
        /// Sets up controls and display metadata only; the workflow manager is created later, in
        /// ProcessMonitor_IdeOnline.
        /// </summary>
        public ProcessMonitor()
        {
            InitializeComponent();
            Title = "Process Monitor";
            Description = "Monitors workflow job execution processes in real-time";
            Options = MonitorOption.All;
            Icon = ResModule.LoadResIcon("ProcessMonitor");
        }

        #endregion

        #region Protected Properties

        /// <summary>
        /// Both build properties fall back to MinValue and an empty string while no manager exists.
        /// </summary>
        protected override DateTime BuildDate => _Manager?.WorkflowAPI.BuildDate ?? DateTime.MinValue;

        protected override string BuildVersion => _Manager == null 
            ? string.Empty : _Manager.WorkflowAPI.BuildVersion;

        #endregion

        #region Private Event Handlers

        /// <summary>
        /// Shared Click handler for all three toolbar buttons, which tells them apart by sender.
        /// </summary>
        private void tbConfigure_Click(object sender, EventArgs e)
        {
            if (sender.Equals(tbConfigure))
            {
                Configure();
            }
            else if (sender.Equals(tbHide))
            {
                // The check state is the hide flag; ToggleCompleted reads it after the label has
                // been switched.
                tbHide.Checked = !tbHide.Checked;
                tbHide.Text = tbHide.Checked ? "Show Completed" : "Hide Completed";
                ToggleCompleted();
            }
            else if (sender.Equals(tbClearAll))
            {
                // Clear All drops columns, rows and the selection, so no notification is shown
                // again until Configure is run.
                UninitializeProcess();
            }
        }

        /// <summary>
        /// Opens the execution of the row's start cell; cells whose step Id is not positive do
        /// nothing.
        /// </summary>
        private void DataGrid_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            var hit = DataGrid.HitTest(e.X, e.Y);

            if (hit.RowIndex <= -1)
            {
                return;
            }

            // Column 0 is always read, so a double-click anywhere on a process row opens that
            // row's execution.
            if (!(DataGrid[0, hit.RowIndex].Tag is ProcessStep step))
            {
                return;
            }

            if (step.Id > 0)
            {
                _Manager.ShowExecution(step.Id, MdiOwner, true);
            }
        }

        /// <summary>
        /// A right click first moves the current cell under the pointer, so the menu built on
        /// MouseUp matches the highlighted cell.
        /// </summary>
        private void DataGrid_MouseDown(object sender, MouseEventArgs e)
        {
            _Client = true;

            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            var hit = DataGrid.HitTest(e.X, e.Y);

            if (hit.RowIndex <= -1 || hit.ColumnIndex <= -1)
            {
                return;
            }

            DataGrid.CurrentCell = DataGrid[hit.ColumnIndex, hit.RowIndex];
        }

        /// <summary>
        /// Builds the context menu when the right button is released over a step cell with a
        /// positive Id. Run and Stop act on the whole execution through the row's start cell, named
        /// section here. Show Execution and Show Report use the cell that was clicked.
        /// </summary>
        private void DataGrid_MouseUp(object sender, MouseEventArgs e)
        {
            _Client = false;

            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            var hit = DataGrid.HitTest(e.X, e.Y);

            if (hit.RowIndex <= -1 || hit.ColumnIndex <= -1)
            {
                return;
            }

            if (!(DataGrid[hit.ColumnIndex, hit.RowIndex].Tag is ProcessStep))
            {
                return;
            }

            // For a process row, this Tag is the Start step that holds the job URI and the
            // execution id.
            var section = DataGrid[0, hit.RowIndex].Tag as ProcessStep;
            var trans = (ProcessStep)DataGrid[hit.ColumnIndex, hit.RowIndex].Tag;

            if (trans.Id < 1)
            {
                return;
            }

            // ContextMenu is shared with ProcessMonitor_IdeConfigure, so it is emptied before and
            // after each use.
            var menu = ContextMenu;

            menu.Clear();

            // The command ids given to AddEx are the values that ShowPopup returns and the switch
            // below matches.
            var exec = menu.AddEx(XTPControlType.xtpControlButton, 0x5e8, "Run");
            exec.Enabled = !section.IsRunning;

            var abort = menu.AddEx(XTPControlType.xtpControlButton, 0x5dd, "Stop");
            abort.Enabled = section.IsRunning;

            menu.AddEx(XTPControlType.xtpControlButton, 0x18A90, "Show Execution",
                                CommandBarControlOption.Default);

            var report = menu.AddEx(XTPControlType.xtpControlButton, 0x200, "Show Report");
            report.Enabled = trans.HasStarted;

            // The value returned by ShowPopup selects the action; any value not listed runs no
            // action, and only the menu is cleared.
            switch (menu.ShowPopup())
            {
                case 0x5e8:

                    // Run and Stop both check CanExecuteJobs against PolicyControl and show an
                    // access-denied error when it fails.
                    if (GwfGlobals.CanExecuteJobs(PolicyControl))
                    {
                        WaitCursor.Show();
                        // The job is found by the URI fragment at index 2, the same index
                        // AddProcess reads the job name from.
                        _Manager.ShowRunJob(_SelJobs.Find(UriBase.GetFragment(section.Uri, 2)), MdiOwner);
                    }
                    else
                    {
                        ErrorDialog.Show(GenericError.AccessDenied);
                    }

                    break;

                case 0x5dd:

                    if (GwfGlobals.CanExecuteJobs(PolicyControl))
                    {
                        WaitCursor.Show();
                        // The abort targets the execution id stored on the row's start step.
                        _Manager.WorkflowAPI.AbortJobExecution(section.Id);
                    }
                    else
                    {
                        ErrorDialog.Show(GenericError.AccessDenied);
                    }

                    break;

                case 0x18A90:

                    WaitCursor.Show();
                    _Manager.ShowExecution(trans.Id, MdiOwner, true);
                    break;

                case 0x200:

                    WaitCursor.Show();
                    ShowReport(trans);
                    break;
            }

            menu.Clear();
        }

        private void DataGrid_KeyUp(object sender, KeyEventArgs e)
        {
            // Key releases go through SimulateMenuEvent with the MouseUp handler, so the context
            // menu logic stays in a single handler.
            DataGrid.SimulateMenuEvent(e, DataGrid_MouseUp);
        }

        /// <summary>
        /// Accepts a notification only when its URI starts with one of the selected job URIs,
        /// compared without case; anything else is dropped before any grid work.
        /// </summary>
        private void ProcessMonitor_IdeNotification(object sender, NotificationEventArgs e)
        {
            if (_SelUris == null)
            {
                return;
            }

            if (!_SelUris.Any(sv => e.Uri.StartsWith(sv, StringComparison.OrdinalIgnoreCase)))
            {
                return;
            }

            UpdateStep(e);
            // LogEvent is set only for notifications that this monitor has handled.
            e.LogEvent = _LogEvent;
        }

        private void ProcessMonitor_IdeOnline(object sender, EventArgs e)
        {
            // Each online event builds a fresh manager, replacing any earlier one.
            _Manager = new WorkflowManager(IdeApp);
            tbConfigure.Enabled = true;
        }

        private void ProcessMonitor_IdeOffline(object sender, EventArgs e)
        {
            // Clears the grid and selection along with the manager, so going back online starts
            // with an empty monitor.
            UninitializeProcess();
            tbConfigure.Enabled = false;
            _Manager = null;
        }

        private void ProcessMonitor_IdeInitialized(object sender, EventArgs e)
        {
            SettingsManager.ApplyTheme(DataGrid);
            // Notifications from this subscription are narrowed to the selected jobs in
            // ProcessMonitor_IdeNotification.
            Subscribe(new Subscription("gwf", "job", "*"));
        }

        /// <summary>
        /// Shows the monitor's own configure menu: Configure, enabled only while a manager exists,
        /// and a checkable Concurrent Executions toggle.
        /// </summary>
        private void ProcessMonitor_IdeConfigure(object sender, HandleableEventArgs e)
        {
            if (_Client)
            {
                return;
            }

            var menu = ContextMenu;
            menu.Clear();

            var configure = menu.AddEx(XTPControlType.xtpControlButton, 0x18AA2, "Configure");
            configure.Enabled = _Manager != null;

            var concur = menu.AddEx(XTPControlType.xtpControlButton, 0x6FA, "Concurrent Executions");
            concur.Checked = _ConcurrentExecutions;

            switch (menu.ShowPopup())
            {
                case 0x6FA:

                    // The new value affects only rows that AddProcess creates or reuses
                    // afterwards; existing rows stay as they are.
                    _ConcurrentExecutions = !_ConcurrentExecutions;
                    break;

                case 0x18AA2:

                    Configure();
                    break;
            }

            menu.Clear();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The dialog callback is set only while the jobs dialog is open, so JobsDialog_OnAction
        /// can refuse a workflow without dashboard steps.
        /// </summary>
        private void Configure()
        {
            _Manager.Callback = JobsDialog_OnAction;

            if (_Manager.ShowSelectJobs() == DialogResult.OK)
            {
                Application.DoEvents();

                // Choosing the same workflow again keeps existing rows and only adds new jobs,
                // while another workflow, or a first choice, rebuilds everything. Example: with
                // workflow id 5 shown, picking id 5 gives isNew false and picking id 7 gives true.
                var isNew = _SelWorkflow is null || _SelWorkflow.Id != _Manager.SelWorkflow.Id;

                if (isNew)
                {
                    UninitializeProcess();
                }

                InitializeProcess(_Manager.SelWorkflow, _Manager.SelJobs, isNew);
            }

            _Manager.Callback = null;
        }

        /// <summary>
        /// LParam carries the chosen WorkflowInfo; a workflow with zero dashboard steps is refused
        /// with a stop dialog, and Cancel is set.
        /// </summary>
        private void JobsDialog_OnAction(object sender, DialogActionEventArgs e)
        {
            var workflow = (WorkflowInfo)e.LParam;

            if (_Manager.GetDashboardSteps(workflow).Count == 0)
            {
                TaskDialog.Show(ResModule.LoadResString(127), TaskDialogIcon.Stop);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// A report on a start cell covers the whole execution, while a report on any other cell
        /// covers only that cell; nothing opens when there are no notifications.
        /// </summary>
        private void ShowReport(ProcessStep step)
        {
            var notifications = GetNotifications(step);

            if (notifications.Count > 0)
            {
                Types.ShowNotificationsReport(notifications);
            }
        }

        /// <summary>
        /// Hides or shows rows whose column-0 step reports HasSucceeded; rows in other states are
        /// not touched. It acts only on rows present when called, and AddProcess does not read
        /// tbHide.
        /// </summary>
        private void ToggleCompleted()
        {
            var show = !tbHide.Checked;

            foreach (var row in DataGrid.Rows.Cast<DataGridViewRow>().Where(row => row.Cells[0].Tag is ProcessStep))
            {
                if (((ProcessStep)row.Cells[0].Tag).HasSucceeded)
                {
                    row.Visible = show;
                }
            }
        }

        /// <summary>
        /// Always saves the concurrency flag. URIs are written only when a selection exists, with
        /// the workflow URI first and then each selected job URI.
        /// </summary>
        protected override object GetPersistenceData()
        {
            var data = new StoreData();

            data.Properties.Add(new PropertyItem("ConcurrentExecutions", BaseType.Boolean, _ConcurrentExecutions));

            if (_SelWorkflow is null || _SelJobs is null)
            {
                return data;
            }

            data.Uris.Add(_SelWorkflow.Uri);
            data.Uris.AddRange(_SelJobs.GetUris());

            return data;
        }

        protected override void SetPersistenceData(object data)
        {
            if (!(data is StoreData sd))
            {
                return;
            }

            if (sd.HasProperties)
            {
                _ConcurrentExecutions = sd.Properties.GetValueAsBoolean("ConcurrentExecutions");
            }

            if (!sd.HasUris)
            {
                return;
            }

            WorkflowInfo wf = null;

            if (sd.Uris.ContainsStartingWith(u => u, "workflow://"))
            {
                // Only the first saved workflow URI is used.
                wf = _Manager.Workflows.Find(sd.Uris.StartingWith(u => u, "workflow://").First());
            }

            if (wf is null || _Manager.Jobs.Count == 0)
            {
                return;
            }

            var jobs = new JobInfos();

            // A job belongs to the workflow when its workflow name matches without case or its
            // workflow id matches. URIs that resolve to null are dropped, and duplicates are
            // skipped by job id.
            foreach (var j in sd.Uris.StartingWith(u => u, "job://").Select(sv => _Manager.Jobs.Find(sv))
                                                                .Where(jb => jb != null && (string.Compare(wf.Name, jb.WorkflowName, StringComparison.OrdinalIgnoreCase) == 0 || jb.WorkflowId == wf.Id)))
            {
                if (!jobs.Contains(j.Id))
                {
                    jobs.Add(j);
                }
            }

            if (jobs.Count <= 0)
            {
                return;
            }

            Application.DoEvents();

            // A restore always replaces the current grid rather than merging into it.
            UninitializeProcess();
            InitializeProcess(wf, jobs, true);
        }

        /// <summary>
        /// Routes a notification to its cell and updates that cell, then refreshes the row summary.
        /// Only Step cells that have neither succeeded nor failed take new values, so a late
        /// notification for a finished step is still rolled up and recorded but leaves its cell
        /// unchanged.
        /// </summary>
        private void UpdateStep(ReadOnlyNotification notification)
        {
            var cell = GetStep(notification);

            if (!(cell?.Tag is ProcessStep step))
            {
                return;
            }

            if (step.Type == ProcessStepType.Step && !step.HasSucceeded && !step.HasFailed)
            {
                if (notification.Properties.Contains(PP_PERCENT))
                {
                    step.Percent = notification.Properties.GetValueAsInteger(PP_PERCENT);
                }

                // A Warning status is sticky: later notifications change percent, time and text
                // but not the status.
                if (step.Status != ProcessStatus.Warning)
                {
                    step.Status = notification.Status;
                }

                // The first notification sets the start time. Every notification moves Elapsed to
                // its own time plus one second, so a notification at time T gives Elapsed T + 1 s.
                if (!step.HasStarted)
                {
                    step.Started = notification.Time;
                    step.Elapsed = notification.Time.AddSeconds(1);
                }
                else
                {
                    step.Elapsed = notification.Time.AddSeconds(1);
                }

                cell.Value = notification.Details;

                DataGrid.UpdateCellValue(cell.ColumnIndex, cell.RowIndex);
            }

            UpdateProcess(notification);

            // The notification joins the step's history only after UpdateProcess, so the End
            // branch there sees only the earlier notifications.
            step.Notifications.Add(notification);
        }

        /// <summary>
        /// Rolls the row's step cells up into its start cell, or closes the row when the
        /// notification names the End step.
        /// </summary>
        private void UpdateProcess(ReadOnlyNotification notification)
        {
            var process = GetProcess(notification);

            if (process is null)
            {
                return;
            }

            var step = notification.GetValue(PP_STEP_NAME);

            // A missing step name becomes empty, so the comparison with End takes the summary
            // branch.
            if (string.IsNullOrEmpty(step))
            {
                step = string.Empty;
            }

            if (step != "End")
            {
                var status = ProcessStatusFlags.Idle;
                var percent = 0;

                // Each Step cell adds one flag for the first state it matches, tested in the order
                // waiting, running, warnings, failed, then succeeded or skipped; its percent is
                // added to the sum.
                foreach (var desc in process.Cells.Cast<DataGridViewCell>().Where(c => c.Tag is ProcessStep).Select(c => (ProcessStep)c.Tag).Where(step1 => step1.Type == ProcessStepType.Step))
                {
                    if (desc.IsWaiting)
                    {
                        status |= ProcessStatusFlags.Idle;
                    }
                    else if (desc.IsRunning)
                    {
                        status |= ProcessStatusFlags.Running;
                    }
                    else if (desc.HasWarnings)
                    {
                        status |= ProcessStatusFlags.Warning;
                    }
                    else if (desc.HasFailed)
                    {
                        status |= ProcessStatusFlags.Failed;
                    }
                    else if (desc.HasSucceeded | desc.HasSkipped)
                    {
                        status |= ProcessStatusFlags.None;
                    }

                    percent += desc.Percent;
                }

                if (!(process.Cells[0].Tag is ProcessStep))
                {
                    return;
                }

                var cell = process.Cells[0];
                var desc1 = cell.Tag as ProcessStep;

                if ((status & (ProcessStatusFlags.Idle | ProcessStatusFlags.Running)) == (ProcessStatusFlags.Idle | ProcessStatusFlags.Running))
                {
                    desc1.Status = ProcessStatus.Running;
                }

                // The tests below pick one row status: Running before Failed, Failed before
                // Warning, then Success, and otherwise Waiting.
                if ((status & ProcessStatusFlags.Running) == ProcessStatusFlags.Running)
                {
                    desc1.Status = ProcessStatus.Running;
                }
                else if ((status & ProcessStatusFlags.Failed) == ProcessStatusFlags.Failed)
                {
                    desc1.Status = ProcessStatus.Failed;
                }
                else if ((status & ProcessStatusFlags.Warning) == ProcessStatusFlags.Warning)
                {
                    desc1.Status = ProcessStatus.Warning;
                }
                else if ((status & ProcessStatusFlags.None) == ProcessStatusFlags.None)
                {
                    desc1.Status = ProcessStatus.Success;
                }
                else
                {
                    desc1.Status = ProcessStatus.Waiting;
                }

                if (percent > 0)
                {
                    // Averages percent over the step columns; Cells.Count - 2 leaves out the Start
                    // and End cells. Example: three steps at 100, 50 and 0 give 150, and 15000 /
                    // 300 = 50.
                    desc1.Percent = (percent * 100) / ((process.Cells.Count - 2) * 100);
                }

                desc1.Elapsed = notification.Time.AddSeconds(1);

                DataGrid.UpdateCellValue(cell.ColumnIndex, cell.RowIndex);
            }
            else
            {
                // End branch: the start cell gets 100 percent unless the last recorded
                // notification failed, steps still waiting become Canceled, and the End cell shows
                // the last step name and the end notification's details. Any exception in this
                // block is discarded.
                try
                {
                    var cell = process.Cells[0];
                    var proc = cell.Tag as ProcessStep;
                    var steps = GetNotifications(proc);
                    var lastNotification = new ReadOnlyNotification(steps[steps.Count - 1]);

                    foreach (var desc in process.Cells.Cast<DataGridViewCell>().Where(cx => cx.Tag is ProcessStep))
                    {
                        var step1 = (ProcessStep)desc.Tag;

                        if (step1.Type == ProcessStepType.Start)
                        {
                            if (lastNotification.Status != ProcessStatus.Failed)
                            {
                                step1.Percent = 100;
                            }

                            DataGrid.UpdateCellValue(desc.ColumnIndex, desc.RowIndex);
                        }
                        else if (step1.Type == ProcessStepType.Step && step1.IsWaiting)
                        {
                            step1.Status = ProcessStatus.Canceled;
                            DataGrid.UpdateCellValue(desc.ColumnIndex, desc.RowIndex);
                        }
                    }

                    cell = process.Cells[process.Cells.Count - 1];
                    cell.Style.WrapMode = DataGridViewTriState.True;
                    // Example: a last step named Load gives "Ended at Load" and then the details
                    // on a new line; wrapping is turned on so both lines show.
                    cell.Value = "Ended at " + lastNotification.GetValue(PP_STEP_NAME) + "\r\n" + notification.Details;

                    DataGrid.UpdateCellValue(cell.ColumnIndex, cell.RowIndex);
                    // Column 0 is repainted too, so the start cell shows its final percent.
                    DataGrid.UpdateCellValue(0, cell.RowIndex);
                }
                catch
                {
                    // Ignored
                }
            }
        }

        /// <summary>
        /// A Start step gathers notifications from every ProcessStep cell of its execution row, its
        /// own included; any other step returns only its own. The result is sorted, and an empty
        /// collection comes back when there are none.
        /// </summary>
        private Notifications GetNotifications(ProcessStep step)
        {
            var notifications = new Notifications();
            var steps = new System.Collections.Generic.List<ReadOnlyNotification>();

            if (step.Type == ProcessStepType.Start)
            {
                // The row is found by the step's execution id, not by the cell the step sits in.
                var process = GetProcess(step.Id);

                if (process != null)
                {
                    steps.AddRange(process.Cells.Cast<DataGridViewCell>().Where(cell => cell.Tag is ProcessStep).SelectMany(cell => ((ProcessStep)cell.Tag).Notifications));
                }
            }
            else
            {
                steps.AddRange(step.Notifications);
            }

            if (steps.Count <= 0)
            {
                return notifications;
            }

            notifications = new ReadOnlyNotifications(steps.ToArray()).AsNotifications();
            notifications.Sort();

            return notifications;
        }

        /// <summary>
        /// Picks the cell named by the notification's step name; a missing name, or one with no
        /// matching column, falls back to the start cell. A notification naming End lands on the
        /// End column created in InitializeProcess.
        /// </summary>
        private DataGridViewCell GetStep(ReadOnlyNotification notification)
        {
            var process = GetProcess(notification);

            if (process is null)
            {
                return null;
            }

            var name = notification.Properties.GetValue(PP_STEP_NAME);

            if (!string.IsNullOrEmpty(name))
            {
                if (!DataGrid.Columns.Contains(name))
                {
                    return process.Cells[0];
                }

                return process.Cells[name];
            }

            return process.Cells[0];
        }

        /// <summary>
        /// Finds the execution row by the ExecutionId property and creates it when absent. Missing
        /// properties or id 0 give null, and the callers then drop the notification.
        /// </summary>
        private DataGridViewRow GetProcess(ReadOnlyNotification notification)
        {
            if (notification is null || !notification.HasProperties)
            {
                return null;
            }

            var id = notification.Properties.GetValueAsInteger(PP_EXECUTION_ID);

            if (id == 0)
            {
                return null;
            }

            return GetProcess(id) ?? AddProcess(notification);
        }

        /// <summary>
        /// Linear scan comparing the id with each row's column-0 step; returns the first match.
        /// </summary>
        private DataGridViewRow GetProcess(int id)
        {
            if (id == 0)
            {
                return null;
            }

            for (var i = 0; i < DataGrid.Rows.Count; i++)
            {
                var row = DataGrid.Rows[i];

                if ((row.Cells[0].Tag as ProcessStep)?.Id == id)
                {
                    return row;
                }
            }

            return null;
        }

        /// <summary>
        /// Matches the job URI exactly, case included, and returns the topmost match, which is the
        /// newest execution because AddProcess inserts rows directly below their section.
        /// </summary>
        private DataGridViewRow GetProcess(string uri)
        {
            if (uri is null)
            {
                return null;
            }

            for (var i = 0; i < DataGrid.Rows.Count; i++)
            {
                var row = DataGrid.Rows[i];
                var process = row.Cells[0].Tag as ProcessStep;

                if (process?.Uri != null && process.Uri == uri)
                {
                    return row;
                }
            }

            return null;
        }

        /// <summary>
        /// Creates or reuses the row for a new execution. The notification URI must have three
        /// non-empty fragments, read as provider, category and job, and the job URI is rebuilt from
        /// them. Without concurrent executions the job's existing row is reused and all its cells
        /// are reset; otherwise a fresh row goes just below the category's section row.
        /// </summary>
        private DataGridViewRow AddProcess(ReadOnlyNotification notification)
        {
            if (notification is null || !notification.HasProperties)
            {
                return null;
            }

            var id = notification.Properties.GetValueAsInteger(PP_EXECUTION_ID);

            if (id == 0)
            {
                return null;
            }

            var prov = UriBase.GetFragment(notification.Uri, 0);
            var category = UriBase.GetFragment(notification.Uri, 1);
            var job = UriBase.GetFragment(notification.Uri, 2);

            if (string.IsNullOrEmpty(prov) || string.IsNullOrEmpty(category) || string.IsNullOrEmpty(job))
            {
                return null;
            }

            var uri = UriBase.GetUri("job", prov, category, job);

            DataGridViewRow row = null;

            if (!_ConcurrentExecutions)
            {
                row = GetProcess(uri);
            }

            if (row is null)
            {
                var section = GetSection(category);
                DataGrid.Rows.Insert(section.Index + 1, 1);

                row = DataGrid.Rows[section.Index + 1];
                row.Height = ROW_HEIGHT;
            }

            var cell = row.Cells[0];

            cell.Tag = new ProcessStep(id, uri, notification.Status, ProcessStepType.Start);
            // Example: job Load with execution id 42 shows as "Load [42]".
            cell.Value = $"{job} [{id}]";
            ((ProcessStep)cell.Tag).Started = notification.Time;

            DataGrid.UpdateCellValue(cell.ColumnIndex, cell.RowIndex);

            // Every cell after the first becomes a waiting Step, except the last, which becomes
            // the End cell with status None.
            for (var i = 1; i < row.Cells.Count; i++)
            {
                cell = row.Cells[i];

                if (i < row.Cells.Count - 1)
                {
                    cell.Tag = new ProcessStep(id, ProcessStatus.Waiting, ProcessStepType.Step);
                    cell.Value = string.Empty;
                }
                else
                {
                    cell.Tag = new ProcessStep(id, ProcessStatus.None, ProcessStepType.End);
                    cell.Value = string.Empty;
                }

                DataGrid.UpdateCellValue(cell.ColumnIndex, cell.RowIndex);
            }

            return row;
        }

        /// <summary>
        /// Finds a section row by its category in column 0, compared without case, or appends one
        /// at the bottom with the bold section style.
        /// </summary>
        private DataGridViewRow GetSection(string category)
        {
            for (var i = 0; i < DataGrid.Rows.Count; i++)
            {
                var cell = DataGrid.Rows[i].Cells[0];

                if ((cell.Tag as ProcessStep)?.Type == ProcessStepType.Section && cell.Value.ToString().Equals(category, StringComparison.OrdinalIgnoreCase))
                {
                    return DataGrid.Rows[i];
                }
            }

            var result = DataGrid.Rows[DataGrid.Rows.Add()];

            result.DefaultCellStyle = _SectionCellStyle;
            result.Cells[0].Value = category;
            result.Cells[0].Tag = new ProcessStep(ProcessStepType.Section);

            return result;
        }

        /// <summary>
        /// Adds a section only when none exists for the category, since GetSection already appends
        /// missing ones.
        /// </summary>
        private DataGridViewRow AddSection(string category)
        {
            return GetSection(category);
        }

        /// <summary>
        /// Builds the grid for a newly chosen workflow, or merges extra jobs into the current one.
        /// Any exception clears the whole monitor and reports the error in a dialog.
        /// </summary>
        private void InitializeProcess(WorkflowInfo workflow, JobInfos jobs, bool isNew)
        {
            using (new WaitCursor())
            {
                try
                {
                    if (isNew)
                    {
                        _SelWorkflow = workflow;
                        _SelJobs = jobs;
                        _SelSteps = _Manager.GetDashboardSteps(_SelWorkflow.Id);
                        // Job URIs use the workflow name as the first fragment, so they line up
                        // with the URIs AddProcess rebuilds from notifications.
                        _SelUris = new StringCollection();

                        foreach (var uri in _SelJobs.Select(jb => UriBase.GetUri("job", _SelWorkflow.Name, jb.Category, jb.Name)))
                        {
                            if (!_SelUris.Contains(uri))
                            {
                                _SelUris.Add(uri);
                            }
                        }

                        // Column 0 is the start, one column follows for each dashboard step and is
                        // named after it so GetStep can find it, and the last column is End.
                        // Example: 3 steps give 5 columns.
                        DataGrid.ColumnCount = _SelSteps.Count + 2;
                        // Switching to Fill and back to None spreads the new columns over the grid
                        // width once, after which they keep those widths.
                        DataGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                        DataGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

                        var column = DataGrid.Columns[0];

                        column.HeaderText = workflow.Name + " [Start]";
                        column.SortMode = DataGridViewColumnSortMode.NotSortable;
                        column.MinimumWidth = MIN_COL_WIDTH;
                        // Frozen keeps the start column in view during horizontal scrolling.
                        column.Frozen = true;
                        column.Tag = workflow;

                        for (var i = 0; i < _SelSteps.Count; i++)
                        {
                            column = DataGrid.Columns[i + 1];

                            column.Name = _SelSteps[i].Name;
                            column.HeaderText = _SelSteps[i].Name;
                            column.SortMode = DataGridViewColumnSortMode.NotSortable;
                            column.MinimumWidth = MIN_COL_WIDTH;
                            column.Tag = _SelSteps[i];
                        }

                        column = DataGrid.Columns[DataGrid.ColumnCount - 1];
                        column.Name = "End";
                        column.HeaderText = "End";
                        column.SortMode = DataGridViewColumnSortMode.NotSortable;
                        column.MinimumWidth = MIN_COL_WIDTH;
                        column.Tag = null;

                        // Section rows are created for each job category up front, before any
                        // execution row exists.
                        foreach (var cat in jobs.QuickList(p => p.Category, true))
                        {
                            AddSection(cat);
                        }
                    }
                    else
                    {
                        var hasNew = false;

                        // Only jobs not yet selected, by id, are added, and their URIs join the
                        // notification filter.
                        foreach (var job in jobs.Where(jb => !_SelJobs.Contains(jb.Id)))
                        {
                            _SelJobs.Add(job);

                            var uri = UriBase.GetUri("job", _SelWorkflow.Name, job.Category, job.Name);

                            if (!_SelUris.Contains(uri))
                            {
                                _SelUris.Add(uri);
                            }

                            hasNew = true;
                        }

                        // With no new job there is nothing to add, so the grid stays untouched.
                        if (!hasNew)
                        {
                            return;
                        }

                        // GetSection finds the sections that already exist, so they are not
                        // duplicated.
                        foreach (var cat in jobs.QuickList(p => p.Category, true))
                        {
                            AddSection(cat);
                        }
                    }
                }
                catch (Exception e)
                {
                    UninitializeProcess();
                    WaitCursor.Reset();
                    TaskDialog.Show("Process Monitor", ResModule.LoadResString(149), e, TaskDialogIcon.Shield);
                }
            }
        }

        /// <summary>
        /// Empties the grid and the selection; with _SelUris null, ProcessMonitor_IdeNotification
        /// ignores everything until the next InitializeProcess.
        /// </summary>
        private void UninitializeProcess()
        {
            DataGrid.Rows.Clear();
            DataGrid.Columns.Clear();
            _SelUris = null;
            _SelSteps = null;
            _SelJobs = null;
            _SelWorkflow = null;
        }

        /// <summary>
        /// Owner-draws start and section cells as a top strip of three boxes (start time, elapsed,
        /// status), the cell value below it and an optional progress bar. End cells paint with the
        /// selection background and Step cells without it. Cells without a ProcessStep, header
        /// cells included, take the last branch while rows exist.
        /// </summary>
        private void DataGrid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex > -1 && e.ColumnIndex > -1 && DataGrid[e.ColumnIndex, e.RowIndex].Tag is ProcessStep)
            {
                var step = (ProcessStep)DataGrid[e.ColumnIndex, e.RowIndex].Tag;

                switch (step.Type)
                {
                    case ProcessStepType.Start:
                    case ProcessStepType.Section:
                    {
                            e.PaintBackground(e.ClipBounds, true);

                            // The start and elapsed boxes share the width measured for the start
                            // text. Example: a 200-pixel cell with 50-pixel text places boxes at
                            // 0, 50 and 100, and the status box is 100 wide.
                            var r = new Rectangle(e.CellBounds.X, e.CellBounds.Y, TextRenderer.MeasureText(e.Graphics, step.StartedText, ProcessPaint.SmallFont).Width, ProcessPaint.SmallFont.Height + 1);

                            e.Graphics.DrawRectangle(ProcessPaint.Border, r.X - 1, r.Y - 1, r.Width, r.Height);
                            e.Graphics.FillRectangle(ProcessPaint.Started.Brush,
                                                        step.Type == ProcessStepType.Section ? r.X : r.X + 1, r.Y,
                                                        step.Type == ProcessStepType.Section
                                                            ? r.Width - 1
                                                            : r.Width - 2, r.Height - 1);
                            TextRenderer.DrawText(e.Graphics, step.StartedText, ProcessPaint.SmallFont, r.Location, ProcessPaint.Started.ForeColor, ProcessPaint.SmallTextFormat);

                            r.X += r.Width;

                            e.Graphics.DrawRectangle(ProcessPaint.Border, r.X - 1, r.Y - 1, r.Width, r.Height);
                            e.Graphics.FillRectangle(ProcessPaint.Elapsed.Brush,
                                                        r.X, r.Y, r.Width - 1, r.Height - 1);
                            TextRenderer.DrawText(e.Graphics, step.ElapsedText, ProcessPaint.SmallFont, r.Location, ProcessPaint.Elapsed.ForeColor, ProcessPaint.SmallTextFormat);

                            r.X += r.Width;
                            r.Width = e.CellBounds.Width - (r.Width * 2);

                            e.Graphics.DrawRectangle(ProcessPaint.Border, r.X - 1, r.Y - 1, r.Width, r.Height);
                            e.Graphics.FillRectangle(step.StatusPaint.Brush, r.X, r.Y, r.Width - 1, r.Height - 1);
                            TextRenderer.DrawText(e.Graphics, step.StatusText, ProcessPaint.SmallFont, r.Location, step.StatusPaint.ForeColor, ProcessPaint.SmallTextFormat);

                            // The value text sits below the strip, inset 3 pixels.
                            var rv = new Rectangle(e.CellBounds.X + 3, e.CellBounds.Y + r.Height + 3, e.CellBounds.Width - 8, ProcessPaint.NormalFont.Height);
                            var sv = e.Value?.ToString() ?? string.Empty;

                            TextRenderer.DrawText(e.Graphics, sv, ProcessPaint.NormalFont, rv, ProcessPaint.ForeColor, ProcessPaint.TextFormat);

                            if (step.ShowProgress)
                            {
                                var rcBorder = new Rectangle(e.CellBounds.X + 6, rv.Y + rv.Height + 2, e.CellBounds.Width - 14, 3);
                                var rcProgress = rcBorder;

                                e.Graphics.DrawRectangle(ProcessPaint.Progress.Pen, rcBorder);

                                rcProgress.X += 1;
                                rcProgress.Y += 1;
                                rcProgress.Height -= 1;
                                rcProgress.Width -= 1;
                                // Progress width scales with Percent using integer division.
                                // Example: a 200-pixel cell gives a 186-pixel border and 185 inner
                                // pixels, and 50 percent fills 92.
                                rcProgress.Width = rcProgress.Width * step.Percent / 100;

                                e.Graphics.FillRectangle(ProcessPaint.Progress.Brush, rcProgress);
                            }

                            // Handled stops the grid from drawing its default content over this
                            // drawing.
                            e.Handled = true;
                        }
                        break;

                    case ProcessStepType.End:
                    {
                            e.PaintBackground(e.ClipBounds, true);
                            e.PaintContent(e.ClipBounds);
                            e.Handled = true;
                        }
                        break;

                    default:
                        e.PaintBackground(e.ClipBounds, false);
                        e.PaintContent(e.ClipBounds);
                        e.Handled = true;
                        break;
                }
            }
            else if (DataGrid.RowCount > 0)
            {
                // With an empty grid this branch is skipped and the default painting runs.
                e.PaintBackground(e.ClipBounds, false);
                e.PaintContent(e.ClipBounds);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Replaces the designer images with resource images and sets the grid to read-only,
        /// single-cell selection with fixed row heights.
        /// </summary>
        private void ProcessMonitor_Load(object sender, EventArgs e)
        {
            tbConfigure.Image = ResModule.LoadResImage("Deployments", ImageSize.Size16);
            tbHide.Image = GlobalResources.LoadGlbResImage(1773, ImageSize.Size16);
            tbClearAll.Image = GlobalResources.LoadGlbResImage(1726, ImageSize.Size16);

            DataGrid.AllowDrop = false;
            DataGrid.AllowUserToAddRows = false;
            DataGrid.AllowUserToDeleteRows = false;
            DataGrid.AllowUserToOrderColumns = false;
            DataGrid.AllowUserToResizeColumns = true;
            DataGrid.AllowUserToResizeRows = false;
            DataGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            DataGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
            DataGrid.BorderStyle = BorderStyle.Fixed3D;
            DataGrid.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            DataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            DataGrid.GridColor = ControlPaint.Light(ControlPaint.LightLight(SystemColors.GrayText));
            DataGrid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            DataGrid.SelectionMode = DataGridViewSelectionMode.CellSelect;
            DataGrid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            DataGrid.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            DataGrid.DefaultCellStyle.SelectionForeColor = SystemColors.WindowText;
            DataGrid.MultiSelect = false;
            DataGrid.ReadOnly = true;
            DataGrid.RowHeadersVisible = false;
            DataGrid.ShowCellToolTips = true;
            DataGrid.ShowCellErrors = true;
            DataGrid.ShowRowErrors = true;
            DataGrid.StandardTab = true;
            DataGrid.AutoSize = true;

            _HeaderCellStyle = DataGrid.ColumnHeadersDefaultCellStyle;
            // Cloned, so making section rows bold does not change the grid's default style.
            _SectionCellStyle = DataGrid.DefaultCellStyle.Clone();
            _SectionCellStyle.Font = new Font(_SectionCellStyle.Font, FontStyle.Bold);
            _SectionCellStyle.BackColor = ControlPaint.LightLight(Color.LightGray);
        }

        #endregion

        #region Component Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the grid fills the control under a toolbar panel, all three buttons
        /// share tbConfigure_Click, and the IDE events are wired to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            var columnHeadersStyle = new DataGridViewCellStyle();
            var defaultCellStyle = new DataGridViewCellStyle();
            var rowHeadersStyle = new DataGridViewCellStyle();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ProcessMonitor));

            DataGrid = new DataGridView();
            tsCmds = new ToolStrip();
            tbConfigure = new ToolStripButton();
            tbHide = new ToolStripButton();
            tbClearAll = new ToolStripButton();
            pnlCmds = new ThemedPanel();

            ((System.ComponentModel.ISupportInitialize)DataGrid).BeginInit();
            tsCmds.SuspendLayout();
            pnlCmds.SuspendLayout();
            SuspendLayout();

            // DataGrid
            DataGrid.BackgroundColor = SystemColors.Window;
            DataGrid.BorderStyle = BorderStyle.Fixed3D;
            columnHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columnHeadersStyle.BackColor = SystemColors.Control;
            columnHeadersStyle.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            columnHeadersStyle.ForeColor = SystemColors.WindowText;
            columnHeadersStyle.SelectionBackColor = SystemColors.Highlight;
            columnHeadersStyle.SelectionForeColor = SystemColors.HighlightText;
            columnHeadersStyle.WrapMode = DataGridViewTriState.True;
            DataGrid.ColumnHeadersDefaultCellStyle = columnHeadersStyle;
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = SystemColors.Window;
            defaultCellStyle.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            defaultCellStyle.ForeColor = SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            DataGrid.DefaultCellStyle = defaultCellStyle;
            DataGrid.Dock = DockStyle.Fill;
            DataGrid.Location = new Point(0, 25);
            DataGrid.Margin = new Padding(0);
            DataGrid.MultiSelect = false;
            DataGrid.Name = "DataGrid";
            rowHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeadersStyle.BackColor = SystemColors.Control;
            rowHeadersStyle.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            rowHeadersStyle.ForeColor = SystemColors.WindowText;
            rowHeadersStyle.SelectionBackColor = SystemColors.Highlight;
            rowHeadersStyle.SelectionForeColor = SystemColors.HighlightText;
            rowHeadersStyle.WrapMode = DataGridViewTriState.True;
            DataGrid.RowHeadersDefaultCellStyle = rowHeadersStyle;
            DataGrid.Size = new Size(600, 275);
            DataGrid.TabIndex = 0;
            DataGrid.CellPainting += DataGrid_CellPainting;
            DataGrid.MouseDoubleClick += DataGrid_MouseDoubleClick;
            DataGrid.MouseDown += DataGrid_MouseDown;
            DataGrid.MouseUp += DataGrid_MouseUp;
            DataGrid.KeyUp += DataGrid_KeyUp;

            // tsCmds
            tsCmds.BackColor = SystemColors.Control;
            tsCmds.GripStyle = ToolStripGripStyle.Hidden;
            tsCmds.Items.AddRange(new ToolStripItem[] { tbConfigure, tbHide, tbClearAll });
            tsCmds.Location = new Point(1, 1);
            tsCmds.Name = "tsCmds";
            tsCmds.Padding = new Padding(1, 0, 1, 0);
            tsCmds.Size = new Size(598, 25);
            tsCmds.TabIndex = 0;
            tsCmds.Text = "Standard";

            // tbConfigure
            tbConfigure.Enabled = false;
            tbConfigure.Image = (Image)resources.GetObject("tbConfigure.Image");
            tbConfigure.ImageTransparentColor = Color.Magenta;
            tbConfigure.Name = "tbConfigure";
            tbConfigure.Size = new Size(80, 22);
            tbConfigure.Text = "Configure";
            tbConfigure.Click += tbConfigure_Click;

            // tbHide
            tbHide.Image = (Image)resources.GetObject("tbHide.Image");
            tbHide.ImageTransparentColor = Color.Magenta;
            tbHide.Name = "tbHide";
            tbHide.Size = new Size(114, 22);
            tbHide.Text = "Hide Completed";
            tbHide.Click += tbConfigure_Click;

            // tbClearAll
            tbClearAll.Alignment = ToolStripItemAlignment.Right;
            tbClearAll.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbClearAll.Image = (Image)resources.GetObject("tbClearAll.Image");
            tbClearAll.ImageTransparentColor = Color.Magenta;
            tbClearAll.Name = "tbClearAll";
            tbClearAll.Size = new Size(23, 22);
            tbClearAll.Text = "Clear All";
            tbClearAll.Click += tbConfigure_Click;

            // pnlCmds
            pnlCmds.BackColor = SystemColors.Control;
            pnlCmds.Controls.Add(tsCmds);
            pnlCmds.Dock = DockStyle.Top;
            pnlCmds.Location = new Point(0, 0);
            pnlCmds.Name = "pnlCmds";
            pnlCmds.Padding = new Padding(1);
            pnlCmds.Size = new Size(600, 25);
            pnlCmds.TabIndex = 8;

            // ProcessMonitor
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(DataGrid);
            Controls.Add(pnlCmds);
            Name = "ProcessMonitor";
            Padding = new Padding(0);
            Size = new Size(600, 300);
            IdeConfigure += ProcessMonitor_IdeConfigure;
            IdeNotification += ProcessMonitor_IdeNotification;
            IdeOnline += ProcessMonitor_IdeOnline;
            IdeOffline += ProcessMonitor_IdeOffline;
            IdeInitialized += ProcessMonitor_IdeInitialized;
            Load += ProcessMonitor_Load;

            ((System.ComponentModel.ISupportInitialize)DataGrid).EndInit();
            tsCmds.ResumeLayout(false);
            tsCmds.PerformLayout();
            pnlCmds.ResumeLayout(false);
            pnlCmds.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        #region Private Constants

        /// <summary>
        /// Property names read from notification properties.
        /// </summary>
        private const string PP_STEP_NAME = "StepName";
        private const string PP_EXECUTION_ID = "ExecutionId";
        private const string PP_PERCENT = "Percent";

        /// <summary>
        /// The minimum width for every grid column and the fixed height for each execution row.
        /// </summary>
        private const int MIN_COL_WIDTH = 125;
        private const int ROW_HEIGHT = 44;

        #endregion
    }
}
