namespace ObteTo.DataLibrary;

using System;									// Imports the fundamental classes that provide the basis of the .NET environment.
using System.Collections.Generic;				// Defines interfaces and classes that allow generic sequences or sets.
using System.Data;								// Provides access to database tables and constraints.
using System.Data.SqlTypes;						// Provides classes for native data types in SQL Server.
using System.Diagnostics;						// Provides classes that help you interact with system processes and event logs.
using System.Linq;								// Provides core data manipulation functionality.
using System.Runtime.InteropServices;			// Provides a wide variety of members that support COM interoperability and platform invoke services.
using System.Runtime.Serialization;				// Provides classes for serializing and deserializing objects.
using System.Security.Permissions;				// Provides classes for code access security.
using System.Text;								// Represents text as a series of Unicode characters.
using System.Xml;								// Provides standards-based support for processing XML.
using System.Xml.Serialization;					// Provides standards-based support for SOAP encoding and XML Schema.
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

/// <summary>
/// Series of text samples, each paired with its own DateTime index. Indexes and Data are parallel
/// arrays, so index x belongs to sample x.
/// </summary>
[Serializable]
[DataContract]
[Guid("85CECA61-895B-4606-BFB0-443A9B5C3AEA")]
[ComDefaultInterface(typeof(_SparseStringSeries))]
[ClassInterface(ClassInterfaceType.None)]
[XmlType(TypeName = "VeldeliaSparseStringSeries", Namespace = "java:com.lorvidex.data")]
public class SparseStringSeries : StringSeries, IEntity<SparseStringSeries>, IReadOnlyEntity<SparseStringSeries>, ICloneable<SparseStringSeries>, ICopyable<SparseStringSeries>, IReplicable, _SparseStringSeries
{
  /// <summary>
  /// Must stay the same length as Data, or IsValid reports false and ToDataTable writes no rows.
  /// </summary>
  private DateTime[] _Indexes;

  /// <summary>
  /// Builds a table of Index and Value. An invalid or empty series returns the table with its
  /// columns but no rows.
  /// </summary>
  public override DataTable ToDataTable()
  {
    DataTable aTable;
    DataRow aRow;
    int x;
    string aString;

    /// Create a new <DataTable> object
    ///
    aTable = new DataTable						// Create a new <DataTable> object.
    {
      TableName = "SparseStringSeries",		// Set the table's name.
      MinimumCapacity = Size					// Set the minimum capacity.
    };											// Finish initializing the <DataTable> object.

    /// Write the Index column
    ///
    DataColumn aColumn = aTable.Columns.Add("Index", typeof(DateTime));

    /// Write the value column
    ///
    aColumn = aTable.Columns.Add("Value", typeof(string));

    /// Return the empty table, if indicated.
    ///
    if (IsValid() == false)
      return aTable;

    /// Write each sample value to be contained in the table
    ///
    for (x = 0; x < Size; ++x)
    {
      aRow = aTable.NewRow();					// Create a new row
      aRow["Index"] = this._Indexes[x];			// Write the current index value.

      aString = this.Data[x];					// Get the current value
      // There is no missing-value marker for text: every value goes into the row as it is, and a
      // null is stored as DBNull.
      aRow["Value"] = (object)aString ?? DBNull.Value;	// Write the current value.

      aTable.Rows.Add(aRow);					// Add the row to the table
    };											// End of the for-loop.

    /// Return the instance to the caller
    ///
    return aTable;
  }


  public override DataSet ToDataSet()
  {
    return ToDataTable().AsDataSet();
  }


	/// <summary>
	/// Sorts indexes and values together, so each value keeps its date. Array.Sort throws if Data
	/// is shorter than the index array.
	/// </summary>
	public void Sort()
		{ Array.Sort(this._Indexes, this.Data); }


	public override string ToXml()
		{ return BaseGlobals.ConvertToXml(this); }


	/// <summary>
	/// Deserializes into a temporary instance and copies it in, keeping this object's identity.
	/// </summary>
	public override void FromXml(string xml)
		{ CopyFrom(BaseGlobals.ConvertFromXml<SparseStringSeries>(xml)); }


	public override string ToJson()
		{ return BaseGlobals.ConvertToJson(this); }


	public override void FromJson(string json)
		{ CopyFrom(BaseGlobals.ConvertFromJson<SparseStringSeries>(json)); }


	public SparseStringSeries Clone()
	{
		var series = new SparseStringSeries(); CopyTo(series); return series;
	}


	public void CopyFrom(SparseStringSeries series)
	{
		base.CopyFrom(series);
		// Uses the Indexes setter, so cloned times get the same legal-time and time-zone
		// normalization.
		this.Indexes = (DateTime[]) series.Indexes.Clone();
	}


  public void CopyTo(SparseStringSeries series)
  {
    series.CopyFrom(this);
	}


  /// <summary>
  /// Exact match only; returns -1 if the index is absent, and the first match if there are
  /// duplicates.
  /// </summary>
  public override int IndexOf(DateTime index)
  {
    return Array.IndexOf(this._Indexes, index);
  }


  public override DateTime[] GetIndexes()
  {
		// Returns the live internal array, not a copy.
		return this._Indexes;
  }


	/// <summary>
	/// Always Indeterminate, because irregular indexes have no scale to convert from.
	/// </summary>
	public override TriState CanRescale(string to)
	{
		return TriState.Default;		// Return indeterminate response.
	}


	public override TriState CanRescale(RangeUri to)
	{
		return TriState.Default;		// Return indeterminate response.
	}


	/// <summary>
	/// No rescaling happens: this same instance is returned unchanged.
	/// </summary>
	public SparseStringSeries Rescale(string to, RescalingOption options = RescalingOption.None)
	{
		return this;							// Return this same instance.
	}


	public SparseStringSeries Rescale(RangeUri to, RescalingOption options = RescalingOption.None)
	{
		return this;							// Return this same instance.
	}


	public SparseStringSeries GetSeries(DateTime from, DateTime to, RescalingOption options = RescalingOption.None)
	{
    return SeriesRescaler.GetSeries(this, from, to, options);
	}


	public override string[] GetValues(DateTime from, DateTime to, RescalingOption options = RescalingOption.None)
	{
    return SeriesRescaler.GetValues(this, from, to, options);
	}


	public void Append(DateTime index, string value)
		{ AppendRange(new DateTime[] { index }, new string[] { value }); }


	void _SparseStringSeries.AppendRange(ref DateTime[] indexes, ref string[] values)
		{ AppendRange(indexes, values); }


  public void AppendRange(IEnumerable<DateTime> indexes, IEnumerable<string> values)
    { SeriesRescaler.AppendRange(this, indexes.AsArray(), values.AsArray()); }


	public void Prepend(DateTime index, string value)
		{ PrependRange(new DateTime[] { index }, new string[] { value }); }


	void _SparseStringSeries.PrependRange(ref DateTime[] indexes, ref string[] values)
		{ PrependRange(indexes, values); }


  public void PrependRange(IEnumerable<DateTime> indexes, IEnumerable<string> values)
    { SeriesRescaler.PrependRange(this, indexes.AsArray(), values.AsArray()); }


  void _SparseStringSeries.Overlay(ref string[] values, int sourceIndex, int destinationIndex, int length)
    { Overlay(values, sourceIndex, destinationIndex, length); }


  public void Merge(SparseStringSeries series)
	{
    SeriesRescaler.Merge(this, series.Range, series.Indexes, series.Data);
	}


  public override void SetValue(DateTime index, string value)
  {
    SeriesRescaler.SetValue(this, index, value);
  }


  [XmlElement]
  [DataMember]
  public DateTime[] Indexes
  {
    get { return this._Indexes; }
    set
    {
			// Null or empty arrays skip normalization and are stored as given.
			if ((value != null) && (value.Length > 0))
			{
				// Normalization comes before the assignment, so stored indexes are always in this
				// series' TimeZone.
				value = value.ToDeserializableTime();					// Reset to legal times, if needed.
				value = value.ToTimeZone(TimeZone);						// Adjust time zone, if required.
			};																	// End of the if-block.
      this._Indexes = value;
    }
  }


  public bool HasIndexes
  {
    get { return ((this._Indexes != null) && (this._Indexes.Length > 0)); }
  }


  public override bool IsValid()
  {
    return (base.IsValid() && HasIndexes && (Size == Indexes.Length));
  }


	public virtual bool IsComparable(SparseStringSeries series)
	{
		// Comparable only when both series have the same non-empty index sequence. A null argument
		// gives false.
		return ((series != null) && series.HasIndexes && HasIndexes && (Indexes.Length == series.Indexes.Length) &&
			Indexes.SequenceEqual(series.Indexes));
	}


	public virtual bool SequenceEquals(SparseStringSeries series)
	{
		return IsComparable(series) && base.SequenceEquals(series);
	}


  public virtual bool SequenceEquals(IEnumerable<DateTime> indexes, IEnumerable<string> values)
  {
    // Does not check HasIndexes first, unlike the overload taking a series.
    return this._Indexes.SequenceEqual(indexes.AsArray()) && base.SequenceEquals(values);
  }


	protected internal override void Reset()
	{
    // Indexes are cleared before base.Reset, so the two arrays are not left with mismatched
    // lengths.
    this._Indexes = new DateTime[0];
    base.Reset();
	}


	bool _SparseStringSeries.Initialize(ref DateTime[] indexes, ref string[] values)
		{ return Initialize(indexes, values); }


  /// <summary>
  /// Fails without changing anything when the counts differ. Arrays are stored without time
  /// normalization or sorting.
  /// </summary>
  public bool Initialize(IEnumerable<DateTime> indexes, IEnumerable<string> values)
  {
    var xArray = indexes.AsArray();			// Convert to Is array.
    var yArray = values.AsArray();			// Convert to Ys array.
    if (xArray.Length != yArray.Length)			// Check that array sizes match.
      return false;							// Return failure response.

    this._Indexes = xArray;					// Set internal index-values array.
		Data = yArray;							// Set internal sample-values array.

    if (this._Indexes.Length > 0)
    {
      // The first and last elements bound the range; they are the earliest and latest dates only
      // if the indexes are sorted.
      var anUri = new RangeUri(FrequencyMethod.Default, ScaleMethod.None,
        this._Indexes[0], this._Indexes[this._Indexes.Length - 1]);
      RangeUri = anUri.Merge("range://Q:1/default").GetUri();
    }
    else
      RangeUri = Gdm.Base.RangeUri.GetDefault();

    return true;				// Return success response.
  }


	public override bool Initialize(string rangeUri)
		{ return Initialize(rangeUri, new string[] { }); }


	public override bool Initialize(RangeUri rangeUri)
		{ return Initialize(rangeUri, new string[] { }); }


	public override bool Initialize(string rangeUri, IEnumerable<string> values)
		{ return Initialize(new RangeUri(rangeUri, RangeKind.Series), values); }


	/// <summary>
	/// The base class builds regular indexes from the range, and these become this series' explicit
	/// indexes.
	/// </summary>
	public override bool Initialize(RangeUri rangeUri, IEnumerable<string> values)
  {
    if (base.Initialize(rangeUri, values) == false)
      return false;

    this._Indexes = base.GetIndexes();
    RangeUri = Range.Merge("range://Q:1/default").GetUri();

    return true;
  }


	public SparseStringSeries(string rangeUri)
		: this() { Initialize(rangeUri); }


	public SparseStringSeries(RangeUri rangeUri)
		: this() { Initialize(rangeUri); }


	public SparseStringSeries(DateTime[] indexes, string[] values)
		: this() { Initialize(indexes, values); }


	public SparseStringSeries(string rangeUri, IEnumerable<string> values)
		: this() { Initialize(rangeUri, values); }


	public SparseStringSeries(RangeUri rangeUri, IEnumerable<string> values)
		: this() { Initialize(rangeUri, values); }


	public SparseStringSeries(IEnumerable<DateTime> indexes, IEnumerable<string> values)
		: this() { Initialize(indexes.AsArray(), values.AsArray()); }


	public SparseStringSeries()
		: this(BaseType.SparseStringSeries) { }



	/// <summary>
	/// Starts with an empty index array rather than null, so lookups and sorting on a new instance
	/// do not meet a null array.
	/// </summary>
	protected SparseStringSeries(BaseType baseType)
    : base(baseType) { this._Indexes = new DateTime[0]; }
};
