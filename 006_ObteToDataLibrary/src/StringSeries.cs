using System;
using System.Collections;
using System.Linq;
using System.Data;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.DataLibrary
{
    [Serializable]
    [DataContract]
    [Guid("4C46F197-906D-4511-9837-73162C885AF5")]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(_StringSeries))]
    [XmlType(TypeName = "VeldeliaStringSeries", Namespace = "java:com.lorvidex.data")]
    public class StringSeries : SeriesBase, ICloneable<StringSeries>,
        IEntity<StringSeries>, IRevertibleValues<string>, IValues<string>, _StringSeries
    {
        private string[] _Data;
        private bool _Changed;
        private bool _Revertible;
        private Dictionary<int, string> _OldValues;

        #region _StringSeries interface implementation.

        void _StringSeries.AppendRange(ref string[] values)
        {
            AppendRange(values);
        }

        void _StringSeries.PrependRange(ref string[] values)
        {
            PrependRange(values);
        }

        void _StringSeries.Overlay(ref string[] values,
            int sourceIndex, int destinationIndex, int length)
        {
            Overlay(values, sourceIndex, destinationIndex, length);
        }

        bool _StringSeries.Initialize(string rangeUri, ref string[] values)
        {
            return Initialize(rangeUri, values);
        }

        #endregion

        #region Implementation & overrides.

        public override DataTable ToDataTable()
        {
            var dataTable = new DataTable { TableName = "StringSeries", MinimumCapacity = Size };
            var indexes = GetIndexes();
            dataTable.Columns.Add(new DataColumn("Index", typeof(DateTime)));
            dataTable.Columns.Add(new DataColumn("Value", typeof(String)));
            // A date list whose length differs from the data gives a table with its columns but no
            // rows, so rows are never added with mismatched dates.
            if (indexes.Length != Size) { return dataTable; }
            for (var i = 0; i < _Data.Length; i++)
            {
                var row = dataTable.NewRow();
                row["Index"] = indexes[i];
                row["Value"] = (object)_Data[i] ?? DBNull.Value;
                dataTable.Rows.Add(row);
            }
            return dataTable;
        }

        public override DataSet ToDataSet()
        {
            var dataTable = ToDataTable();
            return dataTable.AsDataSet();
        }

        public override string ToXml()
        {
            return this.ConvertToXml();
        }

        public override void FromXml(string xml)
        {
            CopyFrom(xml.ConvertFromXml<StringSeries>());
        }

        public override string ToJson()
        {
            return this.ConvertToJson();
        }

        public override void FromJson(string json)
        {
            CopyFrom(json.ConvertFromJson<StringSeries>());
        }

        #endregion

        #region IEntity implementation.

        public virtual StringSeries Clone()
        {
            var series = new StringSeries();
            CopyTo(series);
            return series;
        }

        public virtual void CopyFrom(StringSeries series)
        {
            // A source without properties still leaves this series with a fresh, non-null property
            // set.
            Properties = series.Properties != null ? series.Properties.Clone() : new DataProperties();
            RangeUri = series.RangeUri;
            // The array is cloned so the two series never share value storage. The strings
            // themselves are immutable, so sharing them is harmless.
            Data = (String[])series.Data.Clone();
            _OldValues = _Revertible ? new Dictionary<int, string>() : null;
            _Changed = false;
        }

        public virtual void CopyTo(StringSeries series)
        {
            series.CopyFrom(this);
        }

        #endregion

        #region Rescaling.

        public virtual StringSeries Rescale(string to, RescalingOption options = RescalingOption.None)
        {
            return Rescale(new RangeUri(to), options);
        }

        public virtual StringSeries Rescale(RangeUri to, RescalingOption options = RescalingOption.None)
        {
            // A target range without dates takes them from this series, so only the frequency has
            // to be given. The target object passed in is changed by this.
            if (!to.HasFromDate) { to.FromDate = Range.FromDate; }
            if (!to.HasToDate) { to.ToDate = Range.ToDate; }
            // Return a clone of this one if it's being rescaled to itself.
            if (to.Equals(Range.GetUri()) ||
                (to.FrequencyMethod == FrequencyMethod.Default &&
                 to.FromDate == Range.FromDate && to.ToDate == Range.ToDate))
            {
                return Clone();
            }
            // With the same frequency no rescaling is needed; a clone is only cut down to the
            // target dates.
            var series = to.FrequencyMethod == Range.FrequencyMethod
                ? Clone() : SeriesRescaler.Rescale(this, to, options);
            // A failed rescale is passed on as null rather than as an empty series.
            if (series == null) { return null; }
            return series.GetSeries(to.FromDate, to.ToDate, options);
        }

        public virtual StringSeries GetSeries(DateTime from, DateTime to,
            RescalingOption options = RescalingOption.None)
        {
            return SeriesRescaler.GetSeries(this, from, to, options);
        }

        public virtual string[] GetValues(DateTime from, DateTime to,
            RescalingOption options = RescalingOption.None)
        {
            return SeriesRescaler.GetValues(this, from, to, options);
        }

        #endregion

        #region Data appending and overlaying.

        /// <summary>
        /// Appends a value to this series with the frequency method and
        /// frequency factor of this series.
        /// </summary>
        /// <param name="value">The value to be appended to this series.</param>
        public virtual void Append(string value)
        {
            AppendRange(new [] { value });
        }

        /// <summary>
        /// Appends a collection of values to this series with the frequency
        /// method and frequency factor of this series.
        /// </summary>
        /// <param name="values">The values to be appended to this series.</param>
        public virtual void AppendRange(IEnumerable<string> values)
        {
            SeriesRescaler.AppendRange(this, values.AsArray());
        }

        /// <summary>
        /// Prepends a value to this series with the frequency method and
        /// frequency factor of this series.
        /// </summary>
        /// <param name="value">The value to be prepended to this series.</param>
        public virtual void Prepend(string value)
        {
            PrependRange(new [] { value });
        }

        /// <summary>
        /// Prepends a collection of values to this series with the frequency
        /// method and frequency factor of this series.
        /// </summary>
        /// <param name="values">The values to be prepended to this series.</param>
        public virtual void PrependRange(IEnumerable<string> values)
        {
            SeriesRescaler.PrependRange(this, values.AsArray());
        }

        /// <summary>
        /// Populates all the values in this series with the specified value.
        /// </summary>
        /// <param name="value">The series value.</param>
        public virtual void Fill(string value)
        {
            // Passing -1 as the end index is how the whole array is filled.
            RescalerBase.Fill(_Data, value, 0, -1);
        }

        /// <summary>
        /// Populates the values in the range from the starting index to the
        /// ending index with the specified value.
        /// </summary>
        /// <param name="fromIndex">The starting index, 0 based.</param>
        /// <param name="toIndex">The ending index, exclusive.</param>
        /// <param name="value">The specified value.</param>
        public virtual void FillRange(int fromIndex, int toIndex, string value)
        {
            RescalerBase.Fill(_Data, value, fromIndex, toIndex);
        }

        /// <summary>
        /// Overlays the values to this series, up to the specified length,
        /// starting at index 0.
        /// </summary>
        /// <param name="values">The values for overlaying.</param>
        /// <param name="length">The length of data to overlay.</param>
        public virtual void Overlay(IEnumerable<string> values, int length)
        {
            RescalerBase.Overlay(values.AsArray(), _Data, length);
        }

        /// <summary>
        /// Overlays the values to this series, up to the specified range,
        /// starting at the specified source index.
        /// </summary>
        /// <param name="values">The values for overlaying.</param>
        /// <param name="sourceIndex">The source start index, where to start the overlay.</param>
        /// <param name="destinationIndex">The destination start index, where to start the copy.</param>
        /// <param name="length">The length of data to overlay.</param>
        public virtual void Overlay(IEnumerable<string> values,
            int sourceIndex, int destinationIndex, int length)
        {
            RescalerBase.Overlay(values.AsArray(), sourceIndex, _Data, destinationIndex, length);
        }

        #endregion

        #region Merging and setting values.

        /// <summary>
        /// Merges another series into this one. If a desination time slot
        /// already has data, this will be overwritten.
        /// </summary>
        /// <param name="series">The series to be merged into this one.</param>
        public virtual void Merge(StringSeries series)
        {
            // Only the other series' range and values are passed, so its properties and revert
            // cache are not merged.
            SeriesRescaler.Merge(this, series.Range, series.Data);
        }

        /// <summary>
        /// Sets the value for the date at the specified index.
        /// </summary>
        /// <param name="index">The date index.</param>
        /// <param name="value">The value.</param>
        public virtual void SetValue(DateTime index, string value)
        {
            SeriesRescaler.SetValue(this, index, value);
        }

        #endregion

        #region Helper methods.

        [XmlIgnore]
        public string Null
        {
            get { return null; }
        }

        [XmlIgnore]
        public string Empty
        {
            get { return String.Empty; }
        }

        public bool IsMissing(string value)
        {
            // Null and the empty string both count as missing, matching the Null and Empty
            // helpers.
            return String.IsNullOrEmpty(value);
        }

        public override bool IsEmpty()
        {
            return Size == 0;
        }

        public override bool IsValid()
        {
            return Size > 0;
        }

        public virtual bool IsComparable(StringSeries series)
        {
            // Range strings are compared without regard to case, and the sizes must match too.
            return series != null &&
                String.Compare(RangeUri, series.RangeUri, StringComparison.OrdinalIgnoreCase) == 0
                && Size == series.Size;
        }

        public virtual bool SequenceEquals(StringSeries series)
        {
            return IsComparable(series) && Data.SequenceEqual(series.Data);
        }

        public virtual bool SequenceEquals(IEnumerable<string> values)
        {
            // No range check is made here, so only the values and their order are compared.
            return Data.SequenceEqual((values.AsArray()));
        }

        public override IEnumerator GetEnumerator()
        {
            return _Data.GetEnumerator();
        }

        #endregion

        #region IValue implementation.

        [XmlIgnore]
        public override int Size
        {
            // A null array counts as size zero rather than throwing.
            get { return _Data != null ? _Data.Length : 0; }
        }

        /// <summary>
        /// Gets/sets the value at the specified 0-based index.
        /// </summary>
        /// <param name="index">The zero-based index.</param>
        /// <returns>The value as a string at the given index.</returns>
        [XmlIgnore]
        public string this[int index]
        {
            get { return _Data[index]; }
            set
            {
                // With tracking on, writes go through the cache so they can be reverted; with
                // tracking off they go straight into the data array.
                if (_Revertible) { SetRevertibleValue(index, value); return; }
                _Data[index] = value;
            }
        }

        [XmlElement(ElementName = "Values")]
        [DataMember(Name = "Values")]
        public String[] Data
        {
            get { return _Data; }
            set { _Data = value; }
        }

        public void SetRevertibleValue(int index, string newValue)
        {
            // Assigning the value already stored is a no-op, so the cache and the change flag stay
            // untouched and no old value is recorded for an unchanged slot.
            if (String.CompareOrdinal(_Data[index], newValue) == 0) { return; }
            if (_OldValues == null) { _Data[index] = newValue; return; }
            // The cache keeps only the first value an index had since the last commit or revert,
            // so later edits overwrite the data but never the cached original.
            if (_OldValues.ContainsKey(index))
            {
                // Setting an index back to its cached original removes the entry, so the change
                // flag reflects only slots that still differ from their originals.
                if (String.CompareOrdinal(_OldValues[index], newValue) == 0)
                {
                    _OldValues.Remove(index);
                    // If dictionary is not empty, then the series is changed.
                    _Changed = _OldValues.Count > 0;
                }
            }
            else { _OldValues.Add(index, _Data[index]); _Changed = true; }
            _Data[index] = newValue;
        }

        public void SetOriginalValue(int index, string newValue)
        {
            // While an index has a pending edit, the new original replaces only the cached value
            // and the edited data stays as it is. If the new original equals the current data, the
            // slot is no longer changed and leaves the cache.
            if (_OldValues != null && _OldValues.ContainsKey(index))
            {
                if (String.CompareOrdinal(_Data[index], newValue) == 0)
                {
                    _OldValues.Remove(index);
                    // If dictionary is not empty, then the series is changed.
                    _Changed = _OldValues.Count > 0;
                }
                else { _OldValues[index] = newValue; }
            }
            else { _Data[index] = newValue; }
        }

        public string OldValue(int index)
        {
            // Null is returned when tracking is off or the index has no cached entry.
            return _OldValues != null && _OldValues.TryGetValue(index, out var oldValue) ? oldValue : null;
        }

        #endregion

        #region IRevertible implementation.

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
                // Setting the same value returns early, so switching tracking on again never drops
                // a cache that already holds edits.
                if (value == _Revertible) { return; }
                _Revertible = value;
                // Turning tracking on or off discards every pending original without writing it
                // back, so edits made so far become the current data.
                if (_Revertible)
                {
                    // Need a new empty cache.
                    _OldValues = new Dictionary<int, string>();
                    _Changed = false;
                }
                else { _OldValues = null; _Changed = false; }
            }
        }

        public override bool HasChanged(int index)
        {
            return _OldValues != null && _OldValues.ContainsKey(index);
        }

        public override int[] GetRevertibleIndexes()
        {
            return _OldValues?.Keys.ToArray() ?? new int[0];
        }

        public override void Revert(int index)
        {
            Revert(new [] { index });
        }

        public override void Revert(int[] indexes)
        {
            // No cache, just return...
            if (indexes == null || _OldValues == null) { return; }
            // Revert each of the specified indexes, one-by-one.
            foreach (var index in indexes)
            {
                if (_OldValues.ContainsKey(index))
                {
                    _Data[index] = _OldValues[index];
                    _OldValues.Remove(index);
                }
                // Stops early once the cache is empty, since no index left in the array can have
                // anything to revert.
                if (_OldValues.Count == 0) { break; }
            }
            // The change flag is recomputed from whatever entries remain, so a partial revert can
            // leave the series still changed.
            _Changed = _OldValues.Count > 0;
        }

        public override void RevertAll()
        {
            // No cache, just return...
            if (_OldValues == null) { return; }
            // Revert all indexes in the cache.
            foreach (var index in _OldValues.Keys)
            {
                _Data[index] = _OldValues[index];
            }
            // Clear the cache only.
            _OldValues.Clear();
            _Changed = false;
        }

        /// <summary>
        /// Commits all original values of changed values.
        /// </summary>
        public override void Commit()
        {
            // Unlike a revert, a commit keeps the current data and only forgets the originals, so
            // tracked edits become permanent.
            _OldValues?.Clear();
            _Changed = false;
        }

        /// <summary>
        /// Rebuilds the cache with every key moved by length, so cached originals stay on their
        /// values after the data array shifts. For example, key 2 with length 3 becomes key 5.
        /// </summary>
        internal override void ShiftRevertibleIndexes(int length)
        {
            if (_OldValues == null || _OldValues.Count == 0) { return; }
            // A new dictionary is built because changing keys while enumerating the old one is not
            // allowed.
            var newValues = new Dictionary<int, string>(_OldValues.Count);
            foreach (var index in _OldValues.Keys)
            {
                newValues.Add(index + length, _OldValues[index]);
            }
            _OldValues = newValues;
        }

        #endregion

        #region IReset implementation.

        protected internal override void Reset()
        {
            _Data = new String[0];
            _OldValues = null;
            _Changed = false;
            // Reset keeps the tracking mode, so a tracking series starts again with an empty cache
            // instead of a null one.
            if (_Revertible) { _OldValues = new Dictionary<int, string>(); }
            base.Reset();
        }

        #endregion

        #region IInitialize implementation.

        public virtual bool Initialize(string rangeUri)
        {
            return Initialize(new RangeUri(rangeUri), new String[0]);
        }

        public virtual bool Initialize(RangeUri rangeUri)
        {
            return Initialize(rangeUri, new String[0]);
        }

        public virtual bool Initialize(string rangeUri, IEnumerable<string> values)
        {
            return Initialize(new RangeUri(rangeUri), values);
        }

        public virtual bool Initialize(RangeUri rangeUri, IEnumerable<string> values)
        {
            // Reset runs first so that old data, the revert cache and base state never carry into
            // the new range.
            Reset();
            _Data = SeriesRescaler.GetValues(rangeUri, values.AsArray());
            RangeUri = rangeUri.GetUri();
            return true;
        }

        #endregion

        public StringSeries(string rangeUri) : this() { Initialize(rangeUri); }
        public StringSeries(RangeUri rangeUri) : this() { Initialize(rangeUri); }
        public StringSeries(string rangeUri, IEnumerable<string> values) : this() { Initialize(rangeUri, values); }
        public StringSeries(RangeUri rangeUri, IEnumerable<string> values) : this() { Initialize(rangeUri, values); }
        public StringSeries() : this(BaseType.StringSeries) { }
        /// <summary>
        /// Starting with an empty array keeps Size and the enumerator working before any
        /// initialisation.
        /// </summary>
        protected StringSeries(BaseType baseType) : base(baseType) { _Data = new string[0]; }
    }
}
