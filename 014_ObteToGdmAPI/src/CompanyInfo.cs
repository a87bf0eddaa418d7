/*
 * Holds one company's code, name, postal address and a permission mask, and moves that state
 * through XML, JSON and copying. Every import and Clone funnels through CopyFrom, which assigns
 * the stored fields one by one from another instance, so a new field must be added there to
 * survive a round trip or a clone. Uri, FullAddress, DisplayName and PermissionText are computed
 * from the stored fields on each read.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
	/// <summary>
	/// Company record, serialized by DataContract and by XmlSerializer under the
	/// java:com.lorvidex.security namespace. Permission, Uri and FullAddress are left out of
	/// the XML.
	/// </summary>
	[Serializable]
  [DataContract]
  [ClassInterface(ClassInterfaceType.None)]
  [ComDefaultInterface(typeof(_CompanyInfo))]
  [Guid("C31A2ACE-1733-4C48-9213-14DA11A12CF8")]
  [XmlType(Namespace = "java:com.lorvidex.security")]
  public class CompanyInfo : IEntity<CompanyInfo>, _CompanyInfo, IReadOnlyEntity<CompanyInfo>, IReplicable, IMetaType
	{
		#region Instance Members

		public virtual string ToXml()
		{
			return BaseGlobals.ConvertToXml(this);
		}


		public virtual void FromXml(string xml)
		{
			// Deserializes into a separate instance and then copies its fields into this one, so
			// existing references to this object see the new values; Tag is not part of the copy
			// and keeps its current value.
			CopyFrom(BaseGlobals.ConvertFromXml<CompanyInfo>(xml));
		}

		public virtual string ToJson()
		{
			return BaseGlobals.ConvertToJson(this);
		}


		public virtual void FromJson(string json)
		{
			CopyFrom(BaseGlobals.ConvertFromJson<CompanyInfo>(json));
		}
		#endregion Instance Members


		#region ICloneable members

		/// <summary>
		/// CopyTo runs CopyFrom on the new instance; Tag stays null on the clone because CopyFrom
		/// does not touch it.
		/// </summary>
		public CompanyInfo Clone()
		{
			CompanyInfo tmp = new CompanyInfo();

			CopyTo(tmp);

			return tmp;
		}
		#endregion ICloneable members


		#region ICopyable members

		public virtual void CopyFrom(CompanyInfo info)
		{
			this._Id = info.Id;
			this._Code = info.Code;
			this._Name = info.Name;
			this._Address1 = info.Address1;
			this._Address2 = info.Address2;
			this._Address3 = info.Address3;
			this._Postcode = info.Postcode;
			this._City = info.City;
			this._County = info.County;
			this._Country = info.Country;
			this._IsSystem = info.IsSystem;
			// Permission is copied even though XML leaves it out, so after FromXml this object
			// takes whatever permission the deserialized instance holds.
			this._Permission = info._Permission;
		}


		public virtual void CopyTo(CompanyInfo info)
		{
			info.CopyFrom(this);
		}
		#endregion ICopyable members


		#region Properties

		private Int32 _Id;
    [DataMember]
    [GdmElement(GdmElementFlags.MetaTypeEntity)]
		public Int32 Id
		{
			get { return _Id; }
			set { _Id = value; }
		}

		private String _Code;
    [DataMember]
    [GdmElement(GdmElementFlags.MetaTypeEntity)]
    [XmlElement(IsNullable = true)]
		public String Code
		{
			get { return _Code; }
			set { _Code = value; }
		}

		private String _Name;
    [DataMember]
    [GdmElement(GdmElementFlags.MetaTypeEntity)]
    [XmlElement(IsNullable = true)]
		public String Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		private String _Address1;
    [DataMember]
    [GdmElement(GdmElementFlags.MetaTypeEntity)]
    [XmlElement(IsNullable = true)]
		public String Address1
		{
			get { return _Address1; }
			set { _Address1 = value; }
		}

		private String _Address2;
    [DataMember]
    [GdmElement(GdmElementFlags.MetaTypeEntity)]
    [XmlElement(IsNullable = true)]
		public String Address2
		{
			get { return _Address2; }
			set { _Address2 = value; }
		}

		private String _Address3;
    [DataMember]
    [GdmElement(GdmElementFlags.MetaTypeEntity)]
    [XmlElement(IsNullable = true)]
		public String Address3
		{
			get { return _Address3; }
			set { _Address3 = value; }
		}

		private String _Postcode;
    [DataMember]
    [GdmElement(GdmElementFlags.MetaTypeEntity)]
    [XmlElement(IsNullable = true)]
		public String Postcode
		{
			get { return _Postcode; }
			set { _Postcode = value; }
		}

		private String _City;
    [DataMember]
    [GdmElement(GdmElementFlags.MetaTypeEntity)]
    [XmlElement(IsNullable = true)]
		public String City
		{
			get { return _City; }
			set { _City = value; }
		}

		private String _County;
    [DataMember]
    [GdmElement(GdmElementFlags.MetaTypeEntity)]
    [XmlElement(IsNullable = true)]
		public String County
		{
			get { return _County; }
			set { _County = value; }
		}

		private String _Country;
    [DataMember]
    [GdmElement(GdmElementFlags.MetaTypeEntity)]
    [XmlElement(IsNullable = true)]
		public String Country
		{
			get { return _Country; }
			set { _Country = value; }
		}

		private Boolean _IsSystem;
    [DataMember]
    [GdmElement(GdmElementFlags.MetaTypeEntity)]
		public Boolean IsSystem
		{
			get { return _IsSystem; }
			set { _IsSystem = value; }
		}
		#endregion Properties


		#region _IPermission members

		/// <summary>
		/// Every new instance starts at FullControl, including one built by the User constructor,
		/// since field initializers run before each constructor body.
		/// </summary>
		private Permission _Permission = Permission.FullControl;
		[GdmElement(GdmElementFlags.MetaType)]
    [XmlIgnore]
		public Permission Permission
		{
			get { return _Permission; }
			protected internal set { _Permission = value; }
		}


		Permission IPermission.Permission
		{
			get { return Permission; }
			set { Permission = value; }
		}


		[GdmElement(GdmElementFlags.MetaTypeEntity)]
    [XmlIgnore]
		public String PermissionText
		{
			get { return Permission.GetPermissionText(); }
		}


		/// <summary>
		/// True only when every requested bit is also set here: with flags A and B held, asking for
		/// A gives true, asking for A and C together gives false, and asking for no flags gives
		/// true.
		/// </summary>
		public Boolean HasPermission(Permission permission)
		{
			return (Permission & permission) == permission;
		}
		#endregion _IPermission members


		#region _IUri members

		[GdmElement(GdmElementFlags.MetaTypeEntity)]
    [XmlIgnore]
		public String Uri
		{
			// Built from the fixed kind "company" and the code, so changing Code changes the Uri;
			// the setter discards any value.
			get { return UriBase.GetUri("company", this._Code); }

			set { }
		}
		#endregion _IUri members


		#region IMetaType Members

		[GdmElement(GdmElementFlags.MetaTypeEntity)]
    [XmlIgnore]
		public String FullAddress { get { return (_Address1 + " " + _Address2 + " " + _Address3 + " " + _Postcode).Trim(); } }


		public String DisplayName { get { return this.GetDisplayName("{0} ({1})", TextCasing.Undefined, TextCasing.Undefined); } }


    [XmlIgnore]
    public object Tag { get; set;}
		#endregion IMetaType Members


		#region Constructors

		public CompanyInfo() : base()
		{
		}


		public CompanyInfo(String code, String name) : this()
		{
			this._Code = code;
			this._Name = name;
		}


		/// <summary>
		/// Takes only code and name from the user; a null user throws NullReferenceException.
		/// </summary>
		public CompanyInfo(User user)
		{
			this._Code = user.CompanyCode;
			this._Name = user.Company;
		}
		#endregion Constructors
	}
}
