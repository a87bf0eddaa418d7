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
  /// Defines an interface to a generic collection of DateTime values.
  /// </summary>
  [Guid("89240C51-43A0-4562-8614-D947B4E147CA")]
  [CLSCompliant(false)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  public interface _DateCollection
  {
    /// <summary>
    /// Sorts the elements in the entire Collection.
    /// </summary>
    void Sort();

    /// <summary>
    /// Round-trips the dates through XML, so FromXml on this output must give back the same dates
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
    /// Converts date collection to an explicit-ized string with specified delimiter.
    /// </summary>
    /// <param name="delim"></param>
    /// <returns>Converted date collection string</returns>
    string ToText(string delimiter);

    /// <summary>
    /// Returns the dates as a zero-based DateTime array in collection order.
    /// </summary>
    DateTime[] ToArray();
    /// <summary>
    /// Fills the collection from the array. Because the array is passed by ref, an implementation
    /// is able to replace the caller's array reference.
    /// </summary>
    void FromArray(ref DateTime[] values);
    /// <summary>
    /// Inverse of ToText. The delimiter defaults to a single space; parts split inside a date's
    /// own text (a space before its time) are joined back while they still read as one date.
    /// </summary>
    void FromText(string text, string delimiter = " ");
    /// <summary>
    /// Returns a new DateCollection holding the same dates in the same order.
    /// </summary>
    DateCollection Clone();

    /// <summary>
    /// Adds an object to the end of the Collection.
    /// </summary>
    /// <param name="value"></param>
    void Add(DateTime value);
    /// <summary>
    /// Adds the elements of an ICollection to the end of the Collection.
    /// </summary>
    /// <param name="values"></param>
    void AddRange(ref DateTime[] values);
    /// <summary>
    /// Inserts an element into the Collection at the specified index.
    /// </summary>
    /// <param name="index"></param>
    /// <param name="value"></param>
    void Insert(int index, DateTime value);
    /// <summary>
    /// Inserts the elements of a collection into the Collection at the specified index.
    /// </summary>
    /// <param name="index"></param>
    /// <param name="values"></param>
    void InsertRange(int index, ref DateTime[] values);
    /// <summary>
    /// Creates a shallow copy of a range of elements in the source Collection.
    /// </summary>
    /// <param name="index"></param>
    /// <param name="count"></param>
    /// <returns></returns>
    DateCollection GetRange(int index, int count);

    /// <summary>
    /// Exchanges the elements at the two indexes. The bool result lets an implementation report an
    /// out-of-range index without throwing.
    /// </summary>
    bool Swap(int fromIndex, int toIndex);

    /// <summary>
    /// Zero-based access to the date at the given index.
    /// </summary>
    DateTime this[int index] { get; set; }
    /// <summary>
    /// Searches for the specified object and returns the index of the first occurrence of the value
    /// within the entire Collection, if found; otherwise, missing BaseType.IntegerValue.
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    int IndexOf(DateTime value);

    /// <summary>
    /// Determines whether an element is in the Collection.
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    bool Contains(DateTime value);
    /// <summary>
    /// Removes the first occurrence of the specified value from the Collection.
    /// </summary>
    /// <param name="value"></param>
    void Remove(DateTime value);
    /// <summary>
    /// Removes a range of elements from the Collection.
    /// </summary>
    /// <param name="index"></param>
    /// <param name="count"></param>
    void RemoveRange(int index, int count);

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
    /// Returns true if the other collection is sequence identical; otherwise, false. If other count is not equal
    /// or other is null, false is returned.
    /// </summary>
    /// <param name="collection"></param>
    /// <returns></returns>
    bool SequenceEquals(DateCollection collection);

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
