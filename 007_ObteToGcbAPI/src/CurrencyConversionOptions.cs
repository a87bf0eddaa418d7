/*
 * Holds one currency conversion setting, a DateMatch value, and moves it to and from XML and JSON
 * through shared conversion helpers. FromXml and FromJson parse into a temporary instance and then
 * copy its field onto this one, so the existing object is updated in place. Clone and CopyTo reuse
 * the same CopyFrom, which makes CopyFrom the single place that decides which fields travel. Tag
 * is excluded from XML and is never copied.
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
using System.Collections.Generic;

namespace ObteTo.Gcb.API
{
	[Serializable]
	[DataContract]
	[XmlType(Namespace="java:com.obteto.conversion")]
	[GuidAttribute("BC3A693B-58CB-4DC3-B436-F7FC78682ACC")]
[ComDefaultInterface(typeof(_CurrencyConversionOptions))]
[ClassInterface(ClassInterfaceType.None)]
	public	class	CurrencyConversionOptions : IEntity<CurrencyConversionOptions>, _CurrencyConversionOptions
	{
		private	DateMatch _DateMatch;

		public	virtual	String ToXml()
		{
			return (BaseGlobals.ConvertToXml<CurrencyConversionOptions>(this));
		}

		public	virtual	void FromXml(String xml)
		{
			// Keeps this instance and overwrites only DateMatch from the parsed copy, so Tag is
			// left as it was.
			this.CopyFrom(BaseGlobals.ConvertFromXml<CurrencyConversionOptions>(xml));
		}
		public	virtual	String ToJson()
		{
			return (BaseGlobals.ConvertToJson<CurrencyConversionOptions>(this));
		}

		public	virtual	void FromJson(String json)
		{
			this.CopyFrom(BaseGlobals.ConvertFromJson<CurrencyConversionOptions>(json));
		}


		public	CurrencyConversionOptions Clone()
		{
			CurrencyConversionOptions info = new	CurrencyConversionOptions();
			this.CopyTo(info);
			return (info);
		}

		public	virtual	void CopyFrom(CurrencyConversionOptions info)
		{
			// Only DateMatch is copied, and a null info throws here. A field added later must also
			// be added here, or Clone, CopyTo and both From methods will drop it.
			_DateMatch = info.DateMatch;
		}

		public	virtual	void CopyTo(CurrencyConversionOptions info)
		{
			info.CopyFrom(this);
		}

		[XmlElement()]
		[DataMember()]
		[GdmElement(GdmElementFlags.Save)]
		public	DateMatch DateMatch
		{
			get { return (_DateMatch);	}
			set { _DateMatch = value; }
		}

		private	object _Tag;
		[XmlIgnore()]
		public	object Tag
		{
			get { return (_Tag); }
			set { _Tag = value; }
		}
	}
}
