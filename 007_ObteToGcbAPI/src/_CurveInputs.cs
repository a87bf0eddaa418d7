/*
 * Declares a list-style collection contract for CurveInput items. It covers indexed get and set,
 * range insertion, removal and reversal, Find, Sort and array, XML and JSON conversion. Count is
 * read-only, so the size changes only through the add, insert, remove and clear members.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.API
{
    [Guid("A6CF666F-4D93-47E5-8EFE-60880D7685AD")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _CurveInputs
    {
        void Sort(SortByMethod sortBy = default(SortByMethod));
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        CurveInput[] ToArray();
        /// <summary>
        /// The array is passed by ref, so the implementation may replace the caller's array
        /// reference, not only read its elements.
        /// </summary>
        void FromArray(ref CurveInput[] inputs);
        CurveInputs Clone();
        /// <summary>
        /// The defaults excludeId = int.MinValue and ignoreCase = true are baked into callers at
        /// compile time, so editing them needs callers recompiled.
        /// </summary>
        CurveInput Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
        void Add(CurveInput input);
        void AddRange(CurveInputs inputs);
        void Insert(int index, CurveInput input);
        void InsertRange(int index, CurveInputs inputs);
        CurveInputs GetRange(int index, int count);
        /// <summary>
        /// Swap returns a bool, so callers should check it rather than assume both positions were
        /// exchanged.
        /// </summary>
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);
        /// <summary>
        /// The indexer has a setter, so an element can be replaced in place as well as read.
        /// </summary>
        CurveInput this[int index] { get; set; }
        int IndexOf(CurveInput input);
        void Remove(CurveInput input);
        bool Contains(CurveInput input);
        void Clear();
        void RemoveAt(int index);
        IEnumerator GetEnumerator();
        int Count { get; }
        string ToString();
        int GetHashCode();
        bool Equals(object obj);
    }
}
