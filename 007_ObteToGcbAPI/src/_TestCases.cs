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
/// COM helper interface 'ObteTo.Gcb.API._TestCases' provides COM access (for ObteTo.Gcb.API.TestCases class) for COM clients like Microsoft Excel applications.
/// </summary>
[Guid("A0E9DCBC-7CB6-446A-A9BF-7DE9D901D227")]
[CLSCompliant(false), EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public interface _TestCases
{
#region Properties

    /// <summary>
    /// The indexer is zero-based and can be read or assigned by COM clients.
    /// </summary>
    TestCase this[int index]
    {
        get;
        set;
    }

#endregion Properties

#region Methods

    /// <summary>
    /// Sort defaults to SortByMethod.Default, so COM callers may omit the argument.
    /// </summary>
    void Sort(SortByMethod sortBy = SortByMethod.Default);

    /// <summary>
    /// Converts this ObteTo.Gcb.API.TestCase to an XML presentation.
    /// </summary>
    /// <returns>The ObteTo.Gcb.API.TestCase as an XML formatted string.</returns>
    string ToXml();

    /// <summary>
    /// Converts an XML presentation into this ObteTo.Gcb.API.TestCase.
    /// </summary>
    /// <param name="xml">ObteTo.Gcb.API.TestCase as an XML formatted string.</param>
    void FromXml(string xml);

    /// <summary>
    /// Converts this ObteTo.Gcb.API.TestCase to an JSON presentation.
    /// </summary>
    /// <returns>The ObteTo.Gcb.API.TestCase as an JSON formatted string.</returns>
    string ToJson();

    /// <summary>
    /// Converts an JSON presentation into this ObteTo.Gcb.API.TestCase.
    /// </summary>
    /// <param name="json">ObteTo.Gcb.API.TestCase as an JSON formatted string.</param>
    void FromJson(string json);

    /// <summary>
    /// Returns a copy of the elements in this collection as a one-dimensional ObteTo.Gcb.API.TestCase.
    /// </summary>
    /// <returns>One-dimensional ObteTo.Gcb.API.TestCase of this instance.</returns>
    TestCase[] ToArray();

    /// <summary>
    /// Copy items synchronously from the given ObteTo.Gcb.API.TestCase into this instance.
    /// </summary>
    /// <param name="testCases">Source ObteTo.Gcb.API.TestCase to copy from.</param>
    void FromArray(ref TestCase[] testCases);

    /// <summary>
    /// Make a copy of this collection.
    /// </summary>
    /// <returns>A deep-copy of this collection.</returns>
    TestCases Clone();

    /// <summary>
    /// excludeId defaults to int.MinValue and ignoreCase defaults to true; COM clients see both as
    /// optional.
    /// </summary>
    TestCase Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);

    /// <summary>
    /// GetIds returns an Int32Collection and GetUris a StringCollection, the collection types from
    /// ObteTo.Gdm.Base that this file imports.
    /// </summary>
    Int32Collection GetIds();

    StringCollection GetUris();

    void Add(TestCase testCase);

    /// <summary>
    /// AddRange and InsertRange take a TestCases collection, not an array; FromArray is the member
    /// that accepts a TestCase array.
    /// </summary>
    void AddRange(TestCases testCases);

    void Insert(int index, TestCase testCase);

    void InsertRange(int index, TestCases testCases);

    /// <summary>
    /// Create a deep-copy of given range of elements from the source collection.
    /// </summary>
    /// <param name="index">The zero-based index at which copy of the range begins.</param>
    /// <param name="count">The number of elements to copy.</param>
    /// <returns>ObteTo.Gcb.API.TestCases that represents a range of elements from the source collection.</returns>
    TestCases GetRange(int index, int count);

    /// <summary>
    /// Swap returns a bool.
    /// </summary>
    bool Swap(int fromIndex, int toIndex);

    void RemoveRange(int index, int count);

    void Reverse();

    void ReverseRange(int index, int count);

    int IndexOf(TestCase testCase);

    void Remove(TestCase testCase);

    bool Contains(TestCase testCase);

    void Clear();

    void RemoveAt(int index);

    /// <summary>
    /// GetEnumerator returns the non-generic IEnumerator so COM clients can enumerate the
    /// collection.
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
