/*
 * COM-facing list contract for AuditPolicy items. _AuditActions passes it by ref to its Create and
 * Update calls, and GetAuditPolicies returns it. It has the same indexing, range, reordering, Find
 * and XML, JSON and array members as the other audit lists, plus GetUris and ResetIds. Object
 * members are re-declared with new so COM clients can reach them.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API {
    [Guid("315FB32A-BD40-4FB6-935E-1B087F9A908F"), CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _AuditPolicies {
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

        AuditPolicy[] ToArray();

        void FromArray(ref AuditPolicy[] policies);

        AuditPolicies Clone();

        void ResetIds();

        /// <summary>
        /// When omitted, excludeId defaults to Int32.MinValue and ignoreCase to true.
        /// </summary>
        AuditPolicy Find(Object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true);

        Int32Collection GetIds();

        StringCollection GetUris();

        AuditPolicy this[int index] { get; set; }

        void Add(AuditPolicy policy);

        void AddRange(AuditPolicies policies);

        void Insert(int index, AuditPolicy policy);

        void InsertRange(int index, AuditPolicies policies);

        AuditPolicies GetRange(int index, int count);

        bool Swap(int fromIndex, int toIndex);

        void RemoveRange(int index, int count);

        void Reverse();

        void ReverseRange(int index, int count);

        int IndexOf(AuditPolicy policy);

        void Remove(AuditPolicy policy);

        bool Contains(AuditPolicy policy);

        void Clear();

        void RemoveAt(int index);

        IEnumerator GetEnumerator();

        int Count { get; }
    }
}
