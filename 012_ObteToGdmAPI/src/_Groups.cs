/*
 * Declares an ordered, indexed collection of Group with the same editing, range, lookup, id and
 * uri extraction and serialisation members as _GroupInfos. It adds FindChild beside Find, and its
 * Sort takes a children flag.
 */
namespace ObteTo.Gdm.API {
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using ObteTo.Gdm.Base;

    [Guid("BF495209-2D11-49F9-89A7-AC72B2822829")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _Groups {

        /// <summary>
        /// Neither parameter has a default here, so every call must pass both sortBy and children.
        /// This differs from the single optional parameter on _GroupInfos.Sort.
        /// </summary>
        void Sort(SortByMethod sortBy, bool children);

        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        Group[] ToArray();

        /// <summary>
        /// FromArray takes the Group array by ref, so the caller's variable may be replaced during
        /// the call.
        /// </summary>
        void FromArray(ref Group[] groups);

        Groups Clone();

        Group Find(Object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true);

        /// <summary>
        /// FindChild has the same parameters and defaults as Find (excludeId Int32.MinValue,
        /// ignoreCase true) and also returns a single Group.
        /// </summary>
        Group FindChild(Object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true);

        Int32Collection GetIds();

        StringCollection GetUris();

        void Add(Group group);

        void AddRange(Groups groups);

        void Insert(int index, Group group);

        void InsertRange(int index, Groups groups);

        Groups GetRange(int index, int count);

        /// <summary>
        /// Swap is the one editing member returning bool. The range editors return void.
        /// </summary>
        bool Swap(int fromIndex, int toIndex);

        void RemoveRange(int index, int count);

        void Reverse();

        void ReverseRange(int index, int count);

        Group this[int index] {
            get;
            set;
        }

        int IndexOf(Group group);

        void Remove(Group group);

        bool Contains(Group group);

        void Clear();

        void RemoveAt(int index);

        /// <summary>
        /// GetEnumerator is non-generic, so foreach over a Groups seen through this interface
        /// yields Object items.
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
