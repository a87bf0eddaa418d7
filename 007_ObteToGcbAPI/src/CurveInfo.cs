using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Runtime.Serialization;

using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.API
{
    /// <summary>
    /// Represents a summary of the curve's current state.
    /// </summary>
    [Serializable]
    [DataContract]
    [Guid("3D43AC7D-3859-4358-8334-D803FB26D9A4")]
    [ComDefaultInterface(typeof(_CurveInfo))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.curvebuilder.entity")]
    public class CurveInfo : IEntity<CurveInfo>, IReadOnlyUri, _CurveInfo
    {
        #region Public Methods

        /// <summary>
        /// Serialise the entity to Xml
        /// </summary>
        /// <returns>Xml</returns>
        public virtual string ToXml() => BaseGlobals.ConvertToXml(this);

        /// <summary>
        /// Deserialize the entity from XML
        /// </summary>
        /// <param name="xml">Xml</param>
        public virtual void FromXml(string xml) => CopyFrom(BaseGlobals.ConvertFromXml<CurveInfo>(xml));

        /// <summary>
        /// Serialise the entity to Json
        /// </summary>
        /// <returns>Json</returns>
        public virtual string ToJson() => BaseGlobals.ConvertToJson(this);

        /// <summary>
        /// Deserialize the entity from Json
        /// </summary>
        /// <param name="json">Json</param>
        public virtual void FromJson(string json) => CopyFrom(BaseGlobals.ConvertFromJson<CurveInfo>(json));
        #endregion

        #region ICloneable<CurveInfo> Members

        /// <summary>
        /// Creates a new copy with the same value.
        /// </summary>
        /// <returns>The copy</returns>
        public CurveInfo Clone()
        {
            // Clone goes through CopyTo, so it copies exactly the fields CopyFrom handles.
            var curveInfo = new CurveInfo();
            CopyTo(curveInfo);
            return curveInfo;
        }

        #endregion

        #region ICopyable<CurveInfo> Members

        /// <summary>
        /// Copy all data from another curve info.
        /// To create a new copy, use <see cref="Clone"/>
        /// </summary>
        /// <param name="curve">Curve info</param>
        public virtual void CopyFrom(CurveInfo curve)
        {
            // Every field is copied, including status and timestamp; Tag is the only backing field
            // left out.
            _Code = curve.Code;
            _Name = curve.Name;
            _Uri = curve.Uri;
            _Category = curve.Category;
            _Description = curve.Description;
            _Currency = curve.Currency;
            _Units = curve.Units;
            _Profile = curve.Profile;
            _Approved = curve.Approved;
            _Locked = curve.Locked;
            _OnDate = curve.OnDate;
            _BuildTime = curve.BuildTime;
            _Status = curve.Status;
            _QualityStatus = curve.QualityStatus;
            // The Timestamp getter converts to the serialisable form and the setter converts back
            // to local time, so the copy goes through that pair of conversions.
            Timestamp = curve.Timestamp;
            _Message = curve.Message;
        }

        /// <summary>
        /// Copy all data to another curve.
        /// To create a new copy, use <see cref="Clone"/>
        /// </summary>
        /// <param name="curve">Curve</param>
        public virtual void CopyTo(CurveInfo curve) => curve.CopyFrom(this);

        #endregion

        #region IMetaType Members

        /// <inheritdoc/>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Identifier)]
        public string Code { get => _Code; set => _Code = value; }

        /// <inheritdoc/>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Identifier)]
        public string Name { get => _Name; set => _Name = value; }

        /// <summary>
        /// Absolute resource identifier that specifies the location of the curve.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Identifier)]
        public string Uri { get => _Uri; set => _Uri = value; }

        /// <summary>
        /// Category to group Curves
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Identifier)]
        public string Category { get => _Category; set => _Category = value; }

        /// <summary>
        /// Description of the Curve.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Identifier)]
        public string Description { get => _Description; set => _Description = value; }

        /// <summary>
        /// Profile code for the curve profile
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Identifier)]
        public string Profile { get => _Profile; set => _Profile = value; }

        /// <summary>
        /// Assigned currency
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Identifier)]
        public string Currency { get => _Currency; set => _Currency = value; }

        /// <summary>
        /// Assigned units
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Identifier)]
        public string Units { get => _Units; set => _Units = value; }

        /// <summary>
        /// Toggle approval flag
        /// </summary>
        [XmlElement]
        [DataMember]
        [GdmElement(GdmElementFlags.Identifier)]
        public bool Approved { get => _Approved; set => _Approved = value; }


        /// <summary>
        /// Toggle locked flag
        /// </summary>
        [XmlElement]
        [DataMember]
        [GdmElement(GdmElementFlags.Identifier)]
        public bool Locked { get => _Locked; set => _Locked = value; }

        /// <summary>
        /// Curve process date
        /// </summary>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.Identifier)]
        public DateTime OnDate { get => _OnDate; set => _OnDate = value; }

        /// <summary>
        /// Curve process date
        /// </summary>
        [XmlElement("Ondate", IsNullable = true)]
        [DataMember(Name = "Ondate")]
        [GdmElement(GdmElementFlags.Identifier)]
        public string OnDateAsString { get => _OnDate.ToString("dd-MM-yyyy"); set => OnDate = value.ParseDateTime(); }

        /// <summary>
        /// Assigned build time
        /// </summary>
        [XmlElement]
        [DataMember]
        [GdmElement(GdmElementFlags.Identifier)]
        public string BuildTime { get => _BuildTime; set => _BuildTime = value; }


        /// <summary>
        /// Check/toggle Curve status
        /// </summary>
        [XmlElement]
        [DataMember]
        [GdmElement(GdmElementFlags.Identifier)]
        public CurveStatus Status { get => _Status; set => _Status = value; }

        /// <summary>
        /// Check/toggle Curve quality
        /// </summary>
        [XmlElement]
        [DataMember]
        [GdmElement(GdmElementFlags.Identifier)]
        public QualityStatus QualityStatus { get => _QualityStatus; set => _QualityStatus = value; }

        /// <summary>
        /// Date and time Curve was last built.
        /// 
        /// Warning: time should be in UTC Serializable Time format.
        /// Dates, when serialised always expresses times that are normalised to UTC, 
        /// that is, with 'Z' value as suffix. This format is defined in the 
        /// XML Schema specification as UTCDateTime.
        /// </summary>
        [XmlElement(IsNullable = false)]
        [DataMember]
        public DateTime Timestamp { get => _Timestamp.GetSerializableDateTime(); set => _Timestamp = value.GetLocalDateTime(); }

        /// <summary>
        /// Optional message that may have been reported when last build.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Identifier)]
        public string Message { get => _Message; set => _Message = value; }

        #endregion

        #region IReadOnlyTag Members

        /// <inheritdoc/>
        [XmlIgnore]
        public object Tag { get => _Tag; set => _Tag = value; }

        #endregion

        #region Private Members

        // Backing variables
        string _Code;
        /// <summary>
        /// OnDate is serialised only through OnDateAsString as "dd-MM-yyyy", so any time-of-day
        /// part of _OnDate is lost when written out.
        /// </summary>
        string _Name;
        string _Uri;
        string _Category;
        string _Currency;
        string _Profile;
        string _Units;
        string _Description;
        bool _Approved;
        bool _Locked;
        /// <summary>
        /// An unset date is DateTime.MinValue and is written as "01-01-0001", not as null.
        /// </summary>
        DateTime _OnDate;
        string _BuildTime;
        CurveStatus _Status;
        QualityStatus _QualityStatus;
        /// <summary>
        /// Stored in local time; the Timestamp property converts on every get and set.
        /// </summary>
        DateTime _Timestamp;
        string _Message;
        object _Tag;

        #endregion
    }
}
