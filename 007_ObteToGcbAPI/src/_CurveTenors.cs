/*
 * Declares a list-style collection contract for CurveTenor items. It covers indexed access,
 * insertion and removal by position or range, Swap and Reverse, Sort and Find, and conversion to
 * arrays, XML and JSON. Count has only a getter.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.API
{
    [Guid("6BC28841-B9F1-45B9-8B50-317D40CA0575")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _CurveTenors
    {
        void Sort(SortByMethod sortBy = default(SortByMethod));
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        CurveTenor[] ToArray();
        /// <summary>
        /// The ref array lets the implementation reassign the caller's variable, not only read the
        /// tenors in it.
        /// </summary>
        void FromArray(ref CurveTenor[] infos);
        CurveTenors Clone();
        /// <summary>
        /// The defaults for excludeId and ignoreCase are copied into each calling assembly, so
        /// changing them requires callers to be rebuilt.
        /// </summary>
        CurveTenor Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
        void Add(CurveTenor info);
        void AddRange(CurveTenors infos);
        void Insert(int index, CurveTenor info);
        void InsertRange(int index, CurveTenors infos);
        CurveTenors GetRange(int index, int count);
        /// <summary>
        /// Swap returns a bool that callers should check before assuming the two tenors moved.
        /// </summary>
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        /// <summary>
        /// ReverseRange takes an index and count, while Reverse takes no arguments.
        /// </summary>
        void ReverseRange(int index, int count);
        CurveTenor this[int index] { get; set; }
        int IndexOf(CurveTenor info);
        void Remove(CurveTenor info);
        bool Contains(CurveTenor info);
        void Clear();
        void RemoveAt(int index);
        IEnumerator GetEnumerator();
        int Count { get; }
        string ToString();
        int GetHashCode();
        bool Equals(object obj);
    }
}
