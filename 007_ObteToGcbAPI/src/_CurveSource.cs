/*
 * Declares the contract for a curve source: role and source text, an optional Curve and
 * ContractData each with a read-only Has flag, a Tag, and XML and JSON conversion and copying.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ObteTo.Gcb.API
{
    [Guid("53952CA0-9D17-4C2F-B1F6-B46A8F35B18C")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _CurveSource
    {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        CurveSource Clone();
        void CopyFrom(CurveSource info);
        void CopyTo(CurveSource info);
        string Role { get; set; }
        string Source { get; set; }
        /// <summary>
        /// Curve and Data are settable object members, while HasCurve and HasData are getters only.
        /// </summary>
        Curve Curve { get; set; }
        bool HasCurve { get; }
        ContractData Data { get; set; }
        bool HasData { get; }
        object Tag { get; set; }
    }
}
