/*
 * Client-side SOAP calls for groups and their member models. Each call packs its arguments, in
 * parameter order, into an object array and passes that array, with the method's own name, to the
 * inherited Invoke. The SoapDocumentMethod attribute maps each call to its request and response
 * element names. Array results are taken from results[0], and null becomes an empty array, so
 * callers never see null from those calls. CreateGroup and CreateRootGroup return their single
 * GroupInfo as it is, which may be null. Array parameters marked XmlElement go out as repeated
 * sibling elements with no wrapper element.
 */
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace ObteTo.Gdm.API {
    internal class GroupCompositeService2 : ServiceAPI, IGroupCompositeService, ICompositeService {
        /// <summary>
        /// Takes an already built ServiceAPI and hands it to the base constructor. The class
        /// declares no fields, so every call depends only on its arguments and on what the base
        /// holds.
        /// </summary>
        public GroupCompositeService2(ServiceAPI service) : base(service) {
        }

        /// <summary>
        /// Pages through the models of a group given by URI. page and pageSize are not checked on
        /// the client, so zero or negative values reach the server as given.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName = "getModelsForGroupURI", ResponseElementName = "getModelsForGroupURIResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public ModelInfo[] GetModelsForGroupUri(string groupURI, bool isGroupModel, int page, int pageSize) {
            var results = Invoke("GetModelsForGroupUri", new object[] {
                        groupURI,
                        isGroupModel,
                        page,
                        pageSize});
            // results[0] holds the deserialized repeated return elements. If it comes back null,
            // for example because the reply has no return elements, the caller gets a zero-length
            // array, so loops over the result need no null check.
            return ((ModelInfo[])(results[0])) ?? new ModelInfo[0];
        }

        /// <summary>
        /// Same paged request as GetModelsForGroupUri, but the group is chosen by its numeric id.
        /// isGroupModel is passed through untouched.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName = "getModelsForGroup", ResponseElementName = "getModelsForGroupResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public ModelInfo[] GetModelsForGroup(int groupId, bool isGroupModel, int page, int pageSize) {
            var results = Invoke("GetModelsForGroup", new object[] {
                        groupId,
                        isGroupModel,
                        page,
                        pageSize});
            // A reply with three return elements gives a ModelInfo array of length three, and a
            // null result gives an empty array.
            return ((ModelInfo[])(results[0])) ?? new ModelInfo[0];
        }

        /// <summary>
        /// Returns model URIs as strings rather than ModelInfo objects, for a group chosen by
        /// numeric id.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName = "getModelUrisForGroup", ResponseElementName = "getModelUrisForGroupResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public string[] GetModelUrisForGroup(int groupId, bool isGroupModel, int page, int pageSize) {
            var results = Invoke("GetModelUrisForGroup", new object[] {
                        groupId,
                        isGroupModel,
                        page,
                        pageSize});
            return ((string[])(results[0])) ?? new string[0];
        }

        /// <summary>
        /// URI-keyed counterpart of GetModelUrisForGroup. The array must stay in the order
        /// groupURI, isGroupModel, page, pageSize, because Invoke receives the arguments by
        /// position.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName = "getModelUrisForGroupURI", ResponseElementName = "getModelUrisForGroupURIResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public string[] GetModelUrisForGroupUri(string groupURI, bool isGroupModel, int page, int pageSize) {
            var results = Invoke("GetModelUrisForGroupUri", new object[] {
                        groupURI,
                        isGroupModel,
                        page,
                        pageSize});
            return ((string[])(results[0])) ?? new string[0];
        }

        /// <summary>
        /// Invoke's result is ignored, so nothing from the reply reaches the caller. Because of
        /// XmlElement, modelURIs ["a","b"] is written as two sibling modelURIs elements rather than
        /// one wrapper element with items.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName = "removeModelsFromGroupForURIs", ResponseElementName = "removeModelsFromGroupForURIsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void RemoveModelsFromGroupForUris([XmlElement] string[] modelURIs, string groupURI, bool isGroupModel) {
            Invoke("RemoveModelsFromGroupForUris", new object[] {
                        modelURIs,
                        groupURI,
                        isGroupModel});
        }

        /// <summary>
        /// Removes models by numeric id. modelIds [4, 9] is written as two sibling modelIds
        /// elements.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName = "removeModelsFromGroup", ResponseElementName = "removeModelsFromGroupResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void RemoveModelsFromGroup([XmlElement] int[] modelIds, int groupId, bool isGroupModel) {
            Invoke("RemoveModelsFromGroup", new object[] {
                        modelIds,
                        groupId,
                        isGroupModel});
        }

        /// <summary>
        /// Adds models to a group by URI. It uses the same flat array layout as
        /// RemoveModelsFromGroupForUris, and it also ignores the reply.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName = "addModelsToGroupForURIs", ResponseElementName = "addModelsToGroupForURIsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void AddModelsToGroupForUris([XmlElement] string[] modelURIs, string groupURI, bool isGroupModel) {
            Invoke("AddModelsToGroupForUris", new object[] {
                        modelURIs,
                        groupURI,
                        isGroupModel});
        }

        [SoapDocumentMethodAttribute("", RequestElementName = "addModelsToGroup", ResponseElementName = "addModelsToGroupResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void AddModelsToGroup([XmlElement] int[] modelIds, int groupId, bool isGroupModel) {
            Invoke("AddModelsToGroup", new object[] {
                        modelIds,
                        groupId,
                        isGroupModel});
        }

        /// <summary>
        /// Sends the whole GroupSearchCriteria object as one argument and pages through the URIs of
        /// the matching groups.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName = "searchGroupURIs", ResponseElementName = "searchGroupURIsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public string[] SearchGroupUris(GroupSearchCriteria groupSearchCriteria, int page, int pageSize) {
            var results = Invoke("SearchGroupUris", new object[] {
                        groupSearchCriteria,
                        page,
                        pageSize});
            return ((string[])(results[0])) ?? new string[0];
        }

        /// <summary>
        /// Takes an EventSearchCriteria rather than a GroupSearchCriteria, yet still returns
        /// GroupInfo records.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName = "searchGroupsForEvents", ResponseElementName = "searchGroupsForEventsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public GroupInfo[] SearchGroupsForEvents(EventSearchCriteria criteria, int page, int pageSize) {
            var results = Invoke("SearchGroupsForEvents", new object[] {
                        criteria,
                        page,
                        pageSize});
            return ((GroupInfo[])(results[0])) ?? new GroupInfo[0];
        }

        /// <summary>
        /// Search based on criteria that returns full GroupInfo records instead of the URIs that
        /// SearchGroupUris returns.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName = "searchGroups", ResponseElementName = "searchGroupsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public GroupInfo[] SearchGroups(GroupSearchCriteria criteria, int page, int pageSize) {
            var results = Invoke("SearchGroups", new object[] {
                        criteria,
                        page,
                        pageSize});
            return ((GroupInfo[])(results[0])) ?? new GroupInfo[0];
        }

        /// <summary>
        /// Sends only rootName, with no page or pageSize arguments.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName = "getRootGroups", ResponseElementName = "getRootGroupsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public Group[] GetRootGroups(string rootName) {
            var results = Invoke("GetRootGroups", new object[] {
                        rootName});
            return ((Group[])(results[0])) ?? new Group[0];
        }

        /// <summary>
        /// Sends groupInfo together with modelIds, which use the same flat sibling-element layout
        /// as AddModelsToGroup.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName = "createGroup", ResponseElementName = "createGroupResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public GroupInfo CreateGroup(GroupInfo groupInfo, [XmlElement] int[] modelIds, bool isGroupModel) {
            var results = Invoke("CreateGroup", new object[] {
                        groupInfo,
                        modelIds,
                        isGroupModel});
            // No empty default is applied here, so a null result reaches the caller as null.
            return ((GroupInfo)(results[0]));
        }

        /// <summary>
        /// Like CreateGroup, but rootName is sent first. The order rootName, groupInfo, modelIds,
        /// isGroupModel mirrors the parameter list.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName = "createRootGroup", ResponseElementName = "createRootGroupResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public GroupInfo CreateRootGroup(string rootName, GroupInfo groupInfo, [XmlElement] int[] modelIds, bool isGroupModel) {
            var results = Invoke("CreateRootGroup", new object[] {
                        rootName,
                        groupInfo,
                        modelIds,
                        isGroupModel});
            // This is a cast with no fallback, so callers may receive a null GroupInfo.
            return ((GroupInfo)(results[0]));
        }
    }
}
