/*
 * Declares create, update and delete operations for policy groups, users, workgroups, audit
 * policies, server settings and companies, and each one returns a bool. Create and update take
 * their argument by ref, so an implementation may assign a different object back to the caller's
 * variable. Deletes take either a single object or a sequence of integer ids.
 */
using System.Collections.Generic;
namespace ObteTo.Gdm.Security
{
    public interface IManagedSecurityActions
    {
        /// <summary>
        /// Callers must pass a variable, not a property or an expression, because ref needs an
        /// assignable location. After the call that variable may hold another instance.
        /// </summary>
        bool CreatePolicyGroup(ref ObteTo.Gdm.API.PolicyGroup group);

        bool UpdatePolicyGroup(ref ObteTo.Gdm.API.PolicyGroup group);

        bool DeletePolicyGroup(ObteTo.Gdm.API.PolicyGroup group);

        bool DeletePolicyGroups(IEnumerable<int> ids);

        bool CreatePolicyGroups(ref ObteTo.Gdm.API.PolicyGroups groups);

        bool UpdatePolicyGroups(ref ObteTo.Gdm.API.PolicyGroups groups);


        bool CreateUser(ref ObteTo.Gdm.API.User user);

        bool UpdateUser(ref ObteTo.Gdm.API.User user);

        bool DeleteUser(ObteTo.Gdm.API.User user);

        bool DeleteUsers(IEnumerable<int> ids);


        bool CreateWorkgroup(ref ObteTo.Gdm.API.Workgroup workgroup);

        bool UpdateWorkgroup(ref ObteTo.Gdm.API.Workgroup workgroup);

        bool DeleteWorkgroup(ObteTo.Gdm.API.Workgroup workgroup);

        bool DeleteWorkgroups(IEnumerable<int> ids);

        /// <summary>
        /// Both id sequences go in one call, so the links to add and the links to remove for this
        /// one user are requested together.
        /// </summary>
        bool MapWorkgroups(IEnumerable<int> mapIds, IEnumerable<int> unmapIds, ObteTo.Gdm.API.User user);

        /// <summary>
        /// Has the same shape as MapWorkgroups, but the ids are applied to one workgroup instead of
        /// a user.
        /// </summary>
        bool MapPolicyGroups(IEnumerable<int> mapIds, IEnumerable<int> unmapIds, ObteTo.Gdm.API.Workgroup workgroup);


        bool CreateAuditPolicy(ref ObteTo.Gdm.API.AuditPolicy policy);

        bool UpdateAuditPolicy(ref ObteTo.Gdm.API.AuditPolicy policy);

        bool DeleteAuditPolicy(ObteTo.Gdm.API.AuditPolicy policy);

        bool DeleteAuditPolicies(IEnumerable<int> ids);

        bool CreateServerSetting(ref ObteTo.Gdm.API.ServerSetting setting);

        bool UpdateServerSetting(ref ObteTo.Gdm.API.ServerSetting setting);

        bool DeleteServerSetting(ObteTo.Gdm.API.ServerSetting group);

        bool DeleteServerSettings(IEnumerable<int> ids);

        bool CreateServerSettings(ref ObteTo.Gdm.API.ServerSettings settings);

        bool UpdateServerSettings(ref ObteTo.Gdm.API.ServerSettings settings);


        bool CreateCompany(ref ObteTo.Gdm.API.CompanyInfo company);
        bool UpdateCompany(ref ObteTo.Gdm.API.CompanyInfo company);
        bool DeleteCompany(ObteTo.Gdm.API.CompanyInfo company);
    }
}
