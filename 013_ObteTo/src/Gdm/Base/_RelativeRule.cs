/*
 * Declares the contract for a single rule with a settable code, int value and rule string, a
 * get-only Kind and HasValue, plus XML and JSON conversion, cloning and copying.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Base
{
    /// <summary>
    /// Interface for RelativeRule
    /// </summary>
    [Guid("CD0F1B49-A135-4A70-872E-3F36AC31D3A0")]
    [CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never)]
    public interface _RelativeRule
    {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        RelativeRule Clone();
        void CopyFrom(RelativeRule rule);
        void CopyTo(RelativeRule rule);
        /// <summary>
        /// Kind and HasValue are get-only, so this interface cannot set them directly.
        /// </summary>
        RelativeRuleKind Kind { get; }
        string Code { get; set; }
        int Value { get; set; }
        bool HasValue { get; }
        string RuleString { get; set; }
        object Tag { get; set; }
        void Reset();
    }
}
