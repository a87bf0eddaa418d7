/*
 * A security policy entry: a numeric Id, a Uri, a Permission flag value and an untyped Tag.
 * Serialization writes Permission as an integer through PermissionAsInt, while the enum property
 * is ignored by XML. Tag is neither serialized nor copied. The XML and JSON readers deserialize
 * into a temporary instance and copy Id, Uri and Permission into this one, which is the same copy
 * that Clone and CopyTo use.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
	[Serializable]
	[global::System.Runtime.Serialization.DataContractAttribute]
	[XmlType(Namespace = "java:com.lorvidex.security")]
	[global::System.Runtime.InteropServices.Guid("4FB50774-55FA-4ccd-AF23-BE64B7BCE142")]
	[global::System.Runtime.InteropServices.ComDefaultInterface(typeof(_Policy))]
	[global::System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class Policy : IEntity<Policy>, IReadOnlyEntity<Policy>, ICloneable<Policy>, ICopyable<Policy>, IReplicable, IIdentifier, IId, IReadOnlyId, IUri, IReadOnlyUri, IPermission, IReadOnlyPermission, _Policy
	{
		private int _Id;

		private string _Uri;

		private Permission _Permission;

		private object _Tag;

		[global::System.Runtime.Serialization.DataMember]
		[GdmElement(GdmElementFlags.Default | GdmElementFlags.Browsable)]
		public int Id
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

		[XmlElement(IsNullable = true)]
		[global::System.Runtime.Serialization.DataMember]
		[GdmElement(GdmElementFlags.Default | GdmElementFlags.Browsable)]
		public string Uri
		{
			get
			{
				return _Uri;
			}
			set
			{
				_Uri = value;
			}
		}

		/// <summary>
		/// This is the serialized form, named Permission in both XML and data contracts. Any
		/// integer is cast to the enum as it is, with no check.
		/// </summary>
		[XmlElement("Permission")]
		[global::System.Runtime.Serialization.DataMember(Name = "Permission")]
		[GdmElement(GdmElementFlags.Default | GdmElementFlags.Browsable)]
		public int PermissionAsInt
		{
			get
			{
				return (int)_Permission;
			}
			set
			{
				_Permission = (Permission)value;
			}
		}

		/// <summary>
		/// Worked out from the current Uri on every read.
		/// </summary>
		[XmlIgnore]
		[GdmElement(GdmElementFlags.Default)]
		public PolicyCategory Category => BaseGlobals.GetPolicyCategory(_Uri);

		[XmlIgnore]
		[GdmElement(GdmElementFlags.Default)]
		public Permission Permission
		{
			get
			{
				return _Permission;
			}
			set
			{
				_Permission = value;
			}
		}

		[XmlIgnore]
		[GdmElement(GdmElementFlags.Default | GdmElementFlags.Browsable)]
		public string PermissionText => Permission.GetPermissionText();

		/// <summary>
		/// Requires every requested bit. If the stored flags hold only one of two requested bits
		/// the result is false, and asking for the zero value always gives true.
		/// </summary>
		public bool HasPermission(Permission permission)
		{
			return (Permission & permission) == permission;
		}

		/// <summary>
		/// Caller-owned data. Serialization, CopyFrom and Clone all leave it out.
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

		public virtual string ToXml()
		{
			return BaseGlobals.ConvertToXml<Policy>(this);
		}

		/// <summary>
		/// Copying from a temporary instance keeps this object's identity and its Tag.
		/// </summary>
		public virtual void FromXml(string xml)
		{
			CopyFrom(BaseGlobals.ConvertFromXml<Policy>(xml));
		}

		public virtual string ToJson()
		{
			return BaseGlobals.ConvertToJson<Policy>(this);
		}

		public virtual void FromJson(string json)
		{
			CopyFrom(BaseGlobals.ConvertFromJson<Policy>(json));
		}

		/// <summary>
		/// The clone starts with a null Tag, because CopyFrom does not copy it.
		/// </summary>
		public Policy Clone()
		{
			Policy policy = new Policy();
			CopyTo(policy);
			return policy;
		}

		/// <summary>
		/// A null argument throws. Id is read from the field directly, while Uri and Permission go
		/// through their plain getters, which return the same values.
		/// </summary>
		public virtual void CopyFrom(Policy policy)
		{
			_Id = policy._Id;
			_Uri = policy.Uri;
			_Permission = policy.Permission;
		}

		/// <summary>
		/// The copy runs through the target's CopyFrom, so an override on the target decides what
		/// gets copied.
		/// </summary>
		public virtual void CopyTo(Policy policy)
		{
			policy.CopyFrom(this);
		}

		/// <summary>
		/// Returns null when Uri is unset.
		/// </summary>
		public override string ToString()
		{
			return Uri;
		}

		public static PolicyCategory GetCategory(Policy policy)
		{
			return BaseGlobals.GetPolicyCategory(policy.Uri);
		}

		public static PolicyCategory GetCategory(string uri)
		{
			return BaseGlobals.GetPolicyCategory(uri);
		}

		public Policy()
		{
		}

		public Policy(string uri)
			: this(uri, Permission.None)
		{
		}

		/// <summary>
		/// Policies created from a Uri alone always get Id 0.
		/// </summary>
		public Policy(string uri, Permission permission)
		{
			_Id = 0;
			_Uri = uri;
			_Permission = permission;
		}

		public Policy(int id, string uri)
			: this(id, uri, Permission.None)
		{
		}

		public Policy(int id, string uri, Permission permission)
		{
			_Id = id;
			_Uri = uri;
			_Permission = permission;
		}
	}
}
