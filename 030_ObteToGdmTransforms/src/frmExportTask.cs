/*
 * Runs an export task in a progress dialog as a chain of steps on one BackgroundWorker: an
 * optional server connect, an optional criteria search, then either one export per item or a
 * single bulk export. Each Begin method sets _Action, marks its report row Running, updates the
 * labels and starts the worker. DoWork switches on _Action to do the work, and RunWorkerCompleted
 * passes e.Result to the matching Debug handler. That handler records the row status, prompts on
 * failure (retry, skip, ignore or cancel) and starts the next step. _Action, _TaskIndex,
 * _TaskItems, the action objects and the _Aborted flag are shared across these calls. Closing goes
 * through CancelTask, which can confirm and resume, or dispose the worker, action objects and
 * timer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AxXtremeReportControl;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using Ixbetia.WinACL;
using Ixbetia.WinAGL;
using XtremeReportControl;
using Strings = ObteTo.Gdm.Core.Strings;
using TaskDialog = Ixbetia.WinACL.TaskDialog;

namespace ObteTo.Gdm.Transforms
{
    internal class frmExportTask : Form
    {
        /// <summary>
        /// One worker reused for every step; created in BeginTask and released in CancelTask.
        /// DoWork reads _Action to pick its work, so _Action must be set before each
        /// RunWorkerAsync.
        /// </summary>
        private BackgroundWorker ExpThread;
        /// <summary>
        /// Created lazily by StartElapsedTimer and kept across stops, so a restart continues from
        /// the original _StartTime.
        /// </summary>
        private Timer ElapsedTmr;
        private readonly TransformManager _MngRef;
        private readonly ExportTask _Task;
        /// <summary>
        /// Actions object on the source server, set by DoWork after a successful connect; used for
        /// exports and as the fallback exception source. Format 300 has no connect step, so it
        /// stays null there.
        /// </summary>
        private IImportExportActions _Actions;
        /// <summary>
        /// Set only when OutputFile is a server URI; exported content is then imported into that
        /// server in DoWork and MergeXml is skipped.
        /// </summary>
        private IImportExportActions _RemActions;
        /// <summary>
        /// Rows shown in rptItems, in processing order; InitializeExport clears and refills it with
        /// export rows only.
        /// </summary>
        private List<ImportExportTaskItem> _TaskItems;
        /// <summary>
        /// Row being exported; -1 before the first, since BeginExport increments before use.
        /// </summary>
        private int _TaskIndex;
        /// <summary>
        /// Current step; both worker events switch on it, and None leaves the completion handler
        /// with nothing to do.
        /// </summary>
        private TaskAction _Action;
        private bool _Expanded;
        private DateTime _StartTime;
        /// <summary>
        /// Set as soon as a close is requested so no new step starts while the confirmation is
        /// open; cleared if the user declines.
        /// </summary>
        private bool _Aborted;
        /// <summary>
        /// True from BeginTask until ResetAll; CancelTask only asks for confirmation while it is
        /// set.
        /// </summary>
        private bool _Running;
        /// <summary>
        /// Connection failure captured by TestConnection and shown by DebugConnect.
        /// </summary>
        private Exception _Exception;
        /// <summary>
        /// Set by SkipAll after a failed XML merge so later merge failures pass without a prompt.
        /// </summary>
        private bool _Skip;
        /// <summary>
        /// Set by IgnoreAll after a failed export so later export failures pass without a prompt.
        /// </summary>
        private bool Ignore;

        private IContainer components = null;
        internal Panel pnlHeader;
        internal Separator Separator1;
        internal ProgressBar pbStatus;
        internal PictureBox imgExport;
        internal Label lblInfo;
        internal Panel pnlInfo;
        internal Label Label2;
        internal Label Label1;
        internal Label Label4;
        internal Label lblItems;
        internal Label Label6;
        internal Label Label3;
        internal Label lblAction;
        internal Label lblType;
        internal Label lblFrom;
        internal Label lblTo;
        internal Label lblElapsed;
        internal Label lblRemaining;
        internal Button btnDetails;
        internal Button btnCancel;
        internal AxReportControl rptItems;

        /// <summary>
        /// Only stores the manager and task; nothing runs until the Shown event calls BeginTask.
        /// </summary>
        public frmExportTask(TransformManager manager, ExportTask task)
        {
            InitializeComponent();
            _MngRef = manager;
            _Task = task;
        }

        /// <summary>
        /// Toggles between a compact fixed dialog and a sizable one showing the item list; layout
        /// is suspended so all size and anchor changes apply in one pass.
        /// </summary>
        private void btnDetails_Click(object sender, EventArgs e)
        {
            SuspendLayout();
            if (!_Expanded)
            {
                _Expanded = true;
                rptItems.Visible = true;
                Height = 488;
                MinimumSize = new Size(466, 488);
                FormBorderStyle = FormBorderStyle.Sizable;
                // Anchoring on all four sides lets the list grow with the form while it is
                // sizable.
                rptItems.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                            | AnchorStyles.Left)
                            | AnchorStyles.Right));
                btnDetails.Image = GlobalResources.LoadGlbResImage(1733, ImageSize.Small);
            }
            else
            {
                _Expanded = false;
                rptItems.Visible = false;
                MinimumSize = Size.Empty;
                Height = 273;
                Width = 466;
                FormBorderStyle = FormBorderStyle.FixedDialog;
                // When collapsing, the list is re-anchored top-left and given back its designer
                // location and size, because resizing while expanded may have stretched it.
                rptItems.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left)));
                rptItems.Location = new Point(15, 235);
                rptItems.Size = new Size(420, 198);
                btnDetails.Image = GlobalResources.LoadGlbResImage(1718, ImageSize.Small);
            }
            ResumeLayout();
        }

        /// <summary>
        /// Close raises FormClosing, so a running task goes through CancelTask and its
        /// confirmation.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Builds one row per export unit from the task URIs, then starts the first. Each handler
        /// for the format that claims some of the URIs adds rows. An interactive handler whose own
        /// URI is not in its selection adds one row per item. Any other handler adds one row,
        /// carrying its URI subset in Uris when its own URI was not selected, so DoWork uses
        /// ExportUris. When its own URI was selected, the row carries no Uris and DoWork uses
        /// ExportUri.
        /// </summary>
        private void InitializeExport()
        {
            if (_Task.HasUris)
            {
                _Action = TaskAction.Export;
                // -1 so that the first BeginExport increment selects row 0.
                _TaskIndex = -1;
                // Clearing drops the connect and search rows from _TaskItems, so indices, counts
                // and the failure check in CloseTask cover export rows only.
                _TaskItems.Clear();

                var handlers = ImportExportHandler.GetHandlers(_Task.Format).
                        Where(handler => handler.HasUris(_Task.Uris));
                foreach (var handler in handlers)
                {
                    var uris = handler.GetUris(_Task.Uris).ToArray();

                    if (handler.Options.HasFlag(ImportExportOption.Interactive) && !uris.Contains(handler.Uri, true))
                    {
                        foreach (var item in handler.GetItems(uris))
                        {
                            rptItems.AddTaskItem(_TaskItems, new ImportExportTaskItem(handler.ItemIcon, item.Uri, TaskAction.Export,
                                    "Export " + item.Uri, TaskStatus.Paused));
                        }
                    }
                    else
                    {
                        rptItems.AddTaskItem(_TaskItems, (!uris.Contains(handler.Uri, true)) ?
                            new ImportExportTaskItem(handler.ListIcon, handler.Uri, TaskAction.Export,
                                "Export " + handler.DisplayName, TaskStatus.Paused) { Uris = new StringCollection(uris) } :
                            new ImportExportTaskItem(handler.ItemIcon, handler.Uri, TaskAction.Export,
                                "Export " + handler.DisplayName, TaskStatus.Paused));
                    }
                }
                // Block progress with one unit per row; with 4 rows Maximum is 4, and BeginExport
                // sets Value to 0, 1, 2, 3 and finally 4 when done.
                pbStatus.Style = ProgressBarStyle.Blocks;
                pbStatus.Minimum = 0;
                pbStatus.Maximum = _TaskItems.Count;
                pbStatus.Value = 0;
                lblRemaining.Text = $"{_TaskItems.Count} of {_TaskItems.Count}";

                rptItems.Populate();

                BeginExport();
            }
            else
            {
                // With no URIs there is nothing to export, so the run ends and an information
                // message is shown.
                _Action = TaskAction.None;
                ResetAll();
                TaskDialog.Show(ResModule.LoadResString(106), TaskDialogIcon.Information,
                    TaskDialogButton.OK);
            }
        }

        /// <summary>
        /// Advances to the next row and starts the worker, or finishes once past the last row. The
        /// guard stops the chain once a cancel is requested. Example with 3 rows: indices 0, 1 and
        /// 2 each run; at index 3 the label shows "0 of 3", Value reaches Maximum and CloseTask
        /// shows the result.
        /// </summary>
        private void BeginExport()
        {
            if (ExpThread.CancellationPending || _Aborted) return;
            _Action = TaskAction.Export;
            _TaskIndex++;
            if (_TaskIndex < _TaskItems.Count)
            {
                rptItems.UpdateTaskItem(_TaskItems[_TaskIndex], TaskStatus.Running);
                lblAction.Text = _TaskItems[_TaskIndex].ActionText;
                // The current row counts as remaining: index 0 of 3 shows "3 of 3", index 2 shows
                // "1 of 3".
                lblRemaining.Text = $"{_TaskItems.Count - _TaskIndex} of {_TaskItems.Count}";
                pbStatus.Value = _TaskIndex;
                ExpThread.RunWorkerAsync();
            }
            else
            {
                lblAction.Text = @"Export complete";
                pbStatus.Value = _TaskIndex;
                lblRemaining.Text = $"{0} of {_TaskItems.Count}";
                CloseTask();
            }
        }

        /// <summary>
        /// Handles one finished row. A string result is exported content: with a remote target it
        /// was already imported in DoWork, otherwise it is merged into the task XML. A failed merge
        /// prompts Skip, SkipAll, Retry or Cancel unless SkipXmlErrors or an earlier SkipAll
        /// applies. A non-string result means the export itself failed and prompts Retry, Cancel,
        /// Ignore or IgnoreAll unless IgnoreErrors or an earlier IgnoreAll applies. Only a choice
        /// that sets success moves on to the next row.
        /// </summary>
        private bool DebugExport(object result)
        {
            var success = false;
            if (result is string)
            {
                if ((_RemActions != null) || _Task.MergeXml(Convert.ToString(result)))
                {
                    rptItems.UpdateTaskItem(_TaskItems[_TaskIndex], TaskStatus.Success);
                    success = true;
                }
                else
                {
                    rptItems.UpdateTaskItem(_TaskItems[_TaskIndex], TaskStatus.Failed);
                    if (!_Task.SkipXmlErrors && !_Skip)
                    {
                        this.Restore(restoreLast: true);
                        switch (TaskDialog.Show(ResModule.LoadResString(107, _TaskItems[_TaskIndex].Uri),
                                TaskDialogIcon.Information, TaskDialogButton.Skip |
                                TaskDialogButton.Cancel | TaskDialogButton.Retry | TaskDialogButton.SkipAll))
                        {
                            case TaskDialogButton.Skip:
                                // Skip leaves the row marked Failed but continues with the next
                                // one.
                                success = true;
                                break;
                            case TaskDialogButton.SkipAll:
                                success = true;
                                _Skip = true;
                                break;
                            case TaskDialogButton.Retry:
                                if (!_Aborted)
                                {
                                    // Retry reruns the worker on the same _TaskIndex; success
                                    // stays false, so the code at the end does not advance.
                                    StartElapsedTimer();
                                    ExpThread.RunWorkerAsync();
                                    rptItems.UpdateTaskItem(_TaskItems[_TaskIndex], TaskStatus.Running);
                                }
                                break;
                            case TaskDialogButton.Cancel:
                                // Cancel stops progress and the timer, clears _Running and sets
                                // _Action to None, leaving the form open with a Close button.
                                ResetAll();
                                _Action = TaskAction.None;
                                break;
                        }
                    }
                    else
                    {
                        success = true;
                    }
                }
            }
            else
            {
                // For format 300 the task exported by itself, so its own exception is used.
                // Otherwise the remote actions' exception wins when it has one, which comes from a
                // failed import in DoWork; failing that, the source actions' exception is used.
                var ex = ((int)_Task.Format == 300) ? _Task.Exception :
                        (_RemActions != null && _RemActions.HasException) ?
                        _RemActions.Exception : _Actions.Exception;
                rptItems.UpdateTaskItem(_TaskItems[_TaskIndex], TaskStatus.Failed, ex);
                if (!_Task.IgnoreErrors && !Ignore)
                {
                    this.Restore(restoreLast: true);
                    // Shows the progress bar in its error state while the prompt is open; DoEvents
                    // lets it repaint before the modal dialog blocks.
                    WinGlobals.SetProgressBarState(pbStatus, ProgressBarState.Error);
                    Application.DoEvents();
                    const TaskDialogButton buttons = TaskDialogButton.Retry | TaskDialogButton.Cancel |
                            TaskDialogButton.IgnoreAll | TaskDialogButton.Ignore;
                    var choice = TaskDialog.Show(ResModule.LoadResString(108, _TaskItems[_TaskIndex].Uri), ex?.Message ?? @"Error Unknown",
                            TaskDialogIcon.Information, buttons);
                    WinGlobals.SetProgressBarState(pbStatus, ProgressBarState.Normal);
                    switch (choice)
                    {
                        case TaskDialogButton.Retry:
                            if (!_Aborted)
                            {
                                StartElapsedTimer();
                                rptItems.UpdateTaskItem(_TaskItems[_TaskIndex], TaskStatus.Running);
                                ExpThread.RunWorkerAsync();
                            }
                            break;
                        case TaskDialogButton.Cancel:
                            ResetAll();
                            _Action = TaskAction.None;
                            break;
                        case TaskDialogButton.IgnoreAll:
                            success = true;
                            Ignore = true;
                            break;
                        case TaskDialogButton.Ignore:
                            success = true;
                            break;
                    }
                }
                else
                {
                    success = true;
                }
            }
            // Retry has already restarted the worker and Cancel has reset everything, so only a
            // success choice chains to the next row.
            if (success && (!ExpThread.CancellationPending) && (!_Aborted))
            {
                BeginExport();
            }
            return false;
        }

        /// <summary>
        /// A single bulk export for non-interactive tasks, using the row keyed "510" that BeginTask
        /// added. The marquee shows because there is no per-item count. Remaining shows the URI
        /// count, or "Unknown" when criteria decide the set.
        /// </summary>
        private void BeginExportAll()
        {
            if (ExpThread.CancellationPending || _Aborted) return;
            _Action = TaskAction.ExportAll;
            StartMarqueeProgress();
            rptItems.UpdateTaskItem(_TaskItems, "510", TaskStatus.Running);
            lblAction.Text = ResModule.GetItem(_TaskItems, "510").ActionText;
            lblItems.Text = @"Total items:";
            if (_Task.HasCriteria)
            {
                lblRemaining.Text = @"Unknown";
            }
            else if (_Task.HasUris)
            {
                lblRemaining.Text = _Task.Uris.Count.ToString();
            }
            ExpThread.RunWorkerAsync();
        }

        /// <summary>
        /// On success the content is merged unless it went to a remote server, then CloseTask shows
        /// the result. On failure, progress and timer stop and Retry or Cancel is offered; Retry
        /// restarts the timer and marquee and reruns the same step.
        /// </summary>
        private bool DebugExportAll(object result)
        {
            if (result is string)
            {
                rptItems.UpdateTaskItem(_TaskItems, "510", TaskStatus.Success);
                if (_RemActions == null)
                {
                    _Task.MergeXml(Convert.ToString(result));
                }
                CloseTask();
            }
            else
            {
                var ex = ((int)_Task.Format == 300) ? _Task.Exception :
                        (_RemActions != null && _RemActions.HasException) ?
                        _RemActions.Exception : _Actions.Exception;
                rptItems.UpdateTaskItem(_TaskItems, "510", TaskStatus.Failed, ex);
                StopAll();
                this.Restore(restoreLast: true);
                if (TaskDialog.Show(@"Export", ResModule.LoadResString(111), ex,
                    TaskDialogIcon.Warning, TaskDialogButton.Retry | TaskDialogButton.Cancel) == TaskDialogButton.Retry)
                {
                    StartElapsedTimer();
                    StartMarqueeProgress();
                    if (!_Aborted)
                    {
                        rptItems.UpdateTaskItem(_TaskItems, "510", TaskStatus.Running);
                        ExpThread.RunWorkerAsync();
                    }
                }
                else
                {
                    ResetAll();
                    _Action = TaskAction.None;
                }
            }
            return false;
        }

        /// <summary>
        /// Runs the task criteria search on the worker, using the row keyed "951" added by
        /// BeginTask.
        /// </summary>
        private void BeginSearch()
        {
            _Action = TaskAction.Search;
            StartMarqueeProgress();
            rptItems.UpdateTaskItem(_TaskItems, "951", TaskStatus.Running);
            lblAction.Text = ResModule.GetItem(_TaskItems, "951").ActionText;
            ExpThread.RunWorkerAsync();
        }

        /// <summary>
        /// A StringCollection result replaces the task URIs. A non-empty set goes to
        /// InitializeExport, which rebuilds the rows for per-item export. An empty set offers
        /// Retry, which reruns the search with _Action still Search, or Cancel. Any other result is
        /// reported as a search failure with the source actions' exception.
        /// </summary>
        private bool DebugSearch(object result)
        {
            if (result is StringCollection && (!_Aborted))
            {
                rptItems.UpdateTaskItem(_TaskItems, "951", TaskStatus.Success);
                // Switches the bar back to blocks before the export phase sets its own range.
                ResetProgress();
                _Task.Uris = (StringCollection)result;
                if (_Task.HasUris)
                {
                    if ((!ExpThread.CancellationPending))
                    {
                        InitializeExport();
                    }
                }
                else
                {
                    StopAll();
                    this.Restore(restoreLast: true);
                    if (TaskDialog.Show(ResModule.LoadResString(105), TaskDialogIcon.Information,
                        TaskDialogButton.Retry | TaskDialogButton.Cancel) == TaskDialogButton.Retry)
                    {
                        StartElapsedTimer();
                        StartMarqueeProgress();
                        if (!_Aborted) ExpThread.RunWorkerAsync();
                    }
                    else
                    {
                        ResetAll();
                        _Action = TaskAction.None;
                    }
                }
            }
            else if (!_Aborted)
            {
                rptItems.UpdateTaskItem(_TaskItems, "951", TaskStatus.Failed, _Actions.Exception);
                StopAll();
                this.Restore(restoreLast: true);
                if (TaskDialog.Show(@"Export", ResModule.LoadResString(104), _Actions.Exception,
                    TaskDialogIcon.Warning, TaskDialogButton.Retry | TaskDialogButton.Cancel) == TaskDialogButton.Retry)
                {
                    StartElapsedTimer();
                    StartMarqueeProgress();
                    if (!_Aborted)
                    {
                        rptItems.UpdateTaskItem(_TaskItems, "951", TaskStatus.Running);
                        ExpThread.RunWorkerAsync();
                    }
                }
                else
                {
                    ResetAll();
                    _Action = TaskAction.None;
                }
            }
            return false;
        }

        /// <summary>
        /// Starts the connect step on the worker, using the row keyed "902" added by BeginTask.
        /// </summary>
        private void BeginConnect()
        {
            _Action = TaskAction.Connect;
            StartMarqueeProgress();
            rptItems.UpdateTaskItem(_TaskItems, "902", TaskStatus.Running);
            lblAction.Text = ResModule.GetItem(_TaskItems, "902").ActionText;
            ExpThread.RunWorkerAsync();
        }

        /// <summary>
        /// A true result shows the source server and picks the next step. An interactive task with
        /// criteria searches first; one with URIs goes straight to per-item export; a
        /// non-interactive task runs the bulk export. A false result shows the server error with
        /// Retry or Cancel.
        /// </summary>
        private bool DebugConnect(object result)
        {
            if ((result != null) && Convert.ToBoolean(result) && (_Actions != null) && (!_Aborted))
            {
                // The HideServerUrls policy shows only the server name, without its URI.
                lblFrom.Text = GroupPolicies.HideServerUrls ? _Task.Server.Name :
                        $@"{_Task.Server.Name} ({_Task.Server.GetUri(false)})";
                rptItems.UpdateTaskItem(_TaskItems, "902", TaskStatus.Success);
                ResetProgress();
                // If a cancel was requested after the connect succeeded, no further step is
                // started.
                if (ExpThread.CancellationPending) return false;
                if (_Task.Interactive)
                {
                    if (_Task.HasCriteria)
                    {
                        BeginSearch();
                    }
                    else if (_Task.HasUris)
                    {
                        InitializeExport();
                    }
                }
                else
                {
                    BeginExportAll();
                }
            }
            else if (!_Aborted)
            {
                rptItems.UpdateTaskItem(_TaskItems, "902", TaskStatus.Failed, _Exception);
                StopAll();
                this.Restore(restoreLast: true);
                if (_Task.Server.ShowError(_Exception, TaskDialogButton.Retry | TaskDialogButton.Cancel) == TaskDialogButton.Retry)
                {
                    StartElapsedTimer();
                    StartMarqueeProgress();
                    if (!_Aborted)
                    {
                        rptItems.UpdateTaskItem(_TaskItems, "902", TaskStatus.Running);
                        ExpThread.RunWorkerAsync();
                    }
                }
                else
                {
                    ResetAll();
                    _Action = TaskAction.None;
                }
            }
            return false;
        }

        /// <summary>
        /// Probes the source server through a clone at the default timeout, so the task's own
        /// server settings are not changed; a non-blank Version counts as reachable. When
        /// OutputFile is a server URI, that server is probed as well, and both must answer for a
        /// true result. Runs on the worker thread from DoWork.
        /// </summary>
        private bool TestConnection()
        {
            bool result;
            var testServer = _Task.Server.Clone();
            testServer.Timeout = ServerUri.DefaultTimeout;
            var actions = _MngRef.API.NewInstance<IImportExportActions>(testServer);
            if (!string.IsNullOrEmpty(Strings.Trim(actions.Version)))
            {
                _Exception = null;
                result = true;
            }
            else
            {
                if (actions.HasException)
                {
                    _Exception = actions.Exception;
                }
                result = false;
            }

            // The output server is probed only after the source succeeded; a failure here turns
            // the result false and records its exception.
            if (result && ServerUri.IsServerUri(_Task.OutputFile))
            {
                testServer = new ServerUri(_Task.OutputFile) { Timeout = ServerUri.DefaultTimeout };
                actions = _MngRef.API.NewInstance<IImportExportActions>(testServer);
                if (!string.IsNullOrEmpty(Strings.Trim(actions.Version)))
                {
                    _Exception = null;
                }
                else
                {
                    if (actions.HasException)
                    {
                        _Exception = actions.Exception;
                    }
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// The worker was created on the UI thread in BeginTask, so this runs there and the Debug
        /// handlers may update controls and show dialogs. With _Action None nothing is dispatched.
        /// </summary>
        private void ExpThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            switch (_Action)
            {
                case TaskAction.Connect:
                    DebugConnect(e.Result);
                    break;
                case TaskAction.Search:
                    DebugSearch(e.Result);
                    break;
                case TaskAction.Export:
                    DebugExport(e.Result);
                    break;
                case TaskAction.ExportAll:
                    DebugExportAll(e.Result);
                    break;
            }
        }

        /// <summary>
        /// Runs on a pool thread and only sets e.Result for the completion handler to interpret.
        /// When a cancel or abort is pending, nothing runs. For Export the index is then
        /// decremented, offsetting the increment in the next BeginExport so the same row is
        /// attempted again.
        /// </summary>
        private void ExpThread_DoWork(object sender, DoWorkEventArgs e)
        {
            if ((!ExpThread.CancellationPending) && (!_Aborted))
            {
                switch (_Action)
                {
                    case TaskAction.Connect:
                        if (TestConnection())
                        {
                            // A handler-specific actions object is preferred, falling back to a
                            // generic instance for the task server.
                            _Actions = _Task.Handler.NewImportExportActions(_Task.Server) ??
                                    _MngRef.API.NewInstance<IImportExportActions>(_Task.Server);
                            _RemActions = ServerUri.IsServerUri(_Task.OutputFile) ?
                                    _MngRef.API.NewInstance<IImportExportActions>(_Task.OutputFile) : null;
                            e.Result = true;
                        }
                        else
                        {
                            _Actions = null;
                            _RemActions = null;
                            e.Result = false;
                        }
                        break;
                    case TaskAction.Search:
                        e.Result = new StringCollection(_Task.Handler.ExecSearch(_Task));
                        break;
                    case TaskAction.Export:
                        // Format 300 exports application settings through the task itself. Other
                        // formats export through the source actions by format name, using
                        // ExportUris for a row carrying a URI subset or ExportUri for a single
                        // URI. In both cases the parameters pass through SetParams along with the
                        // task range.
                        e.Result = (int)_Task.Format == 300 ? (_TaskItems[_TaskIndex].HasUris ?
                                _Task.ExportAppSettings(_TaskItems[_TaskIndex].Uris) : _Task.ExportAppSetting(_TaskItems[_TaskIndex].Uri)) :
                                _TaskItems[_TaskIndex].HasUris ? _Actions.ExportUris(_Task.Format.ToString(),
                                        _Task.SetParams(_TaskItems[_TaskIndex].Uris), _Task.SetParams(_Task.GetRange())) :
                                        _Actions.ExportUri(_Task.Format.ToString(), _Task.SetParams(_TaskItems[_TaskIndex].Uri),
                                        _Task.SetParams(_Task.GetRange()));
                        // With a remote target the content is imported into that server; if the
                        // import reports an exception, Result becomes null, so the completion
                        // handler treats it as a failed export and reads the remote exception.
                        if (((int)_Task.Format != 300) && (_RemActions != null) && (e.Result is string))
                        {
                            _RemActions.ImportFileContent(_Task.Format.ToString(), _RemActions.ServerUri.Name, (string)e.Result);
                            if (_RemActions.HasException)
                            {
                                e.Result = null;
                            }
                        }
                        break;
                    case TaskAction.ExportAll:
                        // Format 300 exports settings for all task URIs. With criteria, the
                        // handler exports by criteria through the source actions. Otherwise all
                        // task URIs are exported in one call.
                        e.Result = (int)_Task.Format == 300 ? _Task.ExportAppSettings(_Task.Uris) :
                                _Task.HasCriteria ? _Task.Handler.ExportCriteria(_Actions, _Task) :
                                _Actions.ExportUris(_Task.Format.ToString(), _Task.SetParams(_Task.Uris),
                                _Task.SetParams(_Task.GetRange()));
                        if (((int)_Task.Format != 300) && (_RemActions != null) && (e.Result is string))
                        {
                            _RemActions.ImportFileContent(_Task.Format.ToString(), _RemActions.ServerUri.Name, (string)e.Result);
                            if (_RemActions.HasException)
                            {
                                e.Result = null;
                            }
                        }
                        break;
                }
            }
            else if (_Action == TaskAction.Export)
            {
                _TaskIndex--;
            }
        }

        /// <summary>
        /// Starts the run from Shown: starts the timer, fills the labels, adds the initial rows and
        /// creates the worker, then starts the first step. Format 300 gets no connect row and
        /// starts directly with per-item or bulk export. For other formats the connect step comes
        /// first, and DebugConnect chooses what follows.
        /// </summary>
        private void BeginTask()
        {
            StartElapsedTimer();
            lblElapsed.Text = Strings.Trim(WinGlobals.TimeToStr(_StartTime, 3));
            lblType.Text = _Task.FormatName;
            if (ServerUri.IsServerUri(_Task.OutputFile))
            {
                var outputServer = new ServerUri(_Task.OutputFile);
                lblTo.Text = GroupPolicies.HideServerUrls ? outputServer.Name :
                        $@"{outputServer.Name} ({outputServer.GetUri(false)})";
            }
            else
            {
                lblTo.Text = _Task.OutputFile;
            }
            _TaskItems = new List<ImportExportTaskItem>(50);
            if ((int)_Task.Format != 300)
            {
                rptItems.AddTaskItem(_TaskItems, new ImportExportTaskItem(902, "902", TaskAction.Connect,
                        "Connect to " + _Task.Server.Name + " (" + _Task.Server.GetUri(false) + ")", TaskStatus.Paused));
            }
            if (_Task.Interactive)
            {
                if (_Task.HasCriteria)
                {
                    rptItems.AddTaskItem(_TaskItems, new ImportExportTaskItem(951, "951", TaskAction.Search,
                            "Execute Criteria", TaskStatus.Paused));
                }
            }
            else
            {
                // The bulk row is keyed "510" so BeginExportAll and DebugExportAll can find it;
                // DoWork dispatches by _Action, not by the row's action.
                rptItems.AddTaskItem(_TaskItems, new ImportExportTaskItem(_Task.Handler.IconId, "510", TaskAction.Export,
                        "Export " + _Task.Handler.Name, TaskStatus.Paused));
            }
            rptItems.Populate();

            // Cancellation support lets CancelTask's CancelAsync set CancellationPending, which
            // the Begin methods and DoWork check before doing work.
            ExpThread = new BackgroundWorker {WorkerSupportsCancellation = true};
            ExpThread.RunWorkerCompleted += ExpThread_RunWorkerCompleted;
            ExpThread.DoWork += ExpThread_DoWork;
            _Running = true;

            if ((int)_Task.Format == 300)
            {
                if (_Task.Interactive)
                {
                    InitializeExport();
                }
                else
                {
                    BeginExportAll();
                }
            }
            else
            {
                BeginConnect();
            }
        }

        /// <summary>
        /// Ends the run, stopping progress and the timer and clearing _Running, then reports the
        /// outcome. Output exists when there is a remote target or the task holds an XML document.
        /// With output and no failed rows, it uses the Shield icon and string 109. With output and
        /// some failed rows, it uses SecuritySuccess and string 112. In both cases RaiseOnExport is
        /// fired. Without output the run is reported as failed and no export event is raised.
        /// </summary>
        private void CloseTask()
        {
            _Action = TaskAction.None;
            ResetAll();
            this.Restore(restoreLast: true);
            var icon = TaskDialogIcon.Warning;
            string title;
            string description;
            string itemStatus;
            if ((_TaskItems.Count(p => p.Status == TaskStatus.Failed) == 0) && ((_RemActions != null) || _Task.HasXmlDocument))
            {
                icon = TaskDialogIcon.Shield;
                title = @"Export Complete";
                description = ResModule.LoadResString(109);
                itemStatus = @"Export complete";
                _MngRef.RaiseOnExport(_Task);
            }
            else if ((_RemActions != null) || _Task.HasXmlDocument)
            {
                icon = TaskDialogIcon.SecuritySuccess;
                title = @"Export Complete";
                description = ResModule.LoadResString(112);
                itemStatus = @"Export complete";
                _MngRef.RaiseOnExport(_Task);
            }
            else
            {
                icon = TaskDialogIcon.Warning;
                title = @"Export Failed";
                description = ResModule.LoadResString(113);
                itemStatus = @"Export failed";
            }
            lblAction.Text = itemStatus;
            var taskDialog = new TaskDialog(title, description, icon) { DefaultButton = 1731 };
            taskDialog.AddCustomButton(1731, @"OK");
            taskDialog.AddCustomButton(1771, @"Show Details");
            switch ((int)taskDialog.Show(this))
            {
                case 1731:
                    // _Running is already false, so closing here skips the confirmation and goes
                    // straight to cleanup in CancelTask.
                    btnCancel.PerformClick();
                    break;
                case 1771:
                    // Expands only when collapsed, since the click handler toggles.
                    if (!_Expanded) btnDetails.PerformClick();
                    break;
            }
        }

        /// <summary>
        /// Decides whether the form may close. While running, it first flags the abort and requests
        /// worker cancellation so no new step starts. A user close then asks Yes or No. No clears
        /// the abort, resumes the interrupted step and keeps the form open. Yes, a close while not
        /// running, or a non-user close releases the worker, detaching its handlers first, then the
        /// action objects and the timer.
        /// </summary>
        private bool CancelTask(FormClosingEventArgs e)
        {
            if (_Running)
            {
                _Aborted = true;
                ExpThread?.CancelAsync();
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    this.Restore(restoreLast: true);
                    switch (TaskDialog.Show(ResModule.LoadResString(110), TaskDialogIcon.Stop,
                                TaskDialogButton.Yes | TaskDialogButton.No))
                    {
                        case TaskDialogButton.No:
                            _Aborted = false;
                            switch (_Action)
                            {
                                case TaskAction.Connect:
                                    // Connect and Search resume by rerunning the worker with the
                                    // same _Action; Export goes through BeginExport, where the
                                    // index is managed.
                                    ExpThread?.RunWorkerAsync();
                                    break;
                                case TaskAction.Search:
                                    ExpThread?.RunWorkerAsync();
                                    break;
                                case TaskAction.Export:
                                    BeginExport();
                                    break;
                            }
                            return false;
                    }
                }
            }
            if (ExpThread != null)
            {
                ExpThread.RunWorkerCompleted -= ExpThread_RunWorkerCompleted;
                ExpThread.DoWork -= ExpThread_DoWork;
                ExpThread.Dispose();
                ExpThread = null;
            }
            if (_RemActions != null)
            {
                _RemActions.Dispose();
                _RemActions = null;
            }
            if (_Actions != null)
            {
                _Actions.Dispose();
                _Actions = null;
            }
            if (ElapsedTmr != null)
            {
                ElapsedTmr.Tick -= ElapsedTmr_Tick;
                ElapsedTmr.Dispose();
                ElapsedTmr = null;
            }

            return true;
        }

        /// <summary>
        /// Marks the run finished: the Cancel button becomes Close and _Running is cleared, so a
        /// later close skips the confirmation.
        /// </summary>
        private void ResetAll()
        {
            StopAll();
            _Running = false;
            btnCancel.Text = @"Close";
        }

        /// <summary>
        /// Stops the timer without disposing it, so a retry resumes elapsed time from the original
        /// start.
        /// </summary>
        private void StopAll()
        {
            ResetProgress();
            StopElapsedTimer();
        }

        private void StartMarqueeProgress()
        {
            pbStatus.Style = ProgressBarStyle.Marquee;
        }

        private void ResetProgress()
        {
            pbStatus.Style = ProgressBarStyle.Blocks;
            pbStatus.Value = pbStatus.Minimum;
        }

        /// <summary>
        /// _StartTime is set only when the timer is first created, so elapsed time spans every
        /// retry.
        /// </summary>
        private void StartElapsedTimer()
        {
            if (ElapsedTmr == null)
            {
                _StartTime = DateTime.Now;
                ElapsedTmr = new Timer { Interval = 1000 };
                ElapsedTmr.Tick += ElapsedTmr_Tick;
            }
            ElapsedTmr.Start();
        }

        private void StopElapsedTimer()
        {
            ElapsedTmr?.Stop();
        }

        private void ElapsedTmr_Tick(object sender, EventArgs e)
        {
            lblElapsed.Text = Strings.Trim(WinGlobals.TimeToStr(_StartTime, 3));
        }

        /// <summary>
        /// For a row whose tag is a task item with an exception, the balloon tooltip shows that
        /// exception formatted as HTML; markup is enabled on the control in Load.
        /// </summary>
        private void rptItems_GetToolTipInfo(object sender, _DReportControlEvents_GetToolTipInfoEvent e)
        {
            if ((e.toolTipInfo.Row.Record.Tag is ImportExportTaskItem item) && item.HasException)
            {
                e.toolTipInfo.Text = _MngRef.Formatter.GetHtmlTip(item.Exception);
            }
        }

        private void rptItems_KeyDownEvent(object sender, _DReportControlEvents_KeyDownEvent e)
        {
            rptItems.SelectRow(e.GetKeyData());
        }

        /// <summary>
        /// Starting here rather than in Load means the form is already visible before the first
        /// step runs or any prompt appears.
        /// </summary>
        private void frmExportTask_Shown(object sender, EventArgs e)
        {
            BeginTask();
        }

        /// <summary>
        /// Applies the theme and images, configures the report control as a read-only,
        /// single-selection list with fixed columns, preview rows and markup tooltips, and
        /// subscribes to settings changes. That subscription is removed in FormClosing. ShowDetails
        /// expands the list through the same handler the button uses.
        /// </summary>
        private void frmExportTask_Load(object sender, EventArgs e)
        {
            SuspendLayout();

            // Apply the user selected theme
            SettingsManager.ApplyTheme(this);

            Icon = GlobalResources.LoadGlbResIcon(510);
            imgExport.Image = GlobalResources.LoadGlbResImage(510, ImageSize.Large);
            btnDetails.Image = GlobalResources.LoadGlbResImage(1718, ImageSize.Small);

            lblInfo.Text = ResModule.LoadResString(101, _Task.FormatName);

            rptItems.BorderStyle = XTPReportBorderStyle.Flat;
            rptItems.AllowColumnRemove = false;
            rptItems.AllowColumnReorder = false;
            rptItems.AllowColumnSort = false;
            rptItems.AllowEdit = false;
            rptItems.MultipleSelection = false;
            rptItems.Icons = ResourceManager.ReportIcons;
            rptItems.PreviewMode = true;
            rptItems.EnableMarkup = true;
            rptItems.ToolTipContext.Style = XTPToolTipStyle.ToolTipOffice2007Balloon;
            rptItems.PaintManager.SetPreviewIndent(20, -3, 9, 1);
            rptItems.Columns.Add(0, "Icon", 1700, @"Icon", ReportColumnOption.None);
            rptItems.Columns.Add(1, @"Action", 300);
            rptItems.Columns.Add(2, @"Status", 100);

            SettingsManager.OnChange += SettingsManager_OnChange;

            ResumeLayout();

            if (_Task.ShowDetails) btnDetails.PerformClick();
        }

        /// <summary>
        /// Only a change to the visual theme setting re-applies the theme; other keys are ignored.
        /// </summary>
        private void SettingsManager_OnChange(object sender, SettingEventArgs e)
        {
            SuspendLayout();
            switch (e.Key)
            {
                case "Settings.VisualThemes":
                    SettingsManager.ApplyTheme(this);
                    break;
            }
            ResumeLayout();
        }

        /// <summary>
        /// The close is cancelled when CancelTask returns false; the settings handler is detached
        /// only when the close proceeds, so a declined close keeps theme updates.
        /// </summary>
        private void frmExportTask_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = !CancelTask(e);
            if (!e.Cancel) SettingsManager.OnChange -= SettingsManager_OnChange;
        }

        private void frmExportTask_FormClosed(object sender, FormClosedEventArgs e)
        {
            //Restore the current form owner
            Owner?.Activate();
        }

        /// <summary>
        /// Disposes designer components when disposing, with base disposal in finally so it runs
        /// even if that throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Lays out the compact dialog, whose 466x273 minimum size matches the collapsed size
        /// restored by btnDetails_Click. The item list at y=235 lies below the client area until
        /// the form is expanded. btnCancel is the form's CancelButton, so Escape also takes the
        /// close path.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(frmExportTask));
            pbStatus = new ProgressBar();
            btnCancel = new Button();
            pnlHeader = new Panel();
            lblInfo = new Label();
            imgExport = new PictureBox();
            Separator1 = new Separator();
            btnDetails = new Button();
            rptItems = new AxReportControl();
            pnlInfo = new Panel();
            Label2 = new Label();
            lblAction = new Label();
            lblType = new Label();
            lblFrom = new Label();
            lblTo = new Label();
            lblElapsed = new Label();
            lblRemaining = new Label();
            Label1 = new Label();
            Label4 = new Label();
            lblItems = new Label();
            Label6 = new Label();
            Label3 = new Label();
            pnlHeader.SuspendLayout();
            ((ISupportInitialize)(imgExport)).BeginInit();
            ((ISupportInitialize)(rptItems)).BeginInit();
            pnlInfo.SuspendLayout();
            SuspendLayout();
            //
            // pbStatus
            //
            pbStatus.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            pbStatus.Location = new Point(15, 175);
            pbStatus.MarqueeAnimationSpeed = 75;
            pbStatus.Name = "pbStatus";
            pbStatus.Size = new Size(420, 17);
            pbStatus.TabIndex = 3;
            //
            // btnCancel
            //
            btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(355, 197);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(80, 24);
            btnCancel.TabIndex = 5;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            //
            // pnlHeader
            //
            pnlHeader.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            pnlHeader.BackColor = Color.White;
            pnlHeader.Controls.Add(lblInfo);
            pnlHeader.Controls.Add(imgExport);
            pnlHeader.Location = new Point(0, 0);
            pnlHeader.Name = "pnlHeader";
            pnlHeader.Size = new Size(450, 50);
            pnlHeader.TabIndex = 0;
            //
            // lblInfo
            //
            lblInfo.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            lblInfo.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblInfo.Location = new Point(12, 10);
            lblInfo.Name = "lblInfo";
            lblInfo.Size = new Size(350, 32);
            lblInfo.TabIndex = 0;
            lblInfo.Text = "info...";
            //
            // imgExport
            //
            imgExport.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            imgExport.Location = new Point(403, 10);
            imgExport.Name = "imgExport";
            imgExport.Size = new Size(32, 32);
            imgExport.TabIndex = 13;
            imgExport.TabStop = false;
            //
            // Separator1
            //
            Separator1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            Separator1.Location = new Point(0, 48);
            Separator1.Name = "Separator1";
            Separator1.Size = new Size(450, 2);
            Separator1.TabIndex = 1;
            //
            // btnDetails
            //
            btnDetails.ImageAlign = ContentAlignment.MiddleLeft;
            btnDetails.Location = new Point(15, 197);
            btnDetails.Name = "btnDetails";
            btnDetails.Size = new Size(80, 24);
            btnDetails.TabIndex = 4;
            btnDetails.Text = "&Details";
            btnDetails.UseVisualStyleBackColor = true;
            btnDetails.Click += btnDetails_Click;
            //
            // rptItems
            //
            rptItems.Location = new Point(15, 235);
            rptItems.Name = "rptItems";
            rptItems.OcxState = ((AxHost.State)(resources.GetObject("rptItems.OcxState")));
            rptItems.Size = new Size(420, 198);
            rptItems.TabIndex = 6;
            rptItems.KeyDownEvent += rptItems_KeyDownEvent;
            rptItems.GetToolTipInfo += rptItems_GetToolTipInfo;
            //
            // pnlInfo
            //
            pnlInfo.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            pnlInfo.Controls.Add(Label2);
            pnlInfo.Controls.Add(lblAction);
            pnlInfo.Controls.Add(lblType);
            pnlInfo.Controls.Add(lblFrom);
            pnlInfo.Controls.Add(lblTo);
            pnlInfo.Controls.Add(lblElapsed);
            pnlInfo.Controls.Add(lblRemaining);
            pnlInfo.Controls.Add(Label1);
            pnlInfo.Controls.Add(Label4);
            pnlInfo.Controls.Add(lblItems);
            pnlInfo.Controls.Add(Label6);
            pnlInfo.Controls.Add(Label3);
            pnlInfo.Location = new Point(15, 56);
            pnlInfo.Name = "pnlInfo";
            pnlInfo.Size = new Size(420, 113);
            pnlInfo.TabIndex = 2;
            //
            // Label2
            //
            Label2.AutoSize = true;
            Label2.Location = new Point(0, 42);
            Label2.Name = "Label2";
            Label2.Size = new Size(33, 13);
            Label2.TabIndex = 4;
            Label2.Text = "From:";
            //
            // lblAction
            //
            lblAction.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            lblAction.AutoEllipsis = true;
            lblAction.Location = new Point(110, 6);
            lblAction.Name = "lblAction";
            lblAction.Size = new Size(310, 13);
            lblAction.TabIndex = 1;
            //
            // lblType
            //
            lblType.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            lblType.AutoEllipsis = true;
            lblType.Location = new Point(110, 25);
            lblType.Name = "lblType";
            lblType.Size = new Size(310, 13);
            lblType.TabIndex = 3;
            //
            // lblFrom
            //
            lblFrom.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            lblFrom.AutoEllipsis = true;
            lblFrom.Location = new Point(110, 42);
            lblFrom.Name = "lblFrom";
            lblFrom.Size = new Size(310, 13);
            lblFrom.TabIndex = 5;
            //
            // lblTo
            //
            lblTo.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            lblTo.AutoEllipsis = true;
            lblTo.Location = new Point(110, 59);
            lblTo.Name = "lblTo";
            lblTo.Size = new Size(310, 13);
            lblTo.TabIndex = 7;
            //
            // lblElapsed
            //
            lblElapsed.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            lblElapsed.AutoEllipsis = true;
            lblElapsed.Location = new Point(110, 76);
            lblElapsed.Name = "lblElapsed";
            lblElapsed.Size = new Size(310, 13);
            lblElapsed.TabIndex = 9;
            //
            // lblRemaining
            //
            lblRemaining.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            lblRemaining.AutoEllipsis = true;
            lblRemaining.Location = new Point(110, 93);
            lblRemaining.Name = "lblRemaining";
            lblRemaining.Size = new Size(310, 13);
            lblRemaining.TabIndex = 11;
            //
            // Label1
            //
            Label1.AutoSize = true;
            Label1.Location = new Point(0, 6);
            Label1.Name = "Label1";
            Label1.Size = new Size(40, 13);
            Label1.TabIndex = 0;
            Label1.Text = "Action:";
            //
            // Label4
            //
            Label4.AutoSize = true;
            Label4.Location = new Point(0, 25);
            Label4.Name = "Label4";
            Label4.Size = new Size(34, 13);
            Label4.TabIndex = 2;
            Label4.Text = "Type:";
            //
            // lblItems
            //
            lblItems.AutoSize = true;
            lblItems.Location = new Point(0, 93);
            lblItems.Name = "lblItems";
            lblItems.Size = new Size(83, 13);
            lblItems.TabIndex = 10;
            lblItems.Text = "Items remaining:";
            //
            // Label6
            //
            Label6.AutoSize = true;
            Label6.Location = new Point(0, 76);
            Label6.Name = "Label6";
            Label6.Size = new Size(73, 13);
            Label6.TabIndex = 8;
            Label6.Text = "Time elapsed:";
            //
            // Label3
            //
            Label3.AutoSize = true;
            Label3.Location = new Point(0, 59);
            Label3.Name = "Label3";
            Label3.Size = new Size(23, 13);
            Label3.TabIndex = 6;
            Label3.Text = "To:";
            //
            // frmExportTask
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(450, 234);
            Controls.Add(rptItems);
            Controls.Add(pnlInfo);
            Controls.Add(btnDetails);
            Controls.Add(Separator1);
            Controls.Add(btnCancel);
            Controls.Add(pbStatus);
            Controls.Add(pnlHeader);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimumSize = new Size(466, 273);
            Name = "frmExportTask";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Exporting...";
            FormClosing += frmExportTask_FormClosing;
            FormClosed += frmExportTask_FormClosed;
            Load += frmExportTask_Load;
            Shown += frmExportTask_Shown;
            pnlHeader.ResumeLayout(false);
            ((ISupportInitialize)(imgExport)).EndInit();
            ((ISupportInitialize)(rptItems)).EndInit();
            pnlInfo.ResumeLayout(false);
            pnlInfo.PerformLayout();
            ResumeLayout(false);
        }
    }
}
