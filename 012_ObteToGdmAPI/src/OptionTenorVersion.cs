/*
 * Models one version of an option tenor as a VersionBase whose parent id is exposed as TenorId,
 * and moves it to and from XML and JSON. Each From method parses the text into a separate
 * temporary instance through BaseGlobals, then copies that instance onto this object through
 * CopyFrom, so callers keep the same reference. Clone creates an empty instance and lets CopyTo
 * drive CopyFrom on it. Any field added later must be copied in CopyFrom, or cloning and
 * deserialization will drop it.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// A option tenor version: VersionBase plus the id of the option tenor it belongs to.
    /// </summary>
    [Serializable]
    [Guid("6147AE90-88B2-5A40-924F-783E8AF7AFEF")]
    [ComDefaultInterface(typeof(_OptionTenorVersion))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.gdm.model")]
    [DataContract]
    public class OptionTenorVersion : API.VersionBase, Base.IEntity<OptionTenorVersion>, _OptionTenorVersion
    {

        public override string ToXml()
        {
            return Base.BaseGlobals.ConvertToXml(this);
        }

        public override void FromXml(string xml)
        {
            // The parsed instance is only a source: its state is copied here and the instance
            // itself is discarded.
            CopyFrom(Base.BaseGlobals.ConvertFromXml<OptionTenorVersion>(xml));
        }

        public override string ToJson()
        {
            return Base.BaseGlobals.ConvertToJson(this);
        }

        public override void FromJson(string json)
        {
            CopyFrom(Base.BaseGlobals.ConvertFromJson<OptionTenorVersion>(json));
        }

        public OptionTenorVersion Clone()
        {
            OptionTenorVersion newVersion = new OptionTenorVersion();
            CopyTo(newVersion);
            return newVersion;
        }

        /// <summary>
        /// This type adds no state beyond VersionBase, so copying is left entirely to the base
        /// class.
        /// </summary>
        public virtual void CopyFrom(OptionTenorVersion version)
        {
            base.CopyFrom(version);
        }

        public virtual void CopyTo(OptionTenorVersion version)
        {
            // Copying runs in reverse: the target pulls state from this instance. A subclass
            // override of CopyFrom therefore also governs CopyTo and Clone.
            version.CopyFrom(this);
        }

        /// <summary>
        /// Gets or sets the id of the option tenor this version belongs to.
        /// </summary>
        [XmlElement]
        [DataMember]
        [Base.GdmElement(Base.GdmElementFlags.Input | Base.GdmElementFlags.Output)]
        public int TenorId
        {
            // TenorId has no storage of its own; it reads and writes ParentId, so a change through
            // either name shows in both.
            get => ParentId;
            set => ParentId = value;
        }

        /// <summary>
        /// Hides the base property only to attach serialization attributes; the value stays in the
        /// base.
        /// </summary>
        [DataMember]
        [Base.GdmElement(Base.GdmElementFlags.Input | Base.GdmElementFlags.Output)]
        public new bool IsArchived
        {
            get => base.IsArchived;
            set => base.IsArchived = value;
        }

        /// <summary>
        /// Redeclared so the XML element is named RangeURI and is written as nil when the value is
        /// null. Storage stays in the base.
        /// </summary>
        [XmlElement("RangeURI", IsNullable = true)]
        public new string RangeUri
        {
            get => base.RangeUri;
            set => base.RangeUri = value;
        }

        /// <summary>
        /// Fixed value, so every instance of this type reports the same origin.
        /// </summary>
        public override Base.OriginKind Origin => Base.OriginKind.OptionTenorVersion;

        public OptionTenorVersion() { }

        public OptionTenorVersion(string name, string source, string resource)
            : base(name, source, resource)
        {
        }

        public OptionTenorVersion(string name, string source, string resource, string modifiedBy, string modifiedReason)
            : base(name, source, resource, modifiedBy, modifiedReason)
        {
        }
    }
}
