/*
 * Client proxy for a SOAP web service that covers curves, curve definitions, groups, folders, rule
 * packages, scripts, shapes, products and contract data, test cases, validation, audit and
 * reference lists. Each synchronous method puts its arguments into an object array in declaration
 * order, passes that array and its own method name to the inherited Invoke, and casts element 0 of
 * the reply to its declared return type. Array replies that come back null are replaced with a
 * zero-length array, while single-object replies are passed through as they are. Each ...Async
 * method runs the matching synchronous method on a thread-pool task through Task.Run and adds no
 * network handling of its own. The constructors turn a URL string or ServerUri into a server and
 * service path for the ServiceAPI base, which must be set up before any call is made.
 */
using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Threading.Tasks;

using ObteTo.Gdm.API;

namespace ObteTo.Gcb.API {
    /// <summary>
    /// Hidden from COM. Apart from the constant below, the class declares no fields, so any
    /// connection or credential state it uses comes from ServiceAPI.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class CurveActionsService : ServiceAPI {

        
        /// <summary>
        /// Only the parameterless constructor reads this path. The ServerUri constructor repeats
        /// the same text as a literal, so a change to the service path has to be made in both
        /// places.
        /// </summary>
        protected const string CONTEXT_PATH = "gcb-sa-ws/CurveActionsService";

        
        /// <summary>
        /// Background form of CompileRulePackage. The task's array is never null, because the
        /// synchronous call replaces a null reply with an empty RuleError array, so an empty result
        /// means no errors were returned.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<RuleError[]> CompileRulePackageAsync(RulePackage rulePackage) {
            // Task.Run queues the blocking round trip on the thread pool and returns at once. An
            // exception from Invoke is stored in the task and rethrown when the caller awaits it,
            // not at this call. No cancellation token is accepted.
            return Task.Run(() => { return this.CompileRulePackage(rulePackage); }); 
        }
        
        /// <summary>
        /// Runs DebugRulePackage on a pool thread. The DebugRuleExecution result has no fallback,
        /// so a null reply reaches the awaiting caller as null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<DebugRuleExecution> DebugRulePackageAsync(RulePackage rulePackage, TestCase testCase) {
            return Task.Run(() => { return this.DebugRulePackage(rulePackage, testCase); }); 
        }

        /// <summary>
        /// Returns a non-generic Task that completes when RevertRulePackage returns. Awaiting it
        /// only signals that the call finished or rethrows its failure.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task RevertRulePackageAsync(string uri, int version) {
            return Task.Run(() => { this.RevertRulePackage(uri, version); }); 
        }
        
        /// <summary>
        /// Sends uri, version and state unchanged to SetRulePackageVersionState. The integer state
        /// is not range-checked on this side.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task SetRulePackageVersionStateAsync(string uri, int version, int state) {
            return Task.Run(() => { this.SetRulePackageVersionState(uri, version, state); }); 
        }
        
        /// <summary>
        /// Background form of LockRule. The lambda captures the uri argument, so the value passed
        /// at call time is the one sent.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task LockRuleAsync(string uri) {
            return Task.Run(() => { this.LockRule(uri); }); 
        }
        
        /// <summary>
        /// Background form of UnlockRule. Like LockRuleAsync, it takes only a uri and yields no
        /// value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task UnlockRuleAsync(string uri) {
            return Task.Run(() => { this.UnlockRule(uri); }); 
        }

        /// <summary>
        /// Task form of GetLatestRulePackage. Single objects get no empty fallback, so the result
        /// may be null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<RulePackage> GetLatestRulePackageAsync(string uri) {
            return Task.Run(() => { return this.GetLatestRulePackage(uri); }); 
        }

        /// <summary>
        /// Same shape as GetLatestRulePackageAsync but calls the GetRulePackage operation. The two
        /// differ only in the operation name that is sent.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<RulePackage> GetRulePackageAsync(string uri) {
            return Task.Run(() => { return this.GetRulePackage(uri); }); 
        }

        /// <summary>
        /// Deletes several rule packages with one shared reason in a single request, not one task
        /// per uri.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteRulePackagesAsync(string[] uris, string reason) {
            return Task.Run(() => { this.DeleteRulePackages(uris, reason); }); 
        }
        
        /// <summary>
        /// Single-uri counterpart of DeleteRulePackagesAsync. It is sent as its own operation, not
        /// as a one-element array.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteRulePackageAsync(string uri, string reason) {
            return Task.Run(() => { this.DeleteRulePackage(uri, reason); }); 
        }
        
        /// <summary>
        /// The task yields the RulePackage the service sends back, not the argument. Use the
        /// result, not the object passed in, as the saved state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<RulePackage> UpdateRulePackageAsync(RulePackage rulePackage) {
            return Task.Run(() => { return this.UpdateRulePackage(rulePackage); }); 
        }

        /// <summary>
        /// Parameterless listing. The task yields an empty CurveFolder array, never null, when the
        /// reply carries no folders.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<CurveFolder[]> GetAllCurveFoldersAsync() {
            return Task.Run(() => { return this.GetAllCurveFolders(); }); 
        }
        
        /// <summary>
        /// Same null handling as GetAllCurveFoldersAsync. It differs only in calling
        /// GetUserCurveFolders.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<CurveFolder[]> GetUserCurveFoldersAsync() {
            return Task.Run(() => { return this.GetUserCurveFolders(); }); 
        }

        /// <summary>
        /// Fetches one folder by uri on a pool thread. A null reply stays null because
        /// single-object results have no fallback.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<CurveFolder> GetCurveFolderAsync(string uri) {
            return Task.Run(() => { return this.GetCurveFolder(uri); }); 
        }

        /// <summary>
        /// Background form of DeleteCurveFolder. The reason string goes along with the uri in the
        /// same request.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteCurveFolderAsync(string uri, string reason) {
            return Task.Run(() => { this.DeleteCurveFolder(uri, reason); }); 
        }
        
        /// <summary>
        /// Yields the folder returned by UpdateCurveFolder, which may differ from the one passed
        /// in.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<CurveFolder> UpdateCurveFolderAsync(CurveFolder folder) {
            return Task.Run(() => { return this.UpdateCurveFolder(folder); }); 
        }

        /// <summary>
        /// Background form of ForceCurveSnapshotForGroup. It takes only the group uri and yields no
        /// value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task ForceCurveSnapshotForGroupAsync(string uri) {
            return Task.Run(() => { this.ForceCurveSnapshotForGroup(uri); }); 
        }
        
        /// <summary>
        /// All four arguments, including the qty count and the includeLive flag, are captured and
        /// sent unchanged. qty is not bounds-checked here.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteSnapshotsForGroupAsync(string uri, int qty, string reason, bool includeLive) {
            return Task.Run(() => { this.DeleteSnapshotsForGroup(uri, qty, reason, includeLive); }); 
        }
        
        /// <summary>
        /// ApproveGroupAsync and the three group actions after it share the uri, ondate and message
        /// signature. ondate is a string and nothing on this side parses or checks its format.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task ApproveGroupAsync(string uri, string ondate, string message) {
            return Task.Run(() => { this.ApproveGroup(uri, ondate, message); }); 
        }
        
        /// <summary>
        /// Background form of UnapproveGroup, with the same three string arguments as
        /// ApproveGroupAsync.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task UnapproveGroupAsync(string uri, string ondate, string message) {
            return Task.Run(() => { this.UnapproveGroup(uri, ondate, message); }); 
        }
        
        /// <summary>
        /// Background form of LockGroup. ondate and message are sent exactly as given.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task LockGroupAsync(string uri, string ondate, string message) {
            return Task.Run(() => { this.LockGroup(uri, ondate, message); }); 
        }
        
        /// <summary>
        /// Background form of UnlockGroup. It mirrors LockGroupAsync and yields no value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task UnlockGroupAsync(string uri, string ondate, string message) {
            return Task.Run(() => { this.UnlockGroup(uri, ondate, message); }); 
        }
        
        /// <summary>
        /// Sends a uri array and one ondate in a single TriggerFinalisers request. Every uri in the
        /// array is paired with that same date.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task TriggerFinalisersAsync(string[] uris, string ondate) {
            return Task.Run(() => { this.TriggerFinalisers(uris, ondate); }); 
        }

        /// <summary>
        /// Task form of GetAllGroupStatuses for one ondate. The array is empty, never null, when no
        /// statuses come back.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<CurveGroupStatus[]> GetAllGroupStatusesAsync(string ondate) {
            return Task.Run(() => { return this.GetAllGroupStatuses(ondate); }); 
        }

        /// <summary>
        /// Status for one group on one ondate. The single CurveGroupStatus result may be null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<CurveGroupStatus> GetGroupStatusAsync(string uri, string ondate) {
            return Task.Run(() => { return this.GetGroupStatus(uri, ondate); }); 
        }

        /// <summary>
        /// Lists every group. The synchronous call turns a null reply into an empty CurveGroup
        /// array.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<CurveGroup[]> GetAllGroupsAsync() {
            return Task.Run(() => { return this.GetAllGroups(); }); 
        }

        /// <summary>
        /// Fetches one CurveGroup by uri. The result is null when the reply is null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<CurveGroup> GetGroupAsync(string uri) {
            return Task.Run(() => { return this.GetGroup(uri); }); 
        }

        /// <summary>
        /// Background form of DeleteGroup, sending the uri with a reason string.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteGroupAsync(string uri, string reason) {
            return Task.Run(() => { this.DeleteGroup(uri, reason); }); 
        }
        
        /// <summary>
        /// Yields the CurveGroup the service returns from UpdateGroup, not the argument.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<CurveGroup> UpdateGroupAsync(CurveGroup group) {
            return Task.Run(() => { return this.UpdateGroup(group); }); 
        }

        /// <summary>
        /// Task form of GetCurveHierarchy. The string array it yields is never null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<string[]> GetCurveHierarchyAsync() {
            return Task.Run(() => { return this.GetCurveHierarchy(); }); 
        }

        /// <summary>
        /// Background form of ApproveCurve. Unlike the group actions, curve actions take no ondate,
        /// only uri and message.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task ApproveCurveAsync(string uri, string message) {
            return Task.Run(() => { this.ApproveCurve(uri, message); }); 
        }
        
        /// <summary>
        /// Background form of UnapproveCurve, with the same uri and message arguments as
        /// ApproveCurveAsync.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task UnapproveCurveAsync(string uri, string message) {
            return Task.Run(() => { this.UnapproveCurve(uri, message); }); 
        }
        
        /// <summary>
        /// Background form of LockCurve. It yields no value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task LockCurveAsync(string uri, string message) {
            return Task.Run(() => { this.LockCurve(uri, message); }); 
        }
        
        /// <summary>
        /// Background form of UnlockCurve, the reverse of LockCurveAsync.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task UnlockCurveAsync(string uri, string message) {
            return Task.Run(() => { this.UnlockCurve(uri, message); }); 
        }

        /// <summary>
        /// Task form of GetForwardContractsForDefinition. The ForwardContract array is empty rather
        /// than null when nothing is returned.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ForwardContract[]> GetForwardContractsForDefinitionAsync(string uri, string ondate) {
            return Task.Run(() => { return this.GetForwardContractsForDefinition(uri, ondate); }); 
        }

        /// <summary>
        /// Lists version infos for one curve definition uri. The array is never null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<CurveDefinitionInfo[]> GetAllCurveDefinitionVersionInfosAsync(string uri) {
            return Task.Run(() => { return this.GetAllCurveDefinitionVersionInfos(uri); }); 
        }

        /// <summary>
        /// Fetches one numbered version of a curve definition. The result may be null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<CurveDefinition> GetCurveDefinitionVersionAsync(string uri, int version) {
            return Task.Run(() => { return this.GetCurveDefinitionVersion(uri, version); }); 
        }

        /// <summary>
        /// Deletes the listed version numbers of one definition in one request with a shared
        /// reason.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteCurveDefinitionVersionsAsync(string uri, int[] versions, string reason) {
            return Task.Run(() => { this.DeleteCurveDefinitionVersions(uri, versions, reason); }); 
        }
        
        /// <summary>
        /// Lists infos for all curve definitions. The array is never null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<CurveDefinitionInfo[]> GetAllCurveDefinitionInfosAsync() {
            return Task.Run(() => { return this.GetAllCurveDefinitionInfos(); }); 
        }

        /// <summary>
        /// Lists full curve definitions. Same null handling as GetAllCurveDefinitionInfosAsync,
        /// with a heavier payload type.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<CurveDefinition[]> GetAllCurveDefinitionsAsync() {
            return Task.Run(() => { return this.GetAllCurveDefinitions(); }); 
        }

        /// <summary>
        /// Passes the search string through unchanged. The resulting array is never null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<CurveDefinition[]> SearchCurveDefinitionsAsync(string searchString) {
            return Task.Run(() => { return this.SearchCurveDefinitions(searchString); }); 
        }

        /// <summary>
        /// Fetches definitions for several uris in one request. The array is never null, but its
        /// length is whatever the service returns.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<CurveDefinition[]> GetCurveDefinitionsForUrisAsync(string[] uris) {
            return Task.Run(() => { return this.GetCurveDefinitionsForUris(uris); }); 
        }

        /// <summary>
        /// Background form of SetCurveDefinitionVersionState. state is sent as an unchecked int.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task SetCurveDefinitionVersionStateAsync(string uri, int version, int state) {
            return Task.Run(() => { this.SetCurveDefinitionVersionState(uri, version, state); }); 
        }

        /// <summary>
        /// Yields the documentation string for a uri. Strings get no fallback, so the result may be
        /// null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<string> GetCurveDocumentationAsync(string uri) {
            return Task.Run(() => { return this.GetCurveDocumentation(uri); }); 
        }
        
        /// <summary>
        /// Background form of SetCurveDocumentation. The documentation text is sent as given.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task SetCurveDocumentationAsync(string uri, string documentation) {
            return Task.Run(() => { this.SetCurveDocumentation(uri, documentation); }); 
        }

        /// <summary>
        /// Task form of GetLatestCurveDefinition. The result may be null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<CurveDefinition> GetLatestCurveDefinitionAsync(string uri) {
            return Task.Run(() => { return this.GetLatestCurveDefinition(uri); }); 
        }

        /// <summary>
        /// Task form of GetCurveDefinition. It differs from GetLatestCurveDefinitionAsync only in
        /// the operation called.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<CurveDefinition> GetCurveDefinitionAsync(string uri) {
            return Task.Run(() => { return this.GetCurveDefinition(uri); }); 
        }

        /// <summary>
        /// Background form of RollbackCurveDefinition to the given version number.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task RollbackCurveDefinitionAsync(string uri, int version) {
            return Task.Run(() => { this.RollbackCurveDefinition(uri, version); }); 
        }
        
        /// <summary>
        /// Deletes several curve definitions with one shared reason in a single request.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteCurveDefinitionsAsync(string[] uris, string reason) {
            return Task.Run(() => { this.DeleteCurveDefinitions(uris, reason); }); 
        }
        
        /// <summary>
        /// Single-uri form of DeleteCurveDefinitionsAsync, sent as a separate operation.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteCurveDefinitionAsync(string uri, string reason) {
            return Task.Run(() => { this.DeleteCurveDefinition(uri, reason); }); 
        }
        
        /// <summary>
        /// Yields the definitions the service returns from UpdateCurveDefinitions. The array is
        /// never null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<CurveDefinition[]> UpdateCurveDefinitionsAsync(CurveDefinition[] definitions) {
            return Task.Run(() => { return this.UpdateCurveDefinitions(definitions); }); 
        }
        
        /// <summary>
        /// Yields the single definition returned by UpdateCurveDefinition, which may be null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<CurveDefinition> UpdateCurveDefinitionAsync(CurveDefinition definition) {
            return Task.Run(() => { return this.UpdateCurveDefinition(definition); }); 
        }

        /// <summary>
        /// Lists products for a source and folder id. The array is never null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Product[]> GetProductsForFolderAsync(string source, string folderid) {
            return Task.Run(() => { return this.GetProductsForFolder(source, folderid); }); 
        }

        /// <summary>
        /// Lists sub-folders for a source and folder id. The ProductFolder array is never null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ProductFolder[]> GetProductFoldersAsync(string source, string folderid) {
            return Task.Run(() => { return this.GetProductFolders(source, folderid); }); 
        }

        /// <summary>
        /// Task form of GetLatestContractDataForProduct. The ContractData result has no fallback.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ContractData> GetLatestContractDataForProductAsync(string product, string profile, string ondate) {
            return Task.Run(() => { return this.GetLatestContractDataForProduct(product, profile, ondate); }); 
        }
        
        /// <summary>
        /// Lists product sources. The string array is never null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<string[]> GetProductSourcesAsync() {
            return Task.Run(() => { return this.GetProductSources(); }); 
        }

        /// <summary>
        /// Lists filters for one source. The array is never null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<string[]> GetProductFiltersForSourceAsync(string source) {
            return Task.Run(() => { return this.GetProductFiltersForSource(source); }); 
        }

        /// <summary>
        /// Lists filters without a source argument. The array is never null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<string[]> GetProductFiltersAsync() {
            return Task.Run(() => { return this.GetProductFilters(); }); 
        }

        /// <summary>
        /// One page of product search results. page and pageSize are sent as given, and the array
        /// is never null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Product[]> SearchProductsAsync(ProductSearchCriteria criteria, int page, int pageSize) {
            return Task.Run(() => { return this.SearchProducts(criteria, page, pageSize); }); 
        }

        /// <summary>
        /// Count for the same criteria type as SearchProductsAsync. Pair the two to work out how
        /// many pages there are.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<int> SearchProductsCountAsync(ProductSearchCriteria criteria) {
            return Task.Run(() => { return this.SearchProductsCount(criteria); }); 
        }

        /// <summary>
        /// Lists ondates for a product and profile as strings. The array is never null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<string[]> GetContractOnDatesAsync(string product, string profile) {
            return Task.Run(() => { return this.GetContractOnDates(product, profile); }); 
        }

        /// <summary>
        /// Unlike SearchProductsAsync, this yields a single ProductSearchResults object with no
        /// null fallback.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ProductSearchResults> GetProductsAsync(string source, ProductSearchCriteria criteria, int page, int pageSize) {
            return Task.Run(() => { return this.GetProducts(source, criteria, page, pageSize); }); 
        }
        
        /// <summary>
        /// Fetches one product by its string key. The result may be null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Product> GetProductAsync(string product) {
            return Task.Run(() => { return this.GetProduct(product); }); 
        }

        /// <summary>
        /// Yields the products returned by UpdateProducts. The array is never null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Product[]> UpdateProductsAsync(Product[] products) {
            return Task.Run(() => { return this.UpdateProducts(products); }); 
        }
        
        /// <summary>
        /// Yields the product returned by UpdateProduct, which may be null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Product> UpdateProductAsync(Product product) {
            return Task.Run(() => { return this.UpdateProduct(product); }); 
        }

        /// <summary>
        /// Yields the ContractDataSeries returned by UpdateContractDataSeries, with no null
        /// fallback.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ContractDataSeries> UpdateContractDataSeriesAsync(ContractDataSeries data) {
            return Task.Run(() => { return this.UpdateContractDataSeries(data); }); 
        }

        /// <summary>
        /// Yields the ContractData array returned by UpdateContractDatas. The array is never null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ContractData[]> UpdateContractDatasAsync(ContractData[] datas) {
            return Task.Run(() => { return this.UpdateContractDatas(datas); }); 
        }

        /// <summary>
        /// Yields the single ContractData returned by UpdateContractData.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ContractData> UpdateContractDataAsync(ContractData data) {
            return Task.Run(() => { return this.UpdateContractData(data); }); 
        }

        /// <summary>
        /// Lists every product. The array is never null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Product[]> GetAllProductsAsync() {
            return Task.Run(() => { return this.GetAllProducts(); }); 
        }

        /// <summary>
        /// Deletes products by their string keys, not by Product objects, in one request.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteProductsAsync(string[] products) {
            return Task.Run(() => { this.DeleteProducts(products); }); 
        }
        
        /// <summary>
        /// Single-key form of DeleteProductsAsync.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteProductAsync(string product) {
            return Task.Run(() => { this.DeleteProduct(product); }); 
        }
        
        /// <summary>
        /// Deletes contract data for one product and profile across an array of ondates in one
        /// request.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteContractDatasForProductAsync(string product, string profile, string[] ondates) {
            return Task.Run(() => { this.DeleteContractDatasForProduct(product, profile, ondates); }); 
        }
        
        /// <summary>
        /// Single-ondate form of DeleteContractDatasForProductAsync.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteContractDataForProductAsync(string product, string profile, string ondate) {
            return Task.Run(() => { this.DeleteContractDataForProduct(product, profile, ondate); }); 
        }
        
        /// <summary>
        /// Deletes series data between start and end strings. Their order and format are not
        /// checked here.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteContractSeriesDataForProductAsync(string product, string profile, string start, string end) {
            return Task.Run(() => { this.DeleteContractSeriesDataForProduct(product, profile, start, end); }); 
        }

        /// <summary>
        /// Task form of GetCombinedDatasForProduct. The options string is passed through unchanged
        /// and the CurveMatrix may be null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<CurveMatrix> GetCombinedDatasForProductAsync(string product, string profile, string startOndate, string endOndate, string options) {
            return Task.Run(() => { return this.GetCombinedDatasForProduct(product, profile, startOndate, endOndate, options); }); 
        }
        
        /// <summary>
        /// Lists contract data infos for a product, profile and ondate range. The array is never
        /// null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ContractDataInfo[]> GetContractDataInfosForProductAsync(string product, string profile, string startOndate, string endOndate) {
            return Task.Run(() => { return this.GetContractDataInfosForProduct(product, profile, startOndate, endOndate); }); 
        }

        /// <summary>
        /// Fetches the series for a product and profile. The result may be null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ContractDataSeries> GetContractDataSeriesForProductAsync(string product, string profile) {
            return Task.Run(() => { return this.GetContractDataSeriesForProduct(product, profile); }); 
        }
        
        /// <summary>
        /// Fetches contract data for one ondate. The result may be null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ContractData> GetContractDataForProductAsync(string product, string profile, string ondate) {
            return Task.Run(() => { return this.GetContractDataForProduct(product, profile, ondate); }); 
        }

        /// <summary>
        /// Lists profiles for a product. The ProfileInfo array is never null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ProfileInfo[]> GetProfilesForProductAsync(string product) {
            return Task.Run(() => { return this.GetProfilesForProduct(product); }); 
        }

        /// <summary>
        /// One page of finaliser logs. Unlike the other paged searches, there is no pageSize
        /// argument.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<FinaliserLog[]> GetFinaliserLogsAsync(FinaliserLogFilter criteria, int page) {
            return Task.Run(() => { return this.GetFinaliserLogs(criteria, page); }); 
        }

        /// <summary>
        /// One page of audit entries. The array is never null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<AuditLog[]> SearchAuditAsync(AuditLogFilter filter, int page, int pageSize) {
            return Task.Run(() => { return this.SearchAudit(filter, page, pageSize); }); 
        }

        /// <summary>
        /// Count for the same filter type as SearchAuditAsync, used to size paging.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<int> SearchAuditCountAsync(AuditLogFilter filter) {
            return Task.Run(() => { return this.SearchAuditCount(filter); }); 
        }

        /// <summary>
        /// Lists services. The ServiceInfo array is never null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ServiceInfo[]> GetAllServicesAsync() {
            return Task.Run(() => { return this.GetAllServices(); }); 
        }

        /// <summary>
        /// Lists finaliser profiles. The array is never null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<FinaliserProfile[]> GetAllFinaliserProfilesAsync() {
            return Task.Run(() => { return this.GetAllFinaliserProfiles(); }); 
        }

        /// <summary>
        /// Fetches one finaliser profile by code. The result may be null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<FinaliserProfile> GetFinaliserProfileAsync(string code) {
            return Task.Run(() => { return this.GetFinaliserProfile(code); }); 
        }

        /// <summary>
        /// Deletes a finaliser profile by code. No reason argument is taken.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteFinaliserProfileAsync(string code) {
            return Task.Run(() => { this.DeleteFinaliserProfile(code); }); 
        }
        
        /// <summary>
        /// Yields the profile returned by UpdateFinaliserProfile.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<FinaliserProfile> UpdateFinaliserProfileAsync(FinaliserProfile profile) {
            return Task.Run(() => { return this.UpdateFinaliserProfile(profile); }); 
        }

        /// <summary>
        /// Lists calendar types. The array is never null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<CalendarType[]> GetAllCalendarTypesAsync() {
            return Task.Run(() => { return this.GetAllCalendarTypes(); }); 
        }

        /// <summary>
        /// Fetches one calendar type by code. The result may be null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<CalendarType> GetCalendarTypeAsync(string code) {
            return Task.Run(() => { return this.GetCalendarType(code); }); 
        }

        /// <summary>
        /// Deletes a calendar type by code.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteCalendarTypeAsync(string code) {
            return Task.Run(() => { this.DeleteCalendarType(code); }); 
        }
        
        /// <summary>
        /// Yields the calendar type returned by UpdateCalendarType.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<CalendarType> UpdateCalendarTypeAsync(CalendarType calendarType) {
            return Task.Run(() => { return this.UpdateCalendarType(calendarType); }); 
        }

        /// <summary>
        /// Lists units. The array is never null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Unit[]> GetAllUnitsAsync() {
            return Task.Run(() => { return this.GetAllUnits(); }); 
        }

        /// <summary>
        /// Fetches one unit by code. The result may be null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Unit> GetUnitAsync(string code) {
            return Task.Run(() => { return this.GetUnit(code); }); 
        }

        /// <summary>
        /// Deletes a unit by code.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteUnitAsync(string code) {
            return Task.Run(() => { this.DeleteUnit(code); }); 
        }
        
        /// <summary>
        /// Yields the unit returned by UpdateUnit.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Unit> UpdateUnitAsync(Unit unit) {
            return Task.Run(() => { return this.UpdateUnit(unit); }); 
        }

        /// <summary>
        /// Passes the range string unchanged to GetRolloverIndexes. The array is never null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<string[]> GetRolloverIndexesAsync(string range) {
            return Task.Run(() => { return this.GetRolloverIndexes(range); }); 
        }

        /// <summary>
        /// Same shape as GetRolloverIndexesAsync but calls GetHolidayIndexes.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<string[]> GetHolidayIndexesAsync(string range) {
            return Task.Run(() => { return this.GetHolidayIndexes(range); }); 
        }

        /// <summary>
        /// Lists currencies as strings. The array is never null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<string[]> GetAllCurrenciesAsync() {
            return Task.Run(() => { return this.GetAllCurrencies(); }); 
        }

        /// <summary>
        /// Lists categories as strings. The array is never null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<string[]> GetAllCategoriesAsync() {
            return Task.Run(() => { return this.GetAllCategories(); }); 
        }

        /// <summary>
        /// The result is never null, because GetCompanyProperties is the only single-object call
        /// here that substitutes a new SimpleProperties for a null reply.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<SimpleProperties> GetCompanyPropertiesAsync() {
            return Task.Run(() => { return this.GetCompanyProperties(); }); 
        }

        /// <summary>
        /// Yields the process log string for a shape uri. The result may be null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<string> GetShapeProcessLogAsync(string uri) {
            return Task.Run(() => { return this.GetShapeProcessLog(uri); }); 
        }

        /// <summary>
        /// Lists version information for a shape. The array is never null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<VersionInformation[]> GetShapeVersionsAsync(string uri) {
            return Task.Run(() => { return this.GetShapeVersions(uri); }); 
        }

        /// <summary>
        /// Lists ondates for a shape. The array is never null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<string[]> GetShapeOnDatesAsync(string uri) {
            return Task.Run(() => { return this.GetShapeOnDates(uri); }); 
        }

        /// <summary>
        /// Background form of BuildShape for one uri and ondate. It yields no value, so read the
        /// result back with GetShapeAsync or GetShapeProcessLogAsync.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task BuildShapeAsync(string uri, string ondate, string message) {
            return Task.Run(() => { this.BuildShape(uri, ondate, message); }); 
        }

        /// <summary>
        /// Fetches several shapes in one request. The array is never null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Shape[]> GetShapesAsync(string[] uris) {
            return Task.Run(() => { return this.GetShapes(uris); }); 
        }

        /// <summary>
        /// Fetches one shape. The result may be null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Shape> GetShapeAsync(string uri) {
            return Task.Run(() => { return this.GetShape(uri); }); 
        }
        
        /// <summary>
        /// Deletes several shapes in one request. Shape deletes take no reason argument.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteShapesAsync(string[] uris) {
            return Task.Run(() => { this.DeleteShapes(uris); }); 
        }
        
        /// <summary>
        /// Single-uri form of DeleteShapesAsync.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteShapeAsync(string uri) {
            return Task.Run(() => { this.DeleteShape(uri); }); 
        }
        
        /// <summary>
        /// Yields the shapes returned by UpdateShapes. The array is never null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Shape[]> UpdateShapesAsync(Shape[] shapes) {
            return Task.Run(() => { return this.UpdateShapes(shapes); }); 
        }
        
        /// <summary>
        /// Yields the shape returned by UpdateShape.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Shape> UpdateShapeAsync(Shape shape) {
            return Task.Run(() => { return this.UpdateShape(shape); }); 
        }

        /// <summary>
        /// Lists shape definitions. The array is never null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ShapeDefinition[]> GetAllShapeDefinitionsAsync() {
            return Task.Run(() => { return this.GetAllShapeDefinitions(); }); 
        }

        /// <summary>
        /// Fetches one shape definition. The result may be null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ShapeDefinition> GetShapeDefinitionAsync(string uri) {
            return Task.Run(() => { return this.GetShapeDefinition(uri); }); 
        }

        /// <summary>
        /// Deletes several shape definitions. No reason argument is taken.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteShapeDefinitionsAsync(string[] uris) {
            return Task.Run(() => { this.DeleteShapeDefinitions(uris); }); 
        }
        
        /// <summary>
        /// Single-uri form of DeleteShapeDefinitionsAsync.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteShapeDefinitionAsync(string uri) {
            return Task.Run(() => { this.DeleteShapeDefinition(uri); }); 
        }
        
        /// <summary>
        /// Yields the definitions returned by UpdateShapeDefinitions. The array is never null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ShapeDefinition[]> UpdateShapeDefinitionsAsync(ShapeDefinition[] definitions) {
            return Task.Run(() => { return this.UpdateShapeDefinitions(definitions); }); 
        }
        
        /// <summary>
        /// Yields the definition returned by UpdateShapeDefinition.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ShapeDefinition> UpdateShapeDefinitionAsync(ShapeDefinition definition) {
            return Task.Run(() => { return this.UpdateShapeDefinition(definition); }); 
        }

        /// <summary>
        /// Lists version infos for one script uri. The array is never null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ScriptInfo[]> GetAllScriptVersionInfosAsync(string uri) {
            return Task.Run(() => { return this.GetAllScriptVersionInfos(uri); }); 
        }

        /// <summary>
        /// Fetches one numbered version of a script. The result may be null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Script> GetScriptVersionAsync(string uri, int version) {
            return Task.Run(() => { return this.GetScriptVersion(uri, version); }); 
        }

        /// <summary>
        /// Deletes the listed version numbers of one script with a shared reason.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteScriptVersionsAsync(string uri, int[] versions, string reason) {
            return Task.Run(() => { this.DeleteScriptVersions(uri, versions, reason); }); 
        }
        
        /// <summary>
        /// Background form of RollbackScript, a separate operation from RevertScriptAsync.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task RollbackScriptAsync(string uri, int version) {
            return Task.Run(() => { this.RollbackScript(uri, version); }); 
        }

        /// <summary>
        /// Lists full scripts. The array is never null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Script[]> GetAllScriptsAsync() {
            return Task.Run(() => { return this.GetAllScripts(); }); 
        }

        /// <summary>
        /// Lists script infos. The array is never null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ScriptInfo[]> GetAllScriptInfosAsync() {
            return Task.Run(() => { return this.GetAllScriptInfos(); }); 
        }

        /// <summary>
        /// Fetches scripts for several uris in one request. The array is never null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Script[]> GetScriptsForUrisAsync(string[] uris) {
            return Task.Run(() => { return this.GetScriptsForUris(uris); }); 
        }

        /// <summary>
        /// Yields the string returned by CompileScript. It may be null, and nothing here interprets
        /// it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<string> CompileScriptAsync(Script script) {
            return Task.Run(() => { return this.CompileScript(script); }); 
        }
        
        /// <summary>
        /// Background form of RevertScript, which is sent as its own operation rather than as
        /// RollbackScript.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task RevertScriptAsync(string uri, int version) {
            return Task.Run(() => { this.RevertScript(uri, version); }); 
        }

        /// <summary>
        /// Background form of SetScriptVersionState. state is an unchecked int.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task SetScriptVersionStateAsync(string uri, int version, int state) {
            return Task.Run(() => { this.SetScriptVersionState(uri, version, state); }); 
        }

        /// <summary>
        /// Fetches the latest script for a uri. The result may be null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Script> GetLatestScriptAsync(string uri) {
            return Task.Run(() => { return this.GetLatestScript(uri); }); 
        }

        /// <summary>
        /// Fetches a script by uri through GetScript. The result may be null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Script> GetScriptAsync(string uri) {
            return Task.Run(() => { return this.GetScript(uri); }); 
        }

        /// <summary>
        /// Deletes several scripts with one shared reason.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteScriptsAsync(string[] uris, string reason) {
            return Task.Run(() => { this.DeleteScripts(uris, reason); }); 
        }
        
        /// <summary>
        /// Single-uri form of DeleteScriptsAsync.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteScriptAsync(string uri, string reason) {
            return Task.Run(() => { this.DeleteScript(uri, reason); }); 
        }
        
        /// <summary>
        /// Yields the script returned by UpdateScript.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Script> UpdateScriptAsync(Script script) {
            return Task.Run(() => { return this.UpdateScript(script); }); 
        }

        /// <summary>
        /// Exports several uris under one messageType. The result is a single string that may be
        /// null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<string> ExportUrisAsync(string messageType, string[] uris) {
            return Task.Run(() => { return this.ExportUris(messageType, uris); }); 
        }

        /// <summary>
        /// Single-uri form of ExportUrisAsync.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<string> ExportUriAsync(string messageType, string uri) {
            return Task.Run(() => { return this.ExportUri(messageType, uri); }); 
        }

        /// <summary>
        /// Sends parallel filenames and contents arrays in one import. Their lengths are not
        /// compared here.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<string> ImportFilesContentAsync(string messageType, string[] filenames, string[] contents) {
            return Task.Run(() => { return this.ImportFilesContent(messageType, filenames, contents); }); 
        }

        /// <summary>
        /// Single-file form of ImportFilesContentAsync.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<string> ImportFileContentAsync(string messageType, string filename, string content) {
            return Task.Run(() => { return this.ImportFileContent(messageType, filename, content); }); 
        }

        /// <summary>
        /// Background form of RunValidations. It yields no value, unlike RunValidationReportAsync.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task RunValidationsAsync(string[] uris, int ondates) {
            return Task.Run(() => { this.RunValidations(uris, ondates); }); 
        }
        
        /// <summary>
        /// Same arguments as RunValidationsAsync but yields the ValidationResult, which may be
        /// null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ValidationResult> RunValidationReportAsync(string[] uris, int ondates) {
            return Task.Run(() => { return this.RunValidationReport(uris, ondates); }); 
        }

        /// <summary>
        /// Background form of ClearValidationInformation for the given uris and ondates value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task ClearValidationInformationAsync(string[] uris, int ondates) {
            return Task.Run(() => { this.ClearValidationInformation(uris, ondates); }); 
        }
        
        /// <summary>
        /// Validates in-memory definitions rather than stored uris. The ValidationResult may be
        /// null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ValidationResult> RunValidationTestAsync(CurveDefinition[] definitions, int ondates) {
            return Task.Run(() => { return this.RunValidationTest(definitions, ondates); }); 
        }

        /// <summary>
        /// Fetches statistics for one uri and ondates value. The result may be null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ValidationStatistics> GetCurveStatisticsAsync(string uri, int ondates) {
            return Task.Run(() => { return this.GetCurveStatistics(uri, ondates); }); 
        }

        /// <summary>
        /// Lists test cases for a rule package. The array is never null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<TestCase[]> GetTestCasesForRulePackageAsync(string uri) {
            return Task.Run(() => { return this.GetTestCasesForRulePackage(uri); }); 
        }

        /// <summary>
        /// Lists test cases for a curve. The array is never null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<TestCase[]> GetTestCasesForCurveAsync(string uri) {
            return Task.Run(() => { return this.GetTestCasesForCurve(uri); }); 
        }

        /// <summary>
        /// Deletes one test case by uri. No reason argument is taken.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteTestCaseAsync(string uri) {
            return Task.Run(() => { this.DeleteTestCase(uri); }); 
        }

        /// <summary>
        /// Fetches one test case. The result may be null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<TestCase> GetTestCaseAsync(string uri) {
            return Task.Run(() => { return this.GetTestCase(uri); }); 
        }
        
        /// <summary>
        /// Yields the test cases returned by UpdateTestCases. The array is never null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<TestCase[]> UpdateTestCasesAsync(TestCase[] testCases) {
            return Task.Run(() => { return this.UpdateTestCases(testCases); }); 
        }
        
        /// <summary>
        /// Yields the test case returned by UpdateTestCase.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<TestCase> UpdateTestCaseAsync(TestCase testCase) {
            return Task.Run(() => { return this.UpdateTestCase(testCase); }); 
        }

        /// <summary>
        /// Fetches live state for a curve uri. The result may be null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<LiveCurveStateInfo> GetLiveCurveStateAsync(string uri) {
            return Task.Run(() => { return this.GetLiveCurveState(uri); }); 
        }

        /// <summary>
        /// Background form of ForceCurveSnapshot for a single curve, the one-curve counterpart of
        /// ForceCurveSnapshotForGroupAsync.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task ForceCurveSnapshotAsync(string uri) {
            return Task.Run(() => { this.ForceCurveSnapshot(uri); }); 
        }

        /// <summary>
        /// Lists profiles for a curve as strings. The array is never null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<string[]> GetCurveProfilesAsync(string uri) {
            return Task.Run(() => { return this.GetCurveProfiles(uri); }); 
        }

        /// <summary>
        /// Fetches the audit object for a curve. The result may be null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<CurveAudit> GetCurveAuditAsync(string uri) {
            return Task.Run(() => { return this.GetCurveAudit(uri); }); 
        }
        
        /// <summary>
        /// One page of curve infos. The array is never null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<CurveInfo[]> SearchCurvesAsync(CurveSearchCriteria criteria, int page, int pageSize) {
            return Task.Run(() => { return this.SearchCurves(criteria, page, pageSize); }); 
        }

        /// <summary>
        /// Yields the curves returned by SaveCurves. The array is never null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Curve[]> SaveCurvesAsync(Curve[] curves, string reason) {
            return Task.Run(() => { return this.SaveCurves(curves, reason); }); 
        }

        /// <summary>
        /// Returns a non-generic Task because SaveCurve is void, unlike SaveCurvesAsync, which
        /// yields the saved curves.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task SaveCurveAsync(Curve curve, string reason) {
            return Task.Run(() => { this.SaveCurve(curve, reason); }); 
        }

        /// <summary>
        /// Lists version information for a curve. The array is never null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<VersionInformation[]> GetCurveVersionsAsync(string uri) {
            return Task.Run(() => { return this.GetCurveVersions(uri); }); 
        }
        
        /// <summary>
        /// Maps several uris to version uris in one request. The array is never null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<string[]> GetCurveVersionUrisAsync(string[] uris) {
            return Task.Run(() => { return this.GetCurveVersionUris(uris); }); 
        }

        /// <summary>
        /// Lists ondates for a curve. The array is never null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<string[]> GetCurveOnDatesAsync(string uri) {
            return Task.Run(() => { return this.GetCurveOnDates(uri); }); 
        }

        /// <summary>
        /// Combines contract data for several products on one ondate. The CurveMatrix may be null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<CurveMatrix> GetCombinedContractDatasAsync(string[] products, string ondate, string options) {
            return Task.Run(() => { return this.GetCombinedContractDatas(products, ondate, options); }); 
        }
        
        /// <summary>
        /// Combines several curves with an options string. The CurveMatrix may be null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<CurveMatrix> GetCombinedCurvesAsync(string[] uris, string options) {
            return Task.Run(() => { return this.GetCombinedCurves(uris, options); }); 
        }

        /// <summary>
        /// Fetches several curves in one request. The array is never null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Curve[]> GetCurvesAsync(string[] uris) {
            return Task.Run(() => { return this.GetCurves(uris); }); 
        }

        /// <summary>
        /// Deletes one curve with a reason.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteCurveAsync(string uri, string reason) {
            return Task.Run(() => { this.DeleteCurve(uri, reason); }); 
        }
        
        /// <summary>
        /// Deletes several curves with one shared reason.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteCurvesAsync(string[] uris, string reason) {
            return Task.Run(() => { this.DeleteCurves(uris, reason); }); 
        }
        
        /// <summary>
        /// Background form of PromoteCurve with a reason.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task PromoteCurveAsync(string uri, string reason) {
            return Task.Run(() => { this.PromoteCurve(uri, reason); }); 
        }
        
        /// <summary>
        /// Fetches one curve. The result may be null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Curve> GetCurveAsync(string uri) {
            return Task.Run(() => { return this.GetCurve(uri); }); 
        }

        /// <summary>
        /// Builds a curve from an in-memory definition for one ondate and yields it. The result may
        /// be null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Curve> BuildDynamicCurveAsync(CurveDefinition definition, string ondate) {
            return Task.Run(() => { return this.BuildDynamicCurve(definition, ondate); }); 
        }

        /// <summary>
        /// Builds several curves over a fromdate to todate range in one request.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task BuildCurvesForRangeAsync(string[] uris, string fromdate, string todate, string reason) {
            return Task.Run(() => { this.BuildCurvesForRange(uris, fromdate, todate, reason); }); 
        }
        
        /// <summary>
        /// Builds several curves for one ondate.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task BuildCurvesAsync(string[] uris, string ondate, string reason) {
            return Task.Run(() => { this.BuildCurves(uris, ondate, reason); }); 
        }
        
        /// <summary>
        /// Single-uri form of BuildCurvesForRangeAsync.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task BuildCurveForRangeAsync(string uri, string fromdate, string todate, string reason) {
            return Task.Run(() => { this.BuildCurveForRange(uri, fromdate, todate, reason); }); 
        }
        
        /// <summary>
        /// Single-uri, single-date form of the build calls.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task BuildCurveAsync(string uri, string ondate, string reason) {
            return Task.Run(() => { this.BuildCurve(uri, ondate, reason); }); 
        }
        
        /// <summary>
        /// Debugs a curve definition against a test case. The result may be null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<DebugRuleExecution> DebugCurveDefinitionAsync(CurveDefinition definition, TestCase testCase) {
            return Task.Run(() => { return this.DebugCurveDefinition(definition, testCase); }); 
        }

        /// <summary>
        /// Lists version infos for a rule package. The array is never null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<RulePackageInfo[]> GetAllRulePackageVersionInfosAsync(string uri) {
            return Task.Run(() => { return this.GetAllRulePackageVersionInfos(uri); }); 
        }

        /// <summary>
        /// Fetches one numbered rule package version. The result may be null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<RulePackage> GetRulePackageVersionAsync(string uri, int version) {
            return Task.Run(() => { return this.GetRulePackageVersion(uri, version); }); 
        }

        /// <summary>
        /// Deletes listed versions of one rule package with a shared reason.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteRulePackageVersionsAsync(string uri, int[] versions, string reason) {
            return Task.Run(() => { this.DeleteRulePackageVersions(uri, versions, reason); }); 
        }
        
        /// <summary>
        /// Background form of RollbackRulePackage, separate from RevertRulePackageAsync.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task RollbackRulePackageAsync(string uri, int version) {
            return Task.Run(() => { this.RollbackRulePackage(uri, version); }); 
        }
        
        /// <summary>
        /// Yields rule package documentation text. The result may be null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<string> GetRulePackageDocumentationAsync(string uri) {
            return Task.Run(() => { return this.GetRulePackageDocumentation(uri); }); 
        }
        
        /// <summary>
        /// Background form of SetRulePackageDocumentation.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task SetRulePackageDocumentationAsync(string uri, string documentation) {
            return Task.Run(() => { this.SetRulePackageDocumentation(uri, documentation); }); 
        }
        
        /// <summary>
        /// Lists full rule packages. The array is never null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<RulePackage[]> GetAllRulePackagesAsync() {
            return Task.Run(() => { return this.GetAllRulePackages(); }); 
        }

        /// <summary>
        /// Lists rule package infos. The array is never null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<RulePackageInfo[]> GetAllRulePackageInfosAsync() {
            return Task.Run(() => { return this.GetAllRulePackageInfos(); }); 
        }

        /// <summary>
        /// Fetches rule packages for several uris. The array is never null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<RulePackage[]> GetRulePackagesForUrisAsync(string[] uris) {
            return Task.Run(() => { return this.GetRulePackagesForUris(uris); }); 
        }
        
        
        /// <summary>
        /// Wire request element getShapeProcessLog in the shown namespace. The return attribute
        /// means the reply value is read from an element named return.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getShapeProcessLog",
            ResponseElementName="getShapeProcessLogResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string GetShapeProcessLog(string uri) {
            // The name string handed to Invoke matches this method's own name, as it does in every
            // proxy method here, so a rename should change both together.
            object[] results = Invoke("GetShapeProcessLog", new object[] {
                        uri});
            // No null fallback: a missing log comes back as null.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Request element getShapeVersions. The result array is read from repeated return
        /// elements.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getShapeVersions",
            ResponseElementName="getShapeVersionsResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public VersionInformation[] GetShapeVersions(string uri) {
            object[] results = Invoke("GetShapeVersions", new object[] {
                        uri});
            // A null reply casts to a null array, and ?? replaces it with a zero-length array, so
            // callers can loop over the result without a null check.
            return ((VersionInformation[])(results[0]) ?? new VersionInformation[0]);
        }
        
        /// <summary>
        /// The wire element is spelled getShapeOndates with a lower-case d, unlike the method name.
        /// XML names are case-sensitive, so keep this spelling.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getShapeOndates",
            ResponseElementName="getShapeOndatesResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string[] GetShapeOnDates(string uri) {
            object[] results = Invoke("GetShapeOnDates", new object[] {
                        uri});
            return ((string[])(results[0]) ?? new string[0]);
        }
        
        /// <summary>
        /// Void operation: there is no return attribute, and the reply carries no value to read.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="buildShape",
            ResponseElementName="buildShapeResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void BuildShape(string uri, string ondate, string message) {
            // Arguments go in the order uri, ondate, message. The object array's order must match
            // the parameter list.
            Invoke("BuildShape", new object[] {
                        uri,
                        ondate,
                        message});
        }
        
        /// <summary>
        /// XmlElement on the uris parameter serializes each string as its own uris element with no
        /// wrapping array element.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getShapes",
            ResponseElementName="getShapesResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Shape[] GetShapes([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris) {
            // The string array is wrapped as the single element of a new object array. Passing
            // uris directly would let array covariance turn it into the argument list itself.
            object[] results = Invoke("GetShapes", new object[] {
                        uris});
            return ((Shape[])(results[0]) ?? new Shape[0]);
        }
        
        /// <summary>
        /// Request element getShape. The reply is cast to Shape.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getShape",
            ResponseElementName="getShapeResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Shape GetShape(string uri) {
            object[] results = Invoke("GetShape", new object[] {
                        uri});
            // Single objects get no fallback, so a null reply gives null.
            return ((Shape)(results[0]));
        }
        
        /// <summary>
        /// Batch delete. Each uri is sent as a repeated uris element.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="deleteShapes",
            ResponseElementName="deleteShapesResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteShapes([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris) {
            Invoke("DeleteShapes", new object[] {
                        uris});
        }
        
        /// <summary>
        /// Single delete. The void reply carries nothing.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="deleteShape",
            ResponseElementName="deleteShapeResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteShape(string uri) {
            Invoke("DeleteShape", new object[] {
                        uri});
        }
        
        /// <summary>
        /// Each shape is sent as a repeated shapes element, and the saved shapes are read back from
        /// return elements.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="updateShapes",
            ResponseElementName="updateShapesResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Shape[] UpdateShapes([System.Xml.Serialization.XmlElementAttribute("shapes")] Shape[] shapes) {
            object[] results = Invoke("UpdateShapes", new object[] {
                        shapes});
            // An empty array stands in for a null reply.
            return ((Shape[])(results[0]) ?? new Shape[0]);
        }
        
        /// <summary>
        /// Yields the shape as returned by the service, not the argument.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="updateShape",
            ResponseElementName="updateShapeResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Shape UpdateShape(Shape shape) {
            object[] results = Invoke("UpdateShape", new object[] {
                        shape});
            return ((Shape)(results[0]));
        }
        
        /// <summary>
        /// Parameterless listing of shape definitions.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getAllShapeDefinitions",
            ResponseElementName="getAllShapeDefinitionsResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ShapeDefinition[] GetAllShapeDefinitions() {
            // A zero-length object array, not null, is passed when there are no parameters.
            object[] results = Invoke("GetAllShapeDefinitions", new object[0]);
            return ((ShapeDefinition[])(results[0]) ?? new ShapeDefinition[0]);
        }
        
        /// <summary>
        /// Request element getShapeDefinition. The cast result may be null.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getShapeDefinition",
            ResponseElementName="getShapeDefinitionResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ShapeDefinition GetShapeDefinition(string uri) {
            object[] results = Invoke("GetShapeDefinition", new object[] {
                        uri});
            return ((ShapeDefinition)(results[0]));
        }
        
        /// <summary>
        /// Batch delete of shape definitions as repeated uris elements.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="deleteShapeDefinitions",
            ResponseElementName="deleteShapeDefinitionsResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteShapeDefinitions([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris) {
            Invoke("DeleteShapeDefinitions", new object[] {
                        uris});
        }
        
        /// <summary>
        /// Single shape definition delete.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="deleteShapeDefinition",
            ResponseElementName="deleteShapeDefinitionResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteShapeDefinition(string uri) {
            Invoke("DeleteShapeDefinition", new object[] {
                        uri});
        }
        
        /// <summary>
        /// Definitions are sent as repeated definitions elements. A null reply becomes an empty
        /// array.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="updateShapeDefinitions",
            ResponseElementName="updateShapeDefinitionsResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ShapeDefinition[] UpdateShapeDefinitions([System.Xml.Serialization.XmlElementAttribute("definitions")] ShapeDefinition[] definitions) {
            object[] results = Invoke("UpdateShapeDefinitions", new object[] {
                        definitions});
            return ((ShapeDefinition[])(results[0]) ?? new ShapeDefinition[0]);
        }
        
        /// <summary>
        /// Yields the returned ShapeDefinition without a fallback.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="updateShapeDefinition",
            ResponseElementName="updateShapeDefinitionResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ShapeDefinition UpdateShapeDefinition(ShapeDefinition definition) {
            object[] results = Invoke("UpdateShapeDefinition", new object[] {
                        definition});
            return ((ShapeDefinition)(results[0]));
        }
        
        /// <summary>
        /// Version infos for one script. A null reply becomes an empty ScriptInfo array.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getAllScriptVersionInfos",
            ResponseElementName="getAllScriptVersionInfosResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ScriptInfo[] GetAllScriptVersionInfos(string uri) {
            object[] results = Invoke("GetAllScriptVersionInfos", new object[] {
                        uri});
            return ((ScriptInfo[])(results[0]) ?? new ScriptInfo[0]);
        }
        
        /// <summary>
        /// Request element getScriptVersion. version is boxed into the argument array as an int.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getScriptVersion",
            ResponseElementName="getScriptVersionResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Script GetScriptVersion(string uri, int version) {
            object[] results = Invoke("GetScriptVersion", new object[] {
                        uri,
                        version});
            return ((Script)(results[0]));
        }
        
        /// <summary>
        /// The int array is serialized as repeated versions elements alongside uri and reason.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="deleteScriptVersions",
            ResponseElementName="deleteScriptVersionsResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteScriptVersions(string uri, [System.Xml.Serialization.XmlElementAttribute("versions")] int[] versions, string reason) {
            Invoke("DeleteScriptVersions", new object[] {
                        uri,
                        versions,
                        reason});
        }
        
        /// <summary>
        /// The wire name rollBackScript has a capital B while the method name does not. Keep the
        /// two apart when editing.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="rollBackScript",
            ResponseElementName="rollBackScriptResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void RollbackScript(string uri, int version) {
            Invoke("RollbackScript", new object[] {
                        uri,
                        version});
        }
        
        /// <summary>
        /// Parameterless listing of full scripts.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getAllScripts",
            ResponseElementName="getAllScriptsResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Script[] GetAllScripts() {
            object[] results = Invoke("GetAllScripts", new object[0]);
            // An empty Script array stands in for a null reply.
            return ((Script[])(results[0]) ?? new Script[0]);
        }
        
        /// <summary>
        /// Parameterless listing of script infos, a separate operation from getAllScripts.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getAllScriptInfos",
            ResponseElementName="getAllScriptInfosResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ScriptInfo[] GetAllScriptInfos() {
            object[] results = Invoke("GetAllScriptInfos", new object[0]);
            return ((ScriptInfo[])(results[0]) ?? new ScriptInfo[0]);
        }
        
        /// <summary>
        /// Scripts for a batch of uris, sent as repeated uris elements.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getScriptsForUris",
            ResponseElementName="getScriptsForUrisResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Script[] GetScriptsForUris([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris) {
            object[] results = Invoke("GetScriptsForUris", new object[] {
                        uris});
            return ((Script[])(results[0]) ?? new Script[0]);
        }
        
        /// <summary>
        /// Sends a Script and reads back a single string from the return element.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="compileScript",
            ResponseElementName="compileScriptResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string CompileScript(Script script) {
            object[] results = Invoke("CompileScript", new object[] {
                        script});
            // The compile output is returned as is, null included. It is not parsed here.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// The revertScript operation is distinct from rollBackScript, even though both take uri
        /// and version.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="revertScript",
            ResponseElementName="revertScriptResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void RevertScript(string uri, int version) {
            Invoke("RevertScript", new object[] {
                        uri,
                        version});
        }
        
        /// <summary>
        /// uri, version and state are sent in that order. Both ints are boxed.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="setScriptVersionState",
            ResponseElementName="setScriptVersionStateResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void SetScriptVersionState(string uri, int version, int state) {
            Invoke("SetScriptVersionState", new object[] {
                        uri,
                        version,
                        state});
        }
        
        /// <summary>
        /// Request element getLatestScript.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getLatestScript",
            ResponseElementName="getLatestScriptResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Script GetLatestScript(string uri) {
            object[] results = Invoke("GetLatestScript", new object[] {
                        uri});
            return ((Script)(results[0]));
        }
        
        /// <summary>
        /// Request element getScript. It differs from getLatestScript only in the operation name.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getScript",
            ResponseElementName="getScriptResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Script GetScript(string uri) {
            object[] results = Invoke("GetScript", new object[] {
                        uri});
            return ((Script)(results[0]));
        }
        
        /// <summary>
        /// Several script uris as repeated elements plus one reason.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="deleteScripts",
            ResponseElementName="deleteScriptsResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteScripts([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris, string reason) {
            Invoke("DeleteScripts", new object[] {
                        uris,
                        reason});
        }
        
        /// <summary>
        /// Single script delete with a reason.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="deleteScript",
            ResponseElementName="deleteScriptResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteScript(string uri, string reason) {
            Invoke("DeleteScript", new object[] {
                        uri,
                        reason});
        }
        
        /// <summary>
        /// Yields the script returned by the service.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="updateScript",
            ResponseElementName="updateScriptResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Script UpdateScript(Script script) {
            object[] results = Invoke("UpdateScript", new object[] {
                        script});
            return ((Script)(results[0]));
        }
        
        /// <summary>
        /// The wire name exportURIs is in upper case, unlike the method name ExportUris. XML
        /// element names must match exactly.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="exportURIs",
            ResponseElementName="exportURIsResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string ExportUris(string messageType, [System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris) {
            // messageType comes first, then the uris array as one argument.
            object[] results = Invoke("ExportUris", new object[] {
                        messageType,
                        uris});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// The wire name exportURI is upper case, like exportURIs.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="exportURI",
            ResponseElementName="exportURIResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string ExportUri(string messageType, string uri) {
            object[] results = Invoke("ExportUri", new object[] {
                        messageType,
                        uri});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// filenames and contents are sent as two separately repeated elements. Pairing them by
        /// position relies on both arrays being in the same order.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="importFilesContent",
            ResponseElementName="importFilesContentResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string ImportFilesContent(string messageType, [System.Xml.Serialization.XmlElementAttribute("filenames")] string[] filenames, [System.Xml.Serialization.XmlElementAttribute("contents")] string[] contents) {
            // Three arguments in the order messageType, filenames, contents.
            object[] results = Invoke("ImportFilesContent", new object[] {
                        messageType,
                        filenames,
                        contents});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Single-file import. The reply is a string.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="importFileContent",
            ResponseElementName="importFileContentResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string ImportFileContent(string messageType, string filename, string content) {
            object[] results = Invoke("ImportFileContent", new object[] {
                        messageType,
                        filename,
                        content});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// uris as repeated elements plus an int named ondates. The int is sent without checking.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="runValidations",
            ResponseElementName="runValidationsResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void RunValidations([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris, int ondates) {
            Invoke("RunValidations", new object[] {
                        uris,
                        ondates});
        }
        
        /// <summary>
        /// Same arguments as runValidations, but the reply is read as a ValidationResult.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="runValidationReport",
            ResponseElementName="runValidationReportResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ValidationResult RunValidationReport([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris, int ondates) {
            object[] results = Invoke("RunValidationReport", new object[] {
                        uris,
                        ondates});
            return ((ValidationResult)(results[0]));
        }
        
        /// <summary>
        /// Void operation with the same arguments as runValidations.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="clearValidationInformation",
            ResponseElementName="clearValidationInformationResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void ClearValidationInformation([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris, int ondates) {
            Invoke("ClearValidationInformation", new object[] {
                        uris,
                        ondates});
        }
        
        /// <summary>
        /// Full CurveDefinition objects are sent as repeated definitions elements instead of uris.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="runValidationTest",
            ResponseElementName="runValidationTestResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ValidationResult RunValidationTest([System.Xml.Serialization.XmlElementAttribute("definitions")] CurveDefinition[] definitions, int ondates) {
            object[] results = Invoke("RunValidationTest", new object[] {
                        definitions,
                        ondates});
            return ((ValidationResult)(results[0]));
        }
        
        /// <summary>
        /// Request element getCurveStatistics with a uri and an int ondates value.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getCurveStatistics",
            ResponseElementName="getCurveStatisticsResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ValidationStatistics GetCurveStatistics(string uri, int ondates) {
            object[] results = Invoke("GetCurveStatistics", new object[] {
                        uri,
                        ondates});
            return ((ValidationStatistics)(results[0]));
        }
        
        /// <summary>
        /// Test cases for a rule package. A null reply becomes an empty array.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getTestCasesForRulePackage",
            ResponseElementName="getTestCasesForRulePackageResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public TestCase[] GetTestCasesForRulePackage(string uri) {
            object[] results = Invoke("GetTestCasesForRulePackage", new object[] {
                        uri});
            return ((TestCase[])(results[0]) ?? new TestCase[0]);
        }
        
        /// <summary>
        /// Test cases for a curve, with the same null handling.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getTestCasesForCurve",
            ResponseElementName="getTestCasesForCurveResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public TestCase[] GetTestCasesForCurve(string uri) {
            object[] results = Invoke("GetTestCasesForCurve", new object[] {
                        uri});
            return ((TestCase[])(results[0]) ?? new TestCase[0]);
        }
        
        /// <summary>
        /// Single test case delete, without a reason.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="deleteTestCase",
            ResponseElementName="deleteTestCaseResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteTestCase(string uri) {
            Invoke("DeleteTestCase", new object[] {
                        uri});
        }
        
        /// <summary>
        /// Request element getTestCase.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getTestCase",
            ResponseElementName="getTestCaseResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public TestCase GetTestCase(string uri) {
            object[] results = Invoke("GetTestCase", new object[] {
                        uri});
            return ((TestCase)(results[0]));
        }
        
        /// <summary>
        /// Test cases are sent as repeated testCases elements. A null reply becomes an empty array.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="updateTestCases",
            ResponseElementName="updateTestCasesResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public TestCase[] UpdateTestCases([System.Xml.Serialization.XmlElementAttribute("testCases")] TestCase[] testCases) {
            object[] results = Invoke("UpdateTestCases", new object[] {
                        testCases});
            return ((TestCase[])(results[0]) ?? new TestCase[0]);
        }
        
        /// <summary>
        /// Yields the test case returned by the service.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="updateTestCase",
            ResponseElementName="updateTestCaseResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public TestCase UpdateTestCase(TestCase testCase) {
            object[] results = Invoke("UpdateTestCase", new object[] {
                        testCase});
            return ((TestCase)(results[0]));
        }
        
        /// <summary>
        /// Request element getLiveCurveState. The cast result may be null.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getLiveCurveState",
            ResponseElementName="getLiveCurveStateResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public LiveCurveStateInfo GetLiveCurveState(string uri) {
            object[] results = Invoke("GetLiveCurveState", new object[] {
                        uri});
            return ((LiveCurveStateInfo)(results[0]));
        }
        
        /// <summary>
        /// Void snapshot call for one curve uri.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="forceCurveSnapshot",
            ResponseElementName="forceCurveSnapshotResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void ForceCurveSnapshot(string uri) {
            Invoke("ForceCurveSnapshot", new object[] {
                        uri});
        }
        
        /// <summary>
        /// Curve profiles as strings. A null reply becomes an empty array.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getCurveProfiles",
            ResponseElementName="getCurveProfilesResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string[] GetCurveProfiles(string uri) {
            object[] results = Invoke("GetCurveProfiles", new object[] {
                        uri});
            return ((string[])(results[0]) ?? new string[0]);
        }
        
        /// <summary>
        /// Request element getCurveAudit.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getCurveAudit",
            ResponseElementName="getCurveAuditResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CurveAudit GetCurveAudit(string uri) {
            object[] results = Invoke("GetCurveAudit", new object[] {
                        uri});
            return ((CurveAudit)(results[0]));
        }
        
        /// <summary>
        /// criteria, page and pageSize are sent in that order. page and pageSize are boxed ints.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="searchCurves",
            ResponseElementName="searchCurvesResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CurveInfo[] SearchCurves(CurveSearchCriteria criteria, int page, int pageSize) {
            object[] results = Invoke("SearchCurves", new object[] {
                        criteria,
                        page,
                        pageSize});
            // An empty CurveInfo array stands in for a null page.
            return ((CurveInfo[])(results[0]) ?? new CurveInfo[0]);
        }
        
        /// <summary>
        /// Curves are sent as repeated curves elements with one reason, and the saved curves are
        /// read back.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="saveCurves",
            ResponseElementName="saveCurvesResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Curve[] SaveCurves([System.Xml.Serialization.XmlElementAttribute("curves")] Curve[] curves, string reason) {
            object[] results = Invoke("SaveCurves", new object[] {
                        curves,
                        reason});
            return ((Curve[])(results[0]) ?? new Curve[0]);
        }
        
        /// <summary>
        /// Void counterpart of saveCurves for a single curve. Nothing is returned.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="saveCurve",
            ResponseElementName="saveCurveResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void SaveCurve(Curve curve, string reason) {
            Invoke("SaveCurve", new object[] {
                        curve,
                        reason});
        }
        
        /// <summary>
        /// Curve version list. A null reply becomes an empty array.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getCurveVersions",
            ResponseElementName="getCurveVersionsResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public VersionInformation[] GetCurveVersions(string uri) {
            object[] results = Invoke("GetCurveVersions", new object[] {
                        uri});
            return ((VersionInformation[])(results[0]) ?? new VersionInformation[0]);
        }
        
        /// <summary>
        /// Version uris for several curve uris.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getCurveVersionUris",
            ResponseElementName="getCurveVersionUrisResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string[] GetCurveVersionUris([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris) {
            object[] results = Invoke("GetCurveVersionUris", new object[] {
                        uris});
            return ((string[])(results[0]) ?? new string[0]);
        }
        
        /// <summary>
        /// The wire name getCurveOndates uses a lower-case d, unlike the method name.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getCurveOndates",
            ResponseElementName="getCurveOndatesResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string[] GetCurveOnDates(string uri) {
            object[] results = Invoke("GetCurveOnDates", new object[] {
                        uri});
            return ((string[])(results[0]) ?? new string[0]);
        }
        
        /// <summary>
        /// Product keys are sent as repeated products elements, followed by ondate and options.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getCombinedContractDatas",
            ResponseElementName="getCombinedContractDatasResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CurveMatrix GetCombinedContractDatas([System.Xml.Serialization.XmlElementAttribute("products")] string[] products, string ondate, string options) {
            // Argument order: products, ondate, options.
            object[] results = Invoke("GetCombinedContractDatas", new object[] {
                        products,
                        ondate,
                        options});
            return ((CurveMatrix)(results[0]));
        }
        
        /// <summary>
        /// Uris as repeated elements plus an options string. The CurveMatrix cast may yield null.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getCombinedCurves",
            ResponseElementName="getCombinedCurvesResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CurveMatrix GetCombinedCurves([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris, string options) {
            object[] results = Invoke("GetCombinedCurves", new object[] {
                        uris,
                        options});
            return ((CurveMatrix)(results[0]));
        }
        
        /// <summary>
        /// Curves for several uris. A null reply becomes an empty array.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getCurves",
            ResponseElementName="getCurvesResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Curve[] GetCurves([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris) {
            object[] results = Invoke("GetCurves", new object[] {
                        uris});
            return ((Curve[])(results[0]) ?? new Curve[0]);
        }
        
        /// <summary>
        /// Single curve delete with a reason.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="deleteCurve",
            ResponseElementName="deleteCurveResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteCurve(string uri, string reason) {
            Invoke("DeleteCurve", new object[] {
                        uri,
                        reason});
        }
        
        /// <summary>
        /// Batch curve delete with a shared reason.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="deleteCurves",
            ResponseElementName="deleteCurvesResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteCurves([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris, string reason) {
            Invoke("DeleteCurves", new object[] {
                        uris,
                        reason});
        }
        
        /// <summary>
        /// Request element promoteCurve with uri and reason.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="promoteCurve",
            ResponseElementName="promoteCurveResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void PromoteCurve(string uri, string reason) {
            Invoke("PromoteCurve", new object[] {
                        uri,
                        reason});
        }
        
        /// <summary>
        /// Request element getCurve.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getCurve",
            ResponseElementName="getCurveResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Curve GetCurve(string uri) {
            object[] results = Invoke("GetCurve", new object[] {
                        uri});
            return ((Curve)(results[0]));
        }
        
        /// <summary>
        /// Sends a whole CurveDefinition and an ondate, and reads back one Curve.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="buildDynamicCurve",
            ResponseElementName="buildDynamicCurveResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Curve BuildDynamicCurve(CurveDefinition definition, string ondate) {
            object[] results = Invoke("BuildDynamicCurve", new object[] {
                        definition,
                        ondate});
            return ((Curve)(results[0]));
        }
        
        /// <summary>
        /// Batch range build. Arguments go in the order uris, fromdate, todate, reason.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="buildCurvesForRange",
            ResponseElementName="buildCurvesForRangeResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void BuildCurvesForRange([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris, string fromdate, string todate, string reason) {
            Invoke("BuildCurvesForRange", new object[] {
                        uris,
                        fromdate,
                        todate,
                        reason});
        }
        
        /// <summary>
        /// Batch build for one ondate.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="buildCurves",
            ResponseElementName="buildCurvesResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void BuildCurves([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris, string ondate, string reason) {
            Invoke("BuildCurves", new object[] {
                        uris,
                        ondate,
                        reason});
        }
        
        /// <summary>
        /// Single-uri range build.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="buildCurveForRange",
            ResponseElementName="buildCurveForRangeResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void BuildCurveForRange(string uri, string fromdate, string todate, string reason) {
            Invoke("BuildCurveForRange", new object[] {
                        uri,
                        fromdate,
                        todate,
                        reason});
        }
        
        /// <summary>
        /// Single-uri build for one ondate.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="buildCurve",
            ResponseElementName="buildCurveResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void BuildCurve(string uri, string ondate, string reason) {
            Invoke("BuildCurve", new object[] {
                        uri,
                        ondate,
                        reason});
        }
        
        /// <summary>
        /// Sends a CurveDefinition and a TestCase, and reads back a DebugRuleExecution.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="debugCurveDefinition",
            ResponseElementName="debugCurveDefinitionResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DebugRuleExecution DebugCurveDefinition(CurveDefinition definition, TestCase testCase) {
            object[] results = Invoke("DebugCurveDefinition", new object[] {
                        definition,
                        testCase});
            return ((DebugRuleExecution)(results[0]));
        }

        /// <summary>
        /// Rule package version infos. A null reply becomes an empty array.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getAllRulePackageVersionInfos",
            ResponseElementName="getAllRulePackageVersionInfosResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public RulePackageInfo[] GetAllRulePackageVersionInfos(string uri) {
            object[] results = Invoke("GetAllRulePackageVersionInfos", new object[] {
                        uri});
            return ((RulePackageInfo[])(results[0]) ?? new RulePackageInfo[0]);
        }
        
        /// <summary>
        /// Request element getRulePackageVersion with a boxed version number.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getRulePackageVersion",
            ResponseElementName="getRulePackageVersionResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public RulePackage GetRulePackageVersion(string uri, int version) {
            object[] results = Invoke("GetRulePackageVersion", new object[] {
                        uri,
                        version});
            return ((RulePackage)(results[0]));
        }
        
        /// <summary>
        /// versions is serialized as repeated int elements between uri and reason.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="deleteRulePackageVersions",
            ResponseElementName="deleteRulePackageVersionsResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteRulePackageVersions(string uri, [System.Xml.Serialization.XmlElementAttribute("versions")] int[] versions, string reason) {
            Invoke("DeleteRulePackageVersions", new object[] {
                        uri,
                        versions,
                        reason});
        }
        
        /// <summary>
        /// The wire name rollBackRulePackage has a capital B.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="rollBackRulePackage",
            ResponseElementName="rollBackRulePackageResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void RollbackRulePackage(string uri, int version) {
            Invoke("RollbackRulePackage", new object[] {
                        uri,
                        version});
        }
        
        /// <summary>
        /// Documentation string for a rule package. It is not replaced when null.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getRulePackageDocumentation",
            ResponseElementName="getRulePackageDocumentationResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string GetRulePackageDocumentation(string uri) {
            object[] results = Invoke("GetRulePackageDocumentation", new object[] {
                        uri});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Void call sending uri and documentation in that order.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="setRulePackageDocumentation",
            ResponseElementName="setRulePackageDocumentationResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void SetRulePackageDocumentation(string uri, string documentation) {
            Invoke("SetRulePackageDocumentation", new object[] {
                        uri,
                        documentation});
        }
        
        /// <summary>
        /// Parameterless listing of full rule packages.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getAllRulePackages",
            ResponseElementName="getAllRulePackagesResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public RulePackage[] GetAllRulePackages() {
            object[] results = Invoke("GetAllRulePackages", new object[0]);
            // An empty RulePackage array stands in for a null reply.
            return ((RulePackage[])(results[0]) ?? new RulePackage[0]);
        }
        
        /// <summary>
        /// Parameterless listing of rule package infos.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getAllRulePackageInfos",
            ResponseElementName="getAllRulePackageInfosResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public RulePackageInfo[] GetAllRulePackageInfos() {
            object[] results = Invoke("GetAllRulePackageInfos", new object[0]);
            return ((RulePackageInfo[])(results[0]) ?? new RulePackageInfo[0]);
        }
        
        /// <summary>
        /// Rule packages for a batch of uris.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getRulePackagesForUris",
            ResponseElementName="getRulePackagesForUrisResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public RulePackage[] GetRulePackagesForUris([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris) {
            object[] results = Invoke("GetRulePackagesForUris", new object[] {
                        uris});
            return ((RulePackage[])(results[0]) ?? new RulePackage[0]);
        }

        /// <summary>
        /// Sends one RulePackage and reads back any RuleError entries.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="compileRulePackage",
            ResponseElementName="compileRulePackageResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public RuleError[] CompileRulePackage(RulePackage rulePackage) {
            object[] results = Invoke("CompileRulePackage", new object[] {
                        rulePackage});
            // A null reply becomes an empty array, so an empty result and a null reply look the
            // same to callers.
            return ((RuleError[])(results[0]) ?? new RuleError[0]);
        }
        
        /// <summary>
        /// Sends a package and a test case, and reads back the debug execution.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="debugRulePackage",
            ResponseElementName="debugRulePackageResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DebugRuleExecution DebugRulePackage(RulePackage rulePackage, TestCase testCase) {
            object[] results = Invoke("DebugRulePackage", new object[] {
                        rulePackage,
                        testCase});
            return ((DebugRuleExecution)(results[0]));
        }
        
        /// <summary>
        /// The revertRulePackage operation is separate from rollBackRulePackage.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="revertRulePackage",
            ResponseElementName="revertRulePackageResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void RevertRulePackage(string uri, int version) {
            Invoke("RevertRulePackage", new object[] {
                        uri,
                        version});
        }
        
        /// <summary>
        /// uri, version and state are sent as given.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="setRulePackageVersionState",
            ResponseElementName="setRulePackageVersionStateResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void SetRulePackageVersionState(string uri, int version, int state) {
            Invoke("SetRulePackageVersionState", new object[] {
                        uri,
                        version,
                        state});
        }
        
        /// <summary>
        /// Void lock by uri, with no message argument.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="lockRule",
            ResponseElementName="lockRuleResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void LockRule(string uri) {
            Invoke("LockRule", new object[] {
                        uri});
        }
        
        /// <summary>
        /// Void unlock by uri.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="unlockRule",
            ResponseElementName="unlockRuleResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void UnlockRule(string uri) {
            Invoke("UnlockRule", new object[] {
                        uri});
        }

        /// <summary>
        /// Request element getLatestRulePackage.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getLatestRulePackage",
            ResponseElementName="getLatestRulePackageResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public RulePackage GetLatestRulePackage(string uri) {
            object[] results = Invoke("GetLatestRulePackage", new object[] {
                        uri});
            return ((RulePackage)(results[0]));
        }
        
        /// <summary>
        /// Request element getRulePackage.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getRulePackage",
            ResponseElementName="getRulePackageResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public RulePackage GetRulePackage(string uri) {
            object[] results = Invoke("GetRulePackage", new object[] {
                        uri});
            return ((RulePackage)(results[0]));
        }
        
        /// <summary>
        /// Batch rule package delete with a shared reason.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="deleteRulePackages",
            ResponseElementName="deleteRulePackagesResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteRulePackages([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris, string reason) {
            Invoke("DeleteRulePackages", new object[] {
                        uris,
                        reason});
        }
        
        /// <summary>
        /// Single rule package delete with a reason.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="deleteRulePackage",
            ResponseElementName="deleteRulePackageResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteRulePackage(string uri, string reason) {
            Invoke("DeleteRulePackage", new object[] {
                        uri,
                        reason});
        }
        
        /// <summary>
        /// Yields the rule package returned by the service.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="updateRulePackage",
            ResponseElementName="updateRulePackageResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public RulePackage UpdateRulePackage(RulePackage rulePackage) {
            object[] results = Invoke("UpdateRulePackage", new object[] {
                        rulePackage});
            return ((RulePackage)(results[0]));
        }

        /// <summary>
        /// Parameterless folder listing.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getAllCurveFolders",
            ResponseElementName="getAllCurveFoldersResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CurveFolder[] GetAllCurveFolders() {
            object[] results = Invoke("GetAllCurveFolders", new object[0]);
            // An empty CurveFolder array stands in for a null reply.
            return ((CurveFolder[])(results[0]) ?? new CurveFolder[0]);
        }
        
        /// <summary>
        /// Parameterless listing of user folders, a separate operation from getAllCurveFolders.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getUserCurveFolders",
            ResponseElementName="getUserCurveFoldersResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CurveFolder[] GetUserCurveFolders() {
            object[] results = Invoke("GetUserCurveFolders", new object[0]);
            return ((CurveFolder[])(results[0]) ?? new CurveFolder[0]);
        }
        
        /// <summary>
        /// Request element getCurveFolder.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getCurveFolder",
            ResponseElementName="getCurveFolderResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CurveFolder GetCurveFolder(string uri) {
            object[] results = Invoke("GetCurveFolder", new object[] {
                        uri});
            return ((CurveFolder)(results[0]));
        }
        
        /// <summary>
        /// Folder delete with a reason.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="deleteCurveFolder",
            ResponseElementName="deleteCurveFolderResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteCurveFolder(string uri, string reason) {
            Invoke("DeleteCurveFolder", new object[] {
                        uri,
                        reason});
        }
        
        /// <summary>
        /// Yields the folder returned by the service.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="updateCurveFolder",
            ResponseElementName="updateCurveFolderResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CurveFolder UpdateCurveFolder(CurveFolder folder) {
            object[] results = Invoke("UpdateCurveFolder", new object[] {
                        folder});
            return ((CurveFolder)(results[0]));
        }
        
        /// <summary>
        /// Void snapshot call for a group uri.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="forceCurveSnapshotForGroup",
            ResponseElementName="forceCurveSnapshotForGroupResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void ForceCurveSnapshotForGroup(string uri) {
            Invoke("ForceCurveSnapshotForGroup", new object[] {
                        uri});
        }
        
        /// <summary>
        /// uri, qty, reason and includeLive are sent in that order. qty is boxed as an int and
        /// includeLive as a bool.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="deleteSnapshotsForGroup",
            ResponseElementName="deleteSnapshotsForGroupResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteSnapshotsForGroup(string uri, int qty, string reason, bool includeLive) {
            Invoke("DeleteSnapshotsForGroup", new object[] {
                        uri,
                        qty,
                        reason,
                        includeLive});
        }
        
        /// <summary>
        /// Group approval. Arguments go in the order uri, ondate, message.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="approveGroup",
            ResponseElementName="approveGroupResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void ApproveGroup(string uri, string ondate, string message) {
            Invoke("ApproveGroup", new object[] {
                        uri,
                        ondate,
                        message});
        }
        
        /// <summary>
        /// Group unapproval, with the same argument order as approveGroup.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="unapproveGroup",
            ResponseElementName="unapproveGroupResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void UnapproveGroup(string uri, string ondate, string message) {
            Invoke("UnapproveGroup", new object[] {
                        uri,
                        ondate,
                        message});
        }
        
        /// <summary>
        /// Group lock.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="lockGroup",
            ResponseElementName="lockGroupResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void LockGroup(string uri, string ondate, string message) {
            Invoke("LockGroup", new object[] {
                        uri,
                        ondate,
                        message});
        }
        
        /// <summary>
        /// Group unlock.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="unlockGroup",
            ResponseElementName="unlockGroupResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void UnlockGroup(string uri, string ondate, string message) {
            Invoke("UnlockGroup", new object[] {
                        uri,
                        ondate,
                        message});
        }
        
        /// <summary>
        /// Uris as repeated elements, with one ondate for all of them.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="triggerFinalisers",
            ResponseElementName="triggerFinalisersResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void TriggerFinalisers([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris, string ondate) {
            Invoke("TriggerFinalisers", new object[] {
                        uris,
                        ondate});
        }

        /// <summary>
        /// All group statuses for one ondate. A null reply becomes an empty array.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getAllGroupStatuses",
            ResponseElementName="getAllGroupStatusesResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CurveGroupStatus[] GetAllGroupStatuses(string ondate) {
            object[] results = Invoke("GetAllGroupStatuses", new object[] {
                        ondate});
            return ((CurveGroupStatus[])(results[0]) ?? new CurveGroupStatus[0]);
        }
        
        /// <summary>
        /// Status for one group and ondate. It is not replaced when null.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getGroupStatus",
            ResponseElementName="getGroupStatusResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CurveGroupStatus GetGroupStatus(string uri, string ondate) {
            object[] results = Invoke("GetGroupStatus", new object[] {
                        uri,
                        ondate});
            return ((CurveGroupStatus)(results[0]));
        }
        
        /// <summary>
        /// Parameterless group listing.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getAllGroups",
            ResponseElementName="getAllGroupsResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CurveGroup[] GetAllGroups() {
            object[] results = Invoke("GetAllGroups", new object[0]);
            // An empty CurveGroup array stands in for a null reply.
            return ((CurveGroup[])(results[0]) ?? new CurveGroup[0]);
        }
        
        /// <summary>
        /// Request element getGroup.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getGroup",
            ResponseElementName="getGroupResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CurveGroup GetGroup(string uri) {
            object[] results = Invoke("GetGroup", new object[] {
                        uri});
            return ((CurveGroup)(results[0]));
        }
        
        /// <summary>
        /// Group delete with a reason.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="deleteGroup",
            ResponseElementName="deleteGroupResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteGroup(string uri, string reason) {
            Invoke("DeleteGroup", new object[] {
                        uri,
                        reason});
        }
        
        /// <summary>
        /// Yields the group returned by the service.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="updateGroup",
            ResponseElementName="updateGroupResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CurveGroup UpdateGroup(CurveGroup group) {
            object[] results = Invoke("UpdateGroup", new object[] {
                        group});
            return ((CurveGroup)(results[0]));
        }

        /// <summary>
        /// Parameterless hierarchy listing as strings.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getCurveHierarchy",
            ResponseElementName="getCurveHierarchyResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string[] GetCurveHierarchy() {
            object[] results = Invoke("GetCurveHierarchy", new object[0]);
            // An empty string array stands in for a null reply.
            return ((string[])(results[0]) ?? new string[0]);
        }
        
        /// <summary>
        /// Curve approval with uri and message, and no ondate.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="approveCurve",
            ResponseElementName="approveCurveResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void ApproveCurve(string uri, string message) {
            Invoke("ApproveCurve", new object[] {
                        uri,
                        message});
        }
        
        /// <summary>
        /// Curve unapproval.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="unapproveCurve",
            ResponseElementName="unapproveCurveResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void UnapproveCurve(string uri, string message) {
            Invoke("UnapproveCurve", new object[] {
                        uri,
                        message});
        }
        
        /// <summary>
        /// Curve lock.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="lockCurve",
            ResponseElementName="lockCurveResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void LockCurve(string uri, string message) {
            Invoke("LockCurve", new object[] {
                        uri,
                        message});
        }
        
        /// <summary>
        /// Curve unlock.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="unlockCurve",
            ResponseElementName="unlockCurveResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void UnlockCurve(string uri, string message) {
            Invoke("UnlockCurve", new object[] {
                        uri,
                        message});
        }

        /// <summary>
        /// Forward contracts for a definition uri and ondate. A null reply becomes an empty array.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getForwardContractsForDefinition",
            ResponseElementName="getForwardContractsForDefinitionResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ForwardContract[] GetForwardContractsForDefinition(string uri, string ondate) {
            object[] results = Invoke("GetForwardContractsForDefinition", new object[] {
                        uri,
                        ondate});
            return ((ForwardContract[])(results[0]) ?? new ForwardContract[0]);
        }
        
        /// <summary>
        /// Version infos for one curve definition.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getAllCurveDefinitionVersionInfos",
            ResponseElementName="getAllCurveDefinitionVersionInfosResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CurveDefinitionInfo[] GetAllCurveDefinitionVersionInfos(string uri) {
            object[] results = Invoke("GetAllCurveDefinitionVersionInfos", new object[] {
                        uri});
            return ((CurveDefinitionInfo[])(results[0]) ?? new CurveDefinitionInfo[0]);
        }
        
        /// <summary>
        /// Request element getCurveDefinitionVersion with a boxed version.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getCurveDefinitionVersion",
            ResponseElementName="getCurveDefinitionVersionResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CurveDefinition GetCurveDefinitionVersion(string uri, int version) {
            object[] results = Invoke("GetCurveDefinitionVersion", new object[] {
                        uri,
                        version});
            return ((CurveDefinition)(results[0]));
        }
        
        /// <summary>
        /// versions is sent as repeated int elements with a reason.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="deleteCurveDefinitionVersions",
            ResponseElementName="deleteCurveDefinitionVersionsResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteCurveDefinitionVersions(string uri, [System.Xml.Serialization.XmlElementAttribute("versions")] int[] versions, string reason) {
            Invoke("DeleteCurveDefinitionVersions", new object[] {
                        uri,
                        versions,
                        reason});
        }
        
        /// <summary>
        /// Parameterless listing of definition infos.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getAllCurveDefinitionInfos",
            ResponseElementName="getAllCurveDefinitionInfosResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CurveDefinitionInfo[] GetAllCurveDefinitionInfos() {
            object[] results = Invoke("GetAllCurveDefinitionInfos", new object[0]);
            return ((CurveDefinitionInfo[])(results[0]) ?? new CurveDefinitionInfo[0]);
        }
        
        /// <summary>
        /// Parameterless listing of full definitions.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getAllCurveDefinitions",
            ResponseElementName="getAllCurveDefinitionsResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CurveDefinition[] GetAllCurveDefinitions() {
            object[] results = Invoke("GetAllCurveDefinitions", new object[0]);
            return ((CurveDefinition[])(results[0]) ?? new CurveDefinition[0]);
        }
        
        /// <summary>
        /// Sends the search string as given. A null reply becomes an empty array.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="searchCurveDefinitions",
            ResponseElementName="searchCurveDefinitionsResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CurveDefinition[] SearchCurveDefinitions(string searchString) {
            object[] results = Invoke("SearchCurveDefinitions", new object[] {
                        searchString});
            return ((CurveDefinition[])(results[0]) ?? new CurveDefinition[0]);
        }
        
        /// <summary>
        /// Definitions for a batch of uris.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getCurveDefinitionsForUris",
            ResponseElementName="getCurveDefinitionsForUrisResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CurveDefinition[] GetCurveDefinitionsForUris([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris) {
            object[] results = Invoke("GetCurveDefinitionsForUris", new object[] {
                        uris});
            return ((CurveDefinition[])(results[0]) ?? new CurveDefinition[0]);
        }
        
        /// <summary>
        /// Void state change with a boxed version and state.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="setCurveDefinitionVersionState",
            ResponseElementName="setCurveDefinitionVersionStateResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void SetCurveDefinitionVersionState(string uri, int version, int state) {
            Invoke("SetCurveDefinitionVersionState", new object[] {
                        uri,
                        version,
                        state});
        }
        
        /// <summary>
        /// Documentation string for a curve uri. It may be null.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getCurveDocumentation",
            ResponseElementName="getCurveDocumentationResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string GetCurveDocumentation(string uri) {
            object[] results = Invoke("GetCurveDocumentation", new object[] {
                        uri});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Void call sending uri and documentation.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="setCurveDocumentation",
            ResponseElementName="setCurveDocumentationResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void SetCurveDocumentation(string uri, string documentation) {
            Invoke("SetCurveDocumentation", new object[] {
                        uri,
                        documentation});
        }

        /// <summary>
        /// Request element getLatestCurveDefinition.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getLatestCurveDefinition",
            ResponseElementName="getLatestCurveDefinitionResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CurveDefinition GetLatestCurveDefinition(string uri) {
            object[] results = Invoke("GetLatestCurveDefinition", new object[] {
                        uri});
            return ((CurveDefinition)(results[0]));
        }
        
        /// <summary>
        /// Request element getCurveDefinition.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getCurveDefinition",
            ResponseElementName="getCurveDefinitionResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CurveDefinition GetCurveDefinition(string uri) {
            object[] results = Invoke("GetCurveDefinition", new object[] {
                        uri});
            return ((CurveDefinition)(results[0]));
        }
        
        /// <summary>
        /// The wire name rollBackCurveDefinition has a capital B.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="rollBackCurveDefinition",
            ResponseElementName="rollBackCurveDefinitionResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void RollbackCurveDefinition(string uri, int version) {
            Invoke("RollbackCurveDefinition", new object[] {
                        uri,
                        version});
        }
        
        /// <summary>
        /// Batch definition delete with a shared reason.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="deleteCurveDefinitions",
            ResponseElementName="deleteCurveDefinitionsResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteCurveDefinitions([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris, string reason) {
            Invoke("DeleteCurveDefinitions", new object[] {
                        uris,
                        reason});
        }
        
        /// <summary>
        /// Single definition delete with a reason.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="deleteCurveDefinition",
            ResponseElementName="deleteCurveDefinitionResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteCurveDefinition(string uri, string reason) {
            Invoke("DeleteCurveDefinition", new object[] {
                        uri,
                        reason});
        }
        
        /// <summary>
        /// Definitions as repeated elements. A null reply becomes an empty array.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="updateCurveDefinitions",
            ResponseElementName="updateCurveDefinitionsResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CurveDefinition[] UpdateCurveDefinitions([System.Xml.Serialization.XmlElementAttribute("definitions")] CurveDefinition[] definitions) {
            object[] results = Invoke("UpdateCurveDefinitions", new object[] {
                        definitions});
            return ((CurveDefinition[])(results[0]) ?? new CurveDefinition[0]);
        }
        
        /// <summary>
        /// Yields the single definition returned by the service.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="updateCurveDefinition",
            ResponseElementName="updateCurveDefinitionResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CurveDefinition UpdateCurveDefinition(CurveDefinition definition) {
            object[] results = Invoke("UpdateCurveDefinition", new object[] {
                        definition});
            return ((CurveDefinition)(results[0]));
        }

        /// <summary>
        /// Products for a source and folder id. A null reply becomes an empty array.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getProductsForFolder",
            ResponseElementName="getProductsForFolderResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Product[] GetProductsForFolder(string source, string folderid) {
            object[] results = Invoke("GetProductsForFolder", new object[] {
                        source,
                        folderid});
            return ((Product[])(results[0]) ?? new Product[0]);
        }
        
        /// <summary>
        /// Sub-folders for a source and folder id.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getProductFolders",
            ResponseElementName="getProductFoldersResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ProductFolder[] GetProductFolders(string source, string folderid) {
            object[] results = Invoke("GetProductFolders", new object[] {
                        source,
                        folderid});
            return ((ProductFolder[])(results[0]) ?? new ProductFolder[0]);
        }
        
        /// <summary>
        /// Arguments go in the order product, profile, ondate.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getLatestContractDataForProduct",
            ResponseElementName="getLatestContractDataForProductResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ContractData GetLatestContractDataForProduct(string product, string profile, string ondate) {
            object[] results = Invoke("GetLatestContractDataForProduct", new object[] {
                        product,
                        profile,
                        ondate});
            return ((ContractData)(results[0]));
        }

        /// <summary>
        /// Parameterless source listing.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getProductSources",
            ResponseElementName="getProductSourcesResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string[] GetProductSources() {
            object[] results = Invoke("GetProductSources", new object[0]);
            return ((string[])(results[0]) ?? new string[0]);
        }
        
        /// <summary>
        /// Filters for one source.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getProductFiltersForSource",
            ResponseElementName="getProductFiltersForSourceResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string[] GetProductFiltersForSource(string source) {
            object[] results = Invoke("GetProductFiltersForSource", new object[] {
                        source});
            return ((string[])(results[0]) ?? new string[0]);
        }
        
        /// <summary>
        /// Parameterless filter listing.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getProductFilters",
            ResponseElementName="getProductFiltersResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string[] GetProductFilters() {
            object[] results = Invoke("GetProductFilters", new object[0]);
            return ((string[])(results[0]) ?? new string[0]);
        }
        
        /// <summary>
        /// Paged product search. criteria, page and pageSize are sent in that order.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="searchProducts",
            ResponseElementName="searchProductsResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Product[] SearchProducts(ProductSearchCriteria criteria, int page, int pageSize) {
            object[] results = Invoke("SearchProducts", new object[] {
                        criteria,
                        page,
                        pageSize});
            return ((Product[])(results[0]) ?? new Product[0]);
        }
        
        /// <summary>
        /// Count for the same criteria as searchProducts.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="searchProductsCount",
            ResponseElementName="searchProductsCountResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public int SearchProductsCount(ProductSearchCriteria criteria) {
            object[] results = Invoke("SearchProductsCount", new object[] {
                        criteria});
            // The unboxing cast expects element 0 to hold a boxed int.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// The wire name getContractOndates has a lower-case d, unlike the method name.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getContractOndates",
            ResponseElementName="getContractOndatesResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string[] GetContractOnDates(string product, string profile) {
            object[] results = Invoke("GetContractOnDates", new object[] {
                        product,
                        profile});
            return ((string[])(results[0]) ?? new string[0]);
        }
        
        /// <summary>
        /// source comes before criteria, page and pageSize. The reply is one ProductSearchResults
        /// with no fallback.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getProducts",
            ResponseElementName="getProductsResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ProductSearchResults GetProducts(string source, ProductSearchCriteria criteria, int page, int pageSize) {
            object[] results = Invoke("GetProducts", new object[] {
                        source,
                        criteria,
                        page,
                        pageSize});
            return ((ProductSearchResults)(results[0]));
        }
        
        /// <summary>
        /// Request element getProduct, keyed by a product string.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getProduct",
            ResponseElementName="getProductResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Product GetProduct(string product) {
            object[] results = Invoke("GetProduct", new object[] {
                        product});
            return ((Product)(results[0]));
        }
        
        /// <summary>
        /// Products as repeated elements. A null reply becomes an empty array.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="updateProducts",
            ResponseElementName="updateProductsResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Product[] UpdateProducts([System.Xml.Serialization.XmlElementAttribute("products")] Product[] products) {
            object[] results = Invoke("UpdateProducts", new object[] {
                        products});
            return ((Product[])(results[0]) ?? new Product[0]);
        }
        
        /// <summary>
        /// Yields the product returned by the service.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="updateProduct",
            ResponseElementName="updateProductResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Product UpdateProduct(Product product) {
            object[] results = Invoke("UpdateProduct", new object[] {
                        product});
            return ((Product)(results[0]));
        }

        /// <summary>
        /// Yields the series returned by the service.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="updateContractDataSeries",
            ResponseElementName="updateContractDataSeriesResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ContractDataSeries UpdateContractDataSeries(ContractDataSeries data) {
            object[] results = Invoke("UpdateContractDataSeries", new object[] {
                        data});
            return ((ContractDataSeries)(results[0]));
        }
        
        /// <summary>
        /// ContractData items are sent as repeated datas elements.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="updateContractDatas",
            ResponseElementName="updateContractDatasResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ContractData[] UpdateContractDatas([System.Xml.Serialization.XmlElementAttribute("datas")] ContractData[] datas) {
            object[] results = Invoke("UpdateContractDatas", new object[] {
                        datas});
            return ((ContractData[])(results[0]) ?? new ContractData[0]);
        }
        
        /// <summary>
        /// Yields the single ContractData returned by the service.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="updateContractData",
            ResponseElementName="updateContractDataResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ContractData UpdateContractData(ContractData data) {
            object[] results = Invoke("UpdateContractData", new object[] {
                        data});
            return ((ContractData)(results[0]));
        }

        /// <summary>
        /// Parameterless product listing.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getAllProducts",
            ResponseElementName="getAllProductsResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Product[] GetAllProducts() {
            object[] results = Invoke("GetAllProducts", new object[0]);
            // An empty Product array stands in for a null reply.
            return ((Product[])(results[0]) ?? new Product[0]);
        }
        
        /// <summary>
        /// Product keys as repeated products elements. These are strings, not Product objects.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="deleteProducts",
            ResponseElementName="deleteProductsResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteProducts([System.Xml.Serialization.XmlElementAttribute("products")] string[] products) {
            Invoke("DeleteProducts", new object[] {
                        products});
        }
        
        /// <summary>
        /// Single product delete by key.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="deleteProduct",
            ResponseElementName="deleteProductResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteProduct(string product) {
            Invoke("DeleteProduct", new object[] {
                        product});
        }
        
        /// <summary>
        /// ondates are sent as repeated elements after product and profile.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="deleteContractDatasForProduct",
            ResponseElementName="deleteContractDatasForProductResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteContractDatasForProduct(string product, string profile, [System.Xml.Serialization.XmlElementAttribute("ondates")] string[] ondates) {
            Invoke("DeleteContractDatasForProduct", new object[] {
                        product,
                        profile,
                        ondates});
        }
        
        /// <summary>
        /// Single-ondate contract data delete.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="deleteContractDataForProduct",
            ResponseElementName="deleteContractDataForProductResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteContractDataForProduct(string product, string profile, string ondate) {
            Invoke("DeleteContractDataForProduct", new object[] {
                        product,
                        profile,
                        ondate});
        }
        
        /// <summary>
        /// Arguments go in the order product, profile, start, end.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="deleteContractSeriesDataForProduct",
            ResponseElementName="deleteContractSeriesDataForProductResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteContractSeriesDataForProduct(string product, string profile, string start, string end) {
            Invoke("DeleteContractSeriesDataForProduct", new object[] {
                        product,
                        profile,
                        start,
                        end});
        }

        /// <summary>
        /// Five string arguments in the order product, profile, startOndate, endOndate, options.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getCombinedDatasForProduct",
            ResponseElementName="getCombinedDatasForProductResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CurveMatrix GetCombinedDatasForProduct(string product, string profile, string startOndate, string endOndate, string options) {
            object[] results = Invoke("GetCombinedDatasForProduct", new object[] {
                        product,
                        profile,
                        startOndate,
                        endOndate,
                        options});
            return ((CurveMatrix)(results[0]));
        }
        
        /// <summary>
        /// Contract data infos over an ondate range. A null reply becomes an empty array.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getContractDataInfosForProduct",
            ResponseElementName="getContractDataInfosForProductResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ContractDataInfo[] GetContractDataInfosForProduct(string product, string profile, string startOndate, string endOndate) {
            object[] results = Invoke("GetContractDataInfosForProduct", new object[] {
                        product,
                        profile,
                        startOndate,
                        endOndate});
            return ((ContractDataInfo[])(results[0]) ?? new ContractDataInfo[0]);
        }
        
        /// <summary>
        /// Request element getContractDataSeriesForProduct.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getContractDataSeriesForProduct",
            ResponseElementName="getContractDataSeriesForProductResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ContractDataSeries GetContractDataSeriesForProduct(string product, string profile) {
            object[] results = Invoke("GetContractDataSeriesForProduct", new object[] {
                        product,
                        profile});
            return ((ContractDataSeries)(results[0]));
        }
        
        /// <summary>
        /// Contract data for one product, profile and ondate.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getContractDataForProduct",
            ResponseElementName="getContractDataForProductResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ContractData GetContractDataForProduct(string product, string profile, string ondate) {
            object[] results = Invoke("GetContractDataForProduct", new object[] {
                        product,
                        profile,
                        ondate});
            return ((ContractData)(results[0]));
        }

        /// <summary>
        /// Profiles for a product. A null reply becomes an empty array.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getProfilesForProduct",
            ResponseElementName="getProfilesForProductResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ProfileInfo[] GetProfilesForProduct(string product) {
            object[] results = Invoke("GetProfilesForProduct", new object[] {
                        product});
            return ((ProfileInfo[])(results[0]) ?? new ProfileInfo[0]);
        }

        /// <summary>
        /// Filter and page only. No page size is sent.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getFinaliserLogs",
            ResponseElementName="getFinaliserLogsResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public FinaliserLog[] GetFinaliserLogs(FinaliserLogFilter criteria, int page) {
            object[] results = Invoke("GetFinaliserLogs", new object[] {
                        criteria,
                        page});
            return ((FinaliserLog[])(results[0]) ?? new FinaliserLog[0]);
        }
        
        /// <summary>
        /// Paged audit search with filter, page and pageSize.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="searchAudit",
            ResponseElementName="searchAuditResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public AuditLog[] SearchAudit(AuditLogFilter filter, int page, int pageSize) {
            object[] results = Invoke("SearchAudit", new object[] {
                        filter,
                        page,
                        pageSize});
            return ((AuditLog[])(results[0]) ?? new AuditLog[0]);
        }
        
        /// <summary>
        /// Count for the same filter as searchAudit.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="searchAuditCount",
            ResponseElementName="searchAuditCountResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public int SearchAuditCount(AuditLogFilter filter) {
            object[] results = Invoke("SearchAuditCount", new object[] {
                        filter});
            // The unboxing cast expects element 0 to hold a boxed int.
            return ((int)(results[0]));
        }

        /// <summary>
        /// Parameterless service listing.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getAllServices",
            ResponseElementName="getAllServicesResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ServiceInfo[] GetAllServices() {
            object[] results = Invoke("GetAllServices", new object[0]);
            return ((ServiceInfo[])(results[0]) ?? new ServiceInfo[0]);
        }

        /// <summary>
        /// Parameterless finaliser profile listing.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getAllFinaliserProfiles",
            ResponseElementName="getAllFinaliserProfilesResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public FinaliserProfile[] GetAllFinaliserProfiles() {
            object[] results = Invoke("GetAllFinaliserProfiles", new object[0]);
            return ((FinaliserProfile[])(results[0]) ?? new FinaliserProfile[0]);
        }
        
        /// <summary>
        /// Single finaliser profile by code.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getFinaliserProfile",
            ResponseElementName="getFinaliserProfileResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public FinaliserProfile GetFinaliserProfile(string code) {
            object[] results = Invoke("GetFinaliserProfile", new object[] {
                        code});
            return ((FinaliserProfile)(results[0]));
        }
        
        /// <summary>
        /// Finaliser profile delete by code.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="deleteFinaliserProfile",
            ResponseElementName="deleteFinaliserProfileResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteFinaliserProfile(string code) {
            Invoke("DeleteFinaliserProfile", new object[] {
                        code});
        }
        
        /// <summary>
        /// Yields the profile returned by the service.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="updateFinaliserProfile",
            ResponseElementName="updateFinaliserProfileResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public FinaliserProfile UpdateFinaliserProfile(FinaliserProfile profile) {
            object[] results = Invoke("UpdateFinaliserProfile", new object[] {
                        profile});
            return ((FinaliserProfile)(results[0]));
        }

        /// <summary>
        /// Parameterless calendar type listing.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getAllCalendarTypes",
            ResponseElementName="getAllCalendarTypesResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CalendarType[] GetAllCalendarTypes() {
            object[] results = Invoke("GetAllCalendarTypes", new object[0]);
            return ((CalendarType[])(results[0]) ?? new CalendarType[0]);
        }
        
        /// <summary>
        /// Single calendar type by code.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getCalendarType",
            ResponseElementName="getCalendarTypeResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CalendarType GetCalendarType(string code) {
            object[] results = Invoke("GetCalendarType", new object[] {
                        code});
            return ((CalendarType)(results[0]));
        }
        
        /// <summary>
        /// Calendar type delete by code.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="deleteCalendarType",
            ResponseElementName="deleteCalendarTypeResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteCalendarType(string code) {
            Invoke("DeleteCalendarType", new object[] {
                        code});
        }
        
        /// <summary>
        /// Yields the calendar type returned by the service.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="updateCalendarType",
            ResponseElementName="updateCalendarTypeResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CalendarType UpdateCalendarType(CalendarType calendarType) {
            object[] results = Invoke("UpdateCalendarType", new object[] {
                        calendarType});
            return ((CalendarType)(results[0]));
        }

        /// <summary>
        /// Parameterless unit listing.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getAllUnits",
            ResponseElementName="getAllUnitsResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Unit[] GetAllUnits() {
            object[] results = Invoke("GetAllUnits", new object[0]);
            return ((Unit[])(results[0]) ?? new Unit[0]);
        }
        
        /// <summary>
        /// Single unit by code.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getUnit",
            ResponseElementName="getUnitResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Unit GetUnit(string code) {
            object[] results = Invoke("GetUnit", new object[] {
                        code});
            return ((Unit)(results[0]));
        }
        
        /// <summary>
        /// Unit delete by code.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="deleteUnit",
            ResponseElementName="deleteUnitResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteUnit(string code) {
            Invoke("DeleteUnit", new object[] {
                        code});
        }
        
        /// <summary>
        /// Yields the unit returned by the service.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="updateUnit",
            ResponseElementName="updateUnitResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Unit UpdateUnit(Unit unit) {
            object[] results = Invoke("UpdateUnit", new object[] {
                        unit});
            return ((Unit)(results[0]));
        }

        /// <summary>
        /// Sends the range string as given. A null reply becomes an empty array.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getRolloverIndexes",
            ResponseElementName="getRolloverIndexesResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string[] GetRolloverIndexes(string range) {
            object[] results = Invoke("GetRolloverIndexes", new object[] {
                        range});
            return ((string[])(results[0]) ?? new string[0]);
        }
        
        /// <summary>
        /// Same shape as getRolloverIndexes, for holiday indexes.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getHolidayIndexes",
            ResponseElementName="getHolidayIndexesResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string[] GetHolidayIndexes(string range) {
            object[] results = Invoke("GetHolidayIndexes", new object[] {
                        range});
            return ((string[])(results[0]) ?? new string[0]);
        }
        
        /// <summary>
        /// Parameterless currency listing.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getAllCurrencies",
            ResponseElementName="getAllCurrenciesResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string[] GetAllCurrencies() {
            object[] results = Invoke("GetAllCurrencies", new object[0]);
            return ((string[])(results[0]) ?? new string[0]);
        }
        
        /// <summary>
        /// Parameterless category listing.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getAllCategories",
            ResponseElementName="getAllCategoriesResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string[] GetAllCategories() {
            object[] results = Invoke("GetAllCategories", new object[0]);
            return ((string[])(results[0]) ?? new string[0]);
        }
        
        /// <summary>
        /// Parameterless call whose reply is read as SimpleProperties.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName="getCompanyProperties",
            ResponseElementName="getCompanyPropertiesResponse",
            RequestNamespace="http://www.lorvidex.com",
            ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public SimpleProperties GetCompanyProperties() {
            object[] results = Invoke("GetCompanyProperties", new object[0]);
            // The only single-object reply with a fallback: a null reply becomes a new
            // SimpleProperties, so callers always get an object.
            return ((SimpleProperties)(results[0]) ?? new SimpleProperties());
        }

        /// <summary>
        /// The default constructor builds its URL from a fixed local prefix plus CONTEXT_PATH, then
        /// goes through the string constructor.
        /// </summary>
        public CurveActionsService() : this("http://localhost:80/" + CONTEXT_PATH) {
        }
        /// <summary>
        /// Wraps the URL string in a ServerUri and delegates.
        /// </summary>
        public CurveActionsService(string serverUrl) : this (new ServerUri (serverUrl)) {
        }
        /// <summary>
        /// Supplies the service path as a literal rather than CONTEXT_PATH, then delegates to the
        /// two-argument constructor.
        /// </summary>
        public CurveActionsService(ServerUri server) : this (server, "gcb-sa-ws/CurveActionsService") {
        }
        /// <summary>
        /// Every other constructor ends here and passes the server and service path to the
        /// ServiceAPI base.
        /// </summary>
        public CurveActionsService(ServerUri serverUri, String service) : base (serverUri, service) {
        }
    }
}
