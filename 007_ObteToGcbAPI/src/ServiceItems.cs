using ObteTo.Gdm.Base;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace ObteTo.Gcb.API
{
    /// <summary>
    /// Represents a collection of <see cref="ServiceItem" /> objects.
    /// </summary>
    [Serializable, Guid("4C7E19A2-B6D3-4E58-9F20-8A1D3C6B5E97"), ComDefaultInterface(typeof(_ServiceItems)), ClassInterface(ClassInterfaceType.None)]
    public class ServiceItems : Entities<ServiceItems, ServiceItem>, _ServiceItems
    {
        #region -- Interfaces --

        #region _ServiceItems

        /// <summary>
        /// COM clients see only the _ServiceItems default interface; these members forward to the
        /// base implementation.
        /// </summary>
        IEnumerator _ServiceItems.GetEnumerator() => base.GetEnumerator();

        /// <summary>
        /// The ref is only part of the interface signature; the array is passed on and never
        /// reassigned here.
        /// </summary>
        void _ServiceItems.FromArray(ref ServiceItem[] items) => FromArray(items);

        void _ServiceItems.AddRange(ServiceItems items) => AddRange(items);

        void _ServiceItems.InsertRange(int index, ServiceItems items) => InsertRange(index, items);

        /// <summary>
        /// Wrapped in a new ServiceItems so the COM caller receives a collection exposing this
        /// interface.
        /// </summary>
        ServiceItems _ServiceItems.GetRange(int index, int count) => new ServiceItems(GetRange(index, count));

        ServiceItem[] _ServiceItems.ToArray() => ToArray();

        bool _ServiceItems.Swap(int fromIndex, int toIndex) => Swap(fromIndex, toIndex);

        void _ServiceItems.RemoveRange(int index, int count) => RemoveRange(index, count);

        void _ServiceItems.Reverse() => Reverse();

        void _ServiceItems.ReverseRange(int index, int count) => ReverseRange(index, count);

        /// <summary>
        /// Removes by reference; to remove by URI, pass the result of Find, which is null when
        /// nothing matches.
        /// </summary>
        void _ServiceItems.Remove(ServiceItem item) => Remove(item);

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
        protected override int Compare(ServiceItem x, ServiceItem y) => string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);

        #endregion

        /// <summary>
        /// Searches for a <see cref="ServiceItem" /> that matches the specified name.
        /// </summary>
        /// <param name="name">
        /// The name of the <see cref="ServiceItem" /> to search for.
        /// </param>
        /// <returns>
        /// The <see cref="ServiceItem" /> that matches the specified name, if found; otherwise, <see langword="null" />.
        /// </returns>
        public ServiceItem Find(string name) => Find(name, FindByMethod.Name);

        /// <summary>
        /// Searches for a <see cref="ServiceItem" /> that matches the specified expression.
        /// </summary>
        /// <param name="expression">
        /// A search expression.
        /// </param>
        /// <param name="findBy">
        /// Specifies how the <paramref name="expression" /> is interpreted.
        /// </param>
        /// <param name="excludeId">
        /// If specified, excludes the <see cref="ServiceItem" /> having this id from the search.
        /// </param>
        /// <param name="ignoreCase">
        /// <see langword="true" /> perform a case-insensitive search; <see langword="false" /> to perform a case-sensitive search.
        /// </param>
        /// <returns>
        /// The <see langword="ServiceItem" /> that matches the specified expression, if found; otherwise <see langword="null" />
        /// </returns>
        public override ServiceItem Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true) => findBy == FindByMethod.Id
            ? this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression))
            : this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

        /// <summary>
        /// The finaliser of the given name and type; the name is compared without case.
        /// </summary>
        public ServiceItem Find(string name, FinaliserType type) => this.FirstOrDefault(p => p.Type == type && string.Compare(p.Name, name, StringComparison.OrdinalIgnoreCase) == 0);

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceItems"/> class.
        /// </summary>
        public ServiceItems() : this(10)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceItems"/> class that has the specified initial capacity.
        /// </summary>
        /// <param name="capacity">
        /// The initial number of <see cref="ServiceItem"/> objects that the new collection can contain.
        /// </param>
        public ServiceItems(int capacity) : base(capacity)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceItems"/> class that contains elements copied from the specified collection and has
        /// sufficient capacity to accommodate the number of elements copied.
        /// </summary>
        /// <param name="items">
        /// The collection whose elements are copied to the new collection.
        /// </param>
        public ServiceItems(IEnumerable<ServiceItem> items) : base(items)
        {
        }
    }
}
