using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace ObteTo.DataLibrary
{
	/// <summary>NormeZa class</summary>
	[Serializable]
	[DataContract]
	[Guid("F11F975A-42A6-46a2-B22C-E051612E4D4B")]
	[ComDefaultInterface(typeof(_NormeZa))]
	[ClassInterface(ClassInterfaceType.None)]
	[XmlType(Namespace = "java:com.lorvidex.data")]
	public class NormeZa : IEntity<NormeZa>, IReadOnlyEntity<NormeZa>, ICloneable<NormeZa>, ICopyable<NormeZa>, IReplicable, IDataProperties, IReadOnlyPermission, IReadOnlyUri, _NormeZa
	{
		// Data definitions
		private BaseType _BaseType;
		/// <summary>
		/// At most one of the payload fields below is non-null at a time, and _BaseType records
		/// which one it is. Every payload setter enforces this through Reset.
		/// </summary>
		private NumericSeries _NumericSeries; // Numeric
		private StringSeries _StringSeries; // Strings
		private DateSeries _DateSeries; // Dates
		private BooleanSeries _BooleanSeries; // Booleans
		private NumericVector _NumericVector; // Vectors
		private StringVector _StringVector; // Strings
		private DateVector _DateVector; // Dates
		private BooleanVector _BooleanVector; // Booleans
		private CurveData _CurveData; // Curves
		private MatrixData _MatrixData; // Matrices
		/// <summary>
		/// Statuses and the other status fields are companions to the main payload and do not
		/// change BaseType. Payload setters still clear them through Reset.
		/// </summary>
		private NumericSeries _Statuses; // Statuses
		private StringSeries _StatusInfos; // Status Infos
		private StructuredSeries _StructuredSeries; // Structured Series
		private SparseDateSeries _SparseDateSeries; // Sparse Dates
		private SparseNumericSeries _SparseNumericSeries; // Sparse Numerics
		private SparseStringSeries _SparseStringSeries; // Sparse Strings
		private SparseBooleanSeries _SparseBooleanSeries; // Sparse Booleans
		private SparseNumericSeries _SparseStatuses; // Sparse Statuses
		private SparseStringSeries _SparseStringInfos; // Sparse String Infos
		private AggregatedCurveData _AggregatedCurveData; // Aggregated Curve
		/// <summary>
		/// This field is cleared by every payload setter, so identities must be assigned after the
		/// payload.
		/// </summary>
		private DataProperties _Identities;
		/// <summary>
		/// This bag is used only when no payload supplies its own; see Properties.
		/// </summary>
		private DataProperties _Properties; // Property bag
		private string _Exception;
		private object _Tag;

		#region DATA STRUCTURE - DEFINITIONS
		/// <summary>Convert NormeZa to DataTable</summary>
		/// <returns></returns>
		public DataTable ToDataTable()
		{
			// Status and StatusInfo share the numeric series slot. Empty or unlisted kinds, and a
			// null slot, return null.
			switch (_BaseType)
			{
				case (BaseType.NumericSeries):
					return _NumericSeries?.ToDataTable();
				case (BaseType.StringSeries):
					return _StringSeries?.ToDataTable();
				case (BaseType.DateSeries):
					return _DateSeries?.ToDataTable();
				case (BaseType.BooleanSeries):
					return _BooleanSeries?.ToDataTable();
				case (BaseType.NumericVector):
					return _NumericVector?.ToDataTable();
				case (BaseType.StringVector):
					return _StringVector?.ToDataTable();
				case (BaseType.DateVector):
					return _DateVector?.ToDataTable();
				case (BaseType.BooleanVector):
					return _BooleanVector?.ToDataTable();
				case (BaseType.StructuredSeries):
					return _StructuredSeries?.ToDataTable();
				case (BaseType.AggregatedCurve):
					return _AggregatedCurveData?.ToDataTable();
				case (BaseType.SparseNumericSeries):
					return _SparseNumericSeries?.ToDataTable();
				case (BaseType.SparseStringSeries):
					return _SparseStringSeries?.ToDataTable();
				case (BaseType.SparseDateSeries):
					return _SparseDateSeries?.ToDataTable();
				case (BaseType.SparseBooleanSeries):
					return _SparseBooleanSeries?.ToDataTable();
				case (BaseType.Matrix):
					return _MatrixData?.ToDataTable();
				case (BaseType.Curve):
					return _CurveData?.ToDataTable();
			}
			return null;
		}

		/// <summary>Converts this instance of the NormeZa to a DataSet</summary>
		/// <returns></returns>
		public DataSet ToDataSet()
		{
			// ToDataTable can return null for an empty instance, and that null is passed on to
			// AsDataSet as is.
			return ToDataTable().AsDataSet();
		}

		/// <summary>Converts this instance of the NormeZa to a string in XML format</summary>
		/// <returns></returns>
		public string ToXml()
		{
			return BaseGlobals.ConvertToXml(this);
		}

		/// <summary>Populates this instance of the NormeZa from a string that contains valid XML</summary>
		/// <param name="xml"></param>
		public void FromXml(string xml)
		{
			// CopyFrom resets this instance before copying, so after a successful parse nothing
			// from the previous contents remains. If parsing throws, CopyFrom is never reached and
			// the instance is left unchanged.
			CopyFrom(BaseGlobals.ConvertFromXml<NormeZa>(xml));
		}

		/// <summary>Converts this instance of the NormeZa to a string in JSON format</summary>
		/// <returns></returns>
		public string ToJson()
		{
			return BaseGlobals.ConvertToJson(this);
		}

		/// <summary>Populates this instance of the NormeZa from a string that contains valid JSON</summary>
		/// <param name="json"></param>
		public void FromJson(string json)
		{
			// This has the same reset-then-copy behaviour as FromXml.
			CopyFrom(BaseGlobals.ConvertFromJson<NormeZa>(json));
		}

		/// <summary>Creates a new NormeZa instance as a copy of this instance</summary>
		/// <returns></returns>
		public NormeZa Clone()
		{
			// Payloads, statuses and identities are cloned through CopyFrom. Exception, Tag,
			// StatusInfos, sparse status infos and the standalone _Properties bag are not carried
			// over to the new instance.
			var to = new NormeZa();
			CopyTo(to);
			return to;
		}

		/// <summary>Copies member data from the specified data</summary>
		public void CopyFrom(NormeZa normeZa)
		{
			// Reset runs first so nothing from the old contents survives, including statuses,
			// identities, the exception text and the standalone property bag. A null normeZa
			// throws a NullReferenceException on the first member access, after this instance has
			// already been cleared.
			Reset();
			// Each payload is assigned through its setter, and every setter with a non-null value
			// calls Reset again. If the source held more than one payload, only the last one
			// assigned here remains, and its setter decides BaseType.
			if (normeZa.NumericSeries != null)
				NumericSeries = normeZa.NumericSeries.Clone();
			if (normeZa.StringSeries != null)
				StringSeries = normeZa.StringSeries.Clone();
			if (normeZa.DateSeries != null)
				DateSeries = normeZa.DateSeries.Clone();
			if (normeZa.BooleanSeries != null)
				BooleanSeries = normeZa.BooleanSeries.Clone();
			if (normeZa.NumericVector != null)
				NumericVector = normeZa.NumericVector.Clone();
			if (normeZa.StringVector != null)
				StringVector = normeZa.StringVector.Clone();
			if (normeZa.DateVector != null)
				DateVector = normeZa.DateVector.Clone();
			if (normeZa.BooleanVector != null)
				BooleanVector = normeZa.BooleanVector.Clone();
			if (normeZa.CurveData != null)
				CurveData = normeZa.CurveData.Clone();
			if (normeZa.MatrixData != null)
				MatrixData = normeZa.MatrixData.Clone();
			if (normeZa.StructuredSeries != null)
				StructuredSeries = normeZa.StructuredSeries.Clone();
			if (normeZa.AggregatedCurveData != null)
				AggregatedCurveData = normeZa.AggregatedCurveData.Clone();
			if (normeZa.SparseNumericSeries != null)
				SparseNumericSeries = normeZa.SparseNumericSeries.Clone();
			if (normeZa.SparseStringSeries != null)
				SparseStringSeries = normeZa.SparseStringSeries.Clone();
			if (normeZa.SparseDateSeries != null)
				SparseDateSeries = normeZa.SparseDateSeries.Clone();
			if (normeZa.SparseBooleanSeries != null)
				SparseBooleanSeries = normeZa.SparseBooleanSeries.Clone();
			// Statuses and SparseStatuses are assigned after all payloads because their setters do
			// not reset. Moving them above a payload assignment would let that payload's Reset
			// wipe them.
			if (normeZa.Statuses != null)
				Statuses = normeZa.Statuses.Clone();
			if (normeZa.SparseStatuses != null)
				SparseStatuses = normeZa.SparseStatuses.Clone();
			// Identities must come last because every payload setter clears _Identities.
			// HasIdentities is checked so that reading an empty source does not make its
			// Identities getter allocate a bag that is then cloned for nothing.
			Identities = normeZa.HasIdentities ? normeZa.Identities.Clone() : null;
		}

		/// <summary>Copies member data to the specified data</summary>
		public void CopyTo(NormeZa normeZa)
		{
			// This delegates to the target's CopyFrom, so the target is reset before it receives
			// the copies.
			normeZa.CopyFrom(this);
		}
		#endregion

		#region READ-ONLY - PROPERIES, METHODS
		[XmlIgnore]
		public BaseType BaseType { get { return _BaseType; } }
		[XmlIgnore]
		public DataResultType ResultType { get { return (DataResultType)Properties.GetValueAsInteger("ResultType"); } }
		[XmlIgnore]
		public AccessorType AccessorType { get { return (AccessorType)Properties.GetValueAsInteger("AccessType"); } }
		#endregion

		#region READ-WRITE - ENTITY PERMISSIONS - PROPERIES, METHODS
		[XmlIgnore]
		public Permission Permission { get { return (Permission)Properties.GetValueAsInteger("Permissions"); } }
		[XmlIgnore]
		public string PermissionText { get { return Permission.GetPermissionText(); } }
		/// <summary>
		/// Every flag in the argument must be present. For example, if the argument combines two
		/// flags and only one is set, the result is false. An argument of zero always returns true,
		/// because x &amp; 0 == 0.
		/// </summary>
		public bool HasPermission(Permission permission) { return (Permission & permission) == permission; }
		[XmlIgnore]
		public bool ReadOnly { get { return !Permission.HasFlag(Permission.Write); } }
		[XmlIgnore]
		public string ModelUri { get { return Properties.GetValue("ModelUri", true); } }
		[XmlIgnore]
		public string AliasUri { get { return Properties.GetValue("AliasUri", true); } }
		[XmlIgnore]
		public string ModelName { get { return Properties.GetValue("ModelName", true); } }
		[XmlIgnore]
		public string ModelDescription { get { return Properties.GetValue("ModelDescription", true); } }
		/// <summary>Name of the element or class in the finance modules that represent the Currency</summary>
		[XmlIgnore]
		public string CurrencyProvider { get { return Properties.GetValue("CurrencyProvider", true); } }
		/// <summary>Name of the Currency</summary>
		[XmlIgnore]
		public string Currency { get { return Properties.GetValue("Currency", true); } }
		/// <summary>Name of the Unit</summary>
		[XmlIgnore]
		public string Unit { get { return Properties.GetValue("Unit", true); } }
		/// <summary>Name of the requested time zone of the data server specified in the provider URL</summary>
		[XmlIgnore]
		public string TimeZone { get { return Properties.GetTimeZone(); } }
		/// <summary>
		/// Full range of of this entity, for cache awareness. This indexed reference can be requested directly
		/// from the analytics server to obtain the full range the of the entity. This *has* to be a full range uri,
		/// the this.RangeUri can be a partial or original range request from a client.
		/// </summary>
		[XmlIgnore]
		public string FullRangeUri { get { return Properties.GetValue("FullRangeUri", true); } }
		/// <summary>Requested range uri would give you the actual range this data represents.</summary>
		[XmlIgnore]
		public string RequestedRangeUri { get { return Properties.GetValue("RequestedRangeUri", true); } }
		/// <summary>Name of the time zone of the data server specified in the provider URL</summary>
		[XmlIgnore]
		public string ServerTimeZone { get { return Properties.GetServerTimeZone(); } }
		/// <summary>
		/// Returns the friendly DisplayName of this entity, if property exists, otherwise, the uri will be
		/// default value for display.
		/// </summary>
		[XmlIgnore]
		public string DisplayName { get { return !Properties.Contains("DisplayName") ? ModelUri : Properties.GetValue("DisplayName", true); } }
		/// <summary>Indicates whether the specified BaseType represents timeseries data that has a date (or time) Index.</summary>
		[XmlIgnore]
		public bool IsSeries { get { return _BaseType.IsSeries(); } }
		/// <summary>Indicates whether the specified BaseType represents a vector of values indexed by a key.</summary>
		[XmlIgnore]
		public bool IsVector { get { return _BaseType.IsVector(); } }
		/// <summary>Indicates whether the specified BaseType represents a curve of value pairs.</summary>
		[XmlIgnore]
		public bool IsCurve { get { return _BaseType.IsCurve(); } }
		/// <summary>Indicates whether the specified BaseType represents a matrx of values indexed by a row key and columns.</summary>
		[XmlIgnore]
		public bool IsMatrix { get { return _BaseType.IsMatrix(); } }
		/// <summary>Indicates whether the specified BaseType is a structure.</summary>
		[XmlIgnore]
		public bool IsStructure { get { return _BaseType.IsStructure(); } }
		/// <summary>Indicates whether the specified BaseType is a segmented curve.</summary>
		[XmlIgnore]
		public bool IsAggregatedCurve { get { return _BaseType.IsAggregatedCurve(); } }
		/// <summary>Indicates whether the specified BaseType is a profile.</summary>
		[XmlIgnore]
		public bool IsProfile { get { return _BaseType.IsProfile(); } }
		/// <summary>Indicates whether the specified BaseType is sparse.</summary>
		[XmlIgnore]
		public bool IsSparse { get { return _BaseType.IsSparse(); } }
		/// <summary>
		/// This interface member exposes ModelUri, which is read from the active property bag.
		/// </summary>
		[XmlIgnore]
		// ReSharper disable once UnusedAutoPropertyAccessor.Local
		string IReadOnlyUri.Uri { get { return ModelUri; } }
		#endregion

		#region READ-WRITE - DATA STRUCTURE
		[XmlElement(IsNullable = true)]
		[DataMember]
		public NumericSeries NumericSeries
		{
			get { return _NumericSeries; }
			set
			{
				if (value != null)
				{
					Reset();
					_BaseType = BaseType.NumericSeries;
				}
				_NumericSeries = value;
			}
		}

		[XmlElement(IsNullable = true)]
		[DataMember]
		public StringSeries StringSeries
		{
			get { return _StringSeries; }
			// A non-null value first resets every slot and all metadata, statuses and identities,
			// and then records the kind. Statuses or identities must therefore be set after the
			// payload, not before. A null value only clears this slot and leaves BaseType and the
			// other fields as they are. Every payload setter below follows this rule.
			set
			{
				if (value != null)
				{
					Reset();
					_BaseType = BaseType.StringSeries;
				}
				_StringSeries = value;
			}
		}

		[XmlElement(IsNullable = true)]
		[DataMember]
		public DateSeries DateSeries
		{
			get { return _DateSeries; }
			set
			{
				if (value != null)
				{
					Reset();
					_BaseType = BaseType.DateSeries;
				}
				_DateSeries = value;
			}
		}

		[XmlElement(IsNullable = true)]
		[DataMember]
		public BooleanSeries BooleanSeries
		{
			get { return _BooleanSeries; }
			set
			{
				if (value != null)
				{
					Reset();
					_BaseType = BaseType.BooleanSeries;
				}
				_BooleanSeries = value;
			}
		}

		[XmlElement(IsNullable = true)]
		[DataMember]
		public NumericVector NumericVector
		{
			get { return _NumericVector; }
			set
			{
				if (value != null)
				{
					Reset();
					_BaseType = BaseType.NumericVector;
				}
				_NumericVector = value;
			}
		}

		[XmlElement(IsNullable = true)]
		[DataMember]
		public StringVector StringVector
		{
			get { return _StringVector; }
			set
			{
				if (value != null)
				{
					Reset();
					_BaseType = BaseType.StringVector;
				}
				_StringVector = value;
			}
		}

		[XmlElement(IsNullable = true)]
		[DataMember]
		public DateVector DateVector
		{
			get { return _DateVector; }
			set
			{
				if (value != null)
				{
					Reset();
					_BaseType = BaseType.DateVector;
				}
				_DateVector = value;
			}
		}

		[XmlElement(IsNullable = true)]
		[DataMember]
		public BooleanVector BooleanVector
		{
			get { return _BooleanVector; }
			set
			{
				if (value != null)
				{
					Reset();
					_BaseType = BaseType.BooleanVector;
				}
				_BooleanVector = value;
			}
		}

		[XmlElement(IsNullable = true)]
		[DataMember]
		public CurveData CurveData
		{
			get { return _CurveData; }
			set
			{
				if (value != null)
				{
					Reset();
					_BaseType = BaseType.Curve;
				}
				_CurveData = value;
			}
		}

		[XmlElement(IsNullable = true)]
		[DataMember]
		public MatrixData MatrixData
		{
			get { return _MatrixData; }
			set
			{
				if (value != null)
				{
					Reset();
					_BaseType = BaseType.Matrix;
				}
				_MatrixData = value;
			}
		}

		[XmlElement(IsNullable = true)]
		[DataMember]
		public AggregatedCurveData AggregatedCurveData
		{
			get { return _AggregatedCurveData; }
			set
			{
				if (value != null)
				{
					Reset();
					_BaseType = BaseType.AggregatedCurve;
				}
				_AggregatedCurveData = value;
			}
		}

		[XmlElement(IsNullable = true)]
		[DataMember]
		public StructuredSeries StructuredSeries
		{
			get { return _StructuredSeries; }
			set
			{
				if (value != null)
				{
					Reset();
					_BaseType = BaseType.StructuredSeries;
				}
				_StructuredSeries = value;
			}
		}

		[XmlElement(IsNullable = true)]
		[DataMember]
		public SparseNumericSeries SparseNumericSeries
		{
			get { return _SparseNumericSeries; }
			set
			{
				if (value != null)
				{
					Reset();
					// BaseType has no Int64 variant of the sparse numeric kind, so every declared
					// type is stored as SparseNumericSeries.
					_BaseType = value.BaseType.EqualsAny(new[] { BaseType.SparseNumericSeries }) ? value.BaseType : BaseType.SparseNumericSeries;
				}
				_SparseNumericSeries = value;
			}
		}

		[XmlElement(IsNullable = true)]
		[DataMember]
		public SparseStringSeries SparseStringSeries
		{
			get { return _SparseStringSeries; }
			set
			{
				if (value != null)
				{
					Reset();
					_BaseType = BaseType.SparseStringSeries;
				}
				_SparseStringSeries = value;
			}
		}

		[XmlElement(IsNullable = true)]
		[DataMember]
		public SparseDateSeries SparseDateSeries
		{
			get { return _SparseDateSeries; }
			set
			{
				if (value != null)
				{
					Reset();
					_BaseType = BaseType.SparseDateSeries;
				}
				_SparseDateSeries = value;
			}
		}

		[XmlElement(IsNullable = true)]
		[DataMember]
		public SparseBooleanSeries SparseBooleanSeries
		{
			get { return _SparseBooleanSeries; }
			set
			{
				if (value != null)
				{
					Reset();
					_BaseType = BaseType.SparseBooleanSeries;
				}
				_SparseBooleanSeries = value;
			}
		}

		// Status

		[XmlElement("StatusSeries", IsNullable = true)]
		[DataMember(Name = "StatusSeries")]
		public NumericSeries Statuses { get { return _Statuses; } set { _Statuses = value; } }

		/// <summary>
		/// A series that is present but empty counts as having no statuses.
		/// </summary>
		[XmlIgnore]
		public bool HasStatuses { get { return _Statuses != null && _Statuses.Size > 0; } }

		[XmlElement("SeriesInfo", IsNullable = true)]
		[DataMember(Name = "SeriesInfo")]
		public StringSeries StatusInfos { get { return _StatusInfos; } set { _StatusInfos = value; } }

		[XmlIgnore]
		public bool HasStatusInfos { get { return _StatusInfos != null && _StatusInfos.Size > 0; } }

		// Sparse

		[XmlElement("SparseStatusSeries", IsNullable = true)]
		[DataMember(Name = "SparseStatusSeries")]
		public SparseNumericSeries SparseStatuses { get { return _SparseStatuses; } set { _SparseStatuses = value; } }

		[XmlIgnore]
		public bool HasSparseStatuses { get { return _SparseStatuses != null && _SparseStatuses.Size > 0; } }

		/// <summary>
		/// XmlIgnore overrides the XmlElement name, so sparse status infos are never written to
		/// XML. This property also has no DataMember attribute.
		/// </summary>
		[XmlElement("SparseSeriesInfo", IsNullable = true)]
		[XmlIgnore]
		public SparseStringSeries SparseStatusInfos { get { return _SparseStringInfos; } set { _SparseStringInfos = value; } }

		[XmlIgnore]
		public bool HasSparseStatusInfos { get { return _SparseStringInfos != null && _SparseStringInfos.Size > 0; } }

		/// <summary>
		/// Reading this property creates an empty bag on demand. Use HasIdentities to test for
		/// identities without allocating.
		/// </summary>
		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(GdmElementFlags.ApplicationNode)]
		public DataProperties Identities { get { return _Identities ?? (_Identities = new DataProperties()); } set { _Identities = value; } }
		/// <summary>Indicates whether any identities are contained</summary>
		[XmlIgnore]
		public bool HasIdentities { get { return _Identities != null && _Identities.Count > 0; } }

		[XmlElement(IsNullable = true)]
		[GdmElement(GdmElementFlags.Metadata)]
		[DataMember]
		public string Exception { get { return _Exception; } set { _Exception = value; } }
		/// <summary>Indicates if the Exception property was populated</summary>
		[XmlIgnore]
		public bool HasException { get { return !String.IsNullOrEmpty(_Exception); } }

		// NOTE: this is tagging information and should not be serialized or transferred to another data granuality context (entity to data, etc.).
		/// <summary>Tagging object. The Tag object can be used to indicate information for algorithms purposes.</summary>
		[XmlIgnore]
		public object Tag { get { return _Tag; } set { _Tag = value; } }

		/// <summary>Returns the number of data points</summary>
		[XmlIgnore]
		[GdmElement(GdmElementFlags.Metadata)]
		public int Size
		{
			get
			{
				// Status and StatusInfo are stored in the numeric series slot. An empty instance,
				// or a kind whose slot is null, counts as 0.
				switch (_BaseType)
				{
					case (BaseType.NumericSeries):
						return _NumericSeries?.Size ?? 0;
					case (BaseType.StringSeries):
						return _StringSeries?.Size ?? 0;
					case (BaseType.DateSeries):
						return _DateSeries?.Size ?? 0;
					case (BaseType.BooleanSeries):
						return _BooleanSeries?.Size ?? 0;
					case (BaseType.NumericVector):
						return _NumericVector?.Size ?? 0;
					case (BaseType.StringVector):
						return _StringVector?.Size ?? 0;
					case (BaseType.DateVector):
						return _DateVector?.Size ?? 0;
					case (BaseType.BooleanVector):
						return _BooleanVector?.Size ?? 0;
					case (BaseType.Curve):
						return _CurveData?.Size ?? 0;
					case (BaseType.Matrix):
						return _MatrixData?.Size ?? 0;
					case (BaseType.StructuredSeries):
						return _StructuredSeries?.Size ?? 0;
					case (BaseType.AggregatedCurve):
						return _AggregatedCurveData?.Size ?? 0;
					case (BaseType.SparseNumericSeries):
						return _SparseNumericSeries?.Size ?? 0;
					case (BaseType.SparseStringSeries):
						return _SparseStringSeries?.Size ?? 0;
					case (BaseType.SparseDateSeries):
						return _SparseDateSeries?.Size ?? 0;
					case (BaseType.SparseBooleanSeries):
						return _SparseBooleanSeries?.Size ?? 0;
				}

				return 0;
			}
		}

		// ReSharper disable once ConvertPropertyToExpressionBody
		string IDataProperties.RangeUri { get { return RangeUri; } set { RangeUri = value; } }
		/// <summary>
		/// Returns an identifier for the full range of this NormeZa entity, if one was set.
		/// This is applied by an analytics server provider in most cases.
		/// The indexed reference can be requested directly from the analytics server to obtain the full range encapsulated in this entity.
		/// This *could have* to be a full range uri, this.RangeUri property an represent a 'subset' or slice of data, depending on the
		/// range request and if that range has propogated down to the data provider.
		/// </summary>
		[XmlIgnore]
		[GdmElement(GdmElementFlags.Metadata)]
		public string RangeUri
		{
			// Curve, Matrix and Segmented have no case here, so they yield null, as do Empty and
			// any unlisted kind. The Status and StatusInfo kinds read the numeric series.
			get
			{
				switch (_BaseType)
				{
					case (BaseType.NumericSeries):
						return _NumericSeries?.Range.GetUri();
					case (BaseType.StringSeries):
						return _StringSeries?.Range.GetUri();
					case (BaseType.DateSeries):
						return _DateSeries?.Range.GetUri();
					case (BaseType.BooleanSeries):
						return _BooleanSeries?.Range.GetUri();
					case (BaseType.NumericVector):
						return _NumericVector?.Range.GetUri();
					case (BaseType.StringVector):
						return _StringVector?.Range.GetUri();
					case (BaseType.DateVector):
						return _DateVector?.Range.GetUri();
					case (BaseType.BooleanVector):
						return _BooleanVector?.Range.GetUri();
					case (BaseType.StructuredSeries):
						return _StructuredSeries?.Range.GetUri();
					case (BaseType.SparseNumericSeries):
						return _SparseNumericSeries?.Range.GetUri();
					case (BaseType.SparseStringSeries):
						return _SparseStringSeries?.Range.GetUri();
					case (BaseType.SparseDateSeries):
						return _SparseDateSeries?.Range.GetUri();
					case (BaseType.SparseBooleanSeries):
						return _SparseBooleanSeries?.Range.GetUri();
				}

				return null;
			}
			// ReSharper disable once ValueParameterNotUsed
			protected internal set { }
		}

		[XmlIgnore]
		[GdmElement(GdmElementFlags.Metadata)]
		public RangeUri Range
		{
			// This uses the same mapping as RangeUri. Curve, Matrix and Segmented payloads expose
			// no range through this property.
			get
			{
				switch (_BaseType)
				{
					case (BaseType.NumericSeries):
						return _NumericSeries?.Range;
					case (BaseType.StringSeries):
						return _StringSeries?.Range;
					case (BaseType.DateSeries):
						return _DateSeries?.Range;
					case (BaseType.BooleanSeries):
						return _BooleanSeries?.Range;
					case (BaseType.NumericVector):
						return _NumericVector?.Range;
					case (BaseType.StringVector):
						return _StringVector?.Range;
					case (BaseType.DateVector):
						return _DateVector?.Range;
					case (BaseType.BooleanVector):
						return _BooleanVector?.Range;
					case (BaseType.StructuredSeries):
						return _StructuredSeries?.Range;
					case (BaseType.SparseNumericSeries):
						return _SparseNumericSeries?.Range;
					case (BaseType.SparseStringSeries):
						return _SparseStringSeries?.Range;
					case (BaseType.SparseDateSeries):
						return _SparseDateSeries?.Range;
					case (BaseType.SparseBooleanSeries):
						return _SparseBooleanSeries?.Range;
				}

				return null;
			}
		}

		// ReSharper disable once ConvertPropertyToExpressionBody
		DataProperties IDataProperties.Properties { get { return Properties; } set { Properties = value; } }
		/// <summary>Metadata property bag for the NormeZa instance or the time series range data.</summary>
		[XmlIgnore]
		public DataProperties Properties
		{
			// Metadata lives in the active payload's own bag. Currency, Unit, Permissions,
			// ModelUri and the other getters above all read through here.
			get
			{
				switch (_BaseType)
				{
					case (BaseType.NumericSeries):
						if (_NumericSeries != null) return _NumericSeries.Properties;
						break;
					case (BaseType.StringSeries):
						if (_StringSeries != null) return _StringSeries.Properties;
						break;
					case (BaseType.DateSeries):
						if (_DateSeries != null) return _DateSeries.Properties;
						break;
					case (BaseType.BooleanSeries):
						if (_BooleanSeries != null) return _BooleanSeries.Properties;
						break;
					case (BaseType.NumericVector):
						if (_NumericVector != null) return _NumericVector.Properties;
						break;
					case (BaseType.StringVector):
						if (_StringVector != null) return _StringVector.Properties;
						break;
					case (BaseType.DateVector):
						if (_DateVector != null) return _DateVector.Properties;
						break;
					case (BaseType.BooleanVector):
						if (_BooleanVector != null) return _BooleanVector.Properties;
						break;
					case (BaseType.Curve):
						if (_CurveData != null) return _CurveData.Properties;
						break;
					case (BaseType.Matrix):
						if (_MatrixData != null) return _MatrixData.Properties;
						break;
					case (BaseType.StructuredSeries):
						if (_StructuredSeries != null) return _StructuredSeries.Properties;
						break;
					case (BaseType.AggregatedCurve):
						if (_AggregatedCurveData != null) return _AggregatedCurveData.Properties;
						break;
					case (BaseType.SparseNumericSeries):
						if (_SparseNumericSeries != null) return _SparseNumericSeries.Properties;
						break;
					case (BaseType.SparseStringSeries):
						if (_SparseStringSeries != null) return _SparseStringSeries.Properties;
						break;
					case (BaseType.SparseDateSeries):
						if (_SparseDateSeries != null) return _SparseDateSeries.Properties;
						break;
					case (BaseType.SparseBooleanSeries):
						if (_SparseBooleanSeries != null) return _SparseBooleanSeries.Properties;
						break;
				}

				// The local bag is used only when the BaseType has no case here or the matching
				// slot is null. It is created on first read, so this getter never returns null.
				return _Properties ?? (_Properties = new DataProperties());
			}
			// This writes only the local bag. While a payload is active the getter returns the
			// payload's bag instead, so a value set here is not visible until no payload matches.
			protected internal set { _Properties = value; }
		}

		/// <summary>Indicates whether any properties are contained</summary>
		[XmlIgnore]
		public bool HasProperties
		{
			// This mirrors the Properties switch but never allocates. It does not consult the
			// local _Properties bag, so it reports false when only that bag holds entries.
			get
			{
				switch (_BaseType)
				{
					case (BaseType.NumericSeries):
						return _NumericSeries != null && _NumericSeries.HasProperties;
					case (BaseType.StringSeries):
						return _StringSeries != null && _StringSeries.HasProperties;
					case (BaseType.DateSeries):
						return _DateSeries != null && _DateSeries.HasProperties;
					case (BaseType.BooleanSeries):
						return _BooleanSeries != null && _BooleanSeries.HasProperties;
					case (BaseType.NumericVector):
						return _NumericVector != null && _NumericVector.HasProperties;
					case (BaseType.StringVector):
						return _StringVector != null && _StringVector.HasProperties;
					case (BaseType.DateVector):
						return _DateVector != null && _DateVector.HasProperties;
					case (BaseType.BooleanVector):
						return _BooleanVector != null && _BooleanVector.HasProperties;
					case (BaseType.Curve):
						return _CurveData != null && _CurveData.HasProperties;
					case (BaseType.Matrix):
						return _MatrixData != null && _MatrixData.HasProperties;
					case (BaseType.StructuredSeries):
						return _StructuredSeries != null && _StructuredSeries.HasProperties;
					case (BaseType.AggregatedCurve):
						return _AggregatedCurveData != null && _AggregatedCurveData.HasProperties;
					case (BaseType.SparseNumericSeries):
						return _SparseNumericSeries != null && _SparseNumericSeries.HasProperties;
					case (BaseType.SparseStringSeries):
						return _SparseStringSeries != null && _SparseStringSeries.HasProperties;
					case (BaseType.SparseDateSeries):
						return _SparseDateSeries != null && _SparseDateSeries.HasProperties;
					case (BaseType.SparseBooleanSeries):
						return _SparseBooleanSeries != null && _SparseBooleanSeries.HasProperties;
				}

				return false;
			}
		}
		#endregion

		#region ALGORITHMIC - METHODS
		/// <summary>
		/// Determines whether the specified EntityData is matches definitions with the current EntityData.
		/// </summary>
		public virtual bool IsComparable(NormeZa normeZa)
		{
			if (normeZa == null)
				return false;

			// The switch uses the argument's BaseType, not this instance's. The result is false
			// whenever either side lacks the matching payload, even if both are empty.
			switch (normeZa.BaseType)
			{
				case (BaseType.NumericSeries):
					if (_NumericSeries != null && normeZa.NumericSeries != null)
						return _NumericSeries.IsComparable(normeZa.NumericSeries);
					break;
				case (BaseType.StringSeries):
					if (_StringSeries != null && normeZa.StringSeries != null)
						return _StringSeries.IsComparable(normeZa.StringSeries);
					break;
				case (BaseType.DateSeries):
					if (_DateSeries != null && normeZa.DateSeries != null)
						return _DateSeries.IsComparable(normeZa.DateSeries);
					break;
				case (BaseType.BooleanSeries):
					if (_BooleanSeries != null && normeZa.BooleanSeries != null)
						return _BooleanSeries.IsComparable(normeZa.BooleanSeries);
					break;
				case (BaseType.NumericVector):
					if (_NumericVector != null && normeZa.NumericVector != null)
						return _NumericVector.IsComparable(normeZa.NumericVector);
					break;
				case (BaseType.StringVector):
					if (_StringVector != null && normeZa.StringVector != null)
						return _StringVector.IsComparable(normeZa.StringVector);
					break;
				case (BaseType.DateVector):
					if (_DateVector != null && normeZa.DateVector != null)
						return _DateVector.IsComparable(normeZa.DateVector);
					break;
				case (BaseType.BooleanVector):
					if (_BooleanVector != null && normeZa.BooleanVector != null)
						return _BooleanVector.IsComparable(normeZa.BooleanVector);
					break;
				case (BaseType.Curve):
					if (_CurveData != null && normeZa.CurveData != null)
						return _CurveData.IsComparable(normeZa.CurveData);
					break;
				case (BaseType.Matrix):
					if (_MatrixData != null && normeZa.MatrixData != null)
						return _MatrixData.IsComparable(normeZa.MatrixData);
					break;
				case (BaseType.StructuredSeries):
					if (_StructuredSeries != null && normeZa.StructuredSeries != null)
						return _StructuredSeries.IsComparable(normeZa.StructuredSeries);
					break;
				case (BaseType.AggregatedCurve):
					if (_AggregatedCurveData != null && normeZa.AggregatedCurveData != null)
						return _AggregatedCurveData.IsComparable(normeZa.AggregatedCurveData);
					break;
				case (BaseType.SparseNumericSeries):
					if (_SparseNumericSeries != null && normeZa.SparseNumericSeries != null)
						return _SparseNumericSeries.IsComparable(normeZa.SparseNumericSeries);
					break;
				case (BaseType.SparseStringSeries):
					if (_SparseStringSeries != null && normeZa.SparseStringSeries != null)
						return _SparseStringSeries.IsComparable(normeZa.SparseStringSeries);
					break;
				case (BaseType.SparseDateSeries):
					if (_SparseDateSeries != null && normeZa.SparseDateSeries != null)
						return _SparseDateSeries.IsComparable(normeZa.SparseDateSeries);
					break;
				case (BaseType.SparseBooleanSeries):
					if (_SparseBooleanSeries != null && normeZa.SparseBooleanSeries != null)
						return _SparseBooleanSeries.IsComparable(normeZa.SparseBooleanSeries);
					break;
			}

			return false;
		}
		/// <summary>
		/// Determines whether the specified EntityData is comparable to the current EntityData in chronological order.
		/// </summary>
		public virtual bool SequenceEquals(NormeZa normeZa)
		{
			if (normeZa == null)
				return false;

			// As in IsComparable, the argument's BaseType selects the payload. A missing payload
			// on either side gives false.
			switch (normeZa.BaseType)
			{
				case (BaseType.NumericSeries):
					if (_NumericSeries != null && normeZa.NumericSeries != null)
						return _NumericSeries.SequenceEquals(normeZa.NumericSeries);
					break;
				case (BaseType.StringSeries):
					if (_StringSeries != null && normeZa.StringSeries != null)
						return _StringSeries.SequenceEquals(normeZa.StringSeries);
					break;
				case (BaseType.DateSeries):
					if (_DateSeries != null && normeZa.DateSeries != null)
						return _DateSeries.SequenceEquals(normeZa.DateSeries);
					break;
				case (BaseType.BooleanSeries):
					if (_BooleanSeries != null && normeZa.BooleanSeries != null)
						return _BooleanSeries.SequenceEquals(normeZa.BooleanSeries);
					break;
				case (BaseType.NumericVector):
					if (_NumericVector != null && normeZa.NumericVector != null)
						return _NumericVector.SequenceEquals(normeZa.NumericVector);
					break;
				case (BaseType.StringVector):
					if (_StringVector != null && normeZa.StringVector != null)
						return _StringVector.SequenceEquals(normeZa.StringVector);
					break;
				case (BaseType.DateVector):
					if (_DateVector != null && normeZa.DateVector != null)
						return _DateVector.SequenceEquals(normeZa.DateVector);
					break;
				case (BaseType.BooleanVector):
					if (_BooleanVector != null && normeZa.BooleanVector != null)
						return _BooleanVector.SequenceEquals(normeZa.BooleanVector);
					break;
				case (BaseType.Curve):
					if (_CurveData != null && normeZa.CurveData != null)
						return _CurveData.SequenceEquals(normeZa.CurveData);
					break;
				case (BaseType.Matrix):
					if (_MatrixData != null && normeZa.MatrixData != null)
						return _MatrixData.SequenceEquals(normeZa.MatrixData);
					break;
				case (BaseType.StructuredSeries):
					if (_StructuredSeries != null && normeZa.StructuredSeries != null)
						return _StructuredSeries.SequenceEquals(normeZa.StructuredSeries);
					break;
				case (BaseType.AggregatedCurve):
					if (_AggregatedCurveData != null && normeZa.AggregatedCurveData != null)
						return _AggregatedCurveData.SequenceEquals(normeZa.AggregatedCurveData);
					break;
				case (BaseType.SparseNumericSeries):
					if (_SparseNumericSeries != null && normeZa.SparseNumericSeries != null)
						return _SparseNumericSeries.SequenceEquals(normeZa.SparseNumericSeries);
					break;
				case (BaseType.SparseStringSeries):
					if (_SparseStringSeries != null && normeZa.SparseStringSeries != null)
						return _SparseStringSeries.SequenceEquals(normeZa.SparseStringSeries);
					break;
				case (BaseType.SparseDateSeries):
					if (_SparseDateSeries != null && normeZa.SparseDateSeries != null)
						return _SparseDateSeries.SequenceEquals(normeZa.SparseDateSeries);
					break;
				case (BaseType.SparseBooleanSeries):
					if (_SparseBooleanSeries != null && normeZa.SparseBooleanSeries != null)
						return _SparseBooleanSeries.SequenceEquals(normeZa.SparseBooleanSeries);
					break;
			}

			return false;
		}
		#endregion

		#region CONSTRUCTORS - INITIALIZATION
		/// <summary>Reset data and meta information for this instance.</summary>
		protected internal void Reset()
		{
			// Every slot returns to null and BaseType to Empty. Tag is the one field left
			// untouched, so tagging survives a reset and a reload.
			_BaseType = BaseType.None;
			_Exception = null;
			_Properties = null;
			_Identities = null;
			_NumericSeries = null;
			_StringSeries = null;
			_DateSeries = null;
			_BooleanSeries = null;
			_NumericVector = null;
			_StringVector = null;
			_DateVector = null;
			_BooleanVector = null;
			_AggregatedCurveData = null;
			_MatrixData = null;
			_StructuredSeries = null;
			_CurveData = null;
			_SparseNumericSeries = null;
			_SparseStringSeries = null;
			_SparseDateSeries = null;
			_SparseBooleanSeries = null;
			_Statuses = null;
			_StatusInfos = null;
			_SparseStatuses = null;
			_SparseStringInfos = null;
		}

		/// <summary>NormeZa constructor using segmented data.</summary>
		/// <param name="data">AggregatedCurveData</param>
		public NormeZa(AggregatedCurveData data)
		{
			// A null argument leaves the instance empty with BaseType Empty, because the setter
			// resets only for non-null values. All the single-payload constructors behave the same
			// way.
			AggregatedCurveData = data;
		}

		/// <summary>NormeZa constructor using curve data.</summary>
		/// <param name="data">CurveData</param>
		public NormeZa(CurveData data)
		{
			CurveData = data;
		}

		public NormeZa(MatrixData data)
		{
			MatrixData = data;
		}

		/// <summary>Initializes the structure of the data object.</summary>
		public bool InitializeStructuredSeries(StructureDefinition definition)
		{
			// The setter resets everything else first. The check that follows is always true,
			// because the new instance has just been stored.
			StructuredSeries = new StructuredSeries(definition);
			return StructuredSeries != null;
		}

		/// <summary>NormeZa constructor using a structured object.</summary>
		/// <param name="series"></param>
		public NormeZa(StructuredSeries series)
		{
			StructuredSeries = series;
		}

		/// <summary>Generates a new default NormeZa object.</summary>
		/// <param name="rangeUri"></param>
		/// <returns></returns>
		public bool InitializeSparseNumericSeries(string rangeUri)
		{
			// This replaces any existing content and metadata through the setter's reset. The
			// result is true because a newly constructed series is stored. All the Initialize
			// methods below behave the same way.
			SparseNumericSeries = new SparseNumericSeries(rangeUri);
			return SparseNumericSeries != null;
		}

		/// <summary>Generates a new default NormeZa object.</summary>
		/// <param name="rangeUri"></param>
		/// <param name="values"></param>
		/// <returns></returns>
		public bool InitializeSparseNumericSeries(string rangeUri, IEnumerable<double> values)
		{
			SparseNumericSeries = new SparseNumericSeries(rangeUri, values);
			return SparseNumericSeries != null;
		}

		public bool InitializeSparseNumericSeries(RangeUri rangeUri)
		{
			SparseNumericSeries = new SparseNumericSeries(rangeUri);
			return SparseNumericSeries != null;
		}

		public bool InitializeSparseNumericSeries(RangeUri rangeUri, IEnumerable<double> values)
		{
			SparseNumericSeries = new SparseNumericSeries(rangeUri, values);
			return SparseNumericSeries != null;
		}

		/// <summary>
		/// This is the COM entry point. The arrays arrive by reference and are passed on as
		/// sequences to the public overload.
		/// </summary>
		bool _NormeZa.InitializeSparseNumericSeries(ref DateTime[] indexes, ref double[] values)
		{ return InitializeSparseNumericSeries(indexes, values); }

		/// <summary>Generates a new default NormeZa object.</summary>
		/// <param name="values"></param>
		/// <returns></returns>
		public bool InitializeSparseNumericSeries(IEnumerable<DateTime> indexes, IEnumerable<double> values)
		{
			SparseNumericSeries = new SparseNumericSeries(indexes, values);
			return SparseNumericSeries != null;
		}

		/// <summary>NormeZa constructor using sparse data series.</summary>
		/// <param name="series"></param>
		public NormeZa(SparseNumericSeries series)
		{
			SparseNumericSeries = series;
		}

		/// <summary>Generates a new default NormeZa object.</summary>
		/// <param name="rangeUri"></param>
		/// <returns></returns>
		public bool InitializeSparseStringSeries(string rangeUri)
		{
			SparseStringSeries = new SparseStringSeries(rangeUri);
			return SparseStringSeries != null;
		}

		/// <summary>Generates a new default NormeZa object.</summary>
		/// <param name="rangeUri"></param>
		/// <param name="values"></param>
		/// <returns></returns>
		public bool InitializeSparseStringSeries(string rangeUri, IEnumerable<string> values)
		{
			SparseStringSeries = new SparseStringSeries(rangeUri, values);
			return SparseStringSeries != null;
		}

		public bool InitializeSparseStringSeries(RangeUri rangeUri)
		{
			SparseStringSeries = new SparseStringSeries(rangeUri);
			return SparseStringSeries != null;
		}

		public bool InitializeSparseStringSeries(RangeUri rangeUri, IEnumerable<string> values)
		{
			SparseStringSeries = new SparseStringSeries(rangeUri, values);
			return SparseStringSeries != null;
		}

		/// <summary>
		/// This is the COM entry point; the arrays are forwarded as sequences.
		/// </summary>
		bool _NormeZa.InitializeSparseStringSeries(ref DateTime[] indexes, ref string[] values)
		{ return InitializeSparseStringSeries(indexes, values); }

		/// <summary>Generates a new default NormeZa object.</summary>
		/// <returns></returns>
		public bool InitializeSparseStringSeries(IEnumerable<DateTime> indexes, IEnumerable<string> values)
		{
			SparseStringSeries = new SparseStringSeries(indexes, values);
			return SparseStringSeries != null;
		}

		/// <summary>NormeZa constructor using sparse string series.</summary>
		/// <param name="series"></param>
		public NormeZa(SparseStringSeries series)
		{
			SparseStringSeries = series;
		}

		/// <summary>Generates a new default NormeZa object.</summary>
		/// <param name="rangeUri"></param>
		/// <returns></returns>
		public bool InitializeSparseDateSeries(string rangeUri)
		{
			SparseDateSeries = new SparseDateSeries(rangeUri);
			return SparseDateSeries != null;
		}

		/// <summary>Generates a new default NormeZa object.</summary>
		/// <param name="rangeUri"></param>
		/// <param name="values"></param>
		/// <returns></returns>
		public bool InitializeSparseDateSeries(string rangeUri, IEnumerable<DateTime> values)
		{
			SparseDateSeries = new SparseDateSeries(rangeUri, values);
			return SparseDateSeries != null;
		}

		public bool InitializeSparseDateSeries(RangeUri rangeUri)
		{
			SparseDateSeries = new SparseDateSeries(rangeUri);
			return SparseDateSeries != null;
		}

		public bool InitializeSparseDateSeries(RangeUri rangeUri, IEnumerable<DateTime> values)
		{
			SparseDateSeries = new SparseDateSeries(rangeUri, values);
			return SparseDateSeries != null;
		}

		/// <summary>
		/// This is the COM entry point; the arrays are forwarded as sequences.
		/// </summary>
		bool _NormeZa.InitializeSparseDateSeries(ref DateTime[] indexes, ref DateTime[] values)
		{ return InitializeSparseDateSeries(indexes, values); }

		/// <summary>Generates a new default NormeZa object.</summary>
		/// <returns></returns>
		public bool InitializeSparseDateSeries(IEnumerable<DateTime> indexes, IEnumerable<DateTime> values)
		{
			SparseDateSeries = new SparseDateSeries(indexes, values);
			return SparseDateSeries != null;
		}

		/// <summary>NormeZa constructor using sparse date series.</summary>
		/// <param name="series"></param>
		public NormeZa(SparseDateSeries series)
		{
			SparseDateSeries = series;
		}

		/// <summary>Generates a new default NormeZa object.</summary>
		/// <param name="rangeUri"></param>
		/// <returns></returns>
		public bool InitializeSparseBooleanSeries(string rangeUri)
		{
			SparseBooleanSeries = new SparseBooleanSeries(rangeUri);
			return SparseBooleanSeries != null;
		}

		/// <summary>Generates a new default NormeZa object.</summary>
		/// <param name="rangeUri"></param>
		/// <param name="values"></param>
		/// <returns></returns>
		public bool InitializeSparseBooleanSeries(string rangeUri, IEnumerable<bool> values)
		{
			SparseBooleanSeries = new SparseBooleanSeries(rangeUri, values);
			return SparseBooleanSeries != null;
		}

		public bool InitializeSparseBooleanSeries(RangeUri rangeUri)
		{
			SparseBooleanSeries = new SparseBooleanSeries(rangeUri);
			return SparseBooleanSeries != null;
		}

		public bool InitializeSparseBooleanSeries(RangeUri rangeUri, IEnumerable<bool> values)
		{
			SparseBooleanSeries = new SparseBooleanSeries(rangeUri, values);
			return SparseBooleanSeries != null;
		}

		/// <summary>
		/// This is the COM entry point; the arrays are forwarded as sequences.
		/// </summary>
		bool _NormeZa.InitializeSparseBooleanSeries(ref DateTime[] indexes, ref bool[] values)
		{ return InitializeSparseBooleanSeries(indexes, values); }

		/// <summary>Generates a new default NormeZa object.</summary>
		/// <returns></returns>
		public bool InitializeSparseBooleanSeries(IEnumerable<DateTime> indexes, IEnumerable<bool> values)
		{
			SparseBooleanSeries = new SparseBooleanSeries(indexes, values);
			return SparseBooleanSeries != null;
		}

		/// <summary>NormeZa constructor using sparse boolean series.</summary>
		/// <param name="series"></param>
		public NormeZa(SparseBooleanSeries series)
		{
			SparseBooleanSeries = series;
		}

		/// <summary>Generates a new default NormeZa object.</summary>
		/// <param name="rangeUri"></param>
		public bool InitializeBooleanVector(string rangeUri)
		{
			BooleanVector = new BooleanVector(rangeUri);
			return BooleanVector != null;
		}

		/// <summary>
		/// This is the COM entry point; the array is forwarded to the IEnumerable overload.
		/// </summary>
		bool _NormeZa.InitializeBooleanVector(string rangeUri, ref bool[] values)
		{ return InitializeBooleanVector(rangeUri, values); }

		/// <summary>Generates a new default NormeZa object.</summary>
		/// <param name="rangeUri"></param>
		/// <param name="values"></param>
		public bool InitializeBooleanVector(string rangeUri, IEnumerable<bool> values)
		{
			BooleanVector = new BooleanVector(rangeUri, values);
			return BooleanVector != null;
		}

		public bool InitializeBooleanVector(RangeUri rangeUri)
		{
			BooleanVector = new BooleanVector(rangeUri);
			return BooleanVector != null;
		}

		public bool InitializeBooleanVector(RangeUri rangeUri, IEnumerable<bool> values)
		{
			BooleanVector = new BooleanVector(rangeUri, values);
			return BooleanVector != null;
		}

		/// <summary>NormeZa constructor using boolean data vector.</summary>
		/// <param name="vector"></param>
		public NormeZa(BooleanVector vector)
		{
			BooleanVector = vector;
		}

		/// <summary>Generates a new default date data vector.</summary>
		/// <param name="rangeUri"></param>
		public bool InitializeDateVector(string rangeUri)
		{
			DateVector = new DateVector(rangeUri);
			return DateVector != null;
		}

		/// <summary>
		/// This is the COM entry point; the array is forwarded to the IEnumerable overload.
		/// </summary>
		bool _NormeZa.InitializeDateVector(string rangeUri, ref DateTime[] values)
		{
			return InitializeDateVector(rangeUri, values);
		}

		/// <summary>Generates a new default NormeZa data vector.</summary>
		/// <param name="rangeUri"></param>
		/// <param name="values"></param>
		public bool InitializeDateVector(string rangeUri, IEnumerable<DateTime> values)
		{
			DateVector = new DateVector(rangeUri, values);
			return DateVector != null;
		}

		public bool InitializeDateVector(RangeUri rangeUri)
		{
			DateVector = new DateVector(rangeUri);
			return DateVector != null;
		}

		public bool InitializeDateVector(RangeUri rangeUri, IEnumerable<DateTime> values)
		{
			DateVector = new DateVector(rangeUri, values);
			return DateVector != null;
		}
		/// <summary>NormeZa constructor using data vector.</summary>
		/// <param name="vector"></param>
		public NormeZa(DateVector vector)
		{
			DateVector = vector;
		}

		/// <summary>Generates a new NormeZa String data vector.</summary>
		/// <param name="rangeUri"></param>
		public bool InitializeStringVector(string rangeUri)
		{
			StringVector = new StringVector(rangeUri);
			return StringVector != null;
		}

		/// <summary>
		/// This is the COM entry point; the array is forwarded to the IEnumerable overload.
		/// </summary>
		bool _NormeZa.InitializeStringVector(string rangeUri, ref string[] values)
		{
			return InitializeStringVector(rangeUri, values);
		}

		/// <summary>Generates a new NormeZa String data vector.</summary>
		/// <param name="rangeUri"></param>
		/// <param name="values"></param>
		public bool InitializeStringVector(string rangeUri, IEnumerable<string> values)
		{
			StringVector = new StringVector(rangeUri, values);
			return StringVector != null;
		}

		public bool InitializeStringVector(RangeUri rangeUri)
		{
			StringVector = new StringVector(rangeUri);
			return StringVector != null;
		}

		public bool InitializeStringVector(RangeUri rangeUri, IEnumerable<string> values)
		{
			StringVector = new StringVector(rangeUri, values);
			return StringVector != null;
		}

		/// <summary>NormeZa constructor using string data vector.</summary>
		/// <param name="vector"></param>
		public NormeZa(StringVector vector)
		{
			StringVector = vector;
		}

		/// <summary>Generates a new default NormeZa data vector.</summary>
		/// <param name="rangeUri"></param>
		public bool InitializeNumericVector(string rangeUri)
		{
			NumericVector = new NumericVector(rangeUri);
			return NumericVector != null;
		}

		/// <summary>
		/// This is the COM entry point; the array is forwarded to the IEnumerable overload.
		/// </summary>
		bool _NormeZa.InitializeNumericVector(string rangeUri, ref double[] values)
		{
			return InitializeNumericVector(rangeUri, values);
		}

		/// <summary>Generates a new default NormeZa data vector.</summary>
		/// <param name="rangeUri"></param>
		/// <param name="values"></param>
		public bool InitializeNumericVector(string rangeUri, IEnumerable<double> values)
		{
			NumericVector = new NumericVector(rangeUri, values);
			return NumericVector != null;
		}

		public bool InitializeNumericVector(RangeUri rangeUri)
		{
			NumericVector = new NumericVector(rangeUri);
			return NumericVector != null;
		}

		public bool InitializeNumericVector(RangeUri rangeUri, IEnumerable<double> values)
		{
			NumericVector = new NumericVector(rangeUri, values);
			return NumericVector != null;
		}

		/// <summary>NormeZa constructor using numeric data vector.</summary>
		/// <param name="vector"></param>
		public NormeZa(NumericVector vector)
		{
			NumericVector = vector;
		}

		/// <summary>Generates a new NormeZa Boolean data series.</summary>
		/// <param name="rangeUri"></param>
		public bool InitializeBooleanSeries(string rangeUri)
		{
			BooleanSeries = new BooleanSeries(rangeUri);
			return BooleanSeries != null;
		}

		/// <summary>
		/// This is the COM entry point; the array is forwarded to the IEnumerable overload.
		/// </summary>
		bool _NormeZa.InitializeBooleanSeries(string rangeUri, ref bool[] values)
		{
			return InitializeBooleanSeries(rangeUri, values);
		}

		/// <summary>Generates a new NormeZa Boolean data series.</summary>
		/// <param name="rangeUri"></param>
		/// <param name="values"></param>
		public bool InitializeBooleanSeries(string rangeUri, IEnumerable<bool> values)
		{
			BooleanSeries = new BooleanSeries(rangeUri, values);
			return BooleanSeries != null;
		}

		public bool InitializeBooleanSeries(RangeUri rangeUri)
		{
			BooleanSeries = new BooleanSeries(rangeUri);
			return BooleanSeries != null;
		}

		public bool InitializeBooleanSeries(RangeUri rangeUri, IEnumerable<bool> values)
		{
			BooleanSeries = new BooleanSeries(rangeUri, values);
			return BooleanSeries != null;
		}

		/// <summary>NormeZa constructor using boolean time series.</summary>
		/// <param name="series"></param>
		public NormeZa(BooleanSeries series)
		{
			BooleanSeries = series;
		}

		/// <summary>Generates a new Date date series.</summary>
		/// <param name="rangeUri"></param>
		public bool InitializeDateSeries(string rangeUri)
		{
			DateSeries = new DateSeries(rangeUri);
			return DateSeries != null;
		}

		/// <summary>
		/// This is the COM entry point; the array is forwarded to the IEnumerable overload.
		/// </summary>
		bool _NormeZa.InitializeDateSeries(string rangeUri, ref DateTime[] values)
		{
			return InitializeDateSeries(rangeUri, values);
		}

		/// <summary>Generates a new Date date series.</summary>
		/// <param name="rangeUri"></param>
		/// <param name="values"></param>
		public bool InitializeDateSeries(string rangeUri, IEnumerable<DateTime> values)
		{
			DateSeries = new DateSeries(rangeUri, values);
			return DateSeries != null;
		}

		public bool InitializeDateSeries(RangeUri rangeUri)
		{
			DateSeries = new DateSeries(rangeUri);
			return DateSeries != null;
		}

		public bool InitializeDateSeries(RangeUri rangeUri, IEnumerable<DateTime> values)
		{
			DateSeries = new DateSeries(rangeUri, values);
			return DateSeries != null;
		}

		/// <summary>NormeZa constructor using date time series.</summary>
		/// <param name="series"></param>
		public NormeZa(DateSeries series)
		{
			DateSeries = series;
		}

		/// <summary>Generates a new default NormeZa String data series.</summary>
		/// <param name="rangeUri"></param>
		public bool InitializeStringSeries(string rangeUri)
		{
			StringSeries = new StringSeries(rangeUri);
			return StringSeries != null;
		}

		/// <summary>
		/// This is the COM entry point; the array is forwarded to the IEnumerable overload.
		/// </summary>
		bool _NormeZa.InitializeStringSeries(string rangeUri, ref string[] values)
		{
			return InitializeStringSeries(rangeUri, values);
		}

		/// <summary>Generates a new default NormeZa String data series.</summary>
		/// <param name="rangeUri"></param>
		/// <param name="values"></param>
		public bool InitializeStringSeries(string rangeUri, IEnumerable<string> values)
		{
			StringSeries = new StringSeries(rangeUri, values);
			return StringSeries != null;
		}

		public bool InitializeStringSeries(RangeUri rangeUri)
		{
			StringSeries = new StringSeries(rangeUri);
			return StringSeries != null;
		}

		public bool InitializeStringSeries(RangeUri rangeUri, IEnumerable<string> values)
		{
			StringSeries = new StringSeries(rangeUri, values);
			return StringSeries != null;
		}

		/// <summary>NormeZa constructor using string time series.</summary>
		/// <param name="series"></param>
		public NormeZa(StringSeries series)
		{
			StringSeries = series;
		}

		/// <summary>Generates a new default NormeZa data series.</summary>
		/// <param name="rangeUri"></param>
		public bool InitializeNumericSeries(string rangeUri)
		{
			NumericSeries = new NumericSeries(rangeUri);
			return NumericSeries != null;
		}

		/// <summary>
		/// This is the COM entry point; the array is forwarded to the IEnumerable overload.
		/// </summary>
		bool _NormeZa.InitializeNumericSeries(string rangeUri, ref double[] values)
		{
			return InitializeNumericSeries(rangeUri, values);
		}
		/// <summary>Generates a new default NormeZa data series.</summary>
		/// <param name="rangeUri"></param>
		/// <param name="values"></param>
		public bool InitializeNumericSeries(string rangeUri, IEnumerable<double> values)
		{
			NumericSeries = new NumericSeries(rangeUri, values);
			return NumericSeries != null;
		}

		public bool InitializeNumericSeries(RangeUri rangeUri)
		{
			NumericSeries = new NumericSeries(rangeUri);
			return NumericSeries != null;
		}

		public bool InitializeNumericSeries(RangeUri rangeUri, IEnumerable<double> values)
		{
			NumericSeries = new NumericSeries(rangeUri, values);
			return NumericSeries != null;
		}

		/// <summary>Generates a new NormeZa data series using timeseries data.</summary>
		/// <param name="series"></param>
		public NormeZa(NumericSeries series)
		{
			NumericSeries = series;
		}

		/// <summary>Generates a new default NormeZa object.</summary>
		/// <param name="baseType"></param>
		/// <param name="range"></param>
		private void Initialize(BaseType baseType, string range)
		{
			// The reset clears everything first; each setter below then resets again and sets its
			// own BaseType.
			Reset();
			switch (baseType)
			{
				case (BaseType.NumericSeries):
					NumericSeries = new NumericSeries(range);
					break;
				case (BaseType.StringSeries):
					StringSeries = new StringSeries(range);
					break;
				case (BaseType.DateSeries):
					DateSeries = new DateSeries(range);
					break;
				case (BaseType.BooleanSeries):
					BooleanSeries = new BooleanSeries(range);
					break;
				case (BaseType.NumericVector):
					NumericVector = new NumericVector(range);
					break;
				case (BaseType.StringVector):
					StringVector = new StringVector(range);
					break;
				case (BaseType.DateVector):
					DateVector = new DateVector(range);
					break;
				case (BaseType.BooleanVector):
					BooleanVector = new BooleanVector(range);
					break;
				case (BaseType.Curve):
					// Curve, matrix, structured and segmented payloads are created without the
					// range string.
					CurveData = new CurveData();
					break;
				case (BaseType.Matrix):
					MatrixData = new MatrixData();
					break;
				case (BaseType.StructuredSeries):
					StructuredSeries = new StructuredSeries();
					break;
				case (BaseType.AggregatedCurve):
					AggregatedCurveData = new AggregatedCurveData();
					break;
				case (BaseType.SparseNumericSeries):
					SparseNumericSeries = new SparseNumericSeries(range);
					break;
				case (BaseType.SparseStringSeries):
					SparseStringSeries = new SparseStringSeries(range);
					break;
				case (BaseType.SparseDateSeries):
					SparseDateSeries = new SparseDateSeries(range);
					break;
				case (BaseType.SparseBooleanSeries):
					SparseBooleanSeries = new SparseBooleanSeries(range);
					break;
			}
			// This overrides the kind chosen by the setter. NumericInt64, Status or StatusInfo,
			// for example, stay as requested instead of collapsing to the setter's default. For a
			// kind with no case above, BaseType is set while every slot stays null, so Size is 0
			// and Properties falls back to the local bag.
			_BaseType = baseType;
		}

		/// <summary>Generates a new default NormeZa object.</summary>
		public NormeZa() { }

		/// <summary>Generates a new default NormeZa object.</summary>
		/// <param name="baseType"></param>
		public NormeZa(BaseType baseType) : this(baseType, null) { }

		/// <summary>Generates a new default NormeZa object.</summary>
		/// <param name="baseType"></param>
		/// <param name="range"></param>
		public NormeZa(BaseType baseType, string range)
		{
			Initialize(baseType, range);
		}
		#endregion
	}
}
