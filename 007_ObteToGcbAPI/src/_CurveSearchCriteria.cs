/*
 * Declares the contract for curve search criteria: who made a modification, an expression, a
 * modification range as text and as From and To DateTime values, and a strict-match flag. It also
 * has emptiness checks, reset methods, XML and JSON conversion and copying.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ObteTo.Gcb.API
{
    [Guid("ECF3EC9F-82BD-4016-AC13-800D8980C696")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _CurveSearchCriteria
    {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        CurveSearchCriteria Clone();
        void CopyFrom(CurveSearchCriteria criteria);
        void CopyTo(CurveSearchCriteria criteria);
        string ModifiedBy { get; set; }
        string Expression { get; set; }
        /// <summary>
        /// ModifiedRange is a string held next to the ModifiedFrom and ModifiedTo DateTime members;
        /// this interface does not tie them together.
        /// </summary>
        string ModifiedRange { get; set; }
        DateTime ModifiedFrom { get; set; }
        DateTime ModifiedTo { get; set; }
        bool StrictMatch { get; set; }
        object Tag { get; set; }
        bool HasExpression { get; }
        bool IsEmpty();
        /// <summary>
        /// Reset and ResetRange are separate members, so an implementation can clear the range
        /// without clearing everything.
        /// </summary>
        void Reset();
        void ResetRange();
    }
}
