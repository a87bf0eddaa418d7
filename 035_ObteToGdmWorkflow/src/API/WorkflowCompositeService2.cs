/*
 * Client-side proxy for a remote workflow service, exposing its task, action, activation,
 * deployment, job and workflow operations as typed methods. Each method packs its parameters, in
 * order, into an object array and passes that array with the C# method name to the inherited
 * Invoke. It then takes element 0 of the returned array as the result. Array results fall back to
 * a zero-length array when that element is null, while the two single JobExecution results and the
 * void operations get no such fallback. The class keeps no fields of its own, so any state Invoke
 * depends on comes from the ServiceAPI passed to its constructor. The enums alongside it are plain
 * serializable value sets, and the internal interface lists the same operations without any wire
 * attributes.
 */
using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.Collections.Generic;
using ObteTo.Gdm.API;

namespace ObteTo.Gdm.Workflow.API
{
    /// <summary>
    /// Members take implicit values 0 through 10 in declaration order, so Unknown (0) is the
    /// default of the type and inserting or reordering a member changes the number of every later
    /// one. The fixed Guid and Serializable attributes mark the type for COM interop and runtime
    /// serialization.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("B40BA83F-2A04-430A-AC55-A174D3972791")]
    [System.SerializableAttribute()]
    public enum ExecutionState
    {

        Unknown,
        Successful,
        Completed,
        Warning,
        Failed,
        Cancelled,
        Aborted,
        Running,
        Scheduled,
        Waiting,
        Ready,
    }

    /// <summary>
    /// Has no fields and no logic beyond argument packing and result casting; every operation is a
    /// single Invoke round trip, so calls do not depend on each other's order inside this class.
    /// </summary>
    internal class WorkflowCompositeService2 : ServiceAPI, IWorkflowCompositeService
    {
        /// <summary>
        /// The attribute maps the call to a document-style message whose request wrapper is
        /// getAllTasks and whose response wrapper is getAllTasksResponse, both in the shared
        /// namespace. The return attribute reads the result from elements named return.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName = "getAllTasks", ResponseElementName = "getAllTasksResponse",
            RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public TaskExecution[] GetAllTasks()
        {
            // The argument array is empty because the operation takes no parameters. A null
            // element 0 becomes a zero-length array, so callers can loop over the result without a
            // null check.
            return ((TaskExecution[])(this.Invoke("GetAllTasks", new object[0])[0] ?? new TaskExecution[0]));
        }

        [SoapDocumentMethodAttribute("", RequestElementName = "getMyWorkgroupTasks", ResponseElementName = "getMyWorkgroupTasksResponse",
            RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public TaskExecution[] GetMyWorkgroupTasks()
        {
            // No user or workgroup is sent, so the request wrapper is empty and any narrowing to
            // the caller's workgroup cannot come from this code.
            return ((TaskExecution[])(this.Invoke("GetMyWorkgroupTasks", new object[0])[0] ?? new TaskExecution[0]));
        }

        [SoapDocumentMethodAttribute("", RequestElementName = "getMyTasks", ResponseElementName = "getMyTasksResponse",
            RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public TaskExecution[] GetMyTasks()
        {
            return ((TaskExecution[])(this.Invoke("GetMyTasks", new object[0])[0] ?? new TaskExecution[0]));
        }

        [SoapDocumentMethodAttribute("", RequestElementName = "getWorkgroupTasks", ResponseElementName = "getWorkgroupTasksResponse",
           RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public TaskExecution[] GetWorkgroupTasks(string workgroup)
        {
            // The workgroup string is forwarded as given, null included; this method does no
            // validation.
            return ((TaskExecution[])(this.Invoke("GetWorkgroupTasks", new object[] { workgroup })[0] ?? new TaskExecution[0]));
        }

        /// <summary>
        /// Because of [XmlElement], the array is written as repeated sibling elements with no
        /// wrapper. For ids {3, 7}, the getTasks element holds two ids children, one with 3 and one
        /// with 7.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName = "getTasks", ResponseElementName = "getTasksResponse",
            RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public TaskExecution[] GetTasks([XmlElement] int[] ids)
        {
            // A null or empty ids array is passed on unchanged. Whatever the service answers, a
            // null result still reaches the caller as an empty array.
            return ((TaskExecution[])(this.Invoke("GetTasks", new object[] { ids })[0] ?? new TaskExecution[0]));
        }

        [SoapDocumentMethodAttribute("", RequestElementName = "updateTasks", ResponseElementName = "updateTasksResponse",
           RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public TaskExecution[] UpdateTasks([XmlElement] TaskExecution[] taskExecutions)
        {
            // The passed executions are not modified here; the service's view of them is only
            // available through the returned array.
            return ((TaskExecution[])(this.Invoke("UpdateTasks", new object[] { taskExecutions })[0] ?? new TaskExecution[0]));

        }

        [SoapDocumentMethodAttribute("", RequestElementName = "getUserTasks", ResponseElementName = "getUserTasksResponse",
           RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public TaskExecution[] GetUserTasks(string username)
        {
            // Unlike GetMyTasks, the user is named explicitly and sent as the single argument.
            return ((TaskExecution[])(this.Invoke("GetUserTasks", new object[] { username })[0] ?? new TaskExecution[0]));
        }

        [SoapDocumentMethodAttribute("", RequestElementName = "getExecutionTasks", ResponseElementName = "getExecutionTasksResponse",
           RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public TaskExecution[] GetExecutionTasks(Execution execution)
        {
            // A whole Execution object is serialized as the argument, instead of an id or string
            // key as in the neighbouring lookups.
            return ((TaskExecution[])(this.Invoke("GetExecutionTasks", new object[] { execution })[0] ?? new TaskExecution[0]));
        }

        [SoapDocumentMethodAttribute("", RequestElementName = "getWorkflowTasks", ResponseElementName = "getWorkflowTasksResponse",
           RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public TaskExecution[] GetWorkflowTasks(string workflowUri)
        {
            // The workflow URI string is forwarded unchanged, with no format check.
            return ((TaskExecution[])(this.Invoke("GetWorkflowTasks", new object[] { workflowUri })[0] ?? new TaskExecution[0]));
        }

        [SoapDocumentMethodAttribute("", RequestElementName = "getAllActions",
          ResponseElementName = "getAllActionsResponse", RequestNamespace = "http://www.lorvidex.com",
          ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public Action[] GetAllActions()
        {
            // The cast is applied after the null fallback, so a non-null element 0 of another type
            // throws InvalidCastException instead of being replaced with an empty array.
            return ((Action[])(this.Invoke("GetAllActions", new object[0])[0] ?? new Action[0]));
        }

        [SoapDocumentMethodAttribute("", RequestElementName = "getAllActionCategories",
          ResponseElementName = "getAllActionCategoriesResponse", RequestNamespace = "http://www.lorvidex.com",
          ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public string[] GetAllActionCategories()
        {
            // Categories come back as plain strings; an absent result yields a zero-length string
            // array, never null.
            return ((string[])(this.Invoke("GetAllActionCategories", new object[0])[0] ?? new string[0]));
        }

        [SoapDocumentMethodAttribute("", RequestElementName = "getAllActionsForCategory",
          ResponseElementName = "getAllActionsForCategoryResponse", RequestNamespace = "http://www.lorvidex.com",
          ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public Action[] GetAllActionsForCategory(string category)
        {
            // The category string selected from GetAllActionCategories, or any other string, is
            // forwarded as is.
            return ((Action[])(this.Invoke("GetAllActionsForCategory", new object[] { category })[0] ?? new Action[0]));
        }

        [SoapDocumentMethodAttribute("", RequestElementName = "getActions", ResponseElementName = "getActionsResponse",
          RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public Action[] GetActions([XmlElement] int[] ids)
        {
            // Ids are sent as repeated ids elements, as in GetTasks.
            return ((Action[])(this.Invoke("GetActions", new object[] { ids })[0] ?? new Action[0]));
        }

        [SoapDocumentMethodAttribute("", RequestElementName = "getAllActivations", ResponseElementName = "getAllActivationsResponse",
           RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public Activation[] GetAllActivations()
        {
            // Same no-argument pattern as GetAllActions, producing Activation objects.
            return ((Activation[])(this.Invoke("GetAllActivations", new object[0])[0] ?? new Activation[0]));
        }

        [SoapDocumentMethodAttribute("", RequestElementName = "getActivations", ResponseElementName = "getActivationsResponse",
           RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public Activation[] GetActivations([XmlElement] int[] ids)
        {
            // The ids array goes as the only argument, written as repeated elements.
            return ((Activation[])(this.Invoke("GetActivations", new object[] { ids })[0] ?? new Activation[0]));
        }

        [SoapDocumentMethodAttribute("", RequestElementName = "getAllActivationCategories", ResponseElementName = "getAllActivationCategoriesResponse",
           RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public string[] GetAllActivationCategories()
        {
            // Returns activation categories as strings, with an empty array instead of null.
            return ((string[])(this.Invoke("GetAllActivationCategories", new object[0])[0] ?? new string[0]));
        }

        [SoapDocumentMethodAttribute("", RequestElementName = "getAllActivationsForCategory", ResponseElementName = "getAllActivationsForCategoryResponse",
           RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public Activation[] GetAllActivationsForCategory(string category)
        {
            // The category string is passed through unchanged.
            return ((Activation[])(this.Invoke("GetAllActivationsForCategory", new object[] { category })[0] ?? new Activation[0]));
        }

        [SoapDocumentMethodAttribute("", RequestElementName = "getAllDeployments", ResponseElementName = "getAllDeploymentsResponse",
           RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public Deployment[] GetAllDeployments()
        {
            // No arguments are sent; a null answer becomes an empty Deployment array.
            return ((Deployment[])(this.Invoke("GetAllDeployments", new object[0])[0] ?? new Deployment[0]));
        }

        [SoapDocumentMethodAttribute("", RequestElementName = "getDeployments", ResponseElementName = "getDeploymentsResponse",
           RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public Deployment[] GetDeployments([XmlElement] int[] ids)
        {
            // Looks up deployments by id with the same repeated-element encoding.
            return ((Deployment[])(this.Invoke("GetDeployments", new object[] { ids })[0] ?? new Deployment[0]));
        }

        /// <summary>
        /// The states parameter is also marked [XmlElement], so both a single uri element and zero
        /// or more states elements appear in the request.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName = "getLastExecutionForJobUri", ResponseElementName = "getLastExecutionForJobUriResponse",
           RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public JobExecution GetLastExecutionForJobUri(string uri, [XmlElement] string[] states)
        {
            // A single object is returned with no fallback, so this method can return null and
            // callers must check for it.
            return ((JobExecution)this.Invoke("GetLastExecutionForJobUri", new object[] { uri, states })[0]);
        }

        [SoapDocumentMethodAttribute("", RequestElementName = "searchJobExecutionInfos", ResponseElementName = "searchJobExecutionInfosResponse",
           RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public JobExecutionInfo[] SearchJobExecutionInfos(JobExecutionSearchCriteria criteria, int page, int pageSize)
        {
            // The page and pageSize values are forwarded with no range check here. The array order
            // criteria, page, pageSize must match the parameter order.
            return ((JobExecutionInfo[])(this.Invoke("SearchJobExecutionInfos", new object[] { criteria, page, pageSize })[0] ?? new JobExecutionInfo[0]));
        }

        [SoapDocumentMethodAttribute("", RequestElementName = "searchJobExecutions", ResponseElementName = "searchJobExecutionsResponse",
           RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public JobExecution[] SearchJobExecutions(JobExecutionSearchCriteria criteria, bool fullDetails, int page, int pageSize)
        {
            // The fullDetails flag sits between criteria and page in the argument array, mirroring
            // the parameter list. Swapping positions would send values under the wrong elements.
            return ((JobExecution[])(this.Invoke("SearchJobExecutions", new object[] { criteria, fullDetails, page, pageSize })[0] ?? new JobExecution[0]));
        }

        /// <summary>
        /// The qualified Argument name resolves to the same type as the bare Argument in the
        /// interface, because the enclosing namespace is searched before the using directives.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName = "executeJobOnce", ResponseElementName = "executeJobOnceResponse",
           RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public JobExecution ExecuteJobOnce(string workflowUri, string jobUri, [XmlElement] ObteTo.Gdm.Workflow.API.Argument[] arguments)
        {
            // Like GetLastExecutionForJobUri, this single result has no fallback and may be null.
            return ((JobExecution)this.Invoke("ExecuteJobOnce", new object[] { workflowUri, jobUri, arguments })[0]);
        }

        [SoapDocumentMethodAttribute("", RequestElementName = "getAllJobCategories",
          ResponseElementName = "getAllJobCategoriesResponse", RequestNamespace = "http://www.lorvidex.com",
          ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public string[] GetAllJobCategories()
        {
            // Job categories come back as strings; null becomes an empty array.
            return ((string[])(this.Invoke("GetAllJobCategories", new object[0])[0] ?? new string[0]));
        }

        [SoapDocumentMethodAttribute("", RequestElementName = "deleteJobs", ResponseElementName = "deleteJobsResponse",
           RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public Job[] DeleteJobs([XmlElement] int[] ids)
        {
            // Returns a Job array from the service for the deleted ids, or an empty array if the
            // response element is null.
            return ((Job[])(this.Invoke("DeleteJobs", new object[] { ids })[0] ?? new Job[0]));
        }

        /// <summary>
        /// This operation has no return attribute, since nothing is read back.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName = "abortJobExecutions", ResponseElementName = "abortJobExecutionsResponse",
           RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void AbortJobExecutions([XmlElement] int[] ids)
        {
            // The Invoke result is discarded, so the caller learns of a failure only through an
            // exception thrown by Invoke.
            this.Invoke("AbortJobExecutions", new object[] { ids });
        }

        [SoapDocumentMethodAttribute("", RequestElementName = "executeJobs", ResponseElementName = "executeJobsResponse",
           RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public JobExecution[] ExecuteJobs([XmlElement] int[] ids)
        {
            // Starts jobs selected by numeric id and returns one array of executions, empty if the
            // service sends none.
            return ((JobExecution[])(this.Invoke("ExecuteJobs", new object[] { ids })[0] ?? new JobExecution[0]));
        }

        [SoapDocumentMethodAttribute("", RequestElementName = "executeJobsForUris", ResponseElementName = "executeJobsForUrisResponse",
          RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public JobExecution[] ExecuteJobsForUris([XmlElement] string[] uris)
        {
            // Same as ExecuteJobs but keyed by URI strings, sent as repeated uris elements.
            return ((JobExecution[])(this.Invoke("ExecuteJobsForUris", new object[] { uris })[0] ?? new JobExecution[0]));
        }

        [SoapDocumentMethodAttribute("", RequestElementName = "executeJobsWithContext", ResponseElementName = "executeJobsWithContextResponse",
           RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public JobExecution[] ExecuteJobsWithContext([XmlElement] Job[] jobs)
        {
            // Whole Job objects are serialized here instead of ids, so any context carried on them
            // travels with the request.
            return ((JobExecution[])(this.Invoke("ExecuteJobsWithContext", new object[] { jobs })[0] ?? new JobExecution[0]));
        }

        [SoapDocumentMethodAttribute("", RequestElementName = "getJobContexts", ResponseElementName = "getJobContextsResponse",
           RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public Job[] GetJobContexts([XmlElement] int[] ids)
        {
            // Fetches Job objects by id from a different operation than GetJobs, using the same
            // array encoding.
            return ((Job[])(this.Invoke("GetJobContexts", new object[] { ids })[0] ?? new Job[0]));
        }

        [SoapDocumentMethodAttribute("", RequestElementName = "scheduleJobs", ResponseElementName = "scheduleJobsResponse",
           RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void ScheduleJobs([XmlElement] int[] ids, Job jobTemplate)
        {
            // The ids go as repeated elements and jobTemplate as one element. A single template is
            // sent for the whole batch of ids.
            this.Invoke("ScheduleJobs", new object[] { ids, jobTemplate });
        }

        [SoapDocumentMethodAttribute("", RequestElementName = "enableJobs", ResponseElementName = "enableJobsResponse",
           RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void EnableJobs([XmlElement] int[] ids, bool enable)
        {
            // One enable flag applies to every id in the batch; per-job values need separate
            // calls.
            this.Invoke("EnableJobs", new object[] { ids, enable });
        }

        [SoapDocumentMethodAttribute("", RequestElementName = "updateJobContexts", ResponseElementName = "updateJobContextsResponse",
           RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void UpdateJobContexts([XmlElement] Job[] jobs)
        {
            // A void counterpart of UpdateJobs: nothing is returned and there is no start flag.
            this.Invoke("UpdateJobContexts", new object[] { jobs });
        }

        [SoapDocumentMethodAttribute("", RequestElementName = "updateJobs", ResponseElementName = "updateJobsResponse",
           RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public Job[] UpdateJobs([XmlElement] Job[] jobs, bool start)
        {
            // The start flag is sent after the jobs array. The returned Job array is the only way
            // to see the service's result of the update.
            return ((Job[])(this.Invoke("UpdateJobs", new object[] { jobs, start })[0] ?? new Job[0]));
        }

        [SoapDocumentMethodAttribute("", RequestElementName = "getJobs", ResponseElementName = "getJobsResponse",
           RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public Job[] GetJobs([XmlElement] int[] ids)
        {
            // Lookup by id; an absent result yields an empty Job array.
            return ((Job[])(this.Invoke("GetJobs", new object[] { ids })[0] ?? new Job[0]));
        }

        [SoapDocumentMethodAttribute("", RequestElementName = "getAllJobInfos", ResponseElementName = "getAllJobInfosResponse",
            RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public JobInfo[] GetAllJobInfos()
        {
            // Returns JobInfo objects rather than full Job objects, with an empty array as the
            // fallback.
            return ((JobInfo[])(this.Invoke("GetAllJobInfos", new object[0])[0] ?? new JobInfo[0]));
        }

        [SoapDocumentMethodAttribute("", RequestElementName = "getAllJobs", ResponseElementName = "getAllJobsResponse",
           RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public Job[] GetAllJobs()
        {
            // Full Job list with no arguments and the usual empty-array fallback.
            return ((Job[])(this.Invoke("GetAllJobs", new object[0])[0] ?? new Job[0]));
        }

        [SoapDocumentMethodAttribute("", RequestElementName = "searchJobs", ResponseElementName = "searchJobsResponse",
           RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public Job[] SearchJobs(JobSearchCriteria criteria, int page, int pageSize)
        {
            // Like SearchJobExecutionInfos, page and pageSize are forwarded as given, after the
            // criteria.
            return ((Job[])(this.Invoke("SearchJobs", new object[] { criteria, page, pageSize })[0] ?? new Job[0]));
        }

        [SoapDocumentMethodAttribute("", RequestElementName = "getAllJobsForCategory",
          ResponseElementName = "getAllJobsForCategoryResponse", RequestNamespace = "http://www.lorvidex.com",
          ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public Job[] GetAllJobsForCategory(string category)
        {
            // The category string is forwarded unchanged.
            return ((Job[])(this.Invoke("GetAllJobsForCategory", new object[] { category })[0] ?? new Job[0]));
        }

        [SoapDocumentMethodAttribute("", RequestElementName = "getWorkflowVersions", ResponseElementName = "getWorkflowVersionsResponse",
           RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public WorkflowInfo[] GetWorkflowVersions(int id)
        {
            // Takes a single int rather than an array, so the request holds exactly one id
            // element.
            return ((WorkflowInfo[])(this.Invoke("GetWorkflowVersions", new object[] { id })[0] ?? new WorkflowInfo[0]));
        }

        [SoapDocumentMethodAttribute("", RequestElementName = "getAllWorkflowInfos", ResponseElementName = "getAllWorkflowInfosResponse",
           RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public WorkflowInfo[] GetAllWorkflowInfos()
        {
            // WorkflowInfo objects are returned, with an empty array instead of null.
            return ((WorkflowInfo[])(this.Invoke("GetAllWorkflowInfos", new object[0])[0] ?? new WorkflowInfo[0]));
        }

        [SoapDocumentMethodAttribute("", RequestElementName = "getAllWorkflows", ResponseElementName = "getAllWorkflowsResponse",
           RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public Workflow[] GetAllWorkflows()
        {
            // No arguments; a null response element becomes an empty Workflow array.
            return ((Workflow[])(this.Invoke("GetAllWorkflows", new object[0])[0] ?? new Workflow[0]));

        }

        [SoapDocumentMethodAttribute("", RequestElementName = "getAllWorkflowsForCategory",
          ResponseElementName = "getAllWorkflowsForCategoryResponse", RequestNamespace = "http://www.lorvidex.com",
          ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public Workflow[] GetAllWorkflowsForCategory(string category)
        {
            // Filters by category string, forwarded as is.
            return ((Workflow[])(this.Invoke("GetAllWorkflowsForCategory", new object[] { category })[0] ?? new Workflow[0]));
        }

        [SoapDocumentMethodAttribute("", RequestElementName = "getWorkflows", ResponseElementName = "getWorkflowsResponse",
           RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public Workflow[] GetWorkflows([XmlElement] int[] ids)
        {

            // Ids are encoded as repeated elements, as in the other id lookups.
            return ((Workflow[])(this.Invoke("GetWorkflows", new object[] { ids })[0] ?? new Workflow[0]));
        }

        /// <summary>
        /// The request element spells URIs in capitals, while the string given to Invoke is the C#
        /// name GetWorkflowsForUris. The two names are independent, and only the attribute controls
        /// the wire name.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName = "getWorkflowsForURIs", ResponseElementName = "getWorkflowsForURIsResponse",
           RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public Workflow[] GetWorkflowsForUris([XmlElement] string[] workflowUris)
        {
            // The URI array is sent as repeated workflowUris elements.
            return ((Workflow[])(this.Invoke("GetWorkflowsForUris", new object[] { workflowUris })[0] ?? new Workflow[0]));
        }

        [SoapDocumentMethodAttribute("", RequestElementName = "deleteWorkflows", ResponseElementName = "deleteWorkflowsResponse",
           RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteWorkflows([XmlElement] int[] ids)
        {
            // Void operation; a failure surfaces only as an exception from Invoke.
            this.Invoke("DeleteWorkflows", new object[] { ids });
        }

        [SoapDocumentMethodAttribute("", RequestElementName = "getAllLatestWorkflows", ResponseElementName = "getAllLatestWorkflowsResponse",
           RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public Workflow[] GetAllLatestWorkflows()
        {
            // No arguments; the usual empty-array fallback applies.
            return ((Workflow[])(this.Invoke("GetAllLatestWorkflows", new object[0])[0] ?? new Workflow[0]));
        }

        [SoapDocumentMethodAttribute("", RequestElementName = "getAllWorkflowCategories",
          ResponseElementName = "getAllWorkflowCategoriesResponse", RequestNamespace = "http://www.lorvidex.com",
          ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public string[] GetAllWorkflowCategories()
        {
            // Workflow categories come back as strings, never null.
            return ((string[])(this.Invoke("GetAllWorkflowCategories", new object[0])[0] ?? new string[0]));
        }

        [SoapDocumentMethodAttribute("", RequestElementName = "deleteWorkflowVersions",
           ResponseElementName = "deleteWorkflowVersionsResponse", RequestNamespace = "http://www.lorvidex.com",
           ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteWorkflowVersions([XmlElement] int[] ids)
        {
            // Sent to a separate operation from DeleteWorkflows, taking its own ids array and
            // returning nothing.
            this.Invoke("DeleteWorkflowVersions", new object[] { ids });
        }

        [SoapDocumentMethodAttribute("", RequestElementName = "getBestWorkflows", ResponseElementName = "getBestWorkflowsResponse",
        RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public Workflow[] GetBestWorkflows([XmlElement] string[] uris)
        {
            // URIs are sent as repeated uris elements; an absent result becomes an empty Workflow
            // array.
            return ((Workflow[])(this.Invoke("GetBestWorkflows", new object[] { uris })[0] ?? new Workflow[0]));
        }

        /// <summary>
        /// The given ServiceAPI is handed to the base constructor; this class stores nothing else.
        /// </summary>
        public WorkflowCompositeService2(ServiceAPI service) : base(service) { }
    }

    /// <summary>
    /// Implicit values run from 0 to 9, so Unknown (0) is the default and inserting a member
    /// renumbers those after it.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("B361AF47-FEA8-4A34-9D35-F288EC38AE24")]
    [System.SerializableAttribute()]
    public enum ValueCategory
    {

        Unknown,
        Password,
        Group,
        Model,
        Template,
        Transform,
        Range,
        Calendar,
        DataFile,
        CronRule,
    }

    /// <summary>
    /// Custom is 0 and therefore the default, and Expression is 12. Adding or moving members shifts
    /// the numeric values of all later ones.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("92E12425-92D7-4881-80E6-9315BAD137EA")]
    [System.SerializableAttribute()]
    public enum ValueKind
    {

        Custom,
        String,
        Int,
        Byte,
        Long,
        Short,
        Float,
        Double,
        Boolean,
        Date,
        List,
        Map,
        Expression,
    }

    /// <summary>
    /// Internal, so visible only within this assembly. It declares the proxy's operations without
    /// serialization attributes, so a member added here must be implemented by
    /// WorkflowCompositeService2 and needs its attributes there to be mapped onto the wire.
    /// </summary>
    internal interface IWorkflowCompositeService : ObteTo.Gdm.API.ICompositeService
    {
        /// <summary>
        /// In the proxy, every array-returning member below yields an empty array rather than null.
        /// </summary>
        TaskExecution[] GetAllTasks();
        TaskExecution[] GetMyWorkgroupTasks();
        TaskExecution[] GetMyTasks();
        TaskExecution[] GetWorkgroupTasks(string workgroup);
        TaskExecution[] GetTasks(int[] ids);
        TaskExecution[] UpdateTasks(TaskExecution[] taskExecutions);
        TaskExecution[] GetUserTasks(string username);
        TaskExecution[] GetExecutionTasks(Execution execution);
        TaskExecution[] GetWorkflowTasks(string workflowUri);

        Action[] GetAllActions();
        string[] GetAllActionCategories();
        Action[] GetAllActionsForCategory(string category);
        Action[] GetActions(int[] ids);

        Activation[] GetAllActivations();
        Activation[] GetActivations(int[] ids);
        string[] GetAllActivationCategories();
        Activation[] GetAllActivationsForCategory(string category);

        Deployment[] GetAllDeployments();
        Deployment[] GetDeployments(int[] ids);

        /// <summary>
        /// ExecuteJobOnce and GetLastExecutionForJobUri are the only members here returning a
        /// single object, and the proxy gives them no null fallback.
        /// </summary>
        JobExecutionInfo[] SearchJobExecutionInfos(JobExecutionSearchCriteria criteria, int page, int pageSize);
        JobExecution[] SearchJobExecutions(JobExecutionSearchCriteria criteria, bool fullDetails, int page, int pageSize);
        JobExecution ExecuteJobOnce(string workflowUri, string jobUri, Argument[] arguments);
        JobExecution GetLastExecutionForJobUri(string uri, string[] states);
        string[] GetAllJobCategories();
        Job[] DeleteJobs(int[] ids);
        void AbortJobExecutions(int[] ids);
        JobExecution[] ExecuteJobs(int[] ids);
        JobExecution[] ExecuteJobsForUris(string[] uris);
        JobExecution[] ExecuteJobsWithContext(Job[] jobs);
        Job[] GetJobContexts(int[] ids);
        void ScheduleJobs(int[] ids, Job jobTemplate);
        void EnableJobs(int[] ids, bool enable);
        void UpdateJobContexts(Job[] jobs);
        Job[] UpdateJobs(Job[] jobs, bool start);
        Job[] GetJobs(int[] ids);
        JobInfo[] GetAllJobInfos();
        Job[] GetAllJobs();
        Job[] SearchJobs(JobSearchCriteria criteria, int page, int pageSize);
        Job[] GetAllJobsForCategory(string category);

        WorkflowInfo[] GetAllWorkflowInfos();
        Workflow[] GetAllWorkflows();
        Workflow[] GetAllWorkflowsForCategory(string category);
        Workflow[] GetWorkflows(int[] ids);
        Workflow[] GetWorkflowsForUris(string[] workflowUris);
        void DeleteWorkflows(int[] ids);
        Workflow[] GetAllLatestWorkflows();
        string[] GetAllWorkflowCategories();
        void DeleteWorkflowVersions(int[] ids);

        /// <summary>
        /// A single int id, unlike the id-array members above.
        /// </summary>
        WorkflowInfo[] GetWorkflowVersions(int id);
        Workflow[] GetBestWorkflows(string[] uris);
    }
}
