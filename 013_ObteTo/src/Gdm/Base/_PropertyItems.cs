/*
 * Declares the contract for an ordered list of PropertyItem objects. It mirrors _NodeItems, except
 * that Sort takes only a SortByMethod, which defaults to Name, and there is no FindChild.
 * Name-keyed typed getters and setters sit beside index-based editing, search, and XML, JSON and
 * array conversion.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Base
{
    /// <summary>
    /// Interface for PropertyItems
    /// </summary>
    [Guid("31FEE8B6-A557-442D-B65E-96C989DA1096")]
    [CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never)]
    public interface _PropertyItems
    {
        /// <summary>
        /// Calling Sort with no argument passes SortByMethod.Name.
        /// </summary>
        void Sort(SortByMethod sortBy = SortByMethod.Name);
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        PropertyItem[] ToArray();
        /// <summary>
        /// The ref modifier lets an implementation reassign the caller's array variable.
        /// </summary>
        void FromArray(ref PropertyItem[] items);
        PropertyItems Clone();
        /// <summary>
        /// excludeId defaults to int.MinValue and ignoreCase to true, and the expression is typed
        /// object.
        /// </summary>
        PropertyItem Find(object expression, FindByMethod findBy, int excludeId = -2147483648, bool ignoreCase = true);
        double GetValueAsDouble(string name);
        int GetValueAsInteger(string name);
        DateTime GetValueAsDateTime(string name);
        bool GetValueAsBoolean(string name);
        /// <summary>
        /// Only GetValue takes an ignoreCase flag, which defaults to true.
        /// </summary>
        string GetValue(string name, bool ignoreCase = true);
        /// <summary>
        /// Every SetValue variant returns a PropertyItem rather than void.
        /// </summary>
        PropertyItem SetValue(string name, string value);
        PropertyItem SetValueAsDateTime(string name, DateTime value);
        PropertyItem SetValueAsInteger(string name, int value);
        PropertyItem SetValueAsDouble(string name, double value);
        PropertyItem SetValueAsBoolean(string name, bool value);
        void Add(PropertyItem item);
        void AddRange(PropertyItems items);
        void Insert(int index, PropertyItem item);
        void InsertRange(int index, PropertyItems items);
        PropertyItems GetRange(int index, int count);
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);
        PropertyItem this[int index] { get; set; }
        int IndexOf(PropertyItem item);
        void Remove(PropertyItem item);
        bool Contains(PropertyItem item);
        void Clear();
        void RemoveAt(int index);
        /// <summary>
        /// A non-generic IEnumerator gives foreach object elements, so typed loops cast each one.
        /// </summary>
        IEnumerator GetEnumerator();
        int Count { get; }
        string ToString();
        int GetHashCode();
        bool Equals(object obj);
    }
}
