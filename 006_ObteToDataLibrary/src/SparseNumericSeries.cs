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
/// Series of numeric samples, each paired with its own DateTime index rather than one derived from
/// a regular range. Indexes and Data are kept as parallel arrays, so index x belongs to sample x.
/// </summary>
[Serializable]
[DataContract]
[Guid("A90B543F-EE58-4BFB-B0C6-E8780445D900")]
[ComDefaultInterface(typeof(_SparseNumericSeries))]
[ClassInterface(ClassInterfaceType.None)]
[XmlType(TypeName = "VeldeliaSparseNumericSeries", Namespace = "java:com.lorvidex.data")]
public class SparseNumericSeries : NumericSeries, IEntity<SparseNumericSeries>, IReadOnlyEntity<SparseNumericSeries>, ICloneable<SparseNumericSeries>, ICopyable<SparseNumericSeries>, IReplicable, _SparseNumericSeries
{
  /// <summary>
  /// Parallel to Data: the two arrays must keep equal length, or IsValid reports false and
  /// ToDataTable writes no rows.
  /// </summary>
  private DateTime[]										_Indexes;


  /// <summary>
  /// Builds a two-column table of Index and Value with one row per sample. An invalid series,
  /// including an empty one, still yields the table with its columns but no rows.
  /// </summary>
  public override DataTable ToDataTable()
  {
    DataTable aTable;
    DataRow aRow;
    int x;
    double aNumber;

    /// Create a new <DataTable> object
    ///
    aTable = new DataTable {					// Create a new <DataTable> object.
      TableName = "SparseNumericSeries",		// Set the table's name.
      MinimumCapacity = Size					// Set the minimum capacity.
    };											// Finish initializing the <DataTable> object.

    /// Write the Index column
    ///
    DataColumn column1 = aTable.Columns.Add("Index", typeof(DateTime));

    /// Write the value column
    ///
    DataColumn column2 = aTable.Columns.Add("Value", typeof(double));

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

      // Negative infinity marks a missing sample. Such rows are still added, but their Value cell
      // is left as DBNull.
      aNumber = this.Data[x];					// Get the current value
      if (double.IsNegativeInfinity(aNumber) == false)	// Check whether the value is "missing."
        aRow["Value"] = aNumber;				// Write only a non-missing value.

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
	/// Sorts both arrays together by index, so each sample moves with its own date. Array.Sort
	/// throws if Data is shorter than the index array.
	/// </summary>
	public void Sort()
		{ Array.Sort(this._Indexes, this.Data); }


	public override string ToXml()
		{ return BaseGlobals.ConvertToXml(this); }


	/// <summary>
	/// Deserializes into a new instance and copies it in, so this object's identity is kept for
	/// existing references.
	/// </summary>
	public override void FromXml(string xml)
		{ CopyFrom(BaseGlobals.ConvertFromXml<SparseNumericSeries>(xml)); }


	public override string ToJson()
		{ return BaseGlobals.ConvertToJson(this); }


	public override void FromJson(string json)
		{ CopyFrom(BaseGlobals.ConvertFromJson<SparseNumericSeries>(json)); }


	public SparseNumericSeries Clone()
	{
		// Clone goes through CopyTo, which calls CopyFrom, so the copy gets its own index array.
		var series = new SparseNumericSeries(); CopyTo(series); return series;
	}


	public void CopyFrom(SparseNumericSeries series)
	{
		base.CopyFrom(series);
		// Assigns through the Indexes setter rather than the field, so the cloned times pass
		// through the same legal-time and time-zone normalization as deserialized ones.
		this.Indexes = (DateTime[]) series.Indexes.Clone();
	}


  public void CopyTo(SparseNumericSeries series)
  {
    series.CopyFrom(this);
	}


  /// <summary>
  /// Exact DateTime match only; returns -1 when the index is absent. With duplicate indexes the
  /// first match wins.
  /// </summary>
  public override int IndexOf(DateTime index)
  {
    return Array.IndexOf(this._Indexes, index);
  }


  /// <summary>
  /// Returns the internal array itself, not a copy, so changes made by the caller alter this
  /// series.
  /// </summary>
  public override DateTime[] GetIndexes()
  {
		return this._Indexes;
  }


	/// <summary>
	/// Rescaling is not decided for irregular indexes, so the answer is always Indeterminate.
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
	/// No rescaling takes place: the same instance comes back unchanged whatever the target and
	/// options are.
	/// </summary>
	public SparseNumericSeries Rescale(string to, RescalingOption options = RescalingOption.None)
	{
		return this;							// Return this same instance.
	}


	public SparseNumericSeries Rescale(RangeUri to, RescalingOption options = RescalingOption.None)
	{
		return this;							// Return this same instance.
	}


	public SparseNumericSeries GetSeries(DateTime from, DateTime to, RescalingOption options = RescalingOption.None)
	{
    return SeriesRescaler.GetSeries(this, from, to, options);
	}


	public override double[] GetValues(DateTime from, DateTime to, RescalingOption options = RescalingOption.None)
	{
    return SeriesRescaler.GetValues(this, from, to, options);
	}


	public void Append(DateTime index, double value)
		{ AppendRange(new DateTime[] { index }, new double[] { value }); }


  void _SparseNumericSeries.AppendRange(ref DateTime[] indexes, ref double[] values)
    { AppendRange(indexes, values); }


  public void AppendRange(IEnumerable<DateTime> indexes, IEnumerable<double> values)
    { SeriesRescaler.AppendRange(this, indexes.AsArray(), values.AsArray()); }


	public void Prepend(DateTime index, double value)
		{ PrependRange(new DateTime[] { index }, new double[] { value }); }


  void _SparseNumericSeries.PrependRange(ref DateTime[] indexes, ref double[] values)
    { PrependRange(indexes, values); }


  public void PrependRange(IEnumerable<DateTime> indexes, IEnumerable<double> values)
    { SeriesRescaler.PrependRange(this, indexes.AsArray(), values.AsArray()); }


  void _SparseNumericSeries.Overlay(ref double[] values, int sourceIndex, int destinationIndex, int length)
    { Overlay(values, sourceIndex, destinationIndex, length); }


  public void Merge(SparseNumericSeries series)
	{
    // Passes the other series' range, indexes and data, so the merge sees both arrays of the
    // source together.
    SeriesRescaler.Merge(this, series.Range, series.Indexes, series.Data);
	}


  public override void SetValue(DateTime index, double value)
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
			// Null or empty arrays are stored as given, without normalization, so HasIndexes can
			// then be false.
			if ((value != null) && (value.Length > 0))
			{
				// Normalization must run before the field is set, so the stored indexes are always
				// converted to this series' TimeZone.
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
    // Needs base validity, at least one index and equal index and sample counts.
    return (base.IsValid() && HasIndexes && (Size == Indexes.Length));
  }


	public virtual bool IsComparable(SparseNumericSeries series)
	{
		// Two series are comparable only when both have indexes and their index sequences match
		// element for element. A null argument gives false.
		return ((series != null) && series.HasIndexes && HasIndexes && (Indexes.Length == series.Indexes.Length) &&
			Indexes.SequenceEqual(series.Indexes));
	}


	public virtual bool SequenceEquals(SparseNumericSeries series)
	{
		return IsComparable(series) && base.SequenceEquals(series);
	}


  public virtual bool SequenceEquals(IEnumerable<DateTime> indexes, IEnumerable<double> values)
  {
    // Unlike the overload taking a series, this compares the index array directly and does not
    // check HasIndexes first.
    return this._Indexes.SequenceEqual(indexes.AsArray()) && base.SequenceEquals(values);
  }


	protected internal override void Reset()
	{
    // The index array is cleared before base.Reset, so the arrays are not left with mismatched
    // lengths.
    this._Indexes = new DateTime[0];
    base.Reset();
	}


	bool _SparseNumericSeries.Initialize(ref DateTime[] indexes, ref double[] values)
		{ return Initialize(indexes, values); }


  /// <summary>
  /// Returns false and changes nothing when the counts differ. The arrays are stored without time
  /// normalization, and their order is not checked.
  /// </summary>
  public bool Initialize(IEnumerable<DateTime> indexes, IEnumerable<double> values)
  {
    var xArray = indexes.AsArray();			// Convert to Is array.
    var yArray = values.AsArray();			// Convert to Ys array.
    if (xArray.Length != yArray.Length)			// Check that array sizes match.
      return false;							// Return failure response.

    this._Indexes = xArray;					// Set internal index-values array.
		Data = yArray;								// Set internal sample-values array.

    if (this._Indexes.Length > 0)
    {
      // The range runs from the first to the last element. That matches the earliest and latest
      // date only when the indexes are sorted.
      var anUri = new RangeUri(FrequencyMethod.Default, ScaleMethod.None,
        this._Indexes[0], this._Indexes[this._Indexes.Length - 1]);
      RangeUri = anUri.Merge("range://Q:1/default").GetUri();
    }
    else
      RangeUri = Gdm.Base.RangeUri.GetDefault();

    return true;				// Return success response.
  }


	public override bool Initialize(string rangeUri)
		{ return Initialize(rangeUri, new double[] { }); }


	public override bool Initialize(RangeUri rangeUri)
		{ return Initialize(rangeUri, new double[] { }); }


	public override bool Initialize(string rangeUri, IEnumerable<double> values)
		{ return Initialize(new RangeUri(rangeUri, RangeKind.Series), values); }


	/// <summary>
	/// Lets the base class lay out regular indexes from the range, then keeps them as this series'
	/// explicit indexes.
	/// </summary>
	public override bool Initialize(RangeUri rangeUri, IEnumerable<double> values)
  {
    if (base.Initialize(rangeUri, values) == false)
      return false;

    this._Indexes = base.GetIndexes();
    RangeUri = Range.Merge("range://Q:1/default").GetUri();

    return true;
  }


	public SparseNumericSeries(string rangeUri)
		: this() { Initialize(rangeUri); }


	public SparseNumericSeries(RangeUri rangeUri)
		: this() { Initialize(rangeUri); }


	public SparseNumericSeries(DateTime[] indexes, double[] values)
		: this() { Initialize(indexes, values); }


	public SparseNumericSeries(string rangeUri, IEnumerable<double> values)
		: this() { Initialize(rangeUri, values); }


	public SparseNumericSeries(RangeUri rangeUri, IEnumerable<double> values)
		: this() { Initialize(rangeUri, values); }


	public SparseNumericSeries(IEnumerable<DateTime> indexes, IEnumerable<double> values)
		: this() { Initialize(indexes.AsArray(), values.AsArray()); }


	public SparseNumericSeries()
		: this(BaseType.SparseNumericSeries) { }



	/// <summary>
	/// Starts with an empty rather than a null index array, so IndexOf and Sort never get a null
	/// array on a new instance.
	/// </summary>
	protected SparseNumericSeries(BaseType baseType)
    : base(baseType) { this._Indexes = new DateTime[0]; }
};
