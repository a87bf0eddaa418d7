/*
 * Declares the list-style contract for a collection of EventType items under a fixed interface
 * identifier. It covers sorting, XML, JSON and array round-trips, and lookup through Find. It also
 * covers id and URI extraction, range editing by index and count, reversal, a writable index
 * accessor and enumeration.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    [Guid("4C2055D0-9A19-438C-81F2-B03C7D0C6013")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _EventTypes
    {
        #region Methods
        /// <summary>
        /// Omitting sortBy passes the default value of SortByMethod.
        /// </summary>
        void Sort(SortByMethod sortBy = default(SortByMethod));

        string ToXml();
        void FromXml(string xml);

        string ToJson();
        void FromJson(string json);

        EventType[] ToArray();
        /// <summary>
        /// Passed by ref, so the caller's array variable can itself be reassigned by an
        /// implementation.
        /// </summary>
        void FromArray(ref EventType[] types);

        EventTypes Clone();

        EventType Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);

        Int32Collection GetIds();

        StringCollection GetUris();

        void Add(EventType type);
        void AddRange(EventTypes types);
        void Insert(int index, EventType type);
        void InsertRange(int index, EventTypes types);
        EventTypes GetRange(int index, int count);
        /// <summary>
        /// Swap reports a bool, unlike the other range operations, which return nothing.
        /// </summary>
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);

        #region Collection Accessors Methods

        EventType this[int index] { get; set; }

        int IndexOf(EventType type);
        void Remove(EventType type);
        bool Contains(EventType type);
        void Clear();
        void RemoveAt(int index);

        IEnumerator GetEnumerator();

        int Count { get; }

        #endregion

        /// <summary>
        /// Redeclared Object members become part of this interface's contract for COM callers.
        /// </summary>
        string ToString();
        int GetHashCode();
        bool Equals(object obj);

        #endregion
    }
}
