using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Web.Services;
using System.Xml.Serialization;

using ObteTo.DataLibrary;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
	/// <summary>
	/// Represents the type for a Group.
	/// </summary>
	[Serializable]
	[DataContract]
	[Guid("419B52FC-B2B6-48d0-9F2D-6AB333E045FA")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(_GroupType))]
	[XmlType(Namespace = "java:com.lorvidex.types.type")]
	public class GroupType : TypeBase, IEntity<GroupType>, IReadOnlyEntity<GroupType>, ICloneable<GroupType>, ICopyable<GroupType>, IReplicable, _GroupType
	{
		#region ISerialize Members

		/// <summary>
		/// Serializes this type object to an XML string.
		/// </summary>
		/// <returns>The XML string representation.</returns>
		public override string ToXml()
		{
			// Serializes through the generic helper closed over GroupType, so the output follows
			// this type's contract even when the runtime instance is a subclass.
			return BaseGlobals.ConvertToXml<GroupType>(this);
		}

		/// <summary>
		/// Deserializes the specified XML string and updates the current instance.
		/// </summary>
		/// <param name="xml">The XML string.</param>
		public override void FromXml(string xml)
		{
			// Deserializes into a temporary instance, then copies its members here; this keeps the
			// caller's reference valid.
			CopyFrom(BaseGlobals.ConvertFromXml<GroupType>(xml));
		}

		/// <summary>
		/// Serializes this type object to a JSON string.
		/// </summary>
		/// <returns>The JSON string representation.</returns>
		public override string ToJson()
		{
			return BaseGlobals.ConvertToJson<GroupType>(this);
		}

		/// <summary>
		/// Deserializes the specified JSON string and updates the current instance.
		/// </summary>
		/// <param name="json">The JSON string.</param>
		public override void FromJson(string json)
		{
			CopyFrom(BaseGlobals.ConvertFromJson<GroupType>(json));
		}

		#endregion

		#region ICloneable Members

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>A new object that is a copy of this instance.</returns>
		public GroupType Clone()
		{
			// Clone is built on the copy path, so any member added to CopyFrom is cloned with no
			// change here.
			GroupType group = new GroupType();
			CopyTo(group);
			return group;
		}

		#endregion

		#region ICopyable Members

		/// <summary>
		/// Copies (by members) from the specified instance.
		/// </summary>
		/// <param name="type">The instance to copy the members from.</param>
		public virtual void CopyFrom(GroupType type)
		{
			// GroupType adds no state of its own, so copying is left entirely to the base type.
			base.CopyFrom(type);
		}

		/// <summary>
		/// Copies (by members) to the specified instance.
		/// </summary>
		/// <param name="type">The instance to copy the members to.</param>
		public virtual void CopyTo(GroupType type)
		{
			// CopyTo is the mirror of CopyFrom and routes through the target's virtual CopyFrom,
			// which lets a subclass target copy its own extra members.
			type.CopyFrom(this);
		}

		#endregion

		#region GroupType Members

		#region Properties

		/// <summary>
		/// Gets or sets the Uri.
		/// </summary>
		/// <value>The Uri.</value>
		[XmlIgnore]
		[GdmElement(GdmElementFlags.ReadOnly | GdmElementFlags.NoUpdate)]
		public override string Uri
		{
			get { return "grouptype://" + Code; }
			set {}
		}

		#endregion

		#region Constructors

		public GroupType() {}

		public GroupType(string code, string name) : base(code, name) {}

		#endregion

		#endregion

		#region _GroupType

		/// <summary>
		/// COM clients reach the base icon id through this explicit interface member; reads and
		/// writes go straight to the base property.
		/// </summary>
		int _GroupType.IconId { get { return base.IconId; } set { base.IconId = value; } }

		#endregion
	}
}
