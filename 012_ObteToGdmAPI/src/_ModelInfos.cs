/*
 * Declares a list of ModelInfo items under a fixed COM GUID, with list-style editing, sorting,
 * lookup, id and uri extraction, and XML, JSON and array conversion.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    [GuidAttribute("FCE65D03-9F63-49C6-840E-11A4E42AFE72")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _ModelInfos
    {
        void Sort(SortByMethod sortBy = SortByMethod.Default);
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        ModelInfo[] ToArray();
        void FromArray(ref ModelInfo[] models);

        ModelInfos Clone();
        /// <summary>
        /// Defaults are compiled into each call site, so a caller that omits them passes excludeId
        /// = int.MinValue (-2147483648) and ignoreCase = true. Changing a default here affects only
        /// callers built afterwards.
        /// </summary>
        ModelInfo Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
        Int32Collection GetIds();
        StringCollection GetUris();

        #region IList Implementations

        void Add(ModelInfo model);
        void AddRange(ModelInfos models);
        void Insert(int index, ModelInfo model);
        void InsertRange(int index, ModelInfos models);
        ModelInfos GetRange(int index, int count);
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);

        #endregion

        #region ICollection Implementations

        ModelInfo this[int index] { get; set; }
        int IndexOf(ModelInfo model);
        void Remove(ModelInfo model);
        bool Contains(ModelInfo model);
        void Clear();
        void RemoveAt(int index);

        #endregion

        #region IEnumerable Implementations
        /// <summary>
        /// The non-generic enumerator yields object, so foreach (ModelInfo m in list) casts each
        /// item. The interface does not itself extend IList, ICollection or IEnumerable.
        /// </summary>
        System.Collections.IEnumerator GetEnumerator();
        int Count { get; }

        #endregion

        string ToString();
        int GetHashCode();
        bool Equals(object obj);
    }
}
