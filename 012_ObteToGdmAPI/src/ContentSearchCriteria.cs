using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using Strings = ObteTo.Gdm.Core.Strings;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ObteTo.Gdm.API
{
	/// <summary>
	/// Search filter for data contents, exposed to COM through _ContentSearchCriteria. Reset() in
	/// the constructor makes CustomCriteria and SortOrder empty collections rather than null on
	/// every new instance.
	/// </summary>
	[Serializable()]
	[DataContract()]
	[Guid("269DC792-1C69-4691-B1B9-DCBC2CD80266"), ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(_ContentSearchCriteria))]
	[XmlType(Namespace = "java:com.lorvidex.datacontent")]
	public class ContentSearchCriteria : IEntity<ContentSearchCriteria>, IReadOnlyEntity<ContentSearchCriteria>, ICloneable<ContentSearchCriteria>, ICopyable<ContentSearchCriteria>, IReplicable, ICustomCriteria, ISimpleCriteria, _ContentSearchCriteria
	{
		#region Declaration

		string _ContentCode;
		string _ContentName;
		string _ContentDetails;
		string _SupplierCode;
		string _SupplierName;
		string _ContentFileCode;
		string _ContentFilename;
		string _ContentSetCode;
		string _ContentSetName;
		string _Expression;
		bool _Custom;
		PropertyItems _CustomCriteria;
		SortColumns _SortOrder;

		string _ModifiedRange;
		DateTime _ModifiedFrom;
		DateTime _ModifiedTo;
		string _CreatedBy;
		bool _StrictMatch;
		object _Tag;

		#endregion

		#region IReadOnlyEntity<ContentSearchCriteria> Members

		public virtual string ToXml()
		{
			return BaseGlobals.ConvertToXml(this);
		}

		public virtual void FromXml(string xml)
		{
			// Loading goes through CopyFrom, so this instance keeps its identity and Tag, and null
			// collections in the input become empty.
			CopyFrom(BaseGlobals.ConvertFromXml<ContentSearchCriteria>(xml));
		}

		public virtual string ToJson()
		{
			return BaseGlobals.ConvertToJson(this);
		}

		public virtual void FromJson(string json)
		{
			CopyFrom(BaseGlobals.ConvertFromJson<ContentSearchCriteria>(json));
		}

		#endregion

		#region ICloneable<ContentSearchCriteria> Members

		public virtual ContentSearchCriteria Clone()
		{
			ContentSearchCriteria ret = new ContentSearchCriteria();
			// Clone relies on CopyFrom for the deep copy of the collections.
			CopyTo(ret);
			return ret;
		}

		#endregion

		#region ICopyable<ContentSearchCriteria> Members

		public virtual void CopyFrom(ContentSearchCriteria criteria)
		{
			// Throws if criteria is null. Tag is not copied, so clones and objects loaded with
			// FromXml or FromJson keep their own Tag.
			_ContentCode = criteria.ContentCode;
			_ContentName = criteria.ContentName;
			_ContentDetails = criteria.ContentDetails;
			_SupplierCode = criteria.SupplierCode;
			_SupplierName = criteria.SupplierName;
			_ContentFileCode = criteria.ContentFileCode;
			_ContentFilename = criteria.ContentFilename;
			_ContentSetCode = criteria.ContentSetCode;
			_ContentSetName = criteria.ContentSetName;
			_Expression = criteria.Expression;
			_Custom = criteria.Custom;

			_ModifiedRange = criteria.ModifiedRange;
			_ModifiedFrom = criteria.ModifiedFrom;
			_ModifiedTo = criteria.ModifiedTo;

			_CreatedBy = criteria.CreatedBy;

			_StrictMatch = criteria.StrictMatch;
			// The collections are cloned, so later edits to either object's criteria or sort order
			// do not affect the other. A null source collection becomes an empty one, not null.
			_CustomCriteria = criteria.CustomCriteria != null ? (PropertyItems)criteria.CustomCriteria.Clone() : new PropertyItems();
			_SortOrder = criteria.SortOrder != null ? (SortColumns)criteria.SortOrder.Clone() : new SortColumns();
		}

		public virtual void CopyTo(ContentSearchCriteria criteria)
		{
			criteria.CopyFrom(this);
		}
		#endregion

		public static IEnumerable<SortColumn> GetApplicableSortOrder()
		{
			return SearchCriteria.GetSortColumns(SearchKind.DataContents);
		}

		public static IEnumerable<SortColumn> GetDefaultSortOrder()
		{
			// The default order is the applicable columns filtered to those with Enabled set.
			return SearchCriteria.GetSortColumns(SearchKind.DataContents).Where(p => p.Enabled);
		}
		#region Properties

		/// <summary>
		/// Gets or sets the unique code of selected Content(s) 
		/// </summary>
		[XmlElement(IsNullable = true), DataMember()]
		public string ContentCode
		{
			set
			{
				_ContentCode = value;
			}
			get
			{
				return _ContentCode;
			}
		}

		/// <summary>
		/// Gets or sets the content name pattern IN this search  
		/// </summary>
		[XmlElement(IsNullable = true), DataMember()]
		public string ContentName
		{
			get
			{
				return _ContentName;
			}
			set
			{
				_ContentName = value;
			}
		}

		/// <summary>
		/// Gets or sets the content's details pattern IN this search
		/// </summary>
		[XmlElement(IsNullable = true), DataMember()]
		public string ContentDetails
		{
			get
			{
				return _ContentDetails;
			}
			set
			{
				_ContentDetails = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the unique supplier code of selected Supplier(s) including all sub-supplier(s) of the root supplier.
		/// </summary>
		[XmlElement(IsNullable = true), DataMember()]
		public string SupplierCode
		{
			set
			{
				_SupplierCode = value;
			}
			get
			{
				return _SupplierCode;
			}
		}

		/// <summary>
		/// Gets or sets the supplier name patter IN this search 
		/// </summary>
		[XmlElement(IsNullable = true), DataMember()]
		public string SupplierName
		{
			get
			{
				return _SupplierName;
			}
			set
			{
				_SupplierName = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the unique code of selected Content File(s) 
		/// </summary>
		[XmlElement(IsNullable = true), DataMember()]
		public string ContentFileCode
		{
			set
			{
				_ContentFileCode = value;
			}
			get
			{
				return _ContentFileCode;
			}
		}

		/// <summary>
		/// Gets or sets the content file name pattern IN this search
		/// </summary>
		[XmlElement("ContentFileName", IsNullable = true), DataMember(Name = "ContentFileName")]
		public string ContentFilename
		{
			set
			{
				_ContentFilename = value;
			}
			get
			{
				return _ContentFilename;
			}
		}
		
		/// <summary>
		/// Gets or sets the unique code of selected Content Set(s) 
		/// </summary>
		[XmlElement(IsNullable = true), DataMember()]
		public string ContentSetCode
		{
			set
			{
				_ContentSetCode = value;
			}
			get
			{
				return _ContentSetCode;
			}
		}

		/// <summary>
		/// Gets or sets the content Set name pattern IN this search
		/// </summary>
		[XmlElement(IsNullable = true), DataMember()]
		public string ContentSetName
		{
			get
			{
				return _ContentSetName;
			}
			set
			{
				_ContentSetName = value;
			}
		}

		/// <summary>
		/// Gets or sets the search expression.
		/// </summary>
		[XmlElement(IsNullable = true), DataMember()]
		public string Expression
		{
			get
			{
				return _Expression;
			}
			set
			{
				_Expression = value;
			}
		}

		#region ISimpleCriteria

		string ISimpleCriteria.ModifiedRange
		{
			get { return this.ModifiedRange; }
			set { this.ModifiedRange = value; }
		}
		[XmlIgnore]
		string ModifiedRange
		{
			get
			{
				return _ModifiedRange;
			}
			set
			{
				_ModifiedRange = value;
			}
		}

		DateTime ISimpleCriteria.ModifiedFrom
		{
			get { return this.ModifiedFrom; }
			set { this.ModifiedFrom = value; }
		}
		[XmlIgnore]
		DateTime ModifiedFrom
		{
			get
			{
				return CoreGlobals.GetSerializableDateTime(_ModifiedFrom);
			}
			set
			{
				// Values are stored as GetLocalDateTime returns them. Reads go through
				// GetSerializableDateTime, so a set followed by a get need not return the same
				// DateTime.
				_ModifiedFrom = CoreGlobals.GetLocalDateTime(value);
			}
		}

		DateTime ISimpleCriteria.ModifiedTo
		{
			get { return this.ModifiedTo; }
			set { this.ModifiedTo = value; }
		}
		[XmlIgnore]
		DateTime ModifiedTo
		{
			get
			{
				return CoreGlobals.GetSerializableDateTime(_ModifiedTo);
			}
			set
			{
				_ModifiedTo = CoreGlobals.GetLocalDateTime(value);
			}
		}

		/// <summary>
		/// ModifiedBy on the interface reads and writes CreatedBy.
		/// </summary>
		string ISimpleCriteria.ModifiedBy
		{
			get { return this.CreatedBy; }
			set { this.CreatedBy = value; }
		}
		[XmlIgnore]
		string CreatedBy
		{
			get
			{
				return _CreatedBy;
			}
			set
			{
				_CreatedBy = value;
			}
		}
		#endregion
			
		/// <summary>
		/// Gets or sets a value indicating whether is a user-define search.
		/// </summary>
		[DataMember]
		public bool Custom
		{
			get
			{
				return _Custom;
			}
			set
			{
				_Custom = value;
			}
		}

		/// <summary>
		/// Custom criteria in key-value pair collection.
		/// </summary>
		[XmlElement(IsNullable = true), DataMember()]
		public PropertyItems CustomCriteria
		{
			get
			{
				return _CustomCriteria;
			}
			set
			{
				_CustomCriteria = value;
			}
		}

		/// <summary>
		/// Gets or sets the sort of columns.  (nullable)
		/// </summary>
		[XmlElement(IsNullable = true), DataMember()]
		public SortColumns SortOrder
		{
			get
			{
				return _SortOrder;
			}
			set
			{
				_SortOrder = value;
			}
		}
		
		/// <summary>
		/// Gets or sets a value indicating whether the match does not include sub-supplier(s) of supplier in search. Hide this property from Xml serialization.
		/// </summary>
		[XmlIgnore(), DataMember()]
		public bool StrictMatch
		{
			get
			{
				return _StrictMatch;
			}
			set
			{
				_StrictMatch = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the user object associated with the search criteria.
		/// </summary>
		[XmlIgnore()]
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
		/// Gets a value indicating whether the search criteria expression is applicable and does has a valid expression.
		/// </summary>
		public bool HasExpression
		{
			get
			{
				return !string.IsNullOrEmpty(Strings.Trim(_Expression));
			}
		}

		/// <summary>
		/// Gets a value indicating whether this criteria contains custom criteria.
		/// </summary>
		public bool HasCustomCriteria
		{
			get
			{
				return this._CustomCriteria != null && _CustomCriteria.Count > 0;
			}
		}

		/// <summary>Gets a value indicating whether this refiner contains response sort order.</summary>
		public bool HasSortOrder
		{
			get { return _SortOrder != null && _SortOrder.Count > 0; }
		}
		#endregion

		#region ISimpleCriteria Members

		public virtual bool IsEmpty()
		{
			// Emptiness is judged by comparing XML text with a fresh instance, case-insensitively.
			// Anything ToXml leaves out, such as the members marked XmlIgnore (the modified range,
			// dates, CreatedBy, StrictMatch and Tag), does not make the criteria non-empty.
			return string.Compare(this.ToXml(), new ContentSearchCriteria().ToXml(), StringComparison.OrdinalIgnoreCase) == 0;
		}
		public virtual void Reset()
		{
			_ContentCode = null;
			_ContentName = null;
			_ContentDetails = null;
			_SupplierCode = null;
			_SupplierName = null;
			_ContentFileCode = null;
			_ContentFilename = null;
			_ContentSetCode = null;
			_ContentSetName = null;
			_Expression = null;
			// Empty collections rather than null, so HasCustomCriteria and HasSortOrder read false
			// and callers can add items without a null check.
			_CustomCriteria = new PropertyItems();
			_SortOrder = new SortColumns();
			_Custom = false;
			_CreatedBy = null;
			_StrictMatch = false;
			ResetRange();
		}
		public void ResetRange()
		{
			_ModifiedRange = null;
			// default(DateTime) is DateTime.MinValue, the same value a freshly built instance
			// holds.
			_ModifiedFrom = new DateTime();
			_ModifiedTo = new DateTime();
		}

		/// <summary>
		/// Clears and gets a new array of search results sort orders.
		/// </summary>
		public virtual void ResetSortOrder()
		{
			_SortOrder = new SortColumns();
		}
		#endregion

		#region Construction

		/// <summary>
		/// Default constructor.
		/// </summary>
		public ContentSearchCriteria()
		{
			this.Reset();
		}


		/// <summary>
		/// Constructor with the specified expression.
		/// </summary>
		/// <param name="expression">The search expression (free text fulltext).</param>
		public ContentSearchCriteria(string expression)
			: this()
		{
			// Stored untrimmed. HasExpression trims, so a whitespace-only expression counts as
			// none.
			this._Expression = expression;
		}

		/// <summary>
		/// Constructor with the specified custom criteria.
		/// </summary>
		/// <param name="criteria">The criteria.</param>
		public ContentSearchCriteria(PropertyItems criteria)
			: this()
		{
			// The collection is stored as passed, not copied, so the caller's PropertyItems is
			// shared. Custom is set true even when criteria is null or empty.
			this._CustomCriteria = criteria;
			this._Custom = true;
		}
		#endregion
	}
}
