/*
 * Declares the GDM API's service contracts as interfaces with no behavior of their own. The
 * internal ones each extend ICompositeService and describe remote operations, and the public ones
 * describe property sets and are hidden from COM. Many operations work on batches, taking and
 * returning arrays keyed by URIs or integer ids. Every search method that takes a criteria object
 * also takes page and pageSize. A signature change here has to be matched by each implementer of
 * that interface.
 */
namespace ObteTo.Gdm.API
{
	using System;
	using System.Runtime.InteropServices;
	using System.Xml.Serialization;

	/// <summary>
	/// Every method except GetCurveDataForOnDates takes and returns FuturesContract arrays, so one
	/// call resolves many contracts at once.
	/// </summary>
	internal interface IContractActionsService : ICompositeService
	{
		FuturesContract[] GetAvailableAbsoluteContracts(FuturesContract[] contracts);
		CurveOnDate[] GetCurveDataForOnDates(CurveOnDate[] curveOnDates, int range);
		FuturesContract[] GetExpiryDates(FuturesContract[] contracts);
		FuturesContract[] GetContractExpiryDates(FuturesContract[] futuresContracts);
		FuturesContract[] GetAbsoluteContracts(FuturesContract[] futuresContracts);
	}

	/// <summary>
	/// Extends IProperties with four read-write string settings. ComVisible(false) keeps this
	/// interface out of any COM type library built from the assembly.
	/// </summary>
	[ComVisible(false)]
	public interface IConversionInfo : ObteTo.Gdm.Base.IProperties
	{
		string Provider { get; set; }
		string Currency { get; set; }
		string Unit { get; set; }
		string TimeZone { get; set; }
	}

	/// <summary>
	/// Getters and setters come in pairs over the same URI-array shape, such as
	/// GetCurveDatas/SetCurveDatas and GetTenorDatas/SetTenorDatas. Several setters also take
	/// processLogs and reasons arrays next to the data array.
	/// </summary>
	internal interface IDataCompositeService : ICompositeService
	{
		ObteTo.DataLibrary.AggregatedCurveData[] GetAggregatedCurveDatas(string[] uris);
		void SetAggregatedCurveDatas(string[] uris, ObteTo.DataLibrary.AggregatedCurveData[] aggregatedCurveDatas, string[] processLogs, string[] reasons);
		void SetVeldeliaOptionDatas(string[] uris, ObteTo.DataLibrary.NormeZa[] normeZas);
		/// <summary>
		/// Unlike the other getters, this result is serialized as one return element that wraps all
		/// the items, because XmlArray names the container rather than each item. The view service
		/// methods use XmlElement("return") instead, which repeats the element once per item.
		/// </summary>
		[return: XmlArray("return")]
		ObteTo.DataLibrary.MatrixData[] GetMatrixDatas(string[] uris);
		void SetVeldeliaMatrixDatas(string[] uris, ObteTo.DataLibrary.NormeZa[] normeZas, string[] processLogs, string[] reasons);
		void SetMatrixDatas(string[] uris, ObteTo.DataLibrary.MatrixData[] matrixDatas);
		ObteTo.DataLibrary.CurveData[] GetCurveDatas(string[] uris);
		void SetVeldeliaCurveDatas(string[] uris, ObteTo.DataLibrary.NormeZa[] normeZas, string[] processLogs, string[] reasons);
		void SetCurveDatas(string[] uris, ObteTo.DataLibrary.CurveData[] curveDatas, string[] processLogs, string[] reasons);
		void PartitionStructuredSeriesForUris(string[] uris);
		void SetNormeZasStatuses(string[] uris, ObteTo.DataLibrary.NormeZa[] normeZas);
		ObteTo.DataLibrary.NormeZa[] GetNormeZasForFormulas(string[] formulas, string rangeUri);
		ObteTo.DataLibrary.NormeZa[] GetTenorDatas(string[] uris, string rangeUri);
		void SetTenorDatas(string[] uris, ObteTo.DataLibrary.NormeZa[] objs);
		void DeleteNormeZas(string[] uris);
		ObteTo.DataLibrary.DataProperty[] GetNormeZaProperties(string uri);
		ObteTo.DataLibrary.NormeZa[] GetNormeZas(string[] uris, string rangeUri);
		void SetNormeZas(string[] uris, ObteTo.DataLibrary.NormeZa[] normeZas);
		/// <summary>
		/// Takes the same arguments as GetNormeZas but returns a single string rather than NormeZa
		/// objects, so the caller has to parse it.
		/// </summary>
		string GetNormeZasAsJson(string[] uris, string rangeUri);
		ObteTo.DataLibrary.FunctionInfo[] GetFunctionInfos();
		string[] GetResources(int dataClass);
	}

	/// <summary>
	/// Each Update method returns an array of the same element type it receives, so every write
	/// hands objects back to the caller. The Get and Update pairs split into full objects and
	/// lighter Info types, for example DataSupplier and DataSupplierInfo.
	/// </summary>
	internal interface IDataContentCompositeService : ICompositeService
	{
		DataOutputFileInfo[] GetAllDataOutputFileInfos();
		DataOutputFile[] GetAllDataOutputFiles();
		DataOutputFile[] GetDataOutputFileForContentUri(string uri);
		void DeleteDataOutputFiles(int[] ids);
		DataOutputFile[] UpdateDataOutputFiles(DataOutputFile[] dataOutputFiles);
		DataSubscription[] GetAllDataSubscriptions();
		DataSubscription[] UpdateDataSubscriptions(DataSubscription[] dataSubscriptions);
		void MapDataContentRelations(string[] relationURIs);
		DataPackageInfo[] GetAllDataPackageInfos();
		DataPackage[] GetAllDataPackages();
		DataLoad[] SearchDataLoads(DataLoadSearchCriteria criteria, int page, int pageSize);
		DataLoad GetDataLoadForFileNames(string[] fileNames);
		DataContentSet[] GetAllDataContentSets();
		DataContentSet[] UpdateDataContentSets(DataContentSet[] sets);
		DataContentFileInfo[] SearchDataFiles(ContentSearchCriteria criteria, int page, int pageSize);
		DataContentFileInfo[] GetAllDataContentFileInfos();
		DataContentFile[] UpdateDataContentFiles(DataContentFile[] files);
		DataContentFileInfo[] UpdateDataContentFileInfos(DataContentFileInfo[] files);
		DataContentInfo[] GetAllDataContentInfos();
		DataContent[] UpdateDataContents(DataContent[] contents);
		DataContact[] UpdateDataContacts(DataContact[] contacts);
		/// <summary>
		/// License membership is keyed by an integer licenseId. Removal takes an array of user ids,
		/// so several users can be dropped in one call.
		/// </summary>
		User[] GetDataLicenseUsers(int licenseId);
		void RemoveDataLicenseUsers(int licenseId, int[] userIds);
		DataSupplier[] GetAllDataSuppliers();
		DataSupplierInfo[] GetAllDataSupplierInfos();
		DataSupplier[] UpdateDataSuppliers(DataSupplier[] suppliers);
		DataSupplierInfo[] UpdateDataSupplierInfos(DataSupplierInfo[] suppliers);
		DataLicense[] GetAllDataLicenses();
		DataLicense[] UpdateDataLicenses(DataLicense[] licenses);
	}

	/// <summary>
	/// Mixes id-based calls, which take int arrays, with URI-based calls. UpdateStatuses takes a
	/// single double for a whole array of URIs rather than one value per URI.
	/// </summary>
	internal interface IDataQualityCompositeService : ICompositeService
	{
		string[] SearchGroupPeriodCode(int groupId, string periodCode);
		QualityCheck[] SearchQualityChecks(QualityCheckSearchCriteria criteria, int page, int pageSize);
		QualityCheck[] GetQualityChecks(int[] ids);
		StandardCheck[] GetAllStandardChecks();
		QualityCheck[] GetAllQualityChecksForRange(DateTime from, DateTime to);
		QualityCheck[] GetAllQualityChecks();
		void DeleteQualityChecks(int[] ids);
		void CheckDataCompleteness(string[] uris);
		DataSuspect[] GetAllDataSuspects(DataSuspectCriteria criteria, int page, int pageSize);
		DataSuspect[] GetDataSuspectsForUris(string[] uris);
		DataSuspect[] GetDataSuspectsForUri(string uri);
		string[] FilterDataSuspects(string fieldName);
		void UpdateStatuses(string[] uris, string rangeUri, double value);
		SuspectAction[] UpdateDataActions(SuspectAction[] dataActions);
		void UpdateDataSuspects(DataSuspect[] dataSuspects);
		DataQualityInfo[] GetAllDataQualityInfos();
		DataQualityInfo[] GetDataQualityInfos(string name);
		AutomaticDataQuality[] GetAllAutomaticDataQuality();
		AutomaticDataQuality[] GetAutomaticDataQualities(string name);
		void EnableAutoQualityChecks(int[] ids, bool isEnabled);
		void DeleteQualityCheckVersions(int[] ids);
		void DeleteAutomaticDataQualities(int[] ids);
		AutomaticDataQuality[] UpdateAutomaticDataQualities(AutomaticDataQuality[] autoQualities);
	}

	/// <summary>
	/// All three methods take DocumentInfo arrays, including deletion, so documents are named by
	/// objects rather than by ids.
	/// </summary>
	internal interface IDocumentCompositeService : ICompositeService
	{
		DocumentInfo[] GetDocuments(DocumentInfo[] documents);
		void DeleteDocuments(DocumentInfo[] documents);
		DocumentInfo[] UpdateDocuments(DocumentInfo[] documents);
	}

	/// <summary>
	/// Each method carries an int eventType. DeleteEvents takes an array of ids, while UpdateEvents
	/// takes a single refId together with the events.
	/// </summary>
	internal interface IEventCompositeService : ICompositeService
	{
		Event[] SearchEvents(EventSearchCriteria criteria, int page, int pageSize);
		Event[] GetEventsForRefIds(int[] refIds, int eventType);
		Event[] GetEvents(int refId, int eventType);
		void DeleteEvents(int[] ids, int eventType);
		Event[] UpdateEvents(int refId, Event[] events, int eventType);
	}

	/// <summary>
	/// Pairs a settable Events collection with a read-only HasEvents check. IIdentities below
	/// follows the same pattern.
	/// </summary>
	[ComVisible(false)]
	public interface IEvents
	{
		Events Events { get; set; }
		bool HasEvents { get; }
	}

	/// <summary>
	/// Adds one read-only GdmActions entry point to IGdmBaseAPI.
	/// </summary>
	[ComVisible(false)]
	public interface IGdmAPI : IGdmBaseAPI
	{
		GdmActions API { get; }
	}

	/// <summary>
	/// Membership operations come in two forms, one keyed by integer ids and one by URIs, and each
	/// carries an isGroupModel flag. The search methods and GetRootGroups do not take that flag.
	/// </summary>
	internal interface IGroupCompositeService : ICompositeService
	{
		ModelInfo[] GetModelsForGroupUri(string groupURI, bool isGroupModel, int page, int pageSize);
		ModelInfo[] GetModelsForGroup(int groupId, bool isGroupModel, int page, int pageSize);
		string[] GetModelUrisForGroup(int groupId, bool isGroupModel, int page, int pageSize);
		string[] GetModelUrisForGroupUri(string groupURI, bool isGroupModel, int page, int pageSize);
		void RemoveModelsFromGroupForUris(string[] modelURIs, string groupURI, bool isGroupModel);
		void RemoveModelsFromGroup(int[] modelIds, int groupId, bool isGroupModel);
		void AddModelsToGroupForUris(string[] modelURIs, string groupURI, bool isGroupModel);
		void AddModelsToGroup(int[] modelIds, int groupId, bool isGroupModel);
		string[] SearchGroupUris(GroupSearchCriteria groupSearchCriteria, int page, int pageSize);
		GroupInfo[] SearchGroupsForEvents(EventSearchCriteria criteria, int page, int pageSize);
		GroupInfo[] SearchGroups(GroupSearchCriteria criteria, int page, int pageSize);
		Group[] GetRootGroups(string rootName);
		GroupInfo CreateGroup(GroupInfo groupInfo, int[] modelIds, bool isGroupModel);
		GroupInfo CreateRootGroup(string rootName, GroupInfo groupInfo, int[] modelIds, bool isGroupModel);
	}

	/// <summary>
	/// GroupKind is a [Flags] enum, so Reset can name several lists in one call. For example,
	/// Private | Shared has the value 1 | 2 = 3, and GroupKind.All has the value 7 and covers all
	/// three.
	/// </summary>
	[ComVisible(false)]
	public interface IGroupLists
	{
		Groups LocalGroups { get; set; }
		Groups SharedGroups { get; set; }
		Groups GlobalGroups { get; set; }
		void Reset(GroupKind kind);
	}

	[ComVisible(false)]
	public interface IIdentities
	{
		Identities Identities { get; set; }
		bool HasIdentities { get; }
	}

	/// <summary>
	/// Same id-and-type shape as IEventCompositeService, with an identityType int in place of
	/// eventType.
	/// </summary>
	internal interface IIdentityCompositeService : ICompositeService
	{
		Identity[] GetIdentitiesForRefIds(int[] refIds, int identityType);
		Identity[] GetIdentities(int refId, int identityType);
		void DeleteIdentities(int[] ids, int identityType);
		Identity[] UpdateIdentities(int refId, Identity[] identities, int identityType);
	}

	/// <summary>
	/// Every method returns one string. Each import comes in two forms: one takes filenames only,
	/// and the other also takes a contents array alongside them. The Transform variants put a
	/// transformUri in front of the same arguments.
	/// </summary>
	internal interface IImportExportCompositeService : ICompositeService
	{
		string ImportFilesContent(string messageType, string[] filenames, string[] contents);
		string ImportFiles(string messageType, string[] filenames);
		string TransformAndImportFilesContent(string transformUri, string messageType, string[] filenames, string[] contents);
		string TransformAndImportFiles(string transformUri, string messageType, string[] filenames);
		string ExportUris(string messageType, string[] uris, string range);
		string ExportAndTransform(string transformUri, string[] uris, string range);
	}
}
