/*
 * Declares the contract for a curve time: a time as text, an integer offset, a time zone and a
 * calendar, with a Tag and XML and JSON conversion and copying.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ObteTo.Gcb.API
{
    [Guid("3DA87403-DB18-4BBC-90E0-4B2F8EF8AE51")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _CurveTime
    {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        CurveTime Clone();
        void CopyFrom(CurveTime info);
        void CopyTo(CurveTime info);
        string Time { get; set; }
        /// <summary>
        /// Offset is an int kept apart from the Time string; this interface does not combine the
        /// two.
        /// </summary>
        int Offset { get; set; }
        string TimeZone { get; set; }
        string Calendar { get; set; }
        object Tag { get; set; }
        string ToString();
    }
}
