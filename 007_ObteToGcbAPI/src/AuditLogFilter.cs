/*
 * Carries the criteria for querying audit records: company, user, entity, uri, level, action, a
 * single on-date and a ModifiedFrom–ModifiedTo range. It round-trips through XML and JSON the same
 * way as the audit record. FromXml and FromJson parse a temporary instance, and CopyFrom copies
 * its fields into this one; Clone builds on CopyFrom too. Level and Action are plain strings here,
 * not the types the record uses, so either can be left null.
 */
using ObteTo.Gdm.Core;
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.API
{
    [Serializable]
    [Guid("B47A3322-6F92-4082-BA61-7A79FE4AFF37")]
    [ComDefaultInterface(typeof(_AuditLogFilter))]
    [ClassInterface(ClassInterfaceType.None)]
    [System.Runtime.Serialization.DataContract()]
    [XmlType(Namespace = "java:com.lorvidex.curvebuilder.data")]
    public class AuditLogFilter : IEntity<AuditLogFilter>, IReadOnlyEntity<AuditLogFilter>, ICloneable<AuditLogFilter>, ICopyable<AuditLogFilter>, IReplicable, _AuditLogFilter
    {
        #region Constructor

        public AuditLogFilter() { }
        
        #endregion

        #region Methods

        public virtual string ToXml()
        {
            return this.ConvertToXml();
        }

        public virtual void FromXml(string xml)
        {
            CopyFrom(BaseGlobals.ConvertFromXml<AuditLogFilter>(xml));
        }

        public virtual string ToJson()
        {
            return this.ConvertToJson();
        }

        public virtual void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<AuditLogFilter>(json));
        }

        public AuditLogFilter Clone()
        {
            var result = new AuditLogFilter();
            CopyTo(result);
            return result;
        }

        /// <summary>
        /// Copies nine criteria but not Tag. The two range bounds go through their properties, so
        /// they pass through the same conversions as any other set. A null filter throws
        /// NullReferenceException.
        /// </summary>
        public virtual void CopyFrom(AuditLogFilter filter)
        {
            this._Company       = filter._Company;
            this.ModifiedFrom   = filter.ModifiedFrom;
            this.ModifiedTo     = filter.ModifiedTo;
            this._Uri           = filter._Uri;
            this._OnDate        = filter._OnDate;
            this._Level         = filter._Level;
            this._Action        = filter._Action;
            this._Entity        = filter._Entity;
            this._User          = filter._User;
        }

        public virtual void CopyTo(AuditLogFilter filter)
        {
            filter.CopyFrom(this);
        }

        #endregion

        #region Fields

        private string   _Company;
        private DateTime _ModifiedFrom;
        private DateTime _ModifiedTo;
        private string   _Uri;
        private DateTime _OnDate;
        private string   _Level;
        private string   _Action;
        private string   _Entity;
        private string   _User;

        private object _Tag;

        #endregion

        #region Properties
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.Default)]
        [System.Runtime.Serialization.DataMember]
        public string Company { get => _Company; set => _Company = value; }
        /// <summary>
        /// Named TimestampStart in both XML and data-contract form, so callers on the wire see that
        /// name rather than ModifiedFrom; converted on read and write like AuditLog.AuditDate.
        /// </summary>
        [XmlElement("TimestampStart", IsNullable = false)]
        [System.Runtime.Serialization.DataMember(Name = "TimestampStart")]
        public DateTime ModifiedFrom { get => _ModifiedFrom.GetSerializableDateTime(); set => _ModifiedFrom = value.GetLocalDateTime(); }
        /// <summary>
        /// Upper bound of the range, serialized as TimestampEnd.
        /// </summary>
        [XmlElement("TimestampEnd", IsNullable = false)]
        [System.Runtime.Serialization.DataMember(Name = "TimestampEnd")]
        public DateTime ModifiedTo { get => _ModifiedTo.GetSerializableDateTime(); set => _ModifiedTo = value.GetLocalDateTime(); }
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.Default)]
        [System.Runtime.Serialization.DataMember]
        public string Uri { get => _Uri; set => _Uri = value; }
        /// <summary>
        /// Only the string form below is serialized.
        /// </summary>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.Default)]
        public DateTime OnDate { get => _OnDate; set => _OnDate = value; }
        [XmlElement("Ondate", IsNullable = true)]
        [GdmElement(GdmElementFlags.Default)]
        [System.Runtime.Serialization.DataMember(Name = "Ondate")]
        public string OnDateAsString
        {
            // Unlike the audit record, returns null when IsMinOrMax holds for the stored date.
            // IsNullable then makes XmlSerializer write a nil Ondate element instead of a
            // formatted boundary date. Otherwise a date such as 1 June 2023 is written
            // "01-06-2023".
            get => _OnDate.IsMinOrMax() ? null : _OnDate.ToString("dd-MM-yyyy");
            set => OnDate = value.ParseDateTime();
        }
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.Default)]
        [System.Runtime.Serialization.DataMember]
        public string Level { get => _Level; set => _Level = value; }
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.Default)]
        [System.Runtime.Serialization.DataMember]
        public string Action { get => _Action; set => _Action = value; }
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.Default)]
        [System.Runtime.Serialization.DataMember]
        public string Entity { get => _Entity; set => _Entity = value; }
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.Default)]
        [System.Runtime.Serialization.DataMember]
        public string User { get => _User; set => _User = value; }
        [XmlIgnore]
        public object Tag { get => _Tag; set => _Tag = value; }

        #endregion
    }
}
