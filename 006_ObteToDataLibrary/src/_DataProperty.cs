/*
 * Declares the members for a single named property whose Value is a string. The ValueAs properties
 * and the To and Format methods read that value as double, int, bool or DateTime. Reset and
 * IsEmpty act on the instance itself.
 */
namespace ObteTo.DataLibrary
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using ObteTo.Gdm.Base;

    //
    // _DataProperty
    //
    [CLSCompliant(false)]
    [Guid("507E8EC1-88C2-4BE9-B5D1-9B753606D8E7")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _DataProperty 
    {
        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        DataProperty Clone();

        void CopyFrom(DataProperty item);

        void CopyTo(DataProperty item);

        string Name { get; set; }

        string Value { get; set; }

        object Tag { get; set; }

        double ValueAsDouble { get; set; }

        int ValueAsInteger { get; set; }

        bool ValueAsBoolean { get; set; }

        DateTime ValueAsDateTime { get; set; }

        void Reset();

        string FormatBoolean(string style = "");

        string FormatInteger(string style = "");

        string FormatDouble(string style = "");

        string FormatDateTime(string style = "");

        /// <summary>
        /// FormatValue takes the target type as a BaseType argument, and every Format method
        /// accepts an optional style string.
        /// </summary>
        string FormatValue(BaseType type, string style = "");

        bool IsEmpty();

        int ToInteger();

        double ToDouble();

        bool ToBoolean();

        DateTime ToDateTime();

    }
}
