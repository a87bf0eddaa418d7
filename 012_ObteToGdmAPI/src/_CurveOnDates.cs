/*
 * Declares the contract for an ordered list of CurveOnDate items. It offers index and range edits,
 * sort, reverse and swap, lookup, array conversion and serialization. Unlike the other lists here
 * it declares GetUris but no GetIds, matching CurveOnDate's lack of an Id. The Guid attribute
 * fixes its COM identity, and EditorBrowsable(Never) hides it from IDE lists.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API {
    [Guid("46095705-4DDB-41A9-ABA0-DE173CA70EB4")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _CurveOnDates {
        /// <summary>
        /// The default sortBy is the SortByMethod value numbered 0.
        /// </summary>
        void Sort(SortByMethod sortBy = (SortByMethod)0);
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        CurveOnDate[] ToArray();
        /// <summary>
        /// The ref parameter allows the implementation to replace the caller's array reference.
        /// </summary>
        void FromArray(ref CurveOnDate[] items);
        CurveOnDates Clone();
        /// <summary>
        /// Defaults are excludeId = int.MinValue and ignoreCase = true, even though the items carry
        /// no Id property.
        /// </summary>
        CurveOnDate Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
        StringCollection GetUris();
        void Add(CurveOnDate item);
        void AddRange(CurveOnDates items);
        void Insert(int index, CurveOnDate item);
        void InsertRange(int index, CurveOnDates items);
        CurveOnDates GetRange(int index, int count);
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);
        CurveOnDate this[int index] { get; set; }
        int IndexOf(CurveOnDate item);
        void Remove(CurveOnDate item);
        bool Contains(CurveOnDate item);
        void Clear();
        void RemoveAt(int index);
        IEnumerator GetEnumerator();
        int Count { get; }
        string ToString();
        int GetHashCode();
        bool Equals(object obj);
    }
}
