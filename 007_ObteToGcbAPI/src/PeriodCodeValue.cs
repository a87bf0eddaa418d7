/*
 * Holds the value of one period code together with its relative tenor, fair value compliance
 * number and rollover calendar. XML and JSON conversion goes through BaseGlobals. The From methods
 * build a temporary instance and then copy its fields into this one. Clone and CopyTo both go
 * through CopyFrom, so that method alone decides which fields move between instances.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.API
{
    /// <summary>
    /// The value of one period code (tenor) of a curve, with its relative tenor, fair value
    /// compliance and rollover calendar.
    /// </summary>
    [Serializable]
    [DataContract]
    [Guid("3F8B1D27-6C4E-4A95-B2D0-9E7A5C13F86B")]
    [ComDefaultInterface(typeof(_PeriodCodeValue))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.curvebuilder.entity")]
    public class PeriodCodeValue : IEntity<PeriodCodeValue>, _PeriodCodeValue
    {
        public virtual string ToXml() => BaseGlobals.ConvertToXml(this);

        /// <summary>
        /// Deserializes into a separate instance and copies its fields here, so callers holding
        /// this object see the new values and its Tag is kept.
        /// </summary>
        public virtual void FromXml(string xml) => CopyFrom(BaseGlobals.ConvertFromXml<PeriodCodeValue>(xml));

        public virtual string ToJson() => BaseGlobals.ConvertToJson(this);

        public virtual void FromJson(string json) => CopyFrom(BaseGlobals.ConvertFromJson<PeriodCodeValue>(json));

        public PeriodCodeValue Clone()
        {
            var item = new PeriodCodeValue();
            // The copy's fields are strings and value types, so editing the clone never changes
            // this instance.
            CopyTo(item);
            return item;
        }

        /// <summary>
        /// Copies every field but Tag.
        /// </summary>
        public virtual void CopyFrom(PeriodCodeValue item)
        {
            _PeriodCode = item.PeriodCode;
            _Value = item.Value;
            _RelativeTenor = item.RelativeTenor;
            _PeriodFairValueCompliance = item.PeriodFairValueCompliance;
            _RolloverCalendar = item.RolloverCalendar;
        }

        public virtual void CopyTo(PeriodCodeValue item) => item.CopyFrom(this);

        /// <summary>
        /// Formats under the current culture, e.g. code "1M" with value 2.5 gives "1M=2.5".
        /// </summary>
        public override string ToString() => $"{_PeriodCode}={_Value}";

        [XmlElement(IsNullable = true)]
        [DataMember]
        public string PeriodCode { get => _PeriodCode; set => _PeriodCode = value; }

        [XmlElement]
        [DataMember]
        public double Value { get => _Value; set => _Value = value; }

        [XmlElement(IsNullable = true)]
        [DataMember]
        public string RelativeTenor { get => _RelativeTenor; set => _RelativeTenor = value; }

        [XmlElement]
        [DataMember]
        public int PeriodFairValueCompliance { get => _PeriodFairValueCompliance; set => _PeriodFairValueCompliance = value; }

        [XmlElement(IsNullable = true)]
        [DataMember]
        public string RolloverCalendar { get => _RolloverCalendar; set => _RolloverCalendar = value; }

        /// <summary>
        /// Tag has no DataMember and CopyFrom skips it, so it is neither serialized nor carried by
        /// Clone.
        /// </summary>
        [XmlIgnore]
        public object Tag { get => _Tag; set => _Tag = value; }

        string _PeriodCode;
        double _Value;
        string _RelativeTenor;
        int _PeriodFairValueCompliance;
        string _RolloverCalendar;
        object _Tag;
    }
}
