/*
 * A list-style collection of CurveData items with add, insert, range, swap, reverse and remove
 * members, plus sorting, search, URI listing, and XML/JSON or array conversion. AsMatrix,
 * GetTenors and GetDates apply to the collection as a whole rather than to one curve.
 */
namespace ObteTo.DataLibrary
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using ObteTo.Gdm.Base;

    //
    // _CurveDatas
    //
    [CLSCompliant(false)]
    [Guid("B4CE8A61-08AF-4695-824E-404AD3782183")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _CurveDatas
    {
        void Sort(SortByMethod sortBy = SortByMethod.Default);

        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        CurveData[] ToArray();

        void FromArray(ref CurveData[] curveDatas);

        CurveDatas Clone();

        /// <summary>
        /// Compared with the single-curve AsMatrix, this adds a TenorCategory parameter. All three
        /// parameters are optional, defaulting to the Dates view, TenorCategory.All and the Default
        /// sort order.
        /// </summary>
        MatrixData AsMatrix(
            CurveDataViewType view = CurveDataViewType.Dates, 
            TenorCategory category = TenorCategory.All, 
            TenorSortOrder sortOrder = TenorSortOrder.Default);

        string[] GetTenors(TenorType type, TenorSortOrder sortOrder = TenorSortOrder.Default);

        DateTime[] GetDates();

        /// <summary>
        /// expression is typed object and is read according to findBy. excludeId defaults to
        /// int.MinValue and ignoreCase to true.
        /// </summary>
        CurveData Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);

        StringCollection GetUris();

        void Add(CurveData curveData);

        void AddRange(CurveDatas curveDatas);

        void Insert(int index, CurveData curveData);

        void InsertRange(int index, CurveDatas curveDatas);

        CurveDatas GetRange(int index, int count);

        bool Swap(int fromIndex, int toIndex);

        void RemoveRange(int index, int count);

        void Reverse();

        void ReverseRange(int index, int count);

        CurveData this[int index] { get; set; }

        int IndexOf(CurveData curveData);

        void Remove(CurveData curveData);

        bool Contains(CurveData curveData);

        void Clear();

        void RemoveAt(int index);

        IEnumerator GetEnumerator();

        int Count { get; }

        /// <summary>
        /// ToString, GetHashCode and Equals are declared again so they are part of this interface's
        /// own members.
        /// </summary>
        string ToString();

        int GetHashCode();

        bool Equals(object obj);

    }
}
