/*
 * COM-facing members of a formula: id, name, description, URI, a settable Permission with its
 * read-only text form, HasPermission, and its FormulaBranches with HasBranches. It has XML and
 * JSON round-tripping, Clone and CopyTo, but no CopyFrom, unlike the audit item interfaces.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API {
    [Guid("3A0B5421-729A-4AEE-A823-179575E640D9"), CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _Formula {
        new string ToString();

        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        Formula Clone();

        void CopyTo(Formula formula);

        bool HasPermission(Permission permission);

        FormulaBranches Branches { get; set; }

        bool HasBranches { get; }

        int Id { get; set; }

        string Name { get; set; }

        string Description { get; set; }

        string Uri { get; set; }

        Permission Permission { get; set; }

        string PermissionText { get; }

        object Tag { get; set; }
    }
}
