using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
	/// <summary>
	/// Represents a single <see cref="Group" /> object.
	/// </summary>
	[Serializable]
	[DataContract]
	[Guid("BC1060AA-F6D6-4e3c-BDF3-26651BFFBDDD")]
	[ComDefaultInterface(typeof(_Group))]
	[ClassInterface(ClassInterfaceType.None)]
	[XmlType(Namespace = "java:com.lorvidex.gdm.group")]
	public class Group : GroupInfo, IEntity<Group>, IIdentities, IEvents, _Group
	{
		#region Overrides and (New) Methods
		/// <summary>
		/// Creates an XML representation of this instance.
		/// </summary>
		public override string ToXml()
		{
			return BaseGlobals.ConvertToXml(this);
		}
		/// <summary>
		/// Re-creates this instance from the supplied XML data.
		/// </summary>
		/// <param name="xml">The XML document containing the data that used to re-create this instance.</param>
		public override void FromXml(string xml)
		{
			var permission = Permission;
			CopyFrom(BaseGlobals.ConvertFromXml<Group>(xml), true);
			Permission = permission;
		}
		/// <summary>
		/// Creates a new JSON representation of this instance.
		/// </summary>
		public override string ToJson()
		{
			return BaseGlobals.ConvertToJson(this);
		}
		/// <summary>
		/// Re-creates this instance from the supplied JSON data.
		/// </summary>
		/// <param name="json">The string containing the data that used to re-create this instance.</param>
		public override void FromJson(string json)
		{
			var permission = Permission;
			CopyFrom(BaseGlobals.ConvertFromJson<Group>(json), true);
			Permission = permission;
		}
		/// <overloads>
		/// Copies a <see cref="Group" /> objects properties to another <see cref="Group" />.
		/// </overloads>
		/// <summary>
		/// Create a new copy of the current instance.
		/// </summary>
		public Group Clone()
		{
			return Clone(false);
		}
		/// <summary>
		/// Create a new copy of the current instance.
		/// </summary>
		/// <param name="children">Indicates whether children are duplicated as well.</param>
		public Group Clone(bool children)
		{
			var group = new Group();
			CopyTo(group, children);
			return group;
		}
		/// <summary>
		/// Copies the supplied <see cref="Group" /> object to the this (Me in Visual Basic) instance.
		/// </summary>
		/// <param name="group">The <see cref="Group" /> object to copy.</param>
		public virtual void CopyFrom(Group group)
		{
			CopyFrom(group, false);
		}
		/// <summary>
		/// Copies the supplied <see cref="Group" /> object to the this (Me in Visual Basic) instance.
		/// </summary>
		/// <param name="group">The <see cref="Group" /> object to copy.</param>
		/// <param name="children">Indicates whether children are duplicated as well.</param>
		public virtual void CopyFrom(Group group, bool children)
		{
			// GroupInfo fields are copied before the contained collections are decided.
			base.CopyFrom(group);

			// With children true, the source's non-null collections are cloned into independent
			// copies. Otherwise this instance keeps its own collections and only creates an empty
			// one where it holds null. After any CopyFrom these three members are never null.
			if (children && group.Identities != null)
				_Identities = group.Identities.Clone();
			else if (_Identities == null)
				_Identities = new Identities();

			if (children && group.Events != null)
				_Events = group.Events.Clone();
			else if (_Events == null)
				_Events = new Events();

			// Groups.Clone deep-copies every child with its own children, so the whole subtree
			// comes across.
			if (children && group.ChildGroups != null)
				_ChildGroups = group.ChildGroups.Clone();
			else if (_ChildGroups == null)
				_ChildGroups = new Groups();
		}
		/// <summary>
		/// Copies the supplied <see cref="Group" /> object to the this (Me in Visual Basic) instance.
		/// </summary>
		/// <param name="group">The <see cref="Group" /> object to copy.</param>
		public virtual void CopyTo(Group group)
		{
			CopyTo(group, false);
		}
		/// <summary>
		/// Copies the current <see cref="Group" /> instance to the supplied parameter.
		/// </summary>
		/// <param name="group">The <see cref="Group" /> object to copy to.</param>
		/// <param name="children">Indicates whether children are duplicated as well.</param>
		public virtual void CopyTo(Group group, bool children)
		{
			group.CopyFrom(this, children);
		}
		/// <summary>
		/// Resets the <see cref="GroupInfo.TempId" />, <see cref="GroupInfo.ToBeDeleted" />, <see cref="GroupInfo.ParentId" />, <see cref="GroupInfo.RowId" />
		/// and <see cref="GroupInfo.TemporaryParentId" /> properties to zero.
		/// </summary>
		public override void ResetIds()
		{
			// Resets run down the whole subtree through each ChildGroups collection; null
			// collections are skipped.
			base.ResetIds();
			_Identities?.ResetIds();
			_Events?.ResetIds();
			_ChildGroups?.ResetIds();
		}
		#endregion
		#region Contained Class Member Access

		/// <summary>
		/// Fields start non-null, but the setters and XML (IsNullable) accept null. That is why the
		/// Has* properties and ResetIds check for null.
		/// </summary>
		private Groups _ChildGroups = new Groups();
		private Identities _Identities = new Identities();
		private Events _Events = new Events();

		[XmlElement(IsNullable = true), GdmElement(GdmElementFlags.Child)]
		[DataMember]
		public Identities Identities { get => _Identities; set => _Identities = value; }

		[XmlElement(IsNullable = true), GdmElement(GdmElementFlags.Child)]
		[DataMember]
		public Events Events { get => _Events; set => _Events = value; }

		[XmlElement(IsNullable = true), GdmElement(GdmElementFlags.Child)]
		[DataMember]
		public Groups ChildGroups { get => _ChildGroups; set => _ChildGroups = value; }

		#endregion
		#region Properties
		/// <summary>
		/// Flag that indicates if this group has child (<see cref="Groups" />) objects.
		/// </summary>
		[XmlIgnore]
		public bool HasChildren
		{
			get
			{
				return _ChildGroups != null && _ChildGroups.Count > 0;
			}
		}
		/// <summary>
		/// Flag that indicates if this group has <see cref="Events" /> objects.
		/// </summary>
		[XmlIgnore()]
		public bool HasEvents
		{
			get
			{
				return _Events != null && _Events.Count > 0;
			}
		}
		/// <summary>
		/// Flag that indicates if this group has <see cref="Identities" /> objects.
		/// </summary>
		[XmlIgnore()]
		public bool HasIdentities
		{
			get
			{
				return _Identities != null && _Identities.Count > 0;
			}
		}
		#endregion
		#region (New) Methods
		/// <summary>
		/// Enforces proper relationships between <see cref="Group" />s.
		/// </summary>
		public void EnforceRelations()
		{
			if (!HasChildren)
				return;

			foreach (var group in ChildGroups)
			{
				// Each child takes this group's Id before recursing, so every level aligns to its
				// own parent. If Id is still 0, the children get ParentId 0 and are treated as
				// top-level by FindRoot and GetFullPath.
				group.ParentId = Id;
				group.EnforceRelations();
			}
		}
		#endregion
		#region Constructors
		/// <summary>Creates a new instance of this class.</summary>
		public Group()
		{ }
		/// <overloads>
		/// Creates a new instance of this class.
		/// </overloads>
		/// <summary>
		/// Creates a new instance of this class;  copying its properties from his parameter.
		/// </summary>
		public Group(GroupInfo group)
		{
			// The argument is typed GroupInfo, so CopyFrom(Group) does not apply. The child
			// collections stay the empty ones from the field initializers.
			CopyFrom(group);
		}
		/// <summary>Creates a new instance of this class.</summary>
		public Group(string code, int typeId, string name) : base(code, typeId, name)
		{ }
		/// <summary>Creates a new instance of this class.</summary>
		public Group(string code, int typeId, string name, int parentId) : base(code, typeId, name, parentId)
		{ }
		/// <summary>Creates a new instance of this class.</summary>
		public Group(string code, int typeId, string name, string description) : base(code, typeId, name, description)
		{ }
		/// <summary>Creates a new instance of this class.</summary>
		public Group(string code, int typeId, string name, int parentId, string description) : base(code, typeId, name, parentId, description)
		{ }
		#endregion
	}
}
