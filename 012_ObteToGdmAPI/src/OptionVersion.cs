using System;
using System.Xml;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// An option data version that adds a process log to VersionBase. The XmlType namespace is
    /// written into the XML output, so changing it breaks exchange with readers that expect the
    /// current namespace.
    /// </summary>
    [Serializable]
    [Guid("397A420D-553D-4C78-9941-CFBF0BA22AB0")]
    [ComDefaultInterface(typeof(_OptionVersion))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.gdm.model")]
    [DataContract]
    public class OptionVersion : API.VersionBase, Base.IEntity<OptionVersion>, _OptionVersion
    {
        #region [ Members ]

        /// <summary>
        /// This is the only state the class adds to VersionBase. CopyFrom must copy it, or Clone,
        /// FromXml and FromJson lose the log.
        /// </summary>
        string m_processLog;

        #endregion

        #region [ Based on VersionBase ]

        /// <summary>
        /// Returns XML representation of this instance.
        /// </summary>
        /// <returns>The XML representation of this instance.</returns>
        /// <seealso cref="Base.BaseGlobals.ConvertToXml{T}(T)"/>
        public override string ToXml()
        {
            return Base.BaseGlobals.ConvertToXml(this);
        }

        /// <summary>
        /// Instantiates this instance from its XML representation.
        /// </summary>
        /// <param name="xml">The XML representation of this instance.</param>
        /// <seealso cref="Base.BaseGlobals.ConvertFromXml{T}(string)"/>
        public override void FromXml(string xml)
        {
            // Deserializes into a temporary instance and then copies its values into this one, so
            // existing references to this object stay valid.
            CopyFrom(Base.BaseGlobals.ConvertFromXml<OptionVersion>(xml));
        }

        /// <summary>
        /// Returns JSON representation of this instance.
        /// </summary>
        /// <returns>The JSON representation of this instance.</returns>
        /// <seealso cref="Base.BaseGlobals.ConvertToJson{T}(T)"/>
        public override string ToJson()
        {
            return Base.BaseGlobals.ConvertToJson(this);
        }

        /// <summary>
        /// Instantiates this instance from its JSON representation.
        /// </summary>
        /// <param name="json">The JSON representation of this instance.</param>
        /// <seealso cref="Base.BaseGlobals.ConvertFromJson{T}(string)"/>
        public override void FromJson(string json)
        {
            CopyFrom(Base.BaseGlobals.ConvertFromJson<OptionVersion>(json));
        }

        #endregion

        #region [ Public Methods ]

        /// <summary>
        /// Generates a new option version that is a copy of this instance.
        /// </summary>
        /// <returns>A copy of this instance.</returns>
        public OptionVersion Clone()
        {
            // Always creates a plain OptionVersion, so cloning a derived instance yields the base
            // type.
            OptionVersion newOptionVersion = new OptionVersion();
            CopyTo(newOptionVersion);
            return newOptionVersion;
        }

        /// <summary>
        /// Copies the contents of the specified source option version to the current option version.
        /// </summary>
        /// <param name="version">The source option version to copy from.</param>
        public virtual void CopyFrom(OptionVersion version)
        {
            // Base members are copied first. Any field added to this class needs its own line
            // below, or every copy drops it.
            base.CopyFrom(version);

            // Copy specialized option version members
            m_processLog = version.ProcessLog;
        }

        /// <summary>
        /// Copies the contents of this option version into the specified version.
        /// </summary>
        /// <param name="version">The destination for this option version's contents.</param>
        public virtual void CopyTo(OptionVersion version)
        {
            // The destination's CopyFrom does the copying, so an override on the destination
            // decides what is taken.
            version.CopyFrom(this);
        }

        #endregion

        #region [ Properties ]

        /// <summary>
        /// Gets or sets the unique identifier of the option date this version belongs to.
        /// </summary>
        [XmlElement]
        [DataMember]
        [Base.GdmElement(Base.GdmElementFlags.Input | Base.GdmElementFlags.Output)]
        public int OptionDateId
        {
            // Alias for ParentId: setting either one changes both.
            get => ParentId;
            set => ParentId = value;
        }

        /// <summary>
        /// Gets or sets flag indicating whether option version is archived.
        /// </summary>
        [DataMember]
        [Base.GdmElement(Base.GdmElementFlags.Input | Base.GdmElementFlags.Output)]
        public new bool IsArchived
        {
            // Hides the base property only to attach serialization attributes. The value is stored
            // in base.IsArchived, so both views always agree.
            get => base.IsArchived;
            set => base.IsArchived = value;
        }

        /// <summary>
        /// Gets or sets process log of an operation performed on option version.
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
        /// Returns true if process log exists for this option version.
        /// </summary>
        public bool HasProcessLog => !string.IsNullOrEmpty(m_processLog);

        /// <summary>
        /// Gets the origin of data associated with this option version.
        /// </summary>
        public override Base.OriginKind Origin => Base.OriginKind.OptionVersion;

        #endregion

        #region [ Constructors ]

        /// <summary>
        /// Creates an instance of an option version.
        /// </summary>
        public OptionVersion() { }

        /// <summary>
        /// Creates an option version using name, source file or data stream, and optional option resource.
        /// </summary>
        /// <param name="name">Fully qualified name of option version.</param>
        /// <param name="source">Option version source location.</param>
        /// <param name="resource">Optional resource name associated with this option version.</param>
        public OptionVersion(string name, string source, string resource)
            : base(name, source, resource)
        {
        }

        /// <summary>
        /// Creates an option version using name, source file or data stream, any an optional option resource, who modified it, and the reason why.
        /// </summary>
        /// <param name="name">Fully qualified name of option version.</param>
        /// <param name="source">Option version source location.</param>
        /// <param name="resource">Optional resource name associated with this option version.</param>
        /// <param name="modifiedBy">User account indentifier of who modified this option version.</param>
        /// <param name="modifiedReason">Reason for modification.</param>
        public OptionVersion(string name, string source, string resource, string modifiedBy, string modifiedReason)
            : base(name, source, resource, modifiedBy, modifiedReason)
        {
        }

        #endregion
    }
}
