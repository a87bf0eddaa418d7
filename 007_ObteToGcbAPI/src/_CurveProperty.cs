/*
 * Declares the contract for one named curve property whose Value is text. Typed views as double,
 * integer, boolean and DateTime are available both as settable properties and as To methods.
 * Format methods take an optional style string, and there are Reset, IsEmpty, XML and JSON
 * conversion and copying.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.API
{
    [Guid("2372F1D6-7204-4252-B531-56C81F565FD0")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _CurveProperty
    {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        CurveProperty Clone();
        void CopyFrom(CurveProperty item);
        void CopyTo(CurveProperty item);
        string Name { get; set; }
        string Value { get; set; }
        object Tag { get; set; }
        /// <summary>
        /// These typed properties sit beside the string Value and each has a setter, so a value can
        /// be assigned through whichever type the caller holds.
        /// </summary>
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
        /// FormatValue chooses the conversion from the BaseType argument rather than from the
        /// method name, unlike the four Format methods above it.
        /// </summary>
        string FormatValue(BaseType type, string style = "");
        bool IsEmpty();
        /// <summary>
        /// The To methods are parameterless reads alongside the ValueAs getters, so both are part
        /// of the contract an implementation must supply.
        /// </summary>
        int ToInteger();
        double ToDouble();
        bool ToBoolean();
        DateTime ToDateTime();
    }
}
