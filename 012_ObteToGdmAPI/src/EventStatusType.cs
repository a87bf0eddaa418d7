/*
 * Holds one event status record (id, code, name, system flag, owning EventType and the caller's
 * Permission) and converts it to and from xml and json. Serialization and Clone both go through
 * CopyFrom. CopyFrom deep-copies the Type with its Clone and replaces a null Type with a new
 * EventType, so a copied object never shares its Type with the source and never lacks one.
 * Permission starts as FullControl and can be changed only from inside the assembly or a derived
 * type.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Reflection;
using System.Collections.Generic;
using System.Xml;
using System.Linq;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using static ObteTo.Gdm.Core.Strings;
using static ObteTo.Gdm.Base.BaseGlobals;
using static ObteTo.Gdm.Base.BaseExtensions;
using static System.Reflection.BindingFlags;

namespace ObteTo.Gdm.API
{
	[Serializable, DataContract, ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(_EventStatusType)), Guid("D12452A0-78F8-41f5-A9AE-FA8D4A3DCBBC"), XmlType(Namespace = "java:com.lorvidex.types.type")]
	public class EventStatusType : IEntity<EventStatusType>, IReadOnlyEntity<EventStatusType>, IReplicable, IPermission, IId, IMetaType, _EventStatusType
	{
		int _Id;

		[DataMember] [GdmElement(GdmElementFlags.AddUpdate | GdmElementFlags.SelectReadOnly)]
		public int Id
		{
			get { return _Id; }
			set { _Id = value; }
		}

		string _Code;

		[XmlElement(IsNullable = true)]
		[DataMember] [GdmElement(GdmElementFlags.AddUpdate | GdmElementFlags.SelectReadOnly)]
		public string Code
		{
			get { return _Code; }
			set { _Code = value; }
		}

		string _Name;

		[XmlElement(IsNullable = true)]
		[DataMember] [GdmElement(GdmElementFlags.AddUpdate | GdmElementFlags.SelectReadOnly)]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		EventType _Type;

		[XmlElement(IsNullable = true)] [DataMember] [GdmElement(GdmElementFlags.AddUpdate | GdmElementFlags.Select)]
		public EventType Type
		{
			get { return _Type; }
			set { _Type = value; }
		}

		bool _IsSystem;

		[DataMember] [GdmElement(GdmElementFlags.AddUpdate | GdmElementFlags.SelectReadOnly)]
		public bool IsSystem
		{
			get { return _IsSystem; }
			set { _IsSystem = value; }
		}

		/// <summary>
		/// Every new object starts with FullControl until CopyFrom or the protected internal setter
		/// replaces it.
		/// </summary>
		Permission _Permission = Permission.FullControl;

		Permission IPermission.Permission { get { return this.Permission; } set { this.Permission = value; } }

		[XmlIgnore] [GdmElement(GdmElementFlags.SelectRead)] public Permission Permission
		{
			get { return _Permission; }
			protected internal set { _Permission = value; }
		}

		[XmlIgnore] [GdmElement(GdmElementFlags.SelectReadOnly)]
		public string PermissionText { get { return Permission.GetPermissionText(); } }

		/// <summary>
		/// True only when every bit of the requested flags is also set here, so asking for a
		/// combination of two flags gives false if either one is missing.
		/// </summary>
		public bool HasPermission(Permission permission) { return (Permission & permission) == permission; }

		public string DisplayName { get { return this.GetDisplayName(); } }

		[XmlIgnore] [GdmElement(GdmElementFlags.SelectReadOnly)]
		public string Uri { get { return "eventstatustype://" + Code; } set { } }

		/// <summary>
		/// CopyFrom does not copy Tag, so a Clone starts with a null Tag and FromXml or FromJson
		/// leave this object's Tag as it was.
		/// </summary>
		[XmlIgnore] public object Tag { get; set; }


		public virtual string ToXml() { return ConvertToXml(this); }

		/// <summary>
		/// Deserializes into a temporary object, then copies its fields over this one so existing
		/// references stay valid. Permission is not in the xml or json, so it is kept.
		/// </summary>
		public virtual void FromXml(string xml) { var permission = _Permission; this.CopyFrom(ConvertFromXml<EventStatusType>(xml)); _Permission = permission; }

		public virtual string ToJson() { return ConvertToJson(this); }

		public virtual void FromJson(string json) { var permission = _Permission; this.CopyFrom(ConvertFromJson<EventStatusType>(json)); _Permission = permission; }


		public EventStatusType() { }

		/// <summary>
		/// Id stays 0, IsSystem false and Permission FullControl; type is stored as given, not
		/// cloned, and may be null.
		/// </summary>
		public EventStatusType(string code, string name, EventType type)
		{
			_Code = code;
			_Name = name;
			_Type = type;
		}

		public EventStatusType Clone()
		{
			var copy = new EventStatusType();
			this.CopyTo(copy);
			return copy;
		}

		public virtual void CopyFrom(EventStatusType type)
		{
			_Id = type.Id;
			_Code = type.Code;
			_Name = type.Name;
			_Permission = type.Permission;
			_IsSystem = type.IsSystem;
			// Cloning keeps the copy independent of the source's Type, and a null source Type
			// becomes an empty EventType, so after any copy Type is non-null.
			_Type = !(type.Type is null) ? type.Type.Clone() : new EventType();
		}

		public virtual void CopyTo(EventStatusType type) { type.CopyFrom(this); }

		/// <summary>
		/// Clears this record's Id and, when a Type is set, cascades the reset into it, so both
		/// levels go back to unsaved ids together.
		/// </summary>
		public virtual void ResetIds()
		{
			_Id = 0;
			_Type?.ResetIds();
		}
	}
}
