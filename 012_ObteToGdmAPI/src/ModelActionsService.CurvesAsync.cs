/*
 * Wraps the service's synchronous tenor, curve version, curve date, curve, version and profile
 * operations in Task-returning methods. Each wrapper passes its arguments unchanged to the
 * synchronous method of the same name inside Task.Run. The blocking work therefore runs on a
 * thread-pool thread, and the caller gets a task at once. An exception from the synchronous method
 * is stored in the returned task and shows up only when the task is awaited or waited on, not when
 * the wrapper is called. No wrapper takes a cancellation token, and nothing here orders or
 * serialises calls, so several pending tasks can run methods of one service instance at the same
 * time.
 */
using System;
using System.Web.Services;
using Microsoft.Web.Services3;
using System.Web.Services.Protocols;
using ObteTo.DataLibrary;
using ObteTo.Gdm.Base;
using System.Threading.Tasks;
using System.ComponentModel;

namespace ObteTo.Gdm.API
{
    public partial class ModelActionsService : ServiceAPI
    {
        #region Tenors

        /// <summary>
        /// The return type is Task&lt;TenorVersion&gt;, so Task.Run uses its Func overload and
        /// whatever UpdateTenorVersion returns becomes the task result.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<TenorVersion> UpdateTenorVersionAsync(TenorVersion tenorVersion) => Task.Run(() => UpdateTenorVersion(tenorVersion));
        /// <summary>
        /// The lambda captures tenorUri and tenorVersion and reads them only when the pool thread
        /// runs, so the wrapper does no argument checking before the work is queued.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<TenorVersion> CreateTenorVersionForUriAsync(string tenorUri, TenorVersion tenorVersion) => Task.Run(() => CreateTenorVersionForUri(tenorUri, tenorVersion));
        /// <summary>
        /// Whatever array GetTenorInfosForUri produces, empty or null, is passed through unchanged
        /// as the task result.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<TenorInfo[]> GetTenorInfosForUriAsync(string uri) => Task.Run(() => GetTenorInfosForUri(uri));
        /// <summary>
        /// The uris array is captured by reference, not copied. If a caller passes {"a","b"} and
        /// then sets uris[0] before the pool thread starts, GetTenorsForUris may see the new value,
        /// so leave the array alone until the task completes.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Tenor[]> GetTenorsForUrisAsync(string[] uris) => Task.Run(() => GetTenorsForUris(uris));
        /// <summary>
        /// The ids array follows the same capture rule as the uris batch above.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Tenor[]> GetTenorsAsync(Int32[] ids) => Task.Run(() => GetTenors(ids));
        /// <summary>
        /// The task carries no value. It completes when DeleteTenors returns and faults if
        /// DeleteTenors throws, so await it to learn whether the delete succeeded.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteTenorsAsync(Int32[] ids) => Task.Run(() => DeleteTenors(ids));
        /// <summary>
        /// The uri form here and the id form below go to different synchronous lookups, and each
        /// yields one Tenor as the task result.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Tenor> GetTenorForUriAsync(string uri) => Task.Run(() => GetTenorForUri(uri));
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Tenor> GetTenorAsync(Int32 id) => Task.Run(() => GetTenor(id));
        /// <summary>
        /// Each Task.Run is scheduled on its own, so a delete queued here can overlap a get or
        /// update queued just before it. Await the earlier task first when order matters.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteTenorAsync(Int32 id) => Task.Run(() => DeleteTenor(id));
        /// <summary>
        /// The task result is the Tenor returned by UpdateTenor, not necessarily the argument that
        /// was passed in.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Tenor> UpdateTenorAsync(Tenor tenor) => Task.Run(() => UpdateTenor(tenor));
        /// <summary>
        /// curveUri is forwarded as the first argument of CreateTenorForUri, and the tenor is the
        /// second.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Tenor> CreateTenorForUriAsync(string curveUri, Tenor tenor) => Task.Run(() => CreateTenorForUri(curveUri, tenor));
        #endregion

        #region Curve Versions

        /// <summary>
        /// The whole uris array and a single status value are forwarded together in one call. The
        /// Int32 status gets no range check here.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task SetCurveVersionsStatusAsync(string[] uris, Int32 status) => Task.Run(() => SetCurveVersionsStatus(uris, status));
        /// <summary>
        /// The batch form takes an array of uris, while the form below takes one uri. Both return a
        /// CurveVersion array.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<CurveVersion[]> GetCurveVersionsForUrisAsync(string[] uris) => Task.Run(() => GetCurveVersionsForUris(uris));
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<CurveVersion[]> GetCurveVersionsForUriAsync(string uri) => Task.Run(() => GetCurveVersionsForUri(uri));
        /// <summary>
        /// The ids array is captured by reference, like the other batch wrappers, and is read only
        /// when the queued work starts.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<CurveVersion[]> GetCurveVersionsAsync(Int32[] ids) => Task.Run(() => GetCurveVersions(ids));
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteCurveVersionsAsync(Int32[] ids) => Task.Run(() => DeleteCurveVersions(ids));
        /// <summary>
        /// Unlike the batch status setter above, this forwards one uri with its status, and the
        /// task has no result.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task SetCurveVersionStatusAsync(string uri, Int32 status) => Task.Run(() => SetCurveVersionStatus(uri, status));
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<CurveVersion> GetCurveVersionForUriAsync(string uri) => Task.Run(() => GetCurveVersionForUri(uri));
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<CurveVersion> GetCurveVersionAsync(Int32 id) => Task.Run(() => GetCurveVersion(id));
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteCurveVersionAsync(Int32 id) => Task.Run(() => DeleteCurveVersion(id));
        /// <summary>
        /// The updated CurveVersion returned by UpdateCurveVersion becomes the task result.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<CurveVersion> UpdateCurveVersionAsync(CurveVersion curveVersion) => Task.Run(() => UpdateCurveVersion(curveVersion));
        /// <summary>
        /// The uri and the new curve version go to CreateCurveVersionForUri in that order, and the
        /// created object is the task result.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<CurveVersion> CreateCurveVersionForUriAsync(string uri, CurveVersion curveVersion) => Task.Run(() => CreateCurveVersionForUri(uri, curveVersion));
        #endregion

        #region Curve Dates

        /// <summary>
        /// The uris array and one status value are forwarded as a pair, with no check here on
        /// either.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task SetCurveDatesStatusAsync(string[] uris, Int32 status) => Task.Run(() => SetCurveDatesStatus(uris, status));
        /// <summary>
        /// Unlike the other curve-date reads, this one yields plain strings rather than CurveDate
        /// objects.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<string[]> GetCurveOnDatesAsync(string uri) => Task.Run(() => GetCurveOnDates(uri));
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<CurveDate[]> GetCurveDatesForUrisAsync(string[] uris) => Task.Run(() => GetCurveDatesForUris(uris));
        /// <summary>
        /// The ids array is read only when the pool thread runs the lookup, so it must stay
        /// unchanged until then.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<CurveDate[]> GetCurveDatesAsync(Int32[] ids) => Task.Run(() => GetCurveDates(ids));
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<CurveDate[]> GetCurveDatesForUriAsync(string uri) => Task.Run(() => GetCurveDatesForUri(uri));
        /// <summary>
        /// A batch delete exposes nothing about individual ids. A failure anywhere surfaces as one
        /// faulted task.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteCurveDatesAsync(Int32[] ids) => Task.Run(() => DeleteCurveDates(ids));
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task SetCurveDateStatusAsync(string uri, Int32 status) => Task.Run(() => SetCurveDateStatus(uri, status));
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<CurveDate> GetCurveDateForUriAsync(string uri) => Task.Run(() => GetCurveDateForUri(uri));
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<CurveDate> GetCurveDateAsync(Int32 id) => Task.Run(() => GetCurveDate(id));
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteCurveDateAsync(Int32 id) => Task.Run(() => DeleteCurveDate(id));
        /// <summary>
        /// The task result is the CurveDate returned by UpdateCurveDate.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<CurveDate> UpdateCurveDateAsync(CurveDate curveDate) => Task.Run(() => UpdateCurveDate(curveDate));
        /// <summary>
        /// The uri comes first and the CurveDate second, matching CreateCurveDateForUri.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<CurveDate> CreateCurveDateForUriAsync(string uri, CurveDate curveDate) => Task.Run(() => CreateCurveDateForUri(uri, curveDate));
        #endregion

        #region Curves

        /// <summary>
        /// Curve reads come in both full Curve and lighter CurveInfo forms, each keyed by uris or
        /// by ids.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Curve[]> GetCurvesForUrisAsync(string[] uris) => Task.Run(() => GetCurvesForUris(uris));
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Curve[]> GetCurvesAsync(Int32[] ids) => Task.Run(() => GetCurves(ids));
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<CurveInfo[]> GetCurveInfosForUrisAsync(string[] uris) => Task.Run(() => GetCurveInfosForUris(uris));
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<CurveInfo[]> GetCurveInfosAsync(Int32[] ids) => Task.Run(() => GetCurveInfos(ids));
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteCurvesAsync(Int32[] ids) => Task.Run(() => DeleteCurves(ids));
        /// <summary>
        /// The lookup key is a curve version id rather than a curve id, and the log text is the
        /// task result.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<string> GetCurveProcessLogAsync(Int32 curveVersionId) => Task.Run(() => GetCurveProcessLog(curveVersionId));
        /// <summary>
        /// Same log lookup keyed by uri, so it returns a string and not a Curve.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<string> GetCurveProcessLogForUriAsync(string uri) => Task.Run(() => GetCurveProcessLogForUri(uri));
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Curve> GetCurveForUriAsync(string uri) => Task.Run(() => GetCurveForUri(uri));
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Curve> GetCurveAsync(Int32 id) => Task.Run(() => GetCurve(id));
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<CurveInfo> GetCurveInfoForUriAsync(string uri) => Task.Run(() => GetCurveInfoForUri(uri));
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<CurveInfo> GetCurveInfoAsync(Int32 id) => Task.Run(() => GetCurveInfo(id));
        /// <summary>
        /// curveURI, toModelURI and name are forwarded in that order. The moved Curve returned by
        /// MoveCurveForUri is the task result.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Curve> MoveCurveForUriAsync(string curveURI, string toModelURI, string name) => Task.Run(() => MoveCurveForUri(curveURI, toModelURI, name));
        /// <summary>
        /// The id-based move takes the same three arguments as integers and a name.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Curve> MoveCurveAsync(Int32 curveId, Int32 toModelId, string name) => Task.Run(() => MoveCurve(curveId, toModelId, name));
        /// <summary>
        /// newCurve and the Int32 copyOptions are forwarded as given. This wrapper does not
        /// interpret the option bits.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Curve> CopyCurveForUriAsync(string curveURI, string toModelURI, Curve newCurve, Int32 copyOptions) => Task.Run(() => CopyCurveForUri(curveURI, toModelURI, newCurve, copyOptions));
        /// <summary>
        /// The id-based copy forwards its four arguments in the same order as the uri form.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Curve> CopyCurveAsync(Int32 curveId, Int32 toModelId, Curve newCurve, Int32 copyOptions) => Task.Run(() => CopyCurve(curveId, toModelId, newCurve, copyOptions));
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteCurveAsync(Int32 id) => Task.Run(() => DeleteCurve(id));
        /// <summary>
        /// The CurveInfo update is separate from the full Curve update below, and each returns its
        /// own updated type.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<CurveInfo> UpdateCurveInfoAsync(CurveInfo curve) => Task.Run(() => UpdateCurveInfo(curve));
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Curve> UpdateCurveAsync(Curve curve) => Task.Run(() => UpdateCurve(curve));
        /// <summary>
        /// The Curve created by CreateCurveForUri under the given uri is the task result.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Curve> CreateCurveForUriAsync(string uri, Curve curve) => Task.Run(() => CreateCurveForUri(uri, curve));
        #endregion

        #region Versions

        /// <summary>
        /// Version reads return either VersionInfo or the full API.Version. The API qualifier keeps
        /// this Version type apart from System.Version, since the System namespace is imported.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<VersionInfo[]> GetVersionInfosForUrisAsync(string[] uris) => Task.Run(() => GetVersionInfosForUris(uris));
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<VersionInfo[]> GetVersionInfosAsync(Int32[] ids) => Task.Run(() => GetVersionInfos(ids));
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<API.Version[]> GetVersionsForUrisAsync(string[] uris) => Task.Run(() => GetVersionsForUris(uris));
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<API.Version[]> GetVersionsAsync(Int32[] ids) => Task.Run(() => GetVersions(ids));
        /// <summary>
        /// deleteData is forwarded unchanged to the synchronous delete for every call, and the task
        /// has no result.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteVersionsForUrisAsync(string[] uris, bool deleteData) => Task.Run(() => DeleteVersionsForUris(uris, deleteData));
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteVersionsAsync(Int32[] ids, bool deleteData) => Task.Run(() => DeleteVersions(ids, deleteData));
        /// <summary>
        /// The versions and normeZas arrays are handed over as a pair with no length or order
        /// check here. Any pairing between them is enforced only by UpdateVersions.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<API.Version[]> UpdateVersionsAsync(API.Version[] versions, NormeZa[] normeZas) => Task.Run(() => UpdateVersions(versions, normeZas));
        /// <summary>
        /// The uris, versions and normeZas arrays travel together unchecked. The task has no
        /// result, so the created versions are not returned by this wrapper.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task CreateVersionsForUrisAsync(string[] uris, API.Version[] versions, NormeZa[] normeZas) => Task.Run(() => CreateVersionsForUris(uris, versions, normeZas));
        /// <summary>
        /// The argument named versionUri goes to GetFormulaForModelUri, and the formula string is
        /// the task result.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<string> GetFormulaForModelUriAsync(string versionUri) => Task.Run(() => GetFormulaForModelUri(versionUri));
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<VersionInfo> GetVersionInfoForUriAsync(string uri) => Task.Run(() => GetVersionInfoForUri(uri));
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<VersionInfo> GetVersionInfoAsync(Int32 id) => Task.Run(() => GetVersionInfo(id));
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<API.Version> GetVersionForUriAsync(string uri) => Task.Run(() => GetVersionForUri(uri));
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<API.Version> GetVersionAsync(Int32 id) => Task.Run(() => GetVersion(id));
        /// <summary>
        /// The single-uri delete forwards deleteData the same way as the batch form.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteVersionForUriAsync(string uri, bool deleteData) => Task.Run(() => DeleteVersionForUri(uri, deleteData));
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteVersionAsync(Int32 id, bool deleteData) => Task.Run(() => DeleteVersion(id, deleteData));
        /// <summary>
        /// The uri-based copy forwards versionURI, toProfileURI, newVersion and the Int32
        /// copyOptions in that order.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<API.Version> CopyVersionForUriAsync(string versionURI, string toProfileURI, API.Version newVersion, Int32 copyOptions) => Task.Run(() => CopyVersionForUri(versionURI, toProfileURI, newVersion, copyOptions));
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<API.Version> CopyVersionAsync(Int32 versionId, Int32 toProfileId, API.Version newVersion, Int32 copyOptions) => Task.Run(() => CopyVersion(versionId, toProfileId, newVersion, copyOptions));
        /// <summary>
        /// The single version and its NormeZa go together into UpdateVersion. The updated version
        /// is the task result.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<API.Version> UpdateVersionAsync(API.Version version, NormeZa normeZa) => Task.Run(() => UpdateVersion(version, normeZa));
        /// <summary>
        /// Unlike the batch create above, this single create returns the created API.Version as the
        /// task result.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<API.Version> CreateVersionForUriAsync(string uri, API.Version version, NormeZa normeZa) => Task.Run(() => CreateVersionForUri(uri, version, normeZa));
        #endregion

        #region Profiles

        /// <summary>
        /// Profile reads mirror the version reads, in an info form and a full form, each keyed by
        /// uris or ids.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ProfileInfo[]> GetProfileInfosForUrisAsync(string[] uris) => Task.Run(() => GetProfileInfosForUris(uris));
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ProfileInfo[]> GetProfileInfosAsync(Int32[] ids) => Task.Run(() => GetProfileInfos(ids));
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Profile[]> GetProfilesForUrisAsync(string[] uris) => Task.Run(() => GetProfilesForUris(uris));
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Profile[]> GetProfilesAsync(Int32[] ids) => Task.Run(() => GetProfiles(ids));
        /// <summary>
        /// Deleting profiles takes no deleteData flag, unlike version deletion.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteProfilesForUrisAsync(string[] uris) => Task.Run(() => DeleteProfilesForUris(uris));
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteProfilesAsync(Int32[] ids) => Task.Run(() => DeleteProfiles(ids));
        /// <summary>
        /// The whole profiles array is captured by reference and handed to UpdateProfiles, and its
        /// returned array is the task result.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Profile[]> UpdateProfilesAsync(Profile[] profiles) => Task.Run(() => UpdateProfiles(profiles));
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ProfileInfo> GetProfileInfoForUriAsync(string uri) => Task.Run(() => GetProfileInfoForUri(uri));
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ProfileInfo> GetProfileInfoAsync(Int32 id) => Task.Run(() => GetProfileInfo(id));
        /// <summary>
        /// The uri lookup and the id lookup below each yield one Profile.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Profile> GetProfileForUriAsync(string uri) => Task.Run(() => GetProfileForUri(uri));
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Profile> GetProfileAsync(Int32 id) => Task.Run(() => GetProfile(id));
        /// <summary>
        /// The task completes when DeleteProfileForUri returns and faults if it throws.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteProfileForUriAsync(string uri) => Task.Run(() => DeleteProfileForUri(uri));
        #endregion

    }
}
