/*
 * COM-facing members of an audit event: XML and JSON round-tripping, cloning, and copying to and
 * from another event. It also holds the event's id, name, action and category ids, entity name,
 * category object and an untyped Tag.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API {
    [CLSCompliant(false), Guid("8221B170-5E21-414F-845D-7E9083836319")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _AuditEvent {
        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        AuditEvent Clone();

        void CopyFrom(AuditEvent @event);

        void CopyTo(AuditEvent @event);

        int Id { get; set; }

        string Name { get; set; }

        int ActionId { get; set; }

        int CategoryId { get; set; }

        string EntityName { get; set; }

        AuditEventCategory Category { get; set; }

        object Tag { get; set; }
    }
}
