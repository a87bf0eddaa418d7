/*
 * Declares a list-style collection contract for FinaliserLogItem items. It covers indexed get and
 * set, add, insert and remove singly or by range, Swap and Reverse, Sort, Find, and array, XML and
 * JSON conversion. Count is read-only, so size changes only through the mutating members. The
 * object overrides at the end are declared so they are reachable through this interface.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.API
{
    [Guid("476CA01F-0D80-44E8-8A98-8FBE5A738877")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _FinaliserLogItems
    {
        void Sort(SortByMethod sortBy = default(SortByMethod));
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        FinaliserLogItem[] ToArray();
        /// <summary>
        /// The ref array parameter allows the implementation to replace the caller's array
        /// reference.
        /// </summary>
        void FromArray(ref FinaliserLogItem[] items);
        FinaliserLogItems Clone();
        /// <summary>
        /// excludeId is an int, while FinaliserLogItem exposes an int Id. Its int.MinValue default
        /// and the ignoreCase default are compiled into callers.
        /// </summary>
        FinaliserLogItem Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
        void Add(FinaliserLogItem item);
        void AddRange(FinaliserLogItems items);
        void Insert(int index, FinaliserLogItem item);
        void InsertRange(int index, FinaliserLogItems items);
        FinaliserLogItems GetRange(int index, int count);
        /// <summary>
        /// Swap returns a bool, so callers should test it before relying on the new order.
        /// </summary>
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);
        /// <summary>
        /// The indexer can both read and replace an item at a position.
        /// </summary>
        FinaliserLogItem this[int index] { get; set; }
        int IndexOf(FinaliserLogItem item);
        void Remove(FinaliserLogItem item);
        bool Contains(FinaliserLogItem item);
        void Clear();
        void RemoveAt(int index);
        IEnumerator GetEnumerator();
        int Count { get; }
        string ToString();
        int GetHashCode();
        bool Equals(object obj);
    }
}
