/*
 * A client-side SOAP proxy for workgroup, policy-group, policy, user and company operations, where
 * every method is a thin wrapper around the inherited Invoke. Each call packs its arguments into
 * an object array in parameter order and passes its own C# method name as the operation key.
 * Methods that return data cast element 0 of Invoke's result to the expected array type. A null
 * there becomes an empty array, so no array-returning method here hands back null. The attributes
 * fix the wire shape: camelCase request and response element names in one namespace, and arrays
 * inside a container element whose items are named JavaLangint or JavaLangstring.
 */
namespace ObteTo.Gdm.API;

using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

internal class SecurityCompositeService1 : ServiceAPI, ISecurityCompositeService
{

    /// <summary>
    /// The empty first argument is the SOAP action. The request body is wrapped in getAllWorkgroups
    /// and the reply is read from getAllWorkgroupsResponse. XmlArray("return") means the whole
    /// Workgroup list arrives inside one return element instead of as repeated return elements.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getAllWorkgroups", ResponseElementName="getAllWorkgroupsResponse", RequestNamespace="http://www.lorvidex.example", ResponseNamespace="http://www.lorvidex.example")]
    [return: System.Xml.Serialization.XmlArrayAttribute("return")]
    public Workgroup[] GetAllWorkgroups() {
        
            // With no arguments an empty object array is still passed. The cast throws if element
            // 0 holds a different type, while a null element passes the cast and the ?? turns it
            // into a zero-length array.
            return ((Workgroup[])(Invoke("GetAllWorkgroups", new object[0])[0])) ?? new ObteTo.Gdm.API.Workgroup[] { };
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getWorkgroups", ResponseElementName="getWorkgroupsResponse", RequestNamespace="http://www.lorvidex.example", ResponseNamespace="http://www.lorvidex.example")]
    [return: System.Xml.Serialization.XmlArrayAttribute("return")]
    public Workgroup[] GetWorkgroups(string username) {
        
            // username is not checked here, so null or empty values reach Invoke exactly as given.
            // Only the resulting array is null-guarded.
            return ((Workgroup[])(Invoke("GetWorkgroups", new object[] { username })[0])) ?? new ObteTo.Gdm.API.Workgroup[] { };
    }

    /// <summary>
    /// XmlArrayItem("JavaLangint") changes how each id is named on the wire. The ids {3, 7}
    /// serialize as one ids wrapper holding two JavaLangint elements, and an empty array still
    /// writes the empty wrapper.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="deleteWorkgroups", ResponseElementName="deleteWorkgroupsResponse", RequestNamespace="http://www.lorvidex.example", ResponseNamespace="http://www.lorvidex.example")]
    public void DeleteWorkgroups([System.Xml.Serialization.XmlArrayItemAttribute("JavaLangint")] int[] ids) {
        
             // Invoke's result is discarded, so nothing from the response is read back to the
             // caller.
             Invoke("DeleteWorkgroups", new object[] { ids});
    }

    /// <summary>
    /// The wire element uses URIs, while the C# name and the Invoke key use Uris. The names are set
    /// separately, so renaming one leaves the others unchanged.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="deleteWorkgroupsForURIs", ResponseElementName="deleteWorkgroupsForURIsResponse", RequestNamespace="http://www.lorvidex.example", ResponseNamespace="http://www.lorvidex.example")]
    public void DeleteWorkgroupsForUris([System.Xml.Serialization.XmlArrayItemAttribute("JavaLangstring")] string[] uris) {
        
             Invoke("DeleteWorkgroupsForUris", new object[] { uris});
    }

    /// <summary>
    /// Additions, removals and the single userId travel in one request. userId is a plain element
    /// rather than an array, and only the two id lists get JavaLangint item names.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="mapWorkgroups", ResponseElementName="mapWorkgroupsResponse", RequestNamespace="http://www.lorvidex.example", ResponseNamespace="http://www.lorvidex.example")]
    public void MapWorkgroups([System.Xml.Serialization.XmlArrayItemAttribute("JavaLangint")] int[] addWorkgroupIds, [System.Xml.Serialization.XmlArrayItemAttribute("JavaLangint")] int[] removeWorkgroupIds, int userId) {
        
             // The object array follows the parameter order: add, remove, user. Swapping the two
             // arrays would still compile because both are int[].
             Invoke("MapWorkgroups", new object[] { addWorkgroupIds, removeWorkgroupIds, userId});
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="mapWorkgroupsForURIs", ResponseElementName="mapWorkgroupsForURIsResponse", RequestNamespace="http://www.lorvidex.example", ResponseNamespace="http://www.lorvidex.example")]
    public void MapWorkgroupsForUris([System.Xml.Serialization.XmlArrayItemAttribute("JavaLangstring")] string[] addWorkgroupUris, [System.Xml.Serialization.XmlArrayItemAttribute("JavaLangstring")] string[] removeWorkgroupUris, string userUri) {
        
             // This has the same three-part shape as MapWorkgroups but is keyed by strings, so
             // each URI is written as a JavaLangstring item and userUri as one element.
             Invoke("MapWorkgroupsForUris", new object[] { addWorkgroupUris, removeWorkgroupUris, userUri});
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="mapPolicyGroups", ResponseElementName="mapPolicyGroupsResponse", RequestNamespace="http://www.lorvidex.example", ResponseNamespace="http://www.lorvidex.example")]
    public void MapPolicyGroups([System.Xml.Serialization.XmlArrayItemAttribute("JavaLangint")] int[] addPolicyGroupIds, [System.Xml.Serialization.XmlArrayItemAttribute("JavaLangint")] int[] removePolicyGroupIds, int workgroupId) {
        
             // The ordering rule from MapWorkgroups applies here too: add list, remove list, then
             // workgroupId last.
             Invoke("MapPolicyGroups", new object[] { addPolicyGroupIds, removePolicyGroupIds, workgroupId});
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="mapPolicyGroupsForURIs", ResponseElementName="mapPolicyGroupsForURIsResponse", RequestNamespace="http://www.lorvidex.example", ResponseNamespace="http://www.lorvidex.example")]
    public void MapPolicyGroupsForUris([System.Xml.Serialization.XmlArrayItemAttribute("JavaLangstring")] string[] addPolicyGroupUris, [System.Xml.Serialization.XmlArrayItemAttribute("JavaLangstring")] string[] removePolicyGroupUris, string workgroupUri) {
        
             Invoke("MapPolicyGroupsForUris", new object[] { addPolicyGroupUris, removePolicyGroupUris, workgroupUri});
    }

    /// <summary>
    /// The parameter carries no item attribute, so the Workgroup entries take the serializer's
    /// default item naming inside the workgroups wrapper. This differs from the int and string
    /// arrays elsewhere.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="updateWorkgroups", ResponseElementName="updateWorkgroupsResponse", RequestNamespace="http://www.lorvidex.example", ResponseNamespace="http://www.lorvidex.example")]
    [return: System.Xml.Serialization.XmlArrayAttribute("return")]
    public Workgroup[] UpdateWorkgroups(Workgroup[] workgroups) {
        
            // The result is whatever the service sends back, not the array that was passed in. A
            // null reply yields an empty array, not the input.
            return ((Workgroup[])(Invoke("UpdateWorkgroups", new object[] { workgroups })[0])) ?? new ObteTo.Gdm.API.Workgroup[] { };
    }

    /// <summary>
    /// Both return attributes apply, so the reply is one return wrapper whose entries are
    /// JavaLangstring elements.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getAllPolicies", ResponseElementName="getAllPoliciesResponse", RequestNamespace="http://www.lorvidex.example", ResponseNamespace="http://www.lorvidex.example")]
    [return: System.Xml.Serialization.XmlArrayAttribute("return")]
    [return: System.Xml.Serialization.XmlArrayItemAttribute("JavaLangstring")]
    public string[] GetAllPolicies() {
        
            return ((string[])(Invoke("GetAllPolicies", new object[0])[0])) ?? new string[] { };
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getAllPolicyGroups", ResponseElementName="getAllPolicyGroupsResponse", RequestNamespace="http://www.lorvidex.example", ResponseNamespace="http://www.lorvidex.example")]
    [return: System.Xml.Serialization.XmlArrayAttribute("return")]
    public PolicyGroup[] GetAllPolicyGroups() {
        
            // This follows the same unwrap pattern as GetAllWorkgroups, with PolicyGroup as the
            // cast target.
            return ((PolicyGroup[])(Invoke("GetAllPolicyGroups", new object[0])[0])) ?? new ObteTo.Gdm.API.PolicyGroup[] { };
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getPolicyGroups", ResponseElementName="getPolicyGroupsResponse", RequestNamespace="http://www.lorvidex.example", ResponseNamespace="http://www.lorvidex.example")]
    [return: System.Xml.Serialization.XmlArrayAttribute("return")]
    public PolicyGroup[] GetPolicyGroups(string username) {
        
            // The username goes out unchecked, and the PolicyGroup result is null-guarded the same
            // way as the workgroup lookups.
            return ((PolicyGroup[])(Invoke("GetPolicyGroups", new object[] { username })[0])) ?? new ObteTo.Gdm.API.PolicyGroup[] { };
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="deletePolicyGroups", ResponseElementName="deletePolicyGroupsResponse", RequestNamespace="http://www.lorvidex.example", ResponseNamespace="http://www.lorvidex.example")]
    public void DeletePolicyGroups([System.Xml.Serialization.XmlArrayItemAttribute("JavaLangint")] int[] ids) {
        
             // This is a fire-and-forget delete: the ids are wrapped as JavaLangint items and the
             // response is ignored.
             Invoke("DeletePolicyGroups", new object[] { ids});
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="deletePolicyGroupsForURIs", ResponseElementName="deletePolicyGroupsForURIsResponse", RequestNamespace="http://www.lorvidex.example", ResponseNamespace="http://www.lorvidex.example")]
    public void DeletePolicyGroupsForUris([System.Xml.Serialization.XmlArrayItemAttribute("JavaLangstring")] string[] uris) {
        
             Invoke("DeletePolicyGroupsForUris", new object[] { uris});
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="updatePolicyGroups", ResponseElementName="updatePolicyGroupsResponse", RequestNamespace="http://www.lorvidex.example", ResponseNamespace="http://www.lorvidex.example")]
    [return: System.Xml.Serialization.XmlArrayAttribute("return")]
    public PolicyGroup[] UpdatePolicyGroups(PolicyGroup[] policyGroups) {
        
            // As with UpdateWorkgroups, the caller should use the returned array, because the
            // input is not updated in place by this method.
            return ((PolicyGroup[])(Invoke("UpdatePolicyGroups", new object[] { policyGroups })[0])) ?? new ObteTo.Gdm.API.PolicyGroup[] { };
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getUserPolicies", ResponseElementName="getUserPoliciesResponse", RequestNamespace="http://www.lorvidex.example", ResponseNamespace="http://www.lorvidex.example")]
    [return: System.Xml.Serialization.XmlArrayAttribute("return")]
    public Policy[] GetUserPolicies(string username) {
        
            // This is the only method here whose cast target is Policy[]. A null reply becomes an
            // empty Policy array.
            return ((Policy[])(Invoke("GetUserPolicies", new object[] { username })[0])) ?? new ObteTo.Gdm.API.Policy[] { };
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getUserWorkgroupNames", ResponseElementName="getUserWorkgroupNamesResponse", RequestNamespace="http://www.lorvidex.example", ResponseNamespace="http://www.lorvidex.example")]
    [return: System.Xml.Serialization.XmlArrayAttribute("return")]
    [return: System.Xml.Serialization.XmlArrayItemAttribute("JavaLangstring")]
    public string[] GetUserWorkgroupNames(string username) {
        
            // Names come back as a plain string array, with each item named JavaLangstring on the
            // wire.
            return ((string[])(Invoke("GetUserWorkgroupNames", new object[] { username })[0])) ?? new string[] { };
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getAllUsers", ResponseElementName="getAllUsersResponse", RequestNamespace="http://www.lorvidex.example", ResponseNamespace="http://www.lorvidex.example")]
    [return: System.Xml.Serialization.XmlArrayAttribute("return")]
    public User[] GetAllUsers() {
        
            // The reply is cast to User[], with the same null-to-empty fallback.
            return ((User[])(Invoke("GetAllUsers", new object[0])[0])) ?? new ObteTo.Gdm.API.User[] { };
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="deleteUsers", ResponseElementName="deleteUsersResponse", RequestNamespace="http://www.lorvidex.example", ResponseNamespace="http://www.lorvidex.example")]
    public void DeleteUsers([System.Xml.Serialization.XmlArrayItemAttribute("JavaLangint")] int[] ids) {
        
             // User ids are sent inside one wrapper as JavaLangint items.
             Invoke("DeleteUsers", new object[] { ids});
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="deleteUsersForURIs", ResponseElementName="deleteUsersForURIsResponse", RequestNamespace="http://www.lorvidex.example", ResponseNamespace="http://www.lorvidex.example")]
    public void DeleteUsersForUris([System.Xml.Serialization.XmlArrayItemAttribute("JavaLangstring")] string[] uris) {
        
             // The wire name ends in URIs while the Invoke key ends in Uris.
             Invoke("DeleteUsersForUris", new object[] { uris});
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getAllCompanies", ResponseElementName="getAllCompaniesResponse", RequestNamespace="http://www.lorvidex.example", ResponseNamespace="http://www.lorvidex.example")]
    [return: System.Xml.Serialization.XmlArrayAttribute("return")]
    public CompanyInfo[] GetAllCompanies() {
        
            // The reply is cast to CompanyInfo[]; a null result yields an empty array.
            return ((CompanyInfo[])(Invoke("GetAllCompanies", new object[0])[0])) ?? new ObteTo.Gdm.API.CompanyInfo[] { };
    }

    /// <summary>
    /// The constructor only forwards the given ServiceAPI to the base constructor; this class adds
    /// no state of its own.
    /// </summary>
    public SecurityCompositeService1(ServiceAPI service) : base(service)
    {
    }
}
