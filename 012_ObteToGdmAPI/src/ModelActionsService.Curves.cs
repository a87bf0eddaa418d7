/*
 * Exposes curve, version, profile, model and model-property operations on one service class
 * through two calling styles. Single-item operations are SOAP calls: each packs its parameters, in
 * declared order, into an object array, hands that array to the inherited Invoke together with the
 * C# method name, and casts element 0 of the returned array to the declared return type, while
 * void operations ignore what Invoke returns. Operations that take or return arrays do not call
 * Invoke here; they pass their arguments unchanged to the inherited CompositeService member and
 * return its result. No fields are declared, read or written in this file; Invoke and
 * CompositeService are the only inherited members it uses.
 */
namespace ObteTo.Gdm.API {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using ObteTo.DataLibrary;
    
    
    public partial class ModelActionsService : ServiceAPI, IModelCompositeService, ICompositeService {
        #region ICurveService
        
        /// <summary>
        /// The attribute maps the call onto the request element getCurveProcessLog and the response
        /// element getCurveProcessLogResponse in the service namespace, and the return attribute
        /// names the result element "return". The wire names start lower-case and spell URI in
        /// capitals, while the string passed to Invoke is the C# method name, so the two spellings
        /// differ throughout this file.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getCurveProcessLog", ResponseElementName="getCurveProcessLogResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string GetCurveProcessLog(int curveVersionId) {
            // The argument array lists the values in the same order as the method's parameters;
            // here that is just the integer curve version id, boxed into a one-element array.
            object[] results = this.Invoke("GetCurveProcessLog", new object[] {
                        curveVersionId});
            // The log is whatever string sits in the first result slot; a null there is returned
            // as null, because a reference cast of null succeeds.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Same log lookup as GetCurveProcessLog, but the curve version is addressed by a URI
        /// string rather than an integer id. This id/URI pairing repeats for most operations below,
        /// with ...ForURI on the wire and ...ForUri in C#.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getCurveProcessLogForURI", ResponseElementName="getCurveProcessLogForURIResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string GetCurveProcessLogForUri(string uri) {
            object[] results = this.Invoke("GetCurveProcessLogForUri", new object[] {
                        uri});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Returns the full Curve for a URI, through a separate wire operation from
        /// GetCurveInfoForUri, which returns the lighter CurveInfo type for the same kind of
        /// address.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getCurveForURI", ResponseElementName="getCurveForURIResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Curve GetCurveForUri(string uri) {
            object[] results = this.Invoke("GetCurveForUri", new object[] {
                        uri});
            // If the first result is not a Curve, the cast throws InvalidCastException rather than
            // yielding null; only an actual null result comes back as null.
            return ((Curve)(results[0]));
        }
        
        /// <summary>
        /// Integer-id counterpart of GetCurveForUri, mapped to the getCurve and getCurveResponse
        /// elements.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getCurve", ResponseElementName="getCurveResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Curve GetCurve(int id) {
            object[] results = this.Invoke("GetCurve", new object[] {
                        id});
            return ((Curve)(results[0]));
        }
        
        /// <summary>
        /// Fetches a CurveInfo by URI; the Info variants and the full-object variants are distinct
        /// operations with distinct response types, so choosing the wrong one changes what the
        /// caller gets.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getCurveInfoForURI", ResponseElementName="getCurveInfoForURIResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CurveInfo GetCurveInfoForUri(string uri) {
            object[] results = this.Invoke("GetCurveInfoForUri", new object[] {
                        uri});
            return ((CurveInfo)(results[0]));
        }
        
        /// <summary>
        /// Id-based counterpart of GetCurveInfoForUri.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getCurveInfo", ResponseElementName="getCurveInfoResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CurveInfo GetCurveInfo(int id) {
            object[] results = this.Invoke("GetCurveInfo", new object[] {
                        id});
            return ((CurveInfo)(results[0]));
        }
        
        /// <summary>
        /// A move sends the source curve URI, the destination model URI and a name, and returns the
        /// Curve taken from the response.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="moveCurveForURI", ResponseElementName="moveCurveForURIResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Curve MoveCurveForUri(string curveURI, string toModelURI, string name) {
            // The three values must stay in the order curveURI, toModelURI, name; swapping the two
            // URIs would still compile, because all three are strings.
            object[] results = this.Invoke("MoveCurveForUri", new object[] {
                        curveURI,
                        toModelURI,
                        name});
            return ((Curve)(results[0]));
        }
        
        /// <summary>
        /// Id-based move. curveId and toModelId are both int, so nothing at compile time catches
        /// them being swapped in the array below.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="moveCurve", ResponseElementName="moveCurveResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Curve MoveCurve(int curveId, int toModelId, string name) {
            object[] results = this.Invoke("MoveCurve", new object[] {
                        curveId,
                        toModelId,
                        name});
            return ((Curve)(results[0]));
        }
        
        /// <summary>
        /// Besides the source curve and the target model, a Curve value newCurve and an integer
        /// copyOptions are sent. copyOptions is passed as a raw int; nothing on this side checks it
        /// or reads its bits.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="copyCurveForURI", ResponseElementName="copyCurveForURIResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Curve CopyCurveForUri(string curveURI, string toModelURI, Curve newCurve, int copyOptions) {
            // Four values in order: source URI, target model URI, newCurve, copyOptions;
            // copyOptions is boxed as an int.
            object[] results = this.Invoke("CopyCurveForUri", new object[] {
                        curveURI,
                        toModelURI,
                        newCurve,
                        copyOptions});
            return ((Curve)(results[0]));
        }
        
        /// <summary>
        /// Id-based copy with the same four-argument layout as CopyCurveForUri, only with integer
        /// ids in the first two positions.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="copyCurve", ResponseElementName="copyCurveResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Curve CopyCurve(int curveId, int toModelId, Curve newCurve, int copyOptions) {
            object[] results = this.Invoke("CopyCurve", new object[] {
                        curveId,
                        toModelId,
                        newCurve,
                        copyOptions});
            // The returned Curve is the one read from the response, not the newCurve argument.
            return ((Curve)(results[0]));
        }
        
        /// <summary>
        /// Void operation: there is no return attribute, and whatever Invoke returns is dropped, so
        /// this method reports nothing back and a failure shows only if Invoke throws.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="deleteCurve", ResponseElementName="deleteCurveResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteCurve(int id) {
            this.Invoke("DeleteCurve", new object[] {
                        id});
        }
        
        /// <summary>
        /// Sends a whole CurveInfo and returns the CurveInfo from the response; it is a separate
        /// operation from UpdateCurve, which takes and returns the full Curve type.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="updateCurveInfo", ResponseElementName="updateCurveInfoResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CurveInfo UpdateCurveInfo(CurveInfo curve) {
            object[] results = this.Invoke("UpdateCurveInfo", new object[] {
                        curve});
            return ((CurveInfo)(results[0]));
        }
        
        /// <summary>
        /// Full-object update; the returned Curve is read from the first result slot, not taken
        /// from the argument.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="updateCurve", ResponseElementName="updateCurveResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Curve UpdateCurve(Curve curve) {
            object[] results = this.Invoke("UpdateCurve", new object[] {
                        curve});
            return ((Curve)(results[0]));
        }
        
        /// <summary>
        /// Creation is addressed by a URI plus a Curve value, sent in that order; there is no
        /// id-based create for curves in this region.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="createCurveForURI", ResponseElementName="createCurveForURIResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Curve CreateCurveForUri(string uri, Curve curve) {
            object[] results = this.Invoke("CreateCurveForUri", new object[] {
                        uri,
                        curve});
            return ((Curve)(results[0]));
        }
        #endregion
        #region ICompositeService
        /// <summary>
        /// A bare SoapDocumentMethod attribute leaves the request and response element names at the
        /// library defaults derived from the method name, instead of the explicit lower-case names
        /// used by the Invoke-based methods.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public VersionInfo[] GetVersionInfosForUris(string[] uris) {
            // The URI array is passed through as is, so a null or empty array reaches
            // CompositeService unchanged and the result is whatever it returns.
            return this.CompositeService.GetVersionInfosForUris(uris);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public VersionInfo[] GetVersionInfos(int[] ids) {
            // Id-based counterpart of GetVersionInfosForUris; no reordering, filtering or null
            // check happens here.
            return this.CompositeService.GetVersionInfos(ids);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public Version[] GetVersionsForUris(string[] uris) {
            // Returns full Version objects rather than VersionInfo, again straight from
            // CompositeService.
            return this.CompositeService.GetVersionsForUris(uris);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public Version[] GetVersions(int[] ids) {
            return this.CompositeService.GetVersions(ids);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void DeleteVersionsForUris(string[] uris, bool deleteData) {
            // deleteData travels with the URIs to CompositeService; this method does not act on
            // the flag itself.
            this.CompositeService.DeleteVersionsForUris(uris, deleteData);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void DeleteVersions(int[] ids, bool deleteData) {
            // Id-based batch delete with the same deleteData flag as the URI form.
            this.CompositeService.DeleteVersions(ids, deleteData);
        }
        
        /// <summary>
        /// versions and normeZas are forwarded as two separate arrays; nothing here checks that
        /// they have equal length or that entry i of one belongs with entry i of the other.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public Version[] UpdateVersions(Version[] versions, NormeZa[] normeZas) {
            return this.CompositeService.UpdateVersions(versions, normeZas);
        }
        
        /// <summary>
        /// Three arrays go to CompositeService in the order uris, versions, normeZas. Unlike the
        /// single CreateVersionForUri, this batch form returns nothing.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void CreateVersionsForUris(string[] uris, Version[] versions, NormeZa[] normeZas) {
            this.CompositeService.CreateVersionsForUris(uris, versions, normeZas);
        }
        #endregion
        #region IVersionService
        /// <summary>
        /// Takes one URI string, here named versionUri, and returns the string from the first
        /// result slot of getFormulaForModelURI.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getFormulaForModelURI", ResponseElementName="getFormulaForModelURIResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string GetFormulaForModelUri(string versionUri) {
            object[] results = this.Invoke("GetFormulaForModelUri", new object[] {
                        versionUri});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// URI lookup returning VersionInfo; the id form follows, and GetVersionForUri and
        /// GetVersion return the full Version type.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getVersionInfoForURI", ResponseElementName="getVersionInfoForURIResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public VersionInfo GetVersionInfoForUri(string uri) {
            object[] results = this.Invoke("GetVersionInfoForUri", new object[] {
                        uri});
            return ((VersionInfo)(results[0]));
        }
        
        /// <summary>
        /// Integer-id counterpart of GetVersionInfoForUri.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getVersionInfo", ResponseElementName="getVersionInfoResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public VersionInfo GetVersionInfo(int id) {
            object[] results = this.Invoke("GetVersionInfo", new object[] {
                        id});
            return ((VersionInfo)(results[0]));
        }
        
        /// <summary>
        /// Returns a full Version by URI; a result of another type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getVersionForURI", ResponseElementName="getVersionForURIResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Version GetVersionForUri(string uri) {
            object[] results = this.Invoke("GetVersionForUri", new object[] {
                        uri});
            return ((Version)(results[0]));
        }
        
        /// <summary>
        /// Integer-id counterpart of GetVersionForUri.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getVersion", ResponseElementName="getVersionResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Version GetVersion(int id) {
            object[] results = this.Invoke("GetVersion", new object[] {
                        id});
            return ((Version)(results[0]));
        }
        
        /// <summary>
        /// Unlike the curve and profile deletes, version deletes carry a deleteData flag alongside
        /// the address.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="deleteVersionForURI", ResponseElementName="deleteVersionForURIResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteVersionForUri(string uri, bool deleteData) {
            // The array is uri then deleteData, with the bool boxed; the service receives both in
            // that order.
            this.Invoke("DeleteVersionForUri", new object[] {
                        uri,
                        deleteData});
        }
        
        /// <summary>
        /// Id-based delete with the same flag; the result of Invoke is ignored.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="deleteVersion", ResponseElementName="deleteVersionResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteVersion(int id, bool deleteData) {
            this.Invoke("DeleteVersion", new object[] {
                        id,
                        deleteData});
        }
        
        /// <summary>
        /// A version copy targets a profile (toProfileURI), whereas curve copies target a model;
        /// the other three arguments mirror CopyCurveForUri.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="copyVersionForURI", ResponseElementName="copyVersionForURIResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Version CopyVersionForUri(string versionURI, string toProfileURI, Version newVersion, int copyOptions) {
            object[] results = this.Invoke("CopyVersionForUri", new object[] {
                        versionURI,
                        toProfileURI,
                        newVersion,
                        copyOptions});
            return ((Version)(results[0]));
        }
        
        /// <summary>
        /// Id-based copy: versionId, toProfileId, newVersion, copyOptions, with both ids plain
        /// ints.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="copyVersion", ResponseElementName="copyVersionResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Version CopyVersion(int versionId, int toProfileId, Version newVersion, int copyOptions) {
            object[] results = this.Invoke("CopyVersion", new object[] {
                        versionId,
                        toProfileId,
                        newVersion,
                        copyOptions});
            return ((Version)(results[0]));
        }
        
        /// <summary>
        /// The version and its NormeZa are sent as two separate arguments in one request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="updateVersion", ResponseElementName="updateVersionResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Version UpdateVersion(Version version, NormeZa normeZa) {
            // Order is version, then normeZa. A null normeZa is sent as given.
            object[] results = this.Invoke("UpdateVersion", new object[] {
                        version,
                        normeZa});
            // The Version returned is read from the response; the NormeZa sent alongside it is not
            // returned by this method.
            return ((Version)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="createVersionForURI", ResponseElementName="createVersionForURIResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Version CreateVersionForUri(string uri, Version version, NormeZa normeZa) {
            // Three arguments go in order: uri, version, normeZa.
            object[] results = this.Invoke("CreateVersionForUri", new object[] {
                        uri,
                        version,
                        normeZa});
            // As with UpdateVersion, only the Version from the first result slot comes back to the
            // caller.
            return ((Version)(results[0]));
        }
        #endregion
        #region IServiceTemplate
        /// <summary>
        /// The IServiceTemplate region holds the batch profile operations, each a direct
        /// pass-through to CompositeService.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public ProfileInfo[] GetProfileInfosForUris(string[] uris) {
            // Forwards the URI array unchanged and returns CompositeService's ProfileInfo array as
            // is.
            return this.CompositeService.GetProfileInfosForUris(uris);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public ProfileInfo[] GetProfileInfos(int[] ids) {
            // Id-based counterpart of GetProfileInfosForUris.
            return this.CompositeService.GetProfileInfos(ids);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public Profile[] GetProfilesForUris(string[] uris) {
            // Returns full Profile objects for the URIs rather than ProfileInfo.
            return this.CompositeService.GetProfilesForUris(uris);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public Profile[] GetProfiles(int[] ids) {
            // Id-based counterpart of GetProfilesForUris.
            return this.CompositeService.GetProfiles(ids);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void DeleteProfilesForUris(string[] uris) {
            // Batch delete by URI; unlike the version batch deletes, there is no deleteData flag.
            this.CompositeService.DeleteProfilesForUris(uris);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void DeleteProfiles(int[] ids) {
            // Id-based batch delete, likewise without a flag.
            this.CompositeService.DeleteProfiles(ids);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public Profile[] UpdateProfiles(Profile[] profiles) {
            // Unlike UpdateVersions, profiles are updated from a single array with no companion
            // NormeZa array.
            return this.CompositeService.UpdateProfiles(profiles);
        }
        #endregion
        #region IProfileService
        /// <summary>
        /// Single-profile lookups follow the same id/URI and Info/full pattern as curves and
        /// versions.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getProfileInfoForURI", ResponseElementName="getProfileInfoForURIResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ProfileInfo GetProfileInfoForUri(string uri) {
            object[] results = this.Invoke("GetProfileInfoForUri", new object[] {
                        uri});
            return ((ProfileInfo)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getProfileInfo", ResponseElementName="getProfileInfoResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ProfileInfo GetProfileInfo(int id) {
            // Integer-id counterpart of GetProfileInfoForUri.
            object[] results = this.Invoke("GetProfileInfo", new object[] {
                        id});
            return ((ProfileInfo)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getProfileForURI", ResponseElementName="getProfileForURIResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Profile GetProfileForUri(string uri) {
            // Returns the full Profile for a URI; a result of another type throws
            // InvalidCastException at the cast.
            object[] results = this.Invoke("GetProfileForUri", new object[] {
                        uri});
            return ((Profile)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getProfile", ResponseElementName="getProfileResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Profile GetProfile(int id) {
            // Integer-id counterpart of GetProfileForUri.
            object[] results = this.Invoke("GetProfile", new object[] {
                        id});
            return ((Profile)(results[0]));
        }
        
        /// <summary>
        /// Void delete addressed by URI; the result of Invoke is not read.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="deleteProfileForURI", ResponseElementName="deleteProfileForURIResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteProfileForUri(string uri) {
            this.Invoke("DeleteProfileForUri", new object[] {
                        uri});
        }
        
        /// <summary>
        /// Void delete by integer id; the result of Invoke is likewise not read.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="deleteProfile", ResponseElementName="deleteProfileResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteProfile(int id) {
            this.Invoke("DeleteProfile", new object[] {
                        id});
        }
        
        /// <summary>
        /// Same shape as MoveCurveForUri: profile URI, destination model URI and name, all strings,
        /// so their order in the array matters and is not checked by the compiler.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="moveProfileForURI", ResponseElementName="moveProfileForURIResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Profile MoveProfileForUri(string profileURI, string toModelURI, string name) {
            object[] results = this.Invoke("MoveProfileForUri", new object[] {
                        profileURI,
                        toModelURI,
                        name});
            return ((Profile)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="moveProfile", ResponseElementName="moveProfileResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Profile MoveProfile(int profileId, int toModelId, string name) {
            // profileId and toModelId are both int; keep them in this order.
            object[] results = this.Invoke("MoveProfile", new object[] {
                        profileId,
                        toModelId,
                        name});
            return ((Profile)(results[0]));
        }
        
        /// <summary>
        /// Four arguments as for curve copies; copyOptions is forwarded as a plain int without
        /// interpretation.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="copyProfileForURI", ResponseElementName="copyProfileForURIResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Profile CopyProfileForUri(string profileURI, string toModelURI, Profile newProfile, int copyOptions) {
            object[] results = this.Invoke("CopyProfileForUri", new object[] {
                        profileURI,
                        toModelURI,
                        newProfile,
                        copyOptions});
            return ((Profile)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="copyProfile", ResponseElementName="copyProfileResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Profile CopyProfile(int profileId, int toModelId, Profile newProfile, int copyOptions) {
            // Id-based copy with the same four-argument order as CopyProfileForUri.
            object[] results = this.Invoke("CopyProfile", new object[] {
                        profileId,
                        toModelId,
                        newProfile,
                        copyOptions});
            return ((Profile)(results[0]));
        }
        
        /// <summary>
        /// Full-object update; the Profile returned comes from the first result slot.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="updateProfile", ResponseElementName="updateProfileResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Profile UpdateProfile(Profile profile) {
            object[] results = this.Invoke("UpdateProfile", new object[] {
                        profile});
            return ((Profile)(results[0]));
        }
        
        /// <summary>
        /// Creates under the given URI; uri precedes profile in the array.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="createProfileForURI", ResponseElementName="createProfileForURIResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Profile CreateProfileForUri(string uri, Profile profile) {
            object[] results = this.Invoke("CreateProfileForUri", new object[] {
                        uri,
                        profile});
            return ((Profile)(results[0]));
        }
        #endregion
        #region IModelService
        /// <summary>
        /// Takes a single template code rather than an array, but returns a Model array, forwarded
        /// from CompositeService.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public Model[] GetModelsForTemplate(string code) {
            return this.CompositeService.GetModelsForTemplate(code);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public Model[] GetModelsForUris(string[] uris) {
            // Batch model lookup by URI, passed straight through.
            return this.CompositeService.GetModelsForUris(uris);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public Model[] GetModels(int[] ids) {
            // Id-based counterpart of GetModelsForUris.
            return this.CompositeService.GetModels(ids);
        }
        
        /// <summary>
        /// uris and templateUris are forwarded as two parallel arrays; no length or pairing check
        /// is done here.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public Model[] GetOrUpdateModelsForUris(string[] uris, string[] templateUris) {
            return this.CompositeService.GetOrUpdateModelsForUris(uris, templateUris);
        }
        
        /// <summary>
        /// Batch update; the array CompositeService returns is handed back unchanged.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public Model[] UpdateModels(Model[] models) {
            return this.CompositeService.UpdateModels(models);
        }
        
        /// <summary>
        /// The only operation here with a value-type result; code and isView are sent in that
        /// order.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getModelCountForTemplate", ResponseElementName="getModelCountForTemplateResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public int GetModelCountForTemplate(string code, bool isView) {
            object[] results = this.Invoke("GetModelCountForTemplate", new object[] {
                        code,
                        isView});
            // Unboxing with (int) needs results[0] to be a boxed int: a null throws
            // NullReferenceException and a boxed value of another numeric type throws
            // InvalidCastException, unlike the reference-type casts elsewhere, which pass null
            // through.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// getModelDetails is a separate wire operation from getModel, although both take an id and
        /// return a Model.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getModelDetails", ResponseElementName="getModelDetailsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Model GetModelDetails(int id) {
            object[] results = this.Invoke("GetModelDetails", new object[] {
                        id});
            return ((Model)(results[0]));
        }
        
        /// <summary>
        /// URI counterpart of GetModelDetails.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getModelDetailsForURI", ResponseElementName="getModelDetailsForURIResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Model GetModelDetailsForUri(string uri) {
            object[] results = this.Invoke("GetModelDetailsForUri", new object[] {
                        uri});
            return ((Model)(results[0]));
        }
        
        /// <summary>
        /// Plain model lookup by URI, distinct from GetModelDetailsForUri.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getModelForURI", ResponseElementName="getModelForURIResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Model GetModelForUri(string uri) {
            object[] results = this.Invoke("GetModelForUri", new object[] {
                        uri});
            return ((Model)(results[0]));
        }
        
        /// <summary>
        /// Plain model lookup by id, distinct from GetModelDetails.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getModel", ResponseElementName="getModelResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Model GetModel(int id) {
            object[] results = this.Invoke("GetModel", new object[] {
                        id});
            return ((Model)(results[0]));
        }
        
        /// <summary>
        /// Unlike curve and profile copies, a model copy has no target argument: only the source
        /// id, the newModel value and copyOptions are sent.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="copyModel", ResponseElementName="copyModelResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Model CopyModel(int modelId, Model newModel, int copyOptions) {
            // Three values in order modelId, newModel, copyOptions; both ints are boxed.
            object[] results = this.Invoke("CopyModel", new object[] {
                        modelId,
                        newModel,
                        copyOptions});
            return ((Model)(results[0]));
        }
        
        /// <summary>
        /// Pairs with GetModelDetails: a separate update operation from UpdateModel, each returning
        /// the Model from the response.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="updateModelDetails", ResponseElementName="updateModelDetailsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Model UpdateModelDetails(Model model) {
            object[] results = this.Invoke("UpdateModelDetails", new object[] {
                        model});
            return ((Model)(results[0]));
        }
        
        /// <summary>
        /// Plain model update through the updateModel operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="updateModel", ResponseElementName="updateModelResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Model UpdateModel(Model model) {
            object[] results = this.Invoke("UpdateModel", new object[] {
                        model});
            return ((Model)(results[0]));
        }
        #endregion
        #region IModelPropertyService
        /// <summary>
        /// page and pageSize are forwarded without validation, so zero or negative values reach
        /// CompositeService unchanged.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public ModelProperty[] SearchModelProperties(PropertySearchCriteria criteria, int page, int pageSize) {
            return this.CompositeService.SearchModelProperties(criteria, page, pageSize);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public ModelPropertyValue[] GetModelPropertyForUris(string[] uris, string propertyName) {
            // Reads one named property for many model URIs; the property name is shared by all
            // URIs in the call.
            return this.CompositeService.GetModelPropertyForUris(uris, propertyName);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public PropertyTable GetAllModelPropertiesForUris(string[] uris) {
            // Returns a single PropertyTable covering all the given URIs, the same type
            // UpdateAllModelProperties sends back.
            return this.CompositeService.GetAllModelPropertiesForUris(uris);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public ViewPropertyTable GetCollectionPropertiesTable(int[] modelIds, string propertyName, string[] propertyNames) {
            // Takes both a single propertyName and a propertyNames array, passed on in that order
            // with the model ids first.
            return this.CompositeService.GetCollectionPropertiesTable(modelIds, propertyName, propertyNames);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public ViewPropertyTable GetCollectionPropertyTableForUris(string[] uris, string propertyName, string[] propertyNames) {
            // URI counterpart of GetCollectionPropertiesTable with the same argument order.
            return this.CompositeService.GetCollectionPropertyTableForUris(uris, propertyName, propertyNames);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public ModelPropertyVersion[] GetModelPropertyVersions(int modelId, int propertyId) {
            // Takes a model id and a property id and returns their ModelPropertyVersion array.
            return this.CompositeService.GetModelPropertyVersions(modelId, propertyId);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public ModelPropertyTable[] GetModelPropertyTablesForUris(string[] uris, string propertyName) {
            // Returns one ModelPropertyTable per lookup for the given URIs and property name, as
            // produced by CompositeService.
            return this.CompositeService.GetModelPropertyTablesForUris(uris, propertyName);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public ModelPropertyValue[] GetModelPropertiesForUris(string[] uris) {
            // Batch form of GetModelPropertiesForUri.
            return this.CompositeService.GetModelPropertiesForUris(uris);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public ModelPropertyValue[] GetModelPropertiesForUri(string uri) {
            // Single URI, yet it returns an array, because a model has several property values.
            return this.CompositeService.GetModelPropertiesForUri(uri);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public ModelPropertyValue[] GetModelProperties(int id) {
            // Id-based counterpart of GetModelPropertiesForUri.
            return this.CompositeService.GetModelProperties(id);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public ModelPropertyTable[] UpdateModelPropertyTablesForUris(string[] uris, ModelPropertyTable[] tables) {
            // uris and tables are parallel arrays; nothing here checks that their lengths match.
            return this.CompositeService.UpdateModelPropertyTablesForUris(uris, tables);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public ModelPropertyTable[] UpdateModelPropertyTables(int[] ids, ModelPropertyTable[] tables) {
            // Id-based counterpart of UpdateModelPropertyTablesForUris, with the same unchecked
            // pairing.
            return this.CompositeService.UpdateModelPropertyTables(ids, tables);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public ModelPropertyValue[] UpdateModelPropertiesForUri(string uri, ModelPropertyValue[] values) {
            // Replaces the property values of one model addressed by URI, returning what
            // CompositeService returns.
            return this.CompositeService.UpdateModelPropertiesForUri(uri, values);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public ModelPropertyValue[] UpdateModelProperties(int id, ModelPropertyValue[] values) {
            // Id-based counterpart of UpdateModelPropertiesForUri.
            return this.CompositeService.UpdateModelProperties(id, values);
        }
        #endregion
        /// <summary>
        /// Sits outside any region and goes through Invoke, unlike SearchModelProperties with the
        /// same parameters, which goes through CompositeService; it returns a single
        /// ModelPropertyTable rather than an array.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="searchCollectionProperties", ResponseElementName="searchCollectionPropertiesResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ModelPropertyTable SearchCollectionProperties(PropertySearchCriteria criteria, int page, int pageSize) {
            // criteria, page and pageSize go in that order, with both ints boxed.
            object[] results = this.Invoke("SearchCollectionProperties", new object[] {
                        criteria,
                        page,
                        pageSize});
            return ((ModelPropertyTable)(results[0]));
        }
        
        /// <summary>
        /// Void bulk write of a PropertyTable, the type GetAllModelPropertiesForUris returns, so a
        /// table read there can be sent back here.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="updateAllModelProperties", ResponseElementName="updateAllModelPropertiesResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void UpdateAllModelProperties(PropertyTable data) {
            this.Invoke("UpdateAllModelProperties", new object[] {
                        data});
        }
        
        /// <summary>
        /// Reads one named property table for a model addressed by URI; the URI precedes the
        /// property name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getModelPropertyTableForURI", ResponseElementName="getModelPropertyTableForURIResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ModelPropertyTable GetModelPropertyTableForUri(string uri, string propertyName) {
            object[] results = this.Invoke("GetModelPropertyTableForUri", new object[] {
                        uri,
                        propertyName});
            return ((ModelPropertyTable)(results[0]));
        }
        
        /// <summary>
        /// Id-based counterpart of GetModelPropertyTableForUri.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getModelPropertyTable", ResponseElementName="getModelPropertyTableResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public ModelPropertyTable GetModelPropertyTable(int id, string propertyName) {
            object[] results = this.Invoke("GetModelPropertyTable", new object[] {
                        id,
                        propertyName});
            // A null result passes through the reference cast as null; a result of another type
            // throws InvalidCastException.
            return ((ModelPropertyTable)(results[0]));
        }
    }
}
