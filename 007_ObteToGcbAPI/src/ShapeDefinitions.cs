using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace ObteTo.Gcb.API
{
    /// <summary>
    /// Represents a collection of <see cref="ShapeDefinition" /> objects.
    /// </summary>
    [Serializable, Guid("C1453DF0-8BB5-4089-914D-921BB10D4C7F"), ComDefaultInterface(typeof(_ShapeDefinitions)), ClassInterface(ClassInterfaceType.None)]
    public class ShapeDefinitions : Entities<ShapeDefinitions, ShapeDefinition>, _ShapeDefinitions
    {
        #region -- Interfaces --

        #region _ShapeDefinitions

        /// <summary>
        /// COM clients reach this collection only through the _ShapeDefinitions default interface,
        /// so each member here forwards to the shared base implementation, and enumeration yields
        /// the same sequence as iterating from .NET.
        /// </summary>
        IEnumerator _ShapeDefinitions.GetEnumerator() => base.GetEnumerator();

        /// <summary>
        /// The array is taken by reference only to match the interface signature; it is passed on
        /// unchanged and never reassigned here.
        /// </summary>
        void _ShapeDefinitions.FromArray(ref ShapeDefinition[] definitions) => FromArray(definitions);

        void _ShapeDefinitions.AddRange(ShapeDefinitions definitions) => AddRange(definitions);

        void _ShapeDefinitions.InsertRange(int index, ShapeDefinitions definitions) => InsertRange(index, definitions);

        /// <summary>
        /// The base range is wrapped in a new ShapeDefinitions so the COM caller receives a
        /// collection that exposes this interface.
        /// </summary>
        ShapeDefinitions _ShapeDefinitions.GetRange(int index, int count) => new ShapeDefinitions(GetRange(index, count));

        /// <summary>
        /// Each id comes from ShapeDefinition.Id, which is computed from the Uri on every read, so
        /// the list follows the current URIs and names rather than any stored id.
        /// </summary>
        Int32Collection _ShapeDefinitions.GetIds() => new Int32Collection(this.GetIds());

        StringCollection _ShapeDefinitions.GetUris() => new StringCollection(this.GetUris());

        ShapeDefinition[] _ShapeDefinitions.ToArray() => ToArray();

        bool _ShapeDefinitions.Swap(int fromIndex, int toIndex) => Swap(fromIndex, toIndex);

        void _ShapeDefinitions.RemoveRange(int index, int count) => RemoveRange(index, count);

        void _ShapeDefinitions.Reverse() => Reverse();

        void _ShapeDefinitions.ReverseRange(int index, int count) => ReverseRange(index, count);

        /// <summary>
        /// Removes by reference; the id and name overloads below pass whatever Find returns, which
        /// is null when nothing matches.
        /// </summary>
        void _ShapeDefinitions.Remove(ShapeDefinition definition) => Remove(definition);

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
        protected override int Compare(ShapeDefinition x, ShapeDefinition y) => SortBy switch
        {
            SortByMethod.Category => string.Compare(x.Category, y.Category, StringComparison.OrdinalIgnoreCase),
            _ => string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase)
        };

        #endregion

        /// <summary>
        /// Searches for a <see cref="ShapeDefinition" /> that matches the specified id.
        /// </summary>
        /// <param name="id">
        /// The ID of the <see cref="ShapeDefinition" /> to search for.
        /// </param>
        /// <returns>
        /// The <see cref="ShapeDefinition" /> that matches the specified id, if found; otherwise, <see langword="null" />.
        /// </returns>
        public ShapeDefinition Find(int id) => Find(id, FindByMethod.Id);

        /// <summary>
        /// Searches for a <see cref="ShapeDefinition" /> that matches the specified name.
        /// </summary>
        /// <param name="name">
        /// The name of the <see cref="ShapeDefinition" /> to search for.
        /// </param>
        /// <returns>
        /// The <see cref="ShapeDefinition" /> that matches the specified name, if found; otherwise, <see langword="null" />.
        /// </returns>
        public ShapeDefinition Find(string name) => Find(name, FindByMethod.Name);

        /// <summary>
        /// Searches for a <see cref="ShapeDefinition" /> that matches the specified expression.
        /// </summary>
        /// <param name="expression">
        /// A search expression.
        /// </param>
        /// <param name="findBy">
        /// Specifies how the <paramref name="expression" /> is interpreted.
        /// </param>
        /// <param name="excludeId">
        /// If specified, excludes the <see cref="ShapeDefinition" /> having this id from the search.
        /// </param>
        /// <param name="ignoreCase">
        /// <see langword="true" /> perform a case-insensitive search; <see langword="false" /> to perform a case-sensitive search.
        /// </param>
        /// <returns>
        /// The <see langword="ShapeDefinition" /> that matches the specified expression, if found; otherwise <see langword="null" />
        /// </returns>
        public override ShapeDefinition Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true) => findBy switch
        {
            FindByMethod.Id => this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression)),
            FindByMethod.Name => this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId),
            FindByMethod.Uri => this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId),
            _ => Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase)
        };

        /// <summary>
        /// Searches for a <see cref="ShapeDefinition" /> that match the specified uris.
        /// </summary>
        /// <param name="uris">
        /// The uris of <see cref="ShapeDefinitions" /> to search for.
        /// </param>
        /// <returns>
        /// The <see cref="ShapeDefinitions" /> that match the specified uris, if found; otherwise, <see langword="null" />.
        /// </returns>
        public IEnumerable<ShapeDefinition> GetShapeDefinitions(IEnumerable<string> uris)
        {
            // Built once per call with OrdinalIgnoreCase, so matching ignores case like the
            // default Find, a URI repeated in the input counts once, and each lookup avoids
            // scanning the input for every definition. A null uris argument throws
            // ArgumentNullException here, before any filtering.
            HashSet<string> hs = new HashSet<string>(uris, StringComparer.OrdinalIgnoreCase);

            // The filter is lazy: it runs when the result is enumerated, so definitions added or
            // removed before then are reflected. Results keep this collection's order, not the
            // order of uris, and no match gives an empty sequence, never null. Uri falls back to a
            // name-derived value when unset, so definitions without an explicit URI can still
            // match.
            return this.Where(p => hs.Contains(p.Uri));
        }

        #region -- Indexer --

        /// <summary>
        /// Gets the <see cref="ShapeDefinition" /> with the specified name.
        /// </summary>
        /// <param name="name">
        /// The name of the <see cref="ShapeDefinition" /> to find.
        /// </param>
        /// <returns>
        /// The <see cref="ShapeDefinition" /> having the specified name, or <see langword="null" /> if not found.
        /// </returns>
        public ShapeDefinition this[string name] => Find(name);

        #endregion

        #region -- Methods --

        /// <summary>
        /// Removes the <see cref="ShapeDefinition" /> having the specified id from the collection.
        /// </summary>
        /// <param name="id">
        /// The id of the <see cref="ShapeDefinition" /> to remove from the collection.
        /// </param>
        public void Remove(int id) => Remove(Find(id));

        /// <summary>
        /// Removes the <see cref="ShapeDefinition" /> having the specified name from the collection.
        /// </summary>
        /// <param name="name">
        /// The name of the <see cref="ShapeDefinition" /> to remove from the collection.
        /// </param>
        public void Remove(string name) => Remove(Find(name));

        /// <summary>
        /// Gets a value indicating whether the collection contains a <see cref="ShapeDefinition"/> having the specified id.
        /// </summary>
        /// <param name="id">
        /// The id of the <see cref="ShapeDefinition" /> to locate in the collection.
        /// </param>
        /// <returns>
        /// <see langword="true" /> if the <see cref="ShapeDefinition"/> having the specified id is found in the collection; otherwise, <see langword="false" />.
        /// </returns>
        public bool Contains(int id) => Find(id) != null;

        /// <summary>
        /// Gets a value indicating whether the collection contains a <see cref="ShapeDefinition"/> having the specified name.
        /// </summary>
        /// <param name="name">
        /// The name of the <see cref="ShapeDefinition" /> to locate in the collection.
        /// </param>
        /// <returns>
        /// <see langword="true" /> if the <see cref="ShapeDefinition"/> having the specified name is found in the collection; otherwise, <see langword="false" />.
        /// </returns>
        public bool Contains(string name) => Find(name) != null;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeDefinitions"/> class.
        /// </summary>
        public ShapeDefinitions() : this(100)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeDefinitions"/> class that has the specified initial capacity.
        /// </summary>
        /// <param name="capacity">
        /// The initial number of <see cref="ShapeDefinition"/> objects that the new collection can contain.
        /// </param>
        public ShapeDefinitions(int capacity) : base(capacity)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeDefinitions"/> class that contains elements copied from the specified collection and has
        /// sufficient capacity to accommodate the number of elements copied.
        /// </summary>
        /// <param name="definitions">
        /// The collection whose elements are copied to the new collection.
        /// </param>
        public ShapeDefinitions(IEnumerable<ShapeDefinition> definitions) : base(definitions)
        {
        }
    }
}
