/*
 * Exposes the curve, curve date, formula, version, profile, model and model property operations of
 * GdmActions by forwarding each call, arguments unchanged, to ModelActions. Two kinds of call go
 * elsewhere: bulk model updates go to ViewActions, and the group-bound model create goes to
 * GroupActions. Most operations appear twice. One form is a public overload taking ids, uris, info
 * objects or IEnumerable sequences. The other is an explicit _GdmActions member taking
 * Int32Collection or StringCollection, named with a ForUri or ForUris suffix when it works by uri.
 * No state is kept, no argument is checked, and callee results, ref replacements and exceptions
 * reach the caller as they are.
 */
using System;
using System.Collections.Generic;
using ObteTo.DataLibrary;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    public partial class GdmActions : GdmBaseActions, _GdmActions
    {
        #region Curve Actions

        /// <summary>
        /// An explicit interface member can be called only through an _GdmActions reference. This
        /// one goes through the public GetCurveDates below rather than straight to ModelActions, so
        /// editing that method changes what interface callers get as well.
        /// </summary>
        CurveDates _GdmActions.GetCurveDatesForUri(string uri)
        {
            return GetCurveDates(uri);
        }

        /// <summary>
        /// Returns ModelActions' result for the uri unfiltered. Whatever it yields for an unknown
        /// or empty uri is what the caller sees.
        /// </summary>
        public CurveDates GetCurveDates(string uri)
        {
            return ModelActions.GetCurveDates(uri);
        }

        /// <summary>
        /// The id is not range-checked here, so zero or negative ids reach ModelActions unchanged.
        /// </summary>
        public CurveDate GetCurveDate(int id)
        {
            return ModelActions.GetCurveDate(id);
        }

        /// <summary>
        /// Unlike GetCurveDatesForUri, this member calls ModelActions directly instead of the
        /// public GetCurveDate(string). The two stay separate paths that happen to end at the same
        /// call.
        /// </summary>
        CurveDate _GdmActions.GetCurveDateForUri(string uri)
        {
            return ModelActions.GetCurveDate(uri);
        }

        /// <summary>
        /// Same target as the interface member above. Keep the two in step if one of them is
        /// redirected.
        /// </summary>
        public CurveDate GetCurveDate(string uri)
        {
            return ModelActions.GetCurveDate(uri);
        }

        /// <summary>
        /// Passes the CurveDate objects themselves, not their ids. The sequence is not enumerated
        /// here, so a lazy sequence is first enumerated, if at all, inside ModelActions.
        /// </summary>
        public bool DeleteCurveDates(IEnumerable<CurveDate> curveDates)
        {
            return ModelActions.DeleteCurveDates(curveDates);
        }

        /// <summary>
        /// Overload binding is decided by the static argument type. The Int32Collection picks
        /// ModelActions' matching DeleteCurveDates overload, which need not be the one the
        /// IEnumerable&lt;int&gt; overload below binds to.
        /// </summary>
        bool _GdmActions.DeleteCurveDates(Int32Collection ids)
        {
            return ModelActions.DeleteCurveDates(ids);
        }

        public bool DeleteCurveDates(IEnumerable<int> ids)
        {
            return ModelActions.DeleteCurveDates(ids);
        }

        /// <summary>
        /// Single-object delete. The bool is ModelActions' verdict, passed back without
        /// interpretation.
        /// </summary>
        public bool DeleteCurveDate(CurveDate curveDate)
        {
            return ModelActions.DeleteCurveDate(curveDate);
        }

        /// <summary>
        /// Id-based single delete. An id that matches nothing is handled entirely by ModelActions.
        /// </summary>
        public bool DeleteCurveDate(int id)
        {
            return ModelActions.DeleteCurveDate(id);
        }

        /// <summary>
        /// Because the parameter is ref, ModelActions may assign a different CurveDate to the
        /// caller's variable. Callers should read the variable again after the call instead of
        /// relying on a reference taken before it.
        /// </summary>
        public bool UpdateCurveDate(ref CurveDate curveDate)
        {
            return ModelActions.UpdateCurveDate(ref curveDate);
        }

        /// <summary>
        /// The uri selects where the date is created. The new CurveDate travels by ref, so the
        /// caller's variable may come back replaced.
        /// </summary>
        bool _GdmActions.CreateCurveDateForUri(string uri, ref CurveDate curveDate)
        {
            return ModelActions.CreateCurveDate(uri, ref curveDate);
        }

        /// <summary>
        /// Public twin of CreateCurveDateForUri; both end at ModelActions.CreateCurveDate with the
        /// same arguments.
        /// </summary>
        public bool CreateCurveDate(string uri, ref CurveDate curveDate)
        {
            return ModelActions.CreateCurveDate(uri, ref curveDate);
        }

        /// <summary>
        /// The log comes back as a single string straight from ModelActions; nothing is trimmed or
        /// joined here.
        /// </summary>
        public string GetCurveProcessLog(int id)
        {
            return ModelActions.GetCurveProcessLog(id);
        }

        /// <summary>
        /// Interface form of the uri-based log lookup.
        /// </summary>
        string _GdmActions.GetCurveProcessLogForUri(string uri)
        {
            return ModelActions.GetCurveProcessLog(uri);
        }

        public string GetCurveProcessLog(string uri)
        {
            return ModelActions.GetCurveProcessLog(uri);
        }

        /// <summary>
        /// Id batch lookup for interface callers. The Int32Collection is handed over as is, without
        /// copying to another sequence type.
        /// </summary>
        Curves _GdmActions.GetCurves(Int32Collection ids)
        {
            return ModelActions.GetCurves(ids);
        }

        /// <summary>
        /// Public id batch lookup. Duplicates or an empty sequence are left for ModelActions to
        /// handle.
        /// </summary>
        public Curves GetCurves(IEnumerable<int> ids)
        {
            return ModelActions.GetCurves(ids);
        }

        /// <summary>
        /// Uri batch lookup for interface callers, forwarding the StringCollection unchanged.
        /// </summary>
        Curves _GdmActions.GetCurvesForUris(StringCollection uris)
        {
            return ModelActions.GetCurves(uris);
        }

        public Curves GetCurves(IEnumerable<string> uris)
        {
            return ModelActions.GetCurves(uris);
        }

        /// <summary>
        /// Returns a full Curve. The CurveInfo methods further down go to separate ModelActions
        /// calls that return CurveInfo.
        /// </summary>
        public Curve GetCurve(int id)
        {
            return ModelActions.GetCurve(id);
        }

        /// <summary>
        /// Interface form of the uri-based Curve lookup.
        /// </summary>
        Curve _GdmActions.GetCurveForUri(string uri)
        {
            return ModelActions.GetCurve(uri);
        }

        public Curve GetCurve(string uri)
        {
            return ModelActions.GetCurve(uri);
        }
        
        /// <summary>
        /// CurveInfo batch by ids for interface callers. This is the CurveInfo counterpart of
        /// GetCurves.
        /// </summary>
        CurveInfos _GdmActions.GetCurveInfos(Int32Collection ids)
        {
            return ModelActions.GetCurveInfos(ids);
        }

        /// <summary>
        /// Public CurveInfo batch by ids.
        /// </summary>
        public CurveInfos GetCurveInfos(IEnumerable<int> ids)
        {
            return ModelActions.GetCurveInfos(ids);
        }

        public CurveInfo GetCurveInfo(int id)
        {
            return ModelActions.GetCurveInfo(id);
        }

        /// <summary>
        /// CurveInfo batch by uris for interface callers.
        /// </summary>
        CurveInfos _GdmActions.GetCurveInfosForUris(StringCollection uris)
        {
            return ModelActions.GetCurveInfos(uris);
        }

        public CurveInfos GetCurveInfos(IEnumerable<string> uris)
        {
            return ModelActions.GetCurveInfos(uris);
        }

        /// <summary>
        /// Single CurveInfo by uri for interface callers.
        /// </summary>
        CurveInfo _GdmActions.GetCurveInfoForUri(string uri)
        {
            return ModelActions.GetCurveInfo(uri);
        }

        public CurveInfo GetCurveInfo(string uri)
        {
            return ModelActions.GetCurveInfo(uri);
        }

        /// <summary>
        /// Deletion takes CurveInfo objects, not Curve, matching the CurveInfo type that MoveCurve
        /// and CopyCurve accept.
        /// </summary>
        public bool DeleteCurves(IEnumerable<CurveInfo> curves)
        {
            return ModelActions.DeleteCurves(curves);
        }

        /// <summary>
        /// Interface id-based bulk delete, bound by the static Int32Collection type.
        /// </summary>
        bool _GdmActions.DeleteCurves(Int32Collection ids)
        {
            return ModelActions.DeleteCurves(ids);
        }

        public bool DeleteCurves(IEnumerable<int> ids)
        {
            return ModelActions.DeleteCurves(ids);
        }

        /// <summary>
        /// Single delete by CurveInfo; the id overload below is the alternative when only the key
        /// is at hand.
        /// </summary>
        public bool DeleteCurve(CurveInfo curve)
        {
            return ModelActions.DeleteCurve(curve);
        }

        public bool DeleteCurve(int id)
        {
            return ModelActions.DeleteCurve(id);
        }

        /// <summary>
        /// Move returns the resulting Curve rather than a bool. With no name given, the name of the
        /// moved curve is left to ModelActions.
        /// </summary>
        public Curve MoveCurve(CurveInfo curve, ModelInfo model)
        {
            return ModelActions.MoveCurve(curve, model);
        }

        /// <summary>
        /// Passes an explicit name for the curve at its new model.
        /// </summary>
        public Curve MoveCurve(CurveInfo curve, ModelInfo model, string name)
        {
            return ModelActions.MoveCurve(curve, model, name);
        }

        /// <summary>
        /// Id form of the move. Both ids go unvalidated.
        /// </summary>
        public Curve MoveCurve(int curveId, int modelId, string name)
        {
            return ModelActions.MoveCurve(curveId, modelId, name);
        }

        /// <summary>
        /// Interface uri form; the curve uri and the model uri are forwarded in that order.
        /// </summary>
        Curve _GdmActions.MoveCurveForUri(string curveUri, string modelUri, string name)
        {
            return ModelActions.MoveCurve(curveUri, modelUri, name);
        }

        public Curve MoveCurve(string curveUri, string modelUri, string name)
        {
            return ModelActions.MoveCurve(curveUri, modelUri, name);
        }

        /// <summary>
        /// Copy reports success as a bool and hands the created curve back through newCurve.
        /// CopyOption is passed through untouched, so what gets copied is decided by ModelActions.
        /// </summary>
        public bool CopyCurve(CurveInfo curve, ModelInfo model, ref Curve newCurve, CopyOption options)
        {
            return ModelActions.CopyCurve(curve, model, ref newCurve, options);
        }

        /// <summary>
        /// Id form of the copy with the same ref output contract.
        /// </summary>
        public bool CopyCurve(int curveId, int modelId, ref Curve newCurve, CopyOption options)
        {
            return ModelActions.CopyCurve(curveId, modelId, ref newCurve, options);
        }

        /// <summary>
        /// Interface uri form of the copy.
        /// </summary>
        bool _GdmActions.CopyCurveForUri(string curveUri, string modelUri, ref Curve newCurve, CopyOption options)
        {
            return ModelActions.CopyCurve(curveUri, modelUri, ref newCurve, options);
        }

        public bool CopyCurve(string curveUri, string modelUri, ref Curve newCurve, CopyOption options)
        {
            return ModelActions.CopyCurve(curveUri, modelUri, ref newCurve, options);
        }

        /// <summary>
        /// Interface name for the CurveInfo update. It reaches ModelActions.UpdateCurve with the
        /// CurveInfo, exactly as the public UpdateCurve(ref CurveInfo) does.
        /// </summary>
        bool _GdmActions.UpdateCurveInfo(ref CurveInfo curve)
        {
            return ModelActions.UpdateCurve(ref curve);
        }

        public bool UpdateCurve(ref CurveInfo curve)
        {
            return ModelActions.UpdateCurve(ref curve);
        }

        /// <summary>
        /// Routes to ModelActions.UpdateCurve, the same call UpdateCurve(ref Curve) makes. Only the
        /// uri-taking CreateCurve overload reaches ModelActions.CreateCurve.
        /// </summary>
        public bool CreateCurve(ref Curve curve)
        {
            return ModelActions.UpdateCurve(ref curve);
        }

        /// <summary>
        /// Full-Curve update; ref lets ModelActions hand back a replaced Curve.
        /// </summary>
        public bool UpdateCurve(ref Curve curve)
        {
            return ModelActions.UpdateCurve(ref curve);
        }

        /// <summary>
        /// Uri-based create; this path, and not CreateCurve(ref Curve), calls
        /// ModelActions.CreateCurve.
        /// </summary>
        bool _GdmActions.CreateCurveForUri(string uri, ref Curve curve)
        {
            return ModelActions.CreateCurve(uri, ref curve);
        }

        public bool CreateCurve(string uri, ref Curve curve)
        {
            return ModelActions.CreateCurve(uri, ref curve);
        }

        #endregion

        #region Formula Actions

        /// <summary>
        /// The formula is looked up by model uri and returned as a string, unchanged.
        /// </summary>
        string _GdmActions.GetFormulaForModelUri(string uri)
        {
            return ModelActions.GetFormulaForModel(uri);
        }

        public string GetFormulaForModel(string uri)
        {
            return ModelActions.GetFormulaForModel(uri);
        }

        #endregion

        #region Version Actions

        /// <summary>
        /// Version batch by ids for interface callers.
        /// </summary>
        Versions _GdmActions.GetVersions(Int32Collection ids)
        {
            return ModelActions.GetVersions(ids);
        }

        public Versions GetVersions(IEnumerable<int> ids)
        {
            return ModelActions.GetVersions(ids);
        }

        /// <summary>
        /// Version batch by uris for interface callers.
        /// </summary>
        Versions _GdmActions.GetVersionsForUris(StringCollection uris)
        {
            return ModelActions.GetVersions(uris);
        }

        public Versions GetVersions(IEnumerable<string> uris)
        {
            return ModelActions.GetVersions(uris);
        }

        /// <summary>
        /// Full Version by id. The VersionInfo methods below use separate ModelActions calls.
        /// </summary>
        public Version GetVersion(int id)
        {
            return ModelActions.GetVersion(id);
        }

        Version _GdmActions.GetVersionForUri(string uri)
        {
            return ModelActions.GetVersion(uri);
        }

        public Version GetVersion(string uri)
        {
            return ModelActions.GetVersion(uri);
        }

        /// <summary>
        /// VersionInfo batch by ids for interface callers.
        /// </summary>
        VersionInfos _GdmActions.GetVersionInfos(Int32Collection ids)
        {
            return ModelActions.GetVersionInfos(ids);
        }

        public VersionInfos GetVersionInfos(IEnumerable<int> ids)
        {
            return ModelActions.GetVersionInfos(ids);
        }

        /// <summary>
        /// VersionInfo batch by uris for interface callers.
        /// </summary>
        VersionInfos _GdmActions.GetVersionInfosForUris(StringCollection uris)
        {
            return ModelActions.GetVersionInfos(uris);
        }

        public VersionInfos GetVersionInfos(IEnumerable<string> uris)
        {
            return ModelActions.GetVersionInfos(uris);
        }

        public VersionInfo GetVersionInfo(int id)
        {
            return ModelActions.GetVersionInfo(id);
        }

        /// <summary>
        /// Single VersionInfo by uri for interface callers.
        /// </summary>
        VersionInfo _GdmActions.GetVersionInfoForUri(string uri)
        {
            return ModelActions.GetVersionInfo(uri);
        }

        public VersionInfo GetVersionInfo(string uri)
        {
            return ModelActions.GetVersionInfo(uri);
        }

        /// <summary>
        /// Overloads without deleteData leave the handling of the versions' data to ModelActions'
        /// own overload. Pass deleteData explicitly when the outcome matters.
        /// </summary>
        public bool DeleteVersions(IEnumerable<VersionInfo> versions)
        {
            return ModelActions.DeleteVersions(versions);
        }

        /// <summary>
        /// deleteData is forwarded verbatim, true or false.
        /// </summary>
        public bool DeleteVersions(IEnumerable<VersionInfo> versions, bool deleteData)
        {
            return ModelActions.DeleteVersions(versions, deleteData);
        }

        public bool DeleteVersions(IEnumerable<int> ids)
        {
            return ModelActions.DeleteVersions(ids);
        }

        /// <summary>
        /// The explicit version-delete members shown here all require deleteData, so interface
        /// callers always state it.
        /// </summary>
        bool _GdmActions.DeleteVersions(Int32Collection ids, bool deleteData)
        {
            return ModelActions.DeleteVersions(ids, deleteData);
        }

        public bool DeleteVersions(IEnumerable<int> ids, bool deleteData)
        {
            return ModelActions.DeleteVersions(ids, deleteData);
        }

        /// <summary>
        /// Public uri batch delete without the flag.
        /// </summary>
        public bool DeleteVersions(IEnumerable<string> uris)
        {
            return ModelActions.DeleteVersions(uris);
        }

        /// <summary>
        /// Interface uri batch delete with the flag.
        /// </summary>
        bool _GdmActions.DeleteVersionsForUris(StringCollection uris, bool deleteData)
        {
            return ModelActions.DeleteVersions(uris, deleteData);
        }

        public bool DeleteVersions(IEnumerable<string> uris, bool deleteData)
        {
            return ModelActions.DeleteVersions(uris, deleteData);
        }

        /// <summary>
        /// Single uri delete without the flag.
        /// </summary>
        public bool DeleteVersion(string uri)
        {
            return ModelActions.DeleteVersion(uri);
        }

        /// <summary>
        /// Interface single uri delete; the flag is required.
        /// </summary>
        bool _GdmActions.DeleteVersionForUri(string uri, bool deleteData)
        {
            return ModelActions.DeleteVersion(uri, deleteData);
        }

        public bool DeleteVersion(string uri, bool deleteData)
        {
            return ModelActions.DeleteVersion(uri, deleteData);
        }

        /// <summary>
        /// Single delete by VersionInfo without the flag.
        /// </summary>
        public bool DeleteVersion(VersionInfo version)
        {
            return ModelActions.DeleteVersion(version);
        }

        public bool DeleteVersion(VersionInfo version, bool deleteData)
        {
            return ModelActions.DeleteVersion(version, deleteData);
        }

        /// <summary>
        /// Single delete by id without the flag.
        /// </summary>
        public bool DeleteVersion(int id)
        {
            return ModelActions.DeleteVersion(id);
        }

        public bool DeleteVersion(int id, bool deleteData)
        {
            return ModelActions.DeleteVersion(id, deleteData);
        }

        /// <summary>
        /// A version is copied into a Profile, whereas curves and profiles are copied into a model.
        /// The created Version returns through newVersion.
        /// </summary>
        public bool CopyVersion(VersionInfo version, Profile profile, ref Version newVersion, CopyOption options)
        {
            return ModelActions.CopyVersion(version, profile, ref newVersion, options);
        }

        /// <summary>
        /// Id form of the version copy; the second id names the target profile.
        /// </summary>
        public bool CopyVersion(int versionId, int profileId, ref Version newVersion, CopyOption options)
        {
            return ModelActions.CopyVersion(versionId, profileId, ref newVersion, options);
        }

        /// <summary>
        /// Interface uri form of the version copy.
        /// </summary>
        bool _GdmActions.CopyVersionForUri(string versionUri, string profileUri, ref Version newVersion, CopyOption options)
        {
            return ModelActions.CopyVersion(versionUri, profileUri, ref newVersion, options);
        }

        public bool CopyVersion(string versionUri, string profileUri, ref Version newVersion, CopyOption options)
        {
            return ModelActions.CopyVersion(versionUri, profileUri, ref newVersion, options);
        }

        /// <summary>
        /// The whole Versions collection is passed by ref, so the caller's variable may point at a
        /// different collection afterwards.
        /// </summary>
        public bool UpdateVersions(ref Versions versions)
        {
            return ModelActions.UpdateVersions(ref versions);
        }

        /// <summary>
        /// The normeza is passed alongside the versions. How the two collections are paired is
        /// decided by ModelActions, not here.
        /// </summary>
        public bool UpdateVersions(ref Versions versions, NormeZas normeZas)
        {
            return ModelActions.UpdateVersions(ref versions, normeZas);
        }

        /// <summary>
        /// Create without a uri or a NormeZa; the placement of the version is left to ModelActions.
        /// </summary>
        public bool CreateVersion(ref Version version)
        {
            return ModelActions.CreateVersion(ref version);
        }

        /// <summary>
        /// Create that also forwards a single NormeZa with the version.
        /// </summary>
        public bool CreateVersion(ref Version version, NormeZa normeZa)
        {
            return ModelActions.CreateVersion(ref version, normeZa);
        }

        /// <summary>
        /// Update without a NormeZa.
        /// </summary>
        public bool UpdateVersion(ref Version version)
        {
            return ModelActions.UpdateVersion(ref version);
        }

        /// <summary>
        /// Update that also forwards a NormeZa.
        /// </summary>
        public bool UpdateVersion(ref Version version, NormeZa normeZa)
        {
            return ModelActions.UpdateVersion(ref version, normeZa);
        }

        /// <summary>
        /// versions is passed by value, so the caller's variable still refers to the same
        /// collection object after the call.
        /// </summary>
        public bool CreateVersions(IEnumerable<string> uris, Versions versions)
        {
            return ModelActions.CreateVersions(uris, versions);
        }

        /// <summary>
        /// Interface batch create, forwarding uris, versions and normeZas together.
        /// </summary>
        bool _GdmActions.CreateVersionsForUris(StringCollection uris, Versions versions, NormeZas normeZas)
        {
            return ModelActions.CreateVersions(uris, versions, normeZas);
        }

        public bool CreateVersions(IEnumerable<string> uris, Versions versions, NormeZas normeZas)
        {
            return ModelActions.CreateVersions(uris, versions, normeZas);
        }

        /// <summary>
        /// Uri-based single create without a NormeZa; the version returns by ref.
        /// </summary>
        public bool CreateVersion(string uri, ref Version version)
        {
            return ModelActions.CreateVersion(uri, ref version);
        }

        /// <summary>
        /// Interface uri-based single create; the NormeZa is required here.
        /// </summary>
        bool _GdmActions.CreateVersionForUri(string uri, ref Version version, NormeZa normeZa)
        {
            return ModelActions.CreateVersion(uri, ref version, normeZa);
        }

        public bool CreateVersion(string uri, ref Version version, NormeZa normeZa)
        {
            return ModelActions.CreateVersion(uri, ref version, normeZa);
        }

        #endregion

        #region Profile Actions

        /// <summary>
        /// Profile batch by uris for interface callers.
        /// </summary>
        Profiles _GdmActions.GetProfilesForUris(StringCollection uris)
        {
            return ModelActions.GetProfiles(uris);
        }

        public Profiles GetProfiles(IEnumerable<string> uris)
        {
            return ModelActions.GetProfiles(uris);
        }

        /// <summary>
        /// Full Profile by id. The ProfileInfo methods below use separate ModelActions calls.
        /// </summary>
        public Profile GetProfile(int id)
        {
            return ModelActions.GetProfile(id);
        }

        /// <summary>
        /// Interface form of the uri-based Profile lookup.
        /// </summary>
        Profile _GdmActions.GetProfileForUri(string uri)
        {
            return ModelActions.GetProfile(uri);
        }

        public Profile GetProfile(string uri)
        {
            return ModelActions.GetProfile(uri);
        }
        
        /// <summary>
        /// ProfileInfo batch by ids for interface callers.
        /// </summary>
        ProfileInfos _GdmActions.GetProfileInfos(Int32Collection ids)
        {
            return ModelActions.GetProfileInfos(ids);
        }

        public ProfileInfos GetProfileInfos(IEnumerable<int> ids)
        {
            return ModelActions.GetProfileInfos(ids);
        }

        /// <summary>
        /// ProfileInfo batch by uris for interface callers.
        /// </summary>
        ProfileInfos _GdmActions.GetProfileInfosForUris(StringCollection uris)
        {
            return ModelActions.GetProfileInfos(uris);
        }

        public ProfileInfos GetProfileInfos(IEnumerable<string> uris)
        {
            return ModelActions.GetProfileInfos(uris);
        }

        public ProfileInfo GetProfileInfo(int id)
        {
            return ModelActions.GetProfileInfo(id);
        }

        /// <summary>
        /// Single ProfileInfo by uri for interface callers.
        /// </summary>
        ProfileInfo _GdmActions.GetProfileInfoForUri(string uri)
        {
            return ModelActions.GetProfileInfo(uri);
        }

        public ProfileInfo GetProfileInfo(string uri)
        {
            return ModelActions.GetProfileInfo(uri);
        }

        /// <summary>
        /// Deletion takes ProfileInfo objects, not Profile.
        /// </summary>
        public bool DeleteProfiles(IEnumerable<ProfileInfo> profiles)
        {
            return ModelActions.DeleteProfiles(profiles);
        }

        /// <summary>
        /// Interface id batch delete.
        /// </summary>
        bool _GdmActions.DeleteProfiles(Int32Collection ids)
        {
            return ModelActions.DeleteProfiles(ids);
        }

        public bool DeleteProfiles(IEnumerable<int> ids)
        {
            return ModelActions.DeleteProfiles(ids);
        }

        /// <summary>
        /// Interface uri batch delete.
        /// </summary>
        bool _GdmActions.DeleteProfilesForUris(StringCollection uris)
        {
            return ModelActions.DeleteProfiles(uris);
        }

        public bool DeleteProfiles(IEnumerable<string> uris)
        {
            return ModelActions.DeleteProfiles(uris);
        }

        public bool DeleteProfile(ProfileInfo profile)
        {
            return ModelActions.DeleteProfile(profile);
        }

        /// <summary>
        /// Single delete by id; zero or negative ids pass through unchecked.
        /// </summary>
        public bool DeleteProfile(int id)
        {
            return ModelActions.DeleteProfile(id);
        }

        /// <summary>
        /// Interface single uri delete.
        /// </summary>
        bool _GdmActions.DeleteProfileForUri(string uri)
        {
            return ModelActions.DeleteProfile(uri);
        }

        public bool DeleteProfile(string uri)
        {
            return ModelActions.DeleteProfile(uri);
        }

        /// <summary>
        /// Move returns the resulting Profile. Without a name argument, the name is left to
        /// ModelActions.
        /// </summary>
        public Profile MoveProfile(ProfileInfo profile, ModelInfo model)
        {
            return ModelActions.MoveProfile(profile, model);
        }

        /// <summary>
        /// Gives the profile an explicit name in its target model.
        /// </summary>
        public Profile MoveProfile(ProfileInfo profile, ModelInfo model, string name)
        {
            return ModelActions.MoveProfile(profile, model, name);
        }

        /// <summary>
        /// Id form of the profile move.
        /// </summary>
        public Profile MoveProfile(int profileId, int modelId, string name)
        {
            return ModelActions.MoveProfile(profileId, modelId, name);
        }

        /// <summary>
        /// Interface uri form of the profile move.
        /// </summary>
        Profile _GdmActions.MoveProfileForUri(string profileUri, string modelUri, string name)
        {
            return ModelActions.MoveProfile(profileUri, modelUri, name);
        }

        public Profile MoveProfile(string profileUri, string modelUri, string name)
        {
            return ModelActions.MoveProfile(profileUri, modelUri, name);
        }

        /// <summary>
        /// The copy's success is the bool result, and the new Profile returns through newProfile.
        /// The options are forwarded unchanged.
        /// </summary>
        public bool CopyProfile(ProfileInfo profile, ModelInfo model, ref Profile newProfile, CopyOption options)
        {
            return ModelActions.CopyProfile(profile, model, ref newProfile, options);
        }

        public bool CopyProfile(int profileId, int modelId, ref Profile newProfile, CopyOption options)
        {
            return ModelActions.CopyProfile(profileId, modelId, ref newProfile, options);
        }

        /// <summary>
        /// Interface uri form of the profile copy.
        /// </summary>
        bool _GdmActions.CopyProfileForUri(string profileUri, string modelUri, ref Profile newProfile, CopyOption options)
        {
            return ModelActions.CopyProfile(profileUri, modelUri, ref newProfile, options);
        }

        public bool CopyProfile(string profileUri, string modelUri, ref Profile newProfile, CopyOption options)
        {
            return ModelActions.CopyProfile(profileUri, modelUri, ref newProfile, options);
        }

        /// <summary>
        /// The whole Profiles collection is passed by ref and may come back replaced.
        /// </summary>
        public bool UpdateProfiles(ref Profiles profiles)
        {
            return ModelActions.UpdateProfiles(ref profiles);
        }

        /// <summary>
        /// Routes to ModelActions.UpdateProfile, the same call UpdateProfile(ref Profile) makes.
        /// Only the uri-taking overload reaches ModelActions.CreateProfile.
        /// </summary>
        public bool CreateProfile(ref Profile profile)
        {
            return ModelActions.UpdateProfile(ref profile);
        }

        public bool UpdateProfile(ref Profile profile)
        {
            return ModelActions.UpdateProfile(ref profile);
        }

        /// <summary>
        /// Uri-based create; this is the path that calls ModelActions.CreateProfile.
        /// </summary>
        bool _GdmActions.CreateProfileForUri(string uri, ref Profile profile)
        {
            return ModelActions.CreateProfile(uri, ref profile);
        }

        public bool CreateProfile(string uri, ref Profile profile)
        {
            return ModelActions.CreateProfile(uri, ref profile);
        }

        #endregion

        #region Model Actions

        /// <summary>
        /// Returns ModelActions' count for the template code. isView is passed through so
        /// ModelActions can tell the two kinds apart.
        /// </summary>
        public int GetModelCountForTemplate(string code, bool isView)
        {
            return ModelActions.GetModelCountForTemplate(code, isView);
        }

        /// <summary>
        /// The string here is a template code, not a model uri.
        /// </summary>
        Models _GdmActions.GetModelsForTemplate(string templateCode)
        {
            return ModelActions.GetModels(templateCode);
        }

        /// <summary>
        /// GetModels(string) looks models up by template code. A lone model uri passed here is
        /// treated as a template code; use the IEnumerable&lt;string&gt; overload for uris.
        /// </summary>
        public Models GetModels(string templateCode)
        {
            return ModelActions.GetModels(templateCode);
        }

        /// <summary>
        /// Model batch by ids for interface callers.
        /// </summary>
        Models _GdmActions.GetModels(Int32Collection ids)
        {
            return ModelActions.GetModels(ids);
        }

        public Models GetModels(IEnumerable<int> ids)
        {
            return ModelActions.GetModels(ids);
        }

        /// <summary>
        /// Calls this class's own GetModels with the collection instead of ModelActions, so a
        /// change to the matching public overload also changes this interface member.
        /// </summary>
        Models _GdmActions.GetModelsForUris(StringCollection uris)
        {
            return GetModels(uris);
        }

        public Models GetModels(IEnumerable<string> uris)
        {
            return ModelActions.GetModels(uris);
        }

        /// <summary>
        /// Details and plain model lookups go to separate ModelActions methods.
        /// </summary>
        public Model GetModelDetails(int id)
        {
            return ModelActions.GetModelDetails(id);
        }

        /// <summary>
        /// Interface form of the uri-based details lookup.
        /// </summary>
        Model _GdmActions.GetModelDetailsForUri(string uri)
        {
            return ModelActions.GetModelDetails(uri);
        }

        public Model GetModelDetails(string uri)
        {
            return ModelActions.GetModelDetails(uri);
        }

        public Model GetModel(int id)
        {
            return ModelActions.GetModel(id);
        }

        /// <summary>
        /// Interface form of the uri-based model lookup.
        /// </summary>
        Model _GdmActions.GetModelForUri(string uri)
        {
            return ModelActions.GetModel(uri);
        }

        public Model GetModel(string uri)
        {
            return ModelActions.GetModel(uri);
        }

        /// <summary>
        /// The copy takes no target parent, only the source model. The created Model returns
        /// through newModel.
        /// </summary>
        public bool CopyModel(ModelInfo model, ref Model newModel, CopyOption options)
        {
            return ModelActions.CopyModel(model, ref newModel, options);
        }

        public bool CopyModel(int modelId, ref Model newModel, CopyOption options)
        {
            return ModelActions.CopyModel(modelId, ref newModel, options);
        }

        /// <summary>
        /// Bulk updates by uri go to ViewActions, not ModelActions. Each uri is paired with the
        /// NodeItems there.
        /// </summary>
        bool _GdmActions.UpdateBulkModels(StringCollection uris, NodeItems values)
        {
            return ViewActions.UpdateBulkModels(uris, values);
        }

        /// <summary>
        /// Shares its name with UpdateModels(ref Models) but reaches ViewActions.UpdateBulkModels
        /// instead of ModelActions.
        /// </summary>
        public bool UpdateModels(IEnumerable<string> uris, IEnumerable<NodeItem> values)
        {
            return ViewActions.UpdateBulkModels(uris, values);
        }

        /// <summary>
        /// Collection update through ModelActions; models is passed by ref and may come back
        /// replaced.
        /// </summary>
        public bool UpdateModels(ref Models models)
        {
            return ModelActions.UpdateModels(ref models);
        }

        /// <summary>
        /// Details update; it calls a separate ModelActions method from UpdateModel.
        /// </summary>
        public bool UpdateModelDetails(ref Model model)
        {
            return ModelActions.UpdateModelDetails(ref model);
        }

        /// <summary>
        /// Routes to ModelActions.UpdateModels, the same call UpdateModels(ref Models) makes.
        /// </summary>
        public bool CreateModels(ref Models models)
        {
            return ModelActions.UpdateModels(ref models);
        }

        /// <summary>
        /// Routes to ModelActions.UpdateModel, the same call UpdateModel(ref Model) makes.
        /// </summary>
        public bool CreateModel(ref Model model)
        {
            return ModelActions.UpdateModel(ref model);
        }

        public bool UpdateModel(ref Model model)
        {
            return ModelActions.UpdateModel(ref model);
        }

        /// <summary>
        /// The only model create that goes to GroupActions. groupId and kind go to
        /// CreateGroupModel, and the model returns by ref.
        /// </summary>
        public bool CreateModel(int groupId, ref Model model, GroupModelKind kind)
        {
            return GroupActions.CreateGroupModel(groupId, ref model, kind);
        }

        #endregion

        #region Model Property Actions

        /// <summary>
        /// page and pageSize are not validated; ModelActions defines their base and any limits.
        /// </summary>
        public ModelProperties SearchModelProperties(PropertySearchCriteria criteria, int page, int pageSize)
        {
            return ModelActions.SearchModelProperties(criteria, page, pageSize);
        }

        /// <summary>
        /// Collection search returns a ModelPropertyTable rather than ModelProperties; it uses the
        /// same criteria and paging parameters.
        /// </summary>
        public ModelPropertyTable SearchCollectionProperties(PropertySearchCriteria criteria, int page, int pageSize)
        {
            return ModelActions.SearchCollectionProperties(criteria, page, pageSize);
        }

        /// <summary>
        /// All properties for a uri batch, as one PropertyTable, for interface callers.
        /// </summary>
        PropertyTable _GdmActions.GetAllModelPropertiesForUris(StringCollection uris)
        {
            return ModelActions.GetAllModelProperties(uris);
        }

        public PropertyTable GetAllModelProperties(IEnumerable<string> uris)
        {
            return ModelActions.GetAllModelProperties(uris);
        }

        /// <summary>
        /// The table is passed by value, so unlike the ref updates, the caller's variable cannot be
        /// replaced by the call.
        /// </summary>
        public bool UpdateAllModelProperties(PropertyTable table)
        {
            return ModelActions.UpdateAllModelProperties(table);
        }

        /// <summary>
        /// Both ids go through unchecked; the result covers the versions of that one property of
        /// that one model.
        /// </summary>
        public ModelPropertyVersions GetModelPropertyVersions(int modelId, int propertyId)
        {
            return ModelActions.GetModelPropertyVersions(modelId, propertyId);
        }

        /// <summary>
        /// The GetCollectionPropertiesTable overloads cover a single id, an id sequence, a single
        /// uri and a uri sequence. Each is offered with or without propertyNames; without it, the
        /// choice of names is left to ModelActions.
        /// </summary>
        public ViewPropertyTable GetCollectionPropertiesTable(int modelId, string propertyName)
        {
            return ModelActions.GetCollectionPropertiesTable(modelId, propertyName);
        }

        public ViewPropertyTable GetCollectionPropertiesTable(int modelId, string propertyName, IEnumerable<string> propertyNames)
        {
            return ModelActions.GetCollectionPropertiesTable(modelId, propertyName, propertyNames);
        }

        public ViewPropertyTable GetCollectionPropertiesTable(IEnumerable<int> modelIds, string propertyName)
        {
            return ModelActions.GetCollectionPropertiesTable(modelIds, propertyName);
        }

        /// <summary>
        /// Interface id-batch form, with both the ids and the names given as collections.
        /// </summary>
        ViewPropertyTable _GdmActions.GetCollectionPropertiesTable(Int32Collection modelIds, string propertyName, StringCollection propertyNames)
        {
            return ModelActions.GetCollectionPropertiesTable(modelIds, propertyName, propertyNames);
        }

        public ViewPropertyTable GetCollectionPropertiesTable(IEnumerable<int> modelIds, string propertyName, IEnumerable<string> propertyNames)
        {
            return ModelActions.GetCollectionPropertiesTable(modelIds, propertyName, propertyNames);
        }

        public ViewPropertyTable GetCollectionPropertiesTable(string modelUri, string propertyName)
        {
            return ModelActions.GetCollectionPropertiesTable(modelUri, propertyName);
        }

        public ViewPropertyTable GetCollectionPropertiesTable(string modelUri, string propertyName, IEnumerable<string> propertyNames)
        {
            return ModelActions.GetCollectionPropertiesTable(modelUri, propertyName, propertyNames);
        }

        public ViewPropertyTable GetCollectionPropertiesTable(IEnumerable<string> modelUris, string propertyName)
        {
            return ModelActions.GetCollectionPropertiesTable(modelUris, propertyName);
        }

        /// <summary>
        /// Interface uri-batch form, with both the uris and the names given as collections.
        /// </summary>
        ViewPropertyTable _GdmActions.GetCollectionPropertiesTableForUris(StringCollection modelUris, string propertyName, StringCollection propertyNames)
        {
            return ModelActions.GetCollectionPropertiesTable(modelUris, propertyName, propertyNames);
        }

        public ViewPropertyTable GetCollectionPropertiesTable(IEnumerable<string> modelUris, string propertyName, IEnumerable<string> propertyNames)
        {
            return ModelActions.GetCollectionPropertiesTable(modelUris, propertyName, propertyNames);
        }

        /// <summary>
        /// Returns one table per uri, as ModelPropertyTables, for the named property.
        /// </summary>
        ModelPropertyTables _GdmActions.GetModelPropertyTablesForUris(StringCollection uris, string propertyName)
        {
            return ModelActions.GetModelPropertyTables(uris, propertyName);
        }

        public ModelPropertyTables GetModelPropertyTables(IEnumerable<string> uris, string propertyName)
        {
            return ModelActions.GetModelPropertyTables(uris, propertyName);
        }

        /// <summary>
        /// Single table keyed by a ModelInfo; the id and uri overloads below reach the same
        /// ModelActions method name.
        /// </summary>
        public ModelPropertyTable GetModelPropertyTable(ModelInfo model, string propertyName)
        {
            return ModelActions.GetModelPropertyTable(model, propertyName);
        }

        public ModelPropertyTable GetModelPropertyTable(int id, string propertyName)
        {
            return ModelActions.GetModelPropertyTable(id, propertyName);
        }

        /// <summary>
        /// Interface form of the uri-based single table lookup.
        /// </summary>
        ModelPropertyTable _GdmActions.GetModelPropertyTableForUri(string uri, string propertyName)
        {
            return ModelActions.GetModelPropertyTable(uri, propertyName);
        }

        public ModelPropertyTable GetModelPropertyTable(string uri, string propertyName)
        {
            return ModelActions.GetModelPropertyTable(uri, propertyName);
        }

        /// <summary>
        /// Values of all properties of one model, chosen by ModelInfo.
        /// </summary>
        public ModelPropertyValues GetModelProperties(ModelInfo model)
        {
            return ModelActions.GetModelProperties(model);
        }

        public ModelPropertyValues GetModelProperties(int id)
        {
            return ModelActions.GetModelProperties(id);
        }

        /// <summary>
        /// Goes through the public GetModelProperties(string) below rather than ModelActions,
        /// adding one hop to the same final call.
        /// </summary>
        ModelPropertyValues _GdmActions.GetModelPropertiesForUri(string uri)
        {
            return GetModelProperties(uri);
        }

        public ModelPropertyValues GetModelProperties(string uri)
        {
            return ModelActions.GetModelProperties(uri);
        }

        /// <summary>
        /// Property values for a uri batch for interface callers.
        /// </summary>
        ModelPropertyValues _GdmActions.GetModelPropertiesForUris(StringCollection uris)
        {
            return ModelActions.GetModelProperties(uris);
        }

        public ModelPropertyValues GetModelProperties(IEnumerable<string> uris)
        {
            return ModelActions.GetModelProperties(uris);
        }

        /// <summary>
        /// Values of one named property across the uris, for interface callers.
        /// </summary>
        ModelPropertyValues _GdmActions.GetModelPropertyForUris(StringCollection uris, string propertyName)
        {
            return ModelActions.GetModelProperty(uris, propertyName);
        }

        public ModelPropertyValues GetModelProperty(IEnumerable<string> uris, string propertyName)
        {
            return ModelActions.GetModelProperty(uris, propertyName);
        }

        /// <summary>
        /// The table is passed by ref, so ModelActions may hand back a replaced table.
        /// </summary>
        public bool UpdateModelPropertyTable(ModelInfo model, ref ModelPropertyTable table)
        {
            return ModelActions.UpdateModelPropertyTable(model, ref table);
        }

        public bool UpdateModelPropertyTable(int id, ref ModelPropertyTable table)
        {
            return ModelActions.UpdateModelPropertyTable(id, ref table);
        }

        /// <summary>
        /// Interface id-batch table update; tables is passed by ref and may come back replaced.
        /// </summary>
        bool _GdmActions.UpdateModelPropertyTables(Int32Collection ids, ref ModelPropertyTables tables)
        {
            return ModelActions.UpdateModelPropertyTables(ids, ref tables);
        }

        public bool UpdateModelPropertyTables(IEnumerable<int> ids, ref ModelPropertyTables tables)
        {
            return ModelActions.UpdateModelPropertyTables(ids, ref tables);
        }

        /// <summary>
        /// Interface single uri table update with a ref table.
        /// </summary>
        bool _GdmActions.UpdateModelPropertyTableForUri(string uri, ref ModelPropertyTable table)
        {
            return ModelActions.UpdateModelPropertyTable(uri, ref table);
        }

        public bool UpdateModelPropertyTable(string uri, ref ModelPropertyTable table)
        {
            return ModelActions.UpdateModelPropertyTable(uri, ref table);
        }

        /// <summary>
        /// Interface uri-batch table update; the tables collection is passed by ref.
        /// </summary>
        bool _GdmActions.UpdateModelPropertyTablesForUris(StringCollection uris, ref ModelPropertyTables tables)
        {
            return ModelActions.UpdateModelPropertyTables(uris, ref tables);
        }

        #endregion
    }
}
