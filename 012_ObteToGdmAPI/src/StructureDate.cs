/*
 * Keeps a dated entity on OnDateBase that owns a collection of structure versions. Its XML and
 * JSON round-trips, cloning and copying follow the same CopyFrom(source, children) path. Copying
 * with children clones the source's versions and points each one at this date's id and Uri.
 * Without children, the existing versions stay, and a null collection becomes an empty one.
 * Deserializing keeps this instance's Permission, and StructureId is stored in the base ParentId.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    [Serializable]
    [DataContract]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_StructureDate))]
    [Guid("61A42CD8-6ED4-4934-AE42-2092FF3C6E44")]
    [XmlType(Namespace = "java:com.lorvidex.gdm.model")]
    public class StructureDate : OnDateBase, IEntity<StructureDate>, _StructureDate
    {
        #region IToXml Members

        public override string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        public override void FromXml(string xml)
        {
            // Permission is saved before the copy and restored afterwards, so the parsed payload
            // and the base copy cannot change this instance's permission.
            var permission = Permission;
            CopyFrom(BaseGlobals.ConvertFromXml<StructureDate>(xml), true);
            Permission = permission;
        }

        #endregion

        #region ToJson Members

        public override string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        public override void FromJson(string json)
        {
            // Keeps Permission across the JSON copy in the same way as FromXml.
            var permission = Permission;
            CopyFrom(BaseGlobals.ConvertFromJson<StructureDate>(json), true);
            Permission = permission;
        }

        #endregion

        #region ICloneable Members

        public StructureDate Clone()
        {
            // Copies no children, so the clone keeps the empty StructureVersions from the field
            // initializer.
            return Clone(false);
        }

        public StructureDate Clone(bool children)
        {
            var clonedStructureDates = new StructureDate();
            CopyTo(clonedStructureDates, children);
            return clonedStructureDates;
        }

        #endregion

        #region ICopyable Members

        public virtual void CopyFrom(StructureDate structureDate)
        {
            CopyFrom(structureDate, false);
        }

        public virtual void CopyFrom(StructureDate structureDate, bool children)
        {
            base.CopyFrom(structureDate);

            // When the source has no versions, the current collection is kept, or an empty one is
            // created, so Versions is non-null after this method.
            if (children && structureDate.Versions != null)
            {
                _Versions = structureDate.Versions.Clone();
            }
            else if (_Versions == null)
            {
                _Versions = new StructureVersions();
            }

            // Cloned versions still point at the source date, so they are re-pointed here. Without
            // children, nothing is changed.
            if (children)
            {
                EnforceRelations();
            }
        }

        public virtual void CopyTo(StructureDate structureDate)
        {
            CopyTo(structureDate, false);
        }

        public virtual void CopyTo(StructureDate structureDate, bool children)
        {
            structureDate.CopyFrom(this, children);
        }

        #endregion

        public override void ResetIds()
        {
            base.ResetIds();
            // The null check is needed because the Versions setter accepts null.
            Versions?.ResetIds();
        }

        public StructureVersion FindVersion(int id)
        {
            return FindVersion(id, FindByMethod.Id);
        }

        public StructureVersion FindVersion(string name)
        {
            return FindVersion(name, FindByMethod.Name);
        }

        public StructureVersion FindVersion(object expression, FindByMethod findBy,
            int excludeId = int.MinValue, bool ignoreCase = true)
        {
            // Returns null when the versions collection is null. Otherwise the match rules are
            // those of StructureVersions.Find.
            return _Versions?.Find(expression, findBy, excludeId, ignoreCase);
        }

        #region StructureDates MetaData

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.ExportXml)]
        public StructureVersions Versions
        {
            get { return _Versions; }
            set { _Versions = value; }
        }

        /// <summary>
        /// Reads and writes the base IsArchived value, with DataMember and GdmElement attributes so
        /// that it is serialized.
        /// </summary>
        [DataMember, GdmElement]
        public bool IsArchived
        {
            get { return base.IsArchived; }
            set { base.IsArchived = value; }
        }

        /// <summary>
        /// Shares storage with ParentId, so setting either one changes the other.
        /// </summary>
        [DataMember, GdmElement]
        public int StructureId
        {
            get { return ParentId; }
            set { ParentId = value; }
        }

        #endregion

        public override OriginKind Origin
        {
            // Always reports StructureDate, whatever the instance's state.
            get { return OriginKind.StructureDate; }
        }

        [XmlIgnore]
        public bool HasVersions
        {
            get { return (this._Versions != null && this._Versions.Count > 0); }
        }

        #region StructureDates Helper Methods

        /// <summary>
        /// Enforce the relationships of all child entities to their parent.
        /// </summary>
        public void EnforceRelations()
        {
            EnforceRelations(this.Id, this.Uri);
        }

        /// <summary>
        /// Only the versions are changed: each one gets this StructureDateId and Uri, so their Uri
        /// matches the date's Uri afterwards.
        /// </summary>
        public void EnforceRelations(int structureDateId, string structureDateUri)
        {
            if (_Versions == null)
                return;

            foreach (var vr in _Versions)
            {
                vr.StructureDateId = structureDateId;
                vr.Uri = structureDateUri;
            }
        }

        #endregion

        /// <summary>
        /// Starting with an empty collection keeps new instances and Clone(false) results free of a
        /// null Versions.
        /// </summary>
        private StructureVersions _Versions = new StructureVersions();

        #region Constructors

        public StructureDate() { }

        public StructureDate(DateTime onDate, bool isArchived) : base(onDate, isArchived) { }

        public StructureDate(DateTime onDate, bool isArchived, bool isLocked)
            : base(onDate, isArchived, isLocked) { }

        /// <summary>
        /// Passes isLocked as false to the base.
        /// </summary>
        public StructureDate(DateTime onDate, bool isArchived, string defaultVersion)
            : base(onDate, isArchived, false, defaultVersion) { }

        public StructureDate(DateTime onDate, bool isArchived,
            bool isLocked, string defaultVersion)
            : base(onDate, isArchived, isLocked, defaultVersion) { }

        #endregion
    }
}
