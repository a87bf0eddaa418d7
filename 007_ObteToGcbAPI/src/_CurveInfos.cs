/*
 * Declares a list-style collection contract for CurveInfo items. It covers indexed access,
 * insertion and removal by position or range, reordering, lookup, and conversion to arrays, XML
 * and JSON. GetUris returns a StringCollection. The object overrides at the end are declared so
 * they can be called through this interface.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.API
{
    [Guid("5DC4419E-F87B-446E-86F2-3A593916AC38")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _CurveInfos
    {
        /// <summary>
        /// Optional parameter defaults like this are compiled into each calling assembly, so
        /// changing a default here does not reach existing callers until they are rebuilt.
        /// </summary>
        void Sort(SortByMethod sortBy = default(SortByMethod));
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        CurveInfo[] ToArray();
        /// <summary>
        /// The array is passed by ref, so an implementation may reassign the caller's array
        /// variable as well as read it.
        /// </summary>
        void FromArray(ref CurveInfo[] curves);
        CurveInfos Clone();
        /// <summary>
        /// expression is typed object, so the kind of value expected depends on findBy. excludeId
        /// defaults to int.MinValue and ignoreCase to true.
        /// </summary>
        CurveInfo Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
        StringCollection GetUris();
        void Add(CurveInfo curve);
        void AddRange(CurveInfos curves);
        void Insert(int index, CurveInfo curve);
        void InsertRange(int index, CurveInfos curves);
        CurveInfos GetRange(int index, int count);
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);
        CurveInfo this[int index] { get; set; }
        int IndexOf(CurveInfo curve);
        void Remove(CurveInfo curve);
        bool Contains(CurveInfo curve);
        void Clear();
        void RemoveAt(int index);
        IEnumerator GetEnumerator();
        int Count { get; }
        string ToString();
        int GetHashCode();
        bool Equals(object obj);
    }
}
