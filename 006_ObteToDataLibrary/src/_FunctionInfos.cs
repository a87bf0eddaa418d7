/*
 * A list-style collection of FunctionInfo items with add, insert, range, swap, reverse and remove
 * members, plus sorting, search, and XML/JSON or array conversion. Unlike the curve collections,
 * it has no GetUris member.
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
    // _FunctionInfos
    //
    [CLSCompliant(false)]
    [Guid("521198FC-F70C-4772-AD62-7FC98312C338")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _FunctionInfos
    {
        void Sort(SortByMethod sortBy = SortByMethod.Default);

        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        FunctionInfo[] ToArray();

        /// <summary>
        /// The array is passed by ref, so the caller must pass an assignable variable, which the
        /// callee may replace.
        /// </summary>
        void FromArray(ref FunctionInfo[] infos);

        FunctionInfos Clone();

        /// <summary>
        /// expression is typed object and is read according to findBy. excludeId defaults to
        /// int.MinValue and ignoreCase to true.
        /// </summary>
        FunctionInfo Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);

        void Add(FunctionInfo info);

        void AddRange(FunctionInfos infos);

        void Insert(int index, FunctionInfo info);

        void InsertRange(int index, FunctionInfos infos);

        FunctionInfos GetRange(int index, int count);

        /// <summary>
        /// Swap returns a bool, whereas the range members take a start index and a count.
        /// </summary>
        bool Swap(int fromIndex, int toIndex);

        void RemoveRange(int index, int count);

        void Reverse();

        void ReverseRange(int index, int count);

        FunctionInfo this[int index] { get; set; }

        int IndexOf(FunctionInfo info);

        void Remove(FunctionInfo info);

        bool Contains(FunctionInfo info);

        void Clear();

        void RemoveAt(int index);

        IEnumerator GetEnumerator();

        int Count { get; }

        string ToString();

        int GetHashCode();

        bool Equals(object obj);
    }
}
