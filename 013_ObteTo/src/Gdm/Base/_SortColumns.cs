/*
 * Declares the contract for an ordered list of SortColumn objects. It offers sorting, search,
 * index-based editing, and XML, JSON and array conversion. GetIds returns an Int32Collection, so
 * the result can be handled through _Int32Collection.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Base
{
    /// <summary>
    /// Interface for SortColumns
    /// </summary>
    [Guid("CBF5EE3C-624A-466D-B818-536D9B68336F")]
    [CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never)]
    public interface _SortColumns
    {
        /// <summary>
        /// Calling Sort with no argument passes SortByMethod.Name.
        /// </summary>
        void Sort(SortByMethod sortBy = SortByMethod.Name);
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        SortColumn[] ToArray();
        /// <summary>
        /// The ref modifier lets an implementation reassign the caller's array variable.
        /// </summary>
        void FromArray(ref SortColumn[] columns);
        SortColumns Clone();
        /// <summary>
        /// excludeId defaults to int.MinValue and ignoreCase to true.
        /// </summary>
        SortColumn Find(object expression, FindByMethod findBy, int excludeId = -2147483648, bool ignoreCase = true);
        /// <summary>
        /// GetIds returns the concrete Int32Collection type rather than an array.
        /// </summary>
        Int32Collection GetIds();
        void Add(SortColumn column);
        void AddRange(SortColumns columns);
        void Insert(int index, SortColumn column);
        void InsertRange(int index, SortColumns columns);
        SortColumns GetRange(int index, int count);
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);
        SortColumn this[int index] { get; set; }
        int IndexOf(SortColumn column);
        void Remove(SortColumn column);
        bool Contains(SortColumn column);
        void Clear();
        void RemoveAt(int index);
        IEnumerator GetEnumerator();
        int Count { get; }
        string ToString();
        int GetHashCode();
        bool Equals(object obj);
    }
}
