/*
 * Declares the contract for an ordered list of NodeItem objects. Besides editing by index, it
 * offers name-keyed reads and writes with typed variants, two search methods, sorting with a
 * children flag, and XML, JSON and array conversion. Every SetValue variant returns a NodeItem
 * rather than void.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Base
{
    /// <summary>
    /// Interface for NodeItems
    /// </summary>
    [Guid("7131F035-76ED-4D74-8D79-7FFECA7BA114")]
    [CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never)]
    public interface _NodeItems
    {
        /// <summary>
        /// Neither parameter has a default, so callers must pass both the sort method and the
        /// children flag, unlike the Sort methods of the other collections.
        /// </summary>
        void Sort(SortByMethod sortBy, bool children);
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        NodeItem[] ToArray();
        /// <summary>
        /// The ref modifier lets an implementation reassign the caller's array variable.
        /// </summary>
        void FromArray(ref NodeItem[] items);
        NodeItems Clone();
        /// <summary>
        /// excludeId defaults to int.MinValue and ignoreCase to true. The expression is typed
        /// object, so one signature accepts any argument type, paired with a FindByMethod.
        /// </summary>
        NodeItem Find(object expression, FindByMethod findBy, int excludeId = -2147483648, bool ignoreCase = true);
        /// <summary>
        /// FindChild has the same parameters and defaults as Find.
        /// </summary>
        NodeItem FindChild(object expression, FindByMethod findBy, int excludeId = -2147483648, bool ignoreCase = true);
        double GetValueAsDouble(string name);
        int GetValueAsInteger(string name);
        DateTime GetValueAsDateTime(string name);
        bool GetValueAsBoolean(string name);
        /// <summary>
        /// Only GetValue takes an ignoreCase flag, which defaults to true; the typed getters take
        /// the name alone.
        /// </summary>
        string GetValue(string name, bool ignoreCase = true);
        NodeItem SetValue(string name, string value);
        NodeItem SetValueAsDateTime(string name, DateTime value);
        NodeItem SetValueAsInteger(string name, int value);
        NodeItem SetValueAsDouble(string name, double value);
        NodeItem SetValueAsBoolean(string name, bool value);
        void Add(NodeItem item);
        void AddRange(NodeItems items);
        void Insert(int index, NodeItem item);
        void InsertRange(int index, NodeItems items);
        NodeItems GetRange(int index, int count);
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);
        NodeItem this[int index] { get; set; }
        int IndexOf(NodeItem item);
        void Remove(NodeItem item);
        bool Contains(NodeItem item);
        void Clear();
        void RemoveAt(int index);
        IEnumerator GetEnumerator();
        int Count { get; }
        string ToString();
        int GetHashCode();
        bool Equals(object obj);
    }
}
