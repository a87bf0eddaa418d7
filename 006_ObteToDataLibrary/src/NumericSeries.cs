/*
 * Holds a time-indexed series of doubles on top of SeriesBase. SeriesBase supplies the range and
 * property bag, while this class owns the value array and an optional record of changes.
 * Range-aware work such as rescaling, trimming, appending, prepending, merging and setting by date
 * goes to SeriesRescaler along with the series itself. Bulk fills and overlays go to RescalerBase
 * with only the raw array. When Revertible is on, writes through the indexer store each index's
 * first prior value in _OldValues, so they can later be reverted or committed. Initialize resets
 * all state before loading values and range, and the XML, JSON and table exports read the same
 * array.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.DataLibrary
{
    /// <summary>
    /// Represents a series of numeric/double data values.
    /// </summary>
    [Serializable]
    [DataContract]
    [Guid("751E70B3-3990-4c28-A027-398716035910")]
    [ComDefaultInterface(typeof (_NumericSeries))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(TypeName = "VeldeliaNumericSeries", Namespace = "java:com.lorvidex.data")]
    public class NumericSeries : SeriesBase, IEntity<NumericSeries>, IValues<double>, IRevertibleValues<double>, _NumericSeries
    {
        #region _NumericSeries

        /// <summary>
        /// The COM entry points pass the array on to the public overload and never assign the ref
        /// parameter, so the caller's reference is left as it was.
        /// </summary>
        void _NumericSeries.AppendRange(ref double[] values)
        {
            AppendRange(values);
        }

        void _NumericSeries.PrependRange(ref double[] values)
        {
            PrependRange(values);
        }

        void _NumericSeries.Overlay(ref double[] values, int sourceIndex, int destinationIndex, int length)
        {
            Overlay(values, sourceIndex, destinationIndex, length);
        }

        bool _NumericSeries.Initialize(string rangeUri, ref double[] values)
        {
            return Initialize(rangeUri, values);
        }

        #endregion

        #region NumericSeries members

        /// <inheritdoc />
        public override DataTable ToDataTable()
        {
            // Column name used when writing each row's date; it must match the Index column added
            // below.
            const string index = "Index";
            var timeIndex = GetIndexes();
            var result = new DataTable("NumericSeries"){ MinimumCapacity = Size };
            result.Columns.Add(new DataColumn("Index", typeof(DateTime)));
            result.Columns.Add(new DataColumn("Value", typeof(double)));
            // If the range yields a different number of dates than there are values, the table
            // comes back with its two columns and no rows, rather than pairing dates with the
            // wrong values.
            if (timeIndex.Length != Size)
                return result;
            for (var idx = 0; idx < _Data.Length; idx++)
            {
                var row = result.NewRow();
                row[index] = timeIndex[idx];
                // Negative infinity is left unassigned, so that row's Value stays DBNull, while
                // NaN and positive infinity are written as they are. For values {1, -inf, 3}, the
                // second row has a date but no value.
                if (!double.IsNegativeInfinity(_Data[idx]))
                    row["Value"] = _Data[idx];
                result.Rows.Add(row);
            }
            return result;
        }

        /// <inheritdoc />
        public override DataSet ToDataSet()
        {
            return ToDataTable().AsDataSet();
        }

        /// <inheritdoc />
        public override string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }
        
        /// <inheritdoc />
        public override void FromXml(string xml)
        {
            // The text is parsed into a new series and then copied in, so this instance keeps its
            // Revertible setting while its recorded originals are dropped.
            this.CopyFrom(BaseGlobals.ConvertFromXml<NumericSeries>(xml));
        }

        /// <inheritdoc />
        public override string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        /// <inheritdoc />
        public override void FromJson(string json)
        {
            this.CopyFrom(BaseGlobals.ConvertFromJson<NumericSeries>(json));
        }

        /// <inheritdoc />
        public virtual NumericSeries Clone()
        {
            // Always builds a plain NumericSeries with Revertible off and fills it through CopyTo,
            // so the copy gets cloned properties and its own value array but no change records.
            var result = new NumericSeries();
            CopyTo(result);
            return result;
        }

        /// <inheritdoc />
        public virtual void CopyFrom(NumericSeries series)
        {
            // Properties must be set before RangeUri, because the RangeUri setter merges the range
            // into the current property bag.
            Properties = series.Properties?.Clone() ?? new DataProperties();
            RangeUri = series.RangeUri;
            // Recorded originals belong to the values being replaced, so they are cleared, but
            // tracking stays on if it was on.
            _OldValues?.Clear();
            _Changed = false;
            // Array.Clone gives this series its own copy of the doubles, so later edits on either
            // series do not reach the other.
            Data = (double[])series.Data.Clone();
        }

        /// <inheritdoc />
        public virtual void CopyTo(NumericSeries series)
        {
            series.CopyFrom(this);
        }
        
        /// <inheritdoc />
        public virtual NumericSeries Rescale(string to, RescalingOption options = 0)
        {
            return Rescale(new RangeUri(to), options);
        }
        
        /// <inheritdoc />
        public virtual NumericSeries Rescale(RangeUri to, RescalingOption options = 0)
        {
            // Missing start or end dates in the target are taken from this series' range before
            // the comparison below.
            if(!to.HasFromDate)
                to.FromDate = Range.FromDate;
            if(!to.HasToDate)
                to.ToDate = Range.ToDate;
            // A target equal to the current range, or one with no frequency method and the same
            // dates, yields an unchanged copy.
            if (to.Equals(Range.GetUri()) || 
                to.FrequencyMethod == 0 &&  to.FromDate == Range.FromDate && to.ToDate == Range.ToDate)
                return Clone();
            // With the same frequency method only a copy is needed before trimming; otherwise
            // SeriesRescaler converts the values. A null result from the conversion is returned as
            // null, without trimming.
            var result = to.FrequencyMethod == Range.FrequencyMethod ? Clone() : SeriesRescaler.Rescale(this, to, options);
            if (result != null) result = SeriesRescaler.GetSeries(result, to.FromDate, to.ToDate, options);
            return result;
        }

        /// <inheritdoc />
        public virtual NumericSeries GetSeries(DateTime from, DateTime to, RescalingOption options = 0)
        {
            return SeriesRescaler.GetSeries(this, from, to, options);
        }

        /// <inheritdoc />
        public virtual double[] GetValues(DateTime from, DateTime to, RescalingOption options = 0)
        {
            return SeriesRescaler.GetValues(this, from, to, options);
        }

        /// <inheritdoc />
        public virtual void Append(double value)
        {
            AppendRange(new[] { value });
        }

        /// <inheritdoc />
        public virtual void AppendRange(IEnumerable<double> values)
        {
            SeriesRescaler.AppendRange(this, values.AsArray());
        }

        /// <inheritdoc />
        public virtual void Prepend(double value)
        {
            PrependRange(new[] { value });
        }

        /// <inheritdoc />
        public virtual void PrependRange(IEnumerable<double> values)
        {
            SeriesRescaler.PrependRange(this, values.AsArray());
        }

        /// <inheritdoc />
        public virtual void Fill(FillMethod method)
        {
            // Fill and Overlay pass only the raw array to RescalerBase, so values changed this way
            // are never recorded in _OldValues, even when Revertible is on.
            RescalerBase.Fill(_Data, method);
        }

        /// <inheritdoc />
        public virtual void Fill(double value)
        {
            RescalerBase.Fill(_Data, value);
        }

        /// <inheritdoc />
        public virtual void FillRange(int fromIndex, int toIndex, double value)
        {
            RescalerBase.Fill(_Data, value, fromIndex, toIndex);
        }

        /// <inheritdoc />
        public virtual void Overlay(IEnumerable<double> values, int length)
        {
            RescalerBase.Overlay(values.AsArray(), _Data, length);
        }

        /// <inheritdoc />
        public virtual void Overlay(IEnumerable<double> values, int sourceIndex, int destinationIndex, int length)
        {
            RescalerBase.Overlay(values.AsArray(), sourceIndex, _Data, destinationIndex, length);
        }

        /// <inheritdoc />
        public virtual void Merge(NumericSeries series)
        {
            SeriesRescaler.Merge(this, series.Range, series.Data);
        }

        /// <inheritdoc />
        public virtual void SetValue(DateTime index, double value)
        {
            SeriesRescaler.SetValue(this, index, value);
        }

        #endregion

        #region IValues

        [XmlIgnore]
        public string CurrencyProvider => Properties.GetValue("CurrencyProvider");

        [XmlIgnore]
        public string Currency => Properties.GetValue("Currency");

        [XmlIgnore]
        public string Unit => Properties.GetValue("Unit");

        /// <summary>
        /// The Null value for this type is zero, which IsMissing does not treat as missing.
        /// </summary>
        [XmlIgnore]
        public double Null => 0D;

        [XmlIgnore]
        public double PositiveInfinity => double.PositiveInfinity;

        [XmlIgnore]
        public double NegativeInfinity => double.NegativeInfinity;

        [XmlIgnore]
        public double NaN => double.NaN;
        
        /// <inheritdoc />
        public bool IsInfinity(double value)
        {
            return double.IsInfinity(value);
        }

        /// <inheritdoc />
        public bool IsNaN(double value)
        {
            return double.IsNaN(value);
        }

        /// <inheritdoc />
        public bool IsMissing(double value)
        {
            // Missing covers NaN and both infinities, which is wider than the negative-infinity
            // blanking done by ToDataTable.
            return double.IsNaN(value) || double.IsInfinity(value);
        }

        /// <inheritdoc />
        public override bool IsEmpty()
        {
            return Size == 0;
        }

        /// <inheritdoc />
        public override bool IsValid()
        {
            return Size > 0;
        }

        /// <inheritdoc />
        public virtual bool IsComparable(NumericSeries series)
        {
            // Ranges are compared by their URI text ignoring case, and the value counts must
            // match; the values themselves are not compared here.
            return series != null && 
                   string.Compare(RangeUri, series.RangeUri, StringComparison.OrdinalIgnoreCase) == 0 &&
                   Size == series.Size;
        }

        /// <inheritdoc />
        public virtual bool SequenceEquals(NumericSeries series)
        {
            // SequenceEqual uses double.Equals, so NaN at the same position counts as equal, and
            // so do 0.0 and -0.0.
            return IsComparable(series) && Data.SequenceEqual(series.Data);
        }

        /// <inheritdoc />
        public virtual bool SequenceEquals(IEnumerable<double> values)
        {
            // Unlike the overload that takes a series, this compares values only and ignores the
            // range.
            return Data.SequenceEqual(values.AsArray());
        }
        #endregion

        #region IEnumerable<double> members

        /// <inheritdoc />
        public override IEnumerator GetEnumerator()
        {
            return _Data.GetEnumerator();
        }

        #endregion

        #region IReadOnlyList<double> members

        /// <inheritdoc />
        [XmlIgnore]
        public override int Size => _Data?.Length ?? 0;

        /// <inheritdoc />
        [XmlIgnore]
        public double this[int index]
        {
            get => _Data[index];
            set
            {
                // With tracking on, writes go through SetRevertibleValue so the index's first
                // prior value is recorded; otherwise the array is written directly.
                if (_Revertible)
                {
                    SetRevertibleValue(index, value);
                    return;
                }
                _Data[index] = value;
            }
        }

        #endregion
        
        #region IRevertibleValues

        /// <inheritdoc />
        public void SetRevertibleValue(int index, double newValue)
        {
            // Writing the value already stored records nothing, so it cannot mark the series as
            // changed.
            if (_Data[index].Equals(newValue))
                return;
            if (_OldValues != null)
            {
                if (_OldValues.ContainsKey(index))
                {
                    // Writing back the recorded original undoes the change, so the record is
                    // dropped. Example: data[2] is 5; setting 7 records {2:5} and sets Changed;
                    // setting 5 again removes the record and Changed becomes false. Setting any
                    // other value keeps the first original.
                    if (_OldValues[index].Equals(newValue))
                    {
                        _OldValues.Remove(index);
                        _Changed = _OldValues.Count > 0;
                    }
                }
                else
                {
                    _OldValues.Add(index, _Data[index]);
                    _Changed = true;
                }
            }
            _Data[index] = newValue;
        }

        /// <inheritdoc />
        public void SetOriginalValue(int index, double newValue)
        {
            // This edits the baseline rather than the current value. For a tracked index, the
            // stored original becomes newValue, or the record is removed when newValue already
            // equals the current value. Example: data[1] is 8 with record {1:3}; passing 8 removes
            // the record, while passing 4 makes it {1:4} and leaves data[1] at 8.
            if (_OldValues != null && _OldValues.ContainsKey(index))
            {
                if (_Data[index].Equals(newValue) && _OldValues.Remove(index))
                    _Changed = _OldValues.Count > 0;
                else
                    _OldValues[index] = newValue;
            }
            else
            {
                // An untracked index has no separate original, so the value goes straight into the
                // array without being recorded.
                _Data[index] = newValue;
            }
        }

        /// <inheritdoc />
        public double OldValue(int index)
        {
            // This returns 0 when tracking is off or the index has no entry.
            return _OldValues != null && _OldValues.TryGetValue(index, out var oldValue) ? oldValue : 0D;
        }

        #endregion
        #region DataSeries members

        /// <summary>
        /// Collection of the data.
        /// </summary>
        [XmlElement("Values")]
        [DataMember(Name = "Values")]
        public double[] Data
        {
            // The getter returns and the setter stores the array reference itself, with no copy
            // and no change to the recorded originals; it is serialized under the name Values.
            get { return _Data; }
            set { _Data = value; }
        }

        #endregion
        #region IRevertibleValues

        /// <inheritdoc />
        [XmlIgnore]
        public override bool Changed => _Changed;

        /// <inheritdoc />
        [XmlIgnore]
        public override bool Revertible
        {
            get { return _Revertible; }
            set
            {
                // Setting the same value again returns early, so existing records survive a
                // repeated true.
                if (value == _Revertible)
                    return;
                // The assignment inside the condition stores the new flag and then branches on it.
                // Switching on starts an empty record; switching off discards the records and
                // keeps the current values, which makes those changes permanent.
                if (_Revertible = value)
                {
                    _OldValues = new Dictionary<int, double>();
                    _Changed = false;
                }
                else
                {
                    _OldValues = null;
                    _Changed = false;
                }
            }
        }

        /// <inheritdoc />
        public override bool HasChanged(int index)
        {
            return _OldValues != null && _OldValues.ContainsKey(index);
        }

        /// <inheritdoc />
        public override int[] GetRevertibleIndexes()
        {
            // Returns an empty array when tracking is off.
            return _OldValues?.Keys.ToArray() ?? new int[0];
        }

        /// <inheritdoc />
        public override void Revert(int index)
        {
            Revert(new[] { index });
        }

        /// <inheritdoc />
        public override void Revert(int[] indexes)
        {
            // Null input or tracking off makes this a no-op; indexes without a record are skipped.
            if (indexes == null || _OldValues == null)
                return;
            foreach (var index in indexes)
            {
                if (_OldValues.ContainsKey(index))
                {
                    _Data[index] = _OldValues[index];
                    _OldValues.Remove(index);
                }
                // Once every record has been restored, no later index can match, so the loop stops
                // early.
                if (_OldValues.Count == 0)
                    break;
            }
            _Changed = _OldValues.Count > 0;
        }

        /// <inheritdoc />
        public override void RevertAll()
        {
            if (_OldValues == null)
                return;
            // Writes every recorded original back to its index before the records are cleared.
            foreach (var key in _OldValues.Keys)
                _Data[key] = _OldValues[key];
            _OldValues.Clear();
            _Changed = false;
        }

        /// <inheritdoc />
        public override void Commit()
        {
            // Makes the current values the new baseline by forgetting the records; tracking stays
            // on because the dictionary is cleared rather than discarded.
            _OldValues?.Clear();
            _Changed = false;
        }

        /// <inheritdoc />
        internal override void ShiftRevertibleIndexes(int length)
        {
            // There is nothing to move when tracking is off or no index has been recorded.
            if (_OldValues == null || _OldValues.Count == 0)
                return;
            // The keys go into a new dictionary because keys cannot be changed in place while
            // enumerating. Each key moves by length, so with length 2 the records {0:a, 3:b}
            // become {2:a, 5:b}.
            var newIndex = new Dictionary<int, double>(_OldValues.Count);
            foreach (var key in _OldValues.Keys)
                newIndex.Add(key + length, _OldValues[key]);
            _OldValues = newIndex;
        }

        #endregion

        #region NumericSeries initializer

        /// <inheritdoc />
        protected internal override void Reset()
        {
            // Data and records are cleared, but a fresh empty record is created when Revertible is
            // on, so the tracking mode survives a reset; base.Reset then replaces the range and
            // properties.
            _Data = new double[0];
            _OldValues = null;
            _Changed = false;
            if (_Revertible)
                _OldValues = new Dictionary<int, double>();
            base.Reset();
        }

        /// <inheritdoc />
        public virtual bool Initialize(string rangeUri)
        {
            return Initialize(new RangeUri(rangeUri), new double[0]);
        }

        /// <inheritdoc />
        public virtual bool Initialize(RangeUri rangeUri)
        {
            return Initialize(rangeUri, new double[0]);
        }

        /// <inheritdoc />
        public virtual bool Initialize(string rangeUri, IEnumerable<double> values)
        {
            return Initialize(new RangeUri(rangeUri), values);
        }

        /// <inheritdoc />
        public virtual bool Initialize(RangeUri rangeUri, IEnumerable<double> values)
        {
            // Reset runs first so the old range, properties and records do not carry over. The
            // range text is set after the values, so it merges into the freshly reset property
            // bag.
            Reset();
            _Data = SeriesRescaler.GetValues(rangeUri, values.AsArray());
            RangeUri = rangeUri.GetUri();
            // Always reports success.
            return true;
        }
        #endregion
        #region NumericSeries constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericSeries"/> class.
        /// </summary>
        /// <param name="rangeUri">The range uri.</param>
        public NumericSeries(string rangeUri)
            : this()
        {
            // this() has already run Reset through the base constructor; Initialize resets again
            // and then loads the range.
            Initialize(rangeUri);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericSeries"/> class.
        /// </summary>
        /// <param name="rangeUri">The range uri.</param>
        public NumericSeries(RangeUri rangeUri)
            : this()
        {
            Initialize(rangeUri);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericSeries"/> class.
        /// </summary>
        /// <param name="rangeUri">The range uri.</param>
        /// <param name="values">The initial values.</param>
        public NumericSeries(string rangeUri, IEnumerable<double> values)
            : this()
        {
            Initialize(rangeUri, values);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericSeries"/> class.
        /// </summary>
        /// <param name="rangeUri">The range uri.</param>
        /// <param name="values">The initial values.</param>
        public NumericSeries(RangeUri rangeUri, IEnumerable<double> values)
            : this()
        {
            Initialize(rangeUri, values);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericSeries"/> class.
        /// </summary>
        public NumericSeries()
            : this(BaseType.NumericSeries)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericSeries"/> class.
        /// </summary>
        /// <param name="baseType">The base type of the series.</param>
        protected NumericSeries(BaseType baseType)
            : base(baseType)
        {
            // SeriesBase's constructor calls the virtual Reset, so this class's override has
            // already run before this body; the array is set empty again here.
            _Data = new double[0];
        }

        #endregion

        #region NumericSeries fields

        /// <summary>
        /// Values in range order; Size, the indexer and the exports read this array.
        /// </summary>
        private double[] _Data;
        /// <summary>
        /// True while at least one index has a recorded original, as set by the methods that edit
        /// _OldValues.
        /// </summary>
        private bool _Changed;
        private bool _Revertible;
        /// <summary>
        /// Maps an index to its value before its first tracked change; null when Revertible is off.
        /// </summary>
        private Dictionary<int, double> _OldValues;

        #endregion
    }
}
