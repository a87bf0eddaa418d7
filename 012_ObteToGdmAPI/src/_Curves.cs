/*
 * Declares the contract for an ordered list of full Curve objects. It offers index and range
 * edits, sort, reverse and swap, expression lookup, id and URI extraction, array conversion and
 * XML/JSON serialization. The Guid attribute fixes its COM identity, and EditorBrowsable(Never)
 * hides it from IDE lists.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API {
    [Guid("92400CB8-DA0B-4F32-BEAA-4F1CC273DD95")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _Curves {
        /// <summary>
        /// The default sort key is the SortByMethod value numbered 0.
        /// </summary>
        void Sort(SortByMethod sortBy = (SortByMethod)0);
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        Curve[] ToArray();
        /// <summary>
        /// The ref array may be replaced by the implementation, not only read.
        /// </summary>
        void FromArray(ref Curve[] curves);
        Curves Clone();
        /// <summary>
        /// Defaults are excludeId = int.MinValue and ignoreCase = true.
        /// </summary>
        Curve Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
        Int32Collection GetIds();
        StringCollection GetUris();
        void Add(Curve curve);
        void AddRange(Curves curves);
        void Insert(int index, Curve curve);
        void InsertRange(int index, Curves curves);
        Curves GetRange(int index, int count);
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);
        Curve this[int index] { get; set; }
        int IndexOf(Curve curve);
        void Remove(Curve curve);
        bool Contains(Curve curve);
        void Clear();
        void RemoveAt(int index);
        IEnumerator GetEnumerator();
        int Count { get; }
        string ToString();
        int GetHashCode();
        bool Equals(object obj);
    }
}
