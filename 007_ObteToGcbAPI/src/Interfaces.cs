/*
 * Declares the interop contracts for a curve-management API. The first interface is one large
 * action surface. It joins server connection handling, exception state and disposal with calls
 * that create, read, update, delete, build, validate, import and export many kinds of entity:
 * calendars, units, finaliser profiles, curve definitions, rule packages, test cases, curves,
 * products, groups, scripts, shapes and folders. The later interfaces describe single entities
 * (audit, curve data, definition, definition info, folder, group) and the list-like collections
 * that hold definitions, definition infos, folders and groups. Every interface carries a fixed
 * Guid and is hidden from editor member lists, and all behaviour lives in the implementing
 * classes.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.API;

namespace ObteTo.Gcb.API
{
    /// <summary>
    /// The Guid fixes this interface's COM identity. A COM client bound to it also relies on the
    /// member layout in declaration order, so inserting, removing or reordering members keeps the
    /// identifier but changes the layout. EditorBrowsableState.Never keeps the type out of
    /// IntelliSense lists, and CLSCompliant(false) exempts it from CLS compliance checks.
    /// </summary>
    [Guid("B18A1AE4-86C0-4953-AACD-06AAA27A2527")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _CurveActions : IServerConnection, IException, IDisposable
    {
        #region Properties

        #region (from IServerConnection)

        /// <summary>
        /// These repeat members of IServerConnection with the same signatures, so they hide the
        /// inherited ones. A class that implements them implicitly satisfies both interfaces with
        /// one public member. A class using explicit implementation must write each interface's
        /// member separately.
        /// </summary>
        ServerUri ServerUri { get; }
        bool Connected { get; }
        string LoginId { get; }
        string Version { get; }
        string TimeZone { get; }
        string BuildVersion { get; }
        DateTime BuildDate { get; }

        /// <summary>
        /// This method sits inside the properties region, but regions have no effect on the
        /// compiled interface; only declaration order shapes the layout.
        /// </summary>
        bool TestConnection();

        #endregion

        #region (from IException)

        /// <summary>
        /// Exception state is held as members of the instance rather than returned by each call, so
        /// a caller reads it separately from any method's result and uses ClearException to reset
        /// it.
        /// </summary>
        bool HasException { get; }

        void ClearException();
        ExceptionEventArgs Exception { get; }

        #endregion

        #endregion

        #region Methods

        #region (from IServerConnection)

        /// <summary>
        /// Only Connect and Reconnect take a ServerUri. Reset, Abort and Disconnect take no
        /// arguments, so they act on whatever connection the instance currently holds, the one
        /// reported by ServerUri and Connected.
        /// </summary>
        void Reset();
        void Abort();
        void Disconnect();
        void Connect(ServerUri serverUri);
        void Reconnect(ServerUri serverUri);
        /// <summary>
        /// The signature follows the shape of the event-based asynchronous pattern, where the
        /// userState object passed to CancelAsync is matched against the state supplied when an
        /// operation was started.
        /// </summary>
        void CancelAsync(Object userState);

        #endregion

        #region (from IDisposable)

        /// <summary>
        /// Redeclaring Dispose puts it in this interface's own member list, next to the inherited
        /// IDisposable member it hides.
        /// </summary>
        void Dispose();

        #endregion

        #region (from Object)

        /// <summary>
        /// Every class already satisfies these three through its inherited Object members, so
        /// implementers need not write them; declaring them here makes them callable through this
        /// interface itself.
        /// </summary>
        string ToString();
        int GetHashCode();
        bool Equals(Object obj);

        #endregion

        #endregion

        #region Enquiry

        /// <summary>
        /// The lookup lists in this region are returned whole, with no paging arguments, unlike
        /// SearchAudit, SearchCurves and SearchProducts further down.
        /// </summary>
        StringCollection GetAllCurrencies();

        StringCollection GetAllCategories();

        /// <summary>
        /// The range argument is free text, so whatever format it must follow is enforced, if at
        /// all, on the implementation side.
        /// </summary>
        DateCollection GetRolloverIndexes(string range);

        DateCollection GetHolidayIndexes(string range);

        NodeItems GetAllCurrencyProviders();

        #region Calendars

        /// <summary>
        /// Calendar types, units and finaliser profiles share one shape: get all, get by code,
        /// delete by code with a bool result, and create and update taking the object by ref.
        /// </summary>
        CalendarTypes GetAllCalendarTypes();
        CalendarType GetCalendarType(string code);

        bool DeleteCalendarType(string code);
        /// <summary>
        /// Because the object is passed by ref, the implementation can replace the caller's
        /// variable with a different instance. A caller should read the result from that variable,
        /// not from another reference it kept before the call.
        /// </summary>
        bool CreateCalendarType(ref CalendarType type);
        bool UpdateCalendarType(ref CalendarType type);

        #endregion

        #region Units

        Units GetAllUnits();
        Unit GetUnit(string code);

        bool DeleteUnit(string code);
        bool CreateUnit(ref Unit unit);
        bool UpdateUnit(ref Unit unit);

        #endregion

        #endregion

        #region Services

        ServiceInfos GetAllServices();

        #endregion

        #region Finalisers

        FinaliserProfiles GetAllFinaliserProfiles();
        FinaliserProfile GetFinaliserProfile(string code);

        bool DeleteFinaliserProfile(string code);
        bool CreateFinaliserProfile(ref FinaliserProfile profile);
        bool UpdateFinaliserProfile(ref FinaliserProfile profile);

        /// <summary>
        /// SearchAudit returns one page, chosen by page and pageSize, and SearchAuditCount takes
        /// the same filter without paging so a caller can size its pager. For example, if the count
        /// is 45 and pageSize is 20, the results span three pages.
        /// </summary>
        AuditLogs SearchAudit(AuditLogFilter criteria, int page, int pageSize);
        int SearchAuditCount(AuditLogFilter criteria);
        /// <summary>
        /// This method takes a page number but no pageSize, so the page size here is set by the
        /// implementation.
        /// </summary>
        FinaliserLogs GetFinaliserLogs(FinaliserLogFilter criteria, int page);

        #endregion

        #region Definitions

        CurveDefinitionInfos GetAllCurveDefinitionInfos();
        CurveDefinitions GetAllCurveDefinitions();
        CurveDefinition GetCurveDefinition(string uri);
        CurveDefinition GetLatestCurveDefinition(string uri);

        /// <summary>
        /// The version is an int, and so is the state passed to SetCurveDefinitionVersionState.
        /// That state is not an enum, so nothing at compile time limits which values a caller can
        /// send.
        /// </summary>
        bool RollbackCurveDefinition(string uri, int version);
        bool SetCurveDefinitionVersionState(string uri, int version, int state);
        
        /// <summary>
        /// The plural delete takes a single reason string that applies to every uri in the
        /// collection.
        /// </summary>
        bool DeleteCurveDefinitions(StringCollection uris, string reason);
        bool DeleteCurveDefinition(string uri, string reason);
        bool CreateCurveDefinition(ref CurveDefinition definition);
        bool UpdateCurveDefinition(ref CurveDefinition definition);

        string GetCurveDocumentation(string uri);
        bool SetCurveDocumentation(string uri, string documentation);

        /// <summary>
        /// The definition is passed by value, not by ref, so unlike CreateCurveDefinition this call
        /// cannot swap the caller's variable for another instance.
        /// </summary>
        DebugRuleExecution DebugCurveDefinition(CurveDefinition definition, TestCase testCase);

        #region Versions

        CurveDefinitionInfos GetAllCurveDefinitionVersionInfos(string uri);
        CurveDefinition GetCurveDefinitionVersion(string uri, int version);

        /// <summary>
        /// Several versions of one uri are removed in a single call, listed in an Int32Collection
        /// and sharing one reason.
        /// </summary>
        bool DeleteCurveDefinitionVersions(string uri, Int32Collection versions, string reason);
        
        #endregion

        #region Forwards

        /// <summary>
        /// onDate is a string here, as are all single-date arguments in this interface, so parsing
        /// and format rules sit with the implementation.
        /// </summary>
        ForwardContracts GetForwardContractsForDefinition(string uri, string onDate);

        #endregion

        #region Collections

        /// <summary>
        /// Batch reads take a StringCollection of uris. The batch update passes the whole
        /// collection by ref, so the caller's collection reference can be replaced.
        /// </summary>
        CurveDefinitions GetCurveDefinitions(StringCollection uris);
        bool UpdateCurveDefinitions(ref CurveDefinitions definitions);
        CurveDefinitions SearchCurveDefinitions(string expression);

        #endregion

        #endregion

        #region Packages

        #region Rules

        RulePackageInfos GetAllRulePackageInfos();
        RulePackages GetAllRulePackages();

        /// <summary>
        /// Compilation reports its problems as a returned RuleErrors collection rather than the
        /// bool used by the create and update calls.
        /// </summary>
        RuleErrors CompileRulePackage(RulePackage rulePackage);
        DebugRuleExecution DebugRulePackage(RulePackage rulePackage, TestCase testCase);

        /// <summary>
        /// RevertRulePackage and RollbackRulePackage share the same uri and version signature, so
        /// only the method chosen, not its arguments, tells them apart.
        /// </summary>
        bool RevertRulePackage(string uri, int version);
        bool RollbackRulePackage(string uri, int version);
        bool SetRulePackageVersionState(string uri, int version, int state);
        /// <summary>
        /// Locking a rule takes only a uri, while LockCurve and LockGroup further down also take a
        /// message.
        /// </summary>
        bool LockRule(string uri);
        bool UnlockRule(string uri);

        RulePackage GetLatestRulePackage(string uri);
        RulePackage GetRulePackage(string uri);
        bool DeleteRulePackage(string uri, string reason);
        bool DeleteRulePackages(StringCollection uris, string reason);
        bool CreateRulePackage(ref RulePackage rulePackage);
        bool UpdateRulePackage(ref RulePackage rulePackage);

        string GetRulePackageDocumentation(string uri);
        bool SetRulePackageDocumentation(string uri, string documentation);

        #region Versions

        RulePackageInfos GetAllRulePackageVersionInfos(string uri);
        RulePackage GetRulePackageVersion(string uri, int version);
        bool DeleteRulePackageVersions(string uri, Int32Collection versions, string reason);

        #endregion

        #region Collections

        RulePackages GetRulePackages(StringCollection uris);

        #endregion [Collections]

        #endregion [Rules]

        #region Test Cases

        /// <summary>
        /// Test cases are fetched by the uri of either a rule package or a curve. DeleteTestCase
        /// takes no reason, unlike the definition and package deletes.
        /// </summary>
        TestCases GetTestCasesForRulePackage(string uri);
        TestCases GetTestCasesForCurve(string uri);
        TestCase GetTestCase(string uri);
        bool DeleteTestCase(string uri);
        bool UpdateTestCases(ref TestCases testCases);
        bool UpdateTestCase(ref TestCase testCase);
        bool CreateTestCase(ref TestCase testCase);

        #endregion

        #endregion [Packages]

        #region Curves

        #region Common

        Curve GetCurve(string uri);
        Curves GetCurves(StringCollection uris);
        CurveMatrix GetCombinedCurves(StringCollection uris, string options);

        /// <summary>
        /// Builds take dates as strings plus a reason. The range forms take a start and end date,
        /// and the plural forms apply one reason to every uri.
        /// </summary>
        bool BuildCurve(string uri, string ondate, string reason);
        bool BuildCurves(StringCollection uris, string ondate, string reason);
        bool BuildCurveForRange(string uri, string startDate, string endDate, string reason);
        bool BuildCurvesForRange(StringCollection uris, string startDate, string endDate, string reason);
        /// <summary>
        /// Unlike the other build calls, which return bool and take a uri, this one takes a
        /// definition object directly and returns the built Curve itself.
        /// </summary>
        Curve BuildDynamicCurve(CurveDefinition definition, string ondate);

        /// <summary>
        /// SaveCurve takes its curve by value, while SaveCurves takes the collection by ref and may
        /// hand back a different collection instance.
        /// </summary>
        bool SaveCurve(Curve curve, string reason);
        bool SaveCurves(ref Curves curves, string reason);
        bool DeleteCurves(StringCollection uris, string reason);
        bool DeleteCurve(string uri, string reason);

        VersionInformations GetCurveVersions(string uri);
        StringCollection GetCurveVersionUris(StringCollection uris);
        DateCollection GetCurveOnDates(string uri);

        /// <summary>
        /// Curve search pages by page and pageSize. This region has no matching count call, unlike
        /// SearchAuditCount and SearchProductsCount.
        /// </summary>
        CurveInfos SearchCurves(CurveSearchCriteria criteria, int page, int pageSize);
        CurveAudit GetCurveAudit(string uri);
        StringCollection GetCurveProfiles(string uri);
        #endregion

        #region Products

        /// <summary>
        /// Product and contract updates take their arguments by ref, for singles and collections
        /// alike, including the whole ContractDataSeries.
        /// </summary>
        bool UpdateProducts(ref Products products);
        bool UpdateProduct(ref Product product);
        bool UpdateContractDatas(ref ContractDatas contracts);
        bool UpdateContractData(ref ContractData contract);
        bool UpdateContractDataSeries(ref ContractDataSeries series);

        Products GetAllProducts();
        ProfileInfos GetProfiles(string product);
        /// <summary>
        /// GetContractData and GetLatestContractData take identical arguments, so the method name
        /// alone selects the behaviour.
        /// </summary>
        ContractData GetContractData(string product, string profile, string ondate);
        ContractData GetLatestContractData(string product, string profile, string ondate);
        ContractDataInfos GetContractDataInfos(string product, string profile, string startOndate, string endOndate);

        bool DeleteProduct(string product);
        bool DeleteProducts(StringCollection products);
        bool DeleteContractData(string product, string profile, string ondate);
        bool DeleteContractDatas(string product, string profile, StringCollection ondates);
        /// <summary>
        /// The series delete takes start and end as strings, like the other date arguments, and
        /// applies to one product and profile pair.
        /// </summary>
        bool DeleteContractSeriesDataForProduct(string product, string profile, string start, string end);

        CurveMatrix GetCombinedDatas(string product, string profile, string startOndate, string endOndate, string options);
        Product GetProduct(string product);
        DateCollection GetContractOnDates(string product, string profile);
        CurveMatrix GetCombinedContractDatas(StringCollection uris, string ondate, string options);
        ContractDataSeries GetContractDataSeries(string product, string profile);

        /// <summary>
        /// SearchProducts pages by page and pageSize, and SearchProductsCount takes the same
        /// criteria without paging, so the two are meant to be called with matching criteria.
        /// </summary>
        ProductInfos SearchProducts(ProductSearchCriteria criteria, int page, int pageSize);
        int SearchProductsCount(ProductSearchCriteria criteria);
        /// <summary>
        /// Product folders and product search are keyed by a source string in addition to the
        /// folder id or criteria.
        /// </summary>
        ProductFolders GetProductFolders(string source, string folderId);
        ProductSearchResults GetProducts(string source, ProductSearchCriteria criteria, int page, int pageSize);

        #endregion

        #endregion

        #region Groups

        CurveGroups GetAllGroups();
        CurveGroup GetGroup(string uri);
        bool DeleteGroup(string uri, string reason);
        bool CreateGroup(ref CurveGroup group);
        bool UpdateGroup(ref CurveGroup group);

        /// <summary>
        /// A group's status is asked for on one date; GetAllGroupStatuses returns every group's
        /// status for that date.
        /// </summary>
        CurveGroupStatus GetGroupStatus(string uri, string ondate);
        CurveGroupStatuses GetAllGroupStatuses(string ondate);

        /// <summary>
        /// Finalisers are triggered for a collection of group or curve uris on a single date passed
        /// as a string.
        /// </summary>
        bool TriggerFinalisers(StringCollection uris, string ondate);

        #endregion

        #region Validations

        /// <summary>
        /// Unlike the single-date string arguments elsewhere, ondates in this region is an int.
        /// </summary>
        ValidationStatistics GetCurveStatistics(string uri, int ondates);
        ValidationResult RunValidationTest(CurveDefinitions definitions, int ondates);
        bool RunValidations(StringCollection uris, int ondates);
        ValidationResult RunValidationReport(StringCollection uris, int ondates);
        bool ClearValidationInformation(StringCollection uris, int ondates);

        /// <summary>
        /// Curve approval and locking take a uri and message, while the group forms also take an
        /// ondate string, so group state is set per date.
        /// </summary>
        bool ApproveCurve(string uri, string message);
        bool UnapproveCurve(string uri, string message);
        bool LockCurve(string uri, string message);
        bool UnlockCurve(string uri, string message);
        bool ApproveGroup(string uri, string ondate, string message);
        bool UnapproveGroup(string uri, string ondate, string message);
        bool LockGroup(string uri, string ondate, string message);
        bool UnlockGroup(string uri, string ondate, string message);

        #endregion

        #region Import/Export

        /// <summary>
        /// Format is passed as a string on every export and import. Each call returns its result as
        /// one string rather than a typed object.
        /// </summary>
        string ExportUris(string format, StringCollection uris);
        string ExportUri(string format, string uri);
        /// <summary>
        /// The plural import takes file names and contents as two separate StringCollections rather
        /// than pairs. How entries correspond therefore rests on the caller and the implementation,
        /// not on the types.
        /// </summary>
        string ImportFilesContent(string format, StringCollection filenames, StringCollection contents);
        string ImportFileContent(string format, string filename, string content);

        #endregion

        #region Live Curves

        bool ForceCurveSnapshot(string uri);
        bool ForceCurveSnapshotForGroup(string uri);
        /// <summary>
        /// qty is an int count argument and includeLive a flag, both passed with a reason for the
        /// group's snapshots.
        /// </summary>
        bool DeleteSnapshotsForGroup(string uri, int qty, string reason, bool includeLive);
        LiveCurveStateInfo GetLiveCurveState(string uri);

        #endregion

        #region Scripts

        /// <summary>
        /// Scripts repeat the rule-package shape: infos and full objects, revert, rollback and
        /// version state by uri and version, latest and current reads, deletes with a reason, and
        /// create and update by ref.
        /// </summary>
        ScriptInfos GetAllScriptInfos();
        Scripts GetAllScripts();

        bool RevertScript(string uri, int version);
        bool RollbackScript(string uri, int version);
        bool SetScriptVersionState(string uri, int version, int state);

        Script GetLatestScript(string uri);
        Script GetScript(string uri);
        bool DeleteScript(string uri, string reason);
        bool DeleteScripts(StringCollection uris, string reason);
        bool CreateScript(ref Script script);
        bool UpdateScript(ref Script script);

        #region Versions

        ScriptInfos GetAllScriptVersionInfos(string uri);
        Script GetScriptVersion(string uri, int version);
        bool DeleteScriptVersions(string uri, Int32Collection versions, string reason);

        #endregion

        #region Collections

        Scripts GetScripts(StringCollection uris);

        #endregion

        /// <summary>
        /// Script compilation returns a plain string, whereas CompileRulePackage returns a
        /// RuleErrors collection.
        /// </summary>
        string CompileScript(Script script);

        #endregion

        #region Shapes Definitions

        ShapeDefinitions GetAllShapeDefinitions();

        ShapeDefinition GetShapeDefinition(string uri);

        /// <summary>
        /// Shape definition deletes take no reason string, unlike curve and definition deletes.
        /// </summary>
        bool DeleteShapeDefinitions(StringCollection uris);
        bool DeleteShapeDefinition(string uri);

        bool CreateShapeDefinition(ref ShapeDefinition definition);
        bool UpdateShapeDefinition(ref ShapeDefinition definition);
        bool UpdateShapeDefinitions(ref ShapeDefinitions definitions);

        #endregion

        #region Shapes

        Shape GetShape(string uri);
        Shapes GetShapes(StringCollection uris);

        bool DeleteShapes(StringCollection uris);
        bool DeleteShape(string uri);

        bool UpdateShape(ref Shape shape);
        bool UpdateShapes(ref Shapes shapes);

        /// <summary>
        /// BuildShape takes a single date string and a message, and returns only a bool; the
        /// process log is read separately through GetShapeProcessLog.
        /// </summary>
        bool BuildShape(string uri, string ondate, string message);

        VersionInformations GetShapeVersions(string uri);
        DateCollection GetShapeOnDates(string uri);
        string GetShapeProcessLog(string uri);
        #endregion

        #region Folders

        CurveFolders GetAllCurveFolders();
        /// <summary>
        /// Two folder lists are offered: all folders, and a user-specific set returned by
        /// GetUserCurveFolders, both as CurveFolders collections.
        /// </summary>
        CurveFolders GetUserCurveFolders();
        CurveFolder GetCurveFolder(string uri);
        bool DeleteCurveFolder(string uri, string reason);
        bool CreateCurveFolder(ref CurveFolder folder);
        bool UpdateCurveFolder(ref CurveFolder folder);

        #endregion

        #region Properties

        SimpleProperties GetCompanyProperties();

        #endregion
    }

    /// <summary>
    /// Entity interfaces open with the same group of members. XML and JSON are each handled in both
    /// directions, Clone returns a new instance, and CopyFrom and CopyTo move values between
    /// instances the caller already holds.
    /// </summary>
    [Guid("FD03333D-E94C-478A-9348-817C882BE680")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _CurveAudit
    {
        //From Object
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        CurveAudit Clone();
        void CopyFrom(CurveAudit info);
        void CopyTo(CurveAudit info);

        //Properties
        string Name { get; set; }
        string Profile { get; set; }
        string ProcessLog { get; set; }
        /// <summary>
        /// HasProcessLog has only a getter, so its value can only change through the implementing
        /// class, never by assignment through this interface.
        /// </summary>
        bool HasProcessLog { get; }
        /// <summary>
        /// The date exists in two settable forms, a DateTime and a string. This interface does not
        /// say how the two are kept in step, which is left to the implementation.
        /// </summary>
        DateTime OnDate { get; set; }
        string OnDateAsString { get; set; }
        string BuildTime { get; set; }
        CurveStatus Status { get; set; }
        string Uri { get; set; }
        /// <summary>
        /// Tag is typed object, so any value can be attached. The interface places no limit on what
        /// it holds.
        /// </summary>
        object Tag { get; set; }
        CurveSources Inputs { get; set; }
        bool HasInputs { get; }
    }

    /// <summary>
    /// Curve data shares the identity fields of the audit interface (name, profile, dates, uri,
    /// tag) and adds identities, properties and a TenorRelative flag.
    /// </summary>
    [Guid("4B0A93BF-BE89-43B0-8263-9C81A68B05B2")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _CurveData
    {
        //From Object
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        CurveData Clone();
        void CopyFrom(CurveData data);
        void CopyTo(CurveData data);

        //Properties
        string Name { get; set; }
        string Profile { get; set; }
        DateTime OnDate { get; set; }
        string OnDateAsString { get; set; }
        string Uri { get; set; }
        Identities Identities { get; set; }
        /// <summary>
        /// Each Has flag is read-only and sits beside the settable property it reports on, here
        /// Identities and Properties.
        /// </summary>
        bool HasIdentities { get; }
        CurveProperties Properties { get; set; }
        bool HasProperties { get; }
        object Tag { get; set; }
        bool TenorRelative { get; set; }
    }

    /// <summary>
    /// The definition interface carries both build settings (rounding, decimals, rule packages,
    /// custom code, inputs, cut-off time, live information) and the descriptive fields shared with
    /// the definition info.
    /// </summary>
    [Guid("E195D31D-94E0-4E2D-BE8B-13C95A7417CA")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _CurveDefinition
    {
        //From Object
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        CurveDefinition Clone();
        void CopyFrom(CurveDefinition definition);
        void CopyTo(CurveDefinition definition);

        //Properties
        string Absolutes { get; set; }
        /// <summary>
        /// Decimals is an int while Rounding is a string, so the rounding mode's accepted values
        /// are not visible from the types.
        /// </summary>
        int Decimals { get; set; }
        string FinaliserProfileName { get; set; }
        bool IsBootstrapCurve { get; set; }
        bool IsMarketCurve { get; set; }
        string Rounding { get; set; }
        /// <summary>
        /// Rule packages are referenced by string. Pre, main and post packages each have their own
        /// property.
        /// </summary>
        string PostRulePackage { get; set; }
        string PreRulePackage { get; set; }
        string CustomCode { get; set; }
        string CustomLanguage { get; set; }
        CurveInputs Inputs { get; set; }
        bool HasInputs { get; }
        Identities Identities { get; set; }
        bool HasIdentities { get; }
        CurveProperties Settings { get; set; }
        bool HasSettings { get; }
        CurrencyConversionOptions CurrencyConversionOptions { get; set; }
        bool HasCurrencyConversionOptions { get; }
        CurveTime CutOffTime { get; set; }
        bool HasCutOffTime { get; }
        LiveInformation LiveInformation { get; set; }
        bool HasLiveInformation { get; }
        /// <summary>
        /// Id and Uri are settable on definitions, while folders and groups expose them read-only.
        /// </summary>
        int Id { get; set; }
        string Uri { get; set; }
        string Code { get; set; }
        string Category { get; set; }
        string Name { get; set; }
        string Description { get; set; }
        string Product { get; set; }
        string Commodity { get; set; }
        string AssignedTo { get; set; }
        int BuildPriority { get; set; }
        string Currency { get; set; }
        string CurrencyProvider { get; set; }
        string HolidayCalendar { get; set; }
        string MarketBasis { get; set; }
        string RolloverCalendar { get; set; }
        string Units { get; set; }
        string RulePackage { get; set; }
        string Profile { get; set; }
        string Uuid { get; set; }
        string Exception { get; set; }
        /// <summary>
        /// BuildType, OutputFrequency and RunType are enum-like typed properties, unlike the
        /// string-valued settings above.
        /// </summary>
        DefinitionType BuildType { get; set; }
        FrequencyType OutputFrequency { get; set; }
        RunType RunType { get; set; }
        VersionInformation Version { get; set; }
        bool HasVersion { get; }
        bool HasException { get; }
        object Tag { get; set; }
        FinaliserParameters FinaliserParameters { get; set; }
        bool HasFinaliserParameters { get; }
        bool UseContractRollover { get; set; }
    }

    /// <summary>
    /// The definition info repeats many definition fields but is a separate type with no
    /// relationship to _CurveDefinition. Moving values between them must be done property by
    /// property. It adds validation configuration, shape name, curve version type and best version,
    /// and leaves out settings and custom code.
    /// </summary>
    [Guid("E2882E14-C3C9-4CE7-B0C5-8D2D25370FE9")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _CurveDefinitionInfo
    {
        //From Object
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        CurveDefinitionInfo Clone();
        void CopyFrom(CurveDefinitionInfo definition);
        void CopyTo(CurveDefinitionInfo definition);

        //Properties
        int Id { get; set; }
        string Uri { get; set; }
        string Code { get; set; }
        string Category { get; set; }
        string Name { get; set; }
        string Description { get; set; }
        string Product { get; set; }
        string Commodity { get; set; }
        string AssignedTo { get; set; }
        int BuildPriority { get; set; }
        string Currency { get; set; }
        string CurrencyProvider { get; set; }
        string HolidayCalendar { get; set; }
        string MarketBasis { get; set; }
        string RolloverCalendar { get; set; }
        string Units { get; set; }
        string RulePackage { get; set; }
        string Profile { get; set; }
        string Uuid { get; set; }
        string Exception { get; set; }
        DefinitionType BuildType { get; set; }
        FrequencyType OutputFrequency { get; set; }
        RunType RunType { get; set; }
        CurveInputs Inputs { get; set; }
        bool HasInputs { get; }
        VersionInformation Version { get; set; }
        bool HasVersion { get; }
        bool HasException { get; }
        object Tag { get; set; }
        ValidationConfiguration ValidationConfiguration { get; set; }
        bool HasValidationConfiguration { get; }
        string PostRulePackage { get; set; }
        string PreRulePackage { get; set; }
        string ShapeName { get; set; }
        CurveVersionType CurveVersionType { get; set; }
        VersionInformation BestVersion { get; set; }
        bool HasBestVersion { get; }
    }

    /// <summary>
    /// The collection interfaces share one layout of ArrayList-style operations plus XML and JSON
    /// conversion, array conversion, Find, GetIds and GetUris.
    /// </summary>
    [Guid("E3ADA502-77B8-499A-9791-02DBE4823FB3")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _CurveDefinitionInfos
    {
        //From ArrayList
        void Sort(SortByMethod sortBy = default(SortByMethod));

        #region From Object

        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        CurveDefinitionInfo[] ToArray();
        /// <summary>
        /// The array is passed by ref, so the implementation can replace the caller's array
        /// variable.
        /// </summary>
        void FromArray(ref CurveDefinitionInfo[] definitions);
        CurveDefinitionInfos Clone();

        #endregion

        /// <summary>
        /// Optional parameter defaults are compiled into each calling site. Changing int.MinValue
        /// or true here does not reach already-built callers until they are recompiled. The
        /// expression is typed object, so no compile-time check ties it to the chosen findBy.
        /// </summary>
        CurveDefinitionInfo Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
        Int32Collection GetIds();
        StringCollection GetUris();

        void Add(CurveDefinitionInfo definition);
        void AddRange(CurveDefinitionInfos definition);
        void Insert(int index, CurveDefinitionInfo definition);
        void InsertRange(int index, CurveDefinitionInfos definitions);
        CurveDefinitionInfos GetRange(int index, int count);
        /// <summary>
        /// Swap reports its outcome as a bool, unlike RemoveRange and ReverseRange, which return
        /// nothing.
        /// </summary>
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);

        //Properties
        CurveDefinitionInfo this[int index] { get; set; }
        int IndexOf(CurveDefinitionInfo definition);
        void Remove(CurveDefinitionInfo definition);
        bool Contains(CurveDefinitionInfo definition);
        void Clear();
        void RemoveAt(int index);
        /// <summary>
        /// Because this is a public GetEnumerator method, C# foreach works on a variable of this
        /// interface type through the pattern, even though the interface does not derive from
        /// IEnumerable.
        /// </summary>
        System.Collections.IEnumerator GetEnumerator();
        int Count { get; }

        //From Object
        string ToString();
        int GetHashCode();
        bool Equals(object obj);
    }

    /// <summary>
    /// The definition collection has the same member layout as the definition info collection, with
    /// CurveDefinition in place of CurveDefinitionInfo.
    /// </summary>
    [Guid("E938A457-0B4E-452F-AA1A-4ECDB1756BB5")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _CurveDefinitions
    {
        //From ArrayList
        void Sort(SortByMethod sortBy = default(SortByMethod));

        #region From Object

        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        CurveDefinition[] ToArray();
        void FromArray(ref CurveDefinition[] definitions);
        CurveDefinitions Clone();

        #endregion

        CurveDefinition Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
        Int32Collection GetIds();
        StringCollection GetUris();

        void Add(CurveDefinition definition);
        void AddRange(CurveDefinitions definition);
        void Insert(int index, CurveDefinition definition);
        void InsertRange(int index, CurveDefinitions definitions);
        CurveDefinitions GetRange(int index, int count);
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);

        //Properties
        CurveDefinition this[int index] { get; set; }
        int IndexOf(CurveDefinition definition);
        void Remove(CurveDefinition definition);
        bool Contains(CurveDefinition definition);
        void Clear();
        void RemoveAt(int index);
        System.Collections.IEnumerator GetEnumerator();
        int Count { get; }

        //From Object
        string ToString();
        int GetHashCode();
        bool Equals(object obj);
    }

    /// <summary>
    /// Folders expose Id and Uri read-only. Access is described by a Permission value, with a text
    /// form and a HasPermission check.
    /// </summary>
    [Guid("AE2FCFFA-C0D0-437B-89E7-D043C9446872")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _CurveFolder
    {
        //From Object
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        CurveFolder Clone();
        void CopyFrom(CurveFolder folder);
        void CopyTo(CurveFolder folder);

        //Properties
        int Id { get; }
        string Code { get; set; }
        string Name { get; set; }
        string Description { get; set; }
        string Parent { get; set; }
        string Owner { get; set; }
        StringCollection Content { get; set; }
        bool HasContent { get; }
        /// <summary>
        /// ChildFolders nests folders inside folders, while Parent is held as a string, so a folder
        /// tree is navigable in both directions.
        /// </summary>
        CurveFolders ChildFolders { get; set; }
        bool HasChildFolders { get; }
        bool IsPrivate { get; set; }
        int Order { get; set; }
        string Uri { get; }
        object Tag { get; set; }
        Permission Permission {get;set;}
        string PermissionText { get; }
        bool HasPermission(Permission permission);
        //From Object
        string ToString();

        //Functions
        void AddCurve(string curve);
        /// <summary>
        /// Curves are added and removed by string identifier, matching the StringCollection held in
        /// Content.
        /// </summary>
        void AddCurves(StringCollection curves);
        void RemoveCurve(string curve);
        void RemoveCurves(StringCollection curves);
    }

    /// <summary>
    /// The folder collection adds FindChild next to Find, with the same arguments and defaults.
    /// </summary>
    [Guid("84B7AADA-1B5C-4B8E-B680-38A8BFF9A5A2")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _CurveFolders
    {
        //From ArrayList
        void Sort(SortByMethod sortBy = default(SortByMethod));

        #region From Object

        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        CurveFolder[] ToArray();
        void FromArray(ref CurveFolder[] folders);
        CurveFolders Clone();

        #endregion

        CurveFolder Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
        /// <summary>
        /// FindChild takes exactly the same parameters as Find, so only the method chosen separates
        /// searching this level from searching child folders.
        /// </summary>
        CurveFolder FindChild(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);

        Int32Collection GetIds();
        StringCollection GetUris();

        void Add(CurveFolder folder);
        void AddRange(CurveFolders folders);
        void Insert(int index, CurveFolder folder);
        void InsertRange(int index, CurveFolders folders);
        CurveFolders GetRange(int index, int count);
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);

        //Properties
        CurveFolder this[int index] { get; set; }
        int IndexOf(CurveFolder folder);
        void Remove(CurveFolder folder);
        bool Contains(CurveFolder folder);
        void Clear();
        void RemoveAt(int index);
        System.Collections.IEnumerator GetEnumerator();
        int Count { get; }

        //From Object
        string ToString();
        int GetHashCode();
        bool Equals(object obj);
    }

    /// <summary>
    /// Groups, like folders, expose Id and Uri read-only and manage their curve list through
    /// Content and the add and remove functions.
    /// </summary>
    [Guid("A79E52CA-3678-4FD8-B9AD-045CC489F06D")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _CurveGroup
    {
        //From Object
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        CurveGroup Clone();
        void CopyFrom(CurveGroup group);
        void CopyTo(CurveGroup group);

        //Properties
        int Id { get; }
        string Code { get; set; }
        string Name { get; set; }
        string Description { get; set; }
        StringCollection Content { get; set; }
        bool HasContent { get; }
        CurveTime CutOffTime { get; set; }
        bool HasCutOffTime { get; }
        string FinaliserProfileName { get; set; }
        /// <summary>
        /// Here finaliser parameters are typed FinaliserParameterInfos, while _CurveDefinition uses
        /// the FinaliserParameters type for its property of the same name.
        /// </summary>
        FinaliserParameterInfos FinaliserParameters { get; set; }
        bool HasFinaliserParameters { get; }
        string EmailNotifications { get; set; }
        /// <summary>
        /// Two independent flags decide finaliser and output triggering for the group, alongside
        /// the email notification string.
        /// </summary>
        bool TriggerFinalisersWhenReady { get; set; }
        bool TriggerOutputAlways { get; set; }
        string Uri { get; }
        object Tag { get; set; }
        //From Object
        string ToString();

        //Functions
        void AddCurve(string curve);
        void AddCurves(StringCollection curves);
        void RemoveCurve(string curve);
        void RemoveCurves(StringCollection curves);
    }

    /// <summary>
    /// The group collection follows the shared collection layout with CurveGroup elements and a
    /// single Find.
    /// </summary>
    [Guid("1C5E351C-F2BC-48DC-A215-65A0094BB467")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _CurveGroups
    {
        //From ArrayList
        void Sort(SortByMethod sortBy = default(SortByMethod));

        #region From Object

        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        CurveGroup[] ToArray();
        void FromArray(ref CurveGroup[] groups);
        CurveGroups Clone();

        #endregion

        /// <summary>
        /// As in the other collections, the excludeId and ignoreCase defaults are fixed at each
        /// caller's compile time.
        /// </summary>
        CurveGroup Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);

        Int32Collection GetIds();
        StringCollection GetUris();

        void Add(CurveGroup group);
        void AddRange(CurveGroups groups);
        void Insert(int index, CurveGroup group);
        void InsertRange(int index, CurveGroups groups);
        CurveGroups GetRange(int index, int count);
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);

        //Properties
        CurveGroup this[int index] { get; set; }
        int IndexOf(CurveGroup group);
        void Remove(CurveGroup group);
        bool Contains(CurveGroup group);
        void Clear();
        void RemoveAt(int index);
        System.Collections.IEnumerator GetEnumerator();
        int Count { get; }

        //From Object
        string ToString();
        int GetHashCode();
        bool Equals(object obj);
    }
}
