/*
 * COM-facing filter that SearchAudit takes. It holds a URI or URI list, an action code or
 * AuditActionKind, a user, a free expression, and a modified range given as a string or as From
 * and To times. It also holds custom property criteria, sort columns and a StrictMatch switch. The
 * Has properties and IsEmpty are read-only checks, and Reset, ResetRange and ResetSortOrder reset
 * all or part of the filter.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API {
    [Guid("95998906-A090-4357-912B-F9B661ACCC0F"), CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _AuditSearchCriteria {
        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        AuditSearchCriteria Clone();

        void CopyFrom(AuditSearchCriteria criteria);

        void CopyTo(AuditSearchCriteria criteria);

        string Uri { get; set; }

        string ActionCode { get; set; }

        string Expression { get; set; }

        string ModifiedRange { get; set; }

        DateTime ModifiedFrom { get; set; }

        DateTime ModifiedTo { get; set; }

        string User { get; set; }

        bool Custom { get; set; }

        PropertyItems CustomCriteria { get; set; }

        SortColumns SortOrder { get; set; }

        StringCollection Uris { get; set; }

        bool StrictMatch { get; set; }

        AuditActionKind Action { get; set; }

        object Tag { get; set; }

        bool HasExpression { get; }

        bool HasCustomCriteria { get; }

        bool HasSortOrder { get; }

        bool HasUris { get; }

        bool IsEmpty();

        void Reset();

        void ResetRange();

        void ResetSortOrder();
    }
}
