/*
 * Declares the contract for a content search filter. It holds text fields for content, supplier,
 * file and set, a free-form Expression, and optional custom criteria and sort columns, with
 * serialization, cloning and copying. The get-only Has* members and IsEmpty query the filter.
 * Reset, ResetRange and ResetSortOrder are separate calls, so part of it can be cleared without
 * the rest.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API {
    [Guid("35DD24DC-BB58-42AA-BBA0-370D1FB3EFA1")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _ContentSearchCriteria {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        ContentSearchCriteria Clone();
        void CopyFrom(ContentSearchCriteria criteria);
        void CopyTo(ContentSearchCriteria criteria);
        string ContentCode { get; set; }
        string ContentName { get; set; }
        string ContentDetails { get; set; }
        string SupplierCode { get; set; }
        string SupplierName { get; set; }
        string ContentFileCode { get; set; }
        string ContentFilename { get; set; }
        string ContentSetCode { get; set; }
        string ContentSetName { get; set; }
        string Expression { get; set; }
        /// <summary>
        /// Custom is a plain bool, while the custom criteria themselves live in the separate
        /// PropertyItems collection below.
        /// </summary>
        bool Custom { get; set; }
        PropertyItems CustomCriteria { get; set; }
        SortColumns SortOrder { get; set; }
        bool StrictMatch { get; set; }
        object Tag { get; set; }
        bool HasExpression { get; }
        bool HasCustomCriteria { get; }
        bool HasSortOrder { get; }
        bool IsEmpty();
        void Reset();
        void ResetRange();
        void ResetSortOrder();
    }
}
