/*
 * Defines the kinds of explorer tree nodes as numbered members, and a value type that reads,
 * writes, queries and compares a node's key text. The string constructor parses a key once into
 * its type text, id, flags, code and raw parameter text. GetKey writes these back in one fixed
 * form, so parsing and rewriting a text normalizes it (a missing id becomes 0 and the separators
 * are added). The type text is turned into a KeyRefType only when RefType is read, so keys whose
 * type is a caller's own text still survive unchanged. Equality and hashing work on the rewritten
 * text without regard to case, and the part-wise Compare works on the parsed parts.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace ObteTo.Gdm
{
    /// <summary>
    /// The kind of item an explorer tree node stands for (the first part of its <see cref="KeyInfo"/>).
    /// </summary>
    public enum KeyRefType
    {
        /// <summary>
        /// KeyInfo.RefType gives None for a type part that is not a whole number, so None stands
        /// for keys whose type is a caller's own text as well as for a written 0.
        /// </summary>
        None = 0,
        // The security manager's tree (039): each kind its own number, as KeyInfo keeps it.
        AccessControl = 1,
        /// <summary>
        /// Keys hold a kind as its number, because KeyInfo writes (int)refType. That number is what
        /// node names and any stored key texts carry, so renumbering a member makes existing texts
        /// read as a different kind.
        /// </summary>
        Companies = 2,
        Company = 3,
        CriteriaFolder = 4,
        CurrentUser = 5,
        MasterPolicyGroup = 6,
        MstrPolicyGrpFolder = 7,
        MyProfile = 8,
        PolicyGroup = 9,
        PolicyGroupCategory = 10,
        PolicyGroups = 11,
        SecMan = 12,
        SecManCompanies = 13,
        SecManCompany = 14,
        SecManSetting = 15,
        SecManSettings = 16,
        SecurityCriteria = 17,
        Server = 18,
        ServerSetting = 19,
        ServerSettingCategory = 20,
        Session = 21,
        Setting = 22,
        SupportLog = 23,
        User = 24,
        UserAccountCategory = 25,
        UserProdGrpFolder = 26,
        UserProductGroup = 27,
        Users = 28,
        Workgroup = 29,
        Workgroups = 30,
        /// <summary>
        /// This is a second name for Workgroup's number 29, not a kind of its own. Keys written
        /// with either name read back as the same value, and a switch cannot list both as separate
        /// cases.
        /// </summary>
        WorkGroup = Workgroup,
        // The types manager's tree (031).
        Resource = 31,
        Type = 32,
        Template = 33,
        Templates = 34,
        TemplateView = 35,
        TemplateViews = 36,
        Source = 37,
        DataSubscription = 38,
        DataOutputFile = 39,
        DataOutputFileRoot = 40,
        // The models tree of structures and their dated versions, the filter tree (021).
        Model = 41,
        ModelStructure = 42,
        Structure = 43,
        StructureDate = 44,
        StructureDateVersion = 45,
        StructureVersion = 46,
        View = 47,
        Collection = 48,
        // The models tree of IdeModels (021).
        Models = 49,
        ModelFolder = 50,
        ModelGroup = 51,
        ModelOptions = 52,
        ModelMatrices = 53,
        ModelReferences = 54,
        ModelPropertyOrCode = 55,
        Profile = 56,
        Profiles = 57,
        Version = 58,
        OnDate = 59,
        OnDateGroup = 60,
        Year = 61,
        Curve = 62,
        Curves = 63,
        CurveDate = 64,
        CurveDates = 65,
        CurveOnDate = 66,
        CurveOnDates = 67,
        CurveMonthSet = 68,
        CurveVersion = 69,
        CurveTenor = 70,
        CurveTenors = 71,
        CurveTenorSet = 72,
        CurveTenorVersion = 73,
        Tenor = 74,
        TenorVersion = 75,
        StaticTenors = 76,
        Matrix = 77,
        MatrixDate = 78,
        MatrixDates = 79,
        MatrixYear = 80,
        MatrixStd = 81,
        MatrixTenor = 82,
        MatrixTenors = 83,
        MatrixTenorCategory = 84,
        MatrixTenorVersion = 85,
        MatrixVersion = 86,
        Option = 87,
        OptionDate = 88,
        OptionDates = 89,
        OptionDateMonth = 90,
        OptionOnDate = 91,
        OptionOnDates = 92,
        OptionStd = 93,
        OptionStrikes = 94,
        OptionTenor = 95,
        OptionTenors = 96,
        OptionTenorVersion = 97,
        OptionVersion = 98,
        StructureStd = 99,
        Formula = 100,
        Formulas = 101,
        FormulaView = 102,
        Surface = 103,
        // frmSearch's folder tree (021).
        Group = 104,
        LocalGroup = 105,
        LocalGroups = 106,
        SharedGroup = 107,
        SharedGroups = 108,
        ChildSharedGroup = 109,
        GlobalGroup = 110,
        GlobalGroups = 111,
        DynamicGroups = 112,
        Category = 113,
        Categories = 114,
        DataPackage = 115,
        DataPackages = 116,
        DataPackageNode = 117,
        DataPackageCommodityNode = 118,
        DatasetPackage = 119,
        LocalPackage = 120,
        PackageRef = 121,
        DataSupplier = 122,
        DataSuppliers = 123,
        DataSupplierNode = 124,
        Supplier = 125,
        SupplierContent = 126,
        SupplierProfile = 127,
        DataCommoditySchema = 128,
        DataFrequencyNode = 129,
        Commodity = 130,
        MarketBasis = 131,
        TemplateProperty = 132,
        TemplateProperties = 133,
        TFolder = 134,
        TRoot = 135,
        TView = 136,
        Views = 137,
        SetView = 138,
        SetNode = 139,
        SearchResults = 140,
        SearchRef = 141,
        EventRef = 142,
        PropertyRef = 143,
        AttributeRef = 144,
        Report = 145,
        Repository = 146,
        NodeItem = 147,
        P_Formulas = 148,
        P_Templates = 149,
        // The quality manager's and data content trees (026, 018).
        QualityChecks = 150,
        DataSuspects = 151,
        DataModel = 152,
        DataContentSet = 153,
        // The main IDE's explorer, workspace and folder trees (050).
        Aggregation = 154,
        Alias = 155,
        AliasGroup = 156,
        AliasGroupsRoot = 157,
        AliasLink = 158,
        AliasLinkGroup = 159,
        AliasLinksRoot = 160,
        AliasShortcut = 161,
        All = 162,
        AnalyticalModelElementKey = 163,
        AnalyticalModelKey = 164,
        AnalyticalModelKeyElementsFolder = 165,
        AnalyticalModelTemplateView = 166,
        AnalyticalModelTemplateView_View = 167,
        AnalyticalModelVersionDetailKey = 168,
        AnalyticalModelVersionKey = 169,
        AnalyticalModelVersionTemplateView = 170,
        AnalyticalModelVersionTemplateView_View = 171,
        AnalyticalModelVersionsCategoriesNode = 172,
        AnalyticalModelVersionsFolder = 173,
        AnalyticalModelVersionsFormulaViewsNode = 174,
        AnalyticalModelVersionsFormulasFolder_View = 175,
        AnalyticalModelVersionsGlobalGroupsNode = 176,
        AnalyticalModelVersionsGroupsFolder = 177,
        AnalyticalModelVersionsGroupsNode = 178,
        AnalyticalModelVersionsModelAttrsNode = 179,
        AnalyticalModelVersionsNewTemplateNode = 180,
        AnalyticalModelVersionsNewTemplateViewNode = 181,
        AnalyticalModelVersionsNode = 182,
        AnalyticalModelVersionsNode_Forecast = 183,
        AnalyticalModelVersionsNode_View = 184,
        AnalyticalModelVersionsNode_View_ModelAttrs = 185,
        AnalyticalModelVersionsNode_View_Series = 186,
        AnalyticalModelVersionsPackagesNode = 187,
        AnalyticalModelVersionsSharedGroupsFolder = 188,
        AnalyticalModelVersionsSharedGroupsNode = 189,
        AnalyticalModelVersionsSuppliersNode = 190,
        AnalyticalModelVersionsTemplateViewsNode = 191,
        AnalyticalModelVersionsTemplatesFolder = 192,
        AnalyticalModelVersionsTemplatesFolder_View = 193,
        AnalyticalModelVersionsTemplatesNode = 194,
        AnalyticalModelsFolder = 195,
        AnalyticalModelsNode = 196,
        ArchitectureDiagram = 197,
        ArchitectureStyle = 198,
        ArchitectureVersion = 199,
        AttributeList = 200,
        Attributes = 201,
        Auditing = 202,
        AutoCatRoot = 203,
        AutoCategory = 204,
        AutoCategoryFolder = 205,
        AutoGroup = 206,
        AutoNode = 207,
        AutoPackage = 208,
        AutoPackageFolder = 209,
        AutoSupplier = 210,
        AutoSupplierFolder = 211,
        AutoTemplate = 212,
        AutoTemplateFolder = 213,
        AutoView = 214,
        AutoViewFolder = 215,
        BasketFolder = 216,
        BenchMark = 217,
        Browser = 218,
        BusinessEvent = 219,
        ByCategory = 220,
        ByDate = 221,
        ByPackage = 222,
        ByProvider = 223,
        ByTemplate = 224,
        ByView = 225,
        CMPart = 226,
        CalcAttribute = 227,
        CalcOnDate = 228,
        CalcProperty = 229,
        CalcValue = 230,
        CalcVersion = 231,
        Calendar = 232,
        CategoriesRoot = 233,
        CategoryFolder = 234,
        CategoryKey = 235,
        CategoryKind = 236,
        CategoryList = 237,
        CategorySystem = 238,
        ChangeLog = 239,
        Chart = 240,
        ChartGroup = 241,
        ChartGroupsRoot = 242,
        ChartLink = 243,
        ChartLinkGroup = 244,
        ChartLinksRoot = 245,
        ChartShortcut = 246,
        ChildModel = 247,
        CloneBook = 248,
        Column = 249,
        CommodityChild = 250,
        CommodityList = 251,
        CommodityProduct = 252,
        CompareDates = 253,
        CompareMatrixDates = 254,
        CompareOptionDates = 255,
        CompareStructureDates = 256,
        Consolidates = 257,
        CopyInstrFavModel = 258,
        CopyInstrFavs = 259,
        CopyInstrFavsColFolder = 260,
        CopyInstrFavsFolder = 261,
        CopyInstruction = 262,
        Cube = 263,
        CurveBook = 264,
        CurveDataHistory = 265,
        CurveDateBook = 266,
        CurveIntra = 267,
        CurveModel = 268,
        CurveModels = 269,
        CurveMonthDate = 270,
        CurveOffset = 271,
        CurveOffsetVer = 272,
        CurvePoint = 273,
        CurvePoints = 274,
        CurveProfile = 275,
        CurveRep = 276,
        CurveScenario = 277,
        CurveSupplier = 278,
        CurveTenorBook = 279,
        CurveTenorVersions = 280,
        CurveValues = 281,
        CurveVer = 282,
        CurveVersionBook = 283,
        CurveVersionHistory = 284,
        CurveVersions = 285,
        CurveYRef = 286,
        CurveYRefVals = 287,
        CurvesFav = 288,
        CustomModel = 289,
        DailyBreakGroup = 290,
        DailyBreaks = 291,
        Dashboard = 292,
        DashboardFolder = 293,
        DashboardItem = 294,
        DashboardUri = 295,
        DataBrowser = 296,
        DataChart = 297,
        DataContent = 298,
        DataDataPackage = 299,
        DataDataPackageInput = 300,
        DataFolder = 301,
        DataPackageContent = 302,
        DataPackageKey = 303,
        DataPackageRoot = 304,
        DataPackageSystem = 305,
        DataPackagesFolder = 306,
        DataSeries = 307,
        DataSet = 308,
        DataSetPackage = 309,
        DataSetProps = 310,
        DataSetPropsDets = 311,
        DataSource = 312,
        DataSources = 313,
        DataSubPackage = 314,
        DataSupplierBook = 315,
        DataSupplierBookSource = 316,
        DataSupplierCode = 317,
        DataSupplierInfo = 318,
        DataSupplierKey = 319,
        DataSupplierKind = 320,
        DataSupplierRoot = 321,
        DataType = 322,
        Dataset = 323,
        DatasetPackages = 324,
        Derived = 325,
        DerivedAttribute = 326,
        DerivedOnDate = 327,
        DerivedProperty = 328,
        DerivedValue = 329,
        DerivedVersion = 330,
        Diagrams = 331,
        DirectoryItemUri = 332,
        DirectoryNode = 333,
        DirectoryUri = 334,
        Equations = 335,
        Event = 336,
        EventGroups = 337,
        EventValues = 338,
        EventVersions = 339,
        Events = 340,
        ExportBook = 341,
        FK_ACCESSGROUP = 342,
        FK_ACCESSRIGHT = 343,
        FK_DASHBOARD = 344,
        FK_FOLDER = 345,
        FK_GROUP = 346,
        FK_JOB = 347,
        FK_MODEL = 348,
        FK_PROCESS = 349,
        FK_PROCESSLIST = 350,
        FK_PROJECT = 351,
        FK_PROJECTS = 352,
        FK_PUBLICFOLDER = 353,
        FK_PUBLICQUERY = 354,
        FK_PUBLICSHORTCUT = 355,
        FK_QUERY = 356,
        FK_SHAREDDASHBOARD = 357,
        FK_SHAREDFOLDER = 358,
        FK_SHAREDPROJECT = 359,
        FK_SHAREDPROJECTS = 360,
        FK_SHAREDQUERY = 361,
        FK_SHAREDSHORTCUT = 362,
        FK_SHORTCUT = 363,
        FK_USER = 364,
        FK_USERFOLDER = 365,
        FK_USERJOB = 366,
        FK_USERPROJECT = 367,
        FK_USERPROJECTS = 368,
        FK_USERQUERY = 369,
        FK_USERSHORTCUT = 370,
        FK_VERSION = 371,
        FK_WORKSPACE = 372,
        Family = 373,
        FavoriteModelProfilesFolder = 374,
        FavoriteModelVersionTemplateFolder = 375,
        FavoriteModelVersionTemplateFolder_View = 376,
        FavoriteModelVersionTemplatesFolder = 377,
        FavoriteModelVersionTemplatesFolder_View = 378,
        FavoriteModelVersionsFolder = 379,
        FavoriteModelsFolder = 380,
        FavoritesFolder = 381,
        FavoritesItem = 382,
        FavouriteModels = 383,
        Filter = 384,
        Filters = 385,
        Folder = 386,
        FolderBook3 = 387,
        ForeignAttribute = 388,
        ForeignOnDate = 389,
        ForeignProperty = 390,
        ForeignValue = 391,
        ForeignVersion = 392,
        FormulaBook = 393,
        FormulaFolder = 394,
        FormulaGroup = 395,
        FormulaInfo = 396,
        FormulaNode = 397,
        FormulaPage = 398,
        FormulaPageBook = 399,
        FormulaPageProp = 400,
        FormulaPropBook = 401,
        FormulaType = 402,
        Formulae = 403,
        FormulasRoot = 404,
        Function = 405,
        FunctionSig = 406,
        GlobalDataGroup = 407,
        GlobalFormaulaGroup = 408,
        GlobalGroupChild = 409,
        GlobalGroupFolder = 410,
        GlobalGroupsRoot = 411,
        GlobalGrpsRoot = 412,
        GlobalNode = 413,
        Grains = 414,
        GroupCategory = 415,
        GroupFolder = 416,
        GroupInfo = 417,
        GroupItemInfo = 418,
        GroupItemKind = 419,
        GroupKind = 420,
        Groups = 421,
        HistoricalData = 422,
        Horizon = 423,
        Horizons = 424,
        Identities = 425,
        Identity = 426,
        IdentityBook = 427,
        IdsFavoritesFolder = 428,
        ImportFormula = 429,
        InterestRateCurveData = 430,
        InterestRateCurveDataHistory = 431,
        IoSpecFolders = 432,
        IoSpecs = 433,
        Job = 434,
        KeyRefType_Background = 435,
        KeyRefType_Data = 436,
        KeyRefType_Database = 437,
        KeyRefType_Diag = 438,
        KeyRefType_DiagPages = 439,
        KeyRefType_DiagShapes = 440,
        KeyRefType_Entity = 441,
        KeyRefType_Instr = 442,
        KeyRefType_MatrixVerticalCell = 443,
        KeyRefType_Metric = 444,
        KeyRefType_Smp = 445,
        LicenceNode = 446,
        LicenceRoot = 447,
        Links = 448,
        LinksDef = 449,
        LocalDataGroup = 450,
        LocalFormaulaGroup = 451,
        LocalGroupChild = 452,
        LocalGroupFolder = 453,
        LocalGroupsRoot = 454,
        LocalGrpsRoot = 455,
        LocalNode = 456,
        Market = 457,
        MarketPart = 458,
        Matrices = 459,
        MatricesFav = 460,
        MatrixBook = 461,
        MatrixCells = 462,
        MatrixColumns = 463,
        MatrixDataSet = 464,
        MatrixDateBook = 465,
        MatrixEvent = 466,
        MatrixFx = 467,
        MatrixModels = 468,
        MatrixMonthDate = 469,
        MatrixOffset = 470,
        MatrixOffsetVer = 471,
        MatrixOnDates = 472,
        MatrixProfile = 473,
        MatrixRep = 474,
        MatrixRows = 475,
        MatrixScenario = 476,
        MatrixSize = 477,
        MatrixSizeCol = 478,
        MatrixSizeRow = 479,
        MatrixSizeVals = 480,
        MatrixTenorGroups = 481,
        MatrixTenorTenor = 482,
        MatrixTenorVersions = 483,
        MatrixTenorVersionsFolder = 484,
        MatrixTenorsFolder = 485,
        MatrixValues = 486,
        MatrixVariable = 487,
        MatrixVariant = 488,
        MatrixVer = 489,
        MatrixVersions = 490,
        MigrationScript = 491,
        MigrationStyle = 492,
        MigrationVersion = 493,
        ModelAlias = 494,
        ModelBook = 495,
        ModelCategory = 496,
        ModelCrosses = 497,
        ModelCurve = 498,
        ModelCurveDate = 499,
        ModelCurves = 500,
        ModelDailyBreakGroupHierarchy = 501,
        ModelDailyBreakGroups = 502,
        ModelDailyBreakStartDateHierarchy = 503,
        ModelDailyBreakTradeDateHierarchy = 504,
        ModelData = 505,
        ModelEvents = 506,
        ModelFav = 507,
        ModelFile = 508,
        ModelFilesRoot = 509,
        ModelFilters = 510,
        ModelHierarchy = 511,
        ModelHierarchySearchResults = 512,
        ModelInfo = 513,
        ModelKey = 514,
        ModelKeyElementsFolder = 515,
        ModelLibrary = 516,
        ModelMatrix = 517,
        ModelMatrixDate = 518,
        ModelMatrixTenor = 519,
        ModelOption = 520,
        ModelProfileElementKey = 521,
        ModelProfileKey = 522,
        ModelProfiles = 523,
        ModelProfilesFolder = 524,
        ModelProperties = 525,
        ModelProperty = 526,
        ModelPropertyRow = 527,
        ModelPropertyRows = 528,
        ModelPropertyTable = 529,
        ModelPropertyValues = 530,
        ModelSearchResults = 531,
        ModelSet = 532,
        ModelSupplier = 533,
        ModelTemplateView = 534,
        ModelTemplateView_View = 535,
        ModelTenor = 536,
        ModelTenorVersion = 537,
        ModelVersion = 538,
        ModelVersionSavedFoldersNode = 539,
        ModelVersionTemplateView = 540,
        ModelVersionTemplateView_View = 541,
        ModelVersions = 542,
        ModelVersionsFolder = 543,
        ModelVersionsFormulasNode = 544,
        ModelVersionsGlobalGroupsNode = 545,
        ModelVersionsGroupsFolder = 546,
        ModelVersionsModelAttrsNode = 547,
        ModelVersionsNode = 548,
        ModelVersionsNode_Forecast = 549,
        ModelVersionsNode_View = 550,
        ModelVersionsNode_View_ModelAttrs = 551,
        ModelVersionsNode_View_Series = 552,
        ModelVersionsPackagesNode = 553,
        ModelVersionsSharedGroupsFolder = 554,
        ModelVersionsSharedGroupsNode = 555,
        ModelVersionsTemplateViewsNode = 556,
        ModelVersionsTemplatesFolder = 557,
        ModelVersionsTemplatesFolder_View = 558,
        ModelsFolder = 559,
        ModelsFolderItem = 560,
        ModelsGroup = 561,
        ModelsItem = 562,
        ModelsNode = 563,
        ModelsRoot = 564,
        ModelsView = 565,
        MsgQueueNode = 566,
        MsgQueueRoot = 567,
        MyDataChart = 568,
        MyFile = 569,
        MyFolders = 570,
        MyWorkspace = 571,
        NavigatorFolder = 572,
        NavigatorItem = 573,
        NavigatorNode = 574,
        NewsFolder = 575,
        NewsItem = 576,
        ObjectGroup = 577,
        OptionBook = 578,
        OptionDataHistory = 579,
        OptionDateBook = 580,
        OptionEvent = 581,
        OptionMap = 582,
        OptionMapDate = 583,
        OptionMapTenor = 584,
        OptionMapTenorVersion = 585,
        OptionMapVersion = 586,
        OptionModels = 587,
        OptionMonthDate = 588,
        OptionProfile = 589,
        OptionProperties = 590,
        OptionQueue = 591,
        OptionScenario = 592,
        OptionStrikeHistory = 593,
        OptionSupplier = 594,
        OptionTenorGroups = 595,
        OptionTenorHistory = 596,
        OptionTenorTenor = 597,
        OptionTenorVersionHistory = 598,
        OptionTenorVersionsFolder = 599,
        OptionTenorsFolder = 600,
        OptionVariable = 601,
        OptionVariant = 602,
        OptionVersionHistory = 603,
        OptionVersions = 604,
        Package = 605,
        PackageFolder = 606,
        PackageGroup = 607,
        PackageItem = 608,
        PackageNode = 609,
        PackagesRoot = 610,
        Page = 611,
        PageBook = 612,
        PageGroup = 613,
        PageGroupsRoot = 614,
        PageLink = 615,
        PageLinkGroup = 616,
        PageLinksRoot = 617,
        PageShortcut = 618,
        ParameterGroups = 619,
        ParameterValues = 620,
        ParameterVersions = 621,
        Parameters = 622,
        Path = 623,
        PathLibrary = 624,
        PinnedFolder = 625,
        PinnedItem = 626,
        Plugin = 627,
        PluginFolder = 628,
        PluginGroup = 629,
        PluginItem = 630,
        PluginNode = 631,
        PluginView = 632,
        Plugins = 633,
        PluginsGroup = 634,
        PluginsNode = 635,
        Portfolio = 636,
        PriceModel = 637,
        ProfileBook = 638,
        ProfileCurve = 639,
        ProfileCurves = 640,
        ProfileEvents = 641,
        ProfileFam = 642,
        ProfileFamFavModel = 643,
        ProfileFamFavs = 644,
        ProfileFamFavsFolder = 645,
        ProfileMatrices = 646,
        ProfileVer = 647,
        ProfileVerFormulas = 648,
        Properties = 649,
        Property = 650,
        PropertyValue = 651,
        PropertyValueHistory = 652,
        Query = 653,
        RecentFolder = 654,
        RecentItem = 655,
        RecentlyModelProfilesFolder = 656,
        RecentlyModelVersionTemplateFolder = 657,
        RecentlyModelVersionTemplateFolder_View = 658,
        RecentlyModelVersionTemplatesFolder = 659,
        RecentlyModelVersionTemplatesFolder_View = 660,
        RecentlyModelsFolder = 661,
        ReportDef = 662,
        ReportDefinition = 663,
        ReportLink = 664,
        ResultCube = 665,
        Results = 666,
        ResultsFolder = 667,
        ResultsUri = 668,
        RevisionTasksAll = 669,
        RevisionTasksNode = 670,
        Revisions = 671,
        RootFolder = 672,
        RootPath = 673,
        SavedFolder = 674,
        SavedModel = 675,
        SavedSearch = 676,
        SavedStoreFolders = 677,
        SavedStores = 678,
        SavedStuff = 679,
        SavedUri = 680,
        SbItem = 681,
        SbItemDef = 682,
        Scenario = 683,
        ScenarioOver = 684,
        ScenarioVersion = 685,
        Schedule = 686,
        Script = 687,
        ScriptsRoot = 688,
        Search = 689,
        SearchInfo = 690,
        SearchNode = 691,
        SearchRes = 692,
        SearchResult = 693,
        Searches = 694,
        SecurityModel = 695,
        SelectionCriteria = 696,
        Series = 697,
        SeriesOnDates = 698,
        SeriesTenor = 699,
        SeriesValues = 700,
        SeriesVersions = 701,
        ServerModels = 702,
        ServerUri = 703,
        SharedDataGroup = 704,
        SharedFormulaGroup = 705,
        SharedGroupChild = 706,
        SharedGroupFolder = 707,
        SharedGrpsRoot = 708,
        SharedNode = 709,
        SimpleStores = 710,
        SingleValuedAttribute = 711,
        SourceContent = 712,
        SpotBook = 713,
        StdProperty = 714,
        StdValue = 715,
        StdVersion = 716,
        StoredProcedures = 717,
        StructureBook = 718,
        StructureData = 719,
        StructureDateBook = 720,
        StructureDates = 721,
        StructureEvent = 722,
        StructureFx = 723,
        StructureJoint = 724,
        StructureModels = 725,
        StructureMonthDate = 726,
        StructureOnDates = 727,
        StructureProfile = 728,
        StructureScenario = 729,
        StructureSupplier = 730,
        StructureTenorVersions = 731,
        StructureTenors = 732,
        StructureValues = 733,
        StructureVersions = 734,
        SupplierFolder = 735,
        SupplierGroup = 736,
        SupplierItem = 737,
        SupplierNode = 738,
        SuppliersFolder = 739,
        SuppliersRoot = 740,
        SystemPath = 741,
        Tag = 742,
        Task = 743,
        TemplateChild = 744,
        TemplateDataSuppliers = 745,
        TemplateFolder = 746,
        TemplateInfo = 747,
        TemplateKind = 748,
        TemplateRoot = 749,
        TemplateSystem = 750,
        TemplateViewInfo = 751,
        TemplateViewKind = 752,
        TemplateViewRoot = 753,
        TemplateViewSystem = 754,
        TemplateViewType = 755,
        TemplatesGroup = 756,
        TemplatesRoot = 757,
        TenorGroups = 758,
        TenorHistory = 759,
        TenorVersionHistory = 760,
        TenorVersionsFolder = 761,
        Tenors = 762,
        TenorsFolder = 763,
        TimeVariants = 764,
        Transform = 765,
        TransformGroup = 766,
        Units = 767,
        UnusefulAttribute = 768,
        UnusefulAttributes = 769,
        UnusefulGroup = 770,
        UnusefulGroupList = 771,
        UnusefulGroupMembers = 772,
        UriMap = 773,
        UserGroup = 774,
        Variable = 775,
        Variables = 776,
        Variant = 777,
        Vector = 778,
        VectorBook = 779,
        VersionKey = 780,
        Versions = 781,
        ViewFolder = 782,
        ViewGroup = 783,
        ViewItem = 784,
        VolatilitySurfaceDataHistory = 785,
        VolatilitySurfaceModel = 786,
        VolatilitySurfaceStrikeHistory = 787,
        VolatilitySurfaceStrikeTenorGroupBreakpointHistory = 788,
        VolatilitySurfaceStrikeTenorGroupHistory = 789,
        VolatilitySurfaceStrikeTenorGroupVersionHistory = 790,
        VolatilitySurfaceStrikeVersionHistory = 791,
        VolatilitySurfaceTenorHistory = 792,
        VolatilitySurfaceTenorVersionHistory = 793,
        WorkViewTypeFilter = 794,
        Workspace = 795,
        WorkspaceFolder = 796,
        WorkspaceItem = 797,
        WorkspaceModels = 798,
        WorkspaceRoot = 799,
        XSource = 800,
        XslFile = 801,
        XslFileGroup = 802,
        XslFileGroupsRoot = 803,
        XslFileShortcut = 804,
        kKeyRefType_ModelCurveTenor = 805,
        kKeyRefType_ModelMatrixColumn = 806,
        kKeyRefType_ModelMatrixRow = 807,
        kKeyRefType_ModelOptionDate = 808,
        kKeyRefType_ModelOptionExpiry = 809,
        kKeyRefType_ModelOptionStrike = 810,
        kKeyRefType_ModelOptionTenor = 811,
        kKeyRefType_ModelProfile = 812,
        kKeyRefType_ModelStructureDate = 813,
        kKeyRefType_ModelStructureTenor = 814,
        kKeyRefType_ModelTenorDate = 815,
        kKeyRefType_ProfileGroup = 816,
        kKeyRefType_StructureGroup = 817,
        // The Gcb explorer and plug-in trees (009).
        ActiveCurveFolders = 818,
        BaseCurves = 819,
        BaseProducts = 820,
        COMMODITY = 821,
        CURVE_GROUP = 822,
        CURVE_GROUP_ROOT = 823,
        CURVE_ROOT = 824,
        Collection3rdFolder = 825,
        CollectionFolder = 826,
        CollectionFolder3rd = 827,
        Config = 828,
        Containers = 829,
        CurveCategory = 830,
        CurveDefinition = 831,
        CurveDefinitions = 832,
        CurveFolder = 833,
        CurveFolderLocal = 834,
        CurveFolderLocals = 835,
        CurveFolderShare = 836,
        CurveFolderShares = 837,
        CurveFolders = 838,
        CurveGroup = 839,
        CurveGroups = 840,
        CurveHierarchy = 841,
        CurveMrkt = 842,
        CurveRevision = 843,
        DATA = 844,
        DashboardGroups = 845,
        DashboardProducts = 846,
        Dashboards = 847,
        DefByAttrFolder = 848,
        DefByParamsFolder = 849,
        DefHierarchyFolder = 850,
        DefinitionFolder = 851,
        FiredRule = 852,
        FolderCode = 853,
        FolderId = 854,
        GcbServer = 855,
        HistoryCurves = 856,
        HistoryProducts = 857,
        LocalCurveFolder = 858,
        PERMANENT_FOLDER = 859,
        Product = 860,
        ProductCommodity = 861,
        ProductCurves = 862,
        ProductExchange = 863,
        ProductFolders = 864,
        ProductGroup = 865,
        ProductGroups = 866,
        ProductSupplier = 867,
        Products = 868,
        Root = 869,
        RuleCategory = 870,
        RuleContainers = 871,
        RulePackages = 872,
        SEARCH_FOLDER = 873,
        SEARCH_FOLDER_ROOT = 874,
        SEARCH_ROOT = 875,
        SOURCE = 876,
        SUPPLIER = 877,
        ScriptCategory = 878,
        Scripts = 879,
        Shape = 880,
        ShapeCategory = 881,
        ShapeDefFolder = 882,
        ShapeSets = 883,
        SharedCrvFolders = 884,
        SharedCurveFolder = 885,
        SharedDefFolder = 886,
        SharedFolderCode = 887,
        SharedFolderId = 888,
        Source3rd = 889,
        TestCase = 890,
        /// <summary>
        /// Members run from 0 to 891 with no gaps. RefType casts any number found in a key, so a
        /// number outside that range gives a KeyRefType value that no member names, rather than
        /// None.
        /// </summary>
        TestSet = 891,
    }

    /// <summary>The parts of a <see cref="KeyInfo"/> a comparison looks at.</summary>
    [Flags]
    public enum KeyRefPart
    {
        /// <summary>
        /// Compare treats None the same as All and compares whole keys; None does not mean "compare
        /// nothing".
        /// </summary>
        None = 0,
        RefType = 0x1,
        Id = 0x2,
        Code = 0x4,
        Parameters = 0x8,
        /// <summary>
        /// All compares the whole rewritten key, which also takes in the flags; no member stands
        /// for the flags alone.
        /// </summary>
        All = RefType | Id | Code | Parameters,
    }

    /// <summary>
    /// The key of an explorer tree node (its Name): the kind of item, its id, its code and any
    /// parameters, written "type:id:code?name=value&amp;...". The type is a <see cref="KeyRefType"/>
    /// number or a text of the caller's own. Keys compare without regard to case. Flags other than
    /// 0 (a node's own marks, e.g. "already loaded") follow the id: "type:id!flags:code".
    /// </summary>
    [Serializable]
    public struct KeyInfo
    {
        /// <summary>
        /// Separates the type, id and code. The constructor splits into at most three parts, so
        /// only the first two colons separate and any later one stays in the code: "5:1:a:b" gives
        /// code "a:b".
        /// </summary>
        private const char Separator = ':';
        /// <summary>
        /// The first '?' in a key text starts the parameters, and everything after it is taken as
        /// parameter text before the colons are looked at. A '?' inside a code therefore moves the
        /// rest of that code into the parameters.
        /// </summary>
        private const char ParameterStart = '?';
        /// <summary>
        /// Marks flags inside the id part only. GetKey writes it only when Flags is non-zero, so a
        /// key without flags reads "5:1:" rather than "5:1!0:".
        /// </summary>
        private const char FlagsStart = '!';

        /// <summary>
        /// All parts are null, so IsEmpty is true and GetKey gives an empty string.
        /// default(KeyInfo) has the same fields and so compares equal to Empty.
        /// </summary>
        public static readonly KeyInfo Empty = new KeyInfo(string.Empty);

        /// <summary>
        /// The type part is kept as text rather than as a KeyRefType, so a caller's own type text
        /// survives GetKey unchanged. It is parsed again each time RefType is read.
        /// </summary>
        private readonly string _RefType;
        private readonly int _Id;
        private readonly string _Code;
        /// <summary>
        /// The raw text after the '?' is never split or unescaped here. GetParameter splits it on
        /// each call, and comparisons treat it as one string, so "a=1&amp;b=2" and "b=2&amp;a=1"
        /// are different keys.
        /// </summary>
        private readonly string _Parameters;
        /// <summary>
        /// The field is not readonly so that the Flags setter can change it. Because KeyInfo is a
        /// struct, setting Flags on a copy (a value read from a property or a list element) leaves
        /// the original untouched.
        /// </summary>
        private int _Flags;

        /// <summary>The kind of item; None when the type is a text of the caller's own.</summary>
        public KeyRefType RefType => int.TryParse(_RefType, NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? (KeyRefType)value : KeyRefType.None;

        /// <summary>The type part as written.</summary>
        public string RefTypeText => _RefType ?? string.Empty;

        /// <summary>
        /// The id is 0 when the key had no id part or the id text was not a whole number, because
        /// TryParse leaves 0 when it fails.
        /// </summary>
        public int Id => _Id;
        /// <summary>
        /// Code and Parameters give an empty string rather than null, so callers and Compare need
        /// no null checks; a missing code and an empty code read alike.
        /// </summary>
        public string Code => _Code ?? string.Empty;
        public string Parameters => _Parameters ?? string.Empty;

        /// <summary>The node's own marks kept in the key (0 when none).</summary>
        public int Flags { get => _Flags; set => _Flags = value; }
        /// <summary>
        /// The key is built afresh from the parts on every read, not taken from the text passed in:
        /// new KeyInfo("5").Key is "5:0:".
        /// </summary>
        public string Key => GetKey();
        /// <summary>
        /// Flags are left out of this test, so a key whose only non-empty part is its flags counts
        /// as empty and GetKey drops those flags. A type text of "0" is not empty, so "0:0:" is not
        /// an empty key even though its RefType is None.
        /// </summary>
        public bool IsEmpty => string.IsNullOrEmpty(_RefType) && _Id == 0 && string.IsNullOrEmpty(_Code) && string.IsNullOrEmpty(_Parameters);

        #region Constructors

        /// <summary>Reads a key; text that is no key gives the parts it has (missing ones empty, id 0).</summary>
        public KeyInfo(string key)
        {
            // Every field is set before the early return, as a struct constructor must assign all
            // fields. A null or empty text therefore gives the same value as Empty.
            _RefType = null;
            _Id = 0;
            _Code = null;
            _Parameters = null;
            _Flags = 0;
            if (string.IsNullOrEmpty(key)) return;

            // The parameters are cut off first. For example, "42:7!3:X1?Parent=41&Origin=Model"
            // leaves the parameters "Parent=41&Origin=Model" and the key text "42:7!3:X1".
            var index = key.IndexOf(ParameterStart);
            if (index > -1)
            {
                _Parameters = key.Substring(index + 1);
                key = key.Substring(0, index);
            }
            // In that example, the split with a limit of three gives "42", "7!3" and "X1". A text
            // with no colon gives a single part, which is taken whole as the type.
            var parts = key.Split(new[] { Separator }, 3);
            _RefType = parts[0];
            if (parts.Length > 1)
            {
                // From "7!3" the flags 3 and the id 7 are read. A text such as "7!x" leaves Flags
                // at 0, because TryParse writes 0 when it fails, and a non-numeric id likewise
                // becomes 0 without any error.
                var id = parts[1];
                var flagsIndex = id.IndexOf(FlagsStart);
                if (flagsIndex > -1)
                {
                    int.TryParse(id.Substring(flagsIndex + 1), NumberStyles.Integer, CultureInfo.InvariantCulture, out _Flags);
                    id = id.Substring(0, flagsIndex);
                }
                // The id is read only after the flags are cut off; otherwise "7!3" would fail to
                // parse and the id would be 0.
                int.TryParse(id, NumberStyles.Integer, CultureInfo.InvariantCulture, out _Id);
            }
            // Without a third part the code stays null, which Code turns into an empty string.
            if (parts.Length > 2) _Code = parts[2];
        }

        /// <summary>
        /// These shorter forms all chain to the full constructor, passing 0 for a missing id and
        /// null for a missing code or parameters.
        /// </summary>
        public KeyInfo(KeyRefType refType) : this(refType, 0, null, null) { }
        public KeyInfo(KeyRefType refType, int id) : this(refType, id, null, null) { }
        public KeyInfo(KeyRefType refType, string code) : this(refType, 0, code, null) { }
        public KeyInfo(KeyRefType refType, int id, string code) : this(refType, id, code, null) { }

        /// <summary>
        /// The kind is written as its number in the invariant culture, so key texts do not depend
        /// on the user's number format.
        /// </summary>
        public KeyInfo(KeyRefType refType, int id, string code, string parameters)
            : this(((int)refType).ToString(CultureInfo.InvariantCulture), id, code, parameters)
        {
        }

        /// <summary>
        /// Values are stored without checks. For GetKey's text to read back into the same parts,
        /// the type text must hold no ':' or '?', and the code must hold no '?'.
        /// </summary>
        public KeyInfo(string refType, int id, string code, string parameters)
        {
            _RefType = refType;
            _Id = id;
            _Code = code;
            _Parameters = parameters;
            _Flags = 0;
        }

        #endregion

        /// <summary>The key text of this key.</summary>
        public string GetKey()
        {
            // An empty key gives "" rather than ":0:", so Empty and the empty text convert into
            // each other.
            if (IsEmpty) return string.Empty;
            // Flags 3 with id 7 give "7!3"; with Flags 0 the result is just "7".
            var id = _Flags == 0 ? _Id.ToString(CultureInfo.InvariantCulture) : string.Concat(_Id.ToString(CultureInfo.InvariantCulture), FlagsStart.ToString(), _Flags.ToString(CultureInfo.InvariantCulture));
            // The code separator is always written, even for an empty code: KeyRefType.Company
            // with id 12 and no code gives "3:12:", and with code "X1" it gives "3:12:X1".
            var key = string.Concat(RefTypeText, Separator.ToString(), id, Separator.ToString(), Code);
            // Parameters are appended as stored, without escaping, so parameters "Parent=41" turn
            // that key into "3:12:X1?Parent=41".
            return string.IsNullOrEmpty(_Parameters) ? key : key + ParameterStart + _Parameters;
        }

        /// <summary>A parameter's value ("name=value" after the "?"); null when it is not there.</summary>
        public string GetParameter(string name)
        {
            // The text is split on each call, and the empty pieces left by a doubled or trailing
            // '&' are skipped.
            foreach (var pair in Parameters.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // A piece with no '=' is a name on its own. Its value is an empty string, which a
                // caller can tell apart from null (not present).
                var index = pair.IndexOf('=');
                var key = index > -1 ? pair.Substring(0, index) : pair;
                // The first piece whose name matches, without regard to case, wins. With the
                // parameters "Parent=41&Year&Name=a%20b", "parent" gives "41", "Year" gives "",
                // "Name" gives "a b" after unescaping, and "Month" gives null.
                if (string.Equals(key, name, StringComparison.OrdinalIgnoreCase))
                    return index > -1 ? Uri.UnescapeDataString(pair.Substring(index + 1)) : string.Empty;
            }
            // This is also reached when the key has no parameters at all, since Parameters is then
            // empty and the loop has nothing to look at.
            return null;
        }

        /// <summary>A parameter's value as a whole number; the default when missing or not a number.</summary>
        public int GetParameterAsInteger(string name, int defaultValue = 0)
        {
            // A missing parameter (null), a name without a value (empty) and a text such as "4.5"
            // all fail TryParse and give the default, while "Parent=41" gives 41.
            return int.TryParse(GetParameter(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? value : defaultValue;
        }

        /// <summary>
        /// Gives the key text, so formatting or concatenating a KeyInfo produces the same text that
        /// a node's Name would hold.
        /// </summary>
        public override string ToString() => GetKey();

        /// <summary>
        /// True when the key is a node of a group of models: a group, a private (local), shared, child
        /// shared or global group.
        /// </summary>
        public bool IsGroup()
        {
            // Works on the parsed RefType, so a key whose type is a caller's own text, or a number
            // of another kind, answers false.
            switch (RefType)
            {
                // Only single group nodes are listed; folder kinds such as LocalGroups,
                // SharedGroups and GlobalGroups answer false.
                case KeyRefType.Group:
                case KeyRefType.ModelGroup:
                case KeyRefType.LocalGroup:
                case KeyRefType.SharedGroup:
                case KeyRefType.ChildSharedGroup:
                case KeyRefType.GlobalGroup:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// True when the node is of the given kind, or stands under a node of that kind (its "Parent"
        /// parameter holds the kind's number, as "Month"/"Year" hold a date node's period).
        /// </summary>
        public bool BelongsTo(KeyRefType refType)
        {
            // The default of -1 matches no member, since every member is 0 or above, so a key
            // without a usable Parent parameter belongs only to its own kind. For example,
            // "47:3:?Parent=41" belongs to View (47) and Model (41) but not to Structure (43).
            return RefType == refType || GetParameterAsInteger("Parent", -1) == (int)refType;
        }

        /// <summary>A command for nodes of the given kind applies to this node: it is one, or stands under one.</summary>
        public bool IsApplicable(KeyRefType refType) => BelongsTo(refType);

        /// <summary>
        /// Where the node's items come from: the "Origin" parameter (a name or number of
        /// <see cref="ObteTo.Gdm.Base.OriginKind"/>) when given, else a model.
        /// </summary>
        public ObteTo.Gdm.Base.OriginKind Origin
        {
            get
            {
                // Enum.TryParse takes a member name without regard to case. It also takes a
                // numeric text, which it accepts even when no OriginKind member has that number.
                var text = GetParameter("Origin");
                // A missing, empty or unreadable Origin parameter gives Model.
                return !string.IsNullOrEmpty(text) && Enum.TryParse(text, true, out ObteTo.Gdm.Base.OriginKind origin)
                    ? origin : ObteTo.Gdm.Base.OriginKind.Model;
            }
        }

        /// <summary>Keys are equal when they are the same without regard to case (as <see cref="Compare(string, string)"/>).</summary>
        public static bool operator ==(KeyInfo key1, KeyInfo key2) => Compare(key1, key2, KeyRefPart.All);
        /// <summary>
        /// Both operators compare whole rewritten keys, so flags count: "5:1!2:" and "5:1:" are not
        /// equal, while "5" and "5:0:" are.
        /// </summary>
        public static bool operator !=(KeyInfo key1, KeyInfo key2) => !Compare(key1, key2, KeyRefPart.All);
        /// <summary>
        /// Only a boxed KeyInfo can be equal; a string holding the same key text is not.
        /// </summary>
        public override bool Equals(object obj) => obj is KeyInfo other && this == other;
        /// <summary>
        /// Hashes the same text, without regard to case, that equality compares. Equal keys
        /// therefore always hash alike, so KeyInfo can serve as a dictionary or set key. Setting
        /// Flags changes both that text and the hash.
        /// </summary>
        public override int GetHashCode() => StringComparer.OrdinalIgnoreCase.GetHashCode(GetKey());

        #region Static helpers

        /// <summary>
        /// Each helper builds a KeyInfo only to write its text. GetKey(KeyRefType.Model) gives
        /// "41:0:", and GetKey(KeyRefType.Model, 7, "X1") gives "41:7:X1".
        /// </summary>
        public static string GetKey(KeyRefType refType) => new KeyInfo(refType).GetKey();
        public static string GetKey(KeyRefType refType, int id) => new KeyInfo(refType, id).GetKey();
        public static string GetKey(KeyRefType refType, string code) => new KeyInfo(refType, code).GetKey();
        public static string GetKey(KeyRefType refType, int id, string code) => new KeyInfo(refType, id, code).GetKey();
        public static string GetKey(KeyRefType refType, int id, string code, string parameters) => new KeyInfo(refType, id, code, parameters).GetKey();
        /// <summary>
        /// The string forms write a caller's own type text as given, without converting it to a
        /// number.
        /// </summary>
        public static string GetKey(string refType, int id) => new KeyInfo(refType, id, null, null).GetKey();
        public static string GetKey(string refType, int id, string code) => new KeyInfo(refType, id, code, null).GetKey();

        /// <summary>
        /// Each helper parses the whole text to return a single part, and GetRefType gives None for
        /// a caller's own type text. A caller that needs several parts of one key can parse it once
        /// with the constructor instead.
        /// </summary>
        public static KeyRefType GetRefType(string key) => new KeyInfo(key).RefType;
        public static int GetId(string key) => new KeyInfo(key).Id;
        public static string GetCode(string key) => new KeyInfo(key).Code;

        /// <summary>True when both keys are the same, without regard to case.</summary>
        public static bool Compare(string key1, string key2)
        {
            // Both sides are parsed and rewritten before comparing, so differently written texts
            // for the same parts match: "5" and "5:0:", or "5:007:" and "5:7:".
            return string.Equals(new KeyInfo(key1).GetKey(), new KeyInfo(key2).GetKey(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>True when the key is of the given kind.</summary>
        public static bool Compare(string key, KeyRefType refType)
        {
            // Compares only the parsed kind, so a key whose type text is not a number gives None
            // and matches KeyRefType.None.
            return new KeyInfo(key).RefType == refType;
        }

        public static bool Compare(string key1, string key2, KeyRefPart parts)
        {
            // Both texts are parsed first, so the part rules below apply to the parsed parts, not
            // to the raw texts.
            return Compare(new KeyInfo(key1), new KeyInfo(key2), parts);
        }

        /// <summary>True when the chosen parts agree; None and All compare whole keys.</summary>
        public static bool Compare(KeyInfo key1, KeyInfo key2, KeyRefPart parts)
        {
            // None is handled like All here, so asking for no parts still compares whole keys
            // rather than always matching. Whole keys include the flags, which no single part flag
            // covers.
            if (parts == KeyRefPart.None || parts == KeyRefPart.All)
                return string.Equals(key1.GetKey(), key2.GetKey(), StringComparison.OrdinalIgnoreCase);
            // The type is compared as written text, not as a parsed kind. "05:1:" and "5:1:" both
            // read as CurrentUser but fail here, and they also fail a whole-key comparison.
            if (parts.HasFlag(KeyRefPart.RefType) && !string.Equals(key1.RefTypeText, key2.RefTypeText, StringComparison.OrdinalIgnoreCase)) return false;
            // Ids are compared as numbers, so id texts such as "007" and "7" already agree once
            // parsed.
            if (parts.HasFlag(KeyRefPart.Id) && key1.Id != key2.Id) return false;
            if (parts.HasFlag(KeyRefPart.Code) && !string.Equals(key1.Code, key2.Code, StringComparison.OrdinalIgnoreCase)) return false;
            // Parameter text is compared whole, so the same parameters in another order, or
            // escaped differently, do not match.
            if (parts.HasFlag(KeyRefPart.Parameters) && !string.Equals(key1.Parameters, key2.Parameters, StringComparison.OrdinalIgnoreCase)) return false;
            // Any combination short of All, such as RefType | Id, ignores flags. "5:1!2:" and
            // "5:1:" therefore match on RefType and Id even though they are not equal as whole
            // keys.
            return true;
        }

        #endregion
    }
}
