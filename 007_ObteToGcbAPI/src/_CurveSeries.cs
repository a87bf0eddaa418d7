/*
 * Declares the contract for a curve series: a calendar, a start given as DateTime and as text, a
 * double array of values, and naming, profile, on-date and Uri members. Identities and
 * CurveProperties collections sit beside read-only Has flags, together with XML and JSON
 * conversion and copying.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ObteTo.Gcb.API
{
    [Guid("8CFFB51A-927D-4020-86BA-2876887E7D1A")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _CurveSeries
    {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        CurveSeries Clone();
        void CopyFrom(CurveSeries series);
        void CopyTo(CurveSeries series);
        string Calendar { get; set; }
        /// <summary>
        /// Start has a text counterpart, StartAsString, and OnDate has OnDateAsString, so each date
        /// can be set either way through this interface.
        /// </summary>
        DateTime Start { get; set; }
        /// <summary>
        /// Values is a settable double array, and HasValues is a getter whose result the
        /// implementation provides.
        /// </summary>
        double[] Values { get; set; }
        bool HasValues { get; }
        string Name { get; set; }
        string Profile { get; set; }
        DateTime OnDate { get; set; }
        string OnDateAsString { get; set; }
        string Uri { get; set; }
        /// <summary>
        /// Identities and Properties are whole collection objects with setters, so a caller can
        /// swap in a different collection instead of editing items.
        /// </summary>
        Identities Identities { get; set; }
        bool HasIdentities { get; }
        CurveProperties Properties { get; set; }
        bool HasProperties { get; }
        object Tag { get; set; }
        string TimeZone { get; set; }
        string StartAsString { get; set; }
        bool TenorRelative { get; set; }
    }
}
