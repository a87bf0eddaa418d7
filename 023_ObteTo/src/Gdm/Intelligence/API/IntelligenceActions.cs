/*
 * Wraps the IntelligenceService SOAP client in a COM-visible facade for rule snippets, rule logs,
 * facts, rule expander categories, rule packages, package locks and package documentation. Every
 * service method has the same shape: ClearException is called, the call is forwarded to the
 * Service property, and any thrown exception is caught and stored in Exception as
 * ExceptionEventArgs instead of propagating. Failures are reported through the return value as
 * false, null or an empty collection, so callers must read Exception to tell an empty result from
 * a failed call. The Service property builds the client lazily from ServerUri, and Connect,
 * Disconnect, Abort, CancelAsync and SetPassword keep that client in step with the connection held
 * by the base class.
 */
using System;
using System.Collections.Generic;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Intelligence.API
{
    /// <summary>
    /// ClassInterfaceType.None stops COM from getting a generated class interface, so COM clients
    /// bind through _IntelligenceActions as the default interface, and the Guid gives the class a
    /// fixed COM identity.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComDefaultInterface(typeof(_IntelligenceActions))]
    [System.Runtime.InteropServices.Guid("F9D475E7-FCFA-423F-B89C-C68C000F2A56")]
    public class IntelligenceActions : ServiceActions, _IntelligenceActions, IServerConnection, IException, IDisposable
    {
        /// <summary>
        /// Backing field for Service. It is null until the first Service read or an early-binding
        /// Connect, and it is reset to null by Disconnect or by a late-binding Connect.
        /// </summary>
        private IntelligenceService _Service;

        /// <summary>
        /// The service array is wrapped in RuleSnippets. On failure an empty RuleSnippets is
        /// returned rather than null, so an empty result alone does not show whether the call
        /// succeeded.
        /// </summary>
        public RuleSnippets GetAllSnippets()
        {
            ClearException();
            try
            {
                return new RuleSnippets(Service.GetAllSnippets());
            }
            catch(Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new RuleSnippets();
            }
        }
        /// <summary>
        /// The type string is passed unchanged to GetAllSnippetsForType, and the same
        /// empty-collection-on-failure rule applies.
        /// </summary>
        public RuleSnippets GetSnippets(String type)
        {
            ClearException();
            try
            {
                return new RuleSnippets(Service.GetAllSnippetsForType(type));
            }
            catch(Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new RuleSnippets();
            }
        }
        /// <summary>
        /// COM interfaces have no overloading, so the string overload of GetSnippet is exposed to
        /// COM under this separate name and simply forwards.
        /// </summary>
        RuleSnippet _IntelligenceActions.GetSnippetForUri(String uri)
        {
            return GetSnippet(uri);
        }
        public RuleSnippet GetSnippet(String uri)
        {
            ClearException();
            try
            {
                return Service.GetSnippetForUri(uri);
            }
            catch(Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                // A null result also comes back if the service itself returns null, so only
                // Exception shows whether the call failed.
                return null;
            }
        }
        public RuleSnippet GetSnippet(int id)
        {
            ClearException();
            try
            {
                return Service.GetSnippet(id);
            }
            catch(Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }
        /// <summary>
        /// Returns true when the service call completes without throwing. The service returns
        /// nothing here, so nothing else is checked.
        /// </summary>
        public Boolean DeleteSnippet(int id)
        {
            ClearException();
            try
            {
                Service.DeleteSnippet(id);
                return true;
            }
            catch(Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }
        /// <summary>
        /// Through ref, the caller's snippet is replaced with the object the service returns. If
        /// the call throws, the assignment never runs and the caller keeps its original reference.
        /// </summary>
        public Boolean UpdateSnippet(ref RuleSnippet snippet)
        {
            ClearException();
            try
            {
                snippet = Service.UpdateSnippet(snippet);
                return true;
            }
            catch(Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }
        /// <summary>
        /// Rule logs are addressed by name both here and in GetRuleLog.
        /// </summary>
        public Boolean RemoveRuleLog(String name)
        {
            ClearException();
            try
            {
                Service.RemoveRuleLog(name);
                return true;
            }
            catch(Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }
        public RuleLog GetRuleLog(String name)
        {
            ClearException();
            try
            {
                return Service.GetRuleLog(name);
            }
            catch(Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }
        /// <summary>
        /// On failure an empty StringCollection is returned, the same shape as a server with no
        /// rule logs.
        /// </summary>
        public StringCollection GetAllRuleLogNames()
        {
            ClearException();
            try
            {
                return new StringCollection(Service.GetAllRuleLogNames());
            }
            catch(Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new StringCollection();
            }
        }
        /// <summary>
        /// COM entry point taking the VeldeliaFacts collection; it forwards to the IEnumerable
        /// overload.
        /// </summary>
        Boolean _IntelligenceActions.InsertFacts(VeldeliaFacts facts)
        {
            return InsertFacts(facts);
        }
        /// <summary>
        /// The sequence is turned into one array with AsArray and sent in a single InsertFacts
        /// call. Because that conversion runs inside the try, an exception thrown while enumerating
        /// is caught and reported the same way as a service fault.
        /// </summary>
        public Boolean InsertFacts(System.Collections.Generic.IEnumerable<VeldeliaFact> facts)
        {
            ClearException();
            try
            {
                Service.InsertFacts(facts.AsArray());
                return true;
            }
            catch(Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }
        /// <summary>
        /// Single-fact counterpart. It calls Service.InsertFact directly rather than wrapping the
        /// fact in an array.
        /// </summary>
        public Boolean InsertFact(VeldeliaFact fact)
        {
            ClearException();
            try
            {
                Service.InsertFact(fact);
                return true;
            }
            catch(Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }
        /// <summary>
        /// Explicit COM name for the name-and-versionState overload, kept apart from
        /// GetRuleExpanderCategory(int).
        /// </summary>
        RuleExpanderCategory _IntelligenceActions.GetRuleExpanderCategoryForName(String name, int versionState)
        {
            return GetRuleExpanderCategory(name, versionState);
        }
        /// <summary>
        /// versionState is passed through as a plain int with no checks. Its meaning is decided by
        /// the service.
        /// </summary>
        public RuleExpanderCategory GetRuleExpanderCategory(String name, int versionState)
        {
            ClearException();
            try
            {
                return Service.GetRuleExpanderCategoryForName(name, versionState);
            }
            catch(Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }
        public RuleExpanderCategory GetRuleExpanderCategory(int id)
        {
            ClearException();
            try
            {
                return Service.GetRuleExpanderCategory(id);
            }
            catch(Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }
        /// <summary>
        /// The category is deleted by id; true only means the call did not throw.
        /// </summary>
        public Boolean DeleteRuleExpanderCategory(int id)
        {
            ClearException();
            try
            {
                Service.DeleteRuleExpanderCategory(id);
                return true;
            }
            catch(Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }
        /// <summary>
        /// Same ref contract as UpdateSnippet: package is overwritten with the service's returned
        /// category only when the call succeeds.
        /// </summary>
        public Boolean UpdateRuleExpanderCategory(ref RuleExpanderCategory package)
        {
            ClearException();
            try
            {
                package = Service.UpdateRuleExpanderCategory(package);
                return true;
            }
            catch(Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }
        public RuleExpanderCategory GetLatestRuleExpanderCategory(String name)
        {
            ClearException();
            try
            {
                return Service.GetLatestRuleExpanderCategory(name);
            }
            catch(Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }
        /// <summary>
        /// Returns category names as strings, unlike GetRuleExpanderOverviews and
        /// GetRuleExpanderCategories, which return category objects.
        /// </summary>
        public StringCollection GetExpanderCategories()
        {
            ClearException();
            try
            {
                return new StringCollection(Service.GetExpanderCategories());
            }
            catch(Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new StringCollection();
            }
        }
        public RuleExpanderCategories GetRuleExpanderOverviews()
        {
            ClearException();
            try
            {
                return new RuleExpanderCategories(Service.GetRuleExpanderOverviews());
            }
            catch(Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new RuleExpanderCategories();
            }
        }
        public RuleExpanderCategories GetRuleExpanderCategories(String name)
        {
            ClearException();
            try
            {
                return new RuleExpanderCategories(Service.GetRuleExpanderCategories(name));
            }
            catch(Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new RuleExpanderCategories();
            }
        }
        /// <summary>
        /// The test and production switches are two separate service operations, each keyed by the
        /// category's id.
        /// </summary>
        public Boolean SetTestRuleExpanderCategory(int id)
        {
            ClearException();
            try
            {
                Service.SetTestRuleExpanderCategory(id);
                return true;
            }
            catch(Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }
        public Boolean SetProductionRuleExpanderCategory(int id)
        {
            ClearException();
            try
            {
                Service.SetProductionRuleExpanderCategory(id);
                return true;
            }
            catch(Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }
        /// <summary>
        /// Rollback is keyed by category name, not by a version id.
        /// </summary>
        public Boolean RollbackRuleExpanderCategory(String name)
        {
            ClearException();
            try
            {
                Service.RollbackRuleExpanderCategory(name);
                return true;
            }
            catch(Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }
        public RulePackageInfos GetAllRulePackageInfos()
        {
            ClearException();
            try
            {
                return new RulePackageInfos(Service.GetAllRulePackageInfos());
            }
            catch(Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new RulePackageInfos();
            }
        }
        public RulePackages GetRulePackagesForType(String type)
        {
            ClearException();
            try
            {
                return new RulePackages(Service.GetRulePackagesForType(type));
            }
            catch(Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new RulePackages();
            }
        }
        /// <summary>
        /// Explicit COM name for the name-and-versionState overload of GetRulePackage.
        /// </summary>
        RulePackage _IntelligenceActions.GetRulePackageForName(String name, int versionState)
        {
            return GetRulePackage(name, versionState);
        }
        public RulePackage GetRulePackage(String name, int versionState)
        {
            ClearException();
            try
            {
                return Service.GetRulePackageForName(name, versionState);
            }
            catch(Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }
        public RulePackageInfos GetRulePackageInfos(String name)
        {
            ClearException();
            try
            {
                return new RulePackageInfos(Service.GetRulePackageInfos(name));
            }
            catch(Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new RulePackageInfos();
            }
        }
        /// <summary>
        /// Despite its name, this is backed by the service's GetRulePackageOverviews call.
        /// </summary>
        public RulePackages GetAllRulePackages()
        {
            ClearException();
            try
            {
                return new RulePackages(Service.GetRulePackageOverviews());
            }
            catch(Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new RulePackages();
            }
        }
        public RulePackages GetRulePackages(String name)
        {
            ClearException();
            try
            {
                return new RulePackages(Service.GetRulePackages(name));
            }
            catch(Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new RulePackages();
            }
        }
        public RulePackage GetLatestRulePackage(String name)
        {
            ClearException();
            try
            {
                return Service.GetLatestRulePackage(name);
            }
            catch(Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }
        public RulePackage GetRulePackage(int id)
        {
            ClearException();
            try
            {
                return Service.GetRulePackage(id);
            }
            catch(Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }
        public StringCollection GetPackageNames()
        {
            ClearException();
            try
            {
                return new StringCollection(Service.GetPackageNames());
            }
            catch(Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new StringCollection();
            }
        }
        /// <summary>
        /// Returns whatever string the service gives for the lock. Null means the call threw and no
        /// lock was reported.
        /// </summary>
        public String AcquireLock(String packageName)
        {
            ClearException();
            try
            {
                return Service.AcquireLock(packageName);
            }
            catch(Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }
        /// <summary>
        /// Releases the lock by the same package name that AcquireLock took.
        /// </summary>
        public Boolean RemoveLock(String packageName)
        {
            ClearException();
            try
            {
                Service.RemoveLock(packageName);
                return true;
            }
            catch(Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }
        [Obsolete("Use SetRulePackageVersionState")]
        public Boolean SetTestRulePackage(int id)
        {
            ClearException();
            try
            {
                Service.SetTestRulePackage(id);
                return true;
            }
            catch(Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }
        [Obsolete("Use SetRulePackageVersionState")]
        public Boolean SetProductionRulePackage(int id)
        {
            ClearException();
            try
            {
                Service.SetProductionRulePackage(id);
                return true;
            }
            catch(Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }
        /// <summary>
        /// The DeployState value is sent as its underlying int, so the enum's numbers have to match
        /// the states the service expects.
        /// </summary>
        public Boolean SetRulePackageVersionState(int id, DeployState state)
        {
            ClearException();
            try
            {
                Service.SetRulePackageVersionState(id, (int)state);
                return true;
            }
            catch(Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }
        public Boolean RollbackRulePackage(String name)
        {
            ClearException();
            try
            {
                Service.RollbackRulePackage(name);
                return true;
            }
            catch(Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }
        /// <summary>
        /// Deletes one package version by id. DeleteRulePackage removes by name instead.
        /// </summary>
        public Boolean DeleteRulePackageVersion(int id)
        {
            ClearException();
            try
            {
                Service.DeleteRulePackageVersion(id);
                return true;
            }
            catch(Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }
        /// <summary>
        /// Explicit COM entry taking Int32Collection. It binds to the IEnumerable&lt;int&gt;
        /// overload below, which the compiler only allows because Int32Collection enumerates as
        /// int.
        /// </summary>
        Boolean _IntelligenceActions.DeleteRulePackageVersions(Int32Collection ids)
        {
            return DeleteRulePackageVersions(ids);
        }

        /// <summary>
        /// All ids go as one array in a single DeleteRulePackageVersions call, so one true or false
        /// covers the whole batch.
        /// </summary>
        public Boolean DeleteRulePackageVersions(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                Service.DeleteRulePackageVersions(ids.AsArray());
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }
        /// <summary>
        /// Same forwarding pattern for a COM StringCollection of uris.
        /// </summary>
        Boolean _IntelligenceActions.DeleteRulePackages(StringCollection uris)
        {
            return DeleteRulePackages(uris);
        }

        /// <summary>
        /// The uris are sent as one array in a single call, and enumeration happens inside the try.
        /// </summary>
        public Boolean DeleteRulePackages(IEnumerable<string> uris)
        {
            ClearException();
            try
            {
                Service.DeleteRulePackages(uris.AsArray());
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }
        public Boolean DeleteRulePackage(String name)
        {
            ClearException();
            try
            {
                Service.DeleteRulePackage(name);
                return true;
            }
            catch(Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }
        /// <summary>
        /// Documentation is read by version id here and by uri in the overload below. Both return
        /// null on failure.
        /// </summary>
        public String GetPackageDocumentation(int id)
        {
            ClearException();
            try
            {
                return Service.GetPackageDocumentation(id);
            }
            catch(Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }
        /// <summary>
        /// Explicit COM name for the uri overload of GetPackageDocumentation.
        /// </summary>
        String _IntelligenceActions.GetPackageDocumentationForUri(String uri)
        {
            return GetPackageDocumentation(uri);
        }
        public String GetPackageDocumentation(String uri)
        {
            ClearException();
            try
            {
                return Service.GetPackageDocumentationForUri(uri);
            }
            catch(Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }
        public Boolean SetPackageDocumentation(int id, String content)
        {
            ClearException();
            try
            {
                Service.SetPackageDocumentation(id, content);
                return true;
            }
            catch(Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }
        /// <summary>
        /// Explicit COM name for the uri overload of SetPackageDocumentation, which writes through
        /// SetPackageDocumentationForUri.
        /// </summary>
        Boolean _IntelligenceActions.SetPackageDocumentationForUri(String uri, String content)
        {
            return SetPackageDocumentation(uri, content);
        }
        public Boolean SetPackageDocumentation(String uri, String content)
        {
            ClearException();
            try
            {
                Service.SetPackageDocumentationForUri(uri, content);
                return true;
            }
            catch(Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }
        /// <summary>
        /// The package is sent for checking, and the errors come back wrapped in RuleErrors. An
        /// empty collection appears both when no errors are found and when the call fails, so check
        /// Exception before treating an empty result as a passed check.
        /// </summary>
        public RuleErrors CheckRulePackage(RulePackage package)
        {
            ClearException();
            try
            {
                return new RuleErrors(Service.CheckRulePackage(package));
            }
            catch(Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new RuleErrors();
            }
        }
        /// <summary>
        /// Creation uses the same service call as update, Service.UpdateRulePackage. Afterwards the
        /// ref parameter holds the object the service returns.
        /// </summary>
        public Boolean CreateRulePackage(ref RulePackage package)
        {
            return UpdateRulePackage(ref package);
        }
        public Boolean UpdateRulePackage(ref RulePackage package)
        {
            ClearException();
            try
            {
                package = Service.UpdateRulePackage(package);
                return true;
            }
            catch(Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }
    #region ServiceActions override
        /// <returns>A string contained the build version</returns>
        public override string GetBuildVersion()
        {
            ClearException();
            try
            {
                // The build version is read through this class's Service rather than the base
                // class. Null is returned on failure.
                return Service.GetBuildVersion();
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }
    #endregion
    #region Service Events
        /// <summary>
        /// Runs after a service call only when Options &gt; 0 caused Service or Connect to
        /// subscribe it. If ServerUri has ApplyPolicies set, a PolicyControl exists and the call
        /// returned a non-null first result parameter, permissions are applied to that result and
        /// e.Handled is set. Otherwise the event is left untouched.
        /// </summary>
        protected virtual void OnAfterInvoke(Object sender, InvokeEventArgs e)
        {
            if (ServerUri.ApplyPolicies == true && PolicyControl != null && e.HasResParameters == true && e.GetResParameter(0) != null)
            {
                PolicyControl.ApplyPermission(e.GetResParameter(0));
                e.Handled = true;
            }
        }

        /// <summary>
        /// Empty hook with no subscription in this class; a subclass can override it.
        /// </summary>
        protected virtual void OnBeforeInvoke(Object sender, InvokeEventArgs e)
        {
        }
    #endregion
#region overloads of NewInstance
        /// <summary>
        /// Each overload calls the generic base NewInstance with IntelligenceActions as the type
        /// argument, passing the timeout, credentials or options through unchanged.
        /// </summary>
        public IntelligenceActions NewInstance()
        {
            return base.NewInstance<IntelligenceActions>();
        }

        public IntelligenceActions NewInstance(int timeout)
        {
            return base.NewInstance<IntelligenceActions>(timeout);
        }

        public IntelligenceActions NewInstance(String username, String password)
        {
            return base.NewInstance<IntelligenceActions>(username, password);
        }

        public IntelligenceActions NewInstance(ServerOption options)
        {
            return base.NewInstance<IntelligenceActions>(options);
        }
#endregion
#region Properties
        #region Property <ServiceInfo>
        /// <summary>
        /// Метаданные сервера
        /// </summary>
        public override ServiceInfo ServiceInfo
        {
            // Reading this property goes through Service, so it builds the client if none exists
            // yet.
            get { return Service.ServiceInfo; }
        }
        #endregion
        #region Property <Service>
        /// <summary>
        /// Обращение к методам текущего сервиса в обход ServiceAPI 
        /// </summary>
        public IntelligenceService Service
        {
            // The first read builds IntelligenceService from the current ServerUri. Later reads
            // return the same instance until Disconnect or Connect clears the field.
            get
            {
                if (_Service != null)  return _Service;
                _Service = new IntelligenceService(ServerUri);
                // OnAfterInvoke is attached only when Options is above zero. Disconnect tests the
                // same condition before detaching.
                if (ServerUri.Options > 0)
                {
                    _Service.OnAfterInvoke += OnAfterInvoke;
                }
                return _Service;
            }
        }
        #endregion
        #region Events
        /// <summary>
        /// With early binding the service is built now rather than on first access. Without it,
        /// _Service is cleared, and the Service getter builds it later for the new uri.
        /// </summary>
        public override void Connect(ServerUri uri)
        {
            if (uri.EarlyBinding == true)
            {
                _Service = new IntelligenceService(uri);
                // Same Options rule as the Service getter, so an early-bound client gets the
                // handler exactly as a lazily built one would.
                if (uri.Options > 0)
                {
                    _Service.OnAfterInvoke += OnAfterInvoke;
                }
            }
            else
            {
                _Service = null;
            }
            // base.Connect(uri) runs only after _Service has been rebuilt or cleared for the new
            // uri.
            base.Connect(uri);
        }
        /// <summary>
        /// The handler is detached under the same Options test used to attach it, and the client is
        /// disposed. The field is cleared so the next Service read builds a fresh client, and then
        /// base.Disconnect runs.
        /// </summary>
        public override void Disconnect()
        {
            if (_Service != null)
            {
                if (ServerUri.Options > 0)
                {
                    _Service.OnAfterInvoke -= OnAfterInvoke;
                }
                _Service.Dispose();
            }
            _Service = null;
            base.Disconnect();
        }
        /// <summary>
        /// Abort and CancelAsync reach the client only if one exists, so neither builds a client
        /// just to cancel it. The base method runs in every case afterwards.
        /// </summary>
        public override void Abort()
        {
            if (_Service != null) _Service.Abort();
            base.Abort();
        }
        public override void CancelAsync(Object userState)
        {
            if (_Service != null) _Service.CancelAsync(userState);
            base.CancelAsync(userState);
        }
#endregion
#region Strange
        /// <summary>
        /// The new password goes to an existing client before base.SetPassword runs. If no client
        /// exists yet, nothing is pushed here, and the Service getter later builds one from
        /// ServerUri.
        /// </summary>
        protected override void SetPassword(String password)
        {
            if (_Service != null) _Service.SetPassword(password);
            base.SetPassword(password);
        }
#endregion
        #endregion
        #region constructor - destructor

        /// <summary>
        /// The parameterless constructor targets a fixed local address on port 80 through the
        /// string constructor.
        /// </summary>
        public IntelligenceActions() : this("http://localhost:80/") { }

        public IntelligenceActions(String uri) : this(new ServerUri(uri)) { }

        public IntelligenceActions(ServerUri uri) : this(null, uri) { }

        /// <summary>
        /// host goes to the base constructor, and then Connect runs. Since Connect is overridden
        /// here, this class's version applies the early- or late-binding rule to the new uri.
        /// </summary>
        public IntelligenceActions(ServiceActions host, ServerUri uri) : base(host)
        {
            Connect(uri);
        }
#endregion
    }
}
