/*
 * Declares the list-style contract for a collection of FormulaModel items under a fixed interface
 * identifier. It covers sorting, XML, JSON and array round-trips, and lookup through Find. It also
 * covers id and URI extraction, range insertion, removal and reversal, a writable index accessor
 * and enumeration.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    [Guid("B7A6FF54-D7DC-4864-BE38-7858DB5D1319")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _FormulaModels
    {
        #region Methods
        /// <summary>
        /// Omitting sortBy passes the default value of SortByMethod.
        /// </summary>
        void Sort(SortByMethod sortBy = default(SortByMethod));

        string ToXml();
        void FromXml(string xml);

        string ToJson();
        void FromJson(string json);

        FormulaModel[] ToArray();
        /// <summary>
        /// The ref array parameter lets an implementation replace the caller's variable, not only
        /// read the elements.
        /// </summary>
        void FromArray(ref FormulaModel[] models);

        FormulaModels Clone();

        /// <summary>
        /// When omitted, excludeId is int.MinValue and ignoreCase is true.
        /// </summary>
        FormulaModel Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);

        Int32Collection GetIds();

        StringCollection GetUris();

        void Add(FormulaModel model);
        void AddRange(FormulaModels models);
        void Insert(int index, FormulaModel model);
        void InsertRange(int index, FormulaModels models);
        FormulaModels GetRange(int index, int count);
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);

        #region Collection Accessors Methods

        FormulaModel this[int index] { get; set; }

        int IndexOf(FormulaModel model);
        void Remove(FormulaModel model);
        bool Contains(FormulaModel model);
        void Clear();
        void RemoveAt(int index);

        IEnumerator GetEnumerator();

        int Count { get; }

        #endregion

        /// <summary>
        /// Redeclaring the Object members makes them members of this interface itself, so COM
        /// clients can reach them.
        /// </summary>
        string ToString();
        int GetHashCode();
        bool Equals(object obj);

        #endregion
    }
}
