/*
 * Describes a curve definition: its name, profile, uri, on-date, whether tenors are relative, and
 * two nested collections of identities and properties. The collections start as empty instances,
 * but the setters and CopyFrom can replace them with null. Readers should therefore use
 * HasIdentities and HasProperties rather than assume non-null. Serialization follows the shared
 * pattern: FromXml and FromJson parse a temporary instance that CopyFrom copies into this one, and
 * Clone relies on CopyFrom.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gcb.API
{
    [Serializable]
    [Guid("1135BB8C-FC1F-48B0-9FCC-1E1D9C1A7D11")]
    [ComDefaultInterface(typeof(_CurveData))]
    [ClassInterface(ClassInterfaceType.None)]
    [System.Runtime.Serialization.DataContract()]
    [XmlType(Namespace = "java:com.lorvidex.curvebuilder.entity")]
    public class CurveData : IEntity<CurveData>, IReadOnlyEntity<CurveData>, ICloneable<CurveData>, ICopyable<CurveData>, IReplicable, IUri, IReadOnlyUri, _CurveData
    {
        #region Constructor

        public CurveData() { }
        /// <summary>
        /// Initialised here so a new instance never starts with null collections; the same holds
        /// for _Properties below.
        /// </summary>
        private Identities _Identities = new Identities();
        private CurveProperties _Properties = new CurveProperties();
        #endregion

        #region Methods

        public virtual string ToXml()
        {
            return this.ConvertToXml();
        }

        public virtual void FromXml(string xml)
        {
            CopyFrom(BaseGlobals.ConvertFromXml<CurveData>(xml));
        }

        public virtual string ToJson()
        {
            return this.ConvertToJson();
        }

        public virtual void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<CurveData>(json));
        }

        public CurveData Clone()
        {
            var result = new CurveData();
            CopyTo(result);
            return result;
        }

        /// <summary>
        /// Scalars are assigned and the collections go through Clone with ?., so a null source
        /// collection becomes null here, replacing the empty default. Tag is not copied, and a null
        /// data throws NullReferenceException.
        /// </summary>
        public virtual void CopyFrom(CurveData data)
        {
            this._Name        = data._Name;
            this._OnDate      = data._OnDate;
            this._Profile     = data._Profile;
            this._Uri         = data._Uri;
            this._Identities  = data._Identities?.Clone();
            this._Properties  = data._Properties?.Clone();
            this._TenorRelative = data._TenorRelative;
        }

        public virtual void CopyTo(CurveData data)
        {
            data.CopyFrom(this);
        }
        #endregion

        #region Fields

        private string     _Name;
        private DateTime   _OnDate;
        private string     _Profile;
        private string     _Uri;
        private bool       _TenorRelative;

        private object _Tag;

        #endregion

        #region Properties
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.Default)]
        [System.Runtime.Serialization.DataMember]
        public string Name { get => _Name; set => _Name = value; }
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.Default)]
        [System.Runtime.Serialization.DataMember]
        public string Profile { get => _Profile; set => _Profile = value; }
        [XmlIgnore]
        [GdmElement(GdmElementFlags.Default)]
        public DateTime OnDate { get => _OnDate; set => _OnDate = value; }
        /// <summary>
        /// Always formatted, with no minimum or maximum check, so an unset date is written as
        /// "01-01-0001" and the time of day is dropped.
        /// </summary>
        [XmlElement("Ondate", IsNullable = true)]
        [GdmElement(GdmElementFlags.Default)]
        [System.Runtime.Serialization.DataMember(Name = "Ondate")]
        public string OnDateAsString
        {
            get => _OnDate.ToString("dd-MM-yyyy");
            set => OnDate = value.ParseDateTime();
        }
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.Default)]
        [System.Runtime.Serialization.DataMember]
        public string Uri { get => _Uri; set => _Uri = value; }
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.Mutable)]
        [System.Runtime.Serialization.DataMember]
        public Identities Identities { get => _Identities; set => _Identities = value; }
        /// <summary>
        /// True only when the collection exists and has at least one item, so the empty default
        /// counts as absent; HasProperties works the same way.
        /// </summary>
        public bool HasIdentities => _Identities != null && _Identities.Count > 0;
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.Mutable)]
        [System.Runtime.Serialization.DataMember]
        public CurveProperties Properties { get => _Properties; set => _Properties = value; }
        public bool HasProperties => _Properties != null && _Properties.Count > 0;

        [XmlIgnore]
        public object Tag { get => _Tag; set => _Tag = value; }
        /// <summary>
        /// A bool with no IsNullable option, so it is always serialized, as false when never set.
        /// </summary>
        [XmlElement]
        [GdmElement(GdmElementFlags.Default)]
        [System.Runtime.Serialization.DataMember]
        public bool TenorRelative { get => _TenorRelative; set => _TenorRelative = value; }

        #endregion
    }
}
