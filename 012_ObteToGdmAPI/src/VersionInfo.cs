/*
 * A profile version that can be serialized to XML or JSON and copied. On top of VersionBase it
 * keeps a property list and exposes ParentId as ProfileId. FromXml and FromJson deserialize a new
 * VersionInfo and copy it over this one while keeping Permission. Clone and CopyTo both end in
 * CopyFrom, which gives the target a Clone of the source's properties or a new empty list.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// A profile version: VersionBase plus the id of the profile it belongs to, its range uri and
    /// its properties. Version adds the events.
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract]
    [Guid("0DD4F3D2-6C1B-5A9E-9F55-1F3C7B6A2E11")]
    [XmlType(Namespace = "java:com.lorvidex.gdm.model")]
    [ComDefaultInterface(typeof(_VersionInfo))]
    public class VersionInfo : VersionBase, IEntity<VersionInfo>, IProperties, _VersionInfo
    {
        /// <summary>
        /// Starts as an empty list, but the Properties setter accepts null, so readers test for
        /// null.
        /// </summary>
        private PropertyItems _Properties = new PropertyItems();

        public override string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        public override void FromXml(string xml)
        {
            // Permission is saved here and restored after the copy, so whatever CopyFrom sets from
            // the deserialized data does not replace this instance's permission.
            var permission = Permission;
            CopyFrom(BaseGlobals.ConvertFromXml<VersionInfo>(xml));
            Permission = permission;
        }

        public override string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        public override void FromJson(string json)
        {
            var permission = Permission;
            CopyFrom(BaseGlobals.ConvertFromJson<VersionInfo>(json));
            Permission = permission;
        }

        /// <summary>
        /// The new instance is filled through CopyTo, which calls CopyFrom on it.
        /// </summary>
        public VersionInfo Clone()
        {
            var info = new VersionInfo();
            CopyTo(info);
            return info;
        }

        public virtual void CopyFrom(VersionInfo version)
        {
            base.CopyFrom(version);
            // A source with null or zero properties gives the target a new empty list, so CopyFrom
            // never leaves _Properties null.
            _Properties = version.HasProperties ? version.Properties.Clone() : new PropertyItems();
        }

        public virtual void CopyTo(VersionInfo version)
        {
            // The call runs the other way round: the target's CopyFrom, including any override in
            // a derived type, does the work.
            version.CopyFrom(this);
        }

        public override void ResetIds()
        {
            base.ResetIds();

            // Needed because Properties can be set to null.
            if (_Properties != null)
                BaseExtensions.ResetIds(_Properties);
        }

        /// <summary>
        /// Gets or sets the id of the profile this version belongs to.
        /// </summary>
        [DataMember]
        [GdmElement(GdmElementFlags.Input | GdmElementFlags.Output)]
        public int ProfileId
        {
            // An alias of ParentId, so both names read and write the same value.
            get { return ParentId; }
            set { ParentId = value; }
        }

        /// <summary>
        /// Hides the base property only to serialize it as the nullable XML element "RangeURI"; the
        /// value itself stays in base.RangeUri.
        /// </summary>
        [XmlElement("RangeURI", IsNullable = true)]
        public new string RangeUri
        {
            get { return base.RangeUri; }
            set { base.RangeUri = value; }
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Input | GdmElementFlags.Output)]
        public PropertyItems Properties
        {
            get { return _Properties; }
            set { _Properties = value; }
        }

        [XmlIgnore]
        public bool HasProperties
        {
            // False for both a null list and an empty one.
            get { return _Properties != null && _Properties.Count > 0; }
        }

        public override OriginKind Origin => OriginKind.Version;

        public VersionInfo()
        {
        }

        public VersionInfo(string name, string source, string resource)
            : base(name, source, resource)
        {
        }

        public VersionInfo(string name, string source, string resource, string rangeUri)
            : base(name, source, resource, rangeUri)
        {
        }

        public VersionInfo(string name, string source, string resource, string modifiedBy, string modifiedReason)
            : base(name, source, resource, modifiedBy, modifiedReason)
        {
        }

        public VersionInfo(string name, string source, string resource, string rangeUri, string modifiedBy, string modifiedReason)
            : base(name, source, resource, rangeUri, modifiedBy, modifiedReason)
        {
        }
    }
}
