/*
 * Products is a typed list of Product that adds lookup by id, code and name, ordering by code or
 * name, and conversion to ProductInfo copies. Lookups are linear scans that return the first match
 * or null. Contains, Remove and the string indexer are built on Find. The explicitly implemented
 * _Products members expose the base list operations to COM callers and forward to the Entities
 * base.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gcb.API
{
    [Serializable]
    [Guid("D06E09E0-94C0-4F14-834B-CF529035DBD6")]
    [ComDefaultInterface(typeof(_Products))]
    [ClassInterface(ClassInterfaceType.None)]
    public class Products : Entities<Products, Product>, _Products
    {
        IEnumerator _Products.GetEnumerator()
        {
            return Items.GetEnumerator();
        }

        void _Products.FromArray(ref Product[] products)
        {
            // The cast selects the base overload that takes a sequence.
            base.FromArray((IEnumerable<Product>)products);
        }

        void _Products.AddRange(Products products)
        {
            base.AddRange((IEnumerable<Product>)products);
        }

        void _Products.InsertRange(int index, Products products)
        {
            base.InsertRange(index, (IEnumerable<Product>)products);
        }

        Products _Products.GetRange(int index, int count)
        {
            // Wraps the base range in a new Products, so COM callers get this collection type
            // back.
            return new Products(base.GetRange(index, count));
        }

        Int32Collection _Products.GetIds()
        {
            return new Int32Collection(BaseExtensions.GetIds((IEnumerable<IReadOnlyId>)this));
        }

        StringCollection _Products.GetUris()
        {
            return new StringCollection(BaseExtensions.GetUris((IEnumerable<IReadOnlyUri>)this));
        }

        /// <summary>
        /// Comparison is ordinal and ignores case. Any SortBy other than ByCode sorts by Name.
        /// </summary>
        protected override int Compare(Product x, Product y)
        {
            int compare;
            if (SortBy == SortByMethod.ByCode)
            {
                compare = string.Compare(x.Code, y.Code, StringComparison.OrdinalIgnoreCase);
            }
            else
            {
                compare = string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
            }
            return compare;
        }

        public Product Find(int id)
        {
            return Find(id, FindByMethod.Id);
        }

        public Product Find(string code)
        {
            return Find(code, FindByMethod.Code);
        }

        /// <summary>
        /// findBy chooses the match rule. The Id case ignores excludeId and ignoreCase. The Code
        /// and Name cases never return the product whose Id equals excludeId.
        /// </summary>
        public override Product Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
        {
            Product product;
            switch (findBy)
            {
                case FindByMethod.Id:
                    // Convert.ToInt32 runs once per element. A null expression converts to 0, and
                    // a non-numeric string throws FormatException.
                    product = this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
                    break;
                case FindByMethod.Code:
                    // A product matches when the expression equals its Code, its ToString() form
                    // or its ToString("P") form.
                    product = this.FirstOrDefault(p => (string.Compare(p.Code, Convert.ToString(expression), ignoreCase) == 0 ||
                                                        string.Compare(p.ToString(), Convert.ToString(expression), ignoreCase) == 0 ||
                                                         string.Compare(p.ToString(@"P"), Convert.ToString(expression), ignoreCase) == 0) &&
                                                        p.Id != excludeId);
                    break;
                case FindByMethod.Name:
                    product = this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                    break;
                default:
                    // Any other findBy is routed by content: when Information.IsNumeric reports
                    // the expression as numeric, it is looked up as an Id, otherwise as a Name.
                    product = Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
                    break;
            }
            return product;
        }

        public Product Find(CurveInput input)
        {
            // Derives a ProductInfo from the input and matches it through Find(ProductInfo).
            return Find(ProductInfo.GetProduct<ProductInfo>(input));
        }

        public Product Find(ForwardContract contract)
        {
            return Find(ProductInfo.GetProduct<ProductInfo>(contract));
        }

        public Product Find(ProductInfo product)
        {
            // Matches on the ToString forms, compared ordinally and ignoring case.
            return this.FirstOrDefault(p => string.Compare(p.ToString(), product.ToString(), StringComparison.OrdinalIgnoreCase) == 0 ||
                                           string.Compare(p.ToString(), product.ToString(), StringComparison.OrdinalIgnoreCase) == 0);
        }

        public ProductInfos ToProductInfos()
        {
            // The cast binds the call to ProductInfo's Clone rather than Product.Clone.
            return new ProductInfos(this.Select(p => ((ProductInfo) p).Clone()));
        }

        public Product this[string code] => Find(code);

        public void Remove(int id)
        {
            Remove(Find(id));
        }

        public void Remove(string code)
        {
            Remove(Find(code));
        }

        public bool Contains(int id)
        {
            return Find(id) != null;
        }

        public bool Contains(string code)
        {
            return Find(code) != null;
        }

        /// <summary>
        /// Starts with room for ten items.
        /// </summary>
        public Products() : base(10)
        {
        }

        public Products(int capacity) : base(capacity)
        {
        }

        public Products(IEnumerable<Product> products) : base(products)
        {
        }

        Product[] _Products.ToArray()
        {
            return base.ToArray();
        }

        bool _Products.Swap(int fromIndex, int toIndex)
        {
            return Swap(fromIndex, toIndex);
        }

        void _Products.RemoveRange(int index, int count)
        {
            RemoveRange(index, count);
        }

        void _Products.Reverse()
        {
            Reverse();
        }

        void _Products.ReverseRange(int index, int count)
        {
            ReverseRange(index, count);
        }

        void _Products.Remove(Product product)
        {
            Remove(product);
        }
    }
}
