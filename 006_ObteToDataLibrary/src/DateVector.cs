/*
 * Keeps an array of DateTime values bound to a vector range URI. Initialize resets the instance,
 * gets the values for the range from VectorRescaler and stores the URI. Appending, prepending,
 * merging and rescaling go through VectorRescaler, while fill and overlay write the array through
 * RescalerBase. Values set through the indexer pass through CoreGlobals.GetLocalDateTime, and
 * non-empty arrays assigned to Data are converted with this vector's TimeZone. Optional change
 * tracking keeps each index's value before its first edit in _OldValues for Revert, RevertAll and
 * Commit, and DateTime.MinValue serves as both the missing marker and Null.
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
using _BaseGlobals = ObteTo.Gdm.Base.BaseGlobals;

namespace ObteTo.DataLibrary
{
    /// <summary>
    /// Date vector, stores multiple datetime values in evenly spaced vector intervals referenced by the RangeUri
    /// </summary>
    /// <remarks>
    /// This class is not intented to be inherited.
    /// </remarks>
    [Serializable]
    [DataContract]
    [Guid("5B28B5EF-F13F-43c6-9BE7-65BC903ABB76")]
    [ComDefaultInterface(typeof(_DateVector))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType("VeldeliaDateVector", Namespace = "java:com.lorvidex.data")]
    public class DateVector : VectorBase,
        IEntity<DateVector>, IValues<DateTime>, IRevertibleValues<DateTime>,
        // COM friendly interface
        _DateVector
    {
        #region Fields

        /// <summary>
        /// Values
        /// </summary>
        private DateTime[] _Data;

        #endregion

        #region COM Interface

        /// <summary>
        /// The explicit _DateVector members take arrays by ref for COM callers and forward them to
        /// the public overloads; the caller's array variable is never reassigned.
        /// </summary>
        void _DateVector.AppendRange(ref DateTime[] values)
        {
            AppendRange(values);
        }
        void _DateVector.PrependRange(ref DateTime[] values)
        {
            PrependRange(values);
        }
        void _DateVector.Overlay(ref DateTime[] values, int sourceIndex, int destinationIndex, int length)
        {
            Overlay(values, sourceIndex, destinationIndex, length);
        }
        bool _DateVector.Initialize(string rangeUri, ref DateTime[] values)
        {
            return Initialize(rangeUri, values);
        }

        #endregion

        #region Conversion

        /// <summary>
        /// Convert to a DataTable
        /// </summary>
        /// <returns>DataTable</returns>
        public override DataTable ToDataTable()
        {
            DataTable dataTable = new DataTable
            {
                TableName = nameof(DateVector),
                MinimumCapacity = Size
            };
            int[] indexes = GetIndexes();

            dataTable.Columns.Add(new DataColumn("Index", typeof(int)));
            dataTable.Columns.Add(new DataColumn("Value", typeof(DateTime)));

            // If the base class's index count differs from the number of values, the result is a
            // table with its Index and Value columns but no rows.
            if (indexes.Length != Size)
            {
                return dataTable;
            }

            // Each row pairs the index and value at the same position; for example, indexes {4, 5}
            // with two dates give rows (4, first date) and (5, second date).
            for (int i = 0; i < _Data.Length; i++)
            {
                DataRow row = dataTable.NewRow();
                row["Index"] = indexes[i];
                row["Value"] = _Data[i];
                dataTable.Rows.Add(row);
            }

            return dataTable;
        }
        public override DataSet ToDataSet()
        {
            return ToDataTable().AsDataSet();
        }
        public override string ToXml()
        {
            return _BaseGlobals.ConvertToXml(this);
        }
        public override void FromXml(string xml)
        {
            // FromXml and FromJson copy a freshly deserialized vector into this one, so the values
            // pass through this instance's Data setter, Revertible is kept and recorded old values
            // are cleared.
            CopyFrom(_BaseGlobals.ConvertFromXml<DateVector>(xml));
        }
        public override string ToJson()
        {
            return _BaseGlobals.ConvertToJson(this);
        }
        public override void FromJson(string json)
        {
            CopyFrom(_BaseGlobals.ConvertFromJson<DateVector>(json));
        }

        #endregion

        #region ICloneable Implementation

        /// <summary>
        /// Revertible is not copied by CopyFrom, so every clone starts without change tracking.
        /// </summary>
        public virtual DateVector Clone()
        {
            DateVector clone = new DateVector();
            this.CopyTo(clone);
            return clone;
        }

        #endregion

        #region ICopyable Implementation

        public virtual void CopyFrom(DateVector series)
        {
            Properties = series.Properties != null ? series.Properties.Clone() : new DataProperties();
            RangeUri = series.RangeUri;
            _OldValues?.Clear();
            _Changed = false;
            // Assigning the cloned array through Data, after Properties and RangeUri, runs the
            // setter's ToDeserializableTime and ToTimeZone steps with whatever TimeZone this
            // instance has at that point; a null source array throws here.
            Data = (DateTime[])series.Data.Clone();
        }
        public virtual void CopyTo(DateVector series)
        {
            series.CopyFrom(this);
        }

        #endregion

        #region IRescalable<DateVector> Implementation

        public virtual DateVector Rescale(string to, RescalingOption options = RescalingOption.None)
        {
            return Rescale(new RangeUri(to, RangeKind.Vector), options);
        }
        /// <summary>
        /// Any start or end that to lacks is copied from the current range first; for example, a
        /// current range 5..20 and a target with only a start of 0 give 0..20, which differs and is
        /// rescaled. An equal or default target returns the plain clone.
        /// </summary>
        public virtual DateVector Rescale(RangeUri to, RescalingOption options = RescalingOption.None)
        {
            DateVector result = Clone();
            if (!to.HasStartValue) to.StartValue = Range.StartValue;
            if (!to.HasEndValue) to.EndValue = Range.EndValue;
            if (to.Equals(Range.GetUri()) || to.IsDefault) return result;
            if (result != null)
            {
                result = VectorRescaler.GetVector(result, to.StartValue, to.EndValue, options);
            }
            return result;
        }
        public virtual DateVector GetVector(int startValue, int endValue, RescalingOption options = RescalingOption.None)
        {
            return VectorRescaler.GetVector(this, startValue, endValue, options);
        }
        public virtual DateTime[] GetValues(int startValue, int endValue, RescalingOption options = RescalingOption.None)
        {
            return VectorRescaler.GetValues(this, startValue, endValue, options);
        }

        #endregion

        #region IValues<DateTime> Implementation

        public virtual void Append(DateTime value)
        {
            // One value becomes a one-element array so single and bulk appends share the
            // VectorRescaler path; Prepend works the same way.
            AppendRange(new[] { value });
        }
        public virtual void AppendRange(IEnumerable<DateTime> values)
        {
            VectorRescaler.AppendRange(this, values.AsArray());
        }
        public virtual void Prepend(DateTime value)
        {
            PrependRange(new[] { value });
        }
        public virtual void PrependRange(IEnumerable<DateTime> values)
        {
            VectorRescaler.PrependRange(this, values.AsArray());
        }
        public virtual void Fill(DateTime value)
        {
            // Fill, FillRange and both Overlay overloads hand _Data to RescalerBase directly, so
            // this class applies neither GetLocalDateTime nor change tracking to what they write.
            RescalerBase.Fill(_Data, value, 0, -1);
        }
        public virtual void FillRange(int fromIndex, int toIndex, DateTime value)
        {
            RescalerBase.Fill(_Data, value, fromIndex, toIndex);
        }
        public virtual void Overlay(IEnumerable<DateTime> values, int length)
        {
            RescalerBase.Overlay(values.AsArray<DateTime>(), _Data, length);
        }
        public virtual void Overlay(IEnumerable<DateTime> values, int sourceIndex, int destinationIndex, int length)
        {
            RescalerBase.Overlay(values.AsArray<DateTime>(), sourceIndex, _Data, destinationIndex, length);
        }
        public virtual void Merge(DateVector vector)
        {
            // Only the other vector's range and array take part; its TimeZone, properties and
            // tracking are not passed.
            VectorRescaler.Merge(this, vector.Range, vector.Data);
        }
        public virtual void SetValue(int index, DateTime value)
        {
            VectorRescaler.SetValue(this, index, value);
        }

        #endregion

        #region IInterval Implementation

        /// <summary>
        /// Null is default(DateTime), which equals DateTime.MinValue, so IsMissing reports Null as
        /// missing.
        /// </summary>
        [XmlIgnore]
        public DateTime Null { get { return default(DateTime); } }
        [XmlIgnore]
        public DateTime MaxValue { get { return DateTime.MaxValue; } }
        [XmlIgnore]
        public DateTime MinValue { get { return DateTime.MinValue; } }

        #endregion

        #region ISupportMissing Implementation

        /// <summary>
        /// Only DateTime.MinValue counts as missing; the == operator compares ticks, so a zero-tick
        /// value of any Kind matches.
        /// </summary>
        public bool IsMissing(DateTime value)
        {
            return value == DateTime.MinValue;
        }

        #endregion

        #region ISupportEmpty Implementation

        /// <summary>
        /// A null _Data gives Size 0, so it counts as empty and not valid.
        /// </summary>
        public override bool IsEmpty()
        {
            return Size == 0;
        }
        public override bool IsValid()
        {
            return Size > 0;
        }

        #endregion

        #region IEnumerable<DateTime> Implementation

        /// <summary>
        /// Range URIs are matched as strings ignoring case and sizes must agree; only
        /// SequenceEquals(DateVector) goes on to compare the dates, and SequenceEquals(values)
        /// skips the range check altogether.
        /// </summary>
        public virtual bool IsComparable(DateVector vector)
        {
            return vector != null &&
                string.Compare(RangeUri, vector.RangeUri, StringComparison.OrdinalIgnoreCase) == 0 &&
                Size == vector.Size;
        }
        public virtual bool SequenceEquals(DateVector vector)
        {
            return IsComparable(vector) &&
                Data.SequenceEqual(vector.Data);
        }
        public virtual bool SequenceEquals(IEnumerable<DateTime> values)
        {
            return Data.SequenceEqual(values.AsArray());
        }
        public override IEnumerator GetEnumerator()
        {
            return _Data.GetEnumerator();
        }

        #endregion

        #region IArray<DateTime> Implementation

        /// <summary>
        /// Size
        /// </summary>
        [XmlIgnore]
        public override int Size
        {
            get { return _Data?.Length ?? 0; }
        }
        /// <summary>
        /// Get a single interval value by index
        /// </summary>
        [XmlIgnore]
        public DateTime this[int index]
        {
            get { return _Data[index]; }
            // Incoming values are converted with CoreGlobals.GetLocalDateTime first, so
            // SetRevertibleValue compares and records against the converted value, and both paths
            // store the same result.
            set
            {
                if (_Revertible)
                {
                    SetRevertibleValue(index, CoreGlobals.GetLocalDateTime(value));
                }
                else
                {
                    _Data[index] = CoreGlobals.GetLocalDateTime(value);
                }
            }
        }
        /// <summary>
        /// Get the underlying array of interval ToValues (not a copy!)
        /// </summary>
        [XmlElement("Values")]
        [DataMember(Name = "Values")]
        public DateTime[] Data
        {
            get { return _Data; }
            // Non-empty arrays are run through ToDeserializableTime and then ToTimeZone with this
            // vector's TimeZone, and the result replaces the argument; null or empty arrays are
            // stored unchanged.
            set
            {
                if (value != null && value.Length > 0)
                {
                    value = value.ToDeserializableTime();
                    value = value.ToTimeZone(TimeZone);
                }
                _Data = value;
            }
        }

        #endregion

        #region IRevertibleValues<DateTime> Implementation

        /// <summary>
        /// _Changed is true just while _OldValues has entries; every place that adds, removes or
        /// clears entries updates it alongside.
        /// </summary>
        private bool _Changed;
        [XmlIgnore]
        public override bool Changed
        {
            get { return _Changed; }
        }
        private bool _Revertible;
        [XmlIgnore]
        public override bool Revertible
        {
            get { return _Revertible; }
            set
            {
                // Setting the same mode again does nothing and keeps recorded changes; turning
                // tracking off discards the old values but leaves the current dates in place.
                if (value == _Revertible) return;

                _Revertible = value;
                if (_Revertible)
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
        private Dictionary<int, DateTime> _OldValues;
        /// <summary>
        /// While Revertible is false the value is simply written.
        /// DateTime.Equals compares ticks only, so two values at the same instant with different
        /// Kind count as equal.
        /// </summary>
        public void SetRevertibleValue(int index, DateTime newValue)
        {
            if (_Data[index].Equals(newValue))
            {
                // New value is the same as the old value, so skip the setter
                return;
            }

            // _OldValues is null exactly when Revertible is false, since only the Revertible
            // setter and Reset create it, so this path writes without recording.
            if (_OldValues == null) { _Data[index] = newValue; return; }

            // Example: index 0 holds date A; writing B records {0: A} and marks _Changed, writing
            // C keeps A as the original, and writing A again removes the entry so the index no
            // longer counts as changed.
            if (_OldValues.ContainsKey(index))
            {
                // There is already an old value in the dictionary for the item being updated
                if (_OldValues[index].Equals(newValue))
                {
                    // This update would result in the item being updated twice, but with the same old value, so just undo one execution of it
                    _OldValues.Remove(index);
                    _Changed = _OldValues.Count > 0;
                }
                else
                {
                    // We don't care about the old value of a change made after the first one
                }
            }
            else
            {
                _OldValues.Add(index, _Data[index]);
                _Changed = true;
            }

            _Data[index] = newValue;
        }

        /// <summary>
        /// On a tracked index the recorded original is replaced and the current date kept, unless
        /// the new original equals the current date, in which case the entry is removed; untracked
        /// indexes are overwritten directly, bypassing GetLocalDateTime.
        /// </summary>
        public void SetOriginalValue(int index, DateTime newValue)
        {
            if (_OldValues != null && _OldValues.ContainsKey(index))
            {
                if (_Data[index].Equals(newValue))
                {
                    // New value is the original one, so get rid of the old one
                    _OldValues.Remove(index);
                    _Changed = _OldValues.Count > 0;
                }
                else
                    _OldValues[index] = newValue;
            }
            else
                _Data[index] = newValue;
        }

        public DateTime OldValue(int index)
        {
            // Without tracking, or for an index that has no entry, this returns default(DateTime).
            DateTime oldValue = default(DateTime);
            if (_OldValues != null) _OldValues.TryGetValue(index, out oldValue);
            return oldValue;
        }
        public override bool HasChanged(int index)
        {
            return _OldValues != null && _OldValues.ContainsKey(index);
        }
        /// <summary>
        /// Returns the tracked indexes as a new array in no set order, or an empty array when
        /// tracking is off.
        /// </summary>
        public override int[] GetRevertibleIndexes()
        {
            return _OldValues?.Keys.ToArray() ?? new int[] { };
        }
        public override void Revert(int index)
        {
            Revert(new int[] { index });
        }
        /// <summary>
        /// Unrecorded indexes are ignored, and iteration ends as soon as nothing is left to
        /// restore.
        /// </summary>
        public override void Revert(int[] indexes)
        {
            if (indexes == null || _OldValues == null) return;

            foreach (int i in indexes)
            {
                if (_OldValues.ContainsKey(i))
                {
                    _Data[i] = _OldValues[i];
                    _OldValues.Remove(i);
                }

                if (_OldValues.Count == 0) break;
            }

            _Changed = _OldValues.Count > 0;
        }
        public override void RevertAll()
        {
            if (_OldValues == null) return;
            // The loop only writes _Data while reading keys, which is allowed during enumeration;
            // the dictionary is cleared afterwards.
            foreach (int index in _OldValues.Keys)
                _Data[index] = _OldValues[index];
            _OldValues.Clear();
            _Changed = false;
        }
        public override void Commit()
        {
            // The current dates become the baseline; the dictionary is emptied but kept, so later
            // edits are still tracked.
            if (_OldValues != null) _OldValues.Clear();
            _Changed = false;
        }
        internal override void ShiftRevertibleIndexes(int length)
        {
            // Keys shift by length with their values unchanged; for example, {1, 4} shifted by 2
            // becomes {3, 6}.
            if (_OldValues == null || _OldValues.Count == 0) return;

            var NewValues = new Dictionary<int, DateTime>(_OldValues.Count);
            foreach (int i in _OldValues.Keys)
            {
                NewValues.Add(i + length, _OldValues[i]);
            }
            _OldValues = NewValues;
        }

        #endregion

        #region Initialization/Reset

        protected internal override void Reset()
        {
            // Data is emptied and recorded changes are dropped, while a revertible vector gets a
            // fresh dictionary so its mode survives; base.Reset runs last.
            _Data = new DateTime[] { };
            _OldValues = null;
            _Changed = false;
            if (_Revertible)
            {
                _OldValues = new Dictionary<int, DateTime>();
            }
            base.Reset();
        }

        public virtual bool Initialize(string rangeUri)
        {
            // String overloads parse the URI as a vector range, and overloads without values start
            // from an empty array.
            return Initialize(new RangeUri(rangeUri, RangeKind.Vector), new DateTime[] { });
        }
        public virtual bool Initialize(RangeUri rangeUri)
        {
            return Initialize(rangeUri, new DateTime[] { });
        }
        public virtual bool Initialize(string rangeUri, IEnumerable<DateTime> values)
        {
            return Initialize(new RangeUri(rangeUri, RangeKind.Vector), values);
        }
        public virtual bool Initialize(RangeUri rangeUri, IEnumerable<DateTime> values)
        {
            // Reset comes first so nothing from a previous initialization remains. _Data is then
            // assigned directly from VectorRescaler.GetValues, so the Data setter's time-zone
            // conversion is not run here, and the URI is stored in its GetUri form. Returns true
            // whenever it completes.
            Reset();

            _Data = VectorRescaler.GetValues(rangeUri, values.AsArray());

            RangeUri = rangeUri.GetUri();

            return true;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Create from a number of parameters
        /// </summary>
        /// <param name="rangeUri">Data Range</param>
        public DateVector(string rangeUri) : this()
        {
            // Every constructor first chains to the parameterless one, which sets the base type
            // and an empty array, before Initialize runs.
            Initialize(rangeUri);
        }
        public DateVector(RangeUri rangeUri) : this()
        {
            Initialize(rangeUri);
        }
        public DateVector(string rangeUri, IEnumerable<DateTime> values) : this()
        {
            Initialize(rangeUri, values);
        }
        public DateVector(RangeUri rangeUri, IEnumerable<DateTime> values) : this()
        {
            Initialize(rangeUri, values);
        }

        /// <summary>
        /// Create date vector
        /// </summary>
        public DateVector() : this(BaseType.DateVector)
        {
        }
        /// <summary>
        /// Create datevector with the specified BaseType
        /// </summary>
        protected DateVector(BaseType baseType) : base(baseType)
        {
            // Starting from an empty array rather than null lets enumeration and ToDataTable run
            // before any Initialize.
            _Data = new DateTime[] { };
        }

        #endregion
    }
}
