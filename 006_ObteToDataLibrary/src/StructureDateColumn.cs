using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.DataLibrary {
    /// <summary>
    /// Represents a typed date-column data structure.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_StructureDateColumn))]
    [Guid("9CD50803-EE52-4A20-BD4F-7C004B4E4ECC")]
    [XmlType(TypeName = "VeldeliaStructureDateColumn", Namespace = "java:com.lorvidex.data")]
    [Serializable(), DataContract]
    public class StructureDateColumn : StructureColumnBase, IEntity<StructureDateColumn>, IValues<DateTime>, IRevertibleValues<DateTime>, _StructureDateColumn {
        #region constructors
        /// <summary>
        /// Initializes a new <see cref="StructureDateColumn"/> instance and sets the size of
        /// the structure data to <paramref name="size"/>.
        /// </summary>
        /// <param name="size">The size value of the structure</param>
        public StructureDateColumn(int size) {
            Initialize(size);
        }

        /// <summary>
        /// Initializes a new <see cref="StructureDateColumn"/> instance and populates its <see cref="Data"/> property
        /// with values from <paramref name="values"/>.
        /// </summary>
        /// <param name="values">An enumerable collection of values</param>
        public StructureDateColumn(IEnumerable<DateTime> values) {
            Initialize(values);
        }

        /// <summary>
        /// Initializes a new <see cref="StructureDateColumn"/> instance and populates its <see cref="Data"/> property
        /// with <paramref name="size"/> number of acceptable values from <paramref name="values"/>.
        /// </summary>
        /// <param name="size">The size value of the structure</param>
        /// <param name="values">An enumerable collection of values</param>
        public StructureDateColumn(int size, IEnumerable<DateTime> values) {
            Initialize(size, values);
        }

        /// <summary>
        /// Initializes a new <see cref="StructureDateColumn"/> instance.
        /// </summary>
        public StructureDateColumn() {
            // The parameterless constructor starts with an empty array instead of null, so Size,
            // the enumerator and cloning work on a new instance, including one built during
            // deserialization.
            _Data = new DateTime[0];
        }

        #endregion

        /// <summary>
        /// Creates and a returns a <see cref="DataTable"/> object representing
        /// the structure data of the <see cref="StructureDateColumn"/> instance.
        /// </summary>
        /// <returns>A <see cref="DataTable"/> representing the <see cref="StructureDateColumn"/></returns>
        public override DataTable ToDataTable() {
            var dataTable = new DataTable {
                TableName = "StructureDateColumn", MinimumCapacity = Size
            };

            dataTable.Columns.Add(new DataColumn("Value", typeof(DateTime)));

            // An empty column still returns a table that has the Value column, so callers always
            // get the same schema.
            if (!IsValid()) { return dataTable; }

            for (int rowIndex = 0; rowIndex < _Data.Length; rowIndex++) {
                var row = dataTable.NewRow();
                // A missing date is written as an empty cell, so it appears as DBNull.
                if (!IsMissing(_Data[rowIndex]))
                    row["Value"] = _Data[rowIndex];
                dataTable.Rows.Add(row);
            }

            return dataTable;
        }

        /// <summary>
        /// Creates and a returns a <see cref="DataSet"/> object representing
        /// the structure data of the <see cref="StructureDateColumn"/> instance.
        /// </summary>
        /// <returns>A <see cref="DataSet"/> representing the <see cref="StructureDateColumn"/></returns>
        public override DataSet ToDataSet() {
            return ToDataTable().AsDataSet();
        }

        /// <inheritdoc/>
        public override string ToXml() {
            return this.ConvertToXml();
        }

        /// <inheritdoc/>
        public override void FromXml(string xml) {
            // FromXml and FromJson replace only the data through CopyFrom; Properties read from
            // the text are not applied to this instance.
            CopyFrom(BaseGlobals.ConvertFromXml<StructureDateColumn>(xml));
        }

        /// <inheritdoc/>
        public override string ToJson() {
            return this.ConvertToJson();
        }

        /// <inheritdoc/>
        public override void FromJson(string json) {
            CopyFrom(BaseGlobals.ConvertFromJson<StructureDateColumn>(json));
        }
        
        #region object cloning and copying

        /// <inheritdoc/>
        public StructureDateColumn Clone() {
            var column = new StructureDateColumn();
            CopyTo(column);
            return column;
        }

        /// <inheritdoc/>
        public void CopyFrom(StructureDateColumn column) {
            // Only the data array is copied, as a separate clone. Properties, Tag and the revert
            // state of the target are left as they are, and a null Data on the source throws.
            Data = (DateTime[])column.Data.Clone();
        }

        /// <inheritdoc/>
        public void CopyTo(StructureDateColumn column) {
            column.CopyFrom(this);
        }

        #endregion

        #region structure methods

        /// <summary>
        /// Returns a new <see cref="StructureDateColumn"/> instance created from <see cref="Data"/>
        /// of the <see cref="StructureDateColumn"/> instance rescaled between specific range without
        /// any modifications to the original structure.
        /// </summary>
        /// <param name="from">The index to start rescaling from</param>
        /// <param name="to">The index to end rescaling at</param>
        /// <param name="options">An member of <see cref="RescalingOption"/> representing options for rescaling</param>
        /// <returns>
        /// A <see cref="StructureDateColumn"/> instance rescaled between specific index range
        /// without any modifications to <see cref="Data"/>
        /// </returns>
        /// <remarks>
        /// This method is solely a delegation of <see cref="StructureRescaler.GetColumn(StructureDateColumn, int, int, RescalingOption)"/>.
        /// </remarks>
        public virtual StructureDateColumn GetColumn(int from, int to, RescalingOption options = RescalingOption.None) {
            return StructureRescaler.GetColumn(this, from, to, options);
        }

        /// <summary>
        /// Returns a date array from <see cref="Data"/> of the <see cref="StructureDateColumn"/> instance rescaled
        /// between specific range without any modifications to the structure.
        /// </summary>
        /// <param name="from">The index to start the rescaling from</param>
        /// <param name="to">The index to end the rescaling at</param>
        /// <param name="options">An member of <see cref="RescalingOption"/> representing options for rescaling</param>
        /// <returns>A date array rescaled between index range.</returns>
        /// <remarks>
        /// This method is solely a delegation of <see cref="StructureRescaler.GetValues(StructureDateColumn, int, int, RescalingOption)"/>.
        /// </remarks>
        public virtual DateTime[] GetValues(int from, int to, RescalingOption options = RescalingOption.None) {
            return StructureRescaler.GetValues(this, from, to, options);
        }

        /// <summary>
        /// Resizes the <see cref="StructureDateColumn"/> instance to a new <paramref name="size"/>.
        /// </summary>
        /// <param name="size">The new size value of the structure</param>
        /// <remarks>
        /// This method is solely a delegation of <see cref="StructureRescaler.Resize(StructureDateColumn, int, bool)"/>.
        /// </remarks>
        public virtual void Resize(int size) {
            StructureRescaler.Resize(this, size);
        }

        /// <summary>
        /// Adds a single <see cref="DateTime"/> value to the end of the collection of values in the
        /// <see cref="StructureDateColumn"/> instance.
        /// </summary>
        /// <param name="value">The value to add to the <see cref="StructureDateColumn"/></param>
        /// <remarks>
        /// This method is solely a delegation of <see cref="AppendRange(IEnumerable{DateTime})"/>.
        /// </remarks>
        public virtual void Append(DateTime value) {
            AppendRange(new [] { value });
        }

        void _StructureDateColumn.AppendRange(ref DateTime[] values) {
            AppendRange(values);
        }

        /// <summary>
        /// Adds an enumerable collection of <see cref="DateTime"/> values to the end of the collection of values in the
        /// <see cref="StructureDateColumn"/> instance. <see cref="Size"/> is set to reflect the changes.
        /// </summary>
        /// <param name="values">The values to add to the <see cref="StructureDateColumn"/></param>
        /// <remarks>
        /// This method is solely a delegation of <see cref="StructureRescaler.AppendRange(StructureDateColumn, DateTime[])"/>.
        /// </remarks>
        public virtual void AppendRange(IEnumerable<DateTime> values) {
            StructureRescaler.AppendRange(this, values.AsArray());
        }

        /// <summary>
        /// Adds a single <see cref="DateTime"/> value to the beginning of the collection of values in the
        /// <see cref="StructureDateColumn"/> instance.
        /// </summary>
        /// <param name="value">The value to add to the <see cref="StructureDateColumn"/></param>
        /// <remarks>
        /// This method is solely a delegation of <see cref="PrependRange(IEnumerable{DateTime})"/>.
        /// </remarks>
        public virtual void Prepend(DateTime value) {
            PrependRange(new [] { value });
        }

        void _StructureDateColumn.PrependRange(ref DateTime[] values) {
            PrependRange(values);
        }

        /// <summary>
        /// Adds an enumerable collection of <see cref="DateTime"/> values to the beginning of the collection of values in the
        /// <see cref="StructureDateColumn"/> instance. <see cref="Size"/> is set to reflect the changes.
        /// </summary>
        /// <param name="values">The values to add to the <see cref="StructureDateColumn"/></param>
        /// <remarks>
        /// This method is solely a delegation of <see cref="StructureRescaler.PrependRange(StructureDateColumn, DateTime[])"/>.
        /// </remarks>
        public virtual void PrependRange(IEnumerable<DateTime> values) {
            StructureRescaler.PrependRange(this, values.AsArray());
        }

        /// <summary>
        /// Sets every value in the existing data to <paramref name="value"/>.
        /// </summary>
        /// <param name="value">The value to fill with</param>
        /// <remarks>
        /// This method is solely a delegation of <see cref="RescalerBase.Fill(DateTime[], DateTime)"/>.
        /// </remarks>
        public virtual void Fill(DateTime value) {
            // Start 0 and end -1 are passed to cover the whole array.
            RescalerBase.Fill(_Data, value, 0, -1);
        }

        /// <summary>
        /// Sets the values between <paramref name="fromIndex"/> and <paramref name="toIndex"/> in the existing data
        /// to <paramref name="value"/>.
        /// </summary>
        /// <param name="fromIndex">The start index in existing data</param>
        /// <param name="toIndex">The end index in existing data</param>
        /// <param name="value">The value to fill with</param>
        /// <remarks>
        /// This method is solely a delegation of <see cref="RescalerBase.Fill(DateTime[], DateTime, Int32)"/>.
        /// </remarks>
        public virtual void FillRange(int fromIndex, int toIndex, DateTime value) {
            RescalerBase.Fill(_Data, value, fromIndex, toIndex);
        }

        /// <summary>
        /// Overlays a collection of <see cref="DateTime"/> into an existing array.
        /// </summary>
        /// <param name="values">The collection of values to overlay</param>
        /// <param name="length">The amount of values to overlay beginning from start of <paramref name="values"/></param>
        /// <remarks>
        /// This method is solely a delegation of <see cref="RescalerBase.Overlay(DateTime[], DateTime[], Int32)"/>.
        /// </remarks>
        public virtual void Overlay(IEnumerable<DateTime> values, int length) {
            RescalerBase.Overlay(values.AsArray(), _Data, length);
        }

        void _StructureDateColumn.Overlay(ref DateTime[] values, int sourceIndex, int destinationIndex, int length) {
            Overlay(values, sourceIndex, destinationIndex, length);
        }

        /// <summary>
        /// Overlays a collection of <see cref="DateTime"/> into an existing array.
        /// </summary>
        /// <param name="values">The collection of values to overlay</param>
        /// <param name="sourceIndex">The start index in <paramref name="values"/></param>
        /// <param name="destinationIndex">The start index in existing data</param>
        /// <param name="length">The amount of value to overlay beginning from <paramref name="sourceIndex"/></param>
        /// <remarks>
        /// This method is solely a delegation of <see cref="RescalerBase.Overlay(DateTime[], DateTime[], Int32)"/>.
        /// </remarks>
        public virtual void Overlay(IEnumerable<DateTime> values, int sourceIndex, int destinationIndex, int length) {
            RescalerBase.Overlay(values.AsArray(), sourceIndex, _Data, destinationIndex, length);
        }
        
        /// <summary>
        /// Sets the value at a given <paramref name="index"/> in the structure, regardless of the current
        /// value of <see cref="Revertible"/> flag.
        /// </summary>
        /// <param name="index">The index at which to the value at</param>
        /// <param name="value">The value to set</param>
        /// <remarks>
        /// This method is solely a delegation of <see cref="StructureRescaler.SetValue(StructureDateColumn, Int32, DateTime)"/>.
        /// </remarks>
        public virtual void SetValue(int index, DateTime value) {
            StructureRescaler.SetValue(this, index, value);
        }

        #endregion

        #region NULL, missings, emptiness, identity

        /// <summary>
        /// Gets the value that stands for NULL in the <see cref="StructureDateColumn"/> block.
        /// </summary>
        /// <remarks>
        /// DateTime.MinValue is the value the rescaler pads new cells with, so it is also the NULL.
        /// </remarks>
        [XmlIgnore]
        public DateTime Null {
            get { return DateTime.MinValue; }
        }

        /// <summary>
        /// Gets the largest value a cell of the <see cref="StructureDateColumn"/> can hold.
        /// </summary>
        [XmlIgnore]
        public DateTime MaxValue {
            get { return DateTime.MaxValue; }
        }

        /// <summary>
        /// Gets the smallest value a cell of the <see cref="StructureDateColumn"/> can hold.
        /// </summary>
        [XmlIgnore]
        public DateTime MinValue {
            get { return DateTime.MinValue; }
        }

        /// <summary>
        /// Indicates that a given <paramref name="value"/> is a missing value to the <see cref="StructureDateColumn"/> block.
        /// </summary>
        /// <param name="value">The <see cref="DateTime"/> value to test for</param>
        /// <returns>
        /// Returns <c>true</c> if <paramref name="value"/> is the <see cref="Null"/> value.
        /// </returns>
        public bool IsMissing(DateTime value) {
            return value == Null;
        }

        /// <summary>
        /// Indicates that the <see cref="StructureDateColumn"/> instance is empty.
        /// </summary>
        /// <returns>Returns <c>true</c> if <see cref="Size"/> is 0 and <see cref="Data"/> contains no 'acceptable' data</returns>
        public override bool IsEmpty() {
            return Size == 0;
        }

        /// <summary>
        /// Indicates that the <see cref="StructureDateColumn"/> instance contains a valid data structure.
        /// The structure must have at least 1 element in <see cref="Data"/>.
        /// </summary>
        /// <returns>Returns <c>true</c> if <see cref="Size"/> is greater than 0 and <see cref="Data"/> contains some 'acceptable' data</returns>
        public override bool IsValid() {
            return Size > 0;
        }

        /// <summary>
        /// Indicates that the <see cref="StructureDateColumn"/> instance is comparable to another column, i.e. both
        /// instances have an equal <see cref="Size"/>.
        /// </summary>
        /// <param name="column">The <see cref="StructureDateColumn"/> to compare with</param>
        /// <returns>Returns <c>true</c> if <see cref="Size"/> is equal in both instances; otherwise returns <c>false</c></returns>
        /// <remarks>
        /// This method does not take in account whether there is any 'acceptable' data in <see cref="Data"/>
        /// or the type of the column (e.g. <see cref="StructureMeanColumn"/> or <see cref="StructureIndicatorColumn{T}"/>).
        /// </remarks>
        public virtual bool IsComparable(StructureDateColumn column) {
            return column != null && Size == column.Size;
        }

        /// <summary>
        /// Indicates that the <see cref="StructureDateColumn"/> instance has the same number of elements in sequence
        /// as in <paramref name="column"/>, and determines whether the corresponding elements are equal.
        /// </summary>
        /// <param name="column">The <see cref="StructureDateColumn"/> to compare with</param>
        /// <returns>
        /// Returns <c>true</c> if the <see cref="StructureDateColumn"/> instance and <paramref name="column"/> have the same
        /// length and their corresponding elements compare equal to each other.
        /// </returns>
        public virtual bool SequenceEquals(StructureDateColumn column) {
            // A null column argument throws here, unlike IsComparable, which returns false.
            return Data.SequenceEqual(column.Data);
        }

        /// <summary>
        /// Indicates that the <see cref="StructureDateColumn"/> instance has the same number of elements in sequence
        /// as <paramref name="values"/>, and determines whether the corresponding elements are equal.
        /// </summary>
        /// <param name="values">The enumerable collection of values to compare with</param>
        /// <returns>
        /// Returns <c>true</c> if the <see cref="StructureDateColumn"/> instance and <paramref name="values"/> have the same
        /// length and their corresponding elements compare equal to each other.
        /// </returns>
        public virtual bool SequenceEquals(IEnumerable<DateTime> values) {
            return Data.SequenceEqual(values.AsArray());
        }

        #endregion

        #region collection methods

        /// <inheritdoc/>
        public override IEnumerator GetEnumerator() {
            return _Data.GetEnumerator();
        }

        #endregion

        #region properties

        /// <inheritdoc/>
        [XmlIgnore]
        public override int Size {
            get { return _Data != null ? _Data.Length : 0; }
        }

        /// <inheritdoc/>
        [XmlIgnore]
        public override BaseType BaseType {
            get { return BaseType.DateTime; }
        }

        /// <summary>
        /// Gets or sets a value at a given <paramref name="index"/>.
        /// </summary>
        /// <param name="index">The index number to access the value</param>
        /// <returns>The <see cref="DateTime"/> value at the given <paramref name="index"/>.</returns>
        [XmlIgnore]
        public DateTime this[int index] {
            get { return _Data[index]; }
            // While Revertible is on, writes through the indexer are tracked; the Data setter,
            // SetValue and the fill and overlay methods do not go through this path.
            set {
                if (_Revertible) {
                    SetRevertibleValue(index, value);
                } else {
                    _Data[index] = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets a structure data for <see cref="StructureDateColumn"/> instance.
        /// </summary>
        [XmlElement]
        [DataMember]
        public DateTime[] Data {
            get { return _Data; }
            // Assigning a new array leaves the revert entries in place, so their indexes may no
            // longer match the data.
            set { _Data = value; }
        }
        DateTime[] _Data;
        #endregion

        #region revertible

        bool _Changed;
        bool _Revertible;
        Dictionary<int, DateTime> _OldValues;

        /// <summary>
        /// Sets a new value for <see cref="DateTime"/> value at a given <paramref name="index"/> with ability are revert the value back.
        /// This procedure automatically adds the index, if it does not already exists in the DataBlock, and sets the <see cref="Changed"/>
        /// property to <c>true</c>.
        /// </summary>
        /// <param name="index">The index number to access the value</param>
        /// <param name="newValue">The new value to apply</param>
        /// <remarks>
        /// This method will automatically remove the index from the revert list if <paramref name="newValue"/> is same as
        /// original value - <see cref="OldValue(Int32)"/>.
        /// </remarks>
        public void SetRevertibleValue(int index, DateTime newValue) {
            // A value equal to the current one is ignored, so re-setting an unchanged index never
            // creates a revert entry. With Revertible off the value is simply written.
            if (_Data[index].Equals(newValue)) {
                return;
            }

            if (_OldValues == null) { _Data[index] = newValue; return; }

            // Only the first change at an index stores the old value, so the revert entry always
            // holds the value from before tracking began, however many times the index is changed
            // afterwards.
            if (_OldValues.ContainsKey(index)) {
                // Setting the value back to the stored original drops the entry, so an index that
                // returns to its start value no longer counts as changed; Changed stays true only
                // while other entries remain.
                if (_OldValues[index].Equals(newValue)) {
                    // if we are setting the same value as original
                    _OldValues.Remove(index);
                    _Changed = _OldValues.Count > 0;
                }
            } else {
                // The current value is saved before it is overwritten below; swapping these two
                // steps would store the new value as the original.
                _OldValues.Add(index, _Data[index]);
                _Changed = true;
            }

            _Data[index] = newValue;
        }

        /// <summary>
        /// Sets a new value for <see cref="DateTime"/> value at a given <paramref name="index"/> without
        /// tracking the value.
        /// </summary>
        /// <param name="index">The index number to access the value</param>
        /// <param name="newValue">The new value to apply</param>
        /// <remarks>
        /// This method will also automatically remove the index from the revert list if present - e.g. the value
        /// at <paramref name="index"/> the oldValues.  This allows to modify the original value without having to call
        /// <see cref="Commit"/>.
        /// </remarks>
        public void SetOriginalValue(int index, DateTime newValue) {
	        // For a tracked index the data keeps its pending value and only the stored original is
	        // replaced. If the new original equals the pending value there is nothing left to
	        // revert, so the entry is dropped.
	        if (_OldValues != null && _OldValues.ContainsKey(index)) {
                if (_Data[index].Equals(newValue)) {
                    _OldValues.Remove(index);
                    _Changed = _OldValues.Count > 0;
                } else {
                    _OldValues[index] = newValue;
                }
            } else {
                // An untracked index, or any index while Revertible is off, is written straight
                // into the data with no revert entry.
                _Data[index] = newValue;
            }
        }

        /// <summary>
        /// Gets original value in the <see cref="StructureDateColumn"/> instance at a given <paramref name="index"/>.
        /// </summary>
        /// <param name="index">The index number to access the value</param>
        /// <returns>Original <see cref="DateTime"/> value at the given <paramref name="index"/>.</returns>
        public DateTime OldValue(int index) {
            // With tracking off, or for an index that has no entry, this returns DateTime.MinValue.
            return _OldValues != null && _OldValues.TryGetValue(index, out var oldValue) ? oldValue : DateTime.MinValue;
        }

        /// <summary>
        /// Gets a flag that indicates whether the <see cref="StructureDateColumn"/> instance has changed
        /// depending on the value of <see cref="Revertible"/> property.
        /// </summary>
        [XmlIgnore]
        public override bool Changed {
            get { return _Changed; }
        }

        /// <inheritdoc/>
        [XmlIgnore]
        public override bool Revertible {
            get { return _Revertible; }
            set {
                // Setting the same value again returns early, so switching on twice keeps the
                // recorded old values instead of discarding them.
                if (value == _Revertible) { return; }

                _Revertible = value;
                // Switching tracking on or off always discards any earlier revert entries and
                // clears Changed; values already in the data stay as they are.
                if (_Revertible) {
                    _OldValues = new Dictionary<int, DateTime>();
                    _Changed = false;
                } else {
                    _OldValues = null;
                    _Changed = false;
                }
            }
        }

        /// <inheritdoc/>
        public override bool HasChanged(int index) {
            return _OldValues != null && _OldValues.ContainsKey(index);
        }

        /// <inheritdoc/>
        public override int[] GetRevertibleIndexes() {
            return _OldValues?.Keys.ToArray() ?? new int[0];
        }

        /// <inheritdoc/>
        public override void Revert(int index) {
            Revert(new[] { index });
        }

        /// <inheritdoc/>
        public override void Revert(int[] indexes) {
            // A null index array, or tracking switched off, makes this a no-op.
            if (indexes == null || _OldValues == null) { return; }

            foreach (int index in indexes) {
                // Indexes with no revert entry are skipped, so duplicate or unchanged indexes do
                // no harm.
                if (_OldValues.ContainsKey(index)) {
                    _Data[index] = _OldValues[index];
                    _OldValues.Remove(index);
                }

                // is there something to revert? if not we exit
                if (_OldValues.Count == 0) { break; }
            }

            // Changed is recomputed from what remains after the loop, which also covers an early
            // break.
            _Changed = _OldValues.Count > 0;
        }

        /// <inheritdoc/>
        public override void RevertAll() {
            if (_OldValues == null) { return; }

            // The loop only reads the dictionary and changes it afterwards with Clear, because
            // removing keys inside the foreach would invalidate the enumerator.
            foreach (int index in _OldValues.Keys) {
                _Data[index] = _OldValues[index];
            }

            _OldValues.Clear();
            _Changed = false;
        }

        /// <inheritdoc/>
        public override void Commit() {
            if (_OldValues != null) {
                _OldValues.Clear();
            }
            _Changed = false;
        }

        /// <summary>
        /// Keeps revert entries in line with the data after values are added or removed at one end.
        /// A positive length moves every key up, for example key 2 with length 3 becomes 5, as
        /// after a prepend. A negative length keeps only keys below Data.Length minus |length|, for
        /// example Length 10 and length -3 keeps keys 0 to 6, which drops the entries for the tail
        /// that is removed. A length of 0 clears every entry.
        /// </summary>
        internal override void ShiftRevertibleIndexes(int length) {
            if (_OldValues == null || _OldValues.Count == 0) { return; }

            var shifted = new Dictionary<int, DateTime>(_OldValues.Count);
            if (length > 0) {
                foreach (int key in _OldValues.Keys) {
                    shifted.Add(key + length, _OldValues[key]);
                }
            } else if (length < 0) {
                // This uses the current Data length, so it must run before the array is shortened;
                // running it afterwards would drop too many keys.
                var start = _Data.Length - Math.Abs(length);
                foreach (int key in _OldValues.Keys.Where(idx => idx < start)) {
                    shifted.Add(key, _OldValues[key]);
                }
            }
            _OldValues = shifted;
        }

        #endregion

        #region initialization

        /// <summary>
        /// Resets the structure fields.
        /// </summary>
        protected internal override void Reset() {
            // The revert dictionary is rebuilt empty only while Revertible is on, so the tracking
            // mode lasts through a reset while all old entries are lost.
            _Data = new DateTime[0];
            _OldValues = null;
            _Changed = false;

            if (_Revertible) {
                _OldValues = new Dictionary<int, DateTime>();
            }
           
            // The base reset replaces Properties with a new, empty set.
            base.Reset();
        }

        /// <summary>
        /// Initializes the <see cref="StructureDateColumn"/> instance and sets the size of
        /// the structure data to <paramref name="size"/>.
        /// </summary>
        /// <param name="size">The size value of the structure</param>
        /// <remarks>
        /// This procedure always calls <see cref="Reset"/>, thus removing all data and reverting values.
        /// </remarks>
        public virtual bool Initialize(int size) {
            return Initialize(size, new DateTime[0]);
        }

        bool _StructureDateColumn.Initialize(int size, ref DateTime[] values) {
            return Initialize(size, values);
        }

        /// <summary>
        /// Initializes the <see cref="StructureDateColumn"/> instance and populates its <see cref="Data"/> property
        /// with values from <paramref name="values"/>.
        /// </summary>
        /// <param name="values">An enumerable collection of values</param>
        public virtual bool Initialize(IEnumerable<DateTime> values) {
            return Initialize(0, values);
        }

        /// <summary>
        /// Initializes the <see cref="StructureDateColumn"/> instance and populates its <see cref="Data"/> property
        /// with <paramref name="size"/> number of acceptable values from <paramref name="values"/>.
        /// </summary>
        /// <param name="size">The size value of the structure</param>
        /// <param name="values">An enumerable collection of values</param>
        /// <remarks>
        /// This method always calls <see cref="Reset"/>, thus removing all data and reverting values.
        /// </remarks>
        public virtual bool Initialize(int size, IEnumerable<DateTime> values) {
            Reset();
            DateTime[] valueArray = values.AsArray();
            // A size of 0, as passed by Initialize(values), is handed on to the rescaler
            // unchanged; how it sizes the result from the values is decided there.
            _Data = StructureRescaler.GetValues(size, valueArray);

            return true;
        }

        #endregion
    }
}
