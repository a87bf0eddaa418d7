/*
 * Plugs workflows into the host IDE. It adds Workflows, Workflow Jobs and Workflow Tasks folders,
 * fills the shared explorer list for whichever folder is selected, and sends menu, ribbon,
 * context-menu and keyboard commands to workflow designers, job dialogs and task assignment.
 * OnStartup builds a WorkflowManager and then sets up folders, menus and browser in that order;
 * OnShutdown tears them down in reverse. Most handlers branch on Folders.SelNodeInfo.RefTypeText,
 * and each list row carries its WorkflowInfo, JobInfo or TaskExecution in Tag, which later
 * commands read back. Open designer forms are tracked in _Designers by workflow id, with negative
 * ids for unsaved workflows.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;

using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Base.API;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Workflow.API;
using ObteTo.Gdm.Workflow.Steps;

using XtremeReportControl;
using XtremeCommandBars;
using XtremeDockingPane;
using Ixbetia.WinACL;
using ObteTo.Gdm.Workflow.JbpmXml;
using Task = System.Threading.Tasks.Task;

namespace ObteTo.Gdm.Workflow
{
    using Workflow = ObteTo.Gdm.Workflow.API.Workflow;
    using Timer = ObteTo.Gdm.Workflow.API.Timer;

    /// <summary>
    /// State is split three ways: the manager holds data and server calls, _Designers holds open
    /// designer forms, and the toolbox pane is created only on first use. The two handlers that can
    /// be reached off the UI thread, LoadJobCategories after its await and WorkflowAPI_OnException,
    /// marshal back with Invoke or BeginInvoke before touching controls.
    /// </summary>
    [GdmExtension("C33A997F-9D21-491D-B8A4-5A844D9E7465", ProductKind.Workflow)]
    [GroupPolicy("ObteTo\\Plugins", "DisableWorkflowPlugin")]
    public sealed class GdmPlugin : IdePluginExt
    {
        #region Private Fields

        /// <summary>
        /// Open designer forms, keyed by workflow id. Saved workflows use their own id, while new
        /// and cloned ones get negative keys from _NextId, so the two ranges stay apart as long as
        /// real ids are positive. SortedList keeps keys in order, so Keys[0] in UninitializeBrowser
        /// is always the lowest key, and unsaved designers close first.
        /// </summary>
        private readonly SortedList<int, frmDesigner> _Designers = new SortedList<int, frmDesigner>();

        /// <summary>
        /// Created in OnStartup and set to null in OnShutdown. Most members use it without a null
        /// check, so they only work between those two calls.
        /// </summary>
        private WorkflowManager _Manager;
        /// <summary>
        /// Set only in the classic menu layout, when Menus.RibbonUI is false; UninitializeMenus
        /// deletes the toolbar and sets this back to null.
        /// </summary>
        private CommandBar _Toolbar;
        /// <summary>
        /// The toolbox pane and its action browser are created together on the first ShowToolbox
        /// call and stay null until then. HideToolbox, UninitializeMenus and the settings handler
        /// check for that null.
        /// </summary>
        private Pane _Pane;
        private ActionBrowser _ActionBrowser;
        /// <summary>
        /// Chooses the source for the tasks folder: true lists GetMyTasks, false lists
        /// GetMyWorkgroupTasks. The MyTasks and TeamTasks commands set it and refresh. Command
        /// update uses it to check the matching button and to enable Myself only in the workgroup
        /// view.
        /// </summary>
        private bool _MyTasks = true;
        /// <summary>
        /// Counter for temporary designer keys. It is decremented before each use, so the first new
        /// workflow gets -1 and the next -2; it never counts back up while the plugin runs.
        /// </summary>
        private int _NextId;

        #endregion

        #region Internal Properties
        
        internal WorkflowManager Manager => _Manager;
        /// <summary>
        /// Shortcut to the manager's API object. Reading it before OnStartup or after OnShutdown
        /// throws, because _Manager is null then.
        /// </summary>
        internal WorkflowActions WorkflowAPI => _Manager.WorkflowAPI;
        internal ActionBrowser ActionBrowser => _ActionBrowser;

        /// <summary>
        /// The build data reported to the host comes from the manager, so these overrides also need
        /// _Manager to exist.
        /// </summary>
        protected override DateTime BuildDate => _Manager.BuildDate;
        protected override string BuildVersion => _Manager.BuildVersion;

        /// <summary>
        /// Null when the active MDI child is some other kind of form or there is none.
        /// ActiveStepFactory and Plugin_ChildActivate rely on that null.
        /// </summary>
        internal frmDesigner ActiveDesigner => ActiveMdiChild as frmDesigner;
        internal StepFactory ActiveStepFactory => ActiveDesigner?.StepFactory;

        #endregion

        #region Internal Methods

        /// <summary>
        /// Reloads a workflow by uri into a fresh designer. If a designer for id is already open,
        /// the user is told and that designer is closed. DoEvents before and after lets pending
        /// window messages run, so the dialog and the close finish before loading starts. The
        /// workflow is then fetched again by uri and handed to OpenDesigner(Workflow), which
        /// activates any form still registered under the same id instead of creating a new one.
        /// </summary>
        internal void ReopenDesigner(int id, string uri)
        {
            if (_Designers.ContainsKey(id))
            {
                Application.DoEvents();
                TaskDialog.Show("Workflow Explorer", ResModule.LoadResString(151), TaskDialogIcon.Shield, TaskDialogButton.Ok);
                _Designers[id].Close();
                Application.DoEvents();
            }

            using (new WaitCursor())
            {
                // GetWorkflow may return null; in that case nothing is opened and no message is
                // shown here.
                var activity = _Manager.GetWorkflow(uri);

                if (activity != null)
                {
                    OpenDesigner(activity);
                }
            }
        }

        #endregion

        #region Private Methods

        #region Workflow

        /// <summary>
        /// Opens the designer for the workflow that the selected job runs. First the job's workflow
        /// entry is found. If a designer for it is already open, that one is activated. Otherwise
        /// read permission on the workflow uri is checked, the workflow is loaded by id and opened.
        /// A failed load shows the API's stored exception when there is one. With no job selected,
        /// nothing happens.
        /// </summary>
        private void OpenJobDesigner()
        {
            using (new WaitCursor())
            {
                var job = Explorer.Browser.GetSelItem<JobInfo>();

                if (job == null)
                {
                    return;
                }

                // A job whose workflow is not in Manager.Workflows has nothing to open.
                var jobWorkflow = (string.IsNullOrEmpty(job.WorkflowName)) ? _Manager.Workflows.Find(job.WorkflowId) :
                    _Manager.Workflows.Find(job.WorkflowName);

                if (jobWorkflow == null)
                {
                    return;
                }

                var id = jobWorkflow.Id;

                if (ActivateDesigner(id))
                {
                    return;
                }

                // The id is looked up again to get the entry for the permission check. If this
                // lookup returns null, the check is skipped and loading goes ahead.
                var wfInfo = _Manager.Workflows.Find(id);

                if (wfInfo != null && !PolicyControl.CanRead(wfInfo.Uri))
                {
                    ErrorDialog.Show(GenericError.ReadDenied, wfInfo.Uri);
                    return;
                }

                var workflow = Manager.GetWorkflow(id);

                if (workflow != null)
                {
                    OpenDesigner(workflow);
                    return;
                }

                // GetWorkflow returned null. An error is shown only when the API recorded an
                // exception; otherwise the command ends without a message.
                if (WorkflowAPI.HasException)
                {
                    TaskDialog.Show("Workflow Explorer", ResModule.LoadResString(107), WorkflowAPI.Exception, TaskDialogIcon.Error, TaskDialogButton.Ok);
                }
            }
        }

        /// <summary>
        /// Opens the selected workflow, or a copy of it when isClone is true. A plain open first
        /// switches to a designer already showing it; a clone never does, so the copy can sit
        /// beside the original. A clone needs both create and read rights and reports CopyDenied on
        /// failure; a plain open needs read rights only and reports ReadDenied.
        /// </summary>
        private void OpenDesigner(bool isClone)
        {
            using (new WaitCursor())
            {
                var wfInfo = Explorer.Browser.GetSelItem<WorkflowInfo>();

                if (!isClone && ActivateDesigner(wfInfo.Id))
                {
                    return;
                }

                if (isClone)
                {
                    if (!GwfGlobals.CanCreateWorkflows(PolicyControl) || !PolicyControl.CanRead(wfInfo.Uri))
                    {
                        ErrorDialog.Show(GenericError.CopyDenied, wfInfo.Uri);
                        return;
                    }
                }
                else if (!PolicyControl.CanRead(wfInfo.Uri))
                {
                    ErrorDialog.Show(GenericError.ReadDenied, wfInfo.Uri);
                    return;
                }

                var workflow = Manager.GetWorkflow(wfInfo.Id);

                if (workflow == null)
                {
                    return;
                }

                // Clone, ResetIds and a null Name turn the loaded workflow into an unsaved one. If
                // its Id is then 0, OpenDesigner(Workflow) checks create rights again and gives it
                // a negative key.
                if (isClone)
                {
                    workflow = workflow.Clone();
                    workflow.ResetIds();
                    workflow.Name = null;
                }

                OpenDesigner(workflow);
            }
        }

        /// <summary>
        /// Shows a designer for wf and registers it in _Designers. An Id of 0 marks a new workflow:
        /// create rights are checked and the Id is replaced with the next negative key. For
        /// example, with _NextId at -2 the counter becomes -3 and wf.Id is set to -3. An id that
        /// already has a designer just activates it. Errors raised while building or showing the
        /// form are caught and shown in a dialog.
        /// </summary>
        private void OpenDesigner(Workflow wf)
        {
            if (wf.Id == 0)
            {
                if (!GwfGlobals.CanCreateWorkflows(PolicyControl))
                {
                    ErrorDialog.Show(GenericError.CreateDenied);
                    return;
                }

                // This changes the caller's workflow object: wf.Id becomes the negative key, and
                // that is the id the designer works with from now on.
                _NextId--;
                wf.Id = _NextId;
            }

            if (_Designers.ContainsKey(wf.Id))
            {
                _Designers[wf.Id].Activate();
                return;
            }

            try
            {
                using (new WaitCursor())
                {
                    // The value is discarded; only evaluating the Deployments getter before the
                    // designer is built matters here.
                    _Manager.Deployments.ToString();
                    // The designer becomes an MDI child of the host window, sized to fill the MDI
                    // client area, and is registered before Show so lookups during showing find
                    // it.
                    var designer = new frmDesigner(this, wf) {MdiParent = MdiOwner, Size = MdiClient.Size};
                    _Designers.Add(wf.Id, designer);

                    designer.Show();

                    // Activate is called only when Show did not already make the new form the
                    // active tab.
                    if (!designer.IsActiveTab())
                    {
                        designer.Activate();
                    }
                }
            }
            catch (Exception ex)
            {
                TaskDialog.Show("Workflow Explorer", ResModule.LoadResString(152), ex, TaskDialogIcon.Error, TaskDialogButton.Ok);
            }
        }

        /// <summary>
        /// Returns true and brings the designer forward when one is registered under id. A false
        /// result tells callers to go on and open a new one.
        /// </summary>
        internal bool ActivateDesigner(int id)
        {
            if (!_Designers.ContainsKey(id))
            {
                return false;
            }

            _Designers[id].Activate();
            return true;
        }

        /// <summary>
        /// Moves a designer from one key to another without closing it. For example, from temporary
        /// key -1 to 57: the form is added under 57, then -1 is removed. Nothing happens when the
        /// keys are equal or id is not registered. SortedList.Add throws if newId is already taken,
        /// and the old key then stays in place.
        /// </summary>
        internal void SwapDesigner(int id, int newId)
        {
            if (id == newId || !_Designers.ContainsKey(id))
            {
                return;
            }

            _Designers.Add(newId, _Designers[id]);
            _Designers.Remove(id);
        }

        /// <summary>
        /// Removes only the bookkeeping entry; the form itself is not closed here.
        /// </summary>
        internal void CloseDesigner(int id)
        {
            if (!_Designers.ContainsKey(id))
            {
                return;
            }

            _Designers.Remove(id);
        }

        /// <summary>
        /// Deletes the selected workflow after these checks, in order: the global delete right; a
        /// confirmation that lists any jobs still pointing at the workflow; the per-uri delete
        /// right; and a second prompt when a designer for it is open. A No at any prompt or a
        /// failed check leaves everything unchanged. The list row is removed and the open designer
        /// closed only if the manager reports success.
        /// </summary>
        private void DeleteWorkflow()
        {
            if (!GwfGlobals.CanDeleteWorkflows(PolicyControl))
            {
                ErrorDialog.Show(GenericError.DeleteDenied);
                return;
            }

            var info = Explorer.Browser.GetSelItem<WorkflowInfo>();
            // Jobs refer to workflows by id or by name, and both are matched; names are compared
            // ignoring case. The job names are sorted for the message. For example, jobs Nightly
            // and Archive that both name this workflow are listed as Archive, then Nightly.
            var jobs = (from j in Manager.Jobs
                        where j.WorkflowId == info.Id || string.Compare(j.WorkflowName, info.Name, StringComparison.OrdinalIgnoreCase) == 0
                        select j.Name).OrderBy(s => s).Select(s => s).ToArray();

            var msg = ResModule.LoadResString(108, info.Name);

            if (jobs.Length > 0)
            {
                // With dependent jobs, the prompt has a title, the job list, a link that copies
                // it, and the Shield icon. Without any, a plain question is asked instead.
                msg += ResModule.LoadResString(109, jobs.Join("\r\n"), TaskDialog.CreateHyperlink("Copy", TaskDialogHyperlink.CopyAll));

                if (TaskDialog.Show("Delete Workflow", msg, TaskDialogIcon.Shield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No)
                {
                    return;
                }
            }
            else if (TaskDialog.Show(msg, TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No)
            {
                return;
            }

            if (!PolicyControl.CanDelete(info.Uri))
            {
                ErrorDialog.Show(GenericError.DeleteDenied, info.Uri);
                return;
            }

            // Asked only when a designer for this workflow is open. Answering No keeps both the
            // workflow and the designer.
            if (_Designers.ContainsKey(info.Id) && TaskDialog.Show(ResModule.LoadResString(110), TaskDialogIcon.Question,
                    TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No)
            {
                return;
            }

            if (!_Manager.DeleteWorkflow(info))
            {
                return;
            }

            Explorer.Browser.RemoveSelected();

            if (!_Designers.ContainsKey(info.Id))
            {
                return;
            }

            // The entry is removed only if it is still present after Close returns.
            _Designers[info.Id].Close();

            if (_Designers.ContainsKey(info.Id))
            {
                _Designers.Remove(info.Id);
            }
        }

        #endregion

        #region Browser

        /// <summary>
        /// Rebuilds the explorer list for the Workflows folder. The task panel is set up first and
        /// kept even when the explorer is hidden; only after that does the early return skip the
        /// list. Columns are added and the saved layout restored before any rows are added. Each
        /// row's items must follow the WfColumnKind values, because UpdateWorkflow addresses cells
        /// by (int)WfColumnKind.
        /// </summary>
        private void ListWorkflows()
        {
            TaskPanel.Clear();
            TaskPanel.NewKey("101000");
            TaskPanel.AddGroup(0, "Workflow Tasks");
            TaskPanel.AddCommand(0, 101003, "New Workflow", 101003, IdeCmdActionState.Visible);
            TaskPanel.AddDetail("Workflows", "Contains workflow designers");

            if (!Explorer.Shown)
            {
                return;
            }

            Explorer.Reset();

            #region Browser

            Explorer.CaptionBar.Image = Folders.ImageList.Images["101000"];
            Explorer.CaptionBar.Text = @"Workflows";

            Explorer.Browser.ShowColumns(IdeViewMode.Custom);
            // CustomKey and RestoreState use the same name, so this view's column layout is kept
            // under its own key, apart from the job and task views.
            Explorer.Browser.CustomKey = @"Workflows";

            var columns = Explorer.Control.Columns;
            columns.Add((int)WfColumnKind.Icon, "Icon", 1700, string.Empty,
                ReportColumnOption.AllowDrag | ReportColumnOption.AllowSort);
            columns.Add((int)WfColumnKind.Shield, "Shield", 1620, string.Empty,
                ReportColumnOption.AllowSort | ReportColumnOption.AllowResize | ReportColumnOption.AllowDrag);
            columns.Add((int)WfColumnKind.VersionStatus, "Version Status", 1781, string.Empty,
                ReportColumnOption.AllowSort);

            columns.Add((int)WfColumnKind.Id, "Id", 30, ReportColumnOption.AllowSort | ReportColumnOption.AllowDrag |
                                                        ReportColumnOption.AllowResize);

            columns.Add((int)WfColumnKind.Name, "Name", 100, ReportColumnOption.AllowResize |
                                                             ReportColumnOption.AllowDrag | ReportColumnOption.AllowGroupBy | ReportColumnOption.AllowSort);

            columns.Add((int)WfColumnKind.Category, "Category", 100, ReportColumnOption.AllowGroupBy |
                                                                     ReportColumnOption.AllowResize | ReportColumnOption.AllowSort | ReportColumnOption.AllowDrag);

            columns.Add((int)WfColumnKind.Description, "Description", 100, ReportColumnOption.AllowGroupBy |
                                                                           ReportColumnOption.AllowResize | ReportColumnOption.AllowSort | ReportColumnOption.AllowDrag);

            columns.Add((int)WfColumnKind.Uri, "Uri", 100, ReportColumnOption.AllowResize | ReportColumnOption.AllowDrag);

            columns.Add((int)WfColumnKind.ModifiedDate, "Modified Date", 100, ReportColumnOption.AllowGroupBy |
                                                                              ReportColumnOption.AllowResize | ReportColumnOption.AllowSort | ReportColumnOption.AllowDrag);

            columns.Add((int)WfColumnKind.ModifiedBy, "Modified By", 100, ReportColumnOption.AllowGroupBy |
                                                                          ReportColumnOption.AllowResize | ReportColumnOption.AllowSort | ReportColumnOption.AllowDrag);

            Explorer.Browser.RestoreState(@"Workflows");
            Explorer.Control.Populate();

            #endregion

            #region Populate

            // shield records whether any row needs the Shield column; a single true result from
            // SetColumnShield is enough to show it.
            var ctrl = Security.Users;
            var shield = false;

            foreach (var workflow in _Manager.Workflows)
            {
                var rcd = Explorer.Control.Records.Add();

                rcd.AddItem(string.Empty).Icon = 101002;
                
                if (rcd.AddItem(string.Empty).SetColumnShield(workflow.Permission))
                {
                    shield = true;
                }

                rcd.AddItem(string.Empty).SetVersionState(workflow.VersionState);
                rcd.AddItem(workflow.Id);
                rcd.AddItem(Strings.Trim(workflow.Name));
                rcd.AddItem(Strings.Trim(workflow.Category));
                rcd.AddItem(Strings.Trim(workflow.Description));
                rcd.AddItem(Strings.Trim(workflow.Uri));
                rcd.AddItem(workflow.ModifiedDate, GlobalSettings.ShortDateTimeFormat, null, "Modified Date");
                rcd.AddItem(Strings.Trim(ctrl.GetFullName(workflow.ModifiedBy)));
                // The row's Tag holds its WorkflowInfo. Open, clone, copy, export and delete cast
                // it back from the selected rows, so every row in this view must carry one.
                rcd.Tag = workflow;
            }

            columns[(int)WfColumnKind.Shield].Visible = shield;
            Explorer.Browser.Populate();

            #endregion
        }

        /// <summary>
        /// Appends a row for a workflow reported as created and selects it. Its cells follow the
        /// same order as in ListWorkflows, but the Shield cell is left empty and the column's
        /// visibility is not recalculated. Null input is ignored.
        /// </summary>
        private void AddWorkflow(WorkflowInfo workflow)
        {
            if (workflow == null)
            {
                return;
            }

            var rcd = Explorer.Control.Records.Add();

            rcd.AddItem(string.Empty).Icon = 101002;
            rcd.AddItem(string.Empty);
            rcd.AddItem(string.Empty).SetVersionState(workflow.VersionState);
            rcd.AddItem(workflow.Id);
            rcd.AddItem(Strings.Trim(workflow.Name));
            rcd.AddItem(Strings.Trim(workflow.Category));
            rcd.AddItem(Strings.Trim(workflow.Description));
            rcd.AddItem(Strings.Trim(workflow.Uri));
            rcd.AddItem(workflow.ModifiedDate, GlobalSettings.ShortDateTimeFormat, null, "Modified Date");
            rcd.AddItem(Strings.Trim(Security.Users.GetFullName(workflow.ModifiedBy)));
            rcd.Tag = workflow;

            Explorer.Browser.Populate();

            Explorer.Browser.SelectRow(rcd);
        }

        /// <summary>
        /// Refreshes the row whose tagged workflow has the same name, compared ignoring case; the
        /// match is by name, not by id. If no row matches, nothing changes. Only cell values are
        /// rewritten: the row's Tag keeps its old WorkflowInfo object.
        /// </summary>
        private void UpdateWorkflow(WorkflowInfo workflow)
        {
            if (workflow == null)
            {
                return;
            }

            var row = Explorer.Browser.Records.Cast<ReportRecord>().FirstOrDefault(p => p.Tag is WorkflowInfo &&
                                                                                        string.Compare(((WorkflowInfo) p.Tag).Name, workflow.Name, StringComparison.OrdinalIgnoreCase) == 0);

            if (row == null)
            {
                return;
            }

            row[(int) WfColumnKind.VersionStatus].SetVersionState(workflow.VersionState);
            row[(int) WfColumnKind.Id].Value = workflow.Id;
            row[(int) WfColumnKind.Name].Value = Strings.Trim(workflow.Name);
            row[(int) WfColumnKind.Category].Value = Strings.Trim(workflow.Category);
            row[(int) WfColumnKind.Description].Value = Strings.Trim(workflow.Description);
            row[(int) WfColumnKind.Uri].Value = Strings.Trim(workflow.Uri);
            row[(int) WfColumnKind.ModifiedDate].SetValue(workflow.ModifiedDate, GlobalSettings.ShortDateTimeFormat, null, "Modified Date");
            row[(int) WfColumnKind.ModifiedBy].Value = Strings.Trim(Security.Users.GetFullName(workflow.ModifiedBy));

            Explorer.Browser.Populate();
        }

        /// <summary>
        /// Keeps the Workflows list current when the manager reports a change, but only while that
        /// folder is selected and the explorer is shown. Only Created and Updated are handled. An
        /// item that is not a WorkflowInfo becomes null through the as cast, and the called methods
        /// ignore null.
        /// </summary>
        private void Manager_OnWorkflow(object sender, ExecutionEventArgs e)
        {
            if (Folders.SelNodeInfo.RefTypeText != "101000" || !Explorer.Shown)
            {
                return;
            }

            switch (e.Method)
            {
                case ExecutionMethod.Created:
                    AddWorkflow(e.Item as WorkflowInfo);
                    break;
                case ExecutionMethod.Updated:
                    UpdateWorkflow(e.Item as WorkflowInfo);
                    break;
            }
        }

        private void CopyWorkflows()
        {
            ClipboardManager.SetUris(GetSelectedWorkflowUris());
        }

        /// <summary>
        /// A deferred query: it reads the selection when it is enumerated, not when it is called.
        /// Every selected row must be tagged with a WorkflowInfo, or the cast throws.
        /// </summary>
        private IEnumerable<string> GetSelectedWorkflowUris()
        {
            return Explorer.Browser.SelRows.Cast<ReportRow>().Select(rw => ((WorkflowInfo)rw.Record.Tag).Uri);
        }

        #endregion

        #region Jobs

        /// <summary>
        /// Starts the selected jobs, either directly or through the Run With dialog when bRunWith
        /// is true. The global execute right is checked first, then the uri of a single selected
        /// job or the whole uri set for several. Without V512, disabled jobs are filtered out
        /// first. After a successful start the user is told. If the Dashboard extension is
        /// installed, the user can jump to its history view for the first job.
        /// </summary>
        public void RunSelectedJobs(bool bRunWith)
        {
            if (!GwfGlobals.CanExecuteJobs(PolicyControl))
            {
                ErrorDialog.Show(GenericError.ExecuteDenied);
                return;
            }

            var ids = GetSelectedJobIds().ToArray();
            var uris = GetSelectedJobUris().ToArray();

            // One selected job gets a per-uri check and an error that names the uri; several get a
            // range check with a generic error. An empty selection passes both checks.
            if (ids.Length == 1 && !PolicyControl.CanExecute(uris.FirstOrDefault()))
            {
                ErrorDialog.Show(GenericError.ExecuteDenied, uris.FirstOrDefault());
                return;
            }

            if (ids.Length != 0 && !PolicyControl.CanExecute(uris))
            {
                ErrorDialog.Show(GenericError.ExecuteRangeDenied);
                return;
            }

            if (!_Manager.V512)
            {
                var enabledJobs = new Int32Collection();
                var disabledJobs = new Int32Collection();
                // With toggle false, GetSelectedJobStates counts disabled jobs as enabled when
                // VersionInfo is at least 5.1.2, so on such versions this filter keeps every
                // selected job. For example, three jobs with one disabled on an older version:
                // enabledJobs holds two, the state is Default, and after a Yes, ids becomes those
                // two.
                var state = GetSelectedJobStates(enabledJobs, disabledJobs, false);

                // False means no selected job is enabled: the user is warned and nothing runs.
                // Default means a mix, and the user is asked whether to go on.
                if (state != TriState.Default)
                {
                    if (state == TriState.False)
                    {
                        TaskDialog.Show(ResModule.LoadResString(128), TaskDialogIcon.Warning, TaskDialogButton.Ok);                        
                        return;
                    }
                }
                else  if (TaskDialog.Show(ResModule.LoadResString(129), TaskDialogIcon.Question, 
                              TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No)
                {
                    return;
                }

                // Reached for True and for a confirmed Default; in both cases only the enabled ids
                // are run from here on.
                ids = enabledJobs.ToArray();
            }

            using (new WaitCursor())
            {
                try
                {
                    // There are three paths. Run With on one job opens the single-job dialog for
                    // its JobInfo. Run With on several opens the multi-job dialog with their
                    // JobInfos. Plain Run passes the ids straight to ShowRunJobs. A false result
                    // is reported only when the API recorded an exception.
                    var started = bRunWith ? ids.Length == 1 
                        ? _Manager.ShowRunJob(_Manager.Jobs.Find(ids[0]), MdiOwner) 
                        : _Manager.ShowRunJobs(_Manager.Jobs.GetJobs(ids), MdiOwner) 
                        : _Manager.ShowRunJobs(ids, MdiOwner);

                    if (started)
                    {
                        if (IdeAppExt.IsExtensionInstalled("Dashboard"))
                        {
                            var dlg = new TaskDialog("Workflow Explorer", ResModule.LoadResString(112), TaskDialogIcon.Information, TaskDialogButton.Ok);

                            // Custom button 917 is the only choice that goes on to the dashboard.
                            // Its caption depends on whether the dashboard is already running.
                            dlg.AddCustomButton(917, (IdeApp.IsDashboardRunning() ? 
                                "Switch to" : "Launch") + " Veldelia DashBoard");

                            if ((int)dlg.Show(MdiOwner) != 917)
                            {
                                return;
                            }

                            // Only the first selected job is used for the dashboard link, which is
                            // built from the job's uri with its category added as a parameter.
                            var job = _Manager.Jobs.Find(ids[0]);

                            IdeApp.LaunchDashboard("HistoryMonitor", UriBase.SetParameter(job.Uri, "Category", job.Category));
                        }
                        else
                        {
                            TaskDialog.Show("Workflow Explorer", ResModule.LoadResString(112), TaskDialogIcon.Information, TaskDialogButton.Ok);                            
                        }
                    }
                    else if (_Manager.WorkflowAPI.HasException)
                    {
                        TaskDialog.Show("Workflow Explorer", ResModule.LoadResString(111), _Manager.WorkflowAPI.Exception, TaskDialogIcon.Error, TaskDialogButton.Ok);
                    }
                }
                catch (Exception ex)
                {
                    TaskDialog.Show("Workflow Explorer", ResModule.LoadResString(111), ex, TaskDialogIcon.Error, TaskDialogButton.Ok);
                }
            }
        }

        /// <summary>
        /// Shows the new-job dialog for the given category. On OK it refreshes the category nodes
        /// and selects the new job, taken from _Manager.SelJob. The folder type is read before the
        /// dialog because the selection changes afterwards. When starting from a category node, the
        /// new job's own category node is selected; from anywhere else, the jobs root. SelNode is
        /// cleared first, so SelectNode starts from no selection even when the target is the
        /// current node.
        /// </summary>
        private void AddJob(string category)
        {
            var type = Folders.SelNodeInfo.RefTypeText;

            if (_Manager.ShowAddJob(category, null) != DialogResult.OK)
            {
                return;
            }

            SyncCategories();
            var job = _Manager.SelJob;
            Folders.SelNode = null;

            if (type == "101030")
            {
                Folders.SelectNode(KeyInfo.GetKey("101030", 1, job.Category), false);
            }
            else
            {
                Folders.SelectNode(KeyInfo.GetKey("101001", 101026), false);
            }

            SelectJob(job.Id);
        }

        /// <summary>
        /// Edits the single selected job, or clones it when isClone is true. A clone reselects the
        /// folder and row the same way AddJob does. A plain edit patches the selected row in place.
        /// In the jobs root, every listed cell is rewritten. In a category node, the row is
        /// rewritten only while the job's category still equals the node's code; otherwise it is
        /// removed. For example, moving a job from Daily to Weekly while viewing Daily drops its
        /// row.
        /// </summary>
        private void EditJob(bool isClone)
        {
            var rcd = Explorer.Browser.SelRow.Record;

            if (_Manager.ShowEditJob((JobInfo)rcd.Tag, isClone, null) != DialogResult.OK)
            {
                return;
            }

            SyncCategories();
            var job = _Manager.SelJob;

            var key = Folders.SelNodeInfo;

            if (isClone)
            {
                Folders.SelNode = null;

                if (key.RefTypeText == "101030")
                {
                    Folders.SelectNode(KeyInfo.GetKey("101030", 1, job.Category), false);
                }
                else
                {
                    Folders.SelectNode(KeyInfo.GetKey("101001", 101026), false);
                }

                SelectJob(job.Id);
                return;
            }

            switch (key.RefTypeText)
            {
                case "101001":
                    rcd[(int)ExecutionColumnKind.Name].Value = Strings.Trim(job.Name);
                    rcd[(int)ExecutionColumnKind.Category].Value = Strings.Trim(job.Category);
                    rcd[(int)ExecutionColumnKind.Workflow].Value = Strings.Trim(_Manager.Workflows.Find(job.Workflow?.Name)?.DisplayName);
                    // The column titled Description sits at the WorkflowName index and holds the
                    // job's description, matching ListJobs.
                    rcd[(int)ExecutionColumnKind.WorkflowName].Value = Strings.Trim(job.Description);
                    rcd[(int)ExecutionColumnKind.Schedule].Value = Timer.GetDescription(job.Timer);
                    break;

                case "101030":

                    if (key.Code.Equals(job.Category))
                    {
                        rcd[(int)ExecutionColumnKind.Name].Value = Strings.Trim(job.Name);
                        rcd[(int)ExecutionColumnKind.Category].Value = Strings.Trim(job.Category);
                        rcd[(int)ExecutionColumnKind.Workflow].Value = Strings.Trim(_Manager.Workflows.Find(job.Workflow?.Name)?.DisplayName);
                        rcd[(int)ExecutionColumnKind.WorkflowName].Value = Strings.Trim(job.Description);
                        rcd[(int)ExecutionColumnKind.Schedule].Value = Timer.GetDescription(job.Timer);
                    }
                    else
                    {
                        Explorer.Browser.RemoveSelected();
                    }

                    break;
            }

            Explorer.Browser.Populate();
        }

        /// <summary>
        /// Opens the bulk edit dialog for every selected JobInfo. On OK, only the Schedule cell of
        /// each selected row is rewritten, read from the Timer on that row's own tagged JobInfo.
        /// </summary>
        private void ConfigureJobs()
        {
            if (_Manager.ShowEditJobs(new JobInfos(Explorer.Browser.GetSelItems<JobInfo>())) != DialogResult.OK)
            {
                return;
            }

            foreach (ReportRow rw in Explorer.Browser.SelRows)
            {
                rw.Record[(int)ExecutionColumnKind.Schedule].Value = Timer.GetDescription((rw.Record.Tag as JobInfo).Timer);
            }

            Explorer.Browser.Populate();
        }

        /// <summary>
        /// Deletes every selected job. One job gets a confirmation naming it and then a per-uri
        /// check; several get a count confirmation and then a range check. With nothing selected,
        /// no prompt is shown before DeleteJobs. After a successful delete the rows are removed and
        /// the folder tree is tidied, because a deleted job may have been the last one in its
        /// category.
        /// </summary>
        private void DeleteJob()
        {
            if (!GwfGlobals.CanDeleteJobs(PolicyControl))
            {
                ErrorDialog.Show(GenericError.DeleteDenied);
                return;
            }

            var ids = new Int32Collection(Explorer.Browser.SelRows.Cast<ReportRow>().Select(rw => ((JobInfo)rw.Record.Tag).Id));

            if (ids.Count == 1)
            {
                var id = (JobInfo) Explorer.Browser.SelRow.Record.Tag;

                if (TaskDialog.Show(ResModule.LoadResString(113, id.Name), TaskDialogIcon.Question,
                        TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No)
                {
                    return;
                }

                if (!PolicyControl.CanDelete(id.Uri))
                {
                    ErrorDialog.Show(GenericError.DeleteDenied, id.Uri);
                    return;
                }
            }
            else if (ids.Count > 1)
            {
                if (TaskDialog.Show(ResModule.LoadResString(114, ids.Count.ToString()), TaskDialogIcon.Question,
                        TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No)
                {
                    return;
                }

                if (!PolicyControl.CanDelete(GetSelectedJobUris()))
                {
                    ErrorDialog.Show(GenericError.DeleteRangeDenied);
                    return;
                }
            }

            if (!_Manager.DeleteJobs(ids))
            {
                return;
            }

            Explorer.Browser.RemoveSelected();

            // For example, deleting the last job under category node Daily empties the list, so
            // the Daily node itself is removed. The same delete from the jobs root keeps the root
            // and rebuilds its category children. The jobs root rebuilds categories even when rows
            // remain.
            if (Explorer.Browser.Size == 0)
            {
                if (!Folders.SelNodeInfo.Key.Equals(KeyInfo.GetKey("101001", 101026)))
                {
                    Folders.SelNode.Remove();
                }
                else
                {
                    ResetCategories();
                }
            }
            else if (Folders.SelNodeInfo.Key.Equals(KeyInfo.GetKey("101001", 101026)))
            {
                ResetCategories();
            }
        }

        /// <summary>
        /// Edits one schedule and applies it to every selected job. With exactly one selected row,
        /// the job is loaded from the server and used as the starting point; with several, a new
        /// empty Job is the template. The scheduler opens read-only when the user cannot update
        /// every selected uri. After OK, ScheduleJobs receives the selected ids and the edited job,
        /// and every selected row then shows the same schedule text.
        /// </summary>
        private void ScheduleSelectedJobs()
        {
            using (new WaitCursor())
            {
                var job = new Job();
                var uris = GetSelectedJobUris().ToArray();

                if (Explorer.Browser.SelRowsSize == 1)
                {
                    job = WorkflowAPI.GetJob(((JobInfo)Explorer.Browser.SelRow.Record.Tag).Id);
                }

                // Only the single-row path can produce null. An error is shown only if the API
                // recorded an exception, and the command then ends.
                if (job == null)
                {
                    if (WorkflowAPI.HasException)
                    {
                        TaskDialog.Show("Workflow Explorer", ResModule.LoadResString(115), _Manager.WorkflowAPI.Exception, TaskDialogIcon.Error, TaskDialogButton.Ok);
                    }

                    return;
                }

                // A job with Id above 1 is edited through the object Clone returns, not through
                // the one GetJob returned.
                var changes = job.Id > 1;

                if (changes)
                {
                    job = job.Clone();
                }

                // The scheduler always gets a Timer; a missing one is replaced by a Timer with an
                // empty cron expression.
                if (job.Timer == null)
                {
                    job.Timer = new Timer() { CronExpression = string.Empty };
                }

                if (_Manager.ShowScheduler(job, !PolicyControl.CanUpdate(uris), null) != DialogResult.OK)
                {
                    return;
                }

                // A job with a positive Id and no User asks the user to sign in first. Cancelling
                // ends the command before anything is scheduled; on OK, the chosen user is stored
                // on the job.
                if (job.Id > 0 && job.User == null)
                {
                    if (_Manager.Security.ShowAuthenticateUser(job.User) == DialogResult.OK)
                    {
                        job.User = _Manager.Security.SelUser;
                    }
                    else
                    {
                        return;
                    }
                }

                if (!_Manager.ScheduleJobs(GetSelectedJobIds(), job))
                {
                    return;
                }

                var tmg = Timer.GetDescription(job.Timer);

                foreach (ReportRow rw in Explorer.Browser.SelRows)
                {
                    rw.Record[(int)ExecutionColumnKind.Schedule].Value = tmg;
                }

                Explorer.Browser.Populate();
            }
        }

        /// <summary>
        /// Needs update rights on every selected uri, and picks the single or range error by count.
        /// The flag sent to EnableJobs is true only when every selected job is enabled now, which
        /// matches the checked state of the JobState command in the context menu. After success,
        /// each row's status cell is redrawn from its JobInfo's IsDisabled.
        /// </summary>
        private void EnableSelectedJobs()
        {
            var uris = GetSelectedJobUris().ToArray();

            if (!PolicyControl.CanUpdate(uris))
            {
                ErrorDialog.Show(uris.Length == 1 ? GenericError.UpdateDenied : GenericError.UpdateRangeDenied);
                return;
            }

            using (new WaitCursor())
            {
                if (!_Manager.EnableJobs(GetSelectedJobIds(), GetSelectedJobStates() == TriState.True))
                {
                    return;
                }

                foreach (var rcd in Explorer.Browser.SelRows.Cast<ReportRow>().Select(rw => rw.Record))
                {
                    rcd[(int) ExecutionColumnKind.JobStatus].SetJobState(((JobInfo)rcd.Tag).IsDisabled);
                }

                Explorer.Browser.Populate();
            }
        }

        /// <summary>
        /// Rebuilds the explorer list for the jobs root or for one category node. byCategory picks
        /// a separate saved layout key and clears every option on the Category column, since rows
        /// in a category view all share one category. Rows follow the ExecutionColumnKind indexes
        /// that EditJob, ConfigureJobs, ScheduleSelectedJobs and EnableSelectedJobs write into, and
        /// each row's Tag holds its JobInfo.
        /// </summary>
        private void ListJobs(JobInfos jobs, bool byCategory)
        {
            TaskPanel.Clear();
            TaskPanel.NewKey("101001");
            TaskPanel.AddGroup(0, @"Workflow Job");
            TaskPanel.AddCommand(0, 101005, @"New Workflow Job", 101005, IdeCmdActionState.Visible);
            TaskPanel.AddDetail("Workflow Jobs", "Contains scheduled workflow jobs");

            if (!Explorer.Shown)
            {
                return;
            }

            Explorer.Reset();

            #region Browser

            Explorer.CaptionBar.Image = Folders.ImageList.Images["101001"];
            Explorer.CaptionBar.Text = @"Workflow Jobs";

            Explorer.Browser.ShowColumns(IdeViewMode.Custom);
            Explorer.Browser.CustomKey = byCategory ? "WorkflowJobCategory" : "WorkflowJobs";

            var columns = Explorer.Control.Columns;
            var shield = false;

            columns.Add((int)ExecutionColumnKind.Icon, "Icon", 1700, string.Empty,
                ReportColumnOption.AllowDrag | ReportColumnOption.AllowSort);
            columns.Add((int)ExecutionColumnKind.Shield, "Shield", 1620, string.Empty, 
                    ReportColumnOption.AllowSort | ReportColumnOption.AllowResize | ReportColumnOption.AllowDrag);
            columns.Add((int)ExecutionColumnKind.WorkflowStatus, "Workflow Status", 1781, string.Empty,
                ReportColumnOption.AllowSort);
            columns.Add((int)ExecutionColumnKind.JobStatus, "Job Status", 1756, string.Empty,
                ReportColumnOption.AllowSort);

            columns.Add((int)ExecutionColumnKind.Id, "Id", 30, ReportColumnOption.AllowDrag | ReportColumnOption.AllowSort | 
                                                                     ReportColumnOption.AllowResize);

            columns.Add((int)ExecutionColumnKind.Name, "Name", 100, ReportColumnOption.AllowGroupBy | ReportColumnOption.AllowResize | 
                                                                    ReportColumnOption.AllowSort | ReportColumnOption.AllowDrag);

            columns.Add((int)ExecutionColumnKind.Category, "Category", 100, byCategory ? 
                    ReportColumnOption.None : ReportColumnOption.AllowGroupBy | 
                        ReportColumnOption.AllowResize | ReportColumnOption.AllowSort | ReportColumnOption.AllowDrag);

            columns.Add((int)ExecutionColumnKind.Workflow, "Workflow", 100, ReportColumnOption.AllowGroupBy | ReportColumnOption.AllowResize | 
                                                                            ReportColumnOption.AllowSort | ReportColumnOption.AllowDrag);

            columns.Add((int)ExecutionColumnKind.WorkflowName, "Description", 100, ReportColumnOption.AllowGroupBy | ReportColumnOption.AllowResize |
                                                                               ReportColumnOption.AllowSort | ReportColumnOption.AllowDrag);

            columns.Add((int)ExecutionColumnKind.Schedule, "Schedule", 100, ReportColumnOption.AllowGroupBy | ReportColumnOption.AllowResize |
                                                                            ReportColumnOption.AllowSort | ReportColumnOption.AllowDrag);

            Explorer.Browser.RestoreState(byCategory ? "WorkflowJobCategory" : "WorkflowJobs");
            Explorer.Control.Populate();

            #endregion

            #region Populate

            jobs.Sort();

            foreach (var job in jobs)
            {
                var rcd = Explorer.Control.Records.Add();
                // Jobs link to workflows by name when they have one and by id otherwise. A missing
                // workflow gives DeployState.Development and an empty name.
                var wfInfo = string.IsNullOrEmpty(job.WorkflowName) ? _Manager.Workflows.Find(job.WorkflowId) :
                    _Manager.Workflows.Find(job.WorkflowName);

                rcd.AddItem(string.Empty).Icon = 101026;
                
                if (rcd.AddItem(string.Empty).SetColumnShield(job.Permission))
                {
                    shield = true;
                }

                rcd.AddItem(string.Empty).SetVersionState(wfInfo?.VersionState ?? DeployState.Development);
                rcd.AddItem(string.Empty).SetJobState(job.IsDisabled);
                rcd.AddItem(job.Id);
                rcd.AddItem(Strings.Trim(job.Name));
                rcd.AddItem(Strings.Trim(job.Category));
                rcd.AddItem(Strings.Trim(wfInfo?.DisplayName));
                rcd.AddItem(Strings.Trim(job.Description));
                rcd.AddItem(Timer.GetDescription(job.Timer));
                rcd.Tag = job;
            }

            // As in the Workflows view, the Shield column is shown only when at least one job's
            // permission produced a shield.
            columns[(int)ExecutionColumnKind.Shield].Visible = shield;
            Explorer.Browser.Populate();

            #endregion
        }

        /// <summary>
        /// Brings the category nodes under the jobs root into line with the categories of the
        /// cached jobs, with the tree update wrapped in BeginUpdate and EndUpdate.
        /// </summary>
        private void SyncCategories()
        {
            Folders.BeginUpdate();
            SyncCategories(_Manager.Jobs.QuickList(p => p.Category, true).ToArray());
            Folders.EndUpdate();
        }

        /// <summary>
        /// Does nothing when the jobs root is not in the tree. A root holding only a partial
        /// placeholder, or no children, is rebuilt from the list in its given order. Otherwise,
        /// missing categories are added, and nodes whose code is not in the list are removed until
        /// the counts match. For example, children A, B, C with categories A, B, D: D is added to
        /// make four nodes, C is removed to make three, and the method returns.
        /// </summary>
        private void SyncCategories(string[] categories)
        {
            var node = Folders.FindNode(KeyInfo.GetKey("101001", 101026), true);

            if (node == null)
            {
                return;
            }

            if (node.IsPartialNode() || node.Nodes.Count == 0)
            {
                node.Nodes.Clear();

                foreach (var cat in categories)
                {
                    node.Nodes.Add(KeyInfo.GetKey("101030", 1, cat), cat, "101001", "101001");
                }

                return;
            }

            foreach (var cat in categories)
            {
                var key = KeyInfo.GetKey("101030", 1, cat);

                if (node.FindNode(key, false) == null)
                {
                    node.Nodes.Add(KeyInfo.GetKey("101030", 1, cat), cat, 
                        "101001", "101001");                 
                }
            }

            // With equal counts after adding, the removal pass is skipped.
            if (node.Nodes.Count == categories.Length)
            {
                return;
            }

            //ToArray to make a copy for proper enumeration since Tree may be modified in the process
            foreach (var tn in node.Nodes.Cast<TreeNode>().Where(tn => !CoreExtensions.Contains(categories, KeyInfo.GetCode(tn.Name), true))
                .ToArray())
            {
                tn.Remove();

                if (node.Nodes.Count == categories.Length)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Fetches categories from the service at startup without blocking it. An async void method
        /// cannot be awaited and its failures cannot be observed by the caller, so any exception is
        /// caught here and the tree keeps the category nodes it already has.
        /// </summary>
        private async void LoadJobCategories()
        {
            try
            {
                var categories = await _Manager.WorkflowAPI.Service.GetAllJobCategoriesAsync();
                LoadJobCategories(categories);
            }
            catch { }
        }

        /// <summary>
        /// Can be reached off the UI thread after the await, so it calls itself again through
        /// Invoke before touching the tree.
        /// </summary>
        private void LoadJobCategories(string[] categories)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<string[]>(LoadJobCategories), categories);
                return;
            }

            SyncCategories(categories);
        }         

        private void CopyJobs()
        {
            ClipboardManager.SetUris(GetSelectedJobUris());
        }

        private IEnumerable<string> GetSelectedJobUris()
        {
            return Explorer.Browser.SelRows.Cast<ReportRow>().Select(rw => ((JobInfo)rw.Record.Tag).Uri);
        }

        /// <summary>
        /// Clears the selection and selects the row whose JobInfo has this id. Every row must carry
        /// a JobInfo tag for the cast in the predicate.
        /// </summary>
        private void SelectJob(int id)
        {
            Explorer.Browser.ClearSelection();
            Explorer.Browser.SelectRow(rw => ((JobInfo) rw.Record.Tag).Id.Equals(id));
        }

        /// <summary>
        /// Deferred like the other selection queries; ScheduleSelectedJobs and EnableSelectedJobs
        /// pass it on without enumerating it first.
        /// </summary>
        private IEnumerable<int> GetSelectedJobIds()
        {
            return Explorer.Browser.SelRows.Cast<ReportRow>().Select(rw => ((JobInfo)rw.Record.Tag).Id);
        }

        /// <summary>
        /// The toggle form: every disabled job counts as disabled, whatever the version.
        /// </summary>
        private TriState GetSelectedJobStates()
        {
            var enabledJobs = new Int32Collection();
            var disabledJobs = new Int32Collection();

            return GetSelectedJobStates(enabledJobs, disabledJobs, true);
        }

        /// <summary>
        /// Splits the selected jobs into enabledJobs and disabledJobs and sums them up. Default
        /// means a mix, True means all enabled, and False covers everything else, including an
        /// empty selection. With toggle false and VersionInfo at least 5.1.2, disabled jobs go into
        /// enabledJobs instead. For example, two enabled and one disabled with toggle true gives
        /// Default; the same selection with toggle false on 5.1.2 gives True.
        /// </summary>
        private TriState GetSelectedJobStates(Int32Collection enabledJobs, Int32Collection disabledJobs, bool toggle)
        {
            var lg = VersionInfo.IsGreaterThanEqualTo("5.1.2");

            foreach (var job in Explorer.Browser.SelRows.Cast<ReportRow>().Select(rw => (JobInfo)rw.Record.Tag))
            {
                if (job.IsDisabled)
                {
                    if (toggle || !lg)
                    {
                        disabledJobs.Add(job.Id);
                        continue;
                    }
                }

                enabledJobs.Add(job.Id);
            }

            if (enabledJobs.Count > 0 && disabledJobs.Count > 0)
            {
                return TriState.Default;
            }

            if (enabledJobs.Count > 0 && disabledJobs.Count == 0)
            {
                return TriState.True;
            }

            return TriState.False;
        }

        #endregion

        /// <summary>
        /// Opens the selected task's form modally, but only when its State is open, compared
        /// ignoring case; other tasks are ignored. Without an owner, the active form is used. The
        /// form is disposed before anything is refreshed, and the refresh happens only on OK.
        /// </summary>
        private void ShowTaskForm(IWin32Window owner = null)
        {
            var task = Explorer.Browser.GetSelItem<TaskExecution>();

            if (!task.State.Equals("open", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            if (owner == null)
            {
                owner = Form.ActiveForm;
            }

            DialogResult result;

            using (var frm = new frmTaskForm(this, task))
            {
                result = frm.ShowDialog(owner);
            }

            if (result == DialogResult.OK)
            {
                RefreshWorkflows();
            }
        }

        /// <summary>
        /// Reassigns the selected task. User and Workgroup come from picker dialogs; Myself uses
        /// the username of the current policy user. A cancelled picker leaves assignedTo null,
        /// which ends the command.
        /// </summary>
        private void ShowChangeAssignee(int cmdId)
        {
            string assignedTo = null;
            var task = Explorer.Browser.GetSelItem<TaskExecution>();

            switch (cmdId)
            {
                case CmdIds.User:
                    if (Security.ShowSelectUser(SelectOption.FilterByName) == DialogResult.OK)
                    {
                        assignedTo = Security.SelUser.Username;
                    }
                    break;
                case CmdIds.Workgroup:
                    if (Security.ShowSelectWorkgroup(SelectOption.FilterByName) == DialogResult.OK)
                    {
                        assignedTo = Security.SelWorkgroup.Name;
                    }
                    break;
                case GwfCmdIds.MuSelf:
                    assignedTo = Security.Users.Find(PolicyControl.UserId).Username;
                    break;
            }

            // The current assignee is compared ignoring case, so picking the same name in a
            // different case does nothing.
            if (assignedTo == null || task.User.Equals(assignedTo, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            // Only picks from the User and Workgroup dialogs ask for a comment. An empty comment
            // is not added, and the comment list is created on first use.
            if (cmdId != GwfCmdIds.MuSelf)
            {
                var comments = string.Empty;

                if (GdmGlobals.InputBox("Type in any comments", "Comments", ref comments) == DialogResult.OK &&
                    !string.IsNullOrEmpty(comments))
                {
                    if (task.Comments == null)
                    {
                        task.Comments = new StringCollection();
                    }

                    task.Comments.Add(comments);
                }
            }

            using (new WaitCursor())
            {
                // UpdateTask takes the task by ref, so it can replace the local object;
                // RefreshWorkflows then reloads the caches and redraws the current list.
                task.User = assignedTo;
                WorkflowAPI.UpdateTask(ref task);
                RefreshWorkflows();
            }
        }

        /// <summary>
        /// Fills the list for the tasks folder from the user's own tasks or the workgroup's tasks,
        /// chosen by _MyTasks, which also sets the caption. An open State, ignoring case, gets the
        /// open icon and tooltip; any other state is shown as closed. Each row's Tag holds its
        /// TaskExecution, which ShowTaskForm and ShowChangeAssignee read back.
        /// </summary>
        private void ListTasks()
        {
            using (new WaitCursor())
            {
                TaskPanel.Clear();
                TaskPanel.NewKey("101031");
                TaskPanel.AddDetail(string.Empty, "Contains tasks designated to you and or to your workgroup");

                if (!Explorer.Shown)
                {
                    return;
                }

                Explorer.Reset();

                #region Browser

                Explorer.Browser.ShowColumns(IdeViewMode.Custom);
                Explorer.Browser.CustomKey = "WorkflowTasks";

                if (_MyTasks)
                {
                    Explorer.CaptionBar.Image = GlobalResources.LoadGlbResImage(2317, ImageSize.SmallIcon);
                    Explorer.CaptionBar.Text = @"My Tasks";
                }
                else
                {
                    Explorer.CaptionBar.Image = GlobalResources.LoadGlbResImage(2318, ImageSize.SmallIcon);
                    Explorer.CaptionBar.Text = @"My Workgroup Tasks";
                }

                var columns = Explorer.Control.Columns;

                columns.Add((int)TaskColumnKind.Icon, "Icon", 1700, string.Empty,
                    ReportColumnOption.AllowDrag | ReportColumnOption.AllowSort);
                columns.Add((int)TaskColumnKind.Id, "Id", 30, ReportColumnOption.AllowSort | ReportColumnOption.AllowDrag |
                                                               ReportColumnOption.AllowResize);
                columns.Add((int)TaskColumnKind.ExecutionId, "Execution Id", 30, ReportColumnOption.AllowSort |
                                                                                 ReportColumnOption.AllowDrag | ReportColumnOption.AllowResize);
                columns.Add((int)TaskColumnKind.Name, "Name", 100, ReportColumnOption.AllowGroupBy | ReportColumnOption.AllowResize |
                                                                   ReportColumnOption.AllowSort | ReportColumnOption.AllowDrag);
                columns.Add((int)TaskColumnKind.Workflow, "Workflow", 100, ReportColumnOption.AllowGroupBy | ReportColumnOption.AllowResize |
                                                                   ReportColumnOption.AllowSort | ReportColumnOption.AllowDrag);
                columns.Add((int)TaskColumnKind.Job, "Job", 100, ReportColumnOption.AllowGroupBy | ReportColumnOption.AllowResize |
                                                                 ReportColumnOption.AllowSort | ReportColumnOption.AllowDrag);
                columns.Add((int)TaskColumnKind.Description, "Description", 100, ReportColumnOption.AllowGroupBy | ReportColumnOption.AllowResize |
                                                                             ReportColumnOption.AllowSort | ReportColumnOption.AllowDrag);
                columns.Add((int)TaskColumnKind.Priority, "Priority", 100, ReportColumnOption.AllowGroupBy | ReportColumnOption.AllowResize |
                                                                           ReportColumnOption.AllowSort | ReportColumnOption.AllowDrag);
                columns.Add((int)TaskColumnKind.AssignedTo, "Assigned To", 100, ReportColumnOption.AllowGroupBy | ReportColumnOption.AllowResize |
                                                                                ReportColumnOption.AllowSort | ReportColumnOption.AllowDrag);
                columns.Add((int)TaskColumnKind.AssignedDate, "Assigned Date", 100, ReportColumnOption.AllowGroupBy | ReportColumnOption.AllowResize |
                                                                                    ReportColumnOption.AllowSort | ReportColumnOption.AllowDrag);
                columns.Add((int)TaskColumnKind.DueDate, "Due Date", 100, ReportColumnOption.AllowGroupBy | ReportColumnOption.AllowResize |
                                                                          ReportColumnOption.AllowSort | ReportColumnOption.AllowDrag);

                Explorer.Browser.RestoreState("WorkflowTasks");

                #endregion

                #region Populate

                foreach (var task in _MyTasks ? _Manager.WorkflowAPI.GetMyTasks() : _Manager.WorkflowAPI.GetMyWorkgroupTasks())
                {
                    var rcd = Explorer.Control.Records.Add();
                    var item = rcd.AddItem(string.Empty);

                    if (task.State.Equals("open", StringComparison.OrdinalIgnoreCase))
                    {
                        item.Icon = 101034;
                        item.Tooltip = "Open";
                    }
                    else
                    {
                        item.Icon = 101035;
                        item.Tooltip = "Closed";
                    }

                    rcd.AddItem(task.Id.ToString());
                    // A task without a job execution shows 0 as its execution id. The Workflow and
                    // Job cells fall back to empty when the link is missing, or to a trimmed null
                    // when the lookup finds nothing.
                    rcd.AddItem(task.HasJobExecution ? task.JobExecution.Id : 0);
                    rcd.AddItem(Strings.Trim(task.Task.Name));
                    rcd.AddItem(task.HasWorkflow ? Strings.Trim(_Manager.Workflows.Find(task.Workflow.Id)?.DisplayName) : string.Empty);
                    rcd.AddItem(task.HasJobExecution && task.JobExecution.HasJob ? 
                        Strings.Trim(_Manager.Jobs.Find(task.JobExecution.Job.Id)?.Name) : string.Empty);

                    rcd.AddItem(Strings.Trim(task.Task.Description));
                    // Shows the name of the matching PriorityType member; a number with no
                    // matching member prints as the number itself.
                    rcd.AddItem(((PriorityType)task.Priority).ToString());
                    // My Tasks shows the assignee's full name from the user list, while the
                    // workgroup view shows the raw assignee converted to title case.
                    rcd.AddItem(_MyTasks ? Security.Users.GetFullName(task.User) : Strings.StrConv(task.User, StrConvType.TitleCase));
                    rcd.AddItem(task.Start, GlobalSettings.ShortDateTimeFormat, null, "Assigned Date");
                    rcd.AddItem(task.Due, GlobalSettings.ShortDateTimeFormat, null, "Due Date");
                    rcd.Tag = task;
                }

                Explorer.Browser.Populate();
            }
            #endregion
        }
    
        /// <summary>
        /// Puts the uris of the selected rows on the clipboard: workflow uris in the Workflows
        /// folder, job uris in the jobs root or a category node. Other folders copy nothing.
        /// </summary>
        private void CopyToClipboard()
        {
            var key = Folders.SelNodeInfo;

            switch (key.RefTypeText)
            {
                case "101000":
                    CopyWorkflows();
                    break;

                case "101030":
                case "101001":
                    CopyJobs();
                    break;
            }
        }

        /// <summary>
        /// The default action per folder: a workflow opens in a designer, a job opens the edit
        /// dialog, and a task opens its form.
        /// </summary>
        private void Plugin_IdeBrowserDoubleClick(object sender, IdeBrowserEventArgs e)
        {
            var key = Folders.SelNodeInfo;

            switch (key.RefTypeText)
            {
                case "101000":
                    OpenDesigner(false);
                    break;

                case "101001":
                    EditJob(false);
                    break;

                case "101030":
                    EditJob(false);
                    break;

                case "101031":
                    ShowTaskForm();
                    break;
            }
        }

        /// <summary>
        /// Ctrl+Enter in the Workflows list opens the selected workflow, like a double-click.
        /// </summary>
        private void Plugin_IdeBrowserKeyUp(object sender, KeyEventArgs e)
        {
            var key = Folders.SelNodeInfo;

            if (key.RefTypeText.Equals("101000") && e.Control && e.KeyCode == Keys.Return)
            {
                OpenDesigner(false);
            }
        }

        /// <summary>
        /// Builds the shared context menu for the current folder, shows it only if anything was
        /// added, and clears it afterwards so the next user of Menus.ContextMenu starts empty. Job
        /// menus differ by edition: the ops edition has no plain Run, and Configure appears only in
        /// the ops edition with V444. The JobState item is checked when every selected job is
        /// enabled.
        /// </summary>
        private void Plugin_IdeBrowserRightClick(object sender, IdeBrowserEventArgs e)
        {
            var key = Folders.SelNodeInfo;

            var bar = Menus.ContextMenu;
            bar.Clear();

            switch (key.RefTypeText)
            {
                case "101000":
                    bar.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.NewWorkflow, "New Workflow");
                    bar.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.CloneWorkflow);
                    bar.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.OpenDesigner, CommandBarControlOption.BeginGroup);
                    bar.AddEx(XTPControlType.xtpControlButton, CmdIds.Copy, CommandBarControlOption.BeginGroup);
                    bar.AddEx(XTPControlType.xtpControlButton, CmdIds.Delete);
                    break;

                case "101001":
                case "101030":
                    bar.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.NewJob, "New Job");
                    bar.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.CloneJob);
                    
                    if (!ResModule.IsOpsVersion)
                    {
                        bar.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.RunWorkflow, "Run", CommandBarControlOption.BeginGroup);
                        bar.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.RunWith, "Run With...");
                    }
                    else
                    {
                        bar.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.RunWith, "Run With...", CommandBarControlOption.BeginGroup);
                    }

                    bar.AddEx(XTPControlType.xtpControlButton, CmdIds.OpenEdit, CommandBarControlOption.BeginGroup);
                    bar.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.OpenDesigner);

                    if (ResModule.IsOpsVersion && _Manager.V444)
                    {
                        bar.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.Configure);
                    }

                    bar.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.JobScheduler, CommandBarControlOption.BeginGroup);
                    bar.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.JobState).Checked = GetSelectedJobStates() == TriState.True;
                    bar.AddEx(XTPControlType.xtpControlButton, CmdIds.Copy, CommandBarControlOption.BeginGroup);
                    bar.AddEx(XTPControlType.xtpControlButton, CmdIds.Delete);
                    bar.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.ExecHistory, CommandBarControlOption.BeginGroup);
                    break;

                case "101031":
                    var popup = bar.AddEx(XTPControlType.xtpControlPopup, GwfCmdIds.AssignTo, "Assign To");
                    popup.AddEx(XTPControlType.xtpControlButton, CmdIds.User, "User");
                    popup.AddEx(XTPControlType.xtpControlButton, CmdIds.Workgroup, "Workgroup");
                    popup.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.MuSelf, "Myself", CommandBarControlOption.BeginGroup);
                    break;
            }

            if (bar.HasControls())
            {
                bar.ShowPopup();
            }

            bar.Clear();
        }

        /// <summary>
        /// Central command dispatcher. Most cases check the selected folder and set Handled only
        /// when they acted. New and NewJob behave differently in one spot: New in a category node
        /// opens the add dialog directly with the node's code, while NewJob goes through AddJob,
        /// which also syncs categories and selects the new job.
        /// </summary>
        private void Plugin_IdeCmdExecute(object sender, IdeCmdExecuteEventArgs e)
        {
            var key = Folders.SelNodeInfo;

            switch (e.CmdId)
            {
                case CmdIds.New:
                    switch (key.RefTypeText)
                    {
                        case "101000":
                            OpenDesigner(new Workflow());
                            e.Handled = true;
                            break;
                        case "101001":
                            AddJob(string.Empty);
                            e.Handled = true;
                            break;
                        case "101030":
                            _Manager.ShowAddJob(key.Code, null);
                            e.Handled = true;
                            break;
                    }
                    break;
                    
                case GwfCmdIds.NewWorkflow:
                    OpenDesigner(new Workflow());
                    e.Handled = true;
                    break;

                case GwfCmdIds.NewJob:
                    switch (key.RefTypeText)
                    {
                        case "101030":
                            AddJob(key.Code);
                            break;
                        default:
                            AddJob(string.Empty);
                            break;
                    }

                    e.Handled = true;
                    break;

                case GwfCmdIds.OpenDesigner:

                    switch (key.RefTypeText)
                    {
                        case "101000":
                            OpenDesigner(false);
                            break;
                        case "101030":
                        case "101001":
                            OpenJobDesigner();
                            break;
                    }

                    e.Handled = true;
                    break;

                case GwfCmdIds.Configure:
                    switch (key.RefTypeText)
                    {
                        case "101030":
                        case "101001":
                            ConfigureJobs();
                            e.Handled = true;
                            break;
                    }
                    break;

                case GwfCmdIds.ExecHistory:

                    // From the context menu with one selected row, the history is filtered to that
                    // job. From the ribbon or toolbar, or with any other selection, the full
                    // history opens.
                    if (e.Control.Parent == Menus.ContextMenu && Explorer.Browser.SelRowsSize == 1)
                    {
                        _Manager.ShowExecutionHistory(Explorer.Browser.GetSelItem<JobInfo>(), MdiOwner, true);
                    }
                    else
                    {
                        _Manager.ShowExecutionHistory(MdiOwner, true);
                    }

                    e.Handled = true;
                    break;

                case CmdIds.User:
                case CmdIds.Workgroup:
                case GwfCmdIds.MuSelf:
                    
                    if (key.RefTypeText.Equals("101031"))
                    {
                        ShowChangeAssignee(e.CmdId);
                        e.Handled = true;
                    }

                    break;

                case GwfCmdIds.MyTasks:
                case GwfCmdIds.TeamTasks:
                    if (key.RefTypeText.Equals("101031"))
                    {
                        // The command id picks the view, and RefreshWorkflows then raises folder
                        // selection again so ListTasks redraws from the new source.
                        _MyTasks = e.CmdId == GwfCmdIds.MyTasks;
                        RefreshWorkflows();
                        e.Handled = true;
                    }
                    break;

                case GwfCmdIds.CloneWorkflow:
                    OpenDesigner(true);
                    e.Handled = true;
                    break;

                case GwfCmdIds.CloneJob:
                    EditJob(true);
                    e.Handled = true;
                    break;

                case GwfCmdIds.RunWorkflow:
                case GwfCmdIds.RunWith:

                    switch (key.RefTypeText)
                    {
                        case "101030":
                        case "101001":
                            RunSelectedJobs(e.CmdId == GwfCmdIds.RunWith);
                            e.Handled = true;
                            break;
                    }

                    break;

                case GwfCmdIds.JobScheduler:
                    ScheduleSelectedJobs();
                    e.Handled = true;
                    break;

                case GwfCmdIds.JobState:
                    EnableSelectedJobs();
                    e.Handled = true;
                    break;

                case GwfCmdIds.Deployments:
                    _Manager.ShowDeployments(MdiOwner, true);
                    e.Handled = true;
                    break;

                case GwfCmdIds.ToolBox:
                    ShowToolbox();
                    e.Handled = true;
                    break;

                case CmdIds.Refresh:
                    // Refresh acts only when the explorer is the active tab; otherwise the command
                    // is left unhandled.
                    if (!Explorer.IsActiveTab())
                    {
                        break;
                    }

                    switch (key.RefTypeText)
                    {
                        case "101000":
                        case "101001":
                        case "101031":
                            RefreshWorkflows();
                            e.Handled = true;
                            break;
                    }

                    break;

                case CmdIds.Copy:
                    switch (key.RefTypeText)
                    {
                        case "101000":
                        case "101001":
                        case "101030":
                            CopyToClipboard();
                            e.Handled = true;
                            break;
                    }
                    break;

                case CmdIds.OpenEdit:
                    switch (key.RefTypeText)
                    {
                        case "101001":
                        case "101030":
                            EditJob(false);
                            e.Handled = true;
                            break;
                    }
                    break;

                case CmdIds.Delete:
                    switch (key.RefTypeText)
                    {
                        case "101000":
                            DeleteWorkflow();
                            e.Handled = true;
                            break;

                        case "101030":
                        case "101001":
                            DeleteJob();
                            e.Handled = true;
                            break;
                    }
                    break;

                case CmdIds.Export:
                    // Export hands the selected uris to the export wizard. The selection queries
                    // are deferred, so they are read when the wizard enumerates them.
                    var xprtr = Transforms;
                    
                    switch (key.RefTypeText)
                    {
                        case "101000":
                            xprtr.ShowExportWizard(GetSelectedWorkflowUris(), null, false);
                            e.Handled = true;
                            break;

                        case "101030":
                        case "101001":
                            xprtr.ShowExportWizard(GetSelectedJobUris(), null, false);
                            e.Handled = true;
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Sets enabled and checked states to match what Plugin_IdeCmdExecute and the methods it
        /// calls can handle. Commands that read one selected item need exactly one row, for example
        /// OpenEdit, OpenDesigner, CloneJob and CloneWorkflow. Commands that loop over the
        /// selection need at least one.
        /// </summary>
        private void Plugin_IdeCmdUpdate(object sender, IdeCmdUpdateEventArgs e)
        {
            var key = Folders.SelNodeInfo;

            switch (e.CmdId)
            {
                case CmdIds.Copy:

                    switch (key.RefTypeText)
                    {
                        case "101000":
                        case "101030":
                        case "101001":
                            e.Enabled = Explorer.Browser.SelRowsSize > 0;
                            e.Handled = true;
                            break;
                    }

                    break;

                case CmdIds.OpenEdit:
                    if (key.RefTypeText.Equals("101001") || key.RefTypeText.Equals("101030"))
                    {
                        e.Enabled = Explorer.Browser.SelRowsSize == 1;
                        e.Handled = true;
                    }
                    break;
               
                case CmdIds.FilterResults:
                    e.Enabled = true;
                    e.Handled = true;
                    break;

                case GwfCmdIds.Configure:
                    if (key.RefTypeText.Equals("101001") || key.RefTypeText.Equals("101030"))
                    {
                        e.Enabled = Explorer.Browser.SelRowsSize > 0;
                        e.Handled = true;
                    }
                    break;

                case GwfCmdIds.JobScheduler:                    
                    e.Enabled = (key.RefTypeText.Equals("101001") || key.RefTypeText.Equals("101030")) &&
                        Explorer.Browser.SelRowsSize > 0;
                    e.Handled = true;
                    break;

                case GwfCmdIds.OpenDesigner:
                    if (key.RefTypeText.Equals("101000") || key.RefTypeText.Equals("101001") || key.RefTypeText.Equals("101030"))
                    {
                        e.Enabled = Explorer.Browser.SelRowsSize == 1;
                        e.Handled = true;
                    }
                    break;

                case GwfCmdIds.CloneJob:
                    e.Enabled = (key.RefTypeText.Equals("101001") || key.RefTypeText.Equals("101030")) &&
                        Explorer.Browser.SelRowsSize == 1;
                    e.Handled = true;
                    break;

                case GwfCmdIds.CloneWorkflow:
                    e.Enabled = Explorer.Browser.SelRowsSize == 1;
                    e.Handled = true;
                    break;

                case GwfCmdIds.RunWorkflow:
                    switch (key.RefTypeText)
                    {
                        case "101030":
                        case "101001":
                            e.Enabled = Explorer.Browser.SelRowsSize > 0;
                            break;

                        default:
                            e.Enabled = false;
                            break;
                    }
                    e.Handled = true;
                    break;

                case GwfCmdIds.RunWith:
                    switch (key.RefTypeText)
                    {
                        case "101030":
                        case "101001":
                            // Run With accepts several jobs only in the ops edition with V444;
                            // otherwise it needs exactly one selected job, matching the single and
                            // multi paths in RunSelectedJobs.
                            e.Enabled = ResModule.IsOpsVersion && _Manager.V444 ? Explorer.Browser.SelRowsSize > 0 : Explorer.Browser.SelRowsSize == 1;
                            break;

                        default:
                            e.Enabled = false;
                            break;
                    }
                    e.Handled = true;
                    break;

                case CmdIds.User:
                case CmdIds.Workgroup:
                case GwfCmdIds.MuSelf:
                case GwfCmdIds.AssignTo:
                    switch (key.RefTypeText)
                    {
                        case "101031":
                            e.Enabled = Explorer.Browser.SelRowsSize == 1;

                            // Myself is enabled only in the workgroup view.
                            if (e.CmdId == GwfCmdIds.MuSelf)
                            {
                                e.Enabled = e.Enabled && !_MyTasks;
                            }

                            break;
                        default:
                            e.Enabled = false;
                            break;
                    }

                    e.Handled = true;
                    break;

                case GwfCmdIds.JobState:
                    e.Enabled = Explorer.Browser.SelRowsSize > 0;
                    e.Handled = true;
                    break;

                case CmdIds.Delete:                    
                    // Workflows are deleted one at a time because DeleteWorkflow reads a single
                    // selected item; jobs can be deleted in bulk.
                    if (key.RefTypeText.Equals("101000"))
                    {
                        e.Enabled = Explorer.Browser.SelRowsSize == 1;
                        e.Handled = true;
                    }
                    else if (key.RefTypeText.Equals("101030") ||
                        key.RefTypeText.Equals("101001"))
                    {
                        e.Enabled = Explorer.Browser.SelRowsSize > 0;
                        e.Handled = true;
                    }
                    break;

                // The two task view buttons form a pair: exactly one of them is checked, based on
                // _MyTasks.
                case GwfCmdIds.MyTasks:
                    e.Enabled = key.RefTypeText.Equals("101031");
                    e.Checked = _MyTasks;
                    e.Handled = true;
                    break;

                case GwfCmdIds.TeamTasks:
                    e.Enabled = key.RefTypeText.Equals("101031");
                    e.Checked = !_MyTasks;
                    e.Handled = true;
                    break;

                case CmdIds.Refresh:
                    if (key.RefTypeText.Equals("101000") || key.RefTypeText.Equals("101001"))
                    {
                        e.Enabled = true;
                        e.Handled = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// For nodes this plugin owns, shows the workflow ribbon tab and lists the folder's
        /// content; for any other node, hides the tab. A category node lists only jobs whose
        /// Category equals the node's code, ignoring case.
        /// </summary>
        private void Plugin_IdeFolderAfterSelect(object sender, IdeFolderNodeEventArgs e)
        {
            if (IsKeyOwned(e.NodeInfo))
            {
                Menus.ShowTab(101006, typeof(GdmPlugin));

                switch (e.NodeInfo.RefTypeText)
                {
                    case "101000":
                        ListWorkflows();
                        e.Handled = true;
                        break;

                    case "101001":
                        ListJobs(_Manager.Jobs, false);
                        e.Handled = true;
                        break;

                    case "101030":
                        ListJobs(new JobInfos(_Manager.Jobs.Where(p =>
                                                                  string.Compare(p.Category, e.NodeInfo.Code, StringComparison.OrdinalIgnoreCase) == 0)), true);
                        e.Handled = true;
                        break;

                    case "101031":
                        ListTasks();
                        e.Handled = true;
                        break;
                }
            }
            else
            {
                Menus.HideTab(101006, typeof(GdmPlugin));
            }
        }

        /// <summary>
        /// Category nodes are not handled here, so they get no title or text from this handler.
        /// </summary>
        private void Plugin_IdeFolderToolTip(object sender, IdeFolderNodeToolTipEventArgs e)
        {
            switch (e.NodeInfo.RefTypeText)
            {
                case "101000":
                    e.ToolTipTitle = e.Node.Text;
                    e.ToolTipText = "Contains workflow designers";
                    break;

                case "101001":
                    e.ToolTipTitle = e.Node.Text;
                    e.ToolTipText = "Contains scheduled workflow jobs";
                    break;

                case "101031":
                    e.ToolTipTitle = e.Node.Text;
                    e.ToolTipText = "Contains tasks designated to you and or to your workgroup";
                    break;
            }
        }

        private void Plugin_IdeInitiate(object sender, EventArgs e)
        {
            Menus.ShowTab(101006, typeof(GdmPlugin));
        }

        /// <summary>
        /// Drops the cached workflows and jobs, rebuilds the category nodes, then raises folder
        /// selection again so the current view lists fresh data. Categories are rebuilt after the
        /// job reset, because SyncCategories reads its category names from the jobs the manager
        /// holds.
        /// </summary>
        private void RefreshWorkflows()
        {
            _Manager.ResetWorkflows();
            _Manager.ResetJobs();
            ResetCategories();
            Folders.RaiseOnAfterSelect();
        }

        /// <summary>
        /// The four folder types this plugin answers for: the workflows folder, the jobs root, job
        /// categories and tasks.
        /// </summary>
        protected override bool IsKeyOwned(KeyInfo key)
        {
            switch (key.RefTypeText)
            {
                case "101000":
                case "101001":
                case "101030":
                case "101031": return true;
                default: return false;
            }
        }

        /// <summary>
        /// Clears the children of the jobs root, adds the partial placeholder node, and syncs
        /// categories from the cached jobs. Does nothing when the root is not found.
        /// </summary>
        private void ResetCategories()
        {
            var node = Folders.FindNode(KeyInfo.GetKey("101001", 101026), true);

            if (node == null)
            {
                return;
            }

            node.Nodes.Clear();
            node.AddPartialNode(false);
            SyncCategories();
        }

        /// <summary>
        /// Adds API exceptions to the error list, but only in the extended version. BeginInvoke
        /// hands the call to the UI thread without waiting, so the thread that raised the event is
        /// not held up.
        /// </summary>
        private void WorkflowAPI_OnException(object sender, ExceptionEventArgs e)
        {
            if (!CommandLineArgs.Current.IsExtendedVersion)
            {
                return;
            }

            if (InvokeRequired)
            {
                BeginInvoke(new Action<object, ExceptionEventArgs>(WorkflowAPI_OnException), new object[] { sender, e });
                return;
            }

            ErrorList.Add(e, "API", "Veldelia Workflow", ErrorKind.Exception);
        }

        /// <summary>
        /// Checks whether the plugin registered under this extension id is running.
        /// </summary>
        internal bool IsGcmRunning()
        {
            return IsPluginRunning("DAD0D815-B1A7-4D99-8592-A48F7878D723");
        }

        #endregion

        #region Browser

        /// <summary>
        /// Registers report icons under the ids the lists use, for example 101002 for workflow
        /// rows, 101026 for job rows, and 101034 and 101035 for open and closed tasks. It then
        /// subscribes to the browser events and to the manager's OnWorkflow. UninitializeBrowser
        /// removes the same icons and the same small image.
        /// </summary>
        private void InitializeBrowser()
        {
            Logger.Add(@"Initializing " + Info.Name + @" Browser...");

            ResourceManager.ReportIcons.AddIcon(
                ResModule.LoadResIcon("Workflows"), 101000);
            ResourceManager.ReportIcons.AddIcon(
                ResModule.LoadResIcon("Workflow"), 101002);
            ResourceManager.ReportIcons.AddIcon(
                ResModule.LoadResIcon("Jobs"), 101001);
            ResourceManager.ReportIcons.AddIcon(
                ResModule.LoadResIcon("Job"), 101026);
            ResourceManager.ReportIcons.AddIcon(
                GlobalResources.LoadGlbResIcon(2316), 101031);
            ResourceManager.ReportIcons.AddIcon(
                GlobalResources.LoadGlbResIcon(2314), 101034);
            ResourceManager.ReportIcons.AddIcon(
                GlobalResources.LoadGlbResIcon(2312), 101035);
            ResourceManager.ReportIcons.AddIcon(
                ResModule.LoadResIcon("Deployments"), 101038);
            ResourceManager.SmallImages.Add("101023",
                ResModule.LoadResImage("Deployments", ImageSize.SmallIcon));

            IdeInitiate += Plugin_IdeInitiate;
            IdeSettingsChanged += Plugin_IdeSettingsChanged;
            IdeBrowserDoubleClick += Plugin_IdeBrowserDoubleClick;
            IdeBrowserRightClick += Plugin_IdeBrowserRightClick;
            IdeBrowserKeyUp += Plugin_IdeBrowserKeyUp;

            _Manager.OnWorkflow += Manager_OnWorkflow;
        }

        /// <summary>
        /// Unsubscribes in reverse order, then closes every open designer. Each pass takes the
        /// lowest key, closes and disposes that form with an MDI-closing reason and cancel set to
        /// false, and removes the key even if closing threw, so the list shrinks on every pass and
        /// the loop ends.
        /// </summary>
        private void UninitializeBrowser()
        {
            Logger.Add(@"Uninitializing " + Info.Name + @" Browser...");

            _Manager.OnWorkflow -= Manager_OnWorkflow;

            IdeBrowserKeyUp -= Plugin_IdeBrowserKeyUp;
            IdeBrowserRightClick -= Plugin_IdeBrowserRightClick;
            IdeBrowserDoubleClick -= Plugin_IdeBrowserDoubleClick;
            IdeSettingsChanged -= Plugin_IdeSettingsChanged;
            IdeInitiate -= Plugin_IdeInitiate;

            try
            {
                while (_Designers.Count > 0)
                {
                    var id = _Designers.Keys[0];
                    
                    try
                    {
                        var designer = _Designers[id];
                        designer.Close(new FormClosingEventArgs(CloseReason.MdiFormClosing, false));
                        designer.Dispose();
                    }
                    catch { }

                    _Designers.Remove(id);
                }
            }
            catch { }

            ResourceManager.ReportIcons.RemoveIcon(101000);
            ResourceManager.ReportIcons.RemoveIcon(101002);
            ResourceManager.ReportIcons.RemoveIcon(101001);
            ResourceManager.ReportIcons.RemoveIcon(101026);
            ResourceManager.ReportIcons.RemoveIcon(101031);
            ResourceManager.ReportIcons.RemoveIcon(101038);
            ResourceManager.ReportIcons.RemoveIcon(101034);
            ResourceManager.ReportIcons.RemoveIcon(101035);
            ResourceManager.SmallImages.RemoveByKey("101023");
        }

        /// <summary>
        /// Theme and workflow setting changes are passed to the toolbox only after it has been
        /// created.
        /// </summary>
        private void Plugin_IdeSettingsChanged(object sender, SettingEventArgs e)
        {
            switch (e.Key)
            {
                case "Settings.VisualThemes.Others":
                case "Settings.VisualThemes.TaskPanels":

                    if (_ActionBrowser != null)
                    {
                        _ActionBrowser.UpdateSettings();                        
                    }
                    break;

                case "Settings.Workflow":

                    if (_ActionBrowser != null)
                    {
                        _ActionBrowser.UpdateSettings();                        
                    }
                    break;
            }
        }
        #endregion

        #region Menus

        /// <summary>
        /// Registers menu icons and command actions, adds New entries to the File and toolbar New
        /// menus, then builds either a ribbon tab or a classic toolbar depending on Menus.RibbonUI.
        /// The tab id 101006 is the one AfterSelect shows and hides and UninitializeMenus removes.
        /// Test entries appear only with V590. The Deployments action is registered, and put on the
        /// classic toolbar, only when FeatureControl.Deployments is set. The command handlers are
        /// subscribed last.
        /// </summary>
        private void InitializeMenus()
        {
            Logger.Add(@"Initializing " + Info.Name + @" Menus...");

            #region Menus related

            ResourceManager.MenuIcons.AddIcon(ResModule.LoadResIcon("Toolbox"), 101022);
            ResourceManager.MenuIcons.AddIcon(ResModule.LoadResIcon("NewWorkflow"), 101003);
            ResourceManager.MenuIcons.AddIcon(ResModule.LoadResIcon("NewJob"), 101005);
            ResourceManager.MenuIcons.AddIcon(
                ResModule.LoadResIcon("Deployments"),
                101023);
            ResourceManager.MenuIcons.AddIcon(
                GlobalResources.LoadGlbResIcon(1512),
                101025);
            ResourceManager.MenuIcons.AddIcon(
                GlobalResources.LoadGlbResIcon(1495),
                101037);
            ResourceManager.MenuIcons.AddIcon(
                GlobalResources.LoadGlbResIcon(1536),
                101046);
            ResourceManager.MenuIcons.AddIcon(
                GlobalResources.LoadGlbResIcon(1537),
                101045);
            ResourceManager.MenuIcons.AddIcon(
                GlobalResources.LoadGlbResIcon(538),
                101024);
            ResourceManager.MenuIcons.AddIcon(
                GlobalResources.LoadGlbResIcon(842),
                101007);
            ResourceManager.MenuIcons.AddIcon(
                GlobalResources.LoadGlbResIcon(925),
                101027);
            ResourceManager.MenuIcons.AddIcon(
                GlobalResources.LoadGlbResIcon(929),
                101039);
            ResourceManager.MenuIcons.AddIcon(
                GlobalResources.LoadGlbResIcon(2317),
                101032);
            ResourceManager.MenuIcons.AddIcon(
                GlobalResources.LoadGlbResIcon(2318),
                101033);
            ResourceManager.MenuIcons.AddIcon(
                GlobalResources.LoadGlbResIcon(1871),
                101009);
            ResourceManager.MenuIcons.AddIcon(
                GlobalResources.LoadGlbResIcon(538),
                101028);
            ResourceManager.MenuIcons.AddIcon(
                GlobalResources.LoadGlbResIcon(1630),
                101044);
            ResourceManager.MenuIcons.AddIcon(
                GlobalResources.LoadGlbResIcon(849),
                101047);

            // One bitmap supplies the icons for all the listed layout ids.
            ResourceManager.MenuIcons.AddBitmap(
                ResModule.LoadResBitmap("Layouts", ImageSize.SmallIcon),
                new[] { 101008, 101010, 101011, 101012, 101013, 101014, 101015, 101016, 101017, 101018, 101019 });

            #endregion

            #region Actions

            Menus.AddAction(GwfCmdIds.NewWorkflow, "&Workflow", null,
                ResModule.LoadResMenuString(101003), IdeCmdActionState.Visible);

            Menus.AddAction(GwfCmdIds.NewJob, "&Job", null,
                ResModule.LoadResMenuString(101005), IdeCmdActionState.Visible);

            Menus.AddAction(GwfCmdIds.ExecHistory, "Execution &History", null,
                ResModule.LoadResMenuString(101047), IdeCmdActionState.Visible);

            Menus.AddAction(GwfCmdIds.OpenDesigner, "&Open Workflow", null,
                ResModule.LoadResMenuString(101007), IdeCmdActionState.Enabled);
            Menus.AddAction(GwfCmdIds.DesignLayout, "&Layout", null,
                ResModule.LoadResMenuString(101008), IdeCmdActionState.Enabled);
            Menus.AddAction(GwfCmdIds.ReverseAnchors, "&Reverse Anchors", null,
                ResModule.LoadResMenuString(101009), IdeCmdActionState.Enabled);
            Menus.AddAction(GwfCmdIds.LayoutAutoRoute, "&Auto Route", null,
                ResModule.LoadResMenuString(101021), IdeCmdActionState.Enabled);


            Menus.AddAction(GwfCmdIds.RunWorkflow, "&Run", @"Run Workflow",
                ResModule.LoadResMenuString(101025), IdeCmdActionState.Enabled);
            Menus.AddAction(GwfCmdIds.RunWith, "Run With...", null,
                ResModule.LoadResMenuString(101037), IdeCmdActionState.Enabled);
            Menus.AddAction(GwfCmdIds.TestWith, "&Test With...", null,
                ResModule.LoadResMenuString(101046), IdeCmdActionState.Enabled);
            Menus.AddAction(GwfCmdIds.Test, "&Test", null,
                ResModule.LoadResMenuString(101045), IdeCmdActionState.Enabled);
            Menus.AddAction(GwfCmdIds.JobState, "&Enable", null,
                ResModule.LoadResMenuString(101029), IdeCmdActionState.Enabled);
            Menus.AddAction(GwfCmdIds.CloneJob, "&Clone Job", null,
                ResModule.LoadResMenuString(101028), IdeCmdActionState.Enabled);
            Menus.AddAction(GwfCmdIds.CloneWorkflow, "&Clone Workflow", null,
                ResModule.LoadResMenuString(101024), IdeCmdActionState.Enabled);
            Menus.AddAction(GwfCmdIds.JobScheduler, "&Schedule Job", null,
                ResModule.LoadResMenuString(101027), IdeCmdActionState.Enabled);
            Menus.AddAction(GwfCmdIds.MyTasks, "&My Tasks", null,
                ResModule.LoadResMenuString(101032), IdeCmdActionState.Enabled);
            Menus.AddAction(GwfCmdIds.TeamTasks, "My &Workgroup Tasks", null,
                ResModule.LoadResMenuString(101033), IdeCmdActionState.Enabled);
            Menus.AddAction(GwfCmdIds.Configure, "&Configure...", null,
                ResModule.LoadResMenuString(101039), IdeCmdActionState.Enabled);
            Menus.AddAction(GwfCmdIds.AssignTo, "Assign To", null, null, IdeCmdActionState.Enabled);
            Menus.AddAction(CmdIds.User, "User", null, null, IdeCmdActionState.Enabled);
            Menus.AddAction(CmdIds.Workgroup, "Workgroup", null, null, IdeCmdActionState.Enabled);
            Menus.AddAction(GwfCmdIds.MuSelf, "Myself", null, null, IdeCmdActionState.Enabled);
            Menus.AddAction(GwfCmdIds.ToolBox, "&Action Toolbox", null,
                ResModule.LoadResMenuString(101022), IdeCmdActionState.Visible);
            
            if (FeatureControl.Deployments)
            {
                Menus.AddAction(GwfCmdIds.Deployments, "&Deployments Manager", string.Empty,
                    ResModule.LoadResMenuString(101023), IdeCmdActionState.Visible);
            }

            #endregion

            #region File New menu

            Menus.FileNewMenu.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.NewWorkflow,
                CommandBarControlOption.BeginGroup | CommandBarControlOption.Icon);

            Menus.FileNewMenu.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.NewJob,
               CommandBarControlOption.Icon);
                        
            Menus.StdToolBarNewMenu.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.NewWorkflow, 
                CommandBarControlOption.BeginGroup | CommandBarControlOption.Icon);

            Menus.StdToolBarNewMenu.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.NewJob,
               CommandBarControlOption.Icon);

            #endregion

            #region Menus

            // Ribbon layout: one tab with workflow, job, tasks, execution, designer and
            // deployments groups, plus a results group when the navigation bar setting is off.
            if (Menus.RibbonUI)
            {
                var tab = Menus.RibbonBar.InsertTabEx(302,
                    101006, "  Workflow  ", RibbonTabOption.None);

                tab.Color = XTPRibbonTabContextColor.xtpRibbonTabContextColorGreen;
                tab.ContextCaption = @"Workflow Tasks";

                //Workflow Group
                var group = tab.AddGroup("Workflow", 101003, RibbonGroupOption.CenterControls);
                group.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.NewWorkflow, "New Workflow");
                group.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.OpenDesigner, CommandBarControlOption.BeginGroup);
                group.AddEx(XTPControlType.xtpControlButton, CmdIds.Save, "&Save Workflow");

                //Job Group
                group = tab.AddGroup("Job", 101005, RibbonGroupOption.CenterControls);
                group.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.NewJob, "New Job");
                group.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.JobScheduler);

                //Tasks Group
                group = tab.AddGroup("Tasks", 101044, RibbonGroupOption.CenterControls);

                var menu = group.AddEx(XTPControlType.xtpControlButtonPopup, GwfCmdIds.AssignTo);
                menu.AddEx(XTPControlType.xtpControlButton, CmdIds.User);
                menu.AddEx(XTPControlType.xtpControlButton, CmdIds.Workgroup);
                menu.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.MuSelf, CommandBarControlOption.BeginGroup);

                group.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.MyTasks);
                group.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.TeamTasks);

                //Execution Group
                group = tab.AddGroup("Execution", 101047, RibbonGroupOption.CenterControls);
                group.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.ExecHistory);

                if (_Manager.V590)
                {
                    group.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.Test, CommandBarControlOption.BeginGroup);
                    group.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.TestWith);
                }

                if (!ResModule.IsOpsVersion)
                {
                    group.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.RunWorkflow, CommandBarControlOption.BeginGroup);
                    group.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.RunWith);
                }
                else
                {
                    group.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.RunWith, CommandBarControlOption.BeginGroup);
                }

                #region Search
                //Search Group
                if (!SettingsManager.GetValueAsBoolean("MenuNavigationBar", false))
                {
                    group = tab.AddGroup("Results", 313, RibbonGroupOption.None);

                    var c = group.AddEx(XTPControlType.xtpControlEdit, CmdIds.FilterResults);
                    Menus.SynchronizedControls.Add(c);
                    var edit = c.AsType<CommandBarEdit>();

                    edit.EditIconId = 1780;
                    edit.EditHint = @"Type expression to filter results";
                    edit.Width = 250;
                }
                #endregion

                //Designer Group
                group = tab.AddGroup("Designer", 101007, RibbonGroupOption.CenterControls);
                group.AddEx(XTPControlType.xtpControlButton, CmdIds.Refresh);
                group.AddEx(XTPControlType.xtpControlButton, CmdIds.VersionDiff, CommandBarControlOption.BeginGroup);

                AddLayouts(group.AddEx(XTPControlType.xtpControlPopup,
                  GwfCmdIds.DesignLayout, @"Arrange Layout", CommandBarControlOption.BeginGroup | CommandBarControlOption.Icon));

                group.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.ReverseAnchors, CommandBarControlOption.Icon);

                group.AddSpacer(5);

                group.AddEx(XTPControlType.xtpControlButton, CmdIds.ZoomIn, CommandBarControlOption.Icon);
                group.AddEx(XTPControlType.xtpControlButton, CmdIds.ZoomOut, CommandBarControlOption.Icon);
                group.AddEx(XTPControlType.xtpControlButton, CmdIds.Zoom100Percent, CommandBarControlOption.Icon);

                group.AddEx(XTPControlType.xtpControlButton, CmdIds.BringToFront, CommandBarControlOption.BeginGroup);
                
                group.AddEx(XTPControlType.xtpControlButton, CmdIds.SendToBack);

                //Deployments Group
                group = tab.AddGroup("Deployments", 101023, RibbonGroupOption.CenterControls);
                group.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.Deployments);
                group.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.ToolBox,
                    CommandBarControlOption.BeginGroup);
            } 
            else
            {
                // Classic layout: a Workflow toolbar docked to the right of the chart toolbar,
                // plus an entry in the panes menu for the toolbox id 101022.
                Menus.PanesMenu.Controls.Insert(XTPControlType.xtpControlButton, 101022, string.Empty,
                    836);

                _Toolbar = Menus.AddToolBar(@"Workflow", XTPBarPosition.xtpBarTop);
                Menus.DockToRightOf(_Toolbar, Menus.ChartToolBar);

                _Toolbar.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.NewWorkflow,
                    CommandBarControlOption.Icon);
                _Toolbar.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.NewJob,
                    CommandBarControlOption.Icon);

                _Toolbar.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.ExecHistory,
                    CommandBarControlOption.Icon);

                if (_Manager.V590)
                {
                    _Toolbar.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.Test,
                        CommandBarControlOption.BeginGroup | CommandBarControlOption.Icon);
                    _Toolbar.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.TestWith,
                        CommandBarControlOption.Icon);
                }

                if (!ResModule.IsOpsVersion)
                {
                    _Toolbar.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.RunWorkflow,
                        CommandBarControlOption.BeginGroup | CommandBarControlOption.Icon);
                    _Toolbar.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.RunWith,
                        CommandBarControlOption.Icon);
                }
                else
                {
                    _Toolbar.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.RunWith,
                        CommandBarControlOption.BeginGroup | CommandBarControlOption.Icon);
                }

                AddLayouts(_Toolbar.AddEx(XTPControlType.xtpControlPopup, GwfCmdIds.DesignLayout,
                    CommandBarControlOption.BeginGroup | CommandBarControlOption.Icon));

                _Toolbar.Controls.Insert(XTPControlType.xtpControlButton, 101009, 628);

                _Toolbar.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.MyTasks,
                    CommandBarControlOption.BeginGroup | CommandBarControlOption.Icon);
                _Toolbar.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.TeamTasks,
                    CommandBarControlOption.Icon);

                if (FeatureControl.Deployments)
                {
                    _Toolbar.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.Deployments,
                        CommandBarControlOption.BeginGroup | CommandBarControlOption.Icon);
                }

                _Toolbar.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.ToolBox,
                    CommandBarControlOption.BeginGroup | CommandBarControlOption.Icon);
            }
            #endregion

            #region Events

            AddActions(new[] { 500, 101003, 101005, 101028, 101007, 754, 101027, 101029, 101024, 758, 759,
                    804, 510, 961, 101025, 101037, 101032, 101033, 101023, 101039, 101044, 101046,
                    101032, 101003, 101005, 101023, 101022, 101025, 101033, 101045, 101047 });

            IdeCmdExecute += Plugin_IdeCmdExecute;
            IdeCmdUpdate += Plugin_IdeCmdUpdate;
            IdeChildActivate += Plugin_ChildActivate;
            IdePanePopupMenu += Plugin_IdePanePopupMenu;
 
            #endregion
        }

        /// <summary>
        /// Closes the pane if it exists and is open. The pane object is kept, so ShowToolbox can
        /// show it again.
        /// </summary>
        internal void HideToolbox()
        {
            if (_Pane != null && !_Pane.Closed)
            {
                _Pane.Close();
            }
        }

        /// <summary>
        /// Creates the action browser and its docking pane on first use, and shows the existing
        /// pane after that. The browser is initialised with this plugin before its window handle is
        /// given to the pane, and DoEvents in between lets pending messages run. Pane id 101022 is
        /// the id the pane popup handler and UninitializeMenus look for.
        /// </summary>
        internal void ShowToolbox()
        {
            if (_Pane == null)
            {
                Logger.Add(@"Initializing " + Info.Name + @" Toolbox...");
                _ActionBrowser = new ActionBrowser();
                _ActionBrowser.Initialize(this);
                Application.DoEvents();

                _Pane = Panes.CreatePane(101022, 230, 230, DockingDirection.DockRightOf);
                _Pane.Title = @"Workflow Toolbox";
                _Pane.IconId = 101022;
                _Pane.Options = PaneOptions.PaneHasMenuButton | PaneOptions.PaneNoFloatable;
                _Pane.Handle = _ActionBrowser.Handle.ToInt32();
                _Pane.Select();
            }
            else
            {
                Panes.ShowPane(_Pane.Id);
            }
        }

        /// <summary>
        /// Builds the toolbox pane's own menu. The popup returns the chosen command id, which is
        /// acted on here, and Handled is set afterwards. The Group By items show the current
        /// ActionView as the checked radio item.
        /// </summary>
        private void Plugin_IdePanePopupMenu(object sender, IdePaneEventArgs e)
        {
            if (e.Pane.Id != 101022)
            {
                return;
            }

            var bar = Menus.ContextMenu;
            bar.Clear();

            if (FeatureControl.Deployments) 
            {                
                bar.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.Deployments, "&Deployments");
            }

            var view = bar.AddEx(XTPControlType.xtpControlButtonPopup, GwfCmdIds.ActionView, "&Group By", CommandBarControlOption.BeginGroup);
            view.AddEx(XTPControlType.xtpControlRadioButton, GwfCmdIds.ActionCategoryView, "&Category").Checked =
                    _ActionBrowser.ActionView == ActionViewKind.Category;
            view.AddEx(XTPControlType.xtpControlRadioButton, GwfCmdIds.ActionLibraryView, "&Library").Checked =
                _ActionBrowser.ActionView == ActionViewKind.Library;
            view.AddEx(XTPControlType.xtpControlRadioButton, GwfCmdIds.ActionTypeView, "&Type").Checked =
                _ActionBrowser.ActionView == ActionViewKind.Type;

            bar.AddEx(XTPControlType.xtpControlButton, CmdIds.Refresh, "&Refresh", CommandBarControlOption.BeginGroup);

            switch (bar.ShowPopup(XTPTrackPopupFlags.TPM_RETURNCMD))
            {
                case GwfCmdIds.Deployments:
                    _Manager.ShowDeployments(MdiOwner, true);
                    break;

                case GwfCmdIds.ActionCategoryView:
                    _ActionBrowser.ActionView = ActionViewKind.Category;
                    break;

                case GwfCmdIds.ActionLibraryView:
                    _ActionBrowser.ActionView = ActionViewKind.Library;
                    break;

                case GwfCmdIds.ActionTypeView:
                    _ActionBrowser.ActionView = ActionViewKind.Type;
                    break;

                case CmdIds.Refresh:
                    _ActionBrowser.RefreshActions();
                    break;
            }

            bar.Clear();
            e.Handled = true;
        }

        /// <summary>
        /// When the newly active MDI child is not a designer, the toolbox is hidden and, if the
        /// action browser exists, its properties and steps are cleared.
        /// </summary>
        private void Plugin_ChildActivate(object sender, EventArgs e)
        {
            if (ActiveDesigner != null)
            {
                return;
            }

            HideToolbox();

            if (_ActionBrowser == null)
            {
                return;
            }

            _ActionBrowser.ResetProperties();
            _ActionBrowser.ClearSteps();
        }

        /// <summary>
        /// Undoes InitializeMenus. It unsubscribes the handlers and removes the New entries. In
        /// ribbon mode it unregisters the synchronized filter control in group 313 and removes the
        /// tab; in classic mode it removes the toolbar and its entries. It then removes the menu
        /// icons, and finally the toolbox pane if one was created.
        /// </summary>
        private void UninitializeMenus()
        {
            Logger.Add(@"Uninitializing " + Info.Name + @" Menus...");

            IdePanePopupMenu -= Plugin_IdePanePopupMenu;
            IdeChildActivate -= Plugin_ChildActivate;
            IdeCmdUpdate -= Plugin_IdeCmdUpdate;
            IdeCmdExecute -= Plugin_IdeCmdExecute;

            Menus.FileNewMenu.Controls.Remove(101003);
            Menus.FileNewMenu.Controls.Remove(101005);

            Menus.StdToolBarNewMenu.Controls.Remove(101003);
            Menus.StdToolBarNewMenu.Controls.Remove(101005);

            if (Menus.RibbonUI)
            {
                var group = Menus.RibbonBar.FindTab(101006)?.FindGroup(313);

                if (group != null)
                {
                    Menus.SynchronizedControls.Remove(group.Find(961));
                }
               
                Menus.RibbonBar.RemoveTabEx(101006);
            }
            else
            {
                Menus.Remove(XTPControlType.xtpControlSplitButtonPopup, 101008);
                Menus.Remove(101009);
                Menus.Remove(101022);

                if (_Toolbar != null)
                {
                    _Toolbar.Delete();
                    _Toolbar = null;
                }
            }

            ResourceManager.MenuIcons.RemoveIcon(101022);
            ResourceManager.MenuIcons.RemoveIcon(101003);
            ResourceManager.MenuIcons.RemoveIcon(101005);
            ResourceManager.MenuIcons.RemoveIcon(101008);
            ResourceManager.MenuIcons.RemoveIcon(101009);
            ResourceManager.MenuIcons.RemoveIcon(101010);
            ResourceManager.MenuIcons.RemoveIcon(101011);
            ResourceManager.MenuIcons.RemoveIcon(101012);
            ResourceManager.MenuIcons.RemoveIcon(101013);
            ResourceManager.MenuIcons.RemoveIcon(101014);
            ResourceManager.MenuIcons.RemoveIcon(101015);
            ResourceManager.MenuIcons.RemoveIcon(101016);
            ResourceManager.MenuIcons.RemoveIcon(101017);
            ResourceManager.MenuIcons.RemoveIcon(101018);
            ResourceManager.MenuIcons.RemoveIcon(101019);
            ResourceManager.MenuIcons.RemoveIcon(101023);
            ResourceManager.MenuIcons.RemoveIcon(101025);
            ResourceManager.MenuIcons.RemoveIcon(101037);
            ResourceManager.MenuIcons.RemoveIcon(101046);
            ResourceManager.MenuIcons.RemoveIcon(101045);
            ResourceManager.MenuIcons.RemoveIcon(101024);
            ResourceManager.MenuIcons.RemoveIcon(101007);
            ResourceManager.MenuIcons.RemoveIcon(101027);
            ResourceManager.MenuIcons.RemoveIcon(101032);
            ResourceManager.MenuIcons.RemoveIcon(101033);
            ResourceManager.MenuIcons.RemoveIcon(101047);

            if (_Pane == null)
            {
                return;
            }

            Panes.RemovePane(101022);
            _Pane = null;
        }

        /// <summary>
        /// Fills a layout popup with the layout algorithms, then Re-Route and Auto Route in their
        /// own group. Both the ribbon and the classic toolbar use it.
        /// </summary>
        internal void AddLayouts(CommandBarControl control)
        {
            control.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.LayoutFlow, "Flow", CommandBarControlOption.Icon);
            control.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.LayoutFlowChart, "Flow Chart", CommandBarControlOption.Icon);
            control.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.LayoutAnneal, "Anneal", CommandBarControlOption.Icon);
            control.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.LayoutCircular, "Circular", CommandBarControlOption.Icon);
            control.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.LayoutGrid, "Grid", CommandBarControlOption.Icon);
            control.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.LayoutLayered, "Layered", CommandBarControlOption.Icon);
            control.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.LayoutOrthogonal, "Orthogonal", CommandBarControlOption.Icon);
            control.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.LayoutSpring, "Spring", CommandBarControlOption.Icon);
            control.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.LayoutTopological, "Topological", CommandBarControlOption.Icon);
            control.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.LayoutTree, "Tree", CommandBarControlOption.Icon);
            control.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.LayoutReroute, "Re-Route", CommandBarControlOption.BeginGroup | CommandBarControlOption.Icon);
            control.AddEx(XTPControlType.xtpControlButton, GwfCmdIds.LayoutAutoRoute, CommandBarControlOption.Icon);
        }

        #endregion

        #region Folders

        /// <summary>
        /// Adds the three top-level nodes under the plugins node, each keyed by KeyInfo.GetKey with
        /// the folder type whose RefTypeText the handlers switch on. Each node's Tag holds its
        /// description text. UninitializeFolders removes the same keys and small images.
        /// </summary>
        private void InitializeFolders()
        {
            Logger.Add(@"Initializing " + Info.Name + @" Folders...");

            ResourceManager.SmallImages.Add("101000", 
                ResModule.LoadResImage("Workflows", ImageSize.SmallIcon));

            ResourceManager.SmallImages.Add("101001",
                ResModule.LoadResImage("Jobs", ImageSize.SmallIcon));

            ResourceManager.SmallImages.Add("101031",
                ResModule.LoadResImage("Tasks", ImageSize.SmallIcon));

            var key = KeyInfo.GetKey("101000", 101002);
            Folders.PluginsNode.Nodes.Add(key, @"Workflows", "101000", "101000").Tag = @"Contains workflow designers";
            // The jobs root key is the one SyncCategories, ResetCategories, AddJob, EditJob and
            // DeleteJob use to find or select this node.
            key = KeyInfo.GetKey("101001", 101026);
            Folders.PluginsNode.Nodes.Add(key, @"Workflow Jobs", "101001", "101001").Tag = @"Contains scheduled workflow jobs";
            key = KeyInfo.GetKey("101031", 101031);
            Folders.PluginsNode.Nodes.Add(key, @"Workflow Tasks", "101031", "101031").Tag = @"Contains tasks designated to you and or to your workgroup";
            
            if (!Folders.PluginsNode.IsExpanded)
            {
                Folders.PluginsNode.Expand();
            }

            IdeFolderAfterSelect += Plugin_IdeFolderAfterSelect;
            IdeFolderToolTip += Plugin_IdeFolderToolTip;
        }

        private void UninitializeFolders()
        {
            Logger.Add(@"Uninitializing " + Info.Name + @" Folders...");

            IdeFolderAfterSelect -= Plugin_IdeFolderAfterSelect;
            IdeFolderToolTip -= Plugin_IdeFolderToolTip;

            Folders.PluginsNode.Nodes.RemoveByKey(KeyInfo.GetKey("101031", 101031));
            Folders.PluginsNode.Nodes.RemoveByKey(KeyInfo.GetKey("101001", 101026));
            Folders.PluginsNode.Nodes.RemoveByKey(KeyInfo.GetKey("101000", 101002));
            ResourceManager.SmallImages.RemoveByKey("101031");
            ResourceManager.SmallImages.RemoveByKey("101001");
            ResourceManager.SmallImages.RemoveByKey("101000");
        }

        #endregion

        #region Overrides

        /// <summary>
        /// The order matters. The edition flag and settings come first, and the manager is built
        /// before anything that uses it: InitializeMenus reads its version flags and
        /// InitializeBrowser subscribes to its events. LoadJobCategories runs after
        /// InitializeFolders because it needs the jobs root node. In preload caching mode the
        /// workflow and job collections are read on pool threads; the boolean results are thrown
        /// away, and only the property reads matter.
        /// </summary>
        protected override void OnStartup()
        {
            Logger.Add(@"Starting up " + Info.Name + @"...");
            ResModule.IsOpsVersion = CommandLineArgs.Current.IsOpsVersion;
            SettingsManager.Attach(ResModule.LoadResData("WorkflowSettings"));
            _Manager = new WorkflowManager(IdeApp);
            _Manager.WorkflowAPI.OnException += WorkflowAPI_OnException;
            
            // ResModule keeps static references to the manager and the plugin, and OnShutdown
            // clears both.
            ResModule.Manager = _Manager;
            ResModule.Plugin = this;

            InitializeFolders();
            InitializeMenus();
            InitializeBrowser();
            LoadJobCategories();

            if (GlobalSettings.CachingMode == CachingMode.Preload)
            {
                Task.Run(() => _Manager.Workflows != null);
                Task.Run(() => _Manager.Jobs != null);
            }
        }

        /// <summary>
        /// Tears down in the reverse order of startup. Any exception is logged rather than
        /// rethrown, so the steps after the failing one are skipped.
        /// </summary>
        protected override void OnShutdown(int reason)
        {
            try
            {
                Logger.Add(@"Shutting down " + Info.Name + @"...");

                UninitializeBrowser();
                UninitializeMenus();               
                UninitializeFolders();

                SettingsManager.Detach("Settings.Workflow");
                ResModule.Plugin = null;
                ResModule.Manager = null;

                _Manager.WorkflowAPI.OnException -= WorkflowAPI_OnException;
                _Manager.Dispose();
                _Manager = null;
            }
            catch(Exception ex) 
            {
                Logger.Add(ex);
            }
        }

        #endregion
    }
}
