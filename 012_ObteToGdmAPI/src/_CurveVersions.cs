/*
 * Declares the contract for an ordered list of CurveVersion items. It offers index and range
 * edits, sort, reverse and swap, expression lookup, id and URI extraction, array conversion and
 * XML/JSON serialization. The Guid attribute fixes its COM identity, and EditorBrowsable(Never)
 * hides it from IDE member lists.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API {
    [Guid("C6CDE10A-804B-4CCA-B06C-7C87AA2941B5")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _CurveVersions {
        /// <summary>
        /// Leaving out sortBy passes the SortByMethod value numbered 0.
        /// </summary>
        void Sort(SortByMethod sortBy = (SortByMethod)0);
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        CurveVersion[] ToArray();
        /// <summary>
        /// Passed by ref, so the caller's array variable can be reassigned by the implementation.
        /// </summary>
        void FromArray(ref CurveVersion[] versions);
        CurveVersions Clone();
        /// <summary>
        /// Unless supplied, excludeId is int.MinValue and ignoreCase is true. The expression is an
        /// object whose meaning depends on findBy.
        /// </summary>
        CurveVersion Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
        Int32Collection GetIds();
        StringCollection GetUris();
        void Add(CurveVersion version);
        void AddRange(CurveVersions versions);
        void Insert(int index, CurveVersion version);
        void InsertRange(int index, CurveVersions versions);
        CurveVersions GetRange(int index, int count);
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);
        CurveVersion this[int index] { get; set; }
        int IndexOf(CurveVersion version);
        void Remove(CurveVersion version);
        bool Contains(CurveVersion version);
        void Clear();
        void RemoveAt(int index);
        IEnumerator GetEnumerator();
        int Count { get; }
        string ToString();
        int GetHashCode();
        bool Equals(object obj);
    }
}
