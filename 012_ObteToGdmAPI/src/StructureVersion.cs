/*
 * Models one version of a structure as a VersionBase whose parent id is exposed as
 * StructureDateId, plus a free-text process log that is serialized along with it. XML and JSON
 * input is parsed into a temporary instance by BaseGlobals, then copied onto this object through
 * CopyFrom, which carries both the base state and the log. Clone and CopyTo run through the same
 * CopyFrom, so it is the one place where any new field must be copied.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// A structure version: VersionBase plus the id of the structure date it belongs to, and a process log.
    /// </summary>
    [Serializable]
    [Guid("433A7EC8-AA33-52B9-B84D-FD7CB1C9BCE8")]
    [ComDefaultInterface(typeof(_StructureVersion))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.gdm.model")]
    [DataContract]
    public class StructureVersion : API.VersionBase, Base.IEntity<StructureVersion>, _StructureVersion
    {
        /// <summary>
        /// Backing store for ProcessLog. HasProcessLog treats both null and an empty string as no
        /// log.
        /// </summary>
        string m_processLog;

        public override string ToXml()
        {
            return Base.BaseGlobals.ConvertToXml(this);
        }

        public override void FromXml(string xml)
        {
            // The parsed instance is only a source; its base state and log are copied here.
            CopyFrom(Base.BaseGlobals.ConvertFromXml<StructureVersion>(xml));
        }

        public override string ToJson()
        {
            return Base.BaseGlobals.ConvertToJson(this);
        }

        public override void FromJson(string json)
        {
            CopyFrom(Base.BaseGlobals.ConvertFromJson<StructureVersion>(json));
        }

        public StructureVersion Clone()
        {
            StructureVersion newVersion = new StructureVersion();
            CopyTo(newVersion);
            return newVersion;
        }

        public virtual void CopyFrom(StructureVersion version)
        {
            base.CopyFrom(version);
            // Without this line the log would be lost by FromXml, FromJson, Clone and CopyTo,
            // since all of them go through CopyFrom.
            m_processLog = version.ProcessLog;
        }

        public virtual void CopyTo(StructureVersion version)
        {
            // The target pulls state from this instance, so it receives the process log too.
            version.CopyFrom(this);
        }

        /// <summary>
        /// Gets or sets the id of the structure date this version belongs to.
        /// </summary>
        [XmlElement]
        [DataMember]
        [Base.GdmElement(Base.GdmElementFlags.Input | Base.GdmElementFlags.Output)]
        public int StructureDateId
        {
            // StructureDateId has no storage of its own; it is ParentId under another name.
            get => ParentId;
            set => ParentId = value;
        }

        /// <summary>
        /// Hidden only to attach serialization attributes; reads and writes go to the base value.
        /// </summary>
        [DataMember]
        [Base.GdmElement(Base.GdmElementFlags.Input | Base.GdmElementFlags.Output)]
        public new bool IsArchived
        {
            get => base.IsArchived;
            set => base.IsArchived = value;
        }

        /// <summary>
        /// Written to XML as RangeURI, and as nil when null.
        /// </summary>
        [XmlElement("RangeURI", IsNullable = true)]
        public new string RangeUri
        {
            get => base.RangeUri;
            set => base.RangeUri = value;
        }

        /// <summary>
        /// Gets or sets process log of an operation performed on this version.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [Base.GdmElement(Base.GdmElementFlags.Input | Base.GdmElementFlags.Output)]
        public string ProcessLog
        {
            get => m_processLog;
            set => m_processLog = value;
        }

        /// <summary>
        /// False for both null and "", true for any other text.
        /// </summary>
        public bool HasProcessLog => !string.IsNullOrEmpty(m_processLog);

        /// <summary>
        /// Fixed origin shared by every StructureVersion.
        /// </summary>
        public override Base.OriginKind Origin => Base.OriginKind.StructureVersion;

        public StructureVersion() { }

        public StructureVersion(string name, string source, string resource)
            : base(name, source, resource)
        {
        }

        public StructureVersion(string name, string source, string resource, string modifiedBy, string modifiedReason)
            : base(name, source, resource, modifiedBy, modifiedReason)
        {
        }
    }
}
