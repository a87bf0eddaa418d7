/*
 * Serializable record of one user session (id, user name, start and last access times, IP address,
 * client name) plus a free-form Tag, exposed to COM through _SessionInfo. XML, JSON and cloning
 * all pass through CopyFrom: FromXml and FromJson deserialize into a temporary SessionInfo and
 * copy its values into this instance, and Clone copies into a new instance through CopyTo. The two
 * times are converted through CoreGlobals on every read and write. Several properties are
 * serialized under names that differ from the property names.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
	partial interface _SessionInfo
	{
		[_Version("API", "3.10.6126.0")]
		string ToXml();

		[_Version("API", "3.10.6126.0")]
		void FromXml(string xml);

		[_Version("API", "3.15.6263.0")]
		string ToJson();

		[_Version("API", "3.15.6263.0")]
		void FromJson(string json);

		[_Version("API", "3.10.6126.0")]
		new SessionInfo Clone();

		[_Version("API", "3.10.6126.0")]
		void CopyTo(SessionInfo license);
	}

	[Serializable]
	[DataContract]
	[Guid("CE856A05-093F-4D8D-A4DB-A038615837AF")]
	[XmlType(Namespace = "java:com.lorvidex.license")]
	[ComDefaultInterface(typeof(_SessionInfo))]
	[ClassInterface(ClassInterfaceType.None)]
	public class SessionInfo : IEntity<SessionInfo>, IReadOnlyEntity<SessionInfo>, ICloneable<SessionInfo>, ICopyable<SessionInfo>, IReplicable, _SessionInfo
	{
		private string _Id;
		private string _Username;
		private DateTime _StartTime;
		private DateTime _LastAccessTime;
		private string _IPAddress;
		private string _ClientName;
		private object _Tag;

		#region ## overriden_methods ##
		public virtual string ToXml()
		{
			return (BaseGlobals.ConvertToXml(this));
		}

		public virtual void FromXml(string xml)
		{
			// The values are copied into this instance instead of replacing it, so existing
			// references to the object see the new values.
			CopyFrom(BaseGlobals.ConvertFromXml<SessionInfo>(xml));
		}

		public virtual string ToJson()
		{
			return (BaseGlobals.ConvertToJson(this));
		}

		public virtual void FromJson(string json)
		{
			CopyFrom(BaseGlobals.ConvertFromJson<SessionInfo>(json));
		}

		public SessionInfo Clone()
		{
			var session = new SessionInfo();
			CopyTo(session);

			return (session);
		}

		/// <summary>
		/// Tag is not copied, so clones and deserialized values leave the target's Tag as it was;
		/// the times are copied through their getters, so they pass the setter conversion again on
		/// the way in.
		/// </summary>
		public virtual void CopyFrom(SessionInfo session)
		{
			_Id = session.Id;
			_Username = session.Username;
			_StartTime = session.StartTime;
			_LastAccessTime = session.LastAccessTime;
			_IPAddress = session.IPAddress;
			_ClientName = session.ClientName;
		}

		/// <summary>
		/// The parameter named license is the target, and the copy is done by the target's
		/// CopyFrom, so a subclass override of CopyFrom decides what gets copied.
		/// </summary>
		public virtual void CopyTo(SessionInfo license)
		{
			license.CopyFrom(this);
		}
		#endregion

		#region ## properties ##
		[DataMember]
		[GdmElement(GdmElementFlags.Raw)]
		[XmlElement(IsNullable = true)]
		public string Id
		{
			get { return (_Id); }
			set { _Id = value; }
		}

		[DataMember]
		[GdmElement(GdmElementFlags.Raw)]
		[XmlElement(IsNullable = true)]
		public string Username
		{
			get { return (_Username); }
			set { _Username = value; }
		}

		[DataMember]
		[GdmElement(GdmElementFlags.Raw)]
		[XmlElement(IsNullable = false)]
		public DateTime StartTime
		{
			// The field holds the value after GetLocalDateTime; each read converts it again with
			// GetSerializableDateTime, so serializers and Compare see the converted value, not the
			// raw field.
			get { return (ObteTo.Gdm.Core.CoreGlobals.GetSerializableDateTime(_StartTime)); }
			set { _StartTime = ObteTo.Gdm.Core.CoreGlobals.GetLocalDateTime(value); }
		}

		/// <summary>
		/// On the wire this is AccessTime in both the data-contract and the XML form; renaming the
		/// property leaves that name unchanged.
		/// </summary>
		[DataMember(Name = "AccessTime")]
		[GdmElement(GdmElementFlags.Raw)]
		[XmlElement("AccessTime", IsNullable = false)]
		public DateTime LastAccessTime
		{
			get { return (ObteTo.Gdm.Core.CoreGlobals.GetSerializableDateTime(_LastAccessTime)); }
			set { _LastAccessTime = ObteTo.Gdm.Core.CoreGlobals.GetLocalDateTime(value); }
		}

		[DataMember(Name = "Ipaddress")]
		[GdmElement(GdmElementFlags.Raw)]
		[XmlElement("Ipaddress", IsNullable = true)]
		public string IPAddress
		{
			get { return (_IPAddress); }
			set { _IPAddress = value; }
		}

		/// <summary>
		/// Serialized as ApplicationType; if that name changes, XML or JSON written under the old
		/// name will no longer fill this property.
		/// </summary>
		[DataMember(Name = "ApplicationType")]
		[GdmElement(GdmElementFlags.Raw)]
		[XmlElement("ApplicationType", IsNullable = true)]
		public string ClientName
		{
			get { return (_ClientName); }
			set { _ClientName = value; }
		}

		/// <summary>
		/// Excluded from XML by XmlIgnore and from data-contract output because it has no
		/// DataMember.
		/// </summary>
		[XmlIgnore]
		public object Tag
		{
			get { return (_Tag); }
			set { _Tag = value; }
		}
		#endregion
	}
}
