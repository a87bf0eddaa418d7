/*
 * Holds the metadata of a transform: identity, category, name and description, format id, system
 * flag, versioning and modification details, a permission set and a runtime Tag. XML and JSON go
 * through BaseGlobals. The From methods deserialize a temporary instance and copy it in with
 * CopyFrom, which is the one list of fields that carry over between instances; Tag isn't on it.
 * Some members are derived rather than stored: Uri is built from Code with the "transform" scheme
 * and ignores assignment, and the IVersioningInfo state always reads ReadOnly. Permission starts
 * as ReadWrite | Delete, and outside the assembly it can be set only through IPermission.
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
	/// Represents a Transform
	/// </summary>
	[Serializable, DataContract
		, Guid("5AE18668-8DD0-4CFC-B760-844E660B39DE")
		, ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(_TransformInfo))
		, XmlType(Namespace = "java:com.lorvidex.transform")
	]
	public class TransformInfo : IEntity<TransformInfo>, IReadOnlyEntity<TransformInfo>, IMetaType, IUri, IPermission, IVersioningInfo, IModifierInfo, _TransformInfo
	{
		#region Data Members
		private int _Id;
		private string _Category;
		private string _Code;
		private string _Name;
		private string _Description;
		private int _FormatId;
		private bool _IsSystem;
		private string _ModifiedBy;
		private string _ModifiedReason;
		private DateTime _ModifiedDate;
		private int _Version;
		private bool _EnableVersioning;
		private Object _Tag;
		#endregion Data Members

		#region Methods
		public virtual string ToXml()
		{
			return BaseGlobals.ConvertToXml(this);
		}

		public virtual void FromXml(string xml)
		{
			CopyFrom(BaseGlobals.ConvertFromXml<TransformInfo>(xml));
		}

		public virtual string ToJson()
		{
			return BaseGlobals.ConvertToJson(this);
		}

		public virtual void FromJson(string json)
		{
			CopyFrom(BaseGlobals.ConvertFromJson<TransformInfo>(json));
		}

		/// <summary>
		/// CopyTo dispatches to CopyFrom(TransformInfo), so the copy gets every field CopyFrom
		/// lists, Permission included, but not Tag.
		/// </summary>
		public TransformInfo Clone()
		{
			var transform = new TransformInfo();
			CopyTo(transform);

			return transform;
		}

		/// <summary>
		/// Reads the source through its properties and writes the backing fields directly, so
		/// ModifiedDate arrives exactly as the source getter returns it.
		/// </summary>
		public virtual void CopyFrom(TransformInfo transform)
		{
			_Id = transform.Id;
			_Category = transform.Category;
			_Code = transform.Code;
			_Name = transform.Name;
			_Description = transform.Description;
			_FormatId = transform.FormatId;
			_IsSystem = transform.IsSystem;
			_ModifiedBy = transform.ModifiedBy;
			_ModifiedReason = transform.ModifiedReason;
			_ModifiedDate = transform.ModifiedDate;
			_Version = transform.Version;
			_EnableVersioning = transform.EnableVersioning;

			// Copied through the field because Permission has a protected internal setter. This
			// line is how permissions move with FromXml, FromJson and Clone.
			_Permission = transform.Permission;
		}

		public virtual void CopyTo(TransformInfo transform)
		{
			transform.CopyFrom(this);
		}

		#endregion Methods

		#region Properties 
		/// <summary>
		/// Gets or sets:
		/// Id
		/// </summary>
		[DataMember, GdmElement(GdmElementFlags.Export | GdmElementFlags.Import)]
		public int Id
		{
			get { return _Id; }
			set { _Id = value; }
		}

		/// <summary>
		/// Gets or sets:
		/// Category
		/// </summary>
		[DataMember, XmlElement(IsNullable = true), GdmElement(GdmElementFlags.Export | GdmElementFlags.Import)]
		public string Category
		{
			get { return _Category; }
			set { _Category = value; }
		}

		/// <summary>
		/// Gets or sets:
		/// Code
		/// </summary>
		[DataMember, XmlElement(IsNullable = true), GdmElement(GdmElementFlags.Export | GdmElementFlags.Import)]
		public string Code
		{
			get { return _Code; }
			set { _Code = value; }
		}

		/// <summary>
		/// Gets or sets:
		/// Name
		/// </summary>
		[DataMember, XmlElement(IsNullable = true), GdmElement(GdmElementFlags.Export | GdmElementFlags.Import)]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		/// <summary>
		/// Gets or sets:
		/// Description
		/// </summary>
		[DataMember, XmlElement(IsNullable = true), GdmElement(GdmElementFlags.Export | GdmElementFlags.Import)]
		public string Description
		{
			get { return _Description; }
			set { _Description = value; }
		}

		/// <summary>
		/// Gets or sets:
		/// FormatId
		/// </summary>
		[DataMember, GdmElement(GdmElementFlags.Export | GdmElementFlags.Import)]
		public int FormatId
		{
			get { return _FormatId; }
			set { _FormatId = value; }
		}

		/// <summary>
		/// Gets or sets:
		/// IsSystem
		/// </summary>
		[DataMember, GdmElement(GdmElementFlags.Export | GdmElementFlags.Import)]
		public bool IsSystem
		{
			get { return _IsSystem; }
			set { _IsSystem = value; }
		}

		/// <summary>
		/// Gets or sets:
		/// Version
		/// </summary>
		[DataMember, GdmElement(GdmElementFlags.Export | GdmElementFlags.Import)]
		public int Version
		{
			get { return _Version; }
			set { _Version = value; }
		}

		/// <summary>
		/// Gets or sets:
		/// EnableVersioning
		/// </summary>
		[DataMember, GdmElement(GdmElementFlags.Export | GdmElementFlags.Import)]
		public bool EnableVersioning
		{
			get { return _EnableVersioning; }
			set { _EnableVersioning = value; }
		}

		/// <summary>
		/// Gets or sets:
		/// ModifiedBy
		/// </summary>
		[DataMember, XmlElement(IsNullable = true), GdmElement(GdmElementFlags.Export | GdmElementFlags.Import)]
		public string ModifiedBy
		{
			get { return _ModifiedBy; }
			set { _ModifiedBy = value; }
		}

		/// <summary>
		/// Gets or sets:
		/// ModifiedReason
		/// </summary>
		[DataMember, XmlElement(IsNullable = true), GdmElement(GdmElementFlags.Export | GdmElementFlags.Import)]
		public string ModifiedReason
		{
			get { return _ModifiedReason; }
			set { _ModifiedReason = value; }
		}

		/// <summary>
		/// Gets or sets:
		/// ModifiedDate
		/// </summary>
		[DataMember, XmlElement(IsNullable = false), GdmElement(GdmElementFlags.Export | GdmElementFlags.Import)]
		public DateTime ModifiedDate
		{
			// Incoming values are stored through GetLocalDateTime, and outgoing values pass
			// through GetSerializableDateTime, so both callers and serializers see the converted
			// form.
			get { return CoreGlobals.GetSerializableDateTime(_ModifiedDate); }
			set { _ModifiedDate = CoreGlobals.GetLocalDateTime(value); }
		}

		#region IVersioningInfo
		/// <summary>
		/// Gets or sets:
		/// State
		/// </summary>
		[XmlIgnore]
		DeployState IVersioningInfo.State
		{
			get { return DeployState.ReadOnly; }  //  native Transforms cannot be modified by users !
			// Assignments are discarded, so the state can never leave ReadOnly.
			set { }
		}
		#endregion IVersioningInfo

		#region IPermission
		/// <summary>
		/// Gets or sets:
		/// Permission
		/// </summary>
		Permission IPermission.Permission
		{
			// The explicit implementation gives interface callers a public setter over the
			// protected internal one below.
			get { return Permission; }
			set { Permission = value; }
		}

		/// <summary>
		/// Gets or sets:
		/// Permission
		/// </summary>
		[XmlIgnore, 
		 GdmElement(GdmElementFlags.Export)]
		public Permission Permission
		{
			// XmlIgnore keeps the permission out of XML, and the GdmElement flags mark it for
			// export only, not import.
			get { return _Permission; }
			protected internal set { _Permission = value; }
		}

		/// <summary>
		/// Gets or sets:
		/// PermissionText
		/// </summary>
		[XmlIgnore, GdmElement(GdmElementFlags.Export | GdmElementFlags.Import)]
		public string PermissionText
		{
			get { return Permission.GetPermissionText(); }
		}

		/// <summary>
		/// Checks whether Permission exists or not
		/// </summary>
		public bool HasPermission(Permission permission)
		{
			// True only when every bit in permission is set. With the default ReadWrite | Delete,
			// asking for Delete gives true, while asking for any flag outside that set gives
			// false.
			return ((Permission & permission) == permission);
		}
		#endregion IPermission

		#region IUri
		/// <summary>
		/// Gets or sets:
		/// Uri
		/// </summary>
		[XmlIgnore, GdmElement(GdmElementFlags.Export | GdmElementFlags.Import)]
		public string Uri
		{
			get
			{
				// Computed from Code on every read, so it always follows Code.
				return UriBase.GetUri("transform", _Code);
			}
			// Assignments are ignored, so an imported or deserialized Uri never overrides Code.
			set { }
		}
		#endregion IUri

		/// <summary>
		/// Gets or sets:
		/// Display Name
		/// </summary>
		public string DisplayName
		{
			get { return this.GetDisplayName(); }
		}

		/// <summary>
		/// Gets or sets:
		/// Tag
		/// </summary>
		[XmlIgnore]
		public Object Tag
		{
			get { return _Tag; }
			set { _Tag = value; }
		}
		#endregion Properties

		#region Constructures
		#region Protected Data Members
		/// <summary>
		/// The initializer runs with each constructor shown, so new instances start with ReadWrite
		/// | Delete.
		/// </summary>
		private Permission _Permission = Permission.ReadWrite | Permission.Delete;
		#endregion Protected Data Members

		public TransformInfo()
		{
		}

		public TransformInfo(string code)
		{
			_Code = code;
		}

		public TransformInfo(string code, int formatId)
		{
			_Code = code;
			_FormatId = formatId;
		}

		/// <summary>
		/// Chains to the (code, formatId) constructor and then adds the system flag. Fields a
		/// constructor doesn't name keep their defaults, for example Version 0 and EnableVersioning
		/// false.
		/// </summary>
		public TransformInfo(string code, int formatId, bool isSystem)
			: this(code, formatId)
		{
			_IsSystem = isSystem;
		}

		public TransformInfo(string code, string category, string name)
		{
			_Code = code;
			_Category = category;
			_Name = name;
		}

		/// <summary>
		/// Chains to the (code, category, name) constructor and then sets the format id.
		/// </summary>
		public TransformInfo(string code, int formatId, string category, string name)
			: this(code, category, name)
		{
			_FormatId = formatId;
		}

		public TransformInfo(string code, int formatId, bool isSystem, string category, string name)
			: this(code, category, name)
		{
			_FormatId = formatId;
			_IsSystem = isSystem;
		}
		#endregion Constructures
	}
}
