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
/// COM helper interface 'ObteTo.Gcb.API._ValidationConfigurations' provides COM access (for ObteTo.Gcb.API.ValidationConfigurations class) for COM clients like Microsoft Excel applications.
/// </summary>
[Guid("3CB9FDA7-ED16-4AB9-BBA5-68B50E905118")]
[CLSCompliant(false), EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public interface _ValidationConfigurations
{
#region Properties

    /// <summary>
    /// The indexer is zero-based with both a getter and a setter.
    /// </summary>
    ValidationConfiguration this[int index]
    {
        get;
        set;
    }

#endregion Properties

#region Methods

    /// <summary>
    /// The sortBy argument is optional for COM callers and defaults to SortByMethod.Default.
    /// </summary>
    void Sort(SortByMethod sortBy = SortByMethod.Default);

    /// <summary>
    /// Converts this ObteTo.Gcb.API.ValidationConfiguration to an XML presentation.
    /// </summary>
    /// <returns>The ObteTo.Gcb.API.ValidationConfiguration as an XML formatted string.</returns>
    string ToXml();

    /// <summary>
    /// Converts an XML presentation into this ObteTo.Gcb.API.ValidationConfiguration.
    /// </summary>
    /// <param name="xml">ObteTo.Gcb.API.ValidationConfiguration as an XML formatted string.</param>
    void FromXml(string xml);

    /// <summary>
    /// Converts this ObteTo.Gcb.API.ValidationConfiguration to an JSON presentation.
    /// </summary>
    /// <returns>The ObteTo.Gcb.API.ValidationConfiguration as an JSON formatted string.</returns>
    string ToJson();

    /// <summary>
    /// Converts an JSON presentation into this ObteTo.Gcb.API.ValidationConfiguration.
    /// </summary>
    /// <param name="json">ObteTo.Gcb.API.ValidationConfiguration as an JSON formatted string.</param>
    void FromJson(string json);

    /// <summary>
    /// Returns a copy of the elements in this collection as a one-dimensional ObteTo.Gcb.API.ValidationConfiguration.
    /// </summary>
    /// <returns>One-dimensional ObteTo.Gcb.API.ValidationConfiguration of this instance.</returns>
    ValidationConfiguration[] ToArray();

    /// <summary>
    /// Copy items synchronously from the given ObteTo.Gcb.API.ValidationConfiguration into this instance.
    /// </summary>
    /// <param name="configs">Source ObteTo.Gcb.API.ValidationConfiguration to copy from.</param>
    void FromArray(ref ValidationConfiguration[] configs);

    /// <summary>
    /// Make a copy of this collection.
    /// </summary>
    /// <returns>A deep-copy of this collection.</returns>
    ValidationConfigurations Clone();

    /// <summary>
    /// excludeId defaults to int.MinValue and ignoreCase defaults to true.
    /// </summary>
    ValidationConfiguration Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);

    /// <summary>
    /// Add takes one configuration; AddRange takes a ValidationConfigurations collection.
    /// </summary>
    void Add(ValidationConfiguration config);

    void AddRange(ValidationConfigurations configs);

    void Insert(int index, ValidationConfiguration config);

    void InsertRange(int index, ValidationConfigurations configs);

    /// <summary>
    /// Create a deep-copy of given range of elements from the source collection.
    /// </summary>
    /// <param name="index">The zero-based index at which copy of the range begins.</param>
    /// <param name="count">The number of elements to copy.</param>
    /// <returns>ObteTo.Gcb.API.ValidationConfigurations that represents a range of elements from the source collection.</returns>
    ValidationConfigurations GetRange(int index, int count);

    /// <summary>
    /// Swap returns a bool.
    /// </summary>
    bool Swap(int fromIndex, int toIndex);

    void RemoveRange(int index, int count);

    void Reverse();

    void ReverseRange(int index, int count);

    int IndexOf(ValidationConfiguration config);

    void Remove(ValidationConfiguration config);

    bool Contains(ValidationConfiguration config);

    void Clear();

    void RemoveAt(int index);

    /// <summary>
    /// GetEnumerator returns the non-generic IEnumerator so COM clients can enumerate.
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
