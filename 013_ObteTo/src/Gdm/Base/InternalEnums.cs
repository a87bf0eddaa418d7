using System;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Base
{
    // Summary:
    //     Specifies the type of data source.
    [Serializable]
    [Guid("DDAD5DB4-4662-471b-8603-5A2E232F3B6C")]
    public enum AccessorType
    {
        // Summary:
        //     None.
        None = 0,
        //
        // Summary:
        //     Fame Time Series DB.
        Fame = 1,
        //
        // Summary:
        //     Formula.
        Formula = 6,
        //
        // Summary:
        //     Document.
        Document = 32,
        //
        // Summary:
        //     Flat File.
        File = 3,
        //
        // Summary:
        //     General RDB Table.
        RdbTable = 12,
        //
        // Summary:
        //     Relational DB.
        RdbTimeseries = 4,
        //
        // Summary:
        //     Document NoSQL Database.
        Mongo = 37,
        //
        // Summary:
        //     Gas & Electricity Market RBOF.
        GcbRT = 111,
        //
        // Summary:
        //     Market Rest Service.
        MarketView = 112,
        //
        // Summary:
        //     Copyright-restricted curve source.
        CopyRight = 113,
        //
        // Summary:
        //     RTI curve source.
        Rti = 114,
    }

    // Summary:
    //     Specifies the base type.
    [Serializable]
    [Guid("36B3C0A4-AFFC-4b65-A3E1-9FCA76F13D03")]
    public enum BaseType
    {
        // Summary:
        //     untyped
        None = 0,
        //
        // Summary:
        //     bool
        Boolean = 12,
        //
        // Summary:
        //     event
        Event = 100,
        //
        // Summary:
        //     string
        String = 11,
        //
        // Summary:
        //     SvsBool
        BooleanSeries = 3,
        //
        // Summary:
        //     VecBool
        BooleanVector = 22,
        //
        // Summary:
        //     Collection
        Collection = 40,
        //
        // Summary:
        //     Cube
        Cube = 90,
        //
        // Summary:
        //     Curve
        Curve = 80,
        //
        // Summary:
        //     SvsDate
        DateSeries = 4,
        //
        // Summary:
        //     date
        DateTime = 13,
        //
        // Summary:
        //     VecDate
        DateVector = 23,
        //
        // Summary:
        //     Document
        Document = 60,
        //
        // Summary:
        //     Folder
        Folder = 30,
        //
        // Summary:
        //     Formula
        Formula = 110,
        //
        // Summary:
        //     Matrix
        Matrix = 70,
        //
        // Summary:
        //     Model
        ModelRef = 50,
        //
        // Summary:
        //     numeric
        Numeric = 10,
        //
        // Summary:
        //     SvsNum
        NumericSeries = 1,
        //
        // Summary:
        //     VecNum
        NumericVector = 20,
        //
        // Summary:
        //     price
        Price = 14,
        //
        // Summary:
        //     SvsPrice
        PriceSeries = 5,
        //
        // Summary:
        //     VecPrice
        PriceVector = 24,
        //
        // Summary:
        //     SvsStr
        StringSeries = 2,
        //
        // Summary:
        //     VecStr
        StringVector = 21,
        //
        // Summary:
        //     Enumerable or collection of options
        Enumeration = 15,
        //
        // Summary:
        //     Aggregated Curve
        AggregatedCurve = 120,
        //
        // Summary:
        //     Numeric Curve Set
        CurveNumericSeries = 81,
        //
        // Summary:
        //     Curve Price Set
        CurvePriceSeries = 82,
        //
        // Summary:
        //     structured series
        StructuredSeries = 160,
        //
        // Summary:
        //     sparse series
        SparseNumericSeries = 170,
        //
        // Summary:
        //     sparse series
        SparseStringSeries = 171,
        //
        // Summary:
        //     sparse series
        SparseBooleanSeries = 172,
        //
        // Summary:
        //     sparse series
        SparseDateSeries = 173,
        //
        // Summary:
        //     sparse series
        SparsePriceSeries = 174,
        //
        // Summary:
        //     templated formula
        TemplateFormula = 180,
        //
        // Summary:
        //     Enumerable or collection of options
        Option = 140,
        //
        // Summary:
        //     StNum
        StaticNumeric = 190,
        //
        // Summary:
        //     StStr
        StaticString = 191,
        //
        // Summary:
        //     StBool
        StaticBoolean = 192,
        //
        // Summary:
        //     EntDate
        StaticDateTime = 193,
        //
        // Summary:
        //     StPrice
        StaticPrice = 194,
        //
        // Summary:
        //     Structure
        Structure = 150,
        //
        // Summary:
        //     Parameter Unit
        Unit = 308,
        //
        // Summary:
        //     Parameter Time Zone
        TimeZone = 309,
        //
        // Summary:
        //     Parameter Currency
        Currency = 311,
        //
        // Summary:
        //     Parameter Calendar
        Calendar = 312,
        //
        // Summary:
        //     Parameter Range
        Range = 313,
        //
        // Summary:
        //     Parameter Cron Rule
        CronRule = 314,
        //
        // Summary:
        //     Parameter Pwd
        Password = 315,
        //
        // Summary:
        //     XML Document
        Xml = 316,
        //
        // Summary:
        //     JSON Document
        Json = 317,
        //
        // Summary:
        //     Byte Array
        Binary = 318,
        //
        // Summary:
        //     Byte Array w/ base64 Encoding
        Base64 = 319,
        //
        // Summary:
        //     User
        User = 320,
        //
        // Summary:
        //     Work Group
        Workgroup = 321,
    }

    // Summary:
    //     Specifies the attribute of base type.
    [Serializable]
    [Flags]
    [Guid("449AEB45-4339-426b-9F79-62BF4831B3A2")]
    public enum BaseTypeAttribute
    {
        // Summary:
        //     No information whether typed or untyped.
        None = 0,
        //
        // Summary:
        //     A single item.
        Primitive = 1,
        //
        // Summary:
        //     A collection of items along one dimension.
        Series = 2,
        //
        // Summary:
        //     A collection of items along one dimension.
        Vector = 4,
        //
        // Summary:
        //     A collection of items along two dimensions: the series, and points within the series.
        Curve = 8,
        //
        // Summary:
        //     A collection of items along three dimensions: a series, points within the series, and which version of each point to use.
        Cube = 16,
        //
        // Summary:
        //     A collection of items along two dimensions.
        Matrix = 32,
        //
        // Summary:
        //     A reference to something Other.
        Reference = 64,
        //
        // Summary:
        //     A collection of Other items.
        Collection = 128,
        //
        // Summary:
        //     Anything such as Series, Curve, Cube,...
        Extension = 256,
        //
        // Summary:
        //     Attached profile curve that defines the behavior of a node.
        Profile = 512,
        //
        // Summary:
        //     Multidimmension item.
        MultiDimension = 1024,
        //
        // Summary:
        //     Aggregated Curve.
        AggregatedCurve = 2048,
        //
        // Summary:
        //     structures.
        Structure = 4096,
        //
        // Summary:
        //     sparse.
        Sparse = 8192,
        //
        // Summary:
        //     templated items.
        Template = 16384,
        //
        // Summary:
        //     static item.
        Static = 32768,
        //
        // Summary:
        //     Is the item an Accessor or Model (JMR datasource adapter)? (Replaces Node Relationship item.5.
        Accessor = 1048576,
        //
        // Summary:
        //     Is the item browsable by this it's parent's node metaType?
        Browsable = 2097152,
        //
        // Summary:
        //     Is the item contained by a Collection node metaType?
        Filterable = 4194304,
        //
        // Summary:
        //     Does the item represent a group of Nodes (catalog)? DBF
        Catalog = 8388608,
        //
        // Summary:
        //     Is the item Invalid?
        Invalid = 16777216,
        //
        // Summary:
        //     Can the item be used as a template?
        ExcludeTemplate = 33554432,
        //
        // Summary:
        //     A type registered as a custom type (support depends on the server version).
        CustomRegister = 67108864,
        //
        // Summary:
        //     A type no longer supported.
        Deprecated = 134217728,
    }

    // Summary:
    //     Specifies the calendar base type.
    [Serializable]
    [Guid("157F6DD9-FA33-4B59-9765-FEB1313E24F8")]
    public enum CalendarBaseType
    {
        // Summary:
        //     No calendar.
        None = 0,
        //
        // Summary:
        //     Quoting
        Quoting = -1,
        //
        // Summary:
        //     Standard
        Standard = 1,
        //
        // Summary:
        //     Holiday
        Holiday = 2,
        //
        // Summary:
        //     Rollover
        Rollover = 3,
        //
        // Summary:
        //     Dynamic
        Dynamic = 4,
        //
        // Summary:
        //     Financial
        Financial = 5,
        //
        // Summary:
        //     Manual
        Manual = 6,
    }

    // Summary:
    //     Specifies the cron rule option.
    [Serializable]
    [Flags]
    [Guid("A36D5177-78A3-40F7-A582-60B553BD4B9A")]
    public enum CronRuleOption
    {
        // Summary:
        //     None.
        None = 0,
        //
        // Summary:
        //     Quartz Specific.
        QuartzSpecific = 1,
        //
        // Summary:
        //     Ignore Time Zone.
        IgnoreTimeZone = 2,
    }

    // Summary:
    //     Specifies a part of cron rule.
    [Serializable]
    [Flags]
    [Guid("C7FF0ADB-56EE-4072-9C4C-7A9A1E758605")]
    public enum CronRulePart
    {
        // Summary:
        //     None.
        None = 0,
        //
        // Summary:
        //     Seconds.
        Second = 1,
        //
        // Summary:
        //     Minutes.
        Minute = 2,
        //
        // Summary:
        //     Hours.
        Hour = 4,
        //
        // Summary:
        //     Day Of Month.
        Day = 8,
        //
        // Summary:
        //     Month.
        Month = 16,
        //
        // Summary:
        //     Day of Week.
        Weekday = 32,
        //
        // Summary:
        //     Years.
        Year = 64,
        //
        // Summary:
        //     Preset.
        Preset = 128,
        //
        // Summary:
        //     All Time Parts.
        Time = Second | Minute | Hour,
        //
        // Summary:
        //     All Date Parts.
        Date = Day | Month | Weekday | Year,
        //
        // Summary:
        //     All Date and Time Parts.
        DateTime = Date | Time,
        //
        // Summary:
        //     All Parts.
        All = DateTime | Preset,
    }

    // Summary:
    //     Specifies the data result type.
    [Serializable]
    [Guid("666FCF28-6DFB-4c59-8847-05598E52512C")]
    public enum DataResultType
    {
        // Summary:
        //     Default.
        Default = 0,
        //
        // Summary:
        //     Conversion.
        Conversion = 1,
        //
        // Summary:
        //     Formula.
        Formula = 2,
        //
        // Summary:
        //     Dated Copy.
        DatedCopy = 3,
        //
        // Summary:
        //     Transform.
        Transformed = 4,
        //
        // Summary:
        //     Represents multiple periodicity.
        Tenor = 5,
        //
        // Summary:
        //     Static.
        Static = 11,
    }

    // Summary:
    //     Specifies the deploy state.
    [Serializable]
    [Guid("3E0BBC82-70C8-44C9-818F-515ED0F6A426")]
    public enum DeployState
    {
        // Summary:
        //     All.
        All = -1,
        //
        // Summary:
        //     Development.
        Development = 0,
        //
        // Summary:
        //     Test.
        Test = 1,
        //
        // Summary:
        //     Production.
        Production = 2,
        //
        // Summary:
        //     Client-side only: the state is not known (items that carry no deploy state).
        Unknown = -2,
        //
        // Summary:
        //     Client-side only: the item cannot be modified by users (native transforms).
        ReadOnly = 3,
    }

    // Summary:
    //     Specifies a method for execution events.
    [Serializable]
    [ComVisible(false)]
    public enum ExecutionMethod
    {
        // Summary:
        //     None.
        None = 0,
        //
        // Summary:
        //     Catalog.
        Cataloged = 1,
        //
        // Summary:
        //     Reset.
        Reset = 2,
        //
        // Summary:
        //     Create.
        Created = 3,
        //
        // Summary:
        //     Delete.
        Deleted = 4,
        //
        // Summary:
        //     Update.
        Updated = 5,
        //
        // Summary:
        //     Import.
        Imported = 6,
        //
        // Summary:
        //     Export.
        Exported = 7,
        //
        // Summary:
        //     Synchronize.
        Synchronize = 8,
        //
        // Summary:
        //     Select.
        Select = 9,
        //
        // Summary:
        //     Password changed.
        ChangePassword = 10,
        //
        // Summary:
        //     Executed (an action or command was run).
        Execute = 11,
        //
        // Summary:
        //     Open (an item is to be opened in its view).
        Open = 12,
        //
        // Summary:
        //     Complete (an operation has finished).
        Complete = 13,
    }

    // Summary:
    //     Specifies a method for filling missing values.
    [Serializable]
    [Guid("269237B7-8D6B-4070-8A76-90D876BDD1A0")]
    public enum FillMethod
    {
        // Summary:
        //     No fill.
        None = 0,
        //
        // Summary:
        //     Forward If Missed.
        Backward = 1,
        //
        // Summary:
        //     Backward If Missed.
        Forward = 2,
        //
        // Summary:
        //     Linear Interpolated.
        Interpolate = 3,
        //
        // Summary:
        //     Average of Missed.
        Average = 4,
        //
        // Summary:
        //     Custom.
        Custom = -1,
    }

    // Summary:
    //     Specifies the method to find.
    [Serializable]
    [Guid("2BD881A8-D450-4d79-87E3-BE81249F2D8B")]
    public enum FindByMethod
    {
        // Summary:
        //     ID.
        Id = 0,
        //
        // Summary:
        //     Code.
        Code = 1,
        //
        // Summary:
        //     Name.
        Name = 2,
        //
        // Summary:
        //     Type.
        Type = 3,
        //
        // Summary:
        //     URI.
        Uri = 4,
        //
        // Summary:
        //     Value.
        Value = 5,
        //
        // Summary:
        //     Display name (alias name).
        DisplayName = 6,
        //
        // Summary:
        //     Reference.
        Reference = 7,
        //
        // Summary:
        //     Key.
        Key = 8,
        //
        // Summary:
        //     The id of the user an entry refers to (not the entry's own id). Client-side finds.
        UserId = 9,
        //
        // Summary:
        //     UUID text of a version. Client-side finds.
        Uuid = 10,
        //
        // Summary:
        //     The event (action) of an audit record. Client-side finds.
        Event = 11,
        //
        // Summary:
        //     The user named on an audit record. Client-side finds.
        User = 12,
        //
        // Summary:
        //     ID, leaving out the entry whose id is excluded. Client-side finds.
        IdExclude = 13,
    }

    // Summary:
    //     Specifies the time series frequency.
    [Serializable]
    [Guid("3C01A660-C5D7-4554-895E-7059702EEAFA")]
    public enum FrequencyMethod
    {
        // Summary:
        //     Default. Native frequency.
        Default = 0,
        //
        // Summary:
        //     Secondly.
        Secondly = 1,
        //
        // Summary:
        //     Minutely.
        Minutely = 2,
        //
        // Summary:
        //     Hourly.
        Hourly = 3,
        //
        // Summary:
        //     Daily.
        Daily = 4,
        //
        // Summary:
        //     Weekly.
        Weekly = 5,
        //
        // Summary:
        //     Business.
        Business = 6,
        //
        // Summary:
        //     Monthly.
        Monthly = 7,
        //
        // Summary:
        //     Quarterly.
        Quarterly = 8,
        //
        // Summary:
        //     Annually.
        Annually = 9,
        //
        // Summary:
        //     5 Minutely.
        Minutely5 = 20,
        //
        // Summary:
        //     10 Minutely.
        Minutely10 = 21,
        //
        // Summary:
        //     15 Minutely.
        Minutely15 = 22,
        //
        // Summary:
        //     30 Minutely.
        Minutely30 = 23,
    }

    // Summary:
    //     Specifies GDM XML column transformation flags.
    [Flags]
    [ComVisible(false)]
    public enum GdmElementFlags
    {
        // Summary:
        //     None.
        None = 0,
        //
        // Summary:
        //     Column.
        Column = 1,
        //
        // Summary:
        //     Transform.
        Transform = 2,
        //
        // Summary:
        //     Binary.
        Binary = 4,
        //
        // Summary:
        //     Base64.
        Base64 = 8,
        //
        // Summary:
        //     XML Document.
        Xml = 16,
        //
        // Summary:
        //     Text.
        Text = 32,
        //
        // Summary:
        //     JSON Document.
        Json = 64,
        //
        // Summary:
        //     Sortable.
        Sortable = 128,
        //
        // Summary:
        //     Groupable.
        Groupable = 256,
        //
        // Summary:
        //     Sorted.
        Sorted = 512,
        //
        // Summary:
        //     Grouped.
        Grouped = 1024,
        //
        // Summary:
        //     Descending.
        Descending = 2048,
        //
        // Summary:
        //     Column and Sortable.
        ColumnSortable = Column | Sortable,
        //
        // Summary:
        //     Column and Groupable.
        ColumnGroupable = Column | Groupable,
        //
        // Summary:
        //     Column, Sortable and Groupable.
        ColumnSortableAndGroupable = Column | Sortable | Groupable,
        //
        // Summary:
        //     Sortable and Groupable.
        SortableAndGroupable = Sortable | Groupable,
        //
        // Summary:
        //     Sorted and Grouped.
        SortedAndGrouped = Sorted | Grouped,
        //
        // Summary:
        //     Sorted and Descending.
        SortedDescending = Sorted | Descending,
        //
        // Summary:
        //     Sorted, Descending and Grouped.
        SortedDescendingAndGrouped = Sorted | Descending | Grouped,
        //
        // Summary:
        //     Markers the entity classes of the suite put on their properties. This assembly
        //     reads only the flags above, so the markers below may share bits.
        Default = 1 << 12,
        Copy = 1 << 13,
        ReadOnly = 1 << 14,
        ReadWrite = 1 << 15,
        Value = 1 << 16,
        Input = 1 << 17,
        Settable = 1 << 18,
        Output = 1 << 19,
        Export = 1 << 20,
        IsReadOnly = 1 << 21,
        LoadSave = 1 << 22,
        Persistable = 1 << 23,
        GetSet = 1 << 24,
        CopyFrom = 1 << 25,
        Save = 1 << 26,
        XmlElement = 1 << 27,
        Saveable = 1 << 28,
        All = 1 << 29,
        Write = 1 << 30,
        ExportToXml = 1 << 12,
        Read = 1 << 13,
        IsValue = 1 << 14,
        Immutable = 1 << 15,
        Identifier = 1 << 16,
        IsAttribute = 1 << 17,
        IsDbNullable = 1 << 18,
        AllOperations = 1 << 19,
        MetaTypeEntity = 1 << 20,
        SortOrFind = 1 << 21,
        Gettable = 1 << 22,
        State = 1 << 23,
        Update = 1 << 24,
        OptionalValue = 1 << 25,
        Serialize = 1 << 26,
        Imported = 1 << 27,
        Child = 1 << 28,
        NotCopyable = 1 << 29,
        SaveLoad = 1 << 30,
        SerializeAlways = 1 << 12,
        Blueprint = 1 << 13,
        DefaultReadWrited = 1 << 14,
        Public = 1 << 15,
        SuppressDataCopying = 1 << 16,
        XmlAttribute = 1 << 17,
        CopyTo = 1 << 18,
        DataElement = 1 << 19,
        Import = 1 << 20,
        CanReadWrite = 1 << 21,
        IdentifierElement = 1 << 22,
        IO = 1 << 23,
        NonNullable = 1 << 24,
        NonSerialized = 1 << 25,
        PersistentReadWrite = 1 << 26,
        Exportable = 1 << 27,
        Fetch = 1 << 28,
        Insert = 1 << 29,
        Serialized = 1 << 30,
        ExportImport = 1 << 12,
        Get = 1 << 13,
        RW = 1 << 14,
        Transfer = 1 << 15,
        Cloneable = 1 << 16,
        Collapse = 1 << 17,
        DataReplication = 1 << 18,
        InsertUpdate = 1 << 19,
        Known = 1 << 20,
        Matching = 1 << 21,
        Metadata = 1 << 22,
        Searchable = 1 << 23,
        Help = 1 << 24,
        Required = 1 << 25,
        Set = 1 << 26,
        Signature = 1 << 27,
        Access = 1 << 28,
        CloneDeep = 1 << 29,
        CopyRemove = 1 << 30,
        Copyable = 1 << 12,
        ExposeConstructor = 1 << 13,
        Find = 1 << 14,
        Optional = 1 << 15,
        RequiresUpdate = 1 << 16,
        RetrieveOnly = 1 << 17,
        Descriptor = 1 << 18,
        Host = 1 << 19,
        ReadWriteNoCopy = 1 << 20,
        RequiresCreate = 1 << 21,
        Collection = 1 << 22,
        DefaultKey = 1 << 23,
        DefaultNotNull = 1 << 24,
        IsValueType = 1 << 25,
        Aggregated = 1 << 26,
        Element = 1 << 27,
        Raw = 1 << 28,
        SelectReadOnly = 1 << 29,
        AddUpdate = 1 << 30,
        AllAttributes = 1 << 12,
        Array = 1 << 13,
        CanRead = 1 << 14,
        CanWrite = 1 << 15,
        Compress = 1 << 16,
        CreateUpdate = 1 << 17,
        Entity = 1 << 18,
        IsCount = 1 << 19,
        NoUpdate = 1 << 20,
        Remote = 1 << 21,
        TradePermitted = 1 << 22,
        Browsable = 1 << 23,
        Collectible = 1 << 24,
        ComplexElement = 1 << 25,
        CopyByValue = 1 << 26,
        DefaultValue = 1 << 27,
        EntitiesCollection = 1 << 28,
        ExportXml = 1 << 29,
        IsNullable = 1 << 30,
        Mutable = 1 << 12,
        NullInt = 1 << 13,
        NullReal = 1 << 14,
        Permission = 1 << 15,
        Reference = 1 << 16,
        VersionIndependent = 1 << 17,
        Writeable = 1 << 18,
        BasicReadonly = 1 << 19,
        Container = 1 << 20,
        Deep = 1 << 21,
        Empty = 1 << 22,
        Exclusive = 1 << 23,
        Flattenable = 1 << 24,
        Ignore = 1 << 25,
        IncludeInClone = 1 << 26,
        IncludeInEquals = 1 << 27,
        IncludeInPrimaryKey = 1 << 28,
        Link = 1 << 29,
        Resolvable = 1 << 30,
        XmlContent = 1 << 12,
        Calculated = 1 << 13,
        Children = 1 << 14,
        Collectable = 1 << 15,
        EntitiesContent = 1 << 16,
        Expand = 1 << 17,
        GenericSerializer = 1 << 18,
        IgnoreNone = 1 << 19,
        IgnoreUpdate = 1 << 20,
        IgnoreXml = 1 << 21,
        IsIdentifier = 1 << 22,
        List = 1 << 23,
        MetaType = 1 << 24,
        Nested = 1 << 25,
        NonCollection = 1 << 26,
        NonPersistable = 1 << 27,
        Notifies = 1 << 28,
        Property = 1 << 29,
        Readable = 1 << 30,
        RuntimeReadOnly = 1 << 12,
        Select = 1 << 13,
        System = 1 << 14,
        VersionDependent = 1 << 15,
        After = 1 << 16,
        Ancillary = 1 << 17,
        ApplicationNode = 1 << 18,
        Cache = 1 << 19,
        CanReadOnly = 1 << 20,
        Compare = 1 << 21,
        Component = 1 << 22,
        Data = 1 << 23,
        DefaultNoWrite = 1 << 24,
        DynamicArray = 1 << 25,
        ExtendFirst = 1 << 26,
        HideColumn = 1 << 27,
        HideInColumns = 1 << 28,
        IN = 1 << 29,
        Identity = 1 << 30,
        IncludeDefault = 1 << 12,
        IncludeDetaileadXml = 1 << 13,
        IsEmptyChecked = 1 << 14,
        IsEmptyIgnored = 1 << 15,
        IsNameForced = 1 << 16,
        IsNotCustomCriteria = 1 << 17,
        KeyValuePair = 1 << 18,
        LazyData = 1 << 19,
        Lookup = 1 << 20,
        MetaTypeCollection = 1 << 21,
        Method = 1 << 22,
        Model = 1 << 23,
        Most = 1 << 24,
        NotInXml = 1 << 25,
        OUT = 1 << 26,
        ReadOnlyProperty = 1 << 27,
        Relationship = 1 << 28,
        Rights = 1 << 29,
        Security = 1 << 30,
        SelectRead = 1 << 12,
        Serialization = 1 << 13,
        Setting = 1 << 14,
        ValuesOnlyPropertyItems = 1 << 15,
        VariablesOnly = 1 << 16,
    }

    // Summary:
    //     The holiday options.
    [Serializable]
    [Flags]
    [Guid("65F7EEAF-7837-4F35-99DF-16FFDA05563C")]
    public enum HolidayOption
    {
        // Summary:
        //     None.
        None = 0,
        //
        // Summary:
        //     A fake holiday.
        Fake = 1,
    }

    // Summary:
    //     Specifies the holiday rule kind.
    [Serializable]
    [Guid("4ED3F707-40C2-41b2-8CC1-EBADC70F70ED")]
    public enum HolidayRuleKind
    {
        // Summary:
        //     Unknown.
        Unknown = 0,
        //
        // Summary:
        //     An ordinal (nth instance of a named weekday within a specified calendar month) rule.Example: 1 In February Mon.
        Ordinal = 1,
        //
        // Summary:
        //     An actual (the nth day of the specified calendar month) rule.Example: 1 3 4 In February Thu Fri Sat.
        Actual = 2,
        //
        // Summary:
        //     A last (last named weekday within a specified calendar month) rule.Example: last In February Mon.
        Last = 3,
        //
        // Summary:
        //     A complex (logical combinations of ordinal, actual, and last) rule.Example: last In February Mon - Sun + 1.
        Complex = 4,
    }

    // Summary:
    //     Specifies the holiday rule option.
    [Serializable]
    [Flags]
    [Guid("CD3CBB93-BDF6-4DF9-A229-0B17BD69207C")]
    public enum HolidayRuleOption
    {
        // Summary:
        //     None.
        None = 0,
        //
        // Summary:
        //     Ignore Range.
        IgnoreRange = 1,
        //
        // Summary:
        //     Ignore Repeats.
        IgnoreRepeats = 2,
        //
        // Summary:
        //     Display abbreviated(short) names for weekdays and months.
        Abbreviate = 4,
        //
        // Summary:
        //     Ignore Offset.
        IgnoreOffset = 8,
        //
        // Summary:
        //     Return distinct holidays if there are multiple holidays with the same name in a year.
        Distinct = 16,
        //
        // Summary:
        //     Ignore Options.
        IgnoreOptions = 32,
    }
}
