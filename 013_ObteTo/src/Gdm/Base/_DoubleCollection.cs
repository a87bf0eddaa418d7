using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ObteTo.Gdm.Core;
using Newtonsoft.Json;

namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Defines an interface to a generic collection of double values.
  /// </summary>
  [Guid("E9CAF92A-BB98-4385-9D90-3EB5438731A7")]
  [CLSCompliant(false)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  public interface _DoubleCollection
  {
    /// <summary>
    /// Sorts the elements in the entire Collection.
    /// </summary>
    void Sort();

    /// <summary>
    /// Round-trips the values through XML, so FromXml on this output must give back the same values
    /// in the same order.
    /// </summary>
    string ToXml();
    void FromXml(string xml);

    /// <summary>
    /// JSON counterpart of ToXml and FromXml. Keep both formats in step when the collection's shape
    /// changes.
    /// </summary>
    string ToJson();
    void FromJson(string json);

    /// <summary>
    /// Converts double collection to a delimited list of specified string values.
    /// </summary>
    /// <param name="delim"></param>
    /// <returns></returns>
    string ToText(string delimiter);

    /// <summary>
    /// Returns the values as a zero-based double array in collection order.
    /// </summary>
    double[] ToArray();
    /// <summary>
    /// Fills the collection from the array. Because the array is passed by ref, an implementation
    /// is able to replace the caller's array reference.
    /// </summary>
    void FromArray(ref double[] values);
    /// <summary>
    /// Inverse of ToText. The delimiter defaults to a single space, so text written with any other
    /// delimiter must be read back with that same delimiter.
    /// </summary>
    void FromText(string text, string delimiter = " ");

    /// <summary>
    /// Returns a new DoubleCollection holding the same values in the same order.
    /// </summary>
    DoubleCollection Clone();

    /// <summary>
    /// Adds an object to the end of the Collection.
    /// </summary>
    /// <param name="value"></param>
    void Add(double value);
    /// <summary>
    /// Adds the elements of an ICollection to the end of the Collection.
    /// </summary>
    /// <param name="values"></param>
    void AddRange(ref double[] values);
    /// <summary>
    /// Inserts an element into the Collection at the specified index.
    /// </summary>
    /// <param name="index"></param>
    /// <param name="value"></param>
    void Insert(int index, double value);
    /// <summary>
    /// Inserts the elements of a collection into the Collection at the specified index.
    /// </summary>
    /// <param name="index"></param>
    /// <param name="values"></param>
    void InsertRange(int index, ref double[] values);
    /// <summary>
    /// Creates a shallow copy of a range of elements in the source Collection.
    /// </summary>
    /// <param name="index"></param>
    /// <param name="count"></param>
    /// <returns></returns>
    DoubleCollection GetRange(int index, int count);

    /// <summary>
    /// Exchanges the elements at the two indexes. The bool result lets an implementation report an
    /// out-of-range index without throwing.
    /// </summary>
    bool Swap(int fromIndex, int toIndex);

    /// <summary>
    /// Zero-based access to the value at the given index.
    /// </summary>
    double this[int index] { get; set; }
    /// <summary>
    /// Searches for the specified object and returns the index of the first occurrence of the value
    /// within the entire Collection, if found; otherwise, missing DoubleValue.
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    int IndexOf(double value);
    /// <summary>
    /// Removes the first occurrence of the specified value from the Collection.
    /// </summary>
    /// <param name="value"></param>
    void Remove(double value);
    /// <summary>
    /// Removes a range of elements from the Collection.
    /// </summary>
    /// <param name="index"></param>
    /// <param name="count"></param>
    void RemoveRange(int index, int count);

    /// <summary>
    /// Determines whether an element is in the Collection.
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    bool Contains(double value);

    /// <summary>
    /// Reverses the order of the elements in the entire Collection.
    /// </summary>
    void Reverse();
    /// <summary>
    /// Reverses the order of the elements in the specified range of the Collection.
    /// </summary>
    /// <param name="index"></param>
    /// <param name="count"></param>
    void ReverseRange(int index, int count);
    /// <summary>
    /// Determines whether this collection contains the same values in the same sequence as the specified collection.
    /// </summary>
    /// <param name="collection"></param>
    /// <returns></returns>
    bool SequenceEquals(DoubleCollection collection);

    /// <summary>
    /// Removes all elements from the Collection.
    /// </summary>
    void Clear();
    /// <summary>
    /// Removes the element at the specified index of the Collection.
    /// </summary>
    /// <param name="index"></param>
    void RemoveAt(int index);
    /// <summary>
    /// Returns an enumerator that iterates through the values of the collection.
    /// </summary>
    /// <returns></returns>
    IEnumerator GetEnumerator();

    /// <summary>
    /// Gets the number of attributes contained in the Collection.
    /// </summary>
    int Count { get; }

    /// <summary>
    /// Listed so these object members are part of the COM-visible interface.
    /// </summary>
    string ToString();
    int GetHashCode();
    bool Equals(object obj);
  }
}
