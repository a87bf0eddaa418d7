/*
 * Settable holder for the security lists (policies, policy groups, users, workgroups, companies),
 * the audit lists and the server settings. Reset takes a SecurityType, which selects what to
 * reset.
 */
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API {
    [ComVisible(false)]
    public interface ISecurityLists {
        Policies Policies { get; set; }
        PolicyGroups PolicyGroups { get; set; }
        Users Users { get; set; }
        Workgroups Workgroups { get; set; }
        CompanyInfos Companies { get; set; }

        AuditEvents AuditEvents { get; set; }
        AuditPolicies AuditPolicies { get; set; }
        ServerSettings ServerSettings { get; set; }

        void Reset(SecurityType type);
    }
}
