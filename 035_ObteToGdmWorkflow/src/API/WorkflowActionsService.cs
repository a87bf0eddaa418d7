/*
 * Client-side proxy for a remote workflow service covering jobs, job executions, workflows and
 * their versions, tasks, actions, activations and deployments. Each operation has a blocking
 * method and an Async twin that runs that same blocking method on the thread pool through
 * Task.Run. The blocking methods take one of two routes. Some build a SOAP document request
 * themselves through the inherited Invoke, with the request, response and result element names
 * fixed by attributes. The rest forward to CompositeService, which is built lazily on first use,
 * cached in _CompositeAPI, picked by the inherited Is5X flag, and disposed and cleared by
 * ResetCompositeAPI.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.Xml;
using ObteTo.Gdm.API;

namespace ObteTo.Gdm.Workflow.API
{
  /// <summary>
  /// ComVisible(false) keeps the type hidden from COM clients. The constructors only hand a server
  /// location and a service path to the base ServiceAPI. Invoke, Is5X and the rest of the
  /// connection handling are inherited and are not defined in this class.
  /// </summary>
  [global::System.Runtime.InteropServices.ComVisible(false)]
  public class WorkflowActionsService : ObteTo.Gdm.API.ServiceAPI
  {
    /// <summary>
    /// Relative path of this service on its server. It is the same text that the ServerUri
    /// constructor passes to the base class as a literal.
    /// </summary>
    protected const string CONTEXT_PATH = "workflow-ws/WorkflowActionsService";
    /// <summary>
    /// Holds the cached composite service. It is null until CompositeAPI first builds it, and null
    /// again after ResetCompositeAPI. HasCompositeAPI reads this field directly, so it can answer
    /// without triggering creation.
    /// </summary>
    private ObteTo.Gdm.API.ServiceAPI _CompositeAPI;

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<JobExecution> GetLastExecutionForJobUriAsync(string uri, string[] states)
    {
      // Like every Async method here, this queues the blocking call on the thread pool and returns
      // at once. The round-trip still occupies a pool thread while it runs. Any exception from the
      // call is stored in the returned task and rethrown when the task is awaited.
      return System.Threading.Tasks.Task.Run(() => GetLastExecutionForJobUri(uri, states));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<Job> UpdateJobAsync(Job job, bool start)
    {
      // The lambda captures the job reference, not a snapshot. Changes made to the object after
      // this call returns, but before the pool thread serialises it, can end up in the request.
      return System.Threading.Tasks.Task.Run(() => UpdateJob(job, start));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<Job> DeleteJobAsync(int id)
    {
      // Yields the Job that DeleteJob reads from element 0 of the Invoke result.
      return System.Threading.Tasks.Task.Run(() => DeleteJob(id));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<int> SearchJobsCountAsync(JobSearchCriteria criteria)
    {
      // The count comes from unboxing the response in SearchJobsCount, so a missing value faults
      // this task rather than completing it with zero.
      return System.Threading.Tasks.Task.Run(() => SearchJobsCount(criteria));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<Job> GetJobAsync(int id)
    {
      return System.Threading.Tasks.Task.Run(() => GetJob(id));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<JobExecution> GetJobExecutionAsync(int id)
    {
      return System.Threading.Tasks.Task.Run(() => GetJobExecution(id));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<JobExecution> ExecuteJobAsync(string workflowUri, Job job)
    {
      // The workflow URI and the job are sent together in one request by ExecuteJob, and the task
      // completes with the JobExecution read from the response.
      return System.Threading.Tasks.Task.Run(() => ExecuteJob(workflowUri, job));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<string> GetExecutionLogAsync(int executionId, string debugLevel)
    {
      // debugLevel is forwarded unchanged. Neither this wrapper nor GetExecutionLog checks its
      // value before it is sent.
      return System.Threading.Tasks.Task.Run(() => GetExecutionLog(executionId, debugLevel));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<WorkflowInfo[]> GetAllWorkflowInfosAsync()
    {
      return System.Threading.Tasks.Task.Run(() => GetAllWorkflowInfos());
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<Workflow[]> GetAllWorkflowsAsync()
    {
      return System.Threading.Tasks.Task.Run(() => GetAllWorkflows());
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<WorkflowInfo[]> GetWorkflowVersionsAsync(int id)
    {
      return System.Threading.Tasks.Task.Run(() => GetWorkflowVersions(id));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<Workflow[]> GetAllWorkflowsForCategoryAsync(string category)
    {
      return System.Threading.Tasks.Task.Run(() => GetAllWorkflowsForCategory(category));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<Workflow[]> GetWorkflowsAsync(int[] ids)
    {
      return System.Threading.Tasks.Task.Run(() => GetWorkflows(ids));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<Workflow[]> GetWorkflowsForUrisAsync(string[] workflowUris)
    {
      return System.Threading.Tasks.Task.Run(() => GetWorkflowsForUris(workflowUris));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<Workflow[]> GetBestWorkflowsAsync(string[] uris)
    {
      return System.Threading.Tasks.Task.Run(() => GetBestWorkflows(uris));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public System.Threading.Tasks.Task DeleteWorkflowsAsync(int[] ids)
    {
      // Returns a plain Task because DeleteWorkflows returns nothing. Awaiting it only signals
      // completion or rethrows a failure.
      return System.Threading.Tasks.Task.Run(() => DeleteWorkflows(ids));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public System.Threading.Tasks.Task DeleteWorkflowVersionsAsync(int[] ids)
    {
      return System.Threading.Tasks.Task.Run(() => DeleteWorkflowVersions(ids));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<Workflow[]> GetAllLatestWorkflowsAsync()
    {
      return System.Threading.Tasks.Task.Run(() => GetAllLatestWorkflows());
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<string[]> GetAllWorkflowCategoriesAsync()
    {
      return System.Threading.Tasks.Task.Run(() => GetAllWorkflowCategories());
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<JobExecution> TestWorkflowAsync(Workflow workflow, Job job)
    {
      // TestWorkflow is one of the methods that calls Invoke directly, so this task never touches
      // the composite service.
      return System.Threading.Tasks.Task.Run(() => TestWorkflow(workflow, job));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public System.Threading.Tasks.Task SetWorkflowVersionStateAsync(int id, int versionState)
    {
      // versionState is passed as a raw int. Its accepted values are not checked on this side.
      return System.Threading.Tasks.Task.Run(() => SetWorkflowVersionState(id, versionState));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public System.Threading.Tasks.Task RollbackWorkflowAsync(int id)
    {
      return System.Threading.Tasks.Task.Run(() => RollbackWorkflow(id));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<Workflow> UpdateWorkflowAsync(Workflow definition, bool deploy)
    {
      return System.Threading.Tasks.Task.Run(() => UpdateWorkflow(definition, deploy));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public System.Threading.Tasks.Task DeleteWorkflowForUriAsync(string workflowUri)
    {
      // Completes once DeleteWorkflowForUri returns. No result is carried because that method
      // discards the Invoke result.
      return System.Threading.Tasks.Task.Run(() => DeleteWorkflowForUri(workflowUri));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public System.Threading.Tasks.Task DeleteWorkflowAsync(int id)
    {
      return System.Threading.Tasks.Task.Run(() => DeleteWorkflow(id));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<Workflow> GetWorkflowVersionAsync(int id)
    {
      return System.Threading.Tasks.Task.Run(() => GetWorkflowVersion(id));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<Workflow> GetBestWorkflowAsync(string uri)
    {
      return System.Threading.Tasks.Task.Run(() => GetBestWorkflow(uri));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<Workflow> GetWorkflowAsync(int id)
    {
      return System.Threading.Tasks.Task.Run(() => GetWorkflow(id));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<Workflow> GetWorkflowForUriAsync(string workflowUri)
    {
      return System.Threading.Tasks.Task.Run(() => GetWorkflowForUri(workflowUri));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<int> SearchJobExecutionsCountAsync(JobExecutionSearchCriteria criteria)
    {
      return System.Threading.Tasks.Task.Run(() => SearchJobExecutionsCount(criteria));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<TaskExecution[]> GetAllTasksAsync()
    {
      // GetAllTasks goes through CompositeService. When this is the first composite call on the
      // instance, the task's pool thread is also the one that builds the composite object.
      return System.Threading.Tasks.Task.Run(() => GetAllTasks());
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<TaskExecution[]> GetMyWorkgroupTasksAsync()
    {
      return System.Threading.Tasks.Task.Run(() => GetMyWorkgroupTasks());
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<TaskExecution[]> GetMyTasksAsync()
    {
      return System.Threading.Tasks.Task.Run(() => GetMyTasks());
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<TaskExecution[]> GetWorkgroupTasksAsync(string workgroup)
    {
      return System.Threading.Tasks.Task.Run(() => GetWorkgroupTasks(workgroup));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<TaskExecution[]> GetTasksAsync(int[] ids)
    {
      return System.Threading.Tasks.Task.Run(() => GetTasks(ids));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<TaskExecution[]> UpdateTasksAsync(TaskExecution[] taskExecutions)
    {
      return System.Threading.Tasks.Task.Run(() => UpdateTasks(taskExecutions));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<TaskExecution[]> GetUserTasksAsync(string username)
    {
      return System.Threading.Tasks.Task.Run(() => GetUserTasks(username));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<TaskExecution[]> GetExecutionTasksAsync(Execution execution)
    {
      // The Execution argument is captured by reference, like every object argument passed to
      // these wrappers.
      return System.Threading.Tasks.Task.Run(() => GetExecutionTasks(execution));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<TaskExecution[]> GetWorkflowTasksAsync(string workflowUri)
    {
      return System.Threading.Tasks.Task.Run(() => GetWorkflowTasks(workflowUri));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<TaskExecution> UpdateTaskAsync(TaskExecution taskExecution)
    {
      // Runs UpdateTask, which uses Invoke directly, unlike its array counterpart
      // UpdateTasksAsync, which goes through the composite service.
      return System.Threading.Tasks.Task.Run(() => UpdateTask(taskExecution));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<TaskExecution> GetTaskAsync(int id)
    {
      return System.Threading.Tasks.Task.Run(() => GetTask(id));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<Action[]> GetAllActionsAsync()
    {
      return System.Threading.Tasks.Task.Run(() => GetAllActions());
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<string[]> GetAllActionCategoriesAsync()
    {
      return System.Threading.Tasks.Task.Run(() => GetAllActionCategories());
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<Action[]> GetAllActionsForCategoryAsync(string category)
    {
      return System.Threading.Tasks.Task.Run(() => GetAllActionsForCategory(category));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<Action[]> GetActionsAsync(int[] ids)
    {
      return System.Threading.Tasks.Task.Run(() => GetActions(ids));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<string> TestActionAsync(Action action, string text)
    {
      // Completes with the string that TestAction reads from the response, so a failed call faults
      // the task instead of returning text.
      return System.Threading.Tasks.Task.Run(() => TestAction(action, text));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<Action> GetActionAsync(int id)
    {
      return System.Threading.Tasks.Task.Run(() => GetAction(id));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<Action> GetActionForNameAsync(string deployment, string name)
    {
      return System.Threading.Tasks.Task.Run(() => GetActionForName(deployment, name));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<Activation[]> GetAllActivationsAsync()
    {
      return System.Threading.Tasks.Task.Run(() => GetAllActivations());
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<Activation[]> GetActivationsAsync(int[] ids)
    {
      return System.Threading.Tasks.Task.Run(() => GetActivations(ids));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<string[]> GetAllActivationCategoriesAsync()
    {
      return System.Threading.Tasks.Task.Run(() => GetAllActivationCategories());
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<Activation[]> GetAllActivationsForCategoryAsync(string category)
    {
      return System.Threading.Tasks.Task.Run(() => GetAllActivationsForCategory(category));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<Activation> GetActivationAsync(int id)
    {
      return System.Threading.Tasks.Task.Run(() => GetActivation(id));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<Activation> GetActivationForNameAsync(string deployment, string name)
    {
      // Both name parts are captured and sent in the order deployment, then name, matching the
      // argument array built in GetActivationForName.
      return System.Threading.Tasks.Task.Run(() => GetActivationForName(deployment, name));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<Deployment[]> GetAllDeploymentsAsync()
    {
      return System.Threading.Tasks.Task.Run(() => GetAllDeployments());
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<Deployment[]> GetDeploymentsAsync(int[] ids)
    {
      return System.Threading.Tasks.Task.Run(() => GetDeployments(ids));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<Deployment> GetDeploymentForNameAsync(string name)
    {
      return System.Threading.Tasks.Task.Run(() => GetDeploymentForName(name));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<Deployment> GetDeploymentAsync(int id)
    {
      return System.Threading.Tasks.Task.Run(() => GetDeployment(id));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public System.Threading.Tasks.Task DeleteDeploymentAsync(int id)
    {
      // Plain Task, since DeleteDeployment discards the Invoke result. Completion means Invoke
      // returned without throwing.
      return System.Threading.Tasks.Task.Run(() => DeleteDeployment(id));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<Deployment> UpdateDeploymentAsync(Deployment deployment)
    {
      return System.Threading.Tasks.Task.Run(() => UpdateDeployment(deployment));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<JobExecutionInfo[]> SearchJobExecutionInfosAsync(JobExecutionSearchCriteria criteria, int page, int pageSize)
    {
      // page and pageSize pass straight through. Neither this wrapper nor SearchJobExecutionInfos
      // checks their range, so paging is left to the composite service.
      return System.Threading.Tasks.Task.Run(() => SearchJobExecutionInfos(criteria, page, pageSize));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<JobExecution[]> SearchJobExecutionsAsync(JobExecutionSearchCriteria criteria, bool fullDetails, int page, int pageSize)
    {
      // fullDetails is forwarded with the paging values. The shape of each returned JobExecution
      // depends on how the composite service treats that flag.
      return System.Threading.Tasks.Task.Run(() => SearchJobExecutions(criteria, fullDetails, page, pageSize));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<JobExecution> ExecuteJobOnceAsync(string workflowUri, string jobUri, Argument[] arguments)
    {
      // The arguments array is captured by reference, so entries replaced before the pool thread
      // runs can change what is sent.
      return System.Threading.Tasks.Task.Run(() => ExecuteJobOnce(workflowUri, jobUri, arguments));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<string[]> GetAllJobCategoriesAsync()
    {
      return System.Threading.Tasks.Task.Run(() => GetAllJobCategories());
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<Job[]> DeleteJobsAsync(int[] ids)
    {
      return System.Threading.Tasks.Task.Run(() => DeleteJobs(ids));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public System.Threading.Tasks.Task AbortJobExecutionsAsync(int[] ids)
    {
      return System.Threading.Tasks.Task.Run(() => AbortJobExecutions(ids));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<JobExecution[]> ExecuteJobsAsync(int[] ids)
    {
      // The task yields one array for the whole batch of ids, as returned by the composite
      // ExecuteJobs.
      return System.Threading.Tasks.Task.Run(() => ExecuteJobs(ids));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<JobExecution[]> ExecuteJobsForUrisAsync(string[] uris)
    {
      return System.Threading.Tasks.Task.Run(() => ExecuteJobsForUris(uris));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<JobExecution[]> ExecuteJobsWithContextAsync(Job[] jobs)
    {
      return System.Threading.Tasks.Task.Run(() => ExecuteJobsWithContext(jobs));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<Job[]> GetJobContextsAsync(int[] ids)
    {
      return System.Threading.Tasks.Task.Run(() => GetJobContexts(ids));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public System.Threading.Tasks.Task ScheduleJobsAsync(int[] ids, Job jobTemplate)
    {
      // The ids and the single jobTemplate are captured together and handed to ScheduleJobs in one
      // call.
      return System.Threading.Tasks.Task.Run(() => ScheduleJobs(ids, jobTemplate));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public System.Threading.Tasks.Task EnableJobsAsync(int[] ids, bool enable)
    {
      return System.Threading.Tasks.Task.Run(() => EnableJobs(ids, enable));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public System.Threading.Tasks.Task UpdateJobContextsAsync(Job[] jobs)
    {
      return System.Threading.Tasks.Task.Run(() => UpdateJobContexts(jobs));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<Job[]> UpdateJobsAsync(Job[] jobs, bool start)
    {
      // Unlike UpdateJobAsync, this batch form reaches the composite service rather than Invoke.
      return System.Threading.Tasks.Task.Run(() => UpdateJobs(jobs, start));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<Job[]> GetJobsAsync(int[] ids)
    {
      return System.Threading.Tasks.Task.Run(() => GetJobs(ids));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<JobInfo[]> GetAllJobInfosAsync()
    {
      return System.Threading.Tasks.Task.Run(() => GetAllJobInfos());
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<Job[]> GetAllJobsAsync()
    {
      return System.Threading.Tasks.Task.Run(() => GetAllJobs());
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<Job[]> SearchJobsAsync(JobSearchCriteria criteria, int page, int pageSize)
    {
      return System.Threading.Tasks.Task.Run(() => SearchJobs(criteria, page, pageSize));
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Task<Job[]> GetAllJobsForCategoryAsync(string category)
    {
      return System.Threading.Tasks.Task.Run(() => GetAllJobsForCategory(category));
    }

    [SoapDocumentMethod]
    public TaskExecution[] GetAllTasks()
    {
      // Forwards to CompositeService. The first such call in an instance's life creates the
      // composite object, so it can take longer than later calls.
      return CompositeService.GetAllTasks();
    }

    [SoapDocumentMethod]
    public TaskExecution[] GetMyWorkgroupTasks()
    {
      return CompositeService.GetMyWorkgroupTasks();
    }

    [SoapDocumentMethod]
    public TaskExecution[] GetMyTasks()
    {
      return CompositeService.GetMyTasks();
    }

    [SoapDocumentMethod]
    public TaskExecution[] GetWorkgroupTasks(string workgroup)
    {
      // The workgroup string is passed unchanged, and there is no null or empty check here.
      return CompositeService.GetWorkgroupTasks(workgroup);
    }

    [SoapDocumentMethod]
    public TaskExecution[] GetTasks(int[] ids)
    {
      return CompositeService.GetTasks(ids);
    }

    [SoapDocumentMethod]
    public TaskExecution[] UpdateTasks(TaskExecution[] taskExecutions)
    {
      // This batch update goes through the composite service, while UpdateTask below sends a
      // single TaskExecution through Invoke.
      return CompositeService.UpdateTasks(taskExecutions);
    }

    [SoapDocumentMethod]
    public TaskExecution[] GetUserTasks(string username)
    {
      return CompositeService.GetUserTasks(username);
    }

    [SoapDocumentMethod]
    public TaskExecution[] GetExecutionTasks(Execution execution)
    {
      // The whole Execution object is passed on, not just an identifier.
      return CompositeService.GetExecutionTasks(execution);
    }

    [SoapDocumentMethod]
    public TaskExecution[] GetWorkflowTasks(string workflowUri)
    {
      return CompositeService.GetWorkflowTasks(workflowUri);
    }

    [SoapDocumentMethod("", RequestElementName = "updateTask", RequestNamespace = "http://www.lorvidex.com", ResponseElementName = "updateTaskResponse", ResponseNamespace = "http://www.lorvidex.com")]
    [return: XmlElement("return")]
    public TaskExecution UpdateTask(TaskExecution taskExecution)
    {
      // Invoke receives the C# method name, which the SOAP layer uses to find this method's
      // attributes. The element sent on the wire comes from RequestElementName, so renaming the
      // method does not change the request. Arguments go in parameter order, and element 0 of the
      // returned array holds the value read from the response's return element, cast here to
      // TaskExecution.
      return (TaskExecution) this.Invoke(nameof (UpdateTask), new object[1]
      {
        taskExecution
      })[0];
    }

    [return: XmlElement("return")]
    [SoapDocumentMethod("", RequestNamespace = "http://www.lorvidex.com", ResponseElementName = "getTaskResponse", ResponseNamespace = "http://www.lorvidex.com", RequestElementName = "getTask")]
    public TaskExecution GetTask(int id)
    {
      // The int id is boxed into the one-element argument array. The result is cast back to
      // TaskExecution and throws if the response carries a different type.
      return (TaskExecution) this.Invoke(nameof (GetTask), new object[1]
      {
        id
      })[0];
    }

    [SoapDocumentMethod]
    public Action[] GetAllActions()
    {
      // Delegates to the composite service. Nothing is cached here, so each call makes a fresh
      // request through that object.
      return CompositeService.GetAllActions();
    }

    [SoapDocumentMethod]
    public string[] GetAllActionCategories()
    {
      return CompositeService.GetAllActionCategories();
    }

    [SoapDocumentMethod]
    public Action[] GetAllActionsForCategory(string category)
    {
      return CompositeService.GetAllActionsForCategory(category);
    }

    [SoapDocumentMethod]
    public Action[] GetActions(int[] ids)
    {
      return CompositeService.GetActions(ids);
    }

    [return: XmlElement("return")]
    [SoapDocumentMethod("", RequestElementName = "testAction", RequestNamespace = "http://www.lorvidex.com", ResponseElementName = "testActionResponse", ResponseNamespace = "http://www.lorvidex.com")]
    public string TestAction(Action action, string text)
    {
      // The argument array has length 2, and its order must follow the parameter order described
      // by the attribute: action first, then text.
      return (string) this.Invoke(nameof (TestAction), new object[2]
      {
        action,
        text
      })[0];
    }

    [return: XmlElement("return")]
    [SoapDocumentMethod("", RequestNamespace = "http://www.lorvidex.com", ResponseElementName = "getActionResponse", ResponseNamespace = "http://www.lorvidex.com", RequestElementName = "getAction")]
    public Action GetAction(int id)
    {
      // Single-id lookup sent straight through Invoke, while GetActions, which takes an id array,
      // goes through the composite service.
      return (Action) this.Invoke(nameof (GetAction), new object[1]
      {
        id
      })[0];
    }

    [return: XmlElement("return")]
    [SoapDocumentMethod("", RequestElementName = "getActionForName", RequestNamespace = "http://www.lorvidex.com", ResponseElementName = "getActionForNameResponse", ResponseNamespace = "http://www.lorvidex.com")]
    public Action GetActionForName(string deployment, string name)
    {
      // deployment and name are positional. Swapping them in the array would send each value under
      // the other's element.
      return (Action) this.Invoke(nameof (GetActionForName), new object[2]
      {
        deployment,
        name
      })[0];
    }

    [SoapDocumentMethod]
    public Activation[] GetAllActivations()
    {
      // Forwards to the composite service with no filtering of its own.
      return CompositeService.GetAllActivations();
    }

    [SoapDocumentMethod]
    public Activation[] GetActivations(int[] ids)
    {
      return CompositeService.GetActivations(ids);
    }

    [SoapDocumentMethod]
    public string[] GetAllActivationCategories()
    {
      return CompositeService.GetAllActivationCategories();
    }

    [SoapDocumentMethod]
    public Activation[] GetAllActivationsForCategory(string category)
    {
      return CompositeService.GetAllActivationsForCategory(category);
    }

    [SoapDocumentMethod("", RequestElementName = "getActivation", RequestNamespace = "http://www.lorvidex.com", ResponseElementName = "getActivationResponse", ResponseNamespace = "http://www.lorvidex.com")]
    [return: XmlElement("return")]
    public Activation GetActivation(int id)
    {
      // Same Invoke pattern as GetAction, differing only in the element names and the Activation
      // cast.
      return (Activation) this.Invoke(nameof (GetActivation), new object[1]
      {
        id
      })[0];
    }

    [SoapDocumentMethod("", RequestElementName = "getActivationForName", RequestNamespace = "http://www.lorvidex.com", ResponseElementName = "getActivationForNameResponse", ResponseNamespace = "http://www.lorvidex.com")]
    [return: XmlElement("return")]
    public Activation GetActivationForName(string deployment, string name)
    {
      // Argument order is deployment then name, mirroring GetActionForName.
      return (Activation) this.Invoke(nameof (GetActivationForName), new object[2]
      {
        deployment,
        name
      })[0];
    }

    [SoapDocumentMethod]
    public Deployment[] GetAllDeployments()
    {
      // Composite route. Only the single-item deployment lookups below use Invoke.
      return CompositeService.GetAllDeployments();
    }

    [SoapDocumentMethod]
    public Deployment[] GetDeployments(int[] ids)
    {
      return CompositeService.GetDeployments(ids);
    }

    [return: XmlElement("return")]
    [SoapDocumentMethod("", RequestNamespace = "http://www.lorvidex.com", ResponseElementName = "getDeploymentForNameResponse", ResponseNamespace = "http://www.lorvidex.com", RequestElementName = "getDeploymentForName")]
    public Deployment GetDeploymentForName(string name)
    {
      // Looks up by name alone with one argument, unlike the two-part lookups for actions and
      // activations.
      return (Deployment) this.Invoke(nameof (GetDeploymentForName), new object[1]
      {
        name
      })[0];
    }

    [return: XmlElement("return")]
    [SoapDocumentMethod("", RequestElementName = "getDeployment", RequestNamespace = "http://www.lorvidex.com", ResponseElementName = "getDeploymentResponse", ResponseNamespace = "http://www.lorvidex.com")]
    public Deployment GetDeployment(int id)
    {
      // The cast to Deployment throws InvalidCastException if element 0 holds some other type.
      return (Deployment) this.Invoke(nameof (GetDeployment), new object[1]
      {
        id
      })[0];
    }

    [SoapDocumentMethod("", RequestElementName = "deleteDeployment", RequestNamespace = "http://www.lorvidex.com", ResponseElementName = "deleteDeploymentResponse", ResponseNamespace = "http://www.lorvidex.com")]
    public void DeleteDeployment(int id)
    {
      // The result array from Invoke is ignored, so the only outcome a caller can observe is
      // whether Invoke returns or throws. This method has no return attribute because there is no
      // value to read.
      this.Invoke(nameof (DeleteDeployment), new object[1]
      {
        id
      });
    }

    [SoapDocumentMethod("", RequestNamespace = "http://www.lorvidex.com", ResponseElementName = "updateDeploymentResponse", ResponseNamespace = "http://www.lorvidex.com", RequestElementName = "updateDeployment")]
    [return: XmlElement("return")]
    public Deployment UpdateDeployment(Deployment deployment)
    {
      // Sends the whole Deployment and returns the one read back from the response, which is a
      // separate object from the argument.
      return (Deployment) this.Invoke(nameof (UpdateDeployment), new object[1]
      {
        deployment
      })[0];
    }

    [SoapDocumentMethod]
    public JobExecutionInfo[] SearchJobExecutionInfos(JobExecutionSearchCriteria criteria, int page, int pageSize)
    {
      // Pages are requested by number and size, and both are forwarded without adjustment.
      return CompositeService.SearchJobExecutionInfos(criteria, page, pageSize);
    }

    [SoapDocumentMethod]
    public JobExecution[] SearchJobExecutions(JobExecutionSearchCriteria criteria, bool fullDetails, int page, int pageSize)
    {
      return CompositeService.SearchJobExecutions(criteria, fullDetails, page, pageSize);
    }

    [SoapDocumentMethod]
    public JobExecution ExecuteJobOnce(string workflowUri, string jobUri, Argument[] arguments)
    {
      // A one-off run identified by both a workflow URI and a job URI, plus explicit arguments,
      // all forwarded to the composite service.
      return CompositeService.ExecuteJobOnce(workflowUri, jobUri, arguments);
    }

    [SoapDocumentMethod]
    public string[] GetAllJobCategories()
    {
      return CompositeService.GetAllJobCategories();
    }

    [SoapDocumentMethod]
    public Job[] DeleteJobs(int[] ids)
    {
      // Returns Job objects for a batch delete, while DeleteJob below covers a single id through
      // Invoke.
      return CompositeService.DeleteJobs(ids);
    }

    [SoapDocumentMethod]
    public void AbortJobExecutions(int[] ids)
    {
      // Void call. Only an exception from the composite service signals that the abort failed.
      CompositeService.AbortJobExecutions(ids);
    }

    [SoapDocumentMethod]
    public JobExecution[] ExecuteJobs(int[] ids)
    {
      // ids are passed as given. Empty or duplicate ids are not handled here.
      return CompositeService.ExecuteJobs(ids);
    }

    [SoapDocumentMethod]
    public JobExecution[] ExecuteJobsForUris(string[] uris)
    {
      // URI-based counterpart of ExecuteJobs, forwarded unchanged.
      return CompositeService.ExecuteJobsForUris(uris);
    }

    [SoapDocumentMethod]
    public JobExecution[] ExecuteJobsWithContext(Job[] jobs)
    {
      // Each Job here carries its own context, and the array is passed whole to the composite
      // service.
      return CompositeService.ExecuteJobsWithContext(jobs);
    }

    [SoapDocumentMethod]
    public Job[] GetJobContexts(int[] ids)
    {
      // Returns Job objects that hold contexts for the given ids. UpdateJobContexts sends such
      // objects back.
      return CompositeService.GetJobContexts(ids);
    }

    [SoapDocumentMethod]
    public void ScheduleJobs(int[] ids, Job jobTemplate)
    {
      // The single jobTemplate and all ids reach the composite service in one call.
      CompositeService.ScheduleJobs(ids, jobTemplate);
    }

    [SoapDocumentMethod]
    public void EnableJobs(int[] ids, bool enable)
    {
      // One flag applies to every id in the array.
      CompositeService.EnableJobs(ids, enable);
    }

    [SoapDocumentMethod]
    public void UpdateJobContexts(Job[] jobs)
    {
      // Void counterpart of GetJobContexts. It returns nothing, so callers have no updated copies.
      CompositeService.UpdateJobContexts(jobs);
    }

    [SoapDocumentMethod]
    public Job[] UpdateJobs(Job[] jobs, bool start)
    {
      // start is forwarded alongside the batch, mirroring the single-job UpdateJob.
      return CompositeService.UpdateJobs(jobs, start);
    }

    [SoapDocumentMethod]
    public Job[] GetJobs(int[] ids)
    {
      return CompositeService.GetJobs(ids);
    }

    [SoapDocumentMethod]
    public JobInfo[] GetAllJobInfos()
    {
      // JobInfo results from the composite service, as a separate type from the full Job objects
      // that GetAllJobs returns.
      return CompositeService.GetAllJobInfos();
    }

    [SoapDocumentMethod]
    public Job[] GetAllJobs()
    {
      return CompositeService.GetAllJobs();
    }

    [SoapDocumentMethod]
    public Job[] SearchJobs(JobSearchCriteria criteria, int page, int pageSize)
    {
      // Paged job search. The matching count comes from SearchJobsCount, which uses Invoke
      // instead.
      return CompositeService.SearchJobs(criteria, page, pageSize);
    }

    [SoapDocumentMethod]
    public Job[] GetAllJobsForCategory(string category)
    {
      // category is passed unchanged, with no null check.
      return CompositeService.GetAllJobsForCategory(category);
    }

    [SoapDocumentMethod]
    public JobExecution GetLastExecutionForJobUri(string uri, string[] states)
    {
      // states is passed as given, so what an empty or null array means is decided by the
      // composite service.
      return CompositeService.GetLastExecutionForJobUri(uri, states);
    }

    [SoapDocumentMethod("", RequestElementName = "updateJob", RequestNamespace = "http://www.lorvidex.com", ResponseElementName = "updateJobResponse", ResponseNamespace = "http://www.lorvidex.com")]
    [return: XmlElement("return")]
    public Job UpdateJob(Job job, bool start)
    {
      // Single-job form of UpdateJobs, but it goes through Invoke rather than the composite
      // service. start travels as a boolean after the job.
      return (Job) this.Invoke(nameof (UpdateJob), new object[2]
      {
        job,
        start
      })[0];
    }

    [return: XmlElement("return")]
    [SoapDocumentMethod("", RequestElementName = "deleteJob", RequestNamespace = "http://www.lorvidex.com", ResponseElementName = "deleteJobResponse", ResponseNamespace = "http://www.lorvidex.com")]
    public Job DeleteJob(int id)
    {
      // Reads the Job from element 0 of the response, so the deleted job's data comes back to the
      // caller.
      return (Job) this.Invoke(nameof (DeleteJob), new object[1]
      {
        id
      })[0];
    }

    [SoapDocumentMethod("", RequestElementName = "searchJobsCount", RequestNamespace = "http://www.lorvidex.com", ResponseElementName = "searchJobsCountResponse", ResponseNamespace = "http://www.lorvidex.com")]
    [return: XmlElement("return")]
    public int SearchJobsCount(JobSearchCriteria criteria)
    {
      // Invoke returns object, so the count arrives boxed. The (int) cast unboxes it, and a null
      // in element 0 would make the cast throw rather than yield 0.
      return (int) this.Invoke(nameof (SearchJobsCount), new object[1]
      {
        criteria
      })[0];
    }

    [return: XmlElement("return")]
    [SoapDocumentMethod("", RequestNamespace = "http://www.lorvidex.com", ResponseElementName = "getJobResponse", ResponseNamespace = "http://www.lorvidex.com", RequestElementName = "getJob")]
    public Job GetJob(int id)
    {
      // Fetched through Invoke, while the batch GetJobs uses the composite service.
      return (Job) this.Invoke(nameof (GetJob), new object[1]
      {
        id
      })[0];
    }

    [SoapDocumentMethod("", RequestNamespace = "http://www.lorvidex.com", ResponseElementName = "getJobExecutionResponse", ResponseNamespace = "http://www.lorvidex.com", RequestElementName = "getJobExecution")]
    [return: XmlElement("return")]
    public JobExecution GetJobExecution(int id)
    {
      // Reads one execution by id through Invoke and casts it to JobExecution.
      return (JobExecution) this.Invoke(nameof (GetJobExecution), new object[1]
      {
        id
      })[0];
    }

    [SoapDocumentMethod("", RequestNamespace = "http://www.lorvidex.com", ResponseElementName = "executeJobResponse", ResponseNamespace = "http://www.lorvidex.com", RequestElementName = "executeJob")]
    [return: XmlElement("return")]
    public JobExecution ExecuteJob(string workflowUri, Job job)
    {
      // Argument order is workflowUri then job, and the JobExecution is read from the return
      // element.
      return (JobExecution) this.Invoke(nameof (ExecuteJob), new object[2]
      {
        workflowUri,
        job
      })[0];
    }

    [SoapDocumentMethod("", RequestNamespace = "http://www.lorvidex.com", ResponseElementName = "getExecutionLogResponse", ResponseNamespace = "http://www.lorvidex.com", RequestElementName = "getExecutionLog")]
    [return: XmlElement("return")]
    public string GetExecutionLog(int executionId, string debugLevel)
    {
      // executionId and debugLevel fill a two-element array in that order, and the log arrives as
      // one string.
      return (string) this.Invoke(nameof (GetExecutionLog), new object[2]
      {
        executionId,
        debugLevel
      })[0];
    }

    [SoapDocumentMethod]
    public WorkflowInfo[] GetAllWorkflowInfos()
    {
      // Summary records from the composite service, in contrast to the full Workflow objects from
      // GetAllWorkflows.
      return CompositeService.GetAllWorkflowInfos();
    }

    [SoapDocumentMethod]
    public Workflow[] GetAllWorkflows()
    {
      return CompositeService.GetAllWorkflows();
    }

    [SoapDocumentMethod]
    public WorkflowInfo[] GetWorkflowVersions(int id)
    {
      // Takes a single id yet returns an array of WorkflowInfo from the composite service.
      return CompositeService.GetWorkflowVersions(id);
    }

    [SoapDocumentMethod]
    public Workflow[] GetAllWorkflowsForCategory(string category)
    {
      return CompositeService.GetAllWorkflowsForCategory(category);
    }

    [SoapDocumentMethod]
    public Workflow[] GetWorkflows(int[] ids)
    {
      return CompositeService.GetWorkflows(ids);
    }

    [SoapDocumentMethod]
    public Workflow[] GetWorkflowsForUris(string[] workflowUris)
    {
      return CompositeService.GetWorkflowsForUris(workflowUris);
    }

    [SoapDocumentMethod]
    public Workflow[] GetBestWorkflows(string[] uris)
    {
      // Batch form of GetBestWorkflow, which uses Invoke for a single URI instead.
      return CompositeService.GetBestWorkflows(uris);
    }

    [SoapDocumentMethod]
    public void DeleteWorkflows(int[] ids)
    {
      // Void batch delete. A composite exception is the only failure signal.
      CompositeService.DeleteWorkflows(ids);
    }

    [SoapDocumentMethod]
    public void DeleteWorkflowVersions(int[] ids)
    {
      CompositeService.DeleteWorkflowVersions(ids);
    }

    [SoapDocumentMethod]
    public Workflow[] GetAllLatestWorkflows()
    {
      // Forwarded unchanged. Any choice of which version counts as latest is made outside this
      // class.
      return CompositeService.GetAllLatestWorkflows();
    }

    [SoapDocumentMethod]
    public string[] GetAllWorkflowCategories()
    {
      return CompositeService.GetAllWorkflowCategories();
    }

    [SoapDocumentMethod("", RequestElementName = "testWorkflow", RequestNamespace = "http://www.lorvidex.com", ResponseElementName = "testWorkflowResponse", ResponseNamespace = "http://www.lorvidex.com")]
    [return: XmlElement("return")]
    public JobExecution TestWorkflow(Workflow workflow, Job job)
    {
      // Sends a workflow object together with a job, and returns the resulting JobExecution from
      // the response.
      return (JobExecution) this.Invoke(nameof (TestWorkflow), new object[2]
      {
        workflow,
        job
      })[0];
    }

    [SoapDocumentMethod("", RequestElementName = "setWorkflowVersionState", RequestNamespace = "http://www.lorvidex.com", ResponseElementName = "setWorkflowVersionStateResponse", ResponseNamespace = "http://www.lorvidex.com")]
    public void SetWorkflowVersionState(int id, int versionState)
    {
      // Both ints are boxed into the argument array. The Invoke result is discarded.
      this.Invoke(nameof (SetWorkflowVersionState), new object[2]
      {
        id,
        versionState
      });
    }

    [SoapDocumentMethod("", RequestElementName = "rollbackWorkflow", RequestNamespace = "http://www.lorvidex.com", ResponseElementName = "rollbackWorkflowResponse", ResponseNamespace = "http://www.lorvidex.com")]
    public void RollbackWorkflow(int id)
    {
      // Single-id void call, and the Invoke result is ignored.
      this.Invoke(nameof (RollbackWorkflow), new object[1]
      {
        id
      });
    }

    [return: XmlElement("return")]
    [SoapDocumentMethod("", RequestElementName = "updateWorkflow", RequestNamespace = "http://www.lorvidex.com", ResponseElementName = "updateWorkflowResponse", ResponseNamespace = "http://www.lorvidex.com")]
    public Workflow UpdateWorkflow(Workflow definition, bool deploy)
    {
      // deploy is sent with the definition. The returned Workflow is whatever the response
      // carries, not the argument object.
      return (Workflow) this.Invoke(nameof (UpdateWorkflow), new object[2]
      {
        definition,
        deploy
      })[0];
    }

    [SoapDocumentMethod("", RequestElementName = "deleteWorkflowForURI", RequestNamespace = "http://www.lorvidex.com", ResponseElementName = "deleteWorkflowForURIResponse", ResponseNamespace = "http://www.lorvidex.com")]
    public void DeleteWorkflowForUri(string workflowUri)
    {
      // The wire element name spells the URI suffix in capitals, unlike the C# method name. Invoke
      // still matches by nameof, so the two can differ safely.
      this.Invoke(nameof (DeleteWorkflowForUri), new object[1]
      {
        workflowUri
      });
    }

    [SoapDocumentMethod("", RequestElementName = "deleteWorkflow", RequestNamespace = "http://www.lorvidex.com", ResponseElementName = "deleteWorkflowResponse", ResponseNamespace = "http://www.lorvidex.com")]
    public void DeleteWorkflow(int id)
    {
      // Id-based delete through Invoke, while DeleteWorkflows uses the composite service for
      // arrays.
      this.Invoke(nameof (DeleteWorkflow), new object[1]
      {
        id
      });
    }

    [return: XmlElement("return")]
    [SoapDocumentMethod("", RequestElementName = "getWorkflowVersion", RequestNamespace = "http://www.lorvidex.com", ResponseElementName = "getWorkflowVersionResponse", ResponseNamespace = "http://www.lorvidex.com")]
    public Workflow GetWorkflowVersion(int id)
    {
      // Returns a single Workflow for a version id, cast from element 0.
      return (Workflow) this.Invoke(nameof (GetWorkflowVersion), new object[1]
      {
        id
      })[0];
    }

    [SoapDocumentMethod("", RequestElementName = "getBestWorkflow", RequestNamespace = "http://www.lorvidex.com", ResponseElementName = "getBestWorkflowResponse", ResponseNamespace = "http://www.lorvidex.com")]
    [return: XmlElement("return")]
    public Workflow GetBestWorkflow(string uri)
    {
      // Single-URI lookup through Invoke, the counterpart of the composite GetBestWorkflows.
      return (Workflow) this.Invoke(nameof (GetBestWorkflow), new object[1]
      {
        uri
      })[0];
    }

    [SoapDocumentMethod("", RequestElementName = "getWorkflow", RequestNamespace = "http://www.lorvidex.com", ResponseElementName = "getWorkflowResponse", ResponseNamespace = "http://www.lorvidex.com")]
    [return: XmlElement("return")]
    public Workflow GetWorkflow(int id)
    {
      // Plain id lookup. The cast throws if the response value is not a Workflow.
      return (Workflow) this.Invoke(nameof (GetWorkflow), new object[1]
      {
        id
      })[0];
    }

    [SoapDocumentMethod("", RequestElementName = "getWorkflowForURI", RequestNamespace = "http://www.lorvidex.com", ResponseElementName = "getWorkflowForURIResponse", ResponseNamespace = "http://www.lorvidex.com")]
    [return: XmlElement("return")]
    public Workflow GetWorkflowForUri(string workflowUri)
    {
      // Like DeleteWorkflowForUri, the wire name uses capitals for the URI suffix while Invoke
      // matches by nameof.
      return (Workflow) this.Invoke(nameof (GetWorkflowForUri), new object[1]
      {
        workflowUri
      })[0];
    }

    [SoapDocumentMethod("", RequestElementName = "searchJobExecutionsCount", RequestNamespace = "http://www.lorvidex.com", ResponseElementName = "searchJobExecutionsCountResponse", ResponseNamespace = "http://www.lorvidex.com")]
    [return: XmlElement("return")]
    public int SearchJobExecutionsCount(JobExecutionSearchCriteria criteria)
    {
      // Unboxed like SearchJobsCount, with the same behaviour when no value is returned.
      return (int) this.Invoke(nameof (SearchJobExecutionsCount), new object[1]
      {
        criteria
      })[0];
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    internal IWorkflowCompositeService CompositeService
    {
      get
      {
        // Reading this property goes through CompositeAPI, so it builds the composite object on
        // first use. The cast requires the cached object to implement IWorkflowCompositeService,
        // otherwise it throws InvalidCastException.
        return (IWorkflowCompositeService) this.CompositeAPI;
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    protected override bool HasCompositeAPI
    {
      get
      {
        // Reads the field rather than the property, so checking this never creates the composite
        // object.
        return this._CompositeAPI != null;
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    protected override ObteTo.Gdm.API.ServiceAPI CompositeAPI
    {
      get
      {
        // Once built, the same instance is returned on every later call until ResetCompositeAPI
        // clears it.
        if (this._CompositeAPI != null)
          return this._CompositeAPI;
        // When Is5X is true, WorkflowCompositeService2 is built, otherwise
        // WorkflowCompositeService1, and both receive this instance. The choice is made once, so a
        // later change in Is5X has no effect until after a reset.
        this._CompositeAPI = !this.Is5X ? new WorkflowCompositeService1(this) : new WorkflowCompositeService2(this);
        return this._CompositeAPI;
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    protected override void ResetCompositeAPI()
    {
      // Nothing was built yet, so there is nothing to dispose.
      if (this._CompositeAPI == null)
        return;
      // The object is disposed before the field is cleared, so the next CompositeAPI read builds a
      // new one and may pick the other type if Is5X has changed.
      this._CompositeAPI.Dispose();
      this._CompositeAPI = null;
    }

    /// <summary>
    /// Chains through the string constructor using a fixed local server URL. Pointing at another
    /// server needs one of the other constructors.
    /// </summary>
    public WorkflowActionsService()
      : this("http://localhost:80/workflow-ws/WorkflowActionsService")
    {
    }

    /// <summary>
    /// Wraps the string in a ServerUri and defers to the next constructor, which supplies the fixed
    /// service path.
    /// </summary>
    public WorkflowActionsService(string serverUrl)
      : this(new ServerUri(serverUrl))
    {
    }

    /// <summary>
    /// Pairs the given server with this service's relative path before reaching the base
    /// ServiceAPI.
    /// </summary>
    public WorkflowActionsService(ServerUri server)
      : base(server, "workflow-ws/WorkflowActionsService")
    {
    }

    /// <summary>
    /// Lets a caller use a different service path on the server in place of the fixed one.
    /// </summary>
    public WorkflowActionsService(ServerUri serverUri, string service)
      : base(serverUri, service)
    {
    }
  }
}
