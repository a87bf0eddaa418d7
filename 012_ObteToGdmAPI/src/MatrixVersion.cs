/*
 * A matrix version entity built on VersionBase that adds a process log and exposes the inherited
 * parent id as MatrixDateId. ToXml and ToJson serialize through BaseGlobals. FromXml and FromJson
 * deserialize into a temporary instance, copy it in with CopyFrom, and then restore Permission.
 * Clone and CopyTo also go through CopyFrom, so CopyFrom is the one place that decides which
 * fields move between instances.
 */
using System.Xml.Serialization;

namespace ObteTo.Gdm.API
{
   /// <summary>
   /// Represents a matrix version.
   /// </summary>
	[System.Runtime.InteropServices.Guid("AFE1BA2F-8DB6-4B83-B7AA-46427D24BF49")]
   [System.Runtime.InteropServices.ComDefaultInterface(typeof (_MatrixVersion))]
   [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Serializable]
	[System.Runtime.Serialization.DataContract]
   [XmlType(Namespace = "java:com.lorvidex.gdm.model")]
    public class MatrixVersion : VersionBase, Base.IEntity<MatrixVersion>, _MatrixVersion
    {
        /// <summary>
        /// This is the only field the class adds. CopyFrom copies it, and HasProcessLog tests it.
        /// </summary>
        private string _ProcessLog;

        #region "Constructors"

        public MatrixVersion() {}
        public MatrixVersion(string name, string source, string resource) : base(name, source, resource) {}
        public MatrixVersion(string name, string source, string resource, string modifiedBy, string modifiedReason) : base(name, source, resource, modifiedBy, modifiedReason) { } 

        #endregion
       #region "ICloneable Members"

        public override string ToXml()
        {
            return Base.BaseGlobals.ConvertToXml(this);
        }

        /// <summary>
        /// The XML is deserialized into a temporary instance whose values are copied into this
        /// object, so existing references see the new values. Permission is not in the XML or
        /// JSON, so it is kept.
        /// </summary>
        public override void FromXml(string xml)
        {
            var permission = Permission;
            CopyFrom(Base.BaseGlobals.ConvertFromXml<MatrixVersion>(xml));
            Permission = permission;
        }

        public override string ToJson()
        {
            return Base.BaseGlobals.ConvertToJson(this);
        }

        public override void FromJson(string json)
        {
            var permission = Permission;
            CopyFrom(Base.BaseGlobals.ConvertFromJson<MatrixVersion>(json));
            Permission = permission;
        }

        public MatrixVersion Clone()
        {
            var clone = new MatrixVersion();
            CopyTo(clone);
            return clone;
        }

        /// <summary>
        /// The inherited fields are copied first by base.CopyFrom, then the process log is read
        /// through the ProcessLog property. The argument is not checked for null.
        /// </summary>
        public virtual void CopyFrom(MatrixVersion version)
        {
            base.CopyFrom(version);
            _ProcessLog = version.ProcessLog;
        }

        /// <summary>
        /// Copying is driven from the target side: the target's CopyFrom runs, so an override on
        /// the target's type decides what is copied.
        /// </summary>
        public virtual void CopyTo(MatrixVersion version)
        {
            version.CopyFrom(this);
        }
        #endregion
        #region "Properties"

        /// <summary>
        /// Gets or sets the matrix date id.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [XmlElement]
        [Base.GdmElement]
        public int MatrixDateId
        {
            // There is no field behind this property; it reads and writes the inherited ParentId,
            // so setting MatrixDateId to 7 also makes ParentId 7.
            get { return ParentId; }
            set { ParentId = value; }
        }

        /// <summary>
        /// This redeclaration hides the inherited member and forwards to it, so the DataMember and
        /// GdmElement attributes are attached to a member of this class.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [Base.GdmElement]
        public bool IsArchived
        {
            get { return base.IsArchived; }
            set { base.IsArchived = value; }
        }

        /// <summary>
        /// Gets or sets the process log of the version.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [XmlElement(IsNullable = true)]
        [Base.GdmElement]
        public string ProcessLog
        {
            get { return _ProcessLog; }
            set { _ProcessLog = value; }
        }

        /// <summary>
        /// This is true for any non-null, non-empty log, so a log of a single space counts as
        /// present.
        /// </summary>
        public bool HasProcessLog
        {
            get { return !string.IsNullOrEmpty(_ProcessLog); }
        }

        /// <summary>
        /// The origin is fixed for the type and does not depend on the instance's data.
        /// </summary>
        public override Base.OriginKind Origin
        {
            get { return Base.OriginKind.MatrixVersion; }
        }
        #endregion
   }
}
