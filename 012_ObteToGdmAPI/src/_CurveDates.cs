/*
 * Declares the contract for an ordered list of CurveDate items. It offers index and range edits,
 * sort, reverse and swap, expression lookup, id and URI extraction, array conversion and XML/JSON
 * serialization. The Guid attribute fixes its COM identity, and EditorBrowsable(Never) hides it
 * from IDE member lists.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API {
    [Guid("2DF4CCA0-1985-4DAF-ACC1-5CEF641162B4")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _CurveDates {
        /// <summary>
        /// With no argument, the SortByMethod value whose number is 0 is used.
        /// </summary>
        void Sort(SortByMethod sortBy = (SortByMethod)0);
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        CurveDate[] ToArray();
        /// <summary>
        /// The ref parameter lets the implementation assign a different array back to the caller's
        /// variable.
        /// </summary>
        void FromArray(ref CurveDate[] curveDates);
        CurveDates Clone();
        /// <summary>
        /// Unless given, excludeId is int.MinValue and ignoreCase is true. The expression is passed
        /// as object for the chosen FindByMethod to interpret.
        /// </summary>
        CurveDate Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
        Int32Collection GetIds();
        StringCollection GetUris();
        void Add(CurveDate curveDate);
        void AddRange(CurveDates curveDates);
        void Insert(int index, CurveDate curveDate);
        void InsertRange(int index, CurveDates curveDates);
        CurveDates GetRange(int index, int count);
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);
        CurveDate this[int index] { get; set; }
        int IndexOf(CurveDate curveDate);
        void Remove(CurveDate curveDate);
        bool Contains(CurveDate curveDate);
        void Clear();
        void RemoveAt(int index);
        IEnumerator GetEnumerator();
        int Count { get; }
        string ToString();
        int GetHashCode();
        bool Equals(object obj);
    }
}
