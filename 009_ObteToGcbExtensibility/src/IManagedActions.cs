/*
 * Declares entity maintenance grouped by kind, for calendar types, units, curve definitions,
 * folders, groups, finaliser profiles, products, rule packages, scripts, shapes and test cases.
 * Each Create and Update takes its entity by ref, so the implementer can put a different instance
 * into the caller's variable, and reports its outcome as a bool, the same shape frmGcbEditor.Save
 * uses. The Sync and GetLatest members return no bool.
 */
using System;
using System.Collections.Generic;
using ObteTo.Gdm.Base;
using ObteTo.Gcb.API;

namespace ObteTo.Gcb.Extensibility
{
    /// <summary>
    /// Create, update, delete and sync actions on curve builder entities, implemented by GcbManager
    /// (which asks the user, calls the server and refreshes the open views).
    /// </summary>
    public interface IManagedActions
    {
        bool CreateCalendarType(ref ObteTo.Gdm.API.CalendarType type);
        bool UpdateCalendarType(ref ObteTo.Gdm.API.CalendarType type);
        bool DeleteCalendarType(ObteTo.Gdm.API.CalendarType type);

        bool CreateUnit(ref ObteTo.Gdm.API.Unit unit);
        bool UpdateUnit(ref ObteTo.Gdm.API.Unit unit);
        bool DeleteUnit(ObteTo.Gdm.API.Unit type);

        /// <summary>
        /// GetLatest members take a uri and hand the entity back as their return value rather than
        /// through ref.
        /// </summary>
        CurveDefinition GetLatestCurveDefinition(string uri);
        bool CreateCurveDefinition(ref CurveDefinition definition);
        bool UpdateCurveDefinition(ref CurveDefinition definition);
        bool DeleteCurveDefinition(CurveDefinitionInfo definition);
        /// <summary>
        /// Bulk form keyed by uri, beside the single delete that takes a CurveDefinitionInfo.
        /// </summary>
        bool DeleteCurveDefinitions(IEnumerable<string> uris);
        void SyncCurveDefinition(CurveDefinition definition);

        bool CreateCurveFolder(ref CurveFolder folder);
        bool UpdateCurveFolder(ref CurveFolder folder);
        bool DeleteCurveFolder(CurveFolder folder);
        /// <summary>
        /// Only source is passed by ref, so only the moved folder can be handed back; parent and
        /// kind are plain inputs.
        /// </summary>
        bool MoveCurveFolder(ref CurveFolder source, CurveFolder parent, CurveFolderKind kind);

        bool CreateCurveGroup(ref CurveGroup group);
        bool UpdateCurveGroup(ref CurveGroup group);
        bool DeleteCurveGroup(CurveGroup group);

        bool CreateFinaliserProfile(ref FinaliserProfile profile);
        bool UpdateFinaliserProfile(ref FinaliserProfile profile);
        bool DeleteFinaliserProfile(FinaliserProfile profile);

        bool CreateProduct(ref Product product);
        bool UpdateProduct(ref Product product);
        bool DeleteProduct(ProductInfo product);
        /// <summary>
        /// Unlike the other bulk deletes, this one takes ProductInfo items rather than uris.
        /// </summary>
        bool DeleteProducts(IEnumerable<ProductInfo> products);

        RulePackage GetLatestRulePackage(String uri);
        bool CreateRulePackage(ref RulePackage package);
        bool UpdateRulePackage(ref RulePackage package);
        bool DeleteRulePackage(RulePackageInfo package);
        bool DeleteRulePackages(IEnumerable<String> uris);

        Script GetLatestScript(String uri);
        bool CreateScript(ref Script script);
        bool UpdateScript(ref Script script);
        bool DeleteScript(ScriptInfo script);
        bool DeleteScripts(IEnumerable<string> uris);

        bool CreateShapeDefinition(ref ShapeDefinition definition);
        bool UpdateShapeDefinition(ref ShapeDefinition definition);
        bool DeleteShapeDefinition(ShapeDefinition definition);
        bool DeleteShapeDefinitions(IEnumerable<string> uris);

        bool CreateTestCase(ref TestCase testCase);
        bool UpdateTestCase(ref TestCase testCase);
        bool DeleteTestCase(TestCase testCase);

        /// <summary>
        /// These take whole sequences and no ref, so no updated instances come back; one bool
        /// covers the batch.
        /// </summary>
        bool UpdateContractDatas(IEnumerable<ContractData> datas);
        bool UpdateContractDataSeries(IEnumerable<ContractDataSeries> datas);

        /// <summary>
        /// The overload is chosen by the static type of the first argument, so a bare null literal
        /// there would be ambiguous.
        /// </summary>
        void SyncDeployState(CurveDefinitionInfo definition, DeployState state);
        void SyncDeployState(RulePackageInfo package, DeployState state);
        void SyncDeployState(ScriptInfo script, DeployState state);
    }
}
