using System;
using System.Xml;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Core;
using Base = ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Holds data shared by all profiles and is not visible to COM. Name and model URI are stored
    /// separately, and Uri combines them when read.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    [DataContract]
    public class ProfileBase : Base.IEntity<ProfileBase>, API.IProfileInfo, Base.IPermission
    {
        #region [ Members ]

        int m_id;
        string m_name;
        string m_uri;
        int m_dataTypeId;
        int m_modelId;
        string m_currency;
        string m_provider;
        string m_unit;
        string m_timeZone;
        /// <summary>
        /// New profiles start with all six listed rights. Afterwards the permission can be changed
        /// only from this assembly, from derived types, or through IPermission.
        /// </summary>
        Base.Permission m_permission = Base.Permission.FullControl;
        /// <summary>
        /// Starts non-null, but the setter and deserialization can store null, which is why
        /// HasProperties and ResetIds check for it.
        /// </summary>
        Base.PropertyItems m_properties = new Base.PropertyItems();
        /// <summary>
        /// CopyFrom does not copy Tag, so clones and deserialized instances start without it.
        /// </summary>
        object m_tag;

        #endregion

        #region [ Public Methods ]

        /// <summary>
        /// Returns XML representation of this instance.
        /// </summary>
        /// <returns>The XML representation of this instance.</returns>
        /// <seealso cref="Base.BaseGlobals.ConvertToXml{T}(T)"/>
        public virtual string ToXml() => Base.BaseGlobals.ConvertToXml(this);

        /// <summary>
        /// Instantiates this instance from its XML representation.
        /// </summary>
        /// <param name="xml">The XML representation of this instance.</param>
        /// <seealso cref="Base.BaseGlobals.ConvertFromXml{T}(string)"/>
        public virtual void FromXml(string xml) => CopyFrom(Base.BaseGlobals.ConvertFromXml<ProfileBase>(xml));

        /// <summary>
        /// Returns JSON representation of this instance.
        /// </summary>
        /// <returns>The JSON representation of this instance.</returns>
        /// <seealso cref="Base.BaseGlobals.ConvertToJson{T}(T)"/>
        public virtual string ToJson() => Base.BaseGlobals.ConvertToJson(this);

        /// <summary>
        /// Instantiates this instance from its JSON representation.
        /// </summary>
        /// <param name="json">The JSON representation of this instance.</param>
        /// <seealso cref="Base.BaseGlobals.ConvertFromJson{T}(string)"/>
        public virtual void FromJson(string json) => CopyFrom(Base.BaseGlobals.ConvertFromJson<ProfileBase>(json));

        /// <summary>
        /// Generates a new profile that is a copy of this instance.
        /// </summary>
        /// <returns>A copy of this instance.</returns>
        public ProfileBase Clone()
        {
            // Always creates a plain ProfileBase, even when called on a derived instance.
            ProfileBase newProfile = new ProfileBase();
            CopyTo(newProfile);
            return newProfile;
        }

        /// <summary>
        /// Copies the contents of the specified source profile to the current profile.
        /// </summary>
        /// <param name="profile">The source profile to copy from.</param>
        public virtual void CopyFrom(ProfileBase profile)
        {
            // Copy profile identifiers
            m_id = profile.Id;
            // Strings are immutable, so copying the references is enough to keep the two profiles
            // independent.
            m_name = profile.Name;
            m_dataTypeId = profile.DataTypeId;
            m_modelId = profile.ModelId;
            m_currency = profile.Currency;
            m_provider = profile.Provider;
            m_unit = profile.Unit;
            m_timeZone = profile.TimeZone;

            // The URI remains just the URI without the fully qualified name
            // until inserted into interface
            m_uri = ModelUri.GetModelUri(profile.Uri);

            // Copy base profile members
            m_permission = profile.Permission;
            // Properties are cloned so the source and the copy never share one collection. A
            // source with null or empty properties gets a fresh empty collection, never null.
            m_properties = profile.HasProperties ? profile.Properties.Clone() : new Base.PropertyItems();
        }

        /// <summary>
        /// Copies the contents of this profile into the specified destination profile.
        /// </summary>
        /// <param name="profile">The destination for this profile's contents.</param>
        public virtual void CopyTo(ProfileBase profile)
        {
            // Delegates to the destination's CopyFrom, so a derived override there decides what is
            // copied.
            profile.CopyFrom(this);
        }

        /// <summary>
        /// Resets identification of this profile.
        /// </summary>
        public virtual void ResetIds()
        {
            // Note that we do not empty out the profile name and URI here - down level
            // implementations will need to define proper Id/Name/URI relationships
            m_id = 0;

            // Property ids are reset only when a property collection exists.
            if (!(m_properties is null))
                Base.BaseExtensions.ResetIds(m_properties);
        }

        #endregion

        #region [ Properties ]

        /// <summary>
        /// Gets or sets the unique identifier of a profile.
        /// </summary>
        [DataMember]
        [Base.GdmElement(Base.GdmElementFlags.Input | Base.GdmElementFlags.Output)]
        public int Id
        {
            // ResetIds sets this to 0, and the collections find entries by this value.
            get => m_id;
            set => m_id = value;
        }

        /// <summary>
        /// Gets  or sets the fully qualified name of a profile.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [Base.GdmElement(Base.GdmElementFlags.Input | Base.GdmElementFlags.Output)]
        public string Name
        {
            get => m_name;
            set => m_name = value;
        }

        /// <summary>
        /// Gets or sets the unique identifier of the profile data type.
        /// </summary>
        [DataMember]
        [Base.GdmElement(Base.GdmElementFlags.Input | Base.GdmElementFlags.Output)]
        public int DataTypeId
        {
            get => m_dataTypeId;
            set => m_dataTypeId = value;
        }

        /// <summary>
        /// Gets or sets the unique identifier of the modeling system used to generate
        /// data for a profile.
        /// </summary>
        [DataMember]
        [Base.GdmElement(Base.GdmElementFlags.Input | Base.GdmElementFlags.Output)]
        public int ModelId
        {
            get => m_modelId;
            set => m_modelId = value;
        }

        /// <summary>
        /// Gets or sets the data provider identifier of a profile.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [Base.GdmElement(Base.GdmElementFlags.Input | Base.GdmElementFlags.Output)]
        public string Provider
        {
            get => m_provider;
            set => m_provider = value;
        }

        /// <summary>
        /// Gets or sets the data currency of a profile.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [Base.GdmElement(Base.GdmElementFlags.Input | Base.GdmElementFlags.Output)]
        public string Currency
        {
            get => m_currency;
            set => m_currency = value;
        }

        /// <summary>
        /// Gets or sets the units of a profile.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [Base.GdmElement(Base.GdmElementFlags.Input | Base.GdmElementFlags.Output)]
        public string Unit
        {
            get => m_unit;
            set => m_unit = value;
        }

        /// <summary>
        /// TimeZone is protected, so outside code reaches it only through IConversionInfo.
        /// </summary>
        string IConversionInfo.TimeZone
        {
            get => TimeZone;
            set => TimeZone = value;
        }

        /// <summary>
        /// DataMember lets DataContractSerializer include this non-public property, but
        /// XmlSerializer writes only public members.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [Base.GdmElement(Base.GdmElementFlags.Input | Base.GdmElementFlags.Output)]
        protected string TimeZone
        {
            get => m_timeZone;
            set => m_timeZone = value;
        }

        /// <summary>
        /// Gets or sets custom properties for this profile.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [Base.GdmElement(Base.GdmElementFlags.Input)]
        public Base.PropertyItems Properties
        {
            get => m_properties;
            set => m_properties = value;
        }

        /// <summary>
        /// Gets or sets unique resource identifier of this profile.
        /// </summary>
        [XmlIgnore]
        [Base.GdmElement(Base.GdmElementFlags.Input | Base.GdmElementFlags.Output)]
        public string Uri
        {
            // Reading combines the stored model URI with Name, while setting stores the value as
            // given, so a set followed by a get need not return the same string. CopyFrom reduces
            // the source URI with GetModelUri so the name is not appended twice.
            get => ModelUri.GetProfileUri(m_uri, m_name);
            set => m_uri = value;
        }

        /// <summary>
        /// Lets code holding an IPermission reference set the permission despite the restricted
        /// public setter.
        /// </summary>
        Base.Permission Base.IPermission.Permission
        {
            get => Permission;
            set => Permission = value;
        }

        /// <summary>
        /// Gets the access rights of this profile based on defined security policies.
        /// </summary>
        [XmlIgnore]
        [Base.GdmElement(Base.GdmElementFlags.Output)]
        public Base.Permission Permission
        {
            // HasPermission requires every flag in its argument to be present; an argument with no
            // flags returns true.
            get => m_permission;
            protected internal set => m_permission = value;
        }

        /// <summary>
        /// Gets an existing description of access rights of a profile instance, if any.
        /// </summary>
        [XmlIgnore]
        [Base.GdmElement(Base.GdmElementFlags.Input | Base.GdmElementFlags.Output)]
        public string PermissionText => Base.BaseExtensions.GetPermissionText(Permission);

        /// <summary>
        /// Determines if a specified access right is defined for the instance.
        /// </summary>
        /// <returns>True if access right exists, false if it does not.</returns>
        public bool HasPermission(Base.Permission permission) => (Permission & permission) == permission;

        /// <summary>
        /// Determines if a profile has any properties defined.
        /// </summary>
        /// <returns>True if properties exist, false if they do not.</returns>
        [XmlIgnore]
        public bool HasProperties => !(m_properties is null) && Properties.Count > 0;

        /// <summary>
        /// Gets or sets a user-defined object that contains data about the profile instance.
        /// </summary>
        [XmlIgnore]
        public object Tag
        {
            // Kept in memory only: XmlIgnore plus the missing DataMember keep Tag out of both XML
            // and data-contract output.
            get => m_tag;
            set => m_tag = value;
        }

        /// <summary>
        /// Gets the origin of data associated with this profile.
        /// </summary>
        public virtual Base.OriginKind Origin => Base.OriginKind.None;

        /// <summary>
        /// Returns the URI of a profile.
        /// </summary>
        public override string ToString() => Uri;

        #endregion

        #region [ Constructors ]

        /// <summary>
        /// Creates an instance of a profile.
        /// </summary>
        public ProfileBase() { }

        /// <summary>
        /// Creates a profile using specified name and data type.
        /// </summary>
        /// <param name="name">Fully qualified name of a profile.</param>
        /// <param name="typeId">Data type of profile.</param>
        public ProfileBase(string name, int typeId)
            : this() { m_name = name; m_dataTypeId = typeId; }

        /// <summary>
        /// Creates a profile using specified name, data type, currency and provider type.
        /// </summary>
        /// <param name="name">Fully qualified name of a profile.</param>
        /// <param name="typeId">Data type of profile.</param>
        /// <param name="currency">Currency of profile data.</param>
        /// <param name="provider">Profile data provider.</param>
        public ProfileBase(string name, int typeId, string currency, string provider)
            : this(name, typeId) { m_currency = currency; m_provider = provider; }

        /// <summary>
        /// Creates a profile using specified name, data type, currency, provider type, and unit.
        /// </summary>
        /// <param name="name">Fully qualified name of a profile.</param>
        /// <param name="typeId">Data type of profile.</param>
        /// <param name="currency">Currency of profile data.</param>
        /// <param name="provider">Profile data provider.</param>
        /// <param name="unit">Units of a profile for unit conversion.</param>
        public ProfileBase(string name, int typeId, string currency, string provider, string unit)
            : this(name, typeId, currency, provider) { m_unit = unit; }

        /// <summary>
        /// Creates a profile using specified name, data type, currency, provider type, unit, and time zone.
        /// </summary>
        /// <param name="name">Fully qualified name of a profile.</param>
        /// <param name="typeId">Data type of profile.</param>
        /// <param name="currency">Currency of profile data.</param>
        /// <param name="provider">Profile data provider.</param>
        /// <param name="unit">Units of a profile for unit conversion.</param>
        /// <param name="timeZone">Time zone of a profile for conversion.</param>
        public ProfileBase(string name, int typeId, string currency, string provider, string unit, string timeZone)
            : this(name, typeId, currency, provider, unit) { m_timeZone = timeZone; }

        #endregion
    }
}
