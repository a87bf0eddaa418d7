/*
 * Product extends ProductInfo with a bag of curve properties, and four descriptive fields fall
 * back to that bag when their base value is null. The XML and JSON methods hand the object to
 * BaseGlobals helpers. FromXml and FromJson parse into a fresh Product and pull its state in
 * through CopyFrom. Clone, CopyTo and CopyFrom share one copy path: each ends in the target's
 * virtual CopyFrom, which copies the base state and then a cloned property bag.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.API
{
    [Serializable]
    [DataContract]
    [Guid("9C45AE94-5885-4E52-B168-2BFA0001DB2D")]
    [ComDefaultInterface(typeof(_Product))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.curvebuilder.entity")]
    public class Product : ProductInfo, IEntity<Product>, _Product
    {
        /// <summary>
        /// Stays null until the Properties getter or CopyFrom fills it, so HasProperties can test
        /// it without allocating a bag.
        /// </summary>
        private CurveProperties _Properties;

        public override string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        public override void FromXml(string xml)
        {
            CopyFrom(BaseGlobals.ConvertFromXml<Product>(xml));
        }

        public override string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        public override void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<Product>(json));
        }

        public Product Clone()
        {
            Product product = new Product();
            // CopyTo calls the new object's CopyFrom, so any override of CopyFrom also runs when
            // cloning.
            CopyTo(product);
            return product;
        }

        public virtual void CopyFrom(Product product)
        {
            base.CopyFrom(product);
            // The copy always gets its own bag: a clone when the source has entries, otherwise a
            // new empty one, so later edits never reach the source's bag.
            _Properties = product.HasProperties ? product.Properties.Clone() : new CurveProperties();
        }

        public virtual void CopyTo(Product product)
        {
            product.CopyFrom(this);
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Imported | GdmElementFlags.SerializeAlways)]
        public override string Currency
        {
            // Only null triggers the fallback, not an empty string. Example: base.Currency is
            // null, GetValue("Currency") returns null and GetValue("BASECURRCD") returns "USD", so
            // the getter returns "USD". Reading this creates an empty bag when none exists yet.
            get => base.Currency ?? Properties.GetValue("Currency") ?? Properties.GetValue("BASECURRCD");
            set => base.Currency = value;
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Imported | GdmElementFlags.SerializeAlways)]
        public override string Units
        {
            get => base.Units ?? Properties.GetValue("Unit") ?? Properties.GetValue("UNITSCD");
            set => base.Units = value;
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Imported | GdmElementFlags.SerializeAlways)]
        public override string RolloverCalendar
        {
            get => base.RolloverCalendar ?? Properties.GetValue("rollcal");
            set => base.RolloverCalendar = value;
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Imported | GdmElementFlags.SerializeAlways)]
        public override string HolidayCalendar
        {
            // "holcal" is tried before "quotecal", and the first non-null value wins.
            get => base.HolidayCalendar ?? Properties.GetValue("holcal") ?? Properties.GetValue("quotecal");
            set => base.HolidayCalendar = value;
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Imported)]
        public CurveProperties Properties
        {
            get => _Properties ?? (_Properties = new CurveProperties());
            set => _Properties = value;
        }

        [XmlIgnore]
        public bool HasProperties => _Properties != null && _Properties.Count > 0;
    }
}
