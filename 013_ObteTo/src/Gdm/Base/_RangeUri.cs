/*
 * Declares the contract for a range described by a URI string. The string enters through the
 * settable Uri property or through SetUri, which also takes a RangeKind. Kind is get-only, so
 * within this contract only SetKind and SetUri name a kind. Start, End and Step are strings with
 * int views; From and To are strings with DateTime views. A key-value parameter set is read and
 * written through typed getters and setters.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Base
{
    /// <summary>
    /// Interface for RangeUri
    /// </summary>
    [Guid("F09042E1-FF9E-4E41-90EE-D3CFD48C680C")]
    [CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never)]
    public interface _RangeUri
    {
        void FromXml(string xml);
        string ToXml();
        string ToJson();
        void FromJson(string json);
        void CopyFrom(RangeUri uri);
        void CopyTo(RangeUri uri);
        RangeUri Clone();
        /// <summary>
        /// GetVectorIndexes returns int values and GetSeriesIndexes returns DateTime values, the
        /// same two element types as the Start/End and From/To views.
        /// </summary>
        int[] GetVectorIndexes();
        DateTime[] GetSeriesIndexes();
        /// <summary>
        /// StepValue, EndValue and StartValue are settable ints, and the Step, End and Start
        /// strings below are settable as well, so callers can write either form.
        /// </summary>
        int StepValue { get; set; }
        /// <summary>
        /// The Relative, OpenEnded and Has flags are get-only and cannot be written through this
        /// interface.
        /// </summary>
        bool IsEndRelative { get; }
        bool IsEndOpenEnded { get; }
        bool HasEndValue { get; }
        int EndValue { get; set; }
        bool IsStartRelative { get; }
        bool IsStartOpenEnded { get; }
        bool HasStartValue { get; }
        int StartValue { get; set; }
        string Step { get; set; }
        string End { get; set; }
        string Start { get; set; }
        DateTime[] GetHolidays();
        bool HasHolidayCalendar { get; }
        int Interval { get; }
        string Pattern { get; }
        int OffsetInterval { get; }
        string Offset { get; }
        FrequencyMethod OffsetMethod { get; }
        /// <summary>
        /// OriginalFrom, OriginalTo and their dates are get-only, separate from the settable From,
        /// To, FromDate and ToDate.
        /// </summary>
        DateTime OriginalToDate { get; }
        string OriginalTo { get; }
        DateTime OriginalFromDate { get; }
        string OriginalFrom { get; }
        bool IsToRelative { get; }
        bool IsToOpenEnded { get; }
        bool HasToDate { get; }
        DateTime ToDate { get; set; }
        bool IsFromRelative { get; }
        bool IsFromOpenEnded { get; }
        bool HasFromDate { get; }
        DateTime FromDate { get; set; }
        /// <summary>
        /// The three method enums are settable beside the string Scale and Frequency properties.
        /// </summary>
        RangeMethod RangeMethod { get; set; }
        ScaleMethod ScaleMethod { get; set; }
        FrequencyMethod FrequencyMethod { get; set; }
        bool IsDaylight { get; }
        bool HasTimeZone { get; }
        string TimeZone { get; set; }
        string To { get; set; }
        string From { get; set; }
        string Scale { get; set; }
        string Frequency { get; set; }
        bool IsValid { get; }
        bool CanHandle { get; }
        bool HasIndexes { get; }
        bool IsIntraday { get; }
        bool IsIntradayOffset { get; }
        bool IsSparse { get; }
        bool IsRollover { get; }
        bool IsStandard { get; }
        bool IsHoliday { get; }
        bool IsQuoting { get; }
        /// <summary>
        /// This BaseType property has the type CalendarBaseType, not the BaseType type that the
        /// other contracts here use.
        /// </summary>
        CalendarBaseType BaseType { get; }
        CalendarBaseType OffsetType { get; }
        bool IsRelative { get; }
        bool IsOpenEnded { get; }
        bool IsDefault { get; }
        bool IsDefaultOffset { get; }
        bool IsDefaultScale { get; }
        bool IsDefaultRange { get; }
        RangeKind Kind { get; }
        /// <summary>
        /// GetOriginalUri sits beside GetUri, matching the Original/From split of the date
        /// properties.
        /// </summary>
        string GetOriginalUri();
        /// <summary>
        /// Within this interface, SetKind is the only member that takes a kind alone.
        /// </summary>
        void SetKind(RangeKind kind);
        void ResetRange();
        void Reset();
        void SetUri(string uri, RangeKind kind);
        bool IsSupported();
        bool HasParameters();
        bool HasParameter(string key);
        string GetParameter(string key);
        /// <summary>
        /// The typed parameter getters each take only the key.
        /// </summary>
        double GetParameterAsDouble(string key);
        int GetParameterAsInteger(string key);
        DateTime GetParameterAsDateTime(string key);
        bool GetParameterAsBoolean(string key);
        void SetParameter(string key, string value);
        void SetParameterAsDateTime(string key, DateTime value);
        void SetParameterAsInteger(string key, int value);
        void SetParameterAsDouble(string key, double value);
        void SetParameterAsBoolean(string key, bool value);
        /// <summary>
        /// GetParameters and SetParameters exchange the whole parameter set as one string.
        /// </summary>
        string GetParameters();
        void SetParameters(string parameters);
        void RemoveParameter(string key);
        void ClearParameters();
        int Id { get; set; }
        string Uri { get; set; }
        object Tag { get; set; }
        bool IsReadOnly { get; }
        string GetUri();
        /// <summary>
        /// Validate returns nothing, while IsValid exposes the result as a bool.
        /// </summary>
        void Validate();
        /// <summary>
        /// Only ToString is redeclared here; GetHashCode and Equals are not part of this contract.
        /// </summary>
        string ToString();
        bool IsPreset { get; }
        bool IsFromPreset { get; }
        bool IsToPreset { get; }

    }
}
