/*
 * This proxy offers the same SOAP operations as SecurityCompositeService1, with the same request
 * and response element names, namespace and Invoke keys. It also turns a null result into an empty
 * array in the same way. The difference is the XML layout of arrays: every array parameter and
 * return carries XmlElementAttribute, so items are written as repeated sibling elements with no
 * wrapper. For ids {3, 7} the request holds two ids elements, and a list of results arrives as
 * repeated return elements. Which class is used therefore decides which array layout goes over the
 * wire.
 */
namespace ObteTo.Gdm.API;

using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

 internal class SecurityCompositeService2 : ServiceAPI, ISecurityCompositeService
{

    /// <summary>
    /// XmlElement("return") flattens the list, so each Workgroup arrives as its own return element
    /// directly inside getAllWorkgroupsResponse.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getAllWorkgroups", ResponseElementName="getAllWorkgroupsResponse", RequestNamespace="http://www.lorvidex.example", ResponseNamespace="http://www.lorvidex.example")]
    [return: System.Xml.Serialization.XmlElementAttribute("return")]
    public Workgroup[] GetAllWorkgroups() {
        
            // Element 0 of Invoke's result is cast to Workgroup[]. If the reply has no return
            // elements and the result is null, the ?? supplies an empty array.
            return ((Workgroup[])(Invoke("GetAllWorkgroups", new object[0])[0])) ?? new ObteTo.Gdm.API.Workgroup[] { };
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getWorkgroups", ResponseElementName="getWorkgroupsResponse", RequestNamespace="http://www.lorvidex.example", ResponseNamespace="http://www.lorvidex.example")]
    [return: System.Xml.Serialization.XmlElementAttribute("return")]
    public Workgroup[] GetWorkgroups(string username) {
        
            // username is passed through unchecked; only the result is null-guarded.
            return ((Workgroup[])(Invoke("GetWorkgroups", new object[] { username })[0])) ?? new ObteTo.Gdm.API.Workgroup[] { };
    }

    /// <summary>
    /// XmlElementAttribute() with no name keeps the parameter name, so ids {3, 7} become two ids
    /// elements. An empty array writes none at all.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="deleteWorkgroups", ResponseElementName="deleteWorkgroupsResponse", RequestNamespace="http://www.lorvidex.example", ResponseNamespace="http://www.lorvidex.example")]
    public void DeleteWorkgroups([System.Xml.Serialization.XmlElementAttribute()] int[] ids) {
        
             // The response is not read, so the caller gets nothing back from the delete.
             Invoke("DeleteWorkgroups", new object[] { ids});
    }

    /// <summary>
    /// Each URI becomes its own uris element, and the wire name uses URIs while the Invoke key uses
    /// Uris.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="deleteWorkgroupsForURIs", ResponseElementName="deleteWorkgroupsForURIsResponse", RequestNamespace="http://www.lorvidex.example", ResponseNamespace="http://www.lorvidex.example")]
    public void DeleteWorkgroupsForUris([System.Xml.Serialization.XmlElementAttribute()] string[] uris) {
        
             Invoke("DeleteWorkgroupsForUris", new object[] { uris});
    }

    /// <summary>
    /// The two flattened id lists sit side by side as repeated addWorkgroupIds and
    /// removeWorkgroupIds elements, followed by one userId element.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="mapWorkgroups", ResponseElementName="mapWorkgroupsResponse", RequestNamespace="http://www.lorvidex.example", ResponseNamespace="http://www.lorvidex.example")]
    public void MapWorkgroups([System.Xml.Serialization.XmlElementAttribute()] int[] addWorkgroupIds, [System.Xml.Serialization.XmlElementAttribute()] int[] removeWorkgroupIds, int userId) {
        
             // Values are packed in parameter order. Because both lists are int[], swapping them
             // would compile yet send the ids under the wrong element names.
             Invoke("MapWorkgroups", new object[] { addWorkgroupIds, removeWorkgroupIds, userId});
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="mapWorkgroupsForURIs", ResponseElementName="mapWorkgroupsForURIsResponse", RequestNamespace="http://www.lorvidex.example", ResponseNamespace="http://www.lorvidex.example")]
    public void MapWorkgroupsForUris([System.Xml.Serialization.XmlElementAttribute()] string[] addWorkgroupUris, [System.Xml.Serialization.XmlElementAttribute()] string[] removeWorkgroupUris, string userUri) {
        
             // This is the string form of MapWorkgroups, with userUri written as a single element.
             Invoke("MapWorkgroupsForUris", new object[] { addWorkgroupUris, removeWorkgroupUris, userUri});
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="mapPolicyGroups", ResponseElementName="mapPolicyGroupsResponse", RequestNamespace="http://www.lorvidex.example", ResponseNamespace="http://www.lorvidex.example")]
    public void MapPolicyGroups([System.Xml.Serialization.XmlElementAttribute()] int[] addPolicyGroupIds, [System.Xml.Serialization.XmlElementAttribute()] int[] removePolicyGroupIds, int workgroupId) {
        
             // workgroupId goes last, after the repeated add and remove elements.
             Invoke("MapPolicyGroups", new object[] { addPolicyGroupIds, removePolicyGroupIds, workgroupId});
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="mapPolicyGroupsForURIs", ResponseElementName="mapPolicyGroupsForURIsResponse", RequestNamespace="http://www.lorvidex.example", ResponseNamespace="http://www.lorvidex.example")]
    public void MapPolicyGroupsForUris([System.Xml.Serialization.XmlElementAttribute()] string[] addPolicyGroupUris, [System.Xml.Serialization.XmlElementAttribute()] string[] removePolicyGroupUris, string workgroupUri) {
        
             // This follows the same ordering rule with string URIs in place of ids.
             Invoke("MapPolicyGroupsForUris", new object[] { addPolicyGroupUris, removePolicyGroupUris, workgroupUri});
    }

    /// <summary>
    /// The parameter here is flattened too, unlike SecurityCompositeService1's UpdateWorkgroups, so
    /// each Workgroup becomes its own workgroups element.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="updateWorkgroups", ResponseElementName="updateWorkgroupsResponse", RequestNamespace="http://www.lorvidex.example", ResponseNamespace="http://www.lorvidex.example")]
    [return: System.Xml.Serialization.XmlElementAttribute("return")]
    public Workgroup[] UpdateWorkgroups([System.Xml.Serialization.XmlElementAttribute()] Workgroup[] workgroups) {
        
            // Callers should use the returned array; a null reply becomes an empty array rather
            // than the input.
            return ((Workgroup[])(Invoke("UpdateWorkgroups", new object[] { workgroups })[0])) ?? new ObteTo.Gdm.API.Workgroup[] { };
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getAllPolicies", ResponseElementName="getAllPoliciesResponse", RequestNamespace="http://www.lorvidex.example", ResponseNamespace="http://www.lorvidex.example")]
    [return: System.Xml.Serialization.XmlElementAttribute("return")]
    public string[] GetAllPolicies() {
        
            // Strings come back as repeated return elements, with no JavaLangstring item naming.
            return ((string[])(Invoke("GetAllPolicies", new object[0])[0])) ?? new string[] { };
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getAllPolicyGroups", ResponseElementName="getAllPolicyGroupsResponse", RequestNamespace="http://www.lorvidex.example", ResponseNamespace="http://www.lorvidex.example")]
    [return: System.Xml.Serialization.XmlElementAttribute("return")]
    public PolicyGroup[] GetAllPolicyGroups() {
        
            // This is the same unwrap-and-default pattern, cast to PolicyGroup[].
            return ((PolicyGroup[])(Invoke("GetAllPolicyGroups", new object[0])[0])) ?? new ObteTo.Gdm.API.PolicyGroup[] { };
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getPolicyGroups", ResponseElementName="getPolicyGroupsResponse", RequestNamespace="http://www.lorvidex.example", ResponseNamespace="http://www.lorvidex.example")]
    [return: System.Xml.Serialization.XmlElementAttribute("return")]
    public PolicyGroup[] GetPolicyGroups(string username) {
        
            // The lookup is keyed by the unchecked username, and the result is null-guarded.
            return ((PolicyGroup[])(Invoke("GetPolicyGroups", new object[] { username })[0])) ?? new ObteTo.Gdm.API.PolicyGroup[] { };
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="deletePolicyGroups", ResponseElementName="deletePolicyGroupsResponse", RequestNamespace="http://www.lorvidex.example", ResponseNamespace="http://www.lorvidex.example")]
    public void DeletePolicyGroups([System.Xml.Serialization.XmlElementAttribute()] int[] ids) {
        
             // This is a flattened delete: each id is a separate ids element and the response is
             // ignored.
             Invoke("DeletePolicyGroups", new object[] { ids});
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="deletePolicyGroupsForURIs", ResponseElementName="deletePolicyGroupsForURIsResponse", RequestNamespace="http://www.lorvidex.example", ResponseNamespace="http://www.lorvidex.example")]
    public void DeletePolicyGroupsForUris([System.Xml.Serialization.XmlElementAttribute()] string[] uris) {
        
             // The URIs are flattened the same way as the id deletes.
             Invoke("DeletePolicyGroupsForUris", new object[] { uris});
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="updatePolicyGroups", ResponseElementName="updatePolicyGroupsResponse", RequestNamespace="http://www.lorvidex.example", ResponseNamespace="http://www.lorvidex.example")]
    [return: System.Xml.Serialization.XmlElementAttribute("return")]
    public PolicyGroup[] UpdatePolicyGroups([System.Xml.Serialization.XmlElementAttribute()] PolicyGroup[] policyGroups) {
        
            // A null reply gives an empty PolicyGroup array, not the one passed in.
            return ((PolicyGroup[])(Invoke("UpdatePolicyGroups", new object[] { policyGroups })[0])) ?? new ObteTo.Gdm.API.PolicyGroup[] { };
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getUserPolicies", ResponseElementName="getUserPoliciesResponse", RequestNamespace="http://www.lorvidex.example", ResponseNamespace="http://www.lorvidex.example")]
    [return: System.Xml.Serialization.XmlElementAttribute("return")]
    public Policy[] GetUserPolicies(string username) {
        
            // The result is cast to Policy[], with a null reply becoming an empty array.
            return ((Policy[])(Invoke("GetUserPolicies", new object[] { username })[0])) ?? new ObteTo.Gdm.API.Policy[] { };
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getUserWorkgroupNames", ResponseElementName="getUserWorkgroupNamesResponse", RequestNamespace="http://www.lorvidex.example", ResponseNamespace="http://www.lorvidex.example")]
    [return: System.Xml.Serialization.XmlElementAttribute("return")]
    public string[] GetUserWorkgroupNames(string username) {
        
            // Each name arrives as its own return element.
            return ((string[])(Invoke("GetUserWorkgroupNames", new object[] { username })[0])) ?? new string[] { };
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getAllUsers", ResponseElementName="getAllUsersResponse", RequestNamespace="http://www.lorvidex.example", ResponseNamespace="http://www.lorvidex.example")]
    [return: System.Xml.Serialization.XmlElementAttribute("return")]
    public User[] GetAllUsers() {
        
            // The result is cast to User[] with the same fallback.
            return ((User[])(Invoke("GetAllUsers", new object[0])[0])) ?? new ObteTo.Gdm.API.User[] { };
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="deleteUsers", ResponseElementName="deleteUsersResponse", RequestNamespace="http://www.lorvidex.example", ResponseNamespace="http://www.lorvidex.example")]
    public void DeleteUsers([System.Xml.Serialization.XmlElementAttribute()] int[] ids) {
        
             // Each user id goes out as a separate ids element.
             Invoke("DeleteUsers", new object[] { ids});
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="deleteUsersForURIs", ResponseElementName="deleteUsersForURIsResponse", RequestNamespace="http://www.lorvidex.example", ResponseNamespace="http://www.lorvidex.example")]
    public void DeleteUsersForUris([System.Xml.Serialization.XmlElementAttribute()] string[] uris) {
        
             // The wire name ends in URIs and the Invoke key ends in Uris.
             Invoke("DeleteUsersForUris", new object[] { uris});
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getAllCompanies", ResponseElementName="getAllCompaniesResponse", RequestNamespace="http://www.lorvidex.example", ResponseNamespace="http://www.lorvidex.example")]
    [return: System.Xml.Serialization.XmlElementAttribute("return")]
    public CompanyInfo[] GetAllCompanies() {
        
            // The result is cast to CompanyInfo[]; a null reply becomes an empty array.
            return ((CompanyInfo[])(Invoke("GetAllCompanies", new object[0])[0])) ?? new ObteTo.Gdm.API.CompanyInfo[] { };
    }

    /// <summary>
    /// The constructor only forwards the given ServiceAPI to the base constructor and adds no
    /// state.
    /// </summary>
    public SecurityCompositeService2(ServiceAPI service) : base(service)
    {
    }
}
