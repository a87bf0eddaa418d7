/*
 * COM-facing members of one audit record: the user, client name and host, the action and its
 * details, the target Uri and the LoggedOn time. It also has XML and JSON round-tripping, cloning,
 * copying and a Tag. ToString is re-declared with new so COM clients can call it.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API {
    [Guid("A7B55AB2-058A-4862-AF12-9C0DF4B4F949"), CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _AuditInfo {
        new string ToString();

        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        AuditInfo Clone();

        void CopyFrom(AuditInfo audit);

        void CopyTo(AuditInfo audit);

        int Id { get; set; }

        string Action { get; set; }

        string Host { get; set; }

        string Details { get; set; }

        DateTime LoggedOn { get; set; }

        string Uri { get; set; }

        string User { get; set; }

        string ClientName { get; set; }

        object Tag { get; set; }
    }
}
