/*
 * Declares the members for aggregated curve data, with a fixed Guid that gives the interface a COM
 * identity and an attribute that keeps it out of editor member lists. Four NumericVector columns
 * (Side, Volume, Price, Type) each have a matching Has flag. Model, currency and permission
 * metadata and XML/JSON conversion complete the set.
 */
namespace ObteTo.DataLibrary
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using ObteTo.Gdm.Base;

    //
    // _AggregatedCurveData
    //
    [CLSCompliant(false)]
    [Guid("2B1BA384-30DB-4DAB-934B-DAFEF38338CB")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _AggregatedCurveData
    {
        string ToXml();

        /// <summary>
        /// Returns void, so whatever is read from the XML string can only go into this instance.
        /// </summary>
        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        /// <summary>
        /// Clone returns a new AggregatedCurveData, while CopyFrom and CopyTo move content between
        /// this instance and an existing one, in opposite directions.
        /// </summary>
        AggregatedCurveData Clone();

        void CopyFrom(AggregatedCurveData aggregatedCurveData);

        void CopyTo(AggregatedCurveData aggregatedCurveData);

        BaseType BaseType { get; }

        DataResultType ResultType { get; }

        AccessorType AccessorType { get; }

        Permission Permission { get; }

        string PermissionText { get; }

        bool ReadOnly { get; }

        string ModelUri { get; }

        string AliasUri { get; }

        string ModelName { get; }

        string ModelDescription { get; }

        string CurrencyProvider { get; }

        string Currency { get; }

        string Unit { get; }

        string TimeZone { get; }

        string ServerTimeZone { get; }

        string DisplayName { get; }

        DataProperties Properties { get; set; }

        /// <summary>
        /// Each vector column can be replaced as a whole NumericVector object, and each has its own
        /// Has flag further down.
        /// </summary>
        NumericVector Side { get; set; }

        NumericVector Volume { get; set; }

        NumericVector Price { get; set; }

        NumericVector Type { get; set; }

        int Size { get; }

        bool HasPrices { get; }

        bool HasVolumes { get; }

        bool HasTypes { get; }

        bool HasSides { get; }

        bool HasProperties { get; }

        bool HasData { get; }

        object Tag { get; set; }

        bool HasPermission(Permission permission);

        bool IsComparable(AggregatedCurveData aggregatedCurve);

        bool SequenceEquals(AggregatedCurveData aggregatedCurve);

    }
}
