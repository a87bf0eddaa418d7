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
/// COM helper interface 'ObteTo.Gcb.API._ValidationTestResults' provides COM access (for ObteTo.Gcb.API.ValidationTestResults class) for COM clients like Microsoft Excel applications.
/// </summary>
[Guid("ED91F913-1E3A-4295-A4E1-509490257DCF")]
[CLSCompliant(false), EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public interface _ValidationTestResults
{
#region Properties

    /// <summary>
    /// The indexer is zero-based and both readable and writable.
    /// </summary>
    ValidationTestResult this[int index]
    {
        get;
        set;
    }

#endregion Properties

#region Methods

    /// <summary>
    /// Sort is optional-argument for COM clients and defaults to SortByMethod.Default.
    /// </summary>
    void Sort(SortByMethod sortBy = SortByMethod.Default);

    /// <summary>
    /// Converts this ObteTo.Gcb.API.ValidationTestResult to an XML presentation.
    /// </summary>
    /// <returns>The ObteTo.Gcb.API.ValidationTestResult as an XML formatted string.</returns>
    string ToXml();

    /// <summary>
    /// Converts an XML presentation into this ObteTo.Gcb.API.ValidationTestResult.
    /// </summary>
    /// <param name="xml">ObteTo.Gcb.API.ValidationTestResult as an XML formatted string.</param>
    void FromXml(string xml);

    /// <summary>
    /// Converts this ObteTo.Gcb.API.ValidationTestResult to an JSON presentation.
    /// </summary>
    /// <returns>The ObteTo.Gcb.API.ValidationTestResult as an JSON formatted string.</returns>
    string ToJson();

    /// <summary>
    /// Converts an JSON presentation into this ObteTo.Gcb.API.ValidationTestResult.
    /// </summary>
    /// <param name="json">ObteTo.Gcb.API.ValidationTestResult as an JSON formatted string.</param>
    void FromJson(string json);

    /// <summary>
    /// Returns a copy of the elements in this collection as a one-dimensional ObteTo.Gcb.API.ValidationTestResult.
    /// </summary>
    /// <returns>One-dimensional ObteTo.Gcb.API.ValidationTestResult of this instance.</returns>
    ValidationTestResult[] ToArray();

    /// <summary>
    /// Copy items synchronously from the given ObteTo.Gcb.API.ValidationTestResult into this instance.
    /// </summary>
    /// <param name="results">Source ObteTo.Gcb.API.ValidationTestResult to copy from.</param>
    void FromArray(ref ValidationTestResult[] results);

    /// <summary>
    /// Make a copy of this collection.
    /// </summary>
    /// <returns>A deep-copy of this collection.</returns>
    ValidationTestResults Clone();

    /// <summary>
    /// excludeId defaults to int.MinValue and ignoreCase defaults to true.
    /// </summary>
    ValidationTestResult Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);

    /// <summary>
    /// Add takes one result; AddRange takes a ValidationTestResults collection.
    /// </summary>
    void Add(ValidationTestResult result);

    void AddRange(ValidationTestResults results);

    void Insert(int index, ValidationTestResult result);

    void InsertRange(int index, ValidationTestResults results);

    /// <summary>
    /// Create a deep-copy of given range of elements from the source collection.
    /// </summary>
    /// <param name="index">The zero-based index at which copy of the range begins.</param>
    /// <param name="count">The number of elements to copy.</param>
    /// <returns>ObteTo.Gcb.API.ValidationTestResults that represents a range of elements from the source collection.</returns>
    ValidationTestResults GetRange(int index, int count);

    /// <summary>
    /// Swap returns a bool.
    /// </summary>
    bool Swap(int fromIndex, int toIndex);

    void RemoveRange(int index, int count);

    void Reverse();

    void ReverseRange(int index, int count);

    int IndexOf(ValidationTestResult result);

    void Remove(ValidationTestResult result);

    bool Contains(ValidationTestResult result);

    void Clear();

    void RemoveAt(int index);

    /// <summary>
    /// GetEnumerator returns the non-generic IEnumerator for COM enumeration.
    /// </summary>
    IEnumerator GetEnumerator();

    /// <summary>
    /// Count has only a getter.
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
