/*
 * Gives the model, property, link, matrix, matrix-date, matrix-version and tenor-version
 * operations of ModelActionsService task-returning forms. Each Async method captures its arguments
 * in a lambda and hands a call to the synchronous method of the same name, without the Async
 * suffix, to Task.Run. The blocking work then runs on a thread-pool thread, and the caller gets a
 * task at once. These wrappers keep no state and impose no order between calls, so tasks started
 * back to back run concurrently against the same instance. Results and exceptions come back only
 * through the returned task.
 */
namespace ObteTo.Gdm.API
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using System.Collections.Concurrent;
    using System.Threading.Tasks;
    using Microsoft.Web.Services3;
    using Microsoft.Web.Services3.Addressing;
    using Microsoft.Web.Services3.Messaging;
    
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class ModelActionsService : ServiceAPI, IModelCompositeService, ICompositeService
    {
        protected const string CONTEXT_PATH = "gdm-ws/ModelActionsService";
        private ServiceAPI _CompositeAPI;
        
        /// <summary>
        /// EditorBrowsableState.Advanced hides this member from IntelliSense unless the editor is
        /// set to show advanced members. It changes nothing at run time, and every wrapper below
        /// carries the same attribute.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ModelPropertyTable[]> UpdateModelPropertyTablesAsync(int[] ids, ModelPropertyTable[] tables)
        {
            // Task.Run queues the work right away and returns a task that is already scheduled. It
            // does not make the underlying call non-blocking, so one pool thread stays occupied
            // for the whole run of UpdateModelPropertyTables. The ids and tables arrays are
            // captured by reference, so contents the caller changes before the pool thread reads
            // them are what the synchronous method sees.
            return Task.Run(() => UpdateModelPropertyTables(ids, tables));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ModelPropertyValue[]> UpdateModelPropertiesForUriAsync(string uri, ModelPropertyValue[] values)
        {
            // Arguments such as a null uri are not checked here. Whatever
            // UpdateModelPropertiesForUri throws is stored in the returned task and surfaces only
            // when the task is awaited or its Result is read, never when this method returns.
            return Task.Run(() => UpdateModelPropertiesForUri(uri, values));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ModelPropertyValue[]> UpdateModelPropertiesAsync(int id, ModelPropertyValue[] values)
        {
            return Task.Run(() => UpdateModelProperties(id, values));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ModelPropertyTable> SearchCollectionPropertiesAsync(PropertySearchCriteria criteria, int page, int pageSize)
        {
            // page and pageSize pass through unchanged, so zero, negative or out-of-range values
            // get whatever treatment SearchCollectionProperties gives them. Fetching pages 1, 2
            // and 3 in parallel means starting three of these tasks, which then run on separate
            // pool threads in no fixed order.
            return Task.Run(() => SearchCollectionProperties(criteria, page, pageSize));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task UpdateAllModelPropertiesAsync(PropertyTable data)
        {
            // UpdateAllModelProperties returns nothing, so the compiler picks the Task.Run(Action)
            // overload, and the result is a plain Task that only signals completion or failure.
            return Task.Run(() => UpdateAllModelProperties(data));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ModelPropertyTable> GetModelPropertyTableForUriAsync(string uri, string propertyName)
        {
            // The uri and id forms pair up throughout: this method and GetModelPropertyTableAsync
            // differ only in which synchronous lookup they forward to, and both pass propertyName
            // through as given.
            return Task.Run(() => GetModelPropertyTableForUri(uri, propertyName));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ModelPropertyTable> GetModelPropertyTableAsync(int id, string propertyName)
        {
            return Task.Run(() => GetModelPropertyTable(id, propertyName));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ModelPropertyTable> UpdateModelPropertyTableForUriAsync(string uri, ModelPropertyTable table)
        {
            // Concurrent wrapper calls on one instance run the synchronous methods on different
            // pool threads at the same moment, so any state those methods share on this object is
            // touched from several threads at once.
            return Task.Run(() => UpdateModelPropertyTableForUri(uri, table));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ModelPropertyTable> UpdateModelPropertyTableAsync(int id, ModelPropertyTable table)
        {
            // Starting UpdateModelPropertyTableAsync and GetModelPropertyTableAsync for the same
            // id without awaiting the first gives no guarantee that the read sees the update.
            // Await the update before reading when the order matters.
            return Task.Run(() => UpdateModelPropertyTable(id, table));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ModelLink[]> GetAllModelLinksAsync(int id)
        {
            // No CancellationToken reaches Task.Run, so the call cannot be cancelled from here. A
            // caller that gives up waiting only stops observing the task, and GetAllModelLinks
            // still runs to its end.
            return Task.Run(() => GetAllModelLinks(id));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ModelLink[]> GetLinksFromModelAsync(int id)
        {
            return Task.Run(() => GetLinksFromModel(id));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ModelLink[]> GetLinksToModelAsync(int id)
        {
            return Task.Run(() => GetLinksToModel(id));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ModelLink[]> GetModelLinksAsync(int[] ids)
        {
            // The whole ids array goes to a single GetModelLinks call inside one task, so an
            // exception fails the entire task rather than single entries. An empty array is
            // forwarded as is.
            return Task.Run(() => GetModelLinks(ids));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteModelLinksAsync(int[] ids)
        {
            // A task that is never awaited still carries out DeleteModelLinks, but its exception
            // then goes unobserved. Await it, or check IsFaulted, to learn whether the deletion
            // failed.
            return Task.Run(() => DeleteModelLinks(ids));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ModelLink[]> UpdateModelLinksAsync(ModelLink[] modelLinks)
        {
            return Task.Run(() => UpdateModelLinks(modelLinks));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ModelLink> GetModelLinkAsync(int id)
        {
            return Task.Run(() => GetModelLink(id));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteModelLinkAsync(int id)
        {
            // Calling DeleteModelLinkAsync and then UpdateModelLinkAsync for the same link without
            // awaiting between them lets the pool run the two calls in either order.
            return Task.Run(() => DeleteModelLink(id));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ModelLink> UpdateModelLinkAsync(ModelLink modelLink)
        {
            // The modelLink object is captured by reference, not copied, so edits the caller makes
            // to it after this returns may or may not be seen by UpdateModelLink, depending on
            // timing.
            return Task.Run(() => UpdateModelLink(modelLink));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<String[]> SearchModelUrisAsync(ModelSearchCriteria criteria, int page, int pageSize)
        {
            // String[] and string[] are the same type; the result array is whatever
            // SearchModelUris returns, passed through the task untouched.
            return Task.Run(() => SearchModelUris(criteria, page, pageSize));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ModelInfo[]> SearchModelsForEventsAsync(EventSearchCriteria criteria, int page, int pageSize)
        {
            return Task.Run(() => SearchModelsForEvents(criteria, page, pageSize));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<FormulaModel[]> SearchFormulaModelsAsync(ModelSearchCriteria criteria, int page, int pageSize)
        {
            return Task.Run(() => SearchFormulaModels(criteria, page, pageSize));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ModelInfo[]> SearchModelsAsync(ModelSearchCriteria criteria, int page, int pageSize)
        {
            // Like the other search wrappers, this forwards criteria, page and pageSize in one
            // call. Paging through all results means awaiting each task before deciding whether to
            // request the next page.
            return Task.Run(() => SearchModels(criteria, page, pageSize));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<string[]> ValidateUrisAsync(string[] uris, ObteTo.Gdm.Base.ValidationCriteria criteria)
        {
            // The criteria parameter is the ValidationCriteria type from the ObteTo.Gdm.Base
            // namespace, named in full. Together with uris, it is forwarded unchanged to
            // ValidateUris.
            return Task.Run(() => ValidateUris(uris, criteria));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteModelForUrisAsync(string[] uris)
        {
            return Task.Run(() => DeleteModelForUris(uris));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteModelsAsync(int[] ids)
        {
            // The batch delete runs as one DeleteModels call, so a failure part way through shows
            // up as a single faulted task with no per-id outcome.
            return Task.Run(() => DeleteModels(ids));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ModelInfo[]> GetModelInfosForUrisAsync(string[] uris)
        {
            return Task.Run(() => GetModelInfosForUris(uris));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ModelInfo[]> GetModelInfosAsync(int[] ids)
        {
            return Task.Run(() => GetModelInfos(ids));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ModelInfo[]> UpdateModelInfosAsync(ModelInfo[] models)
        {
            // The task's result is the array UpdateModelInfos returns, not the models argument
            // passed in, so callers should read updated values from the result.
            return Task.Run(() => UpdateModelInfos(models));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteModelForUriAsync(string uri)
        {
            return Task.Run(() => DeleteModelForUri(uri));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteModelAsync(int id)
        {
            // Each wrapper holds a pool thread while it blocks, and the pool adds threads
            // gradually. A burst of many DeleteModelAsync calls can therefore queue up behind one
            // another before any of them starts.
            return Task.Run(() => DeleteModel(id));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ModelInfo> GetModelInfoForUriAsync(string uri)
        {
            return Task.Run(() => GetModelInfoForUri(uri));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ModelInfo> GetModelInfoAsync(int id)
        {
            // Reading Result or calling Wait on this task rethrows a failure wrapped in
            // AggregateException, whereas await rethrows the first inner exception directly.
            return Task.Run(() => GetModelInfo(id));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<MatrixTenor> CreateMatrixTenorForUriAsync(string matrixUri, MatrixTenor tenor)
        {
            return Task.Run(() => CreateMatrixTenorForUri(matrixUri, tenor));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task SetMatrixVersionsStatusAsync(string[] uris, int status)
        {
            // status is a plain int and gets no range check here, so any value, including negative
            // ones, reaches SetMatrixVersionsStatus.
            return Task.Run(() => SetMatrixVersionsStatus(uris, status));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<MatrixVersion[]> GetMatrixVersionsForUrisAsync(string[] uris)
        {
            return Task.Run(() => GetMatrixVersionsForUris(uris));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<MatrixVersion[]> GetMatrixVersionsForUriAsync(string uri)
        {
            return Task.Run(() => GetMatrixVersionsForUri(uri));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<MatrixVersion[]> GetMatrixVersionsAsync(int[] ids)
        {
            return Task.Run(() => GetMatrixVersions(ids));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteMatrixVersionsAsync(int[] ids)
        {
            return Task.Run(() => DeleteMatrixVersions(ids));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task SetMatrixVersionStatusAsync(string uri, int status)
        {
            return Task.Run(() => SetMatrixVersionStatus(uri, status));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<MatrixVersion> GetMatrixVersionForUriAsync(string uri)
        {
            return Task.Run(() => GetMatrixVersionForUri(uri));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<MatrixVersion> GetMatrixVersionAsync(int id)
        {
            return Task.Run(() => GetMatrixVersion(id));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteMatrixVersionAsync(int id)
        {
            return Task.Run(() => DeleteMatrixVersion(id));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<MatrixVersion> UpdateMatrixVersionAsync(MatrixVersion matrixVersion)
        {
            return Task.Run(() => UpdateMatrixVersion(matrixVersion));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<MatrixVersion> CreateMatrixVersionForUriAsync(string uri, MatrixVersion matrixVersion)
        {
            // Both uri and matrixVersion are captured at call time, but only the reference to
            // matrixVersion is held. Its fields are read when CreateMatrixVersionForUri runs on
            // the pool thread.
            return Task.Run(() => CreateMatrixVersionForUri(uri, matrixVersion));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task SetMatrixDatesStatusAsync(string[] uris, int status)
        {
            // All uris share the one status value in a single SetMatrixDatesStatus call; setting
            // different statuses needs one call per value.
            return Task.Run(() => SetMatrixDatesStatus(uris, status));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<String[]> GetMatrixOnDatesAsync(String uri)
        {
            // The synchronous GetMatrixOnDates takes a String uri and returns String[], and the
            // task carries that array back unchanged.
            return Task.Run(() => GetMatrixOnDates(uri));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<MatrixDate[]> GetMatrixDatesForUrisAsync(string[] uris)
        {
            return Task.Run(() => GetMatrixDatesForUris(uris));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<MatrixDate[]> GetMatrixDatesAsync(int[] ids)
        {
            return Task.Run(() => GetMatrixDates(ids));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteMatrixDatesAsync(int[] ids)
        {
            return Task.Run(() => DeleteMatrixDates(ids));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task SetMatrixDateStatusAsync(string uri, int status)
        {
            return Task.Run(() => SetMatrixDateStatus(uri, status));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<MatrixDate> GetMatrixDateForUriAsync(string uri)
        {
            return Task.Run(() => GetMatrixDateForUri(uri));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<MatrixDate> GetMatrixDateAsync(int id)
        {
            return Task.Run(() => GetMatrixDate(id));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteMatrixDateAsync(int id)
        {
            return Task.Run(() => DeleteMatrixDate(id));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<MatrixDate> UpdateMatrixDateAsync(MatrixDate matrixDate)
        {
            return Task.Run(() => UpdateMatrixDate(matrixDate));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<MatrixDate> CreateMatrixDateForUriAsync(string uri, MatrixDate matrixDate)
        {
            return Task.Run(() => CreateMatrixDateForUri(uri, matrixDate));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Matrix[]> GetMatricesForUrisAsync(string[] uris)
        {
            // Pairs with GetMatricesAsync below, one addressing matrices by uri strings and the
            // other by int ids. Both return Matrix[] from one synchronous call.
            return Task.Run(() => GetMatricesForUris(uris));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Matrix[]> GetMatricesAsync(int[] ids)
        {
            return Task.Run(() => GetMatrices(ids));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<MatrixInfo[]> GetMatrixInfosForUrisAsync(string[] uris)
        {
            return Task.Run(() => GetMatrixInfosForUris(uris));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<MatrixInfo[]> GetMatrixInfosAsync(int[] ids)
        {
            return Task.Run(() => GetMatrixInfos(ids));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteMatricesAsync(int[] ids)
        {
            return Task.Run(() => DeleteMatrices(ids));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<string> GetMatrixProcessLogAsync(int matrixVersionId)
        {
            // The argument is named matrixVersionId and is forwarded as is to GetMatrixProcessLog.
            // The uri form that follows takes a string instead.
            return Task.Run(() => GetMatrixProcessLog(matrixVersionId));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<string> GetMatrixProcessLogForUriAsync(string uri)
        {
            return Task.Run(() => GetMatrixProcessLogForUri(uri));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Matrix> GetMatrixForUriAsync(string uri)
        {
            return Task.Run(() => GetMatrixForUri(uri));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Matrix> GetMatrixAsync(int id)
        {
            return Task.Run(() => GetMatrix(id));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<MatrixInfo> GetMatrixInfoForUriAsync(string uri)
        {
            return Task.Run(() => GetMatrixInfoForUri(uri));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<MatrixInfo> GetMatrixInfoAsync(int id)
        {
            return Task.Run(() => GetMatrixInfo(id));
        }
 
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Matrix> MoveMatrixForUriAsync(string matrixURI, string toModelURI, string name)
        {
            // matrixURI, toModelURI and name go through unchanged, including a null name. Whatever
            // MoveMatrixForUri does with such values decides the outcome.
            return Task.Run(() => MoveMatrixForUri(matrixURI, toModelURI, name));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Matrix> MoveMatrixAsync(int matrixId, int toModelId, string name)
        {
            return Task.Run(() => MoveMatrix(matrixId, toModelId, name));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Matrix> CopyMatrixForUriAsync(string matrixURI, string toModelURI, Matrix newMatrix, int copyOptions)
        {
            // copyOptions is an int forwarded without interpretation. newMatrix is shared by
            // reference with CopyMatrixForUri, so the caller should not modify it until the task
            // completes.
            return Task.Run(() => CopyMatrixForUri(matrixURI, toModelURI, newMatrix, copyOptions));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Matrix> CopyMatrixAsync(int matrixId, int toModelId, Matrix newMatrix, int copyOptions)
        {
            return Task.Run(() => CopyMatrix(matrixId, toModelId, newMatrix, copyOptions));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteMatrixAsync(int id)
        {
            // Like the other void wrappers, this returns a Task whose only content is success or
            // the exception DeleteMatrix threw.
            return Task.Run(() => DeleteMatrix(id));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Matrix> UpdateMatrixAsync(Matrix matrix)
        {
            return Task.Run(() => UpdateMatrix(matrix));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Matrix> CreateMatrixForUriAsync(string uri, Matrix matrix)
        {
            // The returned Matrix comes from CreateMatrixForUri and may differ from the matrix
            // argument, so callers should use the result rather than the object they passed.
            return Task.Run(() => CreateMatrixForUri(uri, matrix));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<TenorVersion[]> GetTenorVersionsForUriAsync(string uri)
        {
            return Task.Run(() => GetTenorVersionsForUri(uri));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<TenorVersion[]> GetTenorVersionsForUrisAsync(string[] uris)
        {
            // One call covers every uri in the array. An empty array is forwarded to
            // GetTenorVersionsForUris as is, and its result decides what the task yields.
            return Task.Run(() => GetTenorVersionsForUris(uris));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<TenorVersion[]> GetTenorVersionsAsync(int[] ids)
        {
            return Task.Run(() => GetTenorVersions(ids));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteTenorVersionsAsync(int[] ids)
        {
            return Task.Run(() => DeleteTenorVersions(ids));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<TenorVersion> GetTenorVersionForUriAsync(string uri)
        {
            return Task.Run(() => GetTenorVersionForUri(uri));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<TenorVersion> GetTenorVersionAsync(int id)
        {
            return Task.Run(() => GetTenorVersion(id));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteTenorVersionAsync(int id)
        {
            // The last wrapper follows the same pattern: DeleteTenorVersion runs on a pool thread,
            // and only awaiting the task reveals whether it succeeded.
            return Task.Run(() => DeleteTenorVersion(id));
        }
    }
}
