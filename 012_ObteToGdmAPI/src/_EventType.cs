/*
 * Declares the member set an event type exposes under a fixed interface identifier: XML and JSON
 * round-trips, cloning and two-way copying, editable identity and icon fields, and a read-only
 * Permission tested through HasPermission.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// EditorBrowsable Never hides this interface from IntelliSense.
    /// </summary>
    [Guid("6E9BFEA5-1914-4938-8F03-394678ADA5A1")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _EventType
    {
        #region Methods
        string ToXml();
        void FromXml(string xml);

        string ToJson();
        void FromJson(string json);

        EventType Clone();

        void CopyFrom(EventType type);

        void CopyTo(EventType type);

        #region Property Methods

        string Uri { get; set; }

        int Id { get; set; }

        string Code { get; set; }

        string Name { get; set; }

        int IconId { get; set; }

        bool IsSystem { get; set; }

        Permission Permission { get; }

        string PermissionText { get; }

        object Tag { get; set; }

        bool HasPermission(Permission permission);

        #endregion

        /// <summary>
        /// The Object members are listed so they belong to this interface's own contract.
        /// </summary>
        string ToString();

        int GetHashCode();
        bool Equals(object obj);

        #endregion
    }
}
