/*
 * Client proxy for a remote SOAP service that reads, updates and deletes data contents, contacts,
 * users, suppliers, licenses, output files, subscriptions, dataset and data packages, loads,
 * content sets and content files. Each synchronous operation takes one of two routes. Every
 * operation whose parameters or result include an array is forwarded to CompositeService, an
 * object built lazily on first use and chosen by the inherited Is5X flag. Single-item get, delete
 * and update operations call the inherited Invoke directly, with document-style SOAP attributes
 * naming their request and response elements. Each ...Async method runs its synchronous
 * counterpart on the thread pool through Task.Run.
 */
namespace ObteTo.Gdm.API {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    /// <summary>
    /// Keeps the proxy type hidden from COM clients even if the assembly as a whole is COM-visible.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class DataContentActionsService : ServiceAPI, IDataContentCompositeService, ICompositeService {

        /// <summary>
        /// Path handed to the base constructor by the ServerUri overload; the default constructor's
        /// hard-coded URL ends in the same path.
        /// </summary>
        protected const string CONTEXT_PATH = "gdm-ws/DataContentActionsService";

        /// <summary>
        /// Holds the composite object. It stays null until CompositeAPI is first read, and
        /// ResetCompositeAPI sets it back to null. HasCompositeAPI inspects it without creating
        /// anything.
        /// </summary>
        private ServiceAPI _CompositeAPI;

        /// <summary>
        /// Queues UpdateDataContent on a thread-pool thread. That call is one blocking Invoke round
        /// trip, so a pool thread stays busy until the response arrives. An exception from the call
        /// faults the returned task instead of being thrown to the caller. The Advanced state lets
        /// IDEs omit these wrappers from completion lists under some settings.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataContent> UpdateDataContentAsync(DataContent content) {
            return System.Threading.Tasks.Task.Run(() => {
                // The lambda returns a value, so Task.Run's Func overload is used and the task's
                // result type is the same as UpdateDataContent's return type.
                return this.UpdateDataContent(content);
            });
        }
        
        /// <summary>
        /// Runs the batch contact update, which goes through CompositeService rather than Invoke.
        /// The first forwarded call on an instance, on whatever thread it runs, is where the
        /// composite object gets created.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataContact[]> UpdateDataContactsAsync(DataContact[] contacts) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.UpdateDataContacts(contacts);
            });
        }
        
        /// <summary>
        /// The id is captured by the lambda and passed on unchanged. The task's result is what
        /// GetDataContact casts from the first SOAP result, including null.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataContact> GetDataContactAsync(int id) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.GetDataContact(id);
            });
        }
        
        /// <summary>
        /// Returns a plain Task because DeleteDataContact returns nothing; awaiting it only tells
        /// the caller whether the call finished or threw.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteDataContactAsync(int id) {
            return System.Threading.Tasks.Task.Run(() => {
                // No value is returned here, so Task.Run's Action overload produces a non-generic
                // Task.
                this.DeleteDataContact(id);
            });
        }
        
        /// <summary>
        /// The task's result is the DataContact that UpdateDataContact reads from the response's
        /// return element, not the argument itself.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataContact> UpdateDataContactAsync(DataContact contact) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.UpdateDataContact(contact);
            });
        }
        
        /// <summary>
        /// Forwards licenseId to GetDataLicenseUsers, which asks CompositeService for that
        /// license's User array; no paging is applied at this level.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<User[]> GetDataLicenseUsersAsync(int licenseId) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.GetDataLicenseUsers(licenseId);
            });
        }
        
        /// <summary>
        /// The userIds array is captured by reference. Changing its contents before the queued task
        /// runs changes which ids are sent.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task RemoveDataLicenseUsersAsync(int licenseId, int[] userIds) {
            return System.Threading.Tasks.Task.Run(() => {
                this.RemoveDataLicenseUsers(licenseId, userIds);
            });
        }
        
        /// <summary>
        /// Runs DeleteDataUser, which, unlike the two license-user operations above, is sent
        /// straight through Invoke.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteDataUserAsync(int id) {
            return System.Threading.Tasks.Task.Run(() => {
                this.DeleteDataUser(id);
            });
        }
        
        /// <summary>
        /// Whole-list fetch with no arguments; it takes the composite route, which creates the
        /// composite object on first use.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataSupplier[]> GetAllDataSuppliersAsync() {
            return System.Threading.Tasks.Task.Run(() => {
                return this.GetAllDataSuppliers();
            });
        }
        
        /// <summary>
        /// Same route as GetAllDataSuppliersAsync but yields DataSupplierInfo items; both share the
        /// one composite object cached in _CompositeAPI.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataSupplierInfo[]> GetAllDataSupplierInfosAsync() {
            return System.Threading.Tasks.Task.Run(() => {
                return this.GetAllDataSupplierInfos();
            });
        }
        
        /// <summary>
        /// Batch supplier update; the array goes unchanged to CompositeService.UpdateDataSuppliers,
        /// and the array it returns becomes the task's result.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataSupplier[]> UpdateDataSuppliersAsync(DataSupplier[] suppliers) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.UpdateDataSuppliers(suppliers);
            });
        }
        
        /// <summary>
        /// Batch form of UpdateDataSupplierInfoAsync. It goes through the composite object, while
        /// the single-item form goes through Invoke.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataSupplierInfo[]> UpdateDataSupplierInfosAsync(DataSupplierInfo[] suppliers) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.UpdateDataSupplierInfos(suppliers);
            });
        }
        
        /// <summary>
        /// Lookup by string code instead of numeric id; the code is the only SOAP parameter of
        /// GetDataSupplierForCode.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataSupplier> GetDataSupplierForCodeAsync(string code) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.GetDataSupplierForCode(code);
            });
        }
        
        /// <summary>
        /// Numeric-id counterpart of GetDataSupplierForCodeAsync; both yield the full DataSupplier
        /// rather than the Info form.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataSupplier> GetDataSupplierAsync(int id) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.GetDataSupplier(id);
            });
        }
        
        /// <summary>
        /// Yields the DataSupplierInfo form for a code. GetDataSupplierInfoForCode uses its own
        /// request element, separate from the full-supplier lookup.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataSupplierInfo> GetDataSupplierInfoForCodeAsync(string code) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.GetDataSupplierInfoForCode(code);
            });
        }
        
        /// <summary>
        /// Id-based Info lookup; like the other single-item reads, each task makes exactly one
        /// Invoke call.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataSupplierInfo> GetDataSupplierInfoAsync(int id) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.GetDataSupplierInfo(id);
            });
        }
        
        /// <summary>
        /// Deletes by id through DeleteDataSupplier. The task carries no value and faults if that
        /// call throws.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteDataSupplierAsync(int id) {
            return System.Threading.Tasks.Task.Run(() => {
                this.DeleteDataSupplier(id);
            });
        }
        
        /// <summary>
        /// Single-supplier update. To update several suppliers, UpdateDataSuppliersAsync sends them
        /// in one composite call instead of one task and one round trip per item.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataSupplier> UpdateDataSupplierAsync(DataSupplier supplier) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.UpdateDataSupplier(supplier);
            });
        }
        
        /// <summary>
        /// Info-level single update run through UpdateDataSupplierInfo's Invoke call; its result is
        /// the Info object read from the response.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataSupplierInfo> UpdateDataSupplierInfoAsync(DataSupplierInfo supplier) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.UpdateDataSupplierInfo(supplier);
            });
        }
        
        /// <summary>
        /// Fetches every license through the composite object; the returned array is the task's
        /// result as is.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataLicense[]> GetAllDataLicensesAsync() {
            return System.Threading.Tasks.Task.Run(() => {
                return this.GetAllDataLicenses();
            });
        }
        
        /// <summary>
        /// Batch license update forwarded to CompositeService.UpdateDataLicenses; the input array
        /// is passed as given, with no null or empty check here.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataLicense[]> UpdateDataLicensesAsync(DataLicense[] licenses) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.UpdateDataLicenses(licenses);
            });
        }
        
        /// <summary>
        /// Single license by id, read from element 0 of the Invoke results inside GetDataLicense.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataLicense> GetDataLicenseAsync(int id) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.GetDataLicense(id);
            });
        }
        
        /// <summary>
        /// Deletes one license through Invoke. Removing only some users from a license is
        /// RemoveDataLicenseUsersAsync's job.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteDataLicenseAsync(int id) {
            return System.Threading.Tasks.Task.Run(() => {
                this.DeleteDataLicense(id);
            });
        }
        
        /// <summary>
        /// Runs UpdateDataLicense; no cancellation token is passed to Task.Run, so a call that has
        /// started cannot be cancelled through the task.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataLicense> UpdateDataLicenseAsync(DataLicense license) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.UpdateDataLicense(license);
            });
        }
        
        /// <summary>
        /// Output-file Info list through the composite object, the lighter counterpart of
        /// GetAllDataOutputFilesAsync.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataOutputFileInfo[]> GetAllDataOutputFileInfosAsync() {
            return System.Threading.Tasks.Task.Run(() => {
                return this.GetAllDataOutputFileInfos();
            });
        }
        
        /// <summary>
        /// Full output-file list through the composite object; it shares the lazily created
        /// instance with every other forwarded operation.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataOutputFile[]> GetAllDataOutputFilesAsync() {
            return System.Threading.Tasks.Task.Run(() => {
                return this.GetAllDataOutputFiles();
            });
        }
        
        /// <summary>
        /// The task result is an array even though the name is singular, because
        /// GetDataOutputFileForContentUri returns DataOutputFile[].
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataOutputFile[]> GetDataOutputFileForContentUriAsync(string uri) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.GetDataOutputFileForContentUri(uri);
            });
        }
        
        /// <summary>
        /// Bulk delete by ids, forwarded to the composite object; DeleteDataOutputFileAsync is the
        /// single-id Invoke form.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteDataOutputFilesAsync(int[] ids) {
            return System.Threading.Tasks.Task.Run(() => {
                this.DeleteDataOutputFiles(ids);
            });
        }
        
        /// <summary>
        /// Batch output-file update; the task yields the array that CompositeService returns.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataOutputFile[]> UpdateDataOutputFilesAsync(DataOutputFile[] dataOutputFiles) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.UpdateDataOutputFiles(dataOutputFiles);
            });
        }
        
        /// <summary>
        /// Single output file by id through GetDataOutputFile's Invoke call.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataOutputFile> GetDataOutputFileAsync(int id) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.GetDataOutputFile(id);
            });
        }
        
        /// <summary>
        /// Single output file by code; the request element differs from the id lookup, so the two
        /// are separate remote operations.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataOutputFile> GetDataOutputFileForCodeAsync(string code) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.GetDataOutputFileForCode(code);
            });
        }
        
        /// <summary>
        /// Single-id delete through Invoke; it completes only after the response or an exception.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteDataOutputFileAsync(int id) {
            return System.Threading.Tasks.Task.Run(() => {
                this.DeleteDataOutputFile(id);
            });
        }
        
        /// <summary>
        /// Single output-file update through Invoke; the result comes from the response's return
        /// element.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataOutputFile> UpdateDataOutputFileAsync(DataOutputFile dataOutputFile) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.UpdateDataOutputFile(dataOutputFile);
            });
        }
        
        /// <summary>
        /// Every subscription, fetched through the composite object.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataSubscription[]> GetAllDataSubscriptionsAsync() {
            return System.Threading.Tasks.Task.Run(() => {
                return this.GetAllDataSubscriptions();
            });
        }
        
        /// <summary>
        /// Batch subscription update, forwarded unchanged to
        /// CompositeService.UpdateDataSubscriptions.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataSubscription[]> UpdateDataSubscriptionsAsync(DataSubscription[] dataSubscriptions) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.UpdateDataSubscriptions(dataSubscriptions);
            });
        }
        
        /// <summary>
        /// Passes the relation URI strings to MapDataContentRelations, which forwards them to the
        /// composite object; the task has no result.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task MapDataContentRelationsAsync(string[] relationURIs) {
            return System.Threading.Tasks.Task.Run(() => {
                this.MapDataContentRelations(relationURIs);
            });
        }
        
        /// <summary>
        /// Subscription by id through one Invoke call.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataSubscription> GetDataSubscriptionAsync(int id) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.GetDataSubscription(id);
            });
        }
        
        /// <summary>
        /// Subscription by code; a null element in the results gives a null task result.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataSubscription> GetDataSubscriptionForCodeAsync(string code) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.GetDataSubscriptionForCode(code);
            });
        }
        
        /// <summary>
        /// Deletes a subscription by id; the task only signals completion or failure.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteDataSubscriptionAsync(int id) {
            return System.Threading.Tasks.Task.Run(() => {
                this.DeleteDataSubscription(id);
            });
        }
        
        /// <summary>
        /// Single subscription update through Invoke.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataSubscription> UpdateDataSubscriptionAsync(DataSubscription dataSubscription) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.UpdateDataSubscription(dataSubscription);
            });
        }
        
        /// <summary>
        /// Dataset package looked up by URI string rather than by id or code.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DatasetPackage> GetDatasetPackageForUriAsync(string uri) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.GetDatasetPackageForUri(uri);
            });
        }
        
        /// <summary>
        /// Dataset package by numeric id.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DatasetPackage> GetDatasetPackageAsync(int id) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.GetDatasetPackage(id);
            });
        }
        
        /// <summary>
        /// Deletes a dataset package identified by URI; DeleteDatasetPackageAsync is the id-based
        /// form.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteDatasetPackageForUriAsync(string uri) {
            return System.Threading.Tasks.Task.Run(() => {
                this.DeleteDatasetPackageForUri(uri);
            });
        }
        
        /// <summary>
        /// Deletes a dataset package by id through Invoke.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteDatasetPackageAsync(int id) {
            return System.Threading.Tasks.Task.Run(() => {
                this.DeleteDatasetPackage(id);
            });
        }
        
        /// <summary>
        /// Dataset package update; the task yields the package read back from the response.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DatasetPackage> UpdateDatasetPackageAsync(DatasetPackage datasetPackage) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.UpdateDatasetPackage(datasetPackage);
            });
        }
        
        /// <summary>
        /// Package Info list through the composite object.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataPackageInfo[]> GetAllDataPackageInfosAsync() {
            return System.Threading.Tasks.Task.Run(() => {
                return this.GetAllDataPackageInfos();
            });
        }
        
        /// <summary>
        /// Full package list through the composite object.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataPackage[]> GetAllDataPackagesAsync() {
            return System.Threading.Tasks.Task.Run(() => {
                return this.GetAllDataPackages();
            });
        }
        
        /// <summary>
        /// Data package by id through Invoke.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataPackage> GetDataPackageAsync(int id) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.GetDataPackage(id);
            });
        }
        
        /// <summary>
        /// Data package by code through Invoke.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataPackage> GetDataPackageForCodeAsync(string code) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.GetDataPackageForCode(code);
            });
        }
        
        /// <summary>
        /// Deletes a data package by id.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteDataPackageAsync(int id) {
            return System.Threading.Tasks.Task.Run(() => {
                this.DeleteDataPackage(id);
            });
        }
        
        /// <summary>
        /// Updates one data package and yields the returned object.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataPackage> UpdateDataPackageAsync(DataPackage dataPackage) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.UpdateDataPackage(dataPackage);
            });
        }
        
        /// <summary>
        /// Paged search over loads. Criteria, page and pageSize are passed unchanged, with no range
        /// check here, so what an out-of-range page does depends on the composite object.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataLoad[]> SearchDataLoadsAsync(DataLoadSearchCriteria criteria, int page, int pageSize) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.SearchDataLoads(criteria, page, pageSize);
            });
        }
        
        /// <summary>
        /// Looks up one DataLoad from several file names. This is the only composite-routed
        /// operation with a single-object result; its array parameter is what puts it on that
        /// route.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataLoad> GetDataLoadForFileNamesAsync(string[] fileNames) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.GetDataLoadForFileNames(fileNames);
            });
        }
        
        /// <summary>
        /// Yields a notification log as a plain string for the load tied to a file name.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<string> GetDataLoadNotificationLogForFileAsync(string fileName) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.GetDataLoadNotificationLogForFile(fileName);
            });
        }
        
        /// <summary>
        /// Same log lookup but keyed by load id.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<string> GetDataLoadNotificationLogAsync(int id) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.GetDataLoadNotificationLog(id);
            });
        }
        
        /// <summary>
        /// Yields a string result for the given file name through GetDataLoadGdmxFile's Invoke
        /// call.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<string> GetDataLoadGdmxFileAsync(string fileName) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.GetDataLoadGdmxFile(fileName);
            });
        }
        
        /// <summary>
        /// Single-file-name form of GetDataLoadForFileNamesAsync; it goes through Invoke instead of
        /// the composite object.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataLoad> GetDataLoadForFileNameAsync(string fileName) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.GetDataLoadForFileName(fileName);
            });
        }
        
        /// <summary>
        /// DataLoad by id.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataLoad> GetDataLoadAsync(int id) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.GetDataLoad(id);
            });
        }
        
        /// <summary>
        /// Deletes a load by id.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteDataLoadAsync(int id) {
            return System.Threading.Tasks.Task.Run(() => {
                this.DeleteDataLoad(id);
            });
        }
        
        /// <summary>
        /// Updates one load and yields the returned DataLoad.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataLoad> UpdateDataLoadAsync(DataLoad dataLoad) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.UpdateDataLoad(dataLoad);
            });
        }
        
        /// <summary>
        /// Every content set, fetched through the composite object.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataContentSet[]> GetAllDataContentSetsAsync() {
            return System.Threading.Tasks.Task.Run(() => {
                return this.GetAllDataContentSets();
            });
        }
        
        /// <summary>
        /// Batch content-set update through the composite object.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataContentSet[]> UpdateDataContentSetsAsync(DataContentSet[] sets) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.UpdateDataContentSets(sets);
            });
        }
        
        /// <summary>
        /// Content set by code.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataContentSet> GetDataContentSetForCodeAsync(string code) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.GetDataContentSetForCode(code);
            });
        }
        
        /// <summary>
        /// Content set by id.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataContentSet> GetDataContentSetAsync(int id) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.GetDataContentSet(id);
            });
        }
        
        /// <summary>
        /// Deletes a content set by id.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteDataContentSetAsync(int id) {
            return System.Threading.Tasks.Task.Run(() => {
                this.DeleteDataContentSet(id);
            });
        }
        
        /// <summary>
        /// Updates one content set; the parameter is named set, which is a contextual keyword in C#
        /// and legal as an identifier.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataContentSet> UpdateDataContentSetAsync(DataContentSet set) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.UpdateDataContentSet(set);
            });
        }
        
        /// <summary>
        /// Paged file search; the result holds Info items, not full DataContentFile objects.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataContentFileInfo[]> SearchDataFilesAsync(ContentSearchCriteria criteria, int page, int pageSize) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.SearchDataFiles(criteria, page, pageSize);
            });
        }
        
        /// <summary>
        /// Every content-file Info item, fetched through the composite object.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataContentFileInfo[]> GetAllDataContentFileInfosAsync() {
            return System.Threading.Tasks.Task.Run(() => {
                return this.GetAllDataContentFileInfos();
            });
        }
        
        /// <summary>
        /// Batch update of full content files through the composite object.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataContentFile[]> UpdateDataContentFilesAsync(DataContentFile[] files) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.UpdateDataContentFiles(files);
            });
        }
        
        /// <summary>
        /// Batch update of content-file Info items through the composite object.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataContentFileInfo[]> UpdateDataContentFileInfosAsync(DataContentFileInfo[] files) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.UpdateDataContentFileInfos(files);
            });
        }
        
        /// <summary>
        /// Content-file Info by id; this operation has no code-based form.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataContentFileInfo> GetDataContentFileInfoAsync(int id) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.GetDataContentFileInfo(id);
            });
        }
        
        /// <summary>
        /// Full content file by code.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataContentFile> GetDataContentFileForCodeAsync(string code) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.GetDataContentFileForCode(code);
            });
        }
        
        /// <summary>
        /// Full content file by id.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataContentFile> GetDataContentFileAsync(int id) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.GetDataContentFile(id);
            });
        }
        
        /// <summary>
        /// Deletes a content file by id.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteDataContentFileAsync(int id) {
            return System.Threading.Tasks.Task.Run(() => {
                this.DeleteDataContentFile(id);
            });
        }
        
        /// <summary>
        /// Updates one full content file.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataContentFile> UpdateDataContentFileAsync(DataContentFile file) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.UpdateDataContentFile(file);
            });
        }
        
        /// <summary>
        /// Updates one content-file Info item; it uses a separate request element from the
        /// full-file update.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataContentFileInfo> UpdateDataContentFileInfoAsync(DataContentFileInfo file) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.UpdateDataContentFileInfo(file);
            });
        }
        
        /// <summary>
        /// Every content Info item. There is no matching full-content list operation.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataContentInfo[]> GetAllDataContentInfosAsync() {
            return System.Threading.Tasks.Task.Run(() => {
                return this.GetAllDataContentInfos();
            });
        }
        
        /// <summary>
        /// Batch content update forwarded to the composite object.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataContent[]> UpdateDataContentsAsync(DataContent[] contents) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.UpdateDataContents(contents);
            });
        }
        
        /// <summary>
        /// Content by code.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataContent> GetDataContentForCodeAsync(string code) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.GetDataContentForCode(code);
            });
        }
        
        /// <summary>
        /// Content by id.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataContent> GetDataContentAsync(int id) {
            return System.Threading.Tasks.Task.Run(() => {
                return this.GetDataContent(id);
            });
        }
        
        /// <summary>
        /// Deletes one content item by id; like every void wrapper, it yields a non-generic Task.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteDataContentAsync(int id) {
            return System.Threading.Tasks.Task.Run(() => {
                this.DeleteDataContent(id);
            });
        }

        /// <summary>
        /// Unlike the single-item methods, this does not call Invoke itself. It hands the request
        /// to CompositeService, and reading that property creates the composite object the first
        /// time a forwarded method runs on this instance.
        /// </summary>
        [SoapDocumentMethodAttribute()]
        public DataOutputFileInfo[] GetAllDataOutputFileInfos() {
            return this.CompositeService.GetAllDataOutputFileInfos();
        }
        
        /// <summary>
        /// Full DataOutputFile records, not the Info items above; same composite route, same shared
        /// instance.
        /// </summary>
        [SoapDocumentMethodAttribute()]
        public DataOutputFile[] GetAllDataOutputFiles() {
            return this.CompositeService.GetAllDataOutputFiles();
        }
        
        /// <summary>
        /// Despite the singular name, the result is an array of the output files that the composite
        /// object returns for the given URI.
        /// </summary>
        [SoapDocumentMethodAttribute()]
        public DataOutputFile[] GetDataOutputFileForContentUri(string uri) {
            return this.CompositeService.GetDataOutputFileForContentUri(uri);
        }

        /// <summary>
        /// The ids array is passed on as is; an empty or null array reaches CompositeService
        /// without any check here.
        /// </summary>
        [SoapDocumentMethodAttribute()]
        public void DeleteDataOutputFiles(int[] ids) {
            this.CompositeService.DeleteDataOutputFiles(ids);
        }
        
        /// <summary>
        /// Returns the array that the composite update returns, which callers should use instead of
        /// assuming the input array was changed in place.
        /// </summary>
        [SoapDocumentMethodAttribute()]
        public DataOutputFile[] UpdateDataOutputFiles(DataOutputFile[] dataOutputFiles) {
            return this.CompositeService.UpdateDataOutputFiles(dataOutputFiles);
        }
        
        /// <summary>
        /// Document-style SOAP call. The attribute maps the request to a getDataOutputFile element
        /// and the response to getDataOutputFileResponse in the service's namespace, and the return
        /// attribute reads the result from the response's return child. The string passed to Invoke
        /// is this C# method's name, and the id is boxed into a one-element parameter array.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="getDataOutputFile", ResponseElementName="getDataOutputFileResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DataOutputFile GetDataOutputFile(int id) {
            object[] results = this.Invoke("GetDataOutputFile", new object[] {
                        id});
            // Invoke gives back the response values as an object array, and element 0 is the
            // single return value. A null element casts to null, and an element of another type
            // throws InvalidCastException.
            return ((DataOutputFile)(results[0]));
        }
        
        /// <summary>
        /// Same pattern keyed by the code string, with its own request element, so id and code
        /// lookups are separate remote operations.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="getDataOutputFileForCode", ResponseElementName="getDataOutputFileForCodeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DataOutputFile GetDataOutputFileForCode(string code) {
            object[] results = this.Invoke("GetDataOutputFileForCode", new object[] {
                        code});
            return ((DataOutputFile)(results[0]));
        }
        
        /// <summary>
        /// No return attribute and no results are read. Invoke is still synchronous, so the method
        /// returns only once the delete has been answered or has thrown.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="deleteDataOutputFile", ResponseElementName="deleteDataOutputFileResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteDataOutputFile(int id) {
            this.Invoke("DeleteDataOutputFile", new object[] {
                        id});
        }
        
        /// <summary>
        /// Sends the whole DataOutputFile as the single request parameter and reads the updated
        /// object from the return element.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="updateDataOutputFile", ResponseElementName="updateDataOutputFileResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DataOutputFile UpdateDataOutputFile(DataOutputFile dataOutputFile) {
            object[] results = this.Invoke("UpdateDataOutputFile", new object[] {
                        dataOutputFile});
            return ((DataOutputFile)(results[0]));
        }
        
        /// <summary>
        /// Subscription list forwarded to the composite object.
        /// </summary>
        [SoapDocumentMethodAttribute()]
        public DataSubscription[] GetAllDataSubscriptions() {
            return this.CompositeService.GetAllDataSubscriptions();
        }

        /// <summary>
        /// Batch subscription update forwarded to the composite object.
        /// </summary>
        [SoapDocumentMethodAttribute()]
        public DataSubscription[] UpdateDataSubscriptions(DataSubscription[] dataSubscriptions) {
            return this.CompositeService.UpdateDataSubscriptions(dataSubscriptions);
        }
        
        /// <summary>
        /// Void forwarder: the relation URIs go to the composite object and nothing comes back.
        /// </summary>
        [SoapDocumentMethodAttribute()]
        public void MapDataContentRelations(string[] relationURIs) {
            this.CompositeService.MapDataContentRelations(relationURIs);
        }
        
        /// <summary>
        /// Single subscription by id, sent through Invoke with its own request and response element
        /// names.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="getDataSubscription", ResponseElementName="getDataSubscriptionResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DataSubscription GetDataSubscription(int id) {
            object[] results = this.Invoke("GetDataSubscription", new object[] {
                        id});
            return ((DataSubscription)(results[0]));
        }
        
        /// <summary>
        /// Subscription by code; the first result is cast to DataSubscription.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="getDataSubscriptionForCode", ResponseElementName="getDataSubscriptionForCodeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DataSubscription GetDataSubscriptionForCode(string code) {
            object[] results = this.Invoke("GetDataSubscriptionForCode", new object[] {
                        code});
            return ((DataSubscription)(results[0]));
        }
        
        /// <summary>
        /// Delete by id; only completion or an exception reaches the caller.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="deleteDataSubscription", ResponseElementName="deleteDataSubscriptionResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteDataSubscription(int id) {
            this.Invoke("DeleteDataSubscription", new object[] {
                        id});
        }
        
        /// <summary>
        /// Update of one subscription; the result is read from element 0 of the Invoke results.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="updateDataSubscription", ResponseElementName="updateDataSubscriptionResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DataSubscription UpdateDataSubscription(DataSubscription dataSubscription) {
            object[] results = this.Invoke("UpdateDataSubscription", new object[] {
                        dataSubscription});
            return ((DataSubscription)(results[0]));
        }
        
        /// <summary>
        /// The wire element spells URI in capitals (getDatasetPackageForURI), while the string
        /// passed to Invoke is this C# method's name, GetDatasetPackageForUri. Renaming one does
        /// not rename the other.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="getDatasetPackageForURI", ResponseElementName="getDatasetPackageForURIResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DatasetPackage GetDatasetPackageForUri(string uri) {
            object[] results = this.Invoke("GetDatasetPackageForUri", new object[] {
                        uri});
            // Null passes through as null; a response of another type throws on this cast.
            return ((DatasetPackage)(results[0]));
        }
        
        /// <summary>
        /// Dataset package by id; same request and response shape as the URI lookup but with an int
        /// parameter.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="getDatasetPackage", ResponseElementName="getDatasetPackageResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DatasetPackage GetDatasetPackage(int id) {
            object[] results = this.Invoke("GetDatasetPackage", new object[] {
                        id});
            return ((DatasetPackage)(results[0]));
        }
        
        /// <summary>
        /// Delete by URI; here too the element name uses URI in capitals while the Invoke string
        /// follows the method name.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="deleteDatasetPackageForURI", ResponseElementName="deleteDatasetPackageForURIResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteDatasetPackageForUri(string uri) {
            this.Invoke("DeleteDatasetPackageForUri", new object[] {
                        uri});
        }
        
        /// <summary>
        /// Delete by id through Invoke.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="deleteDatasetPackage", ResponseElementName="deleteDatasetPackageResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteDatasetPackage(int id) {
            this.Invoke("DeleteDatasetPackage", new object[] {
                        id});
        }
        
        /// <summary>
        /// Update of one dataset package, sent whole as the single parameter.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="updateDatasetPackage", ResponseElementName="updateDatasetPackageResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DatasetPackage UpdateDatasetPackage(DatasetPackage datasetPackage) {
            object[] results = this.Invoke("UpdateDatasetPackage", new object[] {
                        datasetPackage});
            return ((DatasetPackage)(results[0]));
        }
        
        /// <summary>
        /// Package Info list forwarded to the composite object.
        /// </summary>
        [SoapDocumentMethodAttribute()]
        public DataPackageInfo[] GetAllDataPackageInfos() {
            return this.CompositeService.GetAllDataPackageInfos();
        }
        
        /// <summary>
        /// Full package list forwarded to the composite object.
        /// </summary>
        [SoapDocumentMethodAttribute()]
        public DataPackage[] GetAllDataPackages() {
            return this.CompositeService.GetAllDataPackages();
        }
        
        /// <summary>
        /// Data package by id.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="getDataPackage", ResponseElementName="getDataPackageResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DataPackage GetDataPackage(int id) {
            object[] results = this.Invoke("GetDataPackage", new object[] {
                        id});
            return ((DataPackage)(results[0]));
        }
        
        /// <summary>
        /// Data package by code.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="getDataPackageForCode", ResponseElementName="getDataPackageForCodeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DataPackage GetDataPackageForCode(string code) {
            object[] results = this.Invoke("GetDataPackageForCode", new object[] {
                        code});
            return ((DataPackage)(results[0]));
        }
        
        /// <summary>
        /// Deletes a data package by id.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="deleteDataPackage", ResponseElementName="deleteDataPackageResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteDataPackage(int id) {
            this.Invoke("DeleteDataPackage", new object[] {
                        id});
        }
        
        /// <summary>
        /// Updates one data package and returns the object read from the response.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="updateDataPackage", ResponseElementName="updateDataPackageResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DataPackage UpdateDataPackage(DataPackage dataPackage) {
            object[] results = this.Invoke("UpdateDataPackage", new object[] {
                        dataPackage});
            return ((DataPackage)(results[0]));
        }
        
        /// <summary>
        /// Search with paging; criteria, page and pageSize all go to the composite object exactly
        /// as received.
        /// </summary>
        [SoapDocumentMethodAttribute()]
        public DataLoad[] SearchDataLoads(DataLoadSearchCriteria criteria, int page, int pageSize) {
            return this.CompositeService.SearchDataLoads(criteria, page, pageSize);
        }

        /// <summary>
        /// Takes an array but returns a single DataLoad; the array parameter is what sends it
        /// through the composite object.
        /// </summary>
        [SoapDocumentMethodAttribute()]
        public DataLoad GetDataLoadForFileNames(string[] fileNames) {
            return this.CompositeService.GetDataLoadForFileNames(fileNames);
        }
        
        /// <summary>
        /// The result is a string, so the cast only succeeds if the first response value is a
        /// string or null.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="getDataLoadNotificationLogForFile", ResponseElementName="getDataLoadNotificationLogForFileResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string GetDataLoadNotificationLogForFile(string fileName) {
            object[] results = this.Invoke("GetDataLoadNotificationLogForFile", new object[] {
                        fileName});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Log lookup by load id, with the same string result as the file-name form.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="getDataLoadNotificationLog", ResponseElementName="getDataLoadNotificationLogResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string GetDataLoadNotificationLog(int id) {
            object[] results = this.Invoke("GetDataLoadNotificationLog", new object[] {
                        id});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Returns the service's string for the given file name unchanged.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="getDataLoadGdmxFile", ResponseElementName="getDataLoadGdmxFileResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string GetDataLoadGdmxFile(string fileName) {
            object[] results = this.Invoke("GetDataLoadGdmxFile", new object[] {
                        fileName});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Single file name through Invoke; GetDataLoadForFileNames is the multi-name composite
        /// form.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="getDataLoadForFileName", ResponseElementName="getDataLoadForFileNameResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DataLoad GetDataLoadForFileName(string fileName) {
            object[] results = this.Invoke("GetDataLoadForFileName", new object[] {
                        fileName});
            return ((DataLoad)(results[0]));
        }
        
        /// <summary>
        /// DataLoad by id.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="getDataLoad", ResponseElementName="getDataLoadResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DataLoad GetDataLoad(int id) {
            object[] results = this.Invoke("GetDataLoad", new object[] {
                        id});
            return ((DataLoad)(results[0]));
        }
        
        /// <summary>
        /// Deletes a load by id.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="deleteDataLoad", ResponseElementName="deleteDataLoadResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteDataLoad(int id) {
            this.Invoke("DeleteDataLoad", new object[] {
                        id});
        }
        
        /// <summary>
        /// Updates one load.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="updateDataLoad", ResponseElementName="updateDataLoadResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DataLoad UpdateDataLoad(DataLoad dataLoad) {
            object[] results = this.Invoke("UpdateDataLoad", new object[] {
                        dataLoad});
            return ((DataLoad)(results[0]));
        }
        
        /// <summary>
        /// Content-set list forwarded to the composite object.
        /// </summary>
        [SoapDocumentMethodAttribute()]
        public DataContentSet[] GetAllDataContentSets() {
            return this.CompositeService.GetAllDataContentSets();
        }

        /// <summary>
        /// Batch content-set update forwarded to the composite object.
        /// </summary>
        [SoapDocumentMethodAttribute()]
        public DataContentSet[] UpdateDataContentSets(DataContentSet[] sets) {
            return this.CompositeService.UpdateDataContentSets(sets);
        }
        
        /// <summary>
        /// Content set by code.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="getDataContentSetForCode", ResponseElementName="getDataContentSetForCodeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DataContentSet GetDataContentSetForCode(string code) {
            object[] results = this.Invoke("GetDataContentSetForCode", new object[] {
                        code});
            return ((DataContentSet)(results[0]));
        }
        
        /// <summary>
        /// Content set by id.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="getDataContentSet", ResponseElementName="getDataContentSetResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DataContentSet GetDataContentSet(int id) {
            object[] results = this.Invoke("GetDataContentSet", new object[] {
                        id});
            return ((DataContentSet)(results[0]));
        }
        
        /// <summary>
        /// Deletes a content set by id.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="deleteDataContentSet", ResponseElementName="deleteDataContentSetResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteDataContentSet(int id) {
            this.Invoke("DeleteDataContentSet", new object[] {
                        id});
        }
        
        /// <summary>
        /// Updates one content set.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="updateDataContentSet", ResponseElementName="updateDataContentSetResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DataContentSet UpdateDataContentSet(DataContentSet set) {
            object[] results = this.Invoke("UpdateDataContentSet", new object[] {
                        set});
            return ((DataContentSet)(results[0]));
        }
        
        /// <summary>
        /// Paged file search forwarded to the composite object, returning Info items.
        /// </summary>
        [SoapDocumentMethodAttribute()]
        public DataContentFileInfo[] SearchDataFiles(ContentSearchCriteria criteria, int page, int pageSize) {
            return this.CompositeService.SearchDataFiles(criteria, page, pageSize);
        }

        /// <summary>
        /// Every content-file Info item, from the composite object.
        /// </summary>
        [SoapDocumentMethodAttribute()]
        public DataContentFileInfo[] GetAllDataContentFileInfos() {
            return this.CompositeService.GetAllDataContentFileInfos();
        }

        /// <summary>
        /// Batch update of full content files.
        /// </summary>
        [SoapDocumentMethodAttribute()]
        public DataContentFile[] UpdateDataContentFiles(DataContentFile[] files) {
            return this.CompositeService.UpdateDataContentFiles(files);
        }

        /// <summary>
        /// Batch update of content-file Info items.
        /// </summary>
        [SoapDocumentMethodAttribute()]
        public DataContentFileInfo[] UpdateDataContentFileInfos(DataContentFileInfo[] files) {
            return this.CompositeService.UpdateDataContentFileInfos(files);
        }
        
        /// <summary>
        /// Content-file Info by id through Invoke.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="getDataContentFileInfo", ResponseElementName="getDataContentFileInfoResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DataContentFileInfo GetDataContentFileInfo(int id) {
            object[] results = this.Invoke("GetDataContentFileInfo", new object[] {
                        id});
            return ((DataContentFileInfo)(results[0]));
        }
        
        /// <summary>
        /// Full content file by code.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="getDataContentFileForCode", ResponseElementName="getDataContentFileForCodeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DataContentFile GetDataContentFileForCode(string code) {
            object[] results = this.Invoke("GetDataContentFileForCode", new object[] {
                        code});
            return ((DataContentFile)(results[0]));
        }
        
        /// <summary>
        /// Full content file by id.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="getDataContentFile", ResponseElementName="getDataContentFileResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DataContentFile GetDataContentFile(int id) {
            object[] results = this.Invoke("GetDataContentFile", new object[] {
                        id});
            return ((DataContentFile)(results[0]));
        }
        
        /// <summary>
        /// Deletes a content file by id.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="deleteDataContentFile", ResponseElementName="deleteDataContentFileResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteDataContentFile(int id) {
            this.Invoke("DeleteDataContentFile", new object[] {
                        id});
        }
        
        /// <summary>
        /// Updates one full content file.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="updateDataContentFile", ResponseElementName="updateDataContentFileResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DataContentFile UpdateDataContentFile(DataContentFile file) {
            object[] results = this.Invoke("UpdateDataContentFile", new object[] {
                        file});
            return ((DataContentFile)(results[0]));
        }
        
        /// <summary>
        /// Updates one content-file Info item, with separate request and response elements from the
        /// full-file update.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="updateDataContentFileInfo", ResponseElementName="updateDataContentFileInfoResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DataContentFileInfo UpdateDataContentFileInfo(DataContentFileInfo file) {
            object[] results = this.Invoke("UpdateDataContentFileInfo", new object[] {
                        file});
            return ((DataContentFileInfo)(results[0]));
        }
        
        /// <summary>
        /// Content Info list forwarded to the composite object.
        /// </summary>
        [SoapDocumentMethodAttribute()]
        public DataContentInfo[] GetAllDataContentInfos() {
            return this.CompositeService.GetAllDataContentInfos();
        }

        /// <summary>
        /// Batch content update forwarded to the composite object.
        /// </summary>
        [SoapDocumentMethodAttribute()]
        public DataContent[] UpdateDataContents(DataContent[] contents) {
            return this.CompositeService.UpdateDataContents(contents);
        }
        
        /// <summary>
        /// Content by code.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="getDataContentForCode", ResponseElementName="getDataContentForCodeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DataContent GetDataContentForCode(string code) {
            object[] results = this.Invoke("GetDataContentForCode", new object[] {
                        code});
            return ((DataContent)(results[0]));
        }
        
        /// <summary>
        /// Content by id.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="getDataContent", ResponseElementName="getDataContentResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DataContent GetDataContent(int id) {
            object[] results = this.Invoke("GetDataContent", new object[] {
                        id});
            return ((DataContent)(results[0]));
        }
        
        /// <summary>
        /// Deletes one content item by id.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="deleteDataContent", ResponseElementName="deleteDataContentResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteDataContent(int id) {
            this.Invoke("DeleteDataContent", new object[] {
                        id});
        }
        
        /// <summary>
        /// Updates one content item, sent whole and read back from the return element.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="updateDataContent", ResponseElementName="updateDataContentResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DataContent UpdateDataContent(DataContent content) {
            object[] results = this.Invoke("UpdateDataContent", new object[] {
                        content});
            return ((DataContent)(results[0]));
        }
        
        /// <summary>
        /// Batch contact update forwarded to the composite object; there is no list-all contact
        /// operation in this class.
        /// </summary>
        [SoapDocumentMethodAttribute()]
        public DataContact[] UpdateDataContacts(DataContact[] contacts) {
            return this.CompositeService.UpdateDataContacts(contacts);
        }
        
        /// <summary>
        /// Contact by id.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="getDataContact", ResponseElementName="getDataContactResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DataContact GetDataContact(int id) {
            object[] results = this.Invoke("GetDataContact", new object[] {
                        id});
            return ((DataContact)(results[0]));
        }
        
        /// <summary>
        /// Deletes a contact by id.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="deleteDataContact", ResponseElementName="deleteDataContactResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteDataContact(int id) {
            this.Invoke("DeleteDataContact", new object[] {
                        id});
        }
        
        /// <summary>
        /// Updates one contact.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="updateDataContact", ResponseElementName="updateDataContactResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DataContact UpdateDataContact(DataContact contact) {
            object[] results = this.Invoke("UpdateDataContact", new object[] {
                        contact});
            return ((DataContact)(results[0]));
        }
        
        /// <summary>
        /// License users come from the composite object because the result is an array, even though
        /// the only parameter is an int.
        /// </summary>
        [SoapDocumentMethodAttribute()]
        public User[] GetDataLicenseUsers(int licenseId) {
            return this.CompositeService.GetDataLicenseUsers(licenseId);
        }

        /// <summary>
        /// Removes the listed user ids from one license through the composite object; the user
        /// records are not deleted here.
        /// </summary>
        [SoapDocumentMethodAttribute()]
        public void RemoveDataLicenseUsers(int licenseId, int[] userIds) {
            this.CompositeService.RemoveDataLicenseUsers(licenseId, userIds);
        }
        
        /// <summary>
        /// Deletes a user record by id through Invoke, separate from removing the user from a
        /// license.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="deleteDataUser", ResponseElementName="deleteDataUserResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteDataUser(int id) {
            this.Invoke("DeleteDataUser", new object[] {
                        id});
        }
        
        /// <summary>
        /// Supplier list forwarded to the composite object.
        /// </summary>
        [SoapDocumentMethodAttribute()]
        public DataSupplier[] GetAllDataSuppliers() {
            return this.CompositeService.GetAllDataSuppliers();
        }

        /// <summary>
        /// Supplier Info list forwarded to the composite object.
        /// </summary>
        [SoapDocumentMethodAttribute()]
        public DataSupplierInfo[] GetAllDataSupplierInfos() {
            return this.CompositeService.GetAllDataSupplierInfos();
        }

        /// <summary>
        /// Batch supplier update.
        /// </summary>
        [SoapDocumentMethodAttribute()]
        public DataSupplier[] UpdateDataSuppliers(DataSupplier[] suppliers) {
            return this.CompositeService.UpdateDataSuppliers(suppliers);
        }

        /// <summary>
        /// Batch supplier Info update.
        /// </summary>
        [SoapDocumentMethodAttribute()]
        public DataSupplierInfo[] UpdateDataSupplierInfos(DataSupplierInfo[] suppliers) {
            return this.CompositeService.UpdateDataSupplierInfos(suppliers);
        }
        
        /// <summary>
        /// Supplier by code.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="getDataSupplierForCode", ResponseElementName="getDataSupplierForCodeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DataSupplier GetDataSupplierForCode(string code) {
            object[] results = this.Invoke("GetDataSupplierForCode", new object[] {
                        code});
            return ((DataSupplier)(results[0]));
        }
        
        /// <summary>
        /// Supplier by id.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="getDataSupplier", ResponseElementName="getDataSupplierResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DataSupplier GetDataSupplier(int id) {
            object[] results = this.Invoke("GetDataSupplier", new object[] {
                        id});
            return ((DataSupplier)(results[0]));
        }
        
        /// <summary>
        /// Supplier Info by code.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="getDataSupplierInfoForCode", ResponseElementName="getDataSupplierInfoForCodeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DataSupplierInfo GetDataSupplierInfoForCode(string code) {
            object[] results = this.Invoke("GetDataSupplierInfoForCode", new object[] {
                        code});
            return ((DataSupplierInfo)(results[0]));
        }
        
        /// <summary>
        /// Supplier Info by id.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="getDataSupplierInfo", ResponseElementName="getDataSupplierInfoResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DataSupplierInfo GetDataSupplierInfo(int id) {
            object[] results = this.Invoke("GetDataSupplierInfo", new object[] {
                        id});
            return ((DataSupplierInfo)(results[0]));
        }
        
        /// <summary>
        /// Deletes a supplier by id.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="deleteDataSupplier", ResponseElementName="deleteDataSupplierResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteDataSupplier(int id) {
            this.Invoke("DeleteDataSupplier", new object[] {
                        id});
        }
        
        /// <summary>
        /// Updates one supplier.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="updateDataSupplier", ResponseElementName="updateDataSupplierResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DataSupplier UpdateDataSupplier(DataSupplier supplier) {
            object[] results = this.Invoke("UpdateDataSupplier", new object[] {
                        supplier});
            return ((DataSupplier)(results[0]));
        }
        
        /// <summary>
        /// Updates one supplier Info item.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="updateDataSupplierInfo", ResponseElementName="updateDataSupplierInfoResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DataSupplierInfo UpdateDataSupplierInfo(DataSupplierInfo supplier) {
            object[] results = this.Invoke("UpdateDataSupplierInfo", new object[] {
                        supplier});
            return ((DataSupplierInfo)(results[0]));
        }
        
        /// <summary>
        /// License list forwarded to the composite object.
        /// </summary>
        [SoapDocumentMethodAttribute()]
        public DataLicense[] GetAllDataLicenses() {
            return this.CompositeService.GetAllDataLicenses();
        }

        /// <summary>
        /// Batch license update forwarded to the composite object.
        /// </summary>
        [SoapDocumentMethodAttribute()]
        public DataLicense[] UpdateDataLicenses(DataLicense[] licenses) {
            return this.CompositeService.UpdateDataLicenses(licenses);
        }
        
        /// <summary>
        /// License by id.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="getDataLicense", ResponseElementName="getDataLicenseResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DataLicense GetDataLicense(int id) {
            object[] results = this.Invoke("GetDataLicense", new object[] {
                        id});
            return ((DataLicense)(results[0]));
        }
        
        /// <summary>
        /// Deletes a license by id.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="deleteDataLicense", ResponseElementName="deleteDataLicenseResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteDataLicense(int id) {
            this.Invoke("DeleteDataLicense", new object[] {
                        id});
        }
        
        /// <summary>
        /// Updates one license.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName="updateDataLicense", ResponseElementName="updateDataLicenseResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DataLicense UpdateDataLicense(DataLicense license) {
            object[] results = this.Invoke("UpdateDataLicense", new object[] {
                        license});
            return ((DataLicense)(results[0]));
        }
        
        /// <summary>
        /// Typed view of CompositeAPI used by every forwarding method. Each read goes through the
        /// lazy getter below. The cast throws InvalidCastException if the created object does not
        /// implement IDataContentCompositeService. Being internal and editor-hidden, it is meant
        /// only for code in this assembly.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        internal IDataContentCompositeService CompositeService {
            get {
                return ((IDataContentCompositeService)(this.CompositeAPI));
            }
        }

        /// <summary>
        /// Created on first read and then cached in _CompositeAPI. Is5X, from ServiceAPI, is
        /// checked only when the object is created. A later change to it has no effect until
        /// ResetCompositeAPI clears the cache. Both composite classes receive this proxy instance.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        protected override ServiceAPI CompositeAPI {
            get {
                // A cached instance is returned at once, without checking Is5X again.
                if ((this._CompositeAPI != null)) {
                    return this._CompositeAPI;
                }
                if (this.Is5X) {
                    this._CompositeAPI = new DataContentCompositeService2(this);
                }
                else {
                    this._CompositeAPI = new DataContentCompositeService1(this);
                }
                return this._CompositeAPI;
            }
        }

        /// <summary>
        /// Tells whether the composite object exists without creating it; reading CompositeAPI
        /// instead would build one.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        protected override bool HasCompositeAPI {
            get {
                return (this._CompositeAPI != null);
            }
        }

        /// <summary>
        /// Disposes and drops the cached composite so that the next forwarded call builds a fresh
        /// one. It returns early when nothing was created, so calling it twice in a row does
        /// nothing the second time. The object must be a System.ComponentModel.Component, or the
        /// cast throws before the field is cleared.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        protected override void ResetCompositeAPI() {
            if ((this._CompositeAPI == null)) {
                return;
            }
            ((System.ComponentModel.Component) _CompositeAPI).Dispose();
            // Clearing the field after Dispose means CompositeAPI never hands out the disposed
            // object.
            this._CompositeAPI = null;
        }
        
        /// <summary>
        /// Default endpoint: the local host on port 80 with the same path as CONTEXT_PATH.
        /// </summary>
        public DataContentActionsService() {
            this.Url = "http://localhost:80/gdm-ws/DataContentActionsService";
        }
        
        /// <summary>
        /// Uses the given URL unchanged as the endpoint; CONTEXT_PATH is not appended here.
        /// </summary>
        public DataContentActionsService(string serverUrl) {
            this.Url = serverUrl;
        }
        
        /// <summary>
        /// The base constructor receives the server and CONTEXT_PATH; how they combine into the
        /// endpoint is decided in ServiceAPI.
        /// </summary>
        public DataContentActionsService(ServerUri serverUri): 
                base(serverUri, CONTEXT_PATH) {
        }
        
        /// <summary>
        /// Same as the previous constructor but with a caller-chosen service path in place of
        /// CONTEXT_PATH.
        /// </summary>
        public DataContentActionsService(ServerUri serverUri, string service): 
                base(serverUri, service) {
        }
    }
}
