/*
 * Declares the client operations for a server connection and the items stored on that server.
 * These cover connect and login lifecycle, error state, reference data such as currencies,
 * calendar types and units, finaliser profiles and logs, curve definitions and versions, rule
 * packages, test cases, curves, products and contract data, groups, validation, scripts, shapes
 * and curve folders. It extends four base interfaces, so any implementer carries their members
 * too. Reads return API collection or item types. Most writes return bool, and every Create and
 * Update call passes its argument by ref.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Base.API;
using ObteTo.Gdm.Core;

namespace ObteTo.Gcb.API
{
	/// <summary>
	/// Because the interface extends IDisposable, an implementer can be used in a using block. One
	/// public Dispose method satisfies both the IDisposable member and the Dispose declared below.
	/// </summary>
	[Guid("24F40153-CBE1-42A7-817B-A8A4DEC7C668")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _GcbActions : _GdmBaseActions, IServerConnection, IException, IDisposable
	{
		// Properties

		ServerUri ServerUri { get; }

		/// <summary>
		/// Connected, LoginId and the version, time zone and build fields have no setter here, so
		/// callers can only read them through this interface.
		/// </summary>
		bool Connected { get; }

		string LoginId { get; }

		string Version { get; }

		string TimeZone { get; }

		string BuildVersion { get; }

		DateTime BuildDate { get; }

		/// <summary>
		/// Error state is exposed through the HasException and Exception properties. ClearException
		/// is the member named for resetting it, and the signatures do not say whether a later call
		/// resets it on its own.
		/// </summary>
		bool HasException { get; }

		ExceptionEventArgs Exception { get; }

		//Methods

		bool TestConnection();

		void ClearException();

		void Reset();

		void Abort();

		void Disconnect();

		/// <summary>
		/// Connect and Reconnect take the target ServerUri, while the operations below carry no
		/// server argument. Those operations therefore rely on connection state held by the
		/// implementer. TestConnection returns a bool that can be checked first.
		/// </summary>
		void Connect(ServerUri serverUri);

		void Reconnect(ServerUri serverUri);

		void CancelAsync(object userState);

		void Dispose();

		string ToString();

		int GetHashCode();

		bool Equals(object obj);

		LoginOption GetLogonOptions();

		/// <summary>
		/// LogoffUser and LoginUser take an async flag and return bool. CancelAsync takes a
		/// userState object rather than any value returned by those calls.
		/// </summary>
		bool LogoffUser(bool async);

		bool LoginUser(bool async);

		StringCollection GetAllCurrencies();

		StringCollection GetAllCategories();

		/// <summary>
		/// Range arguments and most on-date arguments in this interface are plain strings, so their
		/// format is not fixed by the signatures. TriggerFinalisers is the one method that takes a
		/// DateTime.
		/// </summary>
		DateCollection GetRolloverIndexes(string range);

		DateCollection GetHolidayIndexes(string range);

		NodeItems GetAllCurrencyProviders();

		CalendarTypes GetAllCalendarTypes();

		CalendarType GetCalendarType(string code);

		bool DeleteCalendarType(string code);

		/// <summary>
		/// The ref parameter lets the implementer replace the caller's variable. After any Create
		/// or Update call, the caller should read the variable again rather than keep an earlier
		/// alias to the object.
		/// </summary>
		bool CreateCalendarType(ref CalendarType type);

		bool UpdateCalendarType(ref CalendarType type);

		Units GetAllUnits();

		Unit GetUnit(string code);

		bool DeleteUnit(string code);

		bool CreateUnit(ref Unit unit);

		bool UpdateUnit(ref Unit unit);

		ServiceInfos GetAllServices();

		FinaliserProfiles GetAllFinaliserProfiles();

		FinaliserProfile GetFinaliserProfile(string code);

		bool DeleteFinaliserProfile(string code);

		bool CreateFinaliserProfile(ref FinaliserProfile profile);

		bool UpdateFinaliserProfile(ref FinaliserProfile profile);

		/// <summary>
		/// SearchAudit takes both page and pageSize, but GetFinaliserLogs takes only a page. The
		/// latter's page length is therefore not chosen by any argument here.
		/// </summary>
		AuditLogs SearchAudit(AuditLogFilter criteria, int page, int pageSize);

        FinaliserLogs GetFinaliserLogs(FinaliserLogFilter criteria, int page);

		CurveDefinitionInfos GetAllCurveDefinitionInfos();

		CurveDefinitions GetAllCurveDefinitions();

		CurveDefinition GetCurveDefinition(string uri);

		CurveDefinition GetLatestCurveDefinition(string uri);

		/// <summary>
		/// Version numbers are ints. The state argument of the SetVersionState methods is also a
		/// bare int with no enum in the signature, so its valid values are not stated here.
		/// </summary>
		bool RollbackCurveDefinition(string uri, int version);

		bool SetCurveDefinitionVersionState(string name, int version, int state);

		/// <summary>
		/// The bulk deletes take a StringCollection of URIs plus a reason, matching the single-item
		/// form. The reason is a required positional argument, not an optional one.
		/// </summary>
		bool DeleteCurveDefinitions(StringCollection uris, string reason);

		bool DeleteCurveDefinition(string uri, string reason);

		bool CreateCurveDefinition(ref CurveDefinition definition);

		bool UpdateCurveDefinition(ref CurveDefinition definition);

		string GetCurveDocumentation(string uri);

		bool SetCurveDocumentation(string uri, string documentation);

		CurveDefinitionInfos GetAllCurveDefinitionVersionInfos(string uri);

		CurveDefinition GetCurveDefinitionVersion(string uri, int version);

		bool DeleteCurveDefinitionVersions(string uri, Int32Collection versions, string reason);

		ForwardContracts GetForwardContractsForDefinition(string uri, string onDate);

		CurveDefinitions GetCurveDefinitions(StringCollection uris);

		bool UpdateCurveDefinitions(ref CurveDefinitions definitions);

		CurveDefinitions SearchCurveDefinitions(string expression);

		RulePackageInfos GetAllRulePackageInfos();

		RulePackages GetAllRulePackages();

		/// <summary>
		/// CompileRulePackage and DebugRulePackage take an in-memory RulePackage rather than a name
		/// or URI, so a package can be checked before it is created or updated. Debugging also
		/// needs a TestCase.
		/// </summary>
		RuleErrors CompileRulePackage(RulePackage rulePackage);

		DebugRuleExecution DebugRulePackage(RulePackage rulePackage, TestCase testCase);

		bool RevertRulePackage(string name, int version);

		bool RollbackRulePackage(string uri, int version);

		bool SetRulePackageVersionState(string name, int version, int state);

		bool LockRule(string name);

		bool UnlockRule(string name);

		RulePackage GetRulePackage(string name);

		RulePackage GetLatestRulePackage(string name);

		bool DeleteRulePackage(string name, string reason);

		bool DeleteRulePackages(StringCollection uris, string reason);

		bool CreateRulePackage(ref RulePackage rulePackage);

		bool UpdateRulePackage(ref RulePackage rulePackage);

		string GetRulePackageDocumentation(string name);

		bool SetRulePackageDocumentation(string name, string documentation);

		DebugRuleExecution DebugCurveDefinition(CurveDefinition definition, TestCase testCase);

		RulePackageInfos GetAllRulePackageVersionInfos(string uri);

		RulePackage GetRulePackageVersion(string uri, int version);

		bool DeleteRulePackageVersions(string uri, Int32Collection versions, string reason);

		RulePackages GetRulePackages(StringCollection uris);

		TestCases GetTestCasesForRulePackage(string uri);

		TestCases GetTestCasesForCurve(string uri);

		TestCase GetTestCase(string uri);

		bool DeleteTestCase(string uri);

		bool UpdateTestCases(ref TestCases testCases);

		bool UpdateTestCase(ref TestCase testCase);

		bool CreateTestCase(ref TestCase testCase);

		/// <summary>
		/// SaveCurves takes its collection by ref, but SaveCurve takes its Curve by value. Only the
		/// bulk form can hand a replaced object back through the caller's variable.
		/// </summary>
		bool SaveCurves(ref Curves curves, string reason);

		bool SaveCurve(Curve curve, string reason);

		Curve GetCurve(string uri);

		Curves GetCurves(StringCollection uris);

		/// <summary>
		/// The three GetCombined methods all return a CurveMatrix and take an options string whose
		/// format the signature does not fix.
		/// </summary>
		CurveMatrix GetCombinedCurves(StringCollection uris, string options);

		bool BuildCurve(string uri, string ondate, string reason);

		bool BuildCurves(StringCollection uris, string ondate, string reason);

		bool BuildCurveForRange(string uri, string startDate, string endDate, string reason);

		bool BuildCurvesForRange(StringCollection uris, string startDate, string endDate, string reason);

		/// <summary>
		/// BuildDynamicCurve takes a CurveDefinition object instead of a stored URI and returns the
		/// Curve itself. BuildCurve returns only a bool.
		/// </summary>
		Curve BuildDynamicCurve(CurveDefinition definition, string ondate);

		StringCollection GetCurveVersionUris(StringCollection uris);

		VersionInformations GetCurveVersions(string uri);

		DateCollection GetCurveOnDates(string uri);

		/// <summary>
		/// SearchCurves, SearchProducts and GetProducts page their results through page and
		/// pageSize arguments.
		/// </summary>
		CurveInfos SearchCurves(CurveSearchCriteria criteria, int page, int pageSize);

		CurveAudit GetCurveAudit(string uri);

		bool DeleteCurves(StringCollection uris, string reason);

		bool DeleteCurve(string uri, string reason);

		StringCollection GetCurveProfiles(string uri);

		bool UpdateProducts(ref Products products);

		bool UpdateProduct(ref Product product);

		bool UpdateContractDatas(ref ContractDatas contracts);

		bool UpdateContractData(ref ContractData contract);

		bool UpdateContractDataSeries(ref ContractDataSeries series);

		Products GetAllProducts();

		ProfileInfos GetProfiles(string product);

		ContractData GetContractData(string product, string profile, string ondate);

		ContractData GetLatestContractData(string product, string profile, string ondate);

		ContractDataInfos GetContractDataInfos(string product, string profile, string startOndate, string endOndate);

		bool DeleteProduct(string product);

		bool DeleteProducts(StringCollection products);

		bool DeleteContractData(string product, string profile, string ondate);

		bool DeleteContractDatas(string product, string profile, StringCollection ondates);

		bool DeleteContractSeriesDataForProduct(string product, string profile, string start, string end);

		CurveMatrix GetCombinedDatas(string product, string profile, string startOndate, string endOndate, string options);

		Product GetProduct(string product);

		DateCollection GetContractOnDates(string product, string profile);

		CurveMatrix GetCombinedContractDatas(StringCollection uris, string ondate, string options);

		ContractDataSeries GetContractDataSeries(string product, string profile);

		ProductInfos SearchProducts(ProductSearchCriteria criteria, int page, int pageSize);

		ProductFolders GetProductFolders(string source, string folderId);

		ProductSearchResults GetProducts(string source, ProductSearchCriteria criteria, int page, int pageSize);

		CurveGroups GetAllGroups();

		CurveGroup GetGroup(string uri);

		bool DeleteGroup(string uri, string reason);

		bool CreateGroup(ref CurveGroup group);

		bool UpdateGroup(ref CurveGroup group);

		CurveGroupStatus GetGroupStatus(string uri, string ondate);

		CurveGroupStatuses GetAllGroupStatuses(string ondate);

		bool TriggerFinalisers(StringCollection uris, DateTime ondate);

		/// <summary>
		/// In the validation methods, ondates is an int count, not a date string like the ondate
		/// arguments elsewhere.
		/// </summary>
		ValidationStatistics GetCurveStatistics(string uri, int ondates);

		ValidationResult RunValidationTest(CurveDefinitions definitions, int ondates);

		bool RunValidations(StringCollection uris, int ondates);

		ValidationResult RunValidationReport(StringCollection uris, int ondates);

		bool ClearValidationInformation(StringCollection uris, int ondates);

		bool ApproveCurve(string uri, string message);

		bool UnapproveCurve(string uri, string message);

		bool LockCurve(string uri, string message);

		bool UnlockCurve(string uri, string message);

		bool ApproveGroup(string uri, string ondate, string message);

		bool UnapproveGroup(string uri, string ondate, string message);

		bool LockGroup(string uri, string ondate, string message);

		bool UnlockGroup(string uri, string ondate, string message);

		bool ForceCurveSnapshot(string uri);

		bool ForceCurveSnapshotForGroup(string uri);

		/// <summary>
		/// DeleteSnapshotsForGroup adds a qty count and an includeLive flag to the usual reason
		/// string.
		/// </summary>
		bool DeleteSnapshotsForGroup(string uri, int qty, string reason, bool includeLive);

		LiveCurveStateInfo GetLiveCurveState(string uri);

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

		ScriptInfos GetAllScriptVersionInfos(string uri);

		Script GetScriptVersion(string uri, int version);

		bool DeleteScriptVersions(string uri, Int32Collection versions, string reason);

		Scripts GetScripts(StringCollection uris);

		/// <summary>
		/// CompileScript returns a string, whereas CompileRulePackage returns a RuleErrors
		/// collection, so script compile results come back as text.
		/// </summary>
		string CompileScript(Script script);

		ShapeDefinitions GetAllShapeDefinitions();

		ShapeDefinition GetShapeDefinition(string uri);

		bool DeleteShapeDefinitions(StringCollection uris);

		bool DeleteShapeDefinition(string uri);

		bool CreateShapeDefinition(ref ShapeDefinition definition);

		bool UpdateShapeDefinition(ref ShapeDefinition definition);

		bool UpdateShapeDefinitions(ref ShapeDefinitions definitions);

		Shape GetShape(string uri);

		Shapes GetShapes(StringCollection uris);

		bool DeleteShapes(StringCollection uris);

		bool DeleteShape(string uri);

		bool UpdateShape(ref Shape shape);

		bool UpdateShapes(ref Shapes shapes);

		bool BuildShape(string uri, string ondate, string message);

		VersionInformations GetShapeVersions(string uri);

		DateCollection GetShapeOnDates(string uri);

		string GetShapeProcessLog(string uri);

		CurveFolders GetAllCurveFolders();

		/// <summary>
		/// GetUserCurveFolders takes no user argument, so which folders it returns depends on the
		/// session held by the implementer.
		/// </summary>
		CurveFolders GetUserCurveFolders();

		CurveFolder GetCurveFolder(string uri);

		bool DeleteCurveFolder(string uri, string reason);

		bool CreateCurveFolder(ref CurveFolder folder);

		bool UpdateCurveFolder(ref CurveFolder folder);
	}
}
