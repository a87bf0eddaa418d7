/*
 * Wraps a remote rules service as a client proxy, offering every operation as a blocking method
 * plus an Async twin that runs that method on a thread-pool task. The blocking methods take one of
 * two routes. Some send a SOAP request directly through base.Invoke under a fixed operation name
 * and cast the first result. Others hand off to a composite service object. That composite object
 * is built lazily on first use, its variant chosen by the Is5X flag, cached in a private field,
 * and disposed by ResetCompositeAPI so the next call builds a fresh one. The constructors differ
 * only in how the server address and service path reach the base class.
 */
namespace ObteTo.Gdm.Intelligence.API
{
    using System.Runtime.InteropServices;
    using ObteTo.Gdm.API;
    using System;
    using System.ComponentModel;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    /// <summary>
    /// Hidden from COM even when the assembly is COM-visible. Request sending comes from
    /// ServiceAPI, and the composite hooks are overridden below.
    /// </summary>
    [ComVisible(false)]
    public class IntelligenceService : ServiceAPI, IIntelligenceCompositeService, ICompositeService
    {

        /// <summary>
        /// Service path that the ServerUri constructor hands to the base class. Being a const, its
        /// value is copied into any compiled code that reads it, so subclasses in other assemblies
        /// see a change only after they are rebuilt.
        /// </summary>
        protected const string CONTEXT_PATH = "gdm-ws/GIQActionsService";
        /// <summary>
        /// Cache for the object built in CompositeAPI. Null means nothing has been built yet or
        /// ResetCompositeAPI has cleared it. HasCompositeAPI reads this field directly, so checking
        /// it never triggers creation.
        /// </summary>
        private ServiceAPI _CompositeAPI;

        /// <summary>
        /// Moves the blocking call onto a pool thread, which frees the caller's thread but keeps a
        /// pool thread blocked for the whole round trip. Any exception from the call is stored in
        /// the returned task and rethrown when the task is awaited. No cancellation token is taken,
        /// so the task ends only when the call finishes or fails. EditorBrowsable Advanced hides
        /// these wrappers from IntelliSense unless advanced members are shown.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<ObteTo.Gdm.Intelligence.API.RuleSnippet[]> GetAllSnippetsAsync()
        {
// Every Async method in this class has this shape. The lambda captures the method's parameters, so
// an argument object reaches the blocking call as the same reference the caller passed.
return System.Threading.Tasks.Task.Run(() =>
{
return this.GetAllSnippets();
});

        }
        /// <summary>
        /// type is captured exactly as given, null included, and nothing here checks it before the
        /// composite service receives it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<ObteTo.Gdm.Intelligence.API.RuleSnippet[]> GetAllSnippetsForTypeAsync(string type)
        {
return System.Threading.Tasks.Task.Run(() =>
{
return this.GetAllSnippetsForType(type);
});

        }
        /// <summary>
        /// Returns the name array the composite service produces. An empty server result stays
        /// empty and is not turned into null here.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<string[]> GetAllRuleLogNamesAsync()
        {
return System.Threading.Tasks.Task.Run(() =>
{
return this.GetAllRuleLogNames();
});

        }
        /// <summary>
        /// uri is passed through unchanged. Whatever GetSnippetForUri does with an unknown uri is
        /// what the awaited task yields.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<ObteTo.Gdm.Intelligence.API.RuleSnippet> GetSnippetForUriAsync(string uri)
        {
return System.Threading.Tasks.Task.Run(() =>
{
return this.GetSnippetForUri(uri);
});

        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<ObteTo.Gdm.Intelligence.API.RuleSnippet> GetSnippetAsync(int id)
        {
return System.Threading.Tasks.Task.Run(() =>
{
return this.GetSnippet(id);
});

        }
        /// <summary>
        /// Methods without a result use the Action overload of Task.Run. The plain Task completes
        /// when the remote call returns and faults if that call throws.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteSnippetAsync(int id)
        {
return System.Threading.Tasks.Task.Run(() =>
{
 this.DeleteSnippet(id);
});

        }
        /// <summary>
        /// The snippet is not cloned before the pool thread serializes it. Changing it after this
        /// call and before the task finishes can therefore alter what is sent.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<ObteTo.Gdm.Intelligence.API.RuleSnippet> UpdateSnippetAsync(ObteTo.Gdm.Intelligence.API.RuleSnippet snippet)
        {
return System.Threading.Tasks.Task.Run(() =>
{
return this.UpdateSnippet(snippet);
});

        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task RemoveRuleLogAsync(string name)
        {
return System.Threading.Tasks.Task.Run(() =>
{
 this.RemoveRuleLog(name);
});

        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<ObteTo.Gdm.Intelligence.API.RuleLog> GetRuleLogAsync(string name)
        {
return System.Threading.Tasks.Task.Run(() =>
{
return this.GetRuleLog(name);
});

        }
        /// <summary>
        /// The facts array is captured by reference, so editing its elements while the task runs
        /// can change the request. This bulk form goes through the composite object, unlike
        /// InsertFactAsync.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task InsertFactsAsync(VeldeliaFact[] facts)
        {
return System.Threading.Tasks.Task.Run(() =>
{
 this.InsertFacts(facts);
});

        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task InsertFactAsync(VeldeliaFact fact)
        {
return System.Threading.Tasks.Task.Run(() =>
{
 this.InsertFact(fact);
});

        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<ObteTo.Gdm.Intelligence.API.RuleExpanderCategory[]> GetRuleExpanderOverviewsAsync()
        {
return System.Threading.Tasks.Task.Run(() =>
{
return this.GetRuleExpanderOverviews();
});

        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<ObteTo.Gdm.Intelligence.API.RuleExpanderCategory[]> GetRuleExpanderCategoriesAsync(string name)
        {
return System.Threading.Tasks.Task.Run(() =>
{
return this.GetRuleExpanderCategories(name);
});

        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<string[]> GetExpanderCategoriesAsync()
        {
return System.Threading.Tasks.Task.Run(() =>
{
return this.GetExpanderCategories();
});

        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteRuleExpanderCategoryAsync(int id)
        {
return System.Threading.Tasks.Task.Run(() =>
{
 this.DeleteRuleExpanderCategory(id);
});

        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<ObteTo.Gdm.Intelligence.API.RuleExpanderCategory> GetLatestRuleExpanderCategoryAsync(string name)
        {
return System.Threading.Tasks.Task.Run(() =>
{
return this.GetLatestRuleExpanderCategory(name);
});

        }
        /// <summary>
        /// The category object passed as pack is captured uncopied, and the task result is the
        /// object decoded from the server's reply, not the instance passed in.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<ObteTo.Gdm.Intelligence.API.RuleExpanderCategory> UpdateRuleExpanderCategoryAsync(ObteTo.Gdm.Intelligence.API.RuleExpanderCategory pack)
        {
return System.Threading.Tasks.Task.Run(() =>
{
return this.UpdateRuleExpanderCategory(pack);
});

        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task SetTestRuleExpanderCategoryAsync(int id)
        {
return System.Threading.Tasks.Task.Run(() =>
{
 this.SetTestRuleExpanderCategory(id);
});

        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task SetProductionRuleExpanderCategoryAsync(int id)
        {
return System.Threading.Tasks.Task.Run(() =>
{
 this.SetProductionRuleExpanderCategory(id);
});

        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task RollbackRuleExpanderCategoryAsync(string name)
        {
return System.Threading.Tasks.Task.Run(() =>
{
 this.RollbackRuleExpanderCategory(name);
});

        }
        /// <summary>
        /// versionState is forwarded as a raw int in the same position. No range check happens on
        /// this side.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<ObteTo.Gdm.Intelligence.API.RuleExpanderCategory> GetRuleExpanderCategoryForNameAsync(string name, int versionState)
        {
return System.Threading.Tasks.Task.Run(() =>
{
return this.GetRuleExpanderCategoryForName(name, versionState);
});

        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<ObteTo.Gdm.Intelligence.API.RuleExpanderCategory> GetRuleExpanderCategoryAsync(int id)
        {
return System.Threading.Tasks.Task.Run(() =>
{
return this.GetRuleExpanderCategory(id);
});

        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<ObteTo.Gdm.Intelligence.API.RulePackage[]> GetRulePackagesForTypeAsync(string type)
        {
return System.Threading.Tasks.Task.Run(() =>
{
return this.GetRulePackagesForType(type);
});

        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<ObteTo.Gdm.Intelligence.API.RuleError[]> CheckRulePackageAsync(ObteTo.Gdm.Intelligence.API.RulePackage pack)
        {
return System.Threading.Tasks.Task.Run(() =>
{
return this.CheckRulePackage(pack);
});

        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<string[]> GetPackageNamesAsync()
        {
return System.Threading.Tasks.Task.Run(() =>
{
return this.GetPackageNames();
});

        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<ObteTo.Gdm.Intelligence.API.RulePackageInfo[]> GetAllRulePackageInfosAsync()
        {
return System.Threading.Tasks.Task.Run(() =>
{
return this.GetAllRulePackageInfos();
});

        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<ObteTo.Gdm.Intelligence.API.RulePackageInfo[]> GetRulePackageInfosAsync(string name)
        {
return System.Threading.Tasks.Task.Run(() =>
{
return this.GetRulePackageInfos(name);
});

        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<ObteTo.Gdm.Intelligence.API.RulePackage[]> GetRulePackageOverviewsAsync()
        {
return System.Threading.Tasks.Task.Run(() =>
{
return this.GetRulePackageOverviews();
});

        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<ObteTo.Gdm.Intelligence.API.RulePackage[]> GetRulePackagesAsync(string name)
        {
return System.Threading.Tasks.Task.Run(() =>
{
return this.GetRulePackages(name);
});

        }
        /// <summary>
        /// The uris array is handed over as-is. What a null or empty array does is left to the
        /// composite service.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteRulePackagesAsync(string[] uris)
        {
return System.Threading.Tasks.Task.Run(() =>
{
 this.DeleteRulePackages(uris);
});

        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteRulePackageVersionsAsync(int[] ids)
        {
return System.Threading.Tasks.Task.Run(() =>
{
 this.DeleteRulePackageVersions(ids);
});

        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<ObteTo.Gdm.Intelligence.API.RulePackage> GetRulePackageForNameAsync(string name, int versionState)
        {
return System.Threading.Tasks.Task.Run(() =>
{
return this.GetRulePackageForName(name, versionState);
});

        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<ObteTo.Gdm.Intelligence.API.RulePackage> GetLatestRulePackageAsync(string name)
        {
return System.Threading.Tasks.Task.Run(() =>
{
return this.GetLatestRulePackage(name);
});

        }
        /// <summary>
        /// The task yields whatever string the server returns for the lock. RemoveLockAsync takes
        /// only the package name, so releasing through this proxy does not need that string.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<string> AcquireLockAsync(string packageName)
        {
return System.Threading.Tasks.Task.Run(() =>
{
return this.AcquireLock(packageName);
});

        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task RemoveLockAsync(string packageName)
        {
return System.Threading.Tasks.Task.Run(() =>
{
 this.RemoveLock(packageName);
});

        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<string> GetPackageDocumentationAsync(int id)
        {
return System.Threading.Tasks.Task.Run(() =>
{
return this.GetPackageDocumentation(id);
});

        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<string> GetPackageDocumentationForUriAsync(string uri)
        {
return System.Threading.Tasks.Task.Run(() =>
{
return this.GetPackageDocumentationForUri(uri);
});

        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task SetPackageDocumentationAsync(int id, string document)
        {
return System.Threading.Tasks.Task.Run(() =>
{
 this.SetPackageDocumentation(id, document);
});

        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task SetPackageDocumentationForUriAsync(string uri, string document)
        {
return System.Threading.Tasks.Task.Run(() =>
{
 this.SetPackageDocumentationForUri(uri, document);
});

        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<ObteTo.Gdm.Intelligence.API.RulePackage> UpdateRulePackageAsync(ObteTo.Gdm.Intelligence.API.RulePackage pack)
        {
return System.Threading.Tasks.Task.Run(() =>
{
return this.UpdateRulePackage(pack);
});

        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<ObteTo.Gdm.Intelligence.API.RulePackage> GetRulePackageAsync(int id)
        {
return System.Threading.Tasks.Task.Run(() =>
{
return this.GetRulePackage(id);
});

        }
        /// <summary>
        /// Carries Obsolete so callers of the async form get the same warning as the blocking
        /// SetTestRulePackage. The call inside raises no warning because C# suppresses obsolete
        /// warnings inside members that are themselves obsolete.
        /// </summary>
        [Obsolete]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task SetTestRulePackageAsync(int id)
        {
return System.Threading.Tasks.Task.Run(() =>
{
 this.SetTestRulePackage(id);
});

        }
        [Obsolete]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task SetProductionRulePackageAsync(int id)
        {
return System.Threading.Tasks.Task.Run(() =>
{
 this.SetProductionRulePackage(id);
});

        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task RollbackRulePackageAsync(string name)
        {
return System.Threading.Tasks.Task.Run(() =>
{
 this.RollbackRulePackage(name);
});

        }
        /// <summary>
        /// Both ints are captured and forwarded in order, id first. Any versionState value reaches
        /// the server unfiltered.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task SetRulePackageVersionStateAsync(int id, int versionState)
        {
return System.Threading.Tasks.Task.Run(() =>
{
 this.SetRulePackageVersionState(id, versionState);
});

        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteRulePackageVersionAsync(int id)
        {
return System.Threading.Tasks.Task.Run(() =>
{
 this.DeleteRulePackageVersion(id);
});

        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteRulePackageAsync(string name)
        {
return System.Threading.Tasks.Task.Run(() =>
{
 this.DeleteRulePackage(name);
});

        }

        /// <summary>
        /// Served through the composite object rather than a direct Invoke. On a new proxy, or
        /// after a reset, the first such call builds that object through CompositeAPI, so its
        /// construction cost and any construction exception land on whichever method touches it
        /// first.
        /// </summary>
        [SoapDocumentMethod()]
        public RuleSnippet[] GetAllSnippets()
        {
            return this.CompositeService.GetAllSnippets();
        }

        [SoapDocumentMethod()]
        public RuleSnippet[] GetAllSnippetsForType(string type)
        {
            return this.CompositeService.GetAllSnippetsForType(type);
        }

        [SoapDocumentMethod()]
        public string[] GetAllRuleLogNames()
        {
            return this.CompositeService.GetAllRuleLogNames();
        }

        /// <summary>
        /// Direct SOAP route. The attribute fixes the request and response element names and the
        /// namespace used on the wire, and the string passed to Invoke repeats this method's name,
        /// as in every direct call in this class, so rename the two together.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName="getSnippetForUri", ResponseElementName="getSnippetForUriResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public RuleSnippet GetSnippetForUri(string uri)
        {
            // Invoke returns the response parts as an object array, and the single return value
            // sits at index 0.
            object[] results = base.Invoke("GetSnippetForUri", new object[] {
                        uri});
            // A cast to a reference type lets null through, so an empty return part reaches the
            // caller as null. A part of another type throws InvalidCastException here.
            return ((RuleSnippet)(results[0]));
        }

        [SoapDocumentMethod("", RequestElementName="getSnippet", ResponseElementName="getSnippetResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public RuleSnippet GetSnippet(int id)
        {
            // The int id is boxed into the argument array, and its value is what gets serialized.
            object[] results = base.Invoke("GetSnippet", new object[] {
                        id});
            return ((RuleSnippet)(results[0]));
        }

        [SoapDocumentMethod("", RequestElementName="deleteSnippet", ResponseElementName="deleteSnippetResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteSnippet(int id)
        {
            // For void operations the array returned by Invoke is discarded. Only an exception
            // from Invoke tells the caller that something failed.
            base.Invoke("DeleteSnippet", new object[] {
                        id});
        }

        [SoapDocumentMethod("", RequestElementName="updateSnippet", ResponseElementName="updateSnippetResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public RuleSnippet UpdateSnippet(RuleSnippet snippet)
        {
            object[] results = base.Invoke("UpdateSnippet", new object[] {
                        snippet});
            return ((RuleSnippet)(results[0]));
        }

        /// <summary>
        /// Paired with GetRuleLog by name. Both identify a log by the same string and send it as
        /// the only argument.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName="removeRuleLog", ResponseElementName="removeRuleLogResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void RemoveRuleLog(string name)
        {
            base.Invoke("RemoveRuleLog", new object[] {
                        name});
        }

        [SoapDocumentMethod("", RequestElementName="getRuleLog", ResponseElementName="getRuleLogResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public RuleLog GetRuleLog(string name)
        {
            object[] results = base.Invoke("GetRuleLog", new object[] {
                        name});
            return ((RuleLog)(results[0]));
        }

        /// <summary>
        /// The bulk insert uses the composite route while the single InsertFact below sends a
        /// direct request, so changing one path leaves the other untouched.
        /// </summary>
        [SoapDocumentMethod()]
        public void InsertFacts(VeldeliaFact[] facts)
        {
            this.CompositeService.InsertFacts(facts);
        }

        [SoapDocumentMethod("", RequestElementName="insertFact", ResponseElementName="insertFactResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void InsertFact(VeldeliaFact fact)
        {
            base.Invoke("InsertFact", new object[] {
                        fact});
        }

        /// <summary>
        /// Overviews, full categories by name and the plain category-name list all come from the
        /// composite object, while single-category reads and writes below use direct requests.
        /// </summary>
        [SoapDocumentMethod()]
        public RuleExpanderCategory[] GetRuleExpanderOverviews()
        {
            return this.CompositeService.GetRuleExpanderOverviews();
        }

        [SoapDocumentMethod()]
        public RuleExpanderCategory[] GetRuleExpanderCategories(string name)
        {
            return this.CompositeService.GetRuleExpanderCategories(name);
        }

        [SoapDocumentMethod()]
        public string[] GetExpanderCategories()
        {
            return this.CompositeService.GetExpanderCategories();
        }

        [SoapDocumentMethod("", RequestElementName="deleteRuleExpanderCategory", ResponseElementName="deleteRuleExpanderCategoryResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteRuleExpanderCategory(int id)
        {
            base.Invoke("DeleteRuleExpanderCategory", new object[] {
                        id});
        }

        /// <summary>
        /// Returns the RuleExpanderCategory the server sends back for the name, or null if the
        /// return part is empty.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName="getLatestRuleExpanderCategory", ResponseElementName="getLatestRuleExpanderCategoryResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public RuleExpanderCategory GetLatestRuleExpanderCategory(string name)
        {
            object[] results = base.Invoke("GetLatestRuleExpanderCategory", new object[] {
                        name});
            return ((RuleExpanderCategory)(results[0]));
        }

        /// <summary>
        /// The reply is decoded into a new object, so callers that want the server's view of the
        /// saved category should use the returned value rather than the pack they passed in.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName="updateRuleExpanderCategory", ResponseElementName="updateRuleExpanderCategoryResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public RuleExpanderCategory UpdateRuleExpanderCategory(RuleExpanderCategory pack)
        {
            object[] results = base.Invoke("UpdateRuleExpanderCategory", new object[] {
                        pack});
            return ((RuleExpanderCategory)(results[0]));
        }

        /// <summary>
        /// Test and production switches for a category are separate direct operations keyed by id,
        /// unlike packages, which also offer a general version-state setter.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName="setTestRuleExpanderCategory", ResponseElementName="setTestRuleExpanderCategoryResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void SetTestRuleExpanderCategory(int id)
        {
            base.Invoke("SetTestRuleExpanderCategory", new object[] {
                        id});
        }

        [SoapDocumentMethod("", RequestElementName="setProductionRuleExpanderCategory", ResponseElementName="setProductionRuleExpanderCategoryResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void SetProductionRuleExpanderCategory(int id)
        {
            base.Invoke("SetProductionRuleExpanderCategory", new object[] {
                        id});
        }

        /// <summary>
        /// The wire element is spelled rollBack with a capital B, while the method and Invoke
        /// string use Rollback. The attribute's spelling is what goes into the request element, so
        /// keep it as it is.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName="rollBackRuleExpanderCategory", ResponseElementName="rollBackRuleExpanderCategoryResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void RollbackRuleExpanderCategory(string name)
        {
            base.Invoke("RollbackRuleExpanderCategory", new object[] {
                        name});
        }

        [SoapDocumentMethod("", RequestElementName="getRuleExpanderCategoryForName", ResponseElementName="getRuleExpanderCategoryForNameResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public RuleExpanderCategory GetRuleExpanderCategoryForName(string name, int versionState)
        {
            // Arguments are packed in signature order, name then versionState. Swapping them would
            // send the values under the wrong parameters.
            object[] results = base.Invoke("GetRuleExpanderCategoryForName", new object[] {
                        name,
                        versionState});
            return ((RuleExpanderCategory)(results[0]));
        }

        [SoapDocumentMethod("", RequestElementName="getRuleExpanderCategory", ResponseElementName="getRuleExpanderCategoryResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public RuleExpanderCategory GetRuleExpanderCategory(int id)
        {
            object[] results = base.Invoke("GetRuleExpanderCategory", new object[] {
                        id});
            return ((RuleExpanderCategory)(results[0]));
        }

        /// <summary>
        /// Package listing, checking and bulk deletion all go through the composite object, so
        /// their behaviour follows whichever variant CompositeAPI built.
        /// </summary>
        [SoapDocumentMethod()]
        public RulePackage[] GetRulePackagesForType(string type)
        {
            return this.CompositeService.GetRulePackagesForType(type);
        }

        /// <summary>
        /// Returns the RuleError array produced by the composite service for pack. An empty or null
        /// result is passed straight back.
        /// </summary>
        [SoapDocumentMethod()]
        public RuleError[] CheckRulePackage(RulePackage pack)
        {
            return this.CompositeService.CheckRulePackage(pack);
        }

        [SoapDocumentMethod()]
        public string[] GetPackageNames()
        {
            return this.CompositeService.GetPackageNames();
        }

        [SoapDocumentMethod()]
        public RulePackageInfo[] GetAllRulePackageInfos()
        {
            return this.CompositeService.GetAllRulePackageInfos();
        }

        /// <summary>
        /// Unlike GetAllRulePackageInfos, this takes a name filter, which is forwarded untouched.
        /// </summary>
        [SoapDocumentMethod()]
        public RulePackageInfo[] GetRulePackageInfos(string name)
        {
            return this.CompositeService.GetRulePackageInfos(name);
        }

        [SoapDocumentMethod()]
        public RulePackage[] GetRulePackageOverviews()
        {
            return this.CompositeService.GetRulePackageOverviews();
        }

        [SoapDocumentMethod()]
        public RulePackage[] GetRulePackages(string name)
        {
            return this.CompositeService.GetRulePackages(name);
        }

        [SoapDocumentMethod()]
        public void DeleteRulePackages(string[] uris)
        {
            this.CompositeService.DeleteRulePackages(uris);
        }

        /// <summary>
        /// ids is forwarded untouched. Handling of null, empty or duplicate ids is left to the
        /// composite service.
        /// </summary>
        [SoapDocumentMethod()]
        public void DeleteRulePackageVersions(int[] ids)
        {
            this.CompositeService.DeleteRulePackageVersions(ids);
        }

        /// <summary>
        /// Same argument order rule as the category lookup: name then versionState, both sent under
        /// this method's name.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName="getRulePackageForName", ResponseElementName="getRulePackageForNameResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public RulePackage GetRulePackageForName(string name, int versionState)
        {
            object[] results = base.Invoke("GetRulePackageForName", new object[] {
                        name,
                        versionState});
            return ((RulePackage)(results[0]));
        }

        [SoapDocumentMethod("", RequestElementName="getLatestRulePackage", ResponseElementName="getLatestRulePackageResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public RulePackage GetLatestRulePackage(string name)
        {
            object[] results = base.Invoke("GetLatestRulePackage", new object[] {
                        name});
            return ((RulePackage)(results[0]));
        }

        /// <summary>
        /// Returns the first response part cast to string. A null return part yields null instead
        /// of throwing.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName="acquireLock", ResponseElementName="acquireLockResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public string AcquireLock(string packageName)
        {
            object[] results = base.Invoke("AcquireLock", new object[] {
                        packageName});
            return ((string)(results[0]));
        }

        /// <summary>
        /// Sends only the package name. The string returned by AcquireLock is not part of this
        /// request.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName="removeLock", ResponseElementName="removeLockResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void RemoveLock(string packageName)
        {
            base.Invoke("RemoveLock", new object[] {
                        packageName});
        }

        [SoapDocumentMethod("", RequestElementName="getPackageDocumentation", ResponseElementName="getPackageDocumentationResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public string GetPackageDocumentation(int id)
        {
            object[] results = base.Invoke("GetPackageDocumentation", new object[] {
                        id});
            return ((string)(results[0]));
        }

        /// <summary>
        /// The wire names use ForURI while the method and Invoke string use ForUri. Each spelling
        /// must stay as written, because the attribute controls the request element.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName="getPackageDocumentationForURI", ResponseElementName="getPackageDocumentationForURIResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public string GetPackageDocumentationForUri(string uri)
        {
            object[] results = base.Invoke("GetPackageDocumentationForUri", new object[] {
                        uri});
            return ((string)(results[0]));
        }

        /// <summary>
        /// id and document are packed in that order. The id form and the ForUri form below are
        /// separate operations addressed in different ways.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName="setPackageDocumentation", ResponseElementName="setPackageDocumentationResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void SetPackageDocumentation(int id, string document)
        {
            base.Invoke("SetPackageDocumentation", new object[] {
                        id,
                        document});
        }

        [SoapDocumentMethod("", RequestElementName="setPackageDocumentationForURI", ResponseElementName="setPackageDocumentationForURIResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void SetPackageDocumentationForUri(string uri, string document)
        {
            base.Invoke("SetPackageDocumentationForUri", new object[] {
                        uri,
                        document});
        }

        /// <summary>
        /// The reply part is cast to RulePackage. A caller that keeps using the pack it passed in
        /// will not see any fields the server changed.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName="updateRulePackage", ResponseElementName="updateRulePackageResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public RulePackage UpdateRulePackage(RulePackage pack)
        {
            object[] results = base.Invoke("UpdateRulePackage", new object[] {
                        pack});
            return ((RulePackage)(results[0]));
        }

        [SoapDocumentMethod("", RequestElementName="getRulePackage", ResponseElementName="getRulePackageResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public RulePackage GetRulePackage(int id)
        {
            object[] results = base.Invoke("GetRulePackage", new object[] {
                        id});
            return ((RulePackage)(results[0]));
        }

        /// <summary>
        /// Still issues its own direct request. The Obsolete message points callers to the general
        /// version-state operation without changing what this method sends.
        /// </summary>
        [Obsolete("Use SetRulePackageVersionState")]
        [SoapDocumentMethod("", RequestElementName="setTestRulePackage", ResponseElementName="setTestRulePackageResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void SetTestRulePackage(int id)
        {
            base.Invoke("SetTestRulePackage", new object[] {
                        id});
        }

        [Obsolete("Use SetRulePackageVersionState")]
        [SoapDocumentMethod("", RequestElementName="setProductionRulePackage", ResponseElementName="setProductionRulePackageResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void SetProductionRulePackage(int id)
        {
            base.Invoke("SetProductionRulePackage", new object[] {
                        id});
        }

        /// <summary>
        /// As with categories, the rollBack element name differs in case from the method name, and
        /// the attribute's form is the one sent.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName="rollBackRulePackage", ResponseElementName="rollBackRulePackageResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void RollbackRulePackage(string name)
        {
            base.Invoke("RollbackRulePackage", new object[] {
                        name});
        }

        /// <summary>
        /// Takes the raw int state and sends it with the id, in that order, with no validation on
        /// the client side.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName="setRulePackageVersionState", ResponseElementName="setRulePackageVersionStateResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void SetRulePackageVersionState(int id, int versionState)
        {
            base.Invoke("SetRulePackageVersionState", new object[] {
                        id,
                        versionState});
        }

        [SoapDocumentMethod("", RequestElementName="deleteRulePackageVersion", ResponseElementName="deleteRulePackageVersionResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteRulePackageVersion(int id)
        {
            base.Invoke("DeleteRulePackageVersion", new object[] {
                        id});
        }

        /// <summary>
        /// Addresses the package by name, unlike DeleteRulePackageVersion above, which addresses
        /// one version by id.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName="deleteRulePackage", ResponseElementName="deleteRulePackageResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteRulePackage(string name)
        {
            base.Invoke("DeleteRulePackage", new object[] {
                        name});
        }

        /// <summary>
        /// Hidden from editors entirely. Each access goes through CompositeAPI, which may build the
        /// object, and the cast throws InvalidCastException if the built object does not implement
        /// the intelligence interface.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal IIntelligenceCompositeService CompositeService
        {
            get
            {
                return (IIntelligenceCompositeService)(CompositeAPI);
            }
        }

        #region ICompositeService Members

        /// <summary>
        /// Reports whether a composite object is cached, without building one, so base-class code
        /// can ask without side effects.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override bool HasCompositeAPI
        {
            get { return _CompositeAPI != null; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override ServiceAPI CompositeAPI
        {
            get
            {
                // A cache hit returns the existing instance, so one composite object serves every
                // call on this proxy until ResetCompositeAPI.
                if (_CompositeAPI != null)
                    return _CompositeAPI;

                // Is5X picks the variant, and both variants receive this proxy as their argument.
                // The choice is made only at creation, so a later change to Is5X takes effect only
                // after a reset.
                if (Is5X)
                    _CompositeAPI = new IntelligenceCompositeService2(this);
                else
                    _CompositeAPI = new IntelligenceCompositeService1(this);

                return _CompositeAPI;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void ResetCompositeAPI()
        {
            // Resetting when nothing is cached is a no-op, so repeated resets are harmless.
            if (_CompositeAPI == null)
                return;

            // The old instance is disposed before the field is cleared, so it can release its
            // resources before it is dropped. The next CompositeAPI access then chooses a variant
            // afresh.
            _CompositeAPI.Dispose();
            _CompositeAPI = null;
        }
        #endregion

        /// <summary>
        /// Chains through the string and ServerUri constructors to the base class with a fixed
        /// local default address.
        /// </summary>
        public IntelligenceService() : this("http://localhost:80/gdm-ws/GIQActionsService") { }

        /// <summary>
        /// Wraps the string in a ServerUri. How a malformed string is handled is up to ServerUri.
        /// </summary>
        public IntelligenceService(string serverUrl)
            : this(new ServerUri(serverUrl)) { }

        /// <summary>
        /// Supplies CONTEXT_PATH as the service path, so callers give only the server.
        /// </summary>
        public IntelligenceService(ServerUri server)
            : base(server, CONTEXT_PATH) { }

        /// <summary>
        /// Lets the caller supply a service path other than CONTEXT_PATH. Both values go to the
        /// base class unchanged.
        /// </summary>
        public IntelligenceService(ServerUri serverUri, string service)
            : base(serverUri, service)
        {
        }
    }
}
