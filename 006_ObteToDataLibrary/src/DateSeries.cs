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
    [Serializable]
    [DataContract]
    [ComDefaultInterface(typeof (_DateSeries))]
    [Guid("6380EE5E-5954-4459-BA10-65AC5F52C571")]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(TypeName = "VeldeliaDateSeries", Namespace = "java:com.lorvidex.data")]
    public class DateSeries : SeriesBase, IReadOnlyEntity<DateSeries>, IRevertibleValues<DateTime>, _DateSeries
    {
        private DateTime[] _Data;
        private bool _Changed;
        private bool _Revertible;
        private Dictionary<int, DateTime> _OldValues;

        void _DateSeries.AppendRange(ref DateTime[] values)
        {
            AppendRange(values);
        }

        void _DateSeries.PrependRange(ref DateTime[] values)
        {
            PrependRange(values);
        }

        void _DateSeries.Overlay(ref DateTime[] values, int sourceIndex, int destinationIndex, int length)
        {
            Overlay(values, sourceIndex, destinationIndex, length);
        }

        bool _DateSeries.Initialize(string rangeUri, ref DateTime[] values)
        {
            return Initialize(rangeUri, values);
        }

        #region Constructors
        /// <summary>Initializes a new instance of the <see cref="DateSeries"/> class.</summary>
        /// <param name="rangeUri">The fully qualified Range URI.</param>
        public DateSeries(string rangeUri)
            : this()
        {
            Initialize(rangeUri);
        }

        /// <summary>Initializes a new instance of the <see cref="DateSeries"/> class.</summary>
        /// <param name="rangeUri">The fully qualified Range URI.</param>
        public DateSeries(RangeUri rangeUri)
            : this()
        {
            Initialize(rangeUri);
        }

        /// <summary>Initializes a new instance of the <see cref="DateSeries"/> class.</summary>
        /// <param name="rangeUri">The fully qualified Range URI.</param>
        /// <param name="values">An enumeration of values.</param>
        public DateSeries(string rangeUri, IEnumerable<DateTime> values)
            : this()
        {
            Initialize(rangeUri, values);
        }

        /// <summary>Initializes a new instance of the <see cref="DateSeries"/> class.</summary>
        /// <param name="rangeUri">The fully qualified Range URI.</param>
        /// <param name="values">An enumeration of values.</param>
        public DateSeries(RangeUri rangeUri, IEnumerable<DateTime> values)
            : this()
        {
            Initialize(rangeUri, values);
        }

        /// <summary>Initializes a new instance of the <see cref="DateSeries"/> class.</summary>
        public DateSeries()
            : this(BaseType.DateSeries)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="DateSeries"/> class.</summary>
        protected DateSeries(BaseType baseType)
            : base(baseType)
        {
            _Data = new DateTime[0];
        }
        #endregion

        // see IExportable
        #region Export overrides
        /// <summary>Generates a DataTable from this series.</summary>
        public override DataTable ToDataTable()
        {
            var table = new DataTable {TableName = "DateSeries", MinimumCapacity = Size};
            var dates = GetIndexes();

            table.Columns.Add(new DataColumn("Index", typeof (DateTime)));
            table.Columns.Add(new DataColumn("Value", typeof (DateTime)));

            // When the date indexes do not match the value count, only the empty two-column schema
            // is returned.
            if (dates.Length != Size)
                return table;

            for (var i = 0; i < _Data.Length; i++)
            {
                var row = table.NewRow();
                row["Index"] = dates[i];
                row["Value"] = _Data[i];

                table.Rows.Add(row);
            }

            return table;
        }

        /// <summary>Generates a DataSet from this series.</summary>
        public override DataSet ToDataSet()
        {
            return ToDataTable().AsDataSet();
        }

        /// <summary>Generates an Xml string from this series.</summary>
        public override String ToXml()
        {
            return this.ConvertToXml();
        }

        /// <summary>Generates this series from a valid Xml string.</summary>
        public override void FromXml(string xml)
        {
            CopyFrom(xml.ConvertFromXml<DateSeries>());
        }

        /// <summary>Generates a Json string from this series.</summary>
        public override String ToJson()
        {
            return this.ConvertToJson();
        }

        /// <summary>Generates this series from a valid Json string.</summary>
        public override void FromJson(string json)
        {
            CopyFrom(json.ConvertFromJson<DateSeries>());
        }
        #endregion Export overrides

        // see ICopy
        #region ICopy implementation
        /// <summary>Performs a deep copy of this object.</summary>
       public virtual DateSeries Clone()
        {
            var clone = new DateSeries();
            CopyTo(clone);
            return clone;
        }

        /// <summary>Copies series values from a series to this series.</summary>
        public virtual void CopyFrom(DateSeries series)
        {
            // Properties and values are cloned so the two series do not share state. Revert
            // tracking is not copied, and a Clone starts non-revertible.
            Properties = series.Properties == null ? new DataProperties() : series.Properties.Clone();
            RangeUri = series.RangeUri;
            // The cloned array still goes through the Data setter, so its dates are converted to
            // this series' TimeZone.
            _OldValues?.Clear();
            _Changed = false;
            Data = (DateTime[]) series.Data.Clone();
        }

        /// <summary>Copies series values to a series from this series.</summary>
        public virtual void CopyTo(DateSeries series)
        {
            series.CopyFrom(this);
        }

        /// <summary>Converts a series to a specific range/scale and/or elements of a series to a specific frequency.</summary>
        /// <param name="to">One element Range Uri string representing a valid time scale.</param>
        /// <param name="options">Rescaling options. Set the appropriate flag if rescaling a native series to its parent.</param>
        public virtual DateSeries Rescale(string to, RescalingOption options = RescalingOption.None)
        {
            return Rescale(new RangeUri(to, RangeKind.Series), options);
        }

        /// <summary>Converts a series to a specific range/scale and/or elements of a series to a specific frequency.</summary>
        /// <param name="to">A RangeUri object containing instructions for rescaling.</param>
        /// <param name="options">Rescaling options. Set the appropriate flag if rescaling a native series to its parent.</param>
        public virtual DateSeries Rescale(RangeUri to, RescalingOption options = RescalingOption.None)
        {
            // Missing dates on the caller's RangeUri are filled in from this series, so the object
            // passed in is modified and keeps these dates after the call.
            if (!to.HasFromDate)
                to.FromDate = Range.FromDate;
            if (!to.HasToDate)
                to.ToDate = Range.ToDate;

            // An identical range, or no frequency change over the same dates, needs no rescaling,
            // so a copy is returned.
            if (to.Equals(Range.GetUri()) ||
                ((to.FrequencyMethod == FrequencyMethod.Default) &&
                (to.FromDate == Range.FromDate && to.ToDate == Range.ToDate)))
            {
                return Clone();
            }

            // With an unchanged frequency, a copy is only trimmed to the requested dates;
            // otherwise the rescaler builds the series first and it is then trimmed.
            var resc = to.FrequencyMethod == Range.FrequencyMethod
                ? Clone()
                : SeriesRescaler.Rescale(this, to, options);

            // A failed rescale gives null to the caller instead of a series.
            if (resc == null)
                return null;

            return resc.GetSeries(to.FromDate, to.ToDate, options);
        }

        /// <summary>Converts a series to a specific range/scale and/or elements of a series to a specific frequency.</summary>
        /// <param name="from">The lower bound date boundary of interest for a given series.</param>
        /// <param name="to">The upper bound date boundary of interest for a given series.</param>
        /// <param name="options">Rescaling options. Set the appropriate flag if rescaling a native series to its parent.</param>
        public virtual DateSeries GetSeries(DateTime from, DateTime to, RescalingOption options = RescalingOption.None)
        {
            return SeriesRescaler.GetSeries(this, from, to, options);
        }

        /// <summary>Extracts a value from a range of series values.</summary>
        /// <param name="from">The lower bound date boundary of interest for a given series.</param>
        /// <param name="to">The upper bound date boundary of interest for a given series.</param>
        /// <param name="options">Rescaling options. Set the appropriate flag if rescaling a native series to its parent.</param>
        public virtual DateTime[] GetValues(DateTime from, DateTime to, RescalingOption options = RescalingOption.None)
        {
            return SeriesRescaler.GetValues(this, from, to, options);
        }
        #endregion ICopy implementation

        // see IInsert
        #region IInsert Implementation
        /// <summary>Adds a single element to the end of a series.</summary>
        /// <param name="value">A value to add to the series.</param>
        public virtual void Append(DateTime value)
        {
            AppendRange(new[] {value});
        }

        /// <summary>Adds a sequence of elements to the end of a series.</summary>
        /// <param name="values">A collection of values.</param>
        public virtual void AppendRange(IEnumerable<DateTime> values)
        {
            SeriesRescaler.AppendRange(this, values.AsArray());
        }

        /// <summary>Adds a single element to the beginning of a series.</summary>
        /// <param name="value">A value to add to the series.</param>
        public virtual void Prepend(DateTime value)
        {
            PrependRange(new[] { value });
        }

        /// <summary>Adds a sequence of elements to the beginning of a series.</summary>
        /// <param name="values">A collection of values.</param>
        public virtual void PrependRange(IEnumerable<DateTime> values)
        {
            SeriesRescaler.PrependRange(this, values.AsArray());
        }

        /// <summary>Overwrites all values in a series with a specific value.</summary>
        /// <param name="value">A value with which to overlay the series.</param>
        public virtual void Fill(DateTime value)
        {
            // Writes directly into the array without GetLocalDateTime or revert tracking.
            _Data.Fill(value, 0, -1);
        }

        /// <summary>Overwrites series values, over a given range, with a specific value.</summary>
        /// <param name="fromIndex">The zero-based, inclusive index to start from.</param>
        /// <param name="toIndex">The zero-based, exclusive index to end at.</param>
        /// <param name="value">A value with which to overlay the series.</param>
        public virtual void FillRange(int fromIndex, int toIndex, DateTime value)
        {
            _Data.Fill(value, fromIndex, toIndex);
        }

        /// <summary>Overlays a collection of values on a series.</summary>
        /// <param name="values">A collection of values.</param>
        /// <param name="length">The requested number of elements to overlay.</param>
        public virtual void Overlay(IEnumerable<DateTime> values, int length)
        {
            var arr = values.AsArray();
            // Overlaid values are written into the array without time conversion or revert
            // tracking.
            arr.Overlay(_Data, length);
        }

        /// <summary>Overlays a collection of values on a series, starting from the indicated index values.</summary>
        /// <param name="values">A collection of values.</param>
        /// <param name="sourceIndex">The zero-based index in the enumerable object from which to start copying.</param>
        /// <param name="destinationIndex">The zero-based index in the array object from which to start copying.</param>
        /// <param name="length">The requested number of elements to overlay.</param>
        public virtual void Overlay(IEnumerable<DateTime> values, int sourceIndex, int destinationIndex, int length)
        {
            var arr = values.AsArray();
            arr.Overlay(sourceIndex, _Data, destinationIndex, length);
        }

        /// <summary>Overlays a series on the current series. The other series must be on the same time scale.</summary>
        /// <param name="series">The series to overlay on the current series.</param>
        public virtual void Merge(DateSeries series)
        {
            SeriesRescaler.Merge(this, series.Range, series.Data);
        }

        /// <summary>Sets a value at the specified date index.</summary>
        /// <param name="index">A date whose value to set.</param>
        /// <param name="value">The value to set.</param>
        public virtual void SetValue(DateTime index, DateTime value)
        {
            SeriesRescaler.SetValue(this, index, value);
        }
        #endregion IInsert Implementation

        // see IValues
        #region IValues implementation
        /// <summary>DateTime.MinValue.</summary>
        [XmlIgnore]
        public DateTime Null { get { return new DateTime(); } }

        [XmlIgnore]
        public DateTime MaxValue
        {
            get { return DateTime.MaxValue; }
        }
        [XmlIgnore]
        public DateTime MinValue
        {
            get { return DateTime.MinValue; }
        }


        /// <summary>Checks a given value representing a missing/null value.</summary>
        /// <param name="value">The value to check.</param>
        public bool IsMissing(DateTime value)
        {
            // Only DateTime.MinValue counts as missing. Its Kind is not compared, because DateTime
            // equality uses ticks only.
            return value == DateTime.MinValue;
        }
        #endregion IValues implementation

        // see IEntityObject
        #region IEntityObject implementation
        /// <summary>Validates if a series is empty.</summary>
        public override bool IsEmpty()
        {
            return Size == 0;
        }

        /// <summary>Validates if a series contains valid data.</summary>
        public override bool IsValid()
        {
            return Size > 0;
        }
        #endregion IEntityObject implementation

        // see IComparer
        #region IComparer implementation
        /// <summary>Indicates whether this object is comparable to a specified object.</summary>
        /// <param name="series">A object to compare to this series.</param>
        public virtual bool IsComparable(DateSeries series)
        {
            if (series == null)
                return false;

            // Ranges match case-insensitively, and the sizes must also be equal.
            return string.Compare(RangeUri, series.RangeUri, StringComparison.OrdinalIgnoreCase) == 0 &&
                Size == series.Size;
        }

        /// <summary>Indicates whether this object is logically equivalent to a specified object.</summary>
        /// <param name="series">A object to compare to this series.</param>
        public virtual bool SequenceEquals(DateSeries series)
        {
            return IsComparable(series) && Data.SequenceEqual(series.Data);
        }

        /// <summary>Indicates whether this object is logically equivalent to a specified object.</summary>
        /// <param name="values">A collection of elements to compare to this series.</param>
        public virtual bool SequenceEquals(IEnumerable<DateTime> values)
        {
            // Only the values are compared; the range is ignored here.
            return Data.SequenceEqual(values.AsArray());
        }
        #endregion IComparer implementation

        // see IBaseObject
        #region IBaseObject implementation
        public override IEnumerator GetEnumerator()
        {
            return _Data.GetEnumerator();
        }

        /// <summary>Gets the size of a series.</summary>
        [XmlIgnore]
        public override int Size
        {
            // Data may be set to null, so Size reports 0 instead of throwing.
            get { return _Data == null ? 0 : _Data.Length; }
        }

        /// <summary>Gets and sets the series value at a specified virtual position.</summary>
        /// <param name="index">A zero-based index into the array of values.</param>
        [XmlIgnore]
        public DateTime this[int index]
        {
            get { return _Data[index]; }
            set
            {
                // Values pass through GetLocalDateTime before storage, so the tracking equality
                // checks compare the converted value, not the caller's value.
                if (_Revertible)
                    SetRevertibleValue(index, value.GetLocalDateTime());
                else
                    _Data[index] = value.GetLocalDateTime();
            }
        }

        /// <summary>Gets and sets series values.<para/>Note: The setter replaces any existing values while the range is
        /// preserved.<para/>Important: All dates are transformed to drop microseconds. If the assignment is not clipped
        /// then subsequent equality checks may fail.</summary>
        [XmlElement("Values")]
        [DataMember(Name = "Values")]
        public DateTime[] Data
        {
            get { return _Data; }
            set
            {
                // Null or empty arrays are stored unchanged. Otherwise the values are first made
                // deserializable and then moved to this series' TimeZone, so stored dates can
                // differ from the ones assigned.
                if (value != null && value.Length > 0)
                {
                    value = value.ToDeserializableTime();
                    value = value.ToTimeZone(TimeZone);
                }
                // The converted array replaces the data, while any tracked originals stay keyed to
                // the old indexes.
                _Data = value;
            }
        }
        #endregion IBaseObject implementation

        // see IRevertibleValues
        #region IRevertibleValues Implementation
        /// <summary>Sets a value at an index location on a time scale.</summary>
        /// <param name="index">A zero-based index into the array of values.</param>
        /// <param name="newValue">The new value to be set.</param>
        public void SetRevertibleValue(int index, DateTime newValue)
        {
            // Writing the value already held records nothing, so it never creates a tracking entry
            // or sets Changed.
            if (_Data[index].Equals(newValue))
                return;
            if (_OldValues == null) { _Data[index] = newValue; return; }
            // Only the first edit of an index stores the original. Later edits leave that stored
            // original as it is.
            if (_OldValues.ContainsKey(index))   // already changed
            {
                // A write that restores the stored original drops the entry, and Changed is
                // cleared when no entries remain.
                if (_OldValues[index].Equals(newValue)) // back to original, revert all
                {
                    _OldValues.Remove(index);
                    _Changed = _OldValues.Count>0;
                }
            }
            else // the first change
            {
                _OldValues.Add(index, _Data[index]);
                _Changed = true;
            }
            _Data[index] = newValue;
        }

        /// <summary>
        /// Unlike the indexer, this method stores newValue without GetLocalDateTime. For an edited
        /// index it only adjusts the baseline, and for an unedited index it writes the data.
        /// </summary>
        public void SetOriginalValue(int index, DateTime newValue)
        {
            if (_OldValues != null && _OldValues.ContainsKey(index))
            {
                if (_Data[index].Equals(newValue))
                {
                    _OldValues.Remove(index);
                    _Changed = _OldValues.Count>0;
                }
                else
                    _OldValues[index] = newValue;
            }
            else
                _Data[index] = newValue;
        }

        public DateTime OldValue(int index)
        {
            // Outside revertible mode, or for an index with no entry, this returns the default
            // DateTime, which IsMissing treats as missing.
            return _OldValues != null && _OldValues.TryGetValue(index, out var oldValue) ? oldValue : new DateTime();
        }

        [XmlIgnore]
        public override bool Changed
        {
            get { return _Changed; }
        }

        [XmlIgnore]
        public override bool Revertible
        {
            get { return _Revertible; }
            set
            {
                // Setting the current value again returns early and keeps existing tracking. Any
                // real toggle discards the recorded originals.
                if (value == _Revertible) return;
                _Revertible = value;
                if (_Revertible)    // create the dict
                {
                    _OldValues = new Dictionary<int, DateTime>();
                    _Changed = false;
                }
                else
                {
                    _OldValues = null;
                    _Changed = false;
                }
            }
        }

        /// <summary>Indicates whether the element at the specified index has changed since it was first loaded.</summary>
        public override bool HasChanged(int index)
        {
            if (_OldValues == null)
                return false;
            return _OldValues.ContainsKey(index);
        }

        /// <summary>Gets an array of changed value indexes.</summary>
        public override int[] GetRevertibleIndexes()
        {
            // Returns an empty array instead of null when tracking is off.
            return _OldValues?.Keys.ToArray() ?? new int[0];
        }

        /// <summary>Reverts values to their original (lagged) state (the ones loaded from dB).</summary>
        /// <param name="index">The zero-based index of a value to revert.</param>
        public override void Revert(int index)
        {
            Revert(new [] {index});
        }

        /// <summary>Reverts values to their original (lagged) state (the ones loaded from dB).</summary>
        /// <param name="indexes">A list of zero-based indexes of values to revert.</param>
        public override void Revert(int[] indexes)
        {
            if (indexes == null || _OldValues == null)
                return;
            foreach (var idx in indexes)
            {
                if (_OldValues.ContainsKey(idx))
                {
                    _Data[idx] = _OldValues[idx];
                    _OldValues.Remove(idx);
                }
                // Stops early once nothing is left to revert.
                if (_OldValues.Count == 0)
                    break;
            }
            _Changed = _OldValues.Count>0;
        }

        /// <summary>Reverts values to their original (lagged) state (the ones loaded from dB).</summary>
        public override void RevertAll()
        {
            if (_OldValues == null)
                return;
            // The dictionary is only read in this loop and cleared afterwards, so enumerating Keys
            // while writing _Data is allowed.
            foreach (var idx in _OldValues.Keys)
                _Data[idx] = _OldValues[idx];
            _OldValues.Clear();
            _Changed = false;
        }

        /// <summary>Commits the changed values. Changed values can no longer be reverted back to their original (lagged) state.</summary>
        public override void Commit()
        {
            // The current values become the new baseline, and revertible mode stays on.
            _OldValues?.Clear();
            _Changed = false;
        }

        /// <summary>
        /// Keeps tracked indexes aligned after elements are inserted before them. Example: with
        /// length 2, key 5 becomes 7. A new dictionary avoids collisions between shifted and
        /// unshifted keys.
        /// </summary>
        internal override void ShiftRevertibleIndexes(int length)
        {
            if (_OldValues == null || _OldValues.Count == 0)
                return;
            var shifted = new Dictionary<int, DateTime>(_OldValues.Count);
            foreach (var key in _OldValues.Keys)
                shifted.Add(key+length, _OldValues[key]);
            _OldValues = shifted;
        }
        #endregion IRevertibleValues Implementation

        // see IReset
        #region IReset implementation
        protected internal override void Reset()
        {
            // Clears data and tracking but keeps revertible mode, with a fresh empty dictionary.
            _Data = new DateTime[0];
            _OldValues = null;
            _Changed = false;
            if (_Revertible)
                _OldValues = new Dictionary<int, DateTime>();
            base.Reset();
        }
        #endregion IReset implementation

        // see IInitialize
        #region IInitialize implementation
        public virtual bool Initialize(string rangeUri)
        {
            // A string range is parsed as a one-element Range URI.
            return Initialize(new RangeUri(rangeUri, RangeKind.Series), new DateTime[0]);
        }

        public virtual bool Initialize(RangeUri rangeUri)
        {
            return Initialize(rangeUri, new DateTime[0]);
        }

        public virtual bool Initialize(string rangeUri, IEnumerable<DateTime> values)
        {
            return Initialize(new RangeUri(rangeUri, RangeKind.Series), values);
        }

        public virtual bool Initialize(RangeUri rangeUri, IEnumerable<DateTime> values)
        {
            // Reset runs first so originals tracked against the old data do not point at indexes
            // of the new values.
            Reset();
            // The field is assigned directly, so these values skip the deserializable-time and
            // TimeZone conversion that the Data setter applies.
            _Data = SeriesRescaler.GetValues(rangeUri, values.AsArray());
            RangeUri = rangeUri.GetUri();

            return true;

        }
        #endregion IInitialize
    }
}
