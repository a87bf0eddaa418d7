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
    /// index type, and <see cref="DateTime"/> as the value type.
    /// </summary>
    [DataContract]
    [Serializable]
    [Guid("69EB295B-A4BC-4B83-ADF0-73CCF3BE41E6")]
    [ComDefaultInterface(typeof(_SparseDateSeries))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType("VeldeliaSparseDateSeries", Namespace = "java:com.lorvidex.data")]
    public class SparseDateSeries : DateSeries, IEntity<SparseDateSeries>, IReadOnlyEntity<SparseDateSeries>, ICloneable<SparseDateSeries>, ICopyable<SparseDateSeries>, IReplicable, _SparseDateSeries
    {
        /// <summary>
        /// Parallel to Data: index i labels Data[i]. Length equality is required by IsValid and is
        /// assumed by ToDataTable and Sort.
        /// </summary>
        private DateTime[] _Indexes;

        /// <summary>
        /// Both columns are DateTime, and they hold the index and value of each pair. An invalid
        /// series returns just the column schema with no rows.
        /// </summary>
        public override DataTable ToDataTable()
        {
            // Create a new Table.
            var result = new DataTable("SparseDateSeries") {
                MinimumCapacity = Size
            };

            // Add the columns to the table.
            result.Columns.Add(new DataColumn("Index", typeof (DateTime)));
            result.Columns.Add(new DataColumn("Value", typeof (DateTime)));

            // If the data is invalid.
            if (!IsValid())
            {
                // An invalid series, for example one with no indexes or with unequal lengths,
                // returns the empty table instead of throwing.
                return result;
            }

            // Process each item in sequence.
            for (var i = 0; i < Size; i++)
            {
                // Create the result.
                var row = result.NewRow();
                // This stays in bounds only because IsValid has already confirmed that Size equals
                // Indexes.Length.
                row["Index"] = _Indexes[i];
                row["Value"] = Data[i];
                result.Rows.Add(row);
            }

            // Return the result.
            return result;
        }

        public override DataSet ToDataSet()
        {
            // The one table from ToDataTable is wrapped, so an invalid series gives a data set
            // holding a single empty table.
            return ToDataTable().AsDataSet();
        }

        public void Sort()
        {
            // Data is reordered in step with _Indexes, so each pair stays together. Unequal
            // lengths make Array.Sort throw. Equal index times have no guaranteed order because
            // the sort is unstable. Range is not recomputed.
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
            // The result is copied into this instance, so existing references see the new state,
            // and Indexes passes through its normalizing setter.
            CopyFrom(BaseGlobals.ConvertFromXml<SparseDateSeries>(xml));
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
            // As with FromXml, loading goes through CopyFrom and the Indexes setter.
            CopyFrom(BaseGlobals.ConvertFromJson<SparseDateSeries>(json));
        }

        /// <summary>
        /// Returns a copy of the current instance.
        /// </summary>
        /// <returns>A <see cref="SparseDateSeries"/> instance.</returns>
        public SparseDateSeries Clone()
        {
            // The new instance starts with empty indexes before CopyTo overwrites them.
            var series = new SparseDateSeries();
            CopyTo(series);
            return series;
        }

        /// <summary>
        /// Copies the specified instance.
        /// </summary>
        /// <param name="series">The instance to copy.</param>
        public void CopyFrom(SparseDateSeries series)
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
        public void CopyTo(SparseDateSeries series)
        {
            // CopyFrom is the single copy path, used by Clone, CopyTo and the deserializers alike.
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
            // This is a linear search for the first exact match, returning -1 when the time is
            // absent. It works whether or not the indexes are sorted.
            return Array.IndexOf(_Indexes, index);
        }

        /// <summary>
        /// Gets the <see cref="ISparseSeries{T1,T2}.Indexes"/> value.
        /// </summary>
        /// <returns>A <see cref="DateTime"/> array instance.</returns>
        public override DateTime[] GetIndexes()
        {
            // The live array is returned, so external writes to it change this series.
            return _Indexes;
        }

        /// <summary>
        /// Gets a value that indicates whether this instance can be rescaled to the specified <paramref name="to"/> range.
        /// </summary>
        /// <param name="to">The range to test.</param>
        /// <returns>The <see cref="TriState"/> result.</returns>
        /// <remarks>This implementation prevents rescaling of <see cref="SparseDateSeries"/> types for 
        /// performance and consistency reasons.</remarks>
        public override TriState CanRescale(String to)
        {
            // Rescaling is never reported as possible, which matches the no-op Rescale overloads.
            return TriState.False;
        }

        /// <summary>
        /// Gets a value that indicates whether this instance can be rescaled to the specified <paramref name="to"/> range.
        /// </summary>
        /// <param name="to">The range to test.</param>
        /// <returns>The <see cref="TriState"/> result.</returns>
        /// <remarks>This implementation prevents rescaling of <see cref="SparseDateSeries"/> types for 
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
        /// <returns>A new <see cref="SparseDateSeries"/> instance rescaled accordingly.</returns>
        /// <remarks>This implementation prevents rescaling of <see cref="SparseDateSeries"/> types for 
        /// performance and consistency reasons.</remarks>
        public SparseDateSeries Rescale(String to, RescalingOption options = RescalingOption.None)
        {
            // The same instance is returned, so the range and options have no effect.
            return this;
        }

        /// <summary>
        /// Gets this instance rescaled according to the specified range and options.
        /// </summary>
        /// <param name="to">The new range to return.</param>
        /// <param name="options">The optional rescaling instructions.</param>
        /// <returns>A new <see cref="SparseDateSeries"/> instance rescaled accordingly.</returns>
        /// <remarks>This implementation prevents rescaling of <see cref="SparseDateSeries"/> types for 
        /// performance and consistency reasons.</remarks>
        public SparseDateSeries Rescale(RangeUri to, RescalingOption options = RescalingOption.None)
        {
            // No new series is created, and changes made to the result also affect this one.
            return this;
        }

        /// <summary>
        /// Gets a <see cref="SparseDateSeries"/> instance rescaled according to the specified parameters.
        /// </summary>
        /// <param name="from">The start time.</param>
        /// <param name="to">The end time.</param>
        /// <param name="options">The optional rescaling instructions.</param>
        /// <returns>A <see cref="SparseDateSeries"/> instance.</returns>
        public SparseDateSeries GetSeries(DateTime from, DateTime to, RescalingOption options = RescalingOption.None)
        {
            // The window is selected by SeriesRescaler, independent of the disabled Rescale.
            return SeriesRescaler.GetSeries(this, from, to, options);
        }

        /// <summary>
        /// Gets the <see cref="ISeries{T}.Data"/> values between the specified start and end times.
        /// </summary>
        /// <param name="from">The start time.</param>
        /// <param name="to">The end time.</param>
        /// <param name="options">The optional rescaling instructions.</param>
        /// <returns>A <see cref="DateTime"/> instance.</returns>
        /// <remarks>The return values are the same as if the <see cref="GetSeries(DateTime,DateTime,RescalingOption)"/> method 
        /// were called and the <see cref="Data"/> property returned of that result.</remarks>
        public override DateTime[] GetValues(DateTime from, DateTime to, RescalingOption options = RescalingOption.None)
        {
            return SeriesRescaler.GetValues(this, from, to, options);
        }

        /// <summary>
        /// Appends the specified <paramref name="index"/> and <paramref name="value"/>.
        /// </summary>
        /// <param name="index">The <see cref="DateTime"/> index to append.</param>
        /// <param name="value">The <see cref="DateTime"/> value to append.</param>
        public void Append(DateTime index, DateTime value)
        {
            // The single pair is wrapped in one-element arrays for the shared range path.
            AppendRange(new[] {index}, new[] {value});
        }

        /// <summary>
        /// Appends the specified <paramref name="indexes"/> and <paramref name="values"/> by reference.
        /// </summary>
        /// <param name="indexes">The indexes.</param>
        /// <param name="values">The values.</param>
        void _SparseDateSeries.AppendRange(ref DateTime[] indexes, ref DateTime[] values)
        {
            // The by-reference COM arrays are never reassigned, so the caller sees them unchanged.
            AppendRange(indexes, values);
        }

        /// <summary>
        /// Appends the specified <paramref name="indexes"/> and <paramref name="values"/>.
        /// </summary>
        /// <param name="indexes">The indexes.</param>
        /// <param name="values">The values.</param>
        public void AppendRange(IEnumerable<DateTime> indexes, IEnumerable<DateTime> values)
        {
            // Both sequences are materialized once before being handed to SeriesRescaler.
            SeriesRescaler.AppendRange(this, indexes.AsArray(), values.AsArray());
        }

        /// <summary>
        /// Appends the specified item to the beginning of the instance.
        /// </summary>
        /// <param name="index">The index of the item to add.</param>
        /// <param name="value">The value of the item to add.</param>
        public new void Prepend(DateTime index, DateTime value)
        {
            // The new modifier hides the base Prepend, so a call through a DateSeries reference
            // does not reach this method.
            PrependRange(new[] {index}, new[] {value});
        }

        /// <summary>
        /// Prepends the specified <paramref name="indexes"/> and <paramref name="values"/> by reference.
        /// </summary>
        /// <param name="indexes">The indexes.</param>
        /// <param name="values">The values.</param>
        void _SparseDateSeries.PrependRange(ref DateTime[] indexes, ref DateTime[] values)
        {
            // The by-reference arrays are forwarded as sequences and are not reassigned.
            PrependRange(indexes, values);
        }

        /// <summary>
        /// Prepends the specified <paramref name="indexes"/> and <paramref name="values"/>.
        /// </summary>
        /// <param name="indexes">The indexes to prepend.</param>
        /// <param name="values">The values to prepend.</param>
        public void PrependRange(IEnumerable<DateTime> indexes, IEnumerable<DateTime> values)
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
        void _SparseDateSeries.Overlay(ref DateTime[] values, int sourceIndex, int destinationIndex, int length)
        {
            // Overlay writes into Data by position only. Indexes is never adjusted.
            Overlay(values, sourceIndex, destinationIndex, length);
        }

        /// <summary>
        /// Merges the specified <paramref name="series"/> into this instance.
        /// </summary>
        /// <param name="series">The series to merge.</param>
        public void Merge(SparseDateSeries series)
        {
            // The other series is read here but not modified.
            SeriesRescaler.Merge(this, series.Range, series.Indexes, series.Data);
        }

        /// <summary>
        /// Sets the specified index <paramref name="value"/> at the specified <paramref name="index"/> position.
        /// </summary>
        /// <param name="index">The <see cref="DateTime"/> position to update.</param>
        /// <param name="value">The value to set.</param>
        public override void SetValue(DateTime index, DateTime value)
        {
            // The update by time is handled entirely by SeriesRescaler.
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
            // This returns the stored array itself, not a copy.
            get { return _Indexes; }
            set
            {
                // Null or empty input bypasses conversion. Null leaves HasIndexes false.
                if (value != null && value.Length > 0)
                {
                    // don't lose storage state produced by [Serializable] and just 
                    // attributed DateTime[] instances.
                    value = value.ToDeserializableTime();

                    // if everything succeeds then adjust the timezone... first.
                    value = value.ToTimeZone(TimeZone);
                }
                // Only this setter converts times. Initialize and Reset assign _Indexes directly
                // and skip it.
                _Indexes = value;
            }
        }

        /// <summary>
        /// Returns a value indicating if this instance has <see cref="Indexes"/>.
        /// </summary>
        public bool HasIndexes
        {
            // Empty counts the same as null, so a zero-point series is never valid.
            get { return _Indexes != null && _Indexes.Length > 0; }
        }

        /// <summary> Gets a value that indicates whether this instance is valid.</summary>
        /// <returns>
        ///   <c>true</c> if this instance is valid; otherwise, <c>false</c>.
        /// </returns>
        public override bool IsValid()
        {
            // This requires at least one index and exactly one index per value on top of the base
            // checks. For example, 4 indexes with 4 values passes, while 4 with 5 does not.
            return base.IsValid() && HasIndexes && Size == Indexes.Length;
        }

        /// <summary>
        /// The indexes must be non-empty and identical element by element in order. The same times
        /// in a different order are not comparable.
        /// </summary>
        public virtual bool IsComparable(SparseDateSeries series)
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
        /// <param name="series">The <see cref="SparseDateSeries"/> to test.</param>
        /// <returns>A <see cref="Boolean"/> result.</returns>
        /// <remarks>The results return true when all items within the <paramref name="series"/> 
        /// have the same value for each item within the instance; otherwise, 
        /// false is returned.</remarks>
        public virtual bool SequenceEquals(SparseDateSeries series)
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
        public virtual bool SequenceEquals(IEnumerable<DateTime> indexes, IEnumerable<DateTime> values)
        {
            // There is no null or comparability check here. The indexes must match in order first,
            // and only then are the values compared through the base class.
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
            // Indexes are cleared to an empty array, not null, before base.Reset runs.
            _Indexes = new DateTime[0];
            base.Reset();
        }

        /// <summary>
        /// Initializes the specified <paramref name="indexes"/> and <paramref name="values"/> by reference.
        /// </summary>
        /// <param name="indexes">The indexes to initialize.</param>
        /// <param name="values">The values to initialize.</param>
        /// <returns>A value indicating if the initialization succeeded.</returns>
        bool _SparseDateSeries.Initialize(ref DateTime[] indexes, ref DateTime[] values)
        {
            // The by-reference COM arrays are forwarded to the sequence overload.
            return Initialize(indexes, values);
        }

        /// <summary>
        /// Initializes this instance with the specified <paramref name="indexes"/> and <paramref name="values"/>.
        /// </summary>
        /// <param name="indexes">The <see cref="DateTime"/> indexes to use when initializing.</param>
        /// <param name="values">The <see cref="DateTime"/> values to use when initializing.</param>
        /// <returns>A <see cref="Boolean"/> value containing the success result.</returns>
        /// <remarks>
        /// If this method is called with instances that are not the same length, 
        /// false is returned.
        /// </remarks>
        public bool Initialize(IEnumerable<DateTime> indexes, IEnumerable<DateTime> values)
        {
            // Create the arrays.
            var dates = indexes.AsArray();
            // A length mismatch returns false before anything is assigned, leaving the prior state
            // intact.
            var datas = values.AsArray();

            // Check the length of the indexes and data is the same.
            if (dates.Length != datas.Length)
            {
                return false;
            }

            // assign the arrays.
            _Indexes = dates;
            // The arrays are stored without sorting and without time zone conversion.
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
            // A range with zero values is delegated to the shared overload.
            return Initialize(rangeUri, new DateTime[0]);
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
            // This delegates with an empty value array, as the string form does.
            return Initialize(rangeUri, new DateTime[0]);
        }

        /// <summary>
        /// Initializes this instance with the specified <paramref name="rangeUri" />.
        /// </summary>
        /// <param name="rangeUri">The <see cref="String" /> value of a range to initialize with.</param>
        /// <param name="values">The <see cref="DateTime" /> values to initialize.</param>
        /// <returns>
        /// A <see cref="Boolean" /> value containing the success result.
        /// </returns>
        public override bool Initialize(String rangeUri, IEnumerable<DateTime> values)
        {
            // The string is parsed as a RangeUri of kind Both.
            return Initialize(new RangeUri(rangeUri, RangeKind.Series), values);
        }

        /// <summary>
        /// Initializes this instance with the specified <paramref name="rangeUri" />.
        /// </summary>
        /// <param name="rangeUri">The <see cref="RangeUri" /> to initialize with.</param>
        /// <param name="values">The <see cref="DateTime" /> values to initialize.</param>
        /// <returns>
        /// A <see cref="Boolean" /> value containing the success result.
        /// </returns>
        public override bool Initialize(RangeUri rangeUri, IEnumerable<DateTime> values)
        {
            // execute base behavior.
            if (!base.Initialize(rangeUri, values)) return false;

            // adopt the indexes.
            _Indexes = base.GetIndexes();
            // The indexes come from the base class's range initialization. The same default merge
            // as the index-based path is then applied.
            RangeUri = ((UriBase)Range.Merge("range://Q:1/default", RangeMergeOption.Default)).GetUri();
            return true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SparseDateSeries"/> class.
        /// </summary>
        public SparseDateSeries(String rangeUri)
            : this()
        {
            // The result of Initialize is ignored, so a failure leaves the empty state from
            // this().
            Initialize(rangeUri);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SparseDateSeries"/> class.
        /// </summary>
        public SparseDateSeries(RangeUri rangeUri)
            : this()
        {
            // Failure is silent, and the empty indexes remain.
            Initialize(rangeUri);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SparseDateSeries"/> class.
        /// </summary>
        /// <param name="indexes">The index used to initialize items.</param>
        /// <param name="values">The values used to initialize items.</param>
        public SparseDateSeries(DateTime[] indexes, DateTime[] values)
            : this()
        {
            // Initialize the values.
            Initialize(indexes, values);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SparseDateSeries"/> class.
        /// </summary>
        public SparseDateSeries(String rangeUri, IEnumerable<DateTime> values)
            : this()
        {
            // The success result is discarded.
            Initialize(rangeUri, values);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SparseDateSeries"/> class.
        /// </summary>
        public SparseDateSeries(RangeUri rangeUri, IEnumerable<DateTime> values)
            : this()
        {
            // Invalid input yields an empty series instead of an exception.
            Initialize(rangeUri, values);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SparseDateSeries"/> class.
        /// </summary>
        /// <param name="indexes">The index used to initialize items.</param>
        /// <param name="values">The values used to initialize items.</param>
        public SparseDateSeries(IEnumerable<DateTime> indexes, IEnumerable<DateTime> values)
            : this()
        {
            // Initialize the values.
            Initialize(indexes.AsArray(), values.AsArray());
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SparseDateSeries"/> class.
        /// </summary>
        public SparseDateSeries()
            : this(BaseType.SparseDateSeries)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SparseDateSeries"/> class.
        /// </summary>
        /// <param name="baseType">The base type.</param>
        protected SparseDateSeries(BaseType baseType)
            : base(baseType)
        {
            // allocate the storage.
            _Indexes = new DateTime[0];
        }
    }
}
