/*
 * Holds an array of booleans tied to a vector range URI. Initialize resets the instance, gets the
 * values for the range from VectorRescaler and stores the URI. Appending, prepending, merging and
 * rescaling go through VectorRescaler, fill and overlay go through RescalerBase, and the vector
 * can be exported to a DataTable, DataSet, XML or JSON. When Revertible is on, writes through the
 * indexer record each index's value before its first change in _OldValues, which Revert, RevertAll
 * and Commit consume, and _Changed tracks whether any entry remains. Deserializing and cloning
 * both end in CopyFrom, which replaces the data with a copy of the source array and clears pending
 * changes without turning tracking off.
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
    /// Boolean vector, stores multiple boolean values (true/false) in evenly spaced vector intervals referenced by the RangeUri
    /// </summary>
    /// <remarks>
    /// This class is not intented to be inherited.
    /// </remarks>
    [Serializable]
    [DataContract]
    [Guid("26CE30EB-A51F-4c54-A92E-DA85008C4E4D")]
    [ComDefaultInterface(typeof(_BooleanVector))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType("VeldeliaBooleanVector", Namespace = "java:com.lorvidex.data")]
    public class BooleanVector : VectorBase,
        IEntity<BooleanVector>, IValues<bool>, IRevertibleValues<bool>,
        // COM friendly interface
        _BooleanVector
    {
        #region Fields

        /// <summary>
        /// Values
        /// </summary>
        private bool[] _Data;

        #endregion

        #region COM Interface

        /// <summary>
        /// Each explicit _BooleanVector member takes its array by ref for COM callers and forwards
        /// it to the matching public overload; the caller's array variable is never reassigned.
        /// </summary>
        void _BooleanVector.AppendRange(ref bool[] values)
        {
            AppendRange(values);
        }
        void _BooleanVector.PrependRange(ref bool[] values)
        {
            PrependRange(values);
        }
        void _BooleanVector.Overlay(ref bool[] values, int sourceIndex, int destinationIndex, int length)
        {
            Overlay(values, sourceIndex, destinationIndex, length);
        }
        bool _BooleanVector.Initialize(string rangeUri, ref bool[] values)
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
                TableName = nameof(BooleanVector),
                MinimumCapacity = Size
            };
            int[] indexes = GetIndexes();

            dataTable.Columns.Add(new DataColumn("Index", typeof(int)));
            dataTable.Columns.Add(new DataColumn("Value", typeof(bool)));

            // When the base class yields a different number of indexes than there are values, the
            // table comes back with both columns defined but no rows.
            if (indexes.Length != Size)
            {
                return dataTable;
            }

            // Rows pair each value with the index at the same position; for indexes {10, 11, 12}
            // and values {true, false, true} the rows are (10, true), (11, false), (12, true).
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
        /// <summary>
        /// The XML is read into a separate BooleanVector and copied in, so this instance keeps its
        /// Revertible mode while any recorded old values are dropped; FromJson behaves the same
        /// way.
        /// </summary>
        public override void FromXml(string xml)
        {
            CopyFrom(_BaseGlobals.ConvertFromXml<BooleanVector>(xml));
        }
        public override string ToJson()
        {
            return _BaseGlobals.ConvertToJson(this);
        }
        public override void FromJson(string json)
        {
            CopyFrom(_BaseGlobals.ConvertFromJson<BooleanVector>(json));
        }

        #endregion

        #region ICloneable Implementation

        /// <summary>
        /// CopyFrom does not copy Revertible, so a clone starts with tracking off whatever the
        /// source's mode.
        /// </summary>
        public virtual BooleanVector Clone()
        {
            BooleanVector clone = new BooleanVector();
            this.CopyTo(clone);
            return clone;
        }

        #endregion

        #region ICopyable Implementation

        public virtual void CopyFrom(BooleanVector series)
        {
            Properties = series.Properties != null ? series.Properties.Clone() : new DataProperties();
            RangeUri = series.RangeUri;
            // Old values are cleared but the dictionary is kept, so a revertible target stays
            // revertible with no pending changes and the copied data becomes its baseline.
            _OldValues?.Clear();
            _Changed = false;
            // The array itself is cloned, so later element writes on either vector do not show in
            // the other; a source whose Data is null throws here.
            Data = (bool[])series.Data.Clone();
        }
        public virtual void CopyTo(BooleanVector series)
        {
            series.CopyFrom(this);
        }

        #endregion

        #region IRescalable<BooleanVector> Implementation

        public virtual BooleanVector Rescale(string to, RescalingOption options = RescalingOption.None)
        {
            return Rescale(new RangeUri(to, RangeKind.Vector), options);
        }
        /// <summary>
        /// Missing bounds on to are filled from the current range before the comparison: with a
        /// current range 0..9 and a target giving only end 14, to becomes 0..14, differs from the
        /// range, and the clone is rescaled. An equal or default target returns the untouched
        /// clone.
        /// </summary>
        public virtual BooleanVector Rescale(RangeUri to, RescalingOption options = RescalingOption.None)
        {
            BooleanVector result = Clone();
            if (!to.HasStartValue) to.StartValue = Range.StartValue;
            if (!to.HasEndValue) to.EndValue = Range.EndValue;
            if (to.Equals(Range.GetUri()) || to.IsDefault) return result;
            if (result != null)
            {
                result = VectorRescaler.GetVector(result, to.StartValue, to.EndValue, options);
            }
            return result;
        }
        public virtual BooleanVector GetVector(int startValue, int endValue, RescalingOption options = RescalingOption.None)
        {
            return VectorRescaler.GetVector(this, startValue, endValue, options);
        }
        public virtual bool[] GetValues(int startValue, int endValue, RescalingOption options = RescalingOption.None)
        {
            return VectorRescaler.GetValues(this, startValue, endValue, options);
        }

        #endregion

        #region IValues<bool> Implementation

        /// <summary>
        /// A single value is wrapped in a one-element array so it takes the same VectorRescaler
        /// path as a bulk append; Prepend does likewise.
        /// </summary>
        public virtual void Append(bool value)
        {
            AppendRange(new[] { value });
        }
        public virtual void AppendRange(IEnumerable<bool> values)
        {
            VectorRescaler.AppendRange(this, values.AsArray());
        }
        public virtual void Prepend(bool value)
        {
            PrependRange(new[] { value });
        }
        public virtual void PrependRange(IEnumerable<bool> values)
        {
            VectorRescaler.PrependRange(this, values.AsArray());
        }
        public virtual void Fill(bool value)
        {
            // Fill, FillRange and both Overlay overloads hand _Data straight to RescalerBase, so
            // these writes bypass the indexer and are never recorded in _OldValues, even while
            // Revertible is on.
            RescalerBase.Fill(_Data, value, 0, -1);
        }
        public virtual void FillRange(int fromIndex, int toIndex, bool value)
        {
            RescalerBase.Fill(_Data, value, fromIndex, toIndex);
        }
        public virtual void Overlay(IEnumerable<bool> values, int length)
        {
            RescalerBase.Overlay(values.AsArray<bool>(), _Data, length);
        }
        public virtual void Overlay(IEnumerable<bool> values, int sourceIndex, int destinationIndex, int length)
        {
            RescalerBase.Overlay(values.AsArray<bool>(), sourceIndex, _Data, destinationIndex, length);
        }
        public virtual void Merge(BooleanVector vector)
        {
            VectorRescaler.Merge(this, vector.Range, vector.Data);
        }
        public virtual void SetValue(int index, bool value)
        {
            VectorRescaler.SetValue(this, index, value);
        }

        #endregion

        #region IInterval Implementation

        /// <summary>
        /// A boolean has no separate null marker, so Null is plain false and IsMissing treats no
        /// value as missing.
        /// </summary>
        [XmlIgnore]
        public bool Null { get { return false; } }
        [XmlIgnore]
        public string FalseString { get { return Boolean.FalseString; } }
        [XmlIgnore]
        public string TrueString { get { return Boolean.TrueString; } }

        #endregion

        #region ISupportMissing Implementation

        public bool IsMissing(bool value)
        {
            return false;
        }

        #endregion

        #region ISupportEmpty Implementation

        /// <summary>
        /// IsEmpty and IsValid are exact opposites through Size, and a null _Data counts as empty
        /// because Size reports 0 for it.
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

        #region IEnumerable<bool> Implementation

        /// <summary>
        /// Comparable means the range URI strings match ignoring case and the lengths agree; the
        /// values are not checked here, which SequenceEquals adds on top.
        /// </summary>
        public virtual bool IsComparable(BooleanVector vector)
        {
            return vector != null &&
                string.Compare(RangeUri, vector.RangeUri, StringComparison.OrdinalIgnoreCase) == 0 &&
                Size == vector.Size;
        }
        public virtual bool SequenceEquals(BooleanVector vector)
        {
            return IsComparable(vector) &&
                Data.SequenceEqual(vector.Data);
        }
        public virtual bool SequenceEquals(IEnumerable<bool> values)
        {
            return Data.SequenceEqual(values.AsArray());
        }
        public override IEnumerator GetEnumerator()
        {
            return _Data.GetEnumerator();
        }

        #endregion

        #region IArray<bool> Implementation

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
        public bool this[int index]
        {
            get { return _Data[index]; }
            // While Revertible is on, assignments go through SetRevertibleValue so the value
            // before the first change is recorded; otherwise they overwrite the element directly.
            set
            {
                if (_Revertible)
                {
                    SetRevertibleValue(index, value);
                }
                else
                {
                    _Data[index] = value;
                }
            }
        }
        /// <summary>
        /// Get the underlying array of interval ToValues (not a copy!)
        /// </summary>
        [XmlElement("Values")]
        [DataMember(Name = "Values")]
        public bool[] Data
        {
            get { return _Data; }
            // The setter stores the given reference without copying it and leaves _OldValues as it
            // is.
            set { _Data = value; }
        }

        #endregion

        #region IRevertibleValues<bool> Implementation

        /// <summary>
        /// _Changed is true just while _OldValues holds entries; every member that adds, removes or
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
                // Repeating the current setting does nothing, so switching on twice keeps recorded
                // changes. Switching off drops the old values without reverting, so the current
                // data stays as written.
                if (value == _Revertible) return;

                _Revertible = value;
                if (_Revertible)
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
        private Dictionary<int, bool> _OldValues;
        /// <summary>
        /// While Revertible is false the value is simply written.
        /// _OldValues keeps the value each index had before its first change since tracking began
        /// or the last Commit.
        /// </summary>
        public void SetRevertibleValue(int index, bool newValue)
        {
            if (_Data[index].Equals(newValue))
            {
                // New value is the same as the old value, so skip the setter
                return;
            }

            // _OldValues is null exactly when Revertible is false, because only the Revertible
            // setter and Reset create it, so this path writes without recording.
            if (_OldValues == null) { _Data[index] = newValue; return; }

            // Example: index 3 holds false; setting true records {3: false} and sets _Changed;
            // setting false again finds the recorded value equal, removes the entry and writes
            // false, so the index no longer counts as changed.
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
                // Only the first change per index is recorded, so later changes keep the original
                // value for Revert.
                _OldValues.Add(index, _Data[index]);
                _Changed = true;
            }

            _Data[index] = newValue;
        }

        /// <summary>
        /// For a tracked index this replaces the recorded original and keeps the current element,
        /// dropping the entry when the new original equals the current value; for example, current
        /// true with recorded false and SetOriginalValue(2, true) leaves index 2 unchanged. An
        /// untracked index is simply overwritten.
        /// </summary>
        public void SetOriginalValue(int index, bool newValue)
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

        public bool OldValue(int index)
        {
            // Without tracking, or for an index that has no entry, this returns false.
            return _OldValues != null && _OldValues.TryGetValue(index, out var oldValue) && oldValue;
        }
        public override bool HasChanged(int index)
        {
            return _OldValues != null && _OldValues.ContainsKey(index);
        }
        public override int[] GetRevertibleIndexes()
        {
            return _OldValues?.Keys.ToArray() ?? new int[] { };
        }
        public override void Revert(int index)
        {
            Revert(new int[] { index });
        }
        /// <summary>
        /// Indexes without a recorded value are skipped, and the loop stops early once the
        /// dictionary is empty, since no later index could match.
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
            // Only _Data is written while the keys are enumerated, so the dictionary is not
            // modified until the Clear after the loop.
            foreach (int index in _OldValues.Keys)
                _Data[index] = _OldValues[index];
            _OldValues.Clear();
            _Changed = false;
        }
        public override void Commit()
        {
            // Committing accepts the current data as the new baseline; the dictionary is emptied
            // but kept, so tracking continues.
            if (_OldValues != null) _OldValues.Clear();
            _Changed = false;
        }
        internal override void ShiftRevertibleIndexes(int length)
        {
            // Each recorded key moves by length, so keys {0, 2} with length 3 become {3, 5}; keys
            // stay distinct because all of them shift by the same amount.
            if (_OldValues == null || _OldValues.Count == 0) return;

            var NewValues = new Dictionary<int, bool>(_OldValues.Count);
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
            // Reset empties the data and any recorded changes but keeps the Revertible mode by
            // giving a tracked vector a fresh empty dictionary before the base reset runs.
            _Data = new bool[] { };
            _OldValues = null;
            _Changed = false;
            if (_Revertible)
            {
                _OldValues = new Dictionary<int, bool>();
            }
            base.Reset();
        }

        public virtual bool Initialize(string rangeUri)
        {
            return Initialize(new RangeUri(rangeUri, RangeKind.Vector), new bool[] { });
        }
        public virtual bool Initialize(RangeUri rangeUri)
        {
            return Initialize(rangeUri, new bool[] { });
        }
        public virtual bool Initialize(string rangeUri, IEnumerable<bool> values)
        {
            return Initialize(new RangeUri(rangeUri, RangeKind.Vector), values);
        }
        public virtual bool Initialize(RangeUri rangeUri, IEnumerable<bool> values)
        {
            // Reset runs first so earlier data and recorded changes never survive a
            // re-initialization; _Data then becomes whatever VectorRescaler.GetValues returns for
            // the range and values, and the URI is stored in its GetUri form. Returns true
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
        public BooleanVector(string rangeUri) : this()
        {
            // Each constructor chains to the parameterless one first, so _Data is set and the base
            // type is BooleanVector before Initialize runs.
            Initialize(rangeUri);
        }
        public BooleanVector(RangeUri rangeUri) : this()
        {
            Initialize(rangeUri);
        }
        public BooleanVector(string rangeUri, IEnumerable<bool> values) : this()
        {
            Initialize(rangeUri, values);
        }
        public BooleanVector(RangeUri rangeUri, IEnumerable<bool> values) : this()
        {
            Initialize(rangeUri, values);
        }

        /// <summary>
        /// Create boolean vector
        /// </summary>
        public BooleanVector() : this(BaseType.BooleanVector)
        {
        }
        /// <summary>
        /// Create booleanvector with the specified BaseType
        /// </summary>
        protected BooleanVector(BaseType baseType) : base(baseType)
        {
            // Starting with an empty array rather than null lets Size, ToDataTable and enumeration
            // work before any Initialize.
            _Data = new bool[] { };
        }

        #endregion
    }
}
