/*
 * Declares the list-style contract for a collection of FuturesContract items under a fixed
 * interface identifier. It covers sorting, XML, JSON and array round-trips, lookup through Find
 * and URI extraction. It also covers range insertion, removal and reversal, a writable index
 * accessor and enumeration.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    [Guid("A82CA466-2AE2-4A9B-81B8-3D560714B07B")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _FuturesContracts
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

        FuturesContract[] ToArray();
        /// <summary>
        /// Passed by ref, so an implementation can reassign the caller's array variable itself.
        /// </summary>
        void FromArray(ref FuturesContract[] contracts);

        FuturesContracts Clone();

        /// <summary>
        /// Find keeps the excludeId parameter, defaulting to int.MinValue, even though
        /// _FuturesContract declares no Id property.
        /// </summary>
        FuturesContract Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);

        /// <summary>
        /// No GetIds is declared here, unlike the other collection interfaces, which fits
        /// _FuturesContract having no Id.
        /// </summary>
        StringCollection GetUris();

        void Add(FuturesContract contract);
        void AddRange(FuturesContracts contracts);
        void Insert(int index, FuturesContract contract);
        void InsertRange(int index, FuturesContracts contracts);
        FuturesContracts GetRange(int index, int count);
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);

        #region Collection Accessors Methods

        /// <summary>
        /// The index accessor has a setter, so items can be replaced in place.
        /// </summary>
        FuturesContract this[int index] { get; set; }

        int IndexOf(FuturesContract contract);
        void Remove(FuturesContract contract);
        bool Contains(FuturesContract contract);
        void Clear();
        void RemoveAt(int index);

        IEnumerator GetEnumerator();

        int Count { get; }

        #endregion

        /// <summary>
        /// The redeclared Object members become part of this interface's own contract.
        /// </summary>
        string ToString();
        int GetHashCode();
        bool Equals(object obj);

        #endregion
    }
}
