/*
 * Declares the contract for one finaliser log item: a read-only id, name, message, Uri, export id,
 * FinaliserType and StatusValue, and a FinaliserParameters collection with a HasParameters flag.
 * XML and JSON conversion and copying are included.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ObteTo.Gcb.API
{
    [Guid("A6A17428-9EDD-43D7-8B7B-D1312033DA0A")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _FinaliserLogItem
    {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        FinaliserLogItem Clone();
        void CopyFrom(FinaliserLogItem item);
        void CopyTo(FinaliserLogItem item);
        /// <summary>
        /// Id has only a getter, so callers using this interface cannot assign it.
        /// </summary>
        int Id { get; }
        string Name { get; set; }
        string Message { get; set; }
        string Uri { get; set; }
        string ExportId { get; set; }
        FinaliserType Type { get; set; }
        StatusValue Status { get; set; }
        /// <summary>
        /// Parameters is a settable collection, and HasParameters is read-only.
        /// </summary>
        FinaliserParameters Parameters { get; set; }
        bool HasParameters { get; }
        object Tag { get; set; }
    }
}
