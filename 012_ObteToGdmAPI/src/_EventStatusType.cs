/*
 * Declares the member set an event status type exposes under a fixed interface identifier: XML and
 * JSON round-trips, a Clone that returns the concrete EventStatusType, copying in both directions,
 * editable identity fields, and a read-only Permission that callers test through HasPermission.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// The fixed Guid keeps this interface's identity the same for COM clients across builds, and
    /// EditorBrowsable Never hides it from IntelliSense.
    /// </summary>
    [Guid("A4A4DD13-26FD-486F-B09C-2C3D9923C60C")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _EventStatusType
    {
        #region Methods
        string ToXml();
        void FromXml(string xml);

        string ToJson();
        void FromJson(string json);

        EventStatusType Clone();

        void CopyFrom(EventStatusType type);

        void CopyTo(EventStatusType type);

        #region Property Methods

        int Id { get; set; }

        string Code { get; set; }

        string Name { get; set; }

        EventType Type { get; set; }

        bool IsSystem { get; set; }

        Permission Permission { get; }

        string PermissionText { get; }

        string Uri { get; set; }

        object Tag { get; set; }

        bool HasPermission(Permission permission);

        string DisplayName { get; }

        #endregion

        #endregion
    }
}
