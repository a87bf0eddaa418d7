/*
 * Declares an ordered, index-addressed collection of GroupInfo. It offers list-style editing,
 * range operations, sorting, single-item lookup, extraction of ids and uris, and conversion to and
 * from XML, JSON and arrays.
 */
namespace ObteTo.Gdm.API {
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using ObteTo.Gdm.Base;

    [Guid("5DFB3B4B-E433-4D97-84E0-F07ED3895FBF")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _GroupInfos {

        /// <summary>
        /// C# takes an optional parameter's default from the static type at the call site. A call
        /// through this interface therefore passes default(SortByMethod), even if the implementing
        /// class declares another default.
        /// </summary>
        void Sort(SortByMethod sortBy = default(SortByMethod));

        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        GroupInfo[] ToArray();

        /// <summary>
        /// FromArray takes the array by ref, so the implementation may replace the caller's array
        /// variable.
        /// </summary>
        void FromArray(ref GroupInfo[] groups);

        GroupInfos Clone();

        /// <summary>
        /// Omitting excludeId passes Int32.MinValue, and omitting ignoreCase passes true. Find
        /// returns a single GroupInfo, not a collection.
        /// </summary>
        GroupInfo Find(Object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true);

        Int32Collection GetIds();

        StringCollection GetUris();

        void Add(GroupInfo group);

        void AddRange(GroupInfos groups);

        void Insert(int index, GroupInfo group);

        void InsertRange(int index, GroupInfos groups);

        GroupInfos GetRange(int index, int count);

        /// <summary>
        /// Swap is the only editing member here that returns a bool. Insert, range, reverse and
        /// remove members all return void.
        /// </summary>
        bool Swap(int fromIndex, int toIndex);

        void RemoveRange(int index, int count);

        void Reverse();

        void ReverseRange(int index, int count);

        GroupInfo this[int index] {
            get;
            set;
        }

        int IndexOf(GroupInfo group);

        void Remove(GroupInfo group);

        bool Contains(GroupInfo group);

        void Clear();

        void RemoveAt(int index);

        /// <summary>
        /// GetEnumerator returns the non-generic IEnumerator, so foreach yields Object items, cast
        /// to GroupInfo when the loop variable is typed.
        /// </summary>
        System.Collections.IEnumerator GetEnumerator();

        int Count {
            get;
        }

        string ToString();

        int GetHashCode();

        bool Equals(Object obj);
    }
}
