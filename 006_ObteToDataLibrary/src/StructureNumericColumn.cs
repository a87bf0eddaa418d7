/*
 * Holds a column of doubles and can track edits so they can be undone. When Revertible is on, the
 * indexer and SetRevertibleValue store each edited index's first prior value in _OldValues. Revert
 * and RevertAll restore those values, and Commit discards them. Resizing, appending, prepending
 * and range reads go through StructureRescaler, while filling and overlaying work on _Data through
 * RescalerBase. XML and JSON loading goes through CopyFrom, which replaces only the data array.
 * Initialize calls Reset before building new data, so any earlier history is dropped.
 */
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace ObteTo.DataLibrary
{
    /// <summary>
    /// Only Data carries serialization attributes. Size, Changed and Revertible are XmlIgnore, so a
    /// round trip keeps the values but loses any pending change history.
    /// </summary>
    [Serializable]
    [DataContract]
    [Guid("49D2B6C2-F06B-4428-BE01-5EEBD9F8E32B")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_StructureNumericColumn))]
    [XmlType(TypeName = "VeldeliaStructureNumericColumn", Namespace = "java:com.lorvidex.data")]
    public class StructureNumericColumn : StructureColumnBase, IEntity<StructureNumericColumn>, IReadOnlyEntity<StructureNumericColumn>, ICloneable<StructureNumericColumn>, ICopyable<StructureNumericColumn>, IReplicable, IValues<double>, IRevertibleValues<double>, IRevertibleValues, IStatusValues, _StructureNumericColumn
    {
        #region Implements ITable Interface for DataTable
        public override DataTable ToDataTable()
        {
            // MinimumCapacity is set to Size so the table reserves one row per value before the
            // loop adds them.
            var table = new DataTable { TableName = "StructureNumericColumn", MinimumCapacity = Size };
            table.Columns.Add(new DataColumn("Value", typeof(double)));

            // An empty column still returns a table with its single Value column, but with no
            // rows.
            if (!IsValid())
                return table;

            for (int rec = 0; rec < _Data.Length; rec++)
            {
                DataRow row = table.NewRow();
                // Negative infinity is left unassigned and so reads back as DBNull. For example,
                // {1.5, -∞, 3} gives rows 1.5, DBNull and 3. NaN and positive infinity are stored
                // as they are.
                if (!double.IsNegativeInfinity(_Data[rec]))
                    row["Value"] = _Data[rec];
                table.Rows.Add(row);
            }
            return table;
        }
        public override DataSet ToDataSet()
        {
            return ToDataTable().AsDataSet();
        }
        #endregion

        #region Implements IStatusValues Interface
        #region Implements ISerializable Interface
        public override string ToXml()
        {
            return BaseGlobals.ConvertToXml<StructureNumericColumn>(this);
        }
        public override void FromXml(string xml)
        {
            // Only the data array is taken over. This instance's Revertible flag, Changed flag and
            // old values are left as they were.
            CopyFrom(BaseGlobals.ConvertFromXml<StructureNumericColumn>(xml));
        }
        public override string ToJson()
        {
            return BaseGlobals.ConvertToJson<StructureNumericColumn>(this);
        }
        public override void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<StructureNumericColumn>(json));
        }
        #endregion
        #endregion

        #region Implements ICloneable Interface
        public StructureNumericColumn Clone()
        {
            var column = new StructureNumericColumn();
            // The clone gets a copy of the data only and starts with revert tracking off.
            CopyTo(column);
            return column;
        }
        public void CopyFrom(StructureNumericColumn column)
        {
            // Cloning the array keeps the two columns from sharing storage. Both column and
            // column.Data must be non-null.
            Data = ((double[])column.Data.Clone());
        }
        public void CopyTo(StructureNumericColumn column)
        {
            column.CopyFrom(this);
        }
        public virtual StructureNumericColumn GetColumn(int from, int to, RescalingOption options = RescalingOption.None)
        {
            return StructureRescaler.GetColumn(this, from, to, options);
        }
        public virtual double[] GetValues(int from, int to, RescalingOption options = RescalingOption.None)
        {
            return StructureRescaler.GetValues(this, from, to, options);
        }
        #endregion

        #region Implements IReplicable Interface
        public virtual void Resize(int size)
        {
            StructureRescaler.Resize(this, size);
        }
        public virtual void Append(double value)
        {
            // A single value is wrapped in a one-element array so it takes the same path as
            // AppendRange.
            AppendRange(new double[] { value });
        }
        /// <summary>
        /// The ref array is only read and forwarded, never reassigned.
        /// </summary>
        void _StructureNumericColumn.AppendRange(ref double[] values)
        {
            AppendRange(values);
        }
        public virtual void AppendRange(IEnumerable<double> values)
        {
            StructureRescaler.AppendRange(this, values.AsArray());
        }
        public virtual void Prepend(double value)
        {
            PrependRange(new double[] { value });
        }
        void _StructureNumericColumn.PrependRange(ref double[] values)
        {
            PrependRange(values);
        }
        public virtual void PrependRange(IEnumerable<double> values)
        {
            StructureRescaler.PrependRange(this, values.AsArray());
        }
        public virtual void Fill(FillMethod method)
        {
            // This and the Fill, FillRange and Overlay members below write into _Data directly, so
            // their changes are not recorded in _OldValues even when Revertible is on.
            RescalerBase.Fill(_Data, method);
        }
        public virtual void Fill(double value)
        {
            RescalerBase.Fill(_Data, value, 0, -1);
        }
        public virtual void FillRange(int fromIndex, int toIndex, double value)
        {
            RescalerBase.Fill(_Data, value, fromIndex, toIndex);
        }
        public virtual void Overlay(IEnumerable<double> values, int length)
        {
            RescalerBase.Overlay(values.AsArray(), _Data, length);
        }
        void _StructureNumericColumn.Overlay(ref double[] values, int sourceIndex, int destinationIndex, int length)
        {
            Overlay(values, sourceIndex, destinationIndex, length);
        }
        public virtual void Overlay(IEnumerable<double> values, int sourceIndex, int destinationIndex, int length)
        {
            RescalerBase.Overlay(values.AsArray(), sourceIndex, _Data, destinationIndex, length);
        }
        public virtual void SetValue(int index, double value)
        {
            StructureRescaler.SetValue(this, index, value);
        }
        #endregion

        #region Implements INull Interface
        [XmlIgnore]
        public double Null
        {
            // Null is 0, yet IsMissing treats only NaN and the infinities as missing, so a 0 value
            // counts as present.
            get { return 0; }
        }
        [XmlIgnore]
        public double PositiveInfinity
        {
            get { return double.PositiveInfinity; }
        }
        [XmlIgnore]
        public double NegativeInfinity
        {
            get { return double.NegativeInfinity; }
        }
        [XmlIgnore]
        public double NaN
        {
            get { return double.NaN; }
        }
        public bool IsInfinity(double value)
        {
            return double.IsInfinity(value);
        }
        public bool IsNaN(double value)
        {
            return double.IsNaN(value);
        }
        public bool IsMissing(double value)
        {
            // For example, NaN, +∞ and -∞ give true, while 0 and 1.5 give false.
            return double.IsNaN(value) || double.IsInfinity(value);
        }
        #endregion

        #region Implements IEntity / IReadOnlyEntity Interface
        public override bool IsEmpty()
        {
            // Size is 0 both when _Data is null and when it is an empty array.
            return Size == 0;
        }
        public override bool IsValid()
        {
            return Size > 0;
        }
        public virtual bool IsComparable(StructureNumericColumn column)
        {
            // This compares lengths only, not contents.
            return column != null && Size == column.Size;
        }
        public virtual bool SequenceEquals(StructureNumericColumn column)
        {
            // Values are compared element by element in order. Column must be non-null.
            return Data.SequenceEqual(column.Data);
        }
        public virtual bool SequenceEquals(IEnumerable<double> values)
        {
            return Data.SequenceEqual(values.AsArray());
        }
        #endregion

        #region implements IEnumerable Interface
        public override IEnumerator GetEnumerator()
        {
            // Enumerates the underlying array directly, yielding boxed doubles.
            return _Data.GetEnumerator();
        }
        #endregion

        #region implements IValues<> Interface
        [XmlIgnore]
        public override int Size
        {
            // Data can be set to null through its setter or by deserialization, and that case
            // reports 0 here.
            get { return _Data?.Length ?? 0;  }
        }
        [XmlIgnore]
        public override BaseType BaseType
        {
            get { return BaseType.Numeric; }
        }
        [XmlIgnore]
        public double this[int index]
        {
            get { return _Data[index]; }
            set
            {
                // When tracking is on, writes go through SetRevertibleValue so the prior value is
                // recorded.
                if (_Revertible)
                    SetRevertibleValue(index, value);
                else
                    _Data[index] = value;
            }
        }
        #endregion

        #region Implements IValues<double,double> Interface
        [XmlElement]
        [DataMember]
        public double[] Data
        {
            get { return _Data; }
            // Replacing the array does not adjust _OldValues or _Changed.
            set { _Data = value; }
        }
        #endregion

        #region Implements IRevertibleValues<double,double> Interface
        public void SetRevertibleValue(int index, double newValue)
        {
            // Writing the current value is a no-op. Equals treats NaN as equal to NaN, so
            // rewriting NaN is a no-op too.
            if (_Data[index].Equals(newValue))
                return;

            // With tracking off, _OldValues is null and the value is simply written.
            if (_OldValues != null)
            {
                // Only the first original is kept. For example, starting at 5, setting 7 records
                // {i:5}, and setting 9 keeps 5 as the original.
                if (_OldValues.ContainsKey(index))
                {
                    // Setting the value back to its original, 5 in the example above, drops the
                    // entry. Changed then turns false if no other index is pending.
                    if (_OldValues[index].Equals(newValue))
                    {
                        _OldValues.Remove(index);
                        _Changed = _OldValues.Count > 0;
                    }
                }
                else
                {
                    // The first edit of an index records its prior value and marks the column
                    // changed.
                    _OldValues.Add(index, _Data[index]);
                    _Changed = true;
                }
            }

            _Data[index] = newValue;
        }
        public void SetOriginalValue(int index, double newValue)
        {
            // For a tracked index, this replaces the remembered original rather than the current
            // value. If the new original equals the current value, nothing is pending for that
            // index any more.
            if (_OldValues != null && _OldValues.ContainsKey(index))
            {
                if (_Data[index].Equals(newValue))
                {
                    _OldValues.Remove(index);
                    _Changed = _OldValues.Count > 0;
                }
                else
                    _OldValues[index] = newValue;
            }
            else
                _Data[index] = newValue;
        }
        public double OldValue(int index)
        {
            // Untracked indexes and a column without tracking report 0 rather than throwing.
            return _OldValues != null && _OldValues.TryGetValue(index, out var oldValue) ? oldValue : 0;
        }
        #endregion

        #region Implements IRevertibleValues Interface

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
                // Setting the same value again does nothing, so turning Revertible on twice keeps
                // the existing history.
                if (value == _Revertible)
                    return;
                _Revertible = value;
                if (_Revertible)
                {
                    // Enabling tracking starts an empty history, so the current values become the
                    // baseline.
                    _OldValues = new System.Collections.Generic.Dictionary<int, double>();
                    _Changed = false;
                }
                else
                {
                    // Disabling tracking discards the history and keeps the values as currently
                    // written.
                    _OldValues = null;
                    _Changed = false;
                }
            }
        }
        public override bool HasChanged(int index)
        {
            return _OldValues != null && _OldValues.ContainsKey(index);
        }
        public override int[] GetRevertibleIndexes()
        {
            // Returns an empty array when tracking is off.
            return _OldValues?.Keys.ToArray() ?? new int[0];
        }
        public override void Revert(int index)
        {
            Revert(new int[] { index });
        }
        public override void Revert(int[] indexes)
        {

            if (indexes == null || _OldValues == null)
                return;

            foreach (var index in indexes)
            {
                // Indexes with no recorded original are skipped.
                if (_OldValues.ContainsKey(index))
                {
                    _Data[index] = _OldValues[index];
                    _OldValues.Remove(index);
                }
                // The loop stops early once nothing remains to restore.
                if (_OldValues.Count == 0)
                    break;
            }

            _Changed = _OldValues.Count > 0;
        }
        public override void RevertAll()
        {
            if (_OldValues == null)
                return;

            // The dictionary is only read inside the loop and cleared afterwards, which avoids
            // changing the collection while enumerating it.
            foreach (var key in _OldValues.Keys)
            {
                _Data[key] = _OldValues[key];
            }
            _OldValues.Clear();
            _Changed = false;
        }
        public override void Commit()
        {
            // The current values become the new baseline. Tracking stays on if it was on.
            _OldValues?.Clear();
            _Changed = false;
        }
        internal override void ShiftRevertibleIndexes(int length)
        {
            // With no history there is nothing to shift.
            if (_OldValues == null || _OldValues.Count == 0)
                return;
            var newValues = new Dictionary<int, double>(_OldValues.Count);
            // A positive length moves every key up. For example, with length 2, key 3 becomes 5,
            // keeping each original aligned with data that moved right.
            if (length > 0)
            {
                foreach (int index in _OldValues.Keys)
                {
                    newValues.Add(index + length, _OldValues[index]);
                }
            }
            else if (length < 0)
            {
                // A negative length keeps keys unchanged but drops any that fall at or beyond the
                // shortened length. For example, with Length 10 and length -3, only keys 0 to 6
                // survive. _Data.Length is read as it is at call time.
                var newLength = _Data.Length - Math.Abs(length);
                foreach (int index in _OldValues.Keys.Where(idx => idx < newLength))
                {
                    newValues.Add(index, _OldValues[index]);
                }
            }
            // A length of 0 leaves newValues empty, so all history is cleared. _Changed is not
            // updated here.
            _OldValues = newValues;
        }
        #endregion

        #region Constructors
        /// <summary>
        /// The chained this() call sets _Data to an empty array before Initialize runs.
        /// </summary>
        public StructureNumericColumn(int size) : this()
        {
            Initialize(size);
        }
        public StructureNumericColumn(IEnumerable<double> values) : this()
        {
            Initialize(values);
        }
        public StructureNumericColumn(int size, IEnumerable<double> values) : this()
        {
            Initialize(size,  values);
        }
        /// <summary>
        /// Starts with an empty array rather than null, so Size is 0 and the enumerator works.
        /// </summary>
        public StructureNumericColumn()
        {
            _Data = new double[0];
        }
        #endregion

        #region Internal Helpers
        #region Fields
        // IStatusValues
        double[] _Data;
        bool _Changed = false;
        bool _Revertible = false;
        System.Collections.Generic.Dictionary<int, double> _OldValues;
        #endregion

        protected internal override void Reset()
        {
            // Clears both the data and the history. If Revertible is on, a fresh empty dictionary
            // is created so tracking continues.
            _Data = new double[0];
            _OldValues = null;
            _Changed = false;
            if (_Revertible) _OldValues = new Dictionary<int, double>();
            base.Reset();
        }
        public virtual bool Initialize(int size)
        {
            // Passes an empty sequence, so the result depends only on size as
            // StructureRescaler.GetValues handles it.
            return Initialize(size, Enumerable.Empty<double>());
        }
        bool _StructureNumericColumn.Initialize(int size, ref double[] values)
        {
            return Initialize(size, values);
        }
        public virtual bool Initialize(IEnumerable<double> values)
        {
            // Passes size 0 together with the values to the combined overload.
            return Initialize(0, values);
        }
        public virtual bool Initialize(int size, IEnumerable<double> values)
        {
            // Reset runs first, so previous data and any pending changes are discarded before the
            // new array is built.
            Reset();
            var _values = values.AsArray();
            _Data = StructureRescaler.GetValues(size, _values);
            // Always returns true. Any failure would come as an exception from AsArray or
            // GetValues.
            return true;
        }
        #endregion
    }
}
