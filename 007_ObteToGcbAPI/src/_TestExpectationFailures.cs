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
/// COM helper interface 'ObteTo.Gcb.API._TestExpectationFailures' provides COM access (for ObteTo.Gcb.API.TestExpectationFailures class) for COM clients like Microsoft Excel applications.
/// </summary>
[Guid("94A2F2FA-20A2-4A21-A332-036793968B6B")]
[CLSCompliant(false), EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public interface _TestExpectationFailures
{
#region Properties

    /// <summary>
    /// The indexer is zero-based and both readable and writable through COM.
    /// </summary>
    TestExpectationFailure this[int index]
    {
        get;
        set;
    }

#endregion Properties

#region Methods

    /// <summary>
    /// SortByMethod.Default is the default, which makes the sortBy argument optional for COM callers.
    /// </summary>
    void Sort(SortByMethod sortBy = SortByMethod.Default);

    /// <summary>
    /// Converts this ObteTo.Gcb.API.TestExpectationFailure to an XML presentation.
    /// </summary>
    /// <returns>The ObteTo.Gcb.API.TestExpectationFailure as an XML formatted string.</returns>
    string ToXml();

    /// <summary>
    /// Converts an XML presentation into this ObteTo.Gcb.API.TestExpectationFailure.
    /// </summary>
    /// <param name="xml">ObteTo.Gcb.API.TestExpectationFailure as an XML formatted string.</param>
    void FromXml(string xml);

    /// <summary>
    /// Converts this ObteTo.Gcb.API.TestExpectationFailure to an JSON presentation.
    /// </summary>
    /// <returns>The ObteTo.Gcb.API.TestExpectationFailure as an JSON formatted string.</returns>
    string ToJson();

    /// <summary>
    /// Converts an JSON presentation into this ObteTo.Gcb.API.TestExpectationFailure.
    /// </summary>
    /// <param name="json">ObteTo.Gcb.API.TestExpectationFailure as an JSON formatted string.</param>
    void FromJson(string json);

    /// <summary>
    /// Returns a copy of the elements in this collection as a one-dimensional ObteTo.Gcb.API.TestExpectationFailure.
    /// </summary>
    /// <returns>One-dimensional ObteTo.Gcb.API.TestExpectationFailure of this instance.</returns>
    TestExpectationFailure[] ToArray();

    /// <summary>
    /// Copy items synchronously from the given ObteTo.Gcb.API.TestExpectationFailure into this instance.
    /// </summary>
    /// <param name="expectations">Source ObteTo.Gcb.API.TestExpectationFailure to copy from.</param>
    void FromArray(ref TestExpectationFailure[] expectations);

    /// <summary>
    /// Make a copy of this collection.
    /// </summary>
    /// <returns>A deep-copy of this collection.</returns>
    TestExpectationFailures Clone();

    /// <summary>
    /// excludeId defaults to int.MinValue and ignoreCase to true; both are optional parameters to
    /// COM clients.
    /// </summary>
    TestExpectationFailure Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);

    /// <summary>
    /// Add takes a single failure; AddRange takes a TestExpectationFailures collection.
    /// </summary>
    void Add(TestExpectationFailure expectation);

    void AddRange(TestExpectationFailures expectations);

    void Insert(int index, TestExpectationFailure expectation);

    void InsertRange(int index, TestExpectationFailures expectations);

    /// <summary>
    /// Create a deep-copy of given range of elements from the source collection.
    /// </summary>
    /// <param name="index">The zero-based index at which copy of the range begins.</param>
    /// <param name="count">The number of elements to copy.</param>
    /// <returns>ObteTo.Gcb.API.TestExpectationFailures that represents a range of elements from the source collection.</returns>
    TestExpectationFailures GetRange(int index, int count);

    /// <summary>
    /// Swap returns a bool.
    /// </summary>
    bool Swap(int fromIndex, int toIndex);

    /// <summary>
    /// The Range members take a zero-based index followed by a count.
    /// </summary>
    void RemoveRange(int index, int count);

    void Reverse();

    void ReverseRange(int index, int count);

    int IndexOf(TestExpectationFailure expectation);

    void Remove(TestExpectationFailure expectation);

    bool Contains(TestExpectationFailure expectation);

    void Clear();

    void RemoveAt(int index);

    /// <summary>
    /// The enumerator is the non-generic IEnumerator, so COM clients can walk the collection.
    /// </summary>
    IEnumerator GetEnumerator();

    /// <summary>
    /// Count can only be read through this interface.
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
