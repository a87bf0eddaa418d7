/*
 * Keeps the tenor state shared by the tenor classes in plain fields behind serializable properties
 * and copies it field by field. CopyFrom reads each value through the source's properties, clones
 * the property items and leaves Tag alone; Clone and CopyTo both route through the target's
 * CopyFrom. Uri is derived on each read from the stored uri and the name through
 * ModelUri.GetTenorUri. Permission defaults to full control, and outside code can set it only
 * through IPermission. The XML and JSON loaders parse a TenorBase through BaseGlobals and copy it
 * into this instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Common part of the tenor classes (TenorInfo, MatrixTenorInfo, OptionTenorInfo): name, data
    /// type, conversion settings, default version and the id of the owning curve, matrix or option.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    [DataContract]
    public class TenorBase : IEntity<TenorBase>, ITenorInfo, IUri, IReadOnlyUri, IPermission
    {
        #region [ Members ]

        int m_id;
        string m_name;
        string m_uri;
        int m_dataTypeId;
        int m_parentId;
        string m_currency;
        string m_provider;
        string m_unit;
        string m_timeZone;
        string m_defaultVersion;
        bool m_relative;
        /// <summary>
        /// New tenors start with full control until CopyFrom or the IPermission setter changes it.
        /// </summary>
        Permission m_permission = Permission.FullControl;
        /// <summary>
        /// Starts empty, but the Properties setter can store null, which HasProperties and ResetIds
        /// allow for.
        /// </summary>
        PropertyItems m_properties = new PropertyItems();
        object m_tag;

        #endregion

        #region [ Public Methods ]

        public virtual string ToXml() => BaseGlobals.ConvertToXml(this);

        /// <summary>
        /// The parsed object is a plain TenorBase, so a derived instance that does not override
        /// this loads only the fields TenorBase.CopyFrom copies.
        /// </summary>
        public virtual void FromXml(string xml) => CopyFrom(BaseGlobals.ConvertFromXml<TenorBase>(xml));

        public virtual string ToJson() => BaseGlobals.ConvertToJson(this);

        public virtual void FromJson(string json) => CopyFrom(BaseGlobals.ConvertFromJson<TenorBase>(json));

        /// <summary>
        /// Always builds a plain TenorBase, whatever the runtime type of this instance.
        /// </summary>
        public TenorBase Clone()
        {
            TenorBase newTenor = new TenorBase();
            CopyTo(newTenor);
            return newTenor;
        }

        public virtual void CopyFrom(TenorBase tenor)
        {
            m_id = tenor.Id;
            m_name = tenor.Name;
            m_dataTypeId = tenor.DataTypeId;
            m_parentId = tenor.ParentId;
            m_currency = tenor.Currency;
            m_provider = tenor.Provider;
            m_unit = tenor.Unit;
            m_timeZone = tenor.TimeZone;
            m_defaultVersion = tenor.DefaultVersion;
            m_relative = tenor.Relative;
            // Reads the derived Uri, so m_uri gets the value GetTenorUri built from the source's
            // stored uri and name, not the source's raw field.
            m_uri = tenor.Uri;
            m_permission = tenor.Permission;
            // An empty or null source set gives a new PropertyItems instead of sharing the
            // source's.
            m_properties = tenor.HasProperties ? tenor.Properties.Clone() : new PropertyItems();
        }

        public virtual void CopyTo(TenorBase tenor)
        {
            tenor.CopyFrom(this);
        }

        public virtual void ResetIds()
        {
            // Only the id is zeroed; ParentId and every other field keep their values.
            m_id = 0;

            if (!(m_properties is null))
                BaseExtensions.ResetIds(m_properties);
        }

        /// <summary>
        /// True only when every requested flag is set. Example: with flags A and B held, asking for
        /// A gives true and asking for A and C gives false; asking for no flags always gives true.
        /// </summary>
        public bool HasPermission(Permission permission) => (Permission & permission) == permission;

        /// <summary>
        /// Returns the derived Uri, which is null or empty when no uri was stored.
        /// </summary>
        public override string ToString() => Uri;

        #endregion

        #region [ Properties ]

        [DataMember]
        [GdmElement(GdmElementFlags.Input | GdmElementFlags.Output)]
        public int Id
        {
            get => m_id;
            set => m_id = value;
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Input | GdmElementFlags.Output)]
        public string Name
        {
            get => m_name;
            set => m_name = value;
        }

        [DataMember]
        [GdmElement(GdmElementFlags.Input | GdmElementFlags.Output)]
        public int DataTypeId
        {
            get => m_dataTypeId;
            set => m_dataTypeId = value;
        }

        /// <summary>
        /// ITenorInfo reaches the protected ParentId through this explicit member. ParentId has
        /// XmlIgnore and no DataMember, so neither serializer writes it.
        /// </summary>
        int ITenorInfo.ParentId
        {
            get => ParentId;
            set => ParentId = value;
        }

        /// <summary>
        /// Id of the owning curve, matrix or option; the derived classes show it under that name.
        /// </summary>
        [XmlIgnore]
        protected int ParentId
        {
            get => m_parentId;
            set => m_parentId = value;
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Input | GdmElementFlags.Output)]
        public string Provider
        {
            get => m_provider;
            set => m_provider = value;
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Input | GdmElementFlags.Output)]
        public string Currency
        {
            get => m_currency;
            set => m_currency = value;
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Input | GdmElementFlags.Output)]
        public string Unit
        {
            get => m_unit;
            set => m_unit = value;
        }

        /// <summary>
        /// TimeZone is public only through IConversionInfo.
        /// </summary>
        string IConversionInfo.TimeZone
        {
            get => TimeZone;
            set => TimeZone = value;
        }

        /// <summary>
        /// DataMember lets data contract serialization include this property even though it is
        /// protected.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Input | GdmElementFlags.Output)]
        protected string TimeZone
        {
            get => m_timeZone;
            set => m_timeZone = value;
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Input | GdmElementFlags.Output)]
        public string DefaultVersion
        {
            get => m_defaultVersion;
            set => m_defaultVersion = value;
        }

        [DataMember]
        [GdmElement(GdmElementFlags.Input | GdmElementFlags.Output)]
        public bool Relative
        {
            get => m_relative;
            set => m_relative = value;
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Input)]
        public PropertyItems Properties
        {
            get => m_properties;
            set => m_properties = value;
        }

        [XmlIgnore]
        public bool HasProperties => !(m_properties is null) && m_properties.Count > 0;

        /// <summary>
        /// The tenor uri: the owner's uri with this tenor's name in the last place.
        /// </summary>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.Input | GdmElementFlags.Output)]
        public string Uri
        {
            // A null or empty stored uri is returned unchanged. Otherwise GetTenorUri combines it
            // with the name, and the stored uri is returned when that gives null. With XmlIgnore
            // and no DataMember, Uri is written by neither serializer.
            get => string.IsNullOrEmpty(m_uri) ? m_uri : ModelUri.GetTenorUri(m_uri, m_name) ?? m_uri;
            set => m_uri = value;
        }

        /// <summary>
        /// The setter of this explicit member is public, unlike the protected internal class
        /// setter, so code holding an IPermission can change the permission.
        /// </summary>
        Permission IPermission.Permission
        {
            get => Permission;
            set => Permission = value;
        }

        [XmlIgnore]
        [GdmElement(GdmElementFlags.Output)]
        public Permission Permission
        {
            get => m_permission;
            protected internal set => m_permission = value;
        }

        /// <summary>
        /// Text form of the current Permission, computed on each read.
        /// </summary>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.Input | GdmElementFlags.Output)]
        public string PermissionText => BaseExtensions.GetPermissionText(Permission);

        /// <summary>
        /// Not copied by CopyFrom and not serialized, so it stays with this instance only.
        /// </summary>
        [XmlIgnore]
        public object Tag
        {
            get => m_tag;
            set => m_tag = value;
        }

        public virtual OriginKind Origin => OriginKind.Tenor;

        #endregion

        #region [ Constructors ]

        /// <summary>
        /// Each constructor chains to the shorter one and adds its own fields; anything not passed
        /// stays null, 0 or false.
        /// </summary>
        public TenorBase() { }

        public TenorBase(string name, int typeId)
            : this() { m_name = name; m_dataTypeId = typeId; }

        public TenorBase(string name, int typeId, string defaultVersion)
            : this(name, typeId) { m_defaultVersion = defaultVersion; }

        public TenorBase(string name, int typeId, string currency, string provider, string defaultVersion)
            : this(name, typeId, defaultVersion) { m_currency = currency; m_provider = provider; }

        public TenorBase(string name, int typeId, string currency, string provider, string unit, string defaultVersion)
            : this(name, typeId, currency, provider, defaultVersion) { m_unit = unit; }

        #endregion
    }
}
