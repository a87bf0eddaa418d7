/*
 * Represents a curve as a serializable, COM-visible profile entity. It adds four string
 * descriptors to the state held by ProfileBase: workflow, holiday calendar, rollover calendar and
 * on-date range. Reading from XML or JSON builds a temporary instance through BaseGlobals and
 * copies it into this object with CopyFrom, so existing references stay valid. Clone and CopyTo
 * also go through CopyFrom, which copies base state first and then the four local fields.
 */
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using System;

namespace ObteTo.Gdm.API
{
    [Serializable]
    [DataContract]
    [Guid("9EC9ED44-557B-4947-8CAB-7B86C8F27074")]
    [XmlType(Namespace = "java:com.lorvidex.gdm.model")]
    [ComDefaultInterface(typeof(_CurveInfo))]
    [ClassInterface(ClassInterfaceType.None)]
    public class CurveInfo : ProfileBase, IEntity<CurveInfo>, IReadOnlyEntity<CurveInfo>, ICloneable<CurveInfo>, ICopyable<CurveInfo>, IReplicable, _CurveInfo
    {
        // Curve descriptive information
        private string _Workflow;
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.TradePermitted)]
        public string Workflow
        {
             get { return _Workflow; }
             set { _Workflow = value; }
        }
        private string _HolidayCalendar;
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.TradePermitted)]
        public string HolidayCalendar
        {
             get { return _HolidayCalendar; }
             set { _HolidayCalendar = value; }
        }
        private string _RolloverCalendar;
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.TradePermitted)]
        public string RolloverCalendar
        {
             get { return _RolloverCalendar; }
             set { _RolloverCalendar = value; }
        }
        private string _OnDateRange;
        /// <summary>
        /// The serialized name is "OndateRange" with a lowercase d in both XML and data-contract
        /// form, so it does not match the property name.
        /// </summary>
        [XmlElement("OndateRange", IsNullable = true)]
        [DataMember(Name = "OndateRange")]
        [GdmElement(GdmElementFlags.TradePermitted)]
        public string OnDateRange
        {
             get { return _OnDateRange; }
             set { _OnDateRange = value; }
        }
        // Time zone.
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.TradePermitted)]
        public new string TimeZone
        {
            // The value is stored in ProfileBase; this hiding property only re-declares it so it
            // carries this class's serialization and GdmElement attributes.
            get { return base.TimeZone; }
            set { base.TimeZone = value; }
        }

        public override string ToXml()
        {
            return BaseGlobals.ConvertToXml<CurveInfo>(this);
        }

        public override void FromXml(string xml)
        {
            // Every field handled by CopyFrom is overwritten with the parsed values, including
            // ones missing from the XML.
            CopyFrom(BaseGlobals.ConvertFromXml<CurveInfo>(xml));
        }

        public override string ToJson()
        {
            return BaseGlobals.ConvertToJson<CurveInfo>(this);
        }

        public override void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<CurveInfo>(json));
        }

        public override OriginKind Origin
        {
            // Fixed for every instance and not settable.
            get { return OriginKind.Curve; }
        }

        public CurveInfo()
            : base()
        {
        }

        public CurveInfo(string name, int typeId)
            : base(name, typeId)
        {
        }

        public CurveInfo(string name, int typeId, string currency, string provider)
            : base(name, typeId, currency, provider)
        {
        }

        public CurveInfo(string name, int typeId, string currency, string provider, string unit)
            : base(name, typeId, currency, provider, unit)
        {
        }

        public CurveInfo(string name, int typeId, string currency, string provider, string unit, string timeZone)
            : base(name, typeId, currency, provider, unit, timeZone)
        {
        }

        public CurveInfo Clone()
        {
            // The parameterless constructor is used, so all state, including name and type id,
            // arrives through CopyTo rather than constructor arguments.
            CurveInfo clone = new CurveInfo();
            CopyTo(clone);
            return clone;
        }

        public virtual void CopyFrom(CurveInfo curve)
        {
            // Base state is copied before the curve-specific fields; curve must be non-null
            // because the following reads dereference it.
            base.CopyFrom(curve);
            _Workflow = curve.Workflow;
            _HolidayCalendar = curve.HolidayCalendar;
            _RolloverCalendar = curve.RolloverCalendar;
            _OnDateRange = curve.OnDateRange;
        }

        public virtual void CopyTo(CurveInfo curve)
        {
            // Delegates to the target's virtual CopyFrom, so an override in a derived target
            // decides what gets copied.
            curve.CopyFrom(this);
        }
    }
}
