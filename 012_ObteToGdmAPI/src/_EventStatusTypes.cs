/*
 * Declares the list-style contract for a collection of EventStatusType items under a fixed
 * interface identifier. It covers sorting, XML, JSON and array round-trips, lookup by expression,
 * and extraction of ids and URIs. It also declares range editing by index and count, an index
 * accessor that can read and write, and enumeration.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    [Guid("97573616-DCDB-4517-9ABD-F89737CC1820")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _EventStatusTypes
    {
        #region Methods
        /// <summary>
        /// Leaving out sortBy passes the default value of SortByMethod.
        /// </summary>
        void Sort(SortByMethod sortBy = default(SortByMethod));

        string ToXml();
        void FromXml(string xml);

        string ToJson();
        void FromJson(string json);

        EventStatusType[] ToArray();
        /// <summary>
        /// The array is passed by ref, so an implementation is able to replace the caller's array
        /// variable itself, not only read its elements.
        /// </summary>
        void FromArray(ref EventStatusType[] types);

        EventStatusTypes Clone();

        /// <summary>
        /// When omitted, excludeId is int.MinValue and ignoreCase is true.
        /// </summary>
        EventStatusType Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);

        Int32Collection GetIds();

        StringCollection GetUris();

        void Add(EventStatusType type);
        void AddRange(EventStatusTypes types);
        void Insert(int index, EventStatusType type);
        void InsertRange(int index, EventStatusTypes types);
        EventStatusTypes GetRange(int index, int count);
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);

        #region Collection Accessors Methods

        /// <summary>
        /// The index accessor has a setter, so callers can replace an item in place as well as read
        /// it.
        /// </summary>
        EventStatusType this[int index] { get; set; }

        int IndexOf(EventStatusType type);
        void Remove(EventStatusType type);
        bool Contains(EventStatusType type);
        void Clear();
        void RemoveAt(int index);

        IEnumerator GetEnumerator();

        int Count { get; }

        #endregion

        /// <summary>
        /// Redeclaring the Object members makes them part of this interface's own member list, so
        /// they can be reached through it by COM clients.
        /// </summary>
        string ToString();
        int GetHashCode();
        bool Equals(object obj);

        #endregion
    }
}
