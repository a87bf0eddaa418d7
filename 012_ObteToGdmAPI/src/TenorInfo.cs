/*
 * Holds a tenor entity that converts to and from XML and JSON through BaseGlobals. FromXml and
 * FromJson deserialize into a fresh TenorInfo and copy its state into this instance through
 * CopyFrom, so the existing object is updated rather than replaced. Its properties re-expose
 * TenorBase members under serialization and element attributes, and its constructors pass straight
 * to TenorBase.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    [Serializable]
    [DataContract]
    [Guid("807FA4CE-580C-4654-A6D3-F7DB55A4782B")]
    [ComDefaultInterface(typeof (_TenorInfo))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.gdm.model")]
    public class TenorInfo : TenorBase, IEntity<TenorInfo>, _TenorInfo
    {
        public override string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        public override void FromXml(string xml)
        {
            CopyFrom(BaseGlobals.ConvertFromXml<TenorInfo>(xml));
        }

        public override string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        public override void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<TenorInfo>(json));
        }

        /// <summary>
        /// Always returns a plain TenorInfo, even when called on a subclass instance.
        /// </summary>
        public TenorInfo Clone()
        {
            TenorInfo copy = new TenorInfo();
            // CopyTo calls copy.CopyFrom(this), so the copy's CopyFrom decides what is carried
            // over.
            CopyTo(copy);
            return copy;
        }

        public virtual void CopyFrom(TenorInfo tenor)
        {
            // Copies only TenorBase state, since every property here maps onto base members.
            base.CopyFrom(tenor);
        }

        public virtual void CopyTo(TenorInfo tenor)
        {
            tenor.CopyFrom(this);
        }

        /// <summary>
        /// CurveId reads and writes ParentId, so the two always hold the same value, and it is
        /// flagged as part of the identity.
        /// </summary>
        [DataMember]
        [GdmElement(GdmElementFlags.Notifies | GdmElementFlags.Identity)]
        public int CurveId
        {
            get { return ParentId; }
            set { ParentId = value; }
        }

        /// <summary>
        /// Hides the base Properties so it can carry its own attributes, including a nullable XML
        /// element.
        /// </summary>
        [DataMember]
        [GdmElement(GdmElementFlags.Notifies)]
        [XmlElement(IsNullable = true)]
        public new PropertyItems Properties
        {
            get { return base.Properties; }
            set { base.Properties = value; }
        }

        /// <summary>
        /// Read-only and excluded from XML, so it is computed from the base and never written out.
        /// </summary>
        [XmlIgnore]
        public new bool HasProperties
        {
            get { return base.HasProperties; }
        }

        public TenorInfo()
        {
        }

        public TenorInfo(string name, int typeId) : base(name, typeId)
        {
        }

        public TenorInfo(string name, int typeId, string defaultVersion)
            : base(name, typeId, defaultVersion)
        {
        }

        public TenorInfo(string name, int typeId, string currency, string provider, string defaultVersion)
            : base(name, typeId, currency, provider, defaultVersion)
        {
        }

        public TenorInfo(string name, int typeId, string currency, string provider, string unit, string defaultVersion)
            : base(name, typeId, currency, provider, unit, defaultVersion)
        {
        }
    }
}
