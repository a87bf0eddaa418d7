/*
 * Holds the filters for an event search: two date ranges, text filters, an expression, custom
 * property criteria, a sort order and an origin id. The private fields carry the state, and the
 * properties wrap them. The date properties convert values to local time on set and to a
 * serializable form on get. The XML and JSON loaders deserialize into a temporary instance and
 * pass it to CopyFrom, so loading overwrites this object in place. Every constructor runs Reset
 * first, and IsEmpty judges emptiness by comparing XML against a freshly built instance.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

using SC = System.StringComparison;

using System.Xml.Serialization;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
	/// <summary>
	/// Represents criteria that may be used with default data access libraries to search for events.
	/// </summary>
	[Serializable]
	[DataContract]
	[Guid("763C8F68-0A09-4d94-B081-D95BF60EBB2B")]
	[ComDefaultInterface(typeof(_EventSearchCriteria))]
	[ClassInterface(ClassInterfaceType.None)]
	[XmlType(Namespace = "java:com.lorvidex.event")]
	public class EventSearchCriteria : IEntity<EventSearchCriteria>, IReadOnlyEntity<EventSearchCriteria>, ICloneable<EventSearchCriteria>, ICopyable<EventSearchCriteria>, IReplicable, ICustomCriteria, ISimpleCriteria, _EventSearchCriteria
	{
		#region Fields 

		private DateTime _StartTime;
		private DateTime _EndTime;
		private string _Message;
		private string _TypeCode;
		private string _User;
		private string _Expression;
		private bool _Custom;
		private PropertyItems _CustomCriteria;
		private SortColumns _SortOrder;
		private string _ModifiedRange;
		private DateTime _ModifiedFrom;
		private DateTime _ModifiedTo;
		private Int32 _OriginId;
		private bool _StrictMatch;
		private object _Tag;
		#endregion

		#region Serialization 

		public virtual string ToXml() { return BaseGlobals.ConvertToXml(this); }

		/// <summary>
		/// Deserializing and then calling CopyFrom means an override of CopyFrom decides which
		/// loaded values are kept.
		/// </summary>
		public virtual void FromXml(string xml) { CopyFrom(BaseGlobals.ConvertFromXml<EventSearchCriteria>(xml)); }

		public virtual string ToJson() { return BaseGlobals.ConvertToJson(this); }

		public virtual void FromJson(string json) { CopyFrom(BaseGlobals.ConvertFromJson<EventSearchCriteria>(json)); }

		#endregion

		#region Copy Support 

		/// <summary>
		/// The new instance has already been reset by its constructor, and CopyTo fills it by
		/// calling CopyFrom on it.
		/// </summary>
		public EventSearchCriteria Clone() { EventSearchCriteria clonedCriteria = new EventSearchCriteria(); CopyTo(clonedCriteria); return clonedCriteria; }

		/// <summary>
		/// The argument must not be null, because its members are read without a check. Each
		/// collection is replaced either by the source's Clone result or by a new empty collection,
		/// so this object never ends up with a null CustomCriteria or SortOrder. Tag is not
		/// assigned here.
		/// </summary>
		public virtual void CopyFrom(EventSearchCriteria criteria)
		{
			_TypeCode = criteria.TypeCode;
			// Times are copied field to field, so they keep their local-time form.
			_StartTime = criteria._StartTime;
			_EndTime = criteria._EndTime;
			_Message = criteria.Message;
			_User = criteria.User;
			_Expression = criteria.Expression;
			_Custom = criteria.Custom;
			_ModifiedRange = criteria.ModifiedRange;
			_ModifiedFrom = criteria._ModifiedFrom;
			_ModifiedTo = criteria._ModifiedTo;
			_OriginId = criteria.OriginId;
			_StrictMatch = criteria.StrictMatch;
			_CustomCriteria = criteria.CustomCriteria != null ? criteria.CustomCriteria.Clone() : new PropertyItems();
			_SortOrder = criteria.SortOrder != null ? criteria.SortOrder.Clone() : new SortColumns();
		}

		public virtual void CopyTo(EventSearchCriteria criteria) { criteria.CopyFrom(this); }

		#endregion

		#region Utility 

		/// <summary>
		/// An Event origin maps to the Groups sort columns, and every other origin value maps to
		/// the Models columns.
		/// </summary>
		public static IEnumerable<SortColumn> GetApplicableSortOrder(OriginKind origin) { return origin == OriginKind.Event ? SearchCriteria.GetSortColumns(SearchKind.Groups) : SearchCriteria.GetSortColumns(SearchKind.Models); }

		/// <summary>
		/// Narrows the applicable columns to those whose Enabled flag is set.
		/// </summary>
		public static IEnumerable<SortColumn> GetDefaultSortOrder(OriginKind origin) { return GetApplicableSortOrder(origin).Where(p => p.Enabled); }
		#endregion

		#region Properties 

		[XmlElement(IsNullable = true)]
		[DataMember]
		public string TypeCode { get { return _TypeCode; } set { _TypeCode = value; } }

		[XmlElement(IsNullable = false)]
		[DataMember]
		public DateTime StartTime { get { return _StartTime.GetSerializableDateTime(); } set { _StartTime = value.GetLocalDateTime(); } }

		[XmlElement(IsNullable = false)]
		[DataMember]
		public DateTime EndTime { get { return _EndTime.GetSerializableDateTime(); } set { _EndTime = value.GetLocalDateTime(); } }

		[XmlElement(IsNullable = true)]
		[DataMember]
		public string Message { get { return _Message; } set { _Message = value; } }

		/// <summary>
		/// Lets code that works through ISimpleCriteria read and write the same value as User.
		/// </summary>
		string ISimpleCriteria.ModifiedBy { get { return User; } set { User = value; } }

		[XmlElement(IsNullable = true)]
		[DataMember]
		public string User { get { return _User; } set { _User = value; } }

		[XmlElement(IsNullable = true)]
		[DataMember]
		public string Expression { get { return _Expression; } set { _Expression = value; } }

		[XmlElement(IsNullable = true)]
		[DataMember]
		public string ModifiedRange { get { return _ModifiedRange; } set { _ModifiedRange = value; } }

		[XmlElement(IsNullable = false)]
		[DataMember]
		public DateTime ModifiedFrom { get { return _ModifiedFrom.GetSerializableDateTime(); } set { _ModifiedFrom = value.GetLocalDateTime(); } }

		[XmlElement(IsNullable = false)]
		[DataMember]
		public DateTime ModifiedTo { get { return _ModifiedTo.GetSerializableDateTime(); } set { _ModifiedTo = value.GetLocalDateTime(); } }

		[DataMember]
		public bool StrictMatch { get { return _StrictMatch; } set { _StrictMatch = value; } }

		[DataMember]
		public bool Custom { get { return _Custom; } set { _Custom = value; } }

		[XmlElement(IsNullable = true)]
		[DataMember]
		public PropertyItems CustomCriteria { get { return _CustomCriteria; } set { _CustomCriteria = value; } }

		[XmlElement(IsNullable = true)]
		[DataMember]
		public SortColumns SortOrder { get { return _SortOrder; } set { _SortOrder = value; } }

		[DataMember]
		public Int32 OriginId { get { return _OriginId; } set { _OriginId = value; } }

		/// <summary>
		/// This is a cast view over OriginId, and only OriginId goes to XML. Any integer casts,
		/// including one with no named OriginKind member.
		/// </summary>
		[XmlIgnore]
		public OriginKind Origin { get { return (OriginKind)_OriginId; } set { _OriginId = (Int32)value; } }

		[XmlIgnore]
		public object Tag { get { return _Tag; } set { _Tag = value; } }

		/// <summary>
		/// An expression that is empty after Strings.Trim counts as none.
		/// </summary>
		public bool HasExpression { get { return !string.IsNullOrEmpty(Strings.Trim(_Expression)); } }

		public bool HasCustomCriteria { get { return _CustomCriteria != null && _CustomCriteria.Count > 0; } }

		public bool HasSortOrder { get { return _SortOrder != null && _SortOrder.Count > 0; } }

		#endregion

		#region Methods 

		/// <summary>
		/// Two objects count as equal when their XML matches ordinally, ignoring case. Because Tag
		/// and Origin are XmlIgnore, they never affect the result, and empty collections serialize
		/// the same way as those made by Reset.
		/// </summary>
		public bool IsEmpty() { return string.Compare(ToXml(), new EventSearchCriteria().ToXml(), SC.OrdinalIgnoreCase) == 0; }

		/// <summary>
		/// The collections become new empty instances instead of null, so HasCustomCriteria and
		/// HasSortOrder return false afterwards, while the properties still give non-null values.
		/// </summary>
		public void Reset()
		{
			_TypeCode = null;
			_Message = null;
			_User = null;
			_Expression = null;
			_CustomCriteria = new PropertyItems();
			_SortOrder = new SortColumns();
			_Custom = false;
			_OriginId = 0;
			_StrictMatch = false;
			ResetRange();
		}

		public void ResetRange()
		{
			// new DateTime() is DateTime.MinValue, the default that IsEmpty compares against.
			_StartTime = new DateTime();
			_EndTime = new DateTime();
			_ModifiedRange = null;
			_ModifiedFrom = new DateTime();
			_ModifiedTo = new DateTime();
		}

		public void ResetSortOrder() { _SortOrder = new SortColumns(); }
		#endregion

		#region Constructors 

		/// <summary>
		/// Every other constructor chains here, so each one starts from the reset state before
		/// applying its own arguments.
		/// </summary>
		public EventSearchCriteria() : base() { Reset(); }

		public EventSearchCriteria(string expression) : this() { _Expression = expression; }

		public EventSearchCriteria(string expression, OriginKind origin) : this(expression) { _OriginId = (Int32)origin; }

		/// <summary>
		/// Stores the given collection itself rather than a clone. If it is null, HasCustomCriteria
		/// is false even though Custom is true.
		/// </summary>
		public EventSearchCriteria(PropertyItems customCriteria) : this() { _CustomCriteria = customCriteria; _Custom = true; }

		public EventSearchCriteria(PropertyItems criteria, OriginKind origin) : this(criteria) { _OriginId = (Int32)origin; }
		#endregion
	}
}
