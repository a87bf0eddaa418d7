/*
 * Carries a curve time as free-form strings for time, time zone and calendar, plus an integer
 * offset, and serializes itself to XML and JSON through shared helpers. Deserializing builds a
 * temporary CurveTime and copies its four fields onto this instance through CopyFrom. Clone and
 * CopyTo use the same CopyFrom, so it decides what a copy contains. ToString exposes only the time
 * string.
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
	[XmlType(Namespace="java:com.lorvidex.curvebuilder.define")]
	[GuidAttribute("AB0713CC-8CA9-48C2-83B7-9830F6AD7B90")]
[ComDefaultInterface(typeof(_CurveTime))]
[ClassInterface(ClassInterfaceType.None)]
	public	class	CurveTime : IEntity<CurveTime>, _CurveTime
	{
		private	String _Time;
		private	String _TimeZone;
		private	Int32 _Offset;
		private	String _Calendar;

		public	virtual	String ToXml()
		{
			return (BaseGlobals.ConvertToXml<CurveTime>(this));
		}

		public	virtual	void FromXml(String xml)
		{
			this.CopyFrom(BaseGlobals.ConvertFromXml<CurveTime>(xml));
		}
		public	virtual	String ToJson()
		{
			return (BaseGlobals.ConvertToJson<CurveTime>(this));
		}

		public	virtual	void FromJson(String json)
		{
			this.CopyFrom(BaseGlobals.ConvertFromJson<CurveTime>(json));
		}


		public	CurveTime Clone()
		{
			CurveTime info = new	CurveTime();
			this.CopyTo(info);
			return (info);
		}

		public	virtual	void CopyFrom(CurveTime info)
		{
			// All four saved fields are copied. Tag is not, so a clone starts with a null Tag.
			_Time = info.Time;
			_Offset = info.Offset;
			_Calendar = info.Calendar;
			_TimeZone = info.TimeZone;
		}

		public	virtual	void CopyTo(CurveTime info)
		{
			info.CopyFrom(this);
		}

		[XmlElement(IsNullable=true)]
		[DataMember()]
		[GdmElement(GdmElementFlags.Save)]
		public	String Time
		{
			get { return (_Time);	}
			set { _Time = value; }
		}

		/// <summary>
		/// Offset has no XmlElement attribute, so the XML serializer uses its default element. As
		/// an Int32 it is always written, as 0 when never set.
		/// </summary>
		[DataMember()]
		[GdmElement(GdmElementFlags.Save)]
		public	Int32 Offset
		{
			get { return (_Offset);	}
			set { _Offset = value; }
		}

		[XmlElement(IsNullable=true)]
		[DataMember()]
		[GdmElement(GdmElementFlags.Save)]
		public	String TimeZone
		{
			get { return (_TimeZone);	}
			set { _TimeZone = value; }
		}

		[XmlElement(IsNullable=true)]
		[DataMember()]
		[GdmElement(GdmElementFlags.Save)]
		public	String Calendar
		{
			get { return (_Calendar);	}
			set { _Calendar = value; }
		}

		public	override	String ToString()
		{
			// Returns null when Time was never set, so callers that display or concatenate it must
			// handle that.
			return (_Time);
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
