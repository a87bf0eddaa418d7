/*
 * COM-facing contract for audit operations over a server connection: paged audit search, listing
 * audit events, and reading, creating, updating and deleting audit policies. It re-declares the
 * IServerConnection members it needs with new, because a COM interface exposes only the members
 * declared on it, not inherited ones. Create and Update take the policy or the collection by ref,
 * so the callee can replace the caller's reference, and each reports its outcome as a bool.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API {
    [Guid("E0FD8D2D-3214-474A-8502-E01341062E48"), CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _AuditActions : IServerConnection {
        new ServerUri ServerUri { get; }

        new bool Connected { get; }

        new string LoginId { get; }

        new string Version { get; }

        new string TimeZone { get; }

        new string BuildVersion { get; }

        new DateTime BuildDate { get; }

        new bool TestConnection();

        new bool HasException { get; }

        new void ClearException();

        new ExceptionEventArgs Exception { get; }

        new void Reset();

        new void Abort();

        new void Disconnect();

        new void Connect(ServerUri serverUri);

        new void Reconnect(ServerUri serverUri);

        new void CancelAsync(object userState);

        new void Dispose();

        AuditInfos SearchAudit(AuditSearchCriteria criteria, int page, int pageSize);

        AuditEvents GetAllAuditEvents();

        AuditPolicies GetAuditPolicies(string uri);

        bool DeleteAuditPolicies(Int32Collection ids);

        bool DeleteAuditPolicy(int id);

        bool UpdateAuditPolicies(ref AuditPolicies policies);

        bool UpdateAuditPolicy(ref AuditPolicy policy);

        bool CreateAuditPolicies(ref AuditPolicies policies);

        bool CreateAuditPolicy(ref AuditPolicy policy);
    }
}
