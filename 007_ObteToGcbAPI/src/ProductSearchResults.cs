/*
 * ProductSearchResults carries one page of a product search: the page number, page size, total
 * count and the products on that page. Serialization goes through the BaseGlobals helpers.
 * FromXml, FromJson, Clone and CopyTo all end in CopyFrom, which copies the three counts and a
 * cloned product list but not Tag.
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
    [Guid("88F81C08-759C-4539-B82C-F24331C560CB")]
    [ComDefaultInterface(typeof(_ProductSearchResults))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.curvebuilder.entity")]
    public class ProductSearchResults : IEntity<ProductSearchResults>, _ProductSearchResults
    {
        private int _Page;

        private int _PageSize;

        private int _TotalProducts;

        /// <summary>
        /// Null until Products is read or set, which lets HasProducts avoid allocating.
        /// </summary>
        private Products _Products;

        private object _Tag;

        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        public virtual void FromXml(string xml)
        {
            CopyFrom(BaseGlobals.ConvertFromXml<ProductSearchResults>(xml));
        }

        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        public virtual void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<ProductSearchResults>(json));
        }

        public ProductSearchResults Clone()
        {
            ProductSearchResults results = new ProductSearchResults();
            CopyTo(results);
            return results;
        }

        public virtual void CopyFrom(ProductSearchResults results)
        {
            _Page = results.Page;
            _PageSize = results.PageSize;
            _TotalProducts = results.TotalProducts;
            // Uses the field so that a missing list stays null instead of being created on the
            // source. A list that is present is cloned, so the two results never share it.
            this._Products = results._Products?.Clone();
        }

        public virtual void CopyTo(ProductSearchResults results)
        {
            results.CopyFrom(this);
        }

        [DataMember]
        [GdmElement(GdmElementFlags.Imported | GdmElementFlags.SerializeAlways)]
        public int Page
        {
            get => _Page;
            set => _Page = value;
        }

        [DataMember]
        [GdmElement(GdmElementFlags.Imported | GdmElementFlags.SerializeAlways)]
        public int PageSize
        {
            get => _PageSize;
            set => _PageSize = value;
        }

        [DataMember]
        [GdmElement(GdmElementFlags.Imported | GdmElementFlags.SerializeAlways)]
        public int TotalProducts
        {
            get => _TotalProducts;
            set => _TotalProducts = value;
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        public Products Products
        {
            // Lazily creates an empty list on first read, so callers never get null.
            get => _Products ?? (_Products = new Products());
            set => _Products = value;
        }

        /// <summary>
        /// Tests the field directly, so this check never allocates a list. True only when at least
        /// one product is present.
        /// </summary>
        public bool HasProducts
        {
            get => _Products != null && _Products.Count > 0;
        }

        [XmlIgnore]
        public object Tag
        {
            get => _Tag;
            set => _Tag = value;
        }
    }
}
