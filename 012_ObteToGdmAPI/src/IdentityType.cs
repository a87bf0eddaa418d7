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
	/// Represents the type for an Identity.
	/// </summary>
	[Serializable]
	[DataContract]
	[Guid("1CADE4C1-D4F3-41ad-888D-717ADF137CD6")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(_IdentityType))]
	[XmlType(Namespace = "java:com.lorvidex.types.type")]
	public class IdentityType : TypeBase, IEntity<IdentityType>, IReadOnlyEntity<IdentityType>, ICloneable<IdentityType>, ICopyable<IdentityType>, IReplicable, _IdentityType
	{
		#region ISerialize Members

		/// <summary>
		/// Serializes this type object to an XML string.
		/// </summary>
		/// <returns>The XML string representation.</returns>
		public override string ToXml()
		{
			// Serializes with IdentityType as the contract, so IsUnique travels with the base
			// members.
			return BaseGlobals.ConvertToXml<IdentityType>(this);
		}

		/// <summary>
		/// Deserializes the specified XML string and updates the current instance.
		/// </summary>
		/// <param name="xml">The XML string.</param>
		public override void FromXml(string xml)
		{
			// Parses into a new instance, then copies it in, so IsUnique is replaced along with
			// the base members.
			CopyFrom(BaseGlobals.ConvertFromXml<IdentityType>(xml));
		}

		/// <summary>
		/// Serializes this type object to a JSON string.
		/// </summary>
		/// <returns>The JSON string representation.</returns>
		public override string ToJson()
		{
			return BaseGlobals.ConvertToJson<IdentityType>(this);
		}

		/// <summary>
		/// Deserializes the specified JSON string and updates the current instance.
		/// </summary>
		/// <param name="json">The JSON string.</param>
		public override void FromJson(string json)
		{
			CopyFrom(BaseGlobals.ConvertFromJson<IdentityType>(json));
		}

		#endregion

		#region ICloneable Members

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>A new object that is a copy of this instance.</returns>
		public IdentityType Clone()
		{
			// Clone runs through CopyTo, so IsUnique is carried over together with the base state.
			IdentityType identity = new IdentityType();
			CopyTo(identity);
			return identity;
		}

		#endregion

		#region ICopyable Members

		/// <summary>
		/// Copies (by members) from the specified instance.
		/// </summary>
		/// <param name="type">The instance to copy the members from.</param>
		public virtual void CopyFrom(IdentityType type)
		{
			// Base members are copied first, then the member this type adds.
			base.CopyFrom(type);

			// Reads the source through its property, so a subclass that overrides nothing still
			// copies the same stored flag.
			_IsUnique = type.IsUnique;
		}

		/// <summary>
		/// Copies (by members) to the specified instance.
		/// </summary>
		/// <param name="type">The instance to copy the members to.</param>
		public virtual void CopyTo(IdentityType type)
		{
			type.CopyFrom(this);
		}

		#endregion

		#region IdentityType Members

		#region Properties

		/// <summary>
		/// Defaults to false, which is also what an identity built with the two-argument
		/// constructor keeps.
		/// </summary>
		private bool _IsUnique;
		/// <summary>
		/// Gets or sets a value indicating whether the identity should be unique.
		/// </summary>
		/// <value>If the identity should be unique then <b>true</b>, otherwise <b>false</b> (default).</value>
		[DataMember]
		[GdmElement(GdmElementFlags.ReadOnly | GdmElementFlags.NoUpdate)]
		public bool IsUnique
		{
			get { return _IsUnique; }
			set { _IsUnique = value; }
		}

		/// <summary>
		/// Gets or sets the Uri.
		/// </summary>
		/// <value>The Uri.</value>
		[XmlIgnore]
		[GdmElement(GdmElementFlags.ReadOnly | GdmElementFlags.NoUpdate)]
		public override string Uri
		{
			get { return "identitytype://" + Code; }
			set {}
		}

		#endregion

		#region Constructors

		public IdentityType() {}

		public IdentityType(string code, string name) : base(code, name) {}

		/// <summary>
		/// Chains to the two-argument constructor so the base code and name are set before the
		/// flag.
		/// </summary>
		public IdentityType(string code, string name, bool isUnique)
			: this(code, name)
		{
			_IsUnique = isUnique;
		}

		#endregion

		#endregion

		#region _IdentityType

		/// <summary>
		/// Exposes the base icon id to COM through the default interface.
		/// </summary>
		int _IdentityType.IconId { get { return base.IconId; } set { base.IconId = value; } }

		#endregion
	}
}
