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
/// COM helper interface 'ObteTo.Gcb.API._ValidationParameters' provides COM access (for ObteTo.Gcb.API.ValidationParameters class) for COM clients like Microsoft Excel applications.
/// </summary>
[Guid("E96A0999-0A59-4758-A952-B8DFAC6AA23B")]
[CLSCompliant(false), EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public interface _ValidationParameters
{
#region Properties

    /// <summary>
    /// The indexer is zero-based and can be read or assigned.
    /// </summary>
    ValidationParameter this[int index]
    {
        get;
        set;
    }

#endregion Properties

#region Methods

    /// <summary>
    /// Sort uses SortByMethod.Default when it is called without an argument.
    /// </summary>
    void Sort(SortByMethod sortBy = SortByMethod.Default);

    /// <summary>
    /// Converts this ObteTo.Gcb.API.ValidationParameter to an XML presentation.
    /// </summary>
    /// <returns>The ObteTo.Gcb.API.ValidationParameter as an XML formatted string.</returns>
    string ToXml();

    /// <summary>
    /// Converts an XML presentation into this ObteTo.Gcb.API.ValidationParameter.
    /// </summary>
    /// <param name="xml">ObteTo.Gcb.API.ValidationParameter as an XML formatted string.</param>
    void FromXml(string xml);

    /// <summary>
    /// Converts this ObteTo.Gcb.API.ValidationParameter to an JSON presentation.
    /// </summary>
    /// <returns>The ObteTo.Gcb.API.ValidationParameter as an JSON formatted string.</returns>
    string ToJson();

    /// <summary>
    /// Converts an JSON presentation into this ObteTo.Gcb.API.ValidationParameter.
    /// </summary>
    /// <param name="json">ObteTo.Gcb.API.ValidationParameter as an JSON formatted string.</param>
    void FromJson(string json);

    /// <summary>
    /// Returns a copy of the elements in this collection as a one-dimensional ObteTo.Gcb.API.ValidationParameter.
    /// </summary>
    /// <returns>One-dimensional ObteTo.Gcb.API.ValidationParameter of this instance.</returns>
    ValidationParameter[] ToArray();

    /// <summary>
    /// Copy items synchronously from the given ObteTo.Gcb.API.ValidationParameter into this instance.
    /// </summary>
    /// <param name="items">Source ObteTo.Gcb.API.ValidationParameter to copy from.</param>
    void FromArray(ref ValidationParameter[] items);

    /// <summary>
    /// Make a copy of this collection.
    /// </summary>
    /// <returns>A deep-copy of this collection.</returns>
    ValidationParameters Clone();

    /// <summary>
    /// excludeId defaults to int.MinValue and ignoreCase defaults to true, and both are optional
    /// for COM callers.
    /// </summary>
    ValidationParameter Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);

    /// <summary>
    /// Add takes one ValidationParameter; AddRange takes a ValidationParameters collection.
    /// </summary>
    void Add(ValidationParameter item);

    void AddRange(ValidationParameters items);

    void Insert(int index, ValidationParameter item);

    void InsertRange(int index, ValidationParameters items);

    /// <summary>
    /// Create a deep-copy of given range of elements from the source collection.
    /// </summary>
    /// <param name="index">The zero-based index at which copy of the range begins.</param>
    /// <param name="count">The number of elements to copy.</param>
    /// <returns>ObteTo.Gcb.API.ValidationParameters that represents a range of elements from the source collection.</returns>
    ValidationParameters GetRange(int index, int count);

    /// <summary>
    /// Swap returns a bool.
    /// </summary>
    bool Swap(int fromIndex, int toIndex);

    void RemoveRange(int index, int count);

    void Reverse();

    void ReverseRange(int index, int count);

    int IndexOf(ValidationParameter item);

    void Remove(ValidationParameter item);

    bool Contains(ValidationParameter item);

    void Clear();

    void RemoveAt(int index);

    /// <summary>
    /// GetEnumerator returns the non-generic IEnumerator for COM clients.
    /// </summary>
    IEnumerator GetEnumerator();

    /// <summary>
    /// Count is read-only.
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
