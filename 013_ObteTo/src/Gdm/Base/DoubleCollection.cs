/*
 * Holds an ordered list of Double values on CollectionBase<Double> and converts it to and from
 * delimited text, string or int sequences, XML, JSON, a one-column DataTable or DataSet, and a
 * read-only wrapper. Text goes from FromText to the string FromArray, which parses each part and
 * passes the double array to the base FromArray. The int overload converts its values instead of
 * parsing them. The _DoubleCollection members form the default COM interface set by the
 * attributes. They forward to the base class, and GetRange wraps its result in a new
 * DoubleCollection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml.Serialization;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// This class represents a strongly-typed, serializable collection of Double objects and 
  /// inherits the <see cref="ObteTo.Gdm.Core.CollectionBase{T}"/> abstract class. 
  /// </summary>
  // [start-regenerate]
  [Serializable]
  [Guid("6F87F7C2-3F23-4def-95A8-7C50D3F77B68")]
  [ComDefaultInterface(typeof(_DoubleCollection))]
  [ClassInterface(ClassInterfaceType.None)]
  [DataContract]
  // [end-regenerate]
  public class DoubleCollection : Core.CollectionBase<Double>, ICloneable<DoubleCollection>, IReplicable, IDataView, _DoubleCollection
  {
    #region _DoubleCollection

    IEnumerator _DoubleCollection.GetEnumerator()
    {
      return GetEnumerator();
    }

    /// <summary>
    /// The ref array is part of the interface signature only; this method never reassigns it.
    /// </summary>
    void _DoubleCollection.AddRange(ref Double[] values)
    {
      base.AddRange(values);
    }

    void _DoubleCollection.InsertRange(Int32 index, ref Double[] values)
    {
      base.InsertRange(index, values);
    }

    DoubleCollection _DoubleCollection.GetRange(Int32 index, Int32 count)
    {
      // The base range is copied into a new DoubleCollection through the IEnumerable<Double>
      // constructor.
      return new DoubleCollection(base.GetRange(index, count));
    }

    Double[] _DoubleCollection.ToArray()
    {
      return base.ToArray();
    }

    Boolean _DoubleCollection.Swap(Int32 fromIndex, Int32 toIndex)
    {
      return base.Swap(fromIndex, toIndex);
    }

    void _DoubleCollection.Remove(Double value)
    {
      base.Remove(value);
    }

    void _DoubleCollection.RemoveRange(Int32 index, Int32 count)
    {
      base.RemoveRange(index, count);
    }

    void _DoubleCollection.Reverse()
    {
      base.Reverse();
    }

    void _DoubleCollection.ReverseRange(Int32 index, Int32 count)
    {
      base.ReverseRange(index, count);
    }

    /// <summary>
    /// An explicit member cannot be called by name on this, so the call binds to the public
    /// SequenceEquals overload, which compares element by element, and does not recurse.
    /// </summary>
    bool _DoubleCollection.SequenceEquals(DoubleCollection values)
    {
      return this.SequenceEquals(values);
    }

    void _DoubleCollection.FromArray(ref Double[] values)
    {
      base.FromArray(values);
    }
    #endregion


    public DataSet ToDataSet()
    {
      var table = ToDataTable();
      return table.AsDataSet();
    }

    public ReadOnlyDoubleCollection AsReadOnly()
    {
      return new ReadOnlyDoubleCollection(this.InnerList);
    }

    public DataTable ToDataTable()
    {
      // The table is named after the class and presized to Count; an empty collection yields the
      // Value column and zero rows.
      var table = new DataTable(nameof(DoubleCollection)) { MinimumCapacity = this.Count };

      table.Columns.Add(new DataColumn("Value", typeof(Double)));
      foreach (var value in this)
      {
        table.Rows.Add(value);
      }
      return table;
    }

    #region Serialization and Copy
    public virtual string ToXml()
    {
      return BaseGlobals.ConvertToXml(this);
    }

    public virtual void FromXml(string xml)
    {
      // The XML is read as a whole DoubleCollection, whose values go to the base FromArray.
      base.FromArray(BaseGlobals.ConvertFromXml<DoubleCollection>(xml));
    }

    public virtual string ToJson()
    {
      // Serializes a double[] copy of the contents.
      return BaseGlobals.ConvertToJson(this.ToArray());
    }

    public virtual void FromJson(string json)
    {
      base.FromArray(BaseGlobals.ConvertFromJson<Double[]>(json));
    }

    public string ToString(string delimiter)
    {
      return ToText(delimiter);
    }

    /// <summary>
    /// Clone protocol. Creates a new collection of the same type as this.
    /// </summary>
    public DoubleCollection Clone()
    {
      return new DoubleCollection(this);
    }

    public string ToText(string delimiter)
    {
      // Convert.ToString formats with the current culture, so the decimal separator depends on it,
      // as it does for Double.TryParse when FromText reads the values back.
      return String.Join(delimiter, Array.ConvertAll(ToArray(), Convert.ToString));
    }

    public void FromText(string text, string delimiter = " ")
    {
      // Empty parts are not asked to be dropped, and each one later parses to 0.
      FromArray(Strings.Split(text, delimiter, StringSplitOptions.None));
    }

    public void FromArray(IEnumerable<int> values)
    {
      // Every Int32 is exactly representable as a double, so this conversion keeps each value
      // unchanged; for example 7 becomes 7.0.
      base.FromArray(Array.ConvertAll(values.ToArray(), Convert.ToDouble));
    }

    public void FromArray(IEnumerable<string> values)
    {
      base.FromArray(Array.ConvertAll(values.AsArray(), value =>
      {
        // The success flag is ignored: text that fails to parse, such as "" or "abc", becomes 0.
        // Parsing follows the current culture's number format.
        Double.TryParse(value, out var result); return result;
      }));
    }

    public bool SequenceEquals(IEnumerable<Double> values)
    {
      return this.SequenceEqual(values);
    }
    #endregion

    #region << Constructors and Related >>

    /// <summary>
    /// Chains to the parameterless constructor for capacity 50, then parses text as FromText does.
    /// </summary>
    public DoubleCollection(string text, string delimiter = " ") : this()
    {
      FromText(text, delimiter);
    }

    public DoubleCollection(IEnumerable<string> values) : this()
    {
      FromArray(values);
    }

    public DoubleCollection(IEnumerable<int> values) : this()
    {
      // Goes through the int FromArray, so values are converted, not parsed.
      FromArray(values);
    }
    /// <summary>
    /// The base starts with capacity 50.
    /// </summary>
    public DoubleCollection() : base(50) { }

    public DoubleCollection(Int32 capacity) : base(capacity) { }

    public DoubleCollection(IEnumerable<Double> values) : base(values) { }

    /// <summary>
    /// The sort flag is passed to the base constructor with the values.
    /// </summary>
    public DoubleCollection(IEnumerable<Double> values, bool sort) : base(values, sort) { }

    #endregion
  }
}
