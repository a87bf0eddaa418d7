/*
 * Holds benchmark price statistics, per-tenor values or paired X/Y arrays, and validation
 * rule-package settings as serializable entities exposed to COM through their underscore
 * interfaces. Each entity round-trips through BaseGlobals: ToXml and ToJson serialize the whole
 * object, while FromXml and FromJson deserialize into a temporary instance and pull its data in
 * with CopyFrom. Clone builds an empty instance and calls CopyTo, which just calls the target's
 * CopyFrom, so CopyFrom alone decides what gets copied. None of the CopyFrom methods copies Tag.
 * The collection classes sort and search their items by Tenor or RulePackage text.
 */
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ObteTo.Gcb.API
{
	/// <summary>
	/// Represents the benchmark price statistics modeled using a curve i.e., repeated values across the x-axis.
	/// </summary>
	[Serializable]
	[DataContract]
	[ComDefaultInterface(typeof(_StatisticsCurve))]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("B73D2FAA-63F7-4863-8C4D-7FD6580051D7")]
	public class StatisticsCurve : IEntity<StatisticsCurve>, IDataView, _StatisticsCurve
	{
		#region Implementation
		/// <summary>
		/// Starts as an empty collection, but the Tenors setter and CopyFrom can leave it null, so
		/// code reading the field directly must check for null.
		/// </summary>
		private StatisticsTenorValues _Tenors = new StatisticsTenorValues();
		private object _Tag;
		#endregion Implementation

		#region IDataView
		/// <summary>
		/// Delegates the table layout to the tenor collection. When the field is null it returns a
		/// new DataTable with no columns and no rows.
		/// </summary>
		public DataTable ToDataTable()
		{
			return ((_Tenors != null) ? _Tenors.ToDataTable() : new DataTable());
		}

		/// <summary>
		/// Builds the table first and then wraps it in a DataSet, so the DataSet holds the same
		/// single table ToDataTable produces.
		/// </summary>
		public DataSet ToDataSet()
		{
			return (ToDataTable()).AsDataSet();
		}
		#endregion IDataView

		#region IReplicable
		public virtual String ToXml()
		{
			return BaseGlobals.ConvertToXml(this);
		}

		/// <summary>
		/// Keeps this object and replaces only its tenor collection with a copy of the deserialized
		/// one; Tag is left as it was.
		/// </summary>
		public virtual void FromXml(String xml)
		{
			CopyFrom(BaseGlobals.ConvertFromXml<StatisticsCurve>(xml));
		}

		public virtual String ToJson()
		{
			return BaseGlobals.ConvertToJson(this);
		}

		public virtual void FromJson(String json)
		{
			CopyFrom(BaseGlobals.ConvertFromJson<StatisticsCurve>(json));
		}
		#endregion IReplicable

		#region ICloneable
		/// <summary>
		/// A new curve starts with an empty collection, which CopyFrom then replaces with a clone
		/// of this curve's tenors, or with null if this curve's field is null.
		/// </summary>
		public StatisticsCurve Clone()
		{
			var result = new StatisticsCurve();
			CopyTo(result);
			return result;
		}
		#endregion ICloneable

		#region ICopyable
		/// <summary>
		/// The argument must not be null, since its field is read directly. A null source
		/// collection is copied as null; the Tenors getter later turns it back into an empty
		/// collection.
		/// </summary>
		public virtual void CopyFrom(StatisticsCurve statistics)
		{
			_Tenors = (statistics._Tenors != null) ? statistics._Tenors.Clone() : null;
		}

		/// <summary>
		/// Runs in the opposite direction to CopyFrom: the argument is overwritten with this
		/// object's data.
		/// </summary>
		public virtual void CopyTo(StatisticsCurve statistics)
		{
			statistics.CopyFrom(this);
		}
		#endregion ICopyable

		#region Properties
		[DataMember]
		[GdmElement(GdmElementFlags.Child)]
		[XmlElement(IsNullable = true)]
		public StatisticsTenorValues Tenors
		{
			// Lazily recreates an empty collection when the field is null, so reading Tenors never
			// returns null, even right after it was set to null.
			get { return _Tenors ?? (_Tenors = new StatisticsTenorValues()); }
			set { _Tenors = value; }
		}

		public bool HasTenors
		{
			// Reads the field rather than the property, so checking it never allocates a
			// collection; it is false both for null and for an empty collection.
			get { return _Tenors != null && _Tenors.Count > 0; }
		}

		/// <summary>
		/// Excluded from XML and not marked as a DataMember, so it travels with neither serializer
		/// attribute set and is dropped by Clone and CopyFrom.
		/// </summary>
		[XmlIgnore]
		public object Tag
		{
			get { return _Tag; }
			set { _Tag = value; }
		}
		#endregion Properties
	}
}

namespace ObteTo.Gcb.API
{
	/// <summary>
	/// Represents the benchmark price statistics modeled using a histogram i.e., discrete values across the x-axis.
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType(Namespace = "java:com.lorvidex.curvebuilder.validation")]
	[ComDefaultInterface(typeof(_StatisticsHistogram))]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("9DA64E31-1DAD-48E8-B734-FA52DC17B836")]
	public class StatisticsHistogram : IEntity<StatisticsHistogram>, _StatisticsHistogram
	{
		#region Implementation
		/// <summary>
		/// Follows the same null rules as the curve's field: it starts empty, may become null
		/// through the setter or CopyFrom, and the getter refills it.
		/// </summary>
		private StatisticsTenorXYArrays _Tenors = new StatisticsTenorXYArrays();
		private object _Tag;
		#endregion Implementation

		#region IReplicable
		public virtual String ToXml()
		{
			return BaseGlobals.ConvertToXml(this);
		}

		public virtual void FromXml(String xml)
		{
			// Only the tenor arrays are taken from the parsed instance; Tag keeps its current
			// value.
			CopyFrom(BaseGlobals.ConvertFromXml<StatisticsHistogram>(xml));
		}

		public virtual String ToJson()
		{
			return BaseGlobals.ConvertToJson(this);
		}

		public virtual void FromJson(String json)
		{
			CopyFrom(BaseGlobals.ConvertFromJson<StatisticsHistogram>(json));
		}
		#endregion IReplicable

		#region ICloneable
		public StatisticsHistogram Clone()
		{
			var result = new StatisticsHistogram();
			CopyTo(result);
			return result;
		}
		#endregion ICloneable

		#region ICopyable
		/// <summary>
		/// The argument must not be null. A null source collection stays null here until the Tenors
		/// getter next creates an empty one.
		/// </summary>
		public virtual void CopyFrom(StatisticsHistogram statistics)
		{
			_Tenors = (statistics._Tenors != null) ? statistics._Tenors.Clone() : null;
		}

		public virtual void CopyTo(StatisticsHistogram statistics)
		{
			statistics.CopyFrom(this);
		}
		#endregion ICopyable

		#region Properties
		[DataMember]
		[GdmElement(GdmElementFlags.Child)]
		[XmlElement(IsNullable = true)]
		public StatisticsTenorXYArrays Tenors
		{
			get { return _Tenors ?? (_Tenors = new StatisticsTenorXYArrays()); }
			set { _Tenors = value; }
		}

		public bool HasTenors
		{
			// Checks the field directly, so it does not trigger the lazy creation in the getter.
			get { return _Tenors != null && _Tenors.Count > 0; }
		}

		[XmlIgnore]
		public object Tag
		{
			get { return _Tag; }
			set { _Tag = value; }
		}
		#endregion Properties
	}
}

namespace ObteTo.Gcb.API
{
	/// <summary>
	/// Represents the plural of <see cref="StatisticsTenorXYArray">StatisticsTenorXYArray</see> objects.
	/// </summary>
	[Serializable]
	[ComDefaultInterface(typeof(_StatisticsTenorXYArrays))]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("29909D08-930D-4C25-A36F-3AFABBCD7A26")]
	public class StatisticsTenorXYArrays : Entities<StatisticsTenorXYArrays, StatisticsTenorXYArray>, _StatisticsTenorXYArrays
	{
		#region Object model
		/// <summary>
		/// The explicit members in this region satisfy the COM interface and forward straight to
		/// the base collection, so COM clients see the same behavior as .NET callers.
		/// </summary>
		System.Collections.IEnumerator _StatisticsTenorXYArrays.GetEnumerator()
		{
			return base.GetEnumerator();
		}

		/// <summary>
		/// The ref parameter only matches the interface signature; the array is passed on and never
		/// reassigned.
		/// </summary>
		void _StatisticsTenorXYArrays.FromArray(ref StatisticsTenorXYArray[] items)
		{
			base.FromArray(items);
		}

		void _StatisticsTenorXYArrays.AddRange(StatisticsTenorXYArrays items)
		{
			base.AddRange(items);
		}

		void _StatisticsTenorXYArrays.InsertRange(int index, StatisticsTenorXYArrays items)
		{
			base.InsertRange(index, items);
		}

		StatisticsTenorXYArrays _StatisticsTenorXYArrays.GetRange(int index, int count)
		{
			// Wraps the base range in a new collection of this type, so COM callers get an object
			// that still has the tenor lookup members.
			return new StatisticsTenorXYArrays(base.GetRange(index, count));
		}
		#endregion Object model

		#region IDataViewList
		public override DataTable ToDataTable()
		{
			// Produces a long-format table with one row per X/Y pair, repeating the tenor on each
			// row. MinimumCapacity only pre-sizes the row storage and does not limit the row
			// count.
			var result = new DataTable
			{
				TableName = "StatisticsTenorXYArrays",
				MinimumCapacity = 500
			};
			result.Columns.Add(new DataColumn("Tenor", typeof(String)));
			result.Columns.Add(new DataColumn("X", typeof(Double)));
			result.Columns.Add(new DataColumn("Y", typeof(Double)));
			for (int index = 0; index < Count; index++)
			{
				var item = this[index];
				// Items whose X or Y array is null or empty add no rows at all.
				if (item.HasX && item.HasY)
				{
					// Pairs run up to the shorter array. For example, X of length 3 and Y of
					// length 2 gives 2 rows, and X[2] is not output.
					for (int iArray = 0; iArray < item.X.Length && iArray < item.Y.Length; iArray++)
					{
						var row = result.NewRow();
						row["Tenor"] = item.Tenor;
						row["X"] = item.X[iArray];
						row["Y"] = item.Y[iArray];
						result.Rows.Add(row);
					}
				}
			}
			return result;
		}
		#endregion IDataViewList

		#region Overrides
		/// <summary>
		/// Orders items by tenor text using an ordinal, case-insensitive comparison, so "1M" and
		/// "1m" sort as equal, and "10Y" sorts before "2Y" because the order is by character, not
		/// by period length.
		/// </summary>
		protected override int Compare(StatisticsTenorXYArray x, StatisticsTenorXYArray y)
		{
			SortByMethod sortBy = SortBy;
			return String.Compare(x.Tenor, y.Tenor, StringComparison.OrdinalIgnoreCase);
		}
		#endregion Overrides

		#region Find
		public StatisticsTenorXYArray Find(String tenor)
		{
			return Find(tenor, FindByMethod.Name);
		}

		/// <summary>
		/// Returns the first item whose Tenor matches the expression. Matching is done on Tenor
		/// alone, with the culture-aware String.Compare overload and ignoreCase defaulting to true;
		/// findBy and excludeId take no part in it.
		/// </summary>
		public override StatisticsTenorXYArray Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
		{
			// The cast requires a string or null. Any other type throws InvalidCastException.
			var result = this.FirstOrDefault(p => (String.Compare(p.Tenor, (String)expression, ignoreCase) == 0));
			return result;
		}
		#endregion Find

		#region Properties
		/// <summary>
		/// Returns null when no tenor matches, rather than throwing.
		/// </summary>
		public StatisticsTenorXYArray this[String tenor]
		{
			get { return Find(tenor); }
		}
		#endregion Properties

		#region Interface
		/// <summary>
		/// Passes on whatever Find returns, including null when the tenor is not present.
		/// </summary>
		public void Remove(String tenor)
		{
			Remove(Find(tenor));
		}

		public Boolean Contains(String tenor)
		{
			// Uses the same case-insensitive match as Find, so Contains("1m") is true when an item
			// has Tenor "1M".
			return (Find(tenor) != null);
		}
		#endregion Interface

		#region Constructors/Destructor
		/// <summary>
		/// Gives the base collection a starting capacity of 10, the same value callers can pass
		/// through the capacity overload.
		/// </summary>
		public StatisticsTenorXYArrays() : base(10)
		{
		}

		public StatisticsTenorXYArrays(Int32 capacity) : base(capacity)
		{
		}

		public StatisticsTenorXYArrays(IEnumerable<StatisticsTenorXYArray> items) : base(items)
		{
		}
		#endregion Constructors/Destructor

		#region Object model (Sealed)
		/// <summary>
		/// This region also only forwards COM interface calls to the matching base members.
		/// </summary>
		StatisticsTenorXYArray[] _StatisticsTenorXYArrays.ToArray()
		{
			return base.ToArray();
		}

		Boolean _StatisticsTenorXYArrays.Swap(Int32 fromIndex, Int32 toIndex)
		{
			return base.Swap(fromIndex, toIndex);
		}

		void _StatisticsTenorXYArrays.RemoveRange(Int32 index, Int32 count)
		{
			base.RemoveRange(index, count);
		}

		void _StatisticsTenorXYArrays.Reverse()
		{
			base.Reverse();
		}

		void _StatisticsTenorXYArrays.ReverseRange(Int32 index, Int32 count)
		{
			base.ReverseRange(index, count);
		}

		void _StatisticsTenorXYArrays.Remove(StatisticsTenorXYArray item)
		{
			base.Remove(item);
		}
		#endregion Object model (Sealed)
	}
}

namespace ObteTo.Gcb.API
{
	/// <summary>
	/// Represents the benchmark price statistics tenor distribution.
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType(Namespace = "java:com.lorvidex.curvebuilder.validation")]
	[ComDefaultInterface(typeof(_StatisticsTenorXYArray))]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("DA6FEB19-C62D-45D8-BF26-3562B5113239")]
	public class StatisticsTenorXYArray : IEntity<StatisticsTenorXYArray>, _StatisticsTenorXYArray
	{
		#region Implementation
		/// <summary>
		/// X and Y are meant to be read pairwise by index. Nothing here requires the two arrays to
		/// have the same length.
		/// </summary>
		String _Tenor;
		Double[] _X;
		Double[] _Y;
		object _Tag;
		#endregion Implementation

		#region IReplicable
		public virtual String ToXml()
		{
			return BaseGlobals.ConvertToXml(this);
		}

		public virtual void FromXml(String xml)
		{
			CopyFrom(BaseGlobals.ConvertFromXml<StatisticsTenorXYArray>(xml));
		}

		public virtual String ToJson()
		{
			return BaseGlobals.ConvertToJson(this);
		}

		public virtual void FromJson(String json)
		{
			CopyFrom(BaseGlobals.ConvertFromJson<StatisticsTenorXYArray>(json));
		}
		#endregion IReplicable

		#region ICloneable
		public StatisticsTenorXYArray Clone()
		{
			var result = new StatisticsTenorXYArray();
			CopyTo(result);
			return result;
		}
		#endregion ICloneable

		#region ICopyable
		/// <summary>
		/// The arrays are cloned, so the copy and the source do not share storage and a later edit
		/// to one does not change the other. Null arrays stay null because of the ?. operator.
		/// </summary>
		public virtual void CopyFrom(StatisticsTenorXYArray item)
		{
			_Tenor = item.Tenor;
			_X = (Double[])item.X?.Clone();
			_Y = (Double[])item.Y?.Clone();
		}

		public virtual void CopyTo(StatisticsTenorXYArray item)
		{
			item.CopyFrom(this);
		}
		#endregion ICopyable

		#region Properties
		[DataMember]
		[GdmElement(GdmElementFlags.Host | GdmElementFlags.Child)]
		[XmlElement(IsNullable = true)]
		public String Tenor
		{
			get { return _Tenor; }
			set { _Tenor = value; }
		}

		[DataMember]
		[GdmElement(GdmElementFlags.Host | GdmElementFlags.Child)]
		[XmlElement()]
		public Double[] X
		{
			get { return _X; }
			set { _X = value; }
		}

		[XmlIgnore]
		public bool HasX
		{
			// False for both null and zero-length arrays, which is the test ToDataTable uses to
			// skip an item.
			get { return _X != null && _X.Length > 0; }
		}

		[DataMember]
		[GdmElement(GdmElementFlags.Host | GdmElementFlags.Child)]
		[XmlElement()]
		public Double[] Y
		{
			get { return _Y; }
			set { _Y = value; }
		}

		[XmlIgnore]
		public bool HasY
		{
			// Same rule as HasX; an item needs both flags true before it contributes table rows.
			get { return _Y != null && _Y.Length > 0; }
		}

		[XmlIgnore]
		public object Tag
		{
			get { return _Tag; }
			set { _Tag = value; }
		}
		#endregion Properties

		#region Constructors/Destructor
		public StatisticsTenorXYArray()
		{
		}

		/// <summary>
		/// Stores the arrays as given, without copying, so later changes the caller makes to them
		/// show through in this object.
		/// </summary>
		public StatisticsTenorXYArray(String tenor, Double[] x, Double[] y)
		{
			_Tenor = tenor;
			_X = x;
			_Y = y;
		}
		#endregion Constructors/Destructor
	}
}

namespace ObteTo.Gcb.API
{
	/// <summary>
	/// Represents the plural of <see cref="StatisticsTenorValue">StatisticsTenorValue</see> objects.
	/// </summary>
	[Serializable]
	[ComDefaultInterface(typeof(_StatisticsTenorValues))]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("63CEBEF6-D968-4920-91D4-8236D6FFF67C")]
	public class StatisticsTenorValues : Entities<StatisticsTenorValues, StatisticsTenorValue>, _StatisticsTenorValues
	{
		#region Object model
		System.Collections.IEnumerator _StatisticsTenorValues.GetEnumerator()
		{
			return base.GetEnumerator();
		}

		void _StatisticsTenorValues.FromArray(ref StatisticsTenorValue[] items)
		{
			base.FromArray(items);
		}

		void _StatisticsTenorValues.AddRange(StatisticsTenorValues items)
		{
			base.AddRange(items);
		}

		void _StatisticsTenorValues.InsertRange(int index, StatisticsTenorValues items)
		{
			base.InsertRange(index, items);
		}

		StatisticsTenorValues _StatisticsTenorValues.GetRange(int index, int count)
		{
			return new StatisticsTenorValues(base.GetRange(index, count));
		}
		#endregion Object model

		#region Overrides
		/// <summary>
		/// Uses the same ordinal, case-insensitive tenor ordering as the X/Y collection.
		/// </summary>
		protected override int Compare(StatisticsTenorValue x, StatisticsTenorValue y)
		{
			SortByMethod sortBy = SortBy;
			return String.Compare(x.Tenor, y.Tenor, StringComparison.OrdinalIgnoreCase);
		}
		#endregion Overrides

		#region Find
		public StatisticsTenorValue Find(String tenor)
		{
			return Find(tenor, FindByMethod.Name);
		}

		/// <summary>
		/// Matches on Tenor only and returns the first match or null. Any expression that is not a
		/// string or null makes the cast throw.
		/// </summary>
		public override StatisticsTenorValue Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
		{
			var result = this.FirstOrDefault(p => (String.Compare(p.Tenor, (String)expression, ignoreCase) == 0));
			return result;
		}
		#endregion Find

		#region Properties
		/// <summary>
		/// Looks up by tenor text and gives null, not an exception, when nothing matches.
		/// </summary>
		public StatisticsTenorValue this[String tenor]
		{
			get { return Find(tenor); }
		}
		#endregion Properties

		#region Interface
		/// <summary>
		/// Hands the result of Find to the base Remove even when it is null.
		/// </summary>
		public void Remove(String tenor)
		{
			Remove(Find(tenor));
		}

		public Boolean Contains(String tenor)
		{
			return (Find(tenor) != null);
		}
		#endregion Interface

		#region Constructors/Destructor
		/// <summary>
		/// Starts the base collection with a capacity of 10.
		/// </summary>
		public StatisticsTenorValues() : base(10)
		{
		}

		public StatisticsTenorValues(Int32 capacity) : base(capacity)
		{
		}

		public StatisticsTenorValues(IEnumerable<StatisticsTenorValue> items) : base(items)
		{
		}
		#endregion Constructors/Destructor

		#region Object model (Sealed)
		StatisticsTenorValue[] _StatisticsTenorValues.ToArray()
		{
			return base.ToArray();
		}

		Boolean _StatisticsTenorValues.Swap(Int32 fromIndex, Int32 toIndex)
		{
			return base.Swap(fromIndex, toIndex);
		}

		void _StatisticsTenorValues.RemoveRange(Int32 index, Int32 count)
		{
			base.RemoveRange(index, count);
		}

		void _StatisticsTenorValues.Reverse()
		{
			base.Reverse();
		}

		void _StatisticsTenorValues.ReverseRange(Int32 index, Int32 count)
		{
			base.ReverseRange(index, count);
		}

		void _StatisticsTenorValues.Remove(StatisticsTenorValue item)
		{
			base.Remove(item);
		}
		#endregion Object model (Sealed)
	}
}

namespace ObteTo.Gcb.API
{
	/// <summary>
	/// Represents the benchmark price statistics tenor distribution.
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType(Namespace = "java:com.lorvidex.curvebuilder.validation")]
	[ComDefaultInterface(typeof(_StatisticsTenorValue))]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("4AEC473A-E13E-40F9-B8E7-CAB5500ACB7D")]
	public class StatisticsTenorValue : IEntity<StatisticsTenorValue>, _StatisticsTenorValue
	{
		#region Implementation
		String _Tenor;
		/// <summary>
		/// A double that defaults to 0 when the parameterless constructor is used, so an unset
		/// value cannot be told apart from a real zero.
		/// </summary>
		Double _Value;
		object _Tag;
		#endregion Implementation

		#region IReplicable
		public virtual String ToXml()
		{
			return BaseGlobals.ConvertToXml(this);
		}

		public virtual void FromXml(String xml)
		{
			CopyFrom(BaseGlobals.ConvertFromXml<StatisticsTenorValue>(xml));
		}

		public virtual String ToJson()
		{
			return BaseGlobals.ConvertToJson(this);
		}

		public virtual void FromJson(String json)
		{
			CopyFrom(BaseGlobals.ConvertFromJson<StatisticsTenorValue>(json));
		}
		#endregion IReplicable

		#region ICloneable
		public StatisticsTenorValue Clone()
		{
			var result = new StatisticsTenorValue();
			CopyTo(result);
			return result;
		}
		#endregion ICloneable

		#region ICopyable
		/// <summary>
		/// Copies only Tenor and Value; both are immutable or value types, so nothing is shared
		/// with the source afterwards.
		/// </summary>
		public virtual void CopyFrom(StatisticsTenorValue item)
		{
			_Tenor = item.Tenor;
			_Value = item.Value;
		}

		public virtual void CopyTo(StatisticsTenorValue item)
		{
			item.CopyFrom(this);
		}
		#endregion ICopyable

		#region Properties
		[DataMember]
		[GdmElement(GdmElementFlags.Host | GdmElementFlags.Child)]
		[XmlElement(IsNullable = true)]
		public String Tenor
		{
			get { return _Tenor; }
			set { _Tenor = value; }
		}

		[DataMember]
		[GdmElement(GdmElementFlags.Host | GdmElementFlags.Child)]
		public Double Value
		{
			get { return _Value; }
			set { _Value = value; }
		}

		[XmlIgnore]
		public object Tag
		{
			get { return _Tag; }
			set { _Tag = value; }
		}
		#endregion Properties

		#region Constructors/Destructor
		public StatisticsTenorValue()
		{
		}

		/// <summary>
		/// Sets both fields directly; Tag stays null.
		/// </summary>
		public StatisticsTenorValue(String tenor, Double value)
		{
			_Tenor = tenor;
			_Value = value;
		}
		#endregion Constructors/Destructor
	}
}

namespace ObteTo.Gcb.API
{
	/// <summary>
	/// Represents the plural of ValidationConfiguration objects.
	/// </summary>
	[Serializable]
	[ComDefaultInterface(typeof(_ValidationConfigurations))]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("2ED778CD-E5F1-4420-8922-DB88E813C291")]
	public class ValidationConfigurations : Entities<ValidationConfigurations, ValidationConfiguration>, _ValidationConfigurations
	{
		#region Object model
		System.Collections.IEnumerator _ValidationConfigurations.GetEnumerator()
		{
			return base.GetEnumerator();
		}

		void _ValidationConfigurations.FromArray(ref ValidationConfiguration[] configs)
		{
			base.FromArray(configs);
		}

		void _ValidationConfigurations.AddRange(ValidationConfigurations configs)
		{
			base.AddRange(configs);
		}

		void _ValidationConfigurations.InsertRange(int index, ValidationConfigurations configs)
		{
			base.InsertRange(index, configs);
		}

		ValidationConfigurations _ValidationConfigurations.GetRange(int index, int count)
		{
			return new ValidationConfigurations(base.GetRange(index, count));
		}
		#endregion Object model

		#region Overrides
		/// <summary>
		/// Sorts configurations by RulePackage text, ordinal and case-insensitive.
		/// </summary>
		protected override int Compare(ValidationConfiguration x, ValidationConfiguration y)
		{
			SortByMethod sortBy = SortBy;
			return String.Compare(x.RulePackage, y.RulePackage, StringComparison.OrdinalIgnoreCase);
		}
		#endregion Overrides

		#region Find
		public ValidationConfiguration Find(String name)
		{
			return Find(name, FindByMethod.Name);
		}

		/// <summary>
		/// Matches on RulePackage only and returns the first match or null; findBy and excludeId
		/// take no part in it.
		/// </summary>
		public override ValidationConfiguration Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
		{
			// Convert.ToString turns a non-string expression, such as a number, into text instead
			// of casting it, so no InvalidCastException arises here as it does in the tenor
			// collections.
			var result = this.FirstOrDefault(p => (String.Compare(p.RulePackage, Convert.ToString(expression), ignoreCase) == 0));
			return result;
		}
		#endregion Find

		#region Constructors/Destructor
		public ValidationConfigurations() : base(10)
		{
		}

		public ValidationConfigurations(Int32 capacity) : base(capacity)
		{
		}

		public ValidationConfigurations(IEnumerable<ValidationConfiguration> configs) : base(configs)
		{
		}
		#endregion Constructors/Destructor

		#region Object model (Sealed)
		ValidationConfiguration[] _ValidationConfigurations.ToArray()
		{
			return base.ToArray();
		}

		Boolean _ValidationConfigurations.Swap(Int32 fromIndex, Int32 toIndex)
		{
			return base.Swap(fromIndex, toIndex);
		}

		void _ValidationConfigurations.RemoveRange(Int32 index, Int32 count)
		{
			base.RemoveRange(index, count);
		}

		void _ValidationConfigurations.Reverse()
		{
			base.Reverse();
		}

		void _ValidationConfigurations.ReverseRange(Int32 index, Int32 count)
		{
			base.ReverseRange(index, count);
		}

		void _ValidationConfigurations.Remove(ValidationConfiguration config)
		{
			base.Remove(config);
		}
		#endregion Object model (Sealed)
	}
}

namespace ObteTo.Gcb.API
{
	/// <summary>
	/// Represents the rules package definition and other validation framework configuration settings.
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType(Namespace = "java:com.lorvidex.curvebuilder.validation")]
	[ComDefaultInterface(typeof(_ValidationConfiguration))]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("ADC298CD-6E1F-4FC8-ACCC-0A0DA6EF00A3")]
	public class ValidationConfiguration : IEntity<ValidationConfiguration>, _ValidationConfiguration
	{
		#region Implementation
		String _RulePackage;
		ApprovalMethod _ApprovalMethod;
		String _EmailFailureReport;
		/// <summary>
		/// Starts as an empty collection, but unlike the statistics classes the Parameters getter
		/// does not recreate it, so it stays null once it is set to null.
		/// </summary>
		ValidationParameters _Parameters = new ValidationParameters();
		object _Tag;
		#endregion Implementation

		#region IReplicable
		public virtual String ToXml()
		{
			return BaseGlobals.ConvertToXml(this);
		}

		public virtual void FromXml(String xml)
		{
			CopyFrom(BaseGlobals.ConvertFromXml<ValidationConfiguration>(xml));
		}

		public virtual String ToJson()
		{
			return BaseGlobals.ConvertToJson(this);
		}

		public virtual void FromJson(String json)
		{
			CopyFrom(BaseGlobals.ConvertFromJson<ValidationConfiguration>(json));
		}
		#endregion IReplicable

		#region ICloneable
		public ValidationConfiguration Clone()
		{
			var result = new ValidationConfiguration();
			CopyTo(result);
			return result;
		}
		#endregion ICloneable

		#region ICopyable
		/// <summary>
		/// The argument must not be null. RulePackage, ApprovalMethod and EmailFailureReport are
		/// copied as values, and Parameters is cloned.
		/// </summary>
		public virtual void CopyFrom(ValidationConfiguration config)
		{
			_RulePackage = config.RulePackage;
			_ApprovalMethod = config.ApprovalMethod;
			_EmailFailureReport = config.EmailFailureReport;
			// A null source collection is replaced by a new empty one, so after CopyFrom, FromXml,
			// FromJson or Clone, Parameters is never null.
			_Parameters = (config.Parameters != null) ? config.Parameters.Clone() : new ValidationParameters();
		}

		public virtual void CopyTo(ValidationConfiguration config)
		{
			config.CopyFrom(this);
		}
		#endregion ICopyable

		#region Properties
		[DataMember]
		[GdmElement(GdmElementFlags.Host | GdmElementFlags.Child)]
		[XmlElement(IsNullable = true)]
		public String RulePackage
		{
			get { return _RulePackage; }
			set { _RulePackage = value; }
		}

		[DataMember]
		[GdmElement(GdmElementFlags.Host | GdmElementFlags.Child)]
		[XmlElement()]
		public ApprovalMethod ApprovalMethod
		{
			get { return _ApprovalMethod; }
			set { _ApprovalMethod = value; }
		}

		[DataMember]
		[GdmElement(GdmElementFlags.Host | GdmElementFlags.Child)]
		[XmlElement(IsNullable = true)]
		public String EmailFailureReport
		{
			get { return _EmailFailureReport; }
			set { _EmailFailureReport = value; }
		}

		[DataMember]
		[GdmElement(GdmElementFlags.Child)]
		[XmlElement(IsNullable = true)]
		public ValidationParameters Parameters
		{
			// Returns the field as it is, so callers must handle null if someone assigned it.
			get { return _Parameters; }
			set { _Parameters = value; }
		}

		public bool HasParameters
		{
			// False both when Parameters is null and when it is empty, so it is a null-safe test
			// before iterating.
			get { return _Parameters != null && _Parameters.Count > 0; }
		}

		[XmlIgnore]
		public object Tag
		{
			get { return _Tag; }
			set { _Tag = value; }
		}
		#endregion Properties
	}
}
