/*
 * Declares an ordered, indexed collection of Matrix with list editing, ranges, sorting, lookup, id
 * and uri extraction, and XML, JSON and array conversion.
 */
namespace ObteTo.Gdm.API {
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using ObteTo.Gdm.Base;

    /// <summary>
    /// The Guid fixes this interface's COM identity, so COM clients depend on it staying the same.
    /// </summary>
    [Guid("AAE94B93-71C0-4549-A246-6025A039DA8D")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _Matrices {

        /// <summary>
        /// An omitted sortBy becomes default(SortByMethod) for calls through this interface,
        /// whatever default an implementing class declares.
        /// </summary>
        void Sort(SortByMethod sortBy = default(SortByMethod));

        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        Matrix[] ToArray();

        /// <summary>
        /// matrices is passed by ref, so the caller's array variable may point elsewhere after
        /// FromArray.
        /// </summary>
        void FromArray(ref Matrix[] matrices);

        Matrices Clone();

        /// <summary>
        /// excludeId falls back to Int32.MinValue and ignoreCase to true, and Find returns a single
        /// Matrix.
        /// </summary>
        Matrix Find(Object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true);

        Int32Collection GetIds();

        StringCollection GetUris();

        void Add(Matrix matrix);

        void AddRange(Matrices matrices);

        void Insert(int index, Matrix matrix);

        void InsertRange(int index, Matrices matrices);

        Matrices GetRange(int index, int count);

        /// <summary>
        /// Swap is the only editing member with a bool result. The range editors return void.
        /// </summary>
        bool Swap(int fromIndex, int toIndex);

        void RemoveRange(int index, int count);

        void Reverse();

        void ReverseRange(int index, int count);

        Matrix this[int index] {
            get;
            set;
        }

        int IndexOf(Matrix matrix);

        void Remove(Matrix matrix);

        bool Contains(Matrix matrix);

        void Clear();

        void RemoveAt(int index);

        /// <summary>
        /// The non-generic enumerator means foreach yields Object items, cast to Matrix when the
        /// loop variable is typed.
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
