/*
 * Holds a matrix tenor together with its child versions and identities, and controls when those
 * children travel with a copy. Every copy path ends in CopyFrom(tenor, children). With children
 * false, only the inherited tenor fields are copied and this object keeps its own collections.
 * With children true, both collections are cloned from the source and EnforceRelations then stamps
 * each version with this tenor's Id and Uri. Deserialization passes true, so parsed children are
 * kept, while Clone() passes false.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// A matrix tenor that owns its versions and identities. EnforceRelations links each version back
    /// through TenorId and Uri.
    /// </summary>
    [Serializable, DataContract]
    [Guid("831B25FB-4406-5F79-AB84-65058CB0F806")]
    [ComDefaultInterface(typeof(_MatrixTenor))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.gdm.model")]
    public class MatrixTenor : MatrixTenorInfo,
            IEntity<MatrixTenor>, IReadOnlyEntity<MatrixTenor>, ICloneable<MatrixTenor>, ICopyable<MatrixTenor>, IReplicable, IIdentities, _MatrixTenor
    {
        private MatrixTenorVersions _Versions = new MatrixTenorVersions();
        private Identities _Identities = new Identities();

        public override string ToXml()
        {
            return BaseGlobals.ConvertToXml<MatrixTenor>(this);
        }

        public override void FromXml(string xml)
        {
            // Children are copied too, so versions and identities in the XML are kept, and the
            // versions are relinked to this tenor.
            CopyFrom(BaseGlobals.ConvertFromXml<MatrixTenor>(xml), true);
        }

        public override string ToJson()
        {
            return BaseGlobals.ConvertToJson<MatrixTenor>(this);
        }

        public override void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<MatrixTenor>(json), true);
        }

        /// <summary>
        /// Shallow by default: the clone starts with empty version and identity collections. Use
        /// Clone(true) for a copy that carries cloned children.
        /// </summary>
        public new MatrixTenor Clone()
        {
            return Clone(false);
        }

        public MatrixTenor Clone(bool children)
        {
            var c = new MatrixTenor();
            CopyTo(c, children);
            return c;
        }

        public virtual void CopyFrom(MatrixTenor tenor)
        {
            CopyFrom(tenor, false);
        }

        /// <summary>
        /// When children is true but the source collection is null, the else branch runs: this
        /// object keeps its current collection, or gets a new empty one if it had none. Either way,
        /// both collections are non-null afterwards.
        /// </summary>
        public virtual void CopyFrom(MatrixTenor tenor, bool children)
        {
            base.CopyFrom(tenor);

            if (children && tenor.Versions != null)
                _Versions = tenor.Versions.Clone();
            else if (_Versions == null)
                _Versions = new MatrixTenorVersions();

            if (children && tenor.Identities != null)
                _Identities = tenor.Identities.Clone();
            else if (_Identities == null)
                _Identities = new Identities();

            // Relinking runs only after cloned versions arrive. Id and Uri come from the base copy
            // above, so the versions point at the copied tenor.
            if (children)
                EnforceRelations();
        }

        public virtual void CopyTo(MatrixTenor tenor)
        {
            CopyTo(tenor, false);
        }

        public virtual void CopyTo(MatrixTenor tenor, bool children)
        {
            tenor.CopyFrom(this, children);
        }

        /// <summary>
        /// Clears ids on the tenor and then on every version and identity. The null-conditional
        /// calls skip a collection that was set to null through its property.
        /// </summary>
        public override void ResetIds()
        {
            base.ResetIds();

            _Versions?.ResetIds();
            _Identities?.ResetIds();
        }

        public MatrixTenorVersion FindVersion(int id)
        {
            return FindVersion(id, FindByMethod.Id);
        }

        public MatrixTenorVersion FindVersion(string name)
        {
            return FindVersion(name, FindByMethod.Name);
        }

        /// <summary>
        /// Returns null when Versions was set to null. Otherwise the search rules of
        /// MatrixTenorVersions.Find apply.
        /// </summary>
        public MatrixTenorVersion FindVersion(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
        {
            return _Versions != null ? _Versions.Find(expression, findBy, excludeId, ignoreCase) : null;
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Deep)]
        public MatrixTenorVersions Versions
        {
            get { return _Versions; }
            set { _Versions = value; }
        }

        [XmlIgnore]
        public bool HasVersions
        {
            get { return _Versions != null && _Versions.Count > 0; }
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Deep)]
        public Identities Identities
        {
            get { return _Identities; }
            set { _Identities = value; }
        }

        [XmlIgnore]
        public bool HasIdentities
        {
            get { return _Identities != null && _Identities.Count > 0; }
        }

        public void EnforceRelations()
        {
            EnforceRelations(Id, Uri);
        }

        /// <summary>
        /// Sets each version's TenorId and Uri to the given values, so a version's Uri is the
        /// tenor's Uri rather than one of its own. Nothing happens when Versions is null.
        /// </summary>
        public void EnforceRelations(int tenorId, string tenorUri)
        {
            if (_Versions == null) return;

            foreach (var i in _Versions)
            {
                i.TenorId = tenorId;
                i.Uri = tenorUri;
            }
        }

        public override OriginKind Origin => OriginKind.MatrixTenor;

        public MatrixTenor() { }
        /// <summary>
        /// Copies only the MatrixTenorInfo fields, so versions and identities start empty.
        /// </summary>
        public MatrixTenor(MatrixTenorInfo tenor) : base() { base.CopyFrom(tenor); }
        public MatrixTenor(string name, int typeId)
            : base(name, typeId) { }
        public MatrixTenor(string name, int typeId, string defaultVersion)
            : base(name, typeId, defaultVersion) { }
        public MatrixTenor(string name, int typeId, string currency, string provider, string defaultVersion)
            : base(name, typeId, currency, provider, defaultVersion) { }
        public MatrixTenor(string name, int typeId, string currency, string provider, string unit, string defaultVersion)
            : base(name, typeId, currency, provider, unit, defaultVersion) { }
    }
}
