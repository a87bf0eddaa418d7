/*
 * Declares the whole call surface a client uses against a Gdm server. Connection and error members
 * come first. They are followed by create, read, update, delete, copy, move and search calls for
 * models, model links, model properties, profiles, versions, curves, matrices, options and
 * structures, plus the dates, versions and tenors held under some of them. Most kinds are
 * reachable both by int id and by uri string, in single forms and in batch forms that take an
 * Int32Collection or a StringCollection. Most writes pass the object by ref, which lets the
 * implementation replace the caller's variable, and return a bool.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.DataLibrary;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// The fixed GUID is the identity COM interop gives this interface when it is exported.
    /// Early-bound COM clients also depend on member order, so new members belong at the end.
    /// EditorBrowsable Never only hides the interface from editor completion lists; it stays fully
    /// usable.
    /// </summary>
    [GuidAttribute("6741D9D3-B130-4B62-B3E2-9B81AB223FFC")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _ModelActions : IServerConnection, IException, IDisposable
    {
        // *********************************************************************
        //  Connection Actions
        // *********************************************************************
        ServerUri ServerUri { get; }
        bool Connected { get; }
        string LoginId { get; }
        string Version { get; }
        string TimeZone { get; }
        string BuildVersion { get; }
        DateTime BuildDate { get; }

        bool TestConnection();

        bool HasException { get; }
        void ClearException();
        ExceptionEventArgs Exception { get; }
        void Reset();
        void Abort();
        void Disconnect();
        /// <summary>
        /// Connect and Reconnect are the only members here that take a ServerUri. The ServerUri
        /// property is read-only, so through this interface the target server changes only through
        /// these two calls.
        /// </summary>
        void Connect(ServerUri serverUri);
        void Reconnect(ServerUri serverUri);
        void CancelAsync(object userState);
        /// <summary>
        /// Dispose is declared here although IDisposable is also inherited; one public Dispose on
        /// the implementing class satisfies both members.
        /// </summary>
        void Dispose();
        /// <summary>
        /// Redeclaring the Object members puts them in this interface's own member list, so a
        /// client that holds only this interface, such as a COM client, can call them. The
        /// implementing class's ordinary public overrides implement them implicitly.
        /// </summary>
        string ToString();
        int GetHashCode();
        bool Equals(object obj);

        // *********************************************************************
        //  Model Methods
        // *********************************************************************
        bool CreateModelInfo(ref ModelInfo model);
        /// <summary>
        /// Batch writes take the whole collection by ref and return a single bool, so the signature
        /// gives no per-item success flag.
        /// </summary>
        bool CreateModelInfos(ref ModelInfos models);
        bool UpdateModelInfo(ref ModelInfo model);
        bool UpdateModelInfos(ref ModelInfos models);
        /// <summary>
        /// Reads come in pairs keyed by int id or by uri string. Batch forms take an
        /// Int32Collection or a StringCollection and return the plural collection type, and most
        /// kinds below repeat this shape.
        /// </summary>
        ModelInfo GetModelInfo(int id);
        ModelInfos GetModelInfos(Int32Collection ids);
        ModelInfo GetModelInfoForUri(string uri);
        ModelInfos GetModelInfosForUris(StringCollection uris);
        /// <summary>
        /// Deletes mirror the reads: by id or by uri, single or batch, each returning one bool.
        /// </summary>
        bool DeleteModel(int id);
        bool DeleteModels(Int32Collection ids);
        bool DeleteModelForUri(string uri);
        bool DeleteModelsForUris(StringCollection uris);
        StringCollection ValidateUris(StringCollection uris, ValidationCriteria criteria);
        /// <summary>
        /// Each search returns one page per call, chosen by page and pageSize, so collecting all
        /// matches takes repeated calls with successive page values. SearchModelsForEvents uses the
        /// same paging but takes an EventSearchCriteria.
        /// </summary>
        ModelInfos SearchModels(ModelSearchCriteria criteria, int page, int pageSize);
        FormulaModels SearchFormulaModels(ModelSearchCriteria criteria, int page, int pageSize);
        ModelInfos SearchModelsForEvents(EventSearchCriteria criteria, int page, int pageSize);
        /// <summary>
        /// Returns only the uri strings for a ModelSearchCriteria page, already in the
        /// StringCollection form that the ForUris calls, such as GetModelsForUris, accept.
        /// </summary>
        StringCollection SearchModelUris(ModelSearchCriteria criteria, int page, int pageSize);
        /// <summary>
        /// The Model calls parallel the ModelInfo calls above but use the Model type; only Model
        /// has the separate Details update and read calls.
        /// </summary>
        bool CreateModel(ref Model model);
        bool CreateModels(ref Models models);
        bool UpdateModel(ref Model model);
        bool UpdateModelDetails(ref Model model);
        bool UpdateModels(ref Models models);
        /// <summary>
        /// The source is named by modelId, while newModel, passed by ref, is the copy's object, so
        /// the implementation can hand back a replaced instance. The same shape of id, ref new
        /// object and CopyOption recurs for profiles, versions, curves, matrices, options and
        /// structures.
        /// </summary>
        bool CopyModel(int modelId, ref Model newModel, CopyOption options);
        Model GetModel(int id);
        Model GetModelDetails(int id);
        Models GetModels(Int32Collection ids);
        Model GetModelForUri(string uri);
        Model GetModelDetailsForUri(string uri);
        Models GetModelsForUris(StringCollection uris);
        /// <summary>
        /// Template lookups key on a template code string, not an id; the count variant adds an
        /// isView flag that GetModelsForTemplate does not take.
        /// </summary>
        Models GetModelsForTemplate(string code);
        int GetModelCountForTemplate(string code, bool isView);
        bool UpdateModelProperties(int id, ref ModelPropertyValues values);
        bool UpdateModelPropertiesForUri(string uri, ref ModelPropertyValues values);
        bool UpdateModelPropertyTable(int id, ref ModelPropertyTable table);
        bool UpdateModelPropertyTableForUri(string uri, ref ModelPropertyTable table);
        bool UpdateModelPropertyTables(Int32Collection ids, ref ModelPropertyTables tables);
        bool UpdateModelPropertyTablesForUris(StringCollection uris, ref ModelPropertyTables tables);
        ModelPropertyValues GetModelProperties(int id);
        ModelPropertyValues GetModelPropertiesForUri(string uri);
        ModelPropertyValues GetModelPropertiesForUris(StringCollection uris);
        /// <summary>
        /// Takes one propertyName on top of the uri list, unlike GetModelPropertiesForUris, and
        /// still returns a single ModelPropertyValues for all the uris.
        /// </summary>
        ModelPropertyValues GetModelPropertyForUris(StringCollection uris, string propertyName);
        ModelPropertyTable GetModelPropertyTable(int id, string propertyName);
        ModelPropertyTable GetModelPropertyTableForUri(string uri, string propertyName);
        ModelPropertyTables GetModelPropertyTablesForUris(StringCollection uris, string propertyName);
        ModelPropertyVersions GetModelPropertyVersions(int modelId, int propertyId);
        /// <summary>
        /// Takes both a single propertyName and a StringCollection of propertyNames and returns a
        /// ViewPropertyTable; the overload below takes the same arguments with model uris in place
        /// of ids.
        /// </summary>
        ViewPropertyTable GetCollectionPropertiesTable(Int32Collection modelIds, string propertyName, StringCollection propertyNames);
        ViewPropertyTable GetCollectionPropertiesTableForUris(StringCollection modelUris, string propertyName, StringCollection propertyNames);
        /// <summary>
        /// SearchModelProperties returns ModelProperty items (see _ModelProperties), while
        /// SearchCollectionProperties returns a ModelPropertyTable; both use PropertySearchCriteria
        /// and the same paging.
        /// </summary>
        ModelProperties SearchModelProperties(PropertySearchCriteria criteria, int page, int pageSize);
        ModelPropertyTable SearchCollectionProperties(PropertySearchCriteria criteria, int page, int pageSize);
        /// <summary>
        /// GetAllModelPropertiesForUris and UpdateAllModelProperties round-trip one PropertyTable
        /// type. The update takes it by value, so unlike the ref-based updates it cannot replace
        /// the caller's table object.
        /// </summary>
        PropertyTable GetAllModelPropertiesForUris(StringCollection uris);
        bool UpdateAllModelProperties(PropertyTable table);
        /// <summary>
        /// All three link reads key on a model id; ModelLink carries FromModelId and ToModelId, the
        /// two ends the From and To variants are named for.
        /// </summary>
        ModelLinks GetAllModelLinks(int modelId);
        ModelLinks GetLinksFromModel(int modelId);
        ModelLinks GetLinksToModel(int modelId);
        /// <summary>
        /// Links are addressed only by id: no uri-keyed link calls exist here, even though
        /// ModelLink has a Uri property.
        /// </summary>
        ModelLink GetModelLink(int id);
        ModelLinks GetModelLinks(Int32Collection ids);
        bool DeleteModelLink(int id);
        bool DeleteModelLinks(Int32Collection ids);
        bool UpdateModelLink(ref ModelLink link);
        bool UpdateModelLinks(ref ModelLinks links);
        bool CreateModelLink(ref ModelLink link);
        bool CreateModelLinks(ref ModelLinks links);

        // *********************************************************************
        //  Profile Methods
        // *********************************************************************
        bool CreateProfile(ref Profile profile);
        bool UpdateProfile(ref Profile profile);
        bool UpdateProfiles(ref Profiles profiles);
        bool CreateProfileForUri(string uri, ref Profile profile);
        /// <summary>
        /// Copies and moves take the destination model as modelId, or as modelUri in the uri form.
        /// Move returns the moved Profile directly and takes a name, with no ref argument and no
        /// bool.
        /// </summary>
        bool CopyProfile(int profileId, int modelId, ref Profile newProfile, CopyOption options);
        bool CopyProfileForUri(string profileUri, string modelUri, ref Profile newProfile, CopyOption options);
        Profile MoveProfile(int profileId, int modelId, string name);
        Profile MoveProfileForUri(string profileUri, string modelUri, string name);
        bool DeleteProfile(int id);
        bool DeleteProfiles(Int32Collection ids);
        bool DeleteProfileForUri(string uri);
        bool DeleteProfilesForUris(StringCollection uris);
        /// <summary>
        /// Profile and ProfileInfo each have id, uri and batch reads; only Profile has create,
        /// update, copy and move calls here.
        /// </summary>
        Profile GetProfile(int id);
        Profile GetProfileForUri(string uri);
        Profiles GetProfilesForUris(StringCollection uris);
        ProfileInfo GetProfileInfo(int id);
        ProfileInfos GetProfileInfos(Int32Collection ids);
        ProfileInfo GetProfileInfoForUri(string uri);
        ProfileInfos GetProfileInfosForUris(StringCollection uris);

        // *********************************************************************
        //  Version Methods
        // *********************************************************************
        bool CreateVersionForUri(string uri, ref Version version, NormeZa normeZa);
        /// <summary>
        /// The versions and normeZas parameters are not passed by reference, so unlike the
        /// single-item call they give nothing back to the caller.
        /// </summary>
        bool CreateVersionsForUris(StringCollection uris, Versions versions, NormeZas normeZas);
        /// <summary>
        /// Each single-version create and update carries a NormeZa beside the version;
        /// UpdateVersions pairs a ref Versions with a NormeZas taken by value.
        /// </summary>
        bool CreateVersion(ref Version version, NormeZa normeZa);
        bool UpdateVersion(ref Version version, NormeZa normeZa);
        bool UpdateVersions(ref Versions versions, NormeZas normeZas);
        bool CopyVersion(int versionId, int profileId, ref Version newVersion, CopyOption options);
        bool CopyVersionForUri(string versionUri, string profileUri, ref Version newVersion, CopyOption options);
        /// <summary>
        /// Only the version deletes in this interface take the extra deleteData flag; every other
        /// delete is keyed by id or uri alone.
        /// </summary>
        bool DeleteVersion(int id, bool deleteData);
        bool DeleteVersions(Int32Collection ids, bool deleteData);
        bool DeleteVersionForUri(string uri, bool deleteData);
        bool DeleteVersionsForUris(StringCollection uris, bool deleteData);
        Version GetVersion(int id);
        Versions GetVersions(Int32Collection ids);
        Version GetVersionForUri(string uri);
        Versions GetVersionsForUris(StringCollection uris);
        VersionInfo GetVersionInfo(int id);
        VersionInfos GetVersionInfos(Int32Collection ids);
        VersionInfo GetVersionInfoForUri(string uri);
        VersionInfos GetVersionInfosForUris(StringCollection uris);

        // *********************************************************************
        //  Component Methods
        // *********************************************************************
        string GetFormulaForModelUri(string uri);

        /// <summary>
        /// Curves, matrices, options and structures share one layout: the component with create,
        /// update, copy, move, delete and reads, then its dates and versions. The first three also
        /// have tenors and tenor versions.
        /// </summary>
        bool CreateCurveForUri(string uri, ref Curve curve);
        bool CreateCurve(ref Curve curve);
        bool UpdateCurve(ref Curve curve);
        /// <summary>
        /// Writes a CurveInfo rather than a Curve; among the components, only curves and structures
        /// have such an Info-type update.
        /// </summary>
        bool UpdateCurveInfo(ref CurveInfo curve);
        bool CopyCurve(int curveId, int modelId, ref Curve newCurve, CopyOption options);
        bool CopyCurveForUri(string curveUri, string modelUri, ref Curve newCurve, CopyOption options);
        Curve MoveCurve(int curveId, int modelId, string name);
        Curve MoveCurveForUri(string curveUri, string modelUri, string name);
        bool DeleteCurve(int id);
        bool DeleteCurves(Int32Collection ids);
        Curve GetCurve(int id);
        Curves GetCurves(Int32Collection ids);
        CurveInfo GetCurveInfo(int id);
        CurveInfos GetCurveInfos(Int32Collection ids);
        Curve GetCurveForUri(string uri);
        Curves GetCurvesForUris(StringCollection uris);
        CurveInfo GetCurveInfoForUri(string uri);
        CurveInfos GetCurveInfosForUris(StringCollection uris);
        /// <summary>
        /// Process logs come back as a plain string and exist only for curves and matrices.
        /// </summary>
        string GetCurveProcessLog(int id);
        string GetCurveProcessLogForUri(string uri);

        /// <summary>
        /// Dates, versions and tenors under a component are created only through a uri form; there
        /// is no id-keyed create for them.
        /// </summary>
        bool CreateCurveDateForUri(string uri, ref CurveDate curveDate);
        bool UpdateCurveDate(ref CurveDate curveDate);
        bool DeleteCurveDate(int id);
        bool DeleteCurveDates(Int32Collection ids);
        CurveDate GetCurveDate(int id);
        CurveDates GetCurveDates(Int32Collection ids);
        CurveDate GetCurveDateForUri(string uri);
        CurveDates GetCurveDatesForUris(StringCollection uris);
        /// <summary>
        /// Differs from GetCurveDatesForUris by one letter: it takes a single uri string yet
        /// returns a CurveDates collection.
        /// </summary>
        CurveDates GetCurveDatesForUri(string uri);
        /// <summary>
        /// Status is set only by uri, never by id, and only for curve and matrix dates and
        /// versions; option and structure dates and versions have no status setters.
        /// </summary>
        bool SetCurveDateStatus(string uri, VersionStatus status);
        bool SetCurveDatesStatus(StringCollection uris, VersionStatus status);

        bool CreateCurveVersionForUri(string uri, ref CurveVersion version);
        bool UpdateCurveVersion(ref CurveVersion version);
        bool DeleteCurveVersion(int id);
        bool DeleteCurveVersions(Int32Collection ids);
        CurveVersion GetCurveVersion(int id);
        CurveVersions GetCurveVersions(Int32Collection ids);
        CurveVersion GetCurveVersionForUri(string uri);
        CurveVersions GetCurveVersionsForUris(StringCollection uris);
        bool SetCurveVersionStatus(string uri, VersionStatus status);
        bool SetCurveVersionsStatus(StringCollection uris, VersionStatus status);

        bool CreateTenorForUri(string uri, ref Tenor tenor);
        bool UpdateTenor(ref Tenor tenor);
        bool DeleteTenor(int id);
        bool DeleteTenors(Int32Collection ids);
        Tenor GetTenor(int id);
        Tenors GetTenors(Int32Collection ids);
        Tenor GetTenorForUri(string uri);
        Tenors GetTenorsForUris(StringCollection uris);
        /// <summary>
        /// Both Info reads take one uri and return a collection; the second returns
        /// MatrixTenorInfos even though it sits with the curve tenors.
        /// </summary>
        TenorInfos GetTenorInfosForUri(string uri);
        MatrixTenorInfos GetMatrixTenorInfosForUri(string uri);

        bool CreateTenorVersionForUri(string uri, ref TenorVersion version);
        bool UpdateTenorVersion(ref TenorVersion version);
        bool DeleteTenorVersion(int id);
        bool DeleteTenorVersions(Int32Collection ids);
        TenorVersion GetTenorVersion(int id);
        TenorVersions GetTenorVersions(Int32Collection ids);
        TenorVersion GetTenorVersionForUri(string uri);
        TenorVersions GetTenorVersionsForUris(StringCollection uris);
        /// <summary>
        /// The same one-letter trap as GetCurveDatesForUri: a single uri that returns a
        /// TenorVersions collection.
        /// </summary>
        TenorVersions GetTenorVersionsForUri(string uri);

        bool CreateMatrixForUri(string uri, ref Matrix matrix);
        bool CreateMatrix(ref Matrix matrix);
        bool UpdateMatrix(ref Matrix matrix);
        bool CopyMatrix(int matrixId, int modelId, ref Matrix newMatrix, CopyOption options);
        bool CopyMatrixForUri(string matrixUri, string modelUri, ref Matrix newMatrix, CopyOption options);
        Matrix MoveMatrix(int matrixId, int modelId, string name);
        Matrix MoveMatrixForUri(string matrixUri, string modelUri, string name);
        bool DeleteMatrix(int id);
        bool DeleteMatrices(Int32Collection ids);
        Matrix GetMatrix(int id);
        Matrices GetMatrices(Int32Collection ids);
        MatrixInfo GetMatrixInfo(int id);
        MatrixInfos GetMatrixInfos(Int32Collection ids);
        Matrix GetMatrixForUri(string uri);
        Matrices GetMatricesForUris(StringCollection uris);
        MatrixInfo GetMatrixInfoForUri(string uri);
        MatrixInfos GetMatrixInfosForUris(StringCollection uris);
        string GetMatrixProcessLog(int id);
        string GetMatrixProcessLogForUri(string uri);

        bool CreateMatrixDateForUri(string uri, ref MatrixDate matrixDate);
        bool UpdateMatrixDate(ref MatrixDate matrixDate);
        bool DeleteMatrixDate(int id);
        bool DeleteMatrixDates(Int32Collection ids);
        MatrixDate GetMatrixDate(int id);
        MatrixDates GetMatrixDates(Int32Collection ids);
        MatrixDate GetMatrixDateForUri(string uri);
        MatrixDates GetMatrixDatesForUris(StringCollection uris);
        bool SetMatrixDateStatus(string uri, VersionStatus status);
        bool SetMatrixDatesStatus(StringCollection uris, VersionStatus status);

        bool CreateMatrixVersionForUri(string uri, ref MatrixVersion version);
        bool UpdateMatrixVersion(ref MatrixVersion version);
        bool DeleteMatrixVersion(int id);
        bool DeleteMatrixVersions(Int32Collection ids);
        MatrixVersion GetMatrixVersion(int id);
        MatrixVersions GetMatrixVersions(Int32Collection ids);
        MatrixVersion GetMatrixVersionForUri(string uri);
        MatrixVersions GetMatrixVersionsForUris(StringCollection uris);
        bool SetMatrixVersionStatus(string uri, VersionStatus status);
        bool SetMatrixVersionsStatus(StringCollection uris, VersionStatus status);

        bool CreateMatrixTenorForUri(string uri, ref MatrixTenor tenor);
        bool UpdateMatrixTenor(ref MatrixTenor tenor);
        bool DeleteMatrixTenor(int id);
        bool DeleteMatrixTenors(Int32Collection ids);
        MatrixTenor GetMatrixTenor(int id);
        MatrixTenors GetMatrixTenors(Int32Collection ids);
        MatrixTenor GetMatrixTenorForUri(string uri);
        MatrixTenors GetMatrixTenorsForUris(StringCollection uris);

        bool CreateMatrixTenorVersionForUri(string uri, ref MatrixTenorVersion version);
        bool UpdateMatrixTenorVersion(ref MatrixTenorVersion version);
        bool DeleteMatrixTenorVersion(int id);
        bool DeleteMatrixTenorVersions(Int32Collection ids);
        MatrixTenorVersion GetMatrixTenorVersion(int id);
        MatrixTenorVersions GetMatrixTenorVersions(Int32Collection ids);
        MatrixTenorVersion GetMatrixTenorVersionForUri(string uri);
        MatrixTenorVersions GetMatrixTenorVersionsForUris(StringCollection uri);

        bool CreateOption(ref Option option);
        bool UpdateOption(ref Option option);
        bool CreateOptionForUri(string uri, ref Option option);
        /// <summary>
        /// The method shares the name CopyOption with the type of its options parameter. The
        /// parameter still resolves to the type, because a type position looks up only types and
        /// not methods.
        /// </summary>
        bool CopyOption(int optionId, int modelId, ref Option newOption, CopyOption options);
        bool CopyOptionForUri(string optionUri, string modelUri, ref Option newOption, CopyOption options);
        Option MoveOption(int optionId, int modelId, string name);
        Option MoveOptionForUri(string optionUri, string modelUri, string name);
        bool DeleteOption(int id);
        bool DeleteOptions(Int32Collection ids);
        OptionInfo GetOptionInfo(int id);
        OptionInfos GetOptionInfos(Int32Collection ids);
        Option GetOption(int id);
        Options GetOptions(Int32Collection ids);
        OptionInfo GetOptionInfoForUri(string uri);
        OptionInfos GetOptionInfosForUris(StringCollection uris);
        Option GetOptionForUri(string uri);
        Options GetOptionsForUris(StringCollection uris);

        bool CreateOptionDateForUri(string uri, ref OptionDate optionDate);
        bool UpdateOptionDate(ref OptionDate optionDate);
        bool DeleteOptionDate(int id);
        bool DeleteOptionDates(Int32Collection ids);
        OptionDate GetOptionDate(int id);
        OptionDates GetOptionDates(Int32Collection ids);
        OptionDate GetOptionDateForUri(string uri);
        OptionDates GetOptionDatesForUris(StringCollection uris);

        bool CreateOptionVersionForUri(string uri, ref OptionVersion version);
        bool UpdateOptionVersion(ref OptionVersion version);
        bool DeleteOptionVersion(int id);
        bool DeleteOptionVersions(Int32Collection ids);
        OptionVersion GetOptionVersion(int id);
        OptionVersions GetOptionVersions(Int32Collection ids);
        OptionVersion GetOptionVersionForUri(string uri);
        OptionVersions GetOptionVersionsForUris(StringCollection uris);

        bool CreateOptionTenorForUri(string uri, ref OptionTenor tenor);
        bool UpdateOptionTenor(ref OptionTenor tenor);
        bool DeleteOptionTenor(int id);
        bool DeleteOptionTenors(Int32Collection ids);
        OptionTenor GetOptionTenor(int id);
        OptionTenors GetOptionTenors(Int32Collection ids);
        OptionTenor GetOptionTenorForUri(string uri);
        OptionTenors GetOptionTenorsForUris(StringCollection uris);

        bool CreateOptionTenorVersionForUri(string uri, ref OptionTenorVersion version);
        bool UpdateOptionTenorVersion(ref OptionTenorVersion version);
        bool DeleteOptionTenorVersion(int id);
        bool DeleteOptionTenorVersions(Int32Collection ids);
        OptionTenorVersion GetOptionTenorVersion(int id);
        OptionTenorVersions GetOptionTenorVersions(Int32Collection ids);
        OptionTenorVersion GetOptionTenorVersionForUri(string uri);
        OptionTenorVersions GetOptionTenorVersionsForUris(StringCollection uri);

        bool CreateStructureForUri(string uri, ref Structure structure);
        bool CreateStructure(ref Structure structure);
        bool UpdateStructure(ref Structure structure);
        bool UpdateStructureInfo(ref StructureInfo structure);
        bool CopyStructure(int structureId, int modelId, ref Structure newStructure, CopyOption options);
        bool CopyStructureForUri(string structureUri, string modelUri, ref Structure newStructure, CopyOption options);
        Structure MoveStructure(int structureId, int modelId, string name);
        Structure MoveStructureForUri(string structureUri, string modelUri, string name);
        bool DeleteStructure(int id);
        bool DeleteStructures(Int32Collection ids);
        Structure GetStructure(int id);
        Structures GetStructures(Int32Collection ids);
        StructureInfo GetStructureInfo(int id);
        StructureInfos GetStructureInfos(Int32Collection ids);
        Structure GetStructureForUri(string uri);
        Structures GetStructuresForUris(StringCollection uris);
        StructureInfo GetStructureInfoForUri(string uri);
        StructureInfos GetStructureInfosForUris(StringCollection uris);

        bool CreateStructureDateForUri(string uri, ref StructureDate structureDate);
        bool UpdateStructureDate(ref StructureDate structureDate);
        bool DeleteStructureDate(int id);
        bool DeleteStructureDates(Int32Collection ids);
        StructureDate GetStructureDate(int id);
        StructureDates GetStructureDates(Int32Collection ids);
        StructureDate GetStructureDateForUri(string uri);
        StructureDates GetStructureDatesForUris(StringCollection uris);

        bool CreateStructureVersionForUri(string uri, ref StructureVersion version);
        bool UpdateStructureVersion(ref StructureVersion version);
        bool DeleteStructureVersion(int id);
        bool DeleteStructureVersions(Int32Collection ids);
        StructureVersion GetStructureVersion(int id);
        StructureVersions GetStructureVersions(Int32Collection ids);
        StructureVersion GetStructureVersionForUri(string uri);
        StructureVersions GetStructureVersionsForUris(StringCollection uris);
    }
}
