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
  /// This class represents a strongly-typed, serializable collection of DateTime objects and 
  /// inherits the <see cref="ObteTo.Gdm.Core.CollectionBase{T}"/> abstract class. 
  /// </summary>
  // [start-regenerate]
  [Serializable]
  [Guid("F34A7C5D-8E4B-4c37-9111-112DB6394BC6")]
  [ComDefaultInterface(typeof(_DateCollection))]
  [ClassInterface(ClassInterfaceType.None)]
  [DataContract]
  // [end-regenerate]
  public class DateCollection : Core.CollectionBase<DateTime>, ICloneable<DateCollection>, IReplicable, IDataView, _DateCollection
  {
    #region _DateCollection

    /// <summary>
    /// Explicit COM members forward to the typed base operations; COM clients reach only these.
    /// </summary>
    IEnumerator _DateCollection.GetEnumerator()
    {
      return GetEnumerator();
    }

    void _DateCollection.AddRange(ref DateTime[] values)
    {
      base.AddRange(values);
    }

    void _DateCollection.InsertRange(Int32 index, ref DateTime[] values)
    {
      base.InsertRange(index, values);
    }

    DateCollection _DateCollection.GetRange(Int32 index, Int32 count)
    {
      return new DateCollection(base.GetRange(index, count));
    }

    DateTime[] _DateCollection.ToArray()
    {
      return base.ToArray();
    }

    Boolean _DateCollection.Swap(Int32 fromIndex, Int32 toIndex)
    {
      return base.Swap(fromIndex, toIndex);
    }

    void _DateCollection.Remove(DateTime value)
    {
      base.Remove(value);
    }

    void _DateCollection.RemoveRange(Int32 index, Int32 count)
    {
      base.RemoveRange(index, count);
    }

    void _DateCollection.Reverse()
    {
      base.Reverse();
    }

    void _DateCollection.ReverseRange(Int32 index, Int32 count)
    {
      base.ReverseRange(index, count);
    }

    bool _DateCollection.SequenceEquals(DateCollection values)
    {
      return this.SequenceEquals(values);
    }

    void _DateCollection.FromArray(ref DateTime[] values)
    {
      base.FromArray(values);
    }
    #endregion

    public DataSet ToDataSet()
    {
      var table = ToDataTable();
      return table.AsDataSet();
    }

    public ReadOnlyDateCollection AsReadOnly()
    {
      // The read-only view is built from InnerList, so it holds the same elements at the time of
      // the call.
      return new ReadOnlyDateCollection(this.InnerList);
    }

    public DataTable ToDataTable()
    {
      var table = new DataTable(nameof(DateCollection)) { MinimumCapacity = this.Count };

      table.Columns.Add(new DataColumn("Value", typeof(DateTime)));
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
      base.FromArray(BaseGlobals.ConvertFromXml<DateCollection>(xml));
    }

    public virtual string ToJson()
    {
      // Dates are passed through ToSerializableTime before JSON output, so the written form may
      // differ from the stored values.
      return BaseGlobals.ConvertToJson(this.ToArray().ToSerializableTime());
    }

    public virtual void FromJson(string json)
    {
      base.FromArray(BaseGlobals.ConvertFromJson<DateTime[]>(json));
    }

    public string ToString(string delimiter)
    {
      return ToText(delimiter);
    }

    /// <summary>
    /// Clone protocol. Creates a new collection of the same type as this.
    /// </summary>
    public DateCollection Clone()
    {
      return new DateCollection(this);
    }

    public DateCollection AsLocal()
    {
      // AsLocal returns a new converted collection and leaves this one unchanged; ConvertToLocal
      // below converts in place.
      return new DateCollection(this.ToArray().ToLocalTime());
    }

    public void ConvertToLocal()
    {
      base.FromArray(this.ToArray().ToLocalTime());
    }

    public DateCollection AsUtc()
    {
      // ToSpecifiedKind with Utc is used here, unlike ConvertToUniversalTime, which calls
      // ToUniversalTime.
      return new DateCollection(this.ToArray().ToSpecifiedKind(DateTimeKind.Utc));
    }

    public void ConvertToUtc()
    {
      // Replaces the contents in place with the kind set to Utc.
      base.FromArray(this.ToArray().ToSpecifiedKind(DateTimeKind.Utc));
    }

    public void ConvertToUniversalTime()
    {
      // Uses ToUniversalTime, so for local or unspecified values the clock time can change, not
      // only the kind.
      base.FromArray(this.ToArray().ToUniversalTime());
    }

    /// <summary>
    /// Converts each of the DateTimes to the same time in the destination TimeZoneInfo
    /// </summary>
    /// <param name="timeZone">The destination TZ</param>
    public void ConvertToTimeZone(TimeZoneInfo timeZone)
    {
      // Replaces every element in place with its value in the given zone.
      base.FromArray(this.ToArray().ToTimeZone(timeZone));
    }

    /// <summary>
    /// Call this method to create a collection of string from the date/time values in this collection
    /// </summary>
    public StringCollection GetAsStrings()
    {
      return GetAsStrings(null);
    }

    /// <summary>
    /// Call this method to create a collection of string from the date/time values in this collection, using the format provided
    /// </summary>
    public StringCollection GetAsStrings(string format)
    {
      IEnumerable<string> strings;
      if (string.IsNullOrEmpty(format))
      {
        // With no format, each value uses DateTime.ToString() and the current culture.
        strings = this.Select(dt => dt.ToString());
      }
      else
      {
        strings = this.Select(dt => dt.ToString(format));
      }
      return new StringCollection(strings);
    }

    public string ToText(string delimiter)
    {
      // Output uses the current culture, so text read back on a machine with a different culture
      // may parse differently or fall back to MinValue.
      return String.Join(delimiter, Array.ConvertAll(ToArray(), Convert.ToString));
    }

    public void FromText(string text, string delimiter = " ")
    {
      FromText(text, null, delimiter);
    }

    public void FromText(string text, IFormatProvider provider, string delimiter = " ")
    {
      // The provider controls how date text is read, for example day and month order. A value's
      // own text may hold the delimiter (the space between date and time), so a part is joined
      // to the one before it while the two still read as one date.
      var values = new List<string>();
      foreach (var part in Strings.Split(text, delimiter, StringSplitOptions.None))
      {
        if (values.Count > 0 && DateTime.TryParse(values[values.Count - 1] + delimiter + part, provider, System.Globalization.DateTimeStyles.None, out _))
          values[values.Count - 1] += delimiter + part;
        else
          values.Add(part);
      }
      FromArray(values, provider);
    }

    public void FromArray(IEnumerable<string> values)
    {
      FromArray(values, null);
    }

    public void FromArray(IEnumerable<string> values, IFormatProvider provider)
    {
      base.FromArray(Array.ConvertAll(values.AsArray(), value =>
      {
        // Unparseable entries become DateTime.MinValue, as TryParse leaves the default on failure;
        // a null provider means the current culture.
        DateTime.TryParse(value, provider, System.Globalization.DateTimeStyles.None, out var result); return result;
      }));
    }

    public bool SequenceEquals(IEnumerable<DateTime> values)
    {
      return this.SequenceEqual(values);
    }
    #endregion

    #region << Constructors and Related >>

    public DateCollection(string text, string delimiter = " ") : this()
    {
      FromText(text, delimiter);
    }

    public DateCollection(string text, IFormatProvider provider, string delimiter = " ") : this()
    {
      FromText(text, provider, delimiter);
    }

    public DateCollection(IEnumerable<string> values) : this()
    {
      FromArray(values);
    }

    public DateCollection(IEnumerable<string> values, IFormatProvider provider) : this()
    {
      FromArray(values, provider);
    }

    /// <summary>
    /// The default capacity of 50 is only a starting allocation.
    /// </summary>
    public DateCollection() : base(50) { }

    public DateCollection(Int32 capacity) : base(capacity) { }

    public DateCollection(IEnumerable<DateTime> values) : base(values) { }

    public DateCollection(IEnumerable<DateTime> values, bool sort) : base(values, sort) { }

    #endregion
  }
}
