using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlTypes;
using System.Runtime.InteropServices;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.DataLibrary;

// Suppress 1591 warning - identifier comments
#pragma warning disable 1591
namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Gdm.ModelService composite service methods
    /// </summary>
    internal interface IModelCompositeService : ICompositeService
    {        
        /// <remarks/>
        OptionTenorVersion[] GetOptionTenorVersionsForUris([XmlArrayItem(IsNullable = false)] string[] uris);

        /// <remarks/>
        OptionTenorVersion[] GetOptionTenorVersions([XmlArrayItem(IsNullable = false)] int[] ids);

        /// <remarks/>
        void DeleteOptionTenorVersions([XmlArrayItem(IsNullable = false)] int[] ids);

        /// <remarks/>
        OptionTenor[] GetOptionTenorsForUris([XmlArrayItem(IsNullable = false)] string[] uris);

        /// <remarks/>
        OptionTenor[] GetOptionTenors([XmlArrayItem(IsNullable = false)] int[] ids);

        /// <remarks/>
        void DeleteOptionTenors([XmlArrayItem(IsNullable = false)] int[] ids);

        /// <remarks/>
        OptionVersion[] GetOptionVersionsForUris([XmlArrayItem(IsNullable = false)] string[] uris);

        /// <remarks/>
        OptionVersion[] GetOptionVersionsForUri(string uri);

        /// <remarks/>
        OptionVersion[] GetOptionVersions([XmlArrayItem(IsNullable=false)] int[] ids);

        /// <remarks/>
        void DeleteOptionVersions([XmlArrayItem(IsNullable=false)] int[] ids);

        /// <summary>
        /// Returns on-dates as strings rather than DateTime values, unlike GetOptionDates which
        /// returns OptionDate objects.
        /// </summary>
        string[] GetOptionOnDates(string uri);

        /// <remarks/>
        OptionDate[] GetOptionDatesForUris([XmlArrayItem(IsNullable=false)] string[] uris);

        /// <remarks/>
        OptionDate[] GetOptionDates([XmlArrayItem(IsNullable=false)] int[] ids);

        /// <remarks/>
        void DeleteOptionDates([XmlArrayItem(IsNullable=false)] int[] ids);

        /// <remarks/>
        Option[] GetOptionsForUris([XmlArrayItem(IsNullable=false)] string[] uris);

        /// <remarks/>
        Option[] GetOptions([XmlArrayItem(IsNullable=false)] int[] ids);

        /// <remarks/>
        OptionInfo[] GetOptionInfosForUris([XmlArrayItem(IsNullable=false)] string[] uris);

        /// <remarks/>
        OptionInfo[] GetOptionInfos([XmlArrayItem(IsNullable=false)] int[] ids);

        /// <remarks/>
        void DeleteOptions([XmlArrayItem(IsNullable=false)] int[] ids);

        /// <remarks/>
        MatrixTenorVersion[] GetMatrixTenorVersionsForUris([XmlArrayItem(IsNullable = false)] string[] uris);

        /// <remarks/>
        MatrixTenorVersion[] GetMatrixTenorVersions([XmlArrayItem(IsNullable = false)] int[] ids);

        /// <remarks/>
        void DeleteMatrixTenorVersions([XmlArrayItem(IsNullable = false)] int[] ids);

        /// <remarks/>
        MatrixTenorInfo[] GetMatrixTenorInfosForUri(string uri);

        /// <remarks/>
        MatrixTenor[] GetMatrixTenorsForUris([XmlArrayItem(IsNullable = false)] string[] uris);

        /// <remarks/>
        MatrixTenor[] GetMatrixTenors([XmlArrayItem(IsNullable = false)] int[] ids);

        /// <remarks/>
        void DeleteMatrixTenors([XmlArrayItem(IsNullable = false)] int[] ids);

        /// <remarks/>
        void SetMatrixVersionsStatus([XmlArrayItem(IsNullable = false)] string[] uris, int status);

        /// <remarks/>
        MatrixVersion[] GetMatrixVersionsForUris([XmlArrayItem(IsNullable=false)] string[] uris);

        /// <remarks/>
        MatrixVersion[] GetMatrixVersionsForUri(string uri);

        /// <remarks/>
        MatrixVersion[] GetMatrixVersions([XmlArrayItem(IsNullable=false)] int[] ids);

        /// <remarks/>
        void DeleteMatrixVersions([XmlArrayItem(IsNullable=false)] int[] ids);

        /// <remarks/>
        void SetMatrixDatesStatus([XmlArrayItem(IsNullable=false)] string[] uris, int status);

        /// <summary>
        /// Returns on-dates as strings; GetMatrixDates and GetMatrixDatesForUris return the full
        /// MatrixDate objects instead.
        /// </summary>
        string[] GetMatrixOnDates(string uri);

        /// <remarks/>
        MatrixDate[] GetMatrixDatesForUris([XmlArrayItem(IsNullable=false)] string[] uris);

        /// <remarks/>
        MatrixDate[] GetMatrixDates([XmlArrayItem(IsNullable=false)] int[] ids);

        /// <remarks/>
        void DeleteMatrixDates([XmlArrayItem(IsNullable=false)] int[] ids);

        /// <remarks/>
        Matrix[] GetMatricesForUris([XmlArrayItem(IsNullable = false)] string[] uris);

        /// <remarks/>
        Matrix[] GetMatrices([XmlArrayItem(IsNullable = false)] int[] ids);

        /// <remarks/>
        MatrixInfo[] GetMatrixInfosForUris([XmlArrayItem(IsNullable = false)] string[] uris);

        /// <remarks/>
        MatrixInfo[] GetMatrixInfos([XmlArrayItem(IsNullable = false)] int[] ids);

        /// <remarks/>
        void DeleteMatrices([XmlArrayItem(IsNullable=false)] int[] ids);

        /// <remarks/>
        TenorVersion[] GetTenorVersionsForUri(string uri);

        /// <remarks/>
        TenorVersion[] GetTenorVersionsForUris([XmlArrayItem(IsNullable=false)] string[] uris);

        /// <remarks/>
        TenorVersion[] GetTenorVersions([XmlArrayItem(IsNullable=false)] int[] ids);

        /// <remarks/>
        void DeleteTenorVersions([XmlArrayItem(IsNullable=false)] int[] ids);

        /// <remarks/>
        TenorInfo[] GetTenorInfosForUri(string uri);

        /// <remarks/>
        Tenor[] GetTenorsForUris([XmlArrayItem(IsNullable=false)] string[] uris);

        /// <remarks/>
        Tenor[] GetTenors([XmlArrayItem(IsNullable=false)] int[] ids);

        /// <remarks/>
        void DeleteTenors([XmlArrayItem(IsNullable=false)] int[] ids);

        /// <remarks/>
        void SetCurveVersionsStatus([XmlArrayItem(IsNullable = false)] string[] uris, int status);

        /// <remarks/>
        CurveVersion[] GetCurveVersionsForUris([XmlArrayItem(IsNullable=false)] string[] uris);

        /// <remarks/>
        CurveVersion[] GetCurveVersionsForUri(string uri);

        /// <remarks/>
        CurveVersion[] GetCurveVersions([XmlArrayItem(IsNullable=false)] int[] ids);

        /// <remarks/>
        void DeleteCurveVersions([XmlArrayItem(IsNullable=false)] int[] ids);

        /// <remarks/>
        void SetCurveDatesStatus([XmlArrayItem(IsNullable=false)] string[] uris, int status);

        /// <summary>
        /// Returns on-dates as strings; GetCurveDates and its uri variants return the full
        /// CurveDate objects instead.
        /// </summary>
        string[] GetCurveOnDates(string uri);

        /// <remarks/>
        CurveDate[] GetCurveDatesForUris([XmlArrayItem(IsNullable=false)] string[] uris);

        /// <remarks/>
        CurveDate[] GetCurveDatesForUri(string uri);

        /// <remarks/>
        CurveDate[] GetCurveDates([XmlArrayItem(IsNullable=false)] int[] ids);

        /// <remarks/>
        void DeleteCurveDates([XmlArrayItem(IsNullable=false)] int[] ids);

        /// <remarks/>
        Curve[] GetCurvesForUris([XmlArrayItem(IsNullable=false)] string[] uris);

        /// <remarks/>
        Curve[] GetCurves([XmlArrayItem(IsNullable=false)] int[] ids);

        /// <remarks/>
        CurveInfo[] GetCurveInfosForUris([XmlArrayItem(IsNullable=false)] string[] uris);

        /// <remarks/>
        CurveInfo[] GetCurveInfos([XmlArrayItem(IsNullable=false)] int[] ids);

        /// <remarks/>
        void DeleteCurves([XmlArrayItem(IsNullable=false)] int[] ids);

        /// <remarks/>
        VersionInfo[] GetVersionInfosForUris([XmlArrayItem(IsNullable=false)] string[] uris);

        /// <remarks/>
        VersionInfo[] GetVersionInfos([XmlArrayItem(IsNullable=false)] int[] ids);

        /// <remarks/>
        Version[] GetVersionsForUris([XmlArrayItem(IsNullable=false)] string[] uris);

        /// <remarks/>
        Version[] GetVersions([XmlArrayItem(IsNullable=false)] int[] ids);

        /// <remarks/>
        void DeleteVersionsForUris([XmlArrayItem(IsNullable=false)] string[] uris, bool deleteData);

        /// <remarks/>
        void DeleteVersions([XmlArrayItem(IsNullable=false)] int[] ids, bool deleteData);

        /// <remarks/>
        Version[] UpdateVersions([XmlArrayItem(IsNullable=false)] Version[] versions, [XmlArrayItem(IsNullable=false)] NormeZa[] normeZas);

        /// <remarks/>
        void CreateVersionsForUris([XmlArrayItem(IsNullable=false)] string[] uris, [XmlArrayItem(IsNullable=false)] Version[] versions, [XmlArrayItem(IsNullable=false)] NormeZa[] normeZas);

        /// <remarks/>
        ProfileInfo[] GetProfileInfosForUris([XmlArrayItem(IsNullable=false)] string[] uris);

        /// <remarks/>
        ProfileInfo[] GetProfileInfos([XmlArrayItem(IsNullable=false)] int[] ids);

        /// <remarks/>
        Profile[] GetProfilesForUris([XmlArrayItem(IsNullable=false)] string[] uris);

        /// <remarks/>
        Profile[] GetProfiles([XmlArrayItem(IsNullable=false)] int[] ids);

        /// <remarks/>
        void DeleteProfilesForUris([XmlArrayItem(IsNullable=false)] string[] uris);

        /// <remarks/>
        void DeleteProfiles([XmlArrayItem(IsNullable=false)] int[] ids);

        /// <remarks/>
        Profile[] UpdateProfiles([XmlArrayItem(IsNullable = false)] Profile[] profiles);

        /// <remarks/>
        Model[] GetModelsForTemplate(string code);

        /// <remarks/>
        Model[] GetModelsForUris([XmlArrayItem(IsNullable=false)] string[] uris);

        /// <remarks/>
        Model[] GetModels([XmlArrayItem(IsNullable=false)] int[] ids);

        /// <remarks/>
        Model[] GetOrUpdateModelsForUris([XmlArrayItem(IsNullable=false)] string[] uris, [XmlArrayItem(IsNullable=false)] string[] templateUris);

        /// <remarks/>
        Model[] UpdateModels([XmlArrayItem(IsNullable=false)] Model[] models);

        /// <remarks/>
        ModelProperty[] SearchModelProperties(PropertySearchCriteria criteria, int page, int pageSize);

        /// <remarks/>
        ModelPropertyValue[] GetModelPropertyForUris([XmlArrayItem(IsNullable=false)] string[] uris, string propertyName);

        /// <remarks/>
        PropertyTable GetAllModelPropertiesForUris([XmlArrayItem(IsNullable=false)] string[] uris);

        /// <remarks/>
        ViewPropertyTable GetCollectionPropertiesTable([XmlArrayItem(IsNullable = false)] int[] modelIds, string propertyName, [XmlArrayItem(IsNullable = false)] string[] propertyNames);

        /// <remarks/>
        ViewPropertyTable GetCollectionPropertyTableForUris([XmlArrayItem(IsNullable = false)] string[] uris, string propertyName, [XmlArrayItem(IsNullable = false)] string[] propertyNames);

        /// <remarks/>
        ModelPropertyVersion[] GetModelPropertyVersions(int modelId, int propertyId);

        /// <remarks/>
        ModelPropertyTable[] GetModelPropertyTablesForUris([XmlArrayItem(IsNullable=false)] string[] uris, string propertyName);

        /// <remarks/>
        ModelPropertyValue[] GetModelPropertiesForUris([XmlArrayItem(IsNullable=false)] string[] uris);

        /// <remarks/>
        ModelPropertyValue[] GetModelPropertiesForUri(string uri);

        /// <remarks/>
        ModelPropertyValue[] GetModelProperties(int id);

        /// <remarks/>
        ModelPropertyTable[] UpdateModelPropertyTablesForUris([XmlArrayItem(IsNullable=false)] string[] uris, [XmlArrayItem(IsNullable=false)] ModelPropertyTable[] tables);

        /// <remarks/>
        ModelPropertyTable[] UpdateModelPropertyTables([XmlArrayItem(IsNullable=false)] int[] ids, [XmlArrayItem(IsNullable=false)] ModelPropertyTable[] tables);

        /// <remarks/>
        ModelPropertyValue[] UpdateModelPropertiesForUri(string uri, [XmlArrayItem(IsNullable=false)] ModelPropertyValue[] values);

        /// <remarks/>
        ModelPropertyValue[] UpdateModelProperties(int id, [XmlArrayItem(IsNullable=false)] ModelPropertyValue[] values);

        /// <remarks/>
        ModelLink[] GetAllModelLinks(int id);

        /// <remarks/>
        ModelLink[] GetLinksFromModel(int id);

        /// <remarks/>
        ModelLink[] GetLinksToModel(int id);

        /// <remarks/>
        ModelLink[] GetModelLinks([XmlArrayItem(IsNullable=false)] int[] ids);

        /// <remarks/>
        void DeleteModelLinks([XmlArrayItem(IsNullable=false)] int[] ids);

        /// <remarks/>
        ModelLink[] UpdateModelLinks([XmlArrayItem(IsNullable=false)] ModelLink[] modelLinks);

        /// <remarks/>
        string[] SearchModelUris(ModelSearchCriteria criteria, int page, int pageSize);

        /// <remarks/>
        ModelInfo[] SearchModelsForEvents(EventSearchCriteria criteria, int page, int pageSize);

        /// <remarks/>
        FormulaModel[] SearchFormulaModels(ModelSearchCriteria criteria, int page, int pageSize);

        /// <remarks/>
        ModelInfo[] SearchModels(ModelSearchCriteria criteria, int page, int pageSize);

        /// <remarks/>
        string[] ValidateUris([XmlArrayItem(IsNullable=false)] string[] uris, ValidationCriteria criteria);

        /// <remarks/>
        void DeleteModelForUris([XmlArrayItem(IsNullable=false)] string[] uris);

        /// <remarks/>
        void DeleteModels([XmlArrayItem(IsNullable=false)] int[] ids);

        /// <remarks/>
        ModelInfo[] GetModelInfosForUris([XmlArrayItem(IsNullable=false)] string[] uris);

        /// <remarks/>
        ModelInfo[] GetModelInfos([XmlArrayItem(IsNullable=false)] int[] ids);

        /// <remarks/>
        ModelInfo[] UpdateModelInfos([XmlArrayItem(IsNullable = false)] ModelInfo[] models);
    }

    /// <summary>
    /// ComVisible(false) keeps this interface off the COM surface even if its assembly is COM
    /// visible.
    /// </summary>
    [ComVisible(false)]
    public interface IOnDateInfo : IId
    {
        /// <summary>
        /// Gets/sets the on date value
        /// </summary>
        DateTime OnDate { get; set; }

        /// <summary>
        /// Gets/sets the on date value as a string
        /// </summary>
        string OnDateAsString { get; set; }

        /// <summary>
        /// Gets/sets the parent id value
        /// </summary>
        int ParentId { get; set; }

        /// <summary>
        /// Gets/sets the default version value
        /// </summary>
        string DefaultVersion { get; set; }

        /// <summary>
        /// Archived and locked are separate settable flags, so a date can be in either state, both
        /// or neither.
        /// </summary>
        bool IsArchived { get; set; }
        /// <summary>
        /// Settable independently of IsArchived.
        /// </summary>
        bool IsLocked { get; set; }
        /// <summary>
        /// Get-only, so implementers decide the origin and callers cannot reassign it through this
        /// interface.
        /// </summary>
        OriginKind Origin { get; }
    }

    /// <summary>
    /// Not exposed to COM; it combines identity (IId) with the conversion settings of
    /// IConversionInfo.
    /// </summary>
    [ComVisible(false)]
    public interface IProfileInfo : IId, IConversionInfo
    {

        /// <summary>
        /// Name, data type and owning model identify the profile; ModelId links it to a model id.
        /// </summary>
        string Name { get; set; }
        /// <summary>
        /// Holds the DataType id as an int, not a DataType object.
        /// </summary>
        int DataTypeId { get; set; }
        /// <summary>
        /// Holds the id of the owning model.
        /// </summary>
        int ModelId { get; set; }
        /// <summary>
        /// Read-only here, as on the other info interfaces.
        /// </summary>
        OriginKind Origin { get; }
    }

    /// <summary>
    /// Not exposed to COM; a Reset with the matching QuickType clears each cached list.
    /// </summary>
    [ComVisible(false)]
    public interface IQuickLists
    {
        /// <summary>
        /// Gets/sets the Categories quick list
        /// </summary>
        CategoryInfos Categories { get; set; }

        /// <summary>
        /// Gets/sets the TimeZones quick list
        /// </summary>
        StringCollection TimeZones { get; set; }

        /// <summary>
        /// Gets/sets the Resources quick list
        /// </summary>
        NodeItems Resources { get; set; }

        /// <summary>
        /// Gets/sets the CurrencyProviders quick list
        /// </summary>
        NodeItems CurrencyProviders { get; set; }

        /// <summary>
        /// Gets/sets the PeriodCodes quick list
        /// </summary>
        StringCollection PeriodCodes { get; set; }

        /// <summary>
        /// Gets the forward contract quick list
        /// </summary>
        /// <remarks>Use this to retrieve and allow access to quick lists from client apps</remarks>
        DataTable ForwardContracts { get; }

        /// <summary>
        /// Gets the Resources quick list for a AccessType Id
        /// </summary>
        /// <param name="accessTypeId">The id of the AccessType</param>
        NodeItems GetResources(int accessTypeId);

        /// <summary>
        /// Gets the CurrencyProviders quick list for a Provider code
        /// </summary>
        /// <param name="provider">The code of the provider</param>
        NodeItems GetCurrencyProviders(string provider);

        /// <summary>
        /// Gets the contents for supplier as a dictionary of id , name
        /// </summary>
        /// <param name="supplierId">The supplier id to retrieve The data contents for</param>
        DataContents GetDataContents(int supplierId);

        /// <summary>
        /// Gets the content set for content as a dictionary of id , name
        /// </summary>
        /// <param name="contentId">The  id to retrieve The data content sets for</param>
        DataContentSets GetDataContentSets(int contentId);

        /// <summary>
        /// Resets a quick list.
        /// </summary>
        /// <param name="type">Indicates the quick list type to be reset</param>
        void Reset(QuickType type);
    }

    /// <summary>
    /// Gdm.TemplateService composite service methods
    /// </summary>
    internal interface ITemplateCompositeService : ICompositeService
    {
        /// <remarks/>
        Template[] GetAllTemplates();

        /// <remarks/>
        string[] SearchTemplateUris(TemplateSearchCriteria criteria, int page, int pageSize);

        /// <remarks/>
        TemplateInfo[] SearchTemplates(TemplateSearchCriteria criteria, int page, int pageSize);

        /// <remarks/>
        NodeItem[] GetTemplatePropertiesValuesForUri(string uri, [XmlArrayItem(IsNullable=false)] string[] propertyNames);

        /// <remarks/>
        NodeItem[] GetTemplatePropertiesValues(int templateId, [XmlArrayItem(IsNullable=false)] string[] propertyNames); 

        /// <remarks/>
        string[] GetTemplatePropertyValues(int templateId, string propertyName); 

        /// <remarks/>
        TemplateView[] GetAllTemplateViews(); 
    }

    /// <summary>
    /// Not exposed to COM; the tenor counterpart of IProfileInfo, with a parent id and default
    /// version in place of a model id.
    /// </summary>
    [ComVisible(false)]
    public interface ITenorInfo : IId, IConversionInfo
    {

        /// <summary>
        /// Name, data type and parent id place the tenor under its parent.
        /// </summary>
        string Name { get; set; }
        /// <summary>
        /// Holds the DataType id as an int.
        /// </summary>
        int DataTypeId { get; set; }
        /// <summary>
        /// Holds the id of the parent object.
        /// </summary>
        int ParentId { get; set; }
        /// <summary>
        /// The version name used when a caller gives none; a string, not a version id.
        /// </summary>
        string DefaultVersion { get; set; }
        /// <summary>
        /// Marks the tenor as relative rather than absolute.
        /// </summary>
        bool Relative { get; set; }
        /// <summary>
        /// Read-only, like Origin on the other info interfaces.
        /// </summary>
        ObteTo.Gdm.Base.OriginKind Origin {
            get;
        }
    }

    /// <summary>
    /// Gdm.TypeService composite service methods
    /// </summary>
    internal interface ITypeCompositeService : ICompositeService
    {
        /// <remarks/>
        string[] GetCurrencies(string providerCode);

        /// <remarks/>
        string[] GetAllCurrencyProviders();

        /// <remarks/>
        TimeZoneType[] GetAllTimeZoneTypes();

        /// <remarks/>
        void DeleteTimeZoneTypes([XmlArrayItem(IsNullable = false)] int[] ids);

        /// <remarks/>
        void DeleteTimeZoneTypesForUris([XmlArrayItem(IsNullable = false)] string[] uris);

        /// <remarks/>
        TimeZoneType[] UpdateTimeZoneTypes([XmlArrayItem(IsNullable = false)] TimeZoneType[] timeZoneTypes);

        /// <remarks/>
        ReasonType[] GetAllReasonTypes(); 

        /// <remarks/>
        void DeleteReasonTypes([XmlArrayItem(IsNullable=false)] int[] ids); 

        /// <remarks/>
        void DeleteReasonTypesForUris([XmlArrayItem(IsNullable=false)] string[] uris); 

        /// <remarks/>
        ReasonType[] UpdateReasonTypes(ReasonType[] reasonTypes); 

        /// <remarks/>
        LinkType[] GetAllLinkTypes(); 

        /// <remarks/>
        void DeleteLinkTypesForUris([XmlArrayItem(IsNullable=false)] string[] uris); 

        /// <remarks/>
        void DeleteLinkTypes([XmlArrayItem(IsNullable=false)] int[] ids);

        /// <remarks/>
        LinkType[] UpdateLinkTypes(LinkType[] linkTypes); 

        /// <remarks/>
        CalendarType[] GetAllCalendarTypes();

        /// <remarks/>
        void DeleteCalendarTypesForUris([XmlArrayItem(IsNullable=false)] string[] uris);

        /// <remarks/>
        void DeleteCalendarTypes([XmlArrayItem(IsNullable=false)] int[] ids);

        /// <remarks/>
        CalendarType[] UpdateCalendarTypes([XmlArrayItem(IsNullable = false)] CalendarType[] calendarTypes);

        /// <remarks/>
        Unit[] GetAllUnits(); 

        /// <remarks/>
        Unit[] GetSystemUnits();  

        /// <remarks/>
        Unit[] GetUnits(string dimension); 

        /// <remarks/>
        void DeleteUnitsForUris([XmlArrayItem(IsNullable=false)] string[] uris); 

        /// <remarks/>
        void DeleteUnits([XmlArrayItem(IsNullable=false)] int[] ids); 

        /// <remarks/>
        Unit[] UpdateUnits([XmlArrayItem(IsNullable=false)] Unit[] units);

        /// <remarks/>
        EventStatusType[] GetAllEventStatusTypes();

        /// <remarks/>
        EventStatusType[] GetEventStatusTypes(string eventTypeCode);

        /// <remarks/>
        void DeleteEventStatusTypes([XmlArrayItem(IsNullable=false)] int[] ids);

        /// <remarks/>
        EventStatusType[] UpdateEventStatusTypes([XmlArrayItem(IsNullable=false)] EventStatusType[] eventStatusTypes); 

        /// <remarks/>
        EventType[] GetAllEventTypes();

        /// <remarks/>
        void DeleteEventTypesForUris([XmlArrayItem(IsNullable=false)] string[] uris);

        /// <remarks/>
        void DeleteEventTypes([XmlArrayItem(IsNullable=false)] int[] ids);

        /// <remarks/>
        EventType[] UpdateEventTypes([XmlArrayItem(IsNullable=false)] EventType[] eventTypes);

        /// <remarks/>
        IdentityType[] GetAllIdentityTypes();

        /// <remarks/>
        void DeleteIdentityTypesForUris([XmlArrayItem(IsNullable=false)] string[] uris);

        /// <remarks/>
        void DeleteIdentityTypes([XmlArrayItem(IsNullable=false)] int[] ids);

        /// <remarks/>
        IdentityType[] UpdateIdentityTypes([XmlArrayItem(IsNullable = false)] IdentityType[] identityTypes);



        /// <remarks/>
        ModelType[] GetAllModelTypes();

        /// <remarks/>
        void DeleteModelTypesForUris([XmlArrayItem(IsNullable=false)] string[] uris);

        /// <remarks/>
        void DeleteModelTypes([XmlArrayItem(IsNullable=false)] int[] ids);

        /// <remarks/>
        ModelType[] UpdateModelTypes(ModelType[] modelTypes);

        
        /// <remarks/>
        GroupType[] GetAllGroupTypes();

        /// <remarks/>
        void DeleteGroupTypesForUris([XmlArrayItem(IsNullable=false)] string[] uris);

        /// <remarks/>
        void DeleteGroupTypes([XmlArrayItem(IsNullable=false)] int[] ids);

        /// <remarks/>
        GroupType[] UpdateGroupTypes([XmlArrayItem(IsNullable = false)] GroupType[] groupTypes);

        /// <remarks/> 
        DataType[] GetAllDataTypes(); 

        /// <remarks/> 
        void DeleteDataTypesForUris([XmlArrayItem(IsNullable=false)] string[] uris); 

        /// <remarks/> 
        void DeleteDataTypes([XmlArrayItem(IsNullable=false)] int[] ids); 

        /// <remarks/> 
        DataType[] UpdateDataTypes([XmlArrayItem(IsNullable = false)] DataType[] dataTypes); 
    }

    /// <summary>
    /// This interface defines methods for managing specific nList of Type objects.
    /// </summary>
    [ComVisible(false)]
    public interface ITypeLists
    {
        /// <summary>
        /// Gets/sets the collection of AccessType objects
        /// </summary>
        AccessTypes AccessTypes { get; set; }

        /// <summary>
        /// Gets/sets the collection of DataType objects
        /// </summary>
        DataTypes DataTypes { get; set; }

        /// <summary>
        /// Gets/sets the collection of GroupType objects
        /// </summary>
        GroupTypes GroupTypes { get; set; }

        /// <summary>
        /// Gets/sets the collection of ModelType objects
        /// </summary>
        ModelTypes ModelTypes { get; set; }

        /// <summary>
        /// Gets/sets the collection of IdentityType objects
        /// </summary>
        IdentityTypes IdentityTypes { get; set; }

        /// <summary>
        /// Gets/sets the collection of EventType objects
        /// </summary>
        EventTypes EventTypes { get; set; }

        /// <summary>
        /// Gets/sets the collection of EventStatusTye objects
        /// </summary>
        EventStatusTypes EventStatusTypes { get; set; }

        /// <summary>
        /// Gets/sets the collection of TemplateView objects
        /// </summary>
        TemplateViews TemplateViews { get; set; }

        /// <summary>
        /// Gets/sets the collection of Template objects
        /// </summary>
        Templates Templates { get; set; }

        /// <summary>
        /// Gets/sets the collection of CalendarType objects
        /// </summary>
        CalendarTypes CalendarTypes { get; set; }

        /// <summary>
        /// Gets/sets the collection of LinkType objects
        /// </summary>
        LinkTypes LinkTypes { get; set; }

        /// <summary>
        /// Gets/sets the collection of Unit objects
        /// </summary>
        Units Units { get; set; }

        /// <summary>
        /// Gets/sets the collection of system Unit objects
        /// </summary>
        Units SystemUnits { get; set; }

        /// <summary>
        /// Gets/sets the collection of TransformInfo objects
        /// </summary>
        TransformInfos Transforms { get; set; }

        /// <summary>
        /// Gets/sets the collection of NotificationEvent objects
        /// </summary>
        NotificationEvents NotificationEvents { get; set; }

        /// <summary>
        /// Gets/sets the collection of NotificationAlert objects
        /// </summary>
        NotificationAlerts NotificationAlerts { get; set; }

        /// <summary>
        /// Gets/sets the collection of DataSupplier objects
        /// </summary>
        DataSuppliers DataSuppliers { get; set; }

        /// <summary>
        /// Gets/sets the collection of DataPackages objects
        /// </summary>
        DataPackages DataPackages { get; set; }

        /// <summary>
        /// Gets/sets the collection of DataSubscriptions objects
        /// </summary>
        DataSubscriptions DataSubscriptions { get; set; }

        /// <summary>
        /// Gets/sets the collection of DataOutputFileInfo objects
        /// </summary>
        DataOutputFileInfos DataOutputFiles { get; set; }

        /// <summary>
        /// Gets/sets the collection of ReasonType objects
        /// </summary>
        ReasonTypes ReasonTypes { get; set; }

        /// <summary>
        /// Gets/sets the collection of TimeZoneType objects
        /// </summary>
        TimeZoneTypes TimeZoneTypes { get; set; }

        /// <summary>
        /// Resets a type sub list
        /// </summary>
        /// <param name="type">Indicates the type to be reset</param>
        void Reset(MetaType type);

        /// <summary>
        /// Resets only the template list; Reset(MetaType) covers the other type lists.
        /// </summary>
        void ResetTemplates();
    }

    /// <summary>
    /// Represent information for a version
    /// modes
    /// </summary>
    [ComVisible(false)]
    public interface IVersionInfo : IId, IModifierInfo
    {
        /// <summary>
        /// Gets/sets the name of the version
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets/sets the resource of the version
        /// </summary>
        string Resource { get; set; }

        /// <summary>
        /// Gets/sets the source of the version
        /// </summary>
        string Source { get; set; }

        /// <summary>
        /// Gets/sets the uri of this range object.
        /// </summary>
        string RangeUri { get; set; }

        /// <summary>
        /// Gets/sets the parent id value
        /// </summary>
        int ParentId { get; set; }

        /// <summary>
        /// Archiving is a separate flag from the status bits held in Status and StatusAsInt.
        /// </summary>
        bool IsArchived { get; set; }

        /// <summary>
        /// Gets/sets the status as an int 
        /// </summary>
        int StatusAsInt { get; set; }

        /// <summary>
        /// Gets/sets the version status
        /// </summary>
        VersionStatus Status { get; set; }

        /// <summary>
        /// Updates status with a mask
        /// </summary>
        void SetStatus(VersionStatus mask, bool state);

        /// <summary>
        /// Gets the status text
        /// </summary>
        string StatusText { get; }

        /// <summary>
        /// State uses VersionState, whose values 0 to 3 all fit inside VersionStatus.StateMask
        /// (0x7).
        /// </summary>
        VersionState State { get; set; }

        /// <summary>
        /// Gets whether the version is a formula
        /// </summary>
        bool IsFormula { get; }

        /// <summary>
        /// Gets whether the version is dated
        /// </summary>
        bool IsDatedCopy { get; }

        /// <summary>
        /// Gets whether the version is a special copy ie dated, final copy or valuation marks.
        /// </summary>
        bool IsSpecialCopy { get; }

        /// <summary>
        /// Gets whether the version is a final copy
        /// </summary>
        bool IsFinalCopy { get; }
        /// <summary>
        /// Read-only, matching Origin on the other info interfaces.
        /// </summary>
        OriginKind Origin { get; }
    }

    /// <summary>
    /// Gdm.ViewService composite service methods
    /// </summary>
    internal interface IViewCompositeService : ICompositeService
    {
        /// <remarks/>
        string[] SearchUris(SearchCriteria criteria, int page, int pageSize);

        /// <remarks/>
        Group[] GetSharedGroups(string userName);

        /// <remarks/>
        ViewPropertyTable GetTemplatePropertiesTable(int templateId, string[] propertyNames);

        /// <remarks/>
        string GetTemplatePropertiesTableAsJson(int templateId, string[] propertyNames);

        /// <remarks/>
        void UpdateBulkModels(string[] uris, NodeItem[] values);

        /// <remarks/>
        NodeItem[] GetMatrixStatusesForModelIds(int[] modelIds, string onDate);

        /// <remarks/>
        NodeItem[] GetCurveStatusesForModelIds(int[] modelIds, string onDate);

        /// <remarks/>
        NormeZa[] GetLastNValues(string[] uris, string rangeUri, int numOfValues);

        /// <remarks/>
        string[] GetAbsoluteOrRelativePeriodCodes(System.DateTime onDate, string rolloverCode, [XmlArrayItem(IsNullable=false)] string[] periodCodes);

        /// <remarks/>
        string[] GetAbsoluteOrRelativePeriodCodesForOnDates([XmlArrayItem(IsNullable = false)] System.DateTime[] onDates, [XmlArrayItem(IsNullable = false)] string[] rolloverCodes,[XmlArrayItem(IsNullable=false)] string[] periodCodes);

        /// <remarks/>
        System.DateTime[] GetExpiryDates(System.DateTime onDate, string rolloverCode, string[] periodCodes);

        /// <remarks/>
        System.DateTime[] GetExpiryDatesForOnDates(System.DateTime[] onDates, string[] rolloverCodes, [XmlArrayItem(IsNullable=false)] string[] periodCodes);

        /// <remarks/>
        PropertyItem[] GetCalendarProperties(string uri);

        /// <remarks/>
        string[] GetAllPeriodCodes();

        /// <remarks/>
        NodeItem[] GetAllCurrencyProviders();

        /// <remarks/>
        string[] GetAutoCompleteUris(string criteria);

        /// <remarks/>
        NodeItem[] GetAllCategoryDetails(); 

        /// <remarks/>
        string[] GetAllCategories();

        /// <remarks/>
        /// <exclude />
        [EditorBrowsable(EditorBrowsableState.Never)]
        string[] GetTimeZoneIds();

        /// <remarks/>
        ViewPropertyTable GetRolloverExpiryDates(string[] calendarUris, string rangeUri); 

        /// <remarks/>
        DateTime[] GetIndexes(string rangeUri);

        /// <remarks/>
        string[] GetIndexesAsStrings(string rangeUri, string tz);

        /// <remarks/> 
        AccessType[] GetAllDataAccesses(); 

        /// <remarks/> 
        NodeItem[] GetAllResources(); 

        /// <remarks/> 
        string[] GetResources(int dataClass); 

        /// <remarks/> 
        void DeleteNormeZasForResource(int dataclass, string resource, string[] sources); 

        /// <remarks/> 
        string[] GetSources(int dataclass, string resource, string sourceCriteria, int page, int pageSize); 
    }
}
#pragma warning restore 1591
