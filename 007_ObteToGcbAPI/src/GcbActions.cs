/*
 * Gives .NET callers and COM clients one object for the curve, shape, script, rule package,
 * product, group, finaliser and reference-data operations of a remote service. COM clients reach
 * it through the _GcbActions default interface. Every member in the _GcbActions region is a
 * one-line forwarder: it calls the CurveActions property, either directly or through another
 * overload of this class. That property returns a CurveActions instance, built either early by
 * Connect or on first use, and it is the one piece of state all forwarders share. Disconnect
 * disposes and clears it, and SetPassword, Abort and CancelAsync pass their calls down to it when
 * it exists. When server options are above zero, OnAfterInvoke is hooked onto its service so that
 * result values can go through PolicyControl before they reach the caller.
 */
using System;
using System.Data;
using System.Web.Services;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.API
{
	/// <summary>
	/// GCB API Interface
	/// </summary>
	[ComDefaultInterface(typeof(_GcbActions)), Guid("10203D22-8E72-4310-B422-FC7101EC7906")]
	[ClassInterface(ClassInterfaceType.None)]
    public class GcbActions : GdmBaseActions, _GcbActions, IGcbAPI
	{
        /// <summary>
        /// Convenience property for accessing the version specific Actions class
        /// </summary>
        private CurveActions _CurveActions;

		#region _GcbActions Implementation

		/// <summary>See <see cref="GcbActions(string)"/></summary>
		public GcbActions(IGdmBaseAPI host) : base(host, "http://localhost:80/") {}
		/// <summary>See <see cref="GcbActions(string)"/></summary>
		public GcbActions(IGdmBaseAPI host, string uri) : base(host, new ServerUri(uri)) {}
		/// <summary>See <see cref="GcbActions(string)"/></summary>
		public GcbActions(IGdmBaseAPI host, ServerUri uri) : base(host, uri) {}

        /// <summary>
        /// Instantiates the proxy to access the default server and
        /// provides an interface to manage servers and their services
        /// </summary>
        public GcbActions() : this("http://localhost:80/") {}
   
        /// <summary>
        /// Instantiates the proxy to access the server specified 
        /// by the Url for the root path of the server and provides 
        /// an interface to manage servers and their services
        /// </summary>
        /// <param name="uri">Path to the GIM WebService</param>
        public GcbActions(string uri) : this(new ServerUri(uri)) {}

        /// <summary>
        /// The parameterless and string constructors end here. The host-taking constructors above
        /// go straight to base constructors, so they skip the assignment and the Connect call
        /// below. The base parameterless constructor runs implicitly before this body.
        /// </summary>
        public GcbActions(ServerUri uri)
        {
            // Ensure the default service type is the GDM service type
            ServiceActions.DefaultServiceType = typeof(CurveActionsService);
            
            // Connect is the virtual override further down, so the override runs even from the
            // constructor. For an early-binding ServerUri that carries a version, CurveActions
            // already exists when the constructor returns. The DefaultServiceType assignment comes
            // first, so it is already in place for anything Connect creates.
            Connect(uri);
        }



		/// <summary>
		/// This API will return a given log generated when building a shape
		/// </summary>
		public string GetShapeProcessLog(string uri) { return CurveActions.GetShapeProcessLog(uri); }
		/// <summary>
		/// Version and on-date queries for a shape, addressed by uri and forwarded unchanged.
		/// </summary>
		public VersionInformations GetShapeVersions(string uri) { return CurveActions.GetShapeVersions(uri); }
		public DateCollection GetShapeOnDates(string uri) { return CurveActions.GetShapeOnDates(uri); }
		/// <summary>
		/// The two BuildShape overloads differ only in passing the on-date as a DateTime or as a
		/// string. Neither converts anything here; each calls the CurveActions overload of the same
		/// shape, so any reading of the string form is left to CurveActions.
		/// </summary>
		public bool BuildShape(string uri, DateTime ondate, string message) { return CurveActions.BuildShape(uri, ondate, message); }
		public bool BuildShape(string uri, string ondate, string message) { return CurveActions.BuildShape(uri, ondate, message); }

		/// <summary>
		/// Explicit _GcbActions members such as this one take the StringCollection form used by COM
		/// clients and can be called only through that interface; .NET callers see the
		/// IEnumerable&lt;string&gt; overload on the next line. This one hands the collection
		/// straight to CurveActions.
		/// </summary>
		Shapes _GcbActions.GetShapes(StringCollection uris) { return CurveActions.GetShapes(uris); }
		public Shapes GetShapes(IEnumerable<string> uris) { return CurveActions.GetShapes(uris); }
		public Shape GetShape(string uri) { return CurveActions.GetShape(uri); }
		/// <summary>
		/// COM deletion entry point; it forwards the StringCollection as is, unlike
		/// DeleteShapeDefinitions, which routes through the public overload.
		/// </summary>
		bool _GcbActions.DeleteShapes(StringCollection uris) { return CurveActions.DeleteShapes(uris); }
		public bool DeleteShapes(IEnumerable<string> uris) { return CurveActions.DeleteShapes(uris); }
		public bool DeleteShape(string uri) { return CurveActions.DeleteShape(uri); }
		/// <summary>
		/// Because the argument is passed by ref all the way down, anything CurveActions assigns to
		/// it becomes the caller's Shapes object. The IEnumerable overload on the next line has no
		/// way to hand replaced items back.
		/// </summary>
		public bool UpdateShapes(ref Shapes shapes) { return CurveActions.UpdateShapes(ref shapes); }
		public bool UpdateShapes(IEnumerable<Shape> shapes) { return CurveActions.UpdateShapes(shapes); }
		public bool UpdateShape(ref Shape shape) { return CurveActions.UpdateShape(ref shape); }

		/// <summary>
		/// Shape definition management, addressed by uri; create and update calls pass the
		/// definition by ref for the same reason as UpdateShapes.
		/// </summary>
		public ShapeDefinitions GetAllShapeDefinitions() { return CurveActions.GetAllShapeDefinitions(); }
		public ShapeDefinition GetShapeDefinition(string uri) { return CurveActions.GetShapeDefinition(uri); }
		/// <summary>
		/// Casts to IEnumerable&lt;string&gt; and calls this class's public overload rather than
		/// CurveActions, so COM and .NET callers share one path. A change to the public overload
		/// therefore changes both.
		/// </summary>
		bool _GcbActions.DeleteShapeDefinitions(StringCollection uris) { return DeleteShapeDefinitions((IEnumerable<string>)uris); }
		public bool DeleteShapeDefinitions(IEnumerable<string> uris) { return CurveActions.DeleteShapeDefinitions(uris); }
		public bool DeleteShapeDefinition(string uri) { return CurveActions.DeleteShapeDefinition(uri); }
		/// <summary>
		/// Create and update forward the ref argument, so the caller's variable reflects whatever
		/// CurveActions leaves in it after the call.
		/// </summary>
		public bool CreateShapeDefinition(ref ShapeDefinition definition) { return CurveActions.CreateShapeDefinition(ref definition); }
		public bool UpdateShapeDefinition(ref ShapeDefinition definition) { return CurveActions.UpdateShapeDefinition(ref definition); }
		public bool UpdateShapeDefinitions(ref ShapeDefinitions definitions) { return CurveActions.UpdateShapeDefinitions(ref definitions); }
		public bool UpdateShapeDefinitions(IEnumerable<ShapeDefinition> definitions) { return CurveActions.UpdateShapeDefinitions(definitions); }


		/// <summary>
		/// Script operations address a script by uri and, for the versioned calls, by an integer
		/// version. Every one is forwarded unchanged with no checks here.
		/// </summary>
		public ScriptInfos GetAllScriptInfos() { return CurveActions.GetAllScriptInfos(); }
        public Scripts GetAllScripts() { return CurveActions.GetAllScripts(); }
		/// <summary>
		/// RevertScript and RollbackScript are separate calls with the same arguments; what sets
		/// them apart is decided inside CurveActions.
		/// </summary>
		public bool RevertScript(string uri, int version) { return CurveActions.RevertScript(uri, version); }
        public bool RollbackScript(string uri, int version) { return CurveActions.RollbackScript(uri, version); }
        /// <summary>
        /// The state arrives as a plain int with no range check here, so valid values are whatever
        /// CurveActions and the server accept.
        /// </summary>
        public bool SetScriptVersionState(string uri, int version, int state) { return CurveActions.SetScriptVersionState(uri, version, state); }
        public Script GetScript(string uri) { return CurveActions.GetScript(uri); }
		public Script GetLatestScript(string uri) { return CurveActions.GetLatestScript(uri); }
		/// <summary>
		/// The reason string is passed through without a null or empty check.
		/// </summary>
		public bool DeleteScript(string uri, string reason) { return CurveActions.DeleteScript(uri, reason); }
         /// <summary>
         /// COM variant that gives the StringCollection directly to CurveActions.
         /// </summary>
         Scripts _GcbActions.GetScripts(StringCollection uris) { return CurveActions.GetScripts(uris); }
        public Scripts GetScripts(IEnumerable<string> uris) { return CurveActions.GetScripts(uris); }
		/// <summary>
		/// Returns the string produced by CurveActions.CompileScript for an in-memory Script, which
		/// need not have been saved.
		/// </summary>
		public string CompileScript(Script script) { return CurveActions.CompileScript(script); }
		/// <summary>
		/// Casts and routes through the public DeleteScripts overload, keeping the reason argument
		/// in place.
		/// </summary>
		bool _GcbActions.DeleteScripts(StringCollection uris, string reason) { return DeleteScripts((IEnumerable<string>)uris, reason); }
		public bool DeleteScripts(IEnumerable<string> uris, string reason) { return CurveActions.DeleteScripts(uris, reason); }
		public bool CreateScript(ref Script script) { return CurveActions.CreateScript(ref script); }
		public bool UpdateScript(ref Script script) { return CurveActions.UpdateScript(ref script); }
        
		/// <summary>
		/// Version history for a script: all version infos, or one version by number.
		/// </summary>
		public ScriptInfos GetAllScriptVersionInfos(string uri) { return CurveActions.GetAllScriptVersionInfos(uri); }
		public Script GetScriptVersion(string uri, int version) { return CurveActions.GetScriptVersion(uri, version); }
		/// <summary>
		/// Casts the COM Int32Collection to IEnumerable&lt;int&gt; and calls the public overload on
		/// the next line.
		/// </summary>
		bool _GcbActions.DeleteScriptVersions(string uri, Int32Collection versions, string reason) { return DeleteScriptVersions(uri, (IEnumerable<int>)versions, reason); }
		public bool DeleteScriptVersions(string uri, IEnumerable<int> versions, string reason) { return CurveActions.DeleteScriptVersions(uri, versions, reason); }
		

		/// <summary>
		/// The ondates argument of the validation calls is an int, unlike the date-typed ondate
		/// parameters elsewhere, and is forwarded as is.
		/// </summary>
		public ValidationStatistics GetCurveStatistics(string uri, int ondates) { return CurveActions.GetCurveStatistics(uri, ondates); }
        /// <summary>
        /// This COM entry point takes a CurveDefinitions collection instead of uris and passes it
        /// directly to CurveActions.
        /// </summary>
        ValidationResult _GcbActions.RunValidationTest(CurveDefinitions definitions, int ondates) { return CurveActions.RunValidationTest(definitions, ondates); }
		public ValidationResult RunValidationTest(IEnumerable<CurveDefinition> definitions, int ondates) { return CurveActions.RunValidationTest(definitions, ondates); }
		/// <summary>
		/// The explicit validation members pass the StringCollection directly to CurveActions; the
		/// public ones take IEnumerable&lt;string&gt;.
		/// </summary>
		bool _GcbActions.RunValidations(StringCollection uris, int ondates) { return CurveActions.RunValidations(uris, ondates); }
		public bool RunValidations(IEnumerable<string> uris, int ondates) { return CurveActions.RunValidations(uris, ondates); }
		ValidationResult _GcbActions.RunValidationReport(StringCollection uris, int ondates) { return CurveActions.RunValidationReport(uris, ondates); }
		public ValidationResult RunValidationReport(IEnumerable<string> uris, int ondates) { return CurveActions.RunValidationReport(uris, ondates); }
		bool _GcbActions.ClearValidationInformation(StringCollection uris, int ondates) { return CurveActions.ClearValidationInformation(uris, ondates); }
		public bool ClearValidationInformation(IEnumerable<string> uris, int ondates) { return CurveActions.ClearValidationInformation(uris, ondates); }


		/// <summary>
		/// Test cases can be listed for a rule package or for a curve, or fetched, changed and
		/// created one at a time.
		/// </summary>
		public TestCases GetTestCasesForRulePackage(string uri) { return CurveActions.GetTestCasesForRulePackage(uri); }
		public TestCases GetTestCasesForCurve(string uri) { return CurveActions.GetTestCasesForCurve(uri); }
		public TestCase GetTestCase(string uri) { return CurveActions.GetTestCase(uri); }
		public bool DeleteTestCase(string uri) { return CurveActions.DeleteTestCase(uri); }
		/// <summary>
		/// Update and create take the test case or collection by ref, so the caller keeps whatever
		/// CurveActions assigns back.
		/// </summary>
		public bool UpdateTestCases(ref TestCases testCases) { return CurveActions.UpdateTestCases(ref testCases); }
		public bool UpdateTestCase(ref TestCase testCase) { return CurveActions.UpdateTestCase(ref testCase); }
		public bool CreateTestCase(ref TestCase testCase) { return CurveActions.CreateTestCase(ref testCase); }

		/// <summary>
		/// Per-curve lookups by uri: the profile names as a StringCollection, and the audit record.
		/// </summary>
		public StringCollection GetCurveProfiles(string uri) { return CurveActions.GetCurveProfiles(uri); }
		public CurveAudit GetCurveAudit(string uri) { return CurveActions.GetCurveAudit(uri); }


		/// <summary>
		/// Page and pageSize are forwarded with no bounds check, so paging rules are enforced by
		/// CurveActions or the server.
		/// </summary>
		public CurveInfos SearchCurves(CurveSearchCriteria criteria, int page, int pageSize) { return CurveActions.SearchCurves(criteria, page, pageSize); }
		/// <summary>
		/// SaveCurve takes the curve by value. SaveCurves has a ref form that can replace the
		/// caller's collection and an IEnumerable form that cannot.
		/// </summary>
		public bool SaveCurve(Curve curve, string reason) { return CurveActions.SaveCurve(curve, reason); }
		public bool SaveCurves(ref Curves curves, string reason) { return CurveActions.SaveCurves(ref curves, reason); }
		public bool SaveCurves(IEnumerable<Curve> curves, string reason) { return CurveActions.SaveCurves(curves, reason); }
		/// <summary>
		/// Casts and routes through the public DeleteCurves overload.
		/// </summary>
		bool _GcbActions.DeleteCurves(StringCollection uris, string reason) { return DeleteCurves((IEnumerable<string>)uris, reason); }
		public bool DeleteCurves(IEnumerable<string> uris, string reason) { return CurveActions.DeleteCurves(uris, reason); }
		public bool DeleteCurve(string uri, string reason) { return CurveActions.DeleteCurve(uri, reason); }
		public Curve GetCurve(string uri) { return CurveActions.GetCurve(uri); }
		/// <summary>
		/// Casts and routes through the public GetCurves overload.
		/// </summary>
		Curves _GcbActions.GetCurves(StringCollection uris) { return GetCurves((IEnumerable<string>)uris); }
		public Curves GetCurves(IEnumerable<string> uris) { return CurveActions.GetCurves(uris); }
		/// <summary>
		/// The options string goes through untouched, so its format is defined only by
		/// CurveActions.
		/// </summary>
		CurveMatrix _GcbActions.GetCombinedCurves(StringCollection uris, string options) { return GetCombinedCurves((IEnumerable<string>)uris, options); }
		public CurveMatrix GetCombinedCurves(IEnumerable<string> uris, string options) { return CurveActions.GetCombinedCurves(uris, options); }
		/// <summary>
		/// Curve builds come in a range form (start and end date) and a single on-date form. Each
		/// form has DateTime and string variants, and every variant calls the CurveActions overload
		/// of the same shape.
		/// </summary>
		public bool BuildCurves(IEnumerable<string> uris, DateTime startDate, DateTime endDate, string reason) { return CurveActions.BuildCurves(uris, startDate, endDate, reason); }
		/// <summary>
		/// COM has no overloading, so the string range form is exposed to COM under its own name.
		/// It casts the collection and calls CurveActions.BuildCurves directly rather than the
		/// public overload.
		/// </summary>
		bool _GcbActions.BuildCurvesForRange(StringCollection uris, string startDate, string endDate, string reason) { return CurveActions.BuildCurves((IEnumerable<string>)uris, startDate, endDate, reason); }
		public bool BuildCurves(IEnumerable<string> uris, string startDate, string endDate, string reason) { return CurveActions.BuildCurves(uris, startDate, endDate, reason); }
		public bool BuildCurve(string uri, DateTime startDate, DateTime endDate, string reason) { return CurveActions.BuildCurve(uri, startDate, endDate, reason); }
		/// <summary>
		/// Same pattern for a single curve: a distinct COM name, with the call going straight to
		/// CurveActions.BuildCurve.
		/// </summary>
		bool _GcbActions.BuildCurveForRange(string uri, string startDate, string endDate, string reason) { return CurveActions.BuildCurve(uri, startDate, endDate, reason); }
		public bool BuildCurve(string uri, string startDate, string endDate, string reason) { return CurveActions.BuildCurve(uri, startDate, endDate, reason); }
		public bool BuildCurves(IEnumerable<string> uris, DateTime ondate, string reason) { return CurveActions.BuildCurves(uris, ondate, reason); }
		/// <summary>
		/// COM variant of the single on-date build, with the on-date as a string.
		/// </summary>
		bool _GcbActions.BuildCurves(StringCollection uris, string ondate, string reason) { return CurveActions.BuildCurves((IEnumerable<string>)uris, ondate, reason); }
		public bool BuildCurves(IEnumerable<string> uris, string ondate, string reason) { return CurveActions.BuildCurves(uris, ondate, reason); }
		public bool BuildCurve(string uri, DateTime ondate, string reason) { return CurveActions.BuildCurve(uri, ondate, reason); }
		public bool BuildCurve(string uri, string ondate, string reason) { return CurveActions.BuildCurve(uri, ondate, reason); }
		/// <summary>
		/// Builds from a CurveDefinition object instead of a uri and returns the resulting Curve;
		/// DateTime and string on-dates are both accepted.
		/// </summary>
		public Curve BuildDynamicCurve(CurveDefinition definition, DateTime ondate) { return CurveActions.BuildDynamicCurve(definition, ondate); }
		public Curve BuildDynamicCurve(CurveDefinition definition, string ondate) { return CurveActions.BuildDynamicCurve(definition, ondate); }
		/// <summary>
		/// Casts and routes through the public overload.
		/// </summary>
		StringCollection _GcbActions.GetCurveVersionUris(StringCollection uris) { return GetCurveVersionUris((IEnumerable<string>)uris); }
		public StringCollection GetCurveVersionUris(IEnumerable<string> uris) { return CurveActions.GetCurveVersionUris(uris); }
		public VersionInformations GetCurveVersions(string uri) { return CurveActions.GetCurveVersions(uri); }
		public DateCollection GetCurveOnDates(string uri) { return CurveActions.GetCurveOnDates(uri); }
		/// <summary>
		/// Debugging pairs a CurveDefinition with a TestCase and returns a DebugRuleExecution.
		/// </summary>
		public DebugRuleExecution DebugCurveDefinition(CurveDefinition definition, TestCase testCase) { return CurveActions.DebugCurveDefinition(definition, testCase); }
		/// <summary>
		/// Snapshot and live-state calls for one curve, addressed by uri.
		/// </summary>
		public bool ForceCurveSnapshot(string uri) { return CurveActions.ForceCurveSnapshot(uri); }
		public LiveCurveStateInfo GetLiveCurveState(string uri) { return CurveActions.GetLiveCurveState(uri); }



		/// <summary>
		/// Rule package management mirrors the script calls: listing, compile, debug, versioning,
		/// documentation and deletion.
		/// </summary>
		public RulePackageInfos GetAllRulePackageInfos() { return CurveActions.GetAllRulePackageInfos(); }
		public RulePackages GetAllRulePackages() { return CurveActions.GetAllRulePackages(); }
		/// <summary>
		/// Compiling returns RuleErrors for a package passed in memory, which need not have been
		/// saved.
		/// </summary>
		public RuleErrors CompileRulePackage(RulePackage rulePackage) { return CurveActions.CompileRulePackage(rulePackage); }
		public DebugRuleExecution DebugRulePackage(RulePackage rulePackage, TestCase testCase) { return CurveActions.DebugRulePackage(rulePackage, testCase); }
		public bool RevertRulePackage(string uri, int version) { return CurveActions.RevertRulePackage(uri, version); }
		public bool RollbackRulePackage(string uri, int version) { return CurveActions.RollbackRulePackage(uri, version); }
		/// <summary>
		/// As with scripts, the state is an unchecked int.
		/// </summary>
		public bool SetRulePackageVersionState(string uri, int version, int state) { return CurveActions.SetRulePackageVersionState(uri, version, state); }
        /// <summary>
        /// Lock and unlock act on a rule uri and take no message.
        /// </summary>
        public bool LockRule(string uri) { return CurveActions.LockRule(uri); }
        public bool UnlockRule(string uri) { return CurveActions.UnlockRule(uri); }
        public RulePackage GetRulePackage(string uri) { return CurveActions.GetRulePackage(uri); }
		public RulePackage GetLatestRulePackage(string uri) { return CurveActions.GetLatestRulePackage(uri); }
		public bool DeleteRulePackage(string uri, string reason) { return CurveActions.DeleteRulePackage(uri, reason); }
		/// <summary>
		/// COM variant that hands the StringCollection straight to CurveActions.
		/// </summary>
		RulePackages _GcbActions.GetRulePackages(StringCollection uris) { return CurveActions.GetRulePackages(uris); }
		public RulePackages GetRulePackages(IEnumerable<string> uris) { return CurveActions.GetRulePackages(uris); }
		/// <summary>
		/// Casts and routes through the public DeleteRulePackages overload.
		/// </summary>
		bool _GcbActions.DeleteRulePackages(StringCollection uris, string reason) { return DeleteRulePackages((IEnumerable<string>)uris, reason); }
		public bool DeleteRulePackages(IEnumerable<string> uris, string reason) { return CurveActions.DeleteRulePackages(uris, reason); }
		public bool CreateRulePackage(ref RulePackage rulePackage) { return CurveActions.CreateRulePackage(ref rulePackage); }
		public bool UpdateRulePackage(ref RulePackage rulePackage) { return CurveActions.UpdateRulePackage(ref rulePackage); }
		/// <summary>
		/// Documentation is read and written as a single string per uri.
		/// </summary>
		public string GetRulePackageDocumentation(string uri) { return CurveActions.GetRulePackageDocumentation(uri); }
		public bool SetRulePackageDocumentation(string uri, string documentation) { return CurveActions.SetRulePackageDocumentation(uri, documentation); }
		public RulePackageInfos GetAllRulePackageVersionInfos(string uri) { return CurveActions.GetAllRulePackageVersionInfos(uri); }
		public RulePackage GetRulePackageVersion(string uri, int version) { return CurveActions.GetRulePackageVersion(uri, version); }
		/// <summary>
		/// Casts the Int32Collection and routes through the public overload on the next line.
		/// </summary>
		bool _GcbActions.DeleteRulePackageVersions(string uri, Int32Collection versions, string reason) { return DeleteRulePackageVersions(uri, (IEnumerable<int>)versions, reason); }
		public bool DeleteRulePackageVersions(string uri, IEnumerable<int> versions, string reason) { return CurveActions.DeleteRulePackageVersions(uri, versions, reason); }
		


		/// <summary>
		/// GetAllCurveFolders and GetUserCurveFolders are separate calls; how their results differ
		/// is decided by CurveActions.
		/// </summary>
		public CurveFolders GetAllCurveFolders() { return CurveActions.GetAllCurveFolders(); }
		public CurveFolders GetUserCurveFolders() { return CurveActions.GetUserCurveFolders(); }
		public CurveFolder GetCurveFolder(string uri) { return CurveActions.GetCurveFolder(uri); }
		public bool DeleteCurveFolder(string uri, string reason) { return CurveActions.DeleteCurveFolder(uri, reason); }
		/// <summary>
		/// Create and update pass the folder by ref.
		/// </summary>
		public bool CreateCurveFolder(ref CurveFolder folder) { return CurveActions.CreateCurveFolder(ref folder); }
		public bool UpdateCurveFolder(ref CurveFolder folder) { return CurveActions.UpdateCurveFolder(ref folder); }



		/// <summary>
		/// Unlike most COM entry points, this one takes the on-date as a DateTime. It casts the
		/// collection and calls CurveActions directly.
		/// </summary>
		bool _GcbActions.TriggerFinalisers(StringCollection uris, DateTime ondate) { return CurveActions.TriggerFinalisers((IEnumerable<string>)uris, ondate); }
        public bool TriggerFinalisers(IEnumerable<string> uris, DateTime ondate) { return CurveActions.TriggerFinalisers(uris, ondate); }
		public bool TriggerFinalisers(IEnumerable<string> uris, string ondate) { return CurveActions.TriggerFinalisers(uris, ondate); }
		/// <summary>
		/// Group statuses can be read with no date, a DateTime or a string on-date; each overload
		/// calls its CurveActions counterpart.
		/// </summary>
		public CurveGroupStatuses GetAllGroupStatuses() { return CurveActions.GetAllGroupStatuses(); }
		public CurveGroupStatuses GetAllGroupStatuses(DateTime ondate) { return CurveActions.GetAllGroupStatuses(ondate); }
		public CurveGroupStatuses GetAllGroupStatuses(string ondate) { return CurveActions.GetAllGroupStatuses(ondate); }
		public CurveGroupStatus GetGroupStatus(string uri) { return CurveActions.GetGroupStatus(uri); }
		public CurveGroupStatus GetGroupStatus(string uri, DateTime ondate) { return CurveActions.GetGroupStatus(uri, ondate); }
		public CurveGroupStatus GetGroupStatus(string uri, string ondate) { return CurveActions.GetGroupStatus(uri, ondate); }
		/// <summary>
		/// Group definitions: list all, get, delete with a reason, create and update by ref.
		/// </summary>
		public CurveGroups GetAllGroups() { return CurveActions.GetAllGroups(); }
		public CurveGroup GetGroup(string uri) { return CurveActions.GetGroup(uri); }
		public bool DeleteGroup(string uri, string reason) { return CurveActions.DeleteGroup(uri, reason); }
		public bool CreateGroup(ref CurveGroup group) { return CurveActions.CreateGroup(ref group); }
		public bool UpdateGroup(ref CurveGroup group) { return CurveActions.UpdateGroup(ref group); }
		/// <summary>
		/// Lock, unlock, approve and unapprove for groups all take a uri, an on-date as DateTime or
		/// string, and a message. Each pair forwards unchanged.
		/// </summary>
		public bool LockGroup(string uri, DateTime ondate, string message) { return CurveActions.LockGroup(uri, ondate, message); }
		public bool LockGroup(string uri, string ondate, string message) { return CurveActions.LockGroup(uri, ondate, message); }
        public bool UnlockGroup(string uri, DateTime ondate, string message) { return CurveActions.UnlockGroup(uri, ondate, message); }
        public bool UnlockGroup(string uri, string ondate, string message) { return CurveActions.UnlockGroup(uri, ondate, message); }
		public bool ApproveGroup(string uri, DateTime ondate, string message) { return CurveActions.ApproveGroup(uri, ondate, message); }
		public bool ApproveGroup(string uri, string ondate, string message) { return CurveActions.ApproveGroup(uri, ondate, message); }
        public bool UnapproveGroup(string uri, DateTime ondate, string message) { return CurveActions.UnapproveGroup(uri, ondate, message); }
        public bool UnapproveGroup(string uri, string ondate, string message) { return CurveActions.UnapproveGroup(uri, ondate, message); }
		/// <summary>
		/// Group-wide snapshot calls, addressed by group uri.
		/// </summary>
		public bool ForceCurveSnapshotForGroup(string uri) { return CurveActions.ForceCurveSnapshotForGroup(uri); }
		/// <summary>
		/// The qty, reason and includeLive arguments reach CurveActions unchanged; qty is not
		/// checked here.
		/// </summary>
		public bool DeleteSnapshotsForGroup(string uri, int qty, string reason, bool includeLive) { return CurveActions.DeleteSnapshotsForGroup(uri, qty, reason, includeLive); }



		/// <summary>
		/// The hierarchy comes back as a flat StringCollection.
		/// </summary>
		public StringCollection GetCurveHierarchy() { return CurveActions.GetCurveHierarchy(); }
		/// <summary>
		/// The search expression is passed through as a raw string.
		/// </summary>
		public CurveDefinitions SearchCurveDefinitions(string expression) { return CurveActions.SearchCurveDefinitions(expression); }
		public CurveDefinitionInfos GetAllCurveDefinitionInfos() { return CurveActions.GetAllCurveDefinitionInfos(); }
		public CurveDefinitions GetAllCurveDefinitions() { return CurveActions.GetAllCurveDefinitions(); }
		/// <summary>
		/// COM variant passing the StringCollection directly.
		/// </summary>
		CurveDefinitions _GcbActions.GetCurveDefinitions(StringCollection uris) { return CurveActions.GetCurveDefinitions(uris); }
		public CurveDefinitions GetCurveDefinitions(IEnumerable<string> uris) { return CurveActions.GetCurveDefinitions(uris); }
		public CurveDefinition GetCurveDefinition(string uri) { return CurveActions.GetCurveDefinition(uri); }
		public CurveDefinition GetLatestCurveDefinition(string uri) { return CurveActions.GetLatestCurveDefinition(uri); }
		/// <summary>
		/// Curve definitions have rollback and version-state calls but, unlike scripts and rule
		/// packages, no revert call.
		/// </summary>
		public bool RollbackCurveDefinition(string uri, int version) { return CurveActions.RollbackCurveDefinition(uri, version); }
		public bool SetCurveDefinitionVersionState(string uri, int version, int state) { return CurveActions.SetCurveDefinitionVersionState(uri, version, state); }
		/// <summary>
		/// Casts and routes through the public DeleteCurveDefinitions overload.
		/// </summary>
		bool _GcbActions.DeleteCurveDefinitions(StringCollection uris, string reason) { return DeleteCurveDefinitions((IEnumerable<string>)uris, reason); }
		public bool DeleteCurveDefinitions(IEnumerable<string> uris, string reason) { return CurveActions.DeleteCurveDefinitions(uris, reason); }
		public bool DeleteCurveDefinition(string uri, string reason) { return CurveActions.DeleteCurveDefinition(uri, reason); }
		public bool CreateCurveDefinition(ref CurveDefinition definition) { return CurveActions.CreateCurveDefinition(ref definition); }
		public bool UpdateCurveDefinition(ref CurveDefinition definition) { return CurveActions.UpdateCurveDefinition(ref definition); }
		/// <summary>
		/// The ref and IEnumerable overloads follow the same rule as UpdateShapes: only the ref
		/// form can hand a replaced collection back.
		/// </summary>
		public bool UpdateCurveDefinitions(ref CurveDefinitions definitions) { return CurveActions.UpdateCurveDefinitions(ref definitions); }
		public bool UpdateCurveDefinitions(IEnumerable<CurveDefinition> definitions) { return CurveActions.UpdateCurveDefinitions(definitions); }
		public string GetCurveDocumentation(string uri) { return CurveActions.GetCurveDocumentation(uri); }
		public bool SetCurveDocumentation(string uri, string documentation) { return CurveActions.SetCurveDocumentation(uri, documentation); }
		public CurveDefinitionInfos GetAllCurveDefinitionVersionInfos(string uri) { return CurveActions.GetAllCurveDefinitionVersionInfos(uri); }
		public CurveDefinition GetCurveDefinitionVersion(string uri, int version) { return CurveActions.GetCurveDefinitionVersion(uri, version); }
		/// <summary>
		/// Unlike the script and rule package equivalents, this passes the Int32Collection directly
		/// to CurveActions instead of going through the public overload.
		/// </summary>
		bool _GcbActions.DeleteCurveDefinitionVersions(string uri, Int32Collection versions, string reason) { return CurveActions.DeleteCurveDefinitionVersions(uri, versions, reason); }
		public bool DeleteCurveDefinitionVersions(string uri, IEnumerable<int> versions, string reason) { return CurveActions.DeleteCurveDefinitionVersions(uri, versions, reason); }
        /// <summary>
        /// Exposed to COM under a distinct name. The string onDate argument selects the string
        /// GetForwardContracts overload below.
        /// </summary>
        ForwardContracts _GcbActions.GetForwardContractsForDefinition(string uri, string onDate) { return GetForwardContracts(uri, onDate);}
		public ForwardContracts GetForwardContracts(string uri, DateTime onDate) { return CurveActions.GetForwardContracts(uri, onDate); }
		public ForwardContracts GetForwardContracts(string uri, string onDate) { return CurveActions.GetForwardContracts(uri, onDate); }

        /// <summary>
        /// Curve-level lock, unlock, approve and unapprove take only a uri and a message, with no
        /// on-date, unlike their group counterparts.
        /// </summary>
        public bool LockCurve(string uri, string message) { return CurveActions.LockCurve(uri, message); }
        public bool UnlockCurve(string uri, string message) { return CurveActions.UnlockCurve(uri, message); }
        public bool ApproveCurve(string uri, string message) { return CurveActions.ApproveCurve(uri, message); }
        public bool UnapproveCurve(string uri, string message) { return CurveActions.UnapproveCurve(uri, message); }
		/// <summary>
		/// Product sources, and product filters with or without a source.
		/// </summary>
		public StringCollection GetProductSources() { return CurveActions.GetProductSources(); }
		public StringCollection GetProductFilters(string source) { return CurveActions.GetProductFilters(source); }
		public StringCollection GetProductFilters() { return CurveActions.GetProductFilters(); }
		/// <summary>
		/// Product search has two shapes: explicit criteria with page and pageSize returning
		/// ProductInfos, or a SearchCriteria wrapper returning SearchResult. Both forward as is.
		/// </summary>
		public ProductInfos SearchProducts(ProductSearchCriteria criteria, int page, int pageSize) { return CurveActions.SearchProducts(criteria, page, pageSize); }
        public SearchResult<ProductInfos> SearchProducts(SearchCriteria<ProductSearchCriteria> criteria) { return CurveActions.SearchProducts(criteria); }
        /// <summary>
        /// Product folders, either for a whole source or under one folderId within it.
        /// </summary>
        public ProductFolders GetProductFolders(string source) { return CurveActions.GetProductFolders(source); }
        public ProductFolders GetProductFolders(string source, string folderId) { return CurveActions.GetProductFolders(source, folderId); }
		public ProductSearchResults GetProducts(string source, ProductSearchCriteria criteria, int page, int pageSize) { return CurveActions.GetProducts(source, criteria, page, pageSize); }
		/// <summary>
		/// COM variant with a string on-date; it casts the collection and calls CurveActions
		/// directly.
		/// </summary>
		CurveMatrix _GcbActions.GetCombinedContractDatas(StringCollection uris, string ondate, string options) { return CurveActions.GetCombinedContractDatas((IEnumerable<string>)uris, ondate, options); }
		public CurveMatrix GetCombinedContractDatas(IEnumerable<string> uris, DateTime ondate, string options) { return CurveActions.GetCombinedContractDatas(uris, ondate, options); }
		public CurveMatrix GetCombinedContractDatas(IEnumerable<string> uris, string ondate, string options) { return CurveActions.GetCombinedContractDatas(uris, ondate, options); }
		/// <summary>
		/// Contract data is addressed by a product and profile pair, with an optional string
		/// on-date in several calls.
		/// </summary>
		public DateCollection GetContractOnDates(string product, string profile) { return CurveActions.GetContractOnDates(product, profile); }
		public Product GetProduct(string product) { return CurveActions.GetProduct(product); }
		/// <summary>
		/// The ref update overloads let CurveActions replace the caller's object; the IEnumerable
		/// ones cannot.
		/// </summary>
		public bool UpdateProducts(ref Products products) { return CurveActions.UpdateProducts(ref products); }
		public bool UpdateProducts(IEnumerable<Product> products) { return CurveActions.UpdateProducts(products); }
		public bool UpdateProduct(ref Product product) { return CurveActions.UpdateProduct(ref product); }
		public bool UpdateContractDataSeries(ref ContractDataSeries series) { return CurveActions.UpdateContractDataSeries(ref series); }
        public bool UpdateContractDatas(ref ContractDatas contracts) { return CurveActions.UpdateContractDatas(ref contracts); }
        public bool UpdateContractDatas(IEnumerable<ContractData> contracts) { return CurveActions.UpdateContractDatas(contracts); }
        public bool UpdateContractData(ref ContractData contract) { return CurveActions.UpdateContractData(ref contract); }
        /// <summary>
        /// GetLatestContractData and GetContractData each come with and without an on-date string
        /// and are forwarded as separate calls.
        /// </summary>
        public ContractData GetLatestContractData(string product, string profile) { return CurveActions.GetLatestContractData(product, profile); }
		public ContractData GetLatestContractData(string product, string profile, string ondate) { return CurveActions.GetLatestContractData(product, profile, ondate); }
		public ContractData GetContractData(string product, string profile) { return CurveActions.GetContractData(product, profile); }
		public ContractData GetContractData(string product, string profile, string ondate) { return CurveActions.GetContractData(product, profile, ondate); }
		/// <summary>
		/// The start and end on-dates are strings passed through without parsing here.
		/// </summary>
		public ContractDataInfos GetContractDataInfos(string product, string profile, string startOndate, string endOndate) { return CurveActions.GetContractDataInfos(product, profile, startOndate, endOndate); }
		public ProfileInfos GetProfiles(string product) { return CurveActions.GetProfiles(product); }
		public Products GetAllProducts() { return CurveActions.GetAllProducts(); }
		public bool DeleteProduct(string product) { return CurveActions.DeleteProduct(product); }
		/// <summary>
		/// Casts and routes through the public DeleteProducts overload.
		/// </summary>
		bool _GcbActions.DeleteProducts(StringCollection products) { return DeleteProducts((IEnumerable<string>)products); }
		public bool DeleteProducts(IEnumerable<string> products) { return CurveActions.DeleteProducts(products); }
		/// <summary>
		/// Combines data for one product and profile across a string date range, with an options
		/// string forwarded untouched.
		/// </summary>
		public CurveMatrix GetCombinedDatas(string product, string profile, string startOndate, string endOndate, string options) { return CurveActions.GetCombinedDatas(product, profile, startOndate, endOndate, options); }
		public ContractDataSeries GetContractDataSeries(string product, string profile) { return CurveActions.GetContractDataSeries(product, profile); }
		/// <summary>
		/// Deletes contract data for a product and profile, either without a date or for one
		/// on-date.
		/// </summary>
		public bool DeleteContractData(string product, string profile) { return CurveActions.DeleteContractData(product, profile); }
		public bool DeleteContractData(string product, string profile, string ondate) { return CurveActions.DeleteContractData(product, profile, ondate); }
		/// <summary>
		/// COM variant passing the StringCollection of on-dates directly to CurveActions.
		/// </summary>
		bool _GcbActions.DeleteContractDatas(string product, string profile, StringCollection ondates) { return CurveActions.DeleteContractDatas(product, profile, ondates); }
		public bool DeleteContractDatas(string product, string profile, IEnumerable<string> ondates) { return CurveActions.DeleteContractDatas(product, profile, ondates); }
        public bool DeleteContractSeriesDataForProduct(string product, string profile, string start, string end) { return CurveActions.DeleteContractSeriesDataForProduct(product, profile, start, end); }
		/// <summary>
		/// This explicit implementation has the same signature as the public method above. Calls
		/// through _GcbActions bind to this one, and calls through a GcbActions reference bind to
		/// the public one. Both forward identically, so a change to one must be made to the other.
		/// </summary>
		bool _GcbActions.DeleteContractSeriesDataForProduct(string product, string profile, string start, string end) { return CurveActions.DeleteContractSeriesDataForProduct(product, profile, start, end); }


        /// <summary>
        /// Finaliser logs take a page number but no page size.
        /// </summary>
        public FinaliserLogs GetFinaliserLogs(FinaliserLogFilter criteria, int page) { return CurveActions.GetFinaliserLogs(criteria, page); }
        /// <summary>
        /// Audit search has the same two shapes as product search: filter with paging, or a
        /// SearchCriteria wrapper.
        /// </summary>
        public AuditLogs SearchAudit(AuditLogFilter criteria, int page, int pageSize) { return CurveActions.SearchAudit(criteria, page, pageSize); }
        public SearchResult<AuditLogs> SearchAudit(SearchCriteria<AuditLogFilter> criteria) { return CurveActions.SearchAudit(criteria); }


		/// <summary>
		/// Reference data such as units and company properties, forwarded unchanged.
		/// </summary>
		public Units GetAllUnits() { return CurveActions.GetAllUnits(); }
        public SimpleProperties GetCompanyProperties() { return CurveActions.GetCompanyProperties(); }
        public Unit GetUnit(string code) { return CurveActions.GetUnit(code); }
		public bool DeleteUnit(string code) { return CurveActions.DeleteUnit(code); }
		public bool CreateUnit(ref Unit type) { return CurveActions.CreateUnit(ref type); }
		public bool UpdateUnit(ref Unit type) { return CurveActions.UpdateUnit(ref type); }
		/// <summary>
		/// Calendar types are addressed by code.
		/// </summary>
		public CalendarTypes GetAllCalendarTypes() { return CurveActions.GetAllCalendarTypes(); }
		public CalendarType GetCalendarType(string code) { return CurveActions.GetCalendarType(code); }
		public bool DeleteCalendarType(string code) { return CurveActions.DeleteCalendarType(code); }
		public bool CreateCalendarType(ref CalendarType type) { return CurveActions.CreateCalendarType(ref type); }
		public bool UpdateCalendarType(ref CalendarType type) { return CurveActions.UpdateCalendarType(ref type); }

        /// <summary>
        /// Lists services through CurveActions rather than through the base class.
        /// </summary>
        public ServiceInfos GetAllServices() { return CurveActions.GetAllServices(); }

        /// <summary>
        /// Finaliser profiles are addressed by code; create and update pass the profile by ref.
        /// </summary>
        public FinaliserProfiles GetAllFinaliserProfiles() { return CurveActions.GetAllFinaliserProfiles(); }
		public FinaliserProfile GetFinaliserProfile(string code) { return CurveActions.GetFinaliserProfile(code); }
		public bool DeleteFinaliserProfile(string code) { return CurveActions.DeleteFinaliserProfile(code); }
		public bool CreateFinaliserProfile(ref FinaliserProfile profile) { return CurveActions.CreateFinaliserProfile(ref profile); }
		public bool UpdateFinaliserProfile(ref FinaliserProfile profile) { return CurveActions.UpdateFinaliserProfile(ref profile); }
		/// <summary>
		/// Currency providers come back as NodeItems.
		/// </summary>
		public NodeItems GetAllCurrencyProviders() { return CurveActions.GetAllCurrencyProviders(); }

		/// <summary>
		/// Rollover expiries and rollover and holiday indexes each accept either a RangeUri or its
		/// string form.
		/// </summary>
		public DataTable GetRolloverExpires(RangeUri range) { return CurveActions.GetRolloverExpires(range); }
		public DataTable GetRolloverExpires(string range) { return CurveActions.GetRolloverExpires(range); }
		public DateCollection GetRolloverIndexes(RangeUri range) { return CurveActions.GetRolloverIndexes(range); }
		public DateCollection GetRolloverIndexes(string range) { return CurveActions.GetRolloverIndexes(range); }
		public DateCollection GetHolidayIndexes(RangeUri range) { return CurveActions.GetHolidayIndexes(range); }
		public DateCollection GetHolidayIndexes(string range) { return CurveActions.GetHolidayIndexes(range); }
		/// <summary>
		/// Currencies and categories are returned as flat StringCollections.
		/// </summary>
		public StringCollection GetAllCurrencies() { return CurveActions.GetAllCurrencies(); }
		public StringCollection GetAllCategories() { return CurveActions.GetAllCategories(); }

		#endregion

        #region Properties
        /// <summary>
	    /// Returns the ServiceInfo instance for the active API service.
	    /// </summary>
        public override ObteTo.Gdm.API.ServiceInfo ServiceInfo { get { return Service.ServiceInfo; } }

        /// <summary>
        /// Returns the active <see cref="CurveActionsService"/> for 
        /// accessing the Common Service APIs or HighTimeout.
        /// </summary>
        public CurveActionsService Service { get { return CurveActions.Service; } }

        #endregion

        #region Public Methods
      
        /// <summary>
        /// Returns the CurveActions instance that every forwarder uses. It is built on first access
        /// unless Connect built it early, and Disconnect clears it so the next access builds a
        /// fresh one.
        /// </summary>
        public CurveActions CurveActions
        {
            get
            {
                // Returns the cached instance, whichever path created it.
                if (_CurveActions != null) return _CurveActions;

                // Built from the ServerUri property as it stands at first access.
                _CurveActions = new CurveActions(this, ServerUri);

                // The handler is attached only when Options is above zero. Disconnect decides on
                // detaching with the same test, so attach and detach stay paired only while
                // Options stays on the same side of zero.
                if (ServerUri.Options > 0)
                    _CurveActions.Service.OnAfterInvoke += OnAfterInvoke;

                return _CurveActions;
            }
        }

        /// <summary>
        /// Hides object.GetType rather than overriding it, since GetType is not virtual. It applies
        /// only to calls made through a GcbActions-typed reference, and it returns
        /// typeof(GcbActions) even for an instance of a derived class.
        /// </summary>
        public new Type GetType() { return typeof(GcbActions); }

		#endregion

		#region Overrides

		/// <summary>
		/// Eager creation happens only for an early-binding ServerUri that carries a version; in
		/// every other case the CurveActions property builds the instance later.
		/// </summary>
		public override void Connect(ServerUri uri)
		{
			// Runs first, so the base connection state is in place before CurveActions is built
			// from uri.
			base.Connect(uri);

			// Both conditions must hold. If either fails, the method returns and leaves the
			// _CurveActions field as it was.
			if (!uri.EarlyBinding || !uri.HasVersion) return;

			// Built from the uri argument rather than the ServerUri property, and assigned over
			// whatever the field held.
			_CurveActions = new CurveActions(this, uri);

			// Tests uri.Options, where the lazy path in the CurveActions property tests
			// ServerUri.Options.
			if (uri.Options > 0)
				_CurveActions.Service.OnAfterInvoke += OnAfterInvoke;
		}

		/// <summary>
		/// Tears down in reverse order of setup: detach the handler, dispose the instance, clear
		/// the field, then disconnect the base.
		/// </summary>
		public override void Disconnect()
		{
			if (_CurveActions != null)
			{
				// Uses the same Options test as the attach step, read from ServerUri at the time
				// of disconnect.
				if (ServerUri.Options > 0)
					_CurveActions.Service.OnAfterInvoke -= OnAfterInvoke;

				_CurveActions.Dispose();
			}
			// The field is cleared even when it was already null, so the next CurveActions access
			// builds a new instance.
			_CurveActions = null;

			// The base disconnect runs last, after the dependent instance is gone.
			base.Disconnect();
		}

		/// <summary>
		/// Runs after each service call on the CurveActions service when the handler was attached,
		/// that is when Options is above zero.
		/// </summary>
		protected override void OnAfterInvoke(object sender, InvokeEventArgs e)
		{
			// ApplyPermission is called only when all five tests hold: result parameters exist,
			// the first is non-null, ServerUri.ApplyPolicies is set, the caller is not an
			// administrator, and GcbExtensions.ApplyMetaTypePolicies returns false. Because &&
			// short-circuits, an administrator stops the chain at the fourth test, so neither
			// ApplyMetaTypePolicies nor ApplyPermission runs.
			if (e.HasResParameters && e.ResParameters[0] != null && ServerUri.ApplyPolicies && !PolicyControl.IsAdministrator && !GcbExtensions.ApplyMetaTypePolicies(PolicyControl, e))
				if (e.HasResParameters && e.GetResParameter(0) != null)
					PolicyControl.ApplyPermission(e.GetResParameter(0));

			// The base handler runs after the policy step, so it sees e after any ApplyPermission
			// call.
			base.OnAfterInvoke(sender, e);
			// Set after the base call, so Handled ends up true whatever base.OnAfterInvoke left in
			// it.
			e.Handled = true;
		}

        protected override void SetPassword(string password)
        {
            // Updates the base object first.
            base.SetPassword(password);
            // Passes the password on only if the instance already exists; the null-conditional
            // skips the call when the field is null.
            _CurveActions?.Service.SetPassword(password);
        }

        public override void Abort()
        {
            // The CurveActions instance is aborted before the base object; if none exists yet, the
            // call is skipped.
            _CurveActions?.Abort();
            base.Abort();
        }

        public override void CancelAsync(object userState)
        {
            // Same order as Abort: the instance is cancelled first, then the base, using the same
            // userState.
            _CurveActions?.CancelAsync(userState);
            base.CancelAsync(userState);
        }

		/// <summary>
		/// Typed shortcuts over the base generic NewInstance&lt;T&gt;, each passing its timeout,
		/// credentials or options to the matching base overload and returning a GcbActions.
		/// </summary>
		public GcbActions NewInstance() { return NewInstance<GcbActions>(); }
		public GcbActions NewInstance(int timeout) { return NewInstance<GcbActions>(timeout); }
		public GcbActions NewInstance(string username, string password) { return NewInstance<GcbActions>(username, password); }
		public GcbActions NewInstance(ServerOption options) { return NewInstance<GcbActions>(options); }

		/// <summary>
		/// Requests for IImportExportActions are answered by building a CurveActions; every other T
		/// goes to the base implementation unchanged.
		/// </summary>
		public override T NewInstance<T>(ServerUri uri)
		{
			// The cast through object compiles for any T. At runtime it succeeds only if the
			// created CurveActions is an IImportExportActions; otherwise it throws
			// InvalidCastException.
			if (typeof(T) == typeof(IImportExportActions))
				return (T)(object)base.NewInstance<CurveActions>(uri);
			else return base.NewInstance<T>(uri);
		}

		#endregion

        #region IGcbAPI Members

        /// <summary>
        /// Explicit IGcbAPI member returning the protected internal API property.
        /// </summary>
        GcbActions IGcbAPI.API { get { return API; } }

        #endregion

        #region Private Members
        /// <summary>
            /// Represent our instance with our specific interface type
            /// </summary>
        protected internal GcbActions API
		{
			// Returns this same object typed as GcbActions; no new instance is created.
			get { return this; }
        }

        #endregion
    }
}
