/*
 * Holds one curve as parallel vectors (tenor labels, day offsets, values and sources), plus a
 * property bag whose ModelUri supplies the curve's base date. Index i in each vector describes the
 * same point, and delivery dates are OnDate plus the day offset. Lookups by tenor or date resolve
 * to that shared index, and every read, write and export goes through it. Assigning Sources
 * rebuilds the absolute and relative tenor lists from the "AbsTenors" and "RelTenors" properties,
 * so Properties must be in place first. Exports (DataTable, DataSet, MatrixData) work on a clone,
 * so the instance itself is left unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Xml.Serialization;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.DataLibrary
{
    /// <summary>
    /// The COM attributes expose the class through _CurveData only, which is why several members
    /// below are explicit interface implementations that forward to the public methods. The XmlType
    /// sets the element name and namespace used by XML serialization.
    /// </summary>
    [Serializable]
    [DataContract]
    [Guid("53FE2284-4B62-4a1e-AACB-268BD421B326")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_CurveData))]
    [XmlType(TypeName = "VeldeliaCurveData", Namespace = "java:com.lorvidex.data")]
	public class CurveData : IEntity<CurveData>, IReadOnlyEntity<CurveData>, ICloneable<CurveData>, ICopyable<CurveData>, IReplicable, IDataProperties, IReadOnlyPermission, IReadOnlyUri, _CurveData
	{
		public DataTable ToDataTable()
		{
			return ToDataTable(CurveDataViewType.None);
		}

		/// <summary>
		/// Builds a two-column Index/Value table for the Dates and tenor views, and a wide table
		/// with one row per point for every other view. A clone is used so that MakeDateSequence
		/// never alters this instance.
		/// </summary>
		public DataTable ToDataTable(CurveDataViewType view, TenorSortOrder sortOrder = TenorSortOrder.Default)
		{
			var dt = new DataTable { TableName = "CurveData" };

			var clone = Clone();
			clone.MakeDateSequence();

			switch (view)
			{
				// The Dates view gives no rows when the base date, the day offsets or the values
				// are missing. The columns are still added, so callers always get a schema.
				case CurveDataViewType.Dates:
					dt.Columns.Add(new DataColumn("Index", typeof(DateTime)));
					dt.Columns.Add(new DataColumn("Value", typeof(double)));

					var d = clone.OnDate;
					if (d.IsMissing() || !clone.HasDaycount || !clone.HasValues)
						break;

					dt.MinimumCapacity = _Daycount.Size;
					for (var i = 0; i < _Daycount.Size; i++)
					{
						var row = dt.NewRow();
						// Each delivery date is the base date shifted by the point's day offset.
						// For example, OnDate 1 March with offset 31 gives 1 April, with
						// milliseconds cleared.
						row[0] = d.AddDays(_Daycount[i]).ResetMillisecond();
						row[1] = _Values[i];
						dt.Rows.Add(row);
					}
					
					break;
				case CurveDataViewType.Tenors:
				case CurveDataViewType.Absolutes:
				case CurveDataViewType.Relatives:

					dt.Columns.Add(new DataColumn("Index", typeof(string)));
					dt.Columns.Add(new DataColumn("Value", typeof(double)));
					
					// All three tenor views share one column layout. They differ only in which
					// label list GetTenors returns and how GetValue resolves each label back to an
					// index.
					if (!(clone.HasTenors && clone.HasValues))
						break;
					
					var tenorType = view.GetTenorType();
					var tenors = clone.GetTenors(view.GetTenorType(), sortOrder);
					dt.MinimumCapacity = tenors.Length;
					for (var i = 0; i < tenors.Length; i++)
					{
						var row = dt.NewRow();
						row[0] = tenors[i];
						row[1] = clone.GetValue(tenors[i], tenorType);
						dt.Rows.Add(row);
					}
					break;
				default:
					var hasAbsolutes = clone.HasAbsolutes;
					var hasRelatives = clone.HasRelatives;

					// The Absolute and Relative columns are added only when those lists exist and
					// match Tenors in length, so the table's width varies from curve to curve.
					if (hasAbsolutes)
						dt.Columns.Add(new DataColumn("Absolute", typeof(string)));

					if (hasRelatives)
						dt.Columns.Add(new DataColumn("Relative", typeof(string)));

					dt.Columns.Add(new DataColumn("Tenor", typeof(string)));
					dt.Columns.Add(new DataColumn("Delivery", typeof(DateTime)));
					dt.Columns.Add(new DataColumn("Value", typeof(double)));
					dt.Columns.Add(new DataColumn("Source", typeof(string)));

					var date = clone.OnDate;
					if (!date.IsMissing() && clone.HasTenors && clone.HasValues)
					{
						dt.MinimumCapacity = _Daycount.Size;
						// The loop stops at the shortest of the three vectors, so a curve with
						// uneven lengths is cut off rather than read past its end.
						for (var i = 0; i < _Daycount.Size && i < _Tenors.Size && i < _Values.Size; i++)
						{
							var row = dt.NewRow();

							if (hasAbsolutes)
								row["Absolute"] = i.IsBetween(0, _Absolutes.Size - 1) ? _Absolutes[i] : null;

							if (hasRelatives)
								row["Relative"] = i.IsBetween(0, _Relatives.Size - 1) ? _Relatives[i] : null;

							row["Tenor"] = _Tenors[i];
							// A point with no day offset gets DateTime.MinValue as its delivery
							// date.
							row["Delivery"] = _Daycount != null && i.IsBetween(0, _Daycount.Size - 1) ? date.AddDays(_Daycount[i]).ResetMillisecond() : DateTime.MinValue;
							row["Value"] = _Values[i];
							row["Source"] = _Sources != null && i.IsBetween(0, _Sources.Size - 1) ? _Sources[i] : null;

							dt.Rows.Add(row);
						}
					}
					break;
			}
			return dt;
		}

		public DataSet ToDataSet()
		{
			return ToDataSet(CurveDataViewType.None);
		}

		public DataSet ToDataSet(CurveDataViewType view)
		{
			return ToDataTable(view).AsDataSet();
		}

		public string ToXml()
		{
			return BaseGlobals.ConvertToXml(this);
		}

		public void FromXml(string xml)
		{
			CopyFrom(BaseGlobals.ConvertFromXml<CurveData>(xml));
		}

		public string ToJson()
		{
			return BaseGlobals.ConvertToJson(this);
		}

		public void FromJson(string json)
		{
			CopyFrom(BaseGlobals.ConvertFromJson<CurveData>(json));
		}

		public CurveData Clone()
		{
			var copy = new CurveData();
			CopyTo(copy);
			return copy;
		}

		/// <summary>
		/// Reset runs first, so any vector that is null in the source ends up null here rather than
		/// keeping its old value. Properties are copied before Sources on purpose: the Sources
		/// setter rebuilds the absolute and relative lists from the properties just copied.
		/// </summary>
		public void CopyFrom(CurveData curveData) 
		{
			Reset();

			if (curveData.Properties != null)
				Properties = curveData.Properties.Clone();

			if (curveData.Tenors != null)
				Tenors = curveData.Tenors.Clone();

			if (curveData.Daycount != null)
				Daycount = curveData.Daycount.Clone();

			if (curveData.Values != null)
			Values = curveData.Values.Clone();

			if (curveData.Sources != null)
				Sources = curveData.Sources.Clone();
		}

		/// <summary>
		/// This runs the copy in the opposite direction, so the target's own data is cleared and
		/// then replaced.
		/// </summary>
		public void CopyTo(CurveData curveData)
		{
			curveData.CopyFrom(this);
		}

		/// <summary>
		/// Cuts every parallel vector at the first source marked "Unseen Tenor" and returns the
		/// shortened clone. For example, sources [A, B, Unseen Tenor, C] give index 2, so each
		/// vector keeps its first two entries. Nothing is trimmed unless the clone passes HasData.
		/// </summary>
		public static CurveData SkipUnseenTenors(CurveData data)
		{
			var copy = data.Clone();
			var index = Array.IndexOf(copy.Sources.Data, "Unseen Tenor");
			if (index > -1 && copy.HasData)
			{
				if (copy.HasAbsolutes)
				{
					var a = copy.Absolutes.Data; 
					Array.Resize(ref a, index);
					copy.Absolutes.Data = a;
					// The vector data is replaced directly, so the Sources setter does not run.
					// Rewriting "AbsTenors" keeps the property in step with the trimmed list, so a
					// later rebuild gives the same labels.
					copy.Properties.SetValue("AbsTenors", string.Join(",", copy.Absolutes.Data));
				}

				var s = copy.Sources.Data;
				Array.Resize(ref s, index);
				copy.Sources.Data = s;

				var t = copy.Tenors.Data;
				Array.Resize(ref t, index);
				copy.Tenors.Data = t;

				var d = copy.Daycount.Data;
				Array.Resize(ref d, index);
				copy.Daycount.Data = d;

				var v = copy.Values.Data;
				Array.Resize(ref v, index);
				copy.Values.Data = v;
			}
			return copy;
		}

		/// <summary>
		/// Returns a one-column matrix whose row names are either tenor labels or short date
		/// strings. The default view is Dates, unlike ToDataTable's default.
		/// </summary>
		public MatrixData AsMatrix(CurveDataViewType view = CurveDataViewType.Dates, TenorSortOrder sortOrder = TenorSortOrder.Default)
		{
			var matrix = new MatrixData
			{
				ColumnNames = new StringCollection { "Value" },
				RowNames = new StringCollection()
			};

			var clone = Clone();
			clone.MakeDateSequence();

			switch (view)
			{
				case CurveDataViewType.Tenors:
				case CurveDataViewType.Absolutes:
				case CurveDataViewType.Relatives:
					if (clone.HasTenors && clone.HasValues)
					{
						var tenorType = view.GetTenorType();
						var tenors = clone.GetTenors(tenorType, sortOrder);
						matrix.RowNames.Capacity = tenors.Length;
						matrix.RowNames.AddRange(tenors);
						var values = new double[tenors.Length];
						for (var i = 0; i < tenors.Length; i++)
							values[i] = clone.GetValue(tenors[i], tenorType);
						clone.Values = new NumericVector(string.Format("range://1/{0}", values.Length), values);
					}	
					break;
				default:
					// Row names here come from GetDates, and the values stay in their stored
					// order.
					if (clone.HasDaycount && clone.HasValues)
					{
						var dates = clone.GetDates();
						matrix.RowNames.Capacity = dates.Length;
						for (var i = 0; i < dates.Length; i++)
							matrix.RowNames.Add(dates[i].ResetMillisecond().ToShortDateString());
					}
					break;
			}

			matrix.Values = clone.Values;
			matrix.Properties = clone.Properties;

			return matrix;
		}

		/// <summary>
		/// Picks the label list for the requested type, and uses the Tenors list when that list is
		/// missing. Dates are computed only for chronological sorting, where SortTenors needs them.
		/// </summary>
		public string[] GetTenors(TenorType type, TenorSortOrder sortOrder = TenorSortOrder.Default)
		{
			var dates = sortOrder == TenorSortOrder.Chronological ? GetDates() : null;
			if (type == TenorType.Absolute)
			{
				if (_Absolutes == null)
					InitializeAbsolutes();

				// Absolute labels are rebuilt from the properties if they have not been built yet.
				// An empty array is returned if they still do not match Tenors in length.
				return !HasAbsolutes ? new string[0] : _Absolutes.Data.SortTenors(dates, sortOrder);
			}
			if (type == TenorType.Relative && HasRelatives)
			{
				if (_Relatives == null)
					InitializeRelatives();
				return _Relatives.Data.SortTenors(dates, sortOrder);
			}
			return !HasTenors ? new string[0] : _Tenors.Data.SortTenors(dates, sortOrder);
		}

		/// <summary>
		/// Returns an empty array when the base date is missing or there are no day offsets.
		/// Otherwise each date is OnDate plus that point's offset, and fractional offsets keep
		/// their time of day.
		/// </summary>
		public DateTime[] GetDates()
		{
			var onDate = OnDate;
			if (onDate.IsMissing() || !HasDaycount)
				return new DateTime[0];

			var dates = new List<DateTime>();
            dates.Capacity = Daycount.Size;

			for (var i = 0; i < _Daycount.Size; i++)
				dates.Add(onDate.AddDays(_Daycount[i]));

			return dates.ToArray();
		}

		/// <summary>
		/// Returns true as soon as one computed delivery date is intraday, and false for a curve
		/// without a base date or offsets.
		/// </summary>
		public bool IsIntraday()
		{
			var date = OnDate;
			if (date.IsMissing() || !HasDaycount)
				return false;

			for (int i = 0; i < _Daycount.Size; i++)
				if (date.AddDays(_Daycount[i]).IsIntraday())
					return true;

			return false;
		}

		public void InitializeAbsolutes()
		{
			if (_Properties != null && _Properties.Contains("AbsTenors"))
			{
				var absolutes = _Properties.GetValue("AbsTenors", true).Split(new[]{','}, StringSplitOptions.RemoveEmptyEntries);
				_Absolutes = absolutes.Length == 0 ? null : new StringVector(string.Format("range://1/{0}", absolutes.Length), absolutes);
			}
			else
				_Absolutes = null;
		}

		/// <summary>
		/// Same as InitializeAbsolutes, but for the "RelTenors" property and the relative list.
		/// </summary>
		public void InitializeRelatives()
		{
			if (_Properties != null && _Properties.Contains("RelTenors"))
			{
				var relatives = _Properties.GetValue("RelTenors", true).Split(new[]{','}, StringSplitOptions.RemoveEmptyEntries);
				_Relatives = relatives.Length == 0 ? null : new StringVector(string.Format("range://1/{0}", relatives.Length), relatives);
			}
			else
				_Relatives = null;	
		}

		/// <summary>
		/// Finds the first point whose delivery date exactly equals the argument, time included. A
		/// date one second off is not a match. Returns -1 when the base date, offsets or values are
		/// missing.
		/// </summary>
		public int IndexOf(DateTime index)
		{
			var onDate = OnDate;
			if (onDate.IsMissing() || !HasDaycount || !HasValues)
				return -1;

			for (var i = 0; i < _Daycount.Size; i++)
				if (onDate.AddDays(_Daycount[i]).Equals(index))
					return i;

			return -1;
		}

		int _CurveData.IndexOfTenor(string tenor, TenorType type)
		{
			return IndexOf(tenor, type);
		}

		/// <summary>
		/// The Default type searches Tenors, then Absolutes, then Relatives, and the first match
		/// wins. Absolute and Relative each search only their own list. The result is an index into
		/// every parallel vector.
		/// </summary>
		public int IndexOf(string tenor, TenorType type = TenorType.Default)
		{
			if (type == TenorType.Default && HasTenors)
			{
				var index = _Tenors.Data.GetTenorIndex(tenor);
				if (index > -1)
					return index;
			}

			if (type == TenorType.Default || type == TenorType.Absolute)
			{
				if (HasAbsolutes)
				{
					var index = _Absolutes.Data.GetTenorIndex(tenor);
					if (index > -1)
						return index;
				}
			}

			if ((type == TenorType.Default || type == TenorType.Relative) && HasRelatives)
			{
				var index = _Relatives.Data.GetTenorIndex(tenor);
				if (index > -1)
					return index;
			}

			return -1;
		}

		public void Append(string tenor, double value)
		{
			Append(tenor, value, string.Empty);
		}

		/// <summary>
		/// Adds one point by wrapping the arguments in one-element arrays. The empty-source
		/// overload passes string.Empty as the source.
		/// </summary>
		public void Append(string tenor, double value, string source)
		{
			var tenors = new[] { tenor };
			var values = new[] { value };
			var sources = new[] { source };
			AppendRange(tenors, values, sources);
		}

		/// <summary>
		/// The ref parameters are only passed through; the caller's arrays are never replaced.
		/// </summary>
		void _CurveData.AppendRange(ref string[] tenors, ref double[] values)
		{
			AppendRange(tenors, values);
		}

		public void AppendRange(IEnumerable<string> tenors, IEnumerable<double> values)
		{
			AppendRange(tenors, values, new string[0]);
		}

		/// <summary>
		/// Brings the inputs to the tenor count, then grows all four vectors together so they stay
		/// parallel. Nothing happens when tenors is null or empty.
		/// </summary>
		public void AppendRange(IEnumerable<string> tenors, IEnumerable<double> values, IEnumerable<string> sources)
		{
			var t = tenors == null ? null : tenors.ToArray();
			if (t == null || t.Length == 0)
				return;

			// Values:
			var v = values == null ? null : values.ToArray();
			if (v == null)
			{
				v = new double[t.Length];
				v.Fill(double.NaN);
			}
			else
			{
				// Surplus values are dropped and missing values become NaN. For example, three
				// tenors with values [1.5] store [1.5, NaN, NaN].
				if (v.Length > t.Length)
					Array.Resize(ref v, t.Length);
				else if (v.Length < t.Length)
				{
					var index = v.Length;
					Array.Resize(ref v, t.Length);
					for (; index < v.Length; index++)
						v[index] = double.NaN;
				}
			}

			// Sources:
			var s = sources == null ? null : sources.ToArray();
			// Sources are padded with null or truncated to match the tenor count.
			if (s == null)
				s = new string[t.Length];
			else if (s.Length != t.Length)
				Array.Resize(ref s, t.Length);

			// Every appended point gets a day offset of zero.
			var d = new double[t.Length];

			// Daycount:
			if (!HasDaycount)
				Daycount = new NumericVector(string.Format("range://1/{0}", t.Length), d);
			else
				Daycount.AppendRange(d);

			// Tenors:
			if (!HasTenors)
				Tenors = new StringVector(string.Format("range://1/{0}", t.Length), t);
			else
				Tenors.AppendRange(t);

			// Values:
			if (!HasValues)
				Values = new NumericVector(string.Format("range://1/{0}", t.Length), v);
			else
				Values.AppendRange(v);

			// Sources:
			if (!HasSources)
				Sources = new StringVector(string.Format("range://1/{0}", t.Length), s);
			else
				Sources.AppendRange(s);
		}

		double _CurveData.GetTenorValue(string tenor, TenorType type)
		{
			return GetValue(tenor, type);
		}

		/// <summary>
		/// Returns negative infinity for an unknown tenor. This keeps "not found" apart from NaN,
		/// which AppendRange stores for missing values.
		/// </summary>
		public double GetValue(string tenor, TenorType type = TenorType.Default)
		{
			var index = IndexOf(tenor, type);
			if (index <= -1)
				return double.NegativeInfinity;

			return _Values[index];
		}

		bool _CurveData.SetTenorValue(string tenor, double value, TenorType type)
		{
			return SetValue(tenor, value, type);
		}

		/// <summary>
		/// An unknown tenor is appended as a new point rather than rejected, so this always returns
		/// true.
		/// </summary>
		public bool SetValue(string tenor, double value, TenorType type = TenorType.Default)
		{
			var index = IndexOf(tenor, type);
			if (index > -1)
				_Values[index] = value;
			else
				Append(tenor, value);
			return true;
		}

		public double GetValue(DateTime index)
		{
			var i = IndexOf(index);
			if (i <= -1)
				return double.NegativeInfinity;

			return _Values[i];
		}

		/// <summary>
		/// Unlike the tenor overload, an unknown date is never added; the method returns false
		/// instead.
		/// </summary>
		public bool SetValue(DateTime index, double value)
		{
			var i = IndexOf(index);
			if (i <= -1)
				return false;

			_Values[i] = value;
			return true;
		}

		string _CurveData.GetTenorSource(string tenor, TenorType type)
		{
			return GetSource(tenor, type);
		}

		/// <summary>
		/// Returns an empty string when the tenor is not found.
		/// </summary>
		public string GetSource(string tenor, TenorType type = TenorType.Default)
		{
			var index = IndexOf(tenor, type);
			if (index <= -1)
				return string.Empty;

			return _Sources[index];
		}

		bool _CurveData.SetTenorSource(string tenor, string source, TenorType type)
		{
			return SetSource(tenor, source, type);
		}

		/// <summary>
		/// An unknown tenor is appended with a NaN value and the given source.
		/// </summary>
		public bool SetSource(string tenor, string source, TenorType type = TenorType.Default)
		{
			var index = IndexOf(tenor, type);
			if (index > -1)
				_Sources[index] = source;
			else
				Append(tenor, double.NaN, source);
			return true;
		}

		public string GetSource(DateTime index)
		{
			var i = IndexOf(index);
			if (i <= -1)
				return string.Empty;

			return _Sources[i];
		}

		public bool SetSource(DateTime index, string source)
		{
			var i = IndexOf(index);
			if (i <= -1)
				return false;

			_Sources[i] = source;
			return true;
		}

		/// <summary>
		/// BaseType, ResultType, AccessorType and Permission are integer properties cast to their
		/// enums. None of them is serialized by XML, since they live inside Properties.
		/// </summary>
		[XmlIgnore]
		public BaseType BaseType {
			get
			{
				return (BaseType)Properties.GetValueAsInteger("BaseType", 80);
			}
		}

		[XmlIgnore]
		public DataResultType ResultType {
			get
			{
				return (DataResultType)Properties.GetValueAsInteger("ResultType");
			}
		}

		[XmlIgnore]
		public AccessorType AccessorType {
			get
			{
				return (AccessorType)Properties.GetValueAsInteger("AccessType");
			}
		}

		[XmlIgnore]
		public Permission Permission {
			get
			{
				return (Permission)Properties.GetValueAsInteger("Permissions");
			}
		}

		[XmlIgnore]
		public string PermissionText
		{
			get
			{
				return BaseExtensions.GetPermissionText(Permission);
			}
		}

		/// <summary>
		/// Returns true only when every bit of the requested permission is set.
		/// </summary>
		public bool HasPermission(Permission permission)
		{
			return (Permission & permission) == permission;
		}

		/// <summary>
		/// A curve counts as read-only whenever its permission lacks the Write flag.
		/// </summary>
		[XmlIgnore]
		public bool ReadOnly
		{ 
			get
			{
				return !Permission.HasFlag(Permission.Write);
			}
		}

		[XmlIgnore]
		public string ModelUri
		{
			get
			{
				return Properties.GetValue("ModelUri", true);
			}
		}

		[XmlIgnore]
		public string AliasUri
		{
			get
			{
				return Properties.GetValue("AliasUri", true);
			}
		}

		[XmlIgnore]
		public string ModelName
		{
			get
			{
				return Properties.GetValue("ModelName", true);
			}
		}

		[XmlIgnore]
		public string ModelDescription
		{
			get
			{
				return Properties.GetValue("ModelDescription", true);
			}
		}

		[XmlIgnore]
		public string CurrencyProvider
		{
			get
			{
				return Properties.GetValue("CurrencyProvider", true);
			}
		}

		[XmlIgnore]
		public string Currency
		{
			get
			{
				return Properties.GetValue("Currency", true);
			}
		}

		[XmlIgnore]
		public string Unit
		{
			get
			{
				return Properties.GetValue("Unit", true);
			}
		}

		[XmlIgnore]
		public string TimeZone
		{
			get
			{
				return Properties.GetTimeZone();
			}
		}

		[XmlIgnore]
		public string ServerTimeZone
		{
			get
			{
				return Properties.GetServerTimeZone();
			}
		}

		/// <summary>
		/// Uses ModelUri when no "DisplayName" property is set.
		/// </summary>
		[XmlIgnore]
		public string DisplayName
		{
			get
			{
				return Properties.Contains("DisplayName") ? Properties.GetValue("DisplayName", true) : ModelUri;
			}
		}

		/// <summary>
		/// The base date comes from fragment 3 of ModelUri with its time removed. All delivery
		/// dates and date lookups depend on it.
		/// </summary>
		[XmlIgnore]
		public DateTime OnDate
		{
			get
			{
				return UriBase.GetFragmentAsDateTime(ModelUri, 3).Date;
			}
		}

		[XmlIgnore]
		string IDataProperties.FullRangeUri
		{
			get
			{
				return Properties.GetValue("FullRangeUri", true);
			}
		}

		[XmlIgnore]
		string IDataProperties.RequestedRangeUri
		{
			get
			{
				return Properties.GetValue("RequestedRangeUri", true);
			}
		}

		/// <summary>
		/// This range is always reported as null, and assignments to it are ignored.
		/// </summary>
		[XmlIgnore]
		string IDataProperties.RangeUri
		{
			get
			{
				return null;
			}
			set
			{}
		}

		[XmlIgnore]
		RangeUri IDataProperties.Range
		{
			get
			{
				return null;
			}
		}

		[XmlIgnore]
		string IReadOnlyUri.Uri
		{
			get
			{
				return ModelUri;
			}
		}

        /// <summary>
        /// The Properties getter recreates the bag if it was set to null, so reads through the
        /// property never return null.
        /// </summary>
        private DataProperties _Properties = new DataProperties();
		[XmlElementAttribute(IsNullable = true)]
		[DataMember]
        public DataProperties Properties
		{
			get
			{
				return _Properties ?? (_Properties = new DataProperties());
			}
			set
			{
				_Properties = value;
			}
		}

        /// <summary>
        /// Tenors, Daycount, Values and Sources are parallel by index. Absolutes and Relatives are
        /// derived from Properties and are not serialized.
        /// </summary>
        private StringVector _Tenors;
        private NumericVector _Daycount;
        private NumericVector _Values;
        private StringVector _Sources;
        private StringVector _Absolutes;
        private StringVector _Relatives;
		[XmlElementAttribute(IsNullable = true)]
		[DataMember]
        public StringVector Tenors
		{
			get
			{
				return _Tenors;
			}
			set
			{
				_Tenors = value;
			}
		}

		[XmlElementAttribute(IsNullable = true)]
		[DataMember]
        public NumericVector Daycount
		{
			get
			{
				return _Daycount;
			}
			set
			{
				_Daycount = value;
			}
		}

		[XmlElementAttribute(IsNullable = true)]
		[DataMember]
        public NumericVector Values
		{
			get
			{
				return _Values;
			}
			set
			{
				_Values = value;
			}
		}

		[XmlElementAttribute(IsNullable = true)]
		[DataMember]
        public StringVector Sources
		{
			get
			{
				return _Sources;
			}
			// Assigning Sources also rebuilds both derived label lists, so setting Properties
			// first is needed for them to be correct.
			set
			{
				_Sources = value;
				InitializeAbsolutes();
				InitializeRelatives();
			}
		}

		[XmlIgnore]
        public StringVector Absolutes
		{
			get
			{
				return _Absolutes;
			}
		}

		[XmlIgnore]
        public StringVector Relatives
		{
			get
			{
				return _Relatives;
			}
		}

		[XmlIgnore]
        public int Size
		{
			get
			{
				return _Tenors == null ? 0 : _Tenors.Size;
			}
		}

		[XmlIgnore]
        public bool HasTenors
		{
			get
			{
				return _Tenors != null && _Tenors.Size > 0;
			}
		}

		[XmlIgnore]
		public bool HasDaycount
		{
			get
			{
				return _Daycount != null && _Daycount.Size > 0;
			}
		}

		[XmlIgnore]
        public bool HasValues
		{
			get
			{
				return _Values != null && _Values.Size > 0;
			}
		}

		[XmlIgnore]
        public bool HasSources
		{
			get
			{
				return _Sources != null && _Sources.Size > 0;
			}
		}

		/// <summary>
		/// The absolute list counts only when it has exactly one label per tenor. Otherwise callers
		/// use the tenor labels instead.
		/// </summary>
		[XmlIgnore]
        public bool HasAbsolutes
		{
			get
			{
				return _Absolutes != null && this.HasTenors && _Absolutes.Size == _Tenors.Size;
			}
		}

		[XmlIgnore]
        public bool HasRelatives
		{
			get
			{
				return _Relatives != null && this.HasTenors && _Relatives.Size == _Tenors.Size;
			}
		}

		[XmlIgnore]
		public bool HasProperties
		{
			get
			{
				return _Properties != null && _Properties.Count > 0;
			}
		}

		/// <summary>
		/// Requires all four parallel vectors to be non-empty and of equal length. SkipUnseenTenors
		/// and IsComparable rely on this check.
		/// </summary>
		[XmlIgnore]
		public bool HasData
		{
			get
			{
				return HasDaycount && HasTenors && HasSources && HasValues &&
					Daycount.Size == Values.Size && Tenors.Size == Values.Size && Sources.Size == Values.Size;
			}
		}

		/// <summary>
		/// Two curves are comparable when both have consistent data, the same base date, and
		/// matching vector lengths. SequenceEquals then compares the contents element by element.
		/// </summary>
		public virtual bool IsComparable(CurveData curve)
		{
			if (curve == null || !curve.HasData || !HasData)
				return false;

			if (!OnDate.Equals(curve.OnDate))
				return false;

			if (Daycount.Size != curve.Daycount.Size || Tenors.Size != curve.Tenors.Size || Sources.Size != curve.Sources.Size)
				return false;

			return Values.Size == curve.Values.Size;
		}

		public virtual bool SequenceEquals(CurveData curve)
		{
			return IsComparable(curve) && Daycount.SequenceEquals(curve.Daycount) && Tenors.SequenceEquals(curve.Tenors) && Sources.SequenceEquals(curve.Sources) && Values.SequenceEquals(curve.Values); 
        }

        /// <summary>
        /// Tag holds any caller object. It is not serialized, and Clone and CopyFrom do not copy
        /// it.
        /// </summary>
        private object _Tag;
		[XmlIgnore]
		public object Tag
		{
			get
			{
				return _Tag;
			}
			set
			{
				_Tag = value;
			}
		}

		/// <summary>
		/// Clears the four parallel vectors and replaces the property bag. The derived absolute and
		/// relative lists are rebuilt only when Sources is next assigned.
		/// </summary>
		protected internal void Reset()
		{
			_Tenors = null;
			_Daycount = null;
			_Values = null;
			_Sources = null;
			_Properties = new DataProperties();
		}
	}
}
