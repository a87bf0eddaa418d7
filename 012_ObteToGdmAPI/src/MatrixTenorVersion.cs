/*
 * Adds a tenor link and a process log to VersionBase. It round-trips through XML and JSON by
 * parsing into a temporary instance and copying that in with CopyFrom. TenorId stores nothing of
 * its own but reads and writes the inherited ParentId. IsArchived and RangeUri are redeclared only
 * to add serialization attributes, and they forward to the base members.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// A matrix tenor version: VersionBase plus the id of the matrix tenor it belongs to, and a process log.
    /// </summary>
    [Serializable]
    [Guid("C6A27184-1312-5564-A97C-8AA7E6C4CBB3")]
    [ComDefaultInterface(typeof(_MatrixTenorVersion))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.gdm.model")]
    [DataContract]
    public class MatrixTenorVersion : API.VersionBase, Base.IEntity<MatrixTenorVersion>, _MatrixTenorVersion
    {
        string m_processLog;

        public override string ToXml()
        {
            return Base.BaseGlobals.ConvertToXml(this);
        }

        public override void FromXml(string xml)
        {
            CopyFrom(Base.BaseGlobals.ConvertFromXml<MatrixTenorVersion>(xml));
        }

        public override string ToJson()
        {
            return Base.BaseGlobals.ConvertToJson(this);
        }

        public override void FromJson(string json)
        {
            CopyFrom(Base.BaseGlobals.ConvertFromJson<MatrixTenorVersion>(json));
        }

        /// <summary>
        /// Builds the copy through CopyTo, which runs CopyFrom on the new instance, so base fields
        /// and the process log are copied together.
        /// </summary>
        public MatrixTenorVersion Clone()
        {
            MatrixTenorVersion newVersion = new MatrixTenorVersion();
            CopyTo(newVersion);
            return newVersion;
        }

        /// <summary>
        /// Copies the VersionBase part first, then the process log.
        /// </summary>
        public virtual void CopyFrom(MatrixTenorVersion version)
        {
            base.CopyFrom(version);
            m_processLog = version.ProcessLog;
        }

        public virtual void CopyTo(MatrixTenorVersion version)
        {
            version.CopyFrom(this);
        }

        /// <summary>
        /// Gets or sets the id of the matrix tenor this version belongs to.
        /// </summary>
        [XmlElement]
        [DataMember]
        [Base.GdmElement(Base.GdmElementFlags.Input | Base.GdmElementFlags.Output)]
        public int TenorId
        {
            // TenorId and ParentId are the same value, so setting either one changes both.
            // MatrixTenor.EnforceRelations writes to it here.
            get => ParentId;
            set => ParentId = value;
        }

        [DataMember]
        [Base.GdmElement(Base.GdmElementFlags.Input | Base.GdmElementFlags.Output)]
        public new bool IsArchived
        {
            get => base.IsArchived;
            set => base.IsArchived = value;
        }

        /// <summary>
        /// Serialized under the XML element name RangeURI. Unlike IsArchived, this redeclaration
        /// has no DataMember attribute.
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
        /// False for both a null and an empty log.
        /// </summary>
        public bool HasProcessLog => !string.IsNullOrEmpty(m_processLog);

        public override Base.OriginKind Origin => Base.OriginKind.MatrixTenorVersion;

        public MatrixTenorVersion() { }

        /// <summary>
        /// Passes name, source and resource to VersionBase. TenorId stays 0 until it is set
        /// directly or the owning tenor runs EnforceRelations.
        /// </summary>
        public MatrixTenorVersion(string name, string source, string resource)
            : base(name, source, resource)
        {
        }

        public MatrixTenorVersion(string name, string source, string resource, string modifiedBy, string modifiedReason)
            : base(name, source, resource, modifiedBy, modifiedReason)
        {
        }
    }
}
