/*
 * Stores a series of doubles for a vector range and adds optional change tracking so edits can be
 * undone or accepted. The values live in _Data. Rescaling, appending, prepending, merging and
 * single-value setting are handed to VectorRescaler, while table, XML and JSON conversion go
 * through DataTable and BaseGlobals. When Revertible is on, _OldValues maps each edited index to
 * the value it held before its first edit, and _Changed tracks whether any such record exists. The
 * indexer, Revert, RevertAll and Commit keep those two in step. Initialize resets all state before
 * loading data, so it can be called again on an existing instance.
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
	/// NumericVector
	/// </summary>
	[Serializable]
    [DataContract]
	[XmlType("VeldeliaNumericVector", Namespace = "java:com.lorvidex.data")]
    [Guid("63D4439F-0541-416b-897C-DE268E856E24")]
    [ComDefaultInterface(typeof(_NumericVector))]
    [ClassInterface(ClassInterfaceType.None)]
    public class NumericVector : VectorBase, IEntity<NumericVector>, IValues<double>, IRevertibleValues<double>, IStatusValues, _NumericVector
    {
        #region Members

        /// <summary>
        /// Backing store for Size, the indexer, the fill and overlay helpers and the revert
        /// methods, which all work on this array directly. Constructors and Reset set it to an
        /// empty array rather than null.
        /// </summary>
        private double[] _Data;
        private bool _Changed;
        private bool _Revertible;
        /// <summary>
        /// Maps an edited index to the value it held before its first edit since the last Commit or
        /// revert. It is null while Revertible is off, and the revert methods treat that as nothing
        /// to undo.
        /// </summary>
        private Dictionary<int, double> _OldValues;

        #endregion

        #region Methods

        /// <summary>
        /// These COM entry points take arrays by ref but never reassign them here. Each one
        /// forwards to the public overload of the same name, so COM callers get the same behaviour
        /// as managed callers.
        /// </summary>
        void _NumericVector.AppendRange(ref double[] values)
        {
            AppendRange(values);
        }

        void _NumericVector.PrependRange(ref double[] values)
        {
            PrependRange(values);
        }

        void _NumericVector.Overlay(ref double[] values, int sourceIndex, int destinationIndex, int length)
        {
            Overlay(values, sourceIndex, destinationIndex, length);
        }

        bool _NumericVector.Initialize(string rangeUri, ref double[] values)
        {
            return Initialize(rangeUri, values);
        }

        // IReplicable

        public override DataTable ToDataTable()
        {
            // MinimumCapacity is set to the vector's size so the table can hold the rows added
            // below without growing.
            var table = new DataTable
            {
                TableName = "NumericVector",
                MinimumCapacity = this.Size
            };

            // Row labels come from the base class and are paired position by position with _Data.
            var indexes = GetIndexes();

            table.Columns.Add("Index", typeof(int));

            table.Columns.Add("Value", typeof(double));

            // If the index list and the data differ in length, the table is returned with its two
            // columns but no rows, rather than pairing mismatched entries.
            if (indexes.Length != Size)
            {
                return table;
            }

            for (var i = 0; i < _Data.Length; i++)
            {
                var row = table.NewRow();

                row["Index"] = indexes[i];

                // Negative infinity is the only value left out, so its cell stays DBNull. NaN and
                // positive infinity are written as they are, even though IsMissing counts them as
                // missing.
                if (!Double.IsNegativeInfinity(_Data[i]))
                {
                    row["Value"] = _Data[i];
                }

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
            // Deserialises into a fresh vector and then copies it in. This instance keeps its own
            // Revertible setting but loses any pending revert records.
            CopyFrom(BaseGlobals.ConvertFromXml<NumericVector>(xml));
        }

        public override String ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        public override void FromJson(String json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<NumericVector>(json));
        }

        public virtual NumericVector Clone()
        {
            // A new vector starts with Revertible off. The clone therefore carries data,
            // properties and range but no change tracking.
            var vector = new NumericVector();

            CopyTo(vector);

            return vector;
        }

        public virtual void CopyFrom(NumericVector series)
        {
            // If the source has no Properties, this vector gets a new empty set rather than null.
            // series itself must not be null, and neither may its Data, which is cloned below.
            Properties = series.Properties != null ? series.Properties.Clone() : new DataProperties();

            RangeUri = series.RangeUri;

            // The array is copied, so the two vectors never share storage. Revert state is not
            // copied: the target keeps its own Revertible flag, and its old values are dropped.
            _OldValues?.Clear();
            _Changed = false;
            Data = (double[])series.Data.Clone();
        }

        public virtual void CopyTo(NumericVector series)
        {
            series.CopyFrom(this);
        }

        public virtual NumericVector Rescale(String to, RescalingOption options = RescalingOption.None)
        {
            // The text is parsed as a vector RangeUri and handled by the overload below.
            return Rescale(new RangeUri(to, RangeKind.Vector), options);
        }

        public virtual NumericVector Rescale(RangeUri to, RescalingOption options = RescalingOption.None)
        {
            var vector = Clone();

            // Unset bounds in the target are filled from the current range, so a target that gives
            // only an end keeps the present start. These assignments write into the to argument
            // itself.
            if (!to.HasStartValue)
            {
                to.StartValue = Range.StartValue;
            }

            if (!to.HasEndValue)
            {
                to.EndValue = Range.EndValue;
            }

            // A target equal to the current range, or a default one, returns the untouched clone,
            // so in this case the caller gets a copy and not this instance.
            if (to.Equals(Range.GetUri()) || to.IsDefault)
            {
                return vector;
            }

            if (vector != null)
            {
                // Rescaling is applied to the clone, so this vector's data and revert records stay
                // as they were.
                vector = VectorRescaler.GetVector(vector, to.StartValue, to.EndValue, options);
            }

            return vector;
        }

        /// <summary>
        /// Unlike Rescale, this passes the vector itself to VectorRescaler rather than a clone.
        /// </summary>
        public virtual NumericVector GetVector(int startValue, int endValue, RescalingOption options = RescalingOption.None)
        {
            return VectorRescaler.GetVector(this, startValue, endValue, options);
        }


        public virtual double[] GetValues(int startValue, int endValue, RescalingOption options = RescalingOption.None)
        {
            return VectorRescaler.GetValues(this, startValue, endValue, options);
        }

        public virtual void Append(double value)
        {
            // A single value is wrapped in a one-element array and takes the range path, so both
            // share the same handling.
            AppendRange(new[] { value });
        }

        public virtual void AppendRange(IEnumerable<double> values)
        {
            VectorRescaler.AppendRange(this, values.AsArray());
        }

        public virtual void Prepend(double value)
        {
            PrependRange(new[] { value });
        }

        public virtual void PrependRange(IEnumerable<double> values)
        {
            VectorRescaler.PrependRange(this, values.AsArray());
        }

        public virtual void Fill(FillMethod method)
        {
            _Data.Fill(method);
        }

        public virtual void Fill(double value)
        {
            _Data.Fill(value, 0, -1);
        }

        public virtual void FillRange(int fromIndex, int toIndex, double value)
        {
            _Data.Fill(value, fromIndex, toIndex);
        }

        public virtual void Overlay(IEnumerable<double> values, int length)
        {
            values.AsArray().Overlay(_Data, length);
        }

        public virtual void Overlay(IEnumerable<double> values, int sourceIndex, int destinationIndex, int length)
        {
            values.AsArray().Overlay(sourceIndex, _Data, destinationIndex, length);
        }

        public virtual void Merge(NumericVector vector)
        {
            // Only the other vector's range and raw data are passed, so its properties and revert
            // records play no part.
            VectorRescaler.Merge(this, vector.Range, vector.Data);
        }

        public virtual void SetValue(int index, double value)
        {
            VectorRescaler.SetValue(this, index, value);
        }

        #endregion
        
        #region Properties

		[XmlIgnore]
		public String CurrencyProvider => Properties.GetValue("CurrencyProvider");

		[XmlIgnore]
		public String Currency => Properties.GetValue("Currency");

		[XmlIgnore]
		public String Unit => Properties.GetValue("Unit");

		/// <summary>
		/// Null is 0.0, not NaN, so IsMissing(Null) is false. Code that marks gaps with Null will
		/// not see them as missing.
		/// </summary>
		[XmlIgnore]
		public double Null => default(double);

		[XmlIgnore]
		public double PositiveInfinity => double.PositiveInfinity;

		[XmlIgnore]
		public double NegativeInfinity => double.NegativeInfinity;

		[XmlIgnore]
		public double NaN => double.NaN;

        #endregion

        #region Methods

        public bool IsInfinity(double value)
        {
            return double.IsInfinity(value);
        }

        public bool IsNaN(double value)
        {
            return double.IsNaN(value);
        }

        /// <summary>
        /// NaN and both infinities count as missing. For example,
        /// IsMissing(double.NegativeInfinity) and IsMissing(double.NaN) are true, while
        /// IsMissing(0.0) is false.
        /// </summary>
        public bool IsMissing(double value)
        {
            return double.IsNaN(value) || double.IsInfinity(value);
        }

        // IReproducible

        public override bool IsEmpty()
        {
            return Size == 0;
        }

        public override bool IsValid()
        {
            // This is the exact opposite of IsEmpty: any vector with at least one element is
            // valid.
            return Size > 0;
        }

        // IComparable<Vector>

        public virtual bool IsComparable(NumericVector vector)
        {
            // Range strings are compared ordinally, ignoring case, and the sizes must match.
            // Element values are not examined.
            return vector != null && String.Compare(RangeUri, vector.RangeUri, StringComparison.OrdinalIgnoreCase) == 0 && Size == vector.Size;
        }

    // ISequenceEquals<Vector>

        public virtual bool SequenceEquals(NumericVector vector)
        {
            // The comparable check runs first, so two vectors with equal values but different
            // ranges are not equal.
            return IsComparable(vector) && Data.SequenceEqual(vector.Data);
        }

        public virtual bool SequenceEquals(IEnumerable<double> values)
        {
            // This overload ignores the range and compares only the values in order. NaN matches
            // NaN because the default double comparer uses Equals.
            return Data.SequenceEqual(values.AsArray());
        }

        // IEnumerable

        public override IEnumerator GetEnumerator()
        {
            // The non-generic array enumerator yields each double boxed as an object.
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
        public double this[int index]
        {
            get
            {
                return _Data[index];
            }
            set
            {
                // With tracking on, writes go through SetRevertibleValue, so the first change at
                // an index records the prior value. With tracking off, the array is written
                // directly. An index outside the array throws IndexOutOfRangeException either way.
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
        /// Setting Data swaps the array without touching _OldValues, so existing revert records
        /// then refer to positions in the new array.
        /// </summary>
        [XmlElement("Values")]
	    [DataMember(Name = "Values")]
        public double[] Data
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

        public void SetRevertibleValue(int index, double newValue)
        {
            // double.Equals treats NaN as equal to NaN, so writing NaN over NaN does nothing here,
            // where == would not match.
            if (_Data[index].Equals(newValue))
            {
                return;
            }

            // No dictionary means tracking is off, so the value is written without a record.
            if (_OldValues == null)
            {
                _Data[index] = newValue;

                return;
            }

            // Trace: index 3 holds 1.0. Setting 2.0 records {3: 1.0} and sets Changed. Setting 5.0
            // keeps the record at 1.0. Setting 1.0 again removes the record, and Changed becomes
            // false if no other index has one.
            if (_OldValues.ContainsKey(index))
            {
                // value may have been changed back...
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

            _Data[index] = newValue;
        }

        /// <summary>
        /// When the index has a record, this rewrites the baseline rather than the current value:
        /// the saved original becomes newValue. If that equals the current value, the record is
        /// dropped because nothing differs any more. Example: record {2: 1.0} with data[2] at 4.0;
        /// SetOriginalValue(2, 4.0) removes the record. Without a record, the value is written
        /// straight to the array and nothing is recorded.
        /// </summary>
        public void SetOriginalValue(int index, double newValue)
        {
            if (_OldValues != null && _OldValues.ContainsKey(index))
            {
                if (_Data[index].Equals(newValue))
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

        public double OldValue(int index)
        {
            // With no tracking, or for an index that has no record, this returns 0.0.
            return _OldValues != null && _OldValues.TryGetValue(index, out var oldValue) ? oldValue : default(double);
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
                // Switching tracking on starts with no records. Switching it off discards them
                // without restoring any value, so the current data is kept. Setting the same value
                // again does nothing.
                if (value != _Revertible)
                {
                    _Revertible = value;

                    if (_Revertible)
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
        }

        public override bool HasChanged(int index)
        {
            // True only for indexes that hold a record, and always false while tracking is off.
            return _OldValues != null && _OldValues.ContainsKey(index);
        }

        public override int[] GetRevertibleIndexes()
        {
            // Returns an empty array, not null, when tracking is off.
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

            // Indexes without a record are skipped, and the loop stops early once every record has
            // been restored. Example: with records at 1 and 4, Revert([4, 9, 1]) restores 4, skips
            // 9, restores 1 and ends with Changed false.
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

            _Changed = _OldValues.Count > 0;
        }

        public override void RevertAll()
        {
            if (_OldValues == null)
            {
                return;
            }

            // Only array slots are written while the keys are enumerated. The dictionary is
            // cleared after the loop, which keeps the enumeration valid.
            foreach (var index in _OldValues.Keys)
            {
                _Data[index] = _OldValues[index];
            }

            _OldValues.Clear();

            _Changed = false;
        }

        public override void Commit()
        {
            // Accepts the current values as the new baseline by dropping the records; the data
            // itself is unchanged.
            _OldValues?.Clear();

            _Changed = false;
        }

        /// <summary>
        /// Moves every record by length so it follows its element after the array is shifted.
        /// Example: records at 0 and 2 with length 3 become 3 and 5. Adding the same offset to
        /// every key keeps the keys distinct, so Add cannot meet a duplicate.
        /// </summary>
        internal override void ShiftRevertibleIndexes(int length)
        {
            if (_OldValues == null || _OldValues.Count == 0)
                return;

            var attributes = new Dictionary<int, double>(_OldValues.Count);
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
            // Clearing the dictionary and then recreating it keeps tracking on for a revertible
            // vector while dropping every record.
            _Data = new double[0];
            _OldValues = null;
            _Changed = false;

            if (_Revertible)
            {
                _OldValues = new Dictionary<int, double>();
            }

            base.Reset();
        }

        public virtual bool Initialize(String rangeUri)
        {
            return Initialize(new RangeUri(rangeUri, RangeKind.Vector), new double[0]);
        }

        public virtual bool Initialize(RangeUri rangeUri)
        {
            return Initialize(rangeUri, new double[0]);
        }

        public virtual bool Initialize(String rangeUri, IEnumerable<double> values)
        {
            return Initialize(new RangeUri(rangeUri, RangeKind.Vector), values);
        }

        public virtual bool Initialize(RangeUri rangeUri, IEnumerable<double> values)
        {
            // Reset runs first so old data and records never survive a reinitialisation.
            Reset();

            _Data = VectorRescaler.GetValues(rangeUri, values.AsArray());

            // The stored range string is taken from rangeUri after the values are built, and the
            // method always reports success.
            RangeUri = rangeUri.GetUri();

            return true;
        }

        /// <summary>
        /// Each of these constructors first runs the parameterless chain, which sets the base type
        /// and an empty array, and then initialises from the range.
        /// </summary>
        public NumericVector(String rangeUri) : this()
        {
            Initialize(rangeUri);
        }

        public NumericVector(RangeUri rangeUri) : this()
        {
            Initialize(rangeUri);
        }

        public NumericVector(String rangeUri, IEnumerable<double> values) : this()
        {
            Initialize(rangeUri, values);
        }

        public NumericVector(RangeUri rangeUri, IEnumerable<double> values) : this()
        {
            Initialize(rangeUri, values);
        }

        public NumericVector() : this(BaseType.NumericVector)
        {
        }

        /// <summary>
        /// Lets derived classes supply their own base type while still starting with an empty
        /// array.
        /// </summary>
        protected NumericVector(BaseType baseType) : base(baseType)
        {
            _Data = new double[0];
        }

        #endregion
    }
}
