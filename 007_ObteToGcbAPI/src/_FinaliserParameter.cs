/*
 * Declares the contract for one finaliser parameter whose Value is text. It has a ParameterType,
 * typed views as double, integer, boolean and DateTime through settable properties and To methods,
 * and Format methods with an optional style. It also carries Reset and IsEmpty, a default value,
 * an options string, and XML and JSON conversion and copying.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ObteTo.Gcb.API
{
    [Guid("2ECBF49C-7870-4D7E-B855-BF02370A1D61")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _FinaliserParameter
    {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        FinaliserParameter Clone();
        void CopyFrom(FinaliserParameter parameter);
        void CopyTo(FinaliserParameter parameter);
        string Name { get; set; }
        string Value { get; set; }
        /// <summary>
        /// Type is a settable ParameterType kept beside the string Value; this interface does not
        /// tie the two.
        /// </summary>
        ParameterType Type { get; set; }
        object Tag { get; set; }
        /// <summary>
        /// The typed ValueAs properties each have a setter, so a value can be assigned through
        /// whichever type the caller holds, alongside the text Value.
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
        bool IsEmpty();
        /// <summary>
        /// The To methods are parameterless reads offered in addition to the ValueAs getters.
        /// </summary>
        int ToInteger();
        double ToDouble();
        bool ToBoolean();
        DateTime ToDateTime();
        /// <summary>
        /// DefaultValue and Options are plain strings whose format this interface does not define.
        /// </summary>
        string DefaultValue { get; set; }
        string Options { get; set; }
    }
}
