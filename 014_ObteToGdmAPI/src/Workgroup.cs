/*
 * Represents a workgroup entity: scalar fields (id, name, description, system flag, company code,
 * permission) plus two child collections, Users and PolicyGroups. FromXml and FromJson deserialize
 * into a temporary instance and copy it into this one, so loading overwrites the current object in
 * place. Clone builds a new instance and goes through CopyTo, which calls the target's CopyFrom,
 * so CopyFrom(workgroup, children) alone decides what gets copied. The FindUser and
 * FindPolicyGroup methods forward to the child collections and return null when a collection is
 * null. Uri is recomputed from CompanyCode and Name on every read.
 */
using ObteTo.Gdm.Base                       ;
using ObteTo.Gdm.Core                       ;
using System ;
using System.Runtime.InteropServices           ;
using System.Runtime.Serialization             ;
using System.Xml.Serialization                 ;

namespace ObteTo.Gdm.API
{
	[Serializable]
	[DataContract]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("2D40350D-C322-4a50-A36E-FA5A17A69F98")]
	[ComDefaultInterface(typeof(_Workgroup))]
	[XmlType(Namespace = "java:com.lorvidex.security")]
	public  class Workgroup : IEntity<Workgroup>, IReadOnlyEntity<Workgroup>, ICloneable<Workgroup>, ICopyable<Workgroup>, IReplicable, IMetaType, IIdentifier, IId, IReadOnlyId, IUri, IReadOnlyUri, IPermission, IReadOnlyPermission, _Workgroup
	{
		#region Implementation of IEntity  ==================================================================================

		public virtual string ToXml()
		{
			return BaseGlobals.ConvertToXml(this) ;
		}

		public virtual void FromXml(string xml)
		{
			// CopyFrom(x) means CopyFrom(x, false), so any Users and PolicyGroups parsed from the
			// XML are dropped and this instance keeps its existing collections; FromJson behaves
			// the same way.
			CopyFrom(BaseGlobals.ConvertFromXml<Workgroup>(xml)) ;
		}

		public virtual string ToJson()
		{
			return BaseGlobals.ConvertToJson(this) ;
		}

		public virtual void FromJson(string json)
		{
			CopyFrom(BaseGlobals.ConvertFromJson<Workgroup>(json)) ;
		}
		#endregion

		#region Implementation of ICloneable  ===============================================================================

		public Workgroup Clone()
		{
			return Clone(false) ;
		}
        
		/// <summary>
		/// With children false, the new instance keeps the empty collections from its field
		/// initializers. With children true, each collection is replaced by the source collection's
		/// Clone().
		/// </summary>
		public Workgroup Clone(bool children)
		{
			var workgroup = new Workgroup() ;

			CopyTo(workgroup, children) ;

			return workgroup ;
		}
		#endregion

		#region Implementation of ICopyable  ================================================================================

		public virtual void CopyFrom(Workgroup workgroup)
		{
			CopyFrom(workgroup, false) ;
		}
        
		/// <summary>
		/// Scalar fields are copied by plain assignment, and Tag is not copied. Child collections
		/// are only taken from the source when children is true and the source collection is
		/// non-null. Otherwise this instance keeps its own collection, and a null collection
		/// becomes a new empty one. For example, CopyFrom(src, true) with src.Users null leaves
		/// this.Users unchanged.
		/// </summary>
		public virtual void CopyFrom(Workgroup workgroup, bool children)
		{
			_Id          = workgroup._Id   ;
			_Name        = workgroup.Name ;
			_Description = workgroup.Description ;
			_IsSystem    = workgroup.IsSystem ;
			
			_Permission  = workgroup.Permission ;
			_CompanyCode = workgroup.CompanyCode ;

			if (children  &&  workgroup.Users != null)
			{
				_Users = workgroup.Users.Clone() ;
			}
			else if (_Users == null)
			{
				_Users       = new Users() ;
			}

			if (children  &&  workgroup.PolicyGroups != null)
			{
				_PolicyGroups = workgroup.PolicyGroups.Clone() ;
			}
			else if (_PolicyGroups == null)
			{
				_PolicyGroups    = new PolicyGroups() ;
			}
		}

		public virtual void CopyTo(Workgroup workgroup)
		{
			CopyTo(workgroup, false) ;
		}
        
		public virtual void CopyTo(Workgroup workgroup, bool children)
		{
			workgroup.CopyFrom(this, children) ;
		}
		#endregion

		#region Implementation of IReplicable  ==============================================================================

		public virtual void ResetIds()
		{
			// Only the workgroup's Id and its policy groups' ids are reset. The Users collection
			// is left as it is.
			_Id = 0 ;
			
			_PolicyGroups?.ResetIds() ;
		}
		#endregion
        
		#region Overloads  ==================================================================================================

		public PolicyGroup FindPolicyGroup(int id)
		{
			return FindPolicyGroup(id, FindByMethod.Id) ;
		}

		public PolicyGroup FindPolicyGroup(string name)
		{
			return FindPolicyGroup(name, FindByMethod.Name) ;
		}
		
		/// <summary>
		/// excludeId defaults to int.MinValue and ignoreCase to true; both are passed straight to
		/// PolicyGroups.Find. Returns null when _PolicyGroups has been set to null.
		/// </summary>
		public PolicyGroup FindPolicyGroup(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			return _PolicyGroups?.Find(expression, findBy, excludeId, ignoreCase) ;
		}

		public User FindUser(int id)
		{
			return FindUser(id, FindByMethod.Id) ;
		}
        
		public User FindUser(string username)
		{
			return FindUser(username, FindByMethod.Name) ;
		}
		
		public User FindUser(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			return _Users?.Find(expression, findBy, excludeId, ignoreCase) ;
		}
		#endregion
        
		#region Proeprties  =================================================================================================

		[DataMember]
		[GdmElement(GdmElementFlags.RequiresCreate | GdmElementFlags.RequiresUpdate)]
		public int Id
		{
			get { return _Id; }
			set { _Id = value; }
		}
		#endregion

		#region Implementation of IMetaType =================================================================================

		string IMetaType.Code
		{
			// Code always reads as null, and any value assigned to it is discarded.
			get { return null ; }
			set { }
		}

		string IMetaType.DisplayName
		{
			get { return _Name ; }
		}

		#endregion

		#region Declarations ================================================================================================

		[DataMember]
		[XmlElement(IsNullable = true)]
		[GdmElement(GdmElementFlags.RequiresCreate | GdmElementFlags.RequiresUpdate)]
		public string Name
		{
			get { return _Name ; }
			set { _Name = value ; }
		}

		[DataMember]
		[XmlElement(IsNullable = true)]
		[GdmElement(GdmElementFlags.RequiresCreate | GdmElementFlags.RequiresUpdate)]
		public string Description
		{
			get { return _Description ; }
			set { _Description = value ; }
		}

		/// <summary>
		/// Starts as an empty collection, but the Users setter accepts null. HasUsers, CopyFrom and
		/// FindUser therefore check for null before using it.
		/// </summary>
		Users _Users = new Users() ;
		
		[DataMember]
		[XmlElement(IsNullable = true)]
		[GdmElement(GdmElementFlags.RequiresUpdate)]
		public Users Users
		{
			get { return _Users ; }
			set { _Users = value ; }
		}
		
		PolicyGroups _PolicyGroups = new PolicyGroups() ;

		[DataMember]
		[XmlElement(IsNullable = true)]
		[GdmElement(GdmElementFlags.RequiresUpdate)]
		public PolicyGroups PolicyGroups
		{
			get { return _PolicyGroups ; }
			set { _PolicyGroups = value ; }
		}

		[DataMember]
		[XmlElement(IsNullable = true)]
		[GdmElement(GdmElementFlags.RequiresCreate | GdmElementFlags.RequiresUpdate)]
		public string CompanyCode
		{
			get { return _CompanyCode ; }
			set { _CompanyCode = value ; }
		}

		[XmlIgnore]
		public bool HasUsers
		{
			// True only when the collection exists and holds at least one user. A null collection
			// and an empty collection both give false.
			get { return _Users != null  &&  _Users.Count > 0 ; }
		}

		[XmlIgnore]
		public bool HasPolicyGroups
		{
			get { return _PolicyGroups != null  &&  _PolicyGroups.Count > 0 ; }
		}

		[XmlIgnore]
		[GdmElement(GdmElementFlags.RequiresCreate | GdmElementFlags.RequiresUpdate)]
		public string Uri
		{
			// Built on every read from the fixed "workgroup" segment, CompanyCode and Name, so
			// changing either property changes Uri. Assignments to Uri are ignored.
			get { return UriBase.GetUri("workgroup", true, new [] {CompanyCode, Name}) ; }

			set { }
		}

		/// <summary>
		/// New workgroups start with FullControl. CopyFrom overwrites it with the source's value.
		/// </summary>
		Permission _Permission = Permission.FullControl;

		[XmlIgnore]
		[GdmElement(GdmElementFlags.RequiresCreate)]
		public Permission Permission
		{
			get { return _Permission; }
			set { _Permission = value; }
		}       
        
		[XmlIgnore]
		[GdmElement(GdmElementFlags.RequiresCreate | GdmElementFlags.RequiresUpdate)]
		public string PermissionText
		{
			get { return Permission.GetPermissionText() ; }
		}
        
		public bool HasPermission(Permission permission)
		{
			// Enum.HasFlag returns true only when every bit set in permission is also set in
			// Permission. A zero-valued permission therefore always returns true.
			return Permission.HasFlag(permission) ;
		}
        
		[XmlIgnore]
		public object Tag
		{
			get { return _Tag ; }
			set { _Tag = value ; }
		}

		[DataMember]
		[GdmElement(GdmElementFlags.RequiresCreate | GdmElementFlags.RequiresUpdate)]
		public bool IsSystem
		{
			get { return _IsSystem ; }
			set { _IsSystem = value ; }
		}

		int    _Id ;
		string _Name ;
		string _CompanyCode ;
		string _Description ;
		bool   _IsSystem ;
		object _Tag ;
		#endregion

		#region Constructors  ===============================================================================================

		public Workgroup() : base()
		{
		}
        
		public Workgroup(string name, string description) : this()
		{
			_Name        = name ;
			_Description = description ;
		}

		/// <summary>
		/// A null policyGroups keeps the empty collection from the field initializer. A non-null
		/// one is stored as the same reference, not cloned.
		/// </summary>
		public Workgroup(string name, PolicyGroups policyGroups, string description) : this(name, description)
		{
			if (policyGroups != null)
			{
				_PolicyGroups = policyGroups ;
			}
		}
        
		public Workgroup(string name, Users users, string description) : this(name, description)
		{
			if (users != null)
			{
				_Users = users ;
			}
		}
        
		/// <summary>
		/// Chains through the policy-group constructor, then applies users with the same rule: null
		/// keeps the empty default, non-null is stored by reference.
		/// </summary>
		public Workgroup(string name, PolicyGroups policyGroups, Users users, string description) : this(name, policyGroups, description)
		{
			if (users != null)
			{
				_Users = users ;
			}
		}
		#endregion        
        
	} //- End Of Workgroup --------------------------------------------------------------------------------------------------
}
