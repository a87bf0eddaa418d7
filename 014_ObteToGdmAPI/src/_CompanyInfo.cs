/*
 * COM-facing members of a company record: code, name, three address lines, postcode, city, county,
 * country and URI, plus an IsSystem marker. It has a read-only Permission with its text form,
 * HasPermission taking a Permission, and a read-only DisplayName. It also has XML and JSON
 * round-tripping, cloning, copying and a Tag.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API {
    [Guid("39753A4B-E0CD-4CCE-8F0C-43580B7E4072"), CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _CompanyInfo {
        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        CompanyInfo Clone();

        void CopyFrom(CompanyInfo info);

        void CopyTo(CompanyInfo info);

        bool HasPermission(Permission permission);

        int Id { get; set; }

        string Code { get; set; }

        string Name { get; set; }

        string Address1 { get; set; }

        string Address2 { get; set; }

        string Address3 { get; set; }

        string Postcode { get; set; }

        string City { get; set; }

        string County { get; set; }

        string Country { get; set; }

        bool IsSystem { get; set; }

        Permission Permission { get; }

        string PermissionText { get; }

        string Uri { get; set; }

        object Tag { get; set; }

        string DisplayName { get; }
    }
}
