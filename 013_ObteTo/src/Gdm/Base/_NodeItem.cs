/*
 * Declares the contract for a single node. It covers XML and JSON conversion, cloning, copying
 * with a children flag, id, name, type and value properties with typed value views, style-based
 * formatting and conversion helpers. ChildItems holds a NodeItems collection, so nodes nest
 * through the _NodeItems contract.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Base
{
    /// <summary>
    /// Interface for NodeItem
    /// </summary>
    [Guid("BEBE4370-008A-425B-97F8-88DAB3C41779")]
    [CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never)]
    public interface _NodeItem
    {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        NodeItem Clone();
        /// <summary>
        /// CopyFrom and CopyTo take the same children flag, so the caller chooses it on each call
        /// in either direction.
        /// </summary>
        void CopyFrom(NodeItem item, bool children);
        void CopyTo(NodeItem item, bool children);
        int Id { get; set; }
        string Name { get; set; }
        int TypeId { get; set; }
        string Value { get; set; }
        NodeItems ChildItems { get; set; }
        BaseType Type { get; set; }
        bool HasChildren { get; }
        object Tag { get; set; }
        double ValueAsDouble { get; set; }
        int ValueAsInteger { get; set; }
        bool ValueAsBoolean { get; set; }
        DateTime ValueAsDateTime { get; set; }
        void Reset();
        /// <summary>
        /// Every Format method defaults style to the empty string, so callers may omit it.
        /// </summary>
        string FormatBoolean(string style = "");
        string FormatInteger(string style = "");
        string FormatDouble(string style = "");
        string FormatDateTime(string style = "");
        /// <summary>
        /// FormatValue takes the BaseType as an argument in addition to the style, unlike the four
        /// typed Format methods.
        /// </summary>
        string FormatValue(BaseType type, string style = "");
        bool IsEmpty();
        int ToInteger();
        double ToDouble();
        bool ToBoolean();
        DateTime ToDateTime();
    }
}
