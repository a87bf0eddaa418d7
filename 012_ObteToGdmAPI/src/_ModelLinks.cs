/*
 * Declares a list of ModelLink items under a fixed COM GUID, in the same shape as the ModelInfo
 * list: editing, sorting, Find, id and uri extraction, and XML, JSON and array conversion.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    [GuidAttribute("535DB54C-6F14-4C26-A5F6-697B63DB63E8")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _ModelLinks
    {
        void Sort(SortByMethod sortBy = SortByMethod.Default);
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        ModelLink[] ToArray();
        /// <summary>
        /// FromArray takes the array by ref, which lets the implementation replace the caller's
        /// array variable.
        /// </summary>
        void FromArray(ref ModelLink[] links);

        ModelLinks Clone();
        ModelLink Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
        Int32Collection GetIds();
        StringCollection GetUris();

        #region IList Implementations

        void Add(ModelLink link);
        void AddRange(ModelLinks links);
        void Insert(int index, ModelLink link);
        void InsertRange(int index, ModelLinks links);
        ModelLinks GetRange(int index, int count);
        /// <summary>
        /// Swap returns a bool, unlike the other in-place list edits here, which return void.
        /// </summary>
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);

        #endregion

        #region ICollection Implementations

        /// <summary>
        /// The indexer can be read and written, so items can be replaced by position as well as
        /// through Insert and RemoveAt.
        /// </summary>
        ModelLink this[int index] { get; set; }
        int IndexOf(ModelLink link);
        void Remove(ModelLink link);
        bool Contains(ModelLink link);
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
