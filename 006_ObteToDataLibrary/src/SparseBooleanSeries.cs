using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.DataLibrary
{
    /// <summary>
    /// Provides a <see cref="SparseSeries{T1,T2}"/> implementation with <see cref="DateTime"/> as the
    /// index type, and <see cref="bool"/> as the value type.
    /// </summary>
    [DataContract]
    [Serializable]
    [Guid("533A7152-BC07-4091-8143-78E6CC36698A")]
    [ComDefaultInterface(typeof(_SparseBooleanSeries))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType("VeldeliaSparseBooleanSeries", Namespace = "java:com.lorvidex.data")]
    public class SparseBooleanSeries : BooleanSeries, IEntity<SparseBooleanSeries>, IReadOnlyEntity<SparseBooleanSeries>, ICloneable<SparseBooleanSeries>, ICopyable<SparseBooleanSeries>, IReplicable, _SparseBooleanSeries
    {
        /// <summary>
        /// Parallel to Data: position i in this array is the index of Data[i]. IsValid only holds
        /// while both arrays have the same length, and ToDataTable, Sort and IsComparable all rely
        /// on that pairing.
        /// </summary>
        private DateTime[] _Indexes;

        /// <summary>
        /// Builds a two-column table of Index and Value pairs in array order. MinimumCapacity is
        /// only a sizing hint, so an invalid series still returns an empty table with both columns
        /// in place.
        /// </summary>
        public override DataTable ToDataTable()
        {
            // Create a new Table.
            var result = new DataTable("SparseBooleanSeries") {
                MinimumCapacity = Size
            };

            // Add the columns to the table.
            result.Columns.Add(new DataColumn("Index", typeof (DateTime)));
            result.Columns.Add(new DataColumn("Value", typeof (bool)));

            // If the data is invalid.
            if (!IsValid())
            {
                // An invalid series, for example one with no indexes or with a length mismatch
                // between Indexes and Data, gives the column schema with no rows rather than
                // throwing. Callers can therefore always rely on the columns being present.
                return result;
            }

            // Process each item in sequence.
            for (var i = 0; i < Size; i++)
            {
                // Create the result.
                var row = result.NewRow();
                // This read is in bounds only because IsValid has just confirmed that Size equals
                // Indexes.Length. Without that check, a shorter index array would throw here.
                row["Index"] = _Indexes[i];
                row["Value"] = Data[i];
                result.Rows.Add(row);
            }

            // Return the result.
            return result;
        }

        /// <summary>
        /// The data set holds the single table produced by ToDataTable, so an invalid series yields
        /// a data set whose one table is empty.
        /// </summary>
        public override DataSet ToDataSet()
        {
            return ToDataTable().AsDataSet();
        }

        /// <summary>
        /// Array.Sort with a keys array and an items array reorders Data in step with _Indexes,
        /// which keeps each value paired with its index. If the arrays differ in length, Array.Sort
        /// throws. Duplicate index times keep no guaranteed relative order, because the sort is not
        /// stable.
        /// </summary>
        public void Sort()
        {
            // The range set in Initialize is not recomputed here, so after sorting it may no
            // longer match the first and last indexes.
            Array.Sort(_Indexes, Data);
        }

        /// <summary>
        /// Serializes this instance to an <see cref="Xml"/> format.
        /// </summary>
        /// <returns>A xml <see cref="string"/> containing the serialized data.</returns>
        public override string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        /// <summary>
        /// De-serializes this instance from the supplied <paramref name="xml"/>.
        /// </summary>
        /// <param name="xml">The <see cref="Xml"/> <see cref="string"/> to deserialize.</param>
        public override void FromXml(string xml)
        {
            // The deserialized object is copied into this instance rather than replacing it, so
            // existing references to this series see the new data. Indexes passes through the
            // property setter, so the time zone conversion applies.
            CopyFrom(BaseGlobals.ConvertFromXml<SparseBooleanSeries>(xml));
        }

        /// <summary>
        /// Serializes this instance to an <see cref="Json"/> format.
        /// </summary>
        /// <returns>A json <see cref="string"/> containing the serialized data.</returns>
        public override string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        /// <summary>
        /// De-serializes this instance from the supplied <paramref name="json"/>.
        /// </summary>
        /// <param name="json">The <see cref="Json"/> <see cref="string"/> to deserialize.</param>
        public override void FromJson(string json)
        {
            // As with FromXml, the result is copied in through CopyFrom, and the indexes are
            // normalized by the Indexes setter.
            CopyFrom(BaseGlobals.ConvertFromJson<SparseBooleanSeries>(json));
        }

        /// <summary>
        /// Returns a copy of the current instance.
        /// </summary>
        /// <returns>A <see cref="SparseBooleanSeries"/> instance.</returns>
        public SparseBooleanSeries Clone()
        {
            // The parameterless constructor starts with an empty index array before CopyTo
            // overwrites the state.
            var series = new SparseBooleanSeries();
            CopyTo(series);
            return series;
        }

        /// <summary>
        /// Copies the specified instance.
        /// </summary>
        /// <param name="series">The instance to copy.</param>
        public void CopyFrom(SparseBooleanSeries series)
        {

            // Execute the common behavior.
            base.CopyFrom(series);

            // Update the instance members.
            Indexes = (DateTime[]) series.Indexes.Clone();
        }

        /// <summary>
        /// Copies this instance to the specified <paramref name="series"/>.
        /// </summary>
        /// <param name="series">The series to recieve the copy.</param>
        public void CopyTo(SparseBooleanSeries series)
        {
            // Copying is defined only once, in CopyFrom, so Clone, CopyTo and the deserializers
            // all share the same path.
            series.CopyFrom(this);
        }

        /// <summary>
        /// Gets the index in the <see cref="ISparseSeries{T1,T2}.Indexes"/> property of the specified 
        /// <paramref name="index"/>.
        /// </summary>
        /// <param name="index">The <see cref="DateTime"/> index to lookup.</param>
        /// <returns>The <see cref="int"/> value containing the index.</returns>
        public override int IndexOf(DateTime index)
        {
            // This is a linear search that returns the first match, or -1 when the time is absent.
            // It does not assume the indexes are sorted.
            return Array.IndexOf(_Indexes, index);
        }

        /// <summary>
        /// Gets the <see cref="ISparseSeries{T1,T2}.Indexes"/> value.
        /// </summary>
        /// <returns>A <see cref="DateTime"/> array instance.</returns>
        public override DateTime[] GetIndexes()
        {
            // This returns the live array rather than a copy, so a caller that changes its
            // elements changes this series.
            return _Indexes;
        }

        /// <summary>
        /// Gets a value that indicates whether this instance can be rescaled to the specified <paramref name="to"/> range.
        /// </summary>
        /// <param name="to">The range to test.</param>
        /// <returns>The <see cref="TriState"/> result.</returns>
        /// <remarks>This implementation prevents rescaling of <see cref="SparseBooleanSeries"/> types for 
        /// performance and consistency reasons.</remarks>
        public override TriState CanRescale(String to)
        {
            // Rescaling is never offered for this type. This matches the Rescale overloads, which
            // return the instance unchanged.
            return TriState.False;
        }

        /// <summary>
        /// Gets a value that indicates whether this instance can be rescaled to the specified <paramref name="to"/> range.
        /// </summary>
        /// <param name="to">The range to test.</param>
        /// <returns>The <see cref="TriState"/> result.</returns>
        /// <remarks>This implementation prevents rescaling of <see cref="SparseBooleanSeries"/> types for 
        /// performance and consistency reasons.</remarks>
        public override TriState CanRescale(RangeUri to)
        {
            return TriState.False;
        }

        /// <summary>
        /// Gets this instance rescaled according to the specified range and options.
        /// </summary>
        /// <param name="to">The new range to return.</param>
        /// <param name="options">The optional rescaling instructions.</param>
        /// <returns>A new <see cref="SparseBooleanSeries"/> instance rescaled accordingly.</returns>
        /// <remarks>This implementation prevents rescaling of <see cref="SparseBooleanSeries"/> types for 
        /// performance and consistency reasons.</remarks>
        public SparseBooleanSeries Rescale(String to, RescalingOption options = RescalingOption.None)
        {
            // The same instance comes back, not a new one, whatever the target range or options.
            // Callers that mutate the result also mutate this series.
            return this;
        }

        /// <summary>
        /// Gets this instance rescaled according to the specified range and options.
        /// </summary>
        /// <param name="to">The new range to return.</param>
        /// <param name="options">The optional rescaling instructions.</param>
        /// <returns>A new <see cref="SparseBooleanSeries"/> instance rescaled accordingly.</returns>
        /// <remarks>This implementation prevents rescaling of <see cref="SparseBooleanSeries"/> types for 
        /// performance and consistency reasons.</remarks>
        public SparseBooleanSeries Rescale(RangeUri to, RescalingOption options = RescalingOption.None)
        {
            return this;
        }

        /// <summary>
        /// Gets a <see cref="SparseBooleanSeries"/> instance rescaled according to the specified parameters.
        /// </summary>
        /// <param name="from">The start time.</param>
        /// <param name="to">The end time.</param>
        /// <param name="options">The optional rescaling instructions.</param>
        /// <returns>A <see cref="SparseBooleanSeries"/> instance.</returns>
        public SparseBooleanSeries GetSeries(DateTime from, DateTime to, RescalingOption options = RescalingOption.None)
        {
            // The time window is selected by SeriesRescaler even though Rescale itself is
            // disabled.
            return SeriesRescaler.GetSeries(this, from, to, options);
        }

        /// <summary>
        /// Gets the <see cref="ISeries{T}.Data"/> values between the specified start and end times.
        /// </summary>
        /// <param name="from">The start time.</param>
        /// <param name="to">The end time.</param>
        /// <param name="options">The optional rescaling instructions.</param>
        /// <returns>A <see cref="Boolean"/> instance.</returns>
        /// <remarks>The return values are the same as if the <see cref="GetSeries(DateTime,DateTime,RescalingOption)"/> method 
        /// were called and the <see cref="Data"/> property returned of that result.</remarks>
        public override bool[] GetValues(DateTime from, DateTime to, RescalingOption options = RescalingOption.None)
        {
            return SeriesRescaler.GetValues(this, from, to, options);
        }

        /// <summary>
        /// Appends the specified <paramref name="index"/> and <paramref name="value"/>.
        /// </summary>
        /// <param name="index">The <see cref="DateTime"/> index to append.</param>
        /// <param name="value">The <see cref="bool"/> value to append.</param>
        public void Append(DateTime index, bool value)
        {
            // Single items are wrapped in one-element arrays so that all appends share the range
            // path.
            AppendRange(new[] {index}, new[] {value});
        }

        /// <summary>
        /// Appends the specified <paramref name="indexes"/> and <paramref name="values"/> by reference.
        /// </summary>
        /// <param name="indexes">The indexes.</param>
        /// <param name="values">The values.</param>
        void _SparseBooleanSeries.AppendRange(ref DateTime[] indexes, ref bool[] values)
        {
            // The COM interface passes the arrays by reference. They are not reassigned here, so
            // the caller's arrays come back unchanged.
            AppendRange(indexes, values);
        }

        /// <summary>
        /// Appends the specified <paramref name="indexes"/> and <paramref name="values"/>.
        /// </summary>
        /// <param name="indexes">The indexes.</param>
        /// <param name="values">The values.</param>
        public void AppendRange(IEnumerable<DateTime> indexes, IEnumerable<bool> values)
        {
            // AsArray materializes both sequences, so any lazy enumerable is evaluated once before
            // SeriesRescaler receives it.
            SeriesRescaler.AppendRange(this, indexes.AsArray(), values.AsArray());
        }

        /// <summary>
        /// Appends the specified item to the beginning of the instance.
        /// </summary>
        /// <param name="index">The index of the item to add.</param>
        /// <param name="value">The value of the item to add.</param>
        public new void Prepend(DateTime index, bool value)
        {
            // The new modifier hides the base Prepend. A call made through a BooleanSeries
            // reference therefore reaches the base version, not this one.
            PrependRange(new[] {index}, new[] {value});
        }

        /// <summary>
        /// Prepends the specified <paramref name="indexes"/> and <paramref name="values"/> by reference.
        /// </summary>
        /// <param name="indexes">The indexes.</param>
        /// <param name="values">The values.</param>
        void _SparseBooleanSeries.PrependRange(ref DateTime[] indexes, ref bool[] values)
        {
            // The by-reference COM arrays are forwarded as plain sequences and are never
            // reassigned.
            PrependRange(indexes, values);
        }

        /// <summary>
        /// Prepends the specified <paramref name="indexes"/> and <paramref name="values"/>.
        /// </summary>
        /// <param name="indexes">The indexes to prepend.</param>
        /// <param name="values">The values to prepend.</param>
        public void PrependRange(IEnumerable<DateTime> indexes, IEnumerable<bool> values)
        {
            SeriesRescaler.PrependRange(this, indexes.AsArray(), values.AsArray());
        }

        /// <summary>
        /// Overlays the <paramref name="values"/> in the specified parameters 
        /// by reference.
        /// </summary>
        /// <param name="values">The data to overlay onto this instance.</param>
        /// <param name="sourceIndex">The <paramref name="values"/> scope start index.</param>
        /// <param name="destinationIndex">The start index in this instance.</param>
        /// <param name="length">The amount of items to overlay.</param>
        void _SparseBooleanSeries.Overlay(ref bool[] values, int sourceIndex, int destinationIndex, int length)
        {
            // This forwards to the inherited Overlay, which writes values by position in Data
            // only. Indexes is left untouched.
            Overlay(values, sourceIndex, destinationIndex, length);
        }

        /// <summary>
        /// Merges the specified <paramref name="series"/> into this instance.
        /// </summary>
        /// <param name="series">The series to merge.</param>
        public void Merge(SparseBooleanSeries series)
        {
            // The other series' Range, Indexes and Data are passed as separate pieces. The other
            // series itself is not modified.
            SeriesRescaler.Merge(this, series.Range, series.Indexes, series.Data);
        }

        /// <summary>
        /// Sets the specified index <paramref name="value"/> at the specified <paramref name="index"/> position.
        /// </summary>
        /// <param name="index">The <see cref="DateTime"/> position to update.</param>
        /// <param name="value">The value to set.</param>
        public override void SetValue(DateTime index, bool value)
        {
            // Setting a value by time is handled entirely by SeriesRescaler.
            SeriesRescaler.SetValue(this, index, value);
        }

        /// <summary>
        /// Collection of indexes for Data.
        /// </summary>
        /// <remarks>The array's length should be the same length as the Data.</remarks>
        [XmlElement]
        [DataMember]
        public DateTime[] Indexes
        {
            // Like GetIndexes, this getter exposes the stored array directly rather than a copy.
            get { return _Indexes; }
            set
            {
                // A null or empty array is stored as given with no conversion. A null value leaves
                // HasIndexes false and makes IsValid fail.
                if (value != null && value.Length > 0)
                {
                    // don't lose storage state produced by [Serializable] and just 
                    // attributed DateTime[] instances.
                    value = value.ToDeserializableTime();

                    // if everything succeeds then adjust the timezone... first.
                    value = value.ToTimeZone(TimeZone);
                }
                // Only the setter normalizes times. Initialize and Reset write the _Indexes field
                // directly and skip the deserialization and time zone conversion.
                _Indexes = value;
            }
        }

        /// <summary>
        /// Returns a value indicating if this instance has <see cref="Indexes"/>.
        /// </summary>
        public bool HasIndexes
        {
            // An empty array counts the same as null here, so a series with zero points is never
            // valid.
            get { return _Indexes != null && _Indexes.Length > 0; }
        }

        /// <summary> Gets a value that indicates whether this instance is valid.</summary>
        /// <returns>
        ///   <c>true</c> if this instance is valid; otherwise, <c>false</c>.
        /// </returns>
        public override bool IsValid()
        {
            // This adds two requirements to the base checks: at least one index, and exactly one
            // index per data value. For example, 3 indexes with 2 values is invalid.
            return base.IsValid() && HasIndexes && Size == Indexes.Length;
        }

        /// <summary>
        /// Two series are comparable only when both have indexes and those indexes match element by
        /// element, in the same order. The same times in a different order are not comparable.
        /// </summary>
        public virtual bool IsComparable(SparseBooleanSeries series)
        {
            // check that the candidate and source are not null.
            if (series == null) return false;

            // check the range and instances property.
            if (!series.HasIndexes || !HasIndexes) return false;

            // check the length of the candidate and source.
            if (Indexes.Length != series.Indexes.Length) return false;

            // return the sequential equality between the indexes.
            return Indexes.SequenceEqual(series.Indexes);
        }

        /// <summary>
        /// Gets a value that indicates whether the <paramref name="series"/> matches this instance 
        /// for each corresponding <see cref="ISeries{T}.Data"/> value.
        /// </summary>
        /// <param name="series">The <see cref="SparseBooleanSeries"/> to test.</param>
        /// <returns>A <see cref="Boolean"/> result.</returns>
        /// <remarks>The results return true when all items within the <paramref name="series"/> 
        /// have the same value for each item within the instance; otherwise, 
        /// false is returned.</remarks>
        public virtual bool SequenceEquals(SparseBooleanSeries series)
        {
            // validate input...
            if (!IsComparable(series)) return false;

            // return the result.
            return base.SequenceEquals(series);
        }

        /// <summary>
        /// Gets a value that indicates whether the <paramref name="indexes"/> and <paramref name="values"/> 
        /// are sequentially equal in item properties to this instance.
        /// </summary>
        /// <param name="indexes">The <see cref="ISparseSeries{T}.Indexes"/>.</param>
        /// <param name="values">The <see cref="ISeries{T}.Data"/>.</param>
        /// <returns>A <see cref="Boolean"/> value indicating whether the sequential equality result.</returns>
        /// <remarks>The results return true when all items within the <paramref name="indexes"/> and
        /// <paramref name="values"/> have the same value for each item within the instance; otherwise, 
        /// false is returned.</remarks>
        public virtual bool SequenceEquals(IEnumerable<DateTime> indexes, IEnumerable<bool> values)
        {
            // This calls SequenceEqual on _Indexes with no null check. The indexes must match in
            // order before the values are compared through the base class.
            return _Indexes.SequenceEqual(indexes.AsArray())
                   && base.SequenceEquals(values);
        }

        /// <summary>
        /// Resets the instance and clears all property members.
        /// </summary>
        /// <remarks>
        /// Developers should use this when ever possible as opposed to creating new 
        /// instances of the same object. This can allow resources to be re-used and 
        /// saves on the internal memory cleanup required. 
        /// </remarks>
        protected internal override void Reset()
        {
            // The indexes are cleared before base.Reset runs. The field is set to an empty array
            // rather than null, so HasIndexes reads false without risking a null reference.
            _Indexes = new DateTime[0];
            base.Reset();
        }

        /// <summary>
        /// Initializes the specified <paramref name="indexes"/> and <paramref name="values"/> by reference.
        /// </summary>
        /// <param name="indexes">The indexes to initialize.</param>
        /// <param name="values">The values to initialize.</param>
        /// <returns>A value indicating if the initialization succeeded.</returns>
        bool _SparseBooleanSeries.Initialize(ref DateTime[] indexes, ref bool[] values)
        {
            // The by-reference COM arrays are forwarded unchanged to the sequence overload.
            return Initialize(indexes, values);
        }

        /// <summary>
        /// Initializes this instance with the specified <paramref name="indexes"/> and <paramref name="values"/>.
        /// </summary>
        /// <param name="indexes">The <see cref="DateTime"/> indexes to use when initializing.</param>
        /// <param name="values">The <see cref="Boolean"/> values to use when initializing.</param>
        /// <returns>A <see cref="Boolean"/> value containing the success result.</returns>
        /// <remarks>
        /// If this method is called with instances that are not the same length, 
        /// false is returned.
        /// </remarks>
        public bool Initialize(IEnumerable<DateTime> indexes, IEnumerable<bool> values)
        {
            // Create the arrays.
            var dates = indexes.AsArray();
            // A length mismatch returns false before any field is assigned, so a failed call
            // leaves the series unchanged.
            var datas = values.AsArray();

            // Check the length of the indexes and data is the same.
            if (dates.Length != datas.Length)
            {
                return false;
            }

            // assign the arrays.
            _Indexes = dates;
            // The arrays are stored as given. Their order is not checked, and no time zone
            // conversion is applied.
            Data = datas;

            // check the indexes.
            if (_Indexes.Length > 0)
            {
                // setup the range.
                var rangeUri = new RangeUri(
                    FrequencyMethod.Default,
                    ScaleMethod.None,
                    _Indexes[0],
                    _Indexes[_Indexes.Length - 1]
                    );

                // merge in required items.
                RangeUri = ((UriBase)rangeUri.Merge("range://Q:1/default", RangeMergeOption.Default)).GetUri();
            }
            else
            {
                // adopt the default.
                RangeUri = Gdm.Base.RangeUri.GetDefault();
            }

            // return success.
            return true;
        }

        /// <summary>
        /// Initializes this instance with the specified <paramref name="rangeUri"/>.
        /// </summary>
        /// <param name="rangeUri">The <see cref="String"/> value of a range to initialize with.</param>
        /// <returns>
        /// A <see cref="Boolean" /> value containing the success result.
        /// </returns>
        public override bool Initialize(String rangeUri)
        {
            // An empty value array makes the range the only source of the series' shape.
            return Initialize(rangeUri, new bool[0]);
        }

        /// <summary>
        /// Initializes this instance with the specified <paramref name="rangeUri" />.
        /// </summary>
        /// <param name="rangeUri">The <see cref="RangeUri" /> to initialize with.</param>
        /// <returns>
        /// A <see cref="Boolean" /> value containing the success result.
        /// </returns>
        public override bool Initialize(RangeUri rangeUri)
        {
            // Same as the string form, delegating with zero values.
            return Initialize(rangeUri, new bool[0]);
        }

        /// <summary>
        /// Initializes this instance with the specified <paramref name="rangeUri" />.
        /// </summary>
        /// <param name="rangeUri">The <see cref="String" /> value of a range to initialize with.</param>
        /// <param name="values">The <see cref="Boolean" /> values to initialize.</param>
        /// <returns>
        /// A <see cref="Boolean" /> value containing the success result.
        /// </returns>
        public override bool Initialize(String rangeUri, IEnumerable<bool> values)
        {
            // The string is parsed as a RangeUri of kind Both before the shared overload runs.
            return Initialize(new RangeUri(rangeUri, RangeKind.Series), values);
        }

        /// <summary>
        /// Initializes this instance with the specified <paramref name="rangeUri" />.
        /// </summary>
        /// <param name="rangeUri">The <see cref="RangeUri" /> to initialize with.</param>
        /// <param name="values">The <see cref="Boolean" /> values to initialize.</param>
        /// <returns>
        /// A <see cref="Boolean" /> value containing the success result.
        /// </returns>
        public override bool Initialize(RangeUri rangeUri, IEnumerable<bool> values)
        {
            // execute base behavior.
            if (!base.Initialize(rangeUri, values)) return false;

            // adopt the indexes.
            _Indexes = base.GetIndexes();
            // The indexes are taken from the base class after it has initialized from the range.
            // The same range merge as the index-based Initialize is then applied, so both paths
            // finish with comparable range settings.
            RangeUri = ((UriBase)Range.Merge("range://Q:1/default", RangeMergeOption.Default)).GetUri();
            return true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SparseBooleanSeries"/> class.
        /// </summary>
        public SparseBooleanSeries(String rangeUri)
            : this()
        {
            // The constructor ignores the success result of Initialize, so a failed initialization
            // leaves the empty defaults set by this().
            Initialize(rangeUri);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SparseBooleanSeries"/> class.
        /// </summary>
        public SparseBooleanSeries(RangeUri rangeUri)
            : this()
        {
            // As with the string constructor, failure is silent, and the series keeps its empty
            // index array.
            Initialize(rangeUri);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SparseBooleanSeries"/> class.
        /// </summary>
        public SparseBooleanSeries(String rangeUri, IEnumerable<bool> values)
            : this()
        {
            // The result is ignored here, so invalid input yields an empty series rather than an
            // exception.
            Initialize(rangeUri, values);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SparseBooleanSeries"/> class.
        /// </summary>
        public SparseBooleanSeries(RangeUri rangeUri, IEnumerable<bool> values)
            : this()
        {
            // The boolean result of Initialize is discarded.
            Initialize(rangeUri, values);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SparseBooleanSeries"/> class.
        /// </summary>
        /// <param name="indexes">The index used to initialize items.</param>
        /// <param name="values">The values used to initialize items.</param>
        public SparseBooleanSeries(IEnumerable<DateTime> indexes, IEnumerable<bool> values)
            : this()
        {
            // Initialize the values.
            Initialize(indexes.AsArray(), values.AsArray());
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SparseBooleanSeries"/> class.
        /// </summary>
        public SparseBooleanSeries()
            : this(BaseType.SparseBooleanSeries)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SparseBooleanSeries"/> class.
        /// </summary>
        /// <param name="baseType">The base type.</param>
        protected SparseBooleanSeries(BaseType baseType)
            : base(baseType)
        {
            // allocate the storage.
            _Indexes = new DateTime[0];
        }
    }
}
