/*
 * Declares the contract for one curve input: role, profile, product and source text, a required
 * flag, an on-date offset and a position. It also provides XML and JSON conversion, copying, and a
 * Reset.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ObteTo.Gcb.API
{
    [Guid("9B47757B-9B02-4335-818C-86C118D8C4DD")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _CurveInput
    {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        CurveInput Clone();
        void CopyFrom(CurveInput input);
        void CopyTo(CurveInput input);
        string Role { get; set; }
        string Profile { get; set; }
        string Product { get; set; }
        string Source { get; set; }
        bool IsRequired { get; set; }
        int OnDateOffset { get; set; }
        int Position { get; set; }
        /// <summary>
        /// Type, IsValid and Uri have only getters here, so callers using this interface can read
        /// them but cannot set them directly.
        /// </summary>
        CurveInputType Type { get; }
        object Tag { get; set; }
        bool IsValid { get; }
        void Reset();
        string ToString();
        string Uri { get; }
    }
}
