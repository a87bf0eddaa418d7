/*
 * Represents one dated entry of a matrix that owns a list of MatrixVersions, and moves its state
 * in and out of XML and JSON through BaseGlobals. Cloning and copying follow one path: Clone makes
 * a new instance, CopyTo calls that target's CopyFrom, which copies the base fields first and then
 * the versions. The children flag decides whether the source's versions are taken. When they are,
 * EnforceRelations stamps each version with this date's Id and Uri. MatrixId is another name for
 * the inherited ParentId, and version lookups are handed on to the Versions collection.
 */
using ObteTo.Gdm.Base;
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Exposed to COM only through _MatrixDate, with no class interface, and serialized under the
    /// java model XML namespace.
    /// </summary>
    [Serializable]
    [Guid("3E17AE21-2E6D-46F1-9CC6-910BFD2D31EC")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_MatrixDate))]
    [XmlType(Namespace = "java:com.lorvidex.gdm.model")]
    [DataContract]
    public class MatrixDate : OnDateBase, IEntity<MatrixDate>, _MatrixDate
    {
        public override string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        public override void FromXml(string xml)
        {
            // Copies with children, so Versions in the parsed XML replace this instance's list.
            // Permission is not in the xml, so it is kept.
            var permission = Permission;
            CopyFrom(BaseGlobals.ConvertFromXml<MatrixDate>(xml), true);
            Permission = permission;
        }

        public override string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        public override void FromJson(string json)
        {
            // Same as FromXml: the Versions in the parsed JSON are taken.
            var permission = Permission;
            CopyFrom(BaseGlobals.ConvertFromJson<MatrixDate>(json), true);
            Permission = permission;
        }

        public MatrixDate Clone()
        {
            // Without children, the copy keeps the fresh empty MatrixVersions from the field
            // initializer, so it shares no version list with this instance.
            return Clone(false);
        }

        public MatrixDate Clone(bool children)
        {
            var matrixDate = new MatrixDate();
            // Copying runs through the target's CopyFrom, so an override of CopyFrom decides what
            // the clone receives.
            CopyTo(matrixDate, children);

            return matrixDate;
        }

        public virtual void CopyFrom(MatrixDate matrixDate)
        {
            CopyFrom(matrixDate, false);
        }

        public virtual void CopyFrom(MatrixDate matrixDate, bool children)
        {
            // Base fields go first, so EnforceRelations below reads Id and Uri as they stand after
            // this copy.
            base.CopyFrom(matrixDate);

            // With children and a non-null source list, this list is replaced by the source's
            // Clone(). Otherwise the current list is kept: a target holding 3 versions still holds
            // those 3 after CopyFrom(x), and only a null list becomes an empty one.
            if (children && matrixDate.Versions != null)
            {
                _Versions = matrixDate.Versions.Clone();
            }
            else if (_Versions == null)
            {
                _Versions = new MatrixVersions();
            }

            // Runs even when the source had no versions, and then restamps the kept list with this
            // instance's Id and Uri.
            if (children)
            {
                EnforceRelations();
            }
        }

        public virtual void CopyTo(MatrixDate matrixDate)
        {
            CopyTo(matrixDate, false);
        }

        public virtual void CopyTo(MatrixDate matrixDate, bool children)
        {
            matrixDate.CopyFrom(this, children);
        }

        public override void ResetIds()
        {
            base.ResetIds();

            // The public Versions setter can leave the list null.
            _Versions?.ResetIds();
        }

        public MatrixVersion FindVersion(int id)
        {
            return FindVersion(id, FindByMethod.Id);
        }

        public MatrixVersion FindVersion(string name)
        {
            return FindVersion(name, FindByMethod.Name);
        }

        public MatrixVersion FindVersion(object expression, FindByMethod findBy, 
            int excludeId = Int32.MinValue, bool ignoreCase = true)
        {
            // Returns null both when the list is null and when nothing matches.
            return _Versions?.Find(expression, findBy, excludeId, ignoreCase);
        }

        /// <summary>
        /// Starts non-null; only the Versions setter can make it null, which the members below
        /// check for.
        /// </summary>
        private MatrixVersions _Versions = new MatrixVersions();
        [DataMember]
        [XmlElement(IsNullable = true)]
        [GdmElement(flags: GdmElementFlags.Model)]
        public MatrixVersions Versions
        {
            get { return _Versions; }
            set { _Versions = value; }
        }

        [DataMember]
        [GdmElement]
        public new bool IsArchived
        {
            get { return base.IsArchived; }
            set { base.IsArchived = value; }
        }

        [DataMember]
        [GdmElement]
        public new bool IsLocked
        {
            get { return base.IsLocked; }
            set { base.IsLocked = value; }
        }

        [DataMember]
        [GdmElement]
        public int MatrixId
        {
            // Reads and writes ParentId, so both names always hold the same value.
            get { return ParentId; }
            set { ParentId = value; }
        }

        public override OriginKind Origin => OriginKind.MatrixDate;

        [XmlIgnore]
        public bool HasVersions => _Versions != null && _Versions.Count > 0;

        public void EnforceRelations()
        {
            EnforceRelations(Id, Uri);
        }

        /// <summary>
        /// Gives every version the date's id and the date's own Uri, so all versions end up sharing
        /// that Uri. A null list returns with nothing changed.
        /// </summary>
        public void EnforceRelations(int matrixDateId, string matrixDateUri)
        {
            if (_Versions == null)
            {
                return;
            }

            foreach (var matrixVersion in _Versions)
            {
                matrixVersion.MatrixDateId = matrixDateId;
                matrixVersion.Uri = matrixDateUri;
            }
        }

        public MatrixDate()
        {
        }

        public MatrixDate(DateTime onDate, bool isArchived)
            : base(onDate, isArchived)
        {
        }

        public MatrixDate(DateTime onDate, bool isArchived, bool isLocked) 
            : base(onDate, isArchived, isLocked)
        {
        }

        /// <summary>
        /// isLocked is passed to the base as false.
        /// </summary>
        public MatrixDate(DateTime onDate, bool isArchived, string defaultVersion)
            : base(onDate, isArchived, false, defaultVersion)
        {
        }

        public MatrixDate(DateTime onDate, bool isArchived, bool isLocked, string defaultVersion)
            : base(onDate, isArchived, isLocked, defaultVersion)
        {
        }
    }
}
