/*
 * Declares an ordered, indexed collection of Identity with list editing, ranges, sorting, lookup,
 * id and uri extraction, and XML, JSON and array conversion.
 */
namespace ObteTo.Gdm.API {
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using ObteTo.Gdm.Base;

    /// <summary>
    /// This Guid is the COM identity of the collection interface, distinct from the _Identity item
    /// interface.
    /// </summary>
    [Guid("1C96E3A2-F293-487F-B036-66125B7F3525")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _Identities {

        /// <summary>
        /// Callers through this interface get default(SortByMethod) when they omit sortBy. C# takes
        /// that default from the interface, not from the implementing class.
        /// </summary>
        void Sort(SortByMethod sortBy = default(SortByMethod));

        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        Identity[] ToArray();

        /// <summary>
        /// The identities array is a ref parameter, so FromArray may leave the caller's variable
        /// pointing at a different array.
        /// </summary>
        void FromArray(ref Identity[] identities);

        Identities Clone();

        /// <summary>
        /// Omitted arguments become excludeId Int32.MinValue and ignoreCase true. The result is one
        /// Identity.
        /// </summary>
        Identity Find(Object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true);

        Int32Collection GetIds();

        StringCollection GetUris();

        void Add(Identity identity);

        void AddRange(Identities identities);

        void Insert(int index, Identity identity);

        void InsertRange(int index, Identities identities);

        Identities GetRange(int index, int count);

        /// <summary>
        /// Swap reports a bool result, whereas RemoveRange, Reverse and ReverseRange return void.
        /// </summary>
        bool Swap(int fromIndex, int toIndex);

        void RemoveRange(int index, int count);

        void Reverse();

        void ReverseRange(int index, int count);

        Identity this[int index] {
            get;
            set;
        }

        int IndexOf(Identity identity);

        void Remove(Identity identity);

        bool Contains(Identity identity);

        void Clear();

        void RemoveAt(int index);

        /// <summary>
        /// foreach through this non-generic enumerator yields Object items that must be cast to
        /// Identity.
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
