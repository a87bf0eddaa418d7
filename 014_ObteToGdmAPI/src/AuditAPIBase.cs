/*
 * Declares the audit event categories and action kinds, and an internal service contract that
 * searches audit records page by page and reads, updates and deletes audit policies on top of the
 * composite service calls.
 */
using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
	
namespace ObteTo.Gdm.API
{
    [Serializable]
    [System.Runtime.InteropServices.Guid("DCAE8C82-C71D-4f57-A670-9FEBA2E380B6")]
    public enum AuditEventCategory
    {
        User = 1,
        Workgroup = 2,
        PolicyGroup = 3,
        MetaTypes = 4,
        Templates = 5,
        ActionCode = 0x7,
        Groups = 8,
        Models = 9,
        Accessor = 10,
        Setting = 11,
        /// <summary>
        /// In decimal the hex values are 40 to 42 for the workflow entries, 60 to 63 for curve,
        /// rule and matrix definitions, and 70 for query reporting.
        /// </summary>
        Workflow = 0x28,
        Deployment = 0x29,
        WorkflowJob = 0x2a,
        CurveDefinition = 0x3c,
        Rule = 0x3d,
        RuleExpander = 0x3e,
        MatrixDefinition = 0x3f,
        QueryReporting = 0x46
    }

    [Serializable]
    [System.Runtime.InteropServices.Guid("2E29E7F9-F65A-4e2c-BCB6-7FE0DAFC36DE")]
    public enum AuditActionKind
    {
        /// <summary>
        /// Values are implicit, Read = 0 up to Logoff = 6, so inserting or reordering a member
        /// shifts every later number.
        /// </summary>
        Read,
        Create,
        Delete,
        Update,
        Execute,
        Login,
        Logoff
    }

    internal interface IAuditCompositeService : ICompositeService
    {
        AuditInfo[] SearchAudit(AuditSearchCriteria criteria, int page, int pageSize);
        AuditEvent[] GetAllAuditEvents();
        AuditPolicy[] GetAuditPolicies(string uri);
        void DeleteAuditPolicies(int[] ids);
        AuditPolicy[] UpdateAuditPolicies(AuditPolicy[] auditPolicies);
    }
}
