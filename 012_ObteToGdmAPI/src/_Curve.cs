/*
 * Declares the contract for a full curve. It combines descriptive fields (workflow, calendars,
 * on-date range, time zone, data type, model, provider, currency, unit, properties) with child
 * collections of curve dates, tenors, identities and events. It also covers XML/JSON serialization
 * and a permission check. The Guid attribute fixes its COM identity, and EditorBrowsable(Never)
 * hides it from IDE lists.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API {
    [Guid("9FA8D39E-8933-4459-B16D-D7FCB53D7324")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _Curve {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        /// <summary>
        /// Clone, CopyFrom and CopyTo take a bool children argument. CurveInfo's equivalents lack
        /// it, and CurveInfo has the same scalar fields but no child collections.
        /// </summary>
        Curve Clone(bool children);
        void CopyFrom(Curve curve, bool children);
        void CopyTo(Curve curve, bool children);
        CurveDates CurveDates { get; set; }
        Tenors Tenors { get; set; }
        Identities Identities { get; set; }
        Events Events { get; set; }
        /// <summary>
        /// The Has* members, Origin, Permission and PermissionText are get-only here.
        /// </summary>
        bool HasCurveDates { get; }
        bool HasTenors { get; }
        bool HasEvents { get; }
        bool HasIdentities { get; }
        string Workflow { get; set; }
        string HolidayCalendar { get; set; }
        string RolloverCalendar { get; set; }
        string OnDateRange { get; set; }
        string TimeZone { get; set; }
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
