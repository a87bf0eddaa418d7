/*
 * Declares the contract for one curve's descriptive record: identity text, approval and lock
 * flags, status, quality and timing members, plus XML and JSON conversion and copying to or from
 * another CurveInfo.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ObteTo.Gcb.API
{
    /// <summary>
    /// The fixed Guid gives this interface a stable COM identity, so changing it breaks clients
    /// bound to the current value.
    /// </summary>
    [Guid("EED1442F-D0A2-4AAE-9F60-02147C84E6D1")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _CurveInfo
    {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        /// <summary>
        /// Clone returns a CurveInfo. CopyFrom and CopyTo move state between two existing instances
        /// in opposite directions, so the argument is the source in one and the target in the
        /// other.
        /// </summary>
        CurveInfo Clone();
        void CopyFrom(CurveInfo curve);
        void CopyTo(CurveInfo curve);
        string Code { get; set; }
        string Name { get; set; }
        string Uri { get; set; }
        string Category { get; set; }
        string Description { get; set; }
        string Profile { get; set; }
        string Currency { get; set; }
        string Units { get; set; }
        bool Approved { get; set; }
        bool Locked { get; set; }
        DateTime OnDate { get; set; }
        string BuildTime { get; set; }
        CurveStatus Status { get; set; }
        object Tag { get; set; }
        string OnDateAsString { get; set; }
        QualityStatus QualityStatus { get; set; }
        DateTime Timestamp { get; set; }
        string Message { get; set; }
    }
}
