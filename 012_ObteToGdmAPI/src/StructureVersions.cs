/*
 * Holds a list of StructureVersion objects, with sorting by id, modification date, user, URI or
 * name, and lookup by id, name or URI. The explicit _StructureVersions members pass COM calls to
 * the matching base list operations and wrap sublists in new typed collections. Every keyed
 * operation, including the indexer, Remove and Contains, resolves its target through the single
 * Find override, so that method defines what counts as a match.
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
    /// A collection of StructureVersion objects.
    /// </summary>
    [Serializable]
    [Guid("743E8CC0-BBA8-5DAC-A836-033C7424113D")]
    [ComDefaultInterface(typeof(_StructureVersions))]
    [ClassInterface(ClassInterfaceType.None)]
    public class StructureVersions : Base.Entities<API.StructureVersions, API.StructureVersion>, _StructureVersions
    {
        #region [ Interop Interface ]

        IEnumerator _StructureVersions.GetEnumerator()
        {
            return GetEnumerator();
        }

        void _StructureVersions.FromArray(ref StructureVersion[] items)
        {
            FromArray(items);
        }

        void _StructureVersions.AddRange(StructureVersions items)
        {
            AddRange(items);
        }

        void _StructureVersions.InsertRange(int index, StructureVersions items)
        {
            InsertRange(index, items);
        }

        StructureVersions _StructureVersions.GetRange(int index, int count)
        {
            // The range is returned as a new StructureVersions so COM callers get the declared
            // type.
            return new StructureVersions(GetRange(index, count));
        }

        Base.Int32Collection _StructureVersions.GetIds()
        {
            // Ids come from the shared extension helper, wrapped in an Int32Collection for COM.
            return new Base.Int32Collection(Base.BaseExtensions.GetIds(this));
        }

        Base.StringCollection _StructureVersions.GetUris()
        {
            // URIs are collected the same way and wrapped in a StringCollection.
            return new Base.StringCollection(Base.BaseExtensions.GetUris(this));
        }

        StructureVersion[] _StructureVersions.ToArray()
        {
            return ToArray();
        }

        bool _StructureVersions.Swap(int fromIndex, int toIndex)
        {
            return Swap(fromIndex, toIndex);
        }

        void _StructureVersions.RemoveRange(int index, int count)
        {
            RemoveRange(index, count);
        }

        void _StructureVersions.Reverse()
        {
            Reverse();
        }

        void _StructureVersions.ReverseRange(int index, int count)
        {
            ReverseRange(index, count);
        }

        void _StructureVersions.Remove(StructureVersion item)
        {
            Remove(item);
        }

        #endregion

        #region [ Private Methods]

        /// <summary>
        /// SortBy selects the key; any method not listed falls back to a case-insensitive ordinal
        /// comparison of names.
        /// </summary>
        protected override int Compare(StructureVersion x, StructureVersion y)
        {
            switch (SortBy)
            {
                case Base.SortByMethod.UniqueIdentifier:
                    return x.Id.CompareTo(y.Id);

                case Base.SortByMethod.LastModified:
                    return x.ModifiedDate.CompareTo(y.ModifiedDate);

                case Base.SortByMethod.User:
                    // Orders by the ModifiedBy text, ignoring case.
                    return string.Compare(x.ModifiedBy, y.ModifiedBy, StringComparison.OrdinalIgnoreCase);

                case Base.SortByMethod.Uri:
                    return string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);

                default:
                    return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
            }
        }

        public StructureVersion Find(int id)
        {
            return Find(id, Base.FindByMethod.Id);
        }

        public StructureVersion Find(string name)
        {
            return Find(name, Base.FindByMethod.Name);
        }

        /// <summary>
        /// Returns the first match in list order, or null. excludeId lets a caller ignore one
        /// version when testing a name or URI for reuse; Id matches ignore it.
        /// </summary>
        public override StructureVersion Find(object expression, Base.FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case Base.FindByMethod.Id:
                    // The conversion runs once per element and is skipped on an empty list; an
                    // expression that cannot be converted to an int throws as soon as one version
                    // is tested.
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));

                case Base.FindByMethod.Name:
                    return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                case Base.FindByMethod.Uri:
                    return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                default:
                    // Any other method is resolved from the value: numeric expressions are
                    // searched as an Id, and others as a Name.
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

        public StructureVersion this[string name]
        {
            // Returns null when no version has that name.
            get { return Find(name); }
        }

        public void Remove(int id)
        {
            base.Remove(Find(id));
        }

        public void Remove(string name)
        {
            // Removes the first version whose name matches, ignoring case.
            base.Remove(Find(name));
        }

        public bool Contains(int id)
        {
            // True when a version with this id exists.
            return Find(id) != null;
        }

        public bool Contains(string name)
        {
            return Find(name) != null;
        }

        #endregion

        #region [ Constructors ]

        /// <summary>
        /// The default capacity is 30.
        /// </summary>
        public StructureVersions() : base(30) { }

        public StructureVersions(int capacity) : base(capacity) { }

        public StructureVersions(IEnumerable<StructureVersion> items) : base(items) { }

        #endregion
    }
}
