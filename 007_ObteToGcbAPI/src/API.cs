using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Base.API;
using ObteTo.Gdm.Core;


namespace ObteTo.Gcb.API
{
    [Serializable]
  	[System.Xml.Serialization.XmlType(Namespace="java:com.lorvidex.curvebuilder.entity")]
    [System.Runtime.InteropServices.ComVisible(false)]
    [DataContractAttribute]
    public class LogEntry: IEntity<LogEntry>
    {
    	#region Member Variables.
		
        private String _Action;

        private CurveStatus _Status;

        private String _Message;

        private DateTime _Timestamp;

        private Object _Tag;
		        
        # endregion
        
        #region IReadOnlyObject methods.
        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml<LogEntry>(this);
        }

		public virtual void FromXml(string xml)
		{
			// Deserializes into a temporary instance and copies its fields, so this object keeps
			// its identity and its Tag.
			CopyFrom(BaseGlobals.ConvertFromXml<LogEntry>(xml));
		}

        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson<LogEntry>(this);
        }

        public virtual void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<LogEntry>(json));
        }

        #endregion

		#region Public methods.
		public LogEntry Clone()
		{
			LogEntry d = new LogEntry();
			CopyTo(d);
			return d;
		}

	   	/// <summary>
	   	/// Tag is not copied, so a clone or a value loaded from XML or JSON keeps its own Tag, and
	   	/// none is carried from the source.
	   	/// </summary>
	   	public virtual void CopyFrom(LogEntry entry)
		{
			// Copies every serialized field; Tag is deliberately left out because it is user data
			// and not serialized.
			_Status = entry.Status;
			_Action = entry.Action;
			_Message = entry.Message;
			Timestamp = entry.Timestamp;
		}

		public virtual void CopyTo(LogEntry entry)
		{
			entry.CopyFrom(this);
		}
	 
		#endregion
		
	  	#region Public properties.
		
		/// <summary>
		///	Gets or sets the Action.
		/// </summary>
		[DataMemberAttribute]
		[XmlElementAttribute(IsNullable=true)]
		[GdmElement(GdmElementFlags.ReadWrite)]
		public String Action
		{
			get
			{
				return _Action;
			}
			set
			{
				_Action = value;
			}
		}

		/// <summary>
		///	Gets or sets the Status.
		/// </summary>
		[DataMemberAttribute]
		[XmlElementAttribute]
		[GdmElement(GdmElementFlags.ReadWrite)]
		public CurveStatus Status
		{
			get
			{
				return _Status;
			}
			set
			{
				_Status = value;
			}
		}

		/// <summary>
		///	Gets or sets the Message.
		/// </summary>
		[DataMemberAttribute]
		[XmlElementAttribute(IsNullable=true)]
		[GdmElement(GdmElementFlags.ReadWrite)]
		public String Message
		{
			get
			{
				return _Message;
			}
			set
			{
				_Message = value;
			}
		}

		/// <summary>
		///	Gets or sets the Timestamp.
		/// </summary>
		[DataMemberAttribute]
		[XmlElementAttribute(IsNullable=false)]
		public DateTime Timestamp
		{
			get
			{
				// The getter and setter convert in opposite directions: values are stored as local
				// time and handed out in serializable form.
				return _Timestamp.GetSerializableDateTime();
			}
			set
			{
				_Timestamp = value.GetLocalDateTime();
			}
		}
		#endregion
		
		#region IDataObject methods.
		/// <summary>
		///	Gets or sets the Tag.
		///	<para>For user defined data.</para>
		/// </summary>
		[XmlIgnore]
		public Object Tag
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
			
		#endregion		
    }
/// <summary>
/// <para>ContractDataInfos</para>
/// </summary>
[Serializable]
[Guid("41C53E86-9117-456A-8242-E10E07F9940D")]
[ClassInterface(ClassInterfaceType.None)]
[ComDefaultInterface(typeof(_ContractDataInfos))]
public class ContractDataInfos : Entities<ContractDataInfos, ContractDataInfo>, _ContractDataInfos
{
	#region Com Interop.
	IEnumerator _ContractDataInfos.GetEnumerator()
	{
		return GetEnumerator();
	}

	void _ContractDataInfos.FromArray(ref ContractDataInfo[] contracts)
	{
		base.FromArray(contracts);
	}

	void _ContractDataInfos.AddRange(ContractDataInfos contracts)
	{
		base.AddRange(contracts);
	}

	void _ContractDataInfos.InsertRange(int index, ContractDataInfos contracts)
	{
		base.InsertRange(index, contracts);
	}

	ContractDataInfos _ContractDataInfos.GetRange(int index, int count)
	{
		// Wraps the base range in a new collection so COM callers receive the collection type
		// rather than a generic list.
		return new ContractDataInfos(base.GetRange(index, count));
	}

	ContractDataInfo[] _ContractDataInfos.ToArray()
	{
		return base.ToArray();
	}

	bool _ContractDataInfos.Swap(int fromIndex, int toIndex)
	{
		return base.Swap(fromIndex, toIndex);
	}

	void _ContractDataInfos.RemoveRange(int index, int count)
	{
		base.RemoveRange(index, count);
	}

	void _ContractDataInfos.Reverse()
	{
		base.Reverse();
	}

	void _ContractDataInfos.ReverseRange(int index, int count)
	{
		base.ReverseRange(index, count);
	}

	void _ContractDataInfos.Remove(ContractDataInfo contract)
	{
		base.Remove(contract);
	}
	#endregion
	
	#region Constructors.
	/// <summary>
	/// Inititializes a new instance of the <see cref="ContractDataInfos"/> class.
	/// </summary>
	public ContractDataInfos()
		: base(10)
	{
	}

	/// <summary>
	/// Inititializes a new instance of the <see cref="ContractDataInfos"/> class.
	/// </summary>
	/// <param name="capacity">
	/// The capacity.
	/// </param>
	public ContractDataInfos(int capacity)
		: base(capacity)
	{
	}

	/// <summary>
	/// Inititializes a new instance of the <see cref="ContractDataInfos"/> class.
	/// </summary>
	/// <param name="contracts">
	/// The contract collection.
	/// </param>
	public ContractDataInfos(IEnumerable<ContractDataInfo> contracts)
		: base(contracts)
	{
	}
	#endregion
	
	#region Overridden base methods.
	#region Overridden sorting methods.
	/// <summary>
	/// Compares two contracts <paramref name="x"/> and <paramref name="y"/>.
	/// </summary>
	/// <param name="x">
	/// The first contract to compare.
	/// </param>
	/// <param name="y">
	/// The second contract to compare.
	/// </param>
	/// <returns>
	/// Zero
	/// This contract occurs in the same position in the sort order as <paramref name="other"/>.
	/// <para>-or-</para>
	/// <para>Less than zero</para>
	/// This contract precedes <paramref name="other"/> in the sort order.
	/// <para>-or-</para>
	/// <para>Greater than zero</para>
	/// This contract follows <paramref name="other"/> in the sort order.
	/// </returns>
	protected override int Compare(ContractDataInfo x, ContractDataInfo y)
	{
		// Any sort mode other than Index sorts by ProductCode, ignoring case; Index sorting
		// compares the numeric Index.
		return SortBy != SortByMethod.Index
			? string.Compare(x.ProductCode, y.ProductCode, StringComparison.OrdinalIgnoreCase)
			: x.Index.CompareTo(y.Index);
	}
	#endregion
	#endregion
	
	#region Public methods.
	public ContractDataInfo Find(string code)
	{
		return Find(code, FindByMethod.Code);
	}

	public override ContractDataInfo Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
	{
		// The findBy and excludeId arguments are ignored; lookup always matches ProductCode, not
		// Code, and returns the first match or null when none matches.
		return this.FirstOrDefault(p => string.Compare(p.ProductCode, Convert.ToString(expression), ignoreCase) == 0);
	}
	#endregion
	
	#region Public properties.

	/// <summary>
	/// Gets a <see cref="ContractDataInfo"/>. 
    /// <para>This is the default INDEXER of the <see cref="ContractDataInfos"/> class.</para>
	/// </summary>
	/// <param name="code">
	/// The product code.
	/// </param>
	/// <returns>
	/// The <see cref="ContractDataInfo"/> if found; otherwise null.
	/// </returns>
	public ContractDataInfo this[string code]
	{
		get
		{
			return Find(code);
		}
    }
    #endregion

    #region Public Methods.
    public void Remove(string code)
    {
      // When no contract has this code, null is passed on to the base Remove.
      Remove(Find(code));
    }

    public bool Contains(string code)
    {
      return Find(code) != null;
    }
    #endregion
}
    /// <summary>
    /// <para>ContractDataInfo</para>
    /// </summary>
    [Serializable]
  	[Guid("2F8E7D6D-BBAD-4953-AB85-0E668944DA09")]
    [XmlType(Namespace="java:com.lorvidex.curvebuilder.entity")]
  	[ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_ContractDataInfo))]
    [DataContractAttribute]
    public class ContractDataInfo: IEntity<ContractDataInfo>, IReadOnlyId, _ContractDataInfo
    {
    	#region Member Variables.
    	
        private string _Code;

        private long _Index;

        private DateTime _OnDate;

        private string _ProductCode;

        private string _Profile;

        private string _SourceIdentity;

        private string _Company;

        private object _Tag;

        #endregion

        #region IEntity methods.
        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }
    
        public virtual void FromXml(string xml)
        {
            // Deserializes into a temporary instance and copies its fields, so this object keeps
            // its identity and its Tag.
            CopyFrom(BaseGlobals.ConvertFromXml<ContractDataInfo>(xml));
        }

        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        public virtual void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<ContractDataInfo>(json));
        }
        #endregion

		#region Public methods.
		public ContractDataInfo Clone()
		{
			ContractDataInfo d = new ContractDataInfo();
			CopyTo(d);
			return d;
		}
		
       	/// <summary>
       	/// Tag is not copied; the target keeps its own user data.
       	/// </summary>
       	public virtual void CopyFrom(ContractDataInfo contract)
		{
			// Copies the raw _Code through the Code getter, so a source with no explicit code
			// gives the target ProductCode as its explicit Code.
			_Code = contract.Code;
			_Index = contract.Index;
			_OnDate = contract.OnDate;
			_ProductCode = contract.ProductCode;
			_Profile = contract.Profile;
			_SourceIdentity = contract.SourceIdentity;
			_Company = contract.Company;
		}

		public virtual void CopyTo(ContractDataInfo contract)
		{
			contract.CopyFrom(this);
		}
	 
		#endregion

		#region Public properties.
		
		/// <summary>
		///	Gets the Id.
		/// </summary>
		[XmlIgnore()]
		[GdmElement(GdmElementFlags.ReadWrite)]
		public int Id
		{
			// Derived from Code on every read, so it changes whenever Code or, with no explicit
			// code, ProductCode changes; it has no setter and is never stored.
			get
			{
				return Code.ComputeId();
			}
		}

        /// <summary>
		///	Gets or sets the Code.
		/// </summary>
		[DataMember(Name="Id", IsRequired = false, EmitDefaultValue=true)]
        [XmlElement("Id", IsNullable=true)]
		[GdmElement(GdmElementFlags.ReadWrite)]
		public string Code
		{
			get
            {
                // Falls back to ProductCode when no explicit code is set, so Id, the DataMember
                // "Id" and the XML "Id" element all follow ProductCode until Code is assigned; a
                // whitespace-only code counts as unset.
                return string.IsNullOrWhiteSpace(_Code) ? _ProductCode : _Code;
			}
			set
			{
				_Code = value;
			}
		}

    	/// <summary>
    	///	Gets or sets the Index.
    	/// </summary>
        [XmlElement]
        [GdmElement(GdmElementFlags.ReadWrite)]
    	public long Index
    	{
    		get
    		{
    			return _Index;
    		}
    		set
    		{
    			_Index = value;
    		}
    	}

    	/// <summary>
		///	Gets or sets the OnDate.
		/// </summary>
		[XmlIgnore]
		[GdmElement(GdmElementFlags.ReadWrite)]
        public DateTime OnDate
		{
			get
			{
				return _OnDate;
			}
			set
			{
				_OnDate = value;
			}
		}

		/// <summary>
		///	Gets or sets the string representation of the OnDate.
		/// </summary>
		[DataMember(Name="Ondate", IsRequired = false, EmitDefaultValue=true)]
        [XmlElement("Ondate", IsNullable=true)]
		[GdmElement(GdmElementFlags.ReadWrite)]
		public string OnDateAsString
		{
			get
			{
				// Serialized as day-month-year with no time part, so any time of day in OnDate is
				// lost on a round trip through XML or JSON.
				return _OnDate.ToString("dd-MM-yyyy");
			}
			set
			{
                // Assigning here goes through the OnDate property, so serializers that set
                // "Ondate" fill the same field that OnDate reads.
                OnDate = value.ParseDateTime();
			}
		}
		
    	/// <summary>
		///	Gets or sets the ProductCode.
		/// </summary>
		[DataMemberAttribute]
		[XmlElementAttribute(IsNullable=true)]
		[GdmElement(GdmElementFlags.ReadWrite)]
		public string ProductCode
		{
			get
			{
				return _ProductCode;
			}
			set
			{
				_ProductCode = value;
			}
		}

		/// <summary>
		///	Gets or sets the Profile.
		/// </summary>
		[DataMemberAttribute]
		[XmlElementAttribute(IsNullable=true)]
		[GdmElement(GdmElementFlags.ReadWrite)]
		public string Profile
		{
			get
			{
				return _Profile;
			}
			set
			{
				_Profile = value;
			}
		}

		/// <summary>
		///	Gets or sets the SourceIdentity.
		/// </summary>
		[DataMemberAttribute]
		[XmlElementAttribute(IsNullable=true)]
		[GdmElement(GdmElementFlags.ReadWrite)]
		public string SourceIdentity
		{
			get
			{
				return _SourceIdentity;
			}
			set
			{
				_SourceIdentity = value;
			}
		}

		/// <summary>
		///	Gets or sets the Company.
		/// </summary>
		[DataMemberAttribute]
		[XmlElementAttribute(IsNullable=true)]
		[GdmElement(GdmElementFlags.ReadWrite)]
		public string Company
		{
			get
			{
				return _Company;
			}
			set
			{
				_Company = value;
			}
		}
		
		#endregion

		#region System.Object overriden members.
		public override string ToString()
		{
		    return ToString(null);
		}
		#endregion

        #region IFormattable members
        public string ToString(string format)
        {
            // "P", in any case, gives the product code alone; any other format, including null,
            // gives the source identity and product code joined by a bar, such as "SRC|PRD".
            return string.Compare(format, "P", StringComparison.OrdinalIgnoreCase) == 0
                ? ProductCode
                : $"{_SourceIdentity}|{ProductCode}";
        }
        #endregion

        #region IDataObject methods.
        /// <summary>
        ///	Gets or sets the Tag.
        ///	<para>For user defined data.</para>
        /// </summary>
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
			
		#endregion
	}
	/// <summary>
	/// <para>ContractDatas</para>
	/// </summary>
	[Serializable]
	[Guid("4D41F816-15F1-411D-BD2C-1A4875401DFF")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(_ContractDatas))]
	public class ContractDatas : Entities<ContractDatas, ContractData>, _ContractDatas
	{
		#region Com Interop.
		IEnumerator _ContractDatas.GetEnumerator()
		{
			return GetEnumerator();
		}

		void _ContractDatas.FromArray(ref ContractData[] contracts)
		{
			base.FromArray(contracts);
		}

		void _ContractDatas.AddRange(ContractDatas contracts)
		{
			base.AddRange(contracts);
		}

		void _ContractDatas.InsertRange(int index, ContractDatas contracts)
		{
			base.InsertRange(index, contracts);
		}

		ContractDatas _ContractDatas.GetRange(int index, int count)
		{
			// Wraps the base range in a new collection so COM callers receive the collection type
			// rather than a generic list.
			return new ContractDatas(base.GetRange(index, count));
		}

		ContractData[] _ContractDatas.ToArray()
		{
			return base.ToArray();
		}

		bool _ContractDatas.Swap(int fromIndex, int toIndex)
		{
			return base.Swap(fromIndex, toIndex);
		}

		void _ContractDatas.RemoveRange(int index, int count)
		{
			base.RemoveRange(index, count);
		}

		void _ContractDatas.Reverse()
		{
			base.Reverse();
		}

		void _ContractDatas.ReverseRange(int index, int count)
		{
			base.ReverseRange(index, count);
		}

		void _ContractDatas.Remove(ContractData contract)
		{
			base.Remove(contract);
		}
		#endregion
		
		#region Constructors.
		/// <summary>
		/// Inititializes a new instance of the <see cref="ContractDatas"/> class.
		/// </summary>
		public ContractDatas()
			: base(10)
		{
		}

		/// <summary>
		/// Inititializes a new instance of the <see cref="ContractDatas"/> class.
		/// </summary>
		/// <param name="capacity">
		/// The capacity.
		/// </param>
		public ContractDatas(int capacity)
			: base(capacity)
		{
		}

		/// <summary>
		/// Inititializes a new instance of the <see cref="ContractDatas"/> class.
		/// </summary>
		/// <param name="contracts">
		/// The contract collection.
		/// </param>
		public ContractDatas(IEnumerable<ContractData> contracts) : base(contracts)
		{
		}
		#endregion
		
		#region Overridden base methods.
		#region Overridden sorting methods.
		/// <summary>
		/// Compares two contracts <paramref name="x"/> and <paramref name="y"/>.
		/// </summary>
		/// <param name="x">
		/// The first contract to compare.
		/// </param>
		/// <param name="y">
		/// The second contract to compare.
		/// </param>
		/// <returns>
		/// Zero
		/// This contract occurs in the same position in the sort order as <paramref name="other"/>.
		/// <para>-or-</para>
		/// <para>Less than zero</para>
		/// This contract precedes <paramref name="other"/> in the sort order.
		/// <para>-or-</para>
		/// <para>Greater than zero</para>
		/// This contract follows <paramref name="other"/> in the sort order.
		/// </returns>
		protected override int Compare(ContractData x, ContractData y)
		{
			// Any sort mode other than Index sorts by ProductCode, ignoring case; Index sorting
			// compares the numeric Index.
			return SortBy != SortByMethod.Index
			       	? string.Compare(x.ProductCode, y.ProductCode, StringComparison.OrdinalIgnoreCase)
			       	: x.Index.CompareTo(y.Index);
		}
		#endregion
		#endregion
		
		#region Public methods.
		public ContractData Find(string code)
		{
			return Find(code, FindByMethod.Code);
		}

		public override ContractData Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			// The findBy and excludeId arguments are ignored; lookup always matches ProductCode,
			// not Code, and returns the first match or null when none matches.
			return this.FirstOrDefault(p => string.Compare(p.ProductCode, Convert.ToString(expression), ignoreCase) == 0);
		}
		#endregion
		
		#region Public properties.

		/// <summary>
		/// Gets a <see cref="ContractData"/>. 
        /// <para>This is the default INDEXER of the <see cref="ContractDatas"/> class.</para>
		/// </summary>
		/// <param name="code">
		/// The product code.
		/// </param>
		/// <returns>
		/// The <see cref="ContractData"/> if found; otherwise null.
		/// </returns>
		public ContractData this[string code]
		{
			get
			{
				return Find(code);
			}
        }
        #endregion

        #region Public Methods.
        public void Remove(string code)
        {
          // When no contract has this code, null is passed on to the base Remove.
          Remove(Find(code));
        }

        public bool Contains(string code)
        {
          return Find(code) != null;
        }
        #endregion
    }
    /// <summary>
    /// <para>ContractData</para>
    /// </summary>
    [Serializable]
  	[Guid("BE9BE8EF-6588-443B-A8F5-851504E3515C")]
    [XmlType(Namespace="java:com.lorvidex.curvebuilder.entity")]
  	[ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_ContractData))]
    [DataContractAttribute]
    public class ContractData: ContractDataInfo, IEntity<ContractData>, _ContractData
    {
    	#region Member Variables.
    	
		private PeriodCodeValues _Values;
		#endregion

    	#region IEntity methods.
    	public override string ToXml()
        {
            return BaseGlobals.ConvertToXml<ContractData>(this);
        }

        public override void FromXml(string xml)
        {
            // Deserializes as ContractData so the values are read too, then copies them in through
            // the ContractData overload.
            CopyFrom(BaseGlobals.ConvertFromXml<ContractData>(xml));
        }

        public override string ToJson()
        {
            return BaseGlobals.ConvertToJson<ContractData>(this);
        }

        public override void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<ContractData>(json));
        }
        #endregion

		#region Public methods.
		public ContractData Clone()
		{
			ContractData d = new ContractData();
			CopyTo(d);
			return d;
		}

		public virtual void CopyFrom(ContractData contract)
		{
			// Copies the shared contract fields first; the value collection is then replaced,
			// never merged.
			base.CopyFrom(contract);
            
			// Values are cloned rather than shared, and an empty or missing source gives a fresh
			// empty collection, so the copy never shares or lacks a value collection.
			_Values = contract.HasValues
				? contract.Values.Clone()
				: new PeriodCodeValues();
		}

		public virtual void CopyTo(ContractData contract)
		{
			contract.CopyFrom(this);
		}
		#endregion 

		#region Public properties.
		/// <summary>
		///	Gets or sets the Values.
		/// </summary>
		[DataMemberAttribute]
		[XmlElementAttribute(IsNullable=true)]
		[GdmElement(GdmElementFlags.Write)]
		public PeriodCodeValues Values
		{
			get
			{
				// Created on first read, so callers never see null here; use HasValues to test for
				// values without creating the collection.
				return _Values ?? (_Values = new PeriodCodeValues());
			}
			set
			{
				_Values = value;
			}
		}

		/// <summary>
		///	Returns true if has values otherwise false.
		/// </summary>
		[XmlIgnore]
		public bool HasValues
		{
			get
			{
				// Reads the field, not the property, so the check never creates an empty
				// collection as a side effect.
				return _Values != null && _Values.Count > 0;
			}
		}			
		#endregion
	}

    /// <summary>
    /// <para>ContractDataSeries</para>
    /// </summary>
    [Serializable]
    [Guid("2C97C5B5-F005-4E6C-B97F-7CB9410C2760")]
    [XmlType(Namespace = "java:com.lorvidex.curvebuilder.entity")]
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract]
    [ComDefaultInterface(typeof(_ContractDataSeries))]
    public class ContractDataSeries : ContractDataInfo, IEntity<ContractDataSeries>, IDataView, _ContractDataSeries
    {
        #region Member Variables.

        private string _Calendar;

        private string _TimeZone;

        private string _Currency;

        private string _Units;

        private DateTime _Start;

        private double[] _Values = new double[0];
        #endregion

        #region Public Convertors

        /// <summary>
        /// Uses the series' own time zone; pass another zone to the overload to shift the generated
        /// index dates.
        /// </summary>
        public DataTable ToDataTable()
        {
            return ToDataTable(_TimeZone);
        }

        public DataTable ToDataTable(string timeZone)
        {
            // MinimumCapacity only pre-sizes the table; rows are added below only when indexes and
            // values line up.
            var d = new DataTable("ContractDataSeries") { MinimumCapacity = _Values.Length };
            var indexes = GetIndexes(timeZone);

            d.Columns.Add(new DataColumn("Index", typeof(DateTime)));
            d.Columns.Add(new DataColumn("Value", typeof(double)));

            // Indexes come from the calendar range, so they can disagree with the value count; in
            // that case the table is returned with its two columns but no rows rather than pairing
            // values with the wrong dates.
            if (indexes.Length != _Values.Length)
            {
                return d;
            }

            for (var i = 0; i < _Values.Length; i++)
            {
                var dr = d.NewRow();
                dr["Index"] = indexes[i];

                // Negative infinity is treated as a missing value: the Value cell is left unset,
                // so the row still carries its date but the value reads as DBNull.
                if (!double.IsNegativeInfinity(_Values[i]))
                {
                    dr["Value"] = _Values[i];
                }

                d.Rows.Add(dr);
            }

            return d;
        }

        /// <summary>
        /// Wraps the single table built with the series' own time zone in a data set.
        /// </summary>
        public DataSet ToDataSet()
        {
            return ToDataTable().AsDataSet();
        }

        public DataSet ToDataSet(string timeZone)
        {
            return ToDataTable(timeZone).AsDataSet();
        }

        #endregion

        #region IEntity methods.
        public override string ToXml()
        {
            return BaseGlobals.ConvertToXml<ContractDataSeries>(this);
        }

        public override void FromXml(string xml)
        {
            // Deserializes as ContractDataSeries so series fields and values are read, then copies
            // them in.
            CopyFrom(BaseGlobals.ConvertFromXml<ContractDataSeries>(xml));
        }

        public override string ToJson()
        {
            return BaseGlobals.ConvertToJson<ContractDataSeries>(this);
        }

        public override void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<ContractDataSeries>(json));
        }
        #endregion

        #region Public methods.
        public ContractDataSeries Clone()
        {
            var d = new ContractDataSeries();
            CopyTo(d);
            return d;
        }
        
        /// <summary>
        /// Copies the contract fields and then the series settings and values, so a full copy needs
        /// this overload rather than the base one.
        /// </summary>
        public void CopyFrom(ContractDataSeries series)
        {
            base.CopyFrom(series);

            _Calendar = series.Calendar;
            _TimeZone = series.TimeZone;
            _Currency = series.Currency;
            _Units = series.Units;
            _Start = series.Start;
            // Values is copied into a new array, so changing the copy's values leaves the source
            // untouched; a null source array stays null.
            _Values = (double[]) series.Values?.Clone();
        }

        public void CopyTo(ContractDataSeries series)
        {
            series.CopyFrom(this);
        }           
        #endregion

        #region Public properties.
		[DataMemberAttribute]
		[XmlElementAttribute(IsNullable=true)]
		[GdmElement(GdmElementFlags.ReadWrite)]
		public string Calendar
		{
			get
			{
				return _Calendar;
			}
			set
			{
				_Calendar = value;
			}
		}

		[DataMemberAttribute]
		[XmlElementAttribute(IsNullable=true)]
		[GdmElement(GdmElementFlags.ReadWrite)]
		public string TimeZone
		{
			get
			{
				return _TimeZone;
			}
			set
			{
				_TimeZone = value;
			}
		}

		[DataMemberAttribute]
		[XmlElementAttribute(IsNullable=true)]
		[GdmElement(GdmElementFlags.ReadWrite)]
		public string Currency
		{
			get
			{
				return _Currency;
			}
			set
			{
				_Currency = value;
			}
		}

		[DataMemberAttribute]
		[XmlElementAttribute(IsNullable=true)]
		[GdmElement(GdmElementFlags.ReadWrite)]
		public string Units
		{
			get
			{
				return _Units;
			}
			set
			{
				_Units = value;
			}
		}

        /// <summary>
        ///	Gets or sets the Start.
        /// </summary>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.ReadWrite)]
        public DateTime Start
        {
            get
            {
                return _Start;
            }
            set
            {
                _Start = value;
            }
        }

        /// <summary>
        ///	Gets or sets the string representation of the start.
        /// </summary>
        [DataMember(Name = "Start", IsRequired = false, EmitDefaultValue = true)]
        [XmlElement("Start", IsNullable = true)]
        [GdmElement(GdmElementFlags.ReadWrite)]
        public string StartAsString
        {
            get
            {
                // Unlike OnDateAsString, the time of day is kept, so an intraday start survives a
                // round trip.
                return _Start.ToString("dd-MM-yyyy HH:mm:ss");
            }
            set
            {
                Start = value.ParseDateTime();
            }
        }

    	/// <summary>
		///	Gets or sets the Values.
		/// </summary>
		[DataMemberAttribute]
		[XmlElementAttribute]
		[GdmElement(GdmElementFlags.Write)]
		public double[] Values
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

        /// <summary>
        /// Returns true if has values otherwise false.
        /// </summary>
        public bool HasValues
        {
            get
            {
                // A null array and an empty array both count as having no values.
                return _Values != null && _Values.Length != 0;
            }
        }			

        public DateTime[] GetIndexes()
        {
            // Dates are produced from the calendar range, one per value, starting at Start.
            RangeUri uri = new RangeUri(GetRangeUri());
            return uri.GetSeriesIndexes();
        }

        public DateTime[] GetIndexes(string timeZone)
        {
            RangeUri uri = new RangeUri(GetRangeUri(timeZone));
            return uri.GetSeriesIndexes();
        }

        public string GetRangeUri()
        {
            return GetRangeUri(_TimeZone);
        }

        /// <summary>
        /// Builds the range URI from calendar, start and time zone, then appends the value count,
        /// so the URI always spans exactly as many points as Values holds; an empty Values array
        /// yields a range of zero points.
        /// </summary>
        private string GetRangeUri(string timeZone)
        {
            return new RangeUri(_Calendar, "default", _Start, _Start) { TimeZone = timeZone }.Append(Math.Max(_Values.Length - 1, 0)).GetUri();
        }  
        #endregion
    }

	/// <summary>
	/// <para>ProductFolders</para>
	/// </summary>
	[Serializable]
	[Guid("D129F1DF-4422-47AB-9EBB-D4E282CE98A7")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(_ProductFolders))]
	public class ProductFolders : Entities<ProductFolders, ProductFolder>, _ProductFolders
	{
		#region Com Interop.
		IEnumerator _ProductFolders.GetEnumerator()
		{
			return GetEnumerator();
		}

		void _ProductFolders.FromArray(ref ProductFolder[] products)
		{
			base.FromArray(products);
		}

		void _ProductFolders.AddRange(ProductFolders products)
		{
			base.AddRange(products);
		}

		void _ProductFolders.InsertRange(int index, ProductFolders products)
		{
			base.InsertRange(index, products);
		}

		ProductFolders _ProductFolders.GetRange(int index, int count)
		{
			// Wraps the base range in a new collection so COM callers receive the collection type
			// rather than a generic list.
			return new ProductFolders(base.GetRange(index, count));
		}

		ProductFolder[] _ProductFolders.ToArray()
		{
			return base.ToArray();
		}

		bool _ProductFolders.Swap(int fromIndex, int toIndex)
		{
			return base.Swap(fromIndex, toIndex);
		}

		void _ProductFolders.RemoveRange(int index, int count)
		{
			base.RemoveRange(index, count);
		}

		void _ProductFolders.Reverse()
		{
			base.Reverse();
		}

		void _ProductFolders.ReverseRange(int index, int count)
		{
			base.ReverseRange(index, count);
		}

		void _ProductFolders.Remove(ProductFolder product)
		{
			base.Remove(product);
		}
		#endregion
		
		#region Constructors.
		/// <summary>
		/// Inititializes a new instance of the <see cref="ProductFolders"/> class.
		/// </summary>
		public ProductFolders()
			: base(10)
		{
		}

		/// <summary>
		/// Inititializes a new instance of the <see cref="ProductFolders"/> class.
		/// </summary>
		/// <param name="capacity">
		/// The capacity.
		/// </param>
		public ProductFolders(int capacity)
			: base(capacity)
		{
		}

		/// <summary>
		/// Inititializes a new instance of the <see cref="ProductFolders"/> class.
		/// </summary>
		/// <param name="products">
		/// The products collection.
		/// </param>
		public ProductFolders(IEnumerable<ProductFolder> products)
			: base(products)
		{
		}
		#endregion
		
		#region Overridden base methods.
		#region Overridden sorting methods.
		/// <summary>
		/// Compares two p <paramref name="x"/> and <paramref name="y"/>.
		/// </summary>
		/// <param name="x">
		/// The first product folder to compare.
		/// </param>
		/// <param name="y">
		/// The second product folder to compare.
		/// </param>
		/// <returns>
		/// Zero
		/// This product folder occurs in the same position in the sort order as <paramref name="other"/>.
		/// <para>-or-</para>
		/// <para>Less than zero</para>
		/// This product folder precedes <paramref name="other"/> in the sort order.
		/// <para>-or-</para>
		/// <para>Greater than zero</para>
		/// This product folder follows <paramref name="other"/> in the sort order.
		/// </returns>
		protected override int Compare(ProductFolder x, ProductFolder y)
		{
			// Folders are sorted by Description only, ignoring case, regardless of the sort mode.
			return string.Compare(x.Description, y.Description, StringComparison.OrdinalIgnoreCase);
		}
		#endregion
		#endregion
		
		#region Public methods.
		public ProductFolder Find(string id)
		{
			return Find(id, FindByMethod.Id);
		}

		public override ProductFolder Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			// The findBy and excludeId arguments are ignored; lookup always matches Id and returns
			// the first match or null when none matches.
			return this.FirstOrDefault(p => string.Compare(p.Id, Convert.ToString(expression), ignoreCase) == 0);
		}
		#endregion
		
		#region Public properties.

		/// <summary>
		/// Gets a <see cref="ProductFolder"/>. 
        /// <para>This is the default INDEXER of the <see cref="ProductFolders"/> class.</para>
		/// </summary>
		/// <param name="id">
		/// The product folder id.
		/// </param>
		/// <returns>
		/// The <see cref="ProductFolder"/> if found; otherwise null.
		/// </returns>
		public ProductFolder this[string id]
		{
			get
			{
				return Find(id);
			}
        }
        #endregion

        #region Public Methods.
        public void Remove(string id)
        {
          // When no folder has this id, null is passed on to the base Remove.
          Remove(Find(id));
        }

        public bool Contains(string id)
        {
          return Find(id) != null;
        }
        #endregion
    }
    /// <summary>
    /// <para>ProductFolder</para>
    /// </summary>
    [Serializable]
  	[Guid("1B4ECC59-7AD6-40AC-A0AC-DF4537A02867")]
    [XmlType(Namespace="java:com.lorvidex.curvebuilder.entity")]
  	[ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_ProductFolder))]
    [DataContractAttribute]
    public class ProductFolder: IEntity<ProductFolder>, _ProductFolder
    {
    	#region Member Variables.

        private string _Id;

        private String _Description;

        private Object _Tag;

        #endregion

        #region IEntity methods.
        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml<ProductFolder>(this);
        }

        public virtual void FromXml(string xml)
        {
            CopyFrom(BaseGlobals.ConvertFromXml<ProductFolder>(xml));
        }

        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        public virtual void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<ProductFolder>(json));
        }
        #endregion

		#region Public methods.
		public ProductFolder Clone()
		{
			ProductFolder d = new ProductFolder();
			CopyTo(d);
			return d;
		}

	   	public virtual void CopyFrom(ProductFolder product)
		{
			// Tag is not copied; the target keeps its own user data.
			_Id = product.Id;
			_Description = product.Description;
		}

		public virtual void CopyTo(ProductFolder product)
		{
			product.CopyFrom(this);
		}
	 
		#endregion

		#region Public properties.
		
		/// <summary>
		///	Gets or sets the Id.
		/// </summary>
		[DataMemberAttribute]
		[XmlElementAttribute(IsNullable=true)]
		[GdmElement(GdmElementFlags.ReadWrite)]
		public string Id
		{
			get
			{
				return _Id;
			}
			set
			{
				_Id = value;
			}
		}

		/// <summary>
		///	Gets or sets the Description.
		/// </summary>
		[DataMemberAttribute]
		[XmlElementAttribute(IsNullable=true)]
		[GdmElement(GdmElementFlags.ReadWrite)]
		public String Description
		{
			get
			{
				return _Description;
			}
			set
			{
				_Description = value;
			}
		}
		#endregion
			
		#region IDataObject methods.
		/// <summary>
		///	Gets or sets the Tag.
		///	<para>For user defined data.</para>
		/// </summary>
		[XmlIgnore]
		public Object Tag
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
			
		#endregion
	}
}
