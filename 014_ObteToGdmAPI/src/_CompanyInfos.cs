/*
 * COM-facing list contract for CompanyInfo records, which the security lists hold as Companies. It
 * has indexing, adding, inserting, range and reordering operations, Find, GetIds, GetUris, and
 * conversion to and from XML, JSON and arrays. Unlike the audit lists, it also re-declares
 * GetEnumerator with new and exposes a settable Capacity.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API {
    [Guid("6BC676B6-7672-493F-A527-EDD1869104FB"), CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _CompanyInfos {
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

        /// <summary>
        /// The array is passed by ref, so the callee may replace the caller's reference.
        /// </summary>
        void FromArray(ref CompanyInfo[] infos);

        CompanyInfo[] ToArray();

        CompanyInfos Clone();

        /// <summary>
        /// When omitted, excludeId defaults to Int32.MinValue and ignoreCase to true.
        /// </summary>
        CompanyInfo Find(Object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true);

        Int32Collection GetIds();

        StringCollection GetUris();

        CompanyInfo this[int index] { get; set; }

        void Add(CompanyInfo info);

        void AddRange(CompanyInfos infos);

        void Insert(int index, CompanyInfo info);

        void InsertRange(int index, CompanyInfos infos);

        CompanyInfos GetRange(int index, int count);

        bool Swap(int fromIndex, int toIndex);

        void RemoveRange(int index, int count);

        void Reverse();

        void ReverseRange(int index, int count);

        int IndexOf(CompanyInfo info);

        void Remove(CompanyInfo info);

        bool Contains(CompanyInfo info);

        void Clear();

        void RemoveAt(int index);

        new IEnumerator GetEnumerator();

        int Capacity { get; set; }

        int Count { get; }
    }
}
