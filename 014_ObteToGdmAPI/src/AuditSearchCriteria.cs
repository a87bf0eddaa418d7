using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

using _StringCollection = ObteTo.Gdm.Base.StringCollection;

namespace ObteTo.Gdm.API
{
	[Serializable]
	[DataContract]
	[Guid("E02A1C53-5D51-41b7-9FE7-F3C723F05001")]
	[ComDefaultInterface(typeof(_AuditSearchCriteria))]
	[ClassInterface(ClassInterfaceType.None)]
	[XmlType(Namespace = "java:com.lorvidex.audit")]
	public class AuditSearchCriteria : IEntity<AuditSearchCriteria>, IReadOnlyEntity<AuditSearchCriteria>, ICloneable<AuditSearchCriteria>, ICopyable<AuditSearchCriteria>, IReplicable, ICustomCriteria, ISimpleCriteria, _AuditSearchCriteria
	{
		#region Private fields

		private string _Uri;
		private string _ActionCode;
		private string _Expression;
		private string _ModifiedRange;
		private DateTime _ModifiedFrom;
		private DateTime _ModifiedTo;
		private string _User;
		private bool _Custom;
		private PropertyItems _CustomCriteria;
		private _StringCollection _Uris;
		private SortColumns _SortOrder;
		private bool _StrictMatch;

		private object _Tag;

		#endregion

		#region Methods

		#region Serialization methods

		public virtual string ToXml()
		{
			return BaseGlobals.ConvertToXml<AuditSearchCriteria>(this);
		}

		public virtual void FromXml(string xml)
		{
			// Every serialized field is replaced through CopyFrom, while Tag keeps its current
			// value.
			CopyFrom(BaseGlobals.ConvertFromXml<AuditSearchCriteria>(xml));
		}

		public virtual string ToJson()
		{
			return BaseGlobals.ConvertToJson<AuditSearchCriteria>(this);
		}

		public virtual void FromJson(string json)
		{
			CopyFrom(BaseGlobals.ConvertFromJson<AuditSearchCriteria>(json));
		}

		#endregion

		#region ICloneable Members

		public AuditSearchCriteria Clone()
		{
			var criteria = new AuditSearchCriteria();
			// Tag is not copied by CopyFrom, so the clone starts without one.
			CopyTo(criteria);
			return criteria;
		}

		#endregion

		#region ICopyable Members

		public virtual void CopyFrom(AuditSearchCriteria criteria)
		{
			_Uri = criteria.Uri;
			_ActionCode = criteria.ActionCode;
			_Expression = criteria.Expression;
			_ModifiedRange = criteria.ModifiedRange;
			_ModifiedFrom = criteria.ModifiedFrom;
			_ModifiedTo = criteria.ModifiedTo;
			User = criteria.User;
			Custom = criteria.Custom;
			_StrictMatch = criteria.StrictMatch;
			// Collections are cloned so the two instances never share them. A null or empty source
			// collection becomes a fresh empty one, never null.
			_CustomCriteria = criteria.HasCustomCriteria ? criteria.CustomCriteria.Clone() : new PropertyItems();
			_SortOrder = criteria.HasSortOrder ? criteria.SortOrder.Clone() : new SortColumns();
			_Uris = (criteria.HasUris ? criteria.Uris.Clone() : new _StringCollection());
		}

		public virtual void CopyTo(AuditSearchCriteria criteria)
		{
			// Delegates to CopyFrom so that copying in either direction follows one rule.
			criteria.CopyFrom(this);
		}

		#endregion

		public static IEnumerable<SortColumn> GetDefaultSortOrder()
		{
			// Only columns flagged Enabled make up the default order.
			return GetApplicableSortOrder().Where(p => p.Enabled);
		}

		/// <summary>
		/// Builds new SortColumn objects on every call, so callers may change the result without
		/// affecting later calls.
		/// </summary>
		public static IEnumerable<SortColumn> GetApplicableSortOrder()
		{
			return new[]
			{
				new SortColumn("LoggedOn", "Logged On", false, true),
				new SortColumn("Action", "Action", true, false),
				new SortColumn("Uri", "Uri", true, true),
				new SortColumn("Host", "Host", true, false),
				new SortColumn("User", "User", true, true),
				new SortColumn("ApplicationType", "Client Name", true, false)
			};
		}

		#endregion

		#region Public properties

		[DataMember]
		[XmlElement(IsNullable = true)]
		public string Uri
		{
			get { return _Uri; }
			set { _Uri = value; }
		}

		[DataMember]
		[XmlElement(IsNullable = true)]
		public string ActionCode
		{
			get { return _ActionCode; }
			set { _ActionCode = value; }
		}

		/// <summary>
		/// Gets or sets the expression to be searched.
		/// </summary>
		[DataMember]
		[XmlElement(IsNullable = true)]
		public string Expression
		{
			get { return _Expression; }
			set { _Expression = value; }
		}

		[DataMember]
		[XmlElement(IsNullable = true)]
		public string ModifiedRange
		{
			get { return _ModifiedRange; }
			set { _ModifiedRange = value; }
		}

		[DataMember]
		[XmlElement(IsNullable = false)]
		public DateTime ModifiedFrom
		{
			// The stored value and the serialized value go through separate conversions, one per
			// direction, so reads and writes need not give back identical DateTime values.
			get { return CoreGlobals.GetSerializableDateTime(_ModifiedFrom); }
			set { _ModifiedFrom = CoreGlobals.GetLocalDateTime(value); }
		}

		[DataMember]
		[XmlElement(IsNullable = false)]
		public DateTime ModifiedTo
		{
			get { return CoreGlobals.GetSerializableDateTime(_ModifiedTo); }
			set { _ModifiedTo = CoreGlobals.GetLocalDateTime(value); }
		}

		/// <summary>
		/// Gets or sets the user.
		/// </summary>
		string ISimpleCriteria.ModifiedBy { get { return User; } set { User = value;} }

		/// <summary>
		/// Gets or sets the user.
		/// </summary>
		[DataMember]
		[XmlElement(IsNullable = true)]
		public string User 
		{ 
			get { return _User; } 
			set { _User = value; }
		}

		[DataMember]
		public bool Custom
		{
			get { return _Custom; }
			set { _Custom = value; }
		}

		/// <summary>
		/// Gets or sets the CustomCriteria.
		/// </summary>
		[DataMember]
		[XmlElement(IsNullable = true)]
		public PropertyItems CustomCriteria
		{
			get { return _CustomCriteria; }
			set { _CustomCriteria = value; }
		}

		/// <summary>
		/// Gets or sets the sort order.
		/// </summary>
		/// <value>The sort order.</value>
		[DataMember]
		[XmlElement(IsNullable = true)]
		public SortColumns SortOrder
		{
			get { return _SortOrder; }
			set { _SortOrder = value; }
		}

		[DataMember]
		[XmlElement(IsNullable = true)]
		[GdmElement(GdmElementFlags.IsNotCustomCriteria)]
		public _StringCollection Uris
		{
			get { return _Uris; }
			set { _Uris = value; }
		}

		[DataMember]
		public bool StrictMatch
		{
			get { return _StrictMatch; }
			set { _StrictMatch = value; }
		}

		/// <summary>
		/// Gets or sets the Action.
		/// </summary>
		/// <value>The Action.</value>
		[XmlIgnore]
		public AuditActionKind Action
		{
			// Enum.Parse ignores case here; a null, empty or unknown code throws and falls back to
			// Read, so Action cannot tell "no action set" from Read.
			get { try { return (AuditActionKind)Enum.Parse(typeof(AuditActionKind), _ActionCode, true); } catch { return AuditActionKind.Read; } }
			set { _ActionCode = value.ToString(); }
		}

		/// <summary>
		/// Gets or sets the Tag.
		/// </summary>
		/// <value>The Tag.</value>
		[XmlIgnore]
		public object Tag
		{
			get { return _Tag; }
			set { _Tag = value; }
		}

		public bool HasExpression
		{
			// The expression is trimmed before the check.
			get { return !string.IsNullOrEmpty(Strings.Trim(_Expression)); }
		}

		/// <summary>
		/// Gets a value indicating whether this instance has custom criteria.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance has custom criteria; otherwise, <c>false</c>.
		/// </value>
		public bool HasCustomCriteria
		{
			get { return _CustomCriteria != null && _CustomCriteria.Count > 0; }
		}

		/// <summary>
		/// Gets a value indicating whether this instance has sort order.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance has sort order; otherwise, <c>false</c>.
		/// </value>
		public bool HasSortOrder
		{
			get { return _SortOrder != null && _SortOrder.Count > 0; }
		}

		/// <summary>
		/// Gets a value indicating whether this instance has URIs.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance has URIs; otherwise, <c>false</c>.
		/// </value>
		public bool HasUris
		{
			get { return _Uris != null && _Uris.Count > 0; }
		}

		#endregion

		#region Public methods

		public bool IsEmpty()
		{
			// Emptiness means serializing the same as a fresh instance, so any new serialized
			// property is covered without changing this. Tag and Action are XmlIgnore and play no
			// part; Action follows ActionCode anyway.
			return string.Compare(ToXml(), new AuditSearchCriteria().ToXml(), StringComparison.OrdinalIgnoreCase) == 0;
		}

		/// <summary>
		/// Resets the instance.
		/// </summary>
		public void Reset()
		{
			_Uri = null;
			_ActionCode = null;
			_Expression = null;

			_CustomCriteria = new PropertyItems();
			_SortOrder = new SortColumns();
			_Custom = false;
			User = null;
			_StrictMatch = false;
			_Uris = new _StringCollection();
			ResetRange();
		}


		/// <summary>
		/// Resets the range properties of the criteria.
		/// </summary>
		public void ResetRange()
		{
			_ModifiedRange = null;
			// An unset bound is DateTime.MinValue, the same as on a fresh instance, so IsEmpty
			// still treats it as empty.
			_ModifiedFrom = default(DateTime);
			_ModifiedTo = default(DateTime);
		}

		/// <summary>
		/// Resets the sort order of the criteria.
		/// </summary>
		public void ResetSortOrder()
		{
			_SortOrder = new SortColumns();
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="AuditSearchCriteria"/> class.
		/// </summary>
		public AuditSearchCriteria()
		{
			// Reset leaves every collection non-null, and the other constructors chain here before
			// setting their own fields.
			Reset();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AuditSearchCriteria"/> class.
		/// </summary>
		/// <param name="expression">The expression.</param>
		public AuditSearchCriteria(string expression)
			: this()
		{
			_Expression = expression;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AuditSearchCriteria"/> class.
		/// </summary>
		/// <param name="expression">The expression.</param>
		/// <param name="action">The action.</param>
		public AuditSearchCriteria(string expression, AuditActionKind action)
			: this()
		{
			_Expression = expression;
			_ActionCode = action.ToString();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AuditSearchCriteria"/> class.
		/// </summary>
		/// <param name="criteria">The custom criteria.</param>
		public AuditSearchCriteria(PropertyItems criteria)
			: this()
		{
			// Stores the caller's collection itself, not a copy, so later changes to it show
			// through here.
			_CustomCriteria = criteria;
			_Custom = true;
		}

		#endregion
	}
}
