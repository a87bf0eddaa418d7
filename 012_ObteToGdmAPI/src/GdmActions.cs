/*
 * Wraps a set of per-area service action objects behind one class, and post-processes what their
 * services return. Connect creates eleven action objects, but only when the server URI asks for
 * early binding and carries a version. When the URI's options are above zero, it also subscribes
 * OnAfterInvoke to eight of their services. OnAfterInvoke then stamps request URIs onto returned
 * model objects and enforces relations and rankings. It also applies policy filtering to each
 * non-null result. Several session and license calls go to ServerActions or ViewActions unless
 * Is5X is set, in which case the base class handles them. Disconnect, SetPassword, Abort and
 * CancelAsync fan out to whichever action objects exist, and the Sync methods record failures in
 * Exception and return false instead of throwing.
 */
using ObteTo.DataLibrary;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using TimeZone = ObteTo.Gdm.Base.TimeZone;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// .NET managed wrapper around the Market Data Manager (GDM) Web Service classes.
    /// This is the preferred wrapper to use for new .NET client applications.
    /// </summary>
    [Guid("3C2AB483-7F91-4CFC-B408-C9E7C85EFB82")]
    [ComDefaultInterfaceAttribute(typeof(_GdmActions))]
    [ClassInterface(ClassInterfaceType.None)]
    public partial class GdmActions : GdmBaseActions, _GdmActions, IGdmAPI
    {
        #region Fields
        /// <summary>
        /// Per-area action objects. All eleven stay null until Connect runs with an early-binding,
        /// versioned URI, and Disconnect sets them back to null, so every other member reaches them
        /// through null checks or the ?. operator.
        /// </summary>
        private ViewActions _ViewActions;
        private DataActions _DataActions;
        private DataContentActions _DataContentActions;
        private DataQualityActions _DataQualityActions;
        /// <summary>
        /// The document, identity and event actions are created and disposed like the others, but
        /// Connect never subscribes their services to OnAfterInvoke, so their results get no
        /// relation, ranking or policy post-processing.
        /// </summary>
        private DocumentActions _DocumentActions;
        private EventActions _EventActions;
        private GroupActions _GroupActions;
        private IdentityActions _IdentityActions;
        private ModelActions _ModelActions;
        private TemplateActions _TemplateActions;
        private TypeActions _TypeActions;
        #endregion

        #region constructors/destructors

        /// <summary>
        /// Initializes a new instance of the GdmActions class.
        /// </summary>
        public GdmActions() : base(null, "http://localhost:80/") { }
        /// <summary>
        /// Initializes a new instance of the GdmActions class with the specified parameters.
        /// </summary>
        /// <param name="host"></param>
        public GdmActions(IGdmBaseAPI host) : base(host, "http://localhost:80/") { }
        /// <summary>
        /// Initializes a new instance of the GdmActions class with the specified parameters.
        /// </summary>
        public GdmActions(string uri) : base(null, uri) { }
        /// <summary>
        /// Initializes a new instance of the GdmActions class with the specified parameters.
        /// </summary>
        public GdmActions(IGdmBaseAPI host, string uri) : base(host, new ServerUri(uri)) { }
        /// <summary>
        /// Initializes a new instance of the GdmActions class with the specified parameters.
        /// </summary>
        public GdmActions(ServerUri uri) : base(null, uri) { }
        /// <summary>
        /// Initializes a new instance of the GdmActions class with the specified parameters.
        /// </summary>
        public GdmActions(IGdmBaseAPI host, ServerUri uri) : base(host, uri) { }

        #endregion

        #region _GdmActions Members

        /// <summary>
        /// Explicit _GdmActions members that forward unchanged to TransformActions; the ForUri and
        /// ForUris names select the overloads taking strings, while the others take integer ids.
        /// </summary>
        string _GdmActions.ApplyTransformForUri(string uri, string content)
        {
            return this.TransformActions.ApplyTransform(uri, content);
        }
        Transforms _GdmActions.GetTransformsForCategory(string category)
        {
            return this.TransformActions.GetTransforms(category);
        }

        /// <summary>
        /// Overload resolution depends only on the collection type: a StringCollection goes to the
        /// URI-based GetTransformInfos, and an Int32Collection in the next member goes to the
        /// id-based one.
        /// </summary>
        TransformInfos _GdmActions.GetTransformInfosForUris(StringCollection uris)
        {
            return this.TransformActions.GetTransformInfos(uris);
        }

        TransformInfos _GdmActions.GetTransformInfos(Int32Collection ids)
        {
            return this.TransformActions.GetTransformInfos(ids);
        }

        Transforms _GdmActions.GetTransformsForUris(StringCollection uris)
        {
            return this.TransformActions.GetTransforms(uris);
        }

        Transforms _GdmActions.GetTransforms(Int32Collection ids)
        {
            return this.TransformActions.GetTransforms(ids);
        }

        TransformInfo _GdmActions.GetTransformInfoForUri(string uri)
        {
            return this.TransformActions.GetTransformInfo(uri);
        }

        Transform _GdmActions.GetTransformForUri(string uri)
        {
            return this.TransformActions.GetTransform(uri);
        }

        /// <summary>
        /// Returns whatever bool TransformActions reports for the batch; nothing here checks the
        /// individual URIs.
        /// </summary>
        bool _GdmActions.DeleteTransformsForUris(StringCollection uris)
        {
            return this.TransformActions.DeleteTransforms(uris);
        }

        bool _GdmActions.DeleteTransforms(Int32Collection ids)
        {
            return this.TransformActions.DeleteTransforms(ids);
        }

        /// <summary>
        /// The TransformInfo is passed by ref, so any object TransformActions assigns to the
        /// parameter reaches the caller's variable; the interface name CreateTransformInfo maps to
        /// CreateTransform.
        /// </summary>
        bool _GdmActions.CreateTransformInfo(ref TransformInfo transform)
        {
            return this.TransformActions.CreateTransform(ref transform);
        }

        /// <summary>
        /// Same ref pass-through as the create call, mapped from UpdateTransformInfo to
        /// UpdateTransform.
        /// </summary>
        bool _GdmActions.UpdateTransformInfo(ref TransformInfo transform)
        {
            return this.TransformActions.UpdateTransform(ref transform);
        }

        #endregion

        /// <summary>
        /// Uses the flags already stored on the current ServerUri, so the environment synced
        /// matches what the connection was configured with.
        /// </summary>
        public bool SyncServerEnvironment()
        {
            return SyncServerEnvironment(this.ServerUri.Options);
        }

        /// <summary>
        /// Each AutoSync flag in options adds one sync to run; time zones have no flag here and are
        /// synced only by calling SyncTimeZones directly. For example, AutoSyncPolicies with
        /// AutoSyncFunctions starts two tasks, one for SyncPolicyControl and one for SyncFunctions,
        /// and skips calendars.
        /// </summary>
        public bool SyncServerEnvironment(ServerOption options)
        {
            this.ClearException();
            try
            {
                try
                {
                    // With no AutoSync flags the list stays empty, WaitAll on an empty array
                    // returns at once, and the method returns true without syncing anything.
                    var actions = new List<System.Threading.Tasks.Task<bool>>();
                    if (options.HasFlag(ServerOption.AutoSyncPolicies))
                        actions.Add(System.Threading.Tasks.Task.Run<bool>(SyncPolicyControl));
                    if (options.HasFlag(ServerOption.AutoSyncCalendars))
                        actions.Add(System.Threading.Tasks.Task.Run<bool>(SyncCalendars));
                    if (options.HasFlag(ServerOption.AutoSyncFunctions))
                        actions.Add(System.Threading.Tasks.Task.Run<bool>(SyncFunctions));

                    // WaitAll throws if any task faults. The catch below then reruns every
                    // selected sync one after another on the calling thread, including those that
                    // already finished in parallel.
                    System.Threading.Tasks.Task.WaitAll(actions.ToArray());
                }
                catch
                {
                    if (options.HasFlag(ServerOption.AutoSyncPolicies))
                        SyncPolicyControl();
                    if (options.HasFlag(ServerOption.AutoSyncCalendars))
                        SyncCalendars();
                    if (options.HasFlag(ServerOption.AutoSyncFunctions))
                        SyncFunctions();
                }

                // True means only that no exception escaped. The bool results of the individual
                // syncs are never inspected, and each sync method records its own failure in
                // Exception.
                return true;
            }
            catch (Exception e)
            {
                // A failure during the sequential rerun lands here and is stored as
                // ExceptionEventArgs in place of propagating.
                this.Exception = new ExceptionEventArgs(e);
                return false;
            }
        }

        /// <summary>
        /// Fetches the server's function list through GetFunctionInfos and hands it to the static
        /// FunctionInfo.SyncFunctions. Any error from either step is caught, stored in Exception,
        /// and reported as false.
        /// </summary>
        public bool SyncFunctions()
        {
            this.ClearException();
            try
            {
                ObteTo.DataLibrary.FunctionInfo.SyncFunctions(this.GetFunctionInfos());
                return true;
            }
            catch (Exception e)
            {
                this.Exception = new ExceptionEventArgs(e);
                return false;
            }
        }

        /// <summary>
        /// Reads all calendar types from the server, converts them with ToCalendars, and passes the
        /// result to the static CalendarInfo.SyncCalendars; errors become a false return with
        /// Exception set.
        /// </summary>
        public bool SyncCalendars()
        {
            this.ClearException();
            try
            {
                ObteTo.Gdm.Base.CalendarInfo.SyncCalendars(this.GetAllCalendarTypes().ToCalendars());
                return true;
            }
            catch (Exception e)
            {
                this.Exception = new ExceptionEventArgs(e);
                return false;
            }
        }

        /// <summary>
        /// Same pattern as SyncCalendars, for time zones: fetch all time zone types, convert with
        /// ToTimeZones, and pass them to the static TimeZone.SyncTimeZones.
        /// </summary>
        public bool SyncTimeZones()
        {
            this.ClearException();
            try
            {
                ObteTo.Gdm.Base.TimeZone.SyncTimeZones(this.GetAllTimeZoneTypes().ToTimeZones());
                return true;
            }
            catch (Exception e)
            {
                this.Exception = new ExceptionEventArgs(e);
                return false;
            }
        }

        /// <summary>
        /// When Is5X is false the call goes to ServerActions; otherwise the base class answers. The
        /// license, logon and login overrides below follow the same switch.
        /// </summary>
        public override SessionInfos GetSessionInfos()
        {
            if (!this.Is5X)
            {
                return this.ServerActions.GetSessionInfos();
            }
            else
                return base.GetSessionInfos();
        }

        /// <summary>
        /// License info follows the same Is5X switch, going to ServerActions when the flag is
        /// false.
        /// </summary>
        public override LicenseInfo GetLicenseInfo()
        {
            if (!this.Is5X)
            {
                return this.ServerActions.GetLicenseInfo();
            }
            else
                return base.GetLicenseInfo();
        }

        /// <summary>
        /// License agreement calls switch to ViewActions, not ServerActions, when Is5X is false.
        /// </summary>
        public override string GetLicenseAgreement()
        {
            if (!this.Is5X)
            {
                return this.ViewActions.GetLicenseAgreement();
            }
            else
                return base.GetLicenseAgreement();
        }

        /// <summary>
        /// Updating the user's license agreement follows the same ViewActions or base switch.
        /// </summary>
        public override bool UpdateUserLicenseAgreement()
        {
            if (!this.Is5X)
            {
                return this.ViewActions.UpdateUserLicenseAgreement();
            }
            else
                return base.UpdateUserLicenseAgreement();
        }

        /// <summary>
        /// Resetting the users' license agreements follows the same ViewActions or base switch.
        /// </summary>
        public override bool ResetUsersLicenseAgreement()
        {
            if (!this.Is5X)
            {
                return this.ViewActions.ResetUsersLicenseAgreement();
            }
            else
                return base.ResetUsersLicenseAgreement();
        }

        /// <summary>
        /// Logon options come from ViewActions when Is5X is false.
        /// </summary>
        public override LoginOption GetLogonOptions()
        {
            if (!this.Is5X)
            {
                return this.ViewActions.GetLogonOptions();
            }
            else
                return base.GetLogonOptions();
        }

        /// <summary>
        /// The async flag is passed through unchanged to whichever side handles the logoff.
        /// </summary>
        public override bool LogoffUser(bool async)
        {
            if (!this.Is5X)
            {
                return this.ViewActions.LogoffUser(async);
            }
            else
                return base.LogoffUser(async);
        }

        /// <summary>
        /// The async flag is passed through unchanged to whichever side handles the login.
        /// </summary>
        public override bool LoginUser(bool async)
        {
            if (!this.Is5X)
            {
                return this.ViewActions.LoginUser(async);
            }
            else
                return base.LoginUser(async);
        }

        /// <summary>
        /// Runs after each call on a subscribed service. All post-processing is skipped when the
        /// call has no result or its first result is null, but base.OnAfterInvoke and Handled are
        /// still applied.
        /// </summary>
        protected override void OnAfterInvoke(object sender, InvokeEventArgs e)
        {
            if (e.HasResParameters && e.ResParameters[0] != null)
            {
                if (this.ServerUri.EnforceRelations)
                {
                    // The relation steps form a chain that stops at the first one that claims the
                    // result. A Template result is claimed by EnforceTemplateRelations, so the
                    // model steps never run. A result none of the three recognises falls through,
                    // gets its URIs stamped from the request, and then has model relations
                    // enforced.
                    if (!EnforceMetaTypeRelations(e))
                        if (!EnforceTemplateRelations(e))
                            if (!EnforceGroupRelations(e))
                            {
                                // Runs before EnforceModelRelations, so relation enforcement works
                                // on objects whose Uri already reflects the request.
                                EnforceModelUris(e);
                                EnforceModelRelations(e);
                            }
                }

                // Ranking runs independently of the relation chain, so a Template can be both
                // related and sorted by rank category in one pass.
                if (this.ServerUri.EnforceRanking)
                {
                    EnforceTemplateRankings(e);
                }

                if (this.ServerUri.ApplyPolicies)
                {
                    // Data policies come first, for everyone. Only when they do not claim the
                    // result and the user is not an administrator are the meta type, template,
                    // group and search policies tried, in that order.
                    if (!Extensions.ApplyDataPolicies(this.PolicyControl, e))
                        if (!this.PolicyControl.IsAdministrator)
                        {
                            if (!Extensions.ApplyMetaTypePolicies(this.PolicyControl, e))
                                if (!Extensions.ApplyTemplatePolicies(this.PolicyControl, e))
                                    if (!Extensions.ApplyGroupPolicies(this.PolicyControl, e))
                                        if (!Extensions.ApplySearchPolicies(this.PolicyControl, e))
                                            if (e.HasResParameters && e.GetResParameter(0) != null)
                                                this.PolicyControl.ApplyPermission(e.GetResParameter(0));
                        }
                }
            }

            // Base handling runs after all local post-processing, and the event is then marked
            // handled.
            base.OnAfterInvoke(sender, e);
            e.Handled = true;
        }

        /// <summary>
        /// Copies request URIs onto returned model objects whose Uri the result does not carry.
        /// Returns true when a result was stamped and false when the call shape did not match or
        /// the lengths differed.
        /// </summary>
        internal static bool EnforceModelUris(InvokeEventArgs e)
        {
            // Requires exactly one request parameter and a non-null first result; anything else is
            // left untouched.
            if (!e.HasReqParameters || e.ReqParameters.Length != 1 || !e.HasResParameters || e.ResParameters[0] == null)
                return false;

            // The request must be a model URI string, or a non-empty string array whose first
            // element is a model URI. Only that first element is checked, and this non-emptiness
            // later guarantees versions[0] exists.
            if (!(e.ReqParameters[0] is string && UriBase.IsModelUri((string)e.ReqParameters[0])) && !(e.ReqParameters[0] is string[] && ((string[])e.ReqParameters[0]).Length > 0 && UriBase.IsModelUri(((string[])e.ReqParameters[0])[0])))
                return false;

            // req is the caller's URI or URI array, and rtn is the first result; every branch
            // below pairs them by type and by method name.
            object req = e.ReqParameters[0], rtn = e.ResParameters[0];

            // The method name is rebuilt from the result's runtime type and compared
            // case-insensitively. For a type named X, only GetXForUri or GetXInfoForUri qualify,
            // so other calls returning the same type are skipped.
            if (rtn is ProfileBase && req is string)
            {
                if (string.Compare(e.MethodName, "Get" + rtn.GetType().Name + "ForUri", StringComparison.OrdinalIgnoreCase) == 0 || string.Compare(e.MethodName, "Get" + rtn.GetType().Name + "InfoForUri", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    ((ProfileBase)rtn).Uri = (string)req;
                    return true;
                }
            }

            // For arrays, the element type name X must appear as GetXsForUris or GetXInfosForUris.
            // URIs are assigned by index, and a length mismatch returns false before any element
            // is changed.
            if (rtn is ProfileBase[] && req is string[])
            {
                if (string.Compare(e.MethodName, "Get" + rtn.GetType().GetElementType().Name + "sForUris", StringComparison.OrdinalIgnoreCase) == 0 || string.Compare(e.MethodName, "Get" + rtn.GetType().GetElementType().Name + "InfosForUris", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    var profiles = (ProfileBase[])rtn;
                    var uris = (string[])req;
                    if (profiles.Length != uris.Length)
                        return false;
                    for (int i = 0; i < profiles.Length; i++)
                        profiles[i].Uri = uris[i];
                    return true;
                }
            }

            // A single VersionInfo gets the profile URI derived by ModelUri.GetProfileUri from the
            // request, while any other VersionBase gets the request URI as given.
            if (rtn is VersionBase && req is string)
            {
                if (string.Compare(e.MethodName, "Get" + rtn.GetType().Name + "ForUri", StringComparison.OrdinalIgnoreCase) == 0 || string.Compare(e.MethodName, "Get" + rtn.GetType().Name + "InfoForUri", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    ((VersionBase)rtn).Uri = rtn is VersionInfo ? ModelUri.GetProfileUri((string)req) : (string)req;
                    return true;
                }
            }

            if (rtn is VersionBase[] && req is string[])
            {
                if (string.Compare(e.MethodName, "Get" + rtn.GetType().GetElementType().Name + "sForUris", StringComparison.OrdinalIgnoreCase) == 0 || string.Compare(e.MethodName, "Get" + rtn.GetType().GetElementType().Name + "InfosForUris", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    var versions = (VersionBase[])rtn;
                    var uris = (string[])req;
                    if (versions.Length != uris.Length)
                        return false;
                    // The first element decides the branch for the whole array. It always exists,
                    // because the request array was required non-empty and the lengths match.
                    if (versions[0] is VersionInfo)
                        for (int i = 0; i < versions.Length; i++)
                            versions[i].Uri = ModelUri.GetProfileUri(uris[i]);
                    else
                        for (int i = 0; i < versions.Length; i++)
                            versions[i].Uri = uris[i];
                    return true;
                }
            }

            // A single OnDateBase is stamped only for a GetXForUri call, with no Info variant
            // accepted.
            if (rtn is OnDateBase && req is string && string.Compare(e.MethodName, "Get" + rtn.GetType().Name + "ForUri", StringComparison.OrdinalIgnoreCase) == 0)
            {
                ((OnDateBase)rtn).Uri = (string)req;
                return true;
            }

            // Date arrays take URIs in one of two ways. A ForUris call pairs them by index.
            // GetCurveDatesForUri repeats the single URI for every date, so three dates for "u"
            // become "u","u","u". Any other call leaves uris null and returns false.
            if (rtn is OnDateBase[])
            {
                var onDates = (OnDateBase[])rtn;
                string[] uris = null;
                if (req is string[] && string.Compare(e.MethodName, "Get" + rtn.GetType().GetElementType().Name + "sForUris", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    uris = (string[])req;
                    if (onDates.Length != uris.Length)
                        return false;
                }
                else if (req is string && string.Compare(e.MethodName, "GetCurveDatesForUri", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    uris = Enumerable.Repeat((string)req, onDates.Length).ToArray();
                }

                if (uris == null)
                    return false;

                for (int i = 0; i < onDates.Length; i++)
                    onDates[i].Uri = uris[i];
                return true;
            }

            // A single tenor follows the same GetXForUri rule as single dates.
            if (rtn is TenorBase && req is string && string.Compare(e.MethodName, "Get" + rtn.GetType().Name + "ForUri", StringComparison.OrdinalIgnoreCase) == 0)
            {
                ((TenorBase)rtn).Uri = (string)req;
                return true;
            }

            // Every result type not matched above ends here with false.
            if (!(rtn is TenorBase[]))
                return false;

            // One URI per tenor, paired by index; a length mismatch returns false with nothing
            // changed.
            if (req is string[] && string.Compare(e.MethodName, "Get" + rtn.GetType().GetElementType().Name + "sForUris", StringComparison.OrdinalIgnoreCase) == 0)
            {
                var tenors = (TenorBase[])rtn;
                var uris = (string[])req;
                if (tenors.Length != uris.Length)
                    return false;
                for (int i = 0; i < tenors.Length; i++)
                    tenors[i].Uri = uris[i];
                return true;
            }

            // Note the singular "sForUri": one request URI is copied onto every returned tenor.
            if (req is string && string.Compare(e.MethodName, "Get" + rtn.GetType().GetElementType().Name + "sForUri", StringComparison.OrdinalIgnoreCase) == 0)
            {
                var tenors = (TenorBase[])rtn;
                var uri = (string)req;
                for (int i = 0; i < tenors.Length; i++)
                    tenors[i].Uri = uri;
                return true;
            }

            return false;

        }

        /// <summary>
        /// Dispatches on the result's runtime type. Arrays go to the matching collection class's
        /// static EnforceRelations, and single objects call their own EnforceRelations. Returns
        /// true for the first match and false for any other type. Because the checks use is, a type
        /// derived from one listed earlier is handled by that earlier branch.
        /// </summary>
        internal static bool EnforceModelRelations(InvokeEventArgs e)
        {
            if (!e.HasResParameters || e.ResParameters[0] == null)
                return false;

            object rtn = e.ResParameters[0];

            if (rtn is Model[])
            {
                Models.EnforceRelations((Model[])rtn);
                return true;
            }
            if (rtn is Model)
            {
                ((Model)rtn).EnforceRelations();
                return true;
            }

            if (rtn is Profile[])
            {
                Profiles.EnforceRelations((Profile[])rtn);
                return true;
            }
            if (rtn is Profile)
            {
                ((Profile)rtn).EnforceRelations();
                return true;
            }

            if (rtn is Curve[])
            {
                Curves.EnforceRelations((Curve[])rtn);
                return true;
            }
            if (rtn is Curve)
            {
                ((Curve)rtn).EnforceRelations();
                return true;
            }

            if (rtn is Matrix[])
            {
                Matrices.EnforceRelations((Matrix[])rtn);
                return true;
            }
            if (rtn is Matrix)
            {
                ((Matrix)rtn).EnforceRelations();
                return true;
            }

            if (rtn is Option[])
            {
                Options.EnforceRelations((Option[])rtn);
                return true;
            }
            if (rtn is Option)
            {
                ((Option)rtn).EnforceRelations();
                return true;
            }

            if (rtn is Structure[])
            {
                Structures.EnforceRelations((Structure[])rtn);
                return true;
            }
            if (rtn is Structure)
            {
                ((Structure)rtn).EnforceRelations();
                return true;
            }

            if (rtn is Tenor[])
            {
                Tenors.EnforceRelations((Tenor[])rtn);
                return true;
            }
            if (rtn is Tenor)
            {
                ((Tenor)rtn).EnforceRelations();
                return true;
            }

            if (rtn is MatrixTenor[])
            {
                MatrixTenors.EnforceRelations((MatrixTenor[])rtn);
                return true;
            }
            if (rtn is MatrixTenor)
            {
                ((MatrixTenor)rtn).EnforceRelations();
                return true;
            }

            if (rtn is OptionTenor[])
            {
                OptionTenors.EnforceRelations((OptionTenor[])rtn);
                return true;
            }
            if (rtn is OptionTenor)
            {
                ((OptionTenor)rtn).EnforceRelations();
                return true;
            }

            if (rtn is CurveDate[])
            {
                CurveDates.EnforceRelations((CurveDate[])rtn);
                return true;
            }
            if (rtn is CurveDate)
            {
                ((CurveDate)rtn).EnforceRelations();
                return true;
            }

            if (rtn is MatrixDate[])
            {
                MatrixDates.EnforceRelations((MatrixDate[])rtn);
                return true;
            }
            if (rtn is MatrixDate)
            {
                ((MatrixDate)rtn).EnforceRelations();
                return true;
            }

            if (rtn is OptionDate[])
            {
                OptionDates.EnforceRelations((OptionDate[])rtn);
                return true;
            }
            if (rtn is OptionDate)
            {
                ((OptionDate)rtn).EnforceRelations();
                return true;
            }

            if (rtn is StructureDate[])
            {
                StructureDates.EnforceRelations((StructureDate[])rtn);
                return true;
            }
            if (rtn is StructureDate)
            {
                ((StructureDate)rtn).EnforceRelations();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Group results only: arrays through Groups.EnforceRelations, single groups through their
        /// own method. Returns false otherwise, which lets OnAfterInvoke go on to the model steps.
        /// </summary>
        internal static bool EnforceGroupRelations(InvokeEventArgs e)
        {
            if (!e.HasResParameters || e.ResParameters[0] == null)
                return false;

            object rtn = e.ResParameters[0];

            if (rtn is Group[])
            {
                Groups.EnforceRelations((Group[])rtn);
                return true;
            }
            if (rtn is Group)
            {
                ((Group)rtn).EnforceRelations();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Handles template-side results. TemplateView is tested before Template, so a type derived
        /// from both would be treated as a view.
        /// </summary>
        internal static bool EnforceTemplateRelations(InvokeEventArgs e)
        {
            if (!e.HasResParameters || e.ResParameters[0] == null)
                return false;

            object rtn = e.ResParameters[0];

            if (rtn is TemplateView[])
            {
                TemplateViews.EnforceRelations((TemplateView[])rtn);
                return true;
            }
            if (rtn is TemplateView)
            {
                ((TemplateView)rtn).EnforceRelations();
                return true;
            }

            if (rtn is Template[])
            {
                Templates.EnforceRelations((Template[])rtn);
                return true;
            }
            if (rtn is Template)
            {
                ((Template)rtn).EnforceRelations();
                return true;
            }

            if (rtn is Formula[])
            {
                Formulas.EnforceRelations((Formula[])rtn);
                return true;
            }
            if (rtn is Formula)
            {
                ((Formula)rtn).EnforceRelations();
                return true;
            }

            if (rtn is FormulaBranch[])
            {
                FormulaBranches.EnforceRelations((FormulaBranch[])rtn);
                return true;
            }
            if (rtn is FormulaBranch)
            {
                ((FormulaBranch)rtn).EnforceRelations();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Handles data supplier, package, content, content set and content file results. It is
        /// first in the relation chain, so a match here stops all later relation steps.
        /// </summary>
        internal static bool EnforceMetaTypeRelations(InvokeEventArgs e)
        {
            if (!e.HasResParameters || e.ResParameters[0] == null)
                return false;

            object rtn = e.ResParameters[0];

            if (rtn is DataSupplier[])
            {
                DataSuppliers.EnforceRelations((DataSupplier[])rtn);
                return true;
            }
            if (rtn is DataSupplier)
            {
                ((DataSupplier)rtn).EnforceRelations();
                return true;
            }

            if (rtn is DataPackage[])
            {
                DataPackages.EnforceRelations((DataPackage[])rtn);
                return true;
            }
            if (rtn is DataPackage)
            {
                ((DataPackage)rtn).EnforceRelations();
                return true;
            }

            if (rtn is DataContent[])
            {
                DataContents.EnforceRelations((DataContent[])rtn);
                return true;
            }
            if (rtn is DataContent)
            {
                ((DataContent)rtn).EnforceRelations();
                return true;
            }

            if (rtn is DataContentSet[])
            {
                DataContentSets.EnforceRelations((DataContentSet[])rtn);
                return true;
            }
            if (rtn is DataContentSet)
            {
                ((DataContentSet)rtn).EnforceRelations();
                return true;
            }

            if (rtn is DataContentFile[])
            {
                DataContentFiles.EnforceRelations((DataContentFile[])rtn);
                return true;
            }
            if (rtn is DataContentFile)
            {
                ((DataContentFile)rtn).EnforceRelations();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Arrays go to the static EnforceRankings, while single templates and views sort their own
        /// properties by RankCategory. Returns false for any other result, and the caller ignores
        /// the value.
        /// </summary>
        internal static bool EnforceTemplateRankings(InvokeEventArgs e)
        {
            if (!e.HasResParameters || e.ResParameters[0] == null)
                return false;

            object rtn = e.ResParameters[0];

            if (rtn is Template[])
            {
                Templates.EnforceRankings((Template[])rtn);
                return true;
            }
            if (rtn is Template)
            {
                ((Template)rtn).SortProperties(SortByMethod.RankCategory);
                return true;
            }

            if (rtn is TemplateView[])
            {
                TemplateViews.EnforceRankings((TemplateView[])rtn);
                return true;
            }
            if (rtn is TemplateView)
            {
                ((TemplateView)rtn).SortProperties(SortByMethod.RankCategory);
                return true;
            }

            return false;
        }

        /// <summary>
        /// These overloads hide the base versions with new so callers get a GdmActions back. Each
        /// delegates to the generic NewInstance with GdmActions as the type.
        /// </summary>
        new public GdmActions NewInstance()
        {
            return this.NewInstance<GdmActions>();
        }

        /// <summary>
        /// Same typed delegation, carrying the timeout through.
        /// </summary>
        new public GdmActions NewInstance(int timeout)
        {
            return this.NewInstance<GdmActions>(timeout);
        }

        /// <summary>
        /// Same typed delegation, carrying the credentials through.
        /// </summary>
        new public GdmActions NewInstance(string username, string password)
        {
            return this.NewInstance<GdmActions>(username, password);
        }

        /// <summary>
        /// Same typed delegation, carrying the server options through.
        /// </summary>
        new public GdmActions NewInstance(ServerOption options)
        {
            return this.NewInstance<GdmActions>(options);
        }

        /// <summary>
        /// A request for the IImportExportActions interface is mapped to the concrete
        /// ImportExportActions. The double cast through object is needed because the compiler
        /// cannot convert that class to an unconstrained T directly.
        /// </summary>
        public override T NewInstance<T>(ServerUri uri)
        {
            if (typeof(T) == typeof(IImportExportActions))
            {
                return (T)(object)(base.NewInstance<ImportExportActions>(uri));
            }
            else
                return base.NewInstance<T>(uri);
        }

        #region Connect/Disconnect

        /// <summary>
        /// Base connection comes first. Unless the URI asks for early binding and has a version,
        /// the method stops there and the action fields keep whatever values they had.
        /// </summary>
        public override void Connect(ServerUri uri)
        {
            base.Connect(uri);
            if (!uri.EarlyBinding || !uri.HasVersion)
                return;

            // Each action object receives this instance as host together with the same URI, so all
            // of them target the one server.
            this._DataActions = new DataActions(this, uri);
            this._TypeActions = new TypeActions(this, uri);
            this._DataContentActions = new DataContentActions(this, uri);
            this._DataQualityActions = new DataQualityActions(this, uri);
            this._TemplateActions = new TemplateActions(this, uri);
            this._ModelActions = new ModelActions(this, uri);
            this._GroupActions = new GroupActions(this, uri);
            this._EventActions = new EventActions(this, uri);
            this._IdentityActions = new IdentityActions(this, uri);
            this._DocumentActions = new DocumentActions(this, uri);
            this._ViewActions = new ViewActions(this, uri);

            // ServerOption values at or below zero mean no post-processing is wanted, so no
            // handlers are attached.
            if (uri.Options <= 0)
                return;

            // Eight services are wired to OnAfterInvoke; document, event and identity services are
            // deliberately not in this list.
            this._TypeActions.Service.OnAfterInvoke += OnAfterInvoke;
            this._DataQualityActions.Service.OnAfterInvoke += OnAfterInvoke;
            this._DataContentActions.Service.OnAfterInvoke += OnAfterInvoke;
            this._TemplateActions.Service.OnAfterInvoke += OnAfterInvoke;
            this._ModelActions.Service.OnAfterInvoke += OnAfterInvoke;
            this._GroupActions.Service.OnAfterInvoke += OnAfterInvoke;
            this._ViewActions.Service.OnAfterInvoke += OnAfterInvoke;
            this._DataActions.Service.OnAfterInvoke += OnAfterInvoke;
        }

        /// <summary>
        /// Tears down in roughly the reverse order of creation. Handlers are removed under the same
        /// Options &gt; 0 test that Connect used, but read from this.ServerUri, so the two must
        /// agree for each removal to match an addition.
        /// </summary>
        public override void Disconnect()
        {
            if (this._ViewActions != null)
            {
                if (this.ServerUri.Options > 0)
                    this._ViewActions.Service.OnAfterInvoke -= OnAfterInvoke;
                this._ViewActions.Dispose();
            }

            // These three were never subscribed, so they only need disposing.
            this._DocumentActions?.Dispose();

            this._IdentityActions?.Dispose();

            this._EventActions?.Dispose();

            if (this._GroupActions != null)
            {
                if (this.ServerUri.Options > 0)
                    this._GroupActions.Service.OnAfterInvoke -= OnAfterInvoke;
                this._GroupActions.Dispose();
            }

            if (this._ModelActions != null)
            {
                if (this.ServerUri.Options > 0)
                    this._ModelActions.Service.OnAfterInvoke -= OnAfterInvoke;
                this._ModelActions.Dispose();
            }

            if (this._TemplateActions != null)
            {
                if (this.ServerUri.Options > 0)
                    this._TemplateActions.Service.OnAfterInvoke -= OnAfterInvoke;
                this._TemplateActions.Dispose();
            }

            if (this._DataContentActions != null)
            {
                if (this.ServerUri.Options > 0)
                    this._DataContentActions.Service.OnAfterInvoke -= OnAfterInvoke;
                this._DataContentActions.Dispose();
            }

            if (this._DataQualityActions != null)
            {
                if (this.ServerUri.Options > 0)
                    this._DataQualityActions.Service.OnAfterInvoke -= OnAfterInvoke;
                this._DataQualityActions.Dispose();
            }

            if (this._TypeActions != null)
            {
                if (this.ServerUri.Options > 0)
                    this._TypeActions.Service.OnAfterInvoke -= OnAfterInvoke;
                this._TypeActions.Dispose();
            }

            if (this._DataActions != null)
            {
                if (this.ServerUri.Options > 0)
                    this._DataActions.Service.OnAfterInvoke -= OnAfterInvoke;
                this._DataActions.Dispose();
            }

            // Nulling every field makes later calls through ?. no-ops and lets a second Disconnect
            // skip disposal.
            this._ViewActions = null;
            this._DocumentActions = null;
            this._IdentityActions = null;
            this._EventActions = null;
            this._GroupActions = null;
            this._ModelActions = null;
            this._TemplateActions = null;
            this._DataQualityActions = null;
            this._DataContentActions = null;
            this._TypeActions = null;
            this._DataActions = null;

            // The base connection is closed last, after all per-area services are released.
            base.Disconnect();
        }

        #endregion

        #region SetPassword,Abort,CancelAsync

        /// <summary>
        /// The base password is updated first, then pushed to every action service that currently
        /// exists; null fields are skipped.
        /// </summary>
        protected override void SetPassword(string password)
        {
            base.SetPassword(password);
            this._ViewActions?.Service.SetPassword(password);
            this._DocumentActions?.Service.SetPassword(password);
            this._IdentityActions?.Service.SetPassword(password);
            this._EventActions?.Service.SetPassword(password);
            this._GroupActions?.Service.SetPassword(password);
            this._ModelActions?.Service.SetPassword(password);
            this._TemplateActions?.Service.SetPassword(password);
            this._DataQualityActions?.Service.SetPassword(password);
            this._DataContentActions?.Service.SetPassword(password);
            this._TypeActions?.Service.SetPassword(password);
            this._DataActions?.Service.SetPassword(password);
        }

        /// <summary>
        /// Child requests are aborted before the base, so nothing per-area is left running once the
        /// base call returns.
        /// </summary>
        public override void Abort()
        {
            this._ViewActions?.Abort();
            this._DocumentActions?.Abort();
            this._IdentityActions?.Abort();
            this._EventActions?.Abort();
            this._GroupActions?.Abort();
            this._ModelActions?.Abort();
            this._TemplateActions?.Abort();
            this._DataQualityActions?.Abort();
            this._DataContentActions?.Abort();
            this._TypeActions?.Abort();
            this._DataActions?.Abort();
            base.Abort();
        }

        /// <summary>
        /// View, document, identity, event and data actions are cancelled through their own
        /// CancelAsync, and the other six through their Service. The base is cancelled last.
        /// </summary>
        public override void CancelAsync(object userState)
        {
            this._ViewActions?.CancelAsync(userState);
            this._DocumentActions?.CancelAsync(userState);
            this._IdentityActions?.CancelAsync(userState);
            this._EventActions?.CancelAsync(userState);
            this._GroupActions?.Service.CancelAsync(userState);
            this._ModelActions?.Service.CancelAsync(userState);
            this._TemplateActions?.Service.CancelAsync(userState);
            this._DataQualityActions?.Service.CancelAsync(userState);
            this._DataContentActions?.Service.CancelAsync(userState);
            this._TypeActions?.Service.CancelAsync(userState);
            this._DataActions?.CancelAsync(userState);
            base.CancelAsync(userState);
        }

        #endregion

        /// <summary>
        /// Hides object.GetType with new. It reports GdmActions only when called through a
        /// reference typed as GdmActions; through object or a base type, the runtime type is
        /// returned.
        /// </summary>
        public new Type GetType()
        {
            return typeof(GdmActions);
        }

        #region IGdmAPI Members

        /// <summary>
        /// Exposes this instance through the IGdmAPI interface by way of the API property below.
        /// </summary>
        GdmActions IGdmAPI.API
        {
            get { return this.API; }
        }

        /// <summary>
        /// Hides the base API property so code in this assembly and in subclasses sees a
        /// GdmActions.
        /// </summary>
        protected internal new GdmActions API { get { return this; } }

        #endregion

        #region View Members

        /// <summary>
        /// Only a first page with a positive page size goes through ViewActions.Search; every other
        /// request is passed to base. For example, Page 1 with PageSize 50 searches 1 and 50 and
        /// wraps the AuditInfos with TotalSize, while Page 2 goes to base.
        /// </summary>
        public override SearchResult<AuditInfos> SearchAudit(SearchCriteria<AuditSearchCriteria> criteria)
        {
            if (criteria.Page != 1 || criteria.PageSize < 1)
                return base.SearchAudit(criteria);

            var result = this.ViewActions.Search(criteria.Criteria, criteria.Page, criteria.PageSize);
            return new SearchResult<AuditInfos>(result.AuditInfos, result.TotalSize);
        }

        /// <summary>
        /// Forwards to the base implementation unchanged.
        /// </summary>
        bool _GdmActions.DeleteAuditPolicies(Int32Collection ids)
        {
            return base.DeleteAuditPolicies(ids);
        }

        /// <summary>
        /// Calling ExecuteFormula through this reaches the class's public method rather than
        /// recursing, since an explicit interface member cannot be called by its simple name.
        /// </summary>
        NormeZa _GdmActions.ExecuteFormula(Formula formula, PropertyItems parameters, string rangeUri)
        {
            return this.ExecuteFormula(formula, parameters, rangeUri);
        }

        /// <summary>
        /// Executes the specified Formula.
        /// </summary>
        public NormeZa ExecuteFormula(Formula formula, IEnumerable<PropertyItem> parameters, string rangeUri)
        {
            // Execution is handed entirely to DataActions; the result comes back as a NormeZa.
            return this.DataActions.ExecuteFormula(formula, parameters, rangeUri);
        }

        /// <summary>
        /// Debug the specified Formula.
        /// </summary>
        public FormulaExecution DebugFormula(Formula formula, IEnumerable<PropertyItem> parameters, string rangeUri)
        {
            // Like ExecuteFormula, but returns DataActions' FormulaExecution instead of a plain
            // result.
            return this.DataActions.DebugFormula(formula, parameters, rangeUri);
        }

        /// <summary>
        /// Forwards the URIs and NormeZas unchanged to DataActions and returns its bool.
        /// </summary>
        bool _GdmActions.SetVeldeliaStructureDatas(StringCollection uris, NormeZas normeZas)
        {
            return this.DataActions.SetVeldeliaStructureDatas(uris, normeZas);
        }

        #endregion
    }
}
