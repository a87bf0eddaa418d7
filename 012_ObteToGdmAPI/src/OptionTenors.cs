/*
 * Holds a list of OptionTenor objects with the same sorting, lookup and COM bridge as the other
 * entity collections, plus operations that reach into each tenor. FindVersion asks each tenor to
 * search its own versions and returns the first hit. EnforceRelations passes relation enforcement
 * down to every tenor; it comes both as instance methods and as static helpers that accept any
 * sequence of tenors. Find, the indexer, Remove and Contains share the single Find override.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// A collection of OptionTenor objects.
    /// </summary>
    [Serializable]
    [Guid("2404D730-4AA9-5EDF-BA1D-F480D26310A1")]
    [ComDefaultInterface(typeof(_OptionTenors))]
    [ClassInterface(ClassInterfaceType.None)]
    public class OptionTenors : Base.Entities<API.OptionTenors, API.OptionTenor>, _OptionTenors
    {
        #region [ Interop Interface ]

        IEnumerator _OptionTenors.GetEnumerator()
        {
            return GetEnumerator();
        }

        void _OptionTenors.FromArray(ref OptionTenor[] items)
        {
            FromArray(items);
        }

        void _OptionTenors.AddRange(OptionTenors items)
        {
            AddRange(items);
        }

        void _OptionTenors.InsertRange(int index, OptionTenors items)
        {
            InsertRange(index, items);
        }

        OptionTenors _OptionTenors.GetRange(int index, int count)
        {
            // Wraps the range in a typed OptionTenors for the COM interface.
            return new OptionTenors(GetRange(index, count));
        }

        Base.Int32Collection _OptionTenors.GetIds()
        {
            return new Base.Int32Collection(Base.BaseExtensions.GetIds(this));
        }

        Base.StringCollection _OptionTenors.GetUris()
        {
            return new Base.StringCollection(Base.BaseExtensions.GetUris(this));
        }

        OptionTenor[] _OptionTenors.ToArray()
        {
            return ToArray();
        }

        bool _OptionTenors.Swap(int fromIndex, int toIndex)
        {
            return Swap(fromIndex, toIndex);
        }

        void _OptionTenors.RemoveRange(int index, int count)
        {
            RemoveRange(index, count);
        }

        void _OptionTenors.Reverse()
        {
            Reverse();
        }

        void _OptionTenors.ReverseRange(int index, int count)
        {
            ReverseRange(index, count);
        }

        void _OptionTenors.Remove(OptionTenor item)
        {
            Remove(item);
        }

        #endregion

        #region [ Private Methods]

        /// <summary>
        /// Only Id and Uri are handled here. LastModified, User and every other method fall back to
        /// ordering by name, ignoring case.
        /// </summary>
        protected override int Compare(OptionTenor x, OptionTenor y)
        {
            switch (SortBy)
            {
                case Base.SortByMethod.UniqueIdentifier:
                    return x.Id.CompareTo(y.Id);

                case Base.SortByMethod.Uri:
                    return string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);

                default:
                    return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
            }
        }

        public OptionTenor Find(int id)
        {
            return Find(id, Base.FindByMethod.Id);
        }

        public OptionTenor Find(string name)
        {
            return Find(name, Base.FindByMethod.Name);
        }

        /// <summary>
        /// Returns the first matching tenor or null. excludeId filters only name and URI matches,
        /// and ignoreCase affects only those two string comparisons.
        /// </summary>
        public override OptionTenor Find(object expression, Base.FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case Base.FindByMethod.Id:
                    // Convert.ToInt32 is evaluated once per element and is not reached on an empty
                    // list; an unconvertible expression throws as soon as one tenor is tested.
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));

                case Base.FindByMethod.Name:
                    return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                case Base.FindByMethod.Uri:
                    return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                default:
                    // Unlisted methods are resolved by value: numeric expressions search by Id,
                    // and all others search by Name.
                    return Find(expression, Information.IsNumeric(expression) ? Base.FindByMethod.Id : Base.FindByMethod.Name, excludeId, ignoreCase);
            }
        }

        #endregion

        #region [ Public Methods ]

        /// <summary>
        /// Each tenor resets its own ids.
        /// </summary>
        public virtual void ResetIds()
        {
            this.ForEach(p => p.ResetIds());
        }

        public OptionTenor this[string name]
        {
            // Returns null when no tenor has that name.
            get { return Find(name); }
        }

        public void Remove(int id)
        {
            // Removes the first tenor whose Id matches.
            base.Remove(Find(id));
        }

        public void Remove(string name)
        {
            base.Remove(Find(name));
        }

        public bool Contains(int id)
        {
            return Find(id) != null;
        }

        public bool Contains(string name)
        {
            return Find(name) != null;
        }

        #endregion

        #region [ Versions and Relations ]

        /// <summary>
        /// Searches tenor versions, not tenors, by id across all tenors.
        /// </summary>
        public OptionTenorVersion FindVersion(int id) => FindVersion(id, Base.FindByMethod.Id);

        public OptionTenorVersion FindVersion(string name) => FindVersion(name, Base.FindByMethod.Name);

        /// <summary>
        /// Select is lazy, so tenors after the first hit are never asked. The result is null for an
        /// empty list or when no tenor holds a match.
        /// </summary>
        public OptionTenorVersion FindVersion(object expression, Base.FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            // Tenors are searched in collection order, and the first version found wins.
            return this.Select(t => t.FindVersion(expression, findBy, excludeId, ignoreCase)).FirstOrDefault(v => v != null);
        }

        /// <summary>
        /// Each tenor enforces its own relations, in list order.
        /// </summary>
        public void EnforceRelations()
        {
            this.ForEach(p => p.EnforceRelations());
        }

        /// <summary>
        /// The same tenor id and URI are handed unchanged to every tenor in the list.
        /// </summary>
        public void EnforceRelations(int tenorId, string tenorUri)
        {
            this.ForEach(p => p.EnforceRelations(tenorId, tenorUri));
        }

        /// <summary>
        /// A static form for sequences that are not an OptionTenors, such as a filtered query.
        /// </summary>
        public static void EnforceRelations(IEnumerable<OptionTenor> tenors)
        {
            foreach (var p in tenors)
                p.EnforceRelations();
        }

        /// <summary>
        /// A static form that passes one tenor id and URI to every tenor in the given sequence.
        /// </summary>
        public static void EnforceRelations(IEnumerable<OptionTenor> tenors, int tenorId, string tenorUri)
        {
            foreach (var p in tenors)
                p.EnforceRelations(tenorId, tenorUri);
        }

        #endregion

        #region [ Constructors ]

        /// <summary>
        /// The default capacity is 30.
        /// </summary>
        public OptionTenors() : base(30) { }

        public OptionTenors(int capacity) : base(capacity) { }

        public OptionTenors(IEnumerable<OptionTenor> items) : base(items) { }

        #endregion
    }
}
