/*
 * A list-style collection of DataProperty items that also works as a store keyed by name. Typed
 * getters and setters read or write a named property as double, int, DateTime or bool, and every
 * setter returns a DataProperty. Sorting, search, range editing, and XML/JSON or array conversion
 * follow the same shape as the other collections.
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
    // _DataProperties
    //
    [CLSCompliant(false)]
    [Guid("4E4B917E-FFD9-4A66-9705-880AA426E639")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _DataProperties
    {
        void Sort(SortByMethod sortBy = SortByMethod.Default);

        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        DataProperty[] ToArray();

        /// <summary>
        /// The array is passed by ref, so the caller must supply an assignable variable, which the
        /// callee may replace.
        /// </summary>
        void FromArray(ref DataProperty[] items);

        DataProperties Clone();

        /// <summary>
        /// expression is typed object and is read according to findBy. Omitting excludeId passes
        /// int.MinValue, and ignoreCase defaults to true.
        /// </summary>
        DataProperty Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);

        /// <summary>
        /// The typed getters take only a name, while GetValue also accepts ignoreCase, which
        /// defaults to true.
        /// </summary>
        double GetValueAsDouble(string name);

        int GetValueAsInteger(string name);

        DateTime GetValueAsDateTime(string name);

        bool GetValueAsBoolean(string name);

        string GetValue(string name, bool ignoreCase = true);

        /// <summary>
        /// SetValue takes the value as a string, while the typed variants below take native values.
        /// Both kinds return a DataProperty.
        /// </summary>
        DataProperty SetValue(string name, string value);

        DataProperty SetValueAsDateTime(string name, DateTime value);
        
        DataProperty SetValueAsInteger(string name, int value);

        DataProperty SetValueAsDouble(string name, double value);

        DataProperty SetValueAsBoolean(string name, bool value);

        void Add(DataProperty item);

        void AddRange(DataProperties items);

        void Insert(int index, DataProperty item);

        void InsertRange(int index, DataProperties items);

        DataProperties GetRange(int index, int count);

        bool Swap(int fromIndex, int toIndex);

        void RemoveRange(int index, int count);

        void Reverse();

        void ReverseRange(int index, int count);

        DataProperty this[int index] { get; set; }

        int IndexOf(DataProperty item);

        void Remove(DataProperty item);

        bool Contains(DataProperty item);

        void Clear();

        void RemoveAt(int index);

        IEnumerator GetEnumerator();

        int Count { get; }

        string ToString();

        int GetHashCode();

        bool Equals(object obj);
    }
}
