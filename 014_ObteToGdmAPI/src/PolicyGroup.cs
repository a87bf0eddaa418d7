/*
 * Describes a named group of policies owned by a company code, with an integer permission mask
 * that is also read as a Permission value. CopyFrom is the single copy path used by Clone, FromXml
 * and FromJson, and it gives the copy its own collection from Policies.Clone. ResetIds clears this
 * group's Id and passes the reset on to its policies, and FindPolicy delegates lookups to that
 * same collection.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
	[Serializable]
  [ClassInterface(ClassInterfaceType.None)]
  [ComDefaultInterface(typeof(_PolicyGroup))]
  [Guid("1A8767F6-1953-48d3-85B3-290605B7CC77")]
  [XmlType(Namespace = "java:com.lorvidex.security")]
  [DataContract]
  public class PolicyGroup : IEntity<PolicyGroup>, _PolicyGroup, IReadOnlyEntity<PolicyGroup>, IReplicable, IMetaType, IReadOnlyUri
	{
		#region Instance Members
    public virtual string ToXml()
		{
			return BaseGlobals.ConvertToXml(this);
		}


    public virtual void FromXml(string xml)
		{
      CopyFrom(BaseGlobals.ConvertFromXml<PolicyGroup>(xml));
		}


    public virtual string ToJson()
		{
			return BaseGlobals.ConvertToJson(this);
		}


    public virtual void FromJson(string json)
		{
      CopyFrom(BaseGlobals.ConvertFromJson<PolicyGroup>(json));
		}
		#endregion Instance Members


		#region ICloneable members

		public PolicyGroup Clone()
		{
			PolicyGroup tmp = new PolicyGroup();

			CopyTo(tmp);

			return tmp;
		}
		#endregion ICloneable members


		#region ICopyable members

		public virtual void CopyFrom(PolicyGroup group)
		{
			this._Id = group._Id;
			this._Name = group.Name;
			this._Permissions = group.Permissions;
			this._Description = group.Description;
			this._CompanyCode = group.CompanyCode;
			this._IsSystem = group.IsSystem;
      // A null source collection becomes a new empty Policies rather than null, so HasPolicies and
      // FindPolicy on the copy work on an empty list.
      this._Policies = group.Policies != null ? group.Policies.Clone() : new Policies();
		}


		public virtual void CopyTo(PolicyGroup group)
		{
			group.CopyFrom(this);
		}
		#endregion ICopyable members


		#region IReplicable members

    /// <summary>
    /// Sets Id to 0 and, when a collection is present, resets the ids inside it; Name, CompanyCode
    /// and the other fields are kept.
    /// </summary>
    public virtual void ResetIds()
		{
			this._Id = 0;

			this._Policies?.ResetIds();
		}
		#endregion IReplicable members


		#region Find methods

		public Policy FindPolicy(int id)
		{
			return FindPolicy(id, FindByMethod.Id);
		}


		public Policy FindPolicy(string uri)
		{
			return FindPolicy(uri, FindByMethod.Uri);
		}


    public Policy FindPolicy(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
		{
			// Returns null both when no policy matches and when Policies is null.
			return this._Policies?.Find(expression, findBy, excludeId, ignoreCase);
		}
		#endregion Find methods


		#region Properties

		private Int32 _Id;
    [DataMember]
    [GdmElement(GdmElementFlags.MetaTypeEntity)]
    public Int32 Id
		{
			get { return _Id; }
			set { _Id = value; }
		}


    /// <summary>
    /// Through IMetaType the code is always null and assignments are dropped; DisplayName there is
    /// simply Name.
    /// </summary>
    String IMetaType.Code { get { return null; } set { } }


    String IMetaType.DisplayName { get { return _Name; } }

    private String _Name;
    [DataMember]
    [GdmElement(GdmElementFlags.MetaTypeEntity)]
    [XmlElement(IsNullable = true)]
    public String Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		/// <summary>
		/// Stored and serialized as an int; Permission below casts this same field to and from the
		/// enum, so both always agree.
		/// </summary>
		private Int32 _Permissions;
    [DataMember]
    [GdmElement(GdmElementFlags.MetaTypeEntity)]
    public Int32 Permissions
		{
			get { return _Permissions; }
			set { _Permissions = value; }
		}

		private String _Description;
    [DataMember]
    [GdmElement(GdmElementFlags.MetaTypeEntity)]
    [XmlElement(IsNullable = true)]
    public String Description
		{
			get { return _Description; }
			set { _Description = value; }
		}

		private Policies _Policies = new Policies();
    [DataMember]
    [GdmElement(GdmElementFlags.MetaTypeCollection)]
    [XmlElement(IsNullable = true)]
    public Policies Policies 
		{ 
			get { return _Policies; } 
			set { _Policies = value; } 
		}

		private String _CompanyCode;
    [DataMember]
    [GdmElement(GdmElementFlags.MetaTypeEntity)]
    [XmlElement(IsNullable = true)]
    public String CompanyCode 
		{ 
			get { return _CompanyCode; } 
			set { _CompanyCode = value; } 
		}

    private Boolean _IsSystem;
    [DataMember]
    [GdmElement(GdmElementFlags.MetaTypeEntity)]
    public Boolean IsSystem
    {
      get { return _IsSystem; }
      set { _IsSystem = value; }
    }

    [XmlIgnore]
    public Boolean HasPolicies
    {
      get { return _Policies != null && _Policies.Count > 0; }
    }


		[GdmElement(GdmElementFlags.MetaTypeEntity)]
    [XmlIgnore]
    public String Uri
		{
			// Depends on CompanyCode and Name, so renaming a group or moving it to another company
			// changes its Uri; assignments are ignored.
			get { return UriBase.GetUri("policygroup", true, CompanyCode, Name); }

			set {}
		}


		[GdmElement(GdmElementFlags.MetaType)]
    [XmlIgnore]
    public Permission Permission
		{
			get { return (Permission)_Permissions; }
			set { _Permissions = (Int32)value; }
		}


		[GdmElement(GdmElementFlags.MetaTypeEntity)]
    [XmlIgnore]
    public String PermissionText
		{
			get { return Permission.GetPermissionText(); }
		}


    /// <summary>
    /// All requested bits must be set: with flags A and B stored, asking for A is true, asking for
    /// A and C is false, and asking for no flags is true.
    /// </summary>
    public Boolean HasPermission(Permission permission)
		{
			return (Permission & permission) == permission;
		}


    [XmlIgnore]
    public object Tag { get; set; }
		#endregion Properties


		#region Constructors

		public PolicyGroup() : base()
		{
		}


    public PolicyGroup(string name, Permission permission, string description) : this()
		{
			this._Name = name;
			this._Permissions = (Int32)permission;
			this._Description = description;
		}


    /// <summary>
    /// A non-null collection is kept by reference, not copied, so later changes through the
    /// caller's reference show in this group; null keeps the empty collection from the field
    /// initializer.
    /// </summary>
    public PolicyGroup(string name, Policies policies, Permission permission, string description)
      : this(name, permission, description)
		{
      if (policies != null)
      {
				this._Policies = policies;
			}
		}
		#endregion Constructors
	}
}
