/*
 * Declares a list of ModelProperty items under a fixed COM GUID, matching the ModelInfo and
 * ModelLink lists member for member except for the element type.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    [GuidAttribute("E396D0B3-B306-46ED-9474-CC5B19A89A0A")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _ModelProperties
    {
        /// <summary>
        /// Sort uses SortByMethod.Default when called without an argument; like the other optional
        /// values, that default is fixed into callers at compile time.
        /// </summary>
        void Sort(SortByMethod sortBy = SortByMethod.Default);
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        ModelProperty[] ToArray();
        void FromArray(ref ModelProperty[] properties);

        ModelProperties Clone();
        ModelProperty Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
        Int32Collection GetIds();
        /// <summary>
        /// GetIds and GetUris return an Int32Collection and a StringCollection, the types that the
        /// id and uri batch calls of _ModelActions take.
        /// </summary>
        StringCollection GetUris();

        #region IList Implementations

        void Add(ModelProperty property);
        void AddRange(ModelProperties properties);
        void Insert(int index, ModelProperty property);
        void InsertRange(int index, ModelProperties properties);
        /// <summary>
        /// GetRange returns a ModelProperties, so a slice supports the same members as the full
        /// list.
        /// </summary>
        ModelProperties GetRange(int index, int count);
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);

        #endregion

        #region ICollection Implementations

        ModelProperty this[int index] { get; set; }
        int IndexOf(ModelProperty property);
        void Remove(ModelProperty property);
        bool Contains(ModelProperty property);
        void Clear();
        void RemoveAt(int index);

        #endregion

        #region IEnumerable Implementations
        System.Collections.IEnumerator GetEnumerator();
        int Count { get; }

        #endregion

        string ToString();
        int GetHashCode();
        bool Equals(object obj);

    }
}
