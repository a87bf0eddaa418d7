/*
 * Holds a list of OptionTenorVersion objects and adds sorting, lookup by id, name or URI, and
 * keyed removal on top of the generic Entities base. The explicit _OptionTenorVersions members
 * pass COM calls to the matching base list operations. Where a call returns a sublist, it is
 * wrapped in a new typed collection. Id and name lookups, the indexer, Remove and Contains all go
 * through the single Find override, so changing how Find matches changes all of them.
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
    /// A collection of OptionTenorVersion objects.
    /// </summary>
    [Serializable]
    [Guid("6FFB6282-69A8-523A-8743-BEFE91D64282")]
    [ComDefaultInterface(typeof(_OptionTenorVersions))]
    [ClassInterface(ClassInterfaceType.None)]
    public class OptionTenorVersions : Base.Entities<API.OptionTenorVersions, API.OptionTenorVersion>, _OptionTenorVersions
    {
        #region [ Interop Interface ]

        IEnumerator _OptionTenorVersions.GetEnumerator()
        {
            return GetEnumerator();
        }

        void _OptionTenorVersions.FromArray(ref OptionTenorVersion[] items)
        {
            FromArray(items);
        }

        void _OptionTenorVersions.AddRange(OptionTenorVersions items)
        {
            AddRange(items);
        }

        void _OptionTenorVersions.InsertRange(int index, OptionTenorVersions items)
        {
            InsertRange(index, items);
        }

        OptionTenorVersions _OptionTenorVersions.GetRange(int index, int count)
        {
            // The range is wrapped in a new OptionTenorVersions so COM callers receive the typed
            // collection the interface declares.
            return new OptionTenorVersions(GetRange(index, count));
        }

        Base.Int32Collection _OptionTenorVersions.GetIds()
        {
            // Ids are gathered by the shared extension helper and wrapped in an Int32Collection
            // for COM.
            return new Base.Int32Collection(Base.BaseExtensions.GetIds(this));
        }

        Base.StringCollection _OptionTenorVersions.GetUris()
        {
            return new Base.StringCollection(Base.BaseExtensions.GetUris(this));
        }

        OptionTenorVersion[] _OptionTenorVersions.ToArray()
        {
            return ToArray();
        }

        bool _OptionTenorVersions.Swap(int fromIndex, int toIndex)
        {
            return Swap(fromIndex, toIndex);
        }

        void _OptionTenorVersions.RemoveRange(int index, int count)
        {
            RemoveRange(index, count);
        }

        void _OptionTenorVersions.Reverse()
        {
            Reverse();
        }

        void _OptionTenorVersions.ReverseRange(int index, int count)
        {
            ReverseRange(index, count);
        }

        void _OptionTenorVersions.Remove(OptionTenorVersion item)
        {
            Remove(item);
        }

        #endregion

        #region [ Private Methods]

        /// <summary>
        /// SortBy selects the key. Any method not listed here, including methods meant for other
        /// entity types, falls back to a case-insensitive ordinal comparison of names.
        /// </summary>
        protected override int Compare(OptionTenorVersion x, OptionTenorVersion y)
        {
            switch (SortBy)
            {
                case Base.SortByMethod.UniqueIdentifier:
                    return x.Id.CompareTo(y.Id);

                case Base.SortByMethod.LastModified:
                    // Orders chronologically, earliest modification first.
                    return x.ModifiedDate.CompareTo(y.ModifiedDate);

                case Base.SortByMethod.User:
                    return string.Compare(x.ModifiedBy, y.ModifiedBy, StringComparison.OrdinalIgnoreCase);

                case Base.SortByMethod.Uri:
                    return string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);

                default:
                    return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
            }
        }

        public OptionTenorVersion Find(int id)
        {
            return Find(id, Base.FindByMethod.Id);
        }

        public OptionTenorVersion Find(string name)
        {
            return Find(name, Base.FindByMethod.Name);
        }

        /// <summary>
        /// Returns the first match in list order, or null. excludeId skips one entity on name and
        /// URI matches, for example to check whether some other version already uses a name; Id
        /// matches ignore it. ignoreCase applies only to the string comparisons.
        /// </summary>
        public override OptionTenorVersion Find(object expression, Base.FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case Base.FindByMethod.Id:
                    // The conversion runs inside the predicate. On an empty list nothing is
                    // converted and null comes back; otherwise an expression that Convert.ToInt32
                    // cannot parse throws.
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));

                case Base.FindByMethod.Name:
                    return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                case Base.FindByMethod.Uri:
                    return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                default:
                    // Any other method is resolved from the value itself: an expression that
                    // Information.IsNumeric accepts is searched as an Id, and anything else as a
                    // Name.
                    return Find(expression, Information.IsNumeric(expression) ? Base.FindByMethod.Id : Base.FindByMethod.Name, excludeId, ignoreCase);
            }
        }

        #endregion

        #region [ Public Methods ]

        public virtual void ResetIds()
        {
            // Each version resets its own ids.
            this.ForEach(p => p.ResetIds());
        }

        public OptionTenorVersion this[string name]
        {
            // Returns null when no version has that name.
            get { return Find(name); }
        }

        public void Remove(int id)
        {
            // Removes the first version whose Id matches, as found by Find.
            base.Remove(Find(id));
        }

        public void Remove(string name)
        {
            base.Remove(Find(name));
        }

        public bool Contains(int id)
        {
            // True when Find locates a version with this id.
            return Find(id) != null;
        }

        public bool Contains(string name)
        {
            return Find(name) != null;
        }

        #endregion

        #region [ Constructors ]

        /// <summary>
        /// With no argument, the list starts with a capacity of 30.
        /// </summary>
        public OptionTenorVersions() : base(30) { }

        public OptionTenorVersions(int capacity) : base(capacity) { }

        public OptionTenorVersions(IEnumerable<OptionTenorVersion> items) : base(items) { }

        #endregion
    }
}
