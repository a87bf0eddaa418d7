/*
 * Client proxy for a remote data-quality web service that covers quality checks, data suspects,
 * suspect actions and automatic data-quality definitions. Each operation has a synchronous method
 * and an Async wrapper that runs that method on the thread pool through Task.Run. Synchronous
 * methods with a bare SoapDocumentMethod attribute forward to a composite helper, which is built
 * lazily and chosen by Is5X. Methods whose attribute names their request and response elements
 * send the call themselves through Invoke and cast element 0 of the reply. The helper is cached in
 * _CompositeAPI until ResetCompositeAPI disposes it, so the next access chooses a variant again.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Data;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Security.Policy;

using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Hidden from COM. It implements both the data-quality composite interface and the general
    /// composite interface, so it can be passed wherever either is expected. Bulk and listing calls
    /// are served by the helper from CompositeAPI, and single-item calls are served by Invoke.
    /// </summary>
    [ComVisibleAttribute(false)]
    public class DataQualityActionsService : ServiceAPI, IDataQualityCompositeService, ICompositeService
    {
        /// <summary>
        /// Relative service path handed to the base constructor by the ServerUri overload. It is
        /// the same path that ends the default URL in the parameterless constructor.
        /// </summary>
        protected const string CONTEXT_PATH = @"gdm-ws/DataQualityActionsService";

        /// <summary>
        /// Points the client at port 80 on the local machine. To reach another host, set Url
        /// afterwards or use one of the other constructors.
        /// </summary>
        public DataQualityActionsService() {
            base.Url = "http://localhost:80/gdm-ws/DataQualityActionsService";
        }

        /// <summary>
        /// Uses the given address as is and appends no context path, so serverUrl must already
        /// include the service path.
        /// </summary>
        public DataQualityActionsService(string serverUrl) {
            base.Url = serverUrl;
        }

        /// <summary>
        /// Lets the base class build the address from serverUri and the fixed CONTEXT_PATH.
        /// </summary>
        public DataQualityActionsService(ServerUri serverUri):base((ServerUri)serverUri, CONTEXT_PATH) { }

        /// <summary>
        /// Same as the previous constructor, but the caller supplies the service path in place of
        /// CONTEXT_PATH.
        /// </summary>
        public DataQualityActionsService(ServerUri serverUri, string service):base((ServerUri)serverUri, service) { }

        /// <summary>
        /// Cached composite helper. It is null until CompositeAPI is first read, and null again
        /// after ResetCompositeAPI. This instance creates it and is also the one that disposes it.
        /// </summary>
        ServiceAPI _CompositeAPI;

        /// <summary>
        /// Typed view of CompositeAPI used by every forwarding method below, and reading it builds
        /// the helper if none exists. The cast throws InvalidCastException if the helper built
        /// there does not implement IDataQualityCompositeService.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal IDataQualityCompositeService CompositeService { get { return (IDataQualityCompositeService)CompositeAPI; } }

        /// <summary>
        /// Builds the helper on the first read and returns that same instance on every later read.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override ServiceAPI CompositeAPI
        {
            get
            {
                // Once the helper is built it is reused, even if Is5X would now give a different
                // answer. For example, a helper created while Is5X was true stays the
                // DataQualityCompositeService2 variant until ResetCompositeAPI clears it.
                if (_CompositeAPI != null) return _CompositeAPI;
                // Is5X picks between the two helper variants. Both are handed this client, so
                // their calls run through it.
                if (Is5X) _CompositeAPI = new DataQualityCompositeService2(this);
                else _CompositeAPI = new DataQualityCompositeService1(this);
                return _CompositeAPI;
            }
        }

        /// <summary>
        /// Reports whether a helper exists without creating one. Reading CompositeAPI instead would
        /// build one as a side effect.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override bool HasCompositeAPI { get { return _CompositeAPI != null; } }

        /// <summary>
        /// Drops the cached helper so that the next read of CompositeAPI evaluates Is5X and builds
        /// a fresh one.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void ResetCompositeAPI()
        {
            // Nothing is released when no helper exists, so a second reset in a row does nothing.
            if (_CompositeAPI == null) return;
            // The helper is disposed before the field is cleared, because once the reference is
            // gone nothing here could release it.
            _CompositeAPI.Dispose();
            // Clearing the field after disposal stops CompositeAPI from handing out the disposed
            // helper.
            _CompositeAPI = null;
        }

        /// <summary>
        /// Every Async method from here down has the same shape. Task.Run runs the synchronous
        /// method of the same name on a thread-pool thread, and any exception it throws is stored
        /// in the returned task and rethrown when the task is awaited. There is no cancellation or
        /// timeout of their own, and a pool thread stays blocked for the whole round trip.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<string[]> SearchGroupPeriodCodeAsync(int groupId, string periodCode)
        {
            return System.Threading.Tasks.Task.Run<string[]>(() =>
            {
                return SearchGroupPeriodCode(groupId, periodCode);
            });
        }

        /// <summary>
        /// page and pageSize pass through unchanged. Their base and allowed range are whatever
        /// SearchQualityChecks and the helper accept.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<QualityCheck[]> SearchQualityChecksAsync(QualityCheckSearchCriteria criteria, int page, int pageSize)
        {
            return System.Threading.Tasks.Task.Run<QualityCheck[]>(() =>
            {
                return SearchQualityChecks(criteria, page, pageSize);
            });
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<QualityCheck[]> GetQualityChecksAsync(int[] ids)
        {
            return System.Threading.Tasks.Task.Run<QualityCheck[]>(() =>
            {
                return GetQualityChecks(ids);
            });
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<StandardCheck[]> GetAllStandardChecksAsync()
        {
            return System.Threading.Tasks.Task.Run<StandardCheck[]>(() =>
            {
                return GetAllStandardChecks();
            });
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<QualityCheck[]> GetAllQualityChecksForRangeAsync(DateTime from, DateTime to)
        {
            return System.Threading.Tasks.Task.Run<QualityCheck[]>(() =>
            {
                return GetAllQualityChecksForRange(from, to);
            });
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<QualityCheck[]> GetAllQualityChecksAsync()
        {
            return System.Threading.Tasks.Task.Run<QualityCheck[]>(() =>
            {
                return GetAllQualityChecks();
            });
        }

        /// <summary>
        /// Void operations use the non-generic Task.Run overload, so the returned task only signals
        /// completion or failure.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteQualityChecksAsync(int[] ids)
        {
            return System.Threading.Tasks.Task.Run(() =>
            {
                DeleteQualityChecks(ids);
            });
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task CheckDataCompletenessAsync(string[] uris)
        {
            return System.Threading.Tasks.Task.Run(() =>
            {
                CheckDataCompleteness(uris);
            });
        }

        /// <summary>
        /// The call behind this wrapper is sent directly through Invoke, not through the composite
        /// helper used by the listing calls above.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<int> SearchQualityChecksCountAsync(QualityCheckSearchCriteria criteria)
        {
            return System.Threading.Tasks.Task.Run<int>(() =>
            {
                return SearchQualityChecksCount(criteria);
            });
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<ViewPropertyTable> GetQualityCheckFilterTableAsync()
        {
            return System.Threading.Tasks.Task.Run<ViewPropertyTable>(() =>
            {
                return GetQualityCheckFilterTable();
            });
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<QualityCheck> GetQualityCheckAsync(int id)
        {
            return System.Threading.Tasks.Task.Run<QualityCheck>(() =>
            {
                return GetQualityCheck(id);
            });
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteQualityCheckAsync(int id)
        {
            return System.Threading.Tasks.Task.Run(() =>
            {
                DeleteQualityCheck(id);
            });
        }

        /// <summary>
        /// Paged suspect listing. The total for the same criteria comes from
        /// GetDataSuspectsCountAsync, which is sent by a different route.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataSuspect[]> GetAllDataSuspectsAsync(DataSuspectCriteria criteria, int page, int pageSize)
        {
            return System.Threading.Tasks.Task.Run<DataSuspect[]>(() =>
            {
                return GetAllDataSuspects(criteria, page, pageSize);
            });
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataSuspect[]> GetDataSuspectsForUrisAsync(string[] uris)
        {
            return System.Threading.Tasks.Task.Run<DataSuspect[]>(() =>
            {
                return GetDataSuspectsForUris(uris);
            });
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataSuspect[]> GetDataSuspectsForUriAsync(string uri)
        {
            return System.Threading.Tasks.Task.Run<DataSuspect[]>(() =>
            {
                return GetDataSuspectsForUri(uri);
            });
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<string[]> FilterDataSuspectsAsync(string fieldName)
        {
            return System.Threading.Tasks.Task.Run<string[]>(() =>
            {
                return FilterDataSuspects(fieldName);
            });
        }

        /// <summary>
        /// The lambda captures the uris array reference, and the task may start later. So if the
        /// caller changes the array's contents before the task runs, the changed contents are what
        /// gets sent.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task UpdateStatusesAsync(string[] uris, string rangeUri, double value)
        {
            return System.Threading.Tasks.Task.Run(() =>
            {
                UpdateStatuses(uris, rangeUri, value);
            });
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<SuspectAction[]> UpdateDataActionsAsync(SuspectAction[] dataActions)
        {
            return System.Threading.Tasks.Task.Run<SuspectAction[]>(() =>
            {
                return UpdateDataActions(dataActions);
            });
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task UpdateDataSuspectsAsync(DataSuspect[] dataSuspects)
        {
            return System.Threading.Tasks.Task.Run(() =>
            {
                UpdateDataSuspects(dataSuspects);
            });
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<int> GetDataSuspectsCountAsync(DataSuspectCriteria criteria)
        {
            return System.Threading.Tasks.Task.Run<int>(() =>
            {
                return GetDataSuspectsCount(criteria);
            });
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<ViewPropertyTable> GetDataSuspectFilterTableAsync(int checkId)
        {
            return System.Threading.Tasks.Task.Run<ViewPropertyTable>(() =>
            {
                return GetDataSuspectFilterTable(checkId);
            });
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataSuspect> GetDataSuspectAsync(int id)
        {
            return System.Threading.Tasks.Task.Run<DataSuspect>(() =>
            {
                return GetDataSuspect(id);
            });
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteDataActionAsync(int id)
        {
            return System.Threading.Tasks.Task.Run(() =>
            {
                DeleteDataAction(id);
            });
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteDataSuspectAsync(int id)
        {
            return System.Threading.Tasks.Task.Run(() =>
            {
                DeleteDataSuspect(id);
            });
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task UpdateStatusAsync(string uri, string rangeUri, double value)
        {
            return System.Threading.Tasks.Task.Run(() =>
            {
                UpdateStatus(uri, rangeUri, value);
            });
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<SuspectAction> UpdateDataActionAsync(SuspectAction dataAction)
        {
            return System.Threading.Tasks.Task.Run<SuspectAction>(() =>
            {
                return UpdateDataAction(dataAction);
            });
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task UpdateDataSuspectAsync(DataSuspect dataSuspect)
        {
            return System.Threading.Tasks.Task.Run(() =>
            {
                UpdateDataSuspect(dataSuspect);
            });
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataQualityInfo[]> GetAllDataQualityInfosAsync()
        {
            return System.Threading.Tasks.Task.Run<DataQualityInfo[]>(() =>
            {
                return GetAllDataQualityInfos();
            });
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataQualityInfo[]> GetDataQualityInfosAsync(string name)
        {
            return System.Threading.Tasks.Task.Run<DataQualityInfo[]>(() =>
            {
                return GetDataQualityInfos(name);
            });
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<AutomaticDataQuality[]> GetAllAutomaticDataQualityAsync()
        {
            return System.Threading.Tasks.Task.Run<AutomaticDataQuality[]>(() =>
            {
                return GetAllAutomaticDataQuality();
            });
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<AutomaticDataQuality[]> GetAutomaticDataQualitiesAsync(string name)
        {
            return System.Threading.Tasks.Task.Run<AutomaticDataQuality[]>(() =>
            {
                return GetAutomaticDataQualities(name);
            });
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task EnableAutoQualityChecksAsync(int[] ids, bool isEnabled)
        {
            return System.Threading.Tasks.Task.Run(() =>
            {
                EnableAutoQualityChecks(ids, isEnabled);
            });
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteQualityCheckVersionsAsync(int[] ids)
        {
            return System.Threading.Tasks.Task.Run(() =>
            {
                DeleteQualityCheckVersions(ids);
            });
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteAutomaticDataQualitiesAsync(int[] ids)
        {
            return System.Threading.Tasks.Task.Run(() =>
            {
                DeleteAutomaticDataQualities(ids);
            });
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<AutomaticDataQuality[]> UpdateAutomaticDataQualitiesAsync(AutomaticDataQuality[] autoQualities)
        {
            return System.Threading.Tasks.Task.Run<AutomaticDataQuality[]>(() =>
            {
                return UpdateAutomaticDataQualities(autoQualities);
            });
        }

        /// <summary>
        /// asTest is forwarded unchanged to CheckHistory, which sends all four values in parameter
        /// order.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<QualityCheck> CheckHistoryAsync(AutomaticDataQuality dataQuality, string periodCode, string rangeUri, bool asTest)
        {
            return System.Threading.Tasks.Task.Run<QualityCheck>(() =>
            {
                return CheckHistory(dataQuality, periodCode, rangeUri, asTest);
            });
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<AutomaticDataQuality> GetLatestAutomaticDataQualityAsync(string name)
        {
            return System.Threading.Tasks.Task.Run<AutomaticDataQuality>(() =>
            {
                return GetLatestAutomaticDataQuality(name);
            });
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<AutomaticDataQuality> GetAutomaticDataQualityAsync(int id)
        {
            return System.Threading.Tasks.Task.Run<AutomaticDataQuality>(() =>
            {
                return GetAutomaticDataQuality(id);
            });
        }

        /// <summary>
        /// Marked Obsolete like the method it wraps. Because the wrapper is itself obsolete, the
        /// compiler does not warn about the call to SetProductionAutoQuality inside it.
        /// </summary>
        [Obsolete]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task SetProductionAutoQualityAsync(int id)
        {
            return System.Threading.Tasks.Task.Run(() =>
            {
                SetProductionAutoQuality(id);
            });
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task RollbackAutomaticDataQualityAsync(string name)
        {
            return System.Threading.Tasks.Task.Run(() =>
            {
                RollbackAutomaticDataQuality(name);
            });
        }

        /// <summary>
        /// versionState is a plain int and is passed on unchecked. The values the server accepts
        /// are not defined in this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task SetAutoQualityCheckVersionStateAsync(int id, int versionState)
        {
            return System.Threading.Tasks.Task.Run(() =>
            {
                SetAutoQualityCheckVersionState(id, versionState);
            });
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteAutomaticDataQualityAsync(int id)
        {
            return System.Threading.Tasks.Task.Run(() =>
            {
                DeleteAutomaticDataQuality(id);
            });
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<AutomaticDataQuality> UpdateAutomaticDataQualityAsync(AutomaticDataQuality autoQuality)
        {
            return System.Threading.Tasks.Task.Run<AutomaticDataQuality>(() =>
            {
                return UpdateAutomaticDataQuality(autoQuality);
            });
        }

        /// <summary>
        /// Methods with a bare SoapDocumentMethod attribute, like this one, forward to
        /// CompositeService. The first such call builds the helper, and which helper variant
        /// handles the call depends on Is5X at that moment.
        /// </summary>
        [SoapDocumentMethod()]
        public string[] SearchGroupPeriodCode(int groupId, string periodCode)
        {
            return CompositeService.SearchGroupPeriodCode(groupId, periodCode);
        }

        [SoapDocumentMethod()]
        public QualityCheck[] SearchQualityChecks(QualityCheckSearchCriteria criteria, int page, int pageSize)
        {
            return CompositeService.SearchQualityChecks(criteria, page, pageSize);
        }

        [SoapDocumentMethod()]
        public QualityCheck[] GetQualityChecks(int[] ids)
        {
            return CompositeService.GetQualityChecks(ids);
        }

        [SoapDocumentMethod()]
        public StandardCheck[] GetAllStandardChecks()
        {
            return CompositeService.GetAllStandardChecks();
        }

        [SoapDocumentMethod()]
        public QualityCheck[] GetAllQualityChecksForRange(DateTime from, DateTime to)
        {
            return CompositeService.GetAllQualityChecksForRange(from, to);
        }

        [SoapDocumentMethod()]
        public QualityCheck[] GetAllQualityChecks()
        {
            return CompositeService.GetAllQualityChecks();
        }

        /// <summary>
        /// Bulk delete goes through the helper, while the single-item DeleteQualityCheck further
        /// down is sent directly with Invoke.
        /// </summary>
        [SoapDocumentMethod()]
        public void DeleteQualityChecks(int[] ids)
        {
            CompositeService.DeleteQualityChecks(ids);
        }

        [SoapDocumentMethod()]
        public void CheckDataCompleteness(string[] uris)
        {
            CompositeService.CheckDataCompleteness(uris);
        }

        /// <summary>
        /// Methods whose attribute spells out request and response element names send their own
        /// SOAP call. The element names start lowercase, while the string passed to Invoke is the
        /// C# method name that the SOAP client protocol uses to find this method's attribute.
        /// Renaming the method therefore requires changing that string too.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "searchQualityChecksCount", ResponseElementName = "searchQualityChecksCountResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public int SearchQualityChecksCount(QualityCheckSearchCriteria criteria)
        {
            // Invoke returns the reply values as an object array. Element 0 holds the value read
            // from the element named return, and it is unboxed here to int.
            return ((int)(Invoke("SearchQualityChecksCount", new object[] { criteria })[0]));
        }

        [SoapDocumentMethod("", RequestElementName = "getQualityCheckFilterTable", ResponseElementName = "getQualityCheckFilterTableResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ViewPropertyTable GetQualityCheckFilterTable()
        {
            // The empty argument array matches the parameterless signature. Each argument array
            // must list the parameters in declaration order and with the same count.
            return ((ViewPropertyTable)(Invoke("GetQualityCheckFilterTable", new object[] { })[0]));
        }

        [SoapDocumentMethod("", RequestElementName = "getQualityCheck", ResponseElementName = "getQualityCheckResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public QualityCheck GetQualityCheck(int id)
        {
            // Example: GetQualityCheck(7) sends the argument array {7} and returns element 0 of
            // the reply cast to QualityCheck.
            return ((QualityCheck)(Invoke("GetQualityCheck", new object[] { id })[0]));
        }

        [SoapDocumentMethod("", RequestElementName = "deleteQualityCheck", ResponseElementName = "deleteQualityCheckResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteQualityCheck(int id)
        {
            // The array Invoke returns is discarded, so only an exception tells the caller that
            // the call failed.
            Invoke("DeleteQualityCheck", new object[] { id });
        }

        /// <summary>
        /// Paged suspect listing goes through the helper, while the matching count further down is
        /// sent directly.
        /// </summary>
        [SoapDocumentMethod()]
        public DataSuspect[] GetAllDataSuspects(DataSuspectCriteria criteria, int page, int pageSize)
        {
            return CompositeService.GetAllDataSuspects(criteria, page, pageSize);
        }

        [SoapDocumentMethod()]
        public DataSuspect[] GetDataSuspectsForUris(string[] uris)
        {
            return CompositeService.GetDataSuspectsForUris(uris);
        }

        [SoapDocumentMethod()]
        public DataSuspect[] GetDataSuspectsForUri(string uri)
        {
            return CompositeService.GetDataSuspectsForUri(uri);
        }

        [SoapDocumentMethod()]
        public string[] FilterDataSuspects(string fieldName)
        {
            return CompositeService.FilterDataSuspects(fieldName);
        }

        /// <summary>
        /// Status changes for many uris go through the helper. The single-uri case, UpdateStatus,
        /// is a direct call further down.
        /// </summary>
        [SoapDocumentMethod()]
        public void UpdateStatuses(string[] uris, string rangeUri, double value)
        {
            CompositeService.UpdateStatuses(uris, rangeUri, value);
        }

        [SoapDocumentMethod()]
        public SuspectAction[] UpdateDataActions(SuspectAction[] dataActions)
        {
            return CompositeService.UpdateDataActions(dataActions);
        }

        [SoapDocumentMethod()]
        public void UpdateDataSuspects(DataSuspect[] dataSuspects)
        {
            CompositeService.UpdateDataSuspects(dataSuspects);
        }

        /// <summary>
        /// Counts are sent directly, not through the helper that serves the paged listings they
        /// pair with.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getDataSuspectsCount", ResponseElementName = "getDataSuspectsCountResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public int GetDataSuspectsCount(DataSuspectCriteria criteria)
        {
            return ((int)(Invoke("GetDataSuspectsCount", new object[] { criteria })[0]));
        }

        [SoapDocumentMethod("", RequestElementName = "getDataSuspectFilterTable", ResponseElementName = "getDataSuspectFilterTableResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ViewPropertyTable GetDataSuspectFilterTable(int checkId)
        {
            // checkId is the only argument, and the returned filter table is cast from element 0
            // of the reply.
            return ((ViewPropertyTable)(Invoke("GetDataSuspectFilterTable", new object[] { checkId })[0]));
        }

        [SoapDocumentMethod("", RequestElementName = "getDataSuspect", ResponseElementName = "getDataSuspectResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DataSuspect GetDataSuspect(int id)
        {
            // Single suspect by numeric id, fetched directly. The lookups by uri above go through
            // the helper.
            return ((DataSuspect)(Invoke("GetDataSuspect", new object[] { id })[0]));
        }

        [SoapDocumentMethod("", RequestElementName = "deleteDataAction", ResponseElementName = "deleteDataActionResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteDataAction(int id)
        {
            // Deletes one suspect action by id. There is no bulk counterpart in this class.
            Invoke("DeleteDataAction", new object[] { id });
        }

        [SoapDocumentMethod("", RequestElementName = "deleteDataSuspect", ResponseElementName = "deleteDataSuspectResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteDataSuspect(int id)
        {
            Invoke("DeleteDataSuspect", new object[] { id });
        }

        [SoapDocumentMethod("", RequestElementName = "updateStatus", ResponseElementName = "updateStatusResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void UpdateStatus(string uri, string rangeUri, double value)
        {
            // Values are boxed into the array in parameter order: uri, rangeUri, then value.
            // Swapping the two strings would still compile but would send each value under the
            // wrong element.
            Invoke("UpdateStatus", new object[] { uri, rangeUri, value });
        }

        [SoapDocumentMethod("", RequestElementName = "updateDataAction", ResponseElementName = "updateDataActionResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public SuspectAction UpdateDataAction(SuspectAction dataAction)
        {
            // The result is the object read back from the reply, not the dataAction that was
            // passed in.
            return ((SuspectAction)(Invoke("UpdateDataAction", new object[] { dataAction })[0]));
        }

        [SoapDocumentMethod("", RequestElementName = "updateDataSuspect", ResponseElementName = "updateDataSuspectResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void UpdateDataSuspect(DataSuspect dataSuspect)
        {
            // Sends the whole DataSuspect object and returns nothing. Any changes the server makes
            // are not reflected back into the argument.
            Invoke("UpdateDataSuspect", new object[] { dataSuspect });
        }

        /// <summary>
        /// Listing of data-quality infos and automatic qualities, bulk enable, bulk version delete
        /// and bulk update all route through the helper.
        /// </summary>
        [SoapDocumentMethod()]
        public DataQualityInfo[] GetAllDataQualityInfos()
        {
            return CompositeService.GetAllDataQualityInfos();
        }

        [SoapDocumentMethod()]
        public DataQualityInfo[] GetDataQualityInfos(string name)
        {
            return CompositeService.GetDataQualityInfos(name);
        }

        [SoapDocumentMethod()]
        public AutomaticDataQuality[] GetAllAutomaticDataQuality()
        {
            return CompositeService.GetAllAutomaticDataQuality();
        }

        [SoapDocumentMethod()]
        public AutomaticDataQuality[] GetAutomaticDataQualities(string name)
        {
            return CompositeService.GetAutomaticDataQualities(name);
        }

        [SoapDocumentMethod()]
        public void EnableAutoQualityChecks(int[] ids, bool isEnabled)
        {
            // One isEnabled flag is sent together with the whole ids array.
            CompositeService.EnableAutoQualityChecks(ids, isEnabled);
        }

        [SoapDocumentMethod()]
        public void DeleteQualityCheckVersions(int[] ids)
        {
            CompositeService.DeleteQualityCheckVersions(ids);
        }

        [SoapDocumentMethod()]
        public void DeleteAutomaticDataQualities(int[] ids)
        {
            CompositeService.DeleteAutomaticDataQualities(ids);
        }

        [SoapDocumentMethod()]
        public AutomaticDataQuality[] UpdateAutomaticDataQualities(AutomaticDataQuality[] autoQualities)
        {
            return CompositeService.UpdateAutomaticDataQualities(autoQualities);
        }

        [SoapDocumentMethod("", RequestElementName = "checkHistory", ResponseElementName = "checkHistoryResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public QualityCheck CheckHistory(AutomaticDataQuality dataQuality, string periodCode, string rangeUri, bool asTest)
        {
            // Sends the full AutomaticDataQuality object with the period code, the range uri and
            // the asTest flag. It returns the QualityCheck read from element 0 of the reply.
            return ((QualityCheck)(Invoke("CheckHistory", new object[] { dataQuality, periodCode, rangeUri, asTest })[0]));
        }

        [SoapDocumentMethod("", RequestElementName = "getLatestAutomaticDataQuality", ResponseElementName = "getLatestAutomaticDataQualityResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public AutomaticDataQuality GetLatestAutomaticDataQuality(string name)
        {
            // Looks up by name, whereas GetAutomaticDataQuality below looks up by numeric id.
            return ((AutomaticDataQuality)(Invoke("GetLatestAutomaticDataQuality", new object[] { name })[0]));
        }

        [SoapDocumentMethod("", RequestElementName = "getAutomaticDataQuality", ResponseElementName = "getAutomaticDataQualityResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public AutomaticDataQuality GetAutomaticDataQuality(int id)
        {
            return ((AutomaticDataQuality)(Invoke("GetAutomaticDataQuality", new object[] { id })[0]));
        }

        /// <summary>
        /// Flagged Obsolete with a pointer to SetAutoQualityCheckVersionState, so any use outside
        /// an obsolete member produces a compiler warning.
        /// </summary>
        [Obsolete(@"Use SetAutoQualityCheckVersionState")]
        [SoapDocumentMethod("", RequestElementName = "setProductionAutoQuality", ResponseElementName = "setProductionAutoQualityResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void SetProductionAutoQuality(int id)
        {
            Invoke("SetProductionAutoQuality", new object[] { id });
        }

        [SoapDocumentMethod("", RequestElementName = "rollbackAutomaticDataQuality", ResponseElementName = "rollbackAutomaticDataQualityResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void RollbackAutomaticDataQuality(string name)
        {
            // The name alone identifies the target here, unlike the id-based calls around it.
            Invoke("RollbackAutomaticDataQuality", new object[] { name });
        }

        [SoapDocumentMethod("", RequestElementName = "setAutoQualityCheckVersionState", ResponseElementName = "setAutoQualityCheckVersionStateResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void SetAutoQualityCheckVersionState(int id, int versionState)
        {
            // Two ints in the order id, then versionState. Swapping them compiles and sends the
            // wrong values.
            Invoke("SetAutoQualityCheckVersionState", new object[] { id, versionState });
        }

        [SoapDocumentMethod("", RequestElementName = "deleteAutomaticDataQuality", ResponseElementName = "deleteAutomaticDataQualityResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteAutomaticDataQuality(int id)
        {
            // Deletes one definition directly. The bulk DeleteAutomaticDataQualities goes through
            // the helper instead.
            Invoke("DeleteAutomaticDataQuality", new object[] { id });
        }

        [SoapDocumentMethod("", RequestElementName = "updateAutomaticDataQuality", ResponseElementName = "updateAutomaticDataQualityResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public AutomaticDataQuality UpdateAutomaticDataQuality(AutomaticDataQuality autoQuality)
        {
            // Single-item counterpart of UpdateAutomaticDataQualities. The returned object is read
            // from the reply, not the autoQuality passed in.
            return ((AutomaticDataQuality)(Invoke("UpdateAutomaticDataQuality", new object[] { autoQuality })[0]));
        }
    }
}
