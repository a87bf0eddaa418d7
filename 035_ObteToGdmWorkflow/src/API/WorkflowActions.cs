/*
 * Wraps a workflow web service behind a COM-visible API that never lets an exception escape to the
 * caller. Every public call clears the shared Exception property, forwards to the lazily built
 * WorkflowActionsService, and on any failure stores the exception there and returns a fallback:
 * null, an empty collection, false or 0. Explicit interface members take the COM-friendly
 * Int32Collection and StringCollection types and forward to the IEnumerable overloads. The paged
 * searches hand a count call and a page call to SearchResult.Execute. Connect, Disconnect, Abort,
 * CancelAsync and SetPassword keep the cached service instance in step with the base connection,
 * and OnAfterInvoke can apply permission policy to the first result of each call.
 */
namespace ObteTo.Gdm.Workflow.API
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using ObteTo.Gdm.API;
    using ObteTo.Gdm.Base;
    using ObteTo.Gdm.Core;

    /// <summary>
    /// COM clients see only the _WorkflowActions interface, because ClassInterfaceType.None stops a
    /// class interface from being generated. The fixed Guid identifies the class to COM. After
    /// every call, callers must read Exception to tell a failure from a real empty or null result.
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.Guid("4F4F7B6B-A20A-4B46-953A-2CD0AFDAB07B")]
    [System.Runtime.InteropServices.ComDefaultInterface(typeof(_WorkflowActions))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class WorkflowActions : ServiceActions, _WorkflowActions
    {
        #region Task Execution

        /// <summary>
        /// A null return can mean either that the service returned null or that the call failed.
        /// Only a non-null Exception marks the failure.
        /// </summary>
        public TaskExecution GetTask(int id)
        {
            // Exception is reset before the call, so a failure from an earlier call is not left
            // attached to this one when it succeeds.
            Exception = null;
            try { return Service.GetTask(id); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return null; }
        }

        /// <summary>
        /// This explicit member is the COM entry point. Int32Collection has to convert to
        /// IEnumerable&lt;int&gt; for the call to bind to the public overload below, because the
        /// explicit member itself cannot be called by name.
        /// </summary>
        TaskExecutions _WorkflowActions.GetTasks(Int32Collection ids) { return GetTasks(ids); }
        public TaskExecutions GetTasks(IEnumerable<int> ids)
        {
            Exception = null;
            // On failure this returns an empty TaskExecutions instead of null, so callers can
            // enumerate the result without a null check.
            try { return new TaskExecutions(Service.GetTasks(ids.AsArray())); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return new TaskExecutions(); }
        }

        /// <summary>
        /// The caller's collection is replaced with what the service sends back only on success.
        /// When the call throws, executions keeps the caller's objects and the method returns
        /// false.
        /// </summary>
        public bool UpdateTasks(ref TaskExecutions executions)
        {
            Exception = null;
            try { executions = new TaskExecutions(Service.UpdateTasks(executions.ToArray())); return true; }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return false; }
        }

        /// <summary>
        /// Like every multi-task getter in this region, this gives an empty TaskExecutions on
        /// failure, so an empty result means no tasks only when Exception is null.
        /// </summary>
        public TaskExecutions GetUserTasks(string username)
        {
            Exception = null;
            try { return new TaskExecutions(Service.GetUserTasks(username)); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return new TaskExecutions(); }
        }

        public TaskExecutions GetExecutionTasks(Execution execution)
        {
            Exception = null;
            try { return new TaskExecutions(Service.GetExecutionTasks(execution)); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return new TaskExecutions(); }
        }

        public TaskExecutions GetWorkflowTasks(string uri)
        {
            Exception = null;
            try { return new TaskExecutions(Service.GetWorkflowTasks(uri)); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return new TaskExecutions(); }
        }

        public TaskExecutions GetAllTasks()
        {
            Exception = null;
            try { return new TaskExecutions(Service.GetAllTasks()); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return new TaskExecutions(); }
        }

        /// <summary>
        /// No user or workgroup is passed. Which workgroups count as "my" is decided on the service
        /// side of the call.
        /// </summary>
        public TaskExecutions GetMyWorkgroupTasks()
        {
            Exception = null;
            try { return new TaskExecutions(Service.GetMyWorkgroupTasks()); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return new TaskExecutions(); }
        }

        /// <summary>
        /// This is the single-item form of UpdateTasks. execution is overwritten with the service's
        /// returned object only when the call succeeds.
        /// </summary>
        public bool UpdateTask(ref TaskExecution execution)
        {
            Exception = null;
            try { execution = Service.UpdateTask(execution); return true; }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return false; }
        }

        /// <summary>
        /// No user name is sent. The service picks the user for the call itself, unlike
        /// GetUserTasks, which names the user.
        /// </summary>
        public TaskExecutions GetMyTasks()
        {
            Exception = null;
            try { return new TaskExecutions(Service.GetMyTasks()); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return new TaskExecutions(); }
        }

        public TaskExecutions GetWorkgroupTasks(string workgroup)
        {
            Exception = null;
            try { return new TaskExecutions(Service.GetWorkgroupTasks(workgroup)); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return new TaskExecutions(); }
        }

        #endregion

        #region Action

        /// <summary>
        /// On failure this returns an empty Actions and the error goes to Exception.
        /// </summary>
        public Actions GetAllActions()
        {
            Exception = null;
            try { return new Actions(Service.GetAllActions()); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return new Actions(); }
        }

        /// <summary>
        /// The service's text result is returned unchanged. Null stands both for a null reply and
        /// for a failure, so check Exception.
        /// </summary>
        public string TestAction(Action action, string text)
        {
            Exception = null;
            try { return Service.TestAction(action, text); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return null; }
        }

        public Action GetAction(int id)
        {
            Exception = null;
            try { return Service.GetAction(id); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return null; }
        }

        Actions _WorkflowActions.GetActions(Int32Collection ids) { return GetActions(ids); }
        public Actions GetActions(IEnumerable<int> ids)
        {
            Exception = null;
            try { return new Actions(Service.GetActions(ids.AsArray())); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return new Actions(); }
        }

        /// <summary>
        /// The COM name GetActionForName maps to a GetAction overload. A lookup by deployment and
        /// name therefore shares its public name with the lookup by id.
        /// </summary>
        Action _WorkflowActions.GetActionForName(string deployment, string name) { return GetAction(deployment, name); }
        public Action GetAction(string deployment, string name)
        {
            Exception = null;
            try { return Service.GetActionForName(deployment, name); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return null; }
        }

        /// <summary>
        /// The COM name GetAllActionsForCategory becomes the GetActions(string) overload. It sits
        /// next to the id-based GetActions(IEnumerable&lt;int&gt;), and the argument type picks
        /// which one runs.
        /// </summary>
        Actions _WorkflowActions.GetAllActionsForCategory(string category) { return GetActions(category); }
        public Actions GetActions(string category)
        {
            Exception = null;
            try { return new Actions(Service.GetAllActionsForCategory(category)); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return new Actions(); }
        }

        /// <summary>
        /// On failure this returns an empty StringCollection, so a UI list bound to it simply shows
        /// nothing.
        /// </summary>
        public StringCollection GetAllActionCategories()
        {
            Exception = null;
            try { return new StringCollection(Service.GetAllActionCategories()); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return new StringCollection(); }
        }

        /// <summary>
        /// This sits in the Action region but asks the service for activation categories. On
        /// failure it also returns an empty StringCollection.
        /// </summary>
        public StringCollection GetAllActivationCategories()
        {
            Exception = null;
            try { return new StringCollection(Service.GetAllActivationCategories()); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return new StringCollection(); }
        }

        #endregion

        #region Activation

        /// <summary>
        /// Null on failure or when the service returns null; Exception tells the two apart.
        /// </summary>
        public Activation GetActivation(int id)
        {
            Exception = null;
            try { return Service.GetActivation(id); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return null; }
        }

        /// <summary>
        /// The COM name GetActivationForName is routed to the deployment-and-name GetActivation
        /// overload.
        /// </summary>
        Activation _WorkflowActions.GetActivationForName(string deployment, string name) { return GetActivation(deployment, name); }
        public Activation GetActivation(string deployment, string name)
        {
            Exception = null;
            try { return Service.GetActivationForName(deployment, name); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return null; }
        }

        Activations _WorkflowActions.GetActivations(Int32Collection ids) { return GetActivations(ids); }
        /// <summary>
        /// Unlike most collection getters here, the Activations calls return null on failure, not
        /// an empty collection. Callers must null-check before they enumerate.
        /// </summary>
        public Activations GetActivations(IEnumerable<int> ids)
        {
            Exception = null;
            try { return new Activations(Service.GetActivations(ids.AsArray())); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return null; }
        }

        Activations _WorkflowActions.GetAllActivationsForCategory(string category) { return GetActivations(category); }
        /// <summary>
        /// This also returns null on failure, so an empty Activations can only come from a
        /// successful call.
        /// </summary>
        public Activations GetActivations(string category)
        {
            Exception = null;
            try { return new Activations(Service.GetAllActivationsForCategory(category)); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return null; }
        }

        /// <summary>
        /// This also returns null on failure, in the same way as the other Activations getters.
        /// </summary>
        public Activations GetAllActivations()
        {
            Exception = null;
            try { return new Activations(Service.GetAllActivations()); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return null; }
        }


        #endregion

        #region Deployment

        Deployments _WorkflowActions.GetDeployments(Int32Collection ids) { return GetDeployments(ids); }
        /// <summary>
        /// On failure this returns an empty Deployments, unlike the Activations getters above.
        /// </summary>
        public Deployments GetDeployments(IEnumerable<int> ids)
        {
            Exception = null;
            try { return new Deployments(Service.GetDeployments(ids.AsArray())); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return new Deployments(); }
        }

        /// <summary>
        /// Null on failure; the error is kept in Exception.
        /// </summary>
        public Deployment GetDeployment(int id)
        {
            Exception = null;
            try { return Service.GetDeployment(id); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return null; }
        }

        public Deployments GetAllDeployments()
        {
            Exception = null;
            try { return new Deployments(Service.GetAllDeployments()); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return new Deployments(); }
        }

        Deployment _WorkflowActions.GetDeploymentForName(string name) { return GetDeployment(name); }
        /// <summary>
        /// The COM name GetDeploymentForName maps to GetDeployment(string). The string overload is
        /// a lookup by name, and the int overload is a lookup by id.
        /// </summary>
        public Deployment GetDeployment(string name)
        {
            Exception = null;
            try { return Service.GetDeploymentForName(name); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return null; }
        }

        /// <summary>
        /// Create and update use the same service call, UpdateDeployment. The deployment the
        /// service returns replaces the caller's object, so a new deployment comes back as the
        /// stored version.
        /// </summary>
        public bool CreateDeployment(ref Deployment deployment) { return UpdateDeployment(ref deployment); }
        public bool UpdateDeployment(ref Deployment deployment)
        {
            Exception = null;
            // The ref assignment happens only when the service call returns normally, so a failed
            // save leaves the caller's deployment untouched.
            try { deployment = Service.UpdateDeployment(deployment); return true; }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return false; }
        }

        /// <summary>
        /// True means only that the service call did not throw. Nothing else about the delete is
        /// checked.
        /// </summary>
        public bool DeleteDeployment(int id)
        {
            Exception = null;
            try { Service.DeleteDeployment(id); return true; }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return false; }
        }

        #endregion

        #region Job Execution

        /// <summary>
        /// A single id is wrapped in a one-element Int32Collection and sent through the batch
        /// abort. A failure is therefore reported exactly as it would be for a batch.
        /// </summary>
        public bool AbortJobExecution(int id) { return AbortJobExecutions(new Int32Collection(new int[] { id })); }
        bool _WorkflowActions.AbortJobExecutions(Int32Collection ids) { return AbortJobExecutions(ids); }
        public bool AbortJobExecutions(IEnumerable<int> ids)
        {
            Exception = null;
            try { Service.AbortJobExecutions(ids.AsArray()); return true; }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return false; }
        }

        /// <summary>
        /// An empty state list is passed instead of null, so the ToArray call in the overload
        /// always has a sequence to copy. What an empty filter selects is decided by the service.
        /// </summary>
        public JobExecution GetLastExecution(string jobUri) { return GetLastExecution(jobUri, new string[] { }); }
        JobExecution _WorkflowActions.GetLastExecutionForJobUri(string uri, StringCollection states) { return GetLastExecution(uri, states); }
        public JobExecution GetLastExecution(string jobUri, IEnumerable<string> states)
        {
            Exception = null;
            // states is copied to an array with LINQ ToArray before it goes to the service, which
            // takes arrays, not collections.
            try { return Service.GetLastExecutionForJobUri(jobUri, states.ToArray()); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return null; }
        }
        
        /// <summary>
        /// Arguments from COM is passed on as IEnumerable&lt;Argument&gt;. The single JobExecution
        /// the service returns, or null on failure, goes back to the caller.
        /// </summary>
        JobExecution _WorkflowActions.ExecuteJobOnce(string workflowUri, string jobUri, Arguments arguments) { return ExecuteJobOnce(workflowUri, jobUri, arguments); }
        public JobExecution ExecuteJobOnce(string workflowUri, string jobUri, IEnumerable<Argument> arguments)
        {
            Exception = null;
            try { return Service.ExecuteJobOnce(workflowUri, jobUri, arguments.AsArray()); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return null; }
        }

        JobExecutions _WorkflowActions.ExecuteJobs(Int32Collection ids) { return ExecuteJobs(ids); }
        /// <summary>
        /// This starts jobs by id. The overload below starts them by uri, and the two go to
        /// different service operations.
        /// </summary>
        public JobExecutions ExecuteJobs(IEnumerable<int> ids)
        {
            Exception = null;
            try { return new JobExecutions(Service.ExecuteJobs(ids.AsArray())); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return new JobExecutions(); }
        }

        JobExecutions _WorkflowActions.ExecuteJobsForUris(StringCollection uris) { return ExecuteJobs(uris); }
        /// <summary>
        /// Each uri is sent to ExecuteJobsForUris. One JobExecution per started job comes back, or
        /// an empty JobExecutions if the call fails.
        /// </summary>
        public JobExecutions ExecuteJobs(IEnumerable<string> uris)
        {
            Exception = null;
            try { return new JobExecutions(Service.ExecuteJobsForUris(uris.AsArray())); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return new JobExecutions(); }
        }

        JobExecutions _WorkflowActions.ExecuteJobsWithContext(Jobs jobs) { return ExecuteJobsWithContext(jobs); }
        /// <summary>
        /// The whole Job objects are sent, not just ids. On failure this returns an empty
        /// JobExecutions.
        /// </summary>
        public JobExecutions ExecuteJobsWithContext(IEnumerable<Job> jobs)
        {
            Exception = null;
            try { return new JobExecutions(Service.ExecuteJobsWithContext(jobs.AsArray())); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return new JobExecutions(); }
        }

        bool _WorkflowActions.ScheduleJobs(Int32Collection ids, Job template) { return ScheduleJobs(ids, template); }
        /// <summary>
        /// The same template is passed together with every id in a single call, so the whole batch
        /// either succeeds or is reported as one failure.
        /// </summary>
        public bool ScheduleJobs(IEnumerable<int> ids, Job template)
        {
            Exception = null;
            try { Service.ScheduleJobs(ids.AsArray(), template); return true; }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return false; }
        }

        bool _WorkflowActions.EnableJobs(Int32Collection ids, bool enable) { return EnableJobs(ids, enable); }
        /// <summary>
        /// One enable flag applies to every id in the batch. For example, ids {3, 4} with false
        /// asks the service to disable both jobs in one call.
        /// </summary>
        public bool EnableJobs(IEnumerable<int> ids, bool enable)
        {
            Exception = null;
            try { Service.EnableJobs(ids.AsArray(), enable); return true; }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return false; }
        }

        /// <summary>
        /// debugLevel is passed as free text and not checked here. Null is returned on failure.
        /// </summary>
        public string GetExecutionLog(int executionId, string debugLevel)
        {
            Exception = null;
            try { return Service.GetExecutionLog(executionId, debugLevel); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return null; }
        }

        #endregion

        #region Job Scheduling

        /// <summary>
        /// Null on failure. Otherwise this is the execution record the service creates for the job.
        /// </summary>
        public JobExecution ExecuteJob(string uri, Job job)
        {
            Exception = null;
            try { return Service.ExecuteJob(uri, job); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return null; }
        }

        public bool DeleteJob(int id)
        {
            Exception = null;
            try { Service.DeleteJob(id); return true; }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return false; }
        }

        bool _WorkflowActions.DeleteJobs(Int32Collection ids) { return DeleteJobs(ids); }
        /// <summary>
        /// The whole id list goes in one service call, and true means that call did not throw.
        /// </summary>
        public bool DeleteJobs(IEnumerable<int> ids)
        {
            Exception = null;
            try { Service.DeleteJobs(ids.AsArray()); return true; }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return false; }
        }

        bool _WorkflowActions.UpdateJobContexts(Jobs jobs) { return UpdateJobContexts(jobs); }
        /// <summary>
        /// Only the result of the service call is reported. The caller's Job objects are not
        /// replaced.
        /// </summary>
        public bool UpdateJobContexts(IEnumerable<Job> jobs)
        {
            Exception = null;
            try { Service.UpdateJobContexts(jobs.AsArray()); return true; }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return false; }
        }

        /// <summary>
        /// jobs is replaced by the service's returned Jobs on success. The start flag is passed to
        /// the service together with the whole batch.
        /// </summary>
        public bool UpdateJobs(ref Jobs jobs, bool start)
        {
            Exception = null;
            try { jobs = new Jobs(Service.UpdateJobs(jobs.ToArray(), start)); return true; }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return false; }
        }

        /// <summary>
        /// Create and update share one path, UpdateJob, and the returned job replaces the caller's.
        /// </summary>
        public bool CreateJob(ref Job job, bool start) { return UpdateJob(ref job, start); }
        public bool UpdateJob(ref Job job, bool start)
        {
            Exception = null;
            try { job = Service.UpdateJob(job, start); return true; }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return false; }
        }

        public Job GetJob(int id)
        {
            Exception = null;
            try { return Service.GetJob(id); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return null; }
        }

        Jobs _WorkflowActions.GetJobs(Int32Collection ids) { return GetJobs(ids); }
        public Jobs GetJobs(IEnumerable<int> ids)
        {
            Exception = null;
            try { return new Jobs(Service.GetJobs(ids.AsArray())); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return new Jobs(); }
        }

        Jobs _WorkflowActions.GetJobContexts(Int32Collection ids) { return GetJobContexts(ids); }
        /// <summary>
        /// This returns Jobs just like GetJobs, but it is filled from the GetJobContexts service
        /// call. On failure it returns an empty Jobs.
        /// </summary>
        public Jobs GetJobContexts(IEnumerable<int> ids)
        {
            Exception = null;
            try { return new Jobs(Service.GetJobContexts(ids.AsArray())); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return new Jobs(); }
        }


        /// <summary>
        /// On failure this returns an empty JobInfos.
        /// </summary>
        public JobInfos GetAllJobInfos()
        {
            Exception = null;
            try { return new JobInfos(Service.GetAllJobInfos()); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return new JobInfos(); }
        }

        public Jobs GetAllJobs()
        {
            Exception = null;
            try { return new Jobs(Service.GetAllJobs()); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return new Jobs(); }
        }

        Jobs _WorkflowActions.GetAllJobsForCategory(string category) { return GetJobs(category); }
        /// <summary>
        /// The COM name GetAllJobsForCategory maps to the GetJobs(string) overload.
        /// </summary>
        public Jobs GetJobs(string category)
        {
            Exception = null;
            try { return new Jobs(Service.GetAllJobsForCategory(category)); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return new Jobs(); }
        }

        /// <summary>
        /// On failure this returns an empty StringCollection.
        /// </summary>
        public StringCollection GetAllJobCategories()
        {
            Exception = null;
            try { return new StringCollection(Service.GetAllJobCategories()); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return new StringCollection(); }
        }

        #endregion

        #region Search Jobs

        /// <summary>
        /// Returns one page of jobs, and the matching count when the flag computed below asks for
        /// it. Page and PageSize come from the same criteria object as the filter.
        /// </summary>
        public SearchResult<Jobs> SearchJobs(SearchCriteria<JobSearchCriteria> criteria)
        {
            // The catch below sees failures from reading criteria, which includes a null
            // criteria, from Execute itself, and service errors from either lambda.
            ClearException();
            try
            {
                // The third argument is true when the caller asks for the size or this is the
                // first page. For example, page 1 gives true whatever FetchSize is, and page 3
                // with FetchSize false gives false. Both lambdas call the service directly, so a
                // failed count or page arrives here as an exception and is kept in Exception.
                return SearchResult<Jobs>.Execute(
                    () => Service.SearchJobsCount(criteria.Criteria),
                    () => new Jobs(Service.SearchJobs(criteria.Criteria, criteria.Page, criteria.PageSize)),
                    criteria.FetchSize || criteria.Page.Equals(1));
            }
            catch (Exception ex)
            {
                // The failure is stored where every other call in this class stores it, so one
                // check of Exception after any call is enough.
                Exception = new ExceptionEventArgs(ex);
                // The caller gets a result that wraps an empty Jobs instead of null, so code that
                // reads the page can run without a null check.
                return new SearchResult<Jobs>(new Jobs());
            }
        }

        /// <summary>
        /// Every match, unpaged: page and page size -1, as the client's other unpaged searches
        /// ask the server (008 frmSearch's SearchCurves(criteria, -1, -1)).
        /// </summary>
        public Jobs SearchJobs(JobSearchCriteria criteria) { return SearchJobs(criteria, -1, -1); }

        /// <summary>
        /// page and pageSize are passed to the service unchanged. The single-argument overload
        /// above sends -1 for both.
        /// </summary>
        public Jobs SearchJobs(JobSearchCriteria criteria, int page, int pageSize)
        {
            Exception = null;
            try { return new Jobs(Service.SearchJobs(criteria, page, pageSize)); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return new Jobs(); }
        }

        /// <summary>
        /// Returns 0 on failure, which looks the same as "no matches" unless Exception is checked.
        /// </summary>
        public int SearchJobsCount(JobSearchCriteria criteria)
        {
            Exception = null;
            try { return Service.SearchJobsCount(criteria); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return 0; }
        }

        #endregion

        #region Search Job Executions

        /// <summary>
        /// Null on failure or when the service returns null.
        /// </summary>
        public JobExecution GetJobExecution(int id)
        {
            Exception = null;
            try { return Service.GetJobExecution(id); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return null; }
        }

        /// <summary>
        /// The count comes from SearchJobExecutionsCount, the same count the full
        /// SearchJobExecutions uses, because both share JobExecutionSearchCriteria. The flag
        /// follows the same rule as in SearchJobs: page 2 with FetchSize false gives false.
        /// </summary>
        public SearchResult<JobExecutionInfos> SearchJobExecutionInfos(SearchCriteria<JobExecutionSearchCriteria> criteria)
        {
            ClearException();
            try
            {
                return SearchResult<JobExecutionInfos>.Execute(
                    () => Service.SearchJobExecutionsCount(criteria.Criteria),
                    () => new JobExecutionInfos(Service.SearchJobExecutionInfos(criteria.Criteria, criteria.Page, criteria.PageSize)),
                    criteria.FetchSize || criteria.Page.Equals(1));
            }
            catch (Exception ex)
            {
                // A failed count or page from either lambda is stored here, and the result wraps
                // an empty JobExecutionInfos.
                Exception = new ExceptionEventArgs(ex);
                return new SearchResult<JobExecutionInfos>(new JobExecutionInfos());
            }
        }

        /// <summary>
        /// The unwrapped form takes page and pageSize directly and returns an empty
        /// JobExecutionInfos on failure.
        /// </summary>
        public JobExecutionInfos SearchJobExecutionInfos(JobExecutionSearchCriteria criteria, int page, int pageSize)
        {
            Exception = null;
            try { return new JobExecutionInfos(Service.SearchJobExecutionInfos(criteria, page, pageSize)); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return new JobExecutionInfos(); }
        }

        /// <summary>
        /// The short overload asks for fullDetails false.
        /// </summary>
        public SearchResult<JobExecutions> SearchJobExecutions(SearchCriteria<JobExecutionSearchCriteria> criteria) { return SearchJobExecutions(criteria, false); }
        public SearchResult<JobExecutions> SearchJobExecutions(SearchCriteria<JobExecutionSearchCriteria> criteria, bool fullDetails)
        {
            ClearException();
            try
            {
                // fullDetails reaches only the page lambda. The count call takes just the filter,
                // so the count does not depend on the detail level.
                return SearchResult<JobExecutions>.Execute(
                    () => Service.SearchJobExecutionsCount(criteria.Criteria),
                    () => new JobExecutions(Service.SearchJobExecutions(criteria.Criteria, fullDetails, criteria.Page, criteria.PageSize)),
                    criteria.FetchSize || criteria.Page.Equals(1));
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new SearchResult<JobExecutions>(new JobExecutions());
            }
        }

        /// <summary>
        /// This sends -1 for both page and pageSize, the same values the unpaged SearchJobs
        /// overload uses.
        /// </summary>
        public JobExecutions SearchJobExecutions(JobExecutionSearchCriteria criteria, bool fullDetails) { return SearchJobExecutions(criteria, fullDetails, -1, -1); }
        /// <summary>
        /// This fixes fullDetails to false and keeps the caller's paging.
        /// </summary>
        public JobExecutions SearchJobExecutions(JobExecutionSearchCriteria criteria, int page, int pageSize) { return SearchJobExecutions(criteria, false, page, pageSize); }
        /// <summary>
        /// Every SearchJobExecutions overload that takes a plain JobExecutionSearchCriteria ends
        /// here, and each one returns an empty JobExecutions on failure.
        /// </summary>
        public JobExecutions SearchJobExecutions(JobExecutionSearchCriteria criteria, bool fullDetails, int page, int pageSize)
        {
            Exception = null;
            try { return new JobExecutions(Service.SearchJobExecutions(criteria, fullDetails, page, pageSize)); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return new JobExecutions(); }
        }

        /// <summary>
        /// Returns 0 on failure, so a count of 0 is only meaningful when Exception is null.
        /// </summary>
        public int SearchJobExecutionsCount(JobExecutionSearchCriteria criteria)
        {
            Exception = null;
            try { return Service.SearchJobExecutionsCount(criteria); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return 0; }
        }

        #endregion

        #region Test Workflow

        /// <summary>
        /// The workflow and job are passed together, and the service returns the execution that
        /// results. Null is returned on failure.
        /// </summary>
        public JobExecution TestWorkflow(Workflow workflow, Job job)
        {
            Exception = null;
            try { return Service.TestWorkflow(workflow, job); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return null; }
        }

        #endregion

        #region Workflow Version

        /// <summary>
        /// The id is passed to GetWorkflowVersion, a different service call from GetWorkflow(int).
        /// Null on failure.
        /// </summary>
        public Workflow GetWorkflowVersion(int id)
        {
            Exception = null;
            try { return Service.GetWorkflowVersion(id); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return null; }
        }

        /// <summary>
        /// The id is passed to GetWorkflowVersions, and the result is a list of workflow infos. On
        /// failure it is empty.
        /// </summary>
        public WorkflowInfos GetWorkflowVersions(int id)
        {
            Exception = null;
            try { return new WorkflowInfos(Service.GetWorkflowVersions(id)); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return new WorkflowInfos(); }
        }

        /// <summary>
        /// The DeployState enum is sent as its underlying int, so the service and this enum must
        /// agree on every member's number.
        /// </summary>
        public bool SetWorkflowVersionState(int id, DeployState state)
        {
            ClearException();
            try { Service.SetWorkflowVersionState(id, (int)state); return true; }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return false; }
        }

        #endregion

        #region Workflow

        Workflows _WorkflowActions.GetWorkflows(Int32Collection ids) { return GetWorkflows(ids); }
        /// <summary>
        /// Lookup by id. The string-based overloads below look up by uri.
        /// </summary>
        public Workflows GetWorkflows(IEnumerable<int> ids)
        {
            Exception = null;
            try { return new Workflows(Service.GetWorkflows(ids.AsArray())); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return new Workflows(); }
        }

        Workflows _WorkflowActions.GetWorkflowsForUris(StringCollection uris) { return GetWorkflows(uris); }
        /// <summary>
        /// The COM name GetWorkflowsForUris maps to this string overload. Each uri is passed as is.
        /// </summary>
        public Workflows GetWorkflows(IEnumerable<string> uris)
        {
            Exception = null;
            try { return new Workflows(Service.GetWorkflowsForUris(uris.AsArray())); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return new Workflows(); }
        }

        Workflows _WorkflowActions.GetBestWorkflows(StringCollection uris) { return GetBestWorkflows(uris); }
        /// <summary>
        /// All the uris go to the service in one call. On failure this returns an empty Workflows.
        /// </summary>
        public Workflows GetBestWorkflows(IEnumerable<string> uris)
        {
            Exception = null;
            try { return new Workflows(Service.GetBestWorkflows(uris.AsArray())); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return new Workflows(); }
        }

        /// <summary>
        /// On failure this returns an empty WorkflowInfos.
        /// </summary>
        public WorkflowInfos GetAllWorkflowInfos()
        {
            Exception = null;
            try { return new WorkflowInfos(Service.GetAllWorkflowInfos()); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return new WorkflowInfos(); }
        }

        public Workflows GetAllWorkflows()
        {
            Exception = null;
            try { return new Workflows(Service.GetAllWorkflows()); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return new Workflows(); }
        }

        Workflows _WorkflowActions.GetAllWorkflowsForCategory(string category) { return GetWorkflows(category); }
        /// <summary>
        /// The COM name GetAllWorkflowsForCategory maps here. A single string means a category, not
        /// a uri, because the uri overload takes a collection.
        /// </summary>
        public Workflows GetWorkflows(string category)
        {
            Exception = null;
            try { return new Workflows(Service.GetAllWorkflowsForCategory(category)); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return new Workflows(); }
        }

        /// <summary>
        /// On failure this returns an empty Workflows, like GetAllWorkflows.
        /// </summary>
        public Workflows GetAllLatestWorkflows()
        {
            Exception = null;
            try { return new Workflows(Service.GetAllLatestWorkflows()); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return new Workflows(); }
        }

        /// <summary>
        /// True means only that the service accepted the rollback call for this id.
        /// </summary>
        public bool RollbackWorkflow(int id)
        {
            Exception = null;
            try { Service.RollbackWorkflow(id); return true; }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return false; }
        }

        /// <summary>
        /// Create and update share UpdateWorkflow. deploy is passed on, and the returned workflow
        /// replaces the caller's.
        /// </summary>
        public bool CreateWorkflow(ref Workflow workflow, bool deploy) { return UpdateWorkflow(ref workflow, deploy); }
        public bool UpdateWorkflow(ref Workflow workflow, bool deploy)
        {
            Exception = null;
            try { workflow = Service.UpdateWorkflow(workflow, deploy); return true; }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return false; }
        }

        /// <summary>
        /// Delete by id. The string overload below deletes by uri through a different service call.
        /// </summary>
        public bool DeleteWorkflow(int id)
        {
            Exception = null;
            try { Service.DeleteWorkflow(id); return true; }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return false; }
        }

        bool _WorkflowActions.DeleteWorkflowForUri(string uri) { return DeleteWorkflow(uri); }
        /// <summary>
        /// The COM name DeleteWorkflowForUri maps to this overload, and the argument type picks the
        /// uri form.
        /// </summary>
        public bool DeleteWorkflow(string uri)
        {
            Exception = null;
            try { Service.DeleteWorkflowForUri(uri); return true; }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return false; }
        }

        bool _WorkflowActions.DeleteWorkflows(Int32Collection ids) { return DeleteWorkflows(ids); }
        public bool DeleteWorkflows(IEnumerable<int> ids)
        {
            Exception = null;
            try { Service.DeleteWorkflows(ids.AsArray()); return true; }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return false; }
        }

        /// <summary>
        /// A plain int[] is already an IEnumerable&lt;int&gt;, so this binds straight to the public
        /// overload without building an Int32Collection.
        /// </summary>
        public bool DeleteWorkflowVersion(int id) { return DeleteWorkflowVersions(new int[] { id }); }
        bool _WorkflowActions.DeleteWorkflowVersions(Int32Collection ids) { return DeleteWorkflowVersions(ids); }
        public bool DeleteWorkflowVersions(IEnumerable<int> ids)
        {
            Exception = null;
            try { Service.DeleteWorkflowVersions(ids.AsArray()); return true; }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return false; }
        }

        /// <summary>
        /// Null on failure. The service decides which workflow for the uri counts as best.
        /// </summary>
        public Workflow GetBestWorkflow(string uri)
        {
            Exception = null;
            try { return Service.GetBestWorkflow(uri); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return null; }
        }

        public Workflow GetWorkflow(int id)
        {
            Exception = null;
            try { return Service.GetWorkflow(id); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return null; }
        }

        Workflow _WorkflowActions.GetWorkflowForUri(string uri) { return GetWorkflow(uri); }
        /// <summary>
        /// The COM name GetWorkflowForUri maps here. The int overload above looks up by id.
        /// </summary>
        public Workflow GetWorkflow(string uri)
        {
            Exception = null;
            try { return Service.GetWorkflowForUri(uri); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return null; }
        }

        /// <summary>
        /// On failure this returns an empty StringCollection.
        /// </summary>
        public StringCollection GetAllWorkflowCategories()
        {
            Exception = null;
            try { return new StringCollection(Service.GetAllWorkflowCategories()); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return new StringCollection(); }
        }

        #endregion

        #region Server Connector

        /// <summary>
        /// Reading Service here can build the service instance if none exists yet. Null on failure.
        /// </summary>
        public override string GetBuildVersion()
        {
            ClearException();
            try { return Service.GetBuildVersion(); }
            catch (Exception ex) { Exception = new ExceptionEventArgs(ex); return null; }
        }

        #endregion

        #region Instancing

        /// <summary>
        /// Runs after each service call, but only if it was subscribed, which the Service getter
        /// and Connect do only when Options is above 0. It changes nothing unless policies are on,
        /// a PolicyControl exists, and the call returned a first result that is not null.
        /// </summary>
        protected virtual void OnAfterInvoke(object sender, InvokeEventArgs e)
        {
            if (false == ServerUri.ApplyPolicies ||
                PolicyControl == null || e.HasResParameters == false || e.GetResParameter(0) == null) { return; }

            // Only the first result parameter is passed to PolicyControl, so any further results
            // of the same call are left alone.
            PolicyControl.ApplyPermission(e.GetResParameter(0));
            // Handled is set only after a permission has been applied. An early return leaves it
            // as it was.
            e.Handled = true;
        }

        protected virtual void OnBeforeInvoke(object sender, InvokeEventArgs e)
        { }

        // Create and prepare Service Instance
        public WorkflowActions NewInstance() { return base.NewInstance<WorkflowActions>(); }
        /// <summary>
        /// Each overload passes its arguments on to the generic base NewInstance with
        /// WorkflowActions as the type. The returned object is separate from this instance.
        /// </summary>
        public WorkflowActions NewInstance(int timeout) { return base.NewInstance<WorkflowActions>(timeout); }
        public WorkflowActions NewInstance(string username, string password) { return base.NewInstance<WorkflowActions>(username, password); }
        public WorkflowActions NewInstance(ServerOption options) { return base.NewInstance<WorkflowActions>(options); }

        /// <summary>
        /// Reading ServiceInfo goes through Service, so it can build the service instance as a side
        /// effect.
        /// </summary>
        public override ServiceInfo ServiceInfo { get { return Service.ServiceInfo; } }


        /// <summary>
        /// Holds the one service instance that every call uses. It stays null until the first
        /// Service read or an early-binding Connect, and Disconnect or a non-early Connect clears
        /// it again.
        /// </summary>
        private WorkflowActionsService _Service;
        public WorkflowActionsService Service
        {
            get
            {
                // The cached instance is reused, so the handler below is attached only when a new
                // instance is built and never added twice to the same instance.
                if (_Service != null) { return _Service; }
                // A new instance is built from ServerUri as it is at the time of the first read
                // after each reset.
                _Service = new WorkflowActionsService(ServerUri);
                // The after-invoke handler is attached only when Options is above 0. For example,
                // Options 0 means no policy hook at all.
                if (ServerUri.Options > 0) { _Service.OnAfterInvoke += OnAfterInvoke; }
                return _Service;
            }
        }

        // Override Connect to obtain early service instance
        public override void Connect(ServerUri uri)
        {
            // With early binding the service is built from the uri argument before base.Connect
            // runs. It therefore does not read ServerUri, which base.Connect may not have set yet.
            // Otherwise the old one is dropped, and Service builds one for the new uri.
            if (uri.EarlyBinding)
            {
                // The uri argument is used here, not ServerUri, so the instance matches the
                // connection being opened.
                _Service = new WorkflowActionsService(uri);
                // This uses the same Options rule as the Service getter, read from the new uri.
                if (uri.Options > 0) { _Service.OnAfterInvoke += OnAfterInvoke; }
            }
            else { _Service = null; }
            // base.Connect runs after _Service has been set or cleared, so the service object is
            // already ready for the new connection.
            base.Connect(uri);
        }

        // Override Disconnect to cleanup service instance
        public override void Disconnect()
        {
            // Nothing is disposed when the service was never built.
            if (_Service != null)
            {
                // The handler is removed only under the same Options test that the Service getter
                // uses when it attaches it, and this test reads ServerUri.
                if (ServerUri.Options > 0) { _Service.OnAfterInvoke -= OnAfterInvoke; }
                // The service is disposed before the reference is dropped, so its connection is
                // closed, not just forgotten.
                _Service.Dispose();
            }
            // Clearing the field means the next Service read builds a fresh instance.
            _Service = null;
            // The base class disconnects only after the service instance has been disposed and
            // cleared.
            base.Disconnect();
        }

        // Implement Abort to call service instance
        public override void Abort()
        {
            // Abort goes only to an instance that already exists, so no service is created just to
            // abort it.
            if (_Service != null) { _Service.Abort(); }
            base.Abort();
        }

        // Implement CancelAsync to call service instance
        public override void CancelAsync(object userState)
        {
            // This forwards the cancel only when a service exists, then lets the base class cancel
            // its own work with the same userState.
            if (_Service != null) { _Service.CancelAsync(userState); }
            base.CancelAsync(userState);
        }

        // Implement SetPassword to call service instance
        protected override void SetPassword(string password)
        {
            // The new password reaches an existing service at once. An instance built later gets
            // whatever the base class holds.
            if (_Service != null) { _Service.SetPassword(password); }
            base.SetPassword(password);
        }

        #endregion

        #region Constructors

        // Create instance with server uri
        public WorkflowActions(string uri) : this(new ServerUri(uri)) { }
        /// <summary>
        /// No host is given, so the instance connects to the uri on its own through Connect in the
        /// host-taking constructor.
        /// </summary>
        public WorkflowActions(ServerUri uri) : this(null, uri) { }
        /// <summary>
        /// With no arguments, the instance connects to a fixed local default address through the
        /// string constructor.
        /// </summary>
        public WorkflowActions() : this("http://localhost:80/") { }

        // Create instance with host and server uri
        public WorkflowActions(ServiceActions host, ServerUri uri) : base(host) { Connect(uri); }

        #endregion
    }
}
