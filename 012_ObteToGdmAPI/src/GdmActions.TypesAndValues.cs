/*
 * Forwards type management and read-only view queries to two helper objects and returns their
 * results unchanged. Calls for event, identity, model, group and data types go to TypeActions, and
 * search, index, rollover, period-code, lookup and access-resource calls go to ViewActions. Each
 * helper is built lazily on first use and cached in a field, with this object and the current
 * ServerUri. Explicit _GdmActions members with ForCode, ForUris and ForOnDates names take the
 * interface's collection types and reach the same calls as the public overloads. No call needs
 * another to run first, since any member builds its helper on demand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Services.Protocols;
using ObteTo.Gdm.Base;
using System.Runtime.InteropServices;
using System.ComponentModel;
using ObteTo.DataLibrary;
namespace ObteTo.Gdm.API
{
    /// <summary>
    /// <see cref="_GdmActions" />
    /// </summary>
    public partial class GdmActions : GdmBaseActions, _GdmActions
    {
        #region GET EventType
        /// <summary>
        /// Every method here reads the TypeActions property, so the first call of any type method
        /// constructs and caches the type helper before forwarding.
        /// </summary>
        public EventType GetEventType(int id)
        {
            return TypeActions.GetEventType(id);
        }
        /// <summary>
        /// Through a _GdmActions reference this member is named GetEventTypeForCode, while through
        /// the class it is the GetEventType(String) overload below; both make the same TypeActions
        /// call, so the two stay in step.
        /// </summary>
        EventType _GdmActions.GetEventTypeForCode(String code)
        {
            return TypeActions.GetEventType(code);
        }
        public EventType GetEventType(String code)
        {
            return TypeActions.GetEventType(code);
        }
        #endregion GET EventType
        #region DELETE EventTypes
        /// <summary>
        /// The whole EventType object is passed on, so TypeActions decides how it identifies the
        /// type; DeleteDataType further down passes only the id instead.
        /// </summary>
        public Boolean DeleteEventType(EventType type)
        {
            return TypeActions.DeleteEventType(type);
        }
        public Boolean DeleteEventType(Int32 id)
        {
            return TypeActions.DeleteEventType(id);
        }
        /// <summary>
        /// Bulk delete by object; the Boolean is whatever TypeActions reports for the batch, and
        /// this method adds no per-item result.
        /// </summary>
        public Boolean DeleteEventTypes(IEnumerable<EventType> types)
        {
            return TypeActions.DeleteEventTypes(types);
        }
        /// <summary>
        /// Overload resolution on TypeActions is fixed at compile time from the static type
        /// Int32Collection, so this may bind to a different TypeActions overload than the
        /// IEnumerable&lt;Int32&gt; member below.
        /// </summary>
        bool _GdmActions.DeleteEventTypes(Int32Collection ids)
        {
            return TypeActions.DeleteEventTypes(ids);
        }
        public Boolean DeleteEventTypes(IEnumerable<Int32> ids)
        {
            return TypeActions.DeleteEventTypes(ids);
        }
        /// <summary>
        /// The ForUris name keeps this string-based delete apart from the id-based DeleteEventTypes
        /// member on the interface, because both take a single collection argument.
        /// </summary>
        bool _GdmActions.DeleteEventTypesForUris(StringCollection uris)
        {
            return TypeActions.DeleteEventTypes(uris);
        }
        public Boolean DeleteEventTypes(IEnumerable<String> uris)
        {
            return TypeActions.DeleteEventTypes(uris);
        }
        #endregion DELETE EventTypes
        #region CREATE and UPDATE EventTypes
        /// <summary>
        /// The collection is passed by ref, so if TypeActions assigns a new collection to the
        /// parameter, the caller's variable is updated to it; the Boolean is only the TypeActions
        /// result.
        /// </summary>
        public Boolean CreateEventTypes(ref EventTypes types)
        {
            return TypeActions.CreateEventTypes(ref types);
        }
        public Boolean UpdateEventTypes(ref EventTypes types)
        {
            return TypeActions.UpdateEventTypes(ref types);
        }
        /// <summary>
        /// Same ref contract for a single item: any replacement EventType built by TypeActions ends
        /// up in the caller's variable.
        /// </summary>
        public Boolean CreateEventType(ref EventType type)
        {
            return TypeActions.CreateEventType(ref type);
        }
        public Boolean UpdateEventType(ref EventType type)
        {
            return TypeActions.UpdateEventType(ref type);
        }
        #endregion CREATE and UPDATE EventTypes
        #region GET IdentitiyTypes
        /// <summary>
        /// Identity types follow the same get, delete, create and update pattern as event types,
        /// all routed through the same cached TypeActions instance.
        /// </summary>
        public IdentityTypes GetAllIdentityTypes()
        {
            return TypeActions.GetAllIdentityTypes();
        }
        public IdentityType GetIdentityType(int id)
        {
            return TypeActions.GetIdentityType(id);
        }
        /// <summary>
        /// Interface-only name for the code lookup; the public GetIdentityType(String) overload
        /// below makes the identical call.
        /// </summary>
        IdentityType _GdmActions.GetIdentityTypeForCode(String code)
        {
            return TypeActions.GetIdentityType(code);
        }
        public IdentityType GetIdentityType(String code)
        {
            return TypeActions.GetIdentityType(code);
        }
        #endregion GET IdentitiyTypes
        #region DELETE IdentitiyTypes
        public Boolean DeleteIdentityType(IdentityType type)
        {
            return TypeActions.DeleteIdentityType(type);
        }
        public Boolean DeleteIdentityType(Int32 id)
        {
            return TypeActions.DeleteIdentityType(id);
        }
        public Boolean DeleteIdentityTypes(IEnumerable<IdentityType> types)
        {
            return TypeActions.DeleteIdentityTypes(types);
        }
        /// <summary>
        /// As with event types, the static type Int32Collection decides at compile time which
        /// TypeActions overload receives the ids.
        /// </summary>
        bool _GdmActions.DeleteIdentityTypes(Int32Collection ids)
        {
            return TypeActions.DeleteIdentityTypes(ids);
        }
        public Boolean DeleteIdentityTypes(IEnumerable<Int32> ids)
        {
            return TypeActions.DeleteIdentityTypes(ids);
        }
        bool _GdmActions.DeleteIdentityTypesForUris(StringCollection uris)
        {
            return TypeActions.DeleteIdentityTypes(uris);
        }
        public Boolean DeleteIdentityTypes(IEnumerable<String> uris)
        {
            return TypeActions.DeleteIdentityTypes(uris);
        }
        #endregion DELETE IdentitiyTypes
        #region CREATE and UPDATE IdentityTypes
        /// <summary>
        /// By-ref create of a whole collection; a replaced collection reference reaches the caller.
        /// </summary>
        public Boolean CreateIdentityTypes(ref IdentityTypes types)
        {
            return TypeActions.CreateIdentityTypes(ref types);
        }

        public Boolean UpdateIdentityTypes(ref IdentityTypes types)
        {
            return TypeActions.UpdateIdentityTypes(ref types);
        }
        public Boolean CreateIdentityType(ref IdentityType type)
        {
            return TypeActions.CreateIdentityType(ref type);
        }
        public Boolean UpdateIdentityType(ref IdentityType type)
        {
            return TypeActions.UpdateIdentityType(ref type);
        }
        #endregion CREATE and UPDATE IdentityTypes
        #region GET ModelTypes
        /// <summary>
        /// Model types use the same forwarding pattern; GetAllModelTypes returns the TypeActions
        /// result as is, with no filtering or caching here.
        /// </summary>
        public ModelTypes GetAllModelTypes()
        {
            return TypeActions.GetAllModelTypes();
        }
        public ModelType GetModelType(Int32 id)
        {
            return TypeActions.GetModelType(id);
        }
        /// <summary>
        /// Reaches the same GetModelType(code) call as the public String overload.
        /// </summary>
        ModelType _GdmActions.GetModelTypeForCode(String code)
        {
            return TypeActions.GetModelType(code);
        }
        public ModelType GetModelType(String code)
        {
            return TypeActions.GetModelType(code);
        }
        #endregion GET ModelTypes
        #region DELETE ModelTypes
        public Boolean DeleteModelType(ModelType type)
        {
            return TypeActions.DeleteModelType(type);
        }
        public Boolean DeleteModelType(Int32 id)
        {
            return TypeActions.DeleteModelType(id);
        }
        public Boolean DeleteModelTypes(IEnumerable<ModelType> types)
        {
            return TypeActions.DeleteModelTypes(types);
        }
        /// <summary>
        /// Interface member taking Int32Collection; overload choice on TypeActions depends on that
        /// static type.
        /// </summary>
        bool _GdmActions.DeleteModelTypes(Int32Collection ids)
        {
            return TypeActions.DeleteModelTypes(ids);
        }
        public Boolean DeleteModelTypes(IEnumerable<Int32> ids)
        {
            return TypeActions.DeleteModelTypes(ids);
        }
        bool _GdmActions.DeleteModelTypesForUris(StringCollection uris)
        {
            return TypeActions.DeleteModelTypes(uris);
        }
        public Boolean DeleteModelTypes(IEnumerable<String> uris)
        {
            return TypeActions.DeleteModelTypes(uris);
        }
        #endregion DELETE ModelTypes
        #region CREATE and UPDATE ModelTypes
        /// <summary>
        /// Create and update for model types pass the collection by ref, so TypeActions may swap in
        /// a new instance.
        /// </summary>
        public Boolean CreateModelTypes(ref ModelTypes types)
        {
            return TypeActions.CreateModelTypes(ref types);
        }
        public Boolean UpdateModelTypes(ref ModelTypes types)
        {
            return TypeActions.UpdateModelTypes(ref types);
        }
        public Boolean CreateModelType(ref ModelType type)
        {
            return TypeActions.CreateModelType(ref type);
        }
        public Boolean UpdateModelType(ref ModelType type)
        {
            return TypeActions.UpdateModelType(ref type);
        }
        #endregion CREATE and UPDATE ModelTypes
        #region GET GroupTypes
        /// <summary>
        /// Group types repeat the pattern; every call goes through the one cached TypeActions
        /// instance.
        /// </summary>
        public GroupTypes GetAllGroupTypes()
        {
            return TypeActions.GetAllGroupTypes();
        }
        public GroupType GetGroupType(int id)
        {
            return TypeActions.GetGroupType(id);
        }
        /// <summary>
        /// Interface-only name for looking up a group type by code.
        /// </summary>
        GroupType _GdmActions.GetGroupTypeForCode(String code)
        {
            return TypeActions.GetGroupType(code);
        }
        public GroupType GetGroupType(String code)
        {
            return TypeActions.GetGroupType(code);
        }
        #endregion GET GroupTypes
        #region DELETE GroupTypes
        public Boolean DeleteGroupType(GroupType type)
        {
            return TypeActions.DeleteGroupType(type);
        }
        public Boolean DeleteGroupType(Int32 id)
        {
            return TypeActions.DeleteGroupType(id);
        }
        public Boolean DeleteGroupTypes(IEnumerable<GroupType> types)
        {
            return TypeActions.DeleteGroupTypes(types);
        }
        /// <summary>
        /// Int32Collection overload of group deletion for interface callers.
        /// </summary>
        bool _GdmActions.DeleteGroupTypes(Int32Collection ids)
        {
            return TypeActions.DeleteGroupTypes(ids);
        }
        public Boolean DeleteGroupTypes(IEnumerable<Int32> ids)
        {
            return TypeActions.DeleteGroupTypes(ids);
        }
        bool _GdmActions.DeleteGroupTypesForUris(StringCollection uris)
        {
            return TypeActions.DeleteGroupTypes(uris);
        }
        public Boolean DeleteGroupTypes(IEnumerable<String> uris)
        {
            return TypeActions.DeleteGroupTypes(uris);
        }
        #endregion DELETE GroupTypes
        #region CREATE and UPDATE GroupTypes
        /// <summary>
        /// By-ref collection create for group types.
        /// </summary>
        public Boolean CreateGroupTypes(ref GroupTypes types)
        {
            return TypeActions.CreateGroupTypes(ref types);
        }
        public Boolean UpdateGroupTypes(ref GroupTypes types)
        {
            return TypeActions.UpdateGroupTypes(ref types);
        }
        public Boolean CreateGroupType(ref GroupType type)
        {
            return TypeActions.CreateGroupType(ref type);
        }
        public Boolean UpdateGroupType(ref GroupType type)
        {
            return TypeActions.UpdateGroupType(ref type);
        }
        #endregion CREATE and UPDATE GroupTypes
        #region GET DataTypes
        /// <summary>
        /// Data types use the same get, delete, create and update pattern as the other type
        /// families.
        /// </summary>
        public DataTypes GetAllDataTypes()
        {
            return TypeActions.GetAllDataTypes();
        }
        public DataType GetDataType(int id)
        {
            return TypeActions.GetDataType(id);
        }
        /// <summary>
        /// Interface-only name for looking up a data type by code.
        /// </summary>
        DataType _GdmActions.GetDataTypeForCode(String code)
        {
            return TypeActions.GetDataType(code);
        }
        public DataType GetDataType(String code)
        {
            return TypeActions.GetDataType(code);
        }
        #endregion GET DataTypes
        #region DELETE DataTypes
        public Boolean DeleteDataType(DataType type)
        {
            // Unlike the other single-object deletes, this reads type.Id here and calls the id
            // overload, so a null argument raises NullReferenceException in this method instead of
            // reaching TypeActions; for a DataType with Id 7 the call becomes DeleteDataType(7).
            return TypeActions.DeleteDataType(type.Id);
        }

        public Boolean DeleteDataType(Int32 id)
        {
            return TypeActions.DeleteDataType(id);
        }
        public Boolean DeleteDataTypes(IEnumerable<DataType> types)
        {
            return TypeActions.DeleteDataTypes(types);
        }
        /// <summary>
        /// Int32Collection overload of data type deletion for interface callers.
        /// </summary>
        bool _GdmActions.DeleteDataTypes(Int32Collection ids)
        {
            return TypeActions.DeleteDataTypes(ids);
        }
        public Boolean DeleteDataTypes(IEnumerable<Int32> ids)
        {
            return TypeActions.DeleteDataTypes(ids);
        }
        bool _GdmActions.DeleteDataTypesForUris(StringCollection uris)
        {
            return TypeActions.DeleteDataTypes(uris);
        }
        public Boolean DeleteDataTypes(IEnumerable<String> uris)
        {
            return TypeActions.DeleteDataTypes(uris);
        }
        #endregion DELETE DataTypes
        #region CREATE and UPDATE DataTypes
        /// <summary>
        /// By-ref collection create for data types.
        /// </summary>
        public Boolean CreateDataTypes(ref DataTypes types)
        {
            return TypeActions.CreateDataTypes(ref types);
        }
        public Boolean UpdateDataTypes(ref DataTypes types)
        {
            return TypeActions.UpdateDataTypes(ref types);
        }
        public Boolean CreateDataType(ref DataType type)
        {
            return TypeActions.CreateDataType(ref type);
        }
        public Boolean UpdateDataType(ref DataType type)
        {
            return TypeActions.UpdateDataType(ref type);
        }
        #endregion CREATE and UPDATE DataTypes

        /// <summary>
        /// Reads through TypeService, which reads TypeActions, so reading this property alone
        /// builds the type helper if none exists yet.
        /// </summary>
        public ServiceInfo TypeServiceInfo
        {
            get
            {
                return TypeService.ServiceInfo;
            }
        }
        /// <summary>
        /// Exposes the service object owned by the cached TypeActions; each read returns
        /// TypeActions.Service from that one cached helper.
        /// </summary>
        public TypeActionsService TypeService
        {
            get
            {
                return TypeActions.Service;
            }
        }
        #region SERVICE ACTIONS
        //Type Actions
        public TypeActions TypeActions
        {
            // Returns the cached helper if one exists; otherwise it builds one from this object
            // and ServerUri, hooks OnAfterInvoke only when ServerUri.Options is above zero
            // (Options 0 gives no hook, Options 3 gives one), and caches it.
            get
            {
                if (_TypeActions != null)
                    return _TypeActions;

                // ServerUri is read only here, on first access, so later changes to ServerUri or
                // its Options do not reach the cached helper.
                _TypeActions = new TypeActions(this, ServerUri);
                // The handler is added only on the creation branch, so it is subscribed at most
                // once for each helper this getter creates.
                if (ServerUri.Options > 0)
                    _TypeActions.Service.OnAfterInvoke += OnAfterInvoke;
                return _TypeActions;
            }
        }
        #endregion SERVICE ACTIONS

        //View Actions
        #region GET URIS

        public StringCollection SearchUris(ModelSearchCriteria criteria, int page, int pageSize)
        {
            // page and pageSize pass through unchanged with no checks here, so any range rules are
            // those enforced by ViewActions.
            return ViewActions.SearchUris(criteria, page, pageSize);
        }
        public StringCollection SearchUris(ModelSearchCriteria criteria, SearchKind kind, int page, int pageSize)
        {
            // The SearchKind overload forwards the kind along with the paging values.
            return ViewActions.SearchUris(criteria, kind, page, pageSize);
        }
        public StringCollection SearchUris(PropertySearchCriteria criteria, int page, int pageSize)
        {
            return ViewActions.SearchUris(criteria, page, pageSize);
        }
        public StringCollection SearchUris(EventSearchCriteria criteria, int page, int pageSize)
        {
            return ViewActions.SearchUris(criteria, page, pageSize);
        }
        public StringCollection SearchUris(GroupSearchCriteria criteria, int page, int pageSize)
        {
            return ViewActions.SearchUris(criteria, page, pageSize);
        }
        public StringCollection SearchUris(TemplateSearchCriteria criteria, int page, int pageSize)
        {
            return ViewActions.SearchUris(criteria, page, pageSize);
        }

        public StringCollection SearchUris(SearchCriteria criteria, int page, int pageSize)
        {
            // Overloads are chosen by the argument's compile-time type, so a criteria object held
            // in a SearchCriteria variable comes here whatever its runtime type.
            return ViewActions.SearchUris(criteria, page, pageSize);
        }
        #endregion GET URIS

        #region SEARCH
        public SearchResult Search(ModelSearchCriteria criteria, int page, int pageSize)
        {
            // Search returns a SearchResult, while the SearchUris overloads above return only a
            // StringCollection.
            return ViewActions.Search(criteria, page, pageSize);
        }
        public SearchResult Search(ModelSearchCriteria criteria, SearchKind kind, int page, int pageSize)
        {
            return ViewActions.Search(criteria, kind, page, pageSize);
        }
        public SearchResult Search(PropertySearchCriteria criteria, int page, int pageSize)
        {
            return ViewActions.Search(criteria, page, pageSize);
        }
        public SearchResult Search(EventSearchCriteria criteria, int page, int pageSize)
        {
            return ViewActions.Search(criteria, page, pageSize);
        }
        public SearchResult Search(GroupSearchCriteria criteria, int page, int pageSize)
        {
            return ViewActions.Search(criteria, page, pageSize);
        }
        public SearchResult Search(TemplateSearchCriteria criteria, int page, int pageSize)
        {
            return ViewActions.Search(criteria, page, pageSize);
        }
        public SearchResult Search(AuditSearchCriteria criteria, int page, int pageSize)
        {
            // Only Search, not SearchUris, has overloads here for AuditSearchCriteria and
            // NotificationSearchCriteria.
            return ViewActions.Search(criteria, page, pageSize);
        }
        public SearchResult Search(NotificationSearchCriteria criteria, int page, int pageSize)
        {
            return ViewActions.Search(criteria, page, pageSize);
        }
        public SearchResult Search(SearchCriteria criteria, int page, int pageSize)
        {
            // Same compile-time overload rule: a criteria object held in a SearchCriteria variable
            // lands here.
            return ViewActions.Search(criteria, page, pageSize);
        }
        #endregion SEARCH

        #region GET MATRIX VALUES

        public NodeItems GetMatrixStatuses(IEnumerable<int> ids, String onDate)
        {
            // onDate is a string passed unparsed, so its accepted format is whatever ViewActions
            // accepts.
            return ViewActions.GetMatrixStatuses(ids, onDate);
        }

        public string GetMatrixProcessLog(int modelId, string onDate)
        {
            // Takes a single modelId, unlike GetMatrixStatuses, which takes a sequence of ids.
            return ViewActions.GetMatrixProcessLog(modelId, onDate);
        }
        #endregion GET MATRIX VALUES

        #region GET CURVE VALUES

        public NodeItems GetCurveStatuses(IEnumerable<int> ids, String onDate)
        {
            // The curve calls mirror the matrix calls, with the same id sequence and string date.
            return ViewActions.GetCurveStatuses(ids, onDate);
        }

        public string GetCurveProcessLog(int modelId, string onDate)
        {
            return ViewActions.GetCurveProcessLog(modelId, onDate);
        }
        #endregion GET CURVE VALUES

        #region GET INDEXES
        public StringCollection GetIndexesAsStrings(RangeUri rangeUri, string timeZone)
        {
            // The four GetIndexesAsStrings overloads differ only in whether the range arrives as a
            // RangeUri or a string and whether a time zone is given.
            return ViewActions.GetIndexesAsStrings(rangeUri, timeZone);
        }
        public StringCollection GetIndexesAsStrings(string rangeUri)
        {
            return ViewActions.GetIndexesAsStrings(rangeUri);
        }

        public StringCollection GetIndexesAsStrings(RangeUri rangeUri)
        {
            return ViewActions.GetIndexesAsStrings(rangeUri);
        }

        public StringCollection GetIndexesAsStrings(string rangeUri, string timeZone)
        {
            return ViewActions.GetIndexesAsStrings(rangeUri, timeZone);
        }


        public DateCollection GetIndexes(RangeUri rangeUri)
        {
            // Returns the indexes as a DateCollection instead of as strings.
            return ViewActions.GetIndexes(rangeUri);
        }

        public DateCollection GetIndexes(string rangeUri)
        {
            return ViewActions.GetIndexes(rangeUri);
        }
        #region GET ROLLOVER INDEXES
        public DateCollection GetRolloverIndexes(RangeUri rangeUri)
        {
            // Rollover indexes accept the range as either a RangeUri or a string.
            return ViewActions.GetRolloverIndexes(rangeUri);
        }
        public DateCollection GetRolloverIndexes(string rangeUri)
        {
            return ViewActions.GetRolloverIndexes(rangeUri);
        }

        public ViewPropertyTable GetRolloverExpiryDates(string uri, string rangeUri)
        {
            // The GetRolloverExpiryDates overloads accept one uri or many, with the period given
            // as a range string, a RangeUri or a from/to pair.
            return ViewActions.GetRolloverExpiryDates(uri, rangeUri);
        }

        public ViewPropertyTable GetRolloverExpiryDates(string uri, RangeUri rangeUri)
        {
            return ViewActions.GetRolloverExpiryDates(uri, rangeUri);
        }

        public ViewPropertyTable GetRolloverExpiryDates(string uri, DateTime from, DateTime to)
        {
            // from and to pass through unchanged, so their order and bounds are checked, if at
            // all, by ViewActions.
            return ViewActions.GetRolloverExpiryDates(uri, from, to);
        }

        public ViewPropertyTable GetRolloverExpiryDates(IEnumerable<string> uris, DateTime from, DateTime to)
        {
            return ViewActions.GetRolloverExpiryDates(uris, from, to);
        }

        public ViewPropertyTable GetRolloverExpiryDates(IEnumerable<string> uris, RangeUri rangeUri)
        {
            return ViewActions.GetRolloverExpiryDates(uris, rangeUri);
        }
        /// <summary>
        /// <see cref="GetRolloverExpiryDates" />
        /// </summary>
        ViewPropertyTable _GdmActions.GetRolloverExpiryDates(StringCollection uris, string rangeUri)
        {
            // This interface member calls ViewActions directly instead of the public IEnumerable
            // overload below; both reach the same ViewActions method name.
            return ViewActions.GetRolloverExpiryDates(uris, rangeUri);
        }
        public ViewPropertyTable GetRolloverExpiryDates(IEnumerable<string> uris, string rangeUri)
        {
            return ViewActions.GetRolloverExpiryDates(uris, rangeUri);
        }
        #endregion GET ROLLOVER INDEXES

        #region GET MATRIX VALUES

        NormeZas _GdmActions.GetLastNValues(StringCollection uris, string rangeUri, Int32 numOfValues)
        {
            // An explicit interface member cannot be called by its simple name, so this call binds
            // to the public GetLastNValues overload and does not recurse.
            return GetLastNValues(uris, rangeUri, numOfValues);
        }
        public NormeZas GetLastNValues(IEnumerable<string> uris, string rangeUri, Int32 numOfValues)
        {
            // numOfValues passes through unchanged; any handling of zero or negative counts
            // belongs to ViewActions.
            return ViewActions.GetLastNValues(uris, rangeUri, numOfValues);
        }

        #endregion GET MATRIX VALUES


        #region GET PERIOD CODES
        StringCollection _GdmActions.GetAbsoluteOrRelativePeriodCodes(DateTime onDate, string rolloverCode, StringCollection periodCodes)
        {
            // Binds to the public IEnumerable overload below, not to itself, because explicit
            // interface members are not visible by simple name.
            return GetAbsoluteOrRelativePeriodCodes(onDate, rolloverCode, periodCodes);
        }
        public StringCollection GetAbsoluteOrRelativePeriodCodes(DateTime onDate, string rolloverCode, IEnumerable<string> periodCodes)
        {
            return ViewActions.GetAbsoluteOrRelativePeriodCodes(onDate, rolloverCode, periodCodes);
        }
        StringCollection _GdmActions.GetAbsoluteOrRelativePeriodCodesForOnDates(DateCollection onDates, StringCollection rolloverCodes, StringCollection periodCodes)
        {
            // The ForOnDates name keeps this three-collection form apart from the single-date
            // interface member, and the call resolves to the public IEnumerable overload.
            return GetAbsoluteOrRelativePeriodCodes(onDates, rolloverCodes, periodCodes);
        }
        public StringCollection GetAbsoluteOrRelativePeriodCodes(IEnumerable<DateTime> onDates, IEnumerable<string> rolloverCodes, IEnumerable<string> periodCodes)
        {
            // The three sequences are forwarded unchanged; how their elements pair up is decided
            // by ViewActions.
            return ViewActions.GetAbsoluteOrRelativePeriodCodes(onDates, rolloverCodes, periodCodes);
        }
        #endregion GET PERIOD CODES

        #region GET EXPIRY DATES
        DateCollection _GdmActions.GetExpiryDates(DateTime onDate, string rolloverCode, StringCollection periodCodes)
        {
            // Delegates to the public single-date overload, with no recursion into this interface
            // member.
            return GetExpiryDates(onDate, rolloverCode, periodCodes);
        }
        public DateCollection GetExpiryDates(DateTime onDate, string rolloverCode, IEnumerable<string> periodCodes)
        {
            return ViewActions.GetExpiryDates(onDate, rolloverCode, periodCodes);
        }
        DateCollection _GdmActions.GetExpiryDatesForOnDates(DateCollection onDates, StringCollection rolloverCodes, StringCollection periodCodes)
        {
            // Delegates to the public multi-date overload below.
            return GetExpiryDates(onDates, rolloverCodes, periodCodes);
        }
        public DateCollection GetExpiryDates(IEnumerable<DateTime> onDates, IEnumerable<string> rolloverCodes, IEnumerable<string> periodCodes)
        {
            return ViewActions.GetExpiryDates(onDates, rolloverCodes, periodCodes);
        }
        #endregion GET EXPIRY DATES
        public PropertyItems GetCalendarProperties(String uri)
        {
            // Each of the lookups from here to GetAllCategories is a single forward to ViewActions
            // with no local caching.
            return ViewActions.GetCalendarProperties(uri);
        }

        public StringCollection GetAllTimeZones()
        {
            return ViewActions.GetAllTimeZones();
        }

        public StringCollection GetAllPeriodCodes()
        {
            return ViewActions.GetAllPeriodCodes();
        }

        public NodeItems GetAllCurrencyProviders()
        {
            return ViewActions.GetAllCurrencyProviders();
        }

        public NodeItems GetAllResources()
        {
            return ViewActions.GetAllResources();
        }

        public CategoryInfos GetAllCategoryInfos()
        {
            return ViewActions.GetAllCategoryInfos();
        }

        public StringCollection GetAllCategories()
        {
            return ViewActions.GetAllCategories();
        }
        #endregion GET INDEXES

        #region GET AUTOCOMPLETE URLS
        /// <summary>
        /// <see cref="GetAutoCompleteUris" />
        /// </summary>
        public StringCollection GetAutoCompleteUris(string criteria)
        {
            // criteria is passed as given; any handling of empty or null text is done by
            // ViewActions.
            return ViewActions.GetAutoCompleteUris(criteria);
        }

        /// <summary>
        /// <see cref="GetTimeZoneIds" />
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public StringCollection GetTimeZoneIds()
        {
            // Hidden from editor completion by EditorBrowsable, but still public and callable.
            return ViewActions.GetTimeZoneIds();
        }
        #endregion GET AUTOCOMPLETE URLS

        #region ACCESS MANAGER
        public AccessTypes GetAllAccessTypes()
        {
            // Lists access types, whose ids are what the resource and NormeZa members below take
            // as accessTypeId.
            return ViewActions.GetAllAccessTypes();
        }

        /// <summary>
        /// EditorBrowsable(Never) only hides the member from completion lists; it stays public and
        /// callable, as do the other hidden members below.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string GetRangeForResource(Int32 accessTypeId, string resource, string source)
        {
            return ViewActions.GetRangeForResource(accessTypeId, resource, source);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool DeleteNormeZas(Int32 accessTypeId, string resource, IEnumerable<string> sources)
        {
            // Plural form of the delete, taking a sequence of sources for one access type and
            // resource.
            return ViewActions.DeleteNormeZas(accessTypeId, resource, sources);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool DeleteNormeZa(Int32 accessTypeId, string resource, string source)
        {
            return ViewActions.DeleteNormeZa(accessTypeId, resource, source);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public NormeZa GetNormeZa(Int32 accessTypeId, string resource, string source, RangeUri rangeUri)
        {
            // The three GetNormeZa overloads take the range as a RangeUri, as a string, or not at
            // all.
            return ViewActions.GetNormeZa(accessTypeId, resource, source, rangeUri);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public NormeZa GetNormeZa(Int32 accessTypeId, string resource, string source)
        {
            return ViewActions.GetNormeZa(accessTypeId, resource, source);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public NormeZa GetNormeZa(Int32 accessTypeId, string resource, string source, string rangeUri)
        {
            return ViewActions.GetNormeZa(accessTypeId, resource, source, rangeUri);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public StringCollection GetSources(Int32 accessTypeId, string resource, string criteria)
        {
            // Returns source strings for an access type and resource, filtered by the criteria
            // text inside ViewActions.
            return ViewActions.GetSources(accessTypeId, resource, criteria);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool DeleteResource(Int32 accessTypeId, string resourceName)
        {
            return ViewActions.DeleteResource(accessTypeId, resourceName);
        }

        public StringCollection GetResources(Int32 accessTypeId)
        {
            // Unlike most access-manager members, GetResources and CreateResource carry no
            // EditorBrowsable attribute, so completion lists still show them.
            return ViewActions.GetResources(accessTypeId);
        }

        public bool CreateResource(Int32 accessTypeId, string resourceName)
        {
            return ViewActions.CreateResource(accessTypeId, resourceName);
        }
        #endregion ACCESS MANAGER

        //Service Infos

        public override ServiceInfo ServiceInfo
        {
            // Overrides the base ServiceInfo to report the view service; TypeServiceInfo is the
            // separate way to read the type service.
            get
            {
                return Service.ServiceInfo;
            }
        }
        public ViewActionsService Service
        {
            get
            {
                // Reading this property builds the view helper if it does not exist yet.
                return ViewActions.Service;
            }
        }


        #region SERVICE ACTIONS
        //View Actions
        public ViewActions ViewActions
        {
            get
            {
                // Same lazy pattern as TypeActions but a separate cache, so the view and type
                // helpers are built and hooked on their own first use.
                if (_ViewActions != null)
                    return _ViewActions;

                _ViewActions = new ViewActions(this, ServerUri);
                // As with the type helper, OnAfterInvoke is attached only when Options is above
                // zero at creation, so a later change to Options does not affect an existing
                // helper.
                if (ServerUri.Options > 0)
                    _ViewActions.Service.OnAfterInvoke += OnAfterInvoke;
                return _ViewActions;
            }
        }
        #endregion SERVICE ACTIONS
    }
}
