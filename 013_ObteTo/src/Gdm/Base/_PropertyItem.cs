/*
 * Declares the contract for a single typed value with an id and name. It matches _NodeItem member
 * for member, except that it has no ChildItems or HasChildren and its CopyFrom and CopyTo take no
 * children flag.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Base
{
    /// <summary>
    /// Interface for PropertyItem
    /// </summary>
    [Guid("5B28E0F8-02EF-4C09-81CB-7B82AEE8A748")]
    [CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never)]
    public interface _PropertyItem
    {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        PropertyItem Clone();
        /// <summary>
        /// Both copy directions take just the other PropertyItem, with no flag to choose.
        /// </summary>
        void CopyFrom(PropertyItem item);
        void CopyTo(PropertyItem item);
        int Id { get; set; }
        string Name { get; set; }
        int TypeId { get; set; }
        string Value { get; set; }
        BaseType Type { get; set; }
        object Tag { get; set; }
        double ValueAsDouble { get; set; }
        int ValueAsInteger { get; set; }
        bool ValueAsBoolean { get; set; }
        DateTime ValueAsDateTime { get; set; }
        void Reset();
        /// <summary>
        /// Every Format method defaults style to the empty string.
        /// </summary>
        string FormatBoolean(string style = "");
        string FormatInteger(string style = "");
        string FormatDouble(string style = "");
        string FormatDateTime(string style = "");
        /// <summary>
        /// FormatValue takes the BaseType as an argument in addition to the style.
        /// </summary>
        string FormatValue(BaseType type, string style = "");
        bool IsEmpty();
        int ToInteger();
        double ToDouble();
        bool ToBoolean();
        DateTime ToDateTime();
    }
}
