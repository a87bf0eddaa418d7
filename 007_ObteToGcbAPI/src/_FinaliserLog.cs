/*
 * Declares the contract for one finaliser log: an id, company, on-date as DateTime and text,
 * trigger, Uri, cluster and node, a timestamp, and a FinaliserLogItems collection with a read-only
 * HasFinalisers flag. XML and JSON conversion and copying are included.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ObteTo.Gcb.API
{
    [Guid("D7520E7C-08BE-4EE6-B297-7280DF2352D5")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _FinaliserLog
    {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        FinaliserLog Clone();
        void CopyFrom(FinaliserLog log);
        void CopyTo(FinaliserLog log);
        /// <summary>
        /// Id is a settable string here, unlike the read-only int Id of FinaliserLogItem.
        /// </summary>
        string Id { get; set; }
        string Company { get; set; }
        DateTime OnDate { get; set; }
        string OnDateAsString { get; set; }
        string Trigger { get; set; }
        string Uri { get; set; }
        string Cluster { get; set; }
        string Node { get; set; }
        DateTime Timestamp { get; set; }
        /// <summary>
        /// Finalisers holds the whole item collection, which a caller can replace through the
        /// setter.
        /// </summary>
        FinaliserLogItems Finalisers { get; set; }
        bool HasFinalisers { get; }
        object Tag { get; set; }
    }
}
