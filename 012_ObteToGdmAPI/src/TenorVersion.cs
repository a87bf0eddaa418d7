/*
 * Specialises VersionBase for tenors without adding fields: copying, cloning and the XML and JSON
 * loads all end in VersionBase.CopyFrom. It exposes the inherited ParentId as TenorId and
 * redeclares IsArchived and RangeUri to change how they are serialized. Tenor.EnforceRelations
 * sets TenorId and Uri on each version the tenor owns.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// A tenor version: VersionBase plus the id of the tenor it belongs to.
    /// </summary>
    [Serializable]
    [Guid("837542CA-7B0E-598F-830A-A954B9B9AA86")]
    [ComDefaultInterface(typeof(_TenorVersion))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.gdm.model")]
    [DataContract]
    public class TenorVersion : API.VersionBase, Base.IEntity<TenorVersion>, _TenorVersion
    {

        public override string ToXml()
        {
            return Base.BaseGlobals.ConvertToXml(this);
        }

        public override void FromXml(string xml)
        {
            // Parsing yields a new TenorVersion whose values are copied into this instance.
            CopyFrom(Base.BaseGlobals.ConvertFromXml<TenorVersion>(xml));
        }

        public override string ToJson()
        {
            return Base.BaseGlobals.ConvertToJson(this);
        }

        public override void FromJson(string json)
        {
            CopyFrom(Base.BaseGlobals.ConvertFromJson<TenorVersion>(json));
        }

        public TenorVersion Clone()
        {
            TenorVersion newVersion = new TenorVersion();
            CopyTo(newVersion);
            return newVersion;
        }

        /// <summary>
        /// There are no fields of its own to copy, so copying is entirely the base's.
        /// </summary>
        public virtual void CopyFrom(TenorVersion version)
        {
            base.CopyFrom(version);
        }

        public virtual void CopyTo(TenorVersion version)
        {
            version.CopyFrom(this);
        }

        /// <summary>
        /// Gets or sets the id of the tenor this version belongs to.
        /// </summary>
        [XmlElement]
        [DataMember]
        [Base.GdmElement(Base.GdmElementFlags.Input | Base.GdmElementFlags.Output)]
        public int TenorId
        {
            // Backed by the inherited ParentId, so TenorId and ParentId are always the same value.
            get => ParentId;
            set => ParentId = value;
        }

        /// <summary>
        /// Redeclared with new only to attach DataMember and GdmElement; the value still lives in
        /// the base property.
        /// </summary>
        [DataMember]
        [Base.GdmElement(Base.GdmElementFlags.Input | Base.GdmElementFlags.Output)]
        public new bool IsArchived
        {
            get => base.IsArchived;
            set => base.IsArchived = value;
        }

        /// <summary>
        /// Written to XML under the element name RangeURI.
        /// </summary>
        [XmlElement("RangeURI", IsNullable = true)]
        public new string RangeUri
        {
            get => base.RangeUri;
            set => base.RangeUri = value;
        }

        /// <summary>
        /// Reports TenorVersion as its origin, where the tenor itself reports Tenor.
        /// </summary>
        public override Base.OriginKind Origin => Base.OriginKind.TenorVersion;

        public TenorVersion() { }

        public TenorVersion(string name, string source, string resource)
            : base(name, source, resource)
        {
        }

        public TenorVersion(string name, string source, string resource, string modifiedBy, string modifiedReason)
            : base(name, source, resource, modifiedBy, modifiedReason)
        {
        }
    }
}
