/*
 * Declares an ordered, indexed collection of LinkType with list editing, ranges, sorting, lookup,
 * id and uri extraction, and XML, JSON and array conversion.
 */
namespace ObteTo.Gdm.API {
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using ObteTo.Gdm.Base;

    /// <summary>
    /// This collection interface has its own Guid, distinct from the _LinkType item interface.
    /// </summary>
    [Guid("E51199B3-E3CD-4922-A79D-1C51F58763C0")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _LinkTypes {

        /// <summary>
        /// Through this interface an omitted sortBy becomes default(SortByMethod), because C# reads
        /// optional defaults from the call site's static type.
        /// </summary>
        void Sort(SortByMethod sortBy = default(SortByMethod));

        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        LinkType[] ToArray();

        /// <summary>
        /// types is a ref parameter, so the caller's array variable may be replaced by FromArray.
        /// </summary>
        void FromArray(ref LinkType[] types);

        LinkTypes Clone();

        /// <summary>
        /// The omitted optional arguments are excludeId Int32.MinValue and ignoreCase true. A
        /// single LinkType is returned.
        /// </summary>
        LinkType Find(Object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true);

        Int32Collection GetIds();

        StringCollection GetUris();

        void Add(LinkType type);

        void AddRange(LinkTypes types);

        void Insert(int index, LinkType type);

        void InsertRange(int index, LinkTypes types);

        LinkTypes GetRange(int index, int count);

        /// <summary>
        /// Swap returns bool, unlike RemoveRange, Reverse and ReverseRange, which return void.
        /// </summary>
        bool Swap(int fromIndex, int toIndex);

        void RemoveRange(int index, int count);

        void Reverse();

        void ReverseRange(int index, int count);

        LinkType this[int index] {
            get;
            set;
        }

        int IndexOf(LinkType type);

        void Remove(LinkType type);

        bool Contains(LinkType type);

        void Clear();

        void RemoveAt(int index);

        /// <summary>
        /// foreach through this non-generic enumerator gives Object items, cast to LinkType when
        /// the loop variable is typed.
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
