/*
 * Declares a list-style collection contract for CurveSource items. It offers indexed access, add,
 * insert and remove, including by range, Swap, Reverse, Sort, Find and array, XML and JSON
 * conversion. The object overrides at the end are declared so they can be reached through this
 * interface.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.API
{
    [Guid("DB74D82E-0BA0-45C4-A82C-C3CC64D77ACC")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _CurveSources
    {
        void Sort(SortByMethod sortBy = default(SortByMethod));
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        CurveSource[] ToArray();
        /// <summary>
        /// The ref array parameter lets the implementation write a new array reference back to the
        /// caller.
        /// </summary>
        void FromArray(ref CurveSource[] infos);
        CurveSources Clone();
        /// <summary>
        /// excludeId defaults to int.MinValue and ignoreCase to true. These defaults are fixed into
        /// callers when they compile.
        /// </summary>
        CurveSource Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
        void Add(CurveSource info);
        /// <summary>
        /// The parameter is named info but takes a whole CurveSources collection, not a single
        /// item.
        /// </summary>
        void AddRange(CurveSources info);
        void Insert(int index, CurveSource info);
        void InsertRange(int index, CurveSources infos);
        CurveSources GetRange(int index, int count);
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);
        /// <summary>
        /// The indexer is both readable and writable, so a caller can overwrite the element at an
        /// index.
        /// </summary>
        CurveSource this[int index] { get; set; }
        int IndexOf(CurveSource info);
        void Remove(CurveSource info);
        bool Contains(CurveSource info);
        void Clear();
        void RemoveAt(int index);
        IEnumerator GetEnumerator();
        int Count { get; }
        string ToString();
        int GetHashCode();
        bool Equals(object obj);
    }
}
