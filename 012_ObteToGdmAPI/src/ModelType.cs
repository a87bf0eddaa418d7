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
	/// Represents the type for a Model.
	/// </summary>
	[Serializable]
	[DataContract]
	[Guid("BFA8C6D7-7DB6-4663-ACF2-86AB34585596")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(_ModelType))]
	[XmlType(Namespace = "java:com.lorvidex.types.type")]
	public class ModelType : TypeBase, IEntity<ModelType>, IReadOnlyEntity<ModelType>, ICloneable<ModelType>, ICopyable<ModelType>, IReplicable, _ModelType
	{
		#region ISerialize Members

		/// <summary>
		/// Serializes this type object to an XML string.
		/// </summary>
		/// <returns>The XML string representation.</returns>
		public override string ToXml()
		{
			// Serializes with ModelType as the contract so DefaultProfile is included.
			return BaseGlobals.ConvertToXml<ModelType>(this);
		}

		/// <summary>
		/// Deserializes the specified XML string and updates the current instance.
		/// </summary>
		/// <param name="xml">The XML string.</param>
		public override void FromXml(string xml)
		{
			// Parses into a new instance, then copies it in; a profile absent from the XML leaves
			// this instance's profile null.
			CopyFrom(BaseGlobals.ConvertFromXml<ModelType>(xml));
		}

		/// <summary>
		/// Serializes this type object to a JSON string.
		/// </summary>
		/// <returns>The JSON string representation.</returns>
		public override string ToJson()
		{
			return BaseGlobals.ConvertToJson<ModelType>(this);
		}

		/// <summary>
		/// Deserializes the specified JSON string and updates the current instance.
		/// </summary>
		/// <param name="json">The JSON string.</param>
		public override void FromJson(string json)
		{
			CopyFrom(BaseGlobals.ConvertFromJson<ModelType>(json));
		}

		#endregion

		#region ICloneable Members

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>A new object that is a copy of this instance.</returns>
		public ModelType Clone()
		{
			// Clone reuses the copy path, so the default profile string is shared by reference,
			// which is harmless because strings cannot be changed.
			ModelType model = new ModelType();
			CopyTo(model);
			return model;
		}

		#endregion

		#region ICopyable Members

		/// <summary>
		/// Copies (by members) from the specified instance.
		/// </summary>
		/// <param name="type">The instance to copy the members from.</param>
		public virtual void CopyFrom(ModelType type)
		{
			// Base members come first, then the profile this type adds.
			base.CopyFrom(type);

			_DefaultProfile = type.DefaultProfile;
		}

		/// <summary>
		/// Copies (by members) to the specified instance.
		/// </summary>
		/// <param name="type">The instance to copy the members to.</param>
		public virtual void CopyTo(ModelType type)
		{
			type.CopyFrom(this);
		}

		#endregion

		#region ModelType Members

		#region Properties

		/// <summary>
		/// Null until set; the XmlElement attribute marks it nillable so a null profile is written
		/// out explicitly.
		/// </summary>
		private string _DefaultProfile;
		/// <summary>
		/// Gets or sets the default Profile for this Model Type.
		/// </summary>
		/// <value>The default Profile.</value>
		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(GdmElementFlags.ReadOnly | GdmElementFlags.NoUpdate)]
		public string DefaultProfile
		{
			get { return _DefaultProfile; }
			set { _DefaultProfile = value; }
		}

		/// <summary>
		/// Gets or sets the Uri.
		/// </summary>
		/// <value>The Uri.</value>
		[XmlIgnore]
		[GdmElement(GdmElementFlags.ReadOnly | GdmElementFlags.NoUpdate)]
		public override string Uri
		{
			get { return "modeltype://" + Code; }
			set {}
		}

		#endregion

		#region Constructors

		public ModelType() {}

		public ModelType(string code, string name) : base(code, name) {}

		/// <summary>
		/// Chains to the two-argument constructor so code and name are set before the default
		/// profile.
		/// </summary>
		public ModelType(string code, string name, string defaultProfile)
			: this(code, name)
		{
			_DefaultProfile = defaultProfile;
		}

		#endregion

		#endregion

		#region _ModelType

		/// <summary>
		/// Forwards the COM interface's icon id to the base property.
		/// </summary>
		int _ModelType.IconId { get { return base.IconId; } set { base.IconId = value; } }

		#endregion
	}
}
