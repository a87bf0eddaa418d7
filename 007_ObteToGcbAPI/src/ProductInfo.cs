using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.API
{
    /// <summary>
    /// The summary of a product of a data source: the market parts that identify it (supplier,
    /// commodity, product, market basis) and its defaults (currency, units, calendars, profile).
    /// Its string form "Source:Code" is the one a curve input holds.
    /// </summary>
    [Serializable]
    [DataContract]
    [Guid("0D6F4C2B-93A1-4E7E-8B52-6C1E2A9F7D43")]
    [ComDefaultInterface(typeof(_ProductInfo))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.curvebuilder.entity")]
    [XmlInclude(typeof(Product))]
    public class ProductInfo : IEntity<ProductInfo>, IReadOnlyId, IReadOnlyUri, _ProductInfo
    {
        #region Public Methods

        public virtual string ToXml() => BaseGlobals.ConvertToXml(this);

        public virtual void FromXml(string xml) => CopyFrom(BaseGlobals.ConvertFromXml<ProductInfo>(xml));

        public virtual string ToJson() => BaseGlobals.ConvertToJson(this);

        public virtual void FromJson(string json) => CopyFrom(BaseGlobals.ConvertFromJson<ProductInfo>(json));

        public ProductInfo Clone()
        {
            var product = new ProductInfo();
            CopyTo(product);
            return product;
        }

        /// <summary>
        /// Copies every field but Tag; the calendar, currency and unit fields are copied as set,
        /// not through a subclass's fallbacks.
        /// </summary>
        public virtual void CopyFrom(ProductInfo product)
        {
            _Code = product._Code;
            _Name = product._Name;
            _Commodity = product._Commodity;
            _MarketBasis = product._MarketBasis;
            _Product = product._Product;
            _Supplier = product._Supplier;
            _Currency = product._Currency;
            _Units = product._Units;
            _DefaultProfile = product._DefaultProfile;
            _SecurityPolicy = product._SecurityPolicy;
            _Source = product._Source;
            _HolidayCalendar = product._HolidayCalendar;
            _RolloverCalendar = product._RolloverCalendar;
            _FairValueCompliance = product._FairValueCompliance;
            _Company = product._Company;
            _Category = product._Category;
            _Description = product._Description;
            _Type = product._Type;
        }

        public virtual void CopyTo(ProductInfo product) => product.CopyFrom(this);

        /// <summary>
        /// "Source:Code", the form a curve input prints; the type name when either is empty.
        /// </summary>
        public override string ToString() => IsValid ? $"{_Source}:{Code}" : base.ToString();

        /// <summary>
        /// "P" gives the product code alone (the product code of contract data), "I" the
        /// supplier|commodity|product|market basis form that a forward contract's Code has; any
        /// other format gives <see cref="ToString()"/>.
        /// </summary>
        public string ToString(string format)
        {
            switch (format)
            {
                case "P":
                    return Code;
                case "I":
                    return _Supplier + '|' + _Commodity + '|' + _Product + '|' + _MarketBasis;
                default:
                    return ToString();
            }
        }

        /// <summary>
        /// Reads a product from its string form "Source:Code" (the source is the part before the
        /// first ':'); a code in the supplier|commodity|product|market basis form fills those
        /// parts too.
        /// </summary>
        public static T GetProduct<T>(string product) where T : ProductInfo
        {
            var info = Activator.CreateInstance<T>();
            if (string.IsNullOrEmpty(product))
                return info;

            int index = product.IndexOf(':');
            if (index >= 0)
            {
                info.Source = product.Substring(0, index);
                info.Code = product.Substring(index + 1);
            }
            else
                info.Code = product;

            string[] parts = info.Code.Split('|');
            if (parts.Length == 4)
            {
                info.Supplier = parts[0];
                info.Commodity = parts[1];
                info.Product = parts[2];
                info.MarketBasis = parts[3];
            }
            return info;
        }

        /// <summary>
        /// The product a curve input names (its source and product code).
        /// </summary>
        public static T GetProduct<T>(CurveInput input) where T : ProductInfo
        {
            return GetProduct<T>(input == null || !input.IsValid ? null : input.Source + ":" + input.Product);
        }

        /// <summary>
        /// The product a forward contract is on: its source, category and market parts.
        /// </summary>
        public static T GetProduct<T>(ForwardContract contract) where T : ProductInfo
        {
            var info = Activator.CreateInstance<T>();
            if (contract == null)
                return info;

            info.Source = contract.Source;
            info.Category = contract.Category;
            info.Supplier = contract.Supplier;
            info.Commodity = contract.Commodity;
            info.Product = contract.Product;
            info.MarketBasis = contract.MarketBasis;
            info.Code = contract.Code;
            return info;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// True when both the source and the code hold something other than white space.
        /// </summary>
        [XmlIgnore]
        public bool IsValid => !string.IsNullOrWhiteSpace(_Source) && !string.IsNullOrWhiteSpace(Code);

        /// <summary>
        /// Computed from the string form, so equal products have equal ids.
        /// </summary>
        [XmlIgnore]
        public int Id => CoreGlobals.ComputeId(ToString(), true);

        /// <summary>
        /// The product's code; when none was set, the supplier|commodity|product|market basis
        /// form of its parts.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        public string Code
        {
            get => _Code ?? (_Supplier == null && _Commodity == null && _Product == null && _MarketBasis == null ? null : ToString("I"));
            set => _Code = value;
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        public string Name { get => _Name; set => _Name = value; }

        [XmlElement(IsNullable = true)]
        [DataMember]
        public string Commodity { get => _Commodity; set => _Commodity = value; }

        [XmlElement(IsNullable = true)]
        [DataMember]
        public string MarketBasis { get => _MarketBasis; set => _MarketBasis = value; }

        [XmlElement(IsNullable = true)]
        [DataMember]
        public string Product { get => _Product; set => _Product = value; }

        [XmlElement(IsNullable = true)]
        [DataMember]
        public string Supplier { get => _Supplier; set => _Supplier = value; }

        [XmlElement(IsNullable = true)]
        [DataMember]
        public virtual string Currency { get => _Currency; set => _Currency = value; }

        [XmlElement(IsNullable = true)]
        [DataMember]
        public virtual string Units { get => _Units; set => _Units = value; }

        [XmlElement(IsNullable = true)]
        [DataMember]
        public string DefaultProfile { get => _DefaultProfile; set => _DefaultProfile = value; }

        [XmlElement(IsNullable = true)]
        [DataMember]
        public string SecurityPolicy { get => _SecurityPolicy; set => _SecurityPolicy = value; }

        /// <summary>
        /// The string form of the product, "Source:Code".
        /// </summary>
        [XmlIgnore]
        public string Uri => ToString();

        [XmlElement(IsNullable = true)]
        [DataMember]
        public string Source { get => _Source; set => _Source = value; }

        [XmlElement(IsNullable = true)]
        [DataMember]
        public virtual string HolidayCalendar { get => _HolidayCalendar; set => _HolidayCalendar = value; }

        [XmlElement(IsNullable = true)]
        [DataMember]
        public virtual string RolloverCalendar { get => _RolloverCalendar; set => _RolloverCalendar = value; }

        [XmlElement]
        [DataMember]
        public int FairValueCompliance { get => _FairValueCompliance; set => _FairValueCompliance = value; }

        [XmlElement(IsNullable = true)]
        [DataMember]
        public string Company { get => _Company; set => _Company = value; }

        [XmlElement(IsNullable = true)]
        [DataMember]
        public string Category { get => _Category; set => _Category = value; }

        [XmlElement(IsNullable = true)]
        [DataMember]
        public string Description { get => _Description; set => _Description = value; }

        [XmlElement(IsNullable = true)]
        [DataMember]
        public string Type { get => _Type; set => _Type = value; }

        [XmlIgnore]
        public object Tag { get => _Tag; set => _Tag = value; }

        #endregion

        #region Private Members

        string _Code;
        string _Name;
        string _Commodity;
        string _MarketBasis;
        string _Product;
        string _Supplier;
        string _Currency;
        string _Units;
        string _DefaultProfile;
        string _SecurityPolicy;
        string _Source;
        string _HolidayCalendar;
        string _RolloverCalendar;
        int _FairValueCompliance;
        string _Company;
        string _Category;
        string _Description;
        string _Type;
        object _Tag;

        #endregion
    }
}
