/*
 * Describes a live window as strings for start, end, node, roll time and time zone, plus an
 * integer number of snap minutes, and serializes these to XML and JSON through shared helpers.
 * Each From method parses into a temporary object and copies all six fields onto this instance
 * with CopyFrom. Clone and CopyTo rely on the same CopyFrom. The four-argument constructor leaves
 * RollTime and TimeZone null, so callers must set them separately when they are needed.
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
	[GuidAttribute("43682D33-CBDC-4075-9EAE-01155EC21AFF")]
[ComDefaultInterface(typeof(_LiveInformation))]
[ClassInterface(ClassInterfaceType.None)]
	public	class	LiveInformation : IEntity<LiveInformation>, _LiveInformation
	{
		private	String _Start;
		private	String _End;
		private	String _Node;
		private	Int32 _SnapMinutes;
		private	String _RollTime;
		private	String _TimeZone;

		public	virtual	String ToXml()
		{
			return (BaseGlobals.ConvertToXml<LiveInformation>(this));
		}

		public	virtual	void FromXml(String xml)
		{
			this.CopyFrom(BaseGlobals.ConvertFromXml<LiveInformation>(xml));
		}
		public	virtual	String ToJson()
		{
			return (BaseGlobals.ConvertToJson<LiveInformation>(this));
		}

		public	virtual	void FromJson(String json)
		{
			this.CopyFrom(BaseGlobals.ConvertFromJson<LiveInformation>(json));
		}


		public	LiveInformation Clone()
		{
			LiveInformation info = new	LiveInformation();
			this.CopyTo(info);
			return (info);
		}

		public	virtual	void CopyFrom(LiveInformation info)
		{
			// All six saved fields are copied. Tag is not, so clones and deserialized updates keep
			// their own Tag.
			_Start = info.Start;
			_End = info.End;
			_Node = info.Node;
			_SnapMinutes = info.SnapMinutes;
			_RollTime = info.RollTime;
			_TimeZone = info.TimeZone;
		}

		public	virtual	void CopyTo(LiveInformation info)
		{
			info.CopyFrom(this);
		}

		[XmlElement(IsNullable=true)]
		[DataMember()]
		[GdmElement(GdmElementFlags.Save)]
		public	String Start
		{
			get { return (_Start);	}
			set { _Start = value; }
		}

		[XmlElement(IsNullable=true)]
		[DataMember()]
		[GdmElement(GdmElementFlags.Save)]
		public	String End
		{
			get { return (_End);	}
			set { _End = value; }
		}

		[XmlElement(IsNullable=true)]
		[DataMember()]
		[GdmElement(GdmElementFlags.Save)]
		public	String Node
		{
			get { return (_Node);	}
			set { _Node = value; }
		}

		/// <summary>
		/// SnapMinutes has no XmlElement attribute and, as an Int32, is written even when 0. The
		/// code places no range on it.
		/// </summary>
		[DataMember()]
		[GdmElement(GdmElementFlags.Save)]
		public	Int32 SnapMinutes
		{
			get { return (_SnapMinutes);	}
			set { _SnapMinutes = value; }
		}

		[XmlElement(IsNullable=true)]
		[DataMember()]
		[GdmElement(GdmElementFlags.Save)]
		public	String RollTime
		{
			get { return (_RollTime);	}
			set { _RollTime = value; }
		}

		[XmlElement(IsNullable=true)]
		[DataMember()]
		[GdmElement(GdmElementFlags.Save)]
		public	String TimeZone
		{
			get { return (_TimeZone);	}
			set { _TimeZone = value; }
		}

		private	object _Tag;
		[XmlIgnore()]
		public	object Tag
		{
			get { return (_Tag); }
			set { _Tag = value; }
		}
		public 	LiveInformation()
		{
		}

		/// <summary>
		/// Stores the arguments exactly as given: the start and end strings are not parsed, and
		/// snapMinutes is not checked, so a negative value is kept as is.
		/// </summary>
		public 	LiveInformation(String start, String end, String node, Int32 snapMinutes)
		{
			_Start = start;
			_End = end;
			_Node = node;
			_SnapMinutes = snapMinutes;
		}
	}
}
