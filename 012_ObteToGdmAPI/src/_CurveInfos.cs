/*
 * Declares the contract for an ordered list of CurveInfo headers. It offers index and range
 * editing, sort, reverse and swap, expression lookup, id and URI extraction, array conversion and
 * XML/JSON serialization. The Guid attribute fixes its COM identity, and EditorBrowsable(Never)
 * hides it from IDE member lists.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API {
    [Guid("AD4B1F08-25EC-41EA-95A4-2DBDB9C567D7")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _CurveInfos {
        /// <summary>
        /// Omitting sortBy sends the SortByMethod value numbered 0.
        /// </summary>
        void Sort(SortByMethod sortBy = (SortByMethod)0);
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        CurveInfo[] ToArray();
        /// <summary>
        /// Because the array is by ref, the caller's variable may point to a new array afterwards.
        /// </summary>
        void FromArray(ref CurveInfo[] curves);
        CurveInfos Clone();
        /// <summary>
        /// Defaults are excludeId = int.MinValue and ignoreCase = true, with the expression typed
        /// object.
        /// </summary>
        CurveInfo Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
        Int32Collection GetIds();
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
