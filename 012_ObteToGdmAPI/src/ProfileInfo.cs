using ObteTo.Gdm.Base;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ObteTo.Gdm.API
{
	/// <summary>
	/// Represents profile information.
	/// </summary>
	/// <remarks>
	/// When calling the GDM web service, an instance of this class can be passed by value to specify
	/// profile creation parameters.
	/// </remarks>
	[Serializable]
	[DataContract]
	[Guid("F28886D2-B862-4093-A2B8-9CB8A3F15A12")]
	[ComDefaultInterface(typeof(_ProfileInfo))]
	[ClassInterface(ClassInterfaceType.None)]
	[XmlType(Namespace = "java:com.lorvidex.gdm.model")]
	public class ProfileInfo : ProfileBase, IEntity<ProfileInfo>, _ProfileInfo
	{
		/// <summary>
		/// Null means no default version has been given. Constructors without a defaultVersion
		/// argument leave it null.
		/// </summary>
		private string _DefaultVersion = null;



		/// <inheritdoc/>
		public override string ToXml()
		{
			return BaseGlobals.ConvertToXml(this);
		}

		/// <inheritdoc/>
		public override void FromXml(string xml)
		{
			// Deserializes into a temporary instance and copies it into this one, so this object
			// keeps its identity for callers and COM clients holding it. Only what CopyFrom copies
			// is taken over.
			CopyFrom(BaseGlobals.ConvertFromXml<ProfileInfo>(xml));
		}

		/// <inheritdoc/>
		public override string ToJson()
		{
			return BaseGlobals.ConvertToJson(this);
		}

		/// <inheritdoc/>
		public override void FromJson(string json)
		{
			// Same pattern as FromXml: this instance is overwritten in place with the deserialized
			// content.
			CopyFrom(BaseGlobals.ConvertFromJson<ProfileInfo>(json));
		}

		/// <summary>
		/// Creates a clone of this instance.
		/// </summary>
		/// <returns>A clone of this instance.</returns>
		public ProfileInfo Clone()
		{
			ProfileInfo clone = new ProfileInfo();

			// The clone is always a plain ProfileInfo, even when this instance is a derived type.
			// Only what ProfileInfo.CopyFrom copies reaches it.
			CopyTo(clone);

			return clone;
		}

		/// <summary>
		/// Overwrites the content of this profile with the content of the specified one.
		/// </summary>
		/// <param name="profile">
		/// The profile whose content is copied to this one.
		/// </param>
		public virtual void CopyFrom([In] ProfileInfo profile)
		{
			base.CopyFrom(profile);

			// Base fields are copied first, then the field this class adds. The profile is
			// dereferenced here, so it must not be null. A null DefaultVersion is copied as null,
			// not turned into an empty string.
			_DefaultVersion = profile.DefaultVersion;
		}

		/// <summary>
		/// Overwrites the content of the specified profile with the content of this one.
		/// </summary>
		/// <param name="profile">
		/// The profile whose content is overwritten with the content of this one.
		/// </param>
		public virtual void CopyTo([In] [Out] ProfileInfo profile)
		{
			// Runs the target's CopyFrom, so the profile must not be null. Because CopyFrom is
			// virtual, an override on a derived target type is the one that runs.
			profile.CopyFrom(this);
		}



		/// <summary>
		/// Gets or sets the default version of the associated profile.
		/// </summary>
		/// <remarks>
		/// When creating a profile, this property can be defined to specify what version
		/// will be associated with the [Actuals] conversion rule by default.
		/// <para/>
		/// If this property is set to <c>null</c>, references to [Actuals] in business rules
		/// will be ambiguous upon profile creation. When calling methods that execute business
		/// rules, the ambiguity can be avoided by explicitly defining a version as current
		/// via the <see cref="SessionLogin.CurrentVersion"/> property.
		/// <para/>
		/// If this property is defined (either an empty string or a valid version name),
		/// references to [Actuals] in business rules will automatically be associated with
		/// that version and no ambiguity will be encountered in business rules.
		/// </remarks>
		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement]
		public string DefaultVersion
		{
			// Null and empty string mean different things here, as the remarks describe.
			// IsNullable = true makes the XML serializer write a nil element for null, so the two
			// stay distinct through an XML round trip.
			get
			{
				return _DefaultVersion;
			}

			set
			{
				_DefaultVersion = value;
			}
		}

		/// <summary>
		/// Gets or sets the time zone for the business calendar associated with the business
		/// rules that will be created for the profile.
		/// </summary>
		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement]
		public new string TimeZone
		{
			// This property hides the base property rather than overriding it, and adds the
			// serialization attributes. The value is still stored in the base class, so reading
			// through either type gives the same result.
			get
			{
				return base.TimeZone;
			}

			set
			{
				base.TimeZone = value;
			}
		}


		/// <inheritdoc cref="GlobalSyncData.Origin"/>
		public override OriginKind Origin
		{
			get
			{
				// Fixed for this type. It does not depend on the profile's content.
				return OriginKind.Profile;
			}
		}



		/// <summary>
		/// Initializes a new instance of the <see cref="ProfileInfo"/> class.
		/// </summary>
		public ProfileInfo()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ProfileInfo"/> class.
		/// </summary>
		/// <param name="name">
		/// The name of the profile.
		/// </param>
		/// <param name="typeId">
		/// The profile type that the profile is based upon. If the profile is not based upon a
		/// profile type, specify <see cref="GdmGlobals.UNDEF"/>.
		/// </param>
		/// <remarks>
		/// An error will arise upon profile creation if a profile having the same name already exists in 
		/// GDM.
		/// <para/>
		/// Specifying a profile type here influences the creation of specific entities that are
		/// relevant to that profile type. For example, specifying a profile type will create 
		/// additional entities, elements and data sources, as well as more hierarchy members that may
		/// not have been generated if GDM profile creation did not take into account the characteristics
		/// and settings of the profile type.
		/// </remarks>
		public ProfileInfo(string name, int typeId) :
			base(name, typeId)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ProfileInfo"/> class.
		/// </summary>
		/// <param name="name">
		/// The name of the profile.
		/// </param>
		/// <param name="typeId">
		/// The profile type that the profile is based upon. If the profile is not based upon a
		/// profile type, specify <see cref="GdmGlobals.UNDEF"/>.
		/// </param>
		/// <param name="defaultVersion">
		/// The default version of the profile.
		/// </param>
		/// <remarks>
		/// An error will arise upon profile creation if a profile having the same name already exists in 
		/// GDM.
		/// <para/>
		/// Specifying a profile type here influences the creation of specific entities that are
		/// relevant to that profile type. For example, specifying a profile type will create 
		/// additional entities, elements and data sources, as well as more hierarchy members that may
		/// not have been generated if GDM profile creation did not take into account the characteristics
		/// and settings of the profile type.
		/// </remarks>
		public ProfileInfo(string name, int typeId, string defaultVersion) : base(name, typeId)
		{
			// Stored as given, with no check. Null and empty string are both accepted and keep
			// their distinct meanings.
			_DefaultVersion = defaultVersion;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ProfileInfo"/> class.
		/// </summary>
		/// <param name="name">
		/// The name of the profile.
		/// </param>
		/// <param name="typeId">
		/// The profile type that the profile is based upon. If the profile is not based upon a
		/// profile type, specify <see cref="GdmGlobals.UNDEF"/>.
		/// </param>
		/// <param name="currency">
		/// The currency in which the profile is expressed. See remarks for details.
		/// </param>
		/// <param name="provider">
		/// The system that provided the profile. See remarks for details.
		/// </param>
		/// <param name="defaultVersion">
		/// The default version of the profile.
		/// </param>
		/// <remarks>
		/// An error will arise upon profile creation if a profile having the same name already exists in 
		/// GDM.
		/// <para/>
		/// Specifying a profile type here influences the creation of specific entities that are
		/// relevant to that profile type. For example, specifying a profile type will create 
		/// additional entities, elements and data sources, as well as more hierarchy members that may
		/// not have been generated if GDM profile creation did not take into account the characteristics
		/// and settings of the profile type.
		/// </remarks>
		public ProfileInfo(string name, int typeId, string currency, string provider, string defaultVersion) : 
			base(name, typeId, currency, provider)
		{
			_DefaultVersion = defaultVersion;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ProfileInfo"/> class.
		/// </summary>
		/// <param name="name">
		/// The name of the profile.
		/// </param>
		/// <param name="typeId">
		/// The profile type that the profile is based upon. If the profile is not based upon a
		/// profile type, specify <see cref="GdmGlobals.UNDEF"/>.
		/// </param>
		/// <param name="currency">
		/// The currency in which the profile is expressed. See remarks for details.
		/// </param>
		/// <param name="provider">
		/// The system that provided the profile. See remarks for details.
		/// </param>
		/// <param name="unit">
		/// The unit in which the profile is expressed. See remarks for details.
		/// </param>
		/// <param name="timeZone">
		/// The time zone for the business calendar associated with the business rules that will
		/// be created for the profile. See remarks for details.
		/// </param>
		/// <param name="defaultVersion">
		/// The default version of the profile.
		/// </param>
		/// <remarks>
		/// An error will arise upon profile creation if a profile having the same name already exists in 
		/// GDM.
		/// <para/>
		/// Specifying a profile type here influences the creation of specific entities that are
		/// relevant to that profile type. For example, specifying a profile type will create 
		/// additional entities, elements and data sources, as well as more hierarchy members that may
		/// not have been generated if GDM profile creation did not take into account the characteristics
		/// and settings of the profile type.
		/// </remarks>
		public ProfileInfo(string name, int typeId, string currency, string provider, string unit, 
			string timeZone, string defaultVersion) : 
			base(name, typeId, currency, provider, unit, timeZone)
		{
			_DefaultVersion = defaultVersion;
		}
	}
}
