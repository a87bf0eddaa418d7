/*
 * Holds one audit record (where and by whom an action happened, its level, message, dates and
 * elapsed value) and moves it to and from XML and JSON. Serializing goes through extension methods
 * called on this object. Deserializing builds a temporary instance and copies its fields into this
 * one through CopyFrom. Clone and CopyTo also use CopyFrom, so CopyFrom alone decides what an
 * instance carries. Tag exists only in memory: it is left out of XML and data-contract output and
 * is not copied.
 */
using ObteTo.Gdm.Core;
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.API
{
    [Serializable]
    [Guid("45F04208-38E8-40A8-A106-22B317B21B69")]
    [ComDefaultInterface(typeof(_AuditLog))]
    [ClassInterface(ClassInterfaceType.None)]
    [System.Runtime.Serialization.DataContract()]
    [XmlType(Namespace = "java:com.lorvidex.curvebuilder.define")]
    public class AuditLog : IEntity<AuditLog>, IReadOnlyEntity<AuditLog>, ICloneable<AuditLog>, ICopyable<AuditLog>, IReplicable, _AuditLog
    {
        #region Constructor

        public AuditLog() { }
        
        #endregion

        #region Methods

        public virtual string ToXml()
        {
            return this.ConvertToXml();
        }

        /// <summary>
        /// Updates this object in place rather than returning a new one. The parsed instance is
        /// dropped after CopyFrom, so anything CopyFrom does not copy, such as Tag, keeps its
        /// current value.
        /// </summary>
        public virtual void FromXml(string xml)
        {
            CopyFrom(BaseGlobals.ConvertFromXml<AuditLog>(xml));
        }

        public virtual string ToJson()
        {
            return this.ConvertToJson();
        }

        public virtual void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<AuditLog>(json));
        }

        /// <summary>
        /// CopyTo hands the work to result.CopyFrom(this), so the clone holds exactly the fields
        /// CopyFrom assigns, and its Tag stays null.
        /// </summary>
        public AuditLog Clone()
        {
            var result = new AuditLog();
            CopyTo(result);
            return result;
        }

        /// <summary>
        /// Throws NullReferenceException when log is null. AuditDate is assigned through its
        /// property, so the value passes through GetSerializableDateTime and GetLocalDateTime
        /// rather than being copied raw. A new field must be added here, or Clone, FromXml and
        /// FromJson lose it.
        /// </summary>
        public virtual void CopyFrom(AuditLog log)
        {
            this.AuditDate  = log.AuditDate;
            this._Node      = log._Node;
            this._Cluster   = log._Cluster;
            this._Entity    = log._Entity;
            this._Company   = log._Company;
            this._User      = log._User;
            this._Uri       = log._Uri;
            this._OnDate    = log._OnDate;
            this._Action    = log._Action;
            this._Level     = log._Level;
            this._Message   = log._Message;
            this._Elapsed   = log._Elapsed;
        }

        public virtual void CopyTo(AuditLog log)
        {
            log.CopyFrom(this);
        }

        #endregion

        #region Fields

        private DateTime   _AuditDate;
        private AuditAction _Action;
        private string     _Node;
        private string     _Cluster;
        private string     _Entity;
        private AuditLevel _Level;
        private string     _Company;
        private string     _User;
        private string     _Uri;
        private DateTime   _OnDate;
        private string     _Message;
        private long       _Elapsed;

        private object _Tag;

        #endregion

        #region Properties
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.Default)]
        [System.Runtime.Serialization.DataMember]
        public string Company { get => _Company; set => _Company = value; }
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.Default)]
        [System.Runtime.Serialization.DataMember]
        public string Uri { get => _Uri; set => _Uri = value; }
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.Default)]
        [System.Runtime.Serialization.DataMember]
        public string User { get => _User; set => _User = value; }
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.Default)]
        [System.Runtime.Serialization.DataMember]
        public string Entity { get => _Entity; set => _Entity = value; }
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.Default)]
        [System.Runtime.Serialization.DataMember]
        public string Node { get => _Node; set => _Node = value; }
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.Default)]
        [System.Runtime.Serialization.DataMember]
        public string Cluster { get => _Cluster; set => _Cluster = value; }
        /// <summary>
        /// The stored value is converted on both read and write, so reading back what was set may
        /// not give an identical DateTime.
        /// </summary>
        [XmlElement(IsNullable = false)]
        [System.Runtime.Serialization.DataMember]
        public DateTime AuditDate { get => _AuditDate.GetSerializableDateTime(); set => _AuditDate = value.GetLocalDateTime(); }
        /// <summary>
        /// Ignored by XML and, with no DataMember, absent from the data contract; the date travels
        /// only as the OnDateAsString text.
        /// </summary>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.Default)]
        public DateTime OnDate { get => _OnDate; set => _OnDate = value; }
        /// <summary>
        /// Formats as day-month-year, so 5 March 2024 14:30 becomes "05-03-2024" and the time of
        /// day is lost on a round trip.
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
        public string Message { get => _Message; set => _Message = value; }
        [XmlElement]
        [GdmElement(GdmElementFlags.Default)]
        [System.Runtime.Serialization.DataMember]
        public AuditAction Action { get => _Action; set => _Action = value; }
        [XmlElement]
        [GdmElement(GdmElementFlags.Default)]
        [System.Runtime.Serialization.DataMember]
        public AuditLevel Level { get => _Level; set => _Level = value; }
        /// <summary>
        /// Has no XmlElement attribute but, being public, is still written by XmlSerializer under
        /// its own name.
        /// </summary>
        [GdmElement(GdmElementFlags.Default)]
        [System.Runtime.Serialization.DataMember]
        public long Elapsed { get => _Elapsed; set => _Elapsed = value; }

        [XmlIgnore]
        public object Tag { get => _Tag; set => _Tag = value; }

        #endregion
    }
}
