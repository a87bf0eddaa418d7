using ObteTo.Gdm.Base;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace ObteTo.Gcb.API
{
    /// <summary>
    /// Represents a collection of <see cref="ShapeInfo" /> objects.
    /// </summary>
    [Serializable, Guid("F5512B63-3FB9-4DAA-9A3B-16EF3A66C066"), ComDefaultInterface(typeof(_ShapeInfos)), ClassInterface(ClassInterfaceType.None)]
    public class ShapeInfos : Entities<ShapeInfos, ShapeInfo>, _ShapeInfos
    {
        #region -- Interfaces --

        #region _ShapeInfos

        /// <summary>
        /// COM clients see only the _ShapeInfos default interface; these members forward to the
        /// base implementation.
        /// </summary>
        IEnumerator _ShapeInfos.GetEnumerator() => base.GetEnumerator();

        /// <summary>
        /// The ref is only part of the interface signature; the array is passed on and never
        /// reassigned here.
        /// </summary>
        void _ShapeInfos.FromArray(ref ShapeInfo[] shapes) => FromArray(shapes);

        void _ShapeInfos.AddRange(ShapeInfos shapes) => AddRange(shapes);

        void _ShapeInfos.InsertRange(int index, ShapeInfos shapes) => InsertRange(index, shapes);

        /// <summary>
        /// Wrapped in a new ShapeInfos so the COM caller receives a collection exposing this
        /// interface.
        /// </summary>
        ShapeInfos _ShapeInfos.GetRange(int index, int count) => new ShapeInfos(GetRange(index, count));

        /// <summary>
        /// Unlike shape definitions there is no GetIds member, since ShapeInfo carries no Id. Find
        /// in this collection compares Uri alone, whatever findBy and excludeId are, so the URI is
        /// the only lookup key.
        /// </summary>
        StringCollection _ShapeInfos.GetUris() => new StringCollection(this.GetUris());

        ShapeInfo[] _ShapeInfos.ToArray() => ToArray();

        bool _ShapeInfos.Swap(int fromIndex, int toIndex) => Swap(fromIndex, toIndex);

        void _ShapeInfos.RemoveRange(int index, int count) => RemoveRange(index, count);

        void _ShapeInfos.Reverse() => Reverse();

        void _ShapeInfos.ReverseRange(int index, int count) => ReverseRange(index, count);

        /// <summary>
        /// Removes by reference; to remove by URI, pass the result of Find, which is null when
        /// nothing matches.
        /// </summary>
        void _ShapeInfos.Remove(ShapeInfo shape) => Remove(shape);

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
        protected override int Compare(ShapeInfo x, ShapeInfo y) => SortBy switch
        {
            SortByMethod.OnDate => x.OnDate == y.OnDate ? 0 : x.OnDate > y.OnDate ? 1 : -1,
            _ => string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase)
        };

        #endregion

        /// <summary>
        /// Searches for a <see cref="ShapeInfo" /> that matches the specified name.
        /// </summary>
        /// <param name="name">
        /// The name of the <see cref="ShapeInfo" /> to search for.
        /// </param>
        /// <returns>
        /// The <see cref="ShapeInfo" /> that matches the specified name, if found; otherwise, <see langword="null" />.
        /// </returns>
        public ShapeInfo Find(string name) => Find(name, FindByMethod.Name);

        /// <summary>
        /// Searches for a <see cref="ShapeInfo" /> that matches the specified expression.
        /// </summary>
        /// <param name="expression">
        /// A search expression.
        /// </param>
        /// <param name="findBy">
        /// Specifies how the <paramref name="expression" /> is interpreted.
        /// </param>
        /// <param name="excludeId">
        /// If specified, excludes the <see cref="ShapeInfo" /> having this id from the search.
        /// </param>
        /// <param name="ignoreCase">
        /// <see langword="true" /> perform a case-insensitive search; <see langword="false" /> to perform a case-sensitive search.
        /// </param>
        /// <returns>
        /// The <see langword="ShapeInfo" /> that matches the specified expression, if found; otherwise <see langword="null" />
        /// </returns>
        public override ShapeInfo Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true) => this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0);

        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeInfos"/> class.
        /// </summary>
        public ShapeInfos() : this(10)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeInfos"/> class that has the specified initial capacity.
        /// </summary>
        /// <param name="capacity">
        /// The initial number of <see cref="ShapeInfo"/> objects that the new collection can contain.
        /// </param>
        public ShapeInfos(int capacity) : base(capacity)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeInfos"/> class that contains elements copied from the specified collection and has
        /// sufficient capacity to accommodate the number of elements copied.
        /// </summary>
        /// <param name="shapes">
        /// The collection whose elements are copied to the new collection.
        /// </param>
        public ShapeInfos(IEnumerable<ShapeInfo> shapes) : base(shapes)
        {
        }
    }
}
