/*
 * COM-facing list contract for AuditEvent items: indexing, adding, inserting, range and reordering
 * operations, Find, id extraction, and conversion to and from XML, JSON and arrays. ToString,
 * GetHashCode and Equals are re-declared with new so COM clients can reach them, because object
 * members are not otherwise part of a COM interface.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API {
    [Guid("FEECA608-7DA4-4106-A260-7D0FBC438087"), CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _AuditEvents {
        new string ToString();

        new int GetHashCode();

        new bool Equals(object obj);

        /// <summary>
        /// When sortBy is omitted it is the zero value of SortByMethod.
        /// </summary>
        void Sort(SortByMethod sortBy = default(SortByMethod));

        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        AuditEvent[] ToArray();

        /// <summary>
        /// The array is passed by ref, so the callee may replace the caller's reference.
        /// </summary>
        void FromArray(ref AuditEvent[] events);

        AuditEvents Clone();

        /// <summary>
        /// When omitted, excludeId defaults to Int32.MinValue and ignoreCase to true.
        /// </summary>
        AuditEvent Find(Object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true);

        Int32Collection GetIds();

        AuditEvent this[int index] { get; set; }

        void Add(AuditEvent @event);

        void AddRange(AuditEvents events);

        void Insert(int index, AuditEvent @event);

        void InsertRange(int index, AuditEvents events);

        AuditEvents GetRange(int index, int count);

        bool Swap(int fromIndex, int toIndex);

        void RemoveRange(int index, int count);

        void Reverse();

        void ReverseRange(int index, int count);

        int IndexOf(AuditEvent @event);

        void Remove(AuditEvent @event);

        bool Contains(AuditEvent @event);

        void Clear();

        void RemoveAt(int index);

        IEnumerator GetEnumerator();

        int Count { get; }
    }
}
