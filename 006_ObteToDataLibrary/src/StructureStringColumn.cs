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
    /// The element type name and namespace set the XML shape that ToXml writes and FromXml reads,
    /// so renaming either changes that format.
    /// </summary>
    [XmlType(Namespace = "java:com.lorvidex.data", TypeName = "VeldeliaStructureStringColumn"), DataContract, Serializable]
    [
        Guid("3D789B25-345B-41C5-B44E-217D9B9DE498"),
        ComDefaultInterface(typeof(_StructureStringColumn)),
        ClassInterface(ClassInterfaceType.None)
    ]
    public class StructureStringColumn : StructureColumnBase,
                                         IEntity<StructureStringColumn>,
                                         IReadOnlyEntity<StructureStringColumn>,
                                         ICloneable<StructureStringColumn>,
                                         ICopyable<StructureStringColumn>,
                                         IReplicable,
                                         IValues<string>,
                                         IRevertibleValues<string>,
                                         IRevertibleValues,
                                         _StructureStringColumn
    {
        /// <summary>
        /// The column's values. Size, IsValid and IsEmpty are all read from the length of this
        /// array.
        /// </summary>
        private string[] _Data;
        private bool _Changed;
        /// <summary>
        /// When this is true, the indexer routes writes through SetRevertibleValue so the first old
        /// value at each index is kept.
        /// </summary>
        private bool _Revertible;
        /// <summary>
        /// Maps an index to its value before the first change since the last commit. It exists only
        /// while Revertible is true and is null otherwise.
        /// </summary>
        private Dictionary<int, string> _OldValues;



        #region Implementation of IReplicable

        /// <summary>
        /// Create a Data Table then deep copy the string values
        /// into the table rows.
        /// </summary>
        /// <returns></returns>
        public override DataTable ToDataTable()
        {
            // MinimumCapacity only reserves room for the rows. The Value column below is added
            // even when the column holds no data, so callers always get the same schema.
            var Table = new DataTable { TableName = "StructuredStringColumn", MinimumCapacity = Size };
            Table.Columns.Add(new DataColumn("Value", typeof(string)));

            // An empty column yields a table with the Value column and no rows.
            if (!IsValid()) return Table;

            for (var x = 0; x < _Data.Length; x++)
            {
                var dr = Table.NewRow();
                dr["Value"] = _Data[x];
                Table.Rows.Add(dr);
            }

            return Table;
        }

        /// <summary>
        /// Create a Data Set then deep copy the string values
        /// into the table rows.
        /// </summary>
        /// <returns></returns>
        public override DataSet ToDataSet()
        {
            return ToDataTable().AsDataSet();
        }

        #endregion


        #region Implementation of IReplicable

        /// <summary>
        /// Serialize using the '.Net' Framework base libraries.
        /// </summary>
        /// <returns></returns>
        public override string ToXml()
        {
            return Gdm.Base.BaseGlobals.ConvertToXml(this);
        }


        /// <summary>
        /// Deserialize using the '.Net' Framework base libraries.
        /// </summary>
        /// <param name="xml"></param>
        public override void FromXml(string xml)
        {
            // Only the Data array is taken from the parsed instance, so Revertible and any pending
            // old values on this column stay as they are.
            CopyFrom(Gdm.Base.BaseGlobals.ConvertFromXml<StructureStringColumn>(xml));
        }


        #region Implementation of corrected JSON serialization methods
        public override string ToJson()
        {
            return Gdm.Base.BaseGlobals.ConvertToJson(this);
        }

        public override void FromJson(string json)
        {
            // As with FromXml, only Data is copied over, and the revertible state of this column
            // is kept.
            CopyFrom(Gdm.Base.BaseGlobals.ConvertFromJson<StructureStringColumn>(json));
        }
        #endregion

        #endregion


        #region Implementation of ICloneable<StructureStringColumn>

        public StructureStringColumn Clone()
        {
            // The parameterless constructor starts with an empty array, which CopyTo then replaces
            // with a copy of this column's data.
            var Column = new StructureStringColumn();
            CopyTo(Column);
            return Column;
        }

        #endregion


        #region Implementation of ICopyable<StructureStringColumn>

        /// <summary>
        /// The array is cloned, so later writes to either column do not show up in the other. The
        /// strings themselves are shared, which is harmless because strings cannot be modified. Old
        /// values and the Revertible flag are not copied.
        /// </summary>
        public void CopyFrom(StructureStringColumn column) { Data = (string[])column.Data.Clone(); }

        public void CopyTo(StructureStringColumn column) { column.CopyFrom(this); }

        #endregion

        #region Implementation of IRescaler<string>

        public virtual StructureStringColumn GetColumn(int from, int to, RescalingOption options = RescalingOption.None) { return StructureRescaler.GetColumn(this, from, to, options); }

        public virtual string[] GetValues(int from, int to, RescalingOption options = RescalingOption.None) { return StructureRescaler.GetValues(this, from, to, options); }

        public virtual void Resize(int size) { StructureRescaler.Resize(this, size); }

        #endregion


        #region Implementation of IAppendable<string>

        /// <summary>
        /// A single value is wrapped in a one-element array so that it follows the same path as a
        /// range.
        /// </summary>
        public virtual void Append(string value) { AppendRange(new [] { value }); }

        void _StructureStringColumn.AppendRange(ref string[] values) { AppendRange(values); }

        public virtual void AppendRange(IEnumerable<string> values) { StructureRescaler.AppendRange(this, values.AsArray()); }

        #endregion


        #region Implementation of IPrependable<string>

        public virtual void Prepend(string value) { PrependRange(new [] { value }); }

        void _StructureStringColumn.PrependRange(ref string[] values) { PrependRange(values); }

        public virtual void PrependRange(IEnumerable<string> values) { StructureRescaler.PrependRange(this, values.AsArray()); }

        #endregion


        #region Implementation of IFillAble<string>

        /// <summary>
        /// The range 0 to -1 is passed to RescalerBase.Fill, the same helper FillRange uses with
        /// explicit bounds.
        /// </summary>
        public virtual void Fill(string value) { RescalerBase.Fill(_Data, value, 0, -1); }

        public virtual void FillRange(int fromIndex, int toIndex, string value) { RescalerBase.Fill(_Data, value, fromIndex, toIndex); }

        #endregion


        #region Implementation of IInsertable<string>

        /// <summary>
        /// Overlays the values of the specified column into the targeted column
        /// but only to the specified length.
        /// </summary>
        /// <param name="values"></param>
        public virtual void Overlay(IEnumerable<string> values, int length) { RescalerBase.Overlay(values.AsArray(), _Data, length); }

        void _StructureStringColumn.Overlay(ref string[] values, int sourceIndex, int destinationIndex, int length) { Overlay(values, sourceIndex, destinationIndex, length); }

        /// <summary>
        /// Overlays the values of the specified column into the targeted column
        /// but only to the specified length.
        /// </summary>
        /// <param name="values"></param>
        public virtual void Overlay(IEnumerable<string> values, int sourceIndex, int destinationIndex, int length) { RescalerBase.Overlay(values.AsArray(), sourceIndex, _Data, destinationIndex, length); }

        #endregion

        #region Implementation of IValues<string>

        public virtual void SetValue(int index, string value) { StructureRescaler.SetValue(this, index, value); }

        [XmlIgnore]
        public string Null => null;

        [XmlIgnore]
        public string Empty => string.Empty;

        /// <summary>
        /// A null value and an empty string both count as missing.
        /// </summary>
        public bool IsMissing(string value) { return string.IsNullOrEmpty(value); }

        public override bool IsEmpty() { return Size == 0; }

        #endregion


        #region Implementation of ICompareAble

        public override bool IsValid() { return Size > 0; }

        public virtual bool IsComparable(StructureStringColumn column) { return column != null && Size == column.Size; }

        /// <summary>
        /// This call throws if column is null. Use IsComparable first to check for null and a
        /// matching size.
        /// </summary>
        public virtual bool SequenceEquals(StructureStringColumn column) { return Data.SequenceEqual(column.Data); }

        public virtual bool SequenceEquals(IEnumerable<string> values) { return Data.SequenceEqual(values.AsArray()); }

        #endregion

        #region Implementation of IEnumerable

        public override IEnumerator GetEnumerator() { return _Data.GetEnumerator(); }

        #endregion


        #region Overrides of StructureColumnBase

        [XmlIgnore]
        public override int Size => _Data?.Length ?? 0;

        [XmlIgnore]
        public override BaseType BaseType => BaseType.String;

        #endregion


        #region Implementation of IList

        /// <summary>
        /// Gets/Sets the value the specific index value.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        [XmlIgnore]
        public string this[int index]
        {
            get { return _Data[index]; }
            set
            {
                // While revertible, the write is recorded so that Revert or RevertAll can restore
                // the earlier value.
                if (_Revertible)
                {
                    SetRevertibleValue(index, value);
                    return;
                }

                _Data[index] = value;
            }
        }

        #endregion

        #region Data

        [DataMember, XmlElement]
        public string[] Data
        {
            get { return _Data; }
            set { _Data = value; }
        }

        #endregion



        #region Implementation of IRevertible

        /// <summary>
        /// Modifies a value in doing so storing the old value for reverting the changes.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="newValue"></param>
        public void SetRevertibleValue(int index, string newValue)
        {
            // Writing the value that is already stored does nothing, so no old value is recorded
            // for it.
            if (string.CompareOrdinal(_Data[index], newValue) == 0) return;

            if (_OldValues == null) { _Data[index] = newValue; return; }

            // Do we need to add an old value.
            if (_OldValues.ContainsKey(index))
            {
                // If the new value matches the recorded original, the index counts as unchanged
                // again, and Changed is cleared once no recorded indexes remain.
                if (string.CompareOrdinal(_OldValues[index], newValue) == 0)
                {
                    // new value equals old value therefore remove this index.
                    _OldValues.Remove(index);
                    _Changed = _OldValues.Count > 0;
                }
            }
            else
            {
                // Only the first change at an index is stored. For example, "a" to "b" to "c"
                // keeps "a", so reverting goes back to "a" and not to "b".
                _OldValues.Add(index, _Data[index]);
                _Changed = true;
            }

            _Data[index] = newValue;
        }

        /// <summary>
        /// Modifies an old value in doing so avoid to store a new value for reverting the changes.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="newValue"></param>
        public void SetOriginalValue(int index, string newValue)
        {
            // For an index with a recorded change, this replaces the stored original and leaves
            // the current value alone. Otherwise it writes straight into the data without
            // recording anything.
            if (_OldValues != null && _OldValues.ContainsKey(index))
            {
                if (string.CompareOrdinal(_Data[index], newValue) == 0)
                {
                    // new value equals old value therefore remove this index.
                    _OldValues.Remove(index);
                    _Changed = _OldValues.Count > 0;
                }
                else
                    _OldValues[index] = newValue;
            }
            else
                _Data[index] = newValue;
        }

        /// <summary>
        /// Returns null when the column is not revertible. The dictionary indexer throws if the
        /// index has no recorded change.
        /// </summary>
        public string OldValue(int index) { return _OldValues != null && _OldValues.TryGetValue(index, out var oldValue) ? oldValue : null; }

        #endregion


        #region Implementation of IRevertibleValues

        [XmlIgnore]
        public override bool Changed => _Changed;

        /// <summary>
        /// Sets/Returns the state of the changes values are revertible. 
        /// When revertible old values are stored into a dictionary so
        /// they can be restored later when undo applies.
        /// </summary>
        [XmlIgnore]
        public override bool Revertible
        {
            get { return _Revertible; }
            set
            {
                // Setting the same value again keeps the recorded changes. Any real toggle throws
                // away every recorded old value without restoring it.
                if (value == _Revertible) return;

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

        /// <summary>
        /// Returns false when the column is not revertible.
        /// </summary>
        public override bool HasChanged(int index) { return _OldValues != null && _OldValues.ContainsKey(index); }

        /// <summary>
        /// Returns an empty array when the column is not revertible. The order of the indexes is
        /// not defined.
        /// </summary>
        public override int[] GetRevertibleIndexes() { return _OldValues?.Keys.ToArray() ?? new int[0]; }

        /// <summary>
        /// Revert a specific index value
        /// </summary>
        /// <param name="index"></param>
        public override void Revert(int index) { Revert(new []{index}); }

        /// <summary>
        /// Revert specific indexes values. Keep all remaining changes in buffer.
        /// </summary>
        /// <param name="indexes"></param>
        public override void Revert(int[] indexes)
        {
            // A null array, or a column that is not revertible, leaves everything unchanged.
            if (indexes == null || _OldValues == null) return;

            foreach (var Index in indexes)
            {
                if (_OldValues.ContainsKey(Index))
                {
                    _Data[Index] = _OldValues[Index];
                    _OldValues.Remove(Index);
                }
                // The loop stops early once every recorded change has been restored.
                if (_OldValues.Count == 0)
                    break;
            }

            _Changed = _OldValues.Count > 0;
        }

        /// <summary>
        /// Revert all values to their original state.
        /// </summary>
        public override void RevertAll()
        {
            if (_OldValues == null) return;
            // The keys are read while values are written into _Data, not into the dictionary, so
            // the enumeration stays valid. The dictionary is cleared only after the loop ends.
            foreach (var key in _OldValues.Keys) _Data[key] = _OldValues[key];
            _OldValues.Clear();
            _Changed = false;
        }

        /// <summary>
        /// Commit all changes done to this series. Removes all revertible values.
        /// </summary>
        public override void Commit()
        {
            // Keeps the current values as the new baseline. The dictionary stays allocated while
            // Revertible is true.
            _OldValues?.Clear();
            _Changed = false;
        }

        #endregion

        #region Implementation of IRevertibleValues

        /// <summary>
        /// Shifts the indexes to the left or right given the length to displace.
        /// The length might be positive to displace to the right or negative
        /// displacing to the left.
        /// </summary>
        /// <param name="length"></param>
        internal override void ShiftRevertibleIndexes(int length)
        {
            // Rebuilds the old-value map after rows are inserted or removed at the front or back.
            // For example, with length 2 the key 3 becomes 5.
            if (_OldValues == null || _OldValues.Count == 0) return;
            var Dictionary = new Dictionary<int, string>(_OldValues.Count);

            // shift to the right.
            if (length > 0)
            {
                foreach (var key in _OldValues.Keys)
                {
                    Dictionary.Add(key + length, _OldValues[key]);
                }
            }

            // shift to the left.
            else if (length < 0)
            {
                // For a negative length, keys at or beyond Length minus |length| are dropped and
                // the rest keep their index. For example, with 10 values and length -3, keys 7 to
                // 9 are dropped.
                var Min = _Data.Length - Math.Abs(length);
                foreach (var key in _OldValues.Keys.Where(idx => idx < Min))
                {
                    Dictionary.Add(key, _OldValues[key]);
                }
            }

            _OldValues = Dictionary;
        }

        #endregion


        #region Overrides of StructureColumnBase

        protected internal override void Reset()
        {
            _Data = new string[0];
            _OldValues = null;
            _Changed = false;
            // A fresh dictionary is created so that a revertible column stays revertible after it
            // is reset.
            if (_Revertible) _OldValues = new Dictionary<int, string>();
            base.Reset();
        }



        #endregion

        #region Initialize Methods

        public virtual bool Initialize(int size) { return Initialize(size, new string[0]); }

        bool _StructureStringColumn.Initialize(int size, ref string[] values) { return Initialize(size, values); }

        public virtual bool Initialize(IEnumerable<string> values) { return Initialize(0, values); }

        /// <summary>
        /// Initializes the column with the specified values which are copied.
        /// </summary>
        /// <param name="size"></param>
        /// <param name="values"></param>
        public virtual bool Initialize(int size, IEnumerable<string> values)
        {
            // Reset runs first, so any earlier data and recorded changes are discarded before the
            // new values are set.
            Reset();

            var Values = values.AsArray();
            // How size and the supplied values combine is decided by StructureRescaler.GetValues.
            // A size of 0 is passed when only values are given.
            _Data = StructureRescaler.GetValues(size, Values);

            return true;
        }

        /// <summary>
        /// Initializes the column with the specified values which are copied.
        /// </summary>
        /// <param name="size"></param>
        public StructureStringColumn(int size)
        {
            Initialize(size);
        }

        /// <summary>
        /// Initializes the column with the specified values which are copied.
        /// </summary>
        /// <param name="values"></param>
        public StructureStringColumn(IEnumerable<string> values)
        {
            Initialize(values);
        }

        /// <summary>
        /// Initializes the column with the specified values which are copied.
        /// </summary>
        /// <param name="size"></param>
        /// <param name="values"></param>
        public StructureStringColumn(int size, IEnumerable<string> values)
        {
            Initialize(size, values);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StructureStringColumn"/> class.
        /// </summary>
        public StructureStringColumn()
        {
            _Data = new string[0];
        }

        #endregion
    }
}
