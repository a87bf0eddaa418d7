/*
 * Derives from ModelActions and gathers, in one flat service, the operations on models, profiles,
 * versions, curves, matrices, options, tenors, dates, links and property tables. Each one is
 * reachable by integer id or by URI string, singly or in batches. No method keeps state, calls
 * another or reads its arguments. Every query, create, copy, move and update returns null, and
 * every delete or status setter returns without effect. Calls need no particular order, and any
 * caller chaining one result into the next call must test for null before dereferencing it.
 */
using System;

namespace com.obteto.gdm.model
{
	public class ModelActionsService:ModelActions
	{
		public ModelActionsService()
		{
		}
		/// <summary>
		/// Unlike most members here it is not virtual, so a subclass can only hide it with new. A
		/// call made through a ModelActionsService reference always runs this body, which returns
		/// null and hands back neither the model passed in nor a saved copy.
		/// </summary>
		public Model updateModelDetails(Model model)
		{
			return null;
		}
		/// <summary>
		/// Also non-virtual. Any modelId, including zero or a negative value, yields null rather
		/// than an exception, so a missing model and an existing one look the same to the caller.
		/// </summary>
		public Model getModelDetails(int modelId)
		{
			return null;
		}
		/// <summary>
		/// start and count are neither read nor range-checked, so searchModels(c, -1, 0) returns
		/// null just as searchModels(c, 0, 50) does. The result is null rather than an empty array,
		/// so a caller iterating it must test for null first.
		/// </summary>
		public virtual ModelInfo[] searchModels(ModelSearchCriteria searchCriteria, int start, int count)
		{
			return null;
		}
		/// <summary>
		/// templateMappingCode selects nothing here; every code, including null, gives the same
		/// null table.
		/// </summary>
		public virtual ModelPropertyTable getModelPropertyTable(int modelId, java.lang.String templateMappingCode)
		{
			return null;
		}
		/// <summary>
		/// The two arrays are taken as a pair, but their lengths are never compared. Three URIs
		/// with two tables still return null without an error.
		/// </summary>
		public virtual ModelPropertyTable[] updateModelPropertyTablesForURIs(java.lang.String[] modelUris, ModelPropertyTable[] modelProperties)
		{
			return null;
		}
		public virtual ModelInfo getModelInfoForURI(java.lang.String modelUri)
		{
			return null;
		}
		/// <summary>
		/// options is not decoded as flags: copyModel(7, m, 0) and copyModel(7, m, 3) both return
		/// null, and neither creates a model.
		/// </summary>
		public virtual Model copyModel(int modelId, Model newModel, int options)
		{
			return null;
		}
		/// <summary>
		/// Returns with no effect for a null array, an empty array or duplicate URIs alike. Nothing
		/// is thrown, so a caller cannot learn from this call whether any model was removed.
		/// </summary>
		public virtual void  deleteModelForURIs(java.lang.String[] modelUris)
		{
		}
		/// <summary>
		/// oldVersionId and options are not consulted, and newProfile is not returned, so the
		/// caller keeps the only reference to the profile it built.
		/// </summary>
		public virtual Profile copyProfile(int fromProfileId, int oldVersionId, Profile newProfile, int options)
		{
			return null;
		}
		/// <summary>
		/// The formulas array is not matched against modelUris; the method neither fetches nor
		/// updates anything and returns null.
		/// </summary>
		public virtual Model[] getOrUpdateModelsForURIs(java.lang.String[] modelUris, java.lang.String[] formulas)
		{
			return null;
		}
		/// <summary>
		/// modelUri is not parsed or validated; any string, including null, yields null.
		/// </summary>
		public virtual Model getModelForURI(java.lang.String modelUri)
		{
			return null;
		}
		public virtual Profile getProfile(int profileId)
		{
			return null;
		}
		public virtual ModelPropertyValue[] updateModelPropertiesForURI(java.lang.String modelUri, ModelPropertyValue[] prop)
		{
			return null;
		}
		/// <summary>
		/// A null NormeZa is accepted the same as a filled one.
		/// </summary>
		public virtual Version updateVersion(Version version, com.obteto.data.NormeZa values)
		{
			// Neither version nor values is read, so the result is null in the null case and in
			// the filled NormeZa case, and no version state changes.
			return null;
		}
		/// <summary>
		/// Null elements in linkIds are never unboxed, so they raise no exception; the call has no
		/// effect for any input.
		/// </summary>
		public virtual void  deleteModelLinks(java.lang.Integer[] linkIds)
		{
		}
		public virtual CurveVersion getCurveVersion(int curveVersionId)
		{
			return null;
		}
		public virtual MatrixVersion getMatrixVersion(int matrixVersionId)
		{
			return null;
		}
		public virtual Model[] updateModels(Model[] models)
		{
			return null;
		}
		/// <summary>
		/// statusId has no allowed range here. Any int, negative ones included, is accepted, and
		/// the call changes nothing.
		/// </summary>
		public virtual void  setCurveVersionStatus(java.lang.String curveVersionUri, int statusId)
		{
		}
		/// <summary>
		/// Like updateVersion, it takes a NormeZa alongside the object, ignores both and returns
		/// null.
		/// </summary>
		public virtual VersionInfo updateVersionInfo(VersionInfo versionInfo, com.obteto.data.NormeZa values)
		{
			return null;
		}
		public virtual Model[] getModels(java.lang.Integer[] modelIds)
		{
			return null;
		}
		public virtual void  setCurveDateStatus(java.lang.String curveDateUri, int statusId)
		{
		}
		public virtual Profile[] getProfiles(java.lang.Integer[] profileIds)
		{
			return null;
		}
		public virtual Tenor getTenorForURI(java.lang.String tenorUri)
		{
			return null;
		}
		public virtual Curve[] getCurvesForURIs(java.lang.String[] uris)
		{
			return null;
		}
		public virtual CurveInfo getCurveInfo(int curveId)
		{
			return null;
		}
		public virtual void  deleteOptionTenorVersions(java.lang.Integer[] optionTenorVersionIds)
		{
		}
		public virtual void  deleteCurveVersion(int curveVersionId)
		{
		}
		public virtual OptionVersion getOptionVersion(int optionVersionId)
		{
			return null;
		}
		/// <summary>
		/// forceDelete is not consulted, so true and false behave the same: the call returns and
		/// removes nothing.
		/// </summary>
		public virtual void  deleteVersionsForURIs(java.lang.String[] versionUris, bool forceDelete)
		{
		}
		public virtual ModelInfo[] getModelInfos(java.lang.Integer[] modelIds)
		{
			return null;
		}
		public virtual CurveDate[] getCurveDates(java.lang.Integer[] curveDateIds)
		{
			return null;
		}
		public virtual ModelInfo getModelInfo(int modelId)
		{
			return null;
		}
		public virtual MatrixDate[] getMatrixDates(java.lang.Integer[] matrixDateIds)
		{
			return null;
		}
		public virtual OptionDate[] getOptionDates(java.lang.Integer[] optionDateIds)
		{
			return null;
		}
		public virtual CurveVersion[] getCurveVersions(java.lang.Integer[] curveVersionIds)
		{
			return null;
		}
		/// <summary>
		/// URI twin of getModelDetails; both return null whatever key they receive.
		/// </summary>
		public virtual Model getModelDetailsForURI(java.lang.String modelUri)
		{
			return null;
		}
		public virtual Model getModel(int modelId)
		{
			return null;
		}
		public virtual Tenor[] getTenors(java.lang.Integer[] tenorIds)
		{
			return null;
		}
		public virtual Option getOption(int optionId)
		{
			return null;
		}
		public virtual CurveDate getCurveDate(int curveDateId)
		{
			return null;
		}
		public virtual MatrixDate getMatrixDate(int matrixDateId)
		{
			return null;
		}
		public virtual OptionDate getOptionDate(int optionDateId)
		{
			return null;
		}
		public virtual Version[] getVersions(java.lang.Integer[] versionIds)
		{
			return null;
		}
		public virtual Version getVersion(int versionId)
		{
			return null;
		}
		public virtual void  deleteMatrixVersions(java.lang.Integer[] matrixVersionIds)
		{
		}
		public virtual Curve getCurve(int curveId)
		{
			return null;
		}
		public virtual ModelLink[] getLinksFromModel(int modelId)
		{
			return null;
		}
		public virtual ModelLink[] updateModelLinks(ModelLink[] links)
		{
			return null;
		}
		public virtual TenorVersion getTenorVersion(int tenorVersionId)
		{
			return null;
		}
		public virtual OptionTenorVersion getOptionTenorVersion(int optionTenorVersionId)
		{
			return null;
		}
		public virtual Matrix getMatrix(int matrixId)
		{
			return null;
		}
		public virtual Curve[] getCurves(java.lang.Integer[] curveIds)
		{
			return null;
		}
		public virtual Matrix[] getMatrices(java.lang.Integer[] matrixIds)
		{
			return null;
		}
		public virtual OptionTenor getOptionTenor(int optionTenorId)
		{
			return null;
		}
		public virtual Option[] getOptions(java.lang.Integer[] optionIds)
		{
			return null;
		}
		public virtual TenorVersion[] getTenorVersions(java.lang.Integer[] tenorVersionIds)
		{
			return null;
		}
		public virtual ModelPropertyValue[] getModelPropertiesForURI(java.lang.String modelUri)
		{
			return null;
		}
		public virtual Matrix getMatrixForURI(java.lang.String matrixUri)
		{
			return null;
		}
		public virtual Curve getCurveForURI(java.lang.String curveUri)
		{
			return null;
		}
		public virtual ModelPropertyTable getModelPropertyTableForURI(java.lang.String modelUri, java.lang.String templateMappingCode)
		{
			return null;
		}
		public virtual void  deleteCurveDates(java.lang.Integer[] curveDateIds)
		{
		}
		public virtual Profile getProfileForURI(java.lang.String profileUri)
		{
			return null;
		}
		public virtual Model[] getModelsForURIs(java.lang.String[] modelUris)
		{
			return null;
		}
		public virtual ProfileInfo getProfileInfo(int profileId)
		{
			return null;
		}
		public virtual ProfileInfo[] getProfileInfos(java.lang.Integer[] profileIds)
		{
			return null;
		}
		public virtual ProfileInfo getProfileInfoForURI(java.lang.String profileUri)
		{
			return null;
		}
		public virtual Version createVersionForURI(java.lang.String versionUri, Version version, com.obteto.data.NormeZa values)
		{
			return null;
		}
		public virtual Version[] updateVersions(Version[] versions, com.obteto.data.NormeZa[] values)
		{
			return null;
		}
		/// <summary>
		/// oldVersion is not compared with anything and toUri is not parsed, so no matrix moves and
		/// null is returned.
		/// </summary>
		public virtual Matrix moveMatrixForURI(java.lang.String fromUri, java.lang.String oldVersion, java.lang.String toUri)
		{
			return null;
		}
		public virtual Version getVersionForURI(java.lang.String versionUri)
		{
			return null;
		}
		public virtual ProfileInfo[] getProfileInfosForURIs(java.lang.String[] profileUris)
		{
			return null;
		}
		public virtual void  deleteCurves(java.lang.Integer[] curveIds)
		{
		}
		/// <summary>
		/// copyMatrix(5, 2, m, 1) returns null. The source id, the version id and the options value
		/// are all ignored, and m is not handed back.
		/// </summary>
		public virtual Matrix copyMatrix(int fromMatrixId, int oldVersionId, Matrix newMatrix, int options)
		{
			return null;
		}
		public virtual Curve copyCurveForURI(java.lang.String fromUri, java.lang.String oldVersion, Curve newCurve, int options)
		{
			return null;
		}
		public virtual void  deleteModelLink(int linkId)
		{
		}
		public virtual void  deleteVersions(java.lang.Integer[] versionIds, bool forceDelete)
		{
		}
		public virtual void  deleteProfilesForURIs(java.lang.String[] profileUris)
		{
		}
		public virtual Model updateModel(Model model)
		{
			return null;
		}
		/// <summary>
		/// Returns null rather than log text for every curveVersionId; the URI form
		/// getCurveProcessLogForURI does the same.
		/// </summary>
		public virtual java.lang.String getCurveProcessLog(int curveVersionId)
		{
			return null;
		}
		public virtual CurveDate[] getCurveDatesForURIs(java.lang.String[] uris)
		{
			return null;
		}
		/// <summary>
		/// Neither the PropertySearchCriteria nor the start and count pair is read, so the result
		/// is null whatever page is requested.
		/// </summary>
		public virtual ModelProperty[] searchModelProperties(com.obteto.gdm.template.core.PropertySearchCriteria searchCriteria, int start, int count)
		{
			return null;
		}
		/// <summary>
		/// Returns null rather than an array of dates for any optionURI, including null;
		/// getCurveOndates and getMatrixOndates follow the same pattern.
		/// </summary>
		public virtual java.lang.String[] getOptionOndates(java.lang.String optionURI)
		{
			return null;
		}
		public virtual Curve createCurveForURI(java.lang.String curveUri, Curve curve)
		{
			return null;
		}
		public virtual MatrixDate createMatrixDateForURI(java.lang.String matrixDateUri, MatrixDate matrixDate)
		{
			return null;
		}
		/// <summary>
		/// Pairs with searchModels but yields URI strings. Both take the same start and count,
		/// neither reads them, and both return null.
		/// </summary>
		public virtual java.lang.String[] searchModelURIs(ModelSearchCriteria searchCriteria, int start, int count)
		{
			return null;
		}
		public virtual Tenor getTenor(int tenorId)
		{
			return null;
		}
		public virtual ModelLink getModelLink(int linkId)
		{
			return null;
		}
		public virtual void  deleteMatrix(int matrixId)
		{
		}
		public virtual ModelPropertyVersion[] getModelPropertyVersions(int modelId, int propertyId)
		{
			return null;
		}
		public virtual void  deleteCurveVersions(java.lang.Integer[] curveVersionIds)
		{
		}
		/// <summary>
		/// fromProfileId is not looked up and toProfileURI is not parsed, so no profile is moved
		/// and null is returned.
		/// </summary>
		public virtual Profile moveProfile(int fromProfileId, int oldVersionId, java.lang.String toProfileURI)
		{
			return null;
		}
		/// <summary>
		/// The EventSearchCriteria is not read; the result is null for every page.
		/// </summary>
		public virtual ModelInfo[] searchModelsForEvents(com.obteto.@event.EventSearchCriteria searchCriteria, int start, int count)
		{
			return null;
		}
		/// <summary>
		/// criteria is not applied and no URI is checked, so the caller gets null rather than any
		/// subset of uris.
		/// </summary>
		public virtual java.lang.String[] validateUris(java.lang.String[] uris, ValidationCriteria criteria)
		{
			return null;
		}
		public virtual Option createOptionForURI(java.lang.String optionURI, Option option)
		{
			return null;
		}
		public virtual Option[] getOptionsForURIs(java.lang.String[] optionURIs)
		{
			return null;
		}
		public virtual void  deleteProfile(int profileId)
		{
		}
		public virtual CurveVersion getCurveVersionForURI(java.lang.String curveVersionUri)
		{
			return null;
		}
		public virtual Matrix updateMatrix(Matrix matrix)
		{
			return null;
		}
		public virtual OptionDate createOptionDateForURI(java.lang.String optionDateUri, OptionDate optionDate)
		{
			return null;
		}
		public virtual void  deleteTenors(java.lang.Integer[] tenorIds)
		{
		}
		public virtual void  deleteOptionDate(int optionDateId)
		{
		}
		public virtual void  deleteOptionDates(java.lang.Integer[] optionDateIds)
		{
		}
		public virtual Curve updateCurve(Curve curve)
		{
			return null;
		}
		public virtual void  deleteCurveDate(int curveDateId)
		{
		}
		/// <summary>
		/// Has no effect. The PropertyTable passed in is neither read nor stored, so a later
		/// getAllModelPropertiesForURIs call still returns null.
		/// </summary>
		public virtual void  updateAllModelProperties(com.obteto.types.type.PropertyTable modelProperties)
		{
		}
		public virtual CurveVersion[] getCurveVersionsForURIs(java.lang.String[] uris)
		{
			return null;
		}
		public virtual OptionDate getOptionDateForURI(java.lang.String optionDateUri)
		{
			return null;
		}
		
		public virtual Tenor createTenorForURI(java.lang.String tenorUri, Tenor tenor)
		{
			return null;
		}
		public virtual Profile updateProfile(Profile profile)
		{
			return null;
		}
		public virtual Profile moveProfileForURI(java.lang.String fromUri, java.lang.String oldVersion, java.lang.String toUri)
		{
			return null;
		}
		public virtual CurveVersion updateCurveVersion(CurveVersion curveVersion)
		{
			return null;
		}
		public virtual Tenor updateTenor(Tenor tenor)
		{
			return null;
		}
		public virtual java.lang.String[] getCurveOndates(java.lang.String curveURI)
		{
			return null;
		}
		public virtual void  deleteOption(int optionId)
		{
		}
		public virtual void  deleteOptions(java.lang.Integer[] optionIds)
		{
		}
		public virtual void  deleteModel(int modelId)
		{
		}
		public virtual void  deleteModels(java.lang.Integer[] modelIds)
		{
		}
		public virtual void  deleteModelForURI(java.lang.String modelUri)
		{
		}
		public virtual ModelInfo[] updateModelInfos(ModelInfo[] modelInfos)
		{
			return null;
		}
		public virtual void  deleteMatrices(java.lang.Integer[] matrixIds)
		{
		}
		public virtual java.lang.String getCurveProcessLogForURI(java.lang.String curveVersionUri)
		{
			return null;
		}
		/// <summary>
		/// properties are not written to model modelId, so getModelProperties(modelId) still
		/// returns null afterwards.
		/// </summary>
		public virtual ModelPropertyValue[] updateModelProperties(int modelId, ModelPropertyValue[] properties)
		{
			return null;
		}
		public virtual ModelPropertyValue[] getModelPropertiesForURIs(java.lang.String[] modelUris)
		{
			return null;
		}
		public virtual void  deleteTenorVersion(int tenorVersionId)
		{
		}
		public virtual com.obteto.types.type.PropertyTable getAllModelPropertiesForURIs(java.lang.String[] modelUris)
		{
			return null;
		}
		public virtual TenorInfo[] getTenorInfosForURI(java.lang.String uri)
		{
			return null;
		}
		/// <summary>
		/// Applies no status. uris may be null or empty and statusId any value, and no exception is
		/// raised.
		/// </summary>
		public virtual void  setCurveDatesStatus(java.lang.String[] uris, int statusId)
		{
		}
		/// <summary>
		/// assetName and propertyNames filter nothing; the result is null for every combination.
		/// </summary>
		public virtual ViewPropertyTable getCollectionPropertyTableForURIs(java.lang.String[] uris, java.lang.String assetName, java.lang.String[] propertyNames)
		{
			return null;
		}
		public virtual void  setCurveVersionsStatus(java.lang.String[] uris, int statusId)
		{
		}
		
		/// <summary>
		/// Id-based twin of getCollectionPropertyTableForURIs, with the same null result for any
		/// ids, asset name and property names.
		/// </summary>
		public virtual ViewPropertyTable getCollectionPropertiesTable(java.lang.Integer[] ids, java.lang.String assetName, java.lang.String[] propertyNames)
		{
			return null;
		}
		public virtual CurveInfo getCurveInfoForURI(java.lang.String curveUri)
		{
			return null;
		}
		public virtual ModelLink[] getLinksToModel(int modelId)
		{
			return null;
		}
		public virtual Matrix[] getMatricesForURIs(java.lang.String[] matrixUris)
		{
			return null;
		}
		public virtual CurveInfo[] getCurveInfosForURIs(java.lang.String[] curveUris)
		{
			return null;
		}
		public virtual CurveInfo[] getCurveInfos(java.lang.Integer[] curveIds)
		{
			return null;
		}
		public virtual Curve moveCurveForURI(java.lang.String fromUri, java.lang.String oldVersion, java.lang.String toUri)
		{
			return null;
		}
		/// <summary>
		/// moveCurve(3, 1, uri) returns null. No curve is looked up by fromCurveId, and toCurveURI
		/// is not parsed.
		/// </summary>
		public virtual Curve moveCurve(int fromCurveId, int oldVersionId, java.lang.String toCurveURI)
		{
			return null;
		}
		public virtual CurveDate updateCurveDate(CurveDate curveDate)
		{
			return null;
		}
		public virtual ModelInfo[] getModelInfosForURIs(java.lang.String[] uris)
		{
			return null;
		}
		/// <summary>
		/// curve is not stored, and null comes back for every options value.
		/// </summary>
		public virtual Curve copyCurve(int fromCurveId, int oldVersionId, Curve curve, int options)
		{
			return null;
		}
		/// <summary>
		/// Creates nothing: tenorVersion is not stored under tenorVersionUri, so
		/// getTenorVersionForURI with the same URI still returns null.
		/// </summary>
		public virtual TenorVersion createTenorVersionForURI(java.lang.String tenorVersionUri, TenorVersion tenorVersion)
		{
			return null;
		}
		public virtual OptionVersion getOptionVersionForURI(java.lang.String optionVersionUri)
		{
			return null;
		}
		public virtual OptionVersion[] getOptionVersions(java.lang.Integer[] optionVersionIds)
		{
			return null;
		}
		public virtual OptionVersion[] getOptionVersionsForURI(java.lang.String optionURI)
		{
			return null;
		}
		public virtual Option copyOption(int fromOptionId, int oldVersionId, Option newOption, int options)
		{
			return null;
		}
		public virtual VersionInfo[] getVersionInfos(java.lang.Integer[] versionIds)
		{
			return null;
		}
		public virtual Profile[] getProfilesForURIs(java.lang.String[] profileUris)
		{
			return null;
		}
		/// <summary>
		/// forceDelete makes no difference: deleteVersion(9, true) and deleteVersion(9, false) both
		/// return without removing anything.
		/// </summary>
		public virtual void  deleteVersion(int versionId, bool forceDelete)
		{
		}
		public virtual Option moveOption(int fromOptionId, int oldVersionId, java.lang.String toOptionURI)
		{
			return null;
		}
		public virtual VersionInfo getVersionInfo(int versionId)
		{
			return null;
		}
		public virtual void  deleteMatrixVersion(int matrixVersionId)
		{
		}
		public virtual VersionInfo getVersionInfoForURI(java.lang.String versionUri)
		{
			return null;
		}
		public virtual OptionInfo[] getOptionInfos(java.lang.Integer[] optionIds)
		{
			return null;
		}
		public virtual VersionInfo[] getVersionInfosForURIs(java.lang.String[] versionUris)
		{
			return null;
		}
		public virtual Version[] getVersionsForURIs(java.lang.String[] versionUris)
		{
			return null;
		}
		public virtual ModelPropertyTable[] getModelPropertyTablesForURIs(java.lang.String[] modelUris, java.lang.String templateMappingCode)
		{
			return null;
		}
		public virtual MatrixVersion createMatrixVersionForURI(java.lang.String matrixVersionUri, MatrixVersion matrixVersion)
		{
			return null;
		}
		public virtual MatrixInfo getMatrixInfo(int matrixId)
		{
			return null;
		}
		public virtual MatrixVersion updateMatrixVersion(MatrixVersion matrixVersion)
		{
			return null;
		}
		public virtual MatrixInfo[] getMatrixInfosForURIs(java.lang.String[] matrixUris)
		{
			return null;
		}
		public virtual MatrixInfo[] getMatrixInfos(java.lang.Integer[] matrixIds)
		{
			return null;
		}
		public virtual MatrixVersion[] getMatrixVersions(java.lang.Integer[] matrixVersionIds)
		{
			return null;
		}
		public virtual ModelPropertyTable updateModelPropertyTableForURI(java.lang.String modelUri, ModelPropertyTable modelProperties)
		{
			return null;
		}
		public virtual MatrixInfo getMatrixInfoForURI(java.lang.String matrixUri)
		{
			return null;
		}
		public virtual Matrix createMatrixForURI(java.lang.String matrixUri, Matrix matrix)
		{
			return null;
		}
		public virtual Matrix copyMatrixForURI(java.lang.String fromUri, java.lang.String oldVersion, Matrix newMatrix, int options)
		{
			return null;
		}
		public virtual ModelPropertyTable searchCollectionProperties(com.obteto.gdm.template.core.PropertySearchCriteria searchCriteria, int start, int count)
		{
			return null;
		}
		public virtual OptionInfo[] getOptionInfosForURIs(java.lang.String[] optionURIs)
		{
			return null;
		}
		public virtual MatrixDate[] getMatrixDatesForURIs(java.lang.String[] matrixDateUris)
		{
			return null;
		}
		public virtual java.lang.String[] getMatrixOndates(java.lang.String matrixURI)
		{
			return null;
		}
		public virtual void  deleteVersionForURI(java.lang.String versionUri, bool forceDelete)
		{
		}
		public virtual OptionInfo getOptionInfoForURI(java.lang.String optionURI)
		{
			return null;
		}
		/// <summary>
		/// modelIds holds boxed Integers that may be null. None are unboxed, so null entries raise
		/// nothing, and the result is null.
		/// </summary>
		public virtual ModelPropertyTable[] updateModelPropertyTables(java.lang.Integer[] modelIds, ModelPropertyTable[] modelProperties)
		{
			return null;
		}
		public virtual OptionVersion[] getOptionVersionsForURIs(java.lang.String[] optionURIs)
		{
			return null;
		}
		public virtual void  deleteProfileForURI(java.lang.String profileUri)
		{
		}
		public virtual Matrix moveMatrix(int fromMatrixId, int oldVersionId, java.lang.String toMatrixURI)
		{
			return null;
		}
		public virtual void  deleteMatrixDates(java.lang.Integer[] matrixDateIds)
		{
		}
		public virtual OptionTenor createOptionTenorForURI(java.lang.String optionURI, OptionTenor optionTenor)
		{
			return null;
		}
		public virtual OptionTenor[] getOptionTenors(java.lang.Integer[] optionTenorIds)
		{
			return null;
		}
		public virtual OptionTenor getOptionTenorForURI(java.lang.String optionTenorOndateURI)
		{
			return null;
		}
		public virtual OptionTenor[] getOptionTenorsForURIs(java.lang.String[] optionTenorURIs)
		{
			return null;
		}
		/// <summary>
		/// Returns null rather than formula text for any modelUri. getOrUpdateModelsForURIs does
		/// not read its formulas either, so nothing passed there shows up here.
		/// </summary>
		public virtual java.lang.String getFormulaForModelURI(java.lang.String modelUri)
		{
			return null;
		}
		public virtual MatrixDate updateMatrixDate(MatrixDate matrixDate)
		{
			return null;
		}
		public virtual OptionTenor updateOptionTenor(OptionTenor optionTenor)
		{
			return null;
		}
		public virtual TenorVersion updateTenorVersion(TenorVersion tenorVersion)
		{
			return null;
		}
		public virtual void  deleteCurve(int curveId)
		{
		}
		public virtual Option updateOption(Option option)
		{
			return null;
		}
		public virtual Option getOptionForURI(java.lang.String optionURI)
		{
			return null;
		}
		public virtual void  deleteTenor(int tenorId)
		{
		}
		public virtual void  deleteTenorVersions(java.lang.Integer[] tenorVersionIds)
		{
		}
		public virtual ModelPropertyValue[] getModelProperties(int modelId)
		{
			return null;
		}
		public virtual MatrixVersion getMatrixVersionForURI(java.lang.String matrixVersionUri)
		{
			return null;
		}
		public virtual CurveVersion[] getCurveVersionsForURI(java.lang.String uri)
		{
			return null;
		}
		public virtual MatrixVersion[] getMatrixVersionsForURIs(java.lang.String[] matrixVersionUris)
		{
			return null;
		}
		public virtual MatrixVersion[] getMatrixVersionsForURI(java.lang.String matrixUri)
		{
			return null;
		}
		public virtual void  deleteMatrixDate(int matrixDateId)
		{
		}
		public virtual MatrixDate getMatrixDateForURI(java.lang.String matrixDateUri)
		{
			return null;
		}
		public virtual OptionVersion createOptionVersionForURI(java.lang.String optionURI, OptionVersion optionVersion)
		{
			return null;
		}
		public virtual ModelPropertyTable updateModelPropertyTable(int modelId, ModelPropertyTable modelProperties)
		{
			return null;
		}
		public virtual Profile[] updateProfiles(Profile[] profiles)
		{
			return null;
		}
		public virtual Profile createProfileForURI(java.lang.String profileUri, Profile profile)
		{
			return null;
		}
		public virtual Profile copyProfileForURI(java.lang.String fromUri, java.lang.String oldVersion, Profile newProfile, int options)
		{
			return null;
		}
		public virtual void  deleteProfiles(java.lang.Integer[] profileIds)
		{
		}
		/// <summary>
		/// Takes three parallel arrays and never compares their lengths. It returns with no effect,
		/// and no created version can be read back.
		/// </summary>
		public virtual void  createVersionsForURIs(java.lang.String[] versionUris, Version[] versions, com.obteto.data.NormeZa[] values)
		{
		}
		/// <summary>
		/// toUri is not parsed and newVersion is not returned; the result is null for every options
		/// value.
		/// </summary>
		public virtual Version copyVersionForURI(java.lang.String fromUri, java.lang.String toUri, Version newVersion, int options)
		{
			return null;
		}
		/// <summary>
		/// toProfileId is not checked against any profile; the call creates nothing and returns
		/// null.
		/// </summary>
		public virtual Version copyVersion(int fromVersionId, int toProfileId, Version newVersion, int options)
		{
			return null;
		}
		public virtual CurveInfo updateCurveInfo(CurveInfo curveInfo)
		{
			return null;
		}
		public virtual CurveDate getCurveDateForURI(java.lang.String curveDateUri)
		{
			return null;
		}
		public virtual CurveDate createCurveDateForURI(java.lang.String curveDateUri, CurveDate curveDate)
		{
			return null;
		}
		public virtual CurveVersion createCurveVersionForURI(java.lang.String curveVersionUri, CurveVersion curveVersion)
		{
			return null;
		}
		public virtual Tenor[] getTenorsForURIs(java.lang.String[] tenorUris)
		{
			return null;
		}
		public virtual TenorVersion getTenorVersionForURI(java.lang.String tenorVersionUri)
		{
			return null;
		}
		public virtual TenorVersion[] getTenorVersionsForURIs(java.lang.String[] tenorVersionUris)
		{
			return null;
		}
		public virtual ModelLink updateModelLink(ModelLink link)
		{
			return null;
		}
		public virtual ModelLink[] getModelLinks(java.lang.Integer[] linkIds)
		{
			return null;
		}
		public virtual OptionInfo getOptionInfo(int optionId)
		{
			return null;
		}
		public virtual Option moveOptionForURI(java.lang.String fromUri, java.lang.String oldVersion, java.lang.String toUri)
		{
			return null;
		}
		public virtual Option copyOptionForURI(java.lang.String fromUri, java.lang.String oldVersion, Option newOption, int options)
		{
			return null;
		}
		public virtual OptionDate[] getOptionDatesForURIs(java.lang.String[] optionDateUris)
		{
			return null;
		}
		public virtual OptionDate updateOptionDate(OptionDate optionDate)
		{
			return null;
		}
		public virtual void  deleteOptionVersion(int optionVersionId)
		{
		}
		public virtual void  deleteOptionVersions(java.lang.Integer[] optionVersionIds)
		{
		}
		public virtual OptionVersion updateOptionVersion(OptionVersion optionVersion)
		{
			return null;
		}
		public virtual void  deleteOptionTenor(int optionTenorId)
		{
		}
		public virtual void  deleteOptionTenors(java.lang.Integer[] optionTenorIds)
		{
		}
		public virtual OptionTenorVersion createOptionTenorVersionForURI(java.lang.String optionTenorVersionUri, OptionTenorVersion optionTenorVersion)
		{
			return null;
		}
		public virtual void  deleteOptionTenorVersion(int optionTenorVersionId)
		{
		}
		public virtual OptionTenorVersion getOptionTenorVersionForURI(java.lang.String optionTenorVersionUri)
		{
			return null;
		}
		public virtual OptionTenorVersion[] getOptionTenorVersions(java.lang.Integer[] optionTenorVersionIds)
		{
			return null;
		}
		public virtual OptionTenorVersion[] getOptionTenorVersionsForURIs(java.lang.String[] optionTenorVersionUris)
		{
			return null;
		}
		/// <summary>
		/// Returns null for every input, as every update method in this service does, so a caller
		/// cannot use the return value to confirm the update.
		/// </summary>
		public virtual OptionTenorVersion updateOptionTenorVersion(OptionTenorVersion optionTenorVersion)
		{
			return null;
		}
	}
}
