/*
 * Declares a collection contract for CurveProperty items that adds name-keyed value access to the
 * usual list members. GetValue and SetValue work on text, and the typed GetValueAs and SetValueAs
 * pairs work on double, integer, DateTime and boolean values. Each setter returns a CurveProperty.
 * GetIds returns an Int32Collection. Sorting, ranges, Find and XML and JSON conversion follow the
 * same shape as the other collection interfaces here.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.API
{
    [Guid("571C7455-ADC6-4474-8E5D-FA112DA05DEF")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _CurveProperties
    {
        void Sort(SortByMethod sortBy = default(SortByMethod));
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        CurveProperty[] ToArray();
        /// <summary>
        /// The items array is passed by ref, so the implementation may assign a different array
        /// back to the caller's variable.
        /// </summary>
        void FromArray(ref CurveProperty[] items);
        CurveProperties Clone();
        CurveProperty Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
        /// <summary>
        /// GetIds returns integer ids as an Int32Collection, unlike the string-keyed value
        /// accessors below.
        /// </summary>
        Int32Collection GetIds();
        /// <summary>
        /// The typed getters take only a name and have no ignoreCase parameter, unlike GetValue, so
        /// how they match names is left to the implementation.
        /// </summary>
        double GetValueAsDouble(string name);
        int GetValueAsInteger(string name);
        DateTime GetValueAsDateTime(string name);
        bool GetValueAsBoolean(string name);
        /// <summary>
        /// ignoreCase defaults to true, and that default is compiled into each caller rather than
        /// read from here at run time.
        /// </summary>
        string GetValue(string name, bool ignoreCase = true);
        /// <summary>
        /// Every setter returns a CurveProperty rather than void, so callers can keep a reference
        /// to the affected item.
        /// </summary>
        CurveProperty SetValue(string name, string value);
        CurveProperty SetValueAsDateTime(string name, DateTime value);
        CurveProperty SetValueAsInteger(string name, int value);
        CurveProperty SetValueAsDouble(string name, double value);
        CurveProperty SetValueAsBoolean(string name, bool value);
        void Add(CurveProperty item);
        void AddRange(CurveProperties items);
        void Insert(int index, CurveProperty item);
        void InsertRange(int index, CurveProperties items);
        CurveProperties GetRange(int index, int count);
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);
        CurveProperty this[int index] { get; set; }
        int IndexOf(CurveProperty item);
        void Remove(CurveProperty item);
        bool Contains(CurveProperty item);
        void Clear();
        void RemoveAt(int index);
        IEnumerator GetEnumerator();
        int Count { get; }
        string ToString();
        int GetHashCode();
        bool Equals(object obj);
    }
}
