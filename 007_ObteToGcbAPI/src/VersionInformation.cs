/*
 * Records one version of a named item: its number, deploy state, who changed it, when and why,
 * approval and lock flags, build time, message, exception text and two status values. It
 * serializes to XML and JSON through shared helpers. The From methods copy a parsed temporary onto
 * this instance through CopyFrom, which Clone and CopyTo also use. Two pairs of properties share
 * one field each: ModifiedDate with its string form, and VersionState with its integer form.
 * Serializers therefore see a string and an int, while code works with DateTime and DeployState.
 * Id mirrors Version and ignores writes.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using System.Xml.Serialization;
using ObteTo;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System.Collections.Generic;

namespace ObteTo.Gcb.API
{
	[Serializable]
	[DataContract]
	[XmlType(Namespace="java:com.lorvidex.data")]
	[GuidAttribute("B8F2ED48-8A1F-427E-835F-B72BFA3659C8")]
[ComDefaultInterface(typeof(_VersionInformation))]
[ClassInterface(ClassInterfaceType.None)]
	public	class	VersionInformation : IEntity<VersionInformation>, IVersioningInfo, IId, IModifierInfo, _VersionInformation
	{
		private	String _Name;
		private	Int32 _Version;
		private	Int32 _VersionState;
		private	DateTime _ModifiedDate;
		private	String _ModifiedBy;
		private	String _ModifiedReason;
		private	Boolean _Approved;
		private	Boolean _Locked;
		private	String _BuildTime;
		private	String _Exception;
		private	String _Message;
		private	CurveStatus _Status;
		private	QualityStatus _QualityStatus;

		public	virtual	String ToXml()
		{
			return (BaseGlobals.ConvertToXml<VersionInformation>(this));
		}

		public	virtual	void FromXml(String xml)
		{
			this.CopyFrom(BaseGlobals.ConvertFromXml<VersionInformation>(xml));
		}
		public	virtual	String ToJson()
		{
			return (BaseGlobals.ConvertToJson<VersionInformation>(this));
		}

		public	virtual	void FromJson(String json)
		{
			this.CopyFrom(BaseGlobals.ConvertFromJson<VersionInformation>(json));
		}


		public	VersionInformation Clone()
		{
			VersionInformation info = new	VersionInformation();
			this.CopyTo(info);
			return (info);
		}

		public	virtual	void CopyFrom(VersionInformation info)
		{
			_Name = info.Name;
			_ModifiedBy = info.ModifiedBy;
			// Reading ModifiedDate passes the stored value through GetSerializableDateTime, and
			// assigning it passes the value through GetLocalDateTime. Each copy therefore runs the
			// date through both helpers.
			_ModifiedDate = info.ModifiedDate;
			_ModifiedReason = info.ModifiedReason;
			_Version = info.Version;
			// Copies the raw integer rather than the enum, so a state number with no DeployState
			// member survives the copy unchanged.
			_VersionState = info.VersionStateAsInt;
			_Approved = info.Approved;
			_Locked = info.Locked;
			_Message = info.Message;
			_Exception = info.Exception;
			_BuildTime = info.BuildTime;
			_Status = info.Status;
			_QualityStatus = info.QualityStatus;
		}

		public	virtual	void CopyTo(VersionInformation info)
		{
			info.CopyFrom(this);
		}

		/// <summary>
		/// Id has no DataMember and is XmlIgnore, so those serializers do not write it. Its setter
		/// discards the value, so collection lookups and sorts by Id actually work on Version.
		/// </summary>
		[XmlIgnore()]
		[GdmElement(GdmElementFlags.Save)]
		public	Int32 Id
		{
			get { return Version; }
			set {}
		}

		[XmlElement(IsNullable=true)]
		[DataMember()]
		[GdmElement(GdmElementFlags.Save)]
		public	String Name
		{
			get { return (_Name);	}
			set { _Name = value; }
		}

		[XmlElement("ModifiedDate", IsNullable=true)]
		[DataMember(Name="ModifiedDate")]
		[GdmElement(GdmElementFlags.Save)]
		public	String ModifiedDateAsString
		{
			// Formats the date as day-month-year with 24-hour time, so day 5 of month 3 at
			// 14:07:09 gives "05-03-" followed by the four-digit year and " 14:07:09". The setter
			// parses text back through CoreGlobals.ParseDateTime, which then feeds the
			// ModifiedDate setter.
			get { return (ModifiedDate.ToString("dd-MM-yyyy HH:mm:ss"));	}
			set { ModifiedDate = CoreGlobals.ParseDateTime(value); }
		}

		[XmlIgnore()]
		[GdmElement(GdmElementFlags.Save)]
		public	DateTime ModifiedDate
		{
			// What is read back is the output of GetSerializableDateTime, not the assigned value
			// itself, because assignment already stored the result of GetLocalDateTime.
			get { return (CoreGlobals.GetSerializableDateTime(_ModifiedDate));	}
			set { _ModifiedDate = CoreGlobals.GetLocalDateTime(value); }
		}

		[XmlElement(IsNullable=true)]
		[DataMember()]
		[GdmElement(GdmElementFlags.Save)]
		public	String ModifiedBy
		{
			get { return (_ModifiedBy);	}
			set { _ModifiedBy = value; }
		}

		[XmlElement(IsNullable=true)]
		[DataMember()]
		[GdmElement(GdmElementFlags.Save)]
		public	String ModifiedReason
		{
			get { return (_ModifiedReason);	}
			set { _ModifiedReason = value; }
		}

		[DataMember()]
		[GdmElement(GdmElementFlags.Save)]
		public	Int32 Version
		{
			get { return (_Version);	}
			set { _Version = value; }
		}

		/// <summary>
		/// Serialized under the name VersionState as a plain int. The enum-typed VersionState
		/// property stays out of XML, yet both properties share _VersionState.
		/// </summary>
		[XmlElement("VersionState")]
		[DataMember(Name="VersionState")]
		[GdmElement(GdmElementFlags.Save)]
		public	Int32 VersionStateAsInt
		{
			get { return ((Int32)_VersionState);	}
			set { _VersionState = value; }
		}

		/// <summary>
		/// The interface's State maps onto VersionState, so setting it through IVersioningInfo
		/// changes the same integer field.
		/// </summary>
		Gdm.Base.DeployState IVersioningInfo.State { get => VersionState; set => VersionState = value; }
		[XmlIgnore()]
		[GdmElement(GdmElementFlags.Save)]
		public	DeployState VersionState
		{
			// The cast does not check the range, so an integer with no matching DeployState member
			// comes back as an unnamed enum value.
			get { return ((DeployState)_VersionState);	}
			set { _VersionState = (Int32)value; }
		}

		[XmlElement(IsNullable=true)]
		[DataMember()]
		[GdmElement(GdmElementFlags.Save)]
		public	String Message
		{
			get { return (_Message);	}
			set { _Message = value; }
		}

		[XmlElement(IsNullable=true)]
		[DataMember()]
		[GdmElement(GdmElementFlags.Save)]
		public	String Exception
		{
			get { return (_Exception);	}
			set { _Exception = value; }
		}

		[XmlElement(IsNullable=true)]
		[DataMember()]
		[GdmElement(GdmElementFlags.Save)]
		public	String BuildTime
		{
			get { return (_BuildTime);	}
			set { _BuildTime = value; }
		}

		[XmlElement()]
		[DataMember()]
		[GdmElement(GdmElementFlags.Save)]
		public	Boolean Approved
		{
			get { return (_Approved);	}
			set { _Approved = value; }
		}

		[XmlElement()]
		[DataMember()]
		[GdmElement(GdmElementFlags.Save)]
		public	Boolean Locked
		{
			get { return (_Locked);	}
			set { _Locked = value; }
		}

		[XmlElement()]
		[DataMember()]
		[GdmElement(GdmElementFlags.Save)]
		public	CurveStatus Status
		{
			get { return (_Status);	}
			set { _Status = value; }
		}

		[XmlElement()]
		[DataMember()]
		[GdmElement(GdmElementFlags.Save)]
		public	QualityStatus QualityStatus
		{
			get { return (_QualityStatus);	}
			set { _QualityStatus = value; }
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
