/*
 * Declares list operations over MatrixData items: sorting by a SortByMethod, lookup by expression,
 * URI listing, positional add, insert, range, swap, reverse and remove, and XML, JSON and array
 * round-trips. CompareMatrixData has the same shape as Comparison<MatrixData>: it takes two items
 * and returns an int.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;

namespace ObteTo.DataLibrary
{
    public delegate int CompareMatrixData(MatrixData x, MatrixData y);

    [Guid("8197B216-B71D-4C2A-8755-64FCC82C6160")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _MatrixDatas
    {
        void Sort(SortByMethod sortBy = SortByMethod.Default);
 
        string ToXml();
        void FromXml(string xml);

        string ToJson();
        void FromJson(string json);

        MatrixData[] ToArray();
        void FromArray(ref MatrixData[] matrixDatas);

        MatrixDatas Clone();

        /// <summary>
        /// Callers that leave out the last two arguments pass excludeId as int.MinValue and
        /// ignoreCase as true.
        /// </summary>
        MatrixData Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);

        StringCollection GetUris();

        void Add(MatrixData matrixData);
        void AddRange(MatrixDatas matrixDatas);

        void Insert(int index, MatrixData matrixData);
        void InsertRange(int index, MatrixDatas matrixDatas);

        MatrixDatas GetRange(int index, int count);
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);

        MatrixData this[int index]
        {
            get;
            set;
        }

        int IndexOf(MatrixData matrixData);
        void Remove(MatrixData matrixData);
        bool Contains(MatrixData matrixData);

        void Clear();

        void RemoveAt(int index);

        /// <summary>
        /// The interface does not inherit IEnumerable, yet foreach still binds to this public
        /// GetEnumerator by pattern, and items come back typed as object.
        /// </summary>
        IEnumerator GetEnumerator();

        int Count { get; }

        String ToString();
        int GetHashCode();
        bool Equals(Object obj);
    };
}
