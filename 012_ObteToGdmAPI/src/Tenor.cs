/*
 * Extends TenorInfo with two owned child collections, versions and identities, and copies them
 * only when the children flag is set. CopyFrom(tenor, true) replaces both collections with clones
 * of the source's and then calls EnforceRelations, which writes this tenor's Id and Uri into each
 * version. With children false, the collections already held are kept. The XML and JSON loaders
 * pass true, while Clone() and the one-argument CopyFrom and CopyTo pass false.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// A curve tenor that owns its versions and identities. EnforceRelations links each version back
    /// through TenorId and Uri.
    /// </summary>
    [Serializable, DataContract]
    [Guid("4ED14B81-F4D3-500D-8DBA-8E7CE406B178")]
    [ComDefaultInterface(typeof(_Tenor))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.gdm.model")]
    public class Tenor : TenorInfo,
            IEntity<Tenor>, IReadOnlyEntity<Tenor>, ICloneable<Tenor>, ICopyable<Tenor>, IReplicable, IIdentities, _Tenor
    {
        /// <summary>
        /// Both collections start empty, so a new Tenor, or a clone made without children, has
        /// empty collections rather than null.
        /// </summary>
        private TenorVersions _Versions = new TenorVersions();
        private Identities _Identities = new Identities();

        public override string ToXml()
        {
            return BaseGlobals.ConvertToXml<Tenor>(this);
        }

        public override void FromXml(string xml)
        {
            // Loads with children, so versions and identities come from the parsed document and
            // each version is relinked to this tenor.
            CopyFrom(BaseGlobals.ConvertFromXml<Tenor>(xml), true);
        }

        public override string ToJson()
        {
            return BaseGlobals.ConvertToJson<Tenor>(this);
        }

        public override void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<Tenor>(json), true);
        }

        public new Tenor Clone()
        {
            // Without children, the copy carries the TenorInfo fields plus the empty collections
            // that a new Tenor starts with.
            return Clone(false);
        }

        public Tenor Clone(bool children)
        {
            var c = new Tenor();
            CopyTo(c, children);
            return c;
        }

        public virtual void CopyFrom(Tenor tenor)
        {
            CopyFrom(tenor, false);
        }

        public virtual void CopyFrom(Tenor tenor, bool children)
        {
            // Base fields are copied first, so the EnforceRelations call below reads the copied Id
            // and Uri.
            base.CopyFrom(tenor);

            // If children is false or the source collection is null, the current collection stays
            // as it is and is replaced by a new empty one only when it was null. For example,
            // CopyFrom(src, false) onto a Tenor that holds three versions leaves those three in
            // place.
            if (children && tenor.Versions != null)
                _Versions = tenor.Versions.Clone();
            else if (_Versions == null)
                _Versions = new TenorVersions();

            if (children && tenor.Identities != null)
                _Identities = tenor.Identities.Clone();
            else if (_Identities == null)
                _Identities = new Identities();

            // Relinking runs only when versions were taken from the source.
            if (children)
                EnforceRelations();
        }

        public virtual void CopyTo(Tenor tenor)
        {
            CopyTo(tenor, false);
        }

        public virtual void CopyTo(Tenor tenor, bool children)
        {
            tenor.CopyFrom(this, children);
        }

        public override void ResetIds()
        {
            base.ResetIds();

            // Children are reset after the tenor's own fields, and only where a collection exists.
            _Versions?.ResetIds();
            _Identities?.ResetIds();
        }

        public TenorVersion FindVersion(int id)
        {
            return FindVersion(id, FindByMethod.Id);
        }

        public TenorVersion FindVersion(string name)
        {
            return FindVersion(name, FindByMethod.Name);
        }

        public TenorVersion FindVersion(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
        {
            // Null when there is no versions collection; otherwise the result of
            // TenorVersions.Find for the same arguments.
            return _Versions != null ? _Versions.Find(expression, findBy, excludeId, ignoreCase) : null;
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Deep)]
        public TenorVersions Versions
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
        /// Example: with tenorId 12, every version gets TenorId 12 and its Uri set to tenorUri. A
        /// null collection is left alone, and identities are not touched.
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

        public override OriginKind Origin => OriginKind.Tenor;

        public Tenor() { }
        /// <summary>
        /// Copies only the TenorInfo fields; versions and identities stay empty.
        /// </summary>
        public Tenor(TenorInfo tenor) : base() { base.CopyFrom(tenor); }
        public Tenor(string name, int typeId)
            : base(name, typeId) { }
        public Tenor(string name, int typeId, string defaultVersion)
            : base(name, typeId, defaultVersion) { }
        public Tenor(string name, int typeId, string currency, string provider, string defaultVersion)
            : base(name, typeId, currency, provider, defaultVersion) { }
        public Tenor(string name, int typeId, string currency, string provider, string unit, string defaultVersion)
            : base(name, typeId, currency, provider, unit, defaultVersion) { }
    }
}
