using ObteTo.Gdm.Base;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace ObteTo.Gcb.API
{
    /// <summary>
    /// Represents a collection of <see cref="ProductInfo" /> objects.
    /// </summary>
    [Serializable, Guid("7E3A9C51-2B84-4F0D-A6C3-5D19E8B27F60"), ComDefaultInterface(typeof(_ProductInfos)), ClassInterface(ClassInterfaceType.None)]
    public class ProductInfos : Entities<ProductInfos, ProductInfo>, _ProductInfos
    {
        #region -- Interfaces --

        #region _ProductInfos

        /// <summary>
        /// COM clients see only the _ProductInfos default interface; these members forward to the
        /// base implementation.
        /// </summary>
        IEnumerator _ProductInfos.GetEnumerator() => base.GetEnumerator();

        /// <summary>
        /// The ref is only part of the interface signature; the array is passed on and never
        /// reassigned here.
        /// </summary>
        void _ProductInfos.FromArray(ref ProductInfo[] products) => FromArray(products);

        void _ProductInfos.AddRange(ProductInfos products) => AddRange(products);

        void _ProductInfos.InsertRange(int index, ProductInfos products) => InsertRange(index, products);

        /// <summary>
        /// Wrapped in a new ProductInfos so the COM caller receives a collection exposing this
        /// interface.
        /// </summary>
        ProductInfos _ProductInfos.GetRange(int index, int count) => new ProductInfos(GetRange(index, count));

        Int32Collection _ProductInfos.GetIds() => new Int32Collection(this.GetIds());

        /// <summary>
        /// The string forms ("Source:Code") of the products.
        /// </summary>
        StringCollection _ProductInfos.GetUris() => new StringCollection(this.GetUris());

        ProductInfo[] _ProductInfos.ToArray() => ToArray();

        bool _ProductInfos.Swap(int fromIndex, int toIndex) => Swap(fromIndex, toIndex);

        void _ProductInfos.RemoveRange(int index, int count) => RemoveRange(index, count);

        void _ProductInfos.Reverse() => Reverse();

        void _ProductInfos.ReverseRange(int index, int count) => ReverseRange(index, count);

        /// <summary>
        /// Removes by reference; to remove by URI, pass the result of Find, which is null when
        /// nothing matches.
        /// </summary>
        void _ProductInfos.Remove(ProductInfo product) => Remove(product);

        #endregion

        #endregion

        #region -- Comparison --

        /// <summary>
        /// Compares two objects and returns a value indicating whether one is less, or greater than the other.
        /// </summary>
        /// <param name="x">
        /// The first object to compare.
        /// </param>
        /// <param name="y">
        /// The second object to compare.
        /// </param>
        /// <returns>
        /// A value that indicates the relative order of the objects being compared. The return value has these meanings:
        /// Value - Meaning Less than zero - x is less than y. Zero - x is equal to y. Greater than zero - x is greater than y.
        /// </returns>
        protected override int Compare(ProductInfo x, ProductInfo y) => SortBy == SortByMethod.ByCode
            ? string.Compare(x.Code, y.Code, StringComparison.OrdinalIgnoreCase)
            : string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);

        #endregion

        /// <summary>
        /// Searches for a <see cref="ProductInfo" /> that matches the specified name.
        /// </summary>
        /// <param name="name">
        /// The name of the <see cref="ProductInfo" /> to search for.
        /// </param>
        /// <returns>
        /// The <see cref="ProductInfo" /> that matches the specified name, if found; otherwise, <see langword="null" />.
        /// </returns>
        public ProductInfo Find(string name) => Find(name, FindByMethod.Name);

        /// <summary>
        /// Searches for a <see cref="ProductInfo" /> that matches the specified expression.
        /// </summary>
        /// <param name="expression">
        /// A search expression.
        /// </param>
        /// <param name="findBy">
        /// Specifies how the <paramref name="expression" /> is interpreted.
        /// </param>
        /// <param name="excludeId">
        /// If specified, excludes the <see cref="ProductInfo" /> having this id from the search.
        /// </param>
        /// <param name="ignoreCase">
        /// <see langword="true" /> perform a case-insensitive search; <see langword="false" /> to perform a case-sensitive search.
        /// </param>
        /// <returns>
        /// The <see langword="ProductInfo" /> that matches the specified expression, if found; otherwise <see langword="null" />
        /// </returns>
        public override ProductInfo Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case FindByMethod.Id:
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
                case FindByMethod.Code:
                    return this.FirstOrDefault(p => (string.Compare(p.Code, Convert.ToString(expression), ignoreCase) == 0 ||
                                                     string.Compare(p.ToString(), Convert.ToString(expression), ignoreCase) == 0 ||
                                                     string.Compare(p.ToString("P"), Convert.ToString(expression), ignoreCase) == 0) && p.Id != excludeId);
                default:
                    return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductInfos"/> class.
        /// </summary>
        public ProductInfos() : this(10)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductInfos"/> class that has the specified initial capacity.
        /// </summary>
        /// <param name="capacity">
        /// The initial number of <see cref="ProductInfo"/> objects that the new collection can contain.
        /// </param>
        public ProductInfos(int capacity) : base(capacity)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductInfos"/> class that contains elements copied from the specified collection and has
        /// sufficient capacity to accommodate the number of elements copied.
        /// </summary>
        /// <param name="products">
        /// The collection whose elements are copied to the new collection.
        /// </param>
        public ProductInfos(IEnumerable<ProductInfo> products) : base(products)
        {
        }
    }
}
