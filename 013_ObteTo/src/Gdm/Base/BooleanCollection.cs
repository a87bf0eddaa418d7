/*
 * Holds an ordered list of Boolean values on top of CollectionBase<Boolean> and converts it to and
 * from delimited text, string sequences, XML, JSON, a one-column DataTable or DataSet, and a
 * read-only wrapper. Text input goes from FromText to the string FromArray, which parses each part
 * and hands the resulting bool array to the base FromArray. The _BooleanCollection members form
 * the default COM interface named by the class attributes. They forward straight to the base
 * class, and GetRange wraps its result in a new BooleanCollection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security.Permissions;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// This class represents a strongly-typed, serializable collection of Boolean objects and 
  /// inherits the <see cref="ObteTo.Gdm.Core.CollectionBase{T}"/> abstract class. This is a Class.
  /// </summary>
  // [start-regenerate]
  [Serializable]
  [Guid("831AE354-713C-4aeb-9F9E-BD804F0D2F8A")]
  [ComDefaultInterface(typeof(_BooleanCollection))]
  [ClassInterface(ClassInterfaceType.None)]
  [DataContract]
  // [end-regenerate]
  public class BooleanCollection : Core.CollectionBase<Boolean>, ICloneable<BooleanCollection>, IReplicable, IDataView, _BooleanCollection
  {
    #region _BooleanCollection

    IEnumerator _BooleanCollection.GetEnumerator()
    {
      return this.GetEnumerator();
    }

    /// <summary>
    /// The ref array is part of the interface signature only; this method never reassigns it, so
    /// the caller's reference is left as it was.
    /// </summary>
    void _BooleanCollection.AddRange(ref Boolean[] values)
    {
      base.AddRange(values);
    }

    void _BooleanCollection.InsertRange(Int32 index, ref Boolean[] values)
    {
      base.InsertRange(index, values);
    }

    /// <summary>
    /// The base range is copied into a new BooleanCollection through the IEnumerable&lt;Boolean&gt;
    /// constructor, so the interface returns this class.
    /// </summary>
    BooleanCollection _BooleanCollection.GetRange(Int32 index, Int32 count)
    {
      return new BooleanCollection(base.GetRange(index, count));
    }

    Boolean[] _BooleanCollection.ToArray()
    {
      return base.ToArray();
    }

    Boolean _BooleanCollection.Swap(Int32 fromIndex, Int32 toIndex)
    {
      return base.Swap(fromIndex, toIndex);
    }

    void _BooleanCollection.Remove(Boolean value)
    {
      base.Remove(value);
    }

    void _BooleanCollection.RemoveRange(Int32 index, Int32 count)
    {
      base.RemoveRange(index, count);
    }

    void _BooleanCollection.Reverse()
    {
      base.Reverse();
    }

    void _BooleanCollection.ReverseRange(Int32 index, Int32 count)
    {
      base.ReverseRange(index, count);
    }

    /// <summary>
    /// An explicit interface member cannot be called by name on this, so the call binds to the
    /// public SequenceEquals overload, which uses LINQ SequenceEqual, and does not recurse.
    /// </summary>
    bool _BooleanCollection.SequenceEquals(BooleanCollection values)
    {
      return this.SequenceEquals(values);
    }

    void _BooleanCollection.FromArray(ref Boolean[] values)
    {
      base.FromArray(values);
    }
    #endregion

    public DataSet ToDataSet()
    {
      var table = ToDataTable();
      return table.AsDataSet();
    }

    public ReadOnlyBooleanCollection AsReadOnly()
    {
      return new ReadOnlyBooleanCollection(this.InnerList);
    }

    public DataTable ToDataTable()
    {
      // The table is named after the class and presized to Count; an empty collection gives a
      // table with the Value column and no rows.
      var table = new DataTable(nameof(BooleanCollection)) { MinimumCapacity = this.Count };

      table.Columns.Add(new DataColumn("Value", typeof(Boolean)));
      foreach (var value in this)
      {
        // One row per value, in enumeration order.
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
      // The XML is read back as a whole BooleanCollection, whose values are then handed to the
      // base FromArray.
      base.FromArray(BaseGlobals.ConvertFromXml<BooleanCollection>(xml));
    }

    public virtual string ToJson()
    {
      // A bool[] copy and its runtime type are serialized, not the collection object.
      return BaseGlobals.ConvertToJson(this.ToArray(), this.ToArray().GetType());
    }

    public virtual void FromJson(string json)
    {
      base.FromArray(BaseGlobals.ConvertFromJson<Boolean[]>(json));
    }

    public string ToString(string delimiter)
    {
      return ToText(delimiter);
    }

    /// <summary>
    /// Clone protocol. Creates a new collection of the same type as this.
    /// </summary>
    public BooleanCollection Clone()
    {
      return new BooleanCollection(this);
    }

    public string ToText(string delimiter)
    {
      // Convert.ToString gives "True" or "False" for each value; for example [true, false] with
      // "," gives "True,False", and an empty collection gives an empty string.
      return String.Join(delimiter, Array.ConvertAll(ToArray(), Convert.ToString));
    }

    public void FromText(string text, string delimiter = " ")
    {
      // Empty parts are not asked to be dropped here, unlike Int32Collection.FromText, and
      // FromArray turns each one into false.
      FromArray(Strings.Split(text, delimiter, StringSplitOptions.None));
    }

    public void FromArray(IEnumerable<string> values)
    {
      base.FromArray(Array.ConvertAll(values.AsArray(), value =>
      {
        // The TryParse success flag is ignored, so text it rejects, such as "", "1" or "yes",
        // becomes false with no error; "true" and "false" are accepted in any letter case.
        Boolean.TryParse(value, out var result); return result;
      }));
    }

    public bool SequenceEquals(IEnumerable<Boolean> values)
    {
      return this.SequenceEqual(values);
    }
    #endregion

    #region << Constructors and Related >>

    /// <summary>
    /// Chains to the parameterless constructor for the 50-slot capacity, then parses with the same
    /// rules as FromText.
    /// </summary>
    public BooleanCollection(string text, string delimiter = " ") : this()
    {
      FromText(text, delimiter);
    }

    public BooleanCollection(IEnumerable<string> values) : this()
    {
      FromArray(values);
    }
    /// <summary>
    /// The base starts with capacity 50.
    /// </summary>
    public BooleanCollection() : base(50) { }

    public BooleanCollection(Int32 capacity) : base(capacity) { }

    public BooleanCollection(IEnumerable<Boolean> values) : base(values) { }

    /// <summary>
    /// The sort flag is passed to the base constructor along with the values.
    /// </summary>
    public BooleanCollection(IEnumerable<Boolean> values, bool sort) : base(values, sort) { }

    #endregion
  }
}
