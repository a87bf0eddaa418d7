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
    [ComDefaultInterface(typeof (_BooleanSeries))]
    [Guid("2436F6CD-7702-4b6a-ADE5-2842E7DEE1DB")]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(TypeName = "VeldeliaBooleanSeries", Namespace = "java:com.lorvidex.data")]
    public class BooleanSeries : SeriesBase, IReadOnlyEntity<BooleanSeries>, IRevertibleValues<bool>, _BooleanSeries
    {
        private bool[] _Data;
        private bool _Changed;
        private bool _Revertible;
        private Dictionary<int, bool> _OldValues;

        void _BooleanSeries.AppendRange(ref bool[] values)
        {
            AppendRange(values);
        }

        void _BooleanSeries.PrependRange(ref bool[] values)
        {
            PrependRange(values);
        }

        void _BooleanSeries.Overlay(ref bool[] values, int sourceIndex, int destinationIndex, int length)
        {
            Overlay(values, sourceIndex, destinationIndex, length);
        }

        bool _BooleanSeries.Initialize(string rangeUri, ref bool[] values)
        {
            return Initialize(rangeUri, values);
        }

        #region Constructors
        /// <summary>Initializes a new instance of the <see cref="BooleanSeries"/> class.</summary>
        /// <param name="rangeUri">The fully qualified Range URI.</param>
        public BooleanSeries(string rangeUri)
            : this()
        {
            Initialize(rangeUri);
        }

        /// <summary>Initializes a new instance of the <see cref="BooleanSeries"/> class.</summary>
        /// <param name="rangeUri">The fully qualified Range URI.</param>
        public BooleanSeries(RangeUri rangeUri)
            : this()
        {
            Initialize(rangeUri);
        }

        /// <summary>Initializes a new instance of the <see cref="BooleanSeries"/> class.</summary>
        /// <param name="rangeUri">The fully qualified Range URI.</param>
        /// <param name="values">An enumeration of values.</param>
        public BooleanSeries(string rangeUri, IEnumerable<bool> values)
            : this()
        {
            Initialize(rangeUri, values);
        }

        /// <summary>Initializes a new instance of the <see cref="BooleanSeries"/> class.</summary>
        /// <param name="rangeUri">The fully qualified Range URI.</param>
        /// <param name="values">An enumeration of values.</param>
        public BooleanSeries(RangeUri rangeUri, IEnumerable<bool> values)
            : this()
        {
            Initialize(rangeUri, values);
        }

        /// <summary>Initializes a new instance of the <see cref="BooleanSeries"/> class.</summary>
        public BooleanSeries()
            : this(BaseType.BooleanSeries)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="BooleanSeries"/> class.</summary>
        protected BooleanSeries(BaseType baseType)
            : base(baseType)
        {
            _Data = new bool[0];
        }
        #endregion

        // see IExportable
        #region Export overrides
        /// <summary>Generates a DataTable from this series.</summary>
        public override DataTable ToDataTable()
        {
            var table = new DataTable {TableName = "BooleanSeries", MinimumCapacity = Size};
            var dates = GetIndexes();

            table.Columns.Add(new DataColumn("Index", typeof (DateTime)));
            table.Columns.Add(new DataColumn("Value", typeof (bool)));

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
        public override string ToXml()
        {
            return this.ConvertToXml();
        }

        /// <summary>Generates this series from a valid Xml string.</summary>
        public override void FromXml(string xml)
        {
            CopyFrom(xml.ConvertFromXml<BooleanSeries>());
        }

        /// <summary>Generates a Json string from this series.</summary>
        public override string ToJson()
        {
            return this.ConvertToJson();
        }

        /// <summary>Generates this series from a valid Json string.</summary>
        public override void FromJson(string json)
        {
            CopyFrom(json.ConvertFromJson<BooleanSeries>());
        }
        #endregion Export overrides

        // see ICopy
        #region ICopy implementation
        /// <summary>Performs a deep copy of this object.</summary>
        public virtual BooleanSeries Clone()
        {
            var clone = new BooleanSeries();
            CopyTo(clone);
            return clone;
        }

        /// <summary>Copies series values from a series to this series.</summary>
        public virtual void CopyFrom(BooleanSeries series)
        {
            // Properties and values are cloned so the two series do not share mutable state.
            // Revert tracking is not copied, and a Clone starts non-revertible.
            Properties = series.Properties == null ? new DataProperties() : series.Properties.Clone();
            RangeUri = series.RangeUri;
            _OldValues?.Clear();
            _Changed = false;
            Data = (bool[]) series.Data.Clone();
        }

        /// <summary>Copies series values to a series from this series.</summary>
        public virtual void CopyTo(BooleanSeries series)
        {
            series.CopyFrom(this);
        }

        /// <summary>Converts a series to a specific range/scale and/or elements of a series to a specific frequency.</summary>
        /// <param name="to">One element Range Uri string representing a valid time scale.</param>
        /// <param name="options">Rescaling options. Set the appropriate flag if rescaling a native series to its parent.</param>
        public virtual BooleanSeries Rescale(string to, RescalingOption options = RescalingOption.None)
        {
            return Rescale(new RangeUri(to, RangeKind.Series), options);
        }

        /// <summary>Converts a series to a specific range/scale and/or elements of a series to a specific frequency.</summary>
        /// <param name="to">A RangeUri object containing instructions for rescaling.</param>
        /// <param name="options">Rescaling options. Set the appropriate flag if rescaling a native series to its parent.</param>
        public virtual BooleanSeries Rescale(RangeUri to, RescalingOption options = RescalingOption.None)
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
        public virtual BooleanSeries GetSeries(DateTime from, DateTime to, RescalingOption options = RescalingOption.None)
        {
            return SeriesRescaler.GetSeries(this, from, to, options);
        }

        /// <summary>Extracts a value from a range of series values.</summary>
        /// <param name="from">The lower bound date boundary of interest for a given series.</param>
        /// <param name="to">The upper bound date boundary of interest for a given series.</param>
        /// <param name="options">Rescaling options. Set the appropriate flag if rescaling a native series to its parent.</param>
        public virtual bool[] GetValues(DateTime from, DateTime to, RescalingOption options = RescalingOption.None)
        {
            return SeriesRescaler.GetValues(this, from, to, options);
        }
        #endregion ICopy implementation

        // see IInsert
        #region IInsert Implementation
        /// <summary>Adds a single element to the end of a series.</summary>
        /// <param name="value">A value to add to the series.</param>
        public virtual void Append(bool value)
        {
            AppendRange(new[] {value});
        }

        /// <summary>Adds a sequence of elements to the end of a series.</summary>
        /// <param name="values">A collection of values.</param>
        public virtual void AppendRange(IEnumerable<bool> values)
        {
            SeriesRescaler.AppendRange(this, values.AsArray());
        }

        /// <summary>Adds a single element to the beginning of a series.</summary>
        /// <param name="value">A value to add to the series.</param>
        public virtual void Prepend(bool value)
        {
            PrependRange(new[] {value});
        }

        /// <summary>Adds a sequence of elements to the beginning of a series.</summary>
        /// <param name="values">A collection of values.</param>
        public virtual void PrependRange(IEnumerable<bool> values)
        {
            SeriesRescaler.PrependRange(this, values.AsArray());
        }

        /// <summary>Overwrites all values in a series with a specific value.</summary>
        /// <param name="value">A value with which to overlay the series.</param>
        public virtual void Fill(bool value)
        {
            // Writes directly into the array and records no originals, even in revertible mode.
            _Data.Fill(value, 0, -1);
        }

        /// <summary>Overwrites series values, over a given range, with a specific value.</summary>
        /// <param name="fromIndex">The zero-based, inclusive index to start from.</param>
        /// <param name="toIndex">The zero-based, exclusive index to end at.</param>
        /// <param name="value">A value with which to overlay the series.</param>
        public virtual void FillRange(int fromIndex, int toIndex, bool value)
        {
            _Data.Fill(value, fromIndex, toIndex);
        }

        /// <summary>Overlays a collection of values on a series.</summary>
        /// <param name="values">A collection of values.</param>
        /// <param name="length">The requested number of elements to overlay.</param>
        public virtual void Overlay(IEnumerable<bool> values, int length)
        {
            var arr = values.AsArray();
            // Overlaid values are written into the array without revert tracking.
            arr.Overlay(_Data, length);
        }

        /// <summary>Overlays a collection of values on a series, starting from the indicated index values.</summary>
        /// <param name="values">A collection of values.</param>
        /// <param name="sourceIndex">The zero-based index in the enumerable object from which to start copying.</param>
        /// <param name="destinationIndex">The zero-based index in the array object from which to start copying.</param>
        /// <param name="length">The requested number of elements to overlay.</param>
        public virtual void Overlay(IEnumerable<bool> values, int sourceIndex, int destinationIndex, int length)
        {
            var arr = values.AsArray();
            arr.Overlay(sourceIndex, _Data, destinationIndex, length);
        }

        /// <summary>Overlays a series on the current series. The other series must be on the same time scale.</summary>
        /// <param name="series">The series to overlay on the current series.</param>
        public virtual void Merge(BooleanSeries series)
        {
            SeriesRescaler.Merge(this, series.Range, series.Data);
        }

        /// <summary>Sets a value at the specified date index.</summary>
        /// <param name="index">A date whose value to set.</param>
        /// <param name="value">The value to set.</param>
        public virtual void SetValue(DateTime index, bool value)
        {
            SeriesRescaler.SetValue(this, index, value);
        }
        #endregion IInsert Implementation

        // see IValues
        #region IValues implementation
        /// <summary>Returns the value representing "no data".</summary>
        [XmlIgnore]
        public bool Null { get { return false; } }

        /// <summary>Returns a string representation of the false boolean value.</summary>
        [XmlIgnore]
        public string FalseString
        {
            get { return Boolean.FalseString; }
        }

        /// <summary>Returns a string representation of the true boolean value.</summary>
        [XmlIgnore]
        public string TrueString
        {
            get { return Boolean.TrueString; }
        }

        /// <summary>Checks a given value representing a missing/null value.</summary>
        /// <param name="value">The value to check.</param>
        public bool IsMissing(bool value)
        {
            return false;
        }
        #endregion IValues implementation

        // see IEntityObject
        #region IEntityObject implementation
        /// <summary>Validates if a series is empty.</summary>
        public override bool IsEmpty()
        {
            return Size == 0;
        }

        /// <summary>Validates if a series is valid.</summary>
        public override bool IsValid()
        {
            return Size > 0;
        }

        public override IEnumerator GetEnumerator()
        {
            return _Data.GetEnumerator();
        }
        #endregion IEntityObject implementation

        // see IComparer
        #region IComparer implementation
        /// <summary>Indicates whether this object is comparable to a specified object.</summary>
        /// <param name="series">A object to compare to this series.</param>
        public virtual bool IsComparable(BooleanSeries series)
        {
            if (series == null)
                return false;

            // Ranges match case-insensitively, and the sizes must also be equal.
            return string.Compare(RangeUri, series.RangeUri, StringComparison.OrdinalIgnoreCase) == 0 &&
                Size == series.Size;
        }

        /// <summary>Indicates whether this object is logically equivalent to a specified object.</summary>
        /// <param name="series">A object to compare to this series.</param>
        public virtual bool SequenceEquals(BooleanSeries series)
        {
            return IsComparable(series) && Data.SequenceEqual(series.Data);
        }

        /// <summary>Indicates whether this object is logically equivalent to a specified object.</summary>
        /// <param name="values">A collection of elements to compare to this series.</param>
        public virtual bool SequenceEquals(IEnumerable<bool> values)
        {
            // Only the values are compared; the range is ignored here, unlike the overload that
            // takes a series.
            return Data.SequenceEqual(values.AsArray());
        }
        #endregion IComparer implementation

        // see IBaseObject
        #region IBaseObject implementation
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
        public bool this[int index]
        {
            get { return _Data[index]; }
            set
            {
                // Only the indexer routes writes through tracking. Bulk operations such as Fill,
                // Overlay and the Data setter do not.
                if (_Revertible)
                    SetRevertibleValue(index, value);
                else
                    _Data[index] = value;
            }
        }

        /// <summary>Gets and sets series values.<para/>Note: The setter replaces any existing values while the range is
        /// preserved.</summary>
        [XmlElement("Values")]
        [DataMember(Name = "Values")]
        public bool[] Data
        {
            get { return _Data; }
            // Replaces the array as given, with no copy. The range and any tracked originals are
            // left untouched.
            set { _Data = value; }
        }
        #endregion IBaseObject implementation

        // see IRevertibleValues
        #region IRevertibleValues Implementation
        /// <summary>Sets a value at an index location on a time scale.</summary>
        /// <param name="index">A zero-based index into the array of values.</param>
        /// <param name="newValue">The new value to be set.</param>
        public void SetRevertibleValue(int index, bool newValue)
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
                // A write that restores the stored original drops the entry. Example: index 3
                // starts false, set to true gives {3:false} and Changed; set back to false removes
                // it, and Changed is cleared if no other entries remain.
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
        /// Replaces the baseline without counting as an edit. For an edited index, the entry is
        /// dropped once the current value equals the new baseline; otherwise only the stored
        /// original is replaced. For an unedited index, the data itself is written.
        /// </summary>
        public void SetOriginalValue(int index, bool newValue)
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

        /// <summary>
        /// Outside revertible mode this returns false. In revertible mode, an index with no entry
        /// throws KeyNotFoundException, so check HasChanged first.
        /// </summary>
        public bool OldValue(int index)
        {
            if (_OldValues == null)
                return false;
            return _OldValues.TryGetValue(index, out var oldValue) && oldValue;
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
            // Setting the current value again returns early and keeps existing tracking. Any real
            // toggle discards the recorded originals, so edits made before disabling can no longer
            // be reverted.
            set
            {
                if (value == _Revertible) return;
                _Revertible = value;
                if (_Revertible)    // create the dict
                {
                    _OldValues = new Dictionary<int, bool>();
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
                // Stops early once nothing is left to revert, since the remaining indexes cannot
                // match.
                if (_OldValues.Count == 0)
                    break;
            }
            // Changed reflects only whether entries remain after the reverts.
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
        /// length 2, an original stored at key 5 moves to key 7. A new dictionary is built because
        /// keys cannot be changed in place, and adding shifted keys to the same dictionary could
        /// collide with existing ones.
        /// </summary>
        internal override void ShiftRevertibleIndexes(int length)
        {
            if (_OldValues == null || _OldValues.Count == 0)
                return;
            var shifted = new Dictionary<int, bool>(_OldValues.Count);
            foreach (var key in _OldValues.Keys)
                shifted.Add(key+length, _OldValues[key]);
            _OldValues = shifted;
        }
        #endregion IRevertibleValues Implementation

        // see IReset
        #region IReset implementation
        protected internal override void Reset()
        {
            // Clears data and tracking but keeps revertible mode. A fresh empty dictionary is
            // created, so later edits are still recorded.
            _Data = new bool[0];
            _OldValues = null;
            _Changed = false;
            if (_Revertible)
                _OldValues = new Dictionary<int, bool>();
            base.Reset();
        }
        #endregion IReset implementation

        // see IInitialize
        #region IInitialize implementation
        public virtual bool Initialize(string rangeUri)
        {
            // A string range is parsed as a one-element Range URI.
            return Initialize(new RangeUri(rangeUri, RangeKind.Series), new bool[0]);
        }

        public virtual bool Initialize(RangeUri rangeUri)
        {
            return Initialize(rangeUri, new bool[0]);
        }

        public virtual bool Initialize(string rangeUri, IEnumerable<bool> values)
        {
            return Initialize(new RangeUri(rangeUri, RangeKind.Series), values);
        }

        public virtual bool Initialize(RangeUri rangeUri, IEnumerable<bool> values)
        {
            // Reset runs first so originals tracked against the old data do not point at indexes
            // of the new values.
            Reset();
            // The field is assigned directly, which skips the Data setter.
            _Data = SeriesRescaler.GetValues(rangeUri, values.AsArray());
            RangeUri = rangeUri.GetUri();

            return true;

        }
        #endregion IInitialize
    }
}
