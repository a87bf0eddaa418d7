/*
 * Declares the contract for an ordered list of CategoryInfo items. It offers index and range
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
    [Guid("BF7E48A1-98D5-44E4-B06A-A8E920D8C91A")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _CategoryInfos {
        /// <summary>
        /// Omitting sortBy passes the SortByMethod value numbered 0.
        /// </summary>
        void Sort(SortByMethod sortBy = (SortByMethod)0);
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        CategoryInfo[] ToArray();
        /// <summary>
        /// Passed by ref, so the caller's array variable may be reassigned by the implementation.
        /// </summary>
        void FromArray(ref CategoryInfo[] infos);
        CategoryInfos Clone();
        /// <summary>
        /// Defaults are excludeId = int.MinValue and ignoreCase = true. The expression parameter is
        /// an object, so its type depends on the FindByMethod chosen.
        /// </summary>
        CategoryInfo Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
        Int32Collection GetIds();
        StringCollection GetUris();
        void Add(CategoryInfo info);
        void AddRange(CategoryInfos infos);
        void Insert(int index, CategoryInfo info);
        void InsertRange(int index, CategoryInfos infos);
        CategoryInfos GetRange(int index, int count);
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);
        CategoryInfo this[int index] { get; set; }
        int IndexOf(CategoryInfo info);
        void Remove(CategoryInfo info);
        bool Contains(CategoryInfo info);
        void Clear();
        void RemoveAt(int index);
        IEnumerator GetEnumerator();
        int Count { get; }
        string ToString();
        int GetHashCode();
        bool Equals(object obj);
    }
}
