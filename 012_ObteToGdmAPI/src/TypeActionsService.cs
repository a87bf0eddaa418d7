/*
 * Client proxy for a SOAP web service that reads, deletes and updates reference types: event,
 * identity, model, group, data, time zone, reason, link, calendar and event status types, units,
 * and currency lists. Collection-level calls (fetch all, bulk delete by ids or URIs, bulk update,
 * unit and currency listings) are forwarded to a helper object cached in _CompositeAPI. That
 * helper is built on first use, and its class is chosen from Is5X. Single-item get, delete and
 * update calls go straight through the inherited Invoke, each under its own named SOAP operation.
 * Every public synchronous call has an Async twin that runs it on the thread pool through
 * Task.Run, and the cached helper lives until ResetCompositeAPI disposes and clears it.
 */
namespace ObteTo.Gdm.API {
    using System.ComponentModel;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The class implements ITypeCompositeService and ICompositeService itself, so it can stand
    /// wherever either interface is expected. Internally, the collection operations of those
    /// interfaces are handed on to the helper returned by CompositeService rather than sent by this
    /// object.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class TypeActionsService : ServiceAPI, ITypeCompositeService, ICompositeService {
        /// <summary>
        /// Cached helper for the collection calls. It is null until CompositeAPI is first read and
        /// becomes null again after ResetCompositeAPI. HasCompositeAPI inspects it without creating
        /// one.
        /// </summary>
        private ServiceAPI _CompositeAPI;
        /// <summary>
        /// Service path given to the base constructor by the one-argument ServerUri constructor.
        /// The two-argument ServerUri constructor replaces it with a caller-supplied path.
        /// </summary>
        protected const string CONTEXT_PATH = "gdm-ws/TypeActionsService";
        
        /// <summary>
        /// Typed view of CompositeAPI used by every collection-level forwarder below. Reading it
        /// builds the helper if none is cached yet, so the first bulk call on an instance also pays
        /// for that construction.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        internal ITypeCompositeService CompositeService {
            get {
                // The cast throws InvalidCastException if the object built by CompositeAPI does
                // not implement ITypeCompositeService. Both forwarding paths depend on that
                // interface being present.
                return (ITypeCompositeService) CompositeAPI;
                }
            }
        
        /// <summary>
        /// Lazily builds and caches the helper. The class is picked from Is5X only at construction
        /// time, so a later change to Is5X has no effect until ResetCompositeAPI clears the cache.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        protected override ServiceAPI CompositeAPI {
            get {
                // Once a helper exists it is returned unchanged. Repeated calls share one helper
                // for the life of the cache.
                if ((this._CompositeAPI != null)) {
                    return  this._CompositeAPI;
                    }
                // With Is5X true, the first read constructs TypeCompositeService2; anything else
                // constructs TypeCompositeService1. Either class receives this instance, so the
                // helper can reach back to this proxy.
                if ((this.Is5X == true)) {
                    _CompositeAPI =  new TypeCompositeService2(this);
                    }
                else {
                    _CompositeAPI =  new TypeCompositeService1(this);
                    }
                // Returns the field rather than a local value, so the caller gets the very object
                // that later reads will also see.
                return this._CompositeAPI;
                }
            }
        
        /// <summary>
        /// Reports whether a helper is cached without triggering its creation. It is true only
        /// between the first read of CompositeAPI and the next ResetCompositeAPI.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        protected override bool HasCompositeAPI {
            get {
                return ((this._CompositeAPI != null));
                }
            }
        
        /// <summary>
        /// Drops the cached helper so the next read of CompositeAPI builds a fresh one and
        /// evaluates Is5X again.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        protected override void ResetCompositeAPI() {
            // With nothing cached there is nothing to dispose. This guard makes repeated resets
            // harmless and avoids a NullReferenceException.
            if ((this._CompositeAPI == null)) {
                return;
                }
            // The helper is disposed before the reference is cleared, because once the field is
            // null this class can no longer reach it to release what it holds.
            this._CompositeAPI.Dispose();
            // Clearing the field makes HasCompositeAPI false and forces CompositeAPI to rebuild on
            // its next read.
            this._CompositeAPI = null;
            }
        
        /// <summary>
        /// All Async members follow one pattern. Task.Run queues the synchronous call on the thread
        /// pool, so the caller is not blocked by the network round trip, and any exception from
        /// that call is stored in the returned task and rethrown on await or Wait. GetAllEventTypes
        /// goes through the helper, so the first call may also construct the helper on a pool
        /// thread.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<EventType[]> GetAllEventTypesAsync() {
            // The task's result is exactly the array returned by GetAllEventTypes, with no further
            // processing.
            return System.Threading.Tasks.Task.Run(() => { return GetAllEventTypes(); });
            }
        
        /// <summary>
        /// Runs DeleteEventTypesForUris, which forwards to the helper. The returned task completes
        /// with no value once that call returns.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteEventTypesForUrisAsync(string[] uris) {
            // The closure captures the uris array reference, not a copy. Changing the array's
            // elements after this call but before the pool thread runs the delete changes what is
            // sent.
            return System.Threading.Tasks.Task.Run(() => { DeleteEventTypesForUris(uris); });
            }
        
        /// <summary>
        /// Id-based bulk delete of event types, queued on the thread pool. Like the URI variant, it
        /// goes through the helper rather than Invoke.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteEventTypesAsync(int[] ids) {
            // The ids array is captured by reference in the lambda, so it should be left untouched
            // until the task has finished.
            return System.Threading.Tasks.Task.Run(() => { DeleteEventTypes(ids); });
            }
        
        /// <summary>
        /// Bulk update of event types through the helper. The task's result is whatever array the
        /// helper returns, which may differ from the input array.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<EventType[]> UpdateEventTypesAsync(EventType[] eventTypes) {
            return System.Threading.Tasks.Task.Run(() => { return UpdateEventTypes(eventTypes); });
            }
        
        /// <summary>
        /// Looks up one event type by code on a pool thread. The underlying call uses Invoke
        /// directly, so it neither needs nor creates the helper.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<EventType> GetEventTypeForCodeAsync(string code) {
            return System.Threading.Tasks.Task.Run(() => { return GetEventTypeForCode(code); });
            }
        
        /// <summary>
        /// Looks up one event type by numeric id on a pool thread through the Invoke path. The id
        /// is a value type, so it is copied into the closure when the lambda is created.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<EventType> GetEventTypeAsync(int id) {
            return System.Threading.Tasks.Task.Run(() => { return GetEventType(id); });
            }
        
        /// <summary>
        /// Deletes one event type by id on a pool thread. The returned task has no result and
        /// faults if the SOAP call throws.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteEventTypeAsync(int id) {
            return System.Threading.Tasks.Task.Run(() => { DeleteEventType(id); });
            }
        
        /// <summary>
        /// Single-item update of an event type through Invoke. The task yields the object
        /// deserialized from the response, which is a separate instance from the argument.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<EventType> UpdateEventTypeAsync(EventType eventType) {
            return System.Threading.Tasks.Task.Run(() => { return UpdateEventType(eventType); });
            }
        
        /// <summary>
        /// Identity types follow the same split as event types: this fetch-all goes through the
        /// helper, while the single-item calls below use Invoke.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<IdentityType[]> GetAllIdentityTypesAsync() {
            return System.Threading.Tasks.Task.Run(() => { return GetAllIdentityTypes(); });
            }
        
        /// <summary>
        /// URI-based bulk delete of identity types, queued through Task.Run and forwarded to the
        /// helper.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteIdentityTypesForUrisAsync(string[] uris) {
            return System.Threading.Tasks.Task.Run(() => { DeleteIdentityTypesForUris(uris); });
            }
        
        /// <summary>
        /// Id-based bulk delete of identity types, queued through Task.Run and forwarded to the
        /// helper.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteIdentityTypesAsync(int[] ids) {
            return System.Threading.Tasks.Task.Run(() => { DeleteIdentityTypes(ids); });
            }
        
        /// <summary>
        /// Bulk update of identity types. The result array comes from the helper, and the input
        /// array is captured by reference until the task runs.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<IdentityType[]> UpdateIdentityTypesAsync(IdentityType[] identityTypes) {
            return System.Threading.Tasks.Task.Run(() => { return UpdateIdentityTypes(identityTypes); });
            }
        
        /// <summary>
        /// Code lookup for one identity type, sent through Invoke on a pool thread.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<IdentityType> GetIdentityTypeForCodeAsync(string code) {
            return System.Threading.Tasks.Task.Run(() => { return GetIdentityTypeForCode(code); });
            }
        
        /// <summary>
        /// Id lookup for one identity type, sent through Invoke on a pool thread.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<IdentityType> GetIdentityTypeAsync(int id) {
            return System.Threading.Tasks.Task.Run(() => { return GetIdentityType(id); });
            }
        
        /// <summary>
        /// Single delete of an identity type through Invoke. Its completion only means the call
        /// returned without throwing.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteIdentityTypeAsync(int id) {
            return System.Threading.Tasks.Task.Run(() => { DeleteIdentityType(id); });
            }
        
        /// <summary>
        /// Single update of an identity type. The result is the object read back from the SOAP
        /// response.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<IdentityType> UpdateIdentityTypeAsync(IdentityType identityType) {
            return System.Threading.Tasks.Task.Run(() => { return UpdateIdentityType(identityType); });
            }
        
        /// <summary>
        /// Fetches all model types on a pool thread through the helper.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<ModelType[]> GetAllModelTypesAsync() {
            return System.Threading.Tasks.Task.Run(() => { return GetAllModelTypes(); });
            }
        
        /// <summary>
        /// URI-based bulk delete of model types through the helper.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteModelTypesForUrisAsync(string[] uris) {
            return System.Threading.Tasks.Task.Run(() => { DeleteModelTypesForUris(uris); });
            }
        
        /// <summary>
        /// Id-based bulk delete of model types through the helper.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteModelTypesAsync(int[] ids) {
            return System.Threading.Tasks.Task.Run(() => { DeleteModelTypes(ids); });
            }
        
        /// <summary>
        /// Bulk update of model types through the helper. The task carries the returned array.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<ModelType[]> UpdateModelTypesAsync(ModelType[] modelTypes) {
            return System.Threading.Tasks.Task.Run(() => { return UpdateModelTypes(modelTypes); });
            }
        
        /// <summary>
        /// Code lookup of a model type through Invoke.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<ModelType> GetModelTypeForCodeAsync(string code) {
            return System.Threading.Tasks.Task.Run(() => { return GetModelTypeForCode(code); });
            }
        
        /// <summary>
        /// Id lookup of a model type through Invoke.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<ModelType> GetModelTypeAsync(int id) {
            return System.Threading.Tasks.Task.Run(() => { return GetModelType(id); });
            }
        
        /// <summary>
        /// Single delete of a model type through Invoke.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteModelTypeAsync(int id) {
            return System.Threading.Tasks.Task.Run(() => { DeleteModelType(id); });
            }
        
        /// <summary>
        /// Single update of a model type through Invoke. The task carries the deserialized reply.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<ModelType> UpdateModelTypeAsync(ModelType modelType) {
            return System.Threading.Tasks.Task.Run(() => { return UpdateModelType(modelType); });
            }
        
        /// <summary>
        /// Fetches all group types on a pool thread through the helper.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<GroupType[]> GetAllGroupTypesAsync() {
            return System.Threading.Tasks.Task.Run(() => { return GetAllGroupTypes(); });
            }
        
        /// <summary>
        /// URI-based bulk delete of group types through the helper.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteGroupTypesForUrisAsync(string[] uris) {
            return System.Threading.Tasks.Task.Run(() => { DeleteGroupTypesForUris(uris); });
            }
        
        /// <summary>
        /// Id-based bulk delete of group types through the helper.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteGroupTypesAsync(int[] ids) {
            return System.Threading.Tasks.Task.Run(() => { DeleteGroupTypes(ids); });
            }
        
        /// <summary>
        /// Bulk update of group types through the helper.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<GroupType[]> UpdateGroupTypesAsync(GroupType[] groupTypes) {
            return System.Threading.Tasks.Task.Run(() => { return UpdateGroupTypes(groupTypes); });
            }
        
        /// <summary>
        /// Code lookup of a group type through Invoke.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<GroupType> GetGroupTypeForCodeAsync(string code) {
            return System.Threading.Tasks.Task.Run(() => { return GetGroupTypeForCode(code); });
            }
        
        /// <summary>
        /// Id lookup of a group type through Invoke.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<GroupType> GetGroupTypeAsync(int id) {
            return System.Threading.Tasks.Task.Run(() => { return GetGroupType(id); });
            }
        
        /// <summary>
        /// Single delete of a group type through Invoke.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteGroupTypeAsync(int id) {
            return System.Threading.Tasks.Task.Run(() => { DeleteGroupType(id); });
            }
        
        /// <summary>
        /// Single update of a group type through Invoke.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<GroupType> UpdateGroupTypeAsync(GroupType groupType) {
            return System.Threading.Tasks.Task.Run(() => { return UpdateGroupType(groupType); });
            }
        
        /// <summary>
        /// Fetches all data types on a pool thread through the helper.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataType[]> GetAllDataTypesAsync() {
            return System.Threading.Tasks.Task.Run(() => { return GetAllDataTypes(); });
            }
        
        /// <summary>
        /// URI-based bulk delete of data types through the helper.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteDataTypesForUrisAsync(string[] uris) {
            return System.Threading.Tasks.Task.Run(() => { DeleteDataTypesForUris(uris); });
            }
        
        /// <summary>
        /// Id-based bulk delete of data types through the helper.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteDataTypesAsync(int[] ids) {
            return System.Threading.Tasks.Task.Run(() => { DeleteDataTypes(ids); });
            }
        
        /// <summary>
        /// Bulk update of data types through the helper.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataType[]> UpdateDataTypesAsync(DataType[] dataTypes) {
            return System.Threading.Tasks.Task.Run(() => { return UpdateDataTypes(dataTypes); });
            }
        
        /// <summary>
        /// Code lookup of a data type through Invoke.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataType> GetDataTypeForCodeAsync(string code) {
            return System.Threading.Tasks.Task.Run(() => { return GetDataTypeForCode(code); });
            }
        
        /// <summary>
        /// Id lookup of a data type through Invoke.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataType> GetDataTypeAsync(int id) {
            return System.Threading.Tasks.Task.Run(() => { return GetDataType(id); });
            }
        
        /// <summary>
        /// Single delete of a data type through Invoke.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteDataTypeAsync(int id) {
            return System.Threading.Tasks.Task.Run(() => { DeleteDataType(id); });
            }
        
        /// <summary>
        /// Single update of a data type through Invoke.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<DataType> UpdateDataTypeAsync(DataType dataType) {
            return System.Threading.Tasks.Task.Run(() => { return UpdateDataType(dataType); });
            }
        
        /// <summary>
        /// Lists currencies for one provider code on a pool thread. The underlying call forwards
        /// the code unchanged to the helper.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<string[]> GetCurrenciesAsync(string providerCode) {
            return System.Threading.Tasks.Task.Run(() => { return GetCurrencies(providerCode); });
            }
        
        /// <summary>
        /// Lists currency provider codes through the helper. A value from this list can be passed
        /// to GetCurrenciesAsync.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<string[]> GetAllCurrencyProvidersAsync() {
            return System.Threading.Tasks.Task.Run(() => { return GetAllCurrencyProviders(); });
            }
        
        /// <summary>
        /// Time zone types have no per-type restriction in this class: fetch-all, both bulk deletes
        /// and bulk update go through the helper.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<TimeZoneType[]> GetAllTimeZoneTypesAsync() {
            return System.Threading.Tasks.Task.Run(() => { return GetAllTimeZoneTypes(); });
            }
        
        /// <summary>
        /// Id-based bulk delete of time zone types. It is declared before the URI variant here, but
        /// the two calls are independent.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteTimeZoneTypesAsync(int[] ids) {
            return System.Threading.Tasks.Task.Run(() => { DeleteTimeZoneTypes(ids); });
            }
        
        /// <summary>
        /// URI-based bulk delete of time zone types through the helper.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteTimeZoneTypesForUrisAsync(string[] uris) {
            return System.Threading.Tasks.Task.Run(() => { DeleteTimeZoneTypesForUris(uris); });
            }
        
        /// <summary>
        /// Bulk update of time zone types through the helper.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<TimeZoneType[]> UpdateTimeZoneTypesAsync(TimeZoneType[] timeZoneTypes) {
            return System.Threading.Tasks.Task.Run(() => { return UpdateTimeZoneTypes(timeZoneTypes); });
            }
        
        /// <summary>
        /// Code lookup of a time zone type through Invoke.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<TimeZoneType> GetTimeZoneTypeForCodeAsync(string code) {
            return System.Threading.Tasks.Task.Run(() => { return GetTimeZoneTypeForCode(code); });
            }
        
        /// <summary>
        /// Id lookup of a time zone type through Invoke.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<TimeZoneType> GetTimeZoneTypeAsync(int id) {
            return System.Threading.Tasks.Task.Run(() => { return GetTimeZoneType(id); });
            }
        
        /// <summary>
        /// Single delete of a time zone type through Invoke.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteTimeZoneTypeAsync(int id) {
            return System.Threading.Tasks.Task.Run(() => { DeleteTimeZoneType(id); });
            }
        
        /// <summary>
        /// Single update of a time zone type through Invoke.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<TimeZoneType> UpdateTimeZoneTypeAsync(TimeZoneType timeZoneType) {
            return System.Threading.Tasks.Task.Run(() => { return UpdateTimeZoneType(timeZoneType); });
            }
        
        /// <summary>
        /// Fetches all reason types on a pool thread through the helper.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<ReasonType[]> GetAllReasonTypesAsync() {
            return System.Threading.Tasks.Task.Run(() => { return GetAllReasonTypes(); });
            }
        
        /// <summary>
        /// Id-based bulk delete of reason types through the helper.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteReasonTypesAsync(int[] ids) {
            return System.Threading.Tasks.Task.Run(() => { DeleteReasonTypes(ids); });
            }
        
        /// <summary>
        /// URI-based bulk delete of reason types through the helper.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteReasonTypesForUrisAsync(string[] uris) {
            return System.Threading.Tasks.Task.Run(() => { DeleteReasonTypesForUris(uris); });
            }
        
        /// <summary>
        /// Bulk update of reason types through the helper.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<ReasonType[]> UpdateReasonTypesAsync(ReasonType[] reasonTypes) {
            return System.Threading.Tasks.Task.Run(() => { return UpdateReasonTypes(reasonTypes); });
            }
        
        /// <summary>
        /// Code lookup of a reason type through Invoke.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<ReasonType> GetReasonTypeForCodeAsync(string code) {
            return System.Threading.Tasks.Task.Run(() => { return GetReasonTypeForCode(code); });
            }
        
        /// <summary>
        /// Id lookup of a reason type through Invoke.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<ReasonType> GetReasonTypeAsync(int id) {
            return System.Threading.Tasks.Task.Run(() => { return GetReasonType(id); });
            }
        
        /// <summary>
        /// Single delete of a reason type through Invoke.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteReasonTypeAsync(int id) {
            return System.Threading.Tasks.Task.Run(() => { DeleteReasonType(id); });
            }
        
        /// <summary>
        /// Single update of a reason type through Invoke.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<ReasonType> UpdateReasonTypeAsync(ReasonType reasonType) {
            return System.Threading.Tasks.Task.Run(() => { return UpdateReasonType(reasonType); });
            }
        
        /// <summary>
        /// Fetches all link types on a pool thread through the helper.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<LinkType[]> GetAllLinkTypesAsync() {
            return System.Threading.Tasks.Task.Run(() => { return GetAllLinkTypes(); });
            }
        
        /// <summary>
        /// URI-based bulk delete of link types through the helper.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteLinkTypesForUrisAsync(string[] uris) {
            return System.Threading.Tasks.Task.Run(() => { DeleteLinkTypesForUris(uris); });
            }
        
        /// <summary>
        /// Id-based bulk delete of link types through the helper.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteLinkTypesAsync(int[] ids) {
            return System.Threading.Tasks.Task.Run(() => { DeleteLinkTypes(ids); });
            }
        
        /// <summary>
        /// Bulk update of link types through the helper.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<LinkType[]> UpdateLinkTypesAsync(LinkType[] linkTypes) {
            return System.Threading.Tasks.Task.Run(() => { return UpdateLinkTypes(linkTypes); });
            }
        
        /// <summary>
        /// Code lookup of a link type through Invoke.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<LinkType> GetLinkTypeForCodeAsync(string code) {
            return System.Threading.Tasks.Task.Run(() => { return GetLinkTypeForCode(code); });
            }
        
        /// <summary>
        /// Id lookup of a link type through Invoke.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<LinkType> GetLinkTypeAsync(int id) {
            return System.Threading.Tasks.Task.Run(() => { return GetLinkType(id); });
            }
        
        /// <summary>
        /// Single delete of a link type through Invoke.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteLinkTypeAsync(int id) {
            return System.Threading.Tasks.Task.Run(() => { DeleteLinkType(id); });
            }
        
        /// <summary>
        /// Single update of a link type through Invoke.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<LinkType> UpdateLinkTypeAsync(LinkType linkType) {
            return System.Threading.Tasks.Task.Run(() => { return UpdateLinkType(linkType); });
            }
        
        /// <summary>
        /// Fetches all calendar types on a pool thread through the helper.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<CalendarType[]> GetAllCalendarTypesAsync() {
            return System.Threading.Tasks.Task.Run(() => { return GetAllCalendarTypes(); });
            }
        
        /// <summary>
        /// URI-based bulk delete of calendar types through the helper.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteCalendarTypesForUrisAsync(string[] uris) {
            return System.Threading.Tasks.Task.Run(() => { DeleteCalendarTypesForUris(uris); });
            }
        
        /// <summary>
        /// Id-based bulk delete of calendar types through the helper.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteCalendarTypesAsync(int[] ids) {
            return System.Threading.Tasks.Task.Run(() => { DeleteCalendarTypes(ids); });
            }
        
        /// <summary>
        /// Bulk update of calendar types through the helper.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<CalendarType[]> UpdateCalendarTypesAsync(CalendarType[] calendarTypes) {
            return System.Threading.Tasks.Task.Run(() => { return UpdateCalendarTypes(calendarTypes); });
            }
        
        /// <summary>
        /// Id lookup of a calendar type through Invoke. It is listed before the code lookup here,
        /// unlike the other groups, but the order has no effect.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<CalendarType> GetCalendarTypeAsync(int id) {
            return System.Threading.Tasks.Task.Run(() => { return GetCalendarType(id); });
            }
        
        /// <summary>
        /// Code lookup of a calendar type through Invoke.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<CalendarType> GetCalendarTypeForCodeAsync(string code) {
            return System.Threading.Tasks.Task.Run(() => { return GetCalendarTypeForCode(code); });
            }
        
        /// <summary>
        /// Single delete of a calendar type through Invoke.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteCalendarTypeAsync(int id) {
            return System.Threading.Tasks.Task.Run(() => { DeleteCalendarType(id); });
            }
        
        /// <summary>
        /// Single update of a calendar type through Invoke.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<CalendarType> UpdateCalendarTypeAsync(CalendarType calendarType) {
            return System.Threading.Tasks.Task.Run(() => { return UpdateCalendarType(calendarType); });
            }
        
        /// <summary>
        /// Units have three list calls (all, system, by dimension), all answered by the helper.
        /// This one returns every unit.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<Unit[]> GetAllUnitsAsync() {
            return System.Threading.Tasks.Task.Run(() => { return GetAllUnits(); });
            }
        
        /// <summary>
        /// Returns the units the helper reports as system units. Which units qualify is decided
        /// there, not in this class.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<Unit[]> GetSystemUnitsAsync() {
            return System.Threading.Tasks.Task.Run(() => { return GetSystemUnits(); });
            }
        
        /// <summary>
        /// Filters units by a dimension string that is passed unchanged to the helper. Any
        /// validation of that string happens there.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<Unit[]> GetUnitsAsync(string dimension) {
            return System.Threading.Tasks.Task.Run(() => { return GetUnits(dimension); });
            }
        
        /// <summary>
        /// URI-based bulk delete of units through the helper.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteUnitsForUrisAsync(string[] uris) {
            return System.Threading.Tasks.Task.Run(() => { DeleteUnitsForUris(uris); });
            }
        
        /// <summary>
        /// Id-based bulk delete of units through the helper.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteUnitsAsync(int[] ids) {
            return System.Threading.Tasks.Task.Run(() => { DeleteUnits(ids); });
            }
        
        /// <summary>
        /// Bulk update of units through the helper.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<Unit[]> UpdateUnitsAsync(Unit[] units) {
            return System.Threading.Tasks.Task.Run(() => { return UpdateUnits(units); });
            }
        
        /// <summary>
        /// Code lookup of a unit through Invoke. There is no id lookup for units in this class.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<Unit> GetUnitForCodeAsync(string code) {
            return System.Threading.Tasks.Task.Run(() => { return GetUnitForCode(code); });
            }
        
        /// <summary>
        /// Single delete of a unit through Invoke.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteUnitAsync(int id) {
            return System.Threading.Tasks.Task.Run(() => { DeleteUnit(id); });
            }
        
        /// <summary>
        /// Single update of a unit through Invoke.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<Unit> UpdateUnitAsync(Unit unit) {
            return System.Threading.Tasks.Task.Run(() => { return UpdateUnit(unit); });
            }
        
        /// <summary>
        /// Fetches all event status types on a pool thread through the helper.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<EventStatusType[]> GetAllEventStatusTypesAsync() {
            return System.Threading.Tasks.Task.Run(() => { return GetAllEventStatusTypes(); });
            }
        
        /// <summary>
        /// Returns the event status types tied to one event type code, through the helper. The code
        /// is the same kind of value accepted by GetEventTypeForCodeAsync.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<EventStatusType[]> GetEventStatusTypesAsync(string eventTypeCode) {
            return System.Threading.Tasks.Task.Run(() => { return GetEventStatusTypes(eventTypeCode); });
            }
        
        /// <summary>
        /// Id-based bulk delete of event status types through the helper. This group has no
        /// URI-based delete.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteEventStatusTypesAsync(int[] ids) {
            return System.Threading.Tasks.Task.Run(() => { DeleteEventStatusTypes(ids); });
            }
        
        /// <summary>
        /// Bulk update of event status types through the helper.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<EventStatusType[]> UpdateEventStatusTypesAsync(EventStatusType[] eventStatusTypes) {
            return System.Threading.Tasks.Task.Run(() => { return UpdateEventStatusTypes(eventStatusTypes); });
            }
        
        /// <summary>
        /// Code lookup of an event status type through Invoke.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<EventStatusType> GetEventStatusTypeForCodeAsync(string code) {
            return System.Threading.Tasks.Task.Run(() => { return GetEventStatusTypeForCode(code); });
            }
        
        /// <summary>
        /// Id lookup of an event status type through Invoke.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<EventStatusType> GetEventStatusTypeAsync(int id) {
            return System.Threading.Tasks.Task.Run(() => { return GetEventStatusType(id); });
            }
        
        /// <summary>
        /// Single delete of an event status type through Invoke.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteEventStatusTypeAsync(int id) {
            return System.Threading.Tasks.Task.Run(() => { DeleteEventStatusType(id); });
            }
        
        /// <summary>
        /// Single update of an event status type through Invoke.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<EventStatusType> UpdateEventStatusTypeAsync(EventStatusType eventStatusType) {
            return System.Threading.Tasks.Task.Run(() => { return UpdateEventStatusType(eventStatusType); });
            }
        
        /// <summary>
        /// The synchronous members start here. Those with a plain SoapDocumentMethod attribute
        /// delegate to CompositeService, so none of their own attribute settings shape a request.
        /// This one returns the helper's currency list for providerCode.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public string[] GetCurrencies(string providerCode) {
            return this.CompositeService.GetCurrencies(providerCode);
        }
        
        /// <summary>
        /// Returns the helper's list of currency provider codes without changing it.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public string[] GetAllCurrencyProviders() {
            return this.CompositeService.GetAllCurrencyProviders();
        }
        
        /// <summary>
        /// Forwards to the helper. Reading CompositeService here builds the helper if this is the
        /// first collection call on the instance.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public TimeZoneType[] GetAllTimeZoneTypes() {
            return this.CompositeService.GetAllTimeZoneTypes();
        }
        
        /// <summary>
        /// Forwards the ids array unchanged. Whatever the helper does with an empty or null array
        /// applies here too.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void DeleteTimeZoneTypes(int[] ids) {
            this.CompositeService.DeleteTimeZoneTypes(ids);
        }
        
        /// <summary>
        /// Forwards the URI array to the helper's delete.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void DeleteTimeZoneTypesForUris(string[] uris) {
            this.CompositeService.DeleteTimeZoneTypesForUris(uris);
        }
        
        /// <summary>
        /// Returns the helper's result directly, so the caller should use the returned array rather
        /// than assume the input was changed in place.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public TimeZoneType[] UpdateTimeZoneTypes(TimeZoneType[] timeZoneTypes) {
            return this.CompositeService.UpdateTimeZoneTypes(timeZoneTypes);
        }
        
        /// <summary>
        /// Single-item calls map to explicit SOAP elements. The request element uses the
        /// lower-camel operation name, the response element adds "Response", and the return value
        /// is read from the element named "return".
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(RequestElementName="getTimeZoneTypeForCode", ResponseElementName="getTimeZoneTypeForCodeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public TimeZoneType GetTimeZoneTypeForCode(string code) {
            // The argument array's order must match the declared parameters. Here one element,
            // code, is packed into position 0.
            object[] results = this.Invoke("GetTimeZoneTypeForCode", new object[] {
                        code});
            // Invoke returns the response values as an object array, and position 0 holds the
            // "return" element. The cast throws InvalidCastException if that object is of a
            // different type.
            return ((TimeZoneType)(results[0]));
        }
        
        /// <summary>
        /// For example, GetTimeZoneType(7) sends {7} as the "getTimeZoneType" request and reads the
        /// "return" element of "getTimeZoneTypeResponse" into results[0].
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(RequestElementName="getTimeZoneType", ResponseElementName="getTimeZoneTypeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public TimeZoneType GetTimeZoneType(int id) {
            object[] results = this.Invoke("GetTimeZoneType", new object[] {
                        id});
            return ((TimeZoneType)(results[0]));
        }
        
        /// <summary>
        /// There is no return attribute because nothing is read back. Success means only that
        /// Invoke returned without throwing.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(RequestElementName="deleteTimeZoneType", ResponseElementName="deleteTimeZoneTypeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteTimeZoneType(int id) {
            // The result array from Invoke is discarded, since the operation returns no value.
            this.Invoke("DeleteTimeZoneType", new object[] {
                        id});
        }
        
        /// <summary>
        /// The whole timeZoneType object is serialized into the request, and the reply is
        /// deserialized into a new object that is returned.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(RequestElementName="updateTimeZoneType", ResponseElementName="updateTimeZoneTypeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public TimeZoneType UpdateTimeZoneType(TimeZoneType timeZoneType) {
            object[] results = this.Invoke("UpdateTimeZoneType", new object[] {
                        timeZoneType});
            return ((TimeZoneType)(results[0]));
        }
        
        /// <summary>
        /// Reason types use the same split as time zones: the four collection calls go to the
        /// helper, and the four single-item calls use Invoke.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public ReasonType[] GetAllReasonTypes() {
            return this.CompositeService.GetAllReasonTypes();
        }
        
        /// <summary>
        /// Forwards the ids to the helper's bulk delete.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void DeleteReasonTypes(int[] ids) {
            this.CompositeService.DeleteReasonTypes(ids);
        }
        
        /// <summary>
        /// Forwards the URIs to the helper's bulk delete.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void DeleteReasonTypesForUris(string[] uris) {
            this.CompositeService.DeleteReasonTypesForUris(uris);
        }
        
        /// <summary>
        /// Returns the array produced by the helper's bulk update.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public ReasonType[] UpdateReasonTypes(ReasonType[] reasonTypes) {
            return this.CompositeService.UpdateReasonTypes(reasonTypes);
        }
        
        /// <summary>
        /// Code lookup under the "getReasonTypeForCode" request element. Element 0 of the reply is
        /// the result.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(RequestElementName="getReasonTypeForCode", ResponseElementName="getReasonTypeForCodeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ReasonType GetReasonTypeForCode(string code) {
            // The string passed to Invoke must match this method's name. Renaming the method
            // without updating the string breaks the call.
            object[] results = this.Invoke("GetReasonTypeForCode", new object[] {
                        code});
            return ((ReasonType)(results[0]));
        }
        
        /// <summary>
        /// Id lookup under the "getReasonType" request element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(RequestElementName="getReasonType", ResponseElementName="getReasonTypeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ReasonType GetReasonType(int id) {
            object[] results = this.Invoke("GetReasonType", new object[] {
                        id});
            return ((ReasonType)(results[0]));
        }
        
        /// <summary>
        /// Single delete. The result of Invoke is ignored.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(RequestElementName="deleteReasonType", ResponseElementName="deleteReasonTypeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteReasonType(int id) {
            this.Invoke("DeleteReasonType", new object[] {
                        id});
        }
        
        /// <summary>
        /// Single update. The returned object is read from the "return" element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(RequestElementName="updateReasonType", ResponseElementName="updateReasonTypeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ReasonType UpdateReasonType(ReasonType reasonType) {
            object[] results = this.Invoke("UpdateReasonType", new object[] {
                        reasonType});
            return ((ReasonType)(results[0]));
        }
        
        /// <summary>
        /// Link types begin with the four helper-backed collection calls.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public LinkType[] GetAllLinkTypes() {
            return this.CompositeService.GetAllLinkTypes();
        }
        
        /// <summary>
        /// Forwards the URIs to the helper.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void DeleteLinkTypesForUris(string[] uris) {
            this.CompositeService.DeleteLinkTypesForUris(uris);
        }
        
        /// <summary>
        /// Forwards the ids to the helper.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void DeleteLinkTypes(int[] ids) {
            this.CompositeService.DeleteLinkTypes(ids);
        }
        
        /// <summary>
        /// Returns the helper's updated array.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public LinkType[] UpdateLinkTypes(LinkType[] linkTypes) {
            return this.CompositeService.UpdateLinkTypes(linkTypes);
        }
        
        /// <summary>
        /// Code lookup of one link type through Invoke.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(RequestElementName="getLinkTypeForCode", ResponseElementName="getLinkTypeForCodeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public LinkType GetLinkTypeForCode(string code) {
            object[] results = this.Invoke("GetLinkTypeForCode", new object[] {
                        code});
            return ((LinkType)(results[0]));
        }
        
        /// <summary>
        /// Id lookup of one link type through Invoke.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(RequestElementName="getLinkType", ResponseElementName="getLinkTypeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public LinkType GetLinkType(int id) {
            object[] results = this.Invoke("GetLinkType", new object[] {
                        id});
            return ((LinkType)(results[0]));
        }
        
        /// <summary>
        /// Deletes one link type through Invoke.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(RequestElementName="deleteLinkType", ResponseElementName="deleteLinkTypeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteLinkType(int id) {
            this.Invoke("DeleteLinkType", new object[] {
                        id});
        }
        
        /// <summary>
        /// Updates one link type through Invoke and returns the deserialized reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(RequestElementName="updateLinkType", ResponseElementName="updateLinkTypeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public LinkType UpdateLinkType(LinkType linkType) {
            object[] results = this.Invoke("UpdateLinkType", new object[] {
                        linkType});
            return ((LinkType)(results[0]));
        }
        
        /// <summary>
        /// Calendar types begin with the four helper-backed collection calls.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public CalendarType[] GetAllCalendarTypes() {
            return this.CompositeService.GetAllCalendarTypes();
        }
        
        /// <summary>
        /// Forwards the URIs to the helper.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void DeleteCalendarTypesForUris(string[] uris) {
            this.CompositeService.DeleteCalendarTypesForUris(uris);
        }
        
        /// <summary>
        /// Forwards the ids to the helper.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void DeleteCalendarTypes(int[] ids) {
            this.CompositeService.DeleteCalendarTypes(ids);
        }
        
        /// <summary>
        /// Returns the helper's updated array.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public CalendarType[] UpdateCalendarTypes(CalendarType[] calendarTypes) {
            return this.CompositeService.UpdateCalendarTypes(calendarTypes);
        }
        
        /// <summary>
        /// Id lookup of one calendar type under the "getCalendarType" request element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(RequestElementName="getCalendarType", ResponseElementName="getCalendarTypeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CalendarType GetCalendarType(int id) {
            object[] results = this.Invoke("GetCalendarType", new object[] {
                        id});
            return ((CalendarType)(results[0]));
        }
        
        /// <summary>
        /// Code lookup of one calendar type under the "getCalendarTypeForCode" request element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(RequestElementName="getCalendarTypeForCode", ResponseElementName="getCalendarTypeForCodeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CalendarType GetCalendarTypeForCode(string code) {
            object[] results = this.Invoke("GetCalendarTypeForCode", new object[] {
                        code});
            return ((CalendarType)(results[0]));
        }
        
        /// <summary>
        /// Deletes one calendar type through Invoke.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(RequestElementName="deleteCalendarType", ResponseElementName="deleteCalendarTypeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteCalendarType(int id) {
            this.Invoke("DeleteCalendarType", new object[] {
                        id});
        }
        
        /// <summary>
        /// Updates one calendar type and returns the deserialized reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(RequestElementName="updateCalendarType", ResponseElementName="updateCalendarTypeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CalendarType UpdateCalendarType(CalendarType calendarType) {
            object[] results = this.Invoke("UpdateCalendarType", new object[] {
                        calendarType});
            return ((CalendarType)(results[0]));
        }
        
        /// <summary>
        /// The three unit list calls (all, system, by dimension) are helper-backed, like the bulk
        /// delete and update calls.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public Unit[] GetAllUnits() {
            return this.CompositeService.GetAllUnits();
        }
        
        /// <summary>
        /// Forwards to the helper's system-unit listing.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public Unit[] GetSystemUnits() {
            return this.CompositeService.GetSystemUnits();
        }
        
        /// <summary>
        /// Passes the dimension string unchanged to the helper.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public Unit[] GetUnits(string dimension) {
            return this.CompositeService.GetUnits(dimension);
        }
        
        /// <summary>
        /// Forwards the URIs to the helper.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void DeleteUnitsForUris(string[] uris) {
            this.CompositeService.DeleteUnitsForUris(uris);
        }
        
        /// <summary>
        /// Forwards the ids to the helper.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void DeleteUnits(int[] ids) {
            this.CompositeService.DeleteUnits(ids);
        }
        
        /// <summary>
        /// Returns the helper's updated unit array.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public Unit[] UpdateUnits(Unit[] units) {
            return this.CompositeService.UpdateUnits(units);
        }
        
        /// <summary>
        /// Code lookup of one unit through Invoke. This class has no id-based single-unit lookup.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(RequestElementName="getUnitForCode", ResponseElementName="getUnitForCodeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Unit GetUnitForCode(string code) {
            object[] results = this.Invoke("GetUnitForCode", new object[] {
                        code});
            return ((Unit)(results[0]));
        }
        
        /// <summary>
        /// Deletes one unit through Invoke.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(RequestElementName="deleteUnit", ResponseElementName="deleteUnitResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteUnit(int id) {
            this.Invoke("DeleteUnit", new object[] {
                        id});
        }
        
        /// <summary>
        /// Updates one unit and returns the deserialized reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(RequestElementName="updateUnit", ResponseElementName="updateUnitResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Unit UpdateUnit(Unit unit) {
            object[] results = this.Invoke("UpdateUnit", new object[] {
                        unit});
            return ((Unit)(results[0]));
        }
        
        /// <summary>
        /// Event status types begin with two helper-backed reads: all types, and types for one
        /// event type code.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public EventStatusType[] GetAllEventStatusTypes() {
            return this.CompositeService.GetAllEventStatusTypes();
        }
        
        /// <summary>
        /// Passes eventTypeCode unchanged to the helper.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public EventStatusType[] GetEventStatusTypes(string eventTypeCode) {
            return this.CompositeService.GetEventStatusTypes(eventTypeCode);
        }
        
        /// <summary>
        /// Forwards the ids to the helper. This group has no URI-based bulk delete.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void DeleteEventStatusTypes(int[] ids) {
            this.CompositeService.DeleteEventStatusTypes(ids);
        }
        
        /// <summary>
        /// Returns the helper's updated array.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public EventStatusType[] UpdateEventStatusTypes(EventStatusType[] eventStatusTypes) {
            return this.CompositeService.UpdateEventStatusTypes(eventStatusTypes);
        }
        
        /// <summary>
        /// Code lookup of one event status type through Invoke.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(RequestElementName="getEventStatusTypeForCode", ResponseElementName="getEventStatusTypeForCodeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public EventStatusType GetEventStatusTypeForCode(string code) {
            object[] results = this.Invoke("GetEventStatusTypeForCode", new object[] {
                        code});
            return ((EventStatusType)(results[0]));
        }
        
        /// <summary>
        /// Id lookup of one event status type through Invoke.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(RequestElementName="getEventStatusType", ResponseElementName="getEventStatusTypeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public EventStatusType GetEventStatusType(int id) {
            object[] results = this.Invoke("GetEventStatusType", new object[] {
                        id});
            return ((EventStatusType)(results[0]));
        }
        
        /// <summary>
        /// Deletes one event status type through Invoke.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(RequestElementName="deleteEventStatusType", ResponseElementName="deleteEventStatusTypeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteEventStatusType(int id) {
            this.Invoke("DeleteEventStatusType", new object[] {
                        id});
        }
        
        /// <summary>
        /// Updates one event status type and returns the deserialized reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(RequestElementName="updateEventStatusType", ResponseElementName="updateEventStatusTypeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public EventStatusType UpdateEventStatusType(EventStatusType eventStatusType) {
            object[] results = this.Invoke("UpdateEventStatusType", new object[] {
                        eventStatusType});
            return ((EventStatusType)(results[0]));
        }
        
        /// <summary>
        /// Event types begin with the four helper-backed collection calls.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public EventType[] GetAllEventTypes() {
            return this.CompositeService.GetAllEventTypes();
        }
        
        /// <summary>
        /// Forwards the URIs to the helper.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void DeleteEventTypesForUris(string[] uris) {
            this.CompositeService.DeleteEventTypesForUris(uris);
        }
        
        /// <summary>
        /// Forwards the ids to the helper.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void DeleteEventTypes(int[] ids) {
            this.CompositeService.DeleteEventTypes(ids);
        }
        
        /// <summary>
        /// Returns the helper's updated array.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public EventType[] UpdateEventTypes(EventType[] eventTypes) {
            return this.CompositeService.UpdateEventTypes(eventTypes);
        }
        
        /// <summary>
        /// Code lookup of one event type through Invoke.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(RequestElementName="getEventTypeForCode", ResponseElementName="getEventTypeForCodeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public EventType GetEventTypeForCode(string code) {
            object[] results = this.Invoke("GetEventTypeForCode", new object[] {
                        code});
            return ((EventType)(results[0]));
        }
        
        /// <summary>
        /// Id lookup of one event type through Invoke.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(RequestElementName="getEventType", ResponseElementName="getEventTypeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public EventType GetEventType(int id) {
            object[] results = this.Invoke("GetEventType", new object[] {
                        id});
            return ((EventType)(results[0]));
        }
        
        /// <summary>
        /// Deletes one event type through Invoke.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(RequestElementName="deleteEventType", ResponseElementName="deleteEventTypeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteEventType(int id) {
            this.Invoke("DeleteEventType", new object[] {
                        id});
        }
        
        /// <summary>
        /// Updates one event type and returns the deserialized reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(RequestElementName="updateEventType", ResponseElementName="updateEventTypeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public EventType UpdateEventType(EventType eventType) {
            object[] results = this.Invoke("UpdateEventType", new object[] {
                        eventType});
            return ((EventType)(results[0]));
        }
        
        /// <summary>
        /// Identity types begin with the four helper-backed collection calls.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public IdentityType[] GetAllIdentityTypes() {
            return this.CompositeService.GetAllIdentityTypes();
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void DeleteIdentityTypesForUris(string[] uris) {
            this.CompositeService.DeleteIdentityTypesForUris(uris);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void DeleteIdentityTypes(int[] ids) {
            this.CompositeService.DeleteIdentityTypes(ids);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public IdentityType[] UpdateIdentityTypes(IdentityType[] identityTypes) {
            return this.CompositeService.UpdateIdentityTypes(identityTypes);
        }
        
        /// <summary>
        /// Code lookup of one identity type through Invoke.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(RequestElementName="getIdentityTypeForCode", ResponseElementName="getIdentityTypeForCodeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public IdentityType GetIdentityTypeForCode(string code) {
            object[] results = this.Invoke("GetIdentityTypeForCode", new object[] {
                        code});
            return ((IdentityType)(results[0]));
        }
        
        /// <summary>
        /// Id lookup of one identity type through Invoke.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(RequestElementName="getIdentityType", ResponseElementName="getIdentityTypeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public IdentityType GetIdentityType(int id) {
            object[] results = this.Invoke("GetIdentityType", new object[] {
                        id});
            return ((IdentityType)(results[0]));
        }
        
        /// <summary>
        /// Deletes one identity type through Invoke.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(RequestElementName="deleteIdentityType", ResponseElementName="deleteIdentityTypeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteIdentityType(int id) {
            this.Invoke("DeleteIdentityType", new object[] {
                        id});
        }
        
        /// <summary>
        /// Updates one identity type and returns the deserialized reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(RequestElementName="updateIdentityType", ResponseElementName="updateIdentityTypeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public IdentityType UpdateIdentityType(IdentityType identityType) {
            object[] results = this.Invoke("UpdateIdentityType", new object[] {
                        identityType});
            return ((IdentityType)(results[0]));
        }
        
        /// <summary>
        /// Model types begin with the four helper-backed collection calls.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public ModelType[] GetAllModelTypes() {
            return this.CompositeService.GetAllModelTypes();
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void DeleteModelTypesForUris(string[] uris) {
            this.CompositeService.DeleteModelTypesForUris(uris);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void DeleteModelTypes(int[] ids) {
            this.CompositeService.DeleteModelTypes(ids);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public ModelType[] UpdateModelTypes(ModelType[] modelTypes) {
            return this.CompositeService.UpdateModelTypes(modelTypes);
        }
        
        /// <summary>
        /// Code lookup of one model type through Invoke.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(RequestElementName="getModelTypeForCode", ResponseElementName="getModelTypeForCodeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ModelType GetModelTypeForCode(string code) {
            object[] results = this.Invoke("GetModelTypeForCode", new object[] {
                        code});
            return ((ModelType)(results[0]));
        }
        
        /// <summary>
        /// Id lookup of one model type through Invoke.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(RequestElementName="getModelType", ResponseElementName="getModelTypeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ModelType GetModelType(int id) {
            object[] results = this.Invoke("GetModelType", new object[] {
                        id});
            return ((ModelType)(results[0]));
        }
        
        /// <summary>
        /// Deletes one model type through Invoke.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(RequestElementName="deleteModelType", ResponseElementName="deleteModelTypeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteModelType(int id) {
            this.Invoke("DeleteModelType", new object[] {
                        id});
        }
        
        /// <summary>
        /// Updates one model type and returns the deserialized reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(RequestElementName="updateModelType", ResponseElementName="updateModelTypeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ModelType UpdateModelType(ModelType modelType) {
            object[] results = this.Invoke("UpdateModelType", new object[] {
                        modelType});
            return ((ModelType)(results[0]));
        }
        
        /// <summary>
        /// Group types begin with the four helper-backed collection calls.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public GroupType[] GetAllGroupTypes() {
            return this.CompositeService.GetAllGroupTypes();
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void DeleteGroupTypesForUris(string[] uris) {
            this.CompositeService.DeleteGroupTypesForUris(uris);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void DeleteGroupTypes(int[] ids) {
            this.CompositeService.DeleteGroupTypes(ids);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public GroupType[] UpdateGroupTypes(GroupType[] groupTypes) {
            return this.CompositeService.UpdateGroupTypes(groupTypes);
        }
        
        /// <summary>
        /// Code lookup of one group type through Invoke.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(RequestElementName="getGroupTypeForCode", ResponseElementName="getGroupTypeForCodeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public GroupType GetGroupTypeForCode(string code) {
            object[] results = this.Invoke("GetGroupTypeForCode", new object[] {
                        code});
            return ((GroupType)(results[0]));
        }
        
        /// <summary>
        /// Id lookup of one group type through Invoke.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(RequestElementName="getGroupType", ResponseElementName="getGroupTypeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public GroupType GetGroupType(int id) {
            object[] results = this.Invoke("GetGroupType", new object[] {
                        id});
            return ((GroupType)(results[0]));
        }
        
        /// <summary>
        /// Deletes one group type through Invoke.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(RequestElementName="deleteGroupType", ResponseElementName="deleteGroupTypeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteGroupType(int id) {
            this.Invoke("DeleteGroupType", new object[] {
                        id});
        }
        
        /// <summary>
        /// Updates one group type and returns the deserialized reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(RequestElementName="updateGroupType", ResponseElementName="updateGroupTypeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public GroupType UpdateGroupType(GroupType groupType) {
            object[] results = this.Invoke("UpdateGroupType", new object[] {
                        groupType});
            return ((GroupType)(results[0]));
        }
        
        /// <summary>
        /// Data types begin with the four helper-backed collection calls.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public DataType[] GetAllDataTypes() {
            return this.CompositeService.GetAllDataTypes();
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void DeleteDataTypesForUris(string[] uris) {
            this.CompositeService.DeleteDataTypesForUris(uris);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void DeleteDataTypes(int[] ids) {
            this.CompositeService.DeleteDataTypes(ids);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public DataType[] UpdateDataTypes(DataType[] dataTypes) {
            return this.CompositeService.UpdateDataTypes(dataTypes);
        }
        
        /// <summary>
        /// Code lookup of one data type through Invoke.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(RequestElementName="getDataTypeForCode", ResponseElementName="getDataTypeForCodeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DataType GetDataTypeForCode(string code) {
            object[] results = this.Invoke("GetDataTypeForCode", new object[] {
                        code});
            return ((DataType)(results[0]));
        }
        
        /// <summary>
        /// Id lookup of one data type through Invoke.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(RequestElementName="getDataType", ResponseElementName="getDataTypeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DataType GetDataType(int id) {
            object[] results = this.Invoke("GetDataType", new object[] {
                        id});
            return ((DataType)(results[0]));
        }
        
        /// <summary>
        /// Deletes one data type through Invoke.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(RequestElementName="deleteDataType", ResponseElementName="deleteDataTypeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteDataType(int id) {
            this.Invoke("DeleteDataType", new object[] {
                        id});
        }
        
        /// <summary>
        /// Updates one data type and returns the deserialized reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(RequestElementName="updateDataType", ResponseElementName="updateDataTypeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DataType UpdateDataType(DataType dataType) {
            object[] results = this.Invoke("UpdateDataType", new object[] {
                        dataType});
            return ((DataType)(results[0]));
        }
        
        /// <summary>
        /// The parameterless constructor targets a fixed default endpoint on the local host whose
        /// path ends in CONTEXT_PATH. Set Url before the first call to reach another server.
        /// </summary>
        public TypeActionsService() {
            this.Url = "http://localhost:80/gdm-ws/TypeActionsService";
        }
        
        /// <summary>
        /// The given string becomes Url as it is, and CONTEXT_PATH is not added. The value must
        /// therefore already name the service endpoint itself.
        /// </summary>
        public TypeActionsService(string serverUrl) {
            this.Url = serverUrl;
        }
        
        /// <summary>
        /// Hands the server location and CONTEXT_PATH to the base constructor, which decides how
        /// the two are combined.
        /// </summary>
        public TypeActionsService(ServerUri serverUri):
                base(serverUri, CONTEXT_PATH) {
        }
        
        /// <summary>
        /// Same as the previous overload, but the caller supplies the service path, for example to
        /// reach the service under a different context path.
        /// </summary>
        public TypeActionsService(ServerUri serverUri, string service):
                base(serverUri, service) {
        }
    }
}
