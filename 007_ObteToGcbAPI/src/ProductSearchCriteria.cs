/*
 * ProductSearchCriteria holds the filters a product search is built from: text fields, a flag to
 * leave out properties, and an optional list of ids. It serializes itself through the BaseGlobals
 * helpers. FromXml and FromJson parse into a fresh instance and copy its state in through
 * CopyFrom, and Clone and CopyTo also end in the target's CopyFrom. IsEmpty judges emptiness by
 * comparing this object's XML with that of a new instance, and Reset returns the fields to those
 * same defaults.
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
    [Guid("D90ED64F-2C45-45D5-A3D1-52AE63D5FE61")]
    [ComDefaultInterface(typeof(_ProductSearchCriteria))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.curvebuilder.entity")]
    public class ProductSearchCriteria : IEntity<ProductSearchCriteria>, _ProductSearchCriteria
    {
        private string _Category;

        private string _Source;

        private string _Supplier;

        private string _Commodity;

        private string _Product;

        private string _MarketBasis;

        private string _Expression;

        private string _Folder;

        private bool _ExcludeProperties;

        /// <summary>
        /// Null until IdList is read or set. CopyFrom and Reset can make it null again.
        /// </summary>
        private StringCollection _IdList;

        /// <summary>
        /// Caller-owned value kept out of serialization. CopyFrom and Reset leave it alone, so a
        /// clone starts with a null Tag.
        /// </summary>
        private object _Tag;

        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        public virtual void FromXml(string xml)
        {
            CopyFrom(BaseGlobals.ConvertFromXml<ProductSearchCriteria>(xml));
        }

        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        public virtual void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<ProductSearchCriteria>(json));
        }

        public ProductSearchCriteria Clone()
        {
            ProductSearchCriteria criteria = new ProductSearchCriteria();
            CopyTo(criteria);
            return criteria;
        }

        /// <summary>
        /// Copies every serialized field but not Tag.
        /// </summary>
        public virtual void CopyFrom(ProductSearchCriteria criteria)
        {
            _Category = criteria.Category;
            _Source = criteria.Source;
            _Supplier = criteria.Supplier;
            _Commodity = criteria.Commodity;
            this._Product = criteria.Product;
            _MarketBasis = criteria.MarketBasis;
            _Expression = criteria.Expression;
            _Folder = criteria.Folder;
            _ExcludeProperties = criteria.ExcludeProperties;
            // Reads the field rather than the IdList property, so a null source list stays null
            // instead of being created empty on the source. A list that is present is cloned, so
            // the two criteria never share it.
            _IdList = criteria._IdList?.Clone();
        }

        public virtual void CopyTo(ProductSearchCriteria criteria)
        {
            criteria.CopyFrom(this);
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Imported | GdmElementFlags.SerializeAlways)]
        public string Category
        {
            get => _Category;
            set => _Category = value;
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Imported | GdmElementFlags.SerializeAlways)]
        public string Source
        {
            get => _Source;
            set => _Source = value;
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Imported | GdmElementFlags.SerializeAlways)]
        public string Supplier
        {
            get => _Supplier;
            set => _Supplier = value;
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Imported | GdmElementFlags.SerializeAlways)]
        public string Commodity
        {
            get => _Commodity;
            set => _Commodity = value;
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Imported | GdmElementFlags.SerializeAlways)]
        public string Product
        {
            get => _Product;
            set => _Product = value;
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Imported | GdmElementFlags.SerializeAlways)]
        public string MarketBasis
        {
            get => _MarketBasis;
            set => _MarketBasis = value;
        }

        /// <summary>
        /// Serialized under the element and member name Search rather than Expression.
        /// </summary>
        [XmlElement(@"Search", IsNullable = true)]
        [DataMember(Name = @"Search")]
        [GdmElement(GdmElementFlags.Imported | GdmElementFlags.SerializeAlways)]
        public string Expression
        {
            get => _Expression;
            set => _Expression = value;
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Imported | GdmElementFlags.SerializeAlways)]
        public string Folder
        {
            get => _Folder;
            set => _Folder = value;
        }

        [XmlElement]
        [DataMember]
        [GdmElement(GdmElementFlags.Imported | GdmElementFlags.SerializeAlways)]
        public bool ExcludeProperties
        {
            get => _ExcludeProperties;
            set => _ExcludeProperties = value;
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        public StringCollection IdList
        {
            // Creates an empty list on first read, so callers can add ids without a null check.
            get => _IdList ?? (_IdList = new StringCollection());
            set => _IdList = value;
        }

        [XmlIgnore]
        public object Tag
        {
            get => _Tag;
            set => _Tag = value;
        }

        /// <summary>
        /// The criteria count as empty when their XML matches a default instance's XML, ignoring
        /// case. Tag is excluded from XML, so it never affects the result. Each call serializes two
        /// objects.
        /// </summary>
        public bool IsEmpty()
        {
            return string.Compare(ToXml(), new ProductSearchCriteria().ToXml(), StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// Clears every search field to its default and keeps Tag. IdList is dropped rather than
        /// emptied, and its getter rebuilds it on the next read.
        /// </summary>
        public void Reset()
        {
            _Category = null;
            _Source = null;
            _Supplier = null;
            _Commodity = null;
            this._Product = null;
            _MarketBasis = null;
            _Expression = null;
            _Folder = null;
            _ExcludeProperties = false;
            _IdList = null;
        }
    }
}
