/*
 * Holds one identity record: an id, a code, a type given by id and code, a reference id and a set
 * of property items. The record converts to and from XML and JSON. Reading from XML or JSON
 * deserializes a temporary instance and copies its fields into this object, so existing references
 * to it stay valid. Cloning and copying share one CopyFrom path.
 */
using ObteTo.Gdm.Base;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ObteTo.Gdm.API
{
	[Guid("B3CFE49E-59C5-4d61-A2AD-409396365736")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(_Identity))]
	[XmlType(Namespace = "java:com.lorvidex.types.identity")]
	[DataContract(Name = "Identity")]
	[Serializable]
	public class Identity : IEntity<Identity>, IProperties, IReadOnlyUri, IId, _Identity
	{
		#region Internal Fields 

		private int _Id;
		private string _Code;
		private int _TypeId;
		private string _TypeCode;
		private int _RefId;
		private PropertyItems _Properties = new PropertyItems();
		
		#endregion
		#region Public Fields 

		[DataMember]
		[GdmElement(GdmElementFlags.Descriptor)]
		public int Id
		{
			get { return _Id; }
			set { _Id = value; }
		}

		[DataMember, XmlElement(IsNullable = true)]
		[GdmElement(GdmElementFlags.Descriptor)]
		public string Code
		{
			get { return _Code; }
			set { _Code = value; }
		}

		[DataMember]
		[GdmElement(GdmElementFlags.Descriptor)]
		public int TypeId
		{
			get { return _TypeId; }
			set { _TypeId = value; }
		}

		[DataMember, XmlElement(IsNullable = true)]
		[GdmElement(GdmElementFlags.Descriptor)]
		public string TypeCode
		{
			get { return _TypeCode; }
			set { _TypeCode = value; }
		}

		[DataMember, XmlElement(IsNullable = true)]
		[GdmElement(GdmElementFlags.Relationship)]
		public PropertyItems Properties
		{
			get { return _Properties; }
			set { _Properties = value; }
		}

		[DataMember]
		[GdmElement(GdmElementFlags.Descriptor)]
		public int RefId
		{
			get { return _RefId; }
			set { _RefId = value; }
		}

		#endregion
		#region Public Properties

		public bool HasProperties => Properties != null && Properties.Count > 0;

		#endregion
		#region IUri
		#pragma warning disable 0436

		[XmlIgnore]
		public string Uri
		{
			// The Uri is built each time from the type code and the code. The setter discards any
			// value it is given.
			get { return UriBase.GetUri("identity", _TypeCode, Code); }
			set {}
		}

		#pragma warning restore 0436
		#endregion
		#region Methods

		public virtual string ToXml()
		{
			return BaseGlobals.ConvertToXml(this);
		}

		/// <summary>
		/// The parsed instance is copied into this object field by field through CopyFrom.
		/// </summary>
		public virtual void FromXml(string xml)
		{
			CopyFrom(BaseGlobals.ConvertFromXml<Identity>(xml));
		}

		public virtual string ToJson()
		{
			return BaseGlobals.ConvertToJson(this);
		}

		public virtual void FromJson(string json)
		{
			CopyFrom(BaseGlobals.ConvertFromJson<Identity>(json));
		}

		public Identity Clone()
		{
			Identity identity = new Identity();
			CopyTo(identity);
			return identity;
		}

		/// <summary>
		/// Tag is not copied. Properties gets the source's Properties.Clone() instead of the same
		/// reference, or a new empty PropertyItems when the source has none, so the result is never
		/// null.
		/// </summary>
		public virtual void CopyFrom(Identity identity)
		{
			_Id = identity.Id;
			_Code = identity.Code;
			_TypeId = identity.TypeId;
			_TypeCode = identity.TypeCode;
			_RefId = identity.RefId;
			_Properties = identity.Properties != null ? identity.Properties.Clone() : new PropertyItems();
		}

		public virtual void CopyTo(Identity identity)
		{
			identity.CopyFrom(this);
		}

		/// <summary>
		/// Only Id and the property ids are cleared. TypeId and RefId keep their values.
		/// </summary>
		public virtual void ResetIds()
		{
			_Id = 0;
			_Properties?.ResetIds();
		}

		#endregion
		#region Constructors

		public Identity() {}

		public Identity(string code, int typeId) : this()
		{
			_Code = code;
			_TypeId = typeId;
		}

		/// <summary>
		/// Use this overload when the type is known by its code; TypeId then stays 0.
		/// </summary>
		public Identity(string code, string typeCode) : this()
		{
			_Code = code;
			_TypeCode = typeCode;
		}

		#endregion
		#region IReadOnlyEntity

		#pragma warning disable 0436

		[XmlIgnore]
		public object Tag { get; set; }

		#pragma warning restore 0436

		#endregion
	}
}
