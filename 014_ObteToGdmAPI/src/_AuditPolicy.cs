/*
 * COM-facing members of an audit policy: id, URI, an Enabled switch, its AuditEvents collection
 * and a read-only HasEvents. It also has XML and JSON round-tripping, cloning, copying and a Tag.
 * FindEvent returns an AuditEvent using the same parameters as the list Find methods.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API {
    [Guid("CA56051C-D658-4ACD-8C0B-C7E379759B07"), CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _AuditPolicy {
        new string ToString();

        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        AuditPolicy Clone();

        void CopyFrom(AuditPolicy policy);

        void CopyTo(AuditPolicy policy);

        /// <summary>
        /// When omitted, excludeId defaults to Int32.MinValue and ignoreCase to true.
        /// </summary>
        AuditEvent FindEvent(Object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true);

        int Id { get; set; }

        string Uri { get; set; }

        bool Enabled { get; set; }

        AuditEvents Events { get; set; }

        bool HasEvents { get; }

        object Tag { get; set; }
    }
}
