/*
 * Holds one version record of a named rule: its name, version number, deploy state and who changed
 * it, when and why. XML and JSON round trips go through BaseGlobals converters, and incoming data
 * is applied with CopyFrom, so Clone, CopyTo, FromXml and FromJson all share that one copy
 * routine. The deploy state is stored as a plain int, exposed both as that int for serializers and
 * as a DeployState for code. The modified date likewise travels as a formatted string while a
 * DateTime property serves callers.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gcb.API
{
    /// <include file="Templates.doc.xml" path="//docs/class[@name='RuleVersion']/remarksAPI/*" />
    /// <other>
    /// <list type="table">
    /// <listheader><term>Namespace</term><description>ObteTo.Gcb.API</description></listheader>
    /// <item><term>Assembly Name </term><description>ObteTo.Gcb.API.dll</description></item>
    /// <item><term>Assembly Version</term><description>6.4</description></item>
    /// </list>
    /// </other>
    [System.Serializable]
    [DataContract]
    [System.Xml.Serialization.XmlType(Namespace = "java:com.obteto.intelligence")]
    [Guid("238666BC-5FE0-410A-BAB4-B4D2112258EE")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_RuleVersion))]
    public class RuleVersion : IEntity<RuleVersion>, ICloneable<RuleVersion>, IVersioningInfo, IReadOnlyEntity<RuleVersion>, IModifierInfo, _RuleVersion
    {
        private string _Name;
        private int _Version;
        /// <summary>
        /// Backing store for both VersionStateAsInt and VersionState, so either property sees
        /// changes made through the other.
        /// </summary>
        private int _VersionState;
        private DateTime _ModifiedDate;
        private string _ModifiedBy;
        private string _ModifiedReason;
        /// <summary>
        /// Tag is excluded from XML and is not copied by CopyFrom, so clones and deserialized
        /// objects start with a null Tag.
        /// </summary>
        private Object _Tag;

        /// <include file="Templates.doc.xml" path="//docs/members/ToXml/*" />
        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        /// <include file="Templates.doc.xml" path="//docs/members/FromXml/*" />
        public virtual void FromXml(string xml)
        {
            // The parsed object is a temporary; its values are copied into this instance so
            // existing references keep pointing at the updated object.
            this.CopyFrom(BaseGlobals.ConvertFromXml<RuleVersion>(xml));
        }

        /// <include file="Templates.doc.xml" path="//docs/members/ToJson/*" />
        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        /// <include file="Templates.doc.xml" path="//docs/members/FromJson/*" />
        public virtual void FromJson(string json)
        {
            this.CopyFrom(BaseGlobals.ConvertFromJson<RuleVersion>(json));
        }

        /// <include file="Templates.doc.xml" path="//docs/members/Clone/*" />
        public RuleVersion Clone()
        {
            // A plain RuleVersion is created here, so cloning a subclass still yields a base
            // RuleVersion filled by CopyFrom.
            RuleVersion info = new RuleVersion();
            this.CopyTo(info);
            return info;
        }

        /// <include file="Templates.doc.xml" path="//docs/members/CopyFrom/*" />
        public virtual void CopyFrom(RuleVersion info)
        {
            // Passing null throws a NullReferenceException on this first read, before any field is
            // changed.
            _Name = info.Name;
            _ModifiedBy = info.ModifiedBy;
            _ModifiedDate = info.ModifiedDate;
            _ModifiedReason = info.ModifiedReason;

            _Version = info.Version;
            // The raw int is copied rather than the enum, so values not defined in DeployState
            // survive the copy.
            _VersionState = info.VersionStateAsInt;


        }

        /// <include file="Templates.doc.xml" path="//docs/members/CopyTo/*" />
        public virtual void CopyTo(RuleVersion info)
        {
            // Delegates to the target's CopyFrom, so any override on the target decides what is
            // copied.
            info.CopyFrom(this);
        }

        #region IId Members

        /// <include file="Templates.doc.xml" path="//docs/members/Id/*" />
        [XmlIgnore]
        [GdmElement(GdmElementFlags.CloneDeep | GdmElementFlags.Copy)]
        public int Id
        {
            // Id mirrors Version, and assignments are discarded; it is excluded from XML and has
            // no DataMember, so serialized output never carries it.
            get { return (Version); }
            set { }
        }

        #endregion

        #region Properties

        /// <include file="Templates.doc.xml" path="//docs/class[@name='RuleVersion']/fields/Name/*" />
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.CloneDeep | GdmElementFlags.Copy)]
        public string Name
        {
            get { return (_Name); }
            set { _Name = value; }
        }

        /// <include file="Templates.doc.xml" path="//docs/class[@name='RuleVersion']/fields/ModifiedDate/*" />
        [XmlElement("ModifiedDate", IsNullable = true)]
        [DataMember(Name = "ModifiedDate")]
        [GdmElement(GdmElementFlags.CloneDeep | GdmElementFlags.Copy)]
        public string ModifiedDateAsString
        {
            // The custom format zero-pads day and month and uses a 24-hour clock; milliseconds are
            // dropped, so a round trip through this string loses the sub-second part. The ':' is
            // the culture's time separator, while '-' is written literally.
            get { return (ModifiedDate.ToString("dd-MM-yyyy HH:mm:ss")); }
            // Writes through ModifiedDate, so the DateTime property and this string view always
            // agree.
            set { ModifiedDate = CoreGlobals.ParseDateTime(value); }
        }

        /// <include file="Templates.doc.xml" path="//docs/class[@name='RuleVersion']/fields/ModifiedDate/*" />
        [XmlIgnore]
        [GdmElement(GdmElementFlags.CloneDeep | GdmElementFlags.Copy)]
        public DateTime ModifiedDate
        {
            get { return (_ModifiedDate); }
            set { _ModifiedDate = value; }
        }

        /// <include file="Templates.doc.xml" path="//docs/class[@name='RuleVersion']/fields/ModifiedBy/*" />
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.CloneDeep | GdmElementFlags.Copy)]
        public string ModifiedBy
        {
            get { return (_ModifiedBy); }
            set { _ModifiedBy = value; }
        }

        /// <include file="Templates.doc.xml" path="//docs/class[@name='RuleVersion']/fields/ModifiedReason/*" />
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.CloneDeep | GdmElementFlags.Copy)]
        public string ModifiedReason
        {
            get { return (_ModifiedReason); }
            set { _ModifiedReason = value; }
        }

        // version elements

        /// <include file="Templates.doc.xml" path="//docs/class[@name='RuleVersion']/fields/Version/*" />
        [DataMember]
        [GdmElement(GdmElementFlags.CloneDeep | GdmElementFlags.Copy)]
        public int Version
        {
            get { return (_Version); }
            set { _Version = value; }
        }

        /// <include file="Templates.doc.xml" path="//docs/class[@name='RuleVersion']/fields/VersionStateAsInt/*" />
        [XmlElement("VersionState")]
        [DataMember(Name = "VersionState")]
        [GdmElement(GdmElementFlags.CloneDeep | GdmElementFlags.Copy)]
        public int VersionStateAsInt
        {
            // This is the form written to XML and JSON under the name VersionState, keeping the
            // enum out of the wire format.
            get { return (_VersionState); }
            set { _VersionState = value; }
        }

        /// <summary>
        /// Explicit implementation so IVersioningInfo callers get the enum view without adding a
        /// second public State member.
        /// </summary>
        DeployState IVersioningInfo.State
        {
            get { return (VersionState); }
            set { VersionState = value; }
        }

        /// <include file="Templates.doc.xml" path="//docs/class[@name='RuleVersion']/fields/VersionState/*" />
        [XmlIgnore]
        [GdmElement(GdmElementFlags.CloneDeep | GdmElementFlags.Copy)]
        public DeployState VersionState
        {
            get
            {
                // C# enum casts do not validate, so an int with no matching DeployState member
                // comes back as that numeric value.
                return ((DeployState)_VersionState);
            }
            set
            {
                _VersionState = (int)value;
            }
        }

        /// <include file="Templates.doc.xml" path="//docs/class[@name='RuleVersion']/fields/Tag/*" />
        [XmlIgnore]
        public object Tag
        {
            // Free slot for caller data; nothing in this class reads it.
            get { return (_Tag); }
            set { _Tag = value; }
        }

        #endregion
    }

}
