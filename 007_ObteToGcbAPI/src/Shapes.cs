using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.API
{
    /// <summary>
    /// Represents a collection of <see cref="Shape" /> objects.
    /// </summary>
    [Serializable, Guid("41D69B3F-B943-4A14-925D-CE6AC03C1766"), ComDefaultInterface(typeof(_Shapes)), ClassInterface(ClassInterfaceType.None)]
    public class Shapes : Entities<Shapes, Shape>, _Shapes
    {
        #region -- Interfaces --

        #region _Shapes

        /// <summary>
        /// COM clients see only the _Shapes default interface; these members forward to the base
        /// implementation, and enumeration follows the collection's current order.
        /// </summary>
        IEnumerator _Shapes.GetEnumerator() => base.GetEnumerator();

        /// <summary>
        /// The ref matches the interface signature; the array is passed on and never reassigned
        /// here.
        /// </summary>
        void _Shapes.FromArray(ref Shape[] shapes) => FromArray(shapes);

        void _Shapes.AddRange(Shapes shapes) => AddRange(shapes);

        void _Shapes.InsertRange(int index, Shapes shapes) => InsertRange(index, shapes);

        /// <summary>
        /// Wrapped in a new Shapes so the COM caller receives a collection exposing this interface.
        /// </summary>
        Shapes _Shapes.GetRange(int index, int count) => new Shapes(GetRange(index, count));

        /// <summary>
        /// URIs are the only key in this collection: Find compares Uri alone, whatever findBy and
        /// excludeId are, and Remove(string) and Contains(string) both go through Find.
        /// </summary>
        StringCollection _Shapes.GetUris() => new StringCollection(this.GetUris());

        Shape[] _Shapes.ToArray() => ToArray();

        bool _Shapes.Swap(int fromIndex, int toIndex) => Swap(fromIndex, toIndex);

        void _Shapes.RemoveRange(int index, int count) => RemoveRange(index, count);

        /// <summary>
        /// Compare puts older OnDate values first when sorting by date and otherwise orders by Uri
        /// ignoring case; reversing a date-sorted collection therefore lists the newest shape
        /// first.
        /// </summary>
        void _Shapes.Reverse() => Reverse();

        void _Shapes.ReverseRange(int index, int count) => ReverseRange(index, count);

        /// <summary>
        /// Removes by reference. Remove(string) passes Find's result, which is null when no URI
        /// matches.
        /// </summary>
        void _Shapes.Remove(Shape shape) => Remove(shape);

        #endregion

        #endregion

        #region -- Methods --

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
        protected override int Compare(Shape x, Shape y) => SortBy switch
        {
            // day order is oldest to newest:
            SortByMethod.OnDate => x.OnDate == y.OnDate ? 0 : x.OnDate > y.OnDate ? 1 : -1,
            _ => string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase)
        };

        /// <summary>
        /// Searches for a <see cref="Shape" /> that matches the specified URI.
        /// </summary>
        /// <param name="uri">The URI of the shape.</param>
        /// <returns>
        /// The <see cref="Shape" /> that matches the specified URI, if found; otherwise, <see langword="null" />.
        /// </returns>
        public Shape Find(string uri) => Find(uri, FindByMethod.Uri);

        /// <summary>
        /// Searches for a <see cref="Shape" /> that matches the specified expression.
        /// </summary>
        /// <param name="expression">
        /// A search expression.
        /// </param>
        /// <param name="findBy">
        /// Specifies how the <paramref name="expression" /> is interpreted.
        /// </param>
        /// <param name="excludeId">
        /// If specified, excludes the <see cref="Shape" /> having this id from the search.
        /// </param>
        /// <param name="ignoreCase">
        /// <see langword="true" /> perform a case-insensitive search; <see langword="false" /> to perform a case-sensitive search.
        /// </param>
        /// <returns>
        /// The <see langword="Shape" /> that matches the specified expression, if found; otherwise <see langword="null" />
        /// </returns>
        public override Shape Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true) => this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0);

        /// <summary>
        /// Removes the <see cref="Shape" /> having the specified uri from the collection.
        /// </summary>
        /// <param name="uri">
        /// The URI of the <see cref="Shape" /> to remove from the collection.
        /// </param>
        public void Remove(string uri) => Remove(Find(uri));

        /// <summary>
        /// Gets a value indicating whether the collection contains a <see cref="Shape"/> having the specified URI.
        /// </summary>
        /// <param name="uri">
        /// The URI of the <see cref="Shape" /> to locate in the collection.
        /// </param>
        /// <returns>
        /// <see langword="true" /> if the <see cref="Shape"/> having the specified URI is found in the collection; otherwise, <see langword="false" />.
        /// </returns>
        public bool Contains(string uri) => Find(uri) != null;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="Shapes"/> class.
        /// </summary>
        public Shapes() : this(10)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Shapes"/> class that has the specified initial capacity.
        /// </summary>
        /// <param name="capacity">
        /// The initial number of <see cref="Shape"/> objects that the new collection can contain.
        /// </param>
        public Shapes(int capacity) : base(capacity)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Shapes"/> class that contains elements copied from the specified collection and has
        /// sufficient capacity to accommodate the number of elements copied.
        /// </summary>
        /// <param name="shapes">
        /// The collection whose elements are copied to the new collection.
        /// </param>
        public Shapes(IEnumerable<Shape> shapes) : base(shapes)
        {
        }
    }
}
