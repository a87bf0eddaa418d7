/*
 * Declares the contract for a finaliser log filter: company, on-date as DateTime and text,
 * trigger, Uri, and a timestamp window from TimestampStart to TimestampEnd. XML and JSON
 * conversion and copying are included.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ObteTo.Gcb.API
{
    [Guid("2E08F61E-0D5F-40C6-AECA-017F3FFA2E57")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _FinaliserLogFilter
    {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        FinaliserLogFilter Clone();
        void CopyFrom(FinaliserLogFilter filter);
        void CopyTo(FinaliserLogFilter filter);
        string Company { get; set; }
        DateTime OnDate { get; set; }
        string OnDateAsString { get; set; }
        string Trigger { get; set; }
        string Uri { get; set; }
        /// <summary>
        /// TimestampStart and TimestampEnd are separate settable DateTime values; this interface
        /// does not enforce their order.
        /// </summary>
        DateTime TimestampStart { get; set; }
        DateTime TimestampEnd { get; set; }
        object Tag { get; set; }
    }
}
