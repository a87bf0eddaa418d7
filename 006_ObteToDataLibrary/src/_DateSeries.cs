/*
 * Declares the members for a date-keyed series of DateTime values held as a DateTime[] in Data.
 * Values can be reached by position through the int indexer, or by date through SetValue and
 * IndexOf, and GetIndexes returns the date keys. Null, MinValue and MaxValue are exposed as
 * DateTime properties, alongside shared metadata, range URI, permission and XML/JSON members.
 */
namespace ObteTo.DataLibrary
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using ObteTo.Gdm.Base;

    //
    // _DateSeries
    //
    [CLSCompliant(false)]
    [Guid("ADBDC812-B9B7-48DE-8F8C-6D6864B503C1")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _DateSeries
    {
        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        DateSeries Clone();

        void CopyFrom(DateSeries series);

        void CopyTo(DateSeries series);

        void Append(DateTime value);

        /// <summary>
        /// Range arrays are passed by ref, so the callee may replace the caller's array variable,
        /// and the caller must pass a variable rather than an expression.
        /// </summary>
        void AppendRange(ref DateTime[] values);

        void Prepend(DateTime value);

        void PrependRange(ref DateTime[] values);

        void Fill(DateTime value);

        /// <summary>
        /// Two indexes bound the range here, whereas Overlay takes source and destination starts
        /// and a length.
        /// </summary>
        void FillRange(int fromIndex, int toIndex, DateTime value);

        void Overlay(ref DateTime[] values, int sourceIndex, int destinationIndex, int length);

        void SetValue(DateTime index, DateTime value);

        /// <summary>
        /// Null, MaxValue and MinValue are plain DateTime values rather than nullable ones.
        /// IsMissing takes a DateTime value, not a position.
        /// </summary>
        DateTime Null { get; }

        DateTime MaxValue { get; }

        DateTime MinValue { get; }

        int Size { get; }

        DateTime[] Data { get; set; }

        BaseType BaseType { get; }

        DataResultType ResultType { get; }

        AccessorType AccessorType { get; }

        bool IsSeries { get; }

        bool IsVector { get; }

        Permission Permission { get; }

        string PermissionText { get; }

        bool ReadOnly { get; }

        string ModelUri { get; }

        string AliasUri { get; }

        string ModelName { get; }

        string ModelDescription { get; }

        string DisplayName { get; }

        string TimeZone { get; }

        string ServerTimeZone { get; }

        string FullRangeUri { get; }

        string RequestedRangeUri { get; }

        DataProperties Properties { get; set; }

        bool HasProperties { get; }

        string RangeUri { get; set; }

        RangeUri Range { get; }

        object Tag { get; set; }

        bool IsMissing(DateTime value);

        bool IsEmpty();

        bool IsValid();

        bool SequenceEquals(DateSeries series);

        IEnumerator GetEnumerator();

        DateTime this[int index] { get; set; }

        /// <summary>
        /// Takes the range URI and the values array by ref together and returns a bool outcome.
        /// </summary>
        bool Initialize(string rangeUri, ref DateTime[] values);

        int IndexOf(DateTime index);

        DateTime[] GetIndexes();

        bool HasPermission(Permission permission);
    }

}
