/*
 * Declares the members for a position-indexed vector of DateTime values held as a DateTime[] in
 * Data. Unlike the date-keyed series form, SetValue, IndexOf and GetIndexes use int indexes. Null,
 * MinValue, MaxValue, metadata, range URI, permissions and XML/JSON conversion match the series
 * form.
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
    // _DateVector
    //
    [CLSCompliant(false)]
    [Guid("F76F4AAD-BE91-4F12-AC78-8F3C08B3EEE4")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _DateVector
    {
        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        DateVector Clone();

        void CopyFrom(DateVector series);

        void CopyTo(DateVector series);

        void Append(DateTime value);

        /// <summary>
        /// The array comes by ref, so the callee may replace the caller's variable, and the caller
        /// must supply an assignable one.
        /// </summary>
        void AppendRange(ref DateTime[] values);

        void Prepend(DateTime value);

        void PrependRange(ref DateTime[] values);

        void Fill(DateTime value);

        /// <summary>
        /// The range is given by two end indexes, unlike Overlay, which takes start positions in
        /// both arrays plus a length.
        /// </summary>
        void FillRange(int fromIndex, int toIndex, DateTime value);

        void Overlay(ref DateTime[] values, int sourceIndex, int destinationIndex, int length);

        void SetValue(int index, DateTime value);

        /// <summary>
        /// These bounds and the Null marker are plain DateTime values. IsMissing takes a DateTime
        /// value, not a position.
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

        bool SequenceEquals(DateVector vector);

        IEnumerator GetEnumerator();

        DateTime this[int index] { get; set; }

        /// <summary>
        /// Receives the range URI and the values array by ref in one call and reports a bool
        /// outcome.
        /// </summary>
        bool Initialize(string rangeUri, ref DateTime[] values);

        /// <summary>
        /// Takes an int index and returns an int position, in contrast to the DateTime lookup on
        /// the series form.
        /// </summary>
        int IndexOf(int index);

        int[] GetIndexes();

        bool HasPermission(Permission permission);
    }

}
