/*
 * Models one version of a curve date for the API: VersionBase's data plus a process log, with
 * CurveDateId standing for the inherited ParentId. The XML and JSON overrides go through
 * BaseGlobals. When reading, they build a separate CurveVersion and copy it into this one through
 * CopyFrom. Clone and CopyTo use the same method from the target's side, so all copying meets in
 * CopyFrom.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// A curve version: VersionBase plus the id of the curve date it belongs to, and a process log.
    /// </summary>
    [Serializable]
    [Guid("C94228DC-0506-5A9E-A846-A313912BF442")]
    [ComDefaultInterface(typeof(_CurveVersion))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.gdm.model")]
    [DataContract]
    public class CurveVersion : API.VersionBase, Base.IEntity<CurveVersion>, _CurveVersion
    {
        string m_processLog;

        public override string ToXml()
        {
            return Base.BaseGlobals.ConvertToXml(this);
        }

        /// <summary>
        /// Deserializes into a separate object and copies its values over, so existing references
        /// to this instance see what was read.
        /// </summary>
        public override void FromXml(string xml)
        {
            CopyFrom(Base.BaseGlobals.ConvertFromXml<CurveVersion>(xml));
        }

        public override string ToJson()
        {
            return Base.BaseGlobals.ConvertToJson(this);
        }

        public override void FromJson(string json)
        {
            CopyFrom(Base.BaseGlobals.ConvertFromJson<CurveVersion>(json));
        }

        public CurveVersion Clone()
        {
            CurveVersion newVersion = new CurveVersion();
            // CopyTo runs newVersion.CopyFrom(this), so both the base values and the process log
            // reach the clone.
            CopyTo(newVersion);
            return newVersion;
        }

        public virtual void CopyFrom(CurveVersion version)
        {
            base.CopyFrom(version);
            m_processLog = version.ProcessLog;
        }

        public virtual void CopyTo(CurveVersion version)
        {
            // Runs the target's CopyFrom, so an override on the target's type decides what is
            // copied.
            version.CopyFrom(this);
        }

        /// <summary>
        /// Gets or sets the id of the curve date this version belongs to.
        /// </summary>
        [XmlElement]
        [DataMember]
        [Base.GdmElement(Base.GdmElementFlags.Input | Base.GdmElementFlags.Output)]
        public int CurveDateId
        {
            // Kept in the inherited ParentId; both names read and write the same value.
            get => ParentId;
            set => ParentId = value;
        }

        /// <summary>
        /// Re-declared to carry the data contract and GdmElement attributes; the value still lives
        /// in the base property.
        /// </summary>
        [DataMember]
        [Base.GdmElement(Base.GdmElementFlags.Input | Base.GdmElementFlags.Output)]
        public new bool IsArchived
        {
            get => base.IsArchived;
            set => base.IsArchived = value;
        }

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

        public override Base.OriginKind Origin => Base.OriginKind.CurveVersion;

        public CurveVersion() { }

        public CurveVersion(string name, string source, string resource)
            : base(name, source, resource)
        {
        }

        public CurveVersion(string name, string source, string resource, string modifiedBy, string modifiedReason)
            : base(name, source, resource, modifiedBy, modifiedReason)
        {
        }
    }
}
