/*
 * A list-style collection of AggregatedCurveData items supporting positional editing (add, insert,
 * range, swap, reverse, remove), sorting, search, URI listing, and conversion to XML, JSON or
 * arrays. ToString, GetHashCode and Equals are declared again here, so they belong to the
 * interface's own member list and not only to object.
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
    // _AggregatedCurveDatas
    //
    [CLSCompliant(false)]
    [Guid("A56F627C-9C18-4EE5-9E41-4156EC237D75")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _AggregatedCurveDatas
    {
        void Sort(SortByMethod sortBy = SortByMethod.Default);

        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        AggregatedCurveData[] ToArray();

        /// <summary>
        /// The array is passed by ref, so the callee may replace the caller's array variable, and
        /// the caller must pass an assignable variable rather than an expression.
        /// </summary>
        void FromArray(ref AggregatedCurveData[] aggregatedCurveDatas);

        AggregatedCurveDatas Clone();

        /// <summary>
        /// Because expression is typed object, how it is matched depends on findBy. Omitting
        /// excludeId passes int.MinValue, and ignoreCase defaults to true.
        /// </summary>
        AggregatedCurveData Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);

        StringCollection GetUris();

        void Add(AggregatedCurveData aggregatedCurveData);

        void AddRange(AggregatedCurveDatas aggregatedCurveDatas);

        void Insert(int index, AggregatedCurveData aggregatedCurveData);

        void InsertRange(int index, AggregatedCurveDatas aggregatedCurveDatas);

        /// <summary>
        /// Range members take a start index and a count, while Swap takes two indexes and returns a
        /// bool.
        /// </summary>
        AggregatedCurveDatas GetRange(int index, int count);

        bool Swap(int fromIndex, int toIndex);

        void RemoveRange(int index, int count);

        void Reverse();

        void ReverseRange(int index, int count);

        AggregatedCurveData this[int index] { get; set; }

        int IndexOf(AggregatedCurveData aggregatedCurveData);

        void Remove(AggregatedCurveData aggregatedCurveData);

        bool Contains(AggregatedCurveData aggregatedCurveData);

        void Clear();

        void RemoveAt(int index);

        IEnumerator GetEnumerator();

        int Count { get; }

        string ToString();

        int GetHashCode();

        bool Equals(object obj);

    }
}
