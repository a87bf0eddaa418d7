/*
 * Holds a sequence of strings for a vector range and allows optional undo of element edits. Values
 * live in _Data. Resizing, rescaling, merging and single-value setting are delegated to
 * VectorRescaler, and table, XML and JSON output go through DataTable and BaseGlobals. With
 * Revertible on, _OldValues keeps each edited index's value from before its first edit, and
 * _Changed reports whether any such record remains. The indexer, Revert, RevertAll, Commit and
 * SetOriginalValue update both together. Initialize clears earlier state before loading values.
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
	/// StringVector
	/// </summary>
	[Serializable]
    [DataContract]
	[XmlType("VeldeliaStringVector", Namespace = "java:com.lorvidex.data")]
    [Guid("3289B929-FCB5-4ec8-8205-4E5385520922")]
    [ComDefaultInterface(typeof(_StringVector))]
    [ClassInterface(ClassInterfaceType.None)]
    public class StringVector : VectorBase, IEntity<StringVector>, IValues<string>, IRevertibleValues<string>, _StringVector
    {
        #region Members

        /// <summary>
        /// The array behind Size, the indexer and every revert operation. It starts empty rather
        /// than null, and its elements may be null.
        /// </summary>
        private string[] _Data;
        private bool _Changed;
        private bool _Revertible;
        /// <summary>
        /// Saved originals keyed by index, present only while Revertible is on. The other members
        /// treat a null dictionary as a sign that tracking is off.
        /// </summary>
        private Dictionary<int, string> _OldValues;

        #endregion

        #region Methods

        /// <summary>
        /// These COM-visible members forward to the managed overloads, and the ref array parameters
        /// are never reassigned.
        /// </summary>
        void _StringVector.AppendRange(ref string[] values)
        {
            AppendRange(values);
        }

        void _StringVector.PrependRange(ref string[] values)
        {
            PrependRange(values);
        }

        void _StringVector.Overlay(ref string[] values, int sourceIndex, int destinationIndex, int length)
        {
            Overlay(values, sourceIndex, destinationIndex, length);
        }

        bool _StringVector.Initialize(String rangeUri, ref string[] values)
        {
            return Initialize(rangeUri, values);
        }

        // IReplicable

        public override DataTable ToDataTable()
        {
            var table = new DataTable
            {
                TableName = "StringVector",
                MinimumCapacity = Size
            };

            // The index labels from the base class must line up one for one with _Data.
            var indexes = GetIndexes();

            table.Columns.Add("Index", typeof(int));

            table.Columns.Add("Value", typeof(string));

            // A length mismatch yields an empty table that still has the Index and Value columns.
            if (indexes.Length != Size)
            {
                return table;
            }

            for (var i = 0; i < _Data.Length; i++)
            {
                var row = table.NewRow();

                row["Index"] = indexes[i];
                
                // A null string is stored as DBNull. Unlike the numeric table, no value is mapped to
                // missing here.
                row["Value"] = (object)_Data[i] ?? DBNull.Value;

                table.Rows.Add(row);
            }

            return table;
        }

        public override DataSet ToDataSet()
        {
            return ToDataTable().AsDataSet();
        }

        public override String ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        public override void FromXml(String xml)
        {
            // The parsed vector is copied in through CopyFrom, so this instance keeps its
            // Revertible setting while its revert records are cleared.
            CopyFrom(BaseGlobals.ConvertFromXml<StringVector>(xml));
        }

        public override String ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        public override void FromJson(String json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<StringVector>(json));
        }

        public virtual StringVector Clone()
        {
            // New vectors are not revertible, so the copy has no change tracking even when the
            // source does.
            var vector = new StringVector();

            CopyTo(vector);

            return vector;
        }

        public virtual void CopyFrom(StringVector series)
        {
            // A source without Properties gets a fresh empty set. The source and its Data array
            // must be non-null.
            Properties = series.Properties != null ? series.Properties.Clone() : new DataProperties();

            RangeUri = series.RangeUri;

            // Pending records are dropped before the new array arrives, because their indexes
            // would refer to the old data.
            _OldValues?.Clear();
            _Changed = false;
            // Cloning a string array copies its references. Strings are immutable, so the two
            // vectors still cannot affect each other's elements.
            Data = (string[])series.Data.Clone();
        }

        public virtual void CopyTo(StringVector series)
        {
            series.CopyFrom(this);
        }

        public virtual StringVector Rescale(String to, RescalingOption options = RescalingOption.None)
        {
            return Rescale(new RangeUri(to, RangeKind.Vector), options);
        }

        public virtual StringVector Rescale(RangeUri to, RescalingOption options = RescalingOption.None)
        {
            var vector = Clone();

            // Bounds missing from the target are taken from this vector's range and written into
            // the to argument.
            if (!to.HasStartValue)
            {
                to.StartValue = Range.StartValue;
            }

            if (!to.HasEndValue)
            {
                to.EndValue = Range.EndValue;
            }

            // When the target matches the current range or is default, the clone is returned
            // unchanged.
            if (to.Equals(Range.GetUri()) || to.IsDefault)
            {
                return vector;
            }

            if (vector != null)
            {
                // Only the clone is rescaled, leaving this instance as it was.
                vector = VectorRescaler.GetVector(vector, to.StartValue, to.EndValue, options);
            }

            return vector;
        }

        public virtual StringVector GetVector(int startValue, int endValue, RescalingOption options = RescalingOption.None)
        {
            // This hands the vector itself to VectorRescaler, not a copy.
            return VectorRescaler.GetVector(this, startValue, endValue, options);
        }


        public virtual string[] GetValues(int startValue, int endValue, RescalingOption options = RescalingOption.None)
        {
            return VectorRescaler.GetValues(this, startValue, endValue, options);
        }

        public virtual void Append(string value)
        {
            // The single value is wrapped in an array and routed through AppendRange, so both
            // paths behave alike.
            AppendRange(new[] { value });
        }

        public virtual void AppendRange(IEnumerable<string> values)
        {
            VectorRescaler.AppendRange(this, values.AsArray());
        }

        public virtual void Prepend(string value)
        {
            PrependRange(new[] { value });
        }

        public virtual void PrependRange(IEnumerable<string> values)
        {
            VectorRescaler.PrependRange(this, values.AsArray());
        }

        /// <summary>
        /// Unlike the numeric vector, there is no FillMethod overload here; only a fixed value can
        /// be filled.
        /// </summary>
        public virtual void Fill(string value)
        {
            _Data.Fill(value, 0, -1);
        }

        public virtual void FillRange(int fromIndex, int toIndex, string value)
        {
            _Data.Fill(value, fromIndex, toIndex);
        }

        public virtual void Overlay(IEnumerable<string> values, int length)
        {
            values.AsArray().Overlay(_Data, length);
        }

        public virtual void Overlay(IEnumerable<string> values, int sourceIndex, int destinationIndex, int length)
        {
            values.AsArray().Overlay(sourceIndex, _Data, destinationIndex, length);
        }

        public virtual void Merge(StringVector vector)
        {
            // Only the other vector's range and values are used; its properties and tracking state
            // are ignored.
            VectorRescaler.Merge(this, vector.Range, vector.Data);
        }

        public virtual void SetValue(int index, string value)
        {
            VectorRescaler.SetValue(this, index, value);
        }

        #endregion
        
        #region Properties

		[XmlIgnore]
		public string Null => null;

		[XmlIgnore]
		public string Empty => String.Empty;

        #endregion

        #region Methods

        public bool IsMissing(string value)
        {
            // Example: IsMissing(null) and IsMissing("") are true, but a single space is not
            // missing.
            return String.IsNullOrEmpty(value);
        }

        // IReproducible

        public override bool IsEmpty()
        {
            return Size == 0;
        }

        public override bool IsValid()
        {
            // A vector is valid exactly when it is not empty.
            return Size > 0;
        }

        // IComparable<Vector>

        public virtual bool IsComparable(StringVector vector)
        {
            // Ranges are matched case-insensitively and the sizes must be equal. The elements
            // themselves are not compared.
            return vector != null && String.Compare(RangeUri, vector.RangeUri, StringComparison.OrdinalIgnoreCase) == 0 && Size == vector.Size;
        }

    // ISequenceEquals<Vector>

        public virtual bool SequenceEquals(StringVector vector)
        {
            // Both the range check and an ordered element comparison must pass. The default string
            // comparer makes the element comparison ordinal and case-sensitive, with null equal to
            // null.
            return IsComparable(vector) && Data.SequenceEqual(vector.Data);
        }

        public virtual bool SequenceEquals(IEnumerable<string> values)
        {
            // Only the elements are compared here; the range plays no part.
            return Data.SequenceEqual(values.AsArray());
        }

        // IEnumerable

        public override IEnumerator GetEnumerator()
        {
            return _Data.GetEnumerator();
        }

        /// <summary>
        /// A null array counts as size 0.
        /// </summary>
        [XmlIgnore]
        public override int Size => _Data?.Length ?? 0;

        #endregion

        #region Indexer

        [XmlIgnore]
        public string this[int index]
        {
            get
            {
                return _Data[index];
            }
            set
            {
                // Writes use change tracking when Revertible is set; otherwise they go straight
                // into the array. Out-of-range indexes throw in both paths.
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

        /// <summary>
        /// Assigning a new array leaves _OldValues as it was, so any records then point into the
        /// new array.
        /// </summary>
        [XmlElement("Values")]
	    [DataMember(Name = "Values")]
        public string[] Data
        {
            get
            {
                return _Data;
            }
            set
            {
                _Data = value;
            }
        }

        /// <summary>
        /// Equality is ordinal. The first change at an index saves the old value. Setting the saved
        /// original again removes the record and can clear Changed. Without Revertible the value
        /// is simply written.
        /// </summary>
        public void SetRevertibleValue(int index, string newValue)
        {
            if (String.CompareOrdinal(_Data[index], newValue) == 0)
            {
                return;
            }

            // A null dictionary means tracking is off, so the value is stored with no record.
            if (_OldValues == null) { _Data[index] = newValue; return; }

            if (_OldValues.ContainsKey(index))
            {
                // value may have been changed back...
                if (String.CompareOrdinal(_OldValues[index], newValue) == 0)
                {
                    _OldValues.Remove(index);

                    _Changed = _OldValues.Count > 0;
                }
            }
            else
            {
                // Trace: index 0 holds "a". Writing "b" records {0: "a"} and sets Changed. Writing
                // "c" keeps "a" as the saved value. Writing "a" removes the record.
                _OldValues.Add(index, _Data[index]);

                _Changed = true;
            }

            _Data[index] = newValue;
        }

        /// <summary>
        /// Where a record exists, this replaces the saved original instead of the current value,
        /// and drops the record when the new original already equals the data. Example: record {1:
        /// "x"} with data[1] at "y"; SetOriginalValue(1, "y") removes the record. Without a record,
        /// the value is written to the array untracked. The == test on strings is ordinal, matching
        /// SetRevertibleValue.
        /// </summary>
        public void SetOriginalValue(int index, string newValue)
        {
            if (_OldValues != null && _OldValues.ContainsKey(index))
            {
                if (_Data[index] == newValue)
                {
                    _OldValues.Remove(index);

                    _Changed = _OldValues.Count > 0;
                }
                else
                {
                    _OldValues[index] = newValue;
                }
            }
            else
            {
                _Data[index] = newValue;
            }
        }

        public string OldValue(int index)
        {
            // Returns null when tracking is off or the index has no record.
            return _OldValues != null && _OldValues.TryGetValue(index, out var oldValue) ? oldValue : null;
        }

        #endregion

        #region IRevertible

        [XmlIgnore]
        public override bool Changed => _Changed;

        [XmlIgnore]
        public override bool Revertible
        {
            get { return _Revertible; }
            set
            {
                // Any actual toggle resets Changed. Turning tracking off discards the records
                // without restoring values.
                if (value != _Revertible)
                {
                    _Revertible = value;

                    if (_Revertible)
                    {
                        _OldValues = new Dictionary<int, string>();

                        _Changed = false;
                    }
                    else
                    {
                        _OldValues = null;

                        _Changed = false;
                    }
                }
            }
        }

        public override bool HasChanged(int index)
        {
            // False for every index while tracking is off.
            return _OldValues != null && _OldValues.ContainsKey(index);
        }

        public override int[] GetRevertibleIndexes()
        {
            // Yields an empty array rather than null when nothing is tracked.
            return _OldValues?.Keys.ToArray() ?? new int[0];
        }

        public override void Revert(int index)
        {
            Revert(new[] { index });
        }

        public override void Revert(int[] indexes)
        {
            if (indexes == null || _OldValues == null)
            {
                return;
            }

            // Unrecorded indexes are ignored, and the loop ends as soon as no records remain, so
            // the remaining indexes are not looked up.
            foreach (var index in indexes)
            {
                if (_OldValues.ContainsKey(index))
                {
                    _Data[index] = _OldValues[index];
                    _OldValues.Remove(index);
                }
                if (_OldValues.Count == 0)
                {
                    break;
                }
            }

            // Changed stays true if records remain for indexes that were not listed.
            _Changed = _OldValues.Count > 0;
        }

        public override void RevertAll()
        {
            if (_OldValues == null)
            {
                return;
            }

            // The loop writes only to _Data, so the key enumeration is not disturbed; the
            // dictionary is cleared afterwards.
            foreach (var index in _OldValues.Keys)
            {
                _Data[index] = _OldValues[index];
            }

            _OldValues.Clear();

            _Changed = false;
        }

        public override void Commit()
        {
            // Makes the current strings the new baseline; nothing in _Data changes.
            _OldValues?.Clear();

            _Changed = false;
        }

        /// <summary>
        /// Offsets every recorded index by length so the records keep following their elements once
        /// the array is shifted. Example: keys 1 and 4 with length 2 become 3 and 6. A uniform
        /// offset cannot create duplicate keys.
        /// </summary>
        internal override void ShiftRevertibleIndexes(int length)
        {
            if (_OldValues == null || _OldValues.Count == 0)
                return;

            var attributes = new Dictionary<int, string>(_OldValues.Count);
            foreach (var key in _OldValues.Keys)
            {
                attributes.Add(key + length, _OldValues[key]);
            }

            _OldValues = attributes;
        }

        #endregion

        #region Initialization/Finalization

        protected internal override void Reset()
        {
            _Data = new string[0];
            _OldValues = null;
            _Changed = false;

            // A revertible vector gets a fresh, empty dictionary so tracking remains active after
            // the reset.
            if (_Revertible)
            {
                _OldValues = new Dictionary<int, string>();
            }

            base.Reset();
        }

        public virtual bool Initialize(String rangeUri)
        {
            return Initialize(new RangeUri(rangeUri, RangeKind.Vector), new string[0]);
        }

        public virtual bool Initialize(RangeUri rangeUri)
        {
            return Initialize(rangeUri, new string[0]);
        }

        public virtual bool Initialize(String rangeUri, IEnumerable<string> values)
        {
            return Initialize(new RangeUri(rangeUri, RangeKind.Vector), values);
        }

        public virtual bool Initialize(RangeUri rangeUri, IEnumerable<string> values)
        {
            // Existing values and records are cleared before the new ones are built.
            Reset();

            _Data = VectorRescaler.GetValues(rangeUri, values.AsArray());

            // RangeUri is stored in its string form, and the method reports true unconditionally.
            RangeUri = rangeUri.GetUri();

            return true;
        }

        /// <summary>
        /// Each public constructor runs the parameterless chain first, which sets the base type and
        /// an empty array, and then initialises from the range.
        /// </summary>
        public StringVector(String rangeUri) : this()
        {
            Initialize(rangeUri);
        }

        public StringVector(RangeUri rangeUri) : this()
        {
            Initialize(rangeUri);
        }

        public StringVector(String rangeUri, IEnumerable<string> values) : this()
        {
            Initialize(rangeUri, values);
        }

        public StringVector(RangeUri rangeUri, IEnumerable<string> values) : this()
        {
            Initialize(rangeUri, values);
        }

        public StringVector() : this(BaseType.StringVector)
        {
        }

        /// <summary>
        /// Derived types pass their own base type here and still start with an empty array.
        /// </summary>
        protected StringVector(BaseType baseType) : base(baseType)
        {
            _Data = new string[0];
        }

        #endregion
    }
}
