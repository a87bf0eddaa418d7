/*
 * Internal contract for security administration over a composite service, covering workgroups,
 * policy groups, policies, users and companies. Most delete and mapping calls come in two forms,
 * one keyed by integer ids and one by URI strings. Mapping calls take separate add and remove
 * arrays, so one call can both link and unlink entries for a single user or workgroup. The Update
 * calls take and return entity arrays.
 */
namespace ObteTo.Gdm.API {
    internal interface ISecurityCompositeService : ICompositeService {
        #region Methods

        Workgroup[] GetAllWorkgroups();
        Workgroup[] GetWorkgroups(string username);
        void DeleteWorkgroups(int[] ids);
        void DeleteWorkgroupsForUris(string[] uris);
        void MapWorkgroups(int[] addWorkgroupIds, int[] removeWorkgroupIds, int userId);
        void MapWorkgroupsForUris(string[] addWorkgroupUris, string[] removeWorkgroupUris, string userUri);
        void MapPolicyGroups(int[] addPolicyGroupIds, int[] removePolicyGroupIds, int workgroupId);
        void MapPolicyGroupsForUris(string[] addPolicyGroupUris, string[] removePolicyGroupUris, string workgroupUri);
        Workgroup[] UpdateWorkgroups(Workgroup[] workgroups);

        string[] GetAllPolicies();
        PolicyGroup[] GetAllPolicyGroups();
        PolicyGroup[] GetPolicyGroups(string username);
        void DeletePolicyGroups(int[] ids);
        void DeletePolicyGroupsForUris(string[] uris);
        PolicyGroup[] UpdatePolicyGroups(PolicyGroup[] policyGroups);

        User[] GetAllUsers();
        void DeleteUsers(int[] ids);
        void DeleteUsersForUris(string[] uris);

        CompanyInfo[] GetAllCompanies();

        Policy[] GetUserPolicies(string username);
        /// <summary>
        /// Both user lookups are keyed by user name, not by id or URI.
        /// </summary>
        string[] GetUserWorkgroupNames(string username);

        #endregion Methods
    }
}
