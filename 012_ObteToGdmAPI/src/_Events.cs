/*
 * Declares the list-style contract for a collection of Event items under a fixed interface
 * identifier. It covers sorting, XML, JSON and array round-trips, lookup through Find, id and URI
 * extraction, range insertion, removal and reversal, and a writable index accessor.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    [Guid("F6AAB42D-AFCC-4C20-B30F-7779960E1EC3")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _Events
    {
        #region Methods
        void Sort(SortByMethod sortBy = default(SortByMethod));

        string ToXml();
        void FromXml(string xml);

        string ToJson();
        void FromJson(string json);

        Event[] ToArray();
        /// <summary>
        /// The ref parameter lets an implementation reassign the caller's array variable itself.
        /// </summary>
        void FromArray(ref Event[] events);

        Events Clone();

        /// <summary>
        /// excludeId defaults to int.MinValue and ignoreCase to true when not supplied.
        /// </summary>
        Event Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);

        Int32Collection GetIds();

        StringCollection GetUris();

        /// <summary>
        /// The @ prefix lets the C# keyword event serve as the parameter name.
        /// </summary>
        void Add(Event @event);
        void AddRange(Events events);
        void Insert(int index, Event @event);
        void InsertRange(int index, Events events);
        Events GetRange(int index, int count);
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);

        #region Collection Accessors Methods

        /// <summary>
        /// The index accessor can read or write, so an item can be replaced in place.
        /// </summary>
        Event this[int index] { get; set; }

        int IndexOf(Event @event);
        void Remove(Event @event);
        bool Contains(Event @event);
        void Clear();
        void RemoveAt(int index);

        IEnumerator GetEnumerator();

        int Count { get; }

        #endregion

        /// <summary>
        /// Listing the Object members here adds them to this interface's own member list.
        /// </summary>
        string ToString();
        int GetHashCode();
        bool Equals(object obj);

        #endregion
    }
}
