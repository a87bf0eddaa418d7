/*
 * Declares the contract for a calendar type record. It covers XML and JSON round-tripping, cloning
 * and copying between CalendarType instances, identifying and descriptive properties, and a
 * permission check. The Guid attribute fixes the interface's identity for COM interop.
 * EditorBrowsable(Never) hides it from IDE member lists.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API {
    [Guid("2EF67B6F-A9F5-4562-BB65-9648DC7EA4A8")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _CalendarType {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        CalendarType Clone();
        void CopyFrom(CalendarType type);
        void CopyTo(CalendarType type);
        int BaseTypeId { get; set; }
        string Algorithm { get; set; }
        string Description { get; set; }
        CalendarBaseType BaseType { get; set; }
        string Uri { set; get; }
        int Id { get; set; }
        string Code { get; set; }
        string Name { get; set; }
        int IconId { get; set; }
        bool IsSystem { get; set; }
        /// <summary>
        /// Permission and PermissionText have no setters, unlike the other properties, so an
        /// object's permission cannot be changed through this interface.
        /// </summary>
        Permission Permission { get; }
        string PermissionText { get; }
        object Tag { get; set; }
        bool HasPermission(Permission permission);
        /// <summary>
        /// ToString, GetHashCode and Equals restate System.Object members so they belong to this
        /// interface's own member list. A client that holds only the interface can then call them.
        /// </summary>
        string ToString();
        int GetHashCode();
        bool Equals(object obj);
    }
}
