/*
 * Declares the members for a position-indexed vector of bool values held as a bool[] in Data.
 * Unlike the date-keyed series form, SetValue, IndexOf and GetIndexes all work with int indexes,
 * so no date key is involved. Metadata, range URI, permissions and XML/JSON conversion match the
 * series form.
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
    // _BooleanVector
    //
    [CLSCompliant(false)]
    [Guid("B124A07A-B496-4C17-992D-C544D63C67DF")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _BooleanVector
    {
        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        BooleanVector Clone();

        void CopyFrom(BooleanVector series);

        void CopyTo(BooleanVector series);

        void Append(bool value);

        /// <summary>
        /// The array comes by ref, so the callee may replace the caller's array variable, and the
        /// caller must supply an assignable variable.
        /// </summary>
        void AppendRange(ref bool[] values);

        void Prepend(bool value);

        void PrependRange(ref bool[] values);

        void Fill(bool value);

        /// <summary>
        /// Two end indexes bound the range here, while Overlay below uses start positions in both
        /// arrays plus a length.
        /// </summary>
        void FillRange(int fromIndex, int toIndex, bool value);

        void Overlay(ref bool[] values, int sourceIndex, int destinationIndex, int length);

        void SetValue(int index, bool value);

        /// <summary>
        /// Data is a plain bool[], so a missing entry can only be a bool value. IsMissing takes
        /// such a value, not a position.
        /// </summary>
        bool Null { get; }

        string FalseString { get; }

        string TrueString { get; }

        int Size { get; }

        bool[] Data { get; set; }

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

        bool IsMissing(bool value);

        bool IsEmpty();

        bool IsValid();

        bool SequenceEquals(BooleanVector vector);

        IEnumerator GetEnumerator();

        bool this[int index] { get; set; }

        /// <summary>
        /// Receives the range URI and the values array by ref in one call and returns a bool
        /// outcome.
        /// </summary>
        bool Initialize(string rangeUri, ref bool[] values);
        
        /// <summary>
        /// Takes an int index and returns an int position, mirroring the DateTime lookup on the
        /// series form.
        /// </summary>
        int IndexOf(int index);

        int[] GetIndexes();

        bool HasPermission(Permission permission);
    }

}
