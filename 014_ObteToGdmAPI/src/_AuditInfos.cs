/*
 * COM-facing list contract for AuditInfo records: indexing, adding, inserting, range and
 * reordering operations, Find, and conversion to and from XML, JSON and arrays. Besides GetIds it
 * has GetUris for collecting record URIs. ToString, GetHashCode and Equals are re-declared with
 * new so COM clients can reach them.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API {
    [Guid("F438EF00-EF5B-4882-82AD-2D45420FBD8E"), CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _AuditInfos {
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

        AuditInfo[] ToArray();

        void FromArray(ref AuditInfo[] audits);

        AuditInfos Clone();

        /// <summary>
        /// When omitted, excludeId defaults to Int32.MinValue and ignoreCase to true.
        /// </summary>
        AuditInfo Find(Object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true);

        Int32Collection GetIds();

        StringCollection GetUris();

        AuditInfo this[int index] { get; set; }

        void Add(AuditInfo audit);

        void AddRange(AuditInfos audits);

        void Insert(int index, AuditInfo audit);

        void InsertRange(int index, AuditInfos audits);

        AuditInfos GetRange(int index, int count);

        bool Swap(int fromIndex, int toIndex);

        void RemoveRange(int index, int count);

        void Reverse();

        void ReverseRange(int index, int count);

        int IndexOf(AuditInfo audit);

        void Remove(AuditInfo audit);

        bool Contains(AuditInfo audit);

        void Clear();

        void RemoveAt(int index);

        IEnumerator GetEnumerator();

        int Count { get; }
    }
}
