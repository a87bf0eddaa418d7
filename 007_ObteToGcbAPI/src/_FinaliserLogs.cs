/*
 * Declares a list-style collection contract for FinaliserLog entries. It covers indexed access,
 * range insertion, removal and reversal, Swap, Sort, Find, and array, XML and JSON conversion. The
 * object overrides at the end are declared so they can be called through this interface.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.API
{
    [Guid("2A288596-3A6A-465A-9C8B-D635A3EDEBAF")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _FinaliserLogs
    {
        void Sort(SortByMethod sortBy = default(SortByMethod));
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        FinaliserLog[] ToArray();
        /// <summary>
        /// The logs array is passed by ref, so the implementation may assign a new array back to
        /// it.
        /// </summary>
        void FromArray(ref FinaliserLog[] logs);
        FinaliserLogs Clone();
        /// <summary>
        /// excludeId defaults to int.MinValue and ignoreCase to true, and these defaults live in
        /// the callers' compiled code.
        /// </summary>
        FinaliserLog Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
        void Add(FinaliserLog log);
        /// <summary>
        /// The parameter is named log but takes a whole FinaliserLogs collection, and InsertRange
        /// below does the same.
        /// </summary>
        void AddRange(FinaliserLogs log);
        void Insert(int index, FinaliserLog log);
        void InsertRange(int index, FinaliserLogs log);
        FinaliserLogs GetRange(int index, int count);
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);
        FinaliserLog this[int index] { get; set; }
        int IndexOf(FinaliserLog log);
        void Remove(FinaliserLog log);
        bool Contains(FinaliserLog log);
        void Clear();
        void RemoveAt(int index);
        IEnumerator GetEnumerator();
        int Count { get; }
        string ToString();
        int GetHashCode();
        bool Equals(object obj);
    }
}
