/*
 * Declares a list-style collection contract for Curve items. It covers indexed access, add, insert
 * and remove singly or by range, Swap, Reverse, Sort, Find, GetUris, and array, XML and JSON
 * conversion. The object overrides at the end are declared so callers using this interface can
 * reach them.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.API
{
    [Guid("58B1E3BE-BC77-43CF-A15B-29565B406A63")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _Curves
    {
        void Sort(SortByMethod sortBy = default(SortByMethod));
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        Curve[] ToArray();
        /// <summary>
        /// Passing the curves array by ref lets the implementation hand a different array back
        /// through the same variable.
        /// </summary>
        void FromArray(ref Curve[] curves);
        Curves Clone();
        /// <summary>
        /// The object expression is read according to findBy. excludeId and ignoreCase default to
        /// int.MinValue and true, values fixed into callers at compile time.
        /// </summary>
        Curve Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
        /// <summary>
        /// GetUris returns a StringCollection rather than an array.
        /// </summary>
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
        /// <summary>
        /// The settable indexer lets a caller replace the Curve at an index directly.
        /// </summary>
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
