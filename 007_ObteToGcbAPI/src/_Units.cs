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
/// COM helper interface 'ObteTo.Gcb.API._Units' provides COM access (for ObteTo.Gdm.API.Units class) for COM clients like Microsoft Excel applications.
/// </summary>
[Guid("D80BAAC1-166E-402C-B928-2C41233741C2")]
[CLSCompliant(false), EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public interface _Units
{
#region Properties

    /// <summary>
    /// The indexer is zero-based and can be read or assigned.
    /// </summary>
    Unit this[int index]
    {
        get;
        set;
    }

#endregion Properties

#region Methods

    /// <summary>
    /// Sort with no argument uses SortByMethod.Default.
    /// </summary>
    void Sort(SortByMethod sortBy = SortByMethod.Default);

    /// <summary>
    /// Converts this ObteTo.Gdm.API.Unit to an XML presentation.
    /// </summary>
    /// <returns>The ObteTo.Gdm.API.Unit as an XML formatted string.</returns>
    string ToXml();

    /// <summary>
    /// Converts an XML presentation into this ObteTo.Gdm.API.Unit.
    /// </summary>
    /// <param name="xml">ObteTo.Gdm.API.Unit as an XML formatted string.</param>
    void FromXml(string xml);

    /// <summary>
    /// Converts this ObteTo.Gdm.API.Unit to an JSON presentation.
    /// </summary>
    /// <returns>The ObteTo.Gdm.API.Unit as an JSON formatted string.</returns>
    string ToJson();

    /// <summary>
    /// Converts an JSON presentation into this ObteTo.Gdm.API.Unit.
    /// </summary>
    /// <param name="json">ObteTo.Gdm.API.Unit as an JSON formatted string.</param>
    void FromJson(string json);

    /// <summary>
    /// Returns a copy of the elements in this collection as a one-dimensional ObteTo.Gdm.API.Unit.
    /// </summary>
    /// <returns>One-dimensional ObteTo.Gdm.API.Unit of this instance.</returns>
    Unit[] ToArray();

    /// <summary>
    /// Copy items synchronously from the given ObteTo.Gdm.API.Unit into this instance.
    /// </summary>
    /// <param name="units">Source ObteTo.Gdm.API.Unit to copy from.</param>
    void FromArray(ref Unit[] units);

    /// <summary>
    /// Make a copy of this collection.
    /// </summary>
    /// <returns>A deep-copy of this collection.</returns>
    Units Clone();

    /// <summary>
    /// excludeId defaults to int.MinValue and ignoreCase defaults to true, and both are optional to
    /// COM callers.
    /// </summary>
    Unit Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);

    /// <summary>
    /// Add takes one Unit; AddRange takes a Units collection.
    /// </summary>
    void Add(Unit unit);

    void AddRange(Units units);

    void Insert(int index, Unit unit);

    void InsertRange(int index, Units units);

    /// <summary>
    /// Create a deep-copy of given range of elements from the source collection.
    /// </summary>
    /// <param name="index">The zero-based index at which copy of the range begins.</param>
    /// <param name="count">The number of elements to copy.</param>
    /// <returns>ObteTo.Gdm.API.Units that represents a range of elements from the source collection.</returns>
    Units GetRange(int index, int count);

    /// <summary>
    /// Swap returns a bool.
    /// </summary>
    bool Swap(int fromIndex, int toIndex);

    void RemoveRange(int index, int count);

    void Reverse();

    void ReverseRange(int index, int count);

    int IndexOf(Unit unit);

    void Remove(Unit unit);

    bool Contains(Unit unit);

    void Clear();

    void RemoveAt(int index);

    /// <summary>
    /// GetEnumerator returns the non-generic IEnumerator for COM enumeration.
    /// </summary>
    IEnumerator GetEnumerator();

    /// <summary>
    /// Count is get-only.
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
