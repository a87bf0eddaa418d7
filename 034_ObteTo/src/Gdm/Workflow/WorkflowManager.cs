/*
 * Provides the client side of workflow management: it opens the WinForms dialogs for deployments,
 * jobs, workflows, arguments and executions, and keeps lazily loaded, sorted caches of
 * deployments, jobs and workflows. Each create, update, delete or schedule request goes to
 * WorkflowAPI first. Only when the request succeeds does the code adjust the matching cache and
 * raise OnDeployment, OnJob or OnWorkflow with the action taken. When it fails, any exception the
 * API recorded is shown in a dialog. Dialogs pass the user's choices back through the Sel* fields,
 * which each Show method clears before opening its form, so callers read them only after the
 * dialog returns. Reset and the Reset* methods drop the cached lists so the next access reloads
 * them from the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.UI;
using ObteTo.Gdm.Workflow.API;
using Ixbetia.WinACL;
using Task = System.Threading.Tasks.Task;

namespace ObteTo.Gdm.Workflow
{
  public partial class WorkflowManager : IdeAppManager
  {
    #region Internal properties

    /// <summary>
    /// Backing field for WorkflowAPI. The property builds it on first use from the server URI, and
    /// Dispose disposes it and sets it back to null.
    /// </summary>
    private WorkflowActions _WorkflowAPI;
    /// <summary>
    /// The Sel* fields carry what a dialog picked back to the caller. The Show method that opens a
    /// dialog clears the matching field first, so a null afterwards means nothing was chosen.
    /// </summary>
    private Deployment _SelDeployment;
    private Job _SelJob;
    private JobInfos _SelJobs;
    private DateTime _SelStartDate;
    private DateTime _SelEndDate;
    private Variable _SelVariable;
    private Arguments _SelArguments;
    private Activation _SelActivation;
    private WorkflowInfo _SelWorkflow;
    private Jobs _SelJobContexts;
    /// <summary>
    /// The three list caches stay null until their property is first read. A null cache means the
    /// next read fetches the list from the server and sorts it.
    /// </summary>
    private Deployments _Deployments;
    private WorkflowInfos _Workflows;
    private JobInfos _Jobs;
    /// <summary>
    /// Once set, this flag stops ShowSelectAndRunJobs from asking again, for the life of this
    /// manager, whether to launch the dashboard.
    /// </summary>
    private bool _LaunchGdb;
    /// <summary>
    /// Once set, this flag stops ShowSelectAndRunJobs from opening the HistoryMonitor view again
    /// when the dashboard is already running.
    /// </summary>
    private bool _ShowGdb;
    /// <summary>
    /// Handler lists behind the custom event accessors. Each list is created by its first
    /// subscription and stays null until then, which is why the Raise methods guard with ?. calls.
    /// </summary>
    private List<ExecutionEventHandler> e_OnDeployment;
    private List<ExecutionEventHandler> e_OnJob;
    private List<ExecutionEventHandler> e_OnWorkflow;

    /// <summary>
    /// Gets the selected workflow.</summary>
    /// <value>
    /// The selected workflow.</value>
    ///
    public WorkflowInfo SelWorkflow
    {
      get => _SelWorkflow;
      internal set => _SelWorkflow = value;
    }

    /// <summary>
    /// Gets the selected job.</summary>
    /// <value>
    /// The selected job.</value>
    ///
    public Job SelJob
    {
      get => _SelJob;
      internal set => _SelJob = value;
    }

    /// <summary>
    /// Gets the selected jobs.</summary>
    /// <value>
    /// The selected jobs.</value>
    ///
    public JobInfos SelJobs
    {
      get => _SelJobs;
      internal set => _SelJobs = value;
    }

    /// <summary>
    /// Gets the selected job contexts.</summary>
    /// <value>
    /// The selected job contexts.</value>
    ///
    public Jobs SelJobContexts
    {
      get => _SelJobContexts;
      internal set => _SelJobContexts = value;
    }

    /// <summary>
    /// Gets the selected deployment.</summary>
    /// <value>
    /// The selected deployment.</value>
    ///
    public Deployment SelDeployment
    {
      get => _SelDeployment;
      internal set => _SelDeployment = value;
    }

    /// <summary>
    /// Gets the selected activation.</summary>
    /// <value>
    /// The selected activation.</value>
    ///
    internal Activation SelActivation
    {
      get => _SelActivation;
      set => _SelActivation = value;
    }

    /// <summary>
    /// Gets the selected arguments.</summary>
    /// <value>
    /// The selected arguments.</value>
    ///
    internal Arguments SelArguments
    {
      get => _SelArguments;
      set => _SelArguments = value;
    }

    /// <summary>
    /// Gets the selected variable.</summary>
    /// <value>
    /// The selected variable.</value>
    ///
    internal Variable SelVariable
    {
      get => _SelVariable;
      set => _SelVariable = value;
    }

    /// <summary>
    /// Gets the start date.</summary>
    /// <value>
    /// The start date.</value>
    ///
    internal DateTime SelStartDate
    {
      get => _SelStartDate;
      set => _SelStartDate = value;
    }

    /// <summary>
    /// Gets the end date.</summary>
    /// <value>
    /// The end date.</value>
    ///
    internal DateTime SelEndDate
    {
      get => _SelEndDate;
      set => _SelEndDate = value;
    }

    #endregion Internal properties

    #region Deployment Implementations

    /// <summary>
    /// Shows the deployments.</summary>
    /// <param name="owner">
    /// The owner.</param>
    /// <param name="modeless">
    /// true to modeless.</param>
    ///
    public DialogResult ShowDeployments(IWin32Window owner = null, bool modeless = false)
    {
      // The group policy can deny this feature even when the feature control allows it. In that
      // case the method returns Abort without opening anything and also stores Abort in
      // DialogResult, so callers that read the property see the same result.
      if (GroupPolicies.DisableDeploymentsManager || !FeatureControl.Deployments)
      {
        ErrorDialog.Show(GenericError.FeatureDenied);

        // Both the property and the return value are set to Abort, because other code reads the
        // property instead of the return value.
        DialogResult = DialogResult.Abort;

        return DialogResult.Abort;
      }

      WaitCursor.Show();

      // Clears the previous pick, so a null SelDeployment after the form closes means no
      // deployment was chosen.
      _SelDeployment = null;

      // Starts from None. The modal branch ignores the value ShowDialog returns, so any other
      // result must be assigned to this property while the form is open.
      DialogResult = DialogResult.None;

      // A modeless form gets no owner, so it is not tied to whichever window happens to be active.
      // A modal dialog falls back to the active form.
      owner ??= modeless ? null : Form.ActiveForm;

      if (modeless)
      {
        // Only one modeless deployments window is kept. If one is already open it is brought back
        // with Restore, not created a second time.
        var form = Application.OpenForms.Find<frmDeployments>();

        if (form == null)
        {
          form = new frmDeployments(this);

          form.SetShowOptions(FormShowOption.Modeless);

          form.Show();
        }
        else
        {
          form.Restore(true);
        }
      }
      else
      {
        using var dlg = new frmDeployments(this);

        dlg.SetShowOptions(FormShowOption.None);

        dlg.ShowDialog(owner);
      }

      return DialogResult;
    }

    /// <summary>
    /// Shows the add deployment.</summary>
    /// <param name="owner">
    /// The owner.</param>
    /// <returns>
    /// .</returns>
    ///
    public DialogResult ShowAddDeployment(IWin32Window owner = null)
    {
      // A null deployment tells frmAddDeployment to start a new entry. The edit path handles both
      // adding and editing.
      return ShowEditDeployment(null, owner);
    }

    /// <summary>
    /// Shows the edit deployment.</summary>
    /// <param name="deployment">
    /// The deployment.</param>
    /// <param name="owner">
    /// The owner.</param>
    ///
    public DialogResult ShowEditDeployment(Deployment deployment, IWin32Window owner = null)
    {
      WaitCursor.Show();

      _SelDeployment = null;

      owner ??= Form.ActiveForm;

      using var dlg = new frmAddDeployment(this, deployment);

      // Unlike ShowDeployments, this method stores the dialog's own return value.
      DialogResult = dlg.ShowDialog(owner);

      return DialogResult;
    }
    /// <summary>
    /// Gets the deployments.</summary>
    /// <value>
    /// The deployments.</value>
    ///
    public Deployments Deployments
    {
      get
      {
        // Lazy load. The first read calls the server and sorts the list. Later reads return the
        // same instance, so changes made through Add, Remove and Find here stay visible until
        // ResetDeployments or Reset clears the cache.
        if (_Deployments != null)
        {
          return _Deployments;
        }

        using (new WaitCursor())
        {
          _Deployments = WorkflowAPI.GetAllDeployments();

          _Deployments.Sort();
        }

        // Cataloged is raised only on a load, after the wait cursor is released, and only after
        // the field has been assigned, so handlers that read Deployments get the cached list and
        // do not trigger a second load.
        RaiseOnDeployment(this, new ExecutionEventArgs(ExecutionMethod.Cataloged));

        return _Deployments;
      }
      internal set => _Deployments = value;
    }

    /// <summary>
    /// Resets the deployments this instance.</summary>
    ///
    public void ResetDeployments()
    {
      // Only drops the cache and notifies subscribers. Nothing is fetched until the next read of
      // Deployments.
      _Deployments = null;

      RaiseOnDeployment(this, new ExecutionEventArgs(ExecutionMethod.Reset));
    }

    /// <summary>
    /// Create a new deployment.</summary>
    /// <param name="deployment">
    /// The deployment.</param>
    /// <returns>
    /// .</returns>
    ///
    internal bool CreateDeployment(ref Deployment deployment)
    {
      using (new WaitCursor())
      {
        // The deployment is passed by ref, so the instance added to the cache is whatever the API
        // leaves in the variable after the call. If the cache has not been loaded yet, reading
        // Deployments fetches the whole list first, then adds this item to it.
        if (WorkflowAPI.CreateDeployment(ref deployment))
        {
          Deployments.Add(deployment);

          RaiseOnDeployment(this, new ExecutionEventArgs(deployment, ExecutionMethod.Created));

          return true;
        }
      }

      // A false result with no recorded exception shows no message and simply returns false. The
      // switch has only a default case, so every API error gets the same generic dialog.
      if (WorkflowAPI.HasException)
      {
        switch (WorkflowAPI.Exception.GetAPIError())
        {
          default:
            ErrorDialog.Show(GenericError.Unknown, WorkflowAPI.Exception);

            break;
        }
      }

      return false;
    }

    /// <summary>
    /// Updates the deployment.</summary>
    /// <param name="deployment">
    /// The deployment.</param>
    /// <returns>
    /// .</returns>
    ///
    internal bool UpdateDeployment(ref Deployment deployment)
    {
      using (new WaitCursor())
      {
        if (WorkflowAPI.UpdateDeployment(ref deployment))
        {
          // The cached entry is found by Id and filled from the updated object, so views holding
          // the cached instance see the new values. If no cached entry exists, the method reports
          // success without raising an event.
          var cachedDeployment = Deployments.Find(deployment.Id);

          if (cachedDeployment == null)
          {
            return true;
          }

          cachedDeployment.CopyFrom(deployment);

          RaiseOnDeployment(this, new ExecutionEventArgs(cachedDeployment, ExecutionMethod.Updated));

          return true;
        }
      }

      if (WorkflowAPI.HasException)
      {
        switch (WorkflowAPI.Exception.GetAPIError())
        {
          default:
            ErrorDialog.Show(GenericError.Unknown, WorkflowAPI.Exception);

            break;
        }
      }

      return false;
    }

    /// <summary>
    /// Deletes the deployment.</summary>
    /// <param name="deployment">
    /// The deployment.</param>
    /// <returns>
    /// .</returns>
    ///
    internal bool DeleteDeployment(Deployment deployment)
    {
      using (new WaitCursor())
      {
        if (WorkflowAPI.DeleteDeployment(deployment.Id))
        {
          // The cache is updated by Id, but the Deleted event carries the caller's deployment
          // object, not the cached one.
          Deployments.Remove(deployment.Id);

          RaiseOnDeployment(this, new ExecutionEventArgs(deployment, ExecutionMethod.Deleted));

          return true;
        }
      }

      if (WorkflowAPI.HasException)
      {
        switch (WorkflowAPI.Exception.GetAPIError())
        {
          default:
            ErrorDialog.Show(GenericError.Unknown, WorkflowAPI.Exception);

            break;
        }
      }

      return false;
    }

    #endregion Deployment Implementations

    #region Deployment Events

    /// <summary>
    /// Occurs when [on deployment].</summary>
    ///
    public event ExecutionEventHandler OnDeployment
    {
      // The custom accessors keep handlers in a List. The same handler can be added twice and is
      // then called twice, and a remove takes out only its first occurrence.
      add => (e_OnDeployment ??= new List<ExecutionEventHandler>()).Add(value);
      remove => e_OnDeployment?.Remove(value);
    }

    /// <summary>
    /// Raises the on deployment.</summary>
    /// <param name="sender">
    /// The sender.</param>
    /// <param name="e">
    /// The ExecutionEventArgs instance containing the event data.</param>
    ///
    protected internal void RaiseOnDeployment(object sender, ExecutionEventArgs e)
    {
      // Handlers are called synchronously in the order they subscribed, on whatever thread raises
      // the event.
      e_OnDeployment?.ForEach(h => h?.Invoke(sender, e));
    }

    #endregion Deployment Events

    #region Job Implementations

    /// <summary>
    /// Shows the select and run jobs.</summary>
    /// <param name="silent">
    /// If true, silent.</param>
    /// <returns>
    /// true if it succeeds, false if it fails.</returns>
    ///
    public bool ShowSelectAndRunJobs(bool silent = false)
    {
      var started = false;

      // The overall job-execution permission is checked before anything else. When it is denied,
      // no selection dialog opens and the method returns false.
      if (GwfGlobals.CanExecuteJobs(PolicyControl))
      {
        // Mode 1 is what this run path passes to frmSelectJobs, while the public ShowSelectJobs
        // passes 0. Any result other than OK ends the call with false.
        if (ShowSelectJobs(1) != DialogResult.OK)
        {
          return false;
        }

        // This wait cursor stays until the end of the if block, so it covers the confirmation and
        // dashboard dialogs below as well.
        using var wait = new WaitCursor();
        var ids = SelJobs.GetIds().ToArray();
        var uris = SelJobs.GetUris().ToArray();

        // A single selected job is checked on its own, so the denial message can name its URI. Two
        // or more are checked together and get a general execute-denied message.
        if (ids.Length == 1)
        {
          if (!PolicyControl.CanExecute(uris.FirstOrDefault()))
          {
            ErrorDialog.Show(GenericError.FeatureDenied, uris.FirstOrDefault());

            return false;
          }
        }
        else if (ids.Length > 0 && !PolicyControl.CanExecute(uris))
        {
          ErrorDialog.Show(GenericError.ExecuteDenied);

          return false;
        }

        // One job goes through ShowRunJob, which can prompt for inputs, a reason and a debug flag.
        // Several jobs run straight through ExecuteJobs with no prompts.
        started = (SelJobs.Count == 1) ?
          ShowRunJob(SelJobs[0], null) : ExecuteJobs(SelJobs.GetIds());

        if (started)
        {
          // Three cases. If the dashboard is not running, the user is offered, once per manager, a
          // button that launches HistoryMonitor. If it is running, HistoryMonitor is opened once
          // automatically. After that, only the started message is shown.
          if (!IdeApp.IsDashboardRunning() && !_LaunchGdb)
          {
            const int launchDashboard = 917;

            var dlg = new TaskDialog("Workflow Explorer", ResModule.LoadResString(112));

            dlg.AddCustomButton(launchDashboard, "Launch Veldelia DashBoard");

            // The custom button id 917 comes back from Show when that button is pressed, which is
            // how the code tells it apart from the standard buttons.
            if ((int)dlg.Show() == launchDashboard)
            {
              IdeApp.LaunchDashboard("HistoryMonitor", null);
            }

            _LaunchGdb = true;
          }
          else if (IdeApp.IsDashboardRunning() && !_ShowGdb)
          {
            TaskDialog.Show("Workflow Explorer", ResModule.LoadResString(112));
            IdeApp.LaunchDashboard("HistoryMonitor", null);
            _ShowGdb = true;
          }
          else
          {
            TaskDialog.Show("Workflow Explorer", ResModule.LoadResString(112));
          }
        }
        else if (WorkflowAPI.HasException)
        {
          TaskDialog.Show("Workflow Explorer", ResModule.LoadResString(111), WorkflowAPI.Exception);
        }
      }
      else
      {
        ErrorDialog.Show(GenericError.FeatureDenied);
      }

      return started;
    }

    internal bool ShowRunJob(JobInfo job, IWin32Window owner)
    {
      // The summary record is expanded into the full job, with its workflow and context, by a
      // server call. A null from the server goes on into the Job overload.
      return ShowRunJob(WorkflowAPI.GetJob(job.Id), owner);
    }

    internal bool ShowRunJob(Job job, IWin32Window owner)
    {
      // Only workflows that declare inputs show the arguments dialog, pre-filled with the job's
      // current context. The values the dialog leaves in SelArguments replace job.Context for this
      // run.
      if (job?.Workflow != null && job.Workflow.HasInputs)
      {
        if (ShowArguments(job.Workflow.Inputs, job.Context, ArgumentContext.RunWith) == DialogResult.OK)
        {
          job.Context = SelArguments;
        }
        else
        {
          return false;
        }
      }

      // ForceReason is taken from ResModule.IsOpsVersion, which the constructors copy from the
      // command line, so in that mode the confirm dialog requires a reason.
      var result = Types.ShowSaveDialog(new ReasonDialogInfo
      {
        WindowTitle = "Run",
        InstructionText = "Confirm Run",
        VerifyText = "Run with debug",
        Buttons = TaskDialogButton.OK,
        ForceReason = ResModule.IsOpsVersion
      }, ReasonCategory.Workflow, owner);

      if (result.Button != TaskDialogButton.OK)
      {
        return false;
      }

      if (job == null)
      {
        return false;
      }

      // An empty reason leaves any reason already on the job unchanged, and an unticked debug box
      // leaves IsJobLevelDebug as it was. These flags are only ever turned on here.
      if (!string.IsNullOrEmpty(result.Reason))
      {
        job.Reason = result.Reason;
      }

      if (result.VerifyChecked)
      {
        job.IsJobLevelDebug = true;
      }

      // Success means the server returned an execution object. Its contents are not checked.
      return WorkflowAPI.ExecuteJob(job.Workflow.Uri, job) != null;
    }

    /// <summary>
    /// Shows the run jobs.</summary>
    /// <param name="jobs">
    /// The jobs.</param>
    /// <param name="owner">
    /// The owner.</param>
    /// <returns>
    /// .</returns>
    ///
    public bool ShowRunJobs(IEnumerable<JobInfo> jobs, IWin32Window owner)
    {
      // ShowArguments clears _SelJobContexts before it opens the dialog. The code below therefore
      // runs on the job contexts the arguments dialog stores there when it closes with OK.
      if (ShowArguments(new JobInfos(jobs), ArgumentContext.RunWith) != DialogResult.OK)
      {
        return false;
      }

      var result = Types.ShowSaveDialog(new ReasonDialogInfo
      {
        WindowTitle = "Run",
        InstructionText = "Confirm Run",
        VerifyText = "Run with debug",
        Buttons = TaskDialogButton.OK,
        ForceReason = ResModule.IsOpsVersion
      }, ReasonCategory.Workflow, owner);

      if (result.Button != TaskDialogButton.OK)
      {
        return false;
      }

      // The same reason and debug choice are applied to every job in the batch before a single
      // ExecuteJobsWithContext call.
      if (!string.IsNullOrEmpty(result.Reason))
      {
        _SelJobContexts.ForEach(job => job.Reason = result.Reason);
      }

      if (result.VerifyChecked)
      {
        _SelJobContexts.ForEach(job => job.IsJobLevelDebug = true);
      }

      return WorkflowAPI.ExecuteJobsWithContext(_SelJobContexts) != null;
    }

    /// <summary>
    /// Shows the run jobs.</summary>
    /// <param name="ids">
    /// The ids.</param>
    /// <param name="owner">
    /// The owner.</param>
    /// <returns>
    /// .</returns>
    ///
    public bool ShowRunJobs(IEnumerable<int> ids, IWin32Window owner)
    {
      // Against servers older than 4.4.4 the jobs are run with no confirmation or reason dialog.
      if (!V444)
      {
        return WorkflowAPI.ExecuteJobs(ids) != null; // silent
      }

      var result = ShowConfirmRun(owner);

      if (result.Button != TaskDialogButton.OK)
      {
        return false;
      }

      // When a reason is given, each id is turned into a job URI with a Reason parameter. For
      // example, id 7 becomes the job URI for 7 with Reason set to the user's text, and the URIs
      // are executed instead of the bare ids.
      return string.IsNullOrEmpty(result.Reason) ?
        WorkflowAPI.ExecuteJobs(ids) != null : WorkflowAPI.ExecuteJobs(ids.Select(id => UriBase.SetParameter(UriBase.GetUri("job", id), "Reason", result.Reason))) != null;
    }

    private ReasonDialogResult ShowConfirmRun(IWin32Window owner)
    {
      // The prompt is off by default. When the setting is false, a synthetic OK result with no
      // reason is returned, so callers go ahead exactly as if the user had confirmed.
      if (!SettingsManager.GetValueAsBoolean("GwfConfirmOnRun", false))
      {
        return new ReasonDialogResult { Button = TaskDialogButton.OK };
      }

      var result = Types.ShowSaveDialog(new ReasonDialogInfo
      {
        WindowTitle = "Run",
        InstructionText = "Confirm Run",
        VerifyText = ResModule.LoadResString(139),
        Buttons = TaskDialogButton.OK,
        ForceReason = ResModule.IsOpsVersion
      }, ReasonCategory.Workflow, owner);

      // Ticking the verify box turns the setting off and saves it at once, so later runs skip this
      // prompt. The current run still uses the result just returned.
      if (!result.VerifyChecked)
      {
        return result;
      }

      SettingsManager.SetValue("GwfConfirmOnRun", false);
      SettingsManager.Save();

      return result;
    }

    /// <summary>
    /// Shows the select jobs.</summary>
    /// <param name="owner">
    /// The owner.</param>
    /// <returns>
    /// .</returns>
    ///
    public DialogResult ShowSelectJobs(IWin32Window owner = null)
    {
      return ShowSelectJobs(0, owner);
    }

    private DialogResult ShowSelectJobs(int mode, IWin32Window owner = null)
    {
      WaitCursor.Show();

      // Clears the earlier selection, so SelJobs holds only what this dialog chooses.
      _SelJobs = null;

      owner ??= Form.ActiveForm;

      using var dlg = new frmSelectJobs(this, mode);

      DialogResult = dlg.ShowDialog(owner);

      return DialogResult;
    }

    /// <summary>
    /// Shows the add job.</summary>
    /// <param name="owner">
    /// The owner.</param>
    /// <returns>
    /// .</returns>
    ///
    public DialogResult ShowAddJob(IWin32Window owner = null)
    {
      return ShowEditJob(new Job(), owner);
    }

    /// <summary>
    /// Shows the add job.</summary>
    /// <param name="category">
    /// The category.</param>
    /// <param name="owner">
    /// The owner.</param>
    /// <returns>
    /// .</returns>
    ///
    public DialogResult ShowAddJob(string category, IWin32Window owner = null)
    {
      return ShowEditJob(new Job { Category = category }, owner);
    }

    internal DialogResult ShowEditJob(JobInfo job, bool isClone, IWin32Window owner = null)
    {
      // The full job is fetched from the server. When cloning, a copy is edited with ResetIds
      // applied, so the job stored on the server is not the object being changed.
      var context = WorkflowAPI.GetJob(job.Id);

      if (context != null)
      {
        if (isClone)
        {
          context = context.Clone();

          context.ResetIds();
        }

        return ShowEditJob(context, owner);
      }

      // A failed fetch returns Cancel without touching DialogResult. The error dialog appears only
      // if the API recorded an exception.
      if (WorkflowAPI.HasException)
      {
        TaskDialog.Show("Workflow Jobs", ResModule.LoadResString(115), WorkflowAPI.Exception);
      }

      return DialogResult.Cancel;
    }

    /// <summary>
    /// Shows the edit job.</summary>
    /// <param name="job">
    /// The job.</param>
    /// <param name="owner">
    /// The owner.</param>
    /// <returns>
    /// .</returns>
    ///
    public DialogResult ShowEditJob(Job job, IWin32Window owner = null)
    {
      // Id 0 marks a job that does not exist yet, as created by ShowAddJob. Only new jobs need
      // create permission here. Existing jobs open without this check.
      if (job.Id == 0 && !GwfGlobals.CanCreateJobs(PolicyControl))
      {
        ErrorDialog.Show(GenericError.CreateDenied);

        DialogResult = DialogResult.Abort;

        return DialogResult.Abort;
      }

      WaitCursor.Show();

      // Clears the selected job before the form opens.
      _SelJob = null;

      owner ??= Form.ActiveForm;

      using var dlg = new frmJob(this, job);

      DialogResult = dlg.ShowDialog(owner);

      return DialogResult;
    }

    internal DialogResult ShowEditJobs(JobInfos jobs)
    {
      var context = ArgumentContext.Default;

      // If the policy check on the jobs' URIs fails, the ReadOnly flag is added to the default
      // context, so the arguments dialog opens without editing.
      if (!PolicyControl.CanUpdate(jobs.GetUris()))
      {
        context |= ArgumentContext.ReadOnly;
      }

      if (ShowArguments(jobs, context) != DialogResult.OK)
      {
        return DialogResult;
      }

      // After OK, the edited contexts are written back in one call. On success only the Timer of
      // each cached summary is refreshed, and no OnJob event is raised.
      if (WorkflowAPI.UpdateJobContexts(_SelJobContexts))
      {
        foreach (var job in _SelJobContexts)
        {
          var jobInfo = Jobs.Find(job.Id);

          if (jobInfo != null)
          {
            jobInfo.Timer = job.Timer;
          }
        }
      }
      else if (WorkflowAPI.HasException)
      {
        TaskDialog.Show("Workflow Jobs", ResModule.LoadResString(136), WorkflowAPI.Exception);
      }

      // Returns the arguments dialog's result even if the update failed afterwards. The failure is
      // shown only as a message.
      return DialogResult;
    }

    /// <summary>
    /// Gets the jobs.</summary>
    /// <value>
    /// The jobs.</value>
    ///
    public JobInfos Jobs
    {
      get
      {
        // Same lazy-load pattern as Deployments: the list is fetched and sorted once, Cataloged is
        // raised after the load, and the public setter can replace the cache directly.
        if (_Jobs != null)
        {
          return _Jobs;
        }

        using (new WaitCursor())
        {
          _Jobs = WorkflowAPI.GetAllJobInfos();

          _Jobs.Sort();
        }

        RaiseOnJob(this, new ExecutionEventArgs(ExecutionMethod.Cataloged));

        return _Jobs;
      }
      set => _Jobs = value;
    }

    /// <summary>
    /// Resets the jobs this instance.</summary>
    ///
    public void ResetJobs()
    {
      _Jobs = null;
      // The job contexts are dropped together with the job list, so stale contexts cannot be
      // paired with a reloaded list.
      _SelJobContexts = null;

      RaiseOnJob(this, new ExecutionEventArgs(ExecutionMethod.Reset));
    }

    /// <summary>
    /// Executes the jobs.</summary>
    /// <param name="ids">
    /// The ids.</param>
    /// <returns>
    /// true if it succeeds, false if it fails.</returns>
    ///
    public bool ExecuteJobs(IEnumerable<int> ids)
    {
      var executions = WorkflowAPI.ExecuteJobs(ids);

      // A null or empty result from the server counts as failure. For example, asking for three
      // ids and getting no executions back returns false.
      return executions != null && executions.Count > 0;
    }

    internal bool EnableJobs(IEnumerable<int> ids, bool enable)
    {
      // The ids are materialized once, so the same set goes to the server and is then looked up in
      // the cache.
      var arr = ids.AsArray();

      if (WorkflowAPI.EnableJobs(arr, !enable))
      {
        // Only jobs already in the cache are updated locally, and no OnJob event is raised here.
        // Reading Jobs loads the cache if it is not loaded yet.
        foreach (var job in arr.Select(id => Jobs.Find(id)).Where(job => job != null))
        {
          job.IsDisabled = enable;
        }

        return true;
      }

      if (WorkflowAPI.HasException)
      {
        TaskDialog.Show("Workflow Jobs", "Unable to enable jobs", WorkflowAPI.Exception);
      }

      return false;
    }

    /// <summary>
    /// Create a new job.</summary>
    /// <param name="job">
    /// The job.</param>
    /// <param name="start">
    /// true to start or enable the job.</param>
    /// <returns>
    /// .</returns>
    ///
    internal bool CreateJob(ref Job job, bool start)
    {
      using (new WaitCursor())
      {
        if (WorkflowAPI.CreateJob(ref job, start))
        {
          // The cache holds JobInfo summaries, so the created job, with the values the server left
          // in it, is wrapped before it is added and sent with the Created event.
          var jobInfo = new JobInfo(job);

          Jobs.Add(jobInfo);

          RaiseOnJob(this, new ExecutionEventArgs(jobInfo, ExecutionMethod.Created));

          return true;
        }
      }

      if (WorkflowAPI.HasException)
      {
        switch (WorkflowAPI.Exception.GetAPIError())
        {
          default:
            ErrorDialog.Show(GenericError.Unknown, WorkflowAPI.Exception);

            break;
        }
      }

      return false;
    }

    /// <summary>
    /// Updates the job.</summary>
    /// <param name="job">
    /// The job.</param>
    /// <param name="start">
    /// true to start or enable the job.</param>
    /// <returns>
    /// .</returns>
    ///
    internal bool UpdateJob(ref Job job, bool start)
    {
      using (new WaitCursor())
      {
        if (WorkflowAPI.UpdateJob(ref job, start))
        {
          // Same as UpdateDeployment: the cached summary is refreshed in place, and a job missing
          // from the cache still counts as success without an event.
          var cachedJob = Jobs.Find(job.Id);

          if (cachedJob == null)
          {
            return true;
          }

          cachedJob.CopyFrom(job);

          RaiseOnJob(this, new ExecutionEventArgs(cachedJob, ExecutionMethod.Updated));

          return true;
        }
      }

      if (WorkflowAPI.HasException)
      {
        switch (WorkflowAPI.Exception.GetAPIError())
        {
          default:
            ErrorDialog.Show(GenericError.Unknown, WorkflowAPI.Exception);

            break;
        }
      }

      return false;
    }

    internal void DeleteJobsForWorkflow(WorkflowInfo workflow)
    {
      // Matches jobs either by workflow name, ignoring case, or by workflow id. Only the local
      // cache is changed here; no server call is made.
      for (int i = 0; i < Jobs.Count; i++)
      {
        var job = Jobs[i];

        if (string.Compare(job.WorkflowName, workflow.Name, StringComparison.OrdinalIgnoreCase) == 0 ||
          job.WorkflowId == workflow.Id)
        {
          Jobs.Remove(job);

          RaiseOnJob(this, new ExecutionEventArgs(job, ExecutionMethod.Deleted));

          // Removing shifts the later items down by one, so the index steps back to look at the
          // item now sitting at the same position. Jobs is read again on every pass, which loads
          // the cache on first use.
          --i;
        }
      }
    }

    internal bool DeleteJob(JobInfo job)
    {
      return DeleteJob(job.Id);
    }

    internal bool DeleteJob(int id)
    {
      // Single deletes use the batch path, so the cache is updated and the events are raised the
      // same way in both cases.
      return DeleteJobs(new[] { id });
    }

    internal bool DeleteJobs(IEnumerable<int> ids)
    {
      using (new WaitCursor())
      {
        var arr = ids.AsArray();

        if (WorkflowAPI.DeleteJobs(arr))
        {
          // The server deletes the whole batch in one call. Afterwards each id that is in the
          // cache is removed and gets its own Deleted event. Ids that are not cached are skipped.
          foreach (var id in arr)
          {
            var cachedJob = Jobs.Find(id);

            if (cachedJob != null)
            {
              Jobs.Remove(cachedJob.Id);

              RaiseOnJob(this, new ExecutionEventArgs(cachedJob, ExecutionMethod.Deleted));
            }
          }

          return true;
        }
      }

      if (WorkflowAPI.HasException)
      {
        switch (WorkflowAPI.Exception.GetAPIError())
        {
          default:
            ErrorDialog.Show(GenericError.Unknown, WorkflowAPI.Exception);

            break;
        }
      }

      return false;
    }

    #endregion Job Implementations

    #region Job Events

    /// <summary>
    /// Occurs when [on job].</summary>
    ///
    public event ExecutionEventHandler OnJob
    {
      add => (e_OnJob ??= new List<ExecutionEventHandler>()).Add(value);
      remove => e_OnJob?.Remove(value);
    }

    /// <summary>
    /// Raises the on job.</summary>
    /// <param name="sender">
    /// The sender.</param>
    /// <param name="e">
    /// The ExecutionEventArgs instance containing the event data.</param>
    ///
    protected internal void RaiseOnJob(object sender, ExecutionEventArgs e)
    {
      // Same dispatch as RaiseOnDeployment.
      e_OnJob?.ForEach(h => h?.Invoke(sender, e));
    }

    #endregion Job Events

    #region Job Scheduling Methods

    /// <summary>
    /// Shows the scheduler.</summary>
    /// <param name="job">
    /// The job.</param>
    /// <param name="owner">
    /// The owner.</param>
    /// <returns>
    /// .</returns>
    ///
    public DialogResult ShowScheduler(Job job, IWin32Window owner = null)
    {
      return ShowScheduler(job, false, owner);
    }

    /// <summary>
    /// Shows the scheduler.</summary>
    /// <param name="job">
    /// The job.</param>
    /// <param name="readOnly">
    /// true if the dialog is readonly.</param>
    /// <param name="owner">
    /// The owner.</param>
    /// <returns>
    /// .</returns>
    ///
    public DialogResult ShowScheduler(Job job, bool readOnly, IWin32Window owner = null)
    {
      WaitCursor.Show();

      _SelJob = null;

      owner ??= Form.ActiveForm;

      using var dlg = new frmSchedule(this, job, readOnly);

      DialogResult = dlg.ShowDialog(owner);

      return DialogResult;
    }

    /// <summary>
    /// Applies the timer of the template job to every listed job in one server call.
    /// </summary>
    internal bool ScheduleJobs(IEnumerable<int> ids, Job job)
    {
      using (new WaitCursor())
      {
        var arr = ids.AsArray();

        if (WorkflowAPI.ScheduleJobs(arr, job))
        {
          // The field is checked, not the Jobs property, so a list that was never loaded is not
          // fetched just to patch timers. The next load brings the new schedules from the server
          // anyway.
          if (_Jobs == null)
          {
            return true;
          }

          foreach (var jinfo in arr.Select(id => Jobs.Find(id)).Where(jb => jb != null))
          {
            jinfo.Timer = job.Timer;

            RaiseOnJob(this, new ExecutionEventArgs(jinfo, ExecutionMethod.Updated));
          }

          return true;
        }
      }

      if (WorkflowAPI.HasException)
      {
        switch (WorkflowAPI.Exception.GetAPIError())
        {
          default:
            ErrorDialog.Show(GenericError.Unknown, WorkflowAPI.Exception);

            break;
        }
      }

      return false;
    }

    #endregion Job Scheduling Methods

    #region Workflow Implementations

    /// <summary>
    /// Shows the select workflows.</summary>
    /// <param name="owner">
    /// The owner.</param>
    /// <returns>
    /// .</returns>
    ///
    public DialogResult ShowSelectWorkflow(IWin32Window owner = null)
    {
      WaitCursor.Show();

      _SelWorkflow = null;

      owner ??= Form.ActiveForm;

      using var dlg = new frmSelectWorkflow(this);

      DialogResult = dlg.ShowDialog(owner);

      return DialogResult;
    }

    /// <summary>
    /// Gets the workflows.</summary>
    /// <value>
    /// The workflows.</value>
    ///
    public WorkflowInfos Workflows
    {
      get
      {
        // Same lazy load, sort and Cataloged event as the other caches.
        if (_Workflows != null)
        {
          return _Workflows;
        }

        using (new WaitCursor())
        {
          _Workflows = WorkflowAPI.GetAllWorkflowInfos();

          _Workflows.Sort();
        }

        RaiseOnWorkflow(this, new ExecutionEventArgs(ExecutionMethod.Cataloged));

        return _Workflows;
      }
      set => _Workflows = value;
    }

    /// <summary>
    /// Resets the workflows this instance.</summary>
    ///
    public void ResetWorkflows()
    {
      _Workflows = null;

      RaiseOnWorkflow(this, new ExecutionEventArgs(ExecutionMethod.Reset));
    }

    internal API.Workflow GetWorkflow(int id)
    {
      var workflow = WorkflowAPI.GetWorkflow(id);

      // Every single-workflow fetch also refreshes the cached summary with the same name and
      // raises Updated for it.
      SyncWorkflow(workflow);

      return workflow;
    }

    internal API.Workflow GetWorkflow(string uri)
    {
      var workflow = WorkflowAPI.GetWorkflow(uri);

      SyncWorkflow(workflow);

      return workflow;
    }

    internal void SyncWorkflow(API.Workflow workflow)
    {
      if (workflow == null)
      {
        return;
      }

      // Matched by name here, where UpdateWorkflow matches by Id. A workflow that is not in the
      // cache is left alone and no event is raised.
      var cachedWorkflow = Workflows.Find(workflow.Name);

      if (cachedWorkflow == null)
      {
        return;
      }

      // A fetched workflow whose VersionState is Unknown would overwrite a known state in the
      // cache, so the cached state is saved before CopyFrom and put back afterwards.
      if (workflow.VersionState == DeployState.Unknown)
      {
        var versionState = cachedWorkflow.VersionState;

        cachedWorkflow.CopyFrom(workflow);

        cachedWorkflow.VersionState = versionState;
      }
      else
      {
        cachedWorkflow.CopyFrom(workflow);
      }

      RaiseOnWorkflow(this, new ExecutionEventArgs(cachedWorkflow, ExecutionMethod.Updated));
    }

    /// <summary>
    /// Create a new workflow.</summary>
    /// <param name="workflow">
    /// The workflow.</param>
    /// <param name="isValid">
    /// true if the workflow is valid; otherwise, false.</param>
    /// <returns>
    /// .</returns>
    ///
    internal bool CreateWorkflow(ref API.Workflow workflow, bool isValid)
    {
      using (new WaitCursor())
      {
        if (WorkflowAPI.CreateWorkflow(ref workflow, isValid))
        {
          // The full workflow object is added to the WorkflowInfos cache as it is, after the
          // server has updated it through the ref parameter.
          Workflows.Add(workflow);

          RaiseOnWorkflow(this, new ExecutionEventArgs(workflow, ExecutionMethod.Created));

          return true;
        }
      }

      if (WorkflowAPI.HasException)
      {
        switch (WorkflowAPI.Exception.GetAPIError())
        {
          default:
            ErrorDialog.Show(GenericError.Unknown, WorkflowAPI.Exception);

            break;
        }
      }

      return false;
    }

    /// <summary>
    /// Updates the workflow.</summary>
    /// <param name="workflow">
    /// The workflow.</param>
    /// <param name="isValid">
    /// true if this workflow is valid; otherwise, false.</param>
    /// <returns>
    /// .</returns>
    ///
    internal bool UpdateWorkflow(ref API.Workflow workflow, bool isValid)
    {
      using (new WaitCursor())
      {
        if (WorkflowAPI.UpdateWorkflow(ref workflow, isValid))
        {
          var cachedWorkflow = Workflows.Find(workflow.Id);

          if (cachedWorkflow == null)
          {
            return true;
          }

          cachedWorkflow.CopyFrom(workflow);

          RaiseOnWorkflow(this, new ExecutionEventArgs(cachedWorkflow, ExecutionMethod.Updated));

          return true;
        }
      }

      if (WorkflowAPI.HasException)
      {
        switch (WorkflowAPI.Exception.GetAPIError())
        {
          default:
            ErrorDialog.Show(GenericError.Unknown, WorkflowAPI.Exception);

            break;
        }
      }

      return false;
    }

    /// <summary>
    /// Deletes the workflow.</summary>
    /// <param name="workflow">
    /// The workflow.</param>
    /// <returns>
    /// .</returns>
    ///
    internal bool DeleteWorkflow(WorkflowInfo workflow)
    {
      using (new WaitCursor())
      {
        // API.Is5X chooses between deleting by URI and deleting by id.
        if (API.Is5X ?
            WorkflowAPI.DeleteWorkflow(workflow.Uri) : WorkflowAPI.DeleteWorkflow(workflow.Id))
        {
          // Removes the workflow from the cache, then its jobs, so the jobs' Deleted events are
          // raised before the workflow's own Deleted event.
          Workflows.Remove(workflow);

          DeleteJobsForWorkflow(workflow);

          RaiseOnWorkflow(this, new ExecutionEventArgs(workflow, ExecutionMethod.Deleted));

          return true;
        }
      }

      if (WorkflowAPI.HasException)
      {
        switch (WorkflowAPI.Exception.GetAPIError())
        {
          default:
            ErrorDialog.Show(GenericError.Unknown, WorkflowAPI.Exception);
            break;
        }
      }

      return false;
    }

    #endregion Workflow Implementations

    #region Workflow Events

    /// <summary>
    /// Occurs when [on workflow].</summary>
    ///
    public event ExecutionEventHandler OnWorkflow
    {
      add => (e_OnWorkflow ??= new List<ExecutionEventHandler>()).Add(value);
      remove => e_OnWorkflow?.Remove(value);
    }

    /// <summary>
    /// Raises the on workflow.</summary>
    /// <param name="sender">
    /// The sender.</param>
    /// <param name="e">
    /// The ExecutionEventArgs instance containing the event data.</param>
    ///
    protected internal void RaiseOnWorkflow(object sender, ExecutionEventArgs e)
    {
      e_OnWorkflow?.ForEach(h => h?.Invoke(sender, e));
    }

    #endregion Workflow Events

    #region Activation Methods

    /// <summary>
    /// The new modifier hides a base-class ShowAction with the same signature. Calls made through a
    /// base-class reference do not reach this method.
    /// </summary>
    internal new DialogResult ShowAction(Steps.ActionStep step, MindFusion.Diagramming.DiagramNode node, IWin32Window owner = null)
    {
      WaitCursor.Show();

      owner ??= Form.ActiveForm;

      using var dlg = new frmAction(this, step, node);

      DialogResult = dlg.ShowDialog(owner);

      return DialogResult;
    }

    internal DialogResult ShowArguments(Activation activation, Arguments arguments, ArgumentContext context, IWin32Window owner = null)
    {
      WaitCursor.Show();

      // Every arguments dialog clears all three outputs, so a caller reads only what this dialog
      // produced. The overloads differ only in what frmArguments is built from.
      _SelArguments = null;
      _SelActivation = null;
      _SelJobContexts = null;

      owner ??= Form.ActiveForm;

      using var dlg = new frmArguments(this, activation, arguments, context);

      DialogResult = dlg.ShowDialog(owner);

      return DialogResult;
    }

    internal DialogResult ShowArguments(Variables variables, Arguments arguments, ArgumentContext context, IWin32Window owner = null)
    {
      WaitCursor.Show();

      _SelArguments = null;
      _SelActivation = null;
      _SelJobContexts = null;

      owner ??= Form.ActiveForm;

      using var dlg = new frmArguments(this, variables, arguments, context);

      DialogResult = dlg.ShowDialog(owner);

      return DialogResult;
    }

    internal DialogResult ShowArguments(JobInfos jobs, ArgumentContext context, IWin32Window owner = null)
    {
      WaitCursor.Show();

      _SelArguments = null;
      _SelActivation = null;
      _SelJobContexts = null;

      owner ??= Form.ActiveForm;

      using var dlg = new frmArguments(this, jobs, context);

      DialogResult = dlg.ShowDialog(owner);

      return DialogResult;
    }

    #endregion Activation Methods

    #region Value Methods

    internal DialogResult ShowEditValue(Variable variable, IListNavigator<Variable> navigator,
      bool hideStepResults, bool readOnly = false, IWin32Window owner = null)
    {
      WaitCursor.Show();

      owner ??= Form.ActiveForm;

      using var dlg = new frmValue(this, navigator, variable, hideStepResults, readOnly);

      DialogResult = dlg.ShowDialog(owner);

      return DialogResult;
    }

    #endregion Value Methods

    #region Variable Methods

    internal DialogResult ShowAddVariable(Variables variables, IWin32Window owner = null)
    {
      WaitCursor.Show();

      // Clears the selection. The variable created by frmVariable is then read from SelVariable.
      _SelVariable = null;

      owner ??= Form.ActiveForm;

      using var dlg = new frmVariable(this, variables);

      DialogResult = dlg.ShowDialog(owner);

      return DialogResult;
    }

    #endregion Variable Methods

    /// <summary>
    /// Shows the execution history.</summary>
    /// <param name="owner">
    /// The owner.</param>
    /// <param name="modeless">
    /// true to modeless.</param>
    /// <returns>
    /// .</returns>
    ///
    public DialogResult ShowExecutionHistory(IWin32Window owner = null, bool modeless = false)
    {
      WaitCursor.Show();

      DialogResult = DialogResult.None;

      // Loads both caches in parallel and blocks until both are ready, so the history form finds
      // them cached. Any Cataloged events from these first loads are raised on the worker threads.
      Task.WaitAll(new Task[]
      {
        Task.Run(() => Jobs),
        Task.Run(() => Deployments)
      });

      // With no jobs there is nothing to show. The wait cursor is reset before the message box,
      // and the method returns None.
      if (Jobs.Count == 0)
      {
        WaitCursor.Reset();

        TaskDialog.Show(ResModule.LoadResString(156), TaskDialogIcon.Information);

        return DialogResult;
      }

      owner ??= modeless ? null : Form.ActiveForm;

      if (modeless)
      {
        // The all-jobs history window has Id 0. An open one is restored, and no second window is
        // created.
        var form = Application.OpenForms.Find<frmExecutions>(fx => fx.Id == 0);

        if (form == null)
        {
          form = new frmExecutions(this);

          form.SetShowOptions(FormShowOption.Modeless);

          form.Show();
        }
        else
        {
          form.Restore(true);
        }
      }
      else
      {
        using var dlg = new frmExecutions(this);

        dlg.SetShowOptions(FormShowOption.None);

        dlg.ShowDialog(owner);
      }

      return DialogResult;
    }

    /// <summary>
    /// Shows the execution history.</summary>
    /// <param name="id">
    /// The id.</param>
    /// <param name="owner">
    /// The owner.</param>
    /// <param name="modeless">
    /// true to modeless.</param>
    /// <returns>
    /// .</returns>
    ///
    public DialogResult ShowExecutionHistory(int id, IWin32Window owner = null, bool modeless = false)
    {
      using (new WaitCursor())
      {
        // Uses the cache only if it is already loaded, to avoid fetching every job just to show
        // one. Otherwise the single job is fetched from the server.
        var job = _Jobs?.Find(id);

        if (job == null)
        {
          var jb = WorkflowAPI.GetJob(id);

          if (jb != null)
          {
            job = new JobInfo(jb);
          }
        }

        if (job != null)
        {
          return ShowExecutionHistory(job, owner, modeless);
        }

        if (WorkflowAPI.HasException)
        {
          TaskDialog.Show("Workflow Jobs", ResModule.LoadResString(115), WorkflowAPI.Exception);
        }

        // Abort tells the caller the job could not be found or loaded.
        DialogResult = DialogResult.Abort;

        return DialogResult;
      }
    }

    /// <summary>
    /// Shows the execution history.</summary>
    /// <param name="job">
    /// The job.</param>
    /// <param name="owner">
    /// The owner.</param>
    /// <param name="modeless">
    /// true to modeless.</param>
    /// <returns>
    /// .</returns>
    ///
    public DialogResult ShowExecutionHistory(JobInfo job, IWin32Window owner = null, bool modeless = false)
    {
      DialogResult = DialogResult.None;

      if (job == null)
      {
        DialogResult = DialogResult.Abort;

        return DialogResult;
      }

      WaitCursor.Show();

      DialogResult = DialogResult.None;

      // Only deployments are preloaded here, because this view is limited to one job.
      Task.WaitAll(new[]
      {
        Task.Run(() => Deployments)
      });

      owner ??= modeless ? null : Form.ActiveForm;

      if (modeless)
      {
        // Modeless history windows are kept one per job id. Asking again for the same job restores
        // the existing window.
        var form = Application.OpenForms.Find<frmExecutions>(fx => fx.Id == job.Id);

        if (form == null)
        {
          form = new frmExecutions(this, job);

          form.SetShowOptions(FormShowOption.Modeless);

          form.Show();
        }
        else
        {
          form.Restore(true);
        }
      }
      else
      {
        using var dlg = new frmExecutions(this, job);

        dlg.SetShowOptions(FormShowOption.None);

        dlg.ShowDialog(owner);
      }

      return DialogResult;
    }

    /// <summary>
    /// Shows the last execution.</summary>
    /// <param name="job">
    /// The job.</param>
    /// <param name="owner">
    /// The owner.</param>
    /// <param name="modeless">
    /// true to modeless.</param>
    /// <returns>
    /// .</returns>
    ///
    public DialogResult ShowLastExecution(JobInfo job, IWin32Window owner = null, bool modeless = false)
    {
      using (new WaitCursor())
      {
        // The server call returns the job's most recent execution. A missing execution or a failed
        // call returns Abort, with an error dialog if an exception was recorded.
        var execution = WorkflowAPI.GetLastExecution(job.Uri);

        if (execution != null)
        {
          return ShowExecution(execution, owner, modeless);
        }

        if (WorkflowAPI.HasException)
        {
          TaskDialog.Show("Workflow Jobs", ResModule.LoadResString(123), WorkflowAPI.Exception);
        }

        DialogResult = DialogResult.Abort;

        return DialogResult;
      }
    }

    /// <summary>
    /// Shows the execution.</summary>
    /// <param name="id">
    /// The id.</param>
    /// <param name="owner">
    /// The owner.</param>
    /// <param name="modeless">
    /// true to modeless.</param>
    /// <returns>
    /// .</returns>
    ///
    public DialogResult ShowExecution(int id, IWin32Window owner = null, bool modeless = false)
    {
      using (new WaitCursor())
      {
        var execution = WorkflowAPI.GetJobExecution(id);

        if (execution != null)
        {
          return ShowExecution(execution, owner, modeless);
        }

        if (WorkflowAPI.HasException)
        {
          TaskDialog.Show("Workflow Jobs", ResModule.LoadResString(123), WorkflowAPI.Exception);
        }

        DialogResult = DialogResult.Abort;

        return DialogResult;
      }
    }

    /// <summary>
    /// Shows the execution.</summary>
    /// <param name="execution">
    /// The execution.</param>
    /// <param name="owner">
    /// The owner.</param>
    /// <param name="modeless">
    /// true to modeless.</param>
    /// <returns>
    /// .</returns>
    ///
    public DialogResult ShowExecution(JobExecutionInfo execution, IWin32Window owner = null, bool modeless = false)
    {
      DialogResult = DialogResult.None;

      if (execution == null)
      {
        DialogResult = DialogResult.Abort;

        return DialogResult;
      }

      WaitCursor.Show();

      DialogResult = DialogResult.None;

      Task.WaitAll(new[]
      {
        Task.Run(() => Deployments)
      });

      owner ??= modeless ? null : Form.ActiveForm;

      if (modeless)
      {
        // Modeless execution windows are keyed by execution id. When one is already open it is
        // restored as it is, and the full execution is not fetched again.
        var form = Application.OpenForms.Find<frmExecutions>(fx => fx.Id == execution.Id);

        if (form == null)
        {
          // frmExecutions needs a full JobExecution. A summary JobExecutionInfo is replaced with
          // one fetched by id, and Abort is returned if that fetch fails.
          if (!(execution is JobExecution jexec))
          {
            jexec = WorkflowAPI.GetJobExecution(execution.Id);

            if (jexec == null)
            {
              DialogResult = DialogResult.Abort;

              if (WorkflowAPI.HasException)
              {
                TaskDialog.Show("Workflow Jobs", ResModule.LoadResString(123), WorkflowAPI.Exception);
              }

              return DialogResult;
            }

            execution = jexec;
          }

          form = new frmExecutions(this, (JobExecution)execution);

          form.SetShowOptions(FormShowOption.Modeless);

          form.Show();
        }
        else
        {
          form.Restore(true);
        }
      }
      else
      {
        // The modal path upgrades a summary to a full JobExecution in the same way before opening
        // the dialog.
        if (!(execution is JobExecution jexec))
        {
          jexec = WorkflowAPI.GetJobExecution(execution.Id);

          if (jexec == null)
          {
            DialogResult = DialogResult.Abort;

            if (WorkflowAPI.HasException)
            {
              TaskDialog.Show("Workflow Jobs", ResModule.LoadResString(123), WorkflowAPI.Exception);
            }

            return DialogResult;
          }

          execution = jexec;
        }

        using var dlg = new frmExecutions(this, (JobExecution)execution);

        dlg.SetShowOptions(FormShowOption.None);

        dlg.ShowDialog(owner);
      }

      return DialogResult;
    }

    #region Dashboard APIs

    /// <summary>
    /// Gets the dashboard steps according to different workflow ids.</summary>
    /// <param name="id">
    /// The id.</param>
    /// <returns>
    /// The dashboard steps.</returns>
    ///
    public PropertyItems GetDashboardSteps(int id)
    {
      // Starts with an empty list, so an unknown id or a failed fetch returns no steps rather than
      // null.
      var result = new PropertyItems();

      using (new WaitCursor())
      {
        var workflow = WorkflowAPI.GetWorkflow(id);

        if (workflow != null)
        {
          result = GetDashboardSteps(workflow);
        }
      }

      return result;
    }

    /// <summary>
    /// Gets the dashboard steps according to different workflow uris.</summary>
    /// <param name="uri">
    /// URI of the resource.</param>
    /// <returns>
    /// The dashboard steps.</returns>
    ///
    public PropertyItems GetDashboardSteps(string uri)
    {
      var result = new PropertyItems();

      using (new WaitCursor())
      {
        var workflow = WorkflowAPI.GetWorkflow(uri);

        if (workflow != null)
        {
          result = GetDashboardSteps(workflow);
        }
      }

      return result;
    }

    /// <summary>
    /// Gets the dashboard steps according to different workflows.</summary>
    /// <param name="workflow">
    /// The workflow.</param>
    /// <returns>
    /// The dashboard steps.</returns>
    ///
    public PropertyItems GetDashboardSteps(WorkflowInfo workflow)
    {
      // The summary's Id is used to fetch the full workflow again, because the step walk needs the
      // workflow's text.
      return GetDashboardSteps(workflow.Id);
    }

    /// <summary>
    /// Gets the dashboard steps according to different workflows.</summary>
    /// <param name="workflow">
    /// The workflow.</param>
    /// <returns>
    /// The dashboard steps.</returns>
    ///
    public PropertyItems GetDashboardSteps(API.Workflow workflow)
    {
      var result = new PropertyItems();

      // The workflow text is parsed as a JbpmXml process. Without text there is nothing to walk,
      // and an empty list is returned.
      if (workflow?.Text == null)
      {
        return result;
      }

      try
      {
        var proc = JbpmXml.Process.Deserialize(workflow.Text);

        // The walk starts from the start node's transitions and only runs when the process has a
        // start node with transitions and at least one action.
        if (proc.HasStart && proc.Start.HasTransitions && proc.HasActions)
        {
          // The visited set is made new for each call, so an earlier walk cannot hide steps. It is
          // ThreadStatic, so walks on different threads do not share it.
          _DashboardVisited = new HashSet<object>();

          EnumDashboardSteps(proc, proc.Start.Transitions, result);
        }
      }
      catch
      {
      }

      return result;
    }

    /// <summary>
    /// One set per thread, created only by GetDashboardSteps, which must therefore run before
    /// EnumDashboardSteps on that thread.
    /// </summary>
    [ThreadStatic]
    private static HashSet<object> _DashboardVisited;

    private void EnumDashboardSteps(JbpmXml.Process workflow, IEnumerable<JbpmXml.TransitionType> transitions
      , PropertyItems steps)
    {
      // Targets already in the result or already visited are skipped; this stops recursion
      // through cycles among steps, collected or not.
      foreach (var transition in transitions.Where(tx => !steps.Contains(tx.To) && _DashboardVisited.Add(tx.To)))
      {
        // A transition whose target is not an action, such as an end node, adds nothing and is not
        // followed further.
        var step = workflow.Actions.Find(transition.To);

        if (step != null)
        {
          try
          {
            // A step counts as monitored only when its isMonitored input has a default value that
            // is true. For example, start to A (true) to B (false) to C (true) yields A, C in
            // depth-first order.
            var isMonitoring = step.Inputs.Find("isMonitored");

            if (isMonitoring != null)
            {
              var value = new Variable(isMonitoring);

              if (value.DefaultValue.BooleanValue.HasValue && value.HasDefaultValue && value.DefaultValue.HasValue)
              {
                if (value.DefaultValue.BooleanValue.Value)
                {
                  steps.Add(new PropertyItem(step.Name, BaseType.Formula, step.Description));
                }
              }
            }
          }
          catch
          {
          }

          if (step.HasTransitions)
          {
            // Recursion is depth-first, so steps are added in the order they are first reached
            // from the start node.
            EnumDashboardSteps(workflow, step.Transitions, steps);
          }
        }
      }
    }

    #endregion Dashboard APIs

    internal DialogResult ShowSelectJobRange(IWin32Window owner = null)
    {
      WaitCursor.Show();

      owner ??= Form.ActiveForm;

      using var dlg = new frmJobRange(this);

      DialogResult = dlg.ShowDialog(owner);

      return DialogResult;
    }

    internal DialogResult ShowJobDetails(Job job, IWin32Window owner = null)
    {
      WaitCursor.Show();

      owner ??= Form.ActiveForm;

      using var dlg = new frmJobDetails(this, job);

      DialogResult = dlg.ShowDialog(owner);

      return DialogResult;
    }

    /// <summary>
    /// Resets the instance.</summary>
    ///
    public new void Reset()
    {
      // Clears every selection and all three caches at once. Unlike ResetDeployments, ResetJobs
      // and ResetWorkflows, no Reset events are raised, so subscribers are not told the caches are
      // gone.
      _SelJobs = null;
      _SelJob = null;
      _SelVariable = null;
      _SelDeployment = null;
      _SelWorkflow = null;
      _SelActivation = null;
      _SelArguments = null;
      _SelJobContexts = null;
      _SelStartDate = default;
      _SelEndDate = default;
      _Deployments = null;
      _Jobs = null;
      _Workflows = null;

      base.Reset();
    }
  }
}
