/*
 * A client for a remote group-management web service: it lists, searches, creates, updates, moves,
 * copies and deletes groups, and adds or removes the models they hold. Some operations forward
 * unchanged to a helper object reached through CompositeService. The rest call Invoke directly
 * with an operation name and an argument array, and cast the first element of the reply. The
 * helper is built lazily on first use, cached in _CompositeAPI, and chosen by Is5X at that moment.
 * ResetCompositeAPI disposes and clears it so the next call builds a new one. Every Async method
 * runs its synchronous twin on the thread pool.
 */
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace ObteTo.Gdm.API {
    
    /// <summary>
    /// ComVisible(false) keeps the class hidden from COM callers. The class implements
    /// IGroupCompositeService itself, and the helper is cast to that same interface. So each
    /// delegating method forwards to a member of the same name and parameters, and a change to one
    /// signature must be matched on both sides.
    /// </summary>
    [ComVisible(false)]
    public class GroupActionsService : ServiceAPI, IGroupCompositeService, ICompositeService {

        /// <summary>
        /// The constructor that takes a ServerUri hands this path to the base class. The
        /// parameterless constructor writes the same path inside a literal URL, so editing one does
        /// not update the other.
        /// </summary>
        protected const string CONTEXT_PATH = "gdm-ws/GroupActionsService";

        /// <summary>
        /// Holds the helper object. It is null until the CompositeAPI getter first runs, and null
        /// again after ResetCompositeAPI. HasCompositeAPI reads it without triggering creation.
        /// </summary>
        private ServiceAPI _CompositeAPI;
        
        /// <summary>
        /// Task.Run queues the blocking call onto a thread pool thread, so the caller's thread is
        /// not held while the request runs. Any exception thrown by the synchronous method is
        /// stored in the returned task and rethrown when it is awaited. EditorBrowsable Advanced
        /// hides these wrappers from completion lists that show only common members.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ModelInfo[]> GetModelsForGroupUriAsync(string groupURI, bool isGroupModel, int page, int pageSize) {
            return Task.Run(() => this.GetModelsForGroupUri(groupURI, isGroupModel, page, pageSize));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ModelInfo[]> GetModelsForGroupAsync(int groupId, bool isGroupModel, int page, int pageSize) {
            return Task.Run(() => this.GetModelsForGroup(groupId, isGroupModel, page, pageSize));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<string[]> GetModelUrisForGroupAsync(int groupId, bool isGroupModel, int page, int pageSize) {
            return Task.Run(() => this.GetModelUrisForGroup(groupId, isGroupModel, page, pageSize));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<string[]> GetModelUrisForGroupUriAsync(string groupURI, bool isGroupModel, int page, int pageSize) {
            return Task.Run(() => this.GetModelUrisForGroupUri(groupURI, isGroupModel, page, pageSize));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task RemoveModelsFromGroupForUrisAsync(string[] modelURIs, string groupURI, bool isGroupModel) {
            return Task.Run(() => this.RemoveModelsFromGroupForUris(modelURIs, groupURI, isGroupModel));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task RemoveModelsFromGroupAsync(int[] modelIds, int groupId, bool isGroupModel) {
            return Task.Run(() => this.RemoveModelsFromGroup(modelIds, groupId, isGroupModel));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task AddModelsToGroupForUrisAsync(string[] modelURIs, string groupURI, bool isGroupModel) {
            return Task.Run(() => this.AddModelsToGroupForUris(modelURIs, groupURI, isGroupModel));
        }
        
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task AddModelsToGroupAsync(int[] modelIds, int groupId, bool isGroupModel) {
            return Task.Run(() => this.AddModelsToGroup(modelIds, groupId, isGroupModel));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Model> CreateGroupModelAsync(int groupId, Model model, bool isGroupModel) {
            return Task.Run(() => this.CreateGroupModel(groupId, model, isGroupModel));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<string[]> SearchGroupUrisAsync(GroupSearchCriteria groupSearchCriteria, int page, int pageSize) {
            return Task.Run(() => this.SearchGroupUris(groupSearchCriteria, page, pageSize));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<GroupInfo[]> SearchGroupsForEventsAsync(EventSearchCriteria criteria, int page, int pageSize) {
            return Task.Run(() => this.SearchGroupsForEvents(criteria, page, pageSize));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<GroupInfo[]> SearchGroupsAsync(GroupSearchCriteria criteria, int page, int pageSize) {
            return Task.Run(() => this.SearchGroups(criteria, page, pageSize));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Group[]> GetRootGroupsAsync(string rootName) {
            return Task.Run(() => this.GetRootGroups(rootName));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<GroupInfo> CreateGroupAsync(GroupInfo groupInfo, int[] modelIds, bool isGroupModel) {
            return Task.Run(() => this.CreateGroup(groupInfo, modelIds, isGroupModel));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<GroupInfo> CreateRootGroupAsync(string rootName, GroupInfo groupInfo, int[] modelIds, bool isGroupModel) {
            return Task.Run(() => this.CreateRootGroup(rootName, groupInfo, modelIds, isGroupModel));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<SearchResult> SearchDynamicGroupAsync(int groupId, int page, int pageSize) {
            return Task.Run(() => this.SearchDynamicGroup(groupId, page, pageSize));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Group> GetGroupForUriAsync(string groupUri) {
            return Task.Run(() => this.GetGroupForUri(groupUri));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Group> GetGroupAsync(int id) {
            return Task.Run(() => this.GetGroup(id));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<SearchCriteria> GetDynamicGroupCriteriaAsync(int id) {
            return Task.Run(() => this.GetDynamicGroupCriteria(id));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<GroupInfo> GetGroupInfoForUriAsync(string uri) {
            return Task.Run(() => this.GetGroupInfoForUri(uri));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<GroupInfo> GetGroupInfoAsync(int id) {
            return Task.Run(() => this.GetGroupInfo(id));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteGroupForUriAsync(string uri) {
            return Task.Run(() => this.DeleteGroupForUri(uri));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteGroupAsync(int id) {
            return Task.Run(() => this.DeleteGroup(id));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<GroupInfo> ConvertDynamicGroupAsync(GroupInfo groupInfo, bool isGroupModel) {
            return Task.Run(() => this.ConvertDynamicGroup(groupInfo, isGroupModel));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task MoveGroupAsync(int groupId, int toGroupId) {
            return Task.Run(() => this.MoveGroup(groupId, toGroupId));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task MoveRootGroupAsync(int groupId, string fromRootName, string toRootName) {
            return Task.Run(() => this.MoveRootGroup(groupId, fromRootName, toRootName));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<GroupInfo> CopyGroupAsync(int groupId, int toGroupId, string toRootName, GroupInfo newGroupInfo, int copyOptions) {
            return Task.Run(() => this.CopyGroup(groupId, toGroupId, toRootName, newGroupInfo, copyOptions));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<GroupInfo> UpdateDynamicGroupAsync(GroupInfo groupInfo, SearchCriteria criteria) {
            return Task.Run(() => this.UpdateDynamicGroup(groupInfo, criteria));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<GroupInfo> UpdateGroupAsync(GroupInfo groupInfo) {
            return Task.Run(() => this.UpdateGroup(groupInfo));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<GroupInfo> CreateDynamicRootGroupAsync(string rootName, GroupInfo groupInfo, SearchCriteria criteria) {
            return Task.Run(() => this.CreateDynamicRootGroup(rootName, groupInfo, criteria));
        }


        /// <summary>
        /// Forwards all four arguments untouched to the helper and returns its array as is. The
        /// helper is created first if _CompositeAPI is null. Paging values are not checked here, so
        /// any bounds rules live in the helper or on the server.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public ModelInfo[] GetModelsForGroupUri(string groupURI, bool isGroupModel, int page, int pageSize) {
            return CompositeService.GetModelsForGroupUri(groupURI, isGroupModel, page, pageSize);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public ModelInfo[] GetModelsForGroup(int groupId, bool isGroupModel, int page, int pageSize) {
            return CompositeService.GetModelsForGroup(groupId, isGroupModel, page, pageSize);
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public string[] GetModelUrisForGroup(int groupId, bool isGroupModel, int page, int pageSize) {
            return CompositeService.GetModelUrisForGroup(groupId, isGroupModel, page, pageSize);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public string[] GetModelUrisForGroupUri(string groupURI, bool isGroupModel, int page, int pageSize) {
            return CompositeService.GetModelUrisForGroupUri(groupURI, isGroupModel, page, pageSize);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void RemoveModelsFromGroupForUris(string[] modelURIs, string groupURI, bool isGroupModel) {
            // A void operation: nothing is returned, so failure can only surface as an exception
            // from the helper.
            CompositeService.RemoveModelsFromGroupForUris(modelURIs, groupURI, isGroupModel);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void RemoveModelsFromGroup(int[] modelIds, int groupId, bool isGroupModel) {
            CompositeService.RemoveModelsFromGroup(modelIds, groupId, isGroupModel);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void AddModelsToGroupForUris(string[] modelURIs, string groupURI, bool isGroupModel) {
            CompositeService.AddModelsToGroupForUris(modelURIs, groupURI, isGroupModel);
        }
        
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void AddModelsToGroup(int[] modelIds, int groupId, bool isGroupModel) {
            CompositeService.AddModelsToGroup(modelIds, groupId, isGroupModel);
        }
        
        /// <summary>
        /// Passes the operation name string and the arguments to Invoke in parameter order; that
        /// order must match the declared parameters. The reply array's element 0 is cast to Model,
        /// and an object of another type throws InvalidCastException. The attribute fixes the
        /// lower-camel request and response element names and namespaces used on the wire. The
        /// return attribute names the result element "return".
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="createGroupModel", ResponseElementName="createGroupModelResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Model CreateGroupModel(int groupId, Model model, bool isGroupModel) {
            return ((Model)(this.Invoke("CreateGroupModel", new object[] {
                        groupId,
                        model,
                        isGroupModel})[0]));
        }

        /// <summary>
        /// The same delegating pattern as the methods above. The criteria object goes to the helper
        /// unchanged, together with the page and pageSize values.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public string[] SearchGroupUris(GroupSearchCriteria groupSearchCriteria, int page, int pageSize) {
            return CompositeService.SearchGroupUris(groupSearchCriteria, page, pageSize);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public GroupInfo[] SearchGroupsForEvents(EventSearchCriteria criteria, int page, int pageSize) {
            return CompositeService.SearchGroupsForEvents(criteria, page, pageSize);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public GroupInfo[] SearchGroups(GroupSearchCriteria criteria, int page, int pageSize) {
            return CompositeService.SearchGroups(criteria, page, pageSize);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public Group[] GetRootGroups(string rootName) {
            return CompositeService.GetRootGroups(rootName);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public GroupInfo CreateGroup(GroupInfo groupInfo, int[] modelIds, bool isGroupModel) {
            return CompositeService.CreateGroup(groupInfo, modelIds, isGroupModel);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public GroupInfo CreateRootGroup(string rootName, GroupInfo groupInfo, int[] modelIds, bool isGroupModel) {
            return CompositeService.CreateRootGroup(rootName, groupInfo, modelIds, isGroupModel);
        }
        
        /// <summary>
        /// Takes the direct Invoke path like CreateGroupModel. The three arguments are packed as
        /// groupId, page, pageSize, and element 0 of the reply becomes the SearchResult.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="searchDynamicGroup", ResponseElementName="searchDynamicGroupResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public SearchResult SearchDynamicGroup(int groupId, int page, int pageSize) {
            return ((SearchResult)(this.Invoke("SearchDynamicGroup", new object[] {
                        groupId,
                        page,
                        pageSize})[0]));
        }
        
        /// <summary>
        /// The operation name given to Invoke is GetGroupForUri, while the wire element is
        /// getGroupForURI with URI in capitals. Both strings must stay as written for the request
        /// to line up.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getGroupForURI", ResponseElementName="getGroupForURIResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Group GetGroupForUri(string groupUri) {
            return ((Group)(this.Invoke("GetGroupForUri", new object[] {
                        groupUri})[0]));
        }
        
        /// <summary>
        /// The lookup is by integer id. Element 0 of the reply is cast to Group.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getGroup", ResponseElementName="getGroupResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Group GetGroup(int id) {
            return ((Group)(this.Invoke("GetGroup", new object[] {
                        id})[0]));
        }
        
        /// <summary>
        /// Reads the stored search criteria of a group by id. The reply element is cast to
        /// SearchCriteria.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getDynamicGroupCriteria", ResponseElementName="getDynamicGroupCriteriaResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public SearchCriteria GetDynamicGroupCriteria(int id) {
            return ((SearchCriteria)(this.Invoke("GetDynamicGroupCriteria", new object[] {
                        id})[0]));
        }
        
        /// <summary>
        /// Has the same URI capitalisation split as GetGroupForUri between the Invoke name and the
        /// request element name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getGroupInfoForURI", ResponseElementName="getGroupInfoForURIResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public GroupInfo GetGroupInfoForUri(string uri) {
            return ((GroupInfo)(this.Invoke("GetGroupInfoForUri", new object[] {
                        uri})[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getGroupInfo", ResponseElementName="getGroupInfoResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public GroupInfo GetGroupInfo(int id) {
            return ((GroupInfo)(this.Invoke("GetGroupInfo", new object[] {
                        id})[0]));
        }
        
        /// <summary>
        /// No return attribute is needed because nothing is read back. The array Invoke returns is
        /// discarded, and completion means only that no exception was thrown.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="deleteGroupForURI", ResponseElementName="deleteGroupForURIResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteGroupForUri(string uri) {
            this.Invoke("DeleteGroupForUri", new object[] {
                        uri});
        }
        
        /// <summary>
        /// The delete-by-id counterpart of DeleteGroupForUri, with the same discarded reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="deleteGroup", ResponseElementName="deleteGroupResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteGroup(int id) {
            this.Invoke("DeleteGroup", new object[] {
                        id});
        }
        
        /// <summary>
        /// The groupInfo object and the flag are sent together. The returned GroupInfo comes from
        /// the reply, not from the object passed in.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="convertDynamicGroup", ResponseElementName="convertDynamicGroupResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public GroupInfo ConvertDynamicGroup(GroupInfo groupInfo, bool isGroupModel) {
            return ((GroupInfo)(this.Invoke("ConvertDynamicGroup", new object[] {
                        groupInfo,
                        isGroupModel})[0]));
        }
        
        /// <summary>
        /// Sends the two ids in source, destination order. Swapping the arguments would move the
        /// wrong group.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="moveGroup", ResponseElementName="moveGroupResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void MoveGroup(int groupId, int toGroupId) {
            this.Invoke("MoveGroup", new object[] {
                        groupId,
                        toGroupId});
        }
        
        /// <summary>
        /// The root names are passed as given, with no null or empty check.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="moveRootGroup", ResponseElementName="moveRootGroupResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void MoveRootGroup(int groupId, string fromRootName, string toRootName) {
            this.Invoke("MoveRootGroup", new object[] {
                        groupId,
                        fromRootName,
                        toRootName});
        }
        
        /// <summary>
        /// Sends five values in the exact order of the parameter list. copyOptions travels as a raw
        /// integer.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="copyGroup", ResponseElementName="copyGroupResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public GroupInfo CopyGroup(int groupId, int toGroupId, string toRootName, GroupInfo newGroupInfo, int copyOptions) {
            return ((GroupInfo)(this.Invoke("CopyGroup", new object[] {
                        groupId,
                        toGroupId,
                        toRootName,
                        newGroupInfo,
                        copyOptions})[0]));
        }
        
        /// <summary>
        /// Both the group description and the new criteria go in one request. The updated GroupInfo
        /// is read from element 0 of the reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="updateDynamicGroup", ResponseElementName="updateDynamicGroupResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public GroupInfo UpdateDynamicGroup(GroupInfo groupInfo, SearchCriteria criteria) {
            return ((GroupInfo)(this.Invoke("UpdateDynamicGroup", new object[] {
                        groupInfo,
                        criteria})[0]));
        }
        
        /// <summary>
        /// Returns the GroupInfo from the reply, which can differ from the object sent.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="updateGroup", ResponseElementName="updateGroupResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public GroupInfo UpdateGroup(GroupInfo groupInfo) {
            return ((GroupInfo)(this.Invoke("UpdateGroup", new object[] {
                        groupInfo})[0]));
        }
        
        /// <summary>
        /// Packs rootName, groupInfo and criteria in that order and casts the reply's first element
        /// to GroupInfo.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="createDynamicRootGroup", ResponseElementName="createDynamicRootGroupResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public GroupInfo CreateDynamicRootGroup(string rootName, GroupInfo groupInfo, SearchCriteria criteria) {
            return ((GroupInfo)(this.Invoke("CreateDynamicRootGroup", new object[] {
                        rootName,
                        groupInfo,
                        criteria})[0]));
        }


        /// <summary>
        /// Reading this property goes through CompositeAPI, so it builds the helper when none is
        /// cached. If the helper does not implement IGroupCompositeService, the cast throws
        /// InvalidCastException.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal IGroupCompositeService CompositeService {
            get { return (IGroupCompositeService) CompositeAPI; }
        }

        /// <summary>
        /// Returns the cached helper when one exists. Otherwise it builds one, stores it, and
        /// returns it, passing this client to the constructor. Every later access returns the same
        /// instance until ResetCompositeAPI clears it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override ServiceAPI CompositeAPI {
            get {
                if (_CompositeAPI != null) {
                    return _CompositeAPI;
                }
                // Is5X is read only when the helper is created. A later change in that value has
                // no effect until ResetCompositeAPI clears the cache and the next access rebuilds.
                if (Is5X) {
                    _CompositeAPI = new GroupCompositeService2(this);
                } else {
                    _CompositeAPI = new GroupCompositeService1(this);
                }
                return _CompositeAPI;
            }
        }

        /// <summary>
        /// Reports whether a helper is cached without creating one, unlike reading CompositeAPI,
        /// which always ends with a helper in place.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override bool HasCompositeAPI {
            get { return _CompositeAPI != null; }
        }

        /// <summary>
        /// Does nothing when no helper is cached, so calling it twice in a row is harmless.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void ResetCompositeAPI() {
            if (_CompositeAPI == null) {
                return;
            }
            // Dispose runs before the field is cleared, so the old instance is released rather
            // than dropped. The next CompositeAPI access builds a new helper and checks Is5X
            // again.
            _CompositeAPI.Dispose();
            _CompositeAPI = null;
        }

        /// <summary>
        /// Sets a fixed local endpoint on port 80. It does not use CONTEXT_PATH or the ServerUri
        /// constructors of the base class.
        /// </summary>
        public GroupActionsService() {
            Url = "http://localhost:80/gdm-ws/GroupActionsService";
        }

        /// <summary>
        /// The given string is used as the full endpoint, and nothing is appended to it.
        /// </summary>
        public GroupActionsService(string serverUrl) {
            Url = serverUrl;
        }

        /// <summary>
        /// Passes CONTEXT_PATH to the base class together with serverUri, which determines the
        /// endpoint from the two.
        /// </summary>
        public GroupActionsService(ServerUri serverUri) : base(serverUri, CONTEXT_PATH) {}

        /// <summary>
        /// Lets the caller supply a service path in place of CONTEXT_PATH, for a server that
        /// exposes this service under another path.
        /// </summary>
        public GroupActionsService(ServerUri serverUri, string service) : base(serverUri, service) {
        }
    }
}
