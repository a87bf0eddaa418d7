/*
 * Declares the contract for one version of a curve date. It holds the owning CurveDateId, an
 * archive flag, a process log, a range URI and modification fields (who, why, when). Status is
 * exposed as VersionStatus, as an int and as text, with a separate VersionState. Get-only flags
 * such as IsFormula and IsFinalCopy sit alongside serialization and a permission check.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API {
    [Guid("B00C5D7D-8191-408B-BD6A-635A7BCA76AC")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _CurveVersion {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        CurveVersion Clone();
        void CopyFrom(CurveVersion version);
        void CopyTo(CurveVersion version);
        int CurveDateId { get; set; }
        bool IsArchived { get; set; }
        string ProcessLog { get; set; }
        string RangeUri { get; set; }
        bool HasProcessLog { get; }
        OriginKind Origin { get; }
        int Id { get; set; }
        string Name { get; set; }
        string Resource { get; set; }
        string Source { get; set; }
        string ModifiedBy { get; set; }
        string ModifiedReason { get; set; }
        DateTime ModifiedDate { get; set; }
        /// <summary>
        /// StatusAsInt and Status are both settable, giving an int and an enum route to the status.
        /// StatusText is get-only.
        /// </summary>
        int StatusAsInt { get; set; }
        VersionStatus Status { get; set; }
        string StatusText { get; }
        VersionState State { get; set; }
        string Uri { set; get; }
        Permission Permission { get; }
        string PermissionText { get; }
        object Tag { get; set; }
        bool IsFormula { get; }
        bool IsDatedCopy { get; }
        bool IsSpecialCopy { get; }
        bool IsFinalCopy { get; }
        /// <summary>
        /// SetStatus takes a VersionStatus argument named mask and a bool state, in addition to the
        /// settable Status property.
        /// </summary>
        void SetStatus(VersionStatus mask, bool state);
        bool HasPermission(Permission permission);
        string ToString();
    }
}
