/*
 * Keeps matrix tenor versions in an Entities list and adds lookups, sorting, and removal by id or
 * name. The interop members forward each _MatrixTenorVersions call to the matching Entities
 * method, so COM clients get the same behaviour. Sorting calls Compare with the collection's
 * SortBy setting, and every lookup, indexer, Remove and Contains overload goes through the one
 * Find method.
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
    /// A collection of MatrixTenorVersion objects.
    /// </summary>
    [Serializable]
    [Guid("6ADC9236-2BD2-5AFB-847D-74C50B33F225")]
    [ComDefaultInterface(typeof(_MatrixTenorVersions))]
    [ClassInterface(ClassInterfaceType.None)]
    public class MatrixTenorVersions : Base.Entities<API.MatrixTenorVersions, API.MatrixTenorVersion>, _MatrixTenorVersions
    {
        #region [ Interop Interface ]

        /// <summary>
        /// Explicit implementations keep these COM entry points off the public surface. Each one
        /// forwards to the inherited method and wraps results that must be a collection type.
        /// </summary>
        IEnumerator _MatrixTenorVersions.GetEnumerator()
        {
            return GetEnumerator();
        }

        void _MatrixTenorVersions.FromArray(ref MatrixTenorVersion[] items)
        {
            FromArray(items);
        }

        void _MatrixTenorVersions.AddRange(MatrixTenorVersions items)
        {
            AddRange(items);
        }

        void _MatrixTenorVersions.InsertRange(int index, MatrixTenorVersions items)
        {
            InsertRange(index, items);
        }

        MatrixTenorVersions _MatrixTenorVersions.GetRange(int index, int count)
        {
            // GetRange returns base list items, so they are wrapped in a new MatrixTenorVersions.
            return new MatrixTenorVersions(GetRange(index, count));
        }

        Base.Int32Collection _MatrixTenorVersions.GetIds()
        {
            return new Base.Int32Collection(Base.BaseExtensions.GetIds(this));
        }

        Base.StringCollection _MatrixTenorVersions.GetUris()
        {
            return new Base.StringCollection(Base.BaseExtensions.GetUris(this));
        }

        MatrixTenorVersion[] _MatrixTenorVersions.ToArray()
        {
            return ToArray();
        }

        bool _MatrixTenorVersions.Swap(int fromIndex, int toIndex)
        {
            return Swap(fromIndex, toIndex);
        }

        void _MatrixTenorVersions.RemoveRange(int index, int count)
        {
            RemoveRange(index, count);
        }

        void _MatrixTenorVersions.Reverse()
        {
            Reverse();
        }

        void _MatrixTenorVersions.ReverseRange(int index, int count)
        {
            ReverseRange(index, count);
        }

        void _MatrixTenorVersions.Remove(MatrixTenorVersion item)
        {
            Remove(item);
        }

        #endregion

        #region [ Private Methods]

        /// <summary>
        /// Chooses the sort key from SortBy: id, modification date, modifying user or Uri, with
        /// name as the fallback for every other value. Text keys compare ordinally and ignore case,
        /// so "base" and "Base" are equal.
        /// </summary>
        protected override int Compare(MatrixTenorVersion x, MatrixTenorVersion y)
        {
            switch (SortBy)
            {
                case Base.SortByMethod.UniqueIdentifier:
                    return x.Id.CompareTo(y.Id);

                case Base.SortByMethod.LastModified:
                    return x.ModifiedDate.CompareTo(y.ModifiedDate);

                case Base.SortByMethod.User:
                    return string.Compare(x.ModifiedBy, y.ModifiedBy, StringComparison.OrdinalIgnoreCase);

                case Base.SortByMethod.Uri:
                    return string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);

                default:
                    return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
            }
        }

        public MatrixTenorVersion Find(int id)
        {
            return Find(id, Base.FindByMethod.Id);
        }

        public MatrixTenorVersion Find(string name)
        {
            return Find(name, Base.FindByMethod.Name);
        }

        /// <summary>
        /// Returns the first match in list order, or null. The Id case does not use excludeId, but
        /// the Name and Uri cases skip the item whose Id equals excludeId. So Find("Base",
        /// FindByMethod.Name, 7) ignores version 7 and finds only another version with that name.
        /// Convert.ToInt32 throws FormatException for text that is not a number.
        /// </summary>
        public override MatrixTenorVersion Find(object expression, Base.FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case Base.FindByMethod.Id:
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));

                case Base.FindByMethod.Name:
                    return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                case Base.FindByMethod.Uri:
                    return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                // Any other FindByMethod is resolved by recursion: an expression that
                // Information.IsNumeric accepts is searched as an Id, and anything else as a Name.
                default:
                    return Find(expression, Information.IsNumeric(expression) ? Base.FindByMethod.Id : Base.FindByMethod.Name, excludeId, ignoreCase);
            }
        }

        #endregion

        #region [ Public Methods ]

        public virtual void ResetIds()
        {
            this.ForEach(p => p.ResetIds());
        }

        /// <summary>
        /// Returns null when no version has that name (compared ignoring case).
        /// </summary>
        public MatrixTenorVersion this[string name]
        {
            get { return Find(name); }
        }

        /// <summary>
        /// Looks the item up first and passes the result, which may be null, to the base Remove.
        /// </summary>
        public void Remove(int id)
        {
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

        #region [ Constructors ]

        /// <summary>
        /// Starts with room for 30 items.
        /// </summary>
        public MatrixTenorVersions() : base(30) { }

        public MatrixTenorVersions(int capacity) : base(capacity) { }

        public MatrixTenorVersions(IEnumerable<MatrixTenorVersion> items) : base(items) { }

        #endregion
    }
}
