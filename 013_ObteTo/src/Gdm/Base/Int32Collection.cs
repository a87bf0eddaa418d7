/*
 * Holds an ordered list of Int32 values on CollectionBase<Int32> and converts it to and from
 * delimited text, string or double sequences, XML, JSON, a one-column DataTable or DataSet, and a
 * read-only wrapper. FromText splits the text, drops empty parts and sends the rest to the string
 * FromArray. That method parses each part and passes the int array to the base FromArray. The
 * double overload rounds instead of parsing. The _Int32Collection members form the default COM
 * interface named by the attributes and forward to the base class.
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
  /// This class represents a strongly-typed, serializable collection of Int32 objects and 
  /// inherits the <see cref="ObteTo.Gdm.Core.CollectionBase{T}"/> abstract class. 
  /// </summary>
  // [start-regenerate]
  [Serializable]
  [Guid("F4A70991-8AA0-4a29-82AD-A4FF832CC687")]
  [ComDefaultInterface(typeof(_Int32Collection))]
  [ClassInterface(ClassInterfaceType.None)]
  [DataContract]
  // [end-regenerate]
  public class Int32Collection : Core.CollectionBase<Int32>, ICloneable<Int32Collection>, IReplicable, IDataView, _Int32Collection
  {
    #region _Int32Collection

    IEnumerator _Int32Collection.GetEnumerator()
    {
      return GetEnumerator();
    }

    /// <summary>
    /// The ref array is part of the interface signature only; this method never reassigns it.
    /// </summary>
    void _Int32Collection.AddRange(ref Int32[] values)
    {
      base.AddRange(values);
    }

    void _Int32Collection.InsertRange(Int32 index, ref Int32[] values)
    {
      base.InsertRange(index, values);
    }

    Int32Collection _Int32Collection.GetRange(Int32 index, Int32 count)
    {
      // The base range is copied into a new Int32Collection through the IEnumerable<Int32>
      // constructor.
      return new Int32Collection(base.GetRange(index, count));
    }

    Int32[] _Int32Collection.ToArray()
    {
      return base.ToArray();
    }

    Boolean _Int32Collection.Swap(Int32 fromIndex, Int32 toIndex)
    {
      return base.Swap(fromIndex, toIndex);
    }

    void _Int32Collection.Remove(Int32 value)
    {
      base.Remove(value);
    }

    void _Int32Collection.RemoveRange(Int32 index, Int32 count)
    {
      base.RemoveRange(index, count);
    }

    void _Int32Collection.Reverse()
    {
      base.Reverse();
    }

    void _Int32Collection.ReverseRange(Int32 index, Int32 count)
    {
      base.ReverseRange(index, count);
    }

    /// <summary>
    /// An explicit member cannot be called by name on this, so the call binds to the public
    /// SequenceEquals overload, which compares element by element, and does not recurse.
    /// </summary>
    bool _Int32Collection.SequenceEquals(Int32Collection values)
    {
      return this.SequenceEquals(values);
    }

    void _Int32Collection.FromArray(ref Int32[] values)
    {
      base.FromArray(values);
    }
    #endregion


    public DataSet ToDataSet()
    {
      var table = ToDataTable();
      return table.AsDataSet();
    }

    public ReadOnlyInt32Collection AsReadOnly()
    {
      return new ReadOnlyInt32Collection(this.InnerList);
    }

    public DataTable ToDataTable()
    {
      // The table is named after the class and presized to Count; an empty collection yields the
      // Value column and zero rows.
      var table = new DataTable(nameof(Int32Collection)) { MinimumCapacity = this.Count };

      table.Columns.Add(new DataColumn("Value", typeof(Int32)));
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
      // The XML is read as a whole Int32Collection, whose values go to the base FromArray.
      base.FromArray(BaseGlobals.ConvertFromXml<Int32Collection>(xml));
    }

    public virtual string ToJson()
    {
      // Serializes an int[] copy of the contents.
      return BaseGlobals.ConvertToJson(this.ToArray());
    }

    public virtual void FromJson(string json)
    {
      base.FromArray(BaseGlobals.ConvertFromJson<Int32[]>(json));
    }

    public string ToString(string delimiter)
    {
      return ToText(delimiter);
    }

    /// <summary>
    /// Clone protocol. Creates a new collection of the same type as this.
    /// </summary>
    public Int32Collection Clone()
    {
      return new Int32Collection(this);
    }

    public string ToText(string delimiter)
    {
      // For example [1, -2] with "," gives "1,-2"; an empty collection gives an empty string.
      return String.Join(delimiter, Array.ConvertAll(ToArray(), Convert.ToString));
    }

    public void FromText(string text, string delimiter = " ")
    {
      // RemoveEmptyEntries asks for empty parts to be dropped, so "1  2" with a space delimiter
      // gives [1, 2] with no extra 0, unlike Boolean and Double FromText.
      FromArray(Strings.Split(text, delimiter, StringSplitOptions.RemoveEmptyEntries));
    }

    public void FromArray(IEnumerable<double> values)
    {
      // Convert.ToInt32 rounds to the nearest integer with ties to even, so 2.5 becomes 2 and 3.5
      // becomes 4. A value outside the Int32 range, or NaN, throws OverflowException before the
      // base FromArray is reached.
      base.FromArray(Array.ConvertAll(values.ToArray(), Convert.ToInt32));
    }

    public void FromArray(IEnumerable<string> values)
    {
      base.FromArray(Array.ConvertAll(values.AsArray(), value =>
      {
        // The success flag is ignored, so text such as "", "1.5" or a number beyond the Int32
        // range becomes 0 with no error.
        Int32.TryParse(value, out var result); return result;
      }));
    }

    public bool SequenceEquals(IEnumerable<Int32> values)
    {
      return this.SequenceEqual(values);
    }
    #endregion

    #region << Constructors and Related >>

    public Int32Collection(string text, string delimiter = " ") : this()
    {
      // Chains to the parameterless constructor for capacity 50, then parses text as FromText
      // does.
      FromText(text, delimiter);
    }

    public Int32Collection(IEnumerable<string> values) : this()
    {
      FromArray(values);
    }

    public Int32Collection(IEnumerable<double> values) : this()
    {
      // Goes through the double FromArray, so fractions are rounded as described there.
      FromArray(values);
    }
    /// <summary>
    /// The base starts with capacity 50.
    /// </summary>
    public Int32Collection() : base(50) { }

    public Int32Collection(Int32 capacity) : base(capacity) { }

    public Int32Collection(IEnumerable<Int32> values) : base(values) { }

    /// <summary>
    /// The sort flag is passed to the base constructor with the values.
    /// </summary>
    public Int32Collection(IEnumerable<Int32> values, bool sort) : base(values, sort) { }

    #endregion
  }
}
