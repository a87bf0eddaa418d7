namespace ObteTo.Gcb.API
{
    /*
     * This file is is generated from 'ApiComponent/Modules/ObteTo.Gcb.API/ObteTo.Gcb.API.DevKit.xml'.
     *
     * Do not change this file because when the file is regenerated your changes will be overwritten.
     * 
     * If you want to change the interface then change the 'ObteTo.Gcb.API.DevKit.xml' and regenerate the files.
     */
    
#region Namespaces

using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

#endregion Namespaces

/// <summary>
/// COM helper interface 'ObteTo.Gcb.API._StatisticsTenorXYArrays' provides COM access (for ObteTo.Gcb.API.StatisticsTenorXYArrays class) for COM clients like Microsoft Excel applications.
/// </summary>
[Guid("A18C9324-107D-465E-B5C5-8ADCAD41CAB5")]
[CLSCompliant(false), EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public interface _StatisticsTenorXYArrays
{
#region Properties

    /// <summary>
    /// The indexer takes a zero-based int position, and has both a getter and a setter so COM
    /// clients can read or replace an element in place.
    /// </summary>
    StatisticsTenorXYArray this[int index]
    {
        get;
        set;
    }

#endregion Properties

#region Methods

    /// <summary>
    /// The default SortByMethod.Default is seen by COM clients as an optional argument, so Sort can be
    /// called with no arguments.
    /// </summary>
    void Sort(SortByMethod sortBy = SortByMethod.Default);

    /// <summary>
    /// Converts this ObteTo.Gcb.API.StatisticsTenorXYArray to an XML presentation.
    /// </summary>
    /// <returns>The ObteTo.Gcb.API.StatisticsTenorXYArray as an XML formatted string.</returns>
    string ToXml();

    /// <summary>
    /// Converts an XML presentation into this ObteTo.Gcb.API.StatisticsTenorXYArray.
    /// </summary>
    /// <param name="xml">ObteTo.Gcb.API.StatisticsTenorXYArray as an XML formatted string.</param>
    void FromXml(string xml);

    /// <summary>
    /// Converts this ObteTo.Gcb.API.StatisticsTenorXYArray to an JSON presentation.
    /// </summary>
    /// <returns>The ObteTo.Gcb.API.StatisticsTenorXYArray as an JSON formatted string.</returns>
    string ToJson();

    /// <summary>
    /// Converts an JSON presentation into this ObteTo.Gcb.API.StatisticsTenorXYArray.
    /// </summary>
    /// <param name="json">ObteTo.Gcb.API.StatisticsTenorXYArray as an JSON formatted string.</param>
    void FromJson(string json);

    /// <summary>
    /// Returns a copy of the elements in this collection as a one-dimensional ObteTo.Gcb.API.StatisticsTenorXYArray.
    /// </summary>
    /// <returns>One-dimensional ObteTo.Gcb.API.StatisticsTenorXYArray of this instance.</returns>
    StatisticsTenorXYArray[] ToArray();

    /// <summary>
    /// Copy items synchronously from the given ObteTo.Gcb.API.StatisticsTenorXYArray into this instance.
    /// </summary>
    /// <param name="items">Source ObteTo.Gcb.API.StatisticsTenorXYArray to copy from.</param>
    void FromArray(ref StatisticsTenorXYArray[] items);

    /// <summary>
    /// Make a copy of this collection.
    /// </summary>
    /// <returns>A deep-copy of this collection.</returns>
    StatisticsTenorXYArrays Clone();

    /// <summary>
    /// excludeId defaults to int.MinValue and ignoreCase defaults to true; both show up as optional
    /// parameters to COM callers. Changing a default changes the behaviour of every caller that
    /// omits the argument.
    /// </summary>
    StatisticsTenorXYArray Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);

    /// <summary>
    /// Add and AddRange are declared separately because AddRange takes a whole
    /// StatisticsTenorXYArrays collection rather than a single element.
    /// </summary>
    void Add(StatisticsTenorXYArray item);

    void AddRange(StatisticsTenorXYArrays items);

    void Insert(int index, StatisticsTenorXYArray item);

    void InsertRange(int index, StatisticsTenorXYArrays items);

    /// <summary>
    /// Create a deep-copy of given range of elements from the source collection.
    /// </summary>
    /// <param name="index">The zero-based index at which copy of the range begins.</param>
    /// <param name="count">The number of elements to copy.</param>
    /// <returns>ObteTo.Gcb.API.StatisticsTenorXYArrays that represents a range of elements from the source collection.</returns>
    StatisticsTenorXYArrays GetRange(int index, int count);

    /// <summary>
    /// Swap returns a bool, unlike the other positional members here, which return nothing.
    /// </summary>
    bool Swap(int fromIndex, int toIndex);

    /// <summary>
    /// RemoveRange and ReverseRange take an index and a count, the same pair used by GetRange.
    /// </summary>
    void RemoveRange(int index, int count);

    void Reverse();

    void ReverseRange(int index, int count);

    int IndexOf(StatisticsTenorXYArray item);

    void Remove(StatisticsTenorXYArray item);

    bool Contains(StatisticsTenorXYArray item);

    void Clear();

    void RemoveAt(int index);

    /// <summary>
    /// GetEnumerator returns the non-generic IEnumerator, which is the enumeration shape a COM
    /// client can consume.
    /// </summary>
    IEnumerator GetEnumerator();

    /// <summary>
    /// Count is read-only through this interface; it changes only through the add, insert and
    /// remove members.
    /// </summary>
    int Count
    {
        get;
    }

    /// <summary>
    /// Returns a string representation of the instance.
    /// </summary>
    /// <returns>String representation of the instance.</returns>
    string ToString();

    /// <summary>
    /// Gets the hash code for this instance.
    /// </summary>
    /// <returns>Unique hash code of the this instance.</returns>
    int GetHashCode();

    /// <summary>
    /// Gets a value indicating whether the given instance is equal to this instance.
    /// </summary>
    /// <param name="obj">The object to compare.</param>
    /// <returns>true if the obj parameter is the same as this instance; otherwise, false.</returns>
    bool Equals(object obj);

#endregion Methods
}
}
