/*
 * Declares one broad contract for a client that talks to a data server: connection and login
 * control, error state, and create, read, update, delete and search calls for transforms, audit,
 * data values, data licensing and content, quality checks, groups, models and their curves,
 * tenors, matrices, options and structures, notifications, users, settings, templates and lookup
 * types. Entities are addressed by an Int32 id, a string URI or a string code, and many calls have
 * a bulk form that takes an Int32Collection or StringCollection. Data objects travel from caller
 * to server as arguments, and Create and Update calls take them by ref so that the implementation
 * can hand a different object back through the caller's own variable. Connect and Reconnect take a
 * ServerUri, while Disconnect, Abort, Reset and Dispose end or reset that connection state.
 * Several members of the base interfaces and of Object are declared again here, so that a COM
 * client bound to this one interface can still reach them.
 */
namespace ObteTo.Gdm.API
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid fixes the COM interface identifier, so a COM client built against it binds to the
    /// same ID every time this assembly is rebuilt instead of to a generated one.
    /// CLSCompliant(false) takes the interface out of the CLS promise, so languages that only
    /// consume CLS-compliant types get no guarantee of access to it. EditorBrowsable(Never) hides
    /// the type from IntelliSense listings, but it stays fully usable in code. For a COM client,
    /// members of base interfaces are not part of an exported interface's own layout, so only
    /// members declared in this body can be reached through this Guid.
    /// </summary>
    [Guid("C53E5F0A-95DE-4B00-B06E-1D0FE0455DF0")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _GdmActions : _GdmBaseActions, IServerConnection, ObteTo.Gdm.Core.IException, IDisposable
    {
        /// <summary>
        /// Takes the transform's URI and the content as BSTR strings and returns the result as a
        /// BSTR, so a COM caller gets back a new string it must free. [In] marshals each argument
        /// one way only, from caller to callee, so any change the callee makes to it is not copied
        /// back.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string ApplyTransformForUri([In, MarshalAs(UnmanagedType.BStr)] string uri, 
            [In, MarshalAs(UnmanagedType.BStr)] string content);
        /// <summary>
        /// Works like ApplyTransformForUri, except that the caller supplies the Transform object
        /// itself, marshaled as an IDispatch pointer, instead of a URI to look it up by. This is
        /// the form to use for a transform object the caller already holds.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string ApplyTransform([In, MarshalAs(UnmanagedType.IDispatch)] Transform transform, 
            [In, MarshalAs(UnmanagedType.BStr)] string content);
        /// <summary>
        /// Transforms and TransformInfos are separate result types over the same set of transforms.
        /// The rest of the transform members keep that split: the Get and Delete calls work with
        /// Transform or Transforms, and the calls with Info in their names work with TransformInfo
        /// or TransformInfos.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        Transforms GetAllTransforms();
        [return: MarshalAs(UnmanagedType.IDispatch)]
        TransformInfos GetAllTransformInfos();
        /// <summary>
        /// One URI yields a collection here, so a single transform URI can map to several
        /// TransformInfo entries, one for each version returned.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        TransformInfos GetTransformVersions([In, MarshalAs(UnmanagedType.BStr)] string uri);
        /// <summary>
        /// Returns the category names as a StringCollection, and any of those names can be passed
        /// on to GetTransformsForCategory.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        ObteTo.Gdm.Base.StringCollection GetAllTransformCategories();
        [return: MarshalAs(UnmanagedType.IDispatch)]
        Transforms GetTransformsForCategory([In, MarshalAs(UnmanagedType.BStr)] string category);
        /// <summary>
        /// The ForUris form keys on strings and the plain form on Int32 ids. Both return
        /// TransformInfos, so a caller can use whichever kind of key it holds.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        TransformInfos GetTransformInfosForUris(
            [In, MarshalAs(UnmanagedType.IDispatch)] ObteTo.Gdm.Base.StringCollection uris);
        [return: MarshalAs(UnmanagedType.IDispatch)]
        TransformInfos GetTransformInfos([In, MarshalAs(UnmanagedType.IDispatch)] ObteTo.Gdm.Base.Int32Collection ids);
        [return: MarshalAs(UnmanagedType.IDispatch)]
        TransformInfo GetTransformInfoForUri([In, MarshalAs(UnmanagedType.BStr)] string uri);
        [return: MarshalAs(UnmanagedType.IDispatch)]
        TransformInfo GetTransformInfo([In] Int32 id);
        /// <summary>
        /// VariantBool marshals the managed Boolean as a COM VARIANT_BOOL, a 16-bit value where 0
        /// is false and -1 is true. A COM caller that tests for the value 1 would therefore miss a
        /// true result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.VariantBool)]
        Boolean DeleteTransformsForUris([In, MarshalAs(UnmanagedType.IDispatch)] ObteTo.Gdm.Base.StringCollection uris);
        /// <summary>
        /// The bulk form takes URIs as an IDispatch StringCollection instead of a BSTR array, so a
        /// COM caller must build that collection object before it can make the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        Transforms GetTransformsForUris([In, MarshalAs(UnmanagedType.IDispatch)] ObteTo.Gdm.Base.StringCollection uris);
        [return: MarshalAs(UnmanagedType.IDispatch)]
        Transforms GetTransforms([In, MarshalAs(UnmanagedType.IDispatch)] ObteTo.Gdm.Base.Int32Collection ids);
        /// <summary>
        /// A single URI lookup returns one Transform. GetTransformVersions gives every version for
        /// the same URI as infos instead.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        Transform GetTransformForUri([In, MarshalAs(UnmanagedType.BStr)] string uri);
        [return: MarshalAs(UnmanagedType.IDispatch)]
        Transform GetTransform([In] Int32 id);
        [return: MarshalAs(UnmanagedType.VariantBool)]
        Boolean DeleteTransforms([In, MarshalAs(UnmanagedType.IDispatch)] ObteTo.Gdm.Base.Int32Collection ids);
        [return: MarshalAs(UnmanagedType.VariantBool)]
        Boolean DeleteTransform([In] Int32 id);
        /// <summary>
        /// [In, Out] ref marshals the IDispatch pointer in both directions. After the call, the
        /// caller's variable can refer to a different Transforms object than the one passed in, so
        /// read the variable again rather than keep the old reference.
        /// </summary>
        [return: MarshalAs(UnmanagedType.VariantBool)]
        Boolean UpdateTransforms([In, Out, MarshalAs(UnmanagedType.IDispatch)] ref Transforms transforms);
        [return: MarshalAs(UnmanagedType.VariantBool)]
        Boolean CreateTransforms([In, Out, MarshalAs(UnmanagedType.IDispatch)] ref Transforms transforms);
        [return: MarshalAs(UnmanagedType.VariantBool)]
        Boolean UpdateTransform([In, Out, MarshalAs(UnmanagedType.IDispatch)] ref Transform transform);
        /// <summary>
        /// Create has the same ref shape as Update, so any value the server fills in for the new
        /// transform can reach the caller only through the replaced reference held in its variable.
        /// </summary>
        [return: MarshalAs(UnmanagedType.VariantBool)]
        Boolean CreateTransform([In, Out, MarshalAs(UnmanagedType.IDispatch)] ref Transform transform);
        /// <summary>
        /// The info form can also be written. Both the create and update calls accept a
        /// TransformInfo by ref, alongside the full Transform forms.
        /// </summary>
        [return: MarshalAs(UnmanagedType.VariantBool)]
        Boolean UpdateTransformInfo([In, Out, MarshalAs(UnmanagedType.IDispatch)] ref TransformInfo transform);
        [return: MarshalAs(UnmanagedType.VariantBool)]
        Boolean CreateTransformInfo([In, Out, MarshalAs(UnmanagedType.IDispatch)] ref TransformInfo transform);
        /// <summary>
        /// ServerUri pairs with the argument taken by Connect and Reconnect. It has no new
        /// modifier, so it is declared here as a fresh member.
        /// </summary>
        ServerUri ServerUri { get; }
        /// <summary>
        /// new marks this property as hiding a member of the same name from a base interface. A
        /// call made through a _GdmActions reference binds here, and a COM client finds it in this
        /// interface's own layout.
        /// </summary>
        new Boolean Connected { get; }
        [return: MarshalAs(UnmanagedType.BStr)]
        new string LoginId { get; }
        [return: MarshalAs(UnmanagedType.BStr)]
        new string Version { get; }
        [return: MarshalAs(UnmanagedType.BStr)]
        new string TimeZone { get; }
        [return: MarshalAs(UnmanagedType.BStr)]
        new string BuildVersion { get; }
        [return: MarshalAs(UnmanagedType.Struct)]
        new DateTime BuildDate { get; }
        /// <summary>
        /// Returns a Boolean with no parameters, so it checks whatever connection is current rather
        /// than a given ServerUri.
        /// </summary>
        Boolean TestConnection();
        /// <summary>
        /// HasException, ClearException and Exception come from the IException base and are
        /// declared again so COM callers can reach them. Most calls in this interface report only a
        /// Boolean, so further detail about an outcome has to come from members such as these.
        /// </summary>
        Boolean HasException { get; }
        void ClearException();
        ObteTo.Gdm.Base.ExceptionEventArgs Exception { get; }
        /// <summary>
        /// Reset, Abort and Disconnect take no arguments and return nothing, so the only effect a
        /// caller can see is on the connection state read through Connected.
        /// </summary>
        void Reset();
        void Abort();
        void Disconnect();
        /// <summary>
        /// Connect and Reconnect share one signature. Each takes the target ServerUri explicitly
        /// instead of reusing the one the ServerUri property reports.
        /// </summary>
        void Connect(ServerUri serverUri);
        void Reconnect(ServerUri serverUri);
        /// <summary>
        /// userState is the only key this call takes, and nothing in the signature ties it to any
        /// particular earlier call.
        /// </summary>
        void CancelAsync(object userState);
        /// <summary>
        /// Dispose is declared again even though IDisposable is a base, so that COM clients bound
        /// to this interface can call it.
        /// </summary>
        void Dispose();
        /// <summary>
        /// These three Object members are declared again so that COM clients can reach them. Any
        /// implementing class already meets them through the public members it inherits from
        /// Object.
        /// </summary>
        string ToString();
        Int32 GetHashCode();
        Boolean Equals(object obj);
        LoginOption GetLogonOptions();
        /// <summary>
        /// The @ prefix lets async serve as a plain parameter name. The flag picks between the two
        /// modes of the call, and the Boolean result is all the signature reports back.
        /// </summary>
        Boolean LogoffUser(Boolean @async);
        Boolean LoginUser(Boolean @async);
        /// <summary>
        /// The five Sync calls take no arguments and return only a success flag, so each one acts
        /// on the current connection as a whole.
        /// </summary>
        Boolean SyncServerEnvironment();
        Boolean SyncPolicyControl();
        Boolean SyncFunctions();
        Boolean SyncCalendars();
        Boolean SyncTimeZones();
        /// <summary>
        /// The audit search, like every other search in this interface, takes a page index and a
        /// pageSize, so only one slice of the matches comes back per call.
        /// </summary>
        AuditInfos SearchAudit(AuditSearchCriteria criteria, Int32 page, Int32 pageSize);
        AuditEvents GetAllAuditEvents();
        /// <summary>
        /// Policies are looked up by a string URI, while the delete calls take Int32 ids, so a
        /// caller needs the ids from the returned AuditPolicies before it can delete any of them.
        /// </summary>
        AuditPolicies GetAuditPolicies(string uri);
        Boolean DeleteAuditPolicies(ObteTo.Gdm.Base.Int32Collection ids);
        Boolean DeleteAuditPolicy(Int32 id);
        /// <summary>
        /// The plural and singular Update and Create forms both take ref, so the caller's
        /// AuditPolicies or AuditPolicy variable can be replaced after the call.
        /// </summary>
        Boolean UpdateAuditPolicies(ref AuditPolicies policies);
        Boolean UpdateAuditPolicy(ref AuditPolicy policy);
        Boolean CreateAuditPolicies(ref AuditPolicies policies);
        Boolean CreateAuditPolicy(ref AuditPolicy policy);
        /// <summary>
        /// Resources are scoped by an Int32 access type id, and CreateResource adds one name under
        /// the same id.
        /// </summary>
        ObteTo.Gdm.Base.StringCollection GetResources(Int32 accessTypeId);
        Boolean CreateResource(Int32 accessTypeId, string resourceName);
        ObteTo.DataLibrary.FunctionInfos GetFunctionInfos();
        /// <summary>
        /// The NormeZa type comes from the DataLibrary assembly. COM clients need that library
        /// registered as well as this one.
        /// </summary>
        Boolean SetNormeZa(string uri, ObteTo.DataLibrary.NormeZa normeZa);
        /// <summary>
        /// The bulk form takes a StringCollection of URIs beside a NormeZas, one collection in
        /// place of each argument of SetNormeZa.
        /// </summary>
        Boolean SetNormeZas(ObteTo.Gdm.Base.StringCollection uris, ObteTo.DataLibrary.NormeZas normeZas);
        Boolean DeleteNormeZa(string uri);
        Boolean DeleteNormeZas(ObteTo.Gdm.Base.StringCollection uris);
        /// <summary>
        /// rangeUri is a second string argument that narrows the values read for the URI. The
        /// plural and formula forms take the same argument.
        /// </summary>
        ObteTo.DataLibrary.NormeZa GetNormeZa(string uri, string rangeUri);
        ObteTo.DataLibrary.NormeZas GetNormeZas(ObteTo.Gdm.Base.StringCollection uris, string rangeUri);
        /// <summary>
        /// The formula forms take a formula string where the other reads take a URI, and otherwise
        /// keep the same rangeUri and return shape.
        /// </summary>
        ObteTo.DataLibrary.NormeZa GetNormeZaForFormula(string formula, string rangeUri);
        ObteTo.DataLibrary.NormeZas GetNormeZasForFormulas(ObteTo.Gdm.Base.StringCollection formulas, string rangeUri);
        /// <summary>
        /// Unlike SetNormeZa, the curve write also carries a processLog string and a reason string.
        /// The bulk form turns each of these into a StringCollection.
        /// </summary>
        Boolean SetCurveData(string uri, ObteTo.DataLibrary.CurveData curveData, string processLog, string reason);
        Boolean SetCurveDatas(ObteTo.Gdm.Base.StringCollection uris, ObteTo.DataLibrary.CurveDatas curveDatas, ObteTo.Gdm.Base.StringCollection processLogs, ObteTo.Gdm.Base.StringCollection reasons);
        /// <summary>
        /// The Veldelia form writes curve data supplied as a NormeZa instead of a CurveData, and
        /// keeps the processLog and reason arguments.
        /// </summary>
        Boolean SetVeldeliaCurveData(string uri, ObteTo.DataLibrary.NormeZa normeZa, string processLog, string reason);
        Boolean SetVeldeliaCurveDatas(ObteTo.Gdm.Base.StringCollection uris, ObteTo.DataLibrary.NormeZas normeZas, ObteTo.Gdm.Base.StringCollection processLogs, ObteTo.Gdm.Base.StringCollection reasons);
        ObteTo.DataLibrary.CurveData GetCurveData(string uri);
        ObteTo.DataLibrary.CurveDatas GetCurveDatas(ObteTo.Gdm.Base.StringCollection uris);
        /// <summary>
        /// SetMatrixData has no processLog or reason, while SetVeldeliaMatrixData below takes both,
        /// so a matrix write that needs a log or reason has to go through the Veldelia form.
        /// </summary>
        Boolean SetMatrixData(string uri, ObteTo.DataLibrary.MatrixData matrixData);
        Boolean SetMatrixDatas(ObteTo.Gdm.Base.StringCollection uris, ObteTo.DataLibrary.MatrixDatas matrixDatas);
        Boolean SetVeldeliaMatrixData(string uri, ObteTo.DataLibrary.NormeZa normeZa, string processLog, string reason);
        Boolean SetVeldeliaMatrixDatas(ObteTo.Gdm.Base.StringCollection uris, ObteTo.DataLibrary.NormeZas normeZas, ObteTo.Gdm.Base.StringCollection processLogs, ObteTo.Gdm.Base.StringCollection reasons);
        ObteTo.DataLibrary.MatrixData GetMatrixData(string uri);
        ObteTo.DataLibrary.MatrixDatas GetMatrixDatas(ObteTo.Gdm.Base.StringCollection uris);
        /// <summary>
        /// The option and structure Veldelia writes take only a NormeZa, with no log or reason
        /// strings.
        /// </summary>
        Boolean SetVeldeliaOptionDatas(ObteTo.Gdm.Base.StringCollection uris, ObteTo.DataLibrary.NormeZas normeZas);
        Boolean SetVeldeliaOptionData(string uri, ObteTo.DataLibrary.NormeZa normeZa);
        /// <summary>
        /// Tenor data has a read side as well: GetTenorData takes a rangeUri in the same way
        /// GetNormeZa does.
        /// </summary>
        Boolean SetTenorData(string uri, ObteTo.DataLibrary.NormeZa normeZa);
        Boolean SetTenorDatas(ObteTo.Gdm.Base.StringCollection uris, ObteTo.DataLibrary.NormeZas normeZas);
        ObteTo.DataLibrary.NormeZa GetTenorData(string uri, string rangeUri);
        ObteTo.DataLibrary.NormeZas GetTenorDatas(ObteTo.Gdm.Base.StringCollection uris, string rangeUri);
        /// <summary>
        /// Aggregated data is written one URI at a time with a log and a reason, but it can be read
        /// in bulk through GetAggregatedCurveDatas.
        /// </summary>
        Boolean SetAggregatedCurveData(string uri, ObteTo.DataLibrary.AggregatedCurveData aggregatedCurveData, string processLog, string reason);
        ObteTo.DataLibrary.AggregatedCurveData GetAggregatedCurveData(string uri);
        ObteTo.DataLibrary.AggregatedCurveDatas GetAggregatedCurveDatas(ObteTo.Gdm.Base.StringCollection uris);
        /// <summary>
        /// The status setters take a whole NormeZa rather than a status value, so the statuses to
        /// store travel inside that object.
        /// </summary>
        Boolean SetNormeZaStatuses(string uri, ObteTo.DataLibrary.NormeZa normeZa);
        Boolean SetNormeZasStatuses(ObteTo.Gdm.Base.StringCollection uris, ObteTo.DataLibrary.NormeZas normeZas);
        ObteTo.DataLibrary.DataProperties GetNormeZaProperties(string uri);
        /// <summary>
        /// The parameterless form takes no URI list, while PartitionStructuredSeries limits the
        /// work to the URIs it is given.
        /// </summary>
        Boolean PartitionStructuredSeriesData();
        Boolean PartitionStructuredSeries(ObteTo.Gdm.Base.StringCollection uris);
        Boolean SetVeldeliaStructureDatas(ObteTo.Gdm.Base.StringCollection uris, ObteTo.DataLibrary.NormeZas normeZas);
        Boolean SetVeldeliaStructureData(string uri, ObteTo.DataLibrary.NormeZa normeZa);
        /// <summary>
        /// Evaluates a Formula object with a PropertyItems parameter set over rangeUri and returns
        /// the values as a NormeZa, the same type the data reads return.
        /// </summary>
        ObteTo.DataLibrary.NormeZa ExecuteFormula(Formula formula, ObteTo.Gdm.Base.PropertyItems parameters, string rangeUri);
        /// <summary>
        /// Data licenses have an id-based delete and single and bulk ref-based create and update
        /// calls, and offer no URI or code lookup.
        /// </summary>
        DataLicenses GetAllDataLicenses();
        DataLicense GetDataLicense(Int32 id);
        Boolean DeleteDataLicense(Int32 id);
        Boolean UpdateDataLicense(ref DataLicense license);
        Boolean CreateDataLicense(ref DataLicense license);
        Boolean UpdateDataLicenses(ref DataLicenses licenses);
        Boolean CreateDataLicenses(ref DataLicenses licenses);
        /// <summary>
        /// Suppliers come in two shapes, DataSupplier and DataSupplierInfo. Each can be fetched by
        /// a string code or an Int32 id, and each has its own create and update calls.
        /// </summary>
        DataSuppliers GetAllDataSuppliers();
        DataSupplierInfos GetAllDataSupplierInfos();
        DataSupplier GetDataSupplierForCode(string code);
        DataSupplierInfo GetDataSupplierInfoForCode(string code);
        DataSupplier GetDataSupplier(Int32 id);
        DataSupplierInfo GetDataSupplierInfo(Int32 id);
        Boolean DeleteDataSupplier(Int32 id);
        Boolean UpdateDataSupplier(ref DataSupplier supplier);
        Boolean CreateDataSupplier(ref DataSupplier supplier);
        Boolean UpdateDataSuppliers(ref DataSuppliers suppliers);
        Boolean CreateDataSuppliers(ref DataSuppliers suppliers);
        Boolean CreateDataSupplierInfo(ref DataSupplierInfo supplier);
        Boolean UpdateDataSupplierInfo(ref DataSupplierInfo supplier);
        Boolean CreateDataSupplierInfos(ref DataSupplierInfos suppliers);
        Boolean UpdateDataSupplierInfos(ref DataSupplierInfos suppliers);
        /// <summary>
        /// License users are handled through the license id. RemoveDataLicenseUsers takes a batch
        /// of user ids, and DeleteDataUser removes a single user by id.
        /// </summary>
        Users GetDataLicenseUsers(Int32 licenseId);
        Boolean RemoveDataLicenseUsers(Int32 licenseId, ObteTo.Gdm.Base.Int32Collection userIds);
        Boolean DeleteDataUser(Int32 id);
        /// <summary>
        /// Contacts can only be read by id, and have singular and bulk ref-based writes.
        /// </summary>
        DataContact GetDataContact(Int32 id);
        Boolean DeleteDataContact(Int32 id);
        Boolean UpdateDataContact(ref DataContact contact);
        Boolean CreateDataContact(ref DataContact contact);
        Boolean UpdateDataContacts(ref DataContacts contacts);
        Boolean CreateDataContacts(ref DataContacts contacts);
        /// <summary>
        /// Content is listed through infos but fetched as full DataContent by code or id. The
        /// writes take DataContent and DataContents by ref.
        /// </summary>
        DataContentInfos GetAllDataContentInfos();
        DataContent GetDataContentForCode(string code);
        DataContent GetDataContent(Int32 id);
        Boolean DeleteDataContent(Int32 id);
        Boolean UpdateDataContent(ref DataContent content);
        Boolean CreateDataContent(ref DataContent content);
        Boolean UpdateDataContents(ref DataContents contents);
        Boolean CreateDataContents(ref DataContents contents);
        /// <summary>
        /// SearchDataFiles pages its results like the other searches. Files can be written either
        /// as a full DataContentFile or as a DataContentFileInfo, singly or in bulk.
        /// </summary>
        DataContentFileInfos SearchDataFiles(ContentSearchCriteria criteria, Int32 page, Int32 pageSize);
        DataContentFileInfos GetAllDataContentFileInfos();
        DataContentFile GetDataContentFileForCode(string code);
        DataContentFile GetDataContentFile(Int32 id);
        DataContentFileInfo GetDataContentFileInfo(Int32 id);
        Boolean DeleteDataContentFile(Int32 id);
        Boolean UpdateDataContentFile(ref DataContentFile contentFile);
        Boolean CreateDataContentFile(ref DataContentFile contentFile);
        Boolean UpdateDataContentFiles(ref DataContentFiles contentFiles);
        Boolean CreateDataContentFiles(ref DataContentFiles contentFiles);
        Boolean UpdateDataContentFileInfo(ref DataContentFileInfo contentFile);
        Boolean CreateDataContentFileInfo(ref DataContentFileInfo contentFile);
        Boolean UpdateDataContentFileInfos(ref DataContentFileInfos contentFiles);
        Boolean CreateDataContentFileInfos(ref DataContentFileInfos contentFiles);
        /// <summary>
        /// Content sets can be fetched by code or id and have singular and bulk ref-based writes.
        /// </summary>
        DataContentSets GetAllDataContentSets();
        DataContentSet GetDataContentSetForCode(string code);
        DataContentSet GetDataContentSet(Int32 id);
        Boolean DeleteDataContentSet(Int32 id);
        Boolean UpdateDataContentSet(ref DataContentSet contentSet);
        Boolean CreateDataContentSet(ref DataContentSet contentSet);
        Boolean UpdateDataContentSets(ref DataContentSets contentSets);
        Boolean CreateDataContentSets(ref DataContentSets contentSets);
        /// <summary>
        /// A DataLoad can be found by a file name, a collection of file names or an id.
        /// GetDataLoadForFiles returns a single DataLoad for many names.
        /// </summary>
        DataLoads SearchDataLoads(DataLoadSearchCriteria criteria, Int32 page, Int32 pageSize);
        /// <summary>
        /// The notification log and the Gdmx file are returned as plain strings keyed by a file
        /// name or a load id.
        /// </summary>
        string GetDataLoadNotificationLogForFile(string filename);
        string GetDataLoadNotificationLog(Int32 id);
        string GetDataLoadGdmxFile(string filename);
        DataLoad GetDataLoadForFile(string filename);
        DataLoad GetDataLoadForFiles(ObteTo.Gdm.Base.StringCollection filenames);
        DataLoad GetDataLoad(Int32 id);
        Boolean DeleteDataLoad(Int32 id);
        Boolean UpdateDataLoad(ref DataLoad dataLoad);
        Boolean CreateDataLoad(ref DataLoad dataLoad);
        /// <summary>
        /// Packages can be read by code or id, and dataset packages by URI or id. Both have
        /// single-item ref writes only.
        /// </summary>
        DataPackageInfos GetAllDataPackageInfos();
        DataPackages GetAllDataPackages();
        DataPackage GetDataPackageForCode(string code);
        DataPackage GetDataPackage(Int32 id);
        Boolean DeleteDataPackage(Int32 id);
        Boolean UpdateDataPackage(ref DataPackage package);
        Boolean CreateDataPackage(ref DataPackage package);
        DatasetPackage GetDatasetPackageForUri(string uri);
        DatasetPackage GetDatasetPackage(Int32 id);
        Boolean DeleteDatasetPackageForUri(string uri);
        Boolean DeleteDatasetPackage(Int32 id);
        Boolean UpdateDatasetPackage(ref DatasetPackage datasetPackage);
        Boolean CreateDatasetPackage(ref DatasetPackage datasetPackage);
        /// <summary>
        /// Subscriptions can be fetched by code or id and have singular and bulk ref-based writes.
        /// </summary>
        DataSubscriptions GetAllDataSubscriptions();
        DataSubscription GetDataSubscriptionForCode(string code);
        DataSubscription GetDataSubscription(Int32 id);
        Boolean DeleteDataSubscription(Int32 id);
        Boolean UpdateDataSubscription(ref DataSubscription subscription);
        Boolean CreateDataSubscription(ref DataSubscription subscription);
        Boolean UpdateDataSubscriptions(ref DataSubscriptions subscriptions);
        Boolean CreateDataSubscriptions(ref DataSubscriptions subscriptions);
        /// <summary>
        /// Takes a list of relation URIs and returns only a flag.
        /// </summary>
        Boolean MapDataContentRelations(ObteTo.Gdm.Base.StringCollection relationUris);
        /// <summary>
        /// Output files can be fetched by id or code, or as a collection for a content URI. Their
        /// writes follow the same singular and bulk ref pattern as the content files.
        /// </summary>
        DataOutputFileInfos GetAllDataOutputFileInfos();
        DataOutputFiles GetAllDataOutputFiles();
        DataOutputFile GetDataOutputFile(Int32 id);
        DataOutputFile GetDataOutputFileForCode(string code);
        DataOutputFiles GetDataOutputFilesForContentUri(string contentUri);
        Boolean DeleteDataOutputFile(Int32 id);
        Boolean UpdateDataOutputFile(ref DataOutputFile outputFile);
        Boolean CreateDataOutputFile(ref DataOutputFile outputFile);
        Boolean UpdateDataOutputFiles(ref DataOutputFiles outputFiles);
        Boolean CreateDataOutputFiles(ref DataOutputFiles outputFiles);
        /// <summary>
        /// A quality name can yield many entries, while GetLatestAutomaticDataQuality picks one
        /// AutomaticDataQuality for the name.
        /// </summary>
        DataQualityInfos GetAllDataQualityInfos();
        DataQualityInfos GetDataQualityInfos(string name);
        AutomaticDataQualities GetAllAutomaticDataQualities();
        AutomaticDataQualities GetAutomaticDataQualities(string name);
        AutomaticDataQuality GetLatestAutomaticDataQuality(string name);
        AutomaticDataQuality GetAutomaticDataQuality(Int32 id);
        /// <summary>
        /// Runs a check for the given AutomaticDataQuality over a period code and a range, and
        /// returns a QualityCheck. The asTest flag is passed to the implementation.
        /// </summary>
        QualityCheck CheckHistory(AutomaticDataQuality dataQuality, string periodCode, string range, Boolean asTest);
        /// <summary>
        /// One flag applies to every id in the batch, so enabling some checks and disabling others
        /// takes two calls.
        /// </summary>
        Boolean EnableAutoQualityChecks(ObteTo.Gdm.Base.Int32Collection ids, Boolean isEnabled);
        Boolean DeleteQualityCheckVersion(Int32 id);
        Boolean DeleteQualityCheckVersions(ObteTo.Gdm.Base.Int32Collection ids);
        /// <summary>
        /// Sets the DeployState of a single check version by id. RollbackAutomaticDataQuality works
        /// by name instead.
        /// </summary>
        Boolean SetAutoQualityCheckVersionState(Int32 id, ObteTo.Gdm.Base.DeployState state);
        Boolean RollbackAutomaticDataQuality(string name);
        Boolean DeleteAutomaticDataQuality(Int32 id);
        Boolean DeleteAutomaticDataQualities(ObteTo.Gdm.Base.Int32Collection ids);
        Boolean UpdateAutomaticDataQualities(ref AutomaticDataQualities dataQualities);
        Boolean UpdateAutomaticDataQuality(ref AutomaticDataQuality dataQuality);
        Boolean CreateAutomaticDataQualities(ref AutomaticDataQualities dataQualities);
        Boolean CreateAutomaticDataQuality(ref AutomaticDataQuality dataQuality);
        /// <summary>
        /// Returns period codes as strings for a group id and a period code.
        /// </summary>
        ObteTo.Gdm.Base.StringCollection SearchGroupPeriodCode(Int32 groupId, string periodCode);
        /// <summary>
        /// The count call takes the same criteria without paging, so a caller can work out the page
        /// count. With 45 suspects and a pageSize of 20, that is 45 divided by 20 rounded up, which
        /// gives 3 pages.
        /// </summary>
        DataSuspects SearchDataSuspects(DataSuspectCriteria criteria, Int32 page, Int32 pageSize);
        Int32 SearchDataSuspectsCount(DataSuspectCriteria criteria);
        /// <summary>
        /// The filter table is keyed by a quality check id and returned as a ViewPropertyTable.
        /// </summary>
        ViewPropertyTable GetDataSuspectFilterTable(Int32 checkId);
        DataSuspects GetDataSuspectsForUris(ObteTo.Gdm.Base.StringCollection uris);
        DataSuspects GetDataSuspectsForUri(string uri);
        ObteTo.Gdm.Base.StringCollection FilterDataSuspects(string fieldName);
        DataSuspect GetDataSuspect(Int32 id);
        Boolean DeleteSuspectAction(Int32 id);
        Boolean DeleteDataSuspect(Int32 id);
        /// <summary>
        /// Sets a status for the data at each URI within rangeUri, using a double value. The plural
        /// form applies the same rangeUri and value to every URI in the list.
        /// </summary>
        Boolean UpdateSuspectStatuses(ObteTo.Gdm.Base.StringCollection uris, string rangeUri, double value);
        Boolean UpdateSuspectStatus(string uri, string rangeUri, double value);
        /// <summary>
        /// Suspect actions and the suspects themselves each have singular and bulk create and
        /// update calls by ref, plus deletes by id.
        /// </summary>
        Boolean UpdateSuspectActions(ref SuspectActions actions);
        Boolean UpdateSuspectAction(ref SuspectAction action);
        Boolean CreateSuspectActions(ref SuspectActions actions);
        Boolean CreateSuspectAction(ref SuspectAction action);
        Boolean UpdateDataSuspects(ref DataSuspects suspects);
        Boolean UpdateDataSuspect(ref DataSuspect suspect);
        Boolean CreateDataSuspects(ref DataSuspects suspects);
        Boolean CreateDataSuspect(ref DataSuspect suspect);
        /// <summary>
        /// The quality check search pairs a paged search with a count on the same criteria, in the
        /// same way as the suspect search.
        /// </summary>
        QualityChecks SearchQualityChecks(QualityCheckSearchCriteria criteria, Int32 page, Int32 pageSize);
        Int32 SearchQualityChecksCount(QualityCheckSearchCriteria criteria);
        QualityChecks GetQualityChecks(ObteTo.Gdm.Base.Int32Collection ids);
        ViewPropertyTable GetQualityCheckFilterTable();
        StandardChecks GetAllStandardChecks();
        /// <summary>
        /// Takes two DateTime bounds for the range. Whether the ends of that range are included is
        /// left to the implementation.
        /// </summary>
        QualityChecks GetQualityChecksForRange(DateTime from, DateTime to);
        QualityChecks GetAllQualityChecks();
        QualityCheck GetQualityCheck(Int32 id);
        Boolean DeleteQualityCheck(Int32 id);
        Boolean DeleteQualityChecks(ObteTo.Gdm.Base.Int32Collection ids);
        /// <summary>
        /// Takes a list of URIs and returns only a flag.
        /// </summary>
        Boolean CheckDataCompleteness(ObteTo.Gdm.Base.StringCollection uris);
        /// <summary>
        /// The document calls pass DocumentInfo by value, so the caller's variable is never
        /// replaced. GetDocument and GetDocuments take a DocumentInfo as the lookup argument and
        /// return one.
        /// </summary>
        Boolean SaveDocument(DocumentInfo document);
        Boolean SaveDocuments(DocumentInfos documents);
        Boolean UpdateDocument(DocumentInfo document);
        Boolean UpdateDocuments(DocumentInfos documents);
        Boolean DeleteDocument(DocumentInfo document);
        Boolean DeleteDocuments(DocumentInfos documents);
        DocumentInfo GetDocument(DocumentInfo document);
        DocumentInfos GetDocuments(DocumentInfos documents);
        /// <summary>
        /// Events hang off an owner identified by refId, and OriginKind says what kind of owner it
        /// is, so the same Event type serves several owner kinds. The create and update calls take
        /// Event or Events by ref.
        /// </summary>
        Boolean CreateEvent(Int32 refId, ref Event @event, ObteTo.Gdm.Base.OriginKind kind);
        Boolean CreateEvents(Int32 refId, ref Events events, ObteTo.Gdm.Base.OriginKind kind);
        Boolean UpdateEvent(Int32 refId, ref Event @event, ObteTo.Gdm.Base.OriginKind kind);
        Boolean UpdateEvents(Int32 refId, ref Events events, ObteTo.Gdm.Base.OriginKind kind);
        /// <summary>
        /// The delete calls need the OriginKind as well as the event id, so an id on its own does
        /// not pick out an event here.
        /// </summary>
        Boolean DeleteEvent(Int32 id, ObteTo.Gdm.Base.OriginKind kind);
        Boolean DeleteEvents(ObteTo.Gdm.Base.Int32Collection ids, ObteTo.Gdm.Base.OriginKind kind);
        Events GetEvents(Int32 refId, ObteTo.Gdm.Base.OriginKind kind);
        Events GetEventsForRefIds(ObteTo.Gdm.Base.Int32Collection refIds, ObteTo.Gdm.Base.OriginKind kind);
        Events SearchEvents(EventSearchCriteria criteria, Int32 page, Int32 pageSize);
        /// <summary>
        /// Root groups are created under a rootName with an initial list of model ids and a
        /// GroupModelKind. CreateGroup drops the root name but keeps the model list.
        /// </summary>
        Boolean CreateRootGroup(string rootName, ref GroupInfo group, ObteTo.Gdm.Base.Int32Collection modelIds, GroupModelKind kind);
        Boolean CreateGroup(ref GroupInfo group, ObteTo.Gdm.Base.Int32Collection modelIds, GroupModelKind kind);
        /// <summary>
        /// Dynamic groups take SearchCriteria instead of model ids. GetDynamicGroupCriteria reads
        /// those criteria back, and SearchDynamicGroup runs them one page at a time.
        /// </summary>
        Boolean CreateDynamicRootGroup(string rootName, ref GroupInfo group, SearchCriteria criteria);
        Boolean CreateDynamicGroup(ref GroupInfo group, SearchCriteria criteria);
        Boolean UpdateDynamicGroup(ref GroupInfo group, SearchCriteria criteria);
        Boolean UpdateGroup(ref GroupInfo group);
        /// <summary>
        /// CopyGroup returns the copy through newGroup by ref, while MoveGroup and MoveRootGroup
        /// return only a flag.
        /// </summary>
        Boolean CopyGroup(Int32 groupId, Int32 toGroupId, string toRootName, ref GroupInfo newGroup, CopyOption options);
        Boolean MoveGroup(Int32 groupId, Int32 toGroupId);
        Boolean MoveRootGroup(Int32 groupId, string fromRootName, string toRootName);
        /// <summary>
        /// Turns a dynamic group into one of the given GroupModelKind, and passes the group by ref
        /// so its new form can reach the caller.
        /// </summary>
        Boolean ConvertDynamicGroup(ref GroupInfo group, GroupModelKind kind);
        Boolean DeleteGroup(Int32 id);
        Boolean DeleteGroupForUri(string uri);
        GroupInfo GetGroupInfo(Int32 id);
        GroupInfo GetGroupInfoForUri(string uri);
        SearchCriteria GetDynamicGroupCriteria(Int32 id);
        Group GetGroup(Int32 id);
        Group GetGroupForUri(string uri);
        /// <summary>
        /// Root groups are listed by root name, and GetAllGroups filters by GroupKind.
        /// </summary>
        Groups GetRootGroups(string rootName);
        Groups GetAllGroups(GroupKind kind);
        SearchResult SearchDynamicGroup(Int32 groupId, Int32 page, Int32 pageSize);
        /// <summary>
        /// Each group search has a URI-only twin that returns a StringCollection for the same
        /// criteria and paging.
        /// </summary>
        GroupInfos SearchGroups(GroupSearchCriteria criteria, Int32 page, Int32 pageSize);
        GroupInfos SearchGroupsForEvents(EventSearchCriteria criteria, Int32 page, Int32 pageSize);
        ObteTo.Gdm.Base.StringCollection SearchGroupUris(GroupSearchCriteria criteria, Int32 page, Int32 pageSize);
        /// <summary>
        /// Group membership is set per GroupModelKind. Each add or remove call has an id form and a
        /// URI form, and the membership reads are paged.
        /// </summary>
        Boolean CreateGroupModel(Int32 groupId, ref Model model, GroupModelKind kind);
        Boolean AddModelsToGroup(ObteTo.Gdm.Base.Int32Collection modelIds, Int32 groupId, GroupModelKind kind);
        Boolean AddModelsToGroupForUri(ObteTo.Gdm.Base.StringCollection modelUris, string groupUri, GroupModelKind kind);
        Boolean RemoveModelsFromGroup(ObteTo.Gdm.Base.Int32Collection modelIds, Int32 groupId, GroupModelKind kind);
        Boolean RemoveModelsFromGroupForUri(ObteTo.Gdm.Base.StringCollection modelUris, string groupUri, GroupModelKind kind);
        ModelInfos GetModelsForGroup(Int32 groupId, GroupModelKind kind, Int32 page, Int32 pageSize);
        ModelInfos GetModelsForGroupUri(string groupUri, GroupModelKind kind, Int32 page, Int32 pageSize);
        ObteTo.Gdm.Base.StringCollection GetModelUrisForGroup(Int32 groupId, GroupModelKind kind, Int32 page, Int32 pageSize);
        ObteTo.Gdm.Base.StringCollection GetModelUrisForGroupUri(string groupUri, GroupModelKind kind, Int32 page, Int32 pageSize);
        /// <summary>
        /// Identities follow the same refId and OriginKind pattern as events, including the need
        /// for the kind on delete.
        /// </summary>
        Boolean CreateIdentity(Int32 refId, ref Identity identity, ObteTo.Gdm.Base.OriginKind kind);
        Boolean CreateIdentities(Int32 refId, ref Identities identities, ObteTo.Gdm.Base.OriginKind kind);
        Boolean UpdateIdentity(Int32 refId, ref Identity identity, ObteTo.Gdm.Base.OriginKind kind);
        Boolean UpdateIdentities(Int32 refId, ref Identities identities, ObteTo.Gdm.Base.OriginKind kind);
        Boolean DeleteIdentity(Int32 id, ObteTo.Gdm.Base.OriginKind kind);
        Boolean DeleteIdentities(ObteTo.Gdm.Base.Int32Collection ids, ObteTo.Gdm.Base.OriginKind kind);
        Identities GetIdentities(Int32 refId, ObteTo.Gdm.Base.OriginKind kind);
        Identities GetIdentitiesForRefIds(ObteTo.Gdm.Base.Int32Collection refIds, ObteTo.Gdm.Base.OriginKind kind);
        /// <summary>
        /// ModelInfo and Model are separate types. The Info calls handle ModelInfo, while
        /// CreateModel and the calls after it handle the full Model.
        /// </summary>
        Boolean CreateModelInfo(ref ModelInfo model);
        Boolean CreateModelInfos(ref ModelInfos models);
        Boolean UpdateModelInfo(ref ModelInfo model);
        Boolean UpdateModelInfos(ref ModelInfos models);
        ModelInfo GetModelInfo(Int32 id);
        ModelInfos GetModelInfos(ObteTo.Gdm.Base.Int32Collection ids);
        ModelInfo GetModelInfoForUri(string uri);
        ModelInfos GetModelInfosForUris(ObteTo.Gdm.Base.StringCollection uris);
        /// <summary>
        /// The model deletes accept one id, a batch of ids, one URI or a batch of URIs.
        /// </summary>
        Boolean DeleteModel(Int32 id);
        Boolean DeleteModels(ObteTo.Gdm.Base.Int32Collection ids);
        Boolean DeleteModelForUri(string uri);
        Boolean DeleteModelsForUris(ObteTo.Gdm.Base.StringCollection uris);
        /// <summary>
        /// Takes URIs together with a ValidationCriteria and returns a StringCollection, so the
        /// result is a set of URIs rather than a flag.
        /// </summary>
        ObteTo.Gdm.Base.StringCollection ValidateUris(ObteTo.Gdm.Base.StringCollection uris, ObteTo.Gdm.Base.ValidationCriteria criteria);
        /// <summary>
        /// The model searches return ModelInfos, FormulaModels or a plain URI list over the same
        /// paging. SearchModelsForEvents uses event criteria.
        /// </summary>
        ModelInfos SearchModels(ModelSearchCriteria criteria, Int32 page, Int32 pageSize);
        FormulaModels SearchFormulaModels(ModelSearchCriteria criteria, Int32 page, Int32 pageSize);
        ModelInfos SearchModelsForEvents(EventSearchCriteria criteria, Int32 page, Int32 pageSize);
        ObteTo.Gdm.Base.StringCollection SearchModelUris(ModelSearchCriteria criteria, Int32 page, Int32 pageSize);
        Boolean CreateModel(ref Model model);
        Boolean CreateModels(ref Models models);
        Boolean UpdateModel(ref Model model);
        Boolean UpdateModels(ref Models models);
        /// <summary>
        /// UpdateModelDetails and the GetModelDetails reads are separate from UpdateModel and
        /// GetModel, which gives two read and write paths for one Model.
        /// </summary>
        Boolean UpdateModelDetails(ref Model model);
        Boolean CopyModel(Int32 modelId, ref Model newModel, CopyOption options);
        Model GetModel(Int32 id);
        Model GetModelDetails(Int32 id);
        Models GetModels(ObteTo.Gdm.Base.Int32Collection ids);
        Model GetModelForUri(string uri);
        Model GetModelDetailsForUri(string uri);
        Models GetModelsForUris(ObteTo.Gdm.Base.StringCollection uris);
        /// <summary>
        /// Models can be selected by a template code. The count form adds an isView flag.
        /// </summary>
        Models GetModelsForTemplate(string code);
        Int32 GetModelCountForTemplate(string code, Boolean isView);
        /// <summary>
        /// Applies one NodeItems value set to every URI in the list.
        /// </summary>
        Boolean UpdateBulkModels(ObteTo.Gdm.Base.StringCollection uris, ObteTo.Gdm.Base.NodeItems values);
        /// <summary>
        /// Property writes take ModelPropertyValues or ModelPropertyTable by ref, keyed by an id or
        /// a URI. The table forms take a property name on the read side.
        /// </summary>
        Boolean UpdateModelProperties(Int32 id, ref ModelPropertyValues values);
        Boolean UpdateModelPropertiesForUri(string uri, ref ModelPropertyValues values);
        Boolean UpdateModelPropertyTable(Int32 id, ref ModelPropertyTable table);
        Boolean UpdateModelPropertyTableForUri(string uri, ref ModelPropertyTable table);
        Boolean UpdateModelPropertyTables(ObteTo.Gdm.Base.Int32Collection ids, ref ModelPropertyTables tables);
        Boolean UpdateModelPropertyTablesForUris(ObteTo.Gdm.Base.StringCollection uris, ref ModelPropertyTables tables);
        ModelPropertyValues GetModelProperties(Int32 id);
        ModelPropertyValues GetModelPropertiesForUri(string uri);
        ModelPropertyValues GetModelPropertiesForUris(ObteTo.Gdm.Base.StringCollection uris);
        ModelPropertyValues GetModelPropertyForUris(ObteTo.Gdm.Base.StringCollection uris, string propertyName);
        ModelPropertyTable GetModelPropertyTable(Int32 id, string propertyName);
        ModelPropertyTable GetModelPropertyTableForUri(string uri, string propertyName);
        ModelPropertyTables GetModelPropertyTablesForUris(ObteTo.Gdm.Base.StringCollection uris, string propertyName);
        /// <summary>
        /// Returns the versions of a single property, identified by the model id and the property
        /// id.
        /// </summary>
        ModelPropertyVersions GetModelPropertyVersions(Int32 modelId, Int32 propertyId);
        /// <summary>
        /// Builds one ViewPropertyTable across several models for a named property, limited to the
        /// listed property names.
        /// </summary>
        ViewPropertyTable GetCollectionPropertiesTable(ObteTo.Gdm.Base.Int32Collection modelIds, string propertyName, ObteTo.Gdm.Base.StringCollection propertyNames);
        ViewPropertyTable GetCollectionPropertiesTableForUris(ObteTo.Gdm.Base.StringCollection modelUris, string propertyName, ObteTo.Gdm.Base.StringCollection propertyNames);
        /// <summary>
        /// SearchModelProperties and SearchCollectionProperties take the same
        /// PropertySearchCriteria and paging but return different shapes.
        /// </summary>
        ModelProperties SearchModelProperties(PropertySearchCriteria criteria, Int32 page, Int32 pageSize);
        ModelPropertyTable SearchCollectionProperties(PropertySearchCriteria criteria, Int32 page, Int32 pageSize);
        /// <summary>
        /// GetAllModelPropertiesForUris and UpdateAllModelProperties trade a PropertyTable in both
        /// directions, and the update takes it by value.
        /// </summary>
        PropertyTable GetAllModelPropertiesForUris(ObteTo.Gdm.Base.StringCollection uris);
        Boolean UpdateAllModelProperties(PropertyTable table);
        /// <summary>
        /// Links to a model are read by direction: all links, links from the model, or links to it.
        /// Each link has singular and bulk writes by ref.
        /// </summary>
        ModelLinks GetAllModelLinks(Int32 modelId);
        ModelLinks GetLinksFromModel(Int32 modelId);
        ModelLinks GetLinksToModel(Int32 modelId);
        ModelLink GetModelLink(Int32 id);
        ModelLinks GetModelLinks(ObteTo.Gdm.Base.Int32Collection ids);
        Boolean DeleteModelLink(Int32 id);
        Boolean DeleteModelLinks(ObteTo.Gdm.Base.Int32Collection ids);
        Boolean UpdateModelLink(ref ModelLink link);
        Boolean UpdateModelLinks(ref ModelLinks links);
        Boolean CreateModelLink(ref ModelLink link);
        Boolean CreateModelLinks(ref ModelLinks links);
        /// <summary>
        /// CreateProfileForUri ties the new profile to a URI, while CreateProfile relies on what
        /// the Profile object itself carries.
        /// </summary>
        Boolean CreateProfile(ref Profile profile);
        Boolean UpdateProfile(ref Profile profile);
        Boolean UpdateProfiles(ref Profiles profiles);
        Boolean CreateProfileForUri(string uri, ref Profile profile);
        Boolean CopyProfile(Int32 profileId, Int32 modelId, ref Profile newProfile, CopyOption options);
        Boolean CopyProfileForUri(string profileUri, string modelUri, ref Profile newProfile, CopyOption options);
        /// <summary>
        /// Move returns the moved Profile instead of a flag, so a null or empty result is the only
        /// sign available that nothing was moved.
        /// </summary>
        Profile MoveProfile(Int32 profileId, Int32 modelId, string name);
        Profile MoveProfileForUri(string profileUri, string modelUri, string name);
        Boolean DeleteProfile(Int32 id);
        Boolean DeleteProfiles(ObteTo.Gdm.Base.Int32Collection ids);
        Boolean DeleteProfileForUri(string uri);
        Boolean DeleteProfilesForUris(ObteTo.Gdm.Base.StringCollection uris);
        Profile GetProfile(Int32 id);
        Profile GetProfileForUri(string uri);
        Profiles GetProfilesForUris(ObteTo.Gdm.Base.StringCollection uris);
        ProfileInfo GetProfileInfo(Int32 id);
        ProfileInfos GetProfileInfos(ObteTo.Gdm.Base.Int32Collection ids);
        ProfileInfo GetProfileInfoForUri(string uri);
        ProfileInfos GetProfileInfosForUris(ObteTo.Gdm.Base.StringCollection uris);
        /// <summary>
        /// Version writes carry the values as a NormeZa beside the Version. CreateVersionsForUris
        /// takes Versions by value, so that caller's reference is not replaced.
        /// </summary>
        Boolean CreateVersionForUri(string uri, ref Version version, ObteTo.DataLibrary.NormeZa normeZa);
        Boolean CreateVersionsForUris(ObteTo.Gdm.Base.StringCollection uris, Versions versions, ObteTo.DataLibrary.NormeZas normeZas);
        Boolean CreateVersion(ref Version version, ObteTo.DataLibrary.NormeZa normeZa);
        Boolean UpdateVersion(ref Version version, ObteTo.DataLibrary.NormeZa normeZa);
        Boolean UpdateVersions(ref Versions versions, ObteTo.DataLibrary.NormeZas normeZas);
        Boolean CopyVersion(Int32 versionId, Int32 profileId, ref Version newVersion, CopyOption options);
        Boolean CopyVersionForUri(string versionUri, string profileUri, ref Version newVersion, CopyOption options);
        /// <summary>
        /// The deleteData flag is passed with each version delete, in both the id and URI forms.
        /// </summary>
        Boolean DeleteVersion(Int32 id, Boolean deleteData);
        Boolean DeleteVersions(ObteTo.Gdm.Base.Int32Collection ids, Boolean deleteData);
        Boolean DeleteVersionForUri(string uri, Boolean deleteData);
        Boolean DeleteVersionsForUris(ObteTo.Gdm.Base.StringCollection uris, Boolean deleteData);
        Version GetVersion(Int32 id);
        Versions GetVersions(ObteTo.Gdm.Base.Int32Collection ids);
        Version GetVersionForUri(string uri);
        Versions GetVersionsForUris(ObteTo.Gdm.Base.StringCollection uris);
        VersionInfo GetVersionInfo(Int32 id);
        VersionInfos GetVersionInfos(ObteTo.Gdm.Base.Int32Collection ids);
        VersionInfo GetVersionInfoForUri(string uri);
        VersionInfos GetVersionInfosForUris(ObteTo.Gdm.Base.StringCollection uris);
        /// <summary>
        /// Returns the formula text for a model URI as a string.
        /// </summary>
        string GetFormulaForModelUri(string uri);
        /// <summary>
        /// Curves follow the shape of the profile calls: create, update, copy into a model, move
        /// and delete. UpdateCurveInfo writes the info form.
        /// </summary>
        Boolean CreateCurveForUri(string uri, ref Curve curve);
        Boolean CreateCurve(ref Curve curve);
        Boolean UpdateCurve(ref Curve curve);
        Boolean UpdateCurveInfo(ref CurveInfo curve);
        Boolean CopyCurve(Int32 curveId, Int32 modelId, ref Curve newCurve, CopyOption options);
        Boolean CopyCurveForUri(string curveUri, string modelUri, ref Curve newCurve, CopyOption options);
        /// <summary>
        /// Like MoveProfile, MoveCurve returns the curve instead of a flag.
        /// </summary>
        Curve MoveCurve(Int32 curveId, Int32 modelId, string name);
        Curve MoveCurveForUri(string curveUri, string modelUri, string name);
        Boolean DeleteCurve(Int32 id);
        Boolean DeleteCurves(ObteTo.Gdm.Base.Int32Collection ids);
        Curve GetCurve(Int32 id);
        Curves GetCurves(ObteTo.Gdm.Base.Int32Collection ids);
        CurveInfo GetCurveInfo(Int32 id);
        CurveInfos GetCurveInfos(ObteTo.Gdm.Base.Int32Collection ids);
        Curve GetCurveForUri(string uri);
        Curves GetCurvesForUris(ObteTo.Gdm.Base.StringCollection uris);
        CurveInfo GetCurveInfoForUri(string uri);
        CurveInfos GetCurveInfosForUris(ObteTo.Gdm.Base.StringCollection uris);
        /// <summary>
        /// The process log is read back as a string by curve id or URI. The write side supplies it
        /// through the processLog arguments of the curve data setters.
        /// </summary>
        string GetCurveProcessLog(Int32 id);
        string GetCurveProcessLogForUri(string uri);
        /// <summary>
        /// Curve dates are created under a URI and read by id or URI. GetCurveDatesForUri returns
        /// every date under one URI, while GetCurveDateForUri returns one.
        /// </summary>
        Boolean CreateCurveDateForUri(string uri, ref CurveDate curveDate);
        Boolean UpdateCurveDate(ref CurveDate curveDate);
        Boolean DeleteCurveDate(Int32 id);
        Boolean DeleteCurveDates(ObteTo.Gdm.Base.Int32Collection ids);
        CurveDate GetCurveDate(Int32 id);
        CurveDates GetCurveDates(ObteTo.Gdm.Base.Int32Collection ids);
        CurveDate GetCurveDateForUri(string uri);
        CurveDates GetCurveDatesForUris(ObteTo.Gdm.Base.StringCollection uris);
        CurveDates GetCurveDatesForUri(string uri);
        /// <summary>
        /// Status is set by URI with a VersionStatus value. The plural form applies one status to
        /// the whole list.
        /// </summary>
        Boolean SetCurveDateStatus(string uri, VersionStatus status);
        Boolean SetCurveDatesStatus(ObteTo.Gdm.Base.StringCollection uris, VersionStatus status);
        /// <summary>
        /// Curve versions mirror curve dates, including the VersionStatus setters.
        /// </summary>
        Boolean CreateCurveVersionForUri(string uri, ref CurveVersion version);
        Boolean UpdateCurveVersion(ref CurveVersion version);
        Boolean DeleteCurveVersion(Int32 id);
        Boolean DeleteCurveVersions(ObteTo.Gdm.Base.Int32Collection ids);
        CurveVersion GetCurveVersion(Int32 id);
        CurveVersions GetCurveVersions(ObteTo.Gdm.Base.Int32Collection ids);
        CurveVersion GetCurveVersionForUri(string uri);
        CurveVersions GetCurveVersionsForUris(ObteTo.Gdm.Base.StringCollection uris);
        Boolean SetCurveVersionStatus(string uri, VersionStatus status);
        Boolean SetCurveVersionsStatus(ObteTo.Gdm.Base.StringCollection uris, VersionStatus status);
        /// <summary>
        /// Tenors and tenor versions are created under a URI. GetTenorInfosForUri and
        /// GetTenorVersionsForUri return collections for a single URI.
        /// </summary>
        Boolean CreateTenorForUri(string uri, ref Tenor tenor);
        Boolean UpdateTenor(ref Tenor tenor);
        Boolean DeleteTenor(Int32 id);
        Boolean DeleteTenors(ObteTo.Gdm.Base.Int32Collection ids);
        Tenor GetTenor(Int32 id);
        Tenors GetTenors(ObteTo.Gdm.Base.Int32Collection ids);
        Tenor GetTenorForUri(string uri);
        Tenors GetTenorsForUris(ObteTo.Gdm.Base.StringCollection uris);
        TenorInfos GetTenorInfosForUri(string uri);
        Boolean CreateTenorVersionForUri(string uri, ref TenorVersion version);
        Boolean UpdateTenorVersion(ref TenorVersion version);
        Boolean DeleteTenorVersion(Int32 id);
        Boolean DeleteTenorVersions(ObteTo.Gdm.Base.Int32Collection ids);
        TenorVersion GetTenorVersion(Int32 id);
        TenorVersions GetTenorVersions(ObteTo.Gdm.Base.Int32Collection ids);
        TenorVersion GetTenorVersionForUri(string uri);
        TenorVersions GetTenorVersionsForUris(ObteTo.Gdm.Base.StringCollection uris);
        TenorVersions GetTenorVersionsForUri(string uri);
        /// <summary>
        /// The matrix calls repeat the curve layout one for one: entity, dates, versions, tenors
        /// and tenor versions.
        /// </summary>
        Boolean CreateMatrixForUri(string uri, ref Matrix matrix);
        Boolean CreateMatrix(ref Matrix matrix);
        Boolean UpdateMatrix(ref Matrix matrix);
        Boolean CopyMatrix(Int32 matrixId, Int32 modelId, ref Matrix newMatrix, CopyOption options);
        Boolean CopyMatrixForUri(string matrixUri, string modelUri, ref Matrix newMatrix, CopyOption options);
        Matrix MoveMatrix(Int32 matrixId, Int32 modelId, string name);
        Matrix MoveMatrixForUri(string matrixUri, string modelUri, string name);
        Boolean DeleteMatrix(Int32 id);
        Boolean DeleteMatrices(ObteTo.Gdm.Base.Int32Collection ids);
        Matrix GetMatrix(Int32 id);
        Matrices GetMatrices(ObteTo.Gdm.Base.Int32Collection ids);
        MatrixInfo GetMatrixInfo(Int32 id);
        MatrixInfos GetMatrixInfos(ObteTo.Gdm.Base.Int32Collection ids);
        Matrix GetMatrixForUri(string uri);
        Matrices GetMatricesForUris(ObteTo.Gdm.Base.StringCollection uris);
        MatrixInfo GetMatrixInfoForUri(string uri);
        MatrixInfos GetMatrixInfosForUris(ObteTo.Gdm.Base.StringCollection uris);
        string GetMatrixProcessLog(Int32 id);
        string GetMatrixProcessLogForUri(string uri);
        Boolean CreateMatrixDateForUri(string uri, ref MatrixDate matrixDate);
        Boolean UpdateMatrixDate(ref MatrixDate matrixDate);
        Boolean DeleteMatrixDate(Int32 id);
        Boolean DeleteMatrixDates(ObteTo.Gdm.Base.Int32Collection ids);
        MatrixDate GetMatrixDate(Int32 id);
        MatrixDates GetMatrixDates(ObteTo.Gdm.Base.Int32Collection ids);
        MatrixDate GetMatrixDateForUri(string uri);
        MatrixDates GetMatrixDatesForUris(ObteTo.Gdm.Base.StringCollection uris);
        /// <summary>
        /// As for curves, matrix dates and versions take a VersionStatus by URI, singly or for a
        /// list.
        /// </summary>
        Boolean SetMatrixDateStatus(string uri, VersionStatus status);
        Boolean SetMatrixDatesStatus(ObteTo.Gdm.Base.StringCollection uris, VersionStatus status);
        Boolean CreateMatrixVersionForUri(string uri, ref MatrixVersion version);
        Boolean UpdateMatrixVersion(ref MatrixVersion version);
        Boolean DeleteMatrixVersion(Int32 id);
        Boolean DeleteMatrixVersions(ObteTo.Gdm.Base.Int32Collection ids);
        MatrixVersion GetMatrixVersion(Int32 id);
        MatrixVersions GetMatrixVersions(ObteTo.Gdm.Base.Int32Collection ids);
        MatrixVersion GetMatrixVersionForUri(string uri);
        MatrixVersions GetMatrixVersionsForUris(ObteTo.Gdm.Base.StringCollection uris);
        Boolean SetMatrixVersionStatus(string uri, VersionStatus status);
        Boolean SetMatrixVersionsStatus(ObteTo.Gdm.Base.StringCollection uris, VersionStatus status);
        /// <summary>
        /// Matrix tenors and their versions are created under a URI and have no status setters.
        /// </summary>
        Boolean CreateMatrixTenorForUri(string uri, ref MatrixTenor tenor);
        Boolean UpdateMatrixTenor(ref MatrixTenor tenor);
        Boolean DeleteMatrixTenor(Int32 id);
        Boolean DeleteMatrixTenors(ObteTo.Gdm.Base.Int32Collection ids);
        MatrixTenor GetMatrixTenor(Int32 id);
        MatrixTenors GetMatrixTenors(ObteTo.Gdm.Base.Int32Collection ids);
        MatrixTenor GetMatrixTenorForUri(string uri);
        MatrixTenors GetMatrixTenorsForUris(ObteTo.Gdm.Base.StringCollection uris);
        MatrixTenorInfos GetMatrixTenorInfosForUri(string uri);
        Boolean CreateMatrixTenorVersionForUri(string uri, ref MatrixTenorVersion version);
        Boolean UpdateMatrixTenorVersion(ref MatrixTenorVersion version);
        Boolean DeleteMatrixTenorVersion(Int32 id);
        Boolean DeleteMatrixTenorVersions(ObteTo.Gdm.Base.Int32Collection ids);
        MatrixTenorVersion GetMatrixTenorVersion(Int32 id);
        MatrixTenorVersions GetMatrixTenorVersions(ObteTo.Gdm.Base.Int32Collection ids);
        MatrixTenorVersion GetMatrixTenorVersionForUri(string uri);
        MatrixTenorVersions GetMatrixTenorVersionsForUris(ObteTo.Gdm.Base.StringCollection uri);
        /// <summary>
        /// Options have the same entity calls as matrices, but no status setters on their dates or
        /// versions.
        /// </summary>
        Boolean CreateOption(ref Option option);
        Boolean UpdateOption(ref Option option);
        Boolean CreateOptionForUri(string uri, ref Option option);
        /// <summary>
        /// This method shares its name with the CopyOption type used for its last parameter. Inside
        /// the interface the name refers to the type in parameter position.
        /// </summary>
        Boolean CopyOption(Int32 optionId, Int32 modelId, ref Option newOption, CopyOption options);
        Boolean CopyOptionForUri(string optionUri, string modelUri, ref Option newOption, CopyOption options);
        Option MoveOption(Int32 optionId, Int32 modelId, string name);
        Option MoveOptionForUri(string optionUri, string modelUri, string name);
        Boolean DeleteOption(Int32 id);
        Boolean DeleteOptions(ObteTo.Gdm.Base.Int32Collection ids);
        OptionInfo GetOptionInfo(Int32 id);
        OptionInfos GetOptionInfos(ObteTo.Gdm.Base.Int32Collection ids);
        Option GetOption(Int32 id);
        Options GetOptions(ObteTo.Gdm.Base.Int32Collection ids);
        OptionInfo GetOptionInfoForUri(string uri);
        OptionInfos GetOptionInfosForUris(ObteTo.Gdm.Base.StringCollection uris);
        Option GetOptionForUri(string uri);
        Options GetOptionsForUris(ObteTo.Gdm.Base.StringCollection uris);
        /// <summary>
        /// Option dates and versions are created under a URI and read by id or URI, singly or in
        /// bulk.
        /// </summary>
        Boolean CreateOptionDateForUri(string uri, ref OptionDate optionDate);
        Boolean UpdateOptionDate(ref OptionDate optionDate);
        Boolean DeleteOptionDate(Int32 id);
        Boolean DeleteOptionDates(ObteTo.Gdm.Base.Int32Collection ids);
        OptionDate GetOptionDate(Int32 id);
        OptionDates GetOptionDates(ObteTo.Gdm.Base.Int32Collection ids);
        OptionDate GetOptionDateForUri(string uri);
        OptionDates GetOptionDatesForUris(ObteTo.Gdm.Base.StringCollection uris);
        Boolean CreateOptionVersionForUri(string uri, ref OptionVersion version);
        Boolean UpdateOptionVersion(ref OptionVersion version);
        Boolean DeleteOptionVersion(Int32 id);
        Boolean DeleteOptionVersions(ObteTo.Gdm.Base.Int32Collection ids);
        OptionVersion GetOptionVersion(Int32 id);
        OptionVersions GetOptionVersions(ObteTo.Gdm.Base.Int32Collection ids);
        OptionVersion GetOptionVersionForUri(string uri);
        OptionVersions GetOptionVersionsForUris(ObteTo.Gdm.Base.StringCollection uris);
        /// <summary>
        /// Option tenors and option tenor versions follow the matrix tenor pattern.
        /// </summary>
        Boolean CreateOptionTenorForUri(string uri, ref OptionTenor tenor);
        Boolean UpdateOptionTenor(ref OptionTenor tenor);
        Boolean DeleteOptionTenor(Int32 id);
        Boolean DeleteOptionTenors(ObteTo.Gdm.Base.Int32Collection ids);
        OptionTenor GetOptionTenor(Int32 id);
        OptionTenors GetOptionTenors(ObteTo.Gdm.Base.Int32Collection ids);
        OptionTenor GetOptionTenorForUri(string uri);
        OptionTenors GetOptionTenorsForUris(ObteTo.Gdm.Base.StringCollection uris);
        Boolean CreateOptionTenorVersionForUri(string uri, ref OptionTenorVersion version);
        Boolean UpdateOptionTenorVersion(ref OptionTenorVersion version);
        Boolean DeleteOptionTenorVersion(Int32 id);
        Boolean DeleteOptionTenorVersions(ObteTo.Gdm.Base.Int32Collection ids);
        OptionTenorVersion GetOptionTenorVersion(Int32 id);
        OptionTenorVersions GetOptionTenorVersions(ObteTo.Gdm.Base.Int32Collection ids);
        OptionTenorVersion GetOptionTenorVersionForUri(string uri);
        OptionTenorVersions GetOptionTenorVersionsForUris(ObteTo.Gdm.Base.StringCollection uri);
        /// <summary>
        /// Structures repeat the curve layout, including UpdateStructureInfo, copy and move.
        /// </summary>
        Boolean CreateStructureForUri(string uri, ref Structure structure);
        Boolean CreateStructure(ref Structure structure);
        Boolean UpdateStructure(ref Structure structure);
        Boolean UpdateStructureInfo(ref StructureInfo structure);
        Boolean CopyStructure(Int32 structureId, Int32 modelId, ref Structure newStructure, CopyOption options);
        Boolean CopyStructureForUri(string structureUri, string modelUri, ref Structure newStructure, CopyOption options);
        Structure MoveStructure(Int32 structureId, Int32 modelId, string name);
        Structure MoveStructureForUri(string structureUri, string modelUri, string name);
        Boolean DeleteStructure(Int32 id);
        Boolean DeleteStructures(ObteTo.Gdm.Base.Int32Collection ids);
        Structure GetStructure(Int32 id);
        Structures GetStructures(ObteTo.Gdm.Base.Int32Collection ids);
        StructureInfo GetStructureInfo(Int32 id);
        StructureInfos GetStructureInfos(ObteTo.Gdm.Base.Int32Collection ids);
        Structure GetStructureForUri(string uri);
        Structures GetStructuresForUris(ObteTo.Gdm.Base.StringCollection uris);
        StructureInfo GetStructureInfoForUri(string uri);
        StructureInfos GetStructureInfosForUris(ObteTo.Gdm.Base.StringCollection uris);
        /// <summary>
        /// Structure dates and versions are created under a URI, with id and URI reads and no
        /// status setters.
        /// </summary>
        Boolean CreateStructureDateForUri(string uri, ref StructureDate structureDate);
        Boolean UpdateStructureDate(ref StructureDate structureDate);
        Boolean DeleteStructureDate(Int32 id);
        Boolean DeleteStructureDates(ObteTo.Gdm.Base.Int32Collection ids);
        StructureDate GetStructureDate(Int32 id);
        StructureDates GetStructureDates(ObteTo.Gdm.Base.Int32Collection ids);
        StructureDate GetStructureDateForUri(string uri);
        StructureDates GetStructureDatesForUris(ObteTo.Gdm.Base.StringCollection uris);
        Boolean CreateStructureVersionForUri(string uri, ref StructureVersion version);
        Boolean UpdateStructureVersion(ref StructureVersion version);
        Boolean DeleteStructureVersion(Int32 id);
        Boolean DeleteStructureVersions(ObteTo.Gdm.Base.Int32Collection ids);
        StructureVersion GetStructureVersion(Int32 id);
        StructureVersions GetStructureVersions(ObteTo.Gdm.Base.Int32Collection ids);
        StructureVersion GetStructureVersionForUri(string uri);
        StructureVersions GetStructureVersionsForUris(ObteTo.Gdm.Base.StringCollection uris);
        /// <summary>
        /// Subscription status is read as a Boolean by id, and subscribers can only be updated or
        /// deleted by id.
        /// </summary>
        Boolean GetSubscriptionStatus(Int32 id);
        Boolean DeleteSubscriber(Int32 id);
        Boolean UpdateSubscriber(ref Subscriber subscriber);
        /// <summary>
        /// Notification events have bulk deletes and updates but only a singular create.
        /// </summary>
        NotificationEvents GetAllNotificationEvents();
        NotificationEvent GetNotificationEvent(Int32 id);
        Boolean DeleteNotificationEvents(ObteTo.Gdm.Base.Int32Collection ids);
        Boolean DeleteNotificationEvent(Int32 id);
        Boolean UpdateNotificationEvents(ref NotificationEvents events);
        Boolean UpdateNotificationEvent(ref NotificationEvent @event);
        Boolean CreateNotificationEvent(ref NotificationEvent @event);
        /// <summary>
        /// Alerts and the digest are read per user id. The alert method and enable calls apply one
        /// AlertOption or one flag to every id passed.
        /// </summary>
        NotificationAlerts GetNotificationAlerts(Int32 userId);
        NotificationAlert GetNotificationAlert(Int32 id);
        Boolean UpdateNotificationAlertMethods(ObteTo.Gdm.Base.Int32Collection ids, AlertOption options);
        Boolean EnableNotificationAlerts(ObteTo.Gdm.Base.Int32Collection ids, Boolean enable);
        Boolean DeleteNotificationAlerts(ObteTo.Gdm.Base.Int32Collection ids);
        Boolean DeleteNotificationAlert(Int32 id);
        NotificationDigest GetNotificationDigest(Int32 userId);
        Boolean UpdateNotificationDigest(ref NotificationDigest digest);
        Boolean UpdateNotificationAlerts(ref NotificationAlerts alerts);
        Boolean UpdateNotificationAlert(ref NotificationAlert alert);
        Boolean CreateNotificationAlert(ref NotificationAlert alert);
        /// <summary>
        /// Notifications are found through a paged search and dismissed by id with a message
        /// string, singly or for a batch.
        /// </summary>
        Notifications SearchNotifications(NotificationSearchCriteria criteria, Int32 page, Int32 pageSize);
        Boolean DismissNotification(Int32 id, string message);
        Boolean DismissNotifications(ObteTo.Gdm.Base.Int32Collection ids, string message);
        /// <summary>
        /// Users are found by login id rather than numeric id, and their writes take User by ref.
        /// </summary>
        Users GetAllUsers();
        User GetUserForName(string loginId);
        Boolean DeleteUsers(ObteTo.Gdm.Base.Int32Collection ids);
        Boolean DeleteUser(Int32 id);
        Boolean UpdateUser(ref User user);
        Boolean CreateUser(ref User user);
        /// <summary>
        /// Policy groups can be read for everyone, for a login id, by name or by id, with singular
        /// and bulk ref writes.
        /// </summary>
        Policies GetAllPolicies();
        PolicyGroups GetAllPolicyGroups();
        PolicyGroups GetPolicyGroups(string loginId);
        PolicyGroup GetPolicyGroupForName(string name);
        PolicyGroup GetPolicyGroup(Int32 id);
        Boolean DeletePolicyGroups(ObteTo.Gdm.Base.Int32Collection ids);
        Boolean DeletePolicyGroup(Int32 id);
        Boolean UpdatePolicyGroups(ref PolicyGroups policyGroups);
        Boolean CreatePolicyGroups(ref PolicyGroups policyGroups);
        Boolean UpdatePolicyGroup(ref PolicyGroup policyGroup);
        Boolean CreatePolicyGroup(ref PolicyGroup policyGroup);
        Workgroups GetAllWorkgroups();
        Workgroups GetWorkgroups(string loginId);
        Boolean DeleteWorkgroups(ObteTo.Gdm.Base.Int32Collection ids);
        Boolean DeleteWorkgroup(Int32 id);
        /// <summary>
        /// Each map call takes ids to add and ids to remove for one owner, so a single call can
        /// both grant and revoke. MapPolicyGroups works on a workgroup and MapWorkgroups on a user.
        /// </summary>
        Boolean MapPolicyGroups(ObteTo.Gdm.Base.Int32Collection mapIds, ObteTo.Gdm.Base.Int32Collection unmapIds, Int32 workgroupId);
        Boolean MapWorkgroups(ObteTo.Gdm.Base.Int32Collection mapIds, ObteTo.Gdm.Base.Int32Collection unmapIds, Int32 userId);
        Boolean UpdateWorkgroups(ref Workgroups workgroups);
        Boolean UpdateWorkgroup(ref Workgroup workgroup);
        Boolean CreateWorkgroup(ref Workgroup workgroup);
        /// <summary>
        /// These system reads take no arguments apart from the logger name used by the level calls.
        /// The level is passed and returned as a string.
        /// </summary>
        LicenseInfo GetLicenseInfo();
        ObteTo.Gdm.Base.PropertyItems GetSystemProperties();
        SessionInfos GetSessionInfos();
        Boolean IsDatabaseAlive();
        string GetServerTimeZone();
        Boolean SetLoggerLevel(string logger, string level);
        string GetLoggerLevel(string logger);
        /// <summary>
        /// Settings have singular and bulk ref writes and id-based deletes. The reads key on a
        /// section and a key.
        /// </summary>
        Boolean CreateServerSetting(ref ServerSetting setting);
        Boolean CreateServerSettings(ref ServerSettings settings);
        Boolean UpdateServerSetting(ref ServerSetting setting);
        Boolean UpdateServerSettings(ref ServerSettings settings);
        Boolean DeleteServerSetting(Int32 id);
        Boolean DeleteServerSettings(ObteTo.Gdm.Base.Int32Collection ids);
        /// <summary>
        /// defaultValue is an optional parameter that defaults to null, so C# callers may leave it
        /// out. It is exposed as an optional parameter to COM as well.
        /// </summary>
        ServerSetting GetServerSetting(string section, string key, string defaultValue = null);
        string GetServerSettingValue(string section, string key, string defaultValue = null);
        /// <summary>
        /// Returns every setting in one section.
        /// </summary>
        ServerSettings GetServerSettings(string section);
        /// <summary>
        /// Template views and templates are created by ref and fetched by id or URI.
        /// </summary>
        Boolean CreateTemplateView(ref TemplateView view);
        Boolean UpdateTemplateView(ref TemplateView view);
        Boolean DeleteTemplateView(Int32 id);
        TemplateView GetTemplateView(Int32 id);
        TemplateView GetTemplateViewForUri(string uri);
        TemplateViews GetAllTemplateViews();
        Boolean CreateTemplate(ref Template template);
        Boolean UpdateTemplate(ref Template template);
        Boolean DeleteTemplate(Int32 id);
        Template GetTemplate(Int32 id);
        Template GetTemplateForUri(string uri);
        Templates GetAllTemplates();
        /// <summary>
        /// Template property values can be read for one property name as strings, or for several
        /// names as NodeItems by id or URI.
        /// </summary>
        ObteTo.Gdm.Base.StringCollection GetTemplatePropertyValues(Int32 templateId, string propertyName);
        ObteTo.Gdm.Base.NodeItems GetTemplatePropertiesValues(Int32 templateId, ObteTo.Gdm.Base.StringCollection propertyNames);
        ObteTo.Gdm.Base.NodeItems GetTemplatePropertiesValuesForUri(string uri, ObteTo.Gdm.Base.StringCollection propertyNames);
        /// <summary>
        /// The template search has a URI-only twin with the same criteria and paging, following the
        /// model and group searches.
        /// </summary>
        TemplateInfos SearchTemplates(TemplateSearchCriteria criteria, Int32 page, Int32 pageSize);
        ObteTo.Gdm.Base.StringCollection SearchTemplateUris(TemplateSearchCriteria criteria, Int32 page, Int32 pageSize);
        ViewPropertyTable GetTemplatePropertiesTable(Int32 templateId, ObteTo.Gdm.Base.StringCollection propertyNames);
        /// <summary>
        /// Data types, group types, model types, identity types and event types share one set of
        /// calls: singular and bulk writes by ref, deletes by id, ids or URIs, and lookups by id,
        /// by code or of all entries.
        /// </summary>
        Boolean CreateDataType(ref DataType type);
        Boolean UpdateDataType(ref DataType type);
        Boolean DeleteDataType(Int32 id);
        Boolean CreateDataTypes(ref DataTypes types);
        Boolean UpdateDataTypes(ref DataTypes types);
        Boolean DeleteDataTypes(ObteTo.Gdm.Base.Int32Collection ids);
        Boolean DeleteDataTypesForUris(ObteTo.Gdm.Base.StringCollection uris);
        DataType GetDataType(Int32 id);
        DataType GetDataTypeForCode(string code);
        DataTypes GetAllDataTypes();
        Boolean CreateGroupType(ref GroupType type);
        Boolean UpdateGroupType(ref GroupType type);
        Boolean CreateGroupTypes(ref GroupTypes types);
        Boolean UpdateGroupTypes(ref GroupTypes types);
        Boolean DeleteGroupTypes(ObteTo.Gdm.Base.Int32Collection ids);
        Boolean DeleteGroupTypesForUris(ObteTo.Gdm.Base.StringCollection uris);
        Boolean DeleteGroupType(Int32 id);
        GroupType GetGroupType(Int32 id);
        GroupType GetGroupTypeForCode(string code);
        GroupTypes GetAllGroupTypes();
        Boolean CreateModelType(ref ModelType type);
        Boolean UpdateModelType(ref ModelType type);
        Boolean CreateModelTypes(ref ModelTypes types);
        Boolean UpdateModelTypes(ref ModelTypes types);
        Boolean DeleteModelTypes(ObteTo.Gdm.Base.Int32Collection ids);
        Boolean DeleteModelTypesForUris(ObteTo.Gdm.Base.StringCollection uris);
        Boolean DeleteModelType(Int32 id);
        ModelType GetModelType(Int32 id);
        ModelType GetModelTypeForCode(string code);
        ModelTypes GetAllModelTypes();
        Boolean CreateIdentityType(ref IdentityType type);
        Boolean UpdateIdentityType(ref IdentityType type);
        Boolean CreateIdentityTypes(ref IdentityTypes types);
        Boolean UpdateIdentityTypes(ref IdentityTypes types);
        Boolean DeleteIdentityTypes(ObteTo.Gdm.Base.Int32Collection ids);
        Boolean DeleteIdentityTypesForUris(ObteTo.Gdm.Base.StringCollection uris);
        Boolean DeleteIdentityType(Int32 id);
        IdentityType GetIdentityType(Int32 id);
        IdentityType GetIdentityTypeForCode(string code);
        IdentityTypes GetAllIdentityTypes();
        Boolean CreateEventType(ref EventType type);
        Boolean UpdateEventType(ref EventType type);
        Boolean CreateEventTypes(ref EventTypes types);
        Boolean UpdateEventTypes(ref EventTypes types);
        Boolean DeleteEventTypes(ObteTo.Gdm.Base.Int32Collection ids);
        Boolean DeleteEventTypesForUris(ObteTo.Gdm.Base.StringCollection uris);
        Boolean DeleteEventType(Int32 id);
        EventType GetEventType(Int32 id);
        EventType GetEventTypeForCode(string code);
        EventTypes GetAllEventTypes();
        /// <summary>
        /// Event status types have no URI-based delete, and they can be listed for one event type
        /// code.
        /// </summary>
        Boolean CreateEventStatusType(ref EventStatusType type);
        Boolean CreateEventStatusTypes(ref EventStatusTypes types);
        Boolean UpdateEventStatusType(ref EventStatusType type);
        Boolean UpdateEventStatusTypes(ref EventStatusTypes types);
        Boolean DeleteEventStatusType(Int32 id);
        Boolean DeleteEventStatusTypes(ObteTo.Gdm.Base.Int32Collection ids);
        EventStatusType GetEventStatusType(Int32 id);
        EventStatusType GetEventStatusTypeForCode(string code);
        EventStatusTypes GetEventStatusTypes(string eventTypeCode);
        EventStatusTypes GetAllEventStatusTypes();
        /// <summary>
        /// Units are found by code or by UnitDimension, with a separate read for system units, and
        /// have no id lookup.
        /// </summary>
        Boolean CreateUnit(ref Unit unit);
        Boolean UpdateUnit(ref Unit unit);
        Boolean CreateUnits(ref Units units);
        Boolean UpdateUnits(ref Units units);
        Boolean DeleteUnits(ObteTo.Gdm.Base.Int32Collection ids);
        Boolean DeleteUnitsForUris(ObteTo.Gdm.Base.StringCollection uris);
        Boolean DeleteUnit(Int32 id);
        Unit GetUnitForCode(string code);
        Units GetUnits(ObteTo.Gdm.Base.UnitDimension dimension);
        Units GetAllUnits();
        Units GetSystemUnits();
        /// <summary>
        /// Calendar types, link types, reason types and time zone types each take singular and bulk
        /// ref writes, deletes by id, ids or URIs, and lookups by code, id or all entries.
        /// </summary>
        CalendarTypes GetAllCalendarTypes();
        CalendarType GetCalendarTypeForCode(string code);
        CalendarType GetCalendarType(Int32 id);
        Boolean CreateCalendarTypes(ref CalendarTypes types);
        Boolean UpdateCalendarTypes(ref CalendarTypes types);
        Boolean DeleteCalendarTypes(ObteTo.Gdm.Base.Int32Collection ids);
        Boolean DeleteCalendarTypesForUris(ObteTo.Gdm.Base.StringCollection uris);
        Boolean DeleteCalendarType(Int32 id);
        Boolean UpdateCalendarType(ref CalendarType type);
        Boolean CreateCalendarType(ref CalendarType type);
        LinkTypes GetAllLinkTypes();
        LinkType GetLinkTypeForCode(string code);
        LinkType GetLinkType(Int32 id);
        Boolean CreateLinkTypes(ref LinkTypes types);
        Boolean UpdateLinkTypes(ref LinkTypes types);
        Boolean DeleteLinkTypes(ObteTo.Gdm.Base.Int32Collection ids);
        Boolean DeleteLinkTypesForUris(ObteTo.Gdm.Base.StringCollection uris);
        Boolean DeleteLinkType(Int32 id);
        Boolean UpdateLinkType(ref LinkType type);
        Boolean CreateLinkType(ref LinkType type);
        ReasonTypes GetAllReasonTypes();
        ReasonType GetReasonTypeForCode(string code);
        ReasonType GetReasonType(Int32 id);
        Boolean CreateReasonTypes(ref ReasonTypes types);
        Boolean UpdateReasonTypes(ref ReasonTypes types);
        Boolean DeleteReasonTypes(ObteTo.Gdm.Base.Int32Collection ids);
        Boolean DeleteReasonTypesForUris(ObteTo.Gdm.Base.StringCollection uris);
        Boolean DeleteReasonType(Int32 id);
        Boolean UpdateReasonType(ref ReasonType type);
        Boolean CreateReasonType(ref ReasonType type);
        TimeZoneTypes GetAllTimeZoneTypes();
        TimeZoneType GetTimeZoneTypeForCode(string code);
        TimeZoneType GetTimeZoneType(Int32 id);
        Boolean CreateTimeZoneTypes(ref TimeZoneTypes types);
        Boolean UpdateTimeZoneTypes(ref TimeZoneTypes types);
        Boolean DeleteTimeZoneTypes(ObteTo.Gdm.Base.Int32Collection ids);
        Boolean DeleteTimeZoneTypesForUris(ObteTo.Gdm.Base.StringCollection uris);
        Boolean DeleteTimeZoneType(Int32 id);
        Boolean UpdateTimeZoneType(ref TimeZoneType type);
        Boolean CreateTimeZoneType(ref TimeZoneType type);
        /// <summary>
        /// The lookup lists here take no arguments and return plain strings or NodeItems rather
        /// than typed entities.
        /// </summary>
        AccessTypes GetAllAccessTypes();
        ObteTo.Gdm.Base.StringCollection GetAllTimeZones();
        ObteTo.Gdm.Base.NodeItems GetAllCurrencyProviders();
        ObteTo.Gdm.Base.StringCollection GetAllPeriodCodes();
        ObteTo.Gdm.Base.NodeItems GetAllResources();
        ObteTo.Gdm.Base.StringCollection GetAllCategories();
        /// <summary>
        /// Returns URIs that match a criteria string.
        /// </summary>
        ObteTo.Gdm.Base.StringCollection GetAutoCompleteUris(string criteria);
        /// <summary>
        /// Index dates are read for a rangeUri. The string form also takes a timeZone for how the
        /// dates are rendered as text.
        /// </summary>
        ObteTo.Gdm.Base.DateCollection GetIndexes(string rangeUri);
        ObteTo.Gdm.Base.DateCollection GetRolloverIndexes(string rangeUri);
        ObteTo.Gdm.Base.StringCollection GetIndexesAsStrings(string rangeUri, string timeZone);
        ViewPropertyTable GetRolloverExpiryDates(ObteTo.Gdm.Base.StringCollection uris, string rangeUri);
        /// <summary>
        /// Returns up to numOfValues recent values per URI within rangeUri as NormeZas.
        /// </summary>
        ObteTo.DataLibrary.NormeZas GetLastNValues(ObteTo.Gdm.Base.StringCollection uris, string rangeUri, Int32 numOfValues);
        /// <summary>
        /// Maps period codes against an on-date and a rollover code. The ForOnDates forms take a
        /// date and a code for each entry instead of a single pair.
        /// </summary>
        ObteTo.Gdm.Base.StringCollection GetAbsoluteOrRelativePeriodCodes(DateTime onDate, string rolloverCode, ObteTo.Gdm.Base.StringCollection periodCodes);
        ObteTo.Gdm.Base.StringCollection GetAbsoluteOrRelativePeriodCodesForOnDates(ObteTo.Gdm.Base.DateCollection onDates, ObteTo.Gdm.Base.StringCollection rolloverCodes, ObteTo.Gdm.Base.StringCollection periodCodes);
        /// <summary>
        /// Works out expiry dates from the same on-date, rollover code and period code inputs as
        /// the period code conversion above.
        /// </summary>
        ObteTo.Gdm.Base.DateCollection GetExpiryDates(DateTime onDate, string rolloverCode, ObteTo.Gdm.Base.StringCollection periodCodes);
        ObteTo.Gdm.Base.DateCollection GetExpiryDatesForOnDates(ObteTo.Gdm.Base.DateCollection onDates, ObteTo.Gdm.Base.StringCollection rolloverCodes, ObteTo.Gdm.Base.StringCollection periodCodes);
        /// <summary>
        /// The general search returns a SearchResult, and SearchUris returns only URIs for the same
        /// criteria and paging.
        /// </summary>
        SearchResult Search(SearchCriteria criteria, Int32 page, Int32 pageSize);
        ObteTo.Gdm.Base.StringCollection SearchUris(SearchCriteria criteria, Int32 page, Int32 pageSize);
    }
}
