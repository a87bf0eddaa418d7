/*
 * Declares an ordered, indexed collection of GroupType with list editing, ranges, sorting, lookup,
 * id and uri extraction, and XML, JSON and array conversion.
 */
namespace ObteTo.Gdm.API {
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using ObteTo.Gdm.Base;

    /// <summary>
    /// The Guid gives this collection interface its own COM identity, separate from the GroupType
    /// item interface.
    /// </summary>
    [Guid("AAE27477-D060-4620-BCED-55138F5FDCB0")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _GroupTypes {

        /// <summary>
        /// Calls through this interface use the default written here, default(SortByMethod),
        /// because C# binds optional-parameter defaults to the static type at the call site.
        /// </summary>
        void Sort(SortByMethod sortBy = default(SortByMethod));

        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        GroupType[] ToArray();

        /// <summary>
        /// The types array is passed by ref, so after FromArray the caller's variable may refer to
        /// a different array.
        /// </summary>
        void FromArray(ref GroupType[] types);

        GroupTypes Clone();

        /// <summary>
        /// Omitting the optional arguments passes excludeId as Int32.MinValue and ignoreCase as
        /// true. A single GroupType comes back.
        /// </summary>
        GroupType Find(Object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true);

        /// <summary>
        /// GetIds returns an Int32Collection and GetUris a StringCollection, not arrays or generic
        /// lists.
        /// </summary>
        Int32Collection GetIds();

        StringCollection GetUris();

        void Add(GroupType type);

        void AddRange(GroupTypes types);

        void Insert(int index, GroupType type);

        void InsertRange(int index, GroupTypes types);

        GroupTypes GetRange(int index, int count);

        /// <summary>
        /// Swap returns bool, unlike the other index-based editors here, which return void.
        /// </summary>
        bool Swap(int fromIndex, int toIndex);

        void RemoveRange(int index, int count);

        void Reverse();

        void ReverseRange(int index, int count);

        GroupType this[int index] {
            get;
            set;
        }

        int IndexOf(GroupType type);

        void Remove(GroupType type);

        bool Contains(GroupType type);

        void Clear();

        void RemoveAt(int index);

        /// <summary>
        /// The non-generic IEnumerator means foreach sees Object items and casts them when the loop
        /// variable is typed GroupType.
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
