/*
 * Acts as a client proxy for the security web service, covering workgroups, policy groups, users,
 * companies, the license agreement and logon state. Each method that takes or returns an array is
 * handed to a composite object reached through CompositeService. Each call on a single item, the
 * password calls, and the company, license and logon calls go out as SOAP requests through the
 * inherited Invoke, with explicit request and response element names. The composite object is
 * built on first use, chosen by Is5X, cached in _CompositeAPI and given this proxy as its
 * constructor argument. ResetCompositeAPI disposes it so the next use rebuilds it, and every
 * synchronous call has an Async twin that runs it through Task.Run.
 */
namespace ObteTo.Gdm.API {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using ObteTo.Gdm;
    
    
    #pragma warning disable 1591

    /// <summary>
    /// ComVisible(false) keeps this type out of COM exposure even when the assembly itself is
    /// COM-visible. Besides deriving from ServiceAPI, the class implements
    /// ISecurityCompositeService, which is also the type that CompositeService casts the cached
    /// composite object to, and ICompositeService.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class SecurityActionsService : ServiceAPI, ISecurityCompositeService, ICompositeService {
        /// <summary>
        /// Service path relative to the server root. The parameterless constructor appends it to
        /// the localhost root, and the ServerUri constructor passes it to the base constructor. The
        /// plain string constructor does not use it at all.
        /// </summary>
        protected const string CONTEXT_PATH =
                "security-ws/SecurityActionsService";

        /// <summary>
        /// Cached composite object, where null means either not built yet or reset. Only
        /// CompositeAPI assigns a new object here, and only ResetCompositeAPI disposes and clears
        /// it. HasCompositeAPI reads the field without building anything.
        /// </summary>
        private ServiceAPI _CompositeAPI;
            
        /// <summary>
        /// Like every array-based method in this class, this one does no work of its own. It reads
        /// CompositeService, which builds the composite object on first use, and returns whatever
        /// that object returns, null included. Exceptions from the composite object reach the
        /// caller unchanged.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public Workgroup[] GetAllWorkgroups() {
            return CompositeService.GetAllWorkgroups();
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public Workgroup[] GetWorkgroups(string username) {
            // The username is passed on as given, and this proxy does not check it for null or
            // empty values.
            return CompositeService.GetWorkgroups(username);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void DeleteWorkgroups(int[] ids) {
            // Ids reach the composite object as the same array in the same order. Duplicates and
            // an empty array are not filtered at this level.
            CompositeService.DeleteWorkgroups(ids);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void DeleteWorkgroupsForUris(string[] uris) {
            // URI form of the batch delete. It forwards the array untouched, just as the id form
            // does.
            CompositeService.DeleteWorkgroupsForUris(uris);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void MapWorkgroups(
                int[] addWorkgroupIds, 
                int[] removeWorkgroupIds, 
                int userId) {
            // Additions, removals and the target user travel together in one forwarded call. This
            // method does nothing about an id that appears in both lists, so that case is left
            // entirely to the composite object.
            CompositeService.MapWorkgroups(addWorkgroupIds, removeWorkgroupIds, userId);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void MapWorkgroupsForUris(
                string[] addWorkgroupUris, 
                string[] removeWorkgroupUris, 
                string userUri) {
            // Same pairing of add and remove lists as MapWorkgroups, but keyed by URIs, including
            // the user. It is forwarded as-is.
            CompositeService.MapWorkgroupsForUris(addWorkgroupUris, removeWorkgroupUris, userUri);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void MapPolicyGroups(
                int[] addPolicyGroupIds, 
                int[] removePolicyGroupIds, 
                int workgroupId) {
            // Here the target is a workgroup rather than a user: policy groups are added to or
            // removed from the workgroup given by workgroupId.
            CompositeService.MapPolicyGroups(addPolicyGroupIds, removePolicyGroupIds, workgroupId);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void MapPolicyGroupsForUris(
                string[] addPolicyGroupUris, 
                string[] removePolicyGroupUris, 
                string workgroupUri) {
            // URI counterpart of MapPolicyGroups. All three arguments are forwarded unchanged.
            CompositeService.MapPolicyGroupsForUris(addPolicyGroupUris, removePolicyGroupUris, workgroupUri);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public Workgroup[] UpdateWorkgroups(Workgroup[] workgroups) {
            // The result is the composite object's return value. Nothing here copies it back into
            // the array that was passed in.
            return CompositeService.UpdateWorkgroups(workgroups);
        }

        /// <summary>
        /// Unlike the forwarding methods, this one calls the SOAP endpoint at Url directly. The
        /// attribute fixes the wire format: an empty action string, request element
        /// getWorkgroupForName, response element getWorkgroupForNameResponse, and the shared
        /// namespace for both. The return value is read from the element named return.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", 
                RequestElementName="getWorkgroupForName", 
                ResponseElementName="getWorkgroupForNameResponse", 
                RequestNamespace="http://services.example", 
                ResponseNamespace="http://services.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Workgroup GetWorkgroupForName(string name) {
            // The string given to Invoke must stay equal to this method's C# name, because the
            // SOAP client protocol finds the method's attributes by that name; renaming one
            // without the other breaks the call. Invoke hands back the response values as an
            // array, and element 0 is cast to Workgroup. A null there casts to null.
            return ((Workgroup)(Invoke("GetWorkgroupForName", new object[] {
                        name})[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", 
                RequestElementName="deleteWorkgroup", 
                ResponseElementName="deleteWorkgroupResponse", 
                RequestNamespace="http://services.example", 
                ResponseNamespace="http://services.example")]
        public void DeleteWorkgroup(int id) {
            // For a void call the array returned by Invoke is discarded, so a failure shows up
            // only as an exception thrown from Invoke.
            Invoke("DeleteWorkgroup", new object[] {
                        id});
        }
        
        /// <summary>
        /// The wire element is spelled ForURI while the C# method says ForUri. The attribute
        /// carries the wire spelling, and the string passed to Invoke must keep the C# spelling.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", 
                RequestElementName="deleteWorkgroupForURI", 
                ResponseElementName="deleteWorkgroupForURIResponse", 
                RequestNamespace="http://services.example", 
                ResponseNamespace="http://services.example")]
        public void DeleteWorkgroupForUri(string uri) {
            // The URI is sent as the single parameter, and no result is read back.
            Invoke("DeleteWorkgroupForUri", new object[] {
                        uri});
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", 
                RequestElementName="updateWorkgroup", 
                ResponseElementName="updateWorkgroupResponse", 
                RequestNamespace="http://services.example", 
                ResponseNamespace="http://services.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Workgroup UpdateWorkgroup(Workgroup workgroup) {
            // The workgroup sent back by the server, not the argument, is returned after casting
            // element 0.
            return ((Workgroup)(Invoke("UpdateWorkgroup", new object[] {
                        workgroup})[0]));
        }

        /// <summary>
        /// Policies come back here as plain strings, unlike GetUserPolicies, which returns Policy
        /// objects.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public string[] GetAllPolicies() {
            return CompositeService.GetAllPolicies();
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public PolicyGroup[] GetAllPolicyGroups() {
            // Forwarded with no arguments, and the array the composite object returns is passed
            // straight back.
            return CompositeService.GetAllPolicyGroups();
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public PolicyGroup[] GetPolicyGroups(string username) {
            // Per-user lookup of policy groups, forwarded with the username unchanged.
            return CompositeService.GetPolicyGroups(username);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void DeletePolicyGroups(int[] ids) {
            // Batch delete of policy groups by id, forwarded as-is.
            CompositeService.DeletePolicyGroups(ids);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void DeletePolicyGroupsForUris(string[] uris) {
            // Batch delete of policy groups by URI, forwarded as-is.
            CompositeService.DeletePolicyGroupsForUris(uris);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public PolicyGroup[] UpdatePolicyGroups(PolicyGroup[] policyGroups) {
            // Returns the composite object's result array rather than the one passed in.
            return CompositeService.UpdatePolicyGroups(policyGroups);
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", 
                RequestElementName="getPolicyGroupForName", 
                ResponseElementName="getPolicyGroupForNameResponse", 
                RequestNamespace="http://services.example", 
                ResponseNamespace="http://services.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public PolicyGroup GetPolicyGroupForName(string name) {
            // Single lookup by name through Invoke, with element 0 cast to PolicyGroup.
            return ((PolicyGroup)(Invoke("GetPolicyGroupForName", new object[] {
                        name})[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", 
                RequestElementName="getPolicyGroup", 
                ResponseElementName="getPolicyGroupResponse", 
                RequestNamespace="http://services.example", 
                ResponseNamespace="http://services.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public PolicyGroup GetPolicyGroup(int id) {
            // The int id is boxed into the argument array, and the reply's element 0 is cast to
            // PolicyGroup.
            return ((PolicyGroup)(Invoke("GetPolicyGroup", new object[] {
                        id})[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", 
                RequestElementName="deletePolicyGroup", 
                ResponseElementName="deletePolicyGroupResponse", 
                RequestNamespace="http://services.example", 
                ResponseNamespace="http://services.example")]
        public void DeletePolicyGroup(int id) {
            // Void single delete, so failures surface only as exceptions from Invoke.
            Invoke("DeletePolicyGroup", new object[] {
                        id});
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", 
                RequestElementName="deletePolicyGroupForURI", 
                ResponseElementName="deletePolicyGroupForURIResponse", 
                RequestNamespace="http://services.example", 
                ResponseNamespace="http://services.example")]
        public void DeletePolicyGroupForUri(string uri) {
            // Same ForURI wire spelling as the workgroup case, while the Invoke string stays
            // DeletePolicyGroupForUri.
            Invoke("DeletePolicyGroupForUri", new object[] {
                        uri});
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", 
                RequestElementName="updatePolicyGroup", 
                ResponseElementName="updatePolicyGroupResponse", 
                RequestNamespace="http://services.example", 
                ResponseNamespace="http://services.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public PolicyGroup UpdatePolicyGroup(PolicyGroup policyGroup) {
            // Returns the updated policy group taken from the reply, not the one passed in.
            return ((PolicyGroup)(Invoke("UpdatePolicyGroup", new object[] {
                        policyGroup})[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public Policy[] GetUserPolicies(string username) {
            // Returns Policy objects for one user, forwarded through the composite object.
            return CompositeService.GetUserPolicies(username);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public string[] GetUserWorkgroupNames(string username) {
            // Names only, as strings, for one user, forwarded through the composite object.
            return CompositeService.GetUserWorkgroupNames(username);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public User[] GetAllUsers() {
            // No arguments; the composite object supplies the whole user list.
            return CompositeService.GetAllUsers();
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void DeleteUsers(int[] ids) {
            // Batch delete of users by id, forwarded unchanged.
            CompositeService.DeleteUsers(ids);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void DeleteUsersForUris(string[] uris) {
            // Batch delete of users by URI, forwarded unchanged.
            CompositeService.DeleteUsersForUris(uris);
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", 
                RequestElementName="getUserForName", 
                ResponseElementName="getUserForNameResponse", 
                RequestNamespace="http://services.example", 
                ResponseNamespace="http://services.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public User GetUserForName(string name) {
            // Single user lookup through Invoke, with element 0 cast to User.
            return ((User)(Invoke("GetUserForName", new object[] {
                        name})[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", 
                RequestElementName="deleteUser", 
                ResponseElementName="deleteUserResponse", 
                RequestNamespace="http://services.example", 
                ResponseNamespace="http://services.example")]
        public void DeleteUser(int id) {
            // Void single delete by id through Invoke.
            Invoke("DeleteUser", new object[] {
                        id});
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", 
                RequestElementName="deleteUserForURI", 
                ResponseElementName="deleteUserForURIResponse", 
                RequestNamespace="http://services.example", 
                ResponseNamespace="http://services.example")]
        public void DeleteUserForUri(string uri) {
            // ForURI on the wire, ForUri in the Invoke string, as for the other URI deletes.
            Invoke("DeleteUserForUri", new object[] {
                        uri});
        }
        
        /// <summary>
        /// EditorBrowsable Never hides this method from IntelliSense, and its Async twin is hidden
        /// the same way. It remains public and callable.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", 
                RequestElementName="resetUserPassword", 
                ResponseElementName="resetUserPasswordResponse", 
                RequestNamespace="http://services.example", 
                ResponseNamespace="http://services.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public bool ResetUserPassword(string username, string newPassword) {
            // The username and new password are sent in that order. Element 0 is unboxed to bool,
            // so a null there throws NullReferenceException rather than yielding false, and a
            // boxed value of another type throws InvalidCastException.
            return ((bool)(Invoke("ResetUserPassword", new object[] {
                        username,
                        newPassword})[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", 
                RequestElementName="changeUserPassword", 
                ResponseElementName="changeUserPasswordResponse", 
                RequestNamespace="http://services.example", 
                ResponseNamespace="http://services.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public bool ChangeUserPassword(string oldPassword, string newPassword) {
            // Only the old and new passwords are sent and no username parameter exists. The same
            // unboxing rule as ResetUserPassword applies to the bool result.
            return ((bool)(Invoke("ChangeUserPassword", new object[] {
                        oldPassword,
                        newPassword})[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", 
                RequestElementName="updateUser", 
                ResponseElementName="updateUserResponse", 
                RequestNamespace="http://services.example", 
                ResponseNamespace="http://services.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public User UpdateUser(User user) {
            // Returns the user from the reply, cast from element 0.
            return ((User)(Invoke("UpdateUser", new object[] {
                        user})[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public CompanyInfo[] GetAllCompanies() {
            // This is the only company call routed through the composite object, since it is also
            // the only one returning an array.
            return CompositeService.GetAllCompanies();
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", 
                RequestElementName="getUserCompany", 
                ResponseElementName="getUserCompanyResponse", 
                RequestNamespace="http://services.example", 
                ResponseNamespace="http://services.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CompanyInfo GetUserCompany() {
            // An empty argument array means the request carries no parameters, and the reply's
            // element 0 is cast to CompanyInfo.
            return ((CompanyInfo)(Invoke("GetUserCompany", new object[0])[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", 
                RequestElementName="getCompanyForCode", 
                ResponseElementName="getCompanyForCodeResponse", 
                RequestNamespace="http://services.example", 
                ResponseNamespace="http://services.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CompanyInfo GetCompanyForCode(string code) {
            // Lookup by code string, with the result cast to CompanyInfo.
            return ((CompanyInfo)(Invoke("GetCompanyForCode", new object[] {
                        code})[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", 
                RequestElementName="deleteCompany", 
                ResponseElementName="deleteCompanyResponse", 
                RequestNamespace="http://services.example", 
                ResponseNamespace="http://services.example")]
        public void DeleteCompany(int id) {
            // Void delete by int id through Invoke.
            Invoke("DeleteCompany", new object[] {
                        id});
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", 
                RequestElementName="updateCompany", 
                ResponseElementName="updateCompanyResponse", 
                RequestNamespace="http://services.example", 
                ResponseNamespace="http://services.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CompanyInfo UpdateCompany(CompanyInfo company) {
            // Returns the company from the reply rather than the argument.
            return ((CompanyInfo)(Invoke("UpdateCompany", new object[] {
                        company})[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", 
                RequestElementName="createCompanyAdmin", 
                ResponseElementName="createCompanyAdminResponse", 
                RequestNamespace="http://services.example", 
                ResponseNamespace="http://services.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CompanyInfo CreateCompanyAdmin(CompanyInfo company, Workgroup workgroup) {
            // The company and workgroup are sent in this order, which matches the parameter order
            // of the method. The returned CompanyInfo comes from the reply.
            return ((CompanyInfo)(Invoke("CreateCompanyAdmin", new object[] {
                        company,
                        workgroup})[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", 
                RequestElementName="getLicenseAgreement", 
                ResponseElementName="getLicenseAgreementResponse", 
                RequestNamespace="http://services.example", 
                ResponseNamespace="http://services.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string GetLicenseAgreement() {
            // Element 0 is cast to string, and a null reply value gives null.
            return ((string)(Invoke("GetLicenseAgreement", new object[0])[0]));
        }

        /// <summary>
        /// OneWay=true marks this as a one-way SOAP call, so the client does not wait for the
        /// operation's result and no return value or operation fault comes back through this
        /// method.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", 
                RequestElementName="updateUserLicenseAgreement", 
                ResponseElementName="updateUserLicenseAgreementResponse", 
                OneWay=true, 
                RequestNamespace="http://services.example", 
                ResponseNamespace="http://services.example")]
        public void UpdateUserLicenseAgreement() {
            // An empty argument array sends no parameters, and there is no result to read.
            Invoke("UpdateUserLicenseAgreement", new object[] {
                    });
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", 
                RequestElementName="resetUsersLicenseAgreement", 
                ResponseElementName="resetUsersLicenseAgreementResponse", 
                OneWay=true, 
                RequestNamespace="http://services.example", 
                ResponseNamespace="http://services.example")]
        public void ResetUsersLicenseAgreement() {
            // One-way like UpdateUserLicenseAgreement, with no parameters and no result.
            Invoke("ResetUsersLicenseAgreement", new object[] {
                    });
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", 
                RequestElementName="getLogonOptions", 
                ResponseElementName="getLogonOptionsResponse", 
                RequestNamespace="http://services.example", 
                ResponseNamespace="http://services.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public int GetLogonOptions() {
            // Element 0 is unboxed to int, so a null there throws NullReferenceException. The
            // integer is returned without being interpreted here.
            return ((int)(Invoke("GetLogonOptions", new object[0])[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", 
                RequestElementName="logoffUser", 
                ResponseElementName="logoffUserResponse", 
                OneWay=true, 
                RequestNamespace="http://services.example", 
                ResponseNamespace="http://services.example")]
        public void LogoffUser() {
            // One-way call with no parameters, so the method returns without any result from the
            // server.
            Invoke("LogoffUser", new object[] {
                    });
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", 
                RequestElementName="loginUser", 
                ResponseElementName="loginUserResponse", 
                OneWay=true, 
                RequestNamespace="http://services.example", 
                ResponseNamespace="http://services.example")]
        public void LoginUser() {
            // One-way with an empty argument list; no credentials are passed as parameters of this
            // call.
            Invoke("LoginUser", new object[] {
                    });
        }

        /// <summary>
        /// Internal, so only code in this assembly can reach the composite object, and it is hidden
        /// from IntelliSense.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal ISecurityCompositeService CompositeService {
            // The getter goes through CompositeAPI, so the first read builds and caches the
            // composite object. The cast throws InvalidCastException if the built object does not
            // implement ISecurityCompositeService.
            get { return (ISecurityCompositeService) CompositeAPI; }
        }

        /// <summary>
        /// Returns the SecurityCompositeService.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override ServiceAPI CompositeAPI {
          get {
            // Returning the cached object means every call on this instance shares a single
            // composite object until ResetCompositeAPI runs.
            if (_CompositeAPI != null)
              return _CompositeAPI;

            // Is5X is consulted only at build time, so a later change has no effect until the
            // cache is reset. Both variants receive this proxy as their constructor argument.
            if (Is5X)
              _CompositeAPI = new SecurityCompositeService2(this);
            else
              _CompositeAPI = new SecurityCompositeService1(this);
            // The new object is stored before it is returned, so the next read takes the cached
            // branch.
            return _CompositeAPI;
          }
        }

        /// <summary>
        /// Tell whether the composite API was created or not.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override bool HasCompositeAPI {
          get {
            // Reads the field directly, because going through CompositeAPI would build the object
            // just to check whether it exists.
            return _CompositeAPI != null;
          }
        }

        /// <summary>
        /// Reset the cached composite API.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void ResetCompositeAPI() {
          // When nothing is cached there is nothing to dispose, so a reset before first use, or a
          // second reset in a row, does nothing.
          if (_CompositeAPI == null)
            return;
          // The object is disposed before its reference is dropped; once the field is cleared the
          // old object could no longer be reached to dispose it.
          _CompositeAPI.Dispose();
          // Clearing the field makes the next CompositeAPI read build a fresh object and read Is5X
          // again.
          _CompositeAPI = null;
        }

        /// <summary>
        /// Default constructor. Points at the service installed locally on port 80.
        /// </summary>
        public SecurityActionsService() {
            Url = "http://localhost:80/" + CONTEXT_PATH;
        }

        /// <summary>
        /// Constructor. Points at the service installed at the given server URL.
        /// </summary>
        public SecurityActionsService(string serverUrl) {
            // The URL is used exactly as given and CONTEXT_PATH is not appended, so the caller
            // must pass the full service address rather than only the server root.
            Url = serverUrl;
        }

        /// <summary>
        /// Constructor. Points at the service installed in the context path at the given server URL.
        /// </summary>
        public SecurityActionsService(ServerUri serverUri) : base(serverUri, CONTEXT_PATH) {
        }

        /// <summary>
        /// Constructor. Points at the given service, "context-path/sevice-name", installed at the given server URL.
        /// </summary>
        public SecurityActionsService(ServerUri serverUri, string service) : base(serverUri, service) {
        }

        /// <summary>
        /// Asynchronous version of GetAllWorkgroups()
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<Workgroup[]> GetAllWorkgroupsAsync() {
          // Task.Run queues the blocking SOAP call on a thread pool thread, so the wait ties up a
          // pool thread rather than being asynchronous I/O. An exception from GetAllWorkgroups
          // faults the returned task and is rethrown on await.
          return System.Threading.Tasks.Task.Run(() => GetAllWorkgroups());
        }
        
        /// <summary>
        /// Asynchronous version of GetWorkgroups()
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<Workgroup[]> GetWorkgroupsAsync(string username) {
          // The lambda captures username at call time, and the string is then passed unchanged to
          // GetWorkgroups on the pool thread.
          return System.Threading.Tasks.Task.Run(() => GetWorkgroups(username));
        }
        
        /// <summary>
        /// Asynchronous version of DeleteWorkgroups()
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteWorkgroupsAsync(int[] ids) {
          // The lambda captures the ids array reference, not a copy, so changing its contents
          // before the task runs changes what gets deleted.
          return System.Threading.Tasks.Task.Run(() => { DeleteWorkgroups(ids); });
        }
        
        /// <summary>
        /// Asynchronous version of DeleteWorkgroupsForUris()
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteWorkgroupsForUrisAsync(string[] uris) {
          // Same capture rule as DeleteWorkgroupsAsync: the uris array is shared with the caller
          // until the task runs.
          return System.Threading.Tasks.Task.Run(() => { DeleteWorkgroupsForUris(uris); });
        }
        
        /// <summary>
        /// Asynchronous version of MapWorkgroups()
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task MapWorkgroupsAsync(int[] addWorkgroupIds, int[] removeWorkgroupIds, int userId) {
          // userId is an int and is fixed at the moment of the call, while both arrays stay shared
          // with the caller until the task runs.
          return System.Threading.Tasks.Task.Run(() => { MapWorkgroups(addWorkgroupIds, removeWorkgroupIds, userId); });
        }
        
        /// <summary>
        /// Asynchronous version of MapWorkgroupsForUris()
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task MapWorkgroupsForUrisAsync(string[] addWorkgroupUris, string[] removeWorkgroupUris, string userUri) {
          // Wraps MapWorkgroupsForUris on the thread pool, with the same capture behaviour as
          // MapWorkgroupsAsync.
          return System.Threading.Tasks.Task.Run(() => { MapWorkgroupsForUris(addWorkgroupUris, removeWorkgroupUris, userUri); });
        }
        
        /// <summary>
        /// Asynchronous version of MapPolicyGroups()
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task MapPolicyGroupsAsync(int[] addPolicyGroupIds, int[] removePolicyGroupIds, int workgroupId) {
          // Wraps MapPolicyGroups on the thread pool; the workgroup id is captured by value.
          return System.Threading.Tasks.Task.Run(() => { MapPolicyGroups(addPolicyGroupIds, removePolicyGroupIds, workgroupId); });
        }
        
        /// <summary>
        /// Asynchronous version of MapPolicyGroupsForUris()
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task MapPolicyGroupsForUrisAsync(string[] addPolicyGroupUris, string[] removePolicyGroupUris, string workgroupUri) {
          // Wraps MapPolicyGroupsForUris on the thread pool, with the arrays captured by
          // reference.
          return System.Threading.Tasks.Task.Run(() => { MapPolicyGroupsForUris(addPolicyGroupUris, removePolicyGroupUris, workgroupUri); });
        }
        
        /// <summary>
        /// Asynchronous version of UpdateWorkgroups()
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<Workgroup[]> UpdateWorkgroupsAsync(Workgroup[] workgroups) {
          // The task's result is the array that UpdateWorkgroups returns.
          return System.Threading.Tasks.Task.Run(() => UpdateWorkgroups(workgroups));
        }
        
        /// <summary>
        /// Asynchronous version of GetWorkgroupForName()
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<Workgroup> GetWorkgroupForNameAsync(string name) {
          // The task result is whatever GetWorkgroupForName casts from the reply, including null.
          return System.Threading.Tasks.Task.Run(() => GetWorkgroupForName(name));
        }
        
        /// <summary>
        /// Asynchronous version of DeleteWorkgroup()
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteWorkgroupAsync(int id) {
          // A plain Task with no result; a failure shows up as a faulted task.
          return System.Threading.Tasks.Task.Run(() => { DeleteWorkgroup(id); });
        }
        
        /// <summary>
        /// Asynchronous version of DeleteWorkgroupForUri()
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteWorkgroupForUriAsync(string uri) {
          // Wraps DeleteWorkgroupForUri on the thread pool, with no result.
          return System.Threading.Tasks.Task.Run(() => { DeleteWorkgroupForUri(uri); });
        }
        
        /// <summary>
        /// Asynchronous version of UpdateWorkgroup()
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<Workgroup> UpdateWorkgroupAsync(Workgroup workgroup) {
          // The task result is the updated workgroup from the reply.
          return System.Threading.Tasks.Task.Run(() => UpdateWorkgroup(workgroup));
        }
        
        /// <summary>
        /// Asynchronous version of GetAllPolicies()
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<string[]> GetAllPoliciesAsync() {
          // The task result is the string array of policies.
          return System.Threading.Tasks.Task.Run(() => GetAllPolicies());
        }
        
        /// <summary>
        /// Asynchronous version of GetAllPolicyGroups()
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<PolicyGroup[]> GetAllPolicyGroupsAsync() {
          // Wraps GetAllPolicyGroups on the thread pool.
          return System.Threading.Tasks.Task.Run(() => GetAllPolicyGroups());
        }
        
        /// <summary>
        /// Asynchronous version of GetPolicyGroups()
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<PolicyGroup[]> GetPolicyGroupsAsync(string username) {
          // Wraps GetPolicyGroups with the captured username.
          return System.Threading.Tasks.Task.Run(() => GetPolicyGroups(username));
        }
        
        /// <summary>
        /// Asynchronous version of DeletePolicyGroups()
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeletePolicyGroupsAsync(int[] ids) {
          // Captures the ids array reference, as DeleteWorkgroupsAsync does.
          return System.Threading.Tasks.Task.Run(() => { DeletePolicyGroups(ids); });
        }
        
        /// <summary>
        /// Asynchronous version of DeletePolicyGroupsForUris()
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeletePolicyGroupsForUrisAsync(string[] uris) {
          // Captures the uris array reference, as DeleteWorkgroupsForUrisAsync does.
          return System.Threading.Tasks.Task.Run(() => { DeletePolicyGroupsForUris(uris); });
        }
        
        /// <summary>
        /// Asynchronous version of UpdatePolicyGroups()
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<PolicyGroup[]> UpdatePolicyGroupsAsync(PolicyGroup[] policyGroups) {
          // The task result is the array returned by UpdatePolicyGroups.
          return System.Threading.Tasks.Task.Run(() => UpdatePolicyGroups(policyGroups));
        }
        
        /// <summary>
        /// Asynchronous version of GetPolicyGroupForName()
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<PolicyGroup> GetPolicyGroupForNameAsync(string name) {
          // Wraps the Invoke-based lookup by name.
          return System.Threading.Tasks.Task.Run(() => GetPolicyGroupForName(name));
        }
        
        /// <summary>
        /// Asynchronous version of GetPolicyGroup()
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<PolicyGroup> GetPolicyGroupAsync(int id) {
          // The int id is captured by value at call time.
          return System.Threading.Tasks.Task.Run(() => GetPolicyGroup(id));
        }
        
        /// <summary>
        /// Asynchronous version of DeletePolicyGroup()
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeletePolicyGroupAsync(int id) {
          // A plain Task that faults if DeletePolicyGroup throws.
          return System.Threading.Tasks.Task.Run(() => { DeletePolicyGroup(id); });
        }
        
        /// <summary>
        /// Asynchronous version of DeletePolicyGroupForUri()
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeletePolicyGroupForUriAsync(string uri) {
          // Wraps DeletePolicyGroupForUri on the thread pool.
          return System.Threading.Tasks.Task.Run(() => { DeletePolicyGroupForUri(uri); });
        }
        
        /// <summary>
        /// Asynchronous version of UpdatePolicyGroup()
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<PolicyGroup> UpdatePolicyGroupAsync(PolicyGroup policyGroup) {
          // The task result is the updated policy group from the reply.
          return System.Threading.Tasks.Task.Run(() => UpdatePolicyGroup(policyGroup));
        }
        
        /// <summary>
        /// Asynchronous version of GetUserPolicies()
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<Policy[]> GetUserPoliciesAsync(string username) {
          // The task result is the Policy array for the user.
          return System.Threading.Tasks.Task.Run(() => GetUserPolicies(username));
        }
        
        /// <summary>
        /// Asynchronous version of GetUserWorkgroupNames()
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<string[]> GetUserWorkgroupNamesAsync(string username) {
          // The task result is the user's workgroup names.
          return System.Threading.Tasks.Task.Run(() => GetUserWorkgroupNames(username));
        }
        
        /// <summary>
        /// Asynchronous version of GetAllUsers()
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<User[]> GetAllUsersAsync() {
          // Wraps GetAllUsers on the thread pool.
          return System.Threading.Tasks.Task.Run(() => GetAllUsers());
        }
        
        /// <summary>
        /// Asynchronous version of DeleteUsers()
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteUsersAsync(int[] ids) {
          // The ids array is shared with the caller until the task runs.
          return System.Threading.Tasks.Task.Run(() => { DeleteUsers(ids); });
        }
        
        /// <summary>
        /// Asynchronous version of DeleteUsersForUris()
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteUsersForUrisAsync(string[] uris) {
          // The uris array is shared with the caller until the task runs.
          return System.Threading.Tasks.Task.Run(() => { DeleteUsersForUris(uris); });
        }
        
        /// <summary>
        /// Asynchronous version of GetUserForName()
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<User> GetUserForNameAsync(string name) {
          // Wraps GetUserForName, and the result may be null.
          return System.Threading.Tasks.Task.Run(() => GetUserForName(name));
        }
        
        /// <summary>
        /// Asynchronous version of DeleteUser()
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteUserAsync(int id) {
          // The int id is fixed at call time.
          return System.Threading.Tasks.Task.Run(() => { DeleteUser(id); });
        }
        
        /// <summary>
        /// Asynchronous version of DeleteUserForUri()
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteUserForUriAsync(string uri) {
          // Wraps DeleteUserForUri on the thread pool.
          return System.Threading.Tasks.Task.Run(() => { DeleteUserForUri(uri); });
        }
        
        /// <summary>
        /// Asynchronous version of ResetUserPassword()
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public System.Threading.Tasks.Task<bool> ResetUserPasswordAsync(string username, string newPassword) {
          // Hidden from IntelliSense like ResetUserPassword itself. A null bool in the reply makes
          // the task fault with NullReferenceException.
          return System.Threading.Tasks.Task.Run(() => ResetUserPassword(username, newPassword));
        }
        
        /// <summary>
        /// Asynchronous version of ChangeUserPassword()
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public System.Threading.Tasks.Task<bool> ChangeUserPasswordAsync(string oldPassword, string newPassword) {
          // Hidden like ChangeUserPassword, and it has the same unboxing behaviour for the bool
          // result.
          return System.Threading.Tasks.Task.Run(() => ChangeUserPassword(oldPassword, newPassword));
        }
        
        /// <summary>
        /// Asynchronous version of UpdateUser()
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<User> UpdateUserAsync(User user) {
          // The task result is the user returned by UpdateUser.
          return System.Threading.Tasks.Task.Run(() => UpdateUser(user));
        }
        
        /// <summary>
        /// Asynchronous version of GetAllCompanies()
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<CompanyInfo[]> GetAllCompaniesAsync() {
          // Wraps the composite-backed company listing.
          return System.Threading.Tasks.Task.Run(() => GetAllCompanies());
        }
        
        /// <summary>
        /// Asynchronous version of GetUserCompany()
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<CompanyInfo> GetUserCompanyAsync() {
          // Wraps the parameterless GetUserCompany call.
          return System.Threading.Tasks.Task.Run(() => GetUserCompany());
        }
        
        /// <summary>
        /// Asynchronous version of GetCompanyForCode()
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<CompanyInfo> GetCompanyForCodeAsync(string code) {
          // The code string is captured and passed unchanged.
          return System.Threading.Tasks.Task.Run(() => GetCompanyForCode(code));
        }
        
        /// <summary>
        /// Asynchronous version of DeleteCompany()
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task DeleteCompanyAsync(int id) {
          // The int id is captured by value.
          return System.Threading.Tasks.Task.Run(() => { DeleteCompany(id); });
        }
        
        /// <summary>
        /// Asynchronous version of UpdateCompany()
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<CompanyInfo> UpdateCompanyAsync(CompanyInfo company) {
          // The task result is the company from the reply.
          return System.Threading.Tasks.Task.Run(() => UpdateCompany(company));
        }
        
        /// <summary>
        /// Asynchronous version of CreateCompanyAdmin()
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<CompanyInfo> CreateCompanyAdminAsync(CompanyInfo company, Workgroup workgroup) {
          // Both objects are captured by reference and sent in company, workgroup order.
          return System.Threading.Tasks.Task.Run(() => CreateCompanyAdmin(company, workgroup));
        }
        
        /// <summary>
        /// Asynchronous version of GetLicenseAgreement()
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<string> GetLicenseAgreementAsync() {
          // The task result is the agreement string, possibly null.
          return System.Threading.Tasks.Task.Run(() => GetLicenseAgreement());
        }
        
        /// <summary>
        /// Asynchronous version of UpdateUserLicenseAgreement()
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task UpdateUserLicenseAgreementAsync() {
          // The task completes when the one-way call returns, which does not mean the server has
          // finished the update.
          return System.Threading.Tasks.Task.Run(() => { UpdateUserLicenseAgreement(); });
        }
        
        /// <summary>
        /// Asynchronous version of ResetUsersLicenseAgreement()
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task ResetUsersLicenseAgreementAsync() {
          // Same completion rule as UpdateUserLicenseAgreementAsync, since the wrapped call is
          // one-way.
          return System.Threading.Tasks.Task.Run(() => { ResetUsersLicenseAgreement(); });
        }
        
        /// <summary>
        /// Asynchronous version of GetLogonOptions()
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task<int> GetLogonOptionsAsync() {
          // A null reply value makes this task fault rather than yield zero.
          return System.Threading.Tasks.Task.Run(() => GetLogonOptions());
        }
        
        /// <summary>
        /// Asynchronous version of LogoffUser()
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task LogoffUserAsync() {
          // Completes once the one-way LogoffUser call returns.
          return System.Threading.Tasks.Task.Run(() => { LogoffUser(); });
        }
        
        /// <summary>
        /// Asynchronous version of LoginUser()
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Threading.Tasks.Task LoginUserAsync() {
          // Completes once the one-way LoginUser call returns; exceptions thrown while sending the
          // request fault the task.
          return System.Threading.Tasks.Task.Run(() => { LoginUser(); });
        }
    }
}
#pragma warning restore 1591
