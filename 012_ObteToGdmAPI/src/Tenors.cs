/*
 * A COM-visible list of Tenor entities built on Base.Entities. The explicit _Tenors members pass
 * each COM call on to the inherited list operation, wrapping ranges in a new Tenors and ids or
 * uris in Base collections. Compare picks its key from SortBy. Find looks items up by id, name or
 * uri, and the name indexer, Remove and Contains all go through it. Version lookup and relation
 * enforcement are passed on to each Tenor in collection order.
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
    /// A collection of Tenor objects.
    /// </summary>
    [Serializable]
    [Guid("71219140-77ED-5646-9C03-0F0A9782401D")]
    [ComDefaultInterface(typeof(_Tenors))]
    [ClassInterface(ClassInterfaceType.None)]
    public class Tenors : Base.Entities<API.Tenors, API.Tenor>, _Tenors
    {
        #region [ Interop Interface ]

        IEnumerator _Tenors.GetEnumerator()
        {
            return GetEnumerator();
        }

        void _Tenors.FromArray(ref Tenor[] items)
        {
            FromArray(items);
        }

        void _Tenors.AddRange(Tenors items)
        {
            AddRange(items);
        }

        void _Tenors.InsertRange(int index, Tenors items)
        {
            InsertRange(index, items);
        }

        Tenors _Tenors.GetRange(int index, int count)
        {
            // The range goes to COM as a new Tenors built from the base result through the
            // IEnumerable constructor, so the caller gets the collection interface.
            return new Tenors(GetRange(index, count));
        }

        Base.Int32Collection _Tenors.GetIds()
        {
            return new Base.Int32Collection(Base.BaseExtensions.GetIds(this));
        }

        Base.StringCollection _Tenors.GetUris()
        {
            return new Base.StringCollection(Base.BaseExtensions.GetUris(this));
        }

        Tenor[] _Tenors.ToArray()
        {
            return ToArray();
        }

        bool _Tenors.Swap(int fromIndex, int toIndex)
        {
            return Swap(fromIndex, toIndex);
        }

        void _Tenors.RemoveRange(int index, int count)
        {
            RemoveRange(index, count);
        }

        void _Tenors.Reverse()
        {
            Reverse();
        }

        void _Tenors.ReverseRange(int index, int count)
        {
            ReverseRange(index, count);
        }

        void _Tenors.Remove(Tenor item)
        {
            Remove(item);
        }

        #endregion

        #region [ Private Methods]

        /// <summary>
        /// Ids compare numerically; Uri and every other SortBy value compare ordinally ignoring
        /// case. For example, names "alpha" and "Beta" give a negative result because A sorts
        /// before B.
        /// </summary>
        protected override int Compare(Tenor x, Tenor y)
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

        public Tenor Find(int id)
        {
            return Find(id, Base.FindByMethod.Id);
        }

        public Tenor Find(string name)
        {
            return Find(name, Base.FindByMethod.Name);
        }

        /// <summary>
        /// The Name and Uri searches skip the item whose id equals excludeId, so a name held only
        /// by that item reads as not found. The Id search ignores excludeId. Convert.ToInt32 runs
        /// once per item, so a non-numeric string throws FormatException unless the collection is
        /// empty.
        /// </summary>
        public override Tenor Find(object expression, Base.FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case Base.FindByMethod.Id:
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));

                case Base.FindByMethod.Name:
                    return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                case Base.FindByMethod.Uri:
                    return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                default:
                    // Any other findBy picks Id when Information.IsNumeric reports the expression
                    // numeric, and Name otherwise, then searches again. For example, "42" searches
                    // for id 42 and "Spot" searches by name.
                    return Find(expression, Information.IsNumeric(expression) ? Base.FindByMethod.Id : Base.FindByMethod.Name, excludeId, ignoreCase);
            }
        }

        #endregion

        #region [ Public Methods ]

        public virtual void ResetIds()
        {
            this.ForEach(p => p.ResetIds());
        }

        public Tenor this[string name]
        {
            // Returns null rather than throwing when no name matches, because Find ends in
            // FirstOrDefault.
            get { return Find(name); }
        }

        public void Remove(int id)
        {
            // Only the first match Find returns is removed; a later tenor with the same id or name
            // stays.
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

        public TenorVersion FindVersion(int id) => FindVersion(id, Base.FindByMethod.Id);

        public TenorVersion FindVersion(string name) => FindVersion(name, Base.FindByMethod.Name);

        /// <summary>
        /// Select is lazy, so tenors after the first hit are never asked. The result is null when
        /// none yields a version, including on an empty collection.
        /// </summary>
        public TenorVersion FindVersion(object expression, Base.FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            // Tenors are searched in collection order, and the first version found wins.
            return this.Select(t => t.FindVersion(expression, findBy, excludeId, ignoreCase)).FirstOrDefault(v => v != null);
        }

        public void EnforceRelations()
        {
            this.ForEach(p => p.EnforceRelations());
        }

        /// <summary>
        /// Every Tenor receives the same tenorId and tenorUri unchanged.
        /// </summary>
        public void EnforceRelations(int tenorId, string tenorUri)
        {
            this.ForEach(p => p.EnforceRelations(tenorId, tenorUri));
        }

        /// <summary>
        /// The static forms accept any sequence of Tenor, such as a filtered subset, not only a
        /// Tenors.
        /// </summary>
        public static void EnforceRelations(IEnumerable<Tenor> tenors)
        {
            foreach (var p in tenors)
                p.EnforceRelations();
        }

        public static void EnforceRelations(IEnumerable<Tenor> tenors, int tenorId, string tenorUri)
        {
            foreach (var p in tenors)
                p.EnforceRelations(tenorId, tenorUri);
        }

        #endregion

        #region [ Constructors ]

        /// <summary>
        /// The parameterless constructor starts the list with a capacity of 30.
        /// </summary>
        public Tenors() : base(30) { }

        public Tenors(int capacity) : base(capacity) { }

        public Tenors(IEnumerable<Tenor> items) : base(items) { }

        #endregion
    }
}
