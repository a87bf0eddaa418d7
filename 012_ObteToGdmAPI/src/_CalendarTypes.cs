/*
 * Declares the contract for an ordered list of CalendarType items. It covers editing by index and
 * range, sorting, reversing and swapping, lookup by expression, and extraction of ids and URIs. It
 * also covers conversion to and from arrays and XML/JSON serialization. The Guid attribute fixes
 * its COM identity, and EditorBrowsable(Never) keeps it out of IDE member lists.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API {
    [Guid("5A4B35BC-8C04-4207-B3FC-AED0546D1836")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _CalendarTypes {
        /// <summary>
        /// When sortBy is omitted, the SortByMethod value whose number is 0 is passed, whichever
        /// member that is.
        /// </summary>
        void Sort(SortByMethod sortBy = (SortByMethod)0);
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        CalendarType[] ToArray();
        /// <summary>
        /// The array is passed by ref, so an implementation may replace the caller's array
        /// reference as well as read from it.
        /// </summary>
        void FromArray(ref CalendarType[] types);
        CalendarTypes Clone();
        /// <summary>
        /// Callers that omit the last two arguments pass excludeId = int.MinValue and ignoreCase =
        /// true. The expression is typed object, so any value can be given for the chosen
        /// FindByMethod to use.
        /// </summary>
        CalendarType Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
        Int32Collection GetIds();
        StringCollection GetUris();
        void Add(CalendarType type);
        void AddRange(CalendarTypes types);
        void Insert(int index, CalendarType type);
        void InsertRange(int index, CalendarTypes types);
        CalendarTypes GetRange(int index, int count);
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);
        CalendarType this[int index] { get; set; }
        int IndexOf(CalendarType type);
        void Remove(CalendarType type);
        bool Contains(CalendarType type);
        void Clear();
        void RemoveAt(int index);
        IEnumerator GetEnumerator();
        int Count { get; }
        string ToString();
        int GetHashCode();
        bool Equals(object obj);
    }
}
