/*
 * Declares the contract for a curve header. It has the same scalar fields as Curve (calendars,
 * time zone, data type, model, provider, currency, unit, properties) but no child collections. For
 * that reason Clone, CopyFrom and CopyTo take no children argument. The Guid attribute fixes its
 * COM identity, and EditorBrowsable(Never) hides it from IDE lists.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API {
    [Guid("4551B644-31DD-46A9-8CD3-D28999F872A7")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _CurveInfo {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        CurveInfo Clone();
        void CopyFrom(CurveInfo curve);
        void CopyTo(CurveInfo curve);
        string Workflow { get; set; }
        string HolidayCalendar { get; set; }
        string RolloverCalendar { get; set; }
        string OnDateRange { get; set; }
        string TimeZone { get; set; }
        /// <summary>
        /// Origin, Permission, PermissionText and HasProperties are get-only through this
        /// interface.
        /// </summary>
        OriginKind Origin { get; }
        int Id { get; set; }
        string Name { get; set; }
        int DataTypeId { get; set; }
        int ModelId { get; set; }
        string Provider { get; set; }
        string Currency { get; set; }
        string Unit { get; set; }
        PropertyItems Properties { get; set; }
        string Uri { set; get; }
        Permission Permission { get; }
        string PermissionText { get; }
        bool HasProperties { get; }
        object Tag { get; set; }
        bool HasPermission(Permission permission);
        string ToString();
    }
}
