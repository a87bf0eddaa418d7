/*
 * Lists job executions in a paged, filterable report and, for the selected execution, draws its
 * workflow diagram with the path the run took, plus a details grid of its log, steps and
 * arguments. The constructor picks one of three modes: all jobs, one job (_Job), or a single
 * execution (_Execution), which leaves out the list, filters and paging controls. Filter changes
 * and refreshes build a JobExecutionSearchCriteria in ExecSearch, which either fetches one page
 * synchronously or walks a page range on _SearchWorker, one page per run. Selecting one row starts
 * a 300 ms delay timer that loads the full execution on _ExecutionWorker, parses its XML log and
 * hands it to InitializeDiagram, which colors nodes and links and maps nodes to step records.
 * _ExecNavigator stacks workflow/execution pairs so Level In and Level Up can move between a
 * workflow and its sub-workflows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using XtremeCommandBars;
using XtremeDockingPane;
using XtremeReportControl;
using MindFusion.Diagramming;
using MindFusion.Drawing;
using Pen = MindFusion.Drawing.Pen;

namespace ObteTo.Gdm.Workflow
{
    using API;
    using Base;
    using Core;
    using Data;
    using Dialogs;
    using JbpmXml.Gdmx;
    using Resources;
    using Security;
    using Settings;
    using Steps;
    using Ixbetia.WinACL;
    using Ixbetia.WinAGL;
    using JobPriority = ObteTo.Gdm.API.JobPriority;
    using Timer = System.Windows.Forms.Timer;

    /// <summary>
    /// Provides support to list executions.
    /// </summary>
    /// <seealso cref="System.Windows.Forms.Form" />
    internal partial class frmExecutions : Form
    {
        /// <summary>
        /// The category filter name
        /// </summary>
        private const String CATEGORY_FILTER_NAME = "Category";

        /// <summary>
        /// The name filter name
        /// </summary>
        private const String NAME_FILTER_NAME = "Name";

        /// <summary>
        /// The status filter name
        /// </summary>
        private const String STATUS_FILTER_NAME = "Status";

        /// <summary>
        /// The priority filter name
        /// </summary>
        private const String PRIORITY_FILTER_NAME = "Priority";

        /// <summary>
        /// The range filter name
        /// </summary>
        private const String RANGE_FILTER_NAME = "Range";

        /// <summary>
        /// The manager
        /// </summary>
        private readonly WorkflowManager _Manager;

        /// <summary>
        /// The execution
        /// </summary>
        private readonly JobExecution _Execution;

        /// <summary>
        /// The job
        /// </summary>
        private readonly JobInfo _Job;

        /// <summary>
        /// The menu flags
        /// </summary>
        private MenuCmdFlag _MenuFlags;

        /// <summary>
        /// The selected execution step
        /// </summary>
        private ExecutionTypeStep _SelExecutionStep;

        /// <summary>
        /// The search criteria
        /// </summary>
        private JobExecutionSearchCriteria _Criteria;

        /// <summary>
        /// The active workflow
        /// </summary>
        private Workflow _ActiveWorkflow;

        /// <summary>
        /// The navigator
        /// </summary>
        private readonly List<KeyValuePair<Workflow, ExecutionType>> _ExecNavigator = new List<KeyValuePair<Workflow, ExecutionType>>();

        /// <summary>
        /// The active execution
        /// </summary>
        private ExecutionType _ActiveExecution;

        /// <summary>
        /// The search worker
        /// </summary>
        private BackgroundWorker _SearchWorker;

        /// <summary>
        /// The execution worker
        /// </summary>
        private BackgroundWorker _ExecutionWorker;

        /// <summary>
        /// The delay timer
        /// </summary>
        private Timer _DelayTimer;

        /// <summary>
        /// The selected node
        /// </summary>
        private DiagramNode _SelNode;

        /// <summary>
        /// The selected step
        /// </summary>
        private AbstractStep _SelStep;

        /// <summary>
        /// The workflow step
        /// </summary>
        private WorkflowStep _Workflow;

        /// <summary>
        /// The step factory
        /// </summary>
        private StepFactory _StepFactory;

        /// <summary>
        /// The selected execution
        /// </summary>
        private JobExecution _SelExecution;

        /// <summary>
        /// The execution steps
        /// </summary>
        private readonly Dictionary<DiagramNode, ExecutionTypeStep> _ExecutionSteps = new Dictionary<DiagramNode, ExecutionTypeStep>();

        /// <summary>
        /// The command filter exp
        /// </summary>
        private CommandBarEdit _CmdFilterExp;

        /// <summary>
        /// The command fetch PTR
        /// </summary>
        private CommandBarEdit _CmdFetchPtr;

        /// <summary>
        /// The command fetch LBL
        /// </summary>
        private CommandBarControl _CmdFetchLbl;

        /// <summary>
        /// The command popup
        /// </summary>
        private CommandBar _CmdPopup;

        /// <summary>
        /// The navigator
        /// </summary>
        private SearchResultNavigator _Navigator = new SearchResultNavigator(GlobalSettings.DefaultPageSize) { CurrentPage = 1 };

        /// <summary>
        /// The sort order
        /// </summary>
        private SortColumns _SortOrder;

        /// <summary>
        /// The selected item id
        /// </summary>
        private Int32 _SelItemId;

        /// <summary>
        /// The page
        /// </summary>
        private Int32 _Page;

        /// <summary>
        /// The execution page
        /// </summary>
        private Int32 _ExecPage;

        /// <summary>
        /// The border color
        /// </summary>
        private Color _BorderClr = SystemColors.InactiveBorder;

        /// <summary>
        /// Indicates whether is aborted
        /// </summary>
        private Boolean _Aborted;

        /// <summary>
        /// Indicates whether is busy
        /// </summary>
        private Boolean _IsBusy;

        /// <summary>
        /// Indicates whether is by code
        /// </summary>
        private Boolean _ByCode;

        /// <summary>
        /// Initializes a new instance of the <see cref="frmExecutions" /> class.
        /// </summary>
        /// <param name="manager">The manager.</param>
        public frmExecutions(WorkflowManager manager) {
            // InitializeComponent must run first so the designer controls exist before anything
            // else touches them; _Manager is only read later, from Load and the event handlers.
            InitializeComponent();
            _Manager = manager;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="frmExecutions" /> class using an execution.
        /// </summary>
        /// <param name="manager">The manager.</param>
        /// <param name="execution">The execution.</param>
        public frmExecutions(WorkflowManager manager, JobExecution execution)
            : this(manager) {
            // A non-null _Execution puts the form in single-execution mode: Load builds no list,
            // filter or paging controls and closes the list pane, and Shown draws this execution
            // directly instead of searching.
            _Execution = execution;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="frmExecutions" /> class using a job.
        /// </summary>
        /// <param name="manager">The manager.</param>
        /// <param name="job">The job.</param>
        public frmExecutions(WorkflowManager manager, JobInfo job)
            : this(manager) {
            // A non-null _Job scopes the list to this job: LoadFilters leaves out the Category and
            // Name filters, and ExecSearch puts this job's category and id into the criteria
            // instead of the filter values.
            _Job = job;
        }

        /// <summary>
        /// Gets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public Int32 Id {
            // Returns the job id in job mode, otherwise the execution id, otherwise 0 for the
            // all-jobs form; a form opened for job 12 reports 12 whatever row is selected.
            get { return _Job?.Id ?? _Execution?.Id ?? 0; }
        }

        /// <summary>
        /// Runs job.
        /// </summary>
        private void RunJob() {
            // Reads the JobExecutionInfo tagged on the selected row. The Run command is enabled
            // through _MenuFlags, which sets JobExecutable only when exactly one selected row is
            // not running.
            var exec = rptExecutions.GetSelItem<JobExecutionInfo>();
            // The job is looked up by name in the manager's cached job list; on a miss the cache
            // is reloaded once before the job is treated as gone and a warning is shown.
            var job = _Manager.Jobs.Find(exec.JobName);
            if (job == null) {
                _Manager.ResetJobs();
                job = _Manager.Jobs.Find(exec.JobName);
                if (job == null) {
                    TaskDialog.Show(ResModule.LoadResString(146, exec.JobName), TaskDialogIcon.Warning);
                    return; // workflow no longer exists
                }
            }

            // Execute permission is checked against the job's URI before anything runs; a disabled
            // job may still run when _Manager.V512 is set, otherwise the user only gets a message.
            if (_Manager.PolicyControl.CanExecute(job.Uri)) {
                if (_Manager.V512 || job.IsDisabled == false) {
                    try {
                        using (new WaitCursor()) {
                            // The job is fetched fresh from the API and passed to the run dialog;
                            // a false result ends the command here without the confirmation
                            // message.
                            if (_Manager.ShowRunJob(_Manager.WorkflowAPI.GetJob(job.Id), this) == false) {
                                return;
                            }
                            // The wait cursor is reset before the confirmation dialog opens so the
                            // message is not shown under a busy cursor.
                            WaitCursor.Reset();
                            TaskDialog.Show("Workflow Explorer", ResModule.LoadResString(130));
                        }
                    }
                    catch (Exception ex) {
                        // Any failure while fetching or starting the job is reported as a warning
                        // instead of leaving the command handler as an exception.
                        TaskDialog.Show(ResModule.LoadResString(111), ex, TaskDialogIcon.Warning);
                    }
                }
                else {
                    TaskDialog.Show(ResModule.LoadResString(128));
                    return;
                }
            }
            else {
                ErrorDialog.Show(GenericError.AccessDenied);
            }
        }

        /// <summary>
        /// Stop jobs.
        /// </summary>
        private void StopJobs() {
            // Only selected rows whose state is Running, Waiting or Ready are collected; others
            // are skipped without notice. Selecting one Running and one Completed row, for
            // example, aborts just the running one.
            var selinfo = new JobExecutionInfos(
                rptExecutions.SelectedRows.Cast<ReportRow>().Select(rw => (JobExecutionInfo) rw.Record.Tag)
               .Where(p => p.State == ExecutionState.Running || p.State == ExecutionState.Waiting || p.State == ExecutionState.Ready)
                );
            // Execute permission is checked for the set of job URIs built from the collected rows'
            // job names; when it is refused nothing is aborted and an error is shown.
            if (_Manager.PolicyControl.CanExecute(selinfo.Select(p => UriBase.GetUri("job", p.JobName)))) {
                using (new WaitCursor())
                    _Manager.WorkflowAPI.AbortJobExecutions(selinfo.GetIds());

                // The list is searched again with the current criteria and page only when the API
                // reports no exception from the abort, so the new states appear.
                if (_Manager.WorkflowAPI.HasException == false) {
                    ExecSearch(false);
                }
            }
            else {
                ErrorDialog.Show(GenericError.ExecuteDenied);
            }
        }

        /// <summary>
        /// Refreshes data.
        /// </summary>
        private void RefreshData() {
            // _IsBusy keeps a second refresh, such as another F5 press, from starting while the
            // first one is still running.
            if (_IsBusy) return;
            _IsBusy = true;
            using (new WaitCursor()) {
                // In the all-jobs view, holding Ctrl while refreshing reloads the job cache and
                // rebuilds the filter values; otherwise the filters are only built when the view
                // has no columns yet, on the first refresh.
                if (_Job == null && GdmGlobals.IsCtrlPressed) {
                    _Manager.ResetJobs();
                    LoadFilters();
                }
                else if (FiltersView1.HasColumns == false) {
                    LoadFilters();
                }

                // A refresh always starts a new search, rebuilding criteria from the current
                // filter selection and going back to page 1.
                ExecSearch(true);
            }
            _IsBusy = false;
        }

        /// <summary>
        /// Loads filters.
        /// </summary>
        private void LoadFilters() {
            // A job-scoped form builds its filters once and keeps them; the all-jobs form rebuilds
            // them on each call so categories and names of new jobs appear.
            if (_Job != null && FiltersView1.HasColumns) return;
            var rFilters = new NodeItems();
            // Category and Name choices come from the distinct values in the manager's job list
            // and are only offered when the form is not tied to one job.
            if (_Job == null)
                rFilters.AddRange(new[] {
                new NodeItem(CATEGORY_FILTER_NAME) { Value = CATEGORY_FILTER_NAME, ChildItems = new NodeItems(_Manager.Jobs.QuickList(p => p.Category).Select(sv => new NodeItem(sv))) },
                new NodeItem(NAME_FILTER_NAME) { Value = NAME_FILTER_NAME, ChildItems = new NodeItems(_Manager.Jobs.QuickList(p => p.Name).Select(sv => new NodeItem(sv))) }
                });
            // Status and Priority offer fixed value lists and Range is a range-typed filter; the
            // filter names double as the keys ExecSearch reads back with GetValue.
            rFilters.AddRange(new[] {
                new NodeItem(STATUS_FILTER_NAME) { Value = STATUS_FILTER_NAME, ChildItems = new NodeItems(new[] { new NodeItem("Completed"), new NodeItem("Failed"),
                    new NodeItem("Running"), new NodeItem("Ready"), new NodeItem("Cancelled"), new NodeItem("Warning"),
                    new NodeItem("Aborted"), new NodeItem("Waiting") })},
                new NodeItem(PRIORITY_FILTER_NAME) { Value = PRIORITY_FILTER_NAME, ChildItems = new NodeItems(new[] { new NodeItem(JobPriority.Lowest.ToString()), new NodeItem(JobPriority.Low.ToString()),
                    new NodeItem(JobPriority.Normal.ToString()), new NodeItem(JobPriority.High.ToString()), new NodeItem(JobPriority.Highest.ToString()) }) },
                new NodeItem(RANGE_FILTER_NAME, BaseType.Range) { Value = RANGE_FILTER_NAME }
            });
            try {
                // The current selection is captured before the filters are cleared so it can be
                // put back on the rebuilt filters.
                var curSel = FiltersView1.GetSelection();
                // _ByCode stays true while the view is rebuilt so FiltersView1_SelectionChanged
                // does not start a search for each change made here.
                _ByCode = true; // Adding View.Filters...
                FiltersView1.ClearFilters();
                FiltersView1.ShowFilters(new System.Data.DataTable(), rFilters);
                FiltersView1.SelectFilters(curSel);
                FiltersView1.RecalcLayout();
                _ByCode = false; // Adding View.Filters...
            }
            catch (Exception ex) {
                TaskDialog.Show(ex, TaskDialogIcon.Warning);
            }
        }

        /// <summary>
        /// Starts the delay timer.
        /// </summary>
        private void StartDelayTimer() {
            // Stopping first replaces any pending timer, so quick selection changes keep pushing
            // the load back; only a row still selected 300 ms after the last change is loaded.
            StopDelayTimer();
            _DelayTimer = new Timer { Interval = 300 };
            _DelayTimer.Tick += DelayTimer_Tick;
            _DelayTimer.Start();
        }

        /// <summary>
        /// Stops the delay timer.
        /// </summary>
        private void StopDelayTimer() {
            // Returns at once when no timer is pending, so callers can stop the timer without
            // checking first.
            if (_DelayTimer == null) return;
            // The handler is detached and the reference dropped, so StartDelayTimer always creates
            // a new timer rather than reusing this one.
            _DelayTimer.Tick -= DelayTimer_Tick;
            _DelayTimer.Stop();
            _DelayTimer = null;
        }

        /// <summary>
        /// Handles the <see cref="Timer.Tick"/> event of the <see cref="_DelayTimer"/> control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void DelayTimer_Tick(object sender, EventArgs e) {
            // The timer is one-shot: it stops itself, then loads the execution of the row selected
            // at tick time, not at the time the selection changed.
            StopDelayTimer();
            ShowExecution(rptExecutions.GetSelId());
        }

        /// <summary>
        /// Resets the filter.
        /// </summary>
        private void ResetFilter() {
            // Clears the text filter box, hides its reset arrow and removes the text filter from
            // the report.
            _CmdFilterExp.Text = String.Empty;
            _CmdFilterExp.BuddyButtonId = 0;
            rptExecutions.FilterText = String.Empty;
        }

        /// <summary>
        /// Aborts this instance.
        /// </summary>
        private void Abort() {
            // Setting _Aborted makes the record loops in ShowExecutions stop and keeps the range
            // loop from fetching further pages; DoEvents lets pending worker completions and
            // paints run before the handler returns.
            _Aborted = true;
            CancelSearchWorker();
            Application.DoEvents();
        }

        /// <summary>
        /// Executes the search.
        /// </summary>
        /// <param name="isNew">if set to <c>true</c> [is new].</param>
        private void ExecSearch(Boolean isNew) {
            // Runs a search: any running range search is cancelled, the list and diagram are
            // cleared, and then either fresh criteria are built from the filters (isNew) or the
            // existing criteria are reused for paging and re-sorting.
            using (var wait = new WaitCursor()) {
                if (_SearchWorker != null) {
                    CancelSearchWorker();
                }
                ClearSearchResults();
                ClearExecutionView();
                // _Aborted is cleared after the cancel above so the new search is not stopped by
                // the previous one's abort flag.
                _Aborted = false; _IsBusy = true;

                if (isNew) {
                    // For a new search the paging state starts over and the sort order is created
                    // on first use from the applicable defaults.
                    ResetSearchNavigator();
                    if (_SortOrder == null) _SortOrder = new SortColumns(JobExecutionSearchCriteria.GetApplicableSortOrder());
                    // A fresh navigator at the default page size replaces the old one, so a page
                    // or range chosen for the previous criteria does not carry over.
                    _Navigator = new SearchResultNavigator(GlobalSettings.DefaultPageSize) { CurrentPage = 1 };

                    var fSelVal = FiltersView1.GetSelection();
                    // Criteria come from the filter selection, but a job-scoped form forces its
                    // own category and id. A Name filter is resolved to a job id through the job
                    // cache, and an unknown or empty name gives 0. Priority is NotSet when no
                    // priority filter is selected, and only enabled sort columns are sent.
                    _Criteria = new JobExecutionSearchCriteria() {
                        SortOrder = new SortColumns(_SortOrder.Where(p => p.Enabled)),
                        JobCategory = _Job?.Category ?? fSelVal.GetValue(CATEGORY_FILTER_NAME),
                        JobId = _Job?.Id ?? _Manager.Jobs.Find(fSelVal.GetValue(NAME_FILTER_NAME))?.Id ?? 0,
                        JobState = fSelVal.GetValue(STATUS_FILTER_NAME),
                        Priority = fSelVal.Contains(PRIORITY_FILTER_NAME) ? Enum<JobPriority>.Parse(fSelVal.GetValue(PRIORITY_FILTER_NAME)) : JobPriority.NotSet
                    };
                    // A Range filter is turned into a preset and, when the preset carries a range
                    // expression, into CreatedFrom and CreatedTo dates; a preset with an empty
                    // range leaves both dates unset.
                    if (fSelVal.Contains(RANGE_FILTER_NAME)) {
                        var rangeKey = RangePreset.GetRangePreset(fSelVal.GetValue(RANGE_FILTER_NAME));
                        if (String.IsNullOrEmpty(rangeKey.Range) == false) {
                            var dateRange = new RangeUri(rangeKey.Range, RangeKind.Series);
                            _Criteria.CreatedFrom = dateRange.FromDate;
                            _Criteria.CreatedTo = dateRange.ToDate;
                        }
                    }
                }

                // A page range is loaded page by page in the background. _Page starts one before
                // FromPage because ExecSearchRange increments before each fetch; for FromPage 3 it
                // starts at 2 and the first fetch is page 3. _ExecPage starts at 0 until a page
                // arrives.
                if (_Navigator.IsRange) {
                    _Page = _Navigator.FromPage - 1;
                    _ExecPage = 0;
                    _SearchWorker = new BackgroundWorker { WorkerSupportsCancellation = true };
                    _SearchWorker.DoWork += SearchWorker_DoWork;
                    _SearchWorker.RunWorkerCompleted += SearchWorker_RunWorkerCompleted;
                    ExecSearchRange();
                }
                else {
                    // A single page is fetched synchronously on the UI thread inside the wait
                    // cursor, with the navigator timing the call.
                    _Navigator.StartTimer();
                    // With V590 set, the JobExecutionInfos search is used; otherwise full
                    // JobExecutions are fetched and shown through the other ShowExecutions
                    // overload.
                    if (_Manager.V590) {
                        var criteria = new SearchCriteria<JobExecutionSearchCriteria>(_Criteria, _Navigator.CurrentPage, _Navigator.PageSize);
                        var result = _Manager.WorkflowAPI.SearchJobExecutionInfos(criteria);
                        // The total size is only taken from the first page's result. Since this
                        // runs only when CurrentPage is 1, the check below can only fire when
                        // TotalPages is below 1, such as for an empty result, and keeps the page
                        // at 1.
                        if (_Navigator.CurrentPage == 1) {
                            _Navigator.SetInfo(_Navigator.PageSize, result.TotalSize);
                            if (_Navigator.CurrentPage > _Navigator.TotalPages)
                                _Navigator.CurrentPage = 1;
                        }
                        _Navigator.StopTimer();
                        ShowExecutions(result.Result);
                    }
                    else {
                        var criteria = new SearchCriteria<JobExecutionSearchCriteria>(_Criteria, _Navigator.CurrentPage, _Navigator.PageSize);
                        var result = _Manager.WorkflowAPI.SearchJobExecutions(criteria);
                        if (_Navigator.CurrentPage == 1) {
                            _Navigator.SetInfo(_Navigator.PageSize, result.TotalSize);
                            if (_Navigator.CurrentPage > _Navigator.TotalPages)
                                _Navigator.CurrentPage = 1;
                        }
                        _Navigator.StopTimer();
                        ShowExecutions(result.Result);
                    }
                    // _IsBusy is cleared here only on the single-page path; on the range path
                    // CancelSearchWorker clears it when the loop ends.
                    _IsBusy = false;
                }
            }
        }

        /// <summary>
        /// Executes the search in range.
        /// </summary>
        private void ExecSearchRange() {
            // Continues the range loop: fetch the next page while not cancelled, not aborted and
            // not past ToPage. For FromPage 2 and ToPage 4, pages 2, 3 and 4 are fetched, and the
            // next call, with _Page at 4, ends the loop through CancelSearchWorker.
            if (_SearchWorker.CancellationPending == false && _Aborted == false && (_Page + 1) <= _Navigator.ToPage) {
                _Page++;
                _SearchWorker.RunWorkerAsync();
            }
            else
                CancelSearchWorker();
        }

        /// <summary>
        /// Handles the <see cref="BackgroundWorker.DoWork"/> event of the <see cref="_SearchWorker"/> control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DoWorkEventArgs" /> instance containing the event data.</param>
        private void SearchWorker_DoWork(Object sender, DoWorkEventArgs e) {
            // Runs on a worker thread, so it only reads the criteria and page fields and returns
            // its page through e.Result; all UI work happens in RunWorkerCompleted.
            if (_Aborted || _SearchWorker.CancellationPending) return;

            _Navigator.StartTimer();
            if (_Manager.V590) {
                var criteria = new SearchCriteria<JobExecutionSearchCriteria>(_Criteria, _Page, _Navigator.PageSize);
                e.Result = _Manager.WorkflowAPI.SearchJobExecutionInfos(criteria).Result;
                _Navigator.StopTimer();
                // _ExecPage records the last page actually fetched, which CancelSearchWorker uses
                // to cut ToPage back when the loop stops early.
                _ExecPage = _Page;
            }
            else {
                var criteria = new SearchCriteria<JobExecutionSearchCriteria>(_Criteria, _Page, _Navigator.PageSize);
                e.Result = _Manager.WorkflowAPI.SearchJobExecutions(criteria).Result;
                _Navigator.StopTimer();
                _ExecPage = _Page;
            }
        }

        /// <summary>
        /// Handles the <see cref="BackgroundWorker.RunWorkerCompleted"/> event of the <see cref="_SearchWorker"/> control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RunWorkerCompletedEventArgs" /> instance containing the event data.</param>
        private void SearchWorker_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e) {
            // A failed page fetch is reported and ends the range loop, keeping the pages already
            // listed.
            if (e.Error != null) {
                TaskDialog.Show(e.Error, TaskDialogIcon.Warning);
                CancelSearchWorker();
                return;
            }
            // The result type tells which search ran: JobExecutionInfos from the V590 search,
            // JobExecutions otherwise.
            if (e.Result is JobExecutionInfos) {
                ShowExecutions(e.Result as JobExecutionInfos);
            }
            else {
                ShowExecutions(e.Result as JobExecutions);
            }
            // Each completion starts the next page, so pages are fetched one at a time, in order,
            // and appended to the list.
            if (_SearchWorker.CancellationPending == false && _Aborted == false) ExecSearchRange();
            else
                CancelSearchWorker();
        }

        /// <summary>
        /// Cancels the search worker.
        /// </summary>
        private void CancelSearchWorker() {
            // In single-execution mode there is no search state or paging control to update, so
            // nothing is done.
            if (_Execution != null) return;
            // While busy, the loop is flagged as aborted and the worker asked to cancel; its
            // handlers are then detached and it is disposed, so a late completion from it no
            // longer reaches this form.
            if (_IsBusy) {
                _Aborted = true;
                _SearchWorker?.CancelAsync();
            }
            if (_SearchWorker != null) {
                _SearchWorker.DoWork -= SearchWorker_DoWork;
                _SearchWorker.RunWorkerCompleted -= SearchWorker_RunWorkerCompleted;
                _SearchWorker.Dispose();
                _SearchWorker = null;
            }
            // When the loop stopped before ToPage, ToPage is cut back to the last fetched page so
            // the navigator text matches what is listed; aborting a 2 to 6 range after page 4
            // leaves ToPage at 4.
            if (_ExecPage < _Navigator.ToPage) _Navigator.ToPage = _ExecPage;
            _IsBusy = false;
            SetSearchNavigator();
        }

        /// <summary>
        /// Clears the search results.
        /// </summary>
        private void ClearSearchResults() {
            // Empties the list and repopulates so the report redraws empty, clears the text filter
            // and the diagram, and drops the Run and Stop flags because no row is selected any
            // more.
            rptExecutions.Records.DeleteAll();
            rptExecutions.Populate();
            ResetFilter();
            ClearExecutionView();
            _MenuFlags = 0;
        }

        /// <summary>
        /// Resets the search navigator.
        /// </summary>
        private void ResetSearchNavigator() {
            // Resets paging state and shows the page box as 0 of 0 before a new search returns
            // anything.
            _Navigator.Reset();
            _CmdFetchLbl.Caption = " of 0";
            _CmdFetchPtr.Text = "0";
            _CmdFetchPtr.BuddyButtonId = 0;
            cbMain.InfoText = String.Empty;
        }

        /// <summary>
        /// Sets the search navigator.
        /// </summary>
        private void SetSearchNavigator() {
            // Header info text, page count label and page box are refreshed from the navigator and
            // the number of rows now listed.
            cbMain.InfoText = _Navigator.GetResultsText(rptExecutions.Records.Count);
            _CmdFetchLbl.Caption = " of " + _Navigator.TotalPages.ToString();
            _CmdFetchPtr.Text = _Navigator.PageText;
        }

        /// <summary>
        /// Shows the executions.
        /// </summary>
        /// <param name="executions">The executions.</param>
        private void ShowExecutions(JobExecutionInfos executions) {
            // Each record gets twelve items in the order of the columns added in Load, Id to
            // Message; the record's Tag keeps the source object, which Run, Stop and selection
            // handling read back.
            foreach (JobExecutionInfo exec in executions) {
                if (_Aborted) break;
                var recExe = rptExecutions.Records.Add();
                recExe.AddItem(exec.Id.ToString());
                // The Priority column's item has empty text and shows the priority through
                // SetPriority.
                recExe.AddItem(String.Empty).SetPriority(exec.Priority);
                var recOper = recExe.AddItem(exec.State.ToString());
                recOper.Icon = exec.State.SetIcon();
                recExe.AddItem(Strings.Trim(exec.JobCategory));
                recExe.AddItem(Strings.Trim(exec.JobName));
                recExe.AddItem(Strings.Trim(exec.WorkflowName));
                recExe.AddItem(exec.Created, GlobalSettings.ShortDateTimeFormat, null, null);
                recExe.AddItem(exec.Start, GlobalSettings.ShortDateTimeFormat, null, null);
                recExe.AddItem(exec.End, GlobalSettings.ShortDateTimeFormat, null, null);
                // The Server column is left empty when the HideServerUrls group policy is set.
                recExe.AddItem(GroupPolicies.HideServerUrls ? String.Empty : Strings.Trim(exec.ServerUrl));
                recExe.AddItem(Strings.Trim(exec.Reason));
                recExe.AddItem(Strings.Trim(exec.Message));
                recExe.Tag = exec;
            }
            // Populate runs once after all records are added, which also covers a loop cut short
            // by Abort.
            rptExecutions.Populate();
            SetSearchNavigator();
        }

        /// <summary>
        /// Shows the executions.
        /// </summary>
        /// <param name="executions">The executions.</param>
        private void ShowExecutions(JobExecutions executions) {
            // Executions without a job are skipped because every column after the state is read
            // from exec.Job; a missing workflow only yields an empty workflow name.
            foreach (var exec in executions.Where(jx => jx.HasJob)) {
                if (_Aborted) break;
                var recExe = rptExecutions.Records.Add();
                recExe.AddItem(exec.Id.ToString());
                recExe.AddItem(String.Empty).SetPriority(exec.Job.Priority);
                var recOper = recExe.AddItem(exec.State.ToString());
                recOper.Icon = exec.State.SetIcon();
                recExe.AddItem(Strings.Trim(exec.Job.Category));
                recExe.AddItem(Strings.Trim(exec.Job.Name));
                recExe.AddItem(Strings.Trim(exec.Job.Workflow?.Name));
                recExe.AddItem(exec.Created, GlobalSettings.ShortDateTimeFormat, null, null);
                recExe.AddItem(exec.Start, GlobalSettings.ShortDateTimeFormat, null, null);
                recExe.AddItem(exec.End, GlobalSettings.ShortDateTimeFormat, null, null);
                recExe.AddItem(GroupPolicies.HideServerUrls ? String.Empty : Strings.Trim(exec.ServerUrl));
                recExe.AddItem(Strings.Trim(exec.Reason));
                recExe.AddItem(Strings.Trim(exec.Message));
                recExe.Tag = exec;
            }
            rptExecutions.Populate();
            SetSearchNavigator();
        }

        /// <summary>
        /// Cancels the execution worker.
        /// </summary>
        private void CancelExecutionWorker() {
            // Cancels a running execution load and drops the reference; its completion handler
            // then sees it is no longer _ExecutionWorker and ignores its result.
            if (_ExecutionWorker == null) return;
            if (_ExecutionWorker.IsBusy) {
                _ExecutionWorker.CancelAsync();
            }
            _ExecutionWorker.Dispose();
            _ExecutionWorker = null;
        }

        /// <summary>
        /// Shows the execution.
        /// </summary>
        /// <param name="id">The identifier.</param>
        private void ShowExecution(Int32 id) {
            // Loads one execution by id in the background. Any earlier load is dropped first so
            // only the latest request can update the view.
            CancelExecutionWorker();
            _ExecutionWorker = new BackgroundWorker { WorkerSupportsCancellation = true };
            // The lambda captures id, so the fetch uses the id passed in even if the selection
            // changes meanwhile; an exception is returned as the result instead of being raised on
            // the worker.
            _ExecutionWorker.DoWork += (s, e) => {
                try { e.Result = _Manager.WorkflowAPI.GetJobExecution(id); }
                catch (Exception ex) { e.Result = ex; }
            };
            _ExecutionWorker.RunWorkerCompleted += (s, e) => {
                // A load that was replaced or dropped leaves the view to the current one.
                if (!ReferenceEquals(s, _ExecutionWorker)) {
                    // When no load is current, as after ClearExecutionView, no other completion
                    // will reset the wait cursor, so this one does; a load that replaced this one
                    // resets its own.
                    if (_ExecutionWorker == null) WaitCursor.Reset();
                    return;
                }
                // The view is cleared before the result is shown, so a cancelled or failed load
                // leaves an empty diagram.
                ClearExecutionView();
                if (e.Cancelled) { WaitCursor.Reset(); return; }
                if (e.Result is JobExecution) ShowExecution(e.Result as JobExecution);
                else if (e.Result is Exception) {
                    WaitCursor.Reset();
                    TaskDialog.Show(e.Result as Exception, TaskDialogIcon.Warning);
                }
            };
            // The wait cursor stays up until the completion handler or ShowExecution(JobExecution)
            // resets it.
            WaitCursor.Show();
            _ExecutionWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Shows the execution.
        /// </summary>
        /// <param name="execution">The execution.</param>
        private void ShowExecution(JobExecution execution) {
            WaitCursor.Show();
            ClearDiagram();
            try {
                // An execution without a log has nothing to draw; the user is told and the cleared
                // diagram stays empty.
                if (String.IsNullOrWhiteSpace(execution.ExecutionLog)) {
                    TaskDialog.Show(ResModule.LoadResString(119));
                    return; // process not deployed!
                }
                // The execution log is GDMX XML; only the execution element of the first
                // jobExecution entry is drawn.
                var gdmx = BaseGlobals.ConvertFromXml<GdmxGD25>(execution.ExecutionLog);
                // _SelExecution is assigned inline before InitializeDiagram because that method
                // reads its State to pick the link color, and ShowExecutionLog reads its Reason.
                InitializeDiagram((_SelExecution = execution).Job.Workflow, gdmx.jobExecution.ElementAt(0).execution);
                // With no node selected yet, the details grid starts with the log of the whole
                // execution.
                ShowExecutionLog();
            }
            catch (Exception ex) {
                WaitCursor.Reset();
                TaskDialog.Show("Job Executions", ResModule.LoadResString(120), ex, TaskDialogIcon.Error);
            }
            finally {
                WaitCursor.Reset();
            }
        }

        /// <summary>
        /// Shows the execution log.
        /// </summary>
        private void ShowExecutionLog() {
            // Rebuilds the details grid for the active execution: four information rows, then
            // status entries from the steps and the input arguments. The grid groups by its Source
            // column, so rows gather under Information, Status and Arguments.
            rptDetails.Records.DeleteAll();
            var rec1 = rptDetails.Records.Add();
            rec1.AddItem(String.Empty).Icon = IconResources.INFORMATION;
            rec1.AddItem("Information");
            rec1.AddItem("Workflow");
            rec1.AddItem(_ActiveExecution.workflow);

            var rec2 = rptDetails.Records.Add();
            rec2.AddItem(String.Empty).Icon = IconResources.INFORMATION;
            rec2.AddItem("Information");
            rec2.AddItem("Started");
            // Start and end use the generated Specified flags; an unset value shows as empty
            // rather than as a default date.
            rec2.AddItem(_ActiveExecution.startSpecified ? _ActiveExecution.start.ToString() : String.Empty);

            var rec3 = rptDetails.Records.Add();
            rec3.AddItem(String.Empty).Icon = IconResources.INFORMATION;
            rec3.AddItem("Information");
            rec3.AddItem("Ended");
            rec3.AddItem(_ActiveExecution.endSpecified ? _ActiveExecution.end.ToString() : String.Empty);

            var rec4 = rptDetails.Records.Add();
            rec4.AddItem(String.Empty).Icon = IconResources.INFORMATION;
            rec4.AddItem("Information");
            rec4.AddItem("Reason");
            rec4.AddItem(Strings.Trim(_SelExecution.Reason));

            if (_ActiveExecution.step != null) {
                // Only XmlElement items of steps are listed, one Status row per element under the
                // step's name; steps without items are skipped.
                foreach (var states in _ActiveExecution.step.Where(step => step.Items != null)) {
                    foreach (var sr in states.Items.Where(item => item is System.Xml.XmlElement)) {
                        var rec14 = rptDetails.Records.Add();
                        rec14.AddItem(String.Empty).Icon = IconResources.INFORMATION;
                        rec14.AddItem(STATUS_FILTER_NAME);
                        rec14.AddItem(states.name);
                        rec14.AddItem(sr);
                    }
                }
            }

            // Arguments are shown through VarViewer; a value whose variable category is Password
            // is masked with one asterisk per character, so abc123 shows as six asterisks and a
            // null value as an empty string.
            if (_ActiveExecution.arguments?.@in != null) {
                foreach (var vr in _ActiveExecution.arguments.@in) {
                    var vv = new VarViewer(vr);
                    var vx = new Variable(vr);
                    var rec6 = rptDetails.Records.Add();
                    rec6.AddItem(String.Empty).Icon = IconResources.INFORMATION;
                    rec6.AddItem("Arguments");
                    rec6.AddItem(vv.Name);
                    rec6.AddItem(vx.Category == ValueCategory.Password ? new String('*', vv.Value?.Length ?? 0) : vv.Value);
                }
            }

            rptDetails.Populate();
        }

        /// <summary>
        /// Shows the step log.
        /// </summary>
        /// <param name="step">The step.</param>
        private void ShowStepLog(ExecutionTypeStep step) {
            // Rebuilds the details grid for one step: name, type, start, end and transition, then
            // inputs, outputs, and the step's log and status items.
            rptDetails.Records.DeleteAll();
            var rec1 = rptDetails.Records.Add();
            rec1.AddItem(String.Empty).Icon = IconResources.INFORMATION;
            rec1.AddItem("Information");
            rec1.AddItem(NAME_FILTER_NAME);
            rec1.AddItem(step.name);
            var rec2 = rptDetails.Records.Add();
            rec2.AddItem(String.Empty).Icon = IconResources.INFORMATION;
            rec2.AddItem("Information");
            rec2.AddItem("Type");
            // The step type is shown by its enum member name.
            rec2.AddItem(Enum.GetName(typeof(ExecutionTypeStepType), step.type));
            var rec3 = rptDetails.Records.Add();
            rec3.AddItem(String.Empty).Icon = IconResources.INFORMATION;
            rec3.AddItem("Information");
            rec3.AddItem("Start");
            rec3.AddItem(step.startSpecified ? step.start.ToString() : String.Empty);
            var rec4 = rptDetails.Records.Add();
            rec4.AddItem(String.Empty).Icon = IconResources.INFORMATION;
            rec4.AddItem("Information");
            rec4.AddItem("End");
            rec4.AddItem(step.endSpecified ? step.end.ToString() : String.Empty);
            var rec5 = rptDetails.Records.Add();
            rec5.AddItem(String.Empty).Icon = IconResources.INFORMATION;
            rec5.AddItem("Information");
            rec5.AddItem("Transition");
            rec5.AddItem(step.transition);
            if (step.arguments != null) {
                if (step.arguments.@in != null) {
                    // Inputs and outputs are masked the same way as execution arguments when their
                    // category is Password.
                    foreach (var va in step.arguments.@in) {
                        var vv = new VarViewer(va);
                        var vx = new Variable(va);
                        var rec6 = rptDetails.Records.Add();
                        rec6.AddItem(String.Empty);
                        rec6.AddItem("Inputs").Icon = IconResources.INFORMATION;
                        rec6.AddItem(vv.Name);
                        rec6.AddItem(vx.Category == ValueCategory.Password ? new String('*', vv.Value?.Length ?? 0) : vv.Value);
                    }
                }
                if (step.arguments.@out != null) {
                    foreach (var va in step.arguments.@out) {
                        var vv = new VarViewer(va);
                        var vx = new Variable(va);
                        var rec7 = rptDetails.Records.Add();
                        rec7.AddItem(String.Empty);
                        rec7.AddItem("Outputs").Icon = IconResources.INFORMATION;
                        rec7.AddItem(vv.Name);
                        rec7.AddItem(vx.Category == ValueCategory.Password ? new String('*', vv.Value?.Length ?? 0) : vv.Value);
                    }
                }
            }
            if (step.Items != null) {
                foreach (var rr in step.Items) {
                    // Log items show their level, or log when no level is set, with the message;
                    // status items show their trimmed content under the name Status. Other item
                    // types are not listed.
                    if (rr is ExecutionTypeStepLog) {
                        var log = rr as ExecutionTypeStepLog;
                        var rec8 = rptDetails.Records.Add();
                        rec8.AddItem(String.Empty).Icon = IconResources.INFORMATION;
                        rec8.AddItem("Items");
                        rec8.AddItem(String.IsNullOrEmpty(log.level) ? "log" : log.level);
                        rec8.AddItem(log.msg);
                    }
                    else if (rr is ExecutionTypeStepStatus) {
                        var log = rr as ExecutionTypeStepStatus;
                        var rec9 = rptDetails.Records.Add();
                        rec9.AddItem(String.Empty).Icon = IconResources.INFORMATION;
                        rec9.AddItem("Items");
                        rec9.AddItem(STATUS_FILTER_NAME);
                        rec9.AddItem(Strings.Trim(log.anyType));
                    }
                }
            }
            rptDetails.Populate();
        }

        /// <summary>
        /// Shows the parent workflow.
        /// </summary>
        private void ShowParentWorkflow() {
            // Level Up is only enabled with more than one stack entry; the empty catch keeps any
            // failure here from leaving the command handler.
            try {
                // Drops the current level from the stack; the parent entry is removed too because
                // InitializeDiagram pushes it back. With the stack [root, child], this leaves it
                // empty and redraws root, giving [root].
                _ExecNavigator.RemoveAt(_ExecNavigator.Count - 1);
                var current = _ExecNavigator[_ExecNavigator.Count - 1];
                var wkflw = current.Key;
                var exect = current.Value;

                _ExecNavigator.Remove(current);

                if (wkflw == null || exect == null) return;
                _SelExecutionStep = null;
                InitializeDiagram(wkflw, exect);
            }
            catch {
            }
        }

        /// <summary>
        /// Shows the child workflow.
        /// </summary>
        private void ShowChildWorkflow() {
            try {
                // Drills into the selected sub-workflow step: its first item is the child
                // execution, and the child workflow is found by the selected step's definition
                // among the active workflow's sub-workflows.
                if (_SelExecutionStep?.Items == null || _SelExecutionStep.Items.Length == 0) return;
                var exect = _SelExecutionStep.Items[0] as ExecutionType;
                // A selected step that is not a SubWorkflowStep yields null here, and the
                // resulting exception ends in the empty catch with the view unchanged.
                var wkflw = _ActiveWorkflow.SubWorkflows.FindChild((_SelStep as SubWorkflowStep).Definition);

                if (wkflw == null || exect == null) return;
                // The selection is cleared because it pointed at a node of the diagram that is
                // about to be replaced.
                _SelExecutionStep = null;
                InitializeDiagram(wkflw, exect);
            }
            catch {
            }
        }

        /// <summary>
        /// Initializes the diagram.
        /// </summary>
        /// <param name="workflow">The workflow.</param>
        /// <param name="exec">The execution.</param>
        private void InitializeDiagram(Workflow workflow, ExecutionType exec) {
            // Draws a workflow's diagram and overlays one execution on it. The pair is pushed on
            // _ExecNavigator so Level Up can come back here, and step selection is reset because
            // it referred to the previous diagram.
            _ActiveWorkflow = workflow;
            _ActiveExecution = exec;
            _ExecNavigator.Add(new KeyValuePair<Workflow, ExecutionType>(workflow, exec));

            ResetStepInfo();

            try {
                cbClient.Image = ResModule.LoadResImage("Workflow", ImageSize.SmallIcon);
                cbClient.Text = "Diagram - " + workflow.DisplayName;

                // A new StepFactory and WorkflowStep are built for each diagram since they are
                // tied to diagram1's current contents and to this workflow.
                _StepFactory = new StepFactory(_Manager, diagram1);
                _Workflow = new WorkflowStep(workflow);
                try {
                    // The stored layout is loaded from the workflow's compressed diagram; any
                    // failure is ignored and drawing continues with what the clear left.
                    diagram1.ClearAll();
                    diagram1.LoadFromString(ResModule.DecompressDiagram(workflow.Diagram));
                    diagramView1.ShowScrollbars = true;
                }
                catch { }
                JbpmXml.Process processdef;
                try { // deserializing could fail
                    // The process definition is parsed from the workflow text. If the factory
                    // reports the loaded layout as usable, it is only synced with the definition;
                    // otherwise the diagram is built from the definition, synced and laid out as a
                    // flow chart. Parse or build failures are ignored.
                    processdef = JbpmXml.Process.Deserialize(workflow.Text);
                    if (_StepFactory.InitializeDiagram())
                        _StepFactory.SyncDiagram(processdef, _Workflow);
                    else {
                        _StepFactory.BuildDiagram(processdef);
                        _StepFactory.SyncDiagram(processdef, _Workflow);
                        _StepFactory.ArrangeLayout(WorkflowLayout.FlowChart, true);
                    }
                }
                catch { }

                if (diagram1.Nodes.Count == 0) _StepFactory.InitializeNewDiagram();

                StepRenderer.ApplyTheme(diagramView1);
                StepRenderer.ApplyTheme(diagram1, StepRenderer.EnableThemes);
                // All links start with the inactive pen; the loop below repaints only what the
                // execution went through.
                _StepFactory.SetLinksColor(StepRenderer.InactiveLinkPen);
                _StepFactory.SelectDiagram();
                // An execution with no step records leaves the diagram uncolored.
                if (exec.step == null) return; // nothing to do!

                Pen pen;
                // The color comes from the top-level _SelExecution's state, so sub-workflow
                // diagrams reached by drilling in use the same color; any state not listed here
                // gets the error pen.
                switch (_SelExecution.State) {
                    case ExecutionState.Completed:
                    case ExecutionState.Successful:
                        pen = StepRenderer.SuccessLinkPen; break;
                    case ExecutionState.Running:
                        pen = StepRenderer.RunningLinkPen; break;
                    case ExecutionState.Warning:
                        pen = StepRenderer.WarningLinkPen; break;
                    default: // Error & Failed
                        pen = StepRenderer.ErrorLinkPen; break;
                }
                // The walk starts at the node named Start; last and prev hold the node and step
                // record of the previous step so the branch taken can be matched.
                var last = _StepFactory.FindTable("Start");
                ExecutionTypeStep prev = null;
                foreach (var step in exec.step) {
                    TableNode node;
                    // Steps whose name has no node on the diagram are skipped without moving last
                    // or prev.
                    if ((node = _StepFactory.FindTable(step.name)) == null) continue;
                    node.Pen = pen;
                    // At a join every incoming branch was taken, so all incoming links are colored
                    // and each branch is traced back to its fork.
                    if (node.Tag is JoinStep) {
                        foreach (DiagramLink link in node.GetAllIncomingLinks().Cast<DiagramLink>().Where(link => link.Origin != null)) {
                            link.Pen = pen;
                            link.Origin.Pen = pen;
                            EnumForkTransitions(link.Origin, pen);
                        }
                    }
                    else {
                        // With at most one incoming link, the single chain leading to the node is
                        // traced back by EnumSingleTransition.
                        var uselinks = node.GetAllIncomingLinks();
                        // With several incoming links only the one from the previous node is
                        // colored. If the previous node has several links into this node, the one
                        // whose OriginIndex equals the position of the previous step's transition
                        // among that node's transitions wins; for transitions [ok, retry] and
                        // prev.transition retry that is OriginIndex 1.
                        if (uselinks.Count > 1) {
                            var opts = uselinks.Cast<DiagramLink>().Where(p => p.Origin != null && p.Origin.Equals(last)).ToArray();
                            DiagramLink opt = null;
                            if (opts != null && opts.Count() == 1) opt = opts.First();
                            else if (opts != null && opts.Length > 1) {
                                if (last.Tag is AbstractStep sst) {
                                    var index = sst.Transitions.ToArray().IndexOf(prev?.transition);
                                    if (index != -1) opt = opts.FirstOrDefault(l => l.OriginIndex == index);
                                }
                            }
                            if (opt != null) {
                                opt.Pen = pen;
                                opt.Origin.Pen = pen;
                            }
                        }
                        else EnumSingleTransition(node, pen);
                    }
                    // last and prev only advance for steps found on the diagram.
                    last = node;
                    prev = step;
                    // Maps each drawn node to the step record that ran on it, for clicks and
                    // drill-down. A step name that occurs twice in exec.step finds the same node,
                    // and the later step record replaces the earlier one.
                    _ExecutionSteps[node] = step;
                }
            }
            catch (Exception ex) {
                // Any failure while drawing is shown as a plain message box with the exception
                // text.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Enums the single transition.
        /// </summary>
        /// <param name="origin">The origin.</param>
        /// <param name="pen">The pen.</param>
        private void EnumSingleTransition(DiagramNode origin, Pen pen) {
            // Walks upstream from a node while each node has exactly one incoming link, coloring
            // that link and its origin; it stops at zero or several incoming links or a missing
            // origin. For Start to A to B, starting at B colors A to B, A, Start to A and Start.
            while (true) {
                var links = origin?.GetAllIncomingLinks();
                if (links?.Count != 1) return;
                var link = links[0];
                if (link.Origin != null) {
                    link.Pen = pen;
                    link.Origin.Pen = pen;
                }
                origin = link.Origin;
            }
        }

        /// <summary>
        /// Enums the fork transitions.
        /// </summary>
        /// <param name="origin">The origin.</param>
        /// <param name="pen">The pen.</param>
        private void EnumForkTransitions(DiagramNode origin, Pen pen) {
            // Recursively colors every path upstream of a join branch until a fork node or a
            // missing origin. The fork node itself gets the pen from the link leaving it before
            // the recursion stops there.
            if (origin == null || origin.Tag is ForkStep) return;
            foreach (DiagramLink link in origin.GetAllIncomingLinks()) {
                link.Pen = pen;
                link.Origin.Pen = pen;
                EnumForkTransitions(link.Origin, pen);
            }
        }

        /// <summary>
        /// Copies the diagram.
        /// </summary>
        private void CopyDiagram() {
            // Puts an image of diagram1 on the clipboard and confirms with a message.
            Clipboard.SetImage(diagram1.CreateImage());
            TaskDialog.Show(ResModule.LoadResString(148));
        }

        /// <summary>
        /// Copies the details.
        /// </summary>
        internal void CopyDetails() {
            // Builds one Name: Value line per row from columns 2 and 3 of the details grid, such
            // as Workflow: followed by its value. Selected rows are used, or all rows when none is
            // selected; group rows are skipped and a null value leaves just the name and colon.
            var buff = new System.Text.StringBuilder();
            if (rptDetails.SelectedRows.Count == 0) {
                foreach (ReportRow rw in rptDetails.Rows.Cast<ReportRow>().Where(p => !p.GroupRow)) {
                    buff.Append(rw.Record[2].Value);
                    buff.Append(": ");
                    if (rw.Record[3].Value != null)
                        buff.Append(rw.Record[3].Value);
                    buff.AppendLine();
                }
            }
            else {
                foreach (ReportRow rw in rptDetails.SelectedRows.Cast<ReportRow>().Where(p => !p.GroupRow)) {
                    buff.Append(rw.Record[2].Value);
                    buff.Append(": ");
                    if (rw.Record[3].Value != null)
                        buff.Append(rw.Record[3].Value);
                    buff.AppendLine();
                }
            }
            Clipboard.SetText(buff.ToString());
        }

        /// <summary>
        /// Resets the step information.
        /// </summary>
        private void ResetStepInfo() {
            // Clears the node, step definition and step record picked on the diagram; Level In
            // depends on _SelExecutionStep, so it is disabled afterwards.
            _SelNode = null;
            _SelStep = null;
            _SelExecutionStep = null;
        }

        /// <summary>
        /// Clears the diagram.
        /// </summary>
        private void ClearDiagram() {
            // Empties the diagram and the details grid and puts the caption bar back to its plain
            // Diagram title without an icon.
            ResetStepInfo();
            diagram1.ClearAll();
            diagramView1.ShowScrollbars = false;
            rptDetails.Records.DeleteAll();
            rptDetails.Populate();
            cbClient.Image = null;
            cbClient.Text = "Diagram";
        }

        /// <summary>
        /// Clears the execution view.
        /// </summary>
        private void ClearExecutionView() {
            // Tears down everything tied to the selected execution: pending delay timer,
            // background load, diagram, sub-workflow stack and node map. _SelItemId is zeroed so
            // selecting the same row again loads it again.
            StopDelayTimer();
            CancelExecutionWorker();
            ClearDiagram();
            _ActiveExecution = null;
            _ActiveWorkflow = null;
            _ExecutionSteps.Clear();
            _ExecNavigator.Clear();
            _SelItemId = 0;
        }

        /// <summary>
        /// Handles the <see cref="_DCommandBarsEvents_ExecuteEvent" /> event of the <see cref="CmdBar1" /> control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="_DCommandBarsEvents_ExecuteEvent" /> instance containing the event data.</param>
        private void CmdBar1_Execute(Object sender, AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent e) {
            // Dispatches toolbar, ribbon, popup and shortcut commands by control id; ids without a
            // case are ignored.
            switch (e.control.Id) {
                case ResMenuCommand.RunJob:
                    RunJob();
                    break;
                case ResMenuCommand.StopJob:
                    StopJobs();
                    break;
                case ResMenuCommand.LevelUp:
                    ShowParentWorkflow();
                    break;
                case ResMenuCommand.LevelIn:
                    ShowChildWorkflow();
                    break;
                case ResMenuCommand.Refresh:
                    RefreshData();
                    break;
                case ResMenuCommand.SearchResult:
                    // The typed page text is handed to the navigator; when accepted, the reset
                    // arrow shows for a range and the current criteria are run again, otherwise
                    // the box reverts to the navigator's page text.
                    if (_Navigator.SetPage(_CmdFetchPtr.Text)) {
                        _CmdFetchPtr.BuddyButtonId = _Navigator.IsRange ? ResMenuCommand.SmallUpArrow : 0;
                        ExecSearch(false);
                    }
                    else
                        _CmdFetchPtr.Text = _Navigator.PageText;
                    break;
                case ResMenuCommand.ShowAll:
                    if (_Navigator.SetAllPages()) {
                        _CmdFetchPtr.BuddyButtonId = _Navigator.IsRange ? ResMenuCommand.SmallUpArrow : 0;
                        ExecSearch(false);
                    }
                    else
                        _CmdFetchPtr.Text = _Navigator.PageText;
                    break;
                case ResMenuCommand.FirstPage:
                    // Paging commands move the navigator and run the existing criteria again
                    // without rebuilding them from the filters.
                    _Navigator.MoveFirst();
                    ExecSearch(false);
                    break;
                case ResMenuCommand.PreviousPage:
                    _Navigator.MovePrevious();
                    ExecSearch(false);
                    break;
                case ResMenuCommand.NextPage:
                    _Navigator.MoveNext();
                    ExecSearch(false);
                    break;
                case ResMenuCommand.LastPage:
                    _Navigator.MoveLast();
                    ExecSearch(false);
                    break;
                case ResMenuCommand.Abort:
                    Abort();
                    break;
                case ResMenuCommand.DetailsCopyTo:
                    CopyDetails();
                    break;
                case ResMenuCommand.DiagramCopy:
                    CopyDiagram();
                    break;
                case ResMenuCommand.PrintDiagram:
                    diagramView1.Print();
                    break;
                case ResMenuCommand.PrintPreview:
                    diagramView1.PrintPreview();
                    break;
                case ResMenuCommand.ZoomIn:
                    diagramView1.ZoomIn();
                    break;
                case ResMenuCommand.ZoomOut:
                    diagramView1.ZoomOut();
                    break;
                case ResMenuCommand.ZoomAll:
                    diagramView1.ZoomToFit();
                    break;
            }
        }

        /// <summary>
        /// Handles the <see cref="_DCommandBarsEvents_UpdateEvent" /> event of the <see cref="CmdBar1" /> control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The instance containing the event data.</param>
        private void CmdBar1_UpdateEvent(Object sender, AxXtremeCommandBars._DCommandBarsEvents_UpdateEvent e) {
            // Sets each command's enabled state when the bar asks for it; paging is disabled while
            // busy, and First, Previous, Next and Last are also disabled while a page range is
            // shown.
            switch (e.control.Id) {
                case ResMenuCommand.RunJob:
                    e.control.Enabled = _MenuFlags.HasFlag(MenuCmdFlag.JobExecutable);
                    break;
                case ResMenuCommand.StopJob:
                    e.control.Enabled = _MenuFlags.HasFlag(MenuCmdFlag.JobStoppable);
                    break;
                case ResMenuCommand.ShowAll:
                    e.control.Enabled = !_IsBusy && _Navigator.HasPages && !_Navigator.IsAll;
                    break;
                case ResMenuCommand.SearchResult:
                case ResMenuCommand.LastValue:
                    e.control.Enabled = !_IsBusy && _Navigator.HasPages;
                    break;
                case ResMenuCommand.FirstPage:
                case ResMenuCommand.PreviousPage:
                    e.control.Enabled = !_IsBusy && !_Navigator.IsRange && !_Navigator.IsFirst;
                    break;
                case ResMenuCommand.NextPage:
                case ResMenuCommand.LastPage:
                    e.control.Enabled = !_IsBusy && !_Navigator.IsRange && !_Navigator.IsLast;
                    break;
                case ResMenuCommand.LevelUp:
                    // Level Up needs a parent on the stack; Level In needs a selected sub-workflow
                    // step with at least one child execution item.
                    e.control.Enabled = _ExecNavigator.Count > 1;
                    break;
                case ResMenuCommand.LevelIn:
                    e.control.Enabled = _SelExecutionStep != null && _SelExecutionStep.type == ExecutionTypeStepType.subworkflow
                                        && _SelExecutionStep.Items != null && _SelExecutionStep.Items.Length != 0;
                    break;

            }
        }

        /// <summary>
        /// Handles the <see cref="ReportControl.SelectionChanged"/> event of the <see cref="rptExecutions"/> control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void rptExecutions_SelectionChanged(Object sender, EventArgs e) {
            // Flags are rebuilt from scratch on each change; in single-execution mode the list is
            // not used and nothing more is done.
            _MenuFlags = 0;
            if (_Execution != null) return; // static editor
            rptExecutions.DeselectGroupRows();
            if (rptExecutions.GetSelRowsSize() > 0) {
                // The first selected item falls back to a Running placeholder when GetSelItem
                // returns null, which keeps Run disabled.
                var selfirst = rptExecutions.GetSelItem<JobExecutionInfo>() ?? new JobExecutionInfo() { State = ExecutionState.Running };
                var selitems = new JobExecutionInfos(rptExecutions.SelectedRows.Cast<ReportRow>().Select(rw => (JobExecutionInfo)rw.Record.Tag)
                    .Where(p => p.State == ExecutionState.Running || p.State == ExecutionState.Waiting || p.State == ExecutionState.Ready));
                // Run needs exactly one selected row that is not running; Stop needs at least one
                // selected row in a Running, Waiting or Ready state.
                if (rptExecutions.SelectedRows.Count == 1 && selfirst.State != ExecutionState.Running) _MenuFlags |= MenuCmdFlag.JobExecutable;
                if (selitems.Count > 0) _MenuFlags |= MenuCmdFlag.JobStoppable;
                // A single selected row schedules a delayed load unless it is the row already
                // shown; no selection or several selected rows clear the diagram view.
                if (rptExecutions.GetSelRowsSize() == 1) {
                    var selId = rptExecutions.GetSelId();
                    if (_SelItemId == selId) return;
                    _SelItemId = selId;
                    StartDelayTimer();
                    return;
                }
            }
            ClearExecutionView();
        }

        /// <summary>
        /// Handles the <see cref="ReportControl.MouseUpEvent"/> event of the <see cref="rptExecutions"/> control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ReportControl._DReportControlEvents_MouseUpEvent"/> instance containing the event data.</param>
        private void rptExecutions_MouseUpEvent(Object sender, AxXtremeReportControl._DReportControlEvents_MouseUpEvent e) {
            // Right-clicking the list body opens a Run and Stop popup, clearing the selection
            // first when the click hit no row; right-clicking the header opens the column chooser.
            if (e.GetMouseButtons() != MouseButtons.Right) return;
            var hit = rptExecutions.HitTest(e.x, e.y);
            if (hit.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestReportArea) {
                if (hit.Row == null) rptExecutions.SelectedRows.DeleteAll();
                _CmdPopup.Clear();
                _CmdPopup.AddEx(XTPControlType.xtpControlButton, ResMenuCommand.RunJob, "Run");
                _CmdPopup.AddEx(XTPControlType.xtpControlButton, ResMenuCommand.StopJob, "Stop");
                _CmdPopup.ShowPopup();
                // The shared popup is cleared before and after each use because the details grid
                // fills the same bar with its own item.
                _CmdPopup.Clear();
            }
            else if (hit.ht == XTPReportHitTestInfoCode.xtpHitTestHeader) {
                var result = _Manager.Dialogs.ShowSelectColumns(rptExecutions, ColumnMenuOption.All & ~ColumnMenuOption.Grouping);
                switch (result) {
                    // Resetting sort restores the applicable defaults in the criteria, the local
                    // sort list and the report, then runs the search again on the current page.
                    case ColumnMenuOption.ResetSort: {
                        _Criteria.ResetSortOrder();
                        _SortOrder = new SortColumns(JobExecutionSearchCriteria.GetApplicableSortOrder());
                        rptExecutions.ApplySortOrder(_SortOrder);
                        ExecSearch(false);
                    } break;

                    case ColumnMenuOption.SortOrder: {
                        // A sort order accepted in the dialog replaces the local list, only its
                        // enabled columns go to the criteria, and the search runs again.
                        if (_Manager.Dialogs.ShowSelectSortOrder(_SortOrder, new SortColumns(JobExecutionSearchCriteria.GetApplicableSortOrder())) == DialogResult.OK) {
                            _SortOrder = _Manager.Dialogs.SelSortOrder;
                            _Criteria.SortOrder = new SortColumns(_SortOrder.Where(jx => jx.Enabled));
                            rptExecutions.ApplySortOrder(_SortOrder);
                            ExecSearch(false);
                        }
                    } break;
                }
            }
        }

        /// <summary>
        /// Handles the <see cref="ReportControl.KeyUpEvent"/> event of the <see cref="rptExecutions"/> control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ReportControl._DReportControlEvents_KeyUpEvent"/> instance containing the event data.</param>
        private void rptExecutions_KeyUpEvent(Object sender, AxXtremeReportControl._DReportControlEvents_KeyUpEvent e) {
            rptExecutions.SimulateMenuEvent(e, rptExecutions_MouseUpEvent);
        }

        /// <summary>
        /// Handles the <see cref="ReportControl.KeyDownEvent"/> event of the <see cref="rptExecutions"/> control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ReportControl._DReportControlEvents_KeyDownEvent"/> instance containing the event data.</param>
        private void rptExecutions_KeyDownEvent(Object sender, AxXtremeReportControl._DReportControlEvents_KeyDownEvent e) {
            rptExecutions.SelectRow(e.GetKeyData());
        }

        /// <summary>
        /// Handles the <see cref="ReportControl.MouseUpEvent"/> event of the <see cref="rptDetails"/> control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ReportControl._DReportControlEvents_MouseUpEvent"/> instance containing the event data.</param>
        private void rptDetails_MouseUpEvent(Object sender, AxXtremeReportControl._DReportControlEvents_MouseUpEvent e) {
            if (e.GetMouseButtons() != MouseButtons.Right) return;
            var hit = rptDetails.HitTest(e.x, e.y);
            if (hit.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestReportArea) {
                _CmdPopup.Clear();
                _CmdPopup.AddEx(XTPControlType.xtpControlButton, ResMenuCommand.DetailsCopyTo, "Copy");
                _CmdPopup.ShowPopup();
                _CmdPopup.Clear();
            }
            else if (hit.ht == XTPReportHitTestInfoCode.xtpHitTestHeader) {
                // A header right-click on the details grid offers the column chooser, without the
                // sort handling the list uses.
                _Manager.Dialogs.ShowSelectColumns(rptDetails);
            }
        }

        /// <summary>
        /// Handles the <see cref="ReportControl.KeyUpEvent"/> event of the <see cref="rptDetails"/> control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ReportControl._DReportControlEvents_KeyUpEvent"/> instance containing the event data.</param>
        private void rptDetails_KeyUpEvent(Object sender, AxXtremeReportControl._DReportControlEvents_KeyUpEvent e) {
            rptDetails.SimulateMenuEvent(e, rptDetails_MouseUpEvent);
        }

        /// <summary>
        /// Handles the <see cref="ReportControl.KeyDownEvent"/> event of the <see cref="rptDetails"/> control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ReportControl._DReportControlEvents_KeyDownEvent"/> instance containing the event data.</param>
        private void rptDetails_KeyDownEvent(Object sender, AxXtremeReportControl._DReportControlEvents_KeyDownEvent e) {
            rptDetails.SelectRow(e.GetKeyData());
        }

        /// <summary>
        /// Process <see cref="WorkflowManager.OnJob"/>.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ExecutionEventArgs"/> instance containing the event data.</param>
        private void Manager_OnJob(Object sender, ExecutionEventArgs e) {
            // Keeps the all-jobs filter values in step with the job list. On create or update the
            // filters are rebuilt only if some job brings a category or name not yet offered; on
            // delete they are always rebuilt.
            switch (e.Method) {
                case ExecutionMethod.Created:
                case ExecutionMethod.Updated:
                    using (var wait = new WaitCursor()) {
                        // The sets start from the current filter values and compare without case;
                        // HashSet.Add returns true for a value not yet present, so Any stops at
                        // the first job with a new category or name. With categories {Daily}, a
                        // job in daily adds nothing.
                        var categories = new HashSet<String>(FiltersView1.GetStaticValues(CATEGORY_FILTER_NAME), StringComparer.OrdinalIgnoreCase);
                        var names = new HashSet<String>(FiltersView1.GetStaticValues(NAME_FILTER_NAME), StringComparer.OrdinalIgnoreCase);
                        if (_Manager.Jobs.Any(info => categories.Add(info.Category) || names.Add(info.Name))) LoadFilters();
                    }
                    break;
                case ExecutionMethod.Deleted:
                    using (var wait = new WaitCursor()) {
                        LoadFilters();
                    }
                    break;
            }
        }

        private void FiltersView1_SelectionChanged(Object sender, EventArgs e) {
            // Only user changes start a new search; changes made while LoadFilters rebuilds the
            // view are ignored through _ByCode.
            if (_ByCode == false)
                ExecSearch(true);
        }

        /// <summary>
        /// Handles the <see cref="DiagramView.NodeClicked"/> event of the <see cref="diagram1"/> control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The instance containing the event data.</param>
        private void diagram1_NodeClicked(Object sender, NodeEventArgs e) {
            // Clicking a node shows its step log when the execution ran that node, otherwise the
            // log of the whole execution.
            _SelNode = e.Node;
            _SelStep = _SelNode.Tag as AbstractStep;
            if (_ExecutionSteps.ContainsKey(e.Node)) {
                _SelExecutionStep = _ExecutionSteps[e.Node];
                ShowStepLog(_SelExecutionStep);
            }
            else {
                _SelExecutionStep = null;
                ShowExecutionLog();
            }
        }

        /// <summary>
        /// Handles the NodeDoubleClicked event of the diagram1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="NodeEventArgs" /> instance containing the event data.</param>
        private void diagram1_NodeDoubleClicked(Object sender, NodeEventArgs e) {
            // Double-clicking a node the execution ran as a sub-workflow step drills into it; any
            // other node only updates the selection.
            _SelNode = e.Node;
            _SelStep = _SelNode.Tag as AbstractStep;
            if (_ExecutionSteps.ContainsKey(e.Node) == false) return;
            _SelExecutionStep = _ExecutionSteps[e.Node];
            if (_SelExecutionStep.type == ExecutionTypeStepType.subworkflow) ShowChildWorkflow();
        }

        /// <summary>
        /// Handles the Clicked event of the diagram1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DiagramEventArgs" /> instance containing the event data.</param>
        private void diagram1_Clicked(Object sender, DiagramEventArgs e) {
            // Clicking the diagram background clears the node selection and shows the execution
            // log, but only once an execution is loaded.
            if (_SelExecution == null || _ActiveExecution == null) return;
            ResetStepInfo();
            ShowExecutionLog();
        }

        /// <summary>
        /// Handles the DrawNode event of the Diagram control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DrawNodeEventArgs" /> instance containing the event data.</param>
        private void diagram1_DrawNode(Object sender, DrawNodeEventArgs e) {
            // Node and cell drawing and node resizing are handed to StepRenderer, which also
            // supplies the themes applied in Load and InitializeDiagram.
            StepRenderer.DrawNode(e);
        }

        /// <summary>
        /// Handles the DrawCell event of the Diagram control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DrawCellEventArgs" /> instance containing the event data.</param>
        private void diagram1_DrawCell(Object sender, DrawCellEventArgs e) {
            StepRenderer.DrawCell(e);
        }

        /// <summary>
        /// Handles the NodeModifying event of the Diagram control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="NodeValidationEventArgs" /> instance containing the event data.</param>
        private void diagram1_NodeModifying(Object sender, NodeValidationEventArgs e) {
            StepRenderer.ResizeNode(e);
        }

        /// <summary>
        /// Handles the <see cref="_DCommandBarsEvents_ControlNotifyEvent" /> event of the <see cref="CmdBar1" /> control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="_DCommandBarsEvents_ControlNotifyEvent" /> instance containing the event data.</param>
        private void CmdBar1_ControlNotify(Object sender, AxXtremeCommandBars._DCommandBarsEvents_ControlNotifyEvent e) {
            switch (e.control.Id) {
                case ResMenuCommand.ResultFilter:
                    // Applying the filter shows the reset arrow when the text is not empty and
                    // filters the listed rows; a reset clears the text and removes the filter.
                    if (e.code == TextBoxFilter.ON_FILTER) {
                        _CmdFilterExp.BuddyButtonId = !String.IsNullOrEmpty(_CmdFilterExp.Text) ? ResMenuCommand.SmallUpArrow : 0;
                        rptExecutions.ApplyFilter(_CmdFilterExp.Text);
                    }
                    else if (e.code == TextBoxFilter.ON_RESET) { // Reset
                        _CmdFilterExp.Text = String.Empty;
                        _CmdFilterExp.BuddyButtonId = 0;
                        rptExecutions.ApplyFilter(_CmdFilterExp.Text);
                    }
                    break;
                case ResMenuCommand.SearchResult:
                    if (e.code == TextBoxFilter.ON_RESET) {
                        // Resetting the page box puts back the range's first page and runs it
                        // through the page command handler.
                        _CmdFetchPtr.Text = _Navigator.FromPage.ToString();
                        CmdBar1_Execute(sender, new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent(e.control));
                    }
                    break;
            }
        }

        /// <summary>
        /// Handles the <see cref="_DCommandBarsEvents_ControlSelectedEvent" /> event of the <see cref="CmdBar1" /> control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="_DCommandBarsEvents_ControlSelectedEvent" /> instance containing the event data.</param>
        private void CmdBar1_ControlSelected(Object sender, AxXtremeCommandBars._DCommandBarsEvents_ControlSelectedEvent e) {
            // When the page box is selected, a character filter is attached to its edit window
            // once, limiting input to digits and the characters -AaLl.
            if (e.control == null || e.control.Id != ResMenuCommand.SearchResult || _CmdFetchPtr == null) return;
            if (GdmGlobals.EditFilter.IsHooked(_CmdFetchPtr.EditHandle) == false) GdmGlobals.EditFilter.Attach(_CmdFetchPtr.EditHandle, EditFilterType.Numbers, "0123456789-AaLl");
        }

        /// <summary>
        /// Handles the <see cref="OnSettingPageEventHandler" /> event of the <see cref="SettingsManager" /> control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="SettingEventArgs" /> instance containing the event data.</param>
        private void SettingsManager_OnChange(Object sender, SettingEventArgs e) {
            // Only the visual theme setting is handled; layout is suspended while the theme is
            // applied again.
            SuspendLayout();
            switch (e.Key) {
                case "Settings.VisualThemes":
                    SettingsManager.ApplyTheme(this); break;
            }
            ResumeLayout();
        }

        /// <summary>
        /// Handles the Shown event of the frmExecutions control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void frmExecutions_Shown(Object sender, EventArgs e) {
            // DoEvents lets the form finish painting before the blocking load; then the single
            // execution is drawn, or the list is filled through RefreshData.
            Application.DoEvents();
            if (_Execution != null) ShowExecution(_Execution);
            else RefreshData();
        }

        /// <summary>
        /// Handles the <see cref="Load" /> event of the <see cref="frmExecutions"/> control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void frmExecutions_Load(Object sender, EventArgs e) {
            SuspendLayout();
            // Saved form placement and the theme are applied before the commands are built.
            SettingsManager.RestoreState(this, 60, 70);
            Icon = GlobalResources.LoadGlbResIcon(GlbMenuIcons.JOB_EXEC);
            SettingsManager.ApplyTheme(this);

            CmdBar1.Icons = ResourceManager.MenuIcons;
            // Actions are registered first so the ribbon or toolbar built below can refer to them
            // by id.
            CmdBar1.EnableActions();
            CmdBar1.AddAction(ResMenuCommand.DetailsCopyTo, "&Copy", "Copy execution details", ResModule.LoadResMenuString(ResMenuCommand.DetailsCopyTo));
            CmdBar1.AddAction(ResMenuCommand.DiagramCopy, "Copy as &Picture", String.Empty, ResModule.LoadResMenuString(ResMenuCommand.DiagramCopy));
            CmdBar1.AddAction(ResMenuCommand.PrintDiagram, "Print", String.Empty, ResModule.LoadResMenuString(ResMenuCommand.PrintDiagram));
            CmdBar1.AddAction(ResMenuCommand.PrintPreview, "Print Preview", String.Empty, ResModule.LoadResMenuString(ResMenuCommand.PrintPreview));
            CmdBar1.AddAction(ResMenuCommand.ZoomIn, "Zoom In", String.Empty, ResModule.LoadResMenuString(ResMenuCommand.ZoomIn));
            CmdBar1.AddAction(ResMenuCommand.ZoomOut, "Zoom Out", String.Empty, ResModule.LoadResMenuString(ResMenuCommand.ZoomOut));
            CmdBar1.AddAction(ResMenuCommand.ZoomAll, "Zoom 100%", String.Empty, ResModule.LoadResMenuString(ResMenuCommand.ZoomAll));
            CmdBar1.AddAction(ResMenuCommand.LevelUp, "Level Up", String.Empty, ResModule.LoadResMenuString("JobExec", ResMenuCommand.LevelUp));
            CmdBar1.AddAction(ResMenuCommand.LevelIn, "Level In", String.Empty, ResModule.LoadResMenuString("JobExec", ResMenuCommand.LevelIn));
            CmdBar1.AddAction(ResMenuCommand.Refresh, "&Refresh", String.Empty, ResModule.LoadResMenuString("JobExec", ResMenuCommand.Refresh));
            CmdBar1.AddAction(ResMenuCommand.ResultFilter, "Filter", "Results Filter", ResModule.LoadResMenuString(ResMenuCommand.ResultFilter));
            CmdBar1.AddAction(ResMenuCommand.FirstPage, "First", String.Empty, ResModule.LoadResMenuString(ResMenuCommand.FirstPage));
            CmdBar1.AddAction(ResMenuCommand.PreviousPage, "Previous", String.Empty, ResModule.LoadResMenuString(ResMenuCommand.PreviousPage));
            CmdBar1.AddAction(ResMenuCommand.SearchResult, "Page:", "Current Page", ResModule.LoadResMenuString(ResMenuCommand.SearchResult));
            CmdBar1.AddAction(ResMenuCommand.LastValue, " of 0", "Available Pages", ResModule.LoadResMenuString(ResMenuCommand.LastValue));
            CmdBar1.AddAction(ResMenuCommand.NextPage, "Next", String.Empty, ResModule.LoadResMenuString(ResMenuCommand.NextPage));
            CmdBar1.AddAction(ResMenuCommand.LastPage, "Last", String.Empty, ResModule.LoadResMenuString(ResMenuCommand.LastPage));
            CmdBar1.AddAction(ResMenuCommand.ShowAll, "Show All", String.Empty, ResModule.LoadResMenuString(ResMenuCommand.ShowAll));
            CmdBar1.AddAction(ResMenuCommand.Abort, "Stop", String.Empty, ResModule.LoadResMenuString(ResMenuCommand.Abort));
            CmdBar1.AddAction(ResMenuCommand.RunJob, "Run", String.Empty, ResModule.LoadResMenuString("JobExec", ResMenuCommand.RunJob));
            CmdBar1.AddAction(ResMenuCommand.StopJob, "Stop", String.Empty, ResModule.LoadResMenuString("JobExec", ResMenuCommand.StopJob));
            // Ribbon and classic toolbar carry the same commands. List, paging and filter controls
            // are only added when no single execution was passed, so _CmdFilterExp, _CmdFetchPtr
            // and _CmdFetchLbl stay null in that mode.
            if (GlobalSettings.RibbonUI) {
                var ribbon = CmdBar1.AddRibbonBar("Ribbon");
                SettingsManager.ApplyTheme(CmdBar1);
                var tabHome = ribbon.AddTab(RibbonTabResMenu.Home, "&Home");
                var group0 = tabHome.AddGroup("View", ResMenuCommand.LevelIn);
                group0.AddEx(XTPControlType.xtpControlButton, ResMenuCommand.LevelUp);
                group0.AddEx(XTPControlType.xtpControlButton, ResMenuCommand.LevelIn);
                if (_Execution == null) {
                    var group1 = tabHome.AddGroup("Action", ResMenuCommand.RunJob);
                    group1.AddEx(XTPControlType.xtpControlButton, ResMenuCommand.RunJob);
                    group1.AddEx(XTPControlType.xtpControlButton, ResMenuCommand.StopJob);
                    group1.AddEx(XTPControlType.xtpControlButton, ResMenuCommand.Refresh, CommandBarControlOption.BeginGroup);
                    var group2 = tabHome.AddGroup("Results", RibbonTabResMenu.Results);
                    _CmdFilterExp = group2.AddEx(XTPControlType.xtpControlEdit, ResMenuCommand.ResultFilter).AsType<CommandBarEdit>();
                    _CmdFilterExp.Width = 278;
                    group2.AddEx(XTPControlType.xtpControlButton, ResMenuCommand.FirstPage, CommandBarControlOption.BeginGroup);
                    group2.AddEx(XTPControlType.xtpControlButton, ResMenuCommand.PreviousPage);
                    _CmdFetchPtr = (CommandBarEdit) group2.AddEx(XTPControlType.xtpControlEdit, ResMenuCommand.SearchResult);
                    _CmdFetchLbl = group2.AddEx(XTPControlType.xtpControlLabel, ResMenuCommand.LastValue, " of 0");
                    group2.AddEx(XTPControlType.xtpControlButton, ResMenuCommand.NextPage);
                    group2.AddEx(XTPControlType.xtpControlButton, ResMenuCommand.LastPage);
                    group2.AddEx(XTPControlType.xtpControlButton, ResMenuCommand.ShowAll);
                    group2.AddEx(XTPControlType.xtpControlButton, ResMenuCommand.Abort);
                }
                var group3 = tabHome.AddGroup("Diagram", ResMenuCommand.DetailsCopyTo);
                group3.AddEx(XTPControlType.xtpControlButton, ResMenuCommand.DetailsCopyTo);
                group3.AddEx(XTPControlType.xtpControlButton, ResMenuCommand.DiagramCopy);
                group3.AddEx(XTPControlType.xtpControlButton, ResMenuCommand.PrintDiagram, CommandBarControlOption.BeginGroup);
                group3.AddEx(XTPControlType.xtpControlButton, ResMenuCommand.PrintPreview);
                group3.AddEx(XTPControlType.xtpControlButton, ResMenuCommand.ZoomIn, CommandBarControlOption.BeginGroup);
                group3.AddEx(XTPControlType.xtpControlButton, ResMenuCommand.ZoomOut);
                group3.AddEx(XTPControlType.xtpControlButton, ResMenuCommand.ZoomAll);
            }
            else {
                var cmdbar = CmdBar1.Add("Standard");
                cmdbar.AddEx(XTPControlType.xtpControlButton, ResMenuCommand.LevelUp);
                cmdbar.AddEx(XTPControlType.xtpControlButton, ResMenuCommand.LevelIn);
                if (_Execution == null) {
                    cmdbar.AddEx(XTPControlType.xtpControlButton, ResMenuCommand.RunJob);
                    cmdbar.AddEx(XTPControlType.xtpControlButton, ResMenuCommand.StopJob);
                    cmdbar.AddEx(XTPControlType.xtpControlButton, ResMenuCommand.Refresh, CommandBarControlOption.BeginGroup);
                    _CmdFilterExp = cmdbar.AddEx(XTPControlType.xtpControlEdit, ResMenuCommand.ResultFilter, "Filter", CommandBarControlOption.BeginGroup).AsType<CommandBarEdit>();
                    _CmdFilterExp.Width = 190;
                    cmdbar.AddEx(XTPControlType.xtpControlButton, ResMenuCommand.FirstPage, CommandBarControlOption.BeginGroup);
                    cmdbar.AddEx(XTPControlType.xtpControlButton, ResMenuCommand.PreviousPage);
                    _CmdFetchPtr = cmdbar.AddEx(XTPControlType.xtpControlEdit, ResMenuCommand.SearchResult, CommandBarControlOption.BeginGroup).AsType<CommandBarEdit>();
                    _CmdFetchLbl = cmdbar.AddEx(XTPControlType.xtpControlLabel, ResMenuCommand.LastValue);
                    cmdbar.AddEx(XTPControlType.xtpControlButton, ResMenuCommand.NextPage, CommandBarControlOption.BeginGroup);
                    cmdbar.AddEx(XTPControlType.xtpControlButton, ResMenuCommand.LastPage);
                    cmdbar.AddEx(XTPControlType.xtpControlButton, ResMenuCommand.ShowAll, CommandBarControlOption.BeginGroup);
                    cmdbar.AddEx(XTPControlType.xtpControlButton, ResMenuCommand.Abort, CommandBarControlOption.BeginGroup);
                }

                cmdbar.AddEx(XTPControlType.xtpControlButton, ResMenuCommand.DetailsCopyTo, CommandBarControlOption.IconAndCaption);
                cmdbar.AddEx(XTPControlType.xtpControlButton, ResMenuCommand.DiagramCopy);
                cmdbar.AddEx(XTPControlType.xtpControlButton, ResMenuCommand.PrintDiagram, CommandBarControlOption.BeginGroup | CommandBarControlOption.IconAndCaption);
                cmdbar.AddEx(XTPControlType.xtpControlButton, ResMenuCommand.PrintPreview);
                cmdbar.AddEx(XTPControlType.xtpControlButton, ResMenuCommand.ZoomIn, CommandBarControlOption.BeginGroup);
                cmdbar.AddEx(XTPControlType.xtpControlButton, ResMenuCommand.ZoomOut);
                cmdbar.AddEx(XTPControlType.xtpControlButton, ResMenuCommand.ZoomAll);
            }

            // Ctrl+C copies details in every mode; refresh, paging and Escape-to-abort shortcuts
            // exist only with the list.
            CmdBar1.AddShortcut(Keys.Control, Keys.C, ResMenuCommand.DetailsCopyTo);
            if (_Execution == null) {
                CmdBar1.AddShortcut(Keys.F5, ResMenuCommand.Refresh);
                CmdBar1.AddShortcut(Keys.Control, Keys.Home, ResMenuCommand.FirstPage);
                CmdBar1.AddShortcut(Keys.Control, Keys.End, ResMenuCommand.LastPage);
                CmdBar1.AddShortcut(Keys.Control, Keys.PageUp, ResMenuCommand.PreviousPage);
                CmdBar1.AddShortcut(Keys.Control, Keys.PageDown, ResMenuCommand.NextPage);
                CmdBar1.AddShortcut(Keys.Escape, ResMenuCommand.Abort);
                _CmdFetchPtr.Width = 75;
                // The page box starts at 0, matching the of 0 label until a search runs.
                _CmdFetchPtr.Text = "0";
                _CmdFetchPtr.EditStyle = XTPCommandBarEditStyle.xtpEditStyleRight;
                _CmdFetchLbl.Width = 65;
                _CmdFilterExp.EditIconId = ResMenuCommand.Search;
                _CmdFilterExp.EditHint = "Type expression to filter results";
            }
            CmdBar1.StatusBar.AddPane(0, StatusPaneOption.NoBorders);
            CmdBar1.StatusBar.AddPane(1, 150, StatusPaneOption.NoBorders);
            CmdBar1.StatusBar.AddPane(2, 90, StatusPaneOption.NoBorders);
            CmdBar1.StatusBar.Visible = true;
            // One popup bar is shared by the context menus of both grids.
            _CmdPopup = CmdBar1.Add("Shortcut", XTPBarPosition.xtpBarPopup);
            // DkPane1 holds the list pane (Main) above the diagram area (Filter); DkPane2 splits
            // the diagram area into the diagram on the left and the details grid on the right. The
            // AttachPane handlers map these pane ids to panels.
            DkPane1.SetCommandBars(CmdBar1.GetDispatch());
            DkPane1.Options.DefaultPaneOptions = PaneOptions.PaneNoCaption;
            DkPane1.Options.HideClient = true;
            var paneDetail = DkPane1.CreatePane(ResPane.Main, 300, 300, DockingDirection.DockTopOf, null);
            paneDetail.MinTrackSize.Height = 100;
            paneDetail.Select();
            var paneFilters = DkPane1.CreatePane(ResPane.Filter, 500, 500, DockingDirection.DockBottomOf, DkPane1.get_Panes(1));
            paneFilters.MinTrackSize.Height = 200;
            paneFilters.Select();
            DkPane2.Options.DefaultPaneOptions = PaneOptions.PaneNoCaption | PaneOptions.PaneNoFloatable | PaneOptions.PaneNoCloseable;
            DkPane2.Options.HideClient = true;
            var paneDiagram = DkPane2.CreatePane(ResPane.Diagram, 600, 100, DockingDirection.DockLeftOf, null);
            paneDiagram.MinTrackSize.Width = 200;
            paneDiagram.Select();
            var paneProces = DkPane2.CreatePane(ResPane.Properties, 200, 100, DockingDirection.DockRightOf, DkPane2.get_Panes(1));
            paneProces.MinTrackSize.Width = 200;
            paneProces.Select();
            // Single-execution mode closes the list pane and skips restoring its saved layout, so
            // only the diagram area shows.
            if (_Execution == null)
                SettingsManager.RestoreState(DkPane1);
            else
                DkPane1.FindPane(ResPane.Main).Close();
            SettingsManager.RestoreState(DkPane2);

            rptExecutions.Icons = ObteTo.Gdm.Resources.ResourceManager.ReportIcons;
            // Columns 0 to 11 match the item order in ShowExecutions; the report sorts by the
            // Start column by default.
            rptExecutions.Columns.Add(0, "Id", 20, ReportColumnOption.Visible);
            rptExecutions.Columns.Add(1, PRIORITY_FILTER_NAME, 1808, String.Empty, ReportColumnOption.Visible);
            rptExecutions.Columns.Add(2, STATUS_FILTER_NAME, 75, _Job == null ? ReportColumnOption.Default : ReportColumnOption.Default);
            rptExecutions.Columns.Add(3, CATEGORY_FILTER_NAME, 75, _Job == null ? ReportColumnOption.Default : ReportColumnOption.Default | ReportColumnOption.Groupable);
            rptExecutions.Columns.Add(4, NAME_FILTER_NAME, 75, _Job == null ? ReportColumnOption.Default : ReportColumnOption.Default | ReportColumnOption.Groupable);
            rptExecutions.Columns.Add(5, "Workflow", 75, ReportColumnOption.Default | ReportColumnOption.Groupable);
            rptExecutions.Columns.Add(6, "Scheduled", 40, ReportColumnOption.Default | ReportColumnOption.Groupable);
            rptExecutions.Columns.Add(7, "Start", 40, ReportColumnOption.Default);
            rptExecutions.Columns.Add(8, "End", 40, ReportColumnOption.Default);
            rptExecutions.Columns.Add(9, "Server", 50, ReportColumnOption.Default | ReportColumnOption.Groupable);
            rptExecutions.Columns.Add(10, "Reason", 150, ReportColumnOption.Default | ReportColumnOption.Groupable);
            rptExecutions.Columns.Add(11, "Message", 150, ReportColumnOption.Default);
            rptExecutions.SortOrder.Add(rptExecutions.Columns.get_Column(7));
            // Saved list layout is keyed separately for the all-jobs form (0) and the job-scoped
            // form (1), matching the key FormClosing saves under.
            if (_Execution == null) SettingsManager.RestoreState(rptExecutions.GetStateKey(_Job == null ? 0 : 1), rptExecutions);

            rptDetails.Icons = ResourceManager.ReportIcons;
            rptDetails.Columns.Add(0, "Icon", 1700, String.Empty, ReportColumnOption.Movable);
            rptDetails.Columns.Add(1, "Source", 100, ReportColumnOption.None);
            rptDetails.Columns.Add(2, NAME_FILTER_NAME, 100, ReportColumnOption.Visible | ReportColumnOption.Default);
            rptDetails.Columns.Add(3, "Value", 100, ReportColumnOption.Visible | ReportColumnOption.Default);
            // The details grid groups its rows by the Source column.
            rptDetails.GroupsOrder.Add(rptDetails.Columns.get_Column(1));
            SettingsManager.RestoreState(rptDetails);

            // The filters act as single-choice search filters; ExecSearch reads one value per
            // filter name.
            FiltersView1.ViewMode = FiltersViewMode.Search;
            FiltersView1.AllowViews = false;
            FiltersView1.DisableView = true;
            FiltersView1.UseAsyncTasks = true;
            FiltersView1.UseVirtualLists = false;
            FiltersView1.MultiSelect = false;
            FiltersView1.Initialize(_Manager.Dialogs);

            diagramView1.ShowScrollbars = false;
            diagramView1.Diagram = diagram1;
            StepRenderer.ApplyTheme(diagramView1);
            StepRenderer.ApplyTheme(diagram1, StepRenderer.EnableThemes);
            SettingsManager.OnChange += SettingsManager_OnChange;
            // Called once directly because SystemColorsChanged only fires on later color changes.
            frmExecutions_SystemColorsChanged(this, EventArgs.Empty); // Update system colors once!
            ResumeLayout();
            // Titles name the job or the execution's job. Only the all-jobs form subscribes to job
            // notifications, and FormClosing unsubscribes under the same condition.
            if (_Job != null) {
                Text += " - " + _Job.Name;
                cbMain.Text = "Executions for " + (string.IsNullOrEmpty(_Job.Description) ? _Job.Name : _Job.Description);
            }
            else if (_Execution != null) {
                Text += " - " + _Execution.JobName;
            }
            else
                _Manager.OnJob += Manager_OnJob; // Set notification for all jobs!
        }

        /// <summary>
        /// Handles the AttachPaneEvent event of the DkPane1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="_DDockingPaneEvents_AttachPaneEvent" /> instance containing the event data.</param>
        private void DkPane1_AttachPaneEvent(Object sender, AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEvent e) {
            // Hosts panels in DkPane1's panes by giving each pane a panel's window handle: Main
            // gets the list panel, Filter gets the diagram area, and other panes keep their own
            // handle.
            var pane = e.item;
            Int32 oh;
            switch (e.item.Id) {
                case ResPane.Main:
                    oh = pnlMain.Handle.ToInt32(); break;
                case ResPane.Filter:
                    oh = pnlClient.Handle.ToInt32(); break;
                default:
                    oh = e.item.Handle; break;
            }
            pane.Handle = oh;
        }

        /// <summary>
        /// Handles the AttachPaneEvent event of the DkPane2 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="_DDockingPaneEvents_AttachPaneEvent" /> instance containing the event data.</param>
        private void DkPane2_AttachPaneEvent(Object sender, AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEvent e) {
            // Hosts the diagram panel in the Diagram pane and the details panel in the Properties
            // pane; other panes keep their own handle.
            var pane = e.item;
            Int32 oh;
            switch (e.item.Id) {
                case ResPane.Diagram:
                    oh = pnlDiagram.Handle.ToInt32(); break;
                case ResPane.Properties:
                    oh = pnlDetails.Handle.ToInt32(); break;
                default:
                    oh = e.item.Handle; break;
            }
            pane.Handle = oh;
        }

        /// <summary>
        /// Handles the <see cref="Form.FormClosing"/> event of the <see cref="frmExecutions"/> control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="FormClosingEventArgs"/> instance containing the event data.</param>
        private void frmExecutions_FormClosing(Object sender, FormClosingEventArgs e) {
            Hide(); // avoid empty space on saving...
            // The timer and both workers are stopped before state is saved so no background
            // completion touches controls while the form closes.
            StopDelayTimer();
            CancelExecutionWorker();
            CancelSearchWorker();
            if (_Job == null && _Execution == null) _Manager.OnJob -= Manager_OnJob;
            SettingsManager.OnChange -= SettingsManager_OnChange;
            // List and list-pane layouts are saved only where they were created and restored, that
            // is, outside single-execution mode.
            if (_Execution == null) {
                SettingsManager.SaveState(rptExecutions.GetStateKey(_Job == null ? 0 : 1), rptExecutions);
                SettingsManager.SaveState(DkPane1);
            }
            SettingsManager.SaveState(rptDetails);
            SettingsManager.SaveState(DkPane2);
            SettingsManager.SaveState(this);
        }

        /// <summary>
        /// Handles the <see cref="Form.FormClosed"/> event of the <see cref="frmExecutions"/> control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="FormClosedEventArgs"/> instance containing the event data.</param>
        private void frmExecutions_FormClosed(Object sender, FormClosedEventArgs e) {
            // Gives focus back to the owning window after closing, when there is one.
            Owner?.Activate();
        }

        /// <summary>
        /// Handles the <see cref="Control.Paint"/> event of the pnlDiagram control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="PaintEventArgs"/> instance containing the event data.</param>
        private void pnlDiagram_Paint(Object sender, PaintEventArgs e) {
            // Draws a one-pixel border inside the panel; its one-pixel padding keeps the docked
            // diagram view off it. Width and height shrink by one because DrawRectangle covers
            // width+1 by height+1 pixels; on a 477 by 203 panel the border spans pixels 0 to 476
            // and 0 to 202.
            var brd = pnlDiagram.ClientRectangle;
            brd.Height -= 1; brd.Width -= 1;
            e.Graphics.Clear(pnlDiagram.BackColor);
            e.Graphics.DrawRectangle(new System.Drawing.Pen(_BorderClr), brd);
        }

        /// <summary>
        /// Handles the <see cref="Control.SystemColorsChanged"/> event of the <see cref="frmExecutions" /> control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void frmExecutions_SystemColorsChanged(Object sender, EventArgs e) {
            // The border color follows the current theme of this window and is read by
            // pnlDiagram_Paint.
            _BorderClr = WinGlobals.GetThemedBorderColor(Handle);
        }

        /// <summary>
        /// Provides support for executions variables.
        /// </summary>
        private class VarViewer {
            /// <summary>
            /// The source
            /// </summary>
            private readonly variableType _Var;

            /// <summary>
            /// Gets the name.
            /// </summary>
            /// <value>The name.</value>
            public String Name {
                get { return _Var.name; }
            }

            /// <summary>
            /// Gets the value.
            /// </summary>
            /// <value>The value.</value>
            public String Value {
                get {
                    // Shows the first value slot that is set, in this fixed order. Lists and maps
                    // show an item count such as 3 items, or Empty when they have no items; a
                    // variable with no slot set shows an empty string.
                    if (_Var.list != null) return (_Var.list.Items != null ? _Var.list.Items.Length.ToString() + " items" : "Empty");
                    if (_Var.map != null) return (_Var.map.Items != null ? _Var.map.Items.Length.ToString() + " items" : "Empty");
                    if (_Var.@string != null) return _Var.@string.value;
                    if (_Var.expression != null) return _Var.expression.value;
                    if (_Var.date != null) return _Var.date.value;
                    if (_Var.@short != null) return _Var.@short.value.ToString();
                    if (_Var.@long != null) return _Var.@long.value.ToString();
                    if (_Var.@int != null) return _Var.@int.value.ToString();
                    if (_Var.@float != null) return _Var.@float.value.ToString();
                    if (_Var.@double != null) return _Var.@double.value.ToString();
                    if (_Var.@byte != null) return _Var.@byte.value.ToString();
                    if (_Var.boolean != null) return _Var.boolean.value.ToString();
                    return String.Empty;
                }
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="VarViewer"/> class.
            /// </summary>
            /// <param name="var">The variable.</param>
            public VarViewer(variableType var) {
                _Var = var;
            }
        }
    }
}
