/*
 * Represents one identity as a code string and a type string, with XML and JSON round trips
 * through shared conversion helpers. FromXml and FromJson parse into a temporary Identity and copy
 * its Code and Type onto this object through CopyFrom, which also backs Clone and CopyTo.
 * Identities uses these two strings for searching and sorting, comparing them without regard to
 * case.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using System.Xml.Serialization;
using ObteTo;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Base.API;
using ObteTo.Gdm.Core;
using System.Collections.Generic;

namespace ObteTo.Gcb.API
{
	/// <summary>
	/// Identity Type/Code pair
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType(Namespace="java:com.lorvidex.curvebuilder.entity")]
	[GuidAttribute("2933950B-EDFE-4953-AB9A-784868D41E82")]
[ComDefaultInterface(typeof(_Identity))]
[ClassInterface(ClassInterfaceType.None)]
	public	class	Identity : IEntity<Identity>, _Identity
	{
		private	String _Code;
		private	String _Type;

		public	virtual	String ToXml()
		{
			return (BaseGlobals.ConvertToXml<Identity>(this));
		}

		public	virtual	void FromXml(String xml)
		{
			this.CopyFrom(BaseGlobals.ConvertFromXml<Identity>(xml));
		}
		public	virtual	String ToJson()
		{
			return (BaseGlobals.ConvertToJson<Identity>(this));
		}

		public	virtual	void FromJson(String json)
		{
			this.CopyFrom(BaseGlobals.ConvertFromJson<Identity>(json));
		}


		public	Identity Clone()
		{
			Identity info = new	Identity();
			this.CopyTo(info);
			return (info);
		}

		public	virtual	void CopyFrom(Identity identity)
		{
			// Copies Code and Type only. Tag stays with the original object, and a null identity
			// throws on first access.
			_Code = identity.Code;
			_Type = identity.Type;
		}

		public	virtual	void CopyTo(Identity identity)
		{
			identity.CopyFrom(this);
		}

		/// <summary>
		/// Curve Code
		/// </summary>
		[XmlElement(IsNullable=true)]
		[DataMember()]
		[GdmElement(GdmElementFlags.Save)]
		public	String Code
		{
			get { return (_Code);	}
			set { _Code = value; }
		}

		/// <summary>
		/// Curve Type
		/// </summary>
		[XmlElement(IsNullable=true)]
		[DataMember()]
		[GdmElement(GdmElementFlags.Save)]
		public	String Type
		{
			get { return (_Type);	}
			set { _Type = value; }
		}

		private	object _Tag;
		[XmlIgnore()]
		public	object Tag
		{
			get { return (_Tag); }
			set { _Tag = value; }
		}
		public 	Identity()
		{
		}

		/// <summary>
		/// Stores both values as given with no validation, so either may be null. The chained
		/// this() adds no further setup.
		/// </summary>
		public 	Identity(String code, String type) : this()
		{
			_Code = code;
			_Type = type;
		}
	}
}
