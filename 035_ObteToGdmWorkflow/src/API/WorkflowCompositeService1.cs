/*
 * Exposes workflow operations as typed C# methods: tasks, actions, activations, deployments, jobs,
 * job executions and workflows. Each method packs its parameters into an object array and hands
 * that array, with an operation name, to the inherited Invoke. The SoapDocumentMethodAttribute on
 * each method sets camelCase request and response element names and one namespace, while the
 * string given to Invoke is the PascalCase method name. Array-returning methods cast the first
 * slot of Invoke's result and turn a null into an empty array of the same type. The single-object
 * and void methods skip that step, and the class keeps no state beyond what its constructor
 * forwards to the base class.
 */
namespace ObteTo.Gdm.Workflow.API
{
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Being internal, the type can't be named outside its assembly; its public methods are the
    /// members that satisfy IWorkflowCompositeService and ICompositeService. All of its behaviour
    /// beyond argument packing and result casting lives in the inherited ServiceAPI.
    /// </summary>
    internal class WorkflowCompositeService1 : ObteTo.Gdm.API.ServiceAPI, IWorkflowCompositeService, ObteTo.Gdm.API.ICompositeService {
        
        /// <summary>
        /// The empty first argument of SoapDocumentMethodAttribute is the SOAP action, so these
        /// requests carry an empty action. Only the body element name getAllTasks in the given
        /// namespace distinguishes the operation, and the response is read from
        /// getAllTasksResponse.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getAllTasks", ResponseElementName="getAllTasksResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public TaskExecution[] GetAllTasks() {
            // A parameterless operation still passes an argument array, here with zero elements
            // rather than null, and the response value is taken from the first slot of the
            // returned array.
            object[] results = this.Invoke("GetAllTasks", new object[0]);
            // The cast applies before the ?? operator, so a null first slot yields a fresh empty
            // TaskExecution array, while a value of another type throws InvalidCastException
            // instead of falling back. A null or empty results array would throw before the cast.
            // Every array-returning method below repeats this pattern.
            return ((TaskExecution[])(results[0]) ?? new TaskExecution[0]);
        }
        
        /// <summary>
        /// The method takes no parameters, so nothing here identifies a user or workgroup. The
        /// result depends only on what Invoke sends and what the response contains.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getMyWorkgroupTasks", ResponseElementName="getMyWorkgroupTasksResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public TaskExecution[] GetMyWorkgroupTasks() {
            // The name passed to Invoke matches the C# method name exactly, so renaming the method
            // without updating this string would pair the call with a different name.
            object[] results = this.Invoke("GetMyWorkgroupTasks", new object[0]);
            return ((TaskExecution[])(results[0]) ?? new TaskExecution[0]);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getMyTasks", ResponseElementName="getMyTasksResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public TaskExecution[] GetMyTasks() {
            object[] results = this.Invoke("GetMyTasks", new object[0]);
            return ((TaskExecution[])(results[0]) ?? new TaskExecution[0]);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getWorkgroupTasks", ResponseElementName="getWorkgroupTasksResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public TaskExecution[] GetWorkgroupTasks(string workgroup) {
            object[] results = this.Invoke("GetWorkgroupTasks", new object[] {
                        workgroup});
            return ((TaskExecution[])(results[0]) ?? new TaskExecution[0]);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getTasks", ResponseElementName="getTasksResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public TaskExecution[] GetTasks([System.Xml.Serialization.XmlArrayItemAttribute("JavaLangint")] int[] ids) {
            // Worked example: GetTasks(new[] { 3, 7 }) becomes Invoke("GetTasks", new object[] {
            // ids }). That is a one-element object array whose single item is the whole int array,
            // so the two ids travel together as one array parameter, not as two arguments.
            object[] results = this.Invoke("GetTasks", new object[] {
                        ids});
            return ((TaskExecution[])(results[0]) ?? new TaskExecution[0]);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="updateTasks", ResponseElementName="updateTasksResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public TaskExecution[] UpdateTasks(TaskExecution[] taskExecutions) {
            object[] results = this.Invoke("UpdateTasks", new object[] {
                        taskExecutions});
            return ((TaskExecution[])(results[0]) ?? new TaskExecution[0]);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getUserTasks", ResponseElementName="getUserTasksResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public TaskExecution[] GetUserTasks(string username) {
            object[] results = this.Invoke("GetUserTasks", new object[] {
                        username});
            return ((TaskExecution[])(results[0]) ?? new TaskExecution[0]);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getExecutionTasks", ResponseElementName="getExecutionTasksResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public TaskExecution[] GetExecutionTasks(Execution execution) {
            object[] results = this.Invoke("GetExecutionTasks", new object[] {
                        execution});
            return ((TaskExecution[])(results[0]) ?? new TaskExecution[0]);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getWorkflowTasks", ResponseElementName="getWorkflowTasksResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public TaskExecution[] GetWorkflowTasks(string workflowUri) {
            object[] results = this.Invoke("GetWorkflowTasks", new object[] {
                        workflowUri});
            return ((TaskExecution[])(results[0]) ?? new TaskExecution[0]);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getAllActions", ResponseElementName="getAllActionsResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public Action[] GetAllActions() {
            object[] results = this.Invoke("GetAllActions", new object[0]);
            return ((Action[])(results[0]) ?? new Action[0]);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getAllActionCategories", ResponseElementName="getAllActionCategoriesResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("JavaLangstring")]
        public string[] GetAllActionCategories() {
            object[] results = this.Invoke("GetAllActionCategories", new object[0]);
            // When the response holds no categories, the caller gets string[0], never null.
            return ((string[])(results[0]) ?? new string[0]);
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getAllActionsForCategory", ResponseElementName="getAllActionsForCategoryResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public Action[] GetAllActionsForCategory(string category) {
            object[] results = this.Invoke("GetAllActionsForCategory", new object[] {
                        category});
            return ((Action[])(results[0]) ?? new Action[0]);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getActions", ResponseElementName="getActionsResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public Action[] GetActions([System.Xml.Serialization.XmlArrayItemAttribute("JavaLangint")] int[] ids) {
            object[] results = this.Invoke("GetActions", new object[] {
                        ids});
            return ((Action[])(results[0]) ?? new Action[0]);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getAllActivations", ResponseElementName="getAllActivationsResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public Activation[] GetAllActivations() {
            object[] results = this.Invoke("GetAllActivations", new object[0]);
            return ((Activation[])(results[0]) ?? new Activation[0]);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getActivations", ResponseElementName="getActivationsResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public Activation[] GetActivations([System.Xml.Serialization.XmlArrayItemAttribute("JavaLangint")] int[] ids) {
            object[] results = this.Invoke("GetActivations", new object[] {
                        ids});
            return ((Activation[])(results[0]) ?? new Activation[0]);
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getAllActivationCategories", ResponseElementName="getAllActivationCategoriesResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("JavaLangstring")]
        public string[] GetAllActivationCategories() {
            object[] results = this.Invoke("GetAllActivationCategories", new object[0]);
            return ((string[])(results[0]) ?? new string[0]);
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getAllActivationsForCategory", ResponseElementName="getAllActivationsForCategoryResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public Activation[] GetAllActivationsForCategory(string category) {
            object[] results = this.Invoke("GetAllActivationsForCategory", new object[] {
                        category});
            return ((Activation[])(results[0]) ?? new Activation[0]);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getAllDeployments", ResponseElementName="getAllDeploymentsResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public Deployment[] GetAllDeployments() {
            object[] results = this.Invoke("GetAllDeployments", new object[0]);
            return ((Deployment[])(results[0]) ?? new Deployment[0]);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getDeployments", ResponseElementName="getDeploymentsResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public Deployment[] GetDeployments([System.Xml.Serialization.XmlArrayItemAttribute("JavaLangint")] int[] ids) {
            object[] results = this.Invoke("GetDeployments", new object[] {
                        ids});
            return ((Deployment[])(results[0]) ?? new Deployment[0]);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getLastExecutionForJobUri", ResponseElementName="getLastExecutionForJobUriResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public JobExecution GetLastExecutionForJobUri(string uri, [System.Xml.Serialization.XmlArrayItemAttribute("JavaLangstring")] string[] states) {
            object[] results = this.Invoke("GetLastExecutionForJobUri", new object[] {
                        uri,
                        states});
            // There is no ?? here, so a null response reaches the caller as null, and callers must
            // check before using the JobExecution.
            return ((JobExecution)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="searchJobExecutionInfos", ResponseElementName="searchJobExecutionInfosResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public JobExecutionInfo[] SearchJobExecutionInfos(JobExecutionSearchCriteria criteria, int page, int pageSize) {
            object[] results = this.Invoke("SearchJobExecutionInfos", new object[] {
                        criteria,
                        page,
                        pageSize});
            return ((JobExecutionInfo[])(results[0]) ?? new JobExecutionInfo[0]);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="searchJobExecutions", ResponseElementName="searchJobExecutionsResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public JobExecution[] SearchJobExecutions(JobExecutionSearchCriteria criteria, bool fullDetails, int page, int pageSize) {
            object[] results = this.Invoke("SearchJobExecutions", new object[] {
                        criteria,
                        fullDetails,
                        page,
                        pageSize});
            return ((JobExecution[])(results[0]) ?? new JobExecution[0]);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="executeJobOnce", ResponseElementName="executeJobOnceResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public JobExecution ExecuteJobOnce(string workflowUri, string jobUri, Argument[] arguments) {
            object[] results = this.Invoke("ExecuteJobOnce", new object[] {
                        workflowUri,
                        jobUri,
                        arguments});
            // As with GetLastExecutionForJobUri, the single JobExecution is returned without a
            // fallback, so null is a possible result.
            return ((JobExecution)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getAllJobCategories", ResponseElementName="getAllJobCategoriesResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("JavaLangstring")]
        public string[] GetAllJobCategories() {
            object[] results = this.Invoke("GetAllJobCategories", new object[0]);
            return ((string[])(results[0]) ?? new string[0]);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="deleteJobs", ResponseElementName="deleteJobsResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public Job[] DeleteJobs([System.Xml.Serialization.XmlArrayItemAttribute("JavaLanglong")] int[] ids) {
            object[] results = this.Invoke("DeleteJobs", new object[] {
                        ids});
            return ((Job[])(results[0]) ?? new Job[0]);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="abortJobExecutions", ResponseElementName="abortJobExecutionsResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        public void AbortJobExecutions([System.Xml.Serialization.XmlArrayItemAttribute("JavaLanglong")] int[] ids) {
            this.Invoke("AbortJobExecutions", new object[] {
                        ids});
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="executeJobs", ResponseElementName="executeJobsResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public JobExecution[] ExecuteJobs([System.Xml.Serialization.XmlArrayItemAttribute("JavaLanglong")] int[] ids) {
            object[] results = this.Invoke("ExecuteJobs", new object[] {
                        ids});
            return ((JobExecution[])(results[0]) ?? new JobExecution[0]);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="executeJobsForUris", ResponseElementName="executeJobsForUrisResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public JobExecution[] ExecuteJobsForUris([System.Xml.Serialization.XmlArrayItemAttribute("JavaLangstring")] string[] uris) {
            object[] results = this.Invoke("ExecuteJobsForUris", new object[] {
                        uris});
            return ((JobExecution[])(results[0]) ?? new JobExecution[0]);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="executeJobsWithContext", ResponseElementName="executeJobsWithContextResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public JobExecution[] ExecuteJobsWithContext(Job[] jobs) {
            object[] results = this.Invoke("ExecuteJobsWithContext", new object[] {
                        jobs});
            return ((JobExecution[])(results[0]) ?? new JobExecution[0]);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getJobContexts", ResponseElementName="getJobContextsResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public Job[] GetJobContexts([System.Xml.Serialization.XmlArrayItemAttribute("JavaLanglong")] int[] ids) {
            object[] results = this.Invoke("GetJobContexts", new object[] {
                        ids});
            return ((Job[])(results[0]) ?? new Job[0]);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="scheduleJobs", ResponseElementName="scheduleJobsResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        public void ScheduleJobs([System.Xml.Serialization.XmlArrayItemAttribute("JavaLanglong")] int[] ids, Job jobTemplate) {
            this.Invoke("ScheduleJobs", new object[] {
                        ids,
                        jobTemplate});
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="enableJobs", ResponseElementName="enableJobsResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        public void EnableJobs([System.Xml.Serialization.XmlArrayItemAttribute("JavaLanglong")] int[] ids, bool enable) {
            this.Invoke("EnableJobs", new object[] {
                        ids,
                        enable});
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="updateJobContexts", ResponseElementName="updateJobContextsResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        public void UpdateJobContexts(Job[] jobs) {
            this.Invoke("UpdateJobContexts", new object[] {
                        jobs});
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="updateJobs", ResponseElementName="updateJobsResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public Job[] UpdateJobs(Job[] jobs, bool start) {
            object[] results = this.Invoke("UpdateJobs", new object[] {
                        jobs,
                        start});
            return ((Job[])(results[0]) ?? new Job[0]);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getJobs", ResponseElementName="getJobsResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public Job[] GetJobs([System.Xml.Serialization.XmlArrayItemAttribute("JavaLanglong")] int[] ids) {
            object[] results = this.Invoke("GetJobs", new object[] {
                        ids});
            return ((Job[])(results[0]) ?? new Job[0]);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getAllJobInfos", ResponseElementName="getAllJobInfosResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public JobInfo[] GetAllJobInfos() {
            object[] results = this.Invoke("GetAllJobInfos", new object[0]);
            return ((JobInfo[])(results[0]) ?? new JobInfo[0]);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getAllJobs", ResponseElementName="getAllJobsResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public Job[] GetAllJobs() {
            object[] results = this.Invoke("GetAllJobs", new object[0]);
            return ((Job[])(results[0]) ?? new Job[0]);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="searchJobs", ResponseElementName="searchJobsResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public Job[] SearchJobs(JobSearchCriteria criteria, int page, int pageSize) {
            object[] results = this.Invoke("SearchJobs", new object[] {
                        criteria,
                        page,
                        pageSize});
            return ((Job[])(results[0]) ?? new Job[0]);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getAllJobsForCategory", ResponseElementName="getAllJobsForCategoryResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public Job[] GetAllJobsForCategory(string category) {
            object[] results = this.Invoke("GetAllJobsForCategory", new object[] {
                        category});
            return ((Job[])(results[0]) ?? new Job[0]);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getAllWorkflowInfos", ResponseElementName="getAllWorkflowInfosResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public WorkflowInfo[] GetAllWorkflowInfos() {
            object[] results = this.Invoke("GetAllWorkflowInfos", new object[0]);
            return ((WorkflowInfo[])(results[0]) ?? new WorkflowInfo[0]);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getWorkflowVersions", ResponseElementName="getWorkflowVersionsResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public WorkflowInfo[] GetWorkflowVersions(int id) {
            object[] results = this.Invoke("GetWorkflowVersions", new object[] {
                        id});
            return ((WorkflowInfo[])(results[0]) ?? new WorkflowInfo[0]);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getAllWorkflows", ResponseElementName="getAllWorkflowsResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public Workflow[] GetAllWorkflows() {
            object[] results = this.Invoke("GetAllWorkflows", new object[0]);
            return ((Workflow[])(results[0]) ?? new Workflow[0]);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getAllWorkflowsForCategory", ResponseElementName="getAllWorkflowsForCategoryResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public Workflow[] GetAllWorkflowsForCategory(string category) {
            object[] results = this.Invoke("GetAllWorkflowsForCategory", new object[] {
                        category});
            return ((Workflow[])(results[0]) ?? new Workflow[0]);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getWorkflows", ResponseElementName="getWorkflowsResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public Workflow[] GetWorkflows([System.Xml.Serialization.XmlArrayItemAttribute("JavaLanglong")] int[] ids) {
            object[] results = this.Invoke("GetWorkflows", new object[] {
                        ids});
            return ((Workflow[])(results[0]) ?? new Workflow[0]);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getWorkflowsForURIs", ResponseElementName="getWorkflowsForURIsResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public Workflow[] GetWorkflowsForUris([System.Xml.Serialization.XmlArrayItemAttribute("JavaLangstring")] string[] workflowUris) {
            object[] results = this.Invoke("GetWorkflowsForUris", new object[] {
                        workflowUris});
            return ((Workflow[])(results[0]) ?? new Workflow[0]);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getBestWorkflows", ResponseElementName="getBestWorkflowsResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public Workflow[] GetBestWorkflows([System.Xml.Serialization.XmlArrayItemAttribute("JavaLangstring")] string[] uris) {
            object[] results = this.Invoke("GetBestWorkflows", new object[] {
                        uris});
            return ((Workflow[])(results[0]) ?? new Workflow[0]);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="deleteWorkflows", ResponseElementName="deleteWorkflowsResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        public void DeleteWorkflows([System.Xml.Serialization.XmlArrayItemAttribute("JavaLanglong")] int[] ids) {
            this.Invoke("DeleteWorkflows", new object[] {
                        ids});
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="deleteWorkflowVersions", ResponseElementName="deleteWorkflowVersionsResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        public void DeleteWorkflowVersions([System.Xml.Serialization.XmlArrayItemAttribute("JavaLanglong")] int[] ids) {
            this.Invoke("DeleteWorkflowVersions", new object[] {
                        ids});
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getAllLatestWorkflows", ResponseElementName="getAllLatestWorkflowsResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public Workflow[] GetAllLatestWorkflows() {
            object[] results = this.Invoke("GetAllLatestWorkflows", new object[0]);
            return ((Workflow[])(results[0]) ?? new Workflow[0]);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getAllWorkflowCategories", ResponseElementName="getAllWorkflowCategoriesResponse", RequestNamespace="http://www.vendor.example", ResponseNamespace="http://www.vendor.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("JavaLangstring")]
        public string[] GetAllWorkflowCategories() {
            object[] results = this.Invoke("GetAllWorkflowCategories", new object[0]);
            return ((string[])(results[0]) ?? new string[0]);
        }
        /// <summary>
        /// The constructor only forwards the given ServiceAPI to the base constructor and
        /// initialises nothing else. Every Invoke call above depends on whatever the base class
        /// sets up from that argument.
        /// </summary>
        public WorkflowCompositeService1(ObteTo.Gdm.API.ServiceAPI service) : 
                base(service) {
        }
    }
}
