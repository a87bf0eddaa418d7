/*
 * Provides a paged, filterable history of job executions inside a docked monitor, backed by a
 * WorkflowManager that exists only while the IDE is online. Filter combos feed a
 * JobExecutionSearchCriteria. ExecSearch then starts a BackgroundWorker that queries one page, and
 * the completion handler fills the report and updates the pager. Going online loads the combo
 * lists, restores saved selections and searches; going offline aborts the worker and clears
 * everything. The _ByCode flag must be set around programmatic combo changes, or each
 * SelectedIndexChanged would start its own search. A search must be preceded by Abort, which the
 * search path already does.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Workflow.API;
using Ixbetia.WinACL;
using XtremeCommandBars;
using XtremeReportControl;

namespace ObteTo.Gdm.Workflow
{
    /// <summary>
    /// Monitor listing job executions, with a context menu to run, stop or open them. Its paging
    /// uses the First/Previous/Next/Last buttons, and the filter, sort and range choices are kept
    /// as persistence data.
    /// </summary>
    [GdmExtension("846012F6-710E-44A8-9B3D-1A95F065C1E7", ProductKind.Workflow)]
    [GroupPolicy(@"ObteTo\DashBoard", "DisableHistoryMonitor")]
    public sealed class HistoryMonitor : Monitor
    {
        /// <summary>
        /// Command ids for the popup menus; ShowPopup with TPM_RETURNCMD returns the chosen id, and
        /// the switch statements compare against these values.
        /// </summary>
        private const int RunJobCommand = 1512;
        private const int AbortJobExecutionCommand = 1501;
        private const int ShowExecutionCommand = 101008;
        private const int RefreshAllCommand = 1412;

        /// <summary>
        /// The current search worker, or null when none is running. Abort detaches and disposes it
        /// so a late completion from an old search cannot write into the report.
        /// </summary>
        private BackgroundWorker _Worker;
        private WorkflowActions _Actions;
        private WorkflowManager _Manager;
        /// <summary>
        /// Full sort column list including disabled entries, as edited in the sort dialog; only its
        /// enabled entries are copied into _Criteria.SortOrder.
        /// </summary>
        private SortColumns _SortOrder;
        /// <summary>
        /// Criteria shared by ExecSearch (UI thread) and Worker_DoWork (worker thread); it is
        /// rebuilt for a new search and reused for paging, timer refresh and sort changes.
        /// </summary>
        private JobExecutionSearchCriteria _Criteria;
        /// <summary>
        /// Persistence data received through IdeMessage, applied by SetPersistenceData when the
        /// monitor next goes online.
        /// </summary>
        private StoreData _Data;
        /// <summary>
        /// True while the code itself changes combo selections; the SelectedIndexChanged handlers
        /// then skip searching.
        /// </summary>
        private bool _ByCode;
        /// <summary>
        /// Set by Abort so the loading loops and completion handler stop early; ExecSearch clears
        /// it before starting a new worker.
        /// </summary>
        private bool _Aborted;
        private IContainer components;
        private Panel panel;
        private AxXtremeReportControl.AxReportControl rptMonitor;
        private TableLayoutPanel tableLayoutPanel1;
        private ComboBox cmbStatus;
        private ComboBox cmbJob;
        private Label label3;
        private Label label2;
        private Label label1;
        private ComboBox cmbCategory;
        private ComboBox cmbRange;
        private Label label4;
        private ToolStrip tsCmdBar;
        private ToolStripButton tbFirst;
        private ToolStripButton tbPrevious;
        private ToolStripLabel tbPage;
        private ToolStripButton tbNext;
        private ToolStripButton tbLast;
        private Label label5;
        private ComboBox cmbPriority;

        /// <summary>
        /// Paging state read by the worker; ExecSearch(true) replaces it with a fresh navigator
        /// using the configured default page size.
        /// </summary>
        private SearchResultNavigator _Navigator = new SearchResultNavigator(100);

        public HistoryMonitor()
        {
            this.InitializeComponent();
            base.Title = "History Monitor";
            base.Description = "Monitors all executions of a certain job";
            base.Options = MonitorOption.RunsOnline;
            base.Icon = ResModule.LoadResIcon("HistoryMonitor");
            // _SortOrder keeps every applicable column, while the criteria receive only the
            // enabled ones, so the search sorts by the enabled subset.
            _SortOrder = new SortColumns(JobExecutionSearchCriteria.GetApplicableSortOrder());
            _Criteria = new JobExecutionSearchCriteria { SortOrder = new SortColumns(from p in _SortOrder where p.Enabled select p) };
        }

        /// <summary>
        /// Falls back to DateTime.MinValue while offline, because _Manager is null until IdeOnline.
        /// </summary>
        protected override DateTime BuildDate
        {
            get
            {
                WorkflowManager manager = _Manager;
                return ((manager != null) ? manager.WorkflowAPI.BuildDate : DateTime.MinValue);
            }
        }

        /// <summary>
        /// Empty while offline; otherwise the version reported by the workflow API.
        /// </summary>
        protected override string BuildVersion
        {
            get
            {
                if (_Manager == null)
                {
                    return string.Empty;
                }
                return _Manager.WorkflowAPI.BuildVersion;
            }
        }

        /// <summary>
        /// Fills the report from the newer search result type; items are added in the same order as
        /// the column indices 0 to 11 created in HistoryMonitor_Load, so reordering either side
        /// misaligns the columns.
        /// </summary>
        private void LoadExecutions(JobExecutionInfos executions)
        {
            ReportRecord rc;
            foreach (JobExecutionInfo ext in executions)
            {
                // Abort can run during this loop through Application.DoEvents; rows already added
                // stay and Populate still runs.
                if (_Aborted)
                {
                    break;
                }
                rc = rptMonitor.Records.Add();
                rc.AddItem(ext.Id.ToString());
                // The priority cell gets empty text and is rendered by ResModule.SetPriority
                // instead.
                ResModule.SetPriority(rc.AddItem(string.Empty), ext.Priority);
                rc.AddItem(ext.State.ToString()).Icon = ResModule.SetIcon(ext.State);
                rc.AddItem(Strings.Trim(ext.JobCategory));
                rc.AddItem(Strings.Trim(ext.JobName));
                rc.AddItem(Strings.Trim(ext.WorkflowName));
                rc.AddItem(ext.Created, ObteTo.Gdm.Settings.GlobalSettings.ShortDateTimeFormat);
                rc.AddItem(ext.Start, ObteTo.Gdm.Settings.GlobalSettings.ShortDateTimeFormat);
                rc.AddItem(ext.End, ObteTo.Gdm.Settings.GlobalSettings.ShortDateTimeFormat);
                // When the group policy hides server URLs the cell is left blank, but the Tag
                // still carries the full record.
                rc.AddItem(GroupPolicies.HideServerUrls ? "" : Strings.Trim(ext.ServerUrl));
                rc.AddItem(Strings.Trim(ext.Reason));
                rc.AddItem(Strings.Trim(ext.Message));
                // The context menu, Show Execution and double-click all cast Tag to
                // JobExecutionInfo.
                rc.Tag = ext;
            }
            rptMonitor.Populate();
        }

        /// <summary>
        /// Fills the report from the older search result type, skipping executions with no job
        /// because every cell below reads jx.Job.
        /// </summary>
        private void LoadExecutions(JobExecutions executions)
        {
            ReportRecord rc;
            foreach (JobExecution jx in from jx in executions
                                        where jx.HasJob
                                        select jx)
            {
                if (_Aborted)
                {
                    break;
                }
                rc = rptMonitor.Records.Add();
                rc.AddItem(jx.Id.ToString());
                ResModule.SetPriority(rc.AddItem(string.Empty), jx.Job.Priority);
                rc.AddItem(jx.State.ToString()).Icon = ResModule.SetIcon(jx.State);
                rc.AddItem(Strings.Trim(jx.Job.Category));
                rc.AddItem(Strings.Trim(jx.Job.Name));
                rc.AddItem(Strings.Trim(jx.Job.Workflow?.Name));
                rc.AddItem(jx.Created, ObteTo.Gdm.Settings.GlobalSettings.ShortDateTimeFormat);
                rc.AddItem(jx.Start, ObteTo.Gdm.Settings.GlobalSettings.ShortDateTimeFormat);
                rc.AddItem(jx.End, ObteTo.Gdm.Settings.GlobalSettings.ShortDateTimeFormat);
                rc.AddItem(GroupPolicies.HideServerUrls ? "" : Strings.Trim(jx.ServerUrl));
                rc.AddItem(Strings.Trim(jx.Reason));
                rc.AddItem(Strings.Trim(jx.Message));
                // Builds a JobExecutionInfo copy so Tag has the same type as in the other
                // overload, and the menu and double-click handlers need no second code path.
                rc.Tag = new JobExecutionInfo
                {
                    Id = jx.Id,
                    Priority = jx.Job.Priority,
                    State = jx.State,
                    JobCategory = jx.Job.Category,
                    JobName = jx.Job.Name,
                    WorkflowName = jx.Job.Workflow?.Name,
                    Created = jx.Created,
                    Start = jx.Start,
                    End = jx.End,
                    ServerUrl = jx.ServerUrl,
                    Reason = jx.Reason,
                    Message = jx.Message
                };
            }
            rptMonitor.Populate();
        }

        /// <summary>
        /// Stops the current search, if any. CancelAsync only raises a flag, so the worker may
        /// still finish. DoEvents lets pending messages run, and detaching the handlers keeps any
        /// later completion away from the report. No-op when no worker exists.
        /// </summary>
        private void Abort()
        {
            if (_Worker == null)
            {
                return;
            }
            _Aborted = true;
            _Worker.CancelAsync();
            Application.DoEvents();
            _Worker.DoWork -= Worker_DoWork;
            _Worker.RunWorkerCompleted -= Worker_RunWorkerCompleted;
            _Worker.Dispose();
            _Worker = null;
        }

        /// <summary>
        /// Starts an asynchronous search. With isNew the criteria and navigator are rebuilt from
        /// the combos, starting at page 1. Without it the existing criteria and current page are
        /// reused, as for pager buttons, the timer and sort changes. Does nothing while offline,
        /// since _Actions is null.
        /// </summary>
        private void ExecSearch(bool isNew)
        {
            if (_Actions == null)
            {
                return;
            }
            Abort();
            if (isNew)
            {
                _Criteria = new JobExecutionSearchCriteria { SortOrder = new SortColumns(from p in _SortOrder where p.Enabled select p) };
                _Navigator = new SearchResultNavigator(ObteTo.Gdm.Settings.GlobalSettings.DefaultPageSize) { CurrentPage = 1 };
                // Index 0 of each filter combo is the "*" entry meaning no filter, so only higher
                // indices add a condition.
                if (cmbCategory.SelectedIndex > 0)
                {
                    _Criteria.JobCategory = cmbCategory.Text;
                }
                if (cmbJob.SelectedIndex > 0)
                {
                    _Criteria.JobId = cmbJob.GetSelData(0);
                }
                if (cmbStatus.SelectedIndex > 0)
                {
                    // The state filter is the displayed status text in lower case, so selecting
                    // "Running" sends "running".
                    _Criteria.JobState = cmbStatus.Text.ToLower();
                }
                if (cmbPriority.SelectedIndex > 0)
                {
                    _Criteria.Priority = (JobPriority)cmbPriority.GetSelData(0);
                }
            }
            // The range is applied for both new and continued searches, so a range change also
            // affects paging and timer refreshes.
            if (cmbRange.SelectedIndex > 0)
            {
                RangeUri ru = new RangeUri(((ItemData)cmbRange.SelectedItem).Tag.ToString(), RangeKind.Series);
                _Criteria.CreatedFrom = ru.FromDate;
                _Criteria.CreatedTo = ru.ToDate;
            }
            base.Title = "History Monitor - Loading...";
            // Clearing the report before the worker starts shows an empty list while the
            // "Loading..." title is displayed.
            rptMonitor.Records.DeleteAll();
            rptMonitor.Populate();
            _Aborted = false;
            _Worker = new BackgroundWorker { WorkerSupportsCancellation = true };
            _Worker.DoWork += Worker_DoWork;
            _Worker.RunWorkerCompleted += Worker_RunWorkerCompleted;
            _Worker.RunWorkerAsync();
        }

        /// <summary>
        /// Rebuilds the job combo for the selected category, or for all jobs when the category is
        /// "*". The combo is then set to its first item, so a previous job choice is dropped.
        /// Callers set _ByCode so that reset does not start a search.
        /// </summary>
        private void SyncJobs()
        {
            List<ItemData> ls = new List<ItemData>(_Manager.Jobs.Count) { new ItemData("*", -1) };
            if (cmbCategory.SelectedIndex > 0)
            {
                string cn = cmbCategory.Text;
                ls.AddRange(from job in _Manager.Jobs
                            where cn.Equals(job.Category, StringComparison.OrdinalIgnoreCase)
                            select new ItemData(job.Name, job.Id));
            }
            else
            {
                ls.AddRange(from job in _Manager.Jobs
                            select new ItemData(job.Name, job.Id));
            }
            cmbJob.BeginUpdate();
            cmbJob.Items.Clear();
            cmbJob.Items.AddRange(ls.ToArray());
            cmbJob.SelectedIndex = 0;
            cmbJob.EndUpdate();
            cmbJob.AutoSizeDropDownList();
        }

        /// <summary>
        /// Runs after each search. It appends categories and jobs that are not yet in the combos,
        /// found by exact text match. Nothing is cleared, so the current selections survive. Jobs
        /// are limited to the selected category in the same way SyncJobs does.
        /// </summary>
        private void SyncJobInfos()
        {
            var cc = cmbCategory.Items;
            cc.AddRange((from sv in _Manager.Jobs.QuickList((JobInfo p) => p.Category, true)
                         where cmbCategory.FindStringExact(sv) == -1
                         select new ItemData(sv, 0)).ToArray());
            cmbCategory.AutoSizeDropDownList();
            if (cmbCategory.SelectedIndex > 0)
            {
                string cn = cmbCategory.Text;
                var ce = cmbJob.Items;
                ce.AddRange((from job in _Manager.Jobs
                             where cn.Equals(job.Category, StringComparison.OrdinalIgnoreCase) && cmbJob.FindStringExact(job.Name) == -1
                             select new ItemData(job.Name, job.Id)).ToArray());
            }
            else
            {
                var ce = cmbJob.Items;
                ce.AddRange((from job in _Manager.Jobs
                             where cmbJob.FindStringExact(job.Name) == -1
                             select new ItemData(job.Name, job.Id)).ToArray());
            }
            cmbJob.AutoSizeDropDownList();
        }

        /// <summary>
        /// Handles a job URI passed to the monitor: fragment 0 is the job name and the optional
        /// Category parameter selects a category; both are ignored while offline.
        /// </summary>
        protected override void ProcessArgs(string args)
        {
            if (!UriBase.IsJobUri(args))
            {
                return;
            }
            string jb = UriBase.GetFragment(args, 0), ct = UriBase.GetParameter(args, "Category");
            if (!IsOnline)
            {
                return;
            }
            Abort();
            try
            {
                _ByCode = true;
                if (!string.IsNullOrWhiteSpace(ct))
                {
                    cmbCategory.SelectByItem(ct, true);
                    // Names not in the list are inserted at the position InsertIndexOf gives, with
                    // data 0, and then selected, so a job unknown to the manager can still be
                    // chosen.
                    if (cmbCategory.SelectedIndex == -1)
                    {
                        int li = cmbCategory.Items.Cast<ItemData>().Select(item => item.ToString()).ToArray().InsertIndexOf(ct);
                        cmbCategory.Items.Insert(li, new ItemData(ct, 0));
                        cmbCategory.SelectByItem(ct, true);
                    }
                }
                if (!string.IsNullOrWhiteSpace(jb))
                {
                    cmbJob.SelectByItem(jb, true);
                    if (cmbJob.SelectedIndex == -1)
                    {
                        int li = cmbJob.Items.Cast<ItemData>().Select(item => item.ToString()).ToArray().InsertIndexOf(jb);
                        cmbJob.Items.Insert(li, new ItemData(jb, 0));
                        cmbJob.SelectByItem(jb, true);
                    }
                }
                // Status, priority and range go back to their "*" or first entries, so only the
                // category and job from the URI filter the search.
                cmbStatus.SelectByData(-1);
                cmbPriority.SelectByData(0);
                cmbRange.SelectedIndex = 0;
            }
            catch { }
            _ByCode = false;
            ExecSearch(true);
        }

        /// <summary>
        /// Reloads jobs from the server and rebuilds all five filter combos while keeping the
        /// user's choices. Current selections are read first and re-selected by value after the
        /// lists are replaced.
        /// </summary>
        private void LoadData()
        {
            using (WaitCursor ws = new WaitCursor())
            {
                _ByCode = true;
                _Manager.ResetJobs();
                new[] { cmbCategory, cmbJob, cmbStatus, cmbPriority, cmbRange }.BeginUpdate();
                string cc = (cmbCategory.SelectedIndex > 0) ? cmbCategory.GetSelItem((string)null) : null;
                // -2 marks an empty selection. After the rebuild it maps to a default: job -1 is
                // "*", status 3 is "Running" and priority 0 is "*". So a first load with no status
                // chosen shows running executions.
                int ij = (cmbJob.SelectedItem != null) ? cmbJob.GetSelData(-1) : -2;
                int ix = (cmbStatus.SelectedItem != null) ? cmbStatus.GetSelData(-1) : -2;
                int ip = (cmbPriority.SelectedItem != null) ? cmbPriority.GetSelData(0) : -2;
                // The range is remembered by its item data; null means nothing was selected and
                // leads to index 0 below.
                string ir = cmbRange.GetSelData((string)null);
                var cs = new List<ItemData>(100) { new ItemData("*", -1) };
                cs.AddRange(from sv in _Manager.Jobs.QuickList((JobInfo p) => p.Category, true) select new ItemData(sv, 0));
                cmbCategory.Items.Clear();
                cmbCategory.Items.AddRange(cs.ToArray());
                cs = new List<ItemData>(_Manager.Jobs.Count) { new ItemData("*", -1) };
                cs.AddRange(from job in _Manager.Jobs select new ItemData(job.Name, job.Id));
                cmbJob.Items.Clear();
                cmbJob.Items.AddRange(cs.ToArray());
                cmbStatus.Items.Clear();
                // Status values are distinct numbers, so selecting by data stays correct even
                // though the combo is sorted alphabetically.
                cmbStatus.Items.AddRange(new object[] {
                    new ItemData("*", -1),
                    new ItemData("Completed", 1),
                    new ItemData("Failed", 2),
                    new ItemData("Running", 3),
                    new ItemData("Ready", 4),
                    new ItemData("Cancelled", 5),
                    new ItemData("Warning", 6),
                    new ItemData("Aborted", 7),
                    new ItemData("Waiting", 8),
                });
                cmbPriority.Items.Clear();
                cmbPriority.Items.AddRange(new object[] {
                    new ItemData("*", 0),
                    new ItemData(JobPriority.Lowest, JobPriority.Lowest),
                    new ItemData(JobPriority.Low, JobPriority.Low),
                    new ItemData(JobPriority.Normal, JobPriority.Normal),
                    new ItemData(JobPriority.High, JobPriority.High),
                    new ItemData(JobPriority.Highest, JobPriority.Highest),
                });
                // The first range entry is the "*" item carrying the default range; special
                // presets are left out.
                cs = new List<ItemData>(50) { new ItemData("*", "Operator", RangeUri.GetDefault()) };
                cs.AddRange(from rp in RangePreset.RangePresets
                            where !rp.IsSpecial
                            select new ItemData(rp.Name, rp.Code, rp.Range));
                cmbRange.Items.Clear();
                cmbRange.Items.AddRange(cs.ToArray());
                if (!string.IsNullOrWhiteSpace(cc))
                {
                    cmbCategory.SelectByItem(cc, true);
                }
                cmbJob.SelectByData(ij == -2 ? -1 : ij);
                cmbStatus.SelectByData(ix == -2 ? 3 : ix);
                cmbPriority.SelectByData(ip == -2 ? 0 : ip);
                if (ir == null)
                {
                    cmbRange.SelectedIndex = 0;
                }
                else
                {
                    cmbRange.SelectByData(ir, true);
                }
                // The layout and redraw of all five combos resume together after every list and
                // selection is in place.
                new[] { cmbCategory, cmbJob, cmbStatus, cmbPriority, cmbRange }.EndUpdate();
                cmbCategory.AutoSizeDropDownList();
                cmbJob.AutoSizeDropDownList();
                _ByCode = false;
            }
        }

        /// <summary>
        /// Updates the pager from the navigator. With more than one page it shows the current and
        /// total pages. With results that fit one page it shows "Page 1 of 1", and with no results
        /// "Page 0 of 0". The First/Previous and Next/Last buttons follow IsFirst and IsLast.
        /// </summary>
        private void SetPageInfo()
        {
            tbFirst.Enabled = !_Navigator.IsFirst;
            tbPrevious.Enabled = !_Navigator.IsFirst;
            if (_Navigator.HasPages)
            {
                tbPage.Text = string.Format("Page {0} of {1}", _Navigator.CurrentPage, _Navigator.TotalPages);
            }
            else if (_Navigator.TotalSize > 0)
            {
                tbPage.Text = "Page 1 of 1";
            }
            else
            {
                tbPage.Text = "Page 0 of 0";
            }
            tbPage.Enabled = true;
            tbNext.Enabled = !_Navigator.IsLast;
            tbLast.Enabled = !_Navigator.IsLast;
        }

        /// <summary>
        /// Disables the whole pager, used when a search failed, was aborted or returned nothing.
        /// </summary>
        private void ResetPageInfo()
        {
            tbFirst.Enabled = false;
            tbPrevious.Enabled = false;
            tbPage.Text = "Page 0 of 0";
            tbPage.Enabled = false;
            tbNext.Enabled = false;
            tbLast.Enabled = false;
        }

        private void ClearAll()
        {
            rptMonitor.Records.DeleteAll();
            rptMonitor.Populate();
            cmbCategory.Items.Clear();
            cmbJob.Items.Clear();
            cmbStatus.Items.Clear();
            cmbRange.Items.Clear();
            cmbPriority.Items.Clear();
            base.Title = "History Monitor";
        }

        /// <summary>
        /// A periodic refresh that re-runs the current criteria and page without reading the combos
        /// again.
        /// </summary>
        private void HistoryMonitor_IdeTimer(object sender, EventArgs e)
        {
            ExecSearch(false);
        }

        /// <summary>
        /// The order matters: the manager must exist before LoadData reads jobs, the lists must be
        /// filled before SetPersistenceData selects saved values, and only then does the first
        /// search run.
        /// </summary>
        private void HistoryMonitor_IdeOnline(object sender, EventArgs e)
        {
            _Manager = new WorkflowManager(base.IdeApp);
            _Actions = _Manager.WorkflowAPI;
            LoadData();
            SetPersistenceData();
            ExecSearch(true);
        }

        /// <summary>
        /// Disables the filters and clears the view before disconnecting. Manager and actions are
        /// then nulled, so ExecSearch and the properties fall back to doing nothing.
        /// </summary>
        private void HistoryMonitor_IdeOffline(object sender, EventArgs e)
        {
            tableLayoutPanel1.Enabled = false;
            Abort();
            ResetPageInfo();
            ClearAll();
            _Actions?.Disconnect();
            _Manager = null;
            _Actions = null;
        }

        /// <summary>
        /// Stops any running search and saves the report's column layout, which HistoryMonitor_Load
        /// restores.
        /// </summary>
        private void HistoryMonitor_IdeClosing(object sender, EventArgs e)
        {
            Abort();
            SettingsManager.SaveState(rptMonitor);
        }

        /// <summary>
        /// Only right clicks are handled. In the row area they open Run/Stop/Show Execution; on the
        /// header they open the column chooser.
        /// </summary>
        private void rptMonitor_MouseUpEvent(object sender, AxXtremeReportControl._DReportControlEvents_MouseUpEvent e)
        {
            if (e.GetMouseButtons() != MouseButtons.Right)
            {
                return;
            }
            ReportHitTestInfo hi = rptMonitor.HitTest(e.x, e.y);
            if (hi.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestReportArea)
            {
                // A right click on empty space clears the selection, so the menu below then shows
                // disabled item actions.
                if (hi.Row == null)
                {
                    rptMonitor.SelectedRows.DeleteAll();
                }
                // With nothing selected a placeholder in state Ready is used, so later reads of
                // cr.State and cr.JobName do not meet null.
                JobExecutionInfo cr = rptMonitor.GetSelItem<JobExecutionInfo>() ?? new JobExecutionInfo { State = ExecutionState.Ready };
                // Only selected executions that are Ready, Running or Waiting are candidates for
                // Stop; the others are filtered out here.
                JobExecutionInfos sl = new JobExecutionInfos((from rw in rptMonitor.SelectedRows.Cast<ReportRow>()
                                                              select (JobExecutionInfo)rw.Record.Tag into p
                                                              where p.State == ExecutionState.Ready || p.State == ExecutionState.Running || p.State == ExecutionState.Waiting
                                                              select p));
                var cb = base.ContextMenu;
                cb.Clear();
                // Run needs exactly one selected row whose state is not Ready.
                cb.AddEx(XTPControlType.xtpControlButton, RunJobCommand, "Run").Enabled = rptMonitor.SelectedRows.Count == 1 && cr.State != ExecutionState.Ready;
                cb.AddEx(XTPControlType.xtpControlButton, AbortJobExecutionCommand, "Stop").Enabled = sl.Count > 0;
                cb.AddEx(XTPControlType.xtpControlButton, ShowExecutionCommand, "Show Execution", CommandBarControlOption.BeginGroup).Enabled = rptMonitor.SelectedRows.Count == 1;
                switch (cb.ShowPopup(XTPTrackPopupFlags.TPM_RETURNCMD))
                {
                    case RunJobCommand:
                        // The job is looked up by name; if missing, the job list is reloaded once
                        // from the server before an error is shown.
                        JobInfo ji = _Manager.Jobs.Find(cr.JobName);
                        if (ji == null)
                        {
                            _Manager.ResetJobs();
                            ji = _Manager.Jobs.Find(cr.JobName);
                            if (ji == null)
                            {
                                TaskDialog.Show(ResModule.LoadResString(146, cr.JobName), TaskDialogIcon.Error, TaskDialogButton.OK);
                                return;
                            }
                        }
                        if (base.PolicyControl.CanExecute(ji.Uri))
                        {
                            // Disabled jobs can still be started when the manager reports V512.
                            if (_Manager.V512 || !ji.IsDisabled)
                            {
                                try
                                {
                                    using (WaitCursor wc = new WaitCursor())
                                    {
                                        if (_Manager.ShowRunJob(_Manager.WorkflowAPI.GetJob(ji.Id), base.MdiOwner))
                                        {
                                            // The wait cursor is reset before the success dialog,
                                            // which otherwise would be shown while the wait cursor
                                            // is still up.
                                            WaitCursor.Reset();
                                            TaskDialog.Show("Workflow Explorer", ResModule.LoadResString(0x82), TaskDialogIcon.SecuritySuccess, TaskDialogButton.OK);
                                        }
                                    }
                                }
                                catch (Exception ex) { TaskDialog.Show(ResModule.LoadResString(0x6f), ex, TaskDialogIcon.Error, TaskDialogButton.OK); }
                            }
                            else
                            {
                                TaskDialog.Show(ResModule.LoadResString(0x80), TaskDialogIcon.Information, TaskDialogButton.OK);
                            }
                        }
                        else
                        {
                            ErrorDialog.Show(GenericError.ExecuteDenied, TaskDialogIcon.None, TaskDialogButton.OK);
                        }
                        break;

                    case AbortJobExecutionCommand:
                        // Permission is checked over the job URIs built from each selected
                        // execution's job name, and the stop request goes out only if that check
                        // passes.
                        if (base.PolicyControl.CanExecute(from p in sl
                                                          select UriBase.GetUri("job", p.JobName)))
                        {
                            using (WaitCursor wc = new WaitCursor()) { _Actions.AbortJobExecutions(sl.GetIds()); }
                            if (!_Actions.HasException)
                            {
                                // The list is refreshed only when the abort call left no exception
                                // on the actions object.
                                ExecSearch(false);
                            }
                        }
                        else
                        {
                            ErrorDialog.Show(GenericError.ExecuteDenied, TaskDialogIcon.None, TaskDialogButton.OK);
                        }
                        break;

                    case ShowExecutionCommand:
                        _Manager.ShowExecution(rptMonitor.GetSelItem<JobExecutionInfo>(), base.MdiOwner, true);
                        break;
                }
                cb.Clear();
                WaitCursor.Reset();
            }
            else if (hi.ht == XTPReportHitTestInfoCode.xtpHitTestHeader)
            {
                // Sorting is removed from the column menu options because sort order goes through
                // the server-side criteria rather than the report.
                ColumnMenuOption ci = base.Dialogs.ShowSelectColumns(rptMonitor, ColumnMenuOption.All & ~ColumnMenuOption.Sorting);
                if (ci != ColumnMenuOption.None)
                {
                    // Choosing a new sort order updates both the report and the criteria, then
                    // reloads the same page with the new order.
                    if (ci == ColumnMenuOption.SortOrder && base.Dialogs.ShowSelectSortOrder(_SortOrder, new SortColumns(JobExecutionSearchCriteria.GetApplicableSortOrder())) == DialogResult.OK)
                    {
                        _SortOrder = base.Dialogs.SelSortOrder;
                        _Criteria.SortOrder = new SortColumns(from p in _SortOrder where p.Enabled select p);
                        rptMonitor.ApplySortOrder(_SortOrder);
                        ExecSearch(false);
                    }
                }
                else
                {
                    // When the chooser returns None, the sort order is reset to the applicable
                    // defaults and the current page is reloaded.
                    _Criteria.ResetSortOrder();
                    _SortOrder = new SortColumns(JobExecutionSearchCriteria.GetApplicableSortOrder());
                    rptMonitor.ApplySortOrder(_SortOrder);
                    ExecSearch(false);
                }
            }
            return;
        }

        /// <summary>
        /// Configure menu with a single Reload command, which rebuilds the filter lists and runs a
        /// fresh search.
        /// </summary>
        private void HistoryMonitor_IdeConfigure(object sender, HandleableEventArgs e)
        {
            var cb = base.ContextMenu;
            cb.Clear();
            cb.AddEx(XTPControlType.xtpControlButton, RefreshAllCommand, "Reload");
            if (cb.ShowPopup(XTPTrackPopupFlags.TPM_RETURNCMD) == RefreshAllCommand)
            {
                LoadData();
                ExecSearch(true);
            }
        }

        private void rptMonitor_KeyUpEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyUpEvent e)
        {
            // Key presses are passed to the mouse handler through SimulateMenuEvent, so the
            // context menu can also open from the keyboard. Ctrl+F5 does the same as Reload.
            rptMonitor.SimulateMenuEvent(e, rptMonitor_MouseUpEvent);
            if (e.IsCtrlPressed() && e.GetKeyCode() == Keys.F5)
            {
                LoadData();
                ExecSearch(true);
            }
        }

        private void rptMonitor_RowDblClick(object sender, AxXtremeReportControl._DReportControlEvents_RowDblClickEvent e)
        {
            // Group header rows have no record Tag, so only data rows open the execution.
            if (e.IsGroupRow())
            {
                return;
            }
            _Manager.ShowExecution((JobExecutionInfo)e.row.Record.Tag, base.MdiOwner, true);
        }

        private void rptMonitor_KeyDownEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyDownEvent e)
        {
            rptMonitor.SelectRow(e.GetKeyData());
        }

        /// <summary>
        /// A user change of category first rebuilds the job list under _ByCode, so resetting cmbJob
        /// does not search. Then it runs one new search. Changes made by code skip both steps.
        /// </summary>
        private void cmbCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_ByCode)
            {
                _ByCode = true;
                SyncJobs();
                _ByCode = false;
            }
            if (_Aborted || _ByCode)
            {
                return;
            }
            ExecSearch(true);
        }

        /// <summary>
        /// Shared by the status, job, priority and range combos; runs a new search unless the
        /// change came from code or a search was aborted.
        /// </summary>
        private void cmbStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_Aborted || _ByCode)
            {
                return;
            }
            ExecSearch(true);
        }

        /// <summary>
        /// Runs on the worker thread. It queries the current page with the info-based API when V590
        /// is reported, otherwise with the older API. The result goes to e.Result, and any
        /// exception is returned as the result instead of being thrown.
        /// </summary>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (_Aborted || _Worker.CancellationPending)
            {
                return;
            }
            try
            {
                int ts = -1;
                if (_Manager.V590)
                {
                    var sr = _Actions.SearchJobExecutionInfos(new SearchCriteria<JobExecutionSearchCriteria>(_Criteria, _Navigator.CurrentPage, _Navigator.PageSize));
                    // The total is read only on page 1. For later pages ts stays -1, and the
                    // navigator keeps the totals from the first page.
                    if (_Navigator.CurrentPage == 1)
                    {
                        ts = sr.TotalSize;
                    }
                    e.Result = sr.Result;
                }
                else
                {
                    var sr = _Actions.SearchJobExecutions(new SearchCriteria<JobExecutionSearchCriteria>(_Criteria, _Navigator.CurrentPage, _Navigator.PageSize));
                    if (_Navigator.CurrentPage == 1)
                    {
                        ts = sr.TotalSize;
                    }
                    e.Result = sr.Result;
                }
                if (ts == -1)
                {
                    return;
                }
                _Navigator.SetInfo(_Navigator.PageSize, ts);
                // If the new total has fewer pages than the current page, for example page 5 with
                // only 3 pages now, paging restarts at page 1.
                if (_Navigator.CurrentPage > _Navigator.TotalPages)
                {
                    _Navigator.CurrentPage = 1;
                }
            }
            catch (Exception x) { e.Result = x; }
        }

        /// <summary>
        /// The pager buttons move the navigator and reload with the existing criteria, keeping the
        /// filters fixed when the search was started.
        /// </summary>
        private void tbFirst_Click(object sender, EventArgs e)
        {
            _Navigator.MoveFirst();
            ExecSearch(false);
        }

        private void tbPrevious_Click(object sender, EventArgs e)
        {
            _Navigator.MovePrevious();
            ExecSearch(false);
        }

        private void tbNext_Click(object sender, EventArgs e)
        {
            _Navigator.MoveNext();
            ExecSearch(false);
        }

        private void tbLast_Click(object sender, EventArgs e)
        {
            _Navigator.MoveLast();
            ExecSearch(false);
        }

        /// <summary>
        /// Runs on the UI thread. A result is loaded only when the search was not aborted or
        /// cancelled and returned data, not an exception. The type of the result picks the
        /// overload. Any other outcome resets the pager.
        /// </summary>
        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!(_Aborted || _Worker.CancellationPending || e.Result == null || e.Result is Exception))
            {
                if (e.Result is JobExecutionInfos)
                {
                    LoadExecutions((JobExecutionInfos)e.Result);
                }
                else
                {
                    LoadExecutions((JobExecutions)e.Result);
                }
                SetPageInfo();
            }
            else
            {
                ResetPageInfo();
            }
            // New categories and jobs are merged in after each search, which has not been aborted,
            // so the combos keep up with new jobs.
            if (!_Aborted)
            {
                SyncJobInfos();
            }
            // The filter panel starts disabled and is enabled here after the first search
            // completes.
            tableLayoutPanel1.Enabled = true;
            base.Title = "History Monitor";
        }

        private void HistoryMonitor_IdeMessage(object sender, IdeMsgEventArgs e)
        {
            if (e.Msg == IdeMsg.PersistenceData)
            {
                _Data = ((MsgEventArgs)e).WParam as StoreData;
            }
        }

        /// <summary>
        /// Saves only filters other than "*": category by text, job, status and priority by their
        /// data, and range by its item data. SetPersistenceData reads the same keys.
        /// </summary>
        protected override object GetPersistenceData()
        {
            StoreData sd = new StoreData();
            if (cmbCategory.SelectedIndex > 0)
            {
                sd.Properties.Add(new PropertyItem("Category", cmbCategory.Text));
            }
            if (cmbJob.SelectedIndex > 0)
            {
                sd.Properties.Add(new PropertyItem("JobId", cmbJob.GetSelData(0)));
            }
            if (cmbStatus.SelectedIndex > 0)
            {
                sd.Properties.Add(new PropertyItem("Status", cmbStatus.GetSelData(0)));
            }
            if (cmbPriority.SelectedIndex > 0)
            {
                sd.Properties.Add(new PropertyItem("Priority", cmbPriority.GetSelData(0)));
            }
            if (cmbRange.SelectedIndex > 0)
            {
                sd.Properties.Add(new PropertyItem("Range", cmbRange.GetSelData((string)null)));
            }
            return sd;
        }

        /// <summary>
        /// Restores the saved filters under _ByCode so no search starts; IdeOnline runs the search
        /// afterwards. Missing keys fall back to index 0, except job, which keeps the selection
        /// LoadData made.
        /// </summary>
        private void SetPersistenceData()
        {
            if (_Data?.Properties == null)
            {
                return;
            }
            _ByCode = true;
            if (_Data.Properties.Contains("Category"))
            {
                cmbCategory.SelectByItem(_Data.Properties.GetValue("Category", true), true);
                // The job list is narrowed to the restored category before the saved job id is
                // selected from it.
                SyncJobs();
            }
            if (_Data.Properties.Contains("JobId"))
            {
                cmbJob.SelectByData(_Data.Properties.GetValueAsInteger("JobId"));
            }
            if (_Data.Properties.Contains("Status"))
            {
                cmbStatus.SelectByData(_Data.Properties.GetValueAsInteger("Status"));
            }
            else if (cmbStatus.Items.Count > 0)
            {
                cmbStatus.SelectedIndex = 0;
            }
            if (_Data.Properties.Contains("Priority"))
            {
                cmbPriority.SelectByData(_Data.Properties.GetValueAsInteger("Priority"));
            }
            else if (cmbPriority.Items.Count > 0)
            {
                cmbPriority.SelectedIndex = 0;
            }
            if (_Data.Properties.Contains("Range"))
            {
                string rn = _Data.Properties.GetValue("Range", true);
                // The range is matched by its data string, ignoring case. If no item matches, the
                // range selection made by LoadData is left unchanged.
                for (int i = 0; i < cmbRange.Items.Count; i += 1)
                {
                    if (string.Compare(((ItemData)cmbRange.Items[i]).Data.ToString(), rn, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        cmbRange.SelectedIndex = i;
                        break;
                    }
                }
            }
            else if (cmbRange.Items.Count > 0)
            {
                cmbRange.SelectedIndex = 0;
            }
            _ByCode = false;
            return;
        }

        /// <summary>
        /// Defines the report columns, whose indices 0 to 11 must match the item order in both
        /// LoadExecutions overloads. The default sort is on column 7, Start. RestoreState runs
        /// after the columns exist, so saved layouts can override these defaults.
        /// </summary>
        private void HistoryMonitor_Load(object sender, EventArgs e)
        {
            base.SuspendLayout();
            SettingsManager.ApplyTheme(this);
            rptMonitor.Icons.AddGlbResImages(new int[] { 1731, 1760, 1516, 1512, 1515, 1700, 1808, 0, 1812, 1810, 1809, 1813 }, ImageSize.Standard);
            rptMonitor.Columns.Add(0, "Id", 25, ReportColumnOption.Visible | ReportColumnOption.Default);
            rptMonitor.Columns.Add(1, "Priority", 1808, string.Empty, ReportColumnOption.AllowDrag | ReportColumnOption.AllowResize);
            rptMonitor.Columns.Add(2, "Status", 75, ReportColumnOption.AllowGroupBy | ReportColumnOption.AllowRemove | ReportColumnOption.AllowResize);
            rptMonitor.Columns.Add(3, "Category", 30, ReportColumnOption.AllowGroupBy | ReportColumnOption.AllowRemove | ReportColumnOption.AllowResize);
            rptMonitor.Columns.Add(4, "Name", 30, ReportColumnOption.AllowRemove | ReportColumnOption.AllowResize | ReportColumnOption.Sortable);
            rptMonitor.Columns.Add(5, "Workflow", 30, ReportColumnOption.AllowGroupBy | ReportColumnOption.AllowRemove | ReportColumnOption.AllowResize);
            rptMonitor.Columns.Add(6, "Scheduled", 25, ReportColumnOption.Sortable);
            rptMonitor.Columns.Add(7, "Start", 25, ReportColumnOption.AllowGroupBy | ReportColumnOption.AllowRemove | ReportColumnOption.AllowResize);
            rptMonitor.Columns.Add(8, "End", 25, ReportColumnOption.AllowGroupBy | ReportColumnOption.AllowRemove | ReportColumnOption.AllowResize);
            rptMonitor.Columns.Add(9, "Server", 100, ReportColumnOption.AllowDrag | ReportColumnOption.AllowResize | ReportColumnOption.Hidden);
            rptMonitor.Columns.Add(10, "Reason", 100, ReportColumnOption.Sortable);
            rptMonitor.Columns.Add(11, "Message", 100, ReportColumnOption.AllowRemove | ReportColumnOption.AllowResize | ReportColumnOption.WordBreak);
            rptMonitor.SortOrder.Add(rptMonitor.Columns[7]);
            SettingsManager.RestoreState(rptMonitor);
            tbFirst.Image = GlobalResources.LoadGlbResImage(954, ImageSize.Small);
            tbPrevious.Image = GlobalResources.LoadGlbResImage(955, ImageSize.Small);
            tbNext.Image = GlobalResources.LoadGlbResImage(959, ImageSize.Small);
            tbLast.Image = GlobalResources.LoadGlbResImage(960, ImageSize.Small);
            base.ResumeLayout();
        }

        /// <summary>
        /// Disposes the designer components container along with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the filter row, pager toolbar and report. The job, priority and range combos
        /// share the status change handler, and the category combo has its own.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(HistoryMonitor));
            this.panel = new Panel();
            this.rptMonitor = new AxXtremeReportControl.AxReportControl();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.cmbStatus = new ComboBox();
            this.cmbJob = new ComboBox();
            this.tsCmdBar = new ToolStrip();
            this.tbLast = new ToolStripButton();
            this.tbNext = new ToolStripButton();
            this.tbPage = new ToolStripLabel();
            this.tbPrevious = new ToolStripButton();
            this.tbFirst = new ToolStripButton();
            this.label3 = new Label();
            this.label2 = new Label();
            this.label1 = new Label();
            this.cmbCategory = new ComboBox();
            this.cmbRange = new ComboBox();
            this.label4 = new Label();
            this.label5 = new Label();
            this.cmbPriority = new ComboBox();
            this.panel.SuspendLayout();
            ((ISupportInitialize)(this.rptMonitor)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tsCmdBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.Controls.Add(this.rptMonitor);
            this.panel.Controls.Add(this.tableLayoutPanel1);
            this.panel.Dock = DockStyle.Fill;
            this.panel.Location = new Point(3, 3);
            this.panel.Name = "panel";
            this.panel.Size = new Size(588, 278);
            this.panel.TabIndex = 0;
            // 
            // rptMonitor
            // 
            this.rptMonitor.Dock = DockStyle.Fill;
            this.rptMonitor.Location = new Point(0, 41);
            this.rptMonitor.Name = "rptMonitor";
            this.rptMonitor.OcxState = ((AxHost.State)(resources.GetObject("rptMonitor.OcxState")));
            this.rptMonitor.Size = new Size(588, 237);
            this.rptMonitor.TabIndex = 0;
            this.rptMonitor.RowDblClick += new AxXtremeReportControl._DReportControlEvents_RowDblClickEventHandler(this.rptMonitor_RowDblClick);
            this.rptMonitor.KeyDownEvent += new AxXtremeReportControl._DReportControlEvents_KeyDownEventHandler(this.rptMonitor_KeyDownEvent);
            this.rptMonitor.KeyUpEvent += new AxXtremeReportControl._DReportControlEvents_KeyUpEventHandler(this.rptMonitor_KeyUpEvent);
            this.rptMonitor.MouseUpEvent += new AxXtremeReportControl._DReportControlEvents_MouseUpEventHandler(this.rptMonitor_MouseUpEvent);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 6;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 49.75609F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50.24391F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 212F));
            this.tableLayoutPanel1.Controls.Add(this.cmbStatus, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.cmbJob, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.tsCmdBar, 5, 1);
            this.tableLayoutPanel1.Controls.Add(this.label3, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cmbCategory, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cmbRange, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.label4, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.label5, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.cmbPriority, 3, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Top;
            this.tableLayoutPanel1.Enabled = false;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 65F));
            this.tableLayoutPanel1.Size = new Size(588, 41);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // cmbStatus
            // 
            this.cmbStatus.Dock = DockStyle.Fill;
            this.cmbStatus.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbStatus.FormattingEnabled = true;
            this.cmbStatus.Location = new Point(58, 17);
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.Size = new Size(94, 21);
            this.cmbStatus.Sorted = true;
            this.cmbStatus.TabIndex = 5;
            this.cmbStatus.SelectedIndexChanged += new EventHandler(this.cmbStatus_SelectedIndexChanged);
            // 
            // cmbJob
            // 
            this.cmbJob.Dock = DockStyle.Fill;
            this.cmbJob.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbJob.FormattingEnabled = true;
            this.cmbJob.Location = new Point(30, 17);
            this.cmbJob.Name = "cmbJob";
            this.cmbJob.Size = new Size(22, 21);
            this.cmbJob.Sorted = true;
            this.cmbJob.TabIndex = 3;
            this.cmbJob.SelectedIndexChanged += new EventHandler(this.cmbStatus_SelectedIndexChanged);
            // 
            // tsCmdBar
            // 
            this.tsCmdBar.BackColor = Color.Transparent;
            this.tsCmdBar.Dock = DockStyle.Fill;
            this.tsCmdBar.GripStyle = ToolStripGripStyle.Hidden;
            this.tsCmdBar.Items.AddRange(new ToolStripItem[] {
                this.tbLast,
                this.tbNext,
                this.tbPage,
                this.tbPrevious,
                this.tbFirst});
            this.tsCmdBar.Location = new Point(378, 14);
            this.tsCmdBar.Margin = new Padding(3, 0, 0, 0);
            this.tsCmdBar.Name = "tsCmdBar";
            this.tsCmdBar.Size = new Size(210, 27);
            this.tsCmdBar.TabIndex = 10;
            this.tsCmdBar.Text = "Standard";
            // 
            // tbLast
            // 
            this.tbLast.Alignment = ToolStripItemAlignment.Right;
            this.tbLast.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tbLast.Enabled = false;
            this.tbLast.Image = ((Image)(resources.GetObject("tbLast.Image")));
            this.tbLast.ImageTransparentColor = Color.Magenta;
            this.tbLast.Name = "tbLast";
            this.tbLast.Size = new Size(23, 24);
            this.tbLast.Text = "Last";
            this.tbLast.Click += new EventHandler(this.tbLast_Click);
            // 
            // tbNext
            // 
            this.tbNext.Alignment = ToolStripItemAlignment.Right;
            this.tbNext.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tbNext.Enabled = false;
            this.tbNext.Image = ((Image)(resources.GetObject("tbNext.Image")));
            this.tbNext.ImageTransparentColor = Color.Magenta;
            this.tbNext.Name = "tbNext";
            this.tbNext.Size = new Size(23, 24);
            this.tbNext.Text = "Next";
            this.tbNext.Click += new EventHandler(this.tbNext_Click);
            // 
            // tbPage
            // 
            this.tbPage.Alignment = ToolStripItemAlignment.Right;
            this.tbPage.Enabled = false;
            this.tbPage.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tbPage.Name = "tbPage";
            this.tbPage.Size = new Size(64, 24);
            this.tbPage.Text = "Page 0 of 0";
            // 
            // tbPrevious
            // 
            this.tbPrevious.Alignment = ToolStripItemAlignment.Right;
            this.tbPrevious.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tbPrevious.Enabled = false;
            this.tbPrevious.Image = ((Image)(resources.GetObject("tbPrevious.Image")));
            this.tbPrevious.ImageTransparentColor = Color.Magenta;
            this.tbPrevious.Name = "tbPrevious";
            this.tbPrevious.Size = new Size(23, 24);
            this.tbPrevious.Text = "Previous";
            this.tbPrevious.Click += new EventHandler(this.tbPrevious_Click);
            // 
            // tbFirst
            // 
            this.tbFirst.Alignment = ToolStripItemAlignment.Right;
            this.tbFirst.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tbFirst.Enabled = false;
            this.tbFirst.Image = ((Image)(resources.GetObject("tbFirst.Image")));
            this.tbFirst.ImageTransparentColor = Color.Magenta;
            this.tbFirst.Name = "tbFirst";
            this.tbFirst.Size = new Size(23, 24);
            this.tbFirst.Text = "First";
            this.tbFirst.Click += new EventHandler(this.tbFirst_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.Transparent;
            this.label3.Dock = DockStyle.Fill;
            this.label3.Location = new Point(58, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(94, 14);
            this.label3.TabIndex = 4;
            this.label3.Text = "Status";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.Transparent;
            this.label2.Dock = DockStyle.Fill;
            this.label2.Location = new Point(30, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(22, 14);
            this.label2.TabIndex = 2;
            this.label2.Text = "Name";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Dock = DockStyle.Fill;
            this.label1.Location = new Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(21, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "Category";
            // 
            // cmbCategory
            // 
            this.cmbCategory.Dock = DockStyle.Fill;
            this.cmbCategory.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCategory.FormattingEnabled = true;
            this.cmbCategory.Location = new Point(3, 17);
            this.cmbCategory.Name = "cmbCategory";
            this.cmbCategory.Size = new Size(21, 21);
            this.cmbCategory.Sorted = true;
            this.cmbCategory.TabIndex = 1;
            this.cmbCategory.SelectedIndexChanged += new EventHandler(this.cmbCategory_SelectedIndexChanged);
            // 
            // cmbRange
            // 
            this.cmbRange.Dock = DockStyle.Fill;
            this.cmbRange.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbRange.FormattingEnabled = true;
            this.cmbRange.Location = new Point(258, 17);
            this.cmbRange.Name = "cmbRange";
            this.cmbRange.Size = new Size(114, 21);
            this.cmbRange.TabIndex = 9;
            this.cmbRange.SelectedIndexChanged += new EventHandler(this.cmbStatus_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = Color.Transparent;
            this.label4.Dock = DockStyle.Fill;
            this.label4.Location = new Point(258, 0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(114, 14);
            this.label4.TabIndex = 8;
            this.label4.Text = "Range";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Dock = DockStyle.Fill;
            this.label5.Location = new Point(158, 0);
            this.label5.Name = "label5";
            this.label5.Size = new Size(94, 14);
            this.label5.TabIndex = 6;
            this.label5.Text = "Priority";
            // 
            // cmbPriority
            // 
            this.cmbPriority.Dock = DockStyle.Fill;
            this.cmbPriority.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPriority.FormattingEnabled = true;
            this.cmbPriority.Location = new Point(158, 17);
            this.cmbPriority.Name = "cmbPriority";
            this.cmbPriority.Size = new Size(94, 21);
            this.cmbPriority.TabIndex = 7;
            this.cmbPriority.SelectedIndexChanged += new EventHandler(this.cmbStatus_SelectedIndexChanged);
            // 
            // HistoryMonitor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.Controls.Add(this.panel);
            this.Name = "HistoryMonitor";
            this.Size = new Size(594, 284);
            this.IdeConfigure += new IdeEventHandler(this.HistoryMonitor_IdeConfigure);
            this.IdeOnline += new EventHandler(this.HistoryMonitor_IdeOnline);
            this.IdeOffline += new EventHandler(this.HistoryMonitor_IdeOffline);
            this.IdeClosing += new EventHandler(this.HistoryMonitor_IdeClosing);
            this.IdeTimer += new EventHandler(this.HistoryMonitor_IdeTimer);
            this.IdeMessage += new IdeMsgEventHandler(this.HistoryMonitor_IdeMessage);
            this.Load += new EventHandler(this.HistoryMonitor_Load);
            this.panel.ResumeLayout(false);
            ((ISupportInitialize)(this.rptMonitor)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tsCmdBar.ResumeLayout(false);
            this.tsCmdBar.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
