/*
 * Declares the contract for a validation criteria object. It pairs an int BaseTypeId and Options
 * with enum-typed BaseType and OptionFlags, plus XML and JSON conversion, cloning, copying,
 * IsEmpty and Reset.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Base
{
    /// <summary>
    /// Interface for ValidationCriteria
    /// </summary>
    [Guid("2586A978-D4D9-4848-977A-DA514291B728")]
    [CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never)]
    public interface _ValidationCriteria
    {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        ValidationCriteria Clone();
        void CopyFrom(ValidationCriteria criteria);
        void CopyTo(ValidationCriteria criteria);
        int BaseTypeId { get; set; }
        int Options { get; set; }
        /// <summary>
        /// BaseType and OptionFlags are settable beside the int BaseTypeId and Options, so callers
        /// can write either form.
        /// </summary>
        BaseType BaseType { get; set; }
        ValidationCriteriaOption OptionFlags { get; set; }
        object Tag { get; set; }
        bool IsEmpty();
        void Reset();
    }
}
