/*
 * Declares the contract for one curve tenor: a tenor label, expiry, start and end dates, a source,
 * numeric value, change and percentage change, absolute and relative text, and a price type. It
 * also carries a QualityStatus with explanatory text, XML and JSON conversion and copying.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ObteTo.Gcb.API
{
    [Guid("23110321-851C-4FC5-9362-A7F7917DD4BC")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _CurveTenor
    {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        CurveTenor Clone();
        void CopyFrom(CurveTenor info);
        void CopyTo(CurveTenor info);
        DateTime Expiry { get; set; }
        string Tenor { get; set; }
        string Source { get; set; }
        /// <summary>
        /// Value, Change and PctChange are independent settable doubles; this interface does not
        /// derive one from another.
        /// </summary>
        double Value { get; set; }
        double Change { get; set; }
        /// <summary>
        /// FairValueCompliance is an int, not a bool or enum, so its range is set by the
        /// implementation.
        /// </summary>
        int FairValueCompliance { get; set; }
        string Absolute { get; set; }
        string Relative { get; set; }
        DateTime Start { get; set; }
        DateTime End { get; set; }
        object Tag { get; set; }
        double PctChange { get; set; }
        /// <summary>
        /// Status is a QualityStatus, with StatusInformation holding accompanying text.
        /// </summary>
        QualityStatus Status { get; set; }
        string StatusInformation { get; set; }
        string PriceType { get; set; }
    }
}
