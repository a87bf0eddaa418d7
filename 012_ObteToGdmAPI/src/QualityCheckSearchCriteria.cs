using System;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
	/// <summary>
	/// Represents the search criteria for quality checks.
	/// </summary>
	[Serializable, DataContract]
	[Guid("92EFC43F-2309-4ACD-AF61-01C425DD67EF")]
	[ComDefaultInterface(typeof(_QualityCheckSearchCriteria)), ClassInterface(ClassInterfaceType.None)]
	[XmlType(Namespace = "java:com.lorvidex.dataquality")]
	public class QualityCheckSearchCriteria : IEntity<QualityCheckSearchCriteria>, IReadOnlyEntity<QualityCheckSearchCriteria>, ICloneable<QualityCheckSearchCriteria>, ICopyable<QualityCheckSearchCriteria>, IReplicable, ICustomCriteria, ISimpleCriteria, _QualityCheckSearchCriteria
	{
        #region Constructors

        /// <summary>
        /// Initializes a new QualityCheckSearchCriteria instance.
        /// </summary>
        public QualityCheckSearchCriteria()
        {
            // Every other constructor chains here, so all fields hold their Reset defaults before
            // any argument is applied.
            Reset();
        }

        /// <summary>
        /// Initializes a new QualityCheckSearchCriteria instance.
        /// </summary>
        /// <param name="expression">A search expression.</param>
        public QualityCheckSearchCriteria(string expression) : this()
        {
            _Expression = expression;
        }

        /// <summary>
        /// Initializes a new QualityCheckSearchCriteria instance.
        /// </summary>
        /// <param name="criteria">A custom search criteria.</param>
        public QualityCheckSearchCriteria(PropertyItems criteria) : this()
        {
            // Keeps the caller's instance rather than a clone, so later changes to it show up in
            // this search.
            _CustomCriteria = criteria;
            // Set explicitly because nothing else turns Custom on when CustomCriteria has items.
            _Custom = true;
        }

        #endregion
        #region Member variables

        string _Dataset;
        string _QualityName;
        string _TestName;
        string _Property;
        string _AllocatedTo;
        int _QualityType;
        int _Status;

        DateTime _StartIndex;
        DateTime _EndIndex;
        int _StartSuspectCount;
        int _EndSuspectCount;
        int _StartNewSuspectCount;
        int _EndNewSuspectCount;

        string _Expression;
        PropertyItems _CustomCriteria;
        bool    _Custom;

        string _ModifiedRange;
        DateTime _ModifiedFrom;
        DateTime _ModifiedTo;

        SortColumns _SortOrder;
        string _ModifiedBy;
        bool _StrictMatch;
        object _Tag;

        #endregion
        #region IEntityXml implementation

        /// <summary>
        /// Gets the current object instance in Xml format.
        /// </summary>
        /// <returns>The current instance in Xml format.</returns>
        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml<QualityCheckSearchCriteria>(this);
        }

        /// <summary>
        /// Initialises the current object instance from the Xml provided.
        /// </summary>
        /// <param name="xml"></param>
        public virtual void FromXml(string xml)
        {
            // Deserializes into a separate instance and copies its values in, so this object keeps
            // its identity and its Tag.
            CopyFrom(BaseGlobals.ConvertFromXml<QualityCheckSearchCriteria>(xml));
        }

        /// <summary>
        /// Gets the current object instance in Json format.
        /// </summary>
        /// <returns>The current instance in Json format.</returns>
        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson<QualityCheckSearchCriteria>(this);
        }

        /// <summary>
        /// Initialises the current object instance from the Json provided.
        /// </summary>
        /// <param name="json"></param>
        public virtual void FromJson(string json)
        {
            // Same as FromXml: copy in, don't replace.
            CopyFrom(BaseGlobals.ConvertFromJson<QualityCheckSearchCriteria>(json));
        }

        #endregion
        #region IEntity implementation

        /// <summary>
        /// Creates a clone of this object..
        /// </summary>
        /// <returns>The clone of this object.</returns>
        public QualityCheckSearchCriteria Clone()
        {
            QualityCheckSearchCriteria criteria;
            // The default constructor resets the new instance first. CopyTo then overwrites every
            // field except Tag, which the clone never carries.
            criteria = new QualityCheckSearchCriteria();
            CopyTo(criteria);
            return criteria;
        }

        /// <summary>
        /// Copies the values from the node provided.
        /// </summary>
        /// <param name="criteria"></param>
        public virtual void CopyFrom(QualityCheckSearchCriteria criteria)
        {
            // Fields are filled from the source's public getters, so the dates arrive as
            // GetSerializableDateTime returns them and never pass through the local-time setters.
            // Tag is never copied.
            _Dataset            = criteria.Dataset;
            _QualityName        = criteria.QualityName;
            _TestName           = criteria.TestName;
            _Property           = criteria.Property;
            _AllocatedTo        = criteria.AllocatedTo;
            _QualityType        = (int)criteria.QualityType;
            _Status             = (int)criteria.Status;
            _StartIndex         = criteria.StartIndex;
            _EndIndex           = criteria.EndIndex;
            _StartSuspectCount  = criteria.StartSuspectCount;
            _EndSuspectCount    = criteria.EndSuspectCount;
            _StartNewSuspectCount = criteria.StartNewSuspectCount;
            _EndNewSuspectCount = criteria.EndNewSuspectCount;
            _Expression         = criteria.Expression;
            _ModifiedRange      = criteria.ModifiedRange;
            _ModifiedFrom       = criteria.ModifiedFrom;
            _ModifiedTo         = criteria.ModifiedTo;
            _ModifiedBy         = criteria.ModifiedBy;
            _StrictMatch        = criteria.StrictMatch;
            // Custom is copied as its own flag and is not derived from whether CustomCriteria has
            // items.
            _Custom				= criteria.Custom;
            // The two collections are cloned so the copies never share a list that one side could
            // change. A null source becomes an empty collection, which means a copied instance
            // never holds null here.
            _CustomCriteria     = criteria.CustomCriteria != null ? criteria.CustomCriteria.Clone() : new PropertyItems();
            _SortOrder          = criteria.SortOrder != null ? criteria.SortOrder.Clone() : new SortColumns();
        }

        /// <summary>
        /// Copies the values to the node provided.
        /// </summary>
        /// <param name="criteria"></param>
        public virtual void CopyTo(QualityCheckSearchCriteria criteria)
        {
            // Delegates to the target's CopyFrom, so an override there decides how the target is
            // filled.
            criteria.CopyFrom(this);
        }

        #endregion
        #region ISimpleCriteria implementation

        /// <summary>
        /// Gets or sets the dataset name.
        /// </summary>
        [XmlElement(IsNullable = true),DataMember]
        public string Dataset
		{
			get { return _Dataset; }
			set { _Dataset = value; }
		}

        /// <summary>
        /// Gets or sets the quality check name.
        /// </summary>
        [XmlElement(IsNullable = true),DataMember]
        public string QualityName
		{
			get { return _QualityName; }
			set { _QualityName = value; }
		}

        /// <summary>
        /// Gets or sets the test name.
        /// </summary>
        [XmlElement(IsNullable = true),DataMember]
        public string TestName
		{
			get { return _TestName; }
			set { _TestName = value; }
		}

        /// <summary>
        /// Gets or sets the property name.
        /// </summary>
        [XmlElement(IsNullable = true),DataMember]
        public string Property
		{
			get { return _Property; }
			set { _Property = value; }
		}

        /// <summary>
        /// Gets or sets the allocated user.
        /// </summary>
        [XmlElement(IsNullable = true),DataMember]
        public string AllocatedTo
		{
			get { return _AllocatedTo; }
			set { _AllocatedTo = value; }
		}

        /// <summary>
        /// For internal use only.
        /// </summary>
		[XmlElement("QualityType"),DataMember(Name="QualityType")]
		public int QualityTypeAsInt
		{
			get { return _QualityType; }
			set { _QualityType = value; }
		}

        /// <summary>
        /// Gets or sets the quality type.
        /// </summary>
        [XmlIgnore]
        public QualityCheckType QualityType
		{
			get { return (QualityCheckType)_QualityType; }
			set { _QualityType = (int)value; }
		}

        /// <summary>
        /// For internal use only.
        /// </summary>
		[XmlElement("Status"),DataMember(Name="Status")]
		public int StatusAsInt
		{
			get { return _Status; }
			set { _Status = value; }
		}

        /// <summary>
        /// Gets or sets the quality check status.
        /// </summary>
        [XmlIgnore]
        public QualityCheckStatus Status
		{
            get { return (QualityCheckStatus)_Status; }
            set { _Status = (int)value; }
		}

        /// <summary>
        /// Gets or sets the starting suspect count.
        /// </summary>
        [DataMember]
        public int StartSuspectCount
        {
            get { return _StartSuspectCount; }
            set { _StartSuspectCount = value; }
        }
        /// <summary>
        /// Gets or sets the end suspect count.
        /// </summary>
        [DataMember]
        public int EndSuspectCount
        {
            get { return _EndSuspectCount; }
            set { _EndSuspectCount = value; }
        }
        /// <summary>
        /// Gets or sets the starting new suspect count.
        /// </summary>
        [DataMember]
        public int StartNewSuspectCount
        {
            get { return _StartNewSuspectCount; }
            set { _StartNewSuspectCount = value; }
        }
        /// <summary>
        /// Gets or sets the end new suspect count.
        /// </summary>
        [DataMember]
        public int EndNewSuspectCount
        {
            get { return _EndNewSuspectCount; }
            set { _EndNewSuspectCount = value; }
        }

        /// <summary>
        /// Gets or sets the start index.
        /// </summary>
        [XmlElement(IsNullable = false),DataMember]
        public DateTime StartIndex
        {
            // Stored through GetLocalDateTime and returned through GetSerializableDateTime, so the
            // value read back can differ in form from the one assigned.
            get { return CoreGlobals.GetSerializableDateTime(_StartIndex); }
            set { _StartIndex = CoreGlobals.GetLocalDateTime(value); }
        }
        /// <summary>
        /// Gets or sets the end index.
        /// </summary>
        [XmlElement(IsNullable = false),DataMember]
        public DateTime EndIndex
        {
            get { return CoreGlobals.GetSerializableDateTime(_EndIndex); }
            set { _EndIndex = CoreGlobals.GetLocalDateTime(value); }
        }
        /// <summary>
        /// Gets or sets the search expression.
        /// </summary>
        [XmlElement(IsNullable = true),DataMember]
        public string Expression
		{
			get { return _Expression; }
			set { _Expression = value; }
		}
		#endregion
        #region ICustomCriteria implementation

        /// <summary>
        /// Gets or sets the modified date range.
        /// </summary>
        [XmlElement(IsNullable = true),DataMember]
        public string ModifiedRange
        {
            get { return _ModifiedRange; }
            set { _ModifiedRange = value; }
        }
        /// <summary>
        /// Gets or sets the modified start date.
        /// </summary>
        [XmlElement(IsNullable = false),DataMember]
        public DateTime ModifiedFrom
        {
            get { return CoreGlobals.GetSerializableDateTime(_ModifiedFrom); }
            set { _ModifiedFrom = CoreGlobals.GetLocalDateTime(value); }
        }
        /// <summary>
        /// Gets or sets the modified end date.
        /// </summary>
        [XmlElement(IsNullable = false),DataMember]
        public DateTime ModifiedTo
        {
            get { return CoreGlobals.GetSerializableDateTime(_ModifiedTo); }
            set { _ModifiedTo = CoreGlobals.GetLocalDateTime(value); }
        }
        /// <summary>
        /// Gets or sets the modified by expression.
        /// </summary>
        [XmlElement(IsNullable = true),DataMember]
        public string ModifiedBy
        {
            get { return _ModifiedBy; }
            set { _ModifiedBy = value; }
        }

        /// <summary>
        /// Gets or sets the custom flag.
        /// </summary>
        [DataMember]
		public bool Custom
		{
			get { return _Custom; }
			set { _Custom = value; }
		}

        /// <summary>
        /// Gets or sets the custom search criteria.
        /// </summary>
        [XmlElement(IsNullable = true),DataMember]
		public PropertyItems CustomCriteria
		{
			get { return _CustomCriteria; }
			set { _CustomCriteria = value; }
		}

		#endregion
        #region Sort criteria

        /// <summary>
        /// Gets or sets the sort criteria.
        /// </summary>
        [XmlElement(IsNullable = true),DataMember]
        public SortColumns SortOrder
        {
            get { return _SortOrder; }
            set { _SortOrder = value; }
        }

        #endregion
        #region Other properties

        /// <summary>
        /// Gets or sets the strict match flag.
        /// </summary>
        [DataMember]
        public bool StrictMatch
        {
            get { return _StrictMatch; }
            set { _StrictMatch = value; }
        }

        /// <summary>
        /// Gets or sets the tag object.
        /// </summary>
        [XmlIgnore]
        public object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }

        /// <summary>
        /// Gets a flag indicating whether there is a search expression.
        /// </summary>
        public bool HasExpression
        {
			// An expression that trims to empty counts as no expression.
			get { return !string.IsNullOrEmpty(Strings.Trim(_Expression)); }
        }

        /// <summary>
        /// Gets a flag indicating whether there is a custom criteria.
        /// </summary>
        public bool HasCustomCriteria
        {
            // Checks for null because the setter and the PropertyItems constructor both accept
            // null.
            get { return _CustomCriteria != null && _CustomCriteria.Count > 0; }
        }
 
        /// <summary>
        /// Gets a flag indicating whether there is a sort order requirement.
        /// </summary>
        public bool HasSortOrder
        {
            get { return _SortOrder != null && _SortOrder.Count > 0; }
        }

        /// <summary>
        /// Indicates whether it contains empty search criteria.
        /// </summary>
        /// <returns>A boolean value that indicates whether it contains empty search criteria.</returns>
        public bool IsEmpty()
        {
            // Compares serialized XML with that of a freshly reset instance, so anything the
            // serializer skips (Tag, the Has flags) is ignored. The Reset defaults, including the
            // -1 and -2 for type and status, count as empty. Any change to Reset or to the
            // serialized members changes what counts as empty.
            return (string.Compare(ToXml(), new QualityCheckSearchCriteria().ToXml(), StringComparison.OrdinalIgnoreCase) == 0);
        }

        /// <summary>
        /// Resets the current instance to its initial values.
        /// </summary>
        public void Reset()
        {
            _Dataset				= null;
            _QualityName			= null;
            _TestName				= null;
            _Property				= null;
            _AllocatedTo			= null;
			// These are the defaults every new or reset instance carries, and IsEmpty compares
			// against them. They are held as raw ints, so they need not match a defined enum
			// member.
			_QualityType			= -1;
			_Status					= -2;
            _Expression				= null; 
			_CustomCriteria			= new PropertyItems();
            _SortOrder              = new SortColumns();
			_Custom					= false;
			_ModifiedBy				= null;
            _StrictMatch = false;
            // Runs last, so the dates and count ranges go back to their defaults along with the
            // rest.
            ResetRange(); 
        }   

        /// <summary>
        /// Resets the change range to its initial values.
        /// </summary>
        public void ResetRange()
        {
            // Clears only the date and count ranges. The name, type and status filters stay as
            // they are.
            _ModifiedRange		= null;
            // new DateTime() is DateTime.MinValue. Every date in a fresh instance starts there.
            _ModifiedFrom		= new DateTime(); 
            _ModifiedTo			= new DateTime(); 
            _StartIndex         = new DateTime(); 
            _EndIndex			= new DateTime(); 
            _StartSuspectCount  = 0; 
            _EndSuspectCount    = 0;
            _StartNewSuspectCount = 0;
            _EndNewSuspectCount	= 0; 
		}

        /// <summary>
        /// Resets the sort order the default values.
        /// </summary>
        public void ResetSortOrder()
        {
            // Assigns a new instance instead of clearing the old one, so a SortColumns that a
            // caller still holds is left unchanged.
            _SortOrder		= new SortColumns();
        }

        #endregion
		#region End of Class members

	}
	#endregion
}
