/*
 * Declares an ordered, indexed collection of IdentityType with list editing, ranges, sorting,
 * lookup, id and uri extraction, and XML, JSON and array conversion.
 */
namespace ObteTo.Gdm.API {
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using ObteTo.Gdm.Base;

    /// <summary>
    /// The Guid gives this collection its own COM identity, separate from the _IdentityType item
    /// interface.
    /// </summary>
    [Guid("CC94DC05-37A9-4EF6-B548-3940A023E04F")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _IdentityTypes {

        /// <summary>
        /// A caller that omits sortBy through this interface passes default(SortByMethod). C#
        /// resolves the default from the interface declaration, not from the implementation.
        /// </summary>
        void Sort(SortByMethod sortBy = default(SortByMethod));

        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        IdentityType[] ToArray();

        /// <summary>
        /// types is passed by ref, so FromArray may hand the caller back a different array.
        /// </summary>
        void FromArray(ref IdentityType[] types);

        IdentityTypes Clone();

        /// <summary>
        /// excludeId defaults to Int32.MinValue and ignoreCase to true when omitted, and Find
        /// yields at most one IdentityType through its single return value.
        /// </summary>
        IdentityType Find(Object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true);

        Int32Collection GetIds();

        StringCollection GetUris();

        void Add(IdentityType type);

        void AddRange(IdentityTypes types);

        void Insert(int index, IdentityType type);

        void InsertRange(int index, IdentityTypes types);

        IdentityTypes GetRange(int index, int count);

        /// <summary>
        /// Swap returns bool, while the other index and range editors here return void.
        /// </summary>
        bool Swap(int fromIndex, int toIndex);

        void RemoveRange(int index, int count);

        void Reverse();

        void ReverseRange(int index, int count);

        IdentityType this[int index] {
            get;
            set;
        }

        int IndexOf(IdentityType type);

        void Remove(IdentityType type);

        bool Contains(IdentityType type);

        void Clear();

        void RemoveAt(int index);

        /// <summary>
        /// Because GetEnumerator is non-generic, foreach sees Object items and casts each one to
        /// IdentityType when the loop variable is typed.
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
