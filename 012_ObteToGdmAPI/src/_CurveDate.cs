/*
 * Declares the contract for one dated entry of a curve. It holds the entry's date as a DateTime
 * and as a string, archive and lock flags, the owning CurveId, a default version name and a child
 * CurveVersions collection. It also covers serialization, copying and a permission check. The Guid
 * attribute fixes its COM identity, and EditorBrowsable(Never) hides it from IDE lists.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API {
    [Guid("943D2D2B-2D4D-49ED-A83D-9DCC14119C51")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _CurveDate {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        /// <summary>
        /// As with Curve, the children argument is part of Clone and both copy methods, because
        /// this record owns a child collection.
        /// </summary>
        CurveDate Clone(bool children);
        void CopyFrom(CurveDate curveDate, bool children);
        void CopyTo(CurveDate curveDate, bool children);
        CurveVersions Versions { get; set; }
        bool IsArchived { get; set; }
        bool IsLocked { get; set; }
        int CurveId { get; set; }
        OriginKind Origin { get; }
        bool HasVersions { get; }
        int Id { get; set; }
        /// <summary>
        /// OnDate is a DateTime and OnDateAsString a string. Both have setters.
        /// </summary>
        DateTime OnDate { get; set; }
        string OnDateAsString { get; set; }
        string DefaultVersion { get; set; }
        string Uri { set; get; }
        Permission Permission { get; }
        string PermissionText { get; }
        object Tag { get; set; }
        bool HasPermission(Permission permission);
        string ToString();
    }
}
