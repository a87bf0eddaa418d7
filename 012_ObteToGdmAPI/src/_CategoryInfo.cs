/*
 * Declares the contract for a category record. It covers XML and JSON conversion, cloning and
 * copying between CategoryInfo instances, descriptive fields including supplier and importance,
 * and a permission check. The Guid attribute fixes its COM identity, and EditorBrowsable(Never)
 * hides it from IDE listings.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API {
    [Guid("BEC4E268-D2D6-4565-BF3F-69F6326F2D69")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _CategoryInfo {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        CategoryInfo Clone();
        void CopyFrom(CategoryInfo info);
        void CopyTo(CategoryInfo info);
        int Id { get; set; }
        string Code { get; set; }
        string Name { get; set; }
        string Supplier { get; set; }
        int Importance { get; set; }
        string Description { get; set; }
        /// <summary>
        /// DisplayName, Permission and PermissionText are get-only, so none of them can be assigned
        /// through this interface.
        /// </summary>
        string DisplayName { get; }
        bool IsSystem { get; set; }
        Permission Permission { get; }
        string PermissionText { get; }
        string Uri { set; get; }
        object Tag { get; set; }
        bool HasPermission(Permission permission);
    }
}
